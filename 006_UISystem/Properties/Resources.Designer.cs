namespace UISystem.Properties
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
                    resourceMan = new System.Resources.ResourceManager("UISystem.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap copy2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("copy2"); }
        }
    }
}
