/*
 * Asks which of four parts an export or print holds, each part tied to one check box. The Parts
 * property turns the boxes into Requisitions flags and back. AskParts in ExportToHtmlManager sets
 * Parts before showing the form and reads it back only after OK. OK is enabled only while at least
 * one box is checked, and this is rechecked on every box change and on every set of Parts.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralrilor.Digest.DesktopForms
{
    /// <summary>
    /// Asks which parts of the digest (digest, keywords, named entities, source) an export or a
    /// print holds. OK confirms the choice; Cancel stops the export or print.
    /// </summary>
    public class RibbonExportSettingsForm : Form
    {
        private readonly CheckBox _digestCheckBox = new CheckBox();
        private readonly CheckBox _keywordsCheckBox = new CheckBox();
        private readonly CheckBox _namedEntitiesCheckBox = new CheckBox();
        private readonly CheckBox _sourceCheckBox = new CheckBox();
        private readonly Button _okButton = new Button();

        /// <summary>
        /// Builds the form with the given window icon and the captions of ExportCaptions.
        /// </summary>
        public RibbonExportSettingsForm(Icon icon)
        {
            Icon = icon;
            Text = ExportCaptions.SettingsFormTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 200);

            var label = new Label { Text = ExportCaptions.SettingsFormLabel, Location = new Point(12, 12), AutoSize = true };
            Controls.Add(label);
            AddCheckBox(_digestCheckBox, ExportCaptions.Digest, 40);
            AddCheckBox(_keywordsCheckBox, ExportCaptions.Keywords, 65);
            AddCheckBox(_namedEntitiesCheckBox, ExportCaptions.NamedEntities, 90);
            AddCheckBox(_sourceCheckBox, ExportCaptions.Source, 115);
            // Each box re-reads Parts on change, so OK turns off as soon as the last box is
            // cleared. Without this, OK could confirm an empty choice, which KeptParts would then
            // store as 0.
            foreach (CheckBox box in new[] { _digestCheckBox, _keywordsCheckBox, _namedEntitiesCheckBox, _sourceCheckBox })
            {
                box.CheckedChanged += delegate { _okButton.Enabled = Parts != Requisitions.None; };
            }

            _okButton.Text = ExportCaptions.Ok;
            // Because this button has a DialogResult, clicking it closes the form with OK.
            // ShowDialog returns that value to AskParts.
            _okButton.DialogResult = DialogResult.OK;
            _okButton.Location = new Point(132, 160);
            Controls.Add(_okButton);
            var cancelButton = new Button
            {
                Text = ExportCaptions.Cancel,
                DialogResult = DialogResult.Cancel,
                Location = new Point(213, 160)
            };
            Controls.Add(cancelButton);
            // Enter presses OK only while it is enabled, and Esc closes the form with Cancel.
            AcceptButton = _okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The chosen parts: Digest, Keywords, NamedEntities and Source. OK is enabled only while
        /// at least one part is chosen.
        /// </summary>
        public Requisitions Parts
        {
            get
            {
                // The flags are built from scratch on each read, for example Digest and Source
                // checked gives Digest | Source.
                Requisitions parts = Requisitions.None;
                if (_digestCheckBox.Checked)
                {
                    parts |= Requisitions.Digest;
                }
                if (_keywordsCheckBox.Checked)
                {
                    parts |= Requisitions.Keywords;
                }
                if (_namedEntitiesCheckBox.Checked)
                {
                    parts |= Requisitions.NamedEntities;
                }
                if (_sourceCheckBox.Checked)
                {
                    parts |= Requisitions.Source;
                }
                return parts;
            }
            set
            {
                // Any bits outside these four parts are ignored.
                _digestCheckBox.Checked = (value & Requisitions.Digest) != 0;
                _keywordsCheckBox.Checked = (value & Requisitions.Keywords) != 0;
                _namedEntitiesCheckBox.Checked = (value & Requisitions.NamedEntities) != 0;
                _sourceCheckBox.Checked = (value & Requisitions.Source) != 0;
                // Setting Checked to the value it already has raises no CheckedChanged, so the OK
                // state is computed here as well. For example, None on a fresh form leaves every
                // box unchecked and OK disabled.
                _okButton.Enabled = Parts != Requisitions.None;
            }
        }

        /// <summary>
        /// Every box shares the left edge 24, and the caller spaces the rows 25 pixels apart.
        /// </summary>
        private void AddCheckBox(CheckBox box, string text, int top)
        {
            box.Text = text;
            box.Location = new Point(24, top);
            box.AutoSize = true;
            Controls.Add(box);
        }
    }
}
