// The strongly typed access to Properties/Resources.resx (blank placeholder images of the sizes
// the layout expects), in the form the resource generator writes.
namespace ElvaRel.Ctrls.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ElvaRel.Ctrls.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap Minus => (Bitmap)ResourceManager.GetObject("Minus", Culture);
        internal static Bitmap Plus1 => (Bitmap)ResourceManager.GetObject("Plus1", Culture);
        internal static Bitmap Separator2 => (Bitmap)ResourceManager.GetObject("Separator2", Culture);
        internal static Bitmap Separator2_Transparent30 => (Bitmap)ResourceManager.GetObject("Separator2_Transparent30", Culture);
        internal static Bitmap add_16x16 => (Bitmap)ResourceManager.GetObject("add_16x16", Culture);
        internal static Bitmap add_16x16_disabled => (Bitmap)ResourceManager.GetObject("add_16x16_disabled", Culture);
        internal static Bitmap cloud_48x48 => (Bitmap)ResourceManager.GetObject("cloud_48x48", Culture);
        internal static Bitmap edit16x16 => (Bitmap)ResourceManager.GetObject("edit16x16", Culture);
        internal static Bitmap floppy_drive_48x48 => (Bitmap)ResourceManager.GetObject("floppy_drive_48x48", Culture);
        internal static Bitmap hard_drive24x24 => (Bitmap)ResourceManager.GetObject("hard_drive24x24", Culture);
        internal static Bitmap hard_drive_network_48x48 => (Bitmap)ResourceManager.GetObject("hard_drive_network_48x48", Culture);
        internal static Bitmap lock24x24 => (Bitmap)ResourceManager.GetObject("lock24x24", Culture);
        internal static Bitmap navigate_down => (Bitmap)ResourceManager.GetObject("navigate_down", Culture);
        internal static Bitmap navigate_down_disabled => (Bitmap)ResourceManager.GetObject("navigate_down_disabled", Culture);
        internal static Bitmap navigate_up => (Bitmap)ResourceManager.GetObject("navigate_up", Culture);
        internal static Bitmap preferences24x24 => (Bitmap)ResourceManager.GetObject("preferences24x24", Culture);
        internal static Bitmap printer_48x48 => (Bitmap)ResourceManager.GetObject("printer_48x48", Culture);
        internal static Bitmap printer_network_48x48 => (Bitmap)ResourceManager.GetObject("printer_network_48x48", Culture);
        internal static Bitmap remove_16x16 => (Bitmap)ResourceManager.GetObject("remove_16x16", Culture);
        internal static Bitmap remove_16x16_disabled => (Bitmap)ResourceManager.GetObject("remove_16x16_disabled", Culture);
        internal static Bitmap scroll24x24 => (Bitmap)ResourceManager.GetObject("scroll24x24", Culture);
        internal static Bitmap server48x48 => (Bitmap)ResourceManager.GetObject("server48x48", Culture);
        internal static Bitmap server48x48_Transparent30 => (Bitmap)ResourceManager.GetObject("server48x48_Transparent30", Culture);
        internal static Bitmap sort_down_16x16 => (Bitmap)ResourceManager.GetObject("sort_down_16x16", Culture);
        internal static Bitmap sort_down_disabled_16x16 => (Bitmap)ResourceManager.GetObject("sort_down_disabled_16x16", Culture);
        internal static Bitmap sort_up_16x16 => (Bitmap)ResourceManager.GetObject("sort_up_16x16", Culture);
        internal static Bitmap sort_up_disabled_16x16 => (Bitmap)ResourceManager.GetObject("sort_up_disabled_16x16", Culture);
        internal static Bitmap videotape_48x48 => (Bitmap)ResourceManager.GetObject("videotape_48x48", Culture);
        internal static Bitmap workplace24x24 => (Bitmap)ResourceManager.GetObject("workplace24x24", Culture);
    }
}
