// Stand-in for the DevComponents DotNetBar ribbon toolkit (not served by any registry): a small working
// replacement built on System.Windows.Forms with only the members the program uses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Arguments of <see cref="CheckBoxItem.CheckedChanged"/>.</summary>
    public class CheckBoxChangeEventArgs : EventArgs
    {
    }

    /// <summary>Handler of <see cref="CheckBoxItem.CheckedChanged"/>.</summary>
    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    /// <summary>
    /// A check box (or radio button) item. Checking a radio-style item unchecks the radio-style items
    /// beside it in the same container.
    /// </summary>
    public class CheckBoxItem : BaseItem
    {
        private CheckState _checkState = CheckState.Unchecked;

        /// <summary>Raised when the check state changes.</summary>
        public event CheckBoxChangeEventHandler CheckedChanged;

        /// <summary>Whether the item is checked (an indeterminate item counts as checked).</summary>
        public bool Checked
        {
            get { return _checkState != CheckState.Unchecked; }
            set
            {
                if (value != Checked)
                {
                    CheckState = value ? CheckState.Checked : CheckState.Unchecked;
                }
            }
        }

        /// <summary>The check state.</summary>
        public CheckState CheckState
        {
            get { return _checkState; }
            set
            {
                if (_checkState == value)
                {
                    return;
                }
                _checkState = value;
                if (Checked && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
                {
                    foreach (BaseItem sibling in Parent.SubItems)
                    {
                        var other = sibling as CheckBoxItem;
                        if (other != null && other != this && other.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                        {
                            other.Checked = false;
                        }
                    }
                }
                CheckedChanged?.Invoke(this, new CheckBoxChangeEventArgs());
                RefreshViews();
            }
        }

        /// <summary>Whether a click cycles through the indeterminate state too.</summary>
        public bool ThreeState { get; set; }

        /// <summary>Check box or radio button.</summary>
        public eCheckBoxStyle CheckBoxStyle { get; set; }

        /// <summary>Side of the text the check box sits on.</summary>
        public eCheckBoxPosition CheckBoxPosition { get; set; }

        /// <inheritdoc />
        internal override void PerformUserClick()
        {
            if (!Enabled)
            {
                return;
            }
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton)
            {
                Checked = true;
            }
            else if (ThreeState)
            {
                CheckState = _checkState == CheckState.Unchecked ? CheckState.Checked
                    : _checkState == CheckState.Checked ? CheckState.Indeterminate : CheckState.Unchecked;
            }
            else
            {
                Checked = !Checked;
            }
            RaiseClick();
        }

        /// <inheritdoc />
        internal override Control CreateControl()
        {
            ButtonBase box;
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton)
            {
                var radio = new RadioButton();
                radio.AutoCheck = false;
                if (CheckBoxPosition == eCheckBoxPosition.Right)
                {
                    radio.CheckAlign = ContentAlignment.MiddleRight;
                }
                box = radio;
            }
            else
            {
                var check = new CheckBox();
                check.AutoCheck = false;
                check.ThreeState = ThreeState;
                if (CheckBoxPosition == eCheckBoxPosition.Right)
                {
                    check.CheckAlign = ContentAlignment.MiddleRight;
                }
                box = check;
            }
            box.AutoSize = true;
            box.BackColor = Color.Transparent;
            box.Click += delegate { PerformUserClick(); };
            return box;
        }

        /// <inheritdoc />
        internal override void AddMenuItems(ToolStripItemCollection target)
        {
            var item = new ToolStripMenuItem();
            item.Click += delegate { PerformUserClick(); };
            RegisterView(item);
            UpdateView(item);
            target.Add(item);
        }

        /// <inheritdoc />
        internal override void UpdateView(object view)
        {
            base.UpdateView(view);
            var check = view as CheckBox;
            if (check != null)
            {
                check.CheckState = CheckState;
            }
            var radio = view as RadioButton;
            if (radio != null)
            {
                radio.Checked = Checked;
            }
            var menuItem = view as ToolStripMenuItem;
            if (menuItem != null)
            {
                menuItem.CheckState = CheckState;
            }
        }
    }

    /// <summary>A text label; with DividerStyle and no text it is a separator in a menu.</summary>
    public class LabelItem : BaseItem
    {
        /// <summary>Whether the label is drawn as a divider.</summary>
        public bool DividerStyle { get; set; }

        /// <summary>Mouse cursor over the label.</summary>
        public Cursor Cursor { get; set; }

        /// <summary>Border sides (looks only).</summary>
        public eBorderSide BorderSide { get; set; }

        /// <summary>Border kind (looks only).</summary>
        public eBorderType BorderType { get; set; }

        /// <summary>Top padding (looks only).</summary>
        public int PaddingTop { get; set; }

        /// <summary>Bottom padding (looks only).</summary>
        public int PaddingBottom { get; set; }

        /// <summary>Right padding (looks only).</summary>
        public int PaddingRight { get; set; }

        /// <summary>Whether the label stretches over its container (looks only).</summary>
        public bool Stretch { get; set; }

        /// <summary>Whether the text is underlined like a link.</summary>
        private bool IsLink
        {
            get { return Text.IndexOf("<u>", StringComparison.OrdinalIgnoreCase) >= 0; }
        }

        /// <inheritdoc />
        internal override Control CreateControl()
        {
            Control label = base.CreateControl();
            if (Cursor != null)
            {
                label.Cursor = Cursor;
            }
            if (IsLink)
            {
                label.Font = new Font(label.Font, FontStyle.Underline);
                label.ForeColor = Color.Blue;
            }
            return label;
        }

        /// <inheritdoc />
        internal override ToolStripItem CreateStripItem()
        {
            var label = new ToolStripLabel();
            label.IsLink = IsLink;
            label.Click += delegate { PerformUserClick(); };
            RegisterView(label);
            UpdateView(label);
            return label;
        }

        /// <inheritdoc />
        internal override void AddMenuItems(ToolStripItemCollection target)
        {
            ToolStripItem item;
            if (Markup.Plain(Text).Length == 0)
            {
                if (!DividerStyle)
                {
                    return;
                }
                item = new ToolStripSeparator();
            }
            else
            {
                item = new ToolStripLabel();
                item.Font = new Font(item.Font, FontStyle.Bold);
            }
            RegisterView(item);
            UpdateView(item);
            target.Add(item);
        }
    }

    /// <summary>A slider with a caption; moving it changes <see cref="Value"/> and raises ValueChanged.</summary>
    public class SliderItem : BaseItem
    {
        private const int Minimum = 0;
        private int _value;
        private int _maximum = 100;
        private bool _updating;

        /// <summary>Raised when <see cref="Value"/> changes.</summary>
        public event EventHandler ValueChanged;

        /// <summary>The value, kept between 0 and <see cref="Maximum"/>.</summary>
        public int Value
        {
            get { return _value; }
            set
            {
                int clamped = Math.Max(Minimum, Math.Min(_maximum, value));
                if (clamped == _value)
                {
                    return;
                }
                _value = clamped;
                RefreshViews();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The largest value.</summary>
        public int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                RefreshViews();
            }
        }

        /// <summary>Width of the caption.</summary>
        public int LabelWidth { get; set; }

        /// <inheritdoc />
        internal override Control CreateControl()
        {
            var panel = new FlowLayoutPanel();
            panel.AutoSize = true;
            panel.WrapContents = false;
            panel.Margin = new Padding(0);
            panel.BackColor = Color.Transparent;
            var label = new Label();
            label.AutoSize = LabelWidth <= 0;
            label.Width = LabelWidth;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Margin = new Padding(0, 3, 0, 0);
            label.BackColor = Color.Transparent;
            var track = new TrackBar();
            track.AutoSize = false;
            track.Size = new Size(110, 20);
            track.TickStyle = TickStyle.None;
            track.Margin = new Padding(0);
            track.ValueChanged += delegate
            {
                if (!_updating)
                {
                    Value = track.Value;
                }
            };
            panel.Controls.Add(label);
            panel.Controls.Add(track);
            return panel;
        }

        /// <inheritdoc />
        internal override void UpdateView(object view)
        {
            base.UpdateView(view);
            var panel = view as FlowLayoutPanel;
            if (panel != null && panel.Controls.Count == 2)
            {
                panel.Controls[0].Text = Markup.Plain(Text);
                var track = (TrackBar)panel.Controls[1];
                _updating = true;
                try
                {
                    track.Minimum = Minimum;
                    track.Maximum = Math.Max(Minimum, _maximum);
                    track.Value = _value;
                }
                finally
                {
                    _updating = false;
                }
            }
        }
    }

    /// <summary>Hosts any control (such as an <see cref="DevComponents.Editors.IntegerInput"/>) among items.</summary>
    public class ControlContainerItem : BaseItem
    {
        /// <summary>The hosted control.</summary>
        public Control Control { get; set; }

        /// <summary>Whether the user may resize the item (looks only).</summary>
        public bool AllowItemResize { get; set; }

        /// <summary>Menu visibility (looks only).</summary>
        public eMenuVisibility MenuVisibility { get; set; }

        /// <inheritdoc />
        internal override Control CreateControl()
        {
            return Control ?? base.CreateControl();
        }

        /// <inheritdoc />
        internal override void UpdateView(object view)
        {
            // The hosted control keeps its own text and enabled state; only the visibility follows the item.
            var control = view as Control;
            if (control != null)
            {
                control.Visible = Visible;
                return;
            }
            base.UpdateView(view);
        }
    }

    /// <summary>Lays out its sub-items in a row or a column; in a menu its sub-items appear in place.</summary>
    public class ItemContainer : BaseItem
    {
        private readonly ElementStyle _backgroundStyle = new ElementStyle();

        /// <summary>Row (horizontal) or column (vertical).</summary>
        public eOrientation LayoutOrientation { get; set; }

        /// <summary>Space between the items.</summary>
        public int ItemSpacing { get; set; }

        /// <summary>Whether items may wrap to more lines (looks only).</summary>
        public bool MultiLine { get; set; }

        /// <summary>Horizontal alignment (looks only).</summary>
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }

        /// <summary>Vertical alignment (looks only).</summary>
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }

        /// <summary>Smallest size of the shown container.</summary>
        public Size MinimumSize { get; set; }

        /// <summary>Background style (looks only).</summary>
        public ElementStyle BackgroundStyle
        {
            get { return _backgroundStyle; }
        }

        /// <inheritdoc />
        internal override Control CreateControl()
        {
            var flow = new ItemFlow(this, null);
            flow.MinimumSize = MinimumSize;
            return flow;
        }

        /// <inheritdoc />
        internal override void AddMenuItems(ToolStripItemCollection target)
        {
            if (!Visible)
            {
                return;
            }
            if (target.Count > 0 && !(target[target.Count - 1] is ToolStripSeparator))
            {
                target.Add(new ToolStripSeparator());
            }
            MenuBuilder.AddSubItems(target, this);
        }
    }

    /// <summary>A gallery of items (such as template buttons) shown side by side.</summary>
    public class GalleryContainer : ItemContainer
    {
        /// <summary>Default size of the gallery (looks only).</summary>
        public Size DefaultSize { get; set; }

        /// <summary>Whether the gallery can pop up (looks only).</summary>
        public bool EnableGalleryPopup { get; set; }

        /// <summary>Whether the popup uses standard scroll bars (looks only).</summary>
        public bool PopupUsesStandardScrollbars { get; set; }

        /// <summary>Whether the gallery stretches over its bar (looks only).</summary>
        public bool StretchGallery { get; set; }
    }
}
