namespace UIStock.Properties
{
    /// <summary>
    /// 強類型資源類
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("UIStock.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap copy2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("copy2"); }
        }

        internal static System.Drawing.Bitmap delete3
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("delete3"); }
        }

        internal static System.Drawing.Bitmap Excel2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Excel2"); }
        }

        internal static System.Drawing.Bitmap refresh1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("refresh1"); }
        }

        internal static System.Drawing.Bitmap print2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("print2"); }
        }
    }
}
