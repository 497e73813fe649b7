// Stand-in for the DevComponents DotNetBar ribbon toolkit (not served by any registry): a small working
// replacement built on System.Windows.Forms with only the members the program uses.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>An editor of a whole number kept between <see cref="MinValue"/> and <see cref="MaxValue"/>.</summary>
    public class IntegerInput : NumericUpDown
    {
        private readonly ElementStyle _backgroundStyle = new ElementStyle();

        /// <summary>Creates an editor that accepts any int.</summary>
        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        /// <summary>The number; values outside MinValue..MaxValue are clamped.</summary>
        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Max(MinValue, Math.Min(MaxValue, value)); }
        }

        /// <summary>The smallest number.</summary>
        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        /// <summary>The largest number.</summary>
        public int MaxValue
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }

        /// <summary>Whether the up-down buttons are shown (looks only).</summary>
        public bool ShowUpDown { get; set; }

        /// <summary>Whether a check box is shown (looks only).</summary>
        public bool ShowCheckBox { get; set; }

        /// <summary>Whether the check box locks updates (looks only).</summary>
        public bool LockUpdateChecked { get; set; }

        /// <summary>Background style (looks only).</summary>
        public ElementStyle BackgroundStyle
        {
            get { return _backgroundStyle; }
        }
    }

    /// <summary>An entry of a combo box editor.</summary>
    public class ComboItem
    {
        /// <summary>Text of the entry.</summary>
        public string Text { get; set; }
    }
}
