// Stand-in for the DevComponents DotNetBar ribbon toolkit (not served by any registry): a small working
// replacement built on System.Windows.Forms with only the members the program uses.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>The toolkit's text box: a plain text box.</summary>
    public class TextBoxX : TextBox
    {
        private readonly ElementStyle _border = new ElementStyle();

        /// <summary>Border style (looks only).</summary>
        public ElementStyle Border
        {
            get { return _border; }
        }
    }

    /// <summary>The toolkit's progress bar: a plain progress bar showing Value.</summary>
    public class ProgressBarX : ProgressBar
    {
        private readonly ElementStyle _backgroundStyle = new ElementStyle();

        /// <summary>Background style (looks only).</summary>
        public ElementStyle BackgroundStyle
        {
            get { return _backgroundStyle; }
        }
    }
}
