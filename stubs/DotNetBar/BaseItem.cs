// Stand-in for the DevComponents DotNetBar ribbon toolkit (not served by any registry): a small working
// replacement built on System.Windows.Forms with only the members the program uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// An item of a ribbon, bar or menu. The item holds its state; the controls and menu entries that
    /// show it are made from it and follow every change of its state.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public abstract class BaseItem : Component
    {
        private static ToolTip _toolTip;
        private readonly List<object> _views = new List<object>();
        private readonly SubItemsCollection _subItems;
        private Control _control;
        private string _text = "";
        private string _tooltip;
        private bool _enabled = true;
        private bool _visible = true;

        /// <summary>Creates an item with no sub-items.</summary>
        protected BaseItem()
        {
            _subItems = new SubItemsCollection(this);
        }

        /// <summary>Raised when the user clicks the item.</summary>
        public event EventHandler Click;

        /// <summary>Name of the item.</summary>
        public string Name { get; set; }

        /// <summary>Text of the item; the toolkit's markup tags are shown as plain text.</summary>
        public virtual string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? "";
                RefreshViews();
            }
        }

        /// <summary>Any object the program attaches to the item.</summary>
        public object Tag { get; set; }

        /// <summary>Whether the user can use the item.</summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                RefreshViews();
            }
        }

        /// <summary>Whether the item is shown.</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                RefreshViews();
            }
        }

        /// <summary>Tooltip shown over the item.</summary>
        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                _tooltip = value;
                RefreshViews();
            }
        }

        /// <summary>Whether a separator is drawn before the item in a menu.</summary>
        public bool BeginGroup { get; set; }

        /// <summary>Whether the user may customize the item (looks only).</summary>
        public bool CanCustomize { get; set; }

        /// <summary>Alignment of the item in its bar.</summary>
        public eItemAlignment ItemAlignment { get; set; }

        /// <summary>Name shared by items that stand for the same action (looks only).</summary>
        public string GlobalName { get; set; }

        /// <summary>Sub-items: the menu of a button, or the content of a container.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SubItemsCollection SubItems
        {
            get { return _subItems; }
        }

        /// <summary>The item whose sub-items hold this item.</summary>
        [Browsable(false)]
        public BaseItem Parent { get; internal set; }

        /// <summary>Re-measures the item after a change of its text or content.</summary>
        public virtual void RecalcSize()
        {
            RefreshViews();
            RelayoutHost();
        }

        /// <summary>The control that hosts this item when it is a root item of a bar or ribbon.</summary>
        internal IItemHost Host { get; set; }

        /// <summary>Raises <see cref="Click"/>.</summary>
        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Whether anyone listens to <see cref="Click"/>.</summary>
        internal bool HasClickHandlers
        {
            get { return Click != null; }
        }

        /// <summary>Whether the item has sub-items that a menu can show.</summary>
        internal bool HasMenuItems
        {
            get
            {
                foreach (BaseItem item in _subItems)
                {
                    if (item.Visible)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>Runs what a click of the user does.</summary>
        internal virtual void PerformUserClick()
        {
            if (Enabled)
            {
                RaiseClick();
            }
        }

        /// <summary>The control that shows this item inside a bar or container (made once).</summary>
        internal Control GetControl()
        {
            if (_control == null || _control.IsDisposed)
            {
                _control = CreateControl();
                RegisterView(_control);
                UpdateView(_control);
            }
            return _control;
        }

        /// <summary>Makes the control that shows this item inside a bar or container.</summary>
        internal virtual Control CreateControl()
        {
            var label = new Label();
            label.AutoSize = true;
            label.BackColor = Color.Transparent;
            label.Click += delegate { PerformUserClick(); };
            return label;
        }

        /// <summary>Makes the entry that shows this item in a tool strip (the ribbon's tab row).</summary>
        internal virtual ToolStripItem CreateStripItem()
        {
            var item = new ToolStripLabel();
            item.Click += delegate { PerformUserClick(); };
            RegisterView(item);
            UpdateView(item);
            return item;
        }

        /// <summary>Adds the menu entries that show this item to a menu.</summary>
        internal virtual void AddMenuItems(ToolStripItemCollection target)
        {
            var item = new ToolStripMenuItem();
            item.Click += delegate { PerformUserClick(); };
            RegisterView(item);
            UpdateView(item);
            target.Add(item);
        }

        /// <summary>Remembers a control or strip entry that shows this item, so it follows later changes.</summary>
        internal void RegisterView(object view)
        {
            _views.RemoveAll(IsDisposed);
            _views.Add(view);
        }

        /// <summary>Brings every control and strip entry showing this item up to date.</summary>
        internal void RefreshViews()
        {
            _views.RemoveAll(IsDisposed);
            foreach (object view in _views.ToArray())
            {
                UpdateView(view);
            }
        }

        /// <summary>Copies the item's state to one control or strip entry.</summary>
        internal virtual void UpdateView(object view)
        {
            var stripItem = view as ToolStripItem;
            if (stripItem != null)
            {
                if (!(stripItem is ToolStripSeparator))
                {
                    stripItem.Text = stripItem is ToolStripMenuItem ? Markup.Title(Text) : Markup.Plain(Text);
                    string description = Markup.Description(Text);
                    stripItem.AutoToolTip = false;
                    stripItem.ToolTipText = string.IsNullOrEmpty(Tooltip) ? description : Tooltip;
                }
                stripItem.Enabled = Enabled;
                if (stripItem.Available != Visible)
                {
                    stripItem.Available = Visible;
                    if (stripItem.Owner != null)
                    {
                        stripItem.Owner.PerformLayout();
                    }
                }
                return;
            }
            var control = view as Control;
            if (control != null)
            {
                control.Enabled = Enabled;
                control.Visible = Visible;
                control.Text = Markup.Plain(Text);
                SetToolTip(control, Tooltip);
                control.Invalidate();
                RelayoutFrom(control);
            }
        }

        /// <summary>Called after the sub-items changed: rebuilds the shown content.</summary>
        internal virtual void OnSubItemsChanged()
        {
            var flow = _control as ItemFlow;
            if (flow != null)
            {
                flow.Rebuild();
            }
            BaseItem root = Root;
            if (root.Host != null && (root == this || Parent == root))
            {
                root.Host.ItemsChanged();
            }
            RefreshViews();
            RelayoutHost();
        }

        /// <summary>The topmost item above this one.</summary>
        internal BaseItem Root
        {
            get
            {
                BaseItem root = this;
                while (root.Parent != null)
                {
                    root = root.Parent;
                }
                return root;
            }
        }

        /// <summary>Lays out again the bar or ribbon that shows this item.</summary>
        internal void RelayoutHost()
        {
            BaseItem root = Root;
            if (root.Host != null)
            {
                root.Host.RelayoutItems();
            }
        }

        /// <summary>Lays out again the containers around a control whose size may have changed.</summary>
        internal void RelayoutFrom(Control control)
        {
            Control parent = control.Parent;
            while (parent is ItemFlow)
            {
                parent.PerformLayout();
                parent = parent.Parent;
            }
            RelayoutHost();
        }

        /// <summary>Gives a tooltip text to a control made by the stand-in.</summary>
        internal static void SetToolTip(Control control, string text)
        {
            if (_toolTip == null)
            {
                // Made on first use, so items can be created without a display (as tests do).
                _toolTip = new ToolTip();
            }
            _toolTip.SetToolTip(control, text ?? "");
        }

        private static bool IsDisposed(object view)
        {
            var control = view as Control;
            if (control != null)
            {
                return control.IsDisposed;
            }
            var stripItem = view as ToolStripItem;
            return stripItem != null && stripItem.IsDisposed;
        }
    }

    /// <summary>The sub-items of an item; adding an item makes it a child of the owner.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly BaseItem _owner;

        /// <summary>Creates the collection of an item's sub-items.</summary>
        internal SubItemsCollection(BaseItem owner)
        {
            _owner = owner;
        }

        /// <summary>Adds several items at once.</summary>
        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                base.InsertItem(Count, item);
                item.Parent = _owner;
            }
            _owner.OnSubItemsChanged();
        }

        /// <inheritdoc />
        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            item.Parent = _owner;
            _owner.OnSubItemsChanged();
        }

        /// <inheritdoc />
        protected override void SetItem(int index, BaseItem item)
        {
            this[index].Parent = null;
            base.SetItem(index, item);
            item.Parent = _owner;
            _owner.OnSubItemsChanged();
        }

        /// <inheritdoc />
        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            _owner.OnSubItemsChanged();
        }

        /// <inheritdoc />
        protected override void ClearItems()
        {
            foreach (BaseItem item in this)
            {
                item.Parent = null;
            }
            base.ClearItems();
            _owner.OnSubItemsChanged();
        }
    }

    /// <summary>Keyboard shortcuts of a button.</summary>
    public class ShortcutsCollection : Collection<eShortcut>
    {
    }

    /// <summary>An action shared by several items: a click on any of them raises <see cref="Executed"/>.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class Command : Component
    {
        /// <summary>Creates a command owned by a container of components.</summary>
        public Command(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>Raised with the clicked item as sender.</summary>
        public event EventHandler Executed;

        /// <summary>Raises <see cref="Executed"/> for the item that was clicked.</summary>
        internal void Execute(object source)
        {
            Executed?.Invoke(source, EventArgs.Empty);
        }
    }

    /// <summary>An item bound to a <see cref="DotNetBar.Command"/>.</summary>
    public interface ICommandSource
    {
        /// <summary>The command the item runs.</summary>
        Command Command { get; set; }

        /// <summary>The value the command reads from the item that ran it.</summary>
        object CommandParameter { get; set; }
    }

    /// <summary>Visual style of an element (looks only).</summary>
    public class ElementStyle
    {
        /// <summary>Name of the style class.</summary>
        public string Class { get; set; }
    }

    /// <summary>Something that shows root items: a ribbon, a ribbon bar or a bar.</summary>
    internal interface IItemHost
    {
        /// <summary>The root items, whose sub-items are the shown items.</summary>
        IEnumerable<BaseItem> RootItems { get; }

        /// <summary>Rebuilds the shown items after the root's items changed.</summary>
        void ItemsChanged();

        /// <summary>Lays out the shown items again.</summary>
        void RelayoutItems();
    }

    /// <summary>Turns the toolkit's text markup (&lt;b&gt;, &lt;div&gt;, ...) into plain text.</summary>
    internal static class Markup
    {
        private static readonly Regex _blockTag = new Regex(@"<\s*(div|br|p)\b[^>]*>", RegexOptions.IgnoreCase);
        private static readonly Regex _tag = new Regex("<[^>]*>");
        private static readonly Regex _space = new Regex(@"\s+");

        /// <summary>The whole text without tags, on one line.</summary>
        public static string Plain(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            string noBlocks = _blockTag.Replace(text, " ");
            return _space.Replace(_tag.Replace(noBlocks, ""), " ").Trim();
        }

        /// <summary>The text before the first block tag: the title of a described item.</summary>
        public static string Title(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            Match block = _blockTag.Match(text);
            return Plain(block.Success ? text.Substring(0, block.Index) : text);
        }

        /// <summary>The text after the first block tag: the description of a described item.</summary>
        public static string Description(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            Match block = _blockTag.Match(text);
            return block.Success ? Plain(text.Substring(block.Index)) : "";
        }
    }
}
