/*
 * A WinForms user control that edits the digest size part of TextProcessParams, as a percent of
 * sentences (1 to 100) or a sentence count (1 to 1000). Two radio buttons pick the mode, and a
 * checked-change handler enables only the number box for that mode. SetTextSettingsToView fills
 * the boxes from the settings, clamping their values. GetTextSettingsFromView writes back the mode
 * and both sizes.
 */
using System;
using System.Windows.Forms;

namespace Ralrilor.Digest.View
{
    /// <summary>
    /// The digest size: relative (percent of the sentences) or absolute (sentences).
    /// </summary>
    public class DigestSizeControl : UserControl, ITextSettings
    {
        private RadioButton _relative;
        private NumericUpDown _relativeSize;
        private RadioButton _absolute;
        private NumericUpDown _absoluteSize;

        /// <summary>
        /// Creates the control with its fields.
        /// </summary>
        public DigestSizeControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            _relative = new RadioButton();
            _relativeSize = new NumericUpDown();
            _absolute = new RadioButton();
            _absoluteSize = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(_relativeSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_absoluteSize)).BeginInit();
            SuspendLayout();
            _relative.AutoSize = true;
            _relative.Location = new System.Drawing.Point(0, 2);
            _relative.Name = "relative";
            _relative.Text = "Relative size, %";
            _relative.Checked = true;
            _relative.CheckedChanged += Mode_CheckedChanged;
            _relativeSize.Location = new System.Drawing.Point(150, 0);
            _relativeSize.Minimum = 1;
            _relativeSize.Maximum = 100;
            _relativeSize.Name = "relativeSize";
            _relativeSize.Size = new System.Drawing.Size(60, 20);
            _absolute.AutoSize = true;
            _absolute.Location = new System.Drawing.Point(0, 32);
            _absolute.Name = "absolute";
            _absolute.Text = "Absolute size, sentences";
            _absoluteSize.Location = new System.Drawing.Point(150, 30);
            _absoluteSize.Minimum = 1;
            _absoluteSize.Maximum = 1000;
            _absoluteSize.Name = "absoluteSize";
            _absoluteSize.Size = new System.Drawing.Size(60, 20);
            _absoluteSize.Enabled = false;
            Controls.Add(_relative);
            Controls.Add(_relativeSize);
            Controls.Add(_absolute);
            Controls.Add(_absoluteSize);
            Name = "DigestSizeControl";
            Size = new System.Drawing.Size(247, 70);
            ((System.ComponentModel.ISupportInitialize)(_relativeSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_absoluteSize)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Only _relative has this handler. Checking _absolute unchecks _relative because they
        /// share this container, and that still raises it.
        /// </summary>
        private void Mode_CheckedChanged(object sender, EventArgs e)
        {
            _relativeSize.Enabled = _relative.Checked;
            _absoluteSize.Enabled = !_relative.Checked;
        }

        /// <summary>
        /// Shows the digest size settings.
        /// </summary>
        public void SetTextSettingsToView(TextProcessParams param)
        {
            _relative.Checked = param.DigestSizeMode == DigestSizeMode.Relative;
            _absolute.Checked = !_relative.Checked;
            // The value is clamped because NumericUpDown.Value throws outside Minimum..Maximum.
            // For example, a relative size of 150 shows as 100.
            _relativeSize.Value = Math.Max(_relativeSize.Minimum, Math.Min(_relativeSize.Maximum, param.RelativeDigestSize));
            _absoluteSize.Value = Math.Max(_absoluteSize.Minimum, Math.Min(_absoluteSize.Maximum, param.AbsoluteDigestSize));
        }

        /// <summary>
        /// Writes the shown digest size settings.
        /// </summary>
        public void GetTextSettingsFromView(TextProcessParams param)
        {
            param.DigestSizeMode = _relative.Checked ? DigestSizeMode.Relative : DigestSizeMode.Absolute;
            param.RelativeDigestSize = (int)_relativeSize.Value;
            param.AbsoluteDigestSize = (int)_absoluteSize.Value;
        }
    }
}
