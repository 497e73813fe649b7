// Stand-in for the DevComponents DotNetBar ribbon toolkit (not served by any registry): a small working
// replacement built on System.Windows.Forms with only the members the program uses.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Kind of a <see cref="Bar"/>.</summary>
    public enum eBarType
    {
        /// <summary>An ordinary tool bar.</summary>
        Toolbar,
        /// <summary>A status bar at the bottom of a form.</summary>
        StatusBar
    }

    /// <summary>Sides of an item that carry a border (looks only).</summary>
    public enum eBorderSide
    {
        /// <summary>No border.</summary>
        None = 0,
        /// <summary>Top border.</summary>
        Top = 1,
        /// <summary>Bottom border.</summary>
        Bottom = 2
    }

    /// <summary>Kind of an item border (looks only).</summary>
    public enum eBorderType
    {
        /// <summary>No border.</summary>
        None,
        /// <summary>Bumped line.</summary>
        Bump,
        /// <summary>Etched line.</summary>
        Etched
    }

    /// <summary>Colour table of a button (looks only).</summary>
    public enum eButtonColor
    {
        /// <summary>The default colours.</summary>
        Default,
        /// <summary>Blue with a background.</summary>
        BlueWithBackground
    }

    /// <summary>What a button shows.</summary>
    public enum eButtonStyle
    {
        /// <summary>Image only when the button has one, else text.</summary>
        Default,
        /// <summary>Image and text.</summary>
        ImageAndText
    }

    /// <summary>Side of the text the check box of a <see cref="CheckBoxItem"/> sits on.</summary>
    public enum eCheckBoxPosition
    {
        /// <summary>Check box left of the text.</summary>
        Left,
        /// <summary>Check box right of the text.</summary>
        Right
    }

    /// <summary>Look and behaviour of a <see cref="CheckBoxItem"/>.</summary>
    public enum eCheckBoxStyle
    {
        /// <summary>A check box.</summary>
        CheckBox,
        /// <summary>A radio button: checking one unchecks the radio items beside it.</summary>
        RadioButton
    }

    /// <summary>Drawing style of a toolkit control (looks only).</summary>
    public enum eDotNetBarStyle
    {
        /// <summary>Office 2003 look.</summary>
        Office2003,
        /// <summary>Office 2007 look.</summary>
        Office2007,
        /// <summary>The look chosen by <see cref="StyleManager"/>.</summary>
        StyleManagerControlled
    }

    /// <summary>Grab handle of a bar (looks only).</summary>
    public enum eGrabHandleStyle
    {
        /// <summary>No handle.</summary>
        None,
        /// <summary>A resize grip at the bottom-right corner.</summary>
        ResizeHandle
    }

    /// <summary>Horizontal alignment of items inside a container (looks only).</summary>
    public enum eHorizontalItemsAlignment
    {
        /// <summary>Left.</summary>
        Left,
        /// <summary>Right.</summary>
        Right
    }

    /// <summary>Hot-tracking look of a button (looks only).</summary>
    public enum eHotTrackingStyle
    {
        /// <summary>Default.</summary>
        Default,
        /// <summary>Only the image is highlighted.</summary>
        Image
    }

    /// <summary>Where the image of a button sits relative to its text.</summary>
    public enum eImagePosition
    {
        /// <summary>Image left of the text.</summary>
        Left,
        /// <summary>Image above the text.</summary>
        Top
    }

    /// <summary>Alignment of an item in its bar: near items start at the left, far items at the right.</summary>
    public enum eItemAlignment
    {
        /// <summary>Left side.</summary>
        Near,
        /// <summary>Right side.</summary>
        Far
    }

    /// <summary>Menu visibility of an item (looks only).</summary>
    public enum eMenuVisibility
    {
        /// <summary>Always visible.</summary>
        VisibleAlways,
        /// <summary>Visible if recently used.</summary>
        VisibleIfRecentlyUsed
    }

    /// <summary>Direction items are laid out in.</summary>
    public enum eOrientation
    {
        /// <summary>Left to right.</summary>
        Horizontal,
        /// <summary>Top to bottom.</summary>
        Vertical
    }

    /// <summary>Popup animation of a button (looks only).</summary>
    public enum ePopupAnimation
    {
        /// <summary>Chosen by the manager.</summary>
        ManagerControlled
    }

    /// <summary>Keyboard shortcuts of items; each value is the matching <see cref="Keys"/> combination.</summary>
    public enum eShortcut
    {
        /// <summary>No shortcut.</summary>
        None = 0,
        /// <summary>F1.</summary>
        F1 = Keys.F1,
        /// <summary>F9.</summary>
        F9 = Keys.F9,
        /// <summary>Ctrl+A.</summary>
        CtrlA = Keys.Control | Keys.A,
        /// <summary>Ctrl+C.</summary>
        CtrlC = Keys.Control | Keys.C,
        /// <summary>Ctrl+O.</summary>
        CtrlO = Keys.Control | Keys.O,
        /// <summary>Ctrl+S.</summary>
        CtrlS = Keys.Control | Keys.S,
        /// <summary>Ctrl+V.</summary>
        CtrlV = Keys.Control | Keys.V,
        /// <summary>Ctrl+X.</summary>
        CtrlX = Keys.Control | Keys.X,
        /// <summary>Ctrl+Y.</summary>
        CtrlY = Keys.Control | Keys.Y,
        /// <summary>Ctrl+Z.</summary>
        CtrlZ = Keys.Control | Keys.Z,
        /// <summary>Delete.</summary>
        Del = Keys.Delete,
        /// <summary>Insert.</summary>
        Ins = Keys.Insert
    }

    /// <summary>Colour themes that <see cref="StyleManager"/> can switch between.</summary>
    public enum eStyle
    {
        /// <summary>Office 2007 blue.</summary>
        Office2007Blue,
        /// <summary>Office 2007 silver.</summary>
        Office2007Silver,
        /// <summary>Office 2007 black.</summary>
        Office2007Black,
        /// <summary>Office 2007 Vista glass.</summary>
        Office2007VistaGlass,
        /// <summary>Office 2010 blue.</summary>
        Office2010Blue,
        /// <summary>Office 2010 silver.</summary>
        Office2010Silver,
        /// <summary>Windows 7 blue.</summary>
        Windows7Blue
    }

    /// <summary>Vertical alignment of items inside a container or bar.</summary>
    public enum eVerticalItemsAlignment
    {
        /// <summary>Top.</summary>
        Top,
        /// <summary>Middle.</summary>
        Middle
    }
}
