namespace ClientAppGUI.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The program's images and icon, looked up in Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ClientAppGUI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap Remove
        {
            get { return (Bitmap)ResourceManager.GetObject("Remove", Culture); }
        }

        internal static Icon UserControlledArchiving
        {
            get { return (Icon)ResourceManager.GetObject("UserControlledArchiving", Culture); }
        }

        internal static Bitmap ValreTia
        {
            get { return (Bitmap)ResourceManager.GetObject("ValreTia", Culture); }
        }
    }
}
