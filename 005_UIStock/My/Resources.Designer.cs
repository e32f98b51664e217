namespace UIStock.My.Resources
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
                    resourceMan = new System.Resources.ResourceManager("UIStock.My.Resources.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap timerdownloadform
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("timerdownloadform"); }
        }

        internal static System.Drawing.Bitmap stock3
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stock3"); }
        }
    }
}
