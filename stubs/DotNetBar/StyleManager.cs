// Stand-in for the DevComponents DotNetBar ribbon toolkit (not served by any registry): a small working
// replacement built on System.Windows.Forms with only the members the program uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Chooses the colour theme of every toolkit control of the program; changing it repaints all open forms.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class StyleManager : Component
    {
        private static eStyle _style = eStyle.Office2007Blue;
        private static Color _colorTint = Color.Empty;

        /// <summary>The theme (the same for every style manager of the program).</summary>
        public eStyle ManagerStyle
        {
            get { return _style; }
            set { ChangeStyle(value, Color.Empty); }
        }

        /// <summary>The current theme.</summary>
        public static eStyle Style
        {
            get { return _style; }
        }

        /// <summary>A colour blended into the theme; Color.Empty for none.</summary>
        public static Color ColorTint
        {
            get { return _colorTint; }
            set { ChangeStyle(_style, value); }
        }

        /// <summary>Switches to a theme, tinted with a colour (Color.Empty for none), and repaints the forms.</summary>
        public static void ChangeStyle(eStyle style, Color colorTint)
        {
            _style = style;
            _colorTint = colorTint;
            StyleColors.Current = Palette.For(style, colorTint);
            foreach (Form form in Application.OpenForms)
            {
                Repaint(form);
            }
        }

        private static void Repaint(Control control)
        {
            if (control is RibbonControl || control is Bar)
            {
                control.ForeColor = StyleColors.Current.BackText;
            }
            control.Invalidate();
            foreach (Control child in control.Controls)
            {
                Repaint(child);
            }
        }
    }

    /// <summary>The colours the toolkit controls are drawn with.</summary>
    internal sealed class Palette
    {
        /// <summary>Background of the tab row and status bar.</summary>
        public Color Back;
        /// <summary>Background of ribbon panels.</summary>
        public Color Panel;
        /// <summary>Background of ribbon bars.</summary>
        public Color Bar;
        /// <summary>Background of ribbon bar titles.</summary>
        public Color Title;
        /// <summary>Highlight under the mouse.</summary>
        public Color Hover;
        /// <summary>Checked or pressed items.</summary>
        public Color Checked;
        /// <summary>Borders.</summary>
        public Color Border;
        /// <summary>Text.</summary>
        public Color Text;
        /// <summary>Text on the tab row and status bar.</summary>
        public Color BackText;

        /// <summary>The colours of a theme, blended half way towards a tint when one is given.</summary>
        public static Palette For(eStyle style, Color tint)
        {
            Palette p;
            switch (style)
            {
                case eStyle.Office2007Black:
                    p = Make(Color.FromArgb(83, 83, 83), Color.FromArgb(200, 200, 200), Color.FromArgb(221, 221, 221),
                             Color.FromArgb(150, 150, 150), Color.Black);
                    break;
                case eStyle.Office2007Silver:
                    p = Make(Color.FromArgb(208, 212, 221), Color.FromArgb(227, 230, 236), Color.FromArgb(240, 241, 245),
                             Color.FromArgb(196, 200, 212), Color.FromArgb(70, 70, 70));
                    break;
                case eStyle.Office2007VistaGlass:
                    p = Make(Color.FromArgb(170, 196, 222), Color.FromArgb(214, 227, 240), Color.FromArgb(232, 240, 248),
                             Color.FromArgb(182, 204, 228), Color.FromArgb(20, 40, 70));
                    break;
                case eStyle.Office2010Blue:
                    p = Make(Color.FromArgb(207, 221, 238), Color.FromArgb(223, 233, 245), Color.FromArgb(241, 246, 251),
                             Color.FromArgb(199, 215, 235), Color.FromArgb(30, 57, 91));
                    break;
                case eStyle.Office2010Silver:
                    p = Make(Color.FromArgb(233, 236, 238), Color.FromArgb(245, 246, 247), Color.FromArgb(252, 252, 252),
                             Color.FromArgb(225, 228, 232), Color.FromArgb(59, 59, 59));
                    break;
                case eStyle.Windows7Blue:
                    p = Make(Color.FromArgb(218, 229, 243), Color.FromArgb(233, 240, 249), Color.FromArgb(250, 252, 255),
                             Color.FromArgb(220, 230, 244), Color.FromArgb(30, 57, 91));
                    break;
                default:
                    p = Make(Color.FromArgb(191, 219, 255), Color.FromArgb(219, 231, 245), Color.FromArgb(232, 241, 252),
                             Color.FromArgb(193, 217, 241), Color.FromArgb(21, 66, 139));
                    break;
            }
            p.BackText = style == eStyle.Office2007Black ? Color.White : p.Text;
            if (!tint.IsEmpty)
            {
                p.Back = Blend(p.Back, tint);
                p.Panel = Blend(p.Panel, tint);
                p.Bar = Blend(p.Bar, tint);
                p.Title = Blend(p.Title, tint);
            }
            return p;
        }

        private static Palette Make(Color back, Color panel, Color bar, Color title, Color text)
        {
            var p = new Palette();
            p.Back = back;
            p.Panel = panel;
            p.Bar = bar;
            p.Title = title;
            p.Text = text;
            p.Hover = Color.FromArgb(255, 231, 162);
            p.Checked = Color.FromArgb(255, 189, 105);
            p.Border = Color.FromArgb(194, 118, 43);
            return p;
        }

        private static Color Blend(Color color, Color tint)
        {
            return Color.FromArgb((color.R + tint.R) / 2, (color.G + tint.G) / 2, (color.B + tint.B) / 2);
        }
    }

    /// <summary>The current palette and the tool strip renderer that draws with it.</summary>
    internal static class StyleColors
    {
        /// <summary>The palette of the current theme.</summary>
        public static Palette Current = Palette.For(eStyle.Office2007Blue, Color.Empty);

        /// <summary>Renderer of the stand-in's tool strips and menus; it reads the current palette.</summary>
        public static readonly ToolStripRenderer Renderer = new ToolStripProfessionalRenderer(new PaletteColorTable())
        {
            RoundedEdges = false
        };

        /// <summary>Colour table that follows the current palette.</summary>
        private sealed class PaletteColorTable : ProfessionalColorTable
        {
            /// <inheritdoc />
            public override Color ToolStripGradientBegin { get { return Current.Back; } }
            /// <inheritdoc />
            public override Color ToolStripGradientMiddle { get { return Current.Back; } }
            /// <inheritdoc />
            public override Color ToolStripGradientEnd { get { return Current.Back; } }
            /// <inheritdoc />
            public override Color ToolStripBorder { get { return Current.Back; } }
            /// <inheritdoc />
            public override Color ButtonSelectedHighlight { get { return Current.Hover; } }
            /// <inheritdoc />
            public override Color ButtonSelectedGradientBegin { get { return Current.Hover; } }
            /// <inheritdoc />
            public override Color ButtonSelectedGradientMiddle { get { return Current.Hover; } }
            /// <inheritdoc />
            public override Color ButtonSelectedGradientEnd { get { return Current.Hover; } }
            /// <inheritdoc />
            public override Color ButtonSelectedBorder { get { return Current.Border; } }
            /// <inheritdoc />
            public override Color ButtonCheckedGradientBegin { get { return Current.Panel; } }
            /// <inheritdoc />
            public override Color ButtonCheckedGradientMiddle { get { return Current.Panel; } }
            /// <inheritdoc />
            public override Color ButtonCheckedGradientEnd { get { return Current.Panel; } }
            /// <inheritdoc />
            public override Color ButtonCheckedHighlight { get { return Current.Panel; } }
            /// <inheritdoc />
            public override Color ButtonPressedGradientBegin { get { return Current.Checked; } }
            /// <inheritdoc />
            public override Color ButtonPressedGradientMiddle { get { return Current.Checked; } }
            /// <inheritdoc />
            public override Color ButtonPressedGradientEnd { get { return Current.Checked; } }
            /// <inheritdoc />
            public override Color MenuItemSelected { get { return Current.Hover; } }
            /// <inheritdoc />
            public override Color MenuItemSelectedGradientBegin { get { return Current.Hover; } }
            /// <inheritdoc />
            public override Color MenuItemSelectedGradientEnd { get { return Current.Hover; } }
            /// <inheritdoc />
            public override Color MenuItemBorder { get { return Current.Border; } }
            /// <inheritdoc />
            public override Color MenuItemPressedGradientBegin { get { return Current.Panel; } }
            /// <inheritdoc />
            public override Color MenuItemPressedGradientEnd { get { return Current.Panel; } }
            /// <inheritdoc />
            public override Color ImageMarginGradientBegin { get { return Current.Panel; } }
            /// <inheritdoc />
            public override Color ImageMarginGradientMiddle { get { return Current.Panel; } }
            /// <inheritdoc />
            public override Color ImageMarginGradientEnd { get { return Current.Panel; } }
        }
    }
}
