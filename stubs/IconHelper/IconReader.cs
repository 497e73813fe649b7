// Stand-in for the Etier.IconHelper library (Windows shell icon reader). The shell's file icons
// are not available here, so every request gets a blank, fully transparent icon.
using System.Drawing;

namespace Etier.IconHelper
{
    /// <summary>
    /// Stand-in for the shell icon reader: returns blank icons of the asked size.
    /// </summary>
    public static class IconReader
    {
        /// <summary>
        /// The two shell icon sizes: 32 by 32 (Large) and 16 by 16 (Small).
        /// </summary>
        public enum IconSize
        {
            /// <summary>32 by 32 pixels.</summary>
            Large = 0,
            /// <summary>16 by 16 pixels.</summary>
            Small = 1
        }

        /// <summary>
        /// Returns a blank icon of the given size for any file name; the link overlay flag is
        /// ignored.
        /// </summary>
        public static Icon GetFileIcon(string name, IconSize size, bool linkOverlay)
        {
            int side = size == IconSize.Small ? 16 : 32;
            using (Bitmap blank = new Bitmap(side, side))
            {
                return Icon.FromHandle(blank.GetHicon());
            }
        }
    }
}
