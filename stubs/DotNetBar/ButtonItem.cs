// Stand-in for the DevComponents DotNetBar ribbon toolkit (not served by any registry): a small working
// replacement built on System.Windows.Forms with only the members the program uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A button: clicking it raises Click and runs its Command; with sub-items it opens them as a menu;
    /// it can be checked (AutoCheckOnClick, OptionGroup) and has keyboard shortcuts.
    /// </summary>
    public class ButtonItem : BaseItem, ICommandSource
    {
        private readonly ShortcutsCollection _shortcuts = new ShortcutsCollection();
        private Image _image;
        private Image _pressedImage;
        private eImagePosition _imagePosition;
        private bool _checked;

        /// <summary>Creates a button.</summary>
        public ButtonItem()
        {
        }

        /// <summary>Creates a button with a name.</summary>
        public ButtonItem(string name)
        {
            Name = name;
        }

        /// <summary>Raised when <see cref="Checked"/> changes.</summary>
        public event EventHandler CheckedChanged;

        /// <summary>Image of the button.</summary>
        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                RefreshViews();
            }
        }

        /// <summary>Image shown while the button is checked.</summary>
        public Image PressedImage
        {
            get { return _pressedImage; }
            set
            {
                _pressedImage = value;
                RefreshViews();
            }
        }

        /// <summary>Where the image sits relative to the text.</summary>
        public eImagePosition ImagePosition
        {
            get { return _imagePosition; }
            set
            {
                _imagePosition = value;
                RefreshViews();
            }
        }

        /// <summary>Whether the button is checked (drawn pressed).</summary>
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                {
                    return;
                }
                _checked = value;
                if (value && !string.IsNullOrEmpty(OptionGroup) && Parent != null)
                {
                    foreach (BaseItem sibling in Parent.SubItems)
                    {
                        var button = sibling as ButtonItem;
                        if (button != null && button != this && button.OptionGroup == OptionGroup)
                        {
                            button.Checked = false;
                        }
                    }
                }
                OnCheckedChanged(EventArgs.Empty);
                RefreshViews();
            }
        }

        /// <summary>Buttons of one option group: checking one unchecks the others beside it.</summary>
        public string OptionGroup { get; set; }

        /// <summary>Whether a click toggles <see cref="Checked"/>.</summary>
        public bool AutoCheckOnClick { get; set; }

        /// <summary>Whether a click closes the open menu (looks only).</summary>
        public bool AutoCollapseOnClick { get; set; }

        /// <summary>Whether a click opens the sub-items instead of raising Click.</summary>
        public bool AutoExpandOnClick { get; set; }

        /// <summary>Whether the button has a separate part that opens its sub-items.</summary>
        public bool SplitButton { get; set; }

        /// <summary>The command run by a click.</summary>
        public Command Command { get; set; }

        /// <summary>The value the command reads from this button.</summary>
        public object CommandParameter { get; set; }

        /// <summary>Keys that click the button from anywhere in its form.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ShortcutsCollection Shortcuts
        {
            get { return _shortcuts; }
        }

        /// <summary>What the button shows (looks only: image and text are always shown).</summary>
        public eButtonStyle ButtonStyle { get; set; }

        /// <summary>Colour table (looks only).</summary>
        public eButtonColor ColorTable { get; set; }

        /// <summary>Key tips (looks only).</summary>
        public string KeyTips { get; set; }

        /// <summary>Popup animation (looks only).</summary>
        public ePopupAnimation PopupAnimation { get; set; }

        /// <summary>Whether the text wraps in a ribbon (looks only).</summary>
        public bool RibbonWordWrap { get; set; }

        /// <summary>Width of the expand part (looks only).</summary>
        public int SubItemsExpandWidth { get; set; }

        /// <summary>Hot-tracking look (looks only).</summary>
        public eHotTrackingStyle HotTrackingStyle { get; set; }

        /// <summary>Text colour (looks only).</summary>
        public Color ForeColor { get; set; }

        /// <summary>Icon of the button (looks only).</summary>
        public Icon Icon { get; set; }

        /// <summary>Fixed image size (looks only).</summary>
        public Size ImageFixedSize { get; set; }

        /// <summary>Horizontal image padding (looks only).</summary>
        public int ImagePaddingHorizontal { get; set; }

        /// <summary>Vertical image padding (looks only).</summary>
        public int ImagePaddingVertical { get; set; }

        /// <summary>Whether the expand arrow of the sub-items is shown.</summary>
        public bool ShowSubItems { get; set; } = true;

        /// <summary>Raises <see cref="CheckedChanged"/>.</summary>
        protected virtual void OnCheckedChanged(EventArgs e)
        {
            CheckedChanged?.Invoke(this, e);
        }

        /// <summary>The image to draw in the current state.</summary>
        internal Image DisplayImage
        {
            get { return Checked && PressedImage != null ? PressedImage : Image; }
        }

        /// <summary>Whether a click opens the sub-items rather than clicking the button.</summary>
        internal bool OpensMenuOnClick
        {
            get { return HasMenuItems && (AutoExpandOnClick || !(HasClickHandlers || Command != null) && !SplitButton); }
        }

        /// <inheritdoc />
        internal override void PerformUserClick()
        {
            if (!Enabled)
            {
                return;
            }
            if (AutoCheckOnClick)
            {
                Checked = !Checked;
            }
            else if (!string.IsNullOrEmpty(OptionGroup))
            {
                Checked = true;
            }
            RaiseClick();
            if (Command != null)
            {
                Command.Execute(this);
            }
        }

        /// <inheritdoc />
        internal override Control CreateControl()
        {
            return new ButtonItemControl(this);
        }

        /// <inheritdoc />
        internal override ToolStripItem CreateStripItem()
        {
            ToolStripItem stripItem;
            if (SubItems.Count == 0)
            {
                var button = new ToolStripButton();
                button.Click += delegate { PerformUserClick(); };
                stripItem = button;
            }
            else if (OpensMenuOnClick)
            {
                var dropDown = new ToolStripDropDownButton();
                dropDown.ShowDropDownArrow = ShowSubItems;
                dropDown.DropDownOpening += delegate { OnDropDownOpening(dropDown); };
                stripItem = dropDown;
            }
            else
            {
                var split = new ToolStripSplitButton();
                split.ButtonClick += delegate { PerformUserClick(); };
                split.DropDownOpening += delegate { OnDropDownOpening(split); };
                stripItem = split;
            }
            stripItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            var dropDownItem = stripItem as ToolStripDropDownItem;
            if (dropDownItem != null)
            {
                dropDownItem.DropDown.Renderer = StyleColors.Renderer;
                MenuBuilder.Fill(dropDownItem.DropDownItems, this);
            }
            RegisterView(stripItem);
            UpdateView(stripItem);
            return stripItem;
        }

        /// <summary>Called just before the sub-items of a strip entry open: rebuilds them from the sub-items.</summary>
        internal virtual void OnDropDownOpening(ToolStripDropDownItem dropDown)
        {
            MenuBuilder.Fill(dropDown.DropDownItems, this);
        }

        /// <inheritdoc />
        internal override void AddMenuItems(ToolStripItemCollection target)
        {
            var item = new ToolStripMenuItem();
            if (SubItems.Count > 0)
            {
                item.DropDown.Renderer = StyleColors.Renderer;
                MenuBuilder.Fill(item.DropDownItems, this);
            }
            else
            {
                item.Click += delegate { PerformUserClick(); };
            }
            if (Shortcuts.Count > 0)
            {
                item.ShortcutKeyDisplayString = new KeysConverter().ConvertToString((Keys)Shortcuts[0]);
            }
            RegisterView(item);
            UpdateView(item);
            target.Add(item);
        }

        /// <inheritdoc />
        internal override void UpdateView(object view)
        {
            base.UpdateView(view);
            var stripItem = view as ToolStripItem;
            if (stripItem != null)
            {
                stripItem.Image = DisplayImage;
                var button = stripItem as ToolStripButton;
                if (button != null)
                {
                    button.Checked = Checked;
                }
                var menuItem = stripItem as ToolStripMenuItem;
                if (menuItem != null)
                {
                    menuItem.Checked = Checked;
                }
            }
        }
    }

    /// <summary>A tab of a <see cref="RibbonControl"/>; the checked tab shows its <see cref="Panel"/>.</summary>
    public class RibbonTabItem : ButtonItem
    {
        private RibbonPanel _panel;

        /// <summary>The panel shown while this tab is selected.</summary>
        public RibbonPanel Panel
        {
            get { return _panel; }
            set
            {
                _panel = value;
                UpdateRibbonPanels();
            }
        }

        /// <inheritdoc />
        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && Parent != null)
            {
                foreach (BaseItem sibling in Parent.SubItems)
                {
                    var tab = sibling as RibbonTabItem;
                    if (tab != null && tab != this)
                    {
                        tab.Checked = false;
                    }
                }
            }
            UpdateRibbonPanels();
            base.OnCheckedChanged(e);
        }

        /// <inheritdoc />
        internal override void PerformUserClick()
        {
            if (Enabled)
            {
                Checked = true;
                RaiseClick();
            }
        }

        /// <summary>Lets the ribbon holding this tab show the panel of the selected tab.</summary>
        private void UpdateRibbonPanels()
        {
            var ribbon = Parent == null ? null : Parent.Host as RibbonControl;
            if (ribbon != null)
            {
                ribbon.UpdatePanels();
            }
        }
    }

    /// <summary>The application button of a ribbon: a click opens the start menu made from its sub-items.</summary>
    public class Office2007StartButton : ButtonItem
    {
        /// <inheritdoc />
        internal override ToolStripItem CreateStripItem()
        {
            var dropDown = new ToolStripDropDownButton();
            dropDown.ShowDropDownArrow = ShowSubItems;
            dropDown.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            dropDown.DropDown.Renderer = StyleColors.Renderer;
            dropDown.DropDownOpening += delegate { OnDropDownOpening(dropDown); };
            MenuBuilder.Fill(dropDown.DropDownItems, this);
            RegisterView(dropDown);
            UpdateView(dropDown);
            return dropDown;
        }

        /// <inheritdoc />
        internal override void OnDropDownOpening(ToolStripDropDownItem dropDown)
        {
            RaiseClick();
            base.OnDropDownOpening(dropDown);
        }
    }

    /// <summary>Arguments of <see cref="ColorPickerDropDown.ColorPreview"/>.</summary>
    public class ColorPreviewEventArgs : EventArgs
    {
        /// <summary>Creates the arguments for a colour.</summary>
        public ColorPreviewEventArgs(Color color)
        {
            Color = color;
        }

        /// <summary>The colour being previewed.</summary>
        public Color Color { get; private set; }
    }

    /// <summary>Handler of <see cref="ColorPickerDropDown.ColorPreview"/>.</summary>
    public delegate void ColorPreviewEventHandler(object sender, ColorPreviewEventArgs e);

    /// <summary>
    /// A button that lets the user pick a colour: it expands (ExpandChange), shows the colour dialog,
    /// previews and selects the colour (ColorPreview, SelectedColorChanged), runs its command and collapses.
    /// </summary>
    public class ColorPickerDropDown : ButtonItem
    {
        private bool _expanded;

        /// <summary>Raised with the colour the user points at.</summary>
        public event ColorPreviewEventHandler ColorPreview;

        /// <summary>Raised when <see cref="SelectedColor"/> changes.</summary>
        public event EventHandler SelectedColorChanged;

        /// <summary>Raised when the picker opens or closes.</summary>
        public event EventHandler ExpandChange;

        /// <summary>The colour the user picked.</summary>
        public Color SelectedColor { get; set; }

        /// <summary>Whether the picker is open.</summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded != value)
                {
                    _expanded = value;
                    ExpandChange?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <inheritdoc />
        internal override void PerformUserClick()
        {
            if (!Enabled)
            {
                return;
            }
            Expanded = true;
            using (var dialog = new ColorDialog())
            {
                dialog.Color = SelectedColor.IsEmpty ? Color.White : SelectedColor;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ColorPreview?.Invoke(this, new ColorPreviewEventArgs(dialog.Color));
                    SelectedColor = dialog.Color;
                    SelectedColorChanged?.Invoke(this, EventArgs.Empty);
                    RaiseClick();
                    if (Command != null)
                    {
                        Command.Execute(this);
                    }
                }
            }
            Expanded = false;
        }
    }
}
