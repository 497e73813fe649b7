/*
 * A WinForms user control that edits the keyword part of TextProcessParams: a keyword count (1 to
 * 100) or automatic counting, and set-expression detection. Checking auto-detect disables the
 * count box.
 */
using System;
using System.Windows.Forms;

namespace Ralrilor.Digest.View
{
    /// <summary>
    /// The keyword settings: how many keywords (or auto-detect) and set-expressions.
    /// </summary>
    public class KeywordsControl : UserControl, ITextSettings
    {
        private CheckBox _autoCount;
        private Label _countLabel;
        private NumericUpDown _count;
        private CheckBox _setExpressions;

        /// <summary>
        /// Creates the control with its fields.
        /// </summary>
        public KeywordsControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            _autoCount = new CheckBox();
            _countLabel = new Label();
            _count = new NumericUpDown();
            _setExpressions = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(_count)).BeginInit();
            SuspendLayout();
            _autoCount.AutoSize = true;
            _autoCount.Location = new System.Drawing.Point(0, 0);
            _autoCount.Name = "autoCount";
            _autoCount.Text = "Auto detect keywords count";
            _autoCount.CheckedChanged += AutoCount_CheckedChanged;
            _countLabel.AutoSize = true;
            _countLabel.Location = new System.Drawing.Point(0, 28);
            _countLabel.Name = "countLabel";
            _countLabel.Text = "Keywords count";
            _count.Location = new System.Drawing.Point(120, 26);
            _count.Minimum = 1;
            _count.Maximum = 100;
            _count.Name = "count";
            _count.Size = new System.Drawing.Size(60, 20);
            _setExpressions.AutoSize = true;
            _setExpressions.Location = new System.Drawing.Point(0, 54);
            _setExpressions.Name = "setExpressions";
            _setExpressions.Text = "Detect set-expressions";
            Controls.Add(_autoCount);
            Controls.Add(_countLabel);
            Controls.Add(_count);
            Controls.Add(_setExpressions);
            Name = "KeywordsControl";
            Size = new System.Drawing.Size(244, 77);
            ((System.ComponentModel.ISupportInitialize)(_count)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void AutoCount_CheckedChanged(object sender, EventArgs e)
        {
            _count.Enabled = !_autoCount.Checked;
        }

        /// <summary>
        /// Shows the keyword settings.
        /// </summary>
        public void SetTextSettingsToView(TextProcessParams param)
        {
            _autoCount.Checked = param.AutoKeywordsCount;
            // The value is clamped because NumericUpDown.Value throws outside Minimum..Maximum, so
            // a count of 0 shows as 1.
            _count.Value = Math.Max(_count.Minimum, Math.Min(_count.Maximum, param.KeywordsCount));
            // This is set directly because assigning an unchanged Checked value raises no
            // CheckedChanged, which would leave Enabled stale.
            _count.Enabled = !param.AutoKeywordsCount;
            _setExpressions.Checked = param.DetectSetExpressions;
        }

        /// <summary>
        /// Writes the shown keyword settings.
        /// </summary>
        public void GetTextSettingsFromView(TextProcessParams param)
        {
            param.AutoKeywordsCount = _autoCount.Checked;
            // The count is written even while auto-detect is checked.
            param.KeywordsCount = (int)_count.Value;
            param.DetectSetExpressions = _setExpressions.Checked;
        }
    }
}
