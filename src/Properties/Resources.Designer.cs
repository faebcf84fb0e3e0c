// Strongly typed access to the program's bitmaps (OPCSM.Properties.Resources). The art is a blank
// placeholder: every key maps to Resources/blank16.png.
namespace OPCSM.Properties
{
    using System.Drawing;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("OPCSM.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap attention_icon_16 { get { return (Bitmap)ResourceManager.GetObject("attention_icon_16"); } }
        internal static Bitmap box_icon_16 { get { return (Bitmap)ResourceManager.GetObject("box_icon_16"); } }
        internal static Bitmap cursor_arrow_icon_16 { get { return (Bitmap)ResourceManager.GetObject("cursor_arrow_icon_16"); } }
        internal static Bitmap flag_2_icon_16 { get { return (Bitmap)ResourceManager.GetObject("flag_2_icon_16"); } }
        internal static Bitmap hand_2_icon_16 { get { return (Bitmap)ResourceManager.GetObject("hand_2_icon_16"); } }
        internal static Bitmap image_text_icon_16 { get { return (Bitmap)ResourceManager.GetObject("image_text_icon_16"); } }
        internal static Bitmap lighting_icon_16 { get { return (Bitmap)ResourceManager.GetObject("lighting_icon_16"); } }
        internal static Bitmap net_comp_icon_16 { get { return (Bitmap)ResourceManager.GetObject("net_comp_icon_16"); } }
        internal static Bitmap sq_minus_icon_16 { get { return (Bitmap)ResourceManager.GetObject("sq_minus_icon_16"); } }
        internal static Bitmap sq_plus_icon_16 { get { return (Bitmap)ResourceManager.GetObject("sq_plus_icon_16"); } }
        internal static Bitmap tag_icon_16 { get { return (Bitmap)ResourceManager.GetObject("tag_icon_16"); } }
    }
}
