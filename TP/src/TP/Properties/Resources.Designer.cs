namespace TP.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx: a place and a transition, each free
    /// and occupied (the name ending in 1).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TP.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap miesto
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("miesto"); }
        }

        internal static global::System.Drawing.Bitmap miesto1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("miesto1"); }
        }

        internal static global::System.Drawing.Bitmap prechod
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("prechod"); }
        }

        internal static global::System.Drawing.Bitmap prechod1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("prechod1"); }
        }
    }
}
