// The strongly typed access to Properties/Resources.resx (blank placeholder images), in the form
// the resource generator writes.
namespace PoINT.Common.Properties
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
                    resourceMan = new ResourceManager("PoINT.Common.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap bgCornerLT => (Bitmap)ResourceManager.GetObject("bgCornerLT", Culture);
        internal static Bitmap bgCornerRT => (Bitmap)ResourceManager.GetObject("bgCornerRT", Culture);
        internal static Bitmap bgCornerLB => (Bitmap)ResourceManager.GetObject("bgCornerLB", Culture);
        internal static Bitmap bgCornerRB => (Bitmap)ResourceManager.GetObject("bgCornerRB", Culture);
    }
}
