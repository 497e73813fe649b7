using System;
using System.Windows.Forms;

namespace Ralrilor.Digest.View
{
    /// <summary>
    /// Dialog editing processing settings: what the result holds, the keyword settings and the
    /// digest size. OK writes the shown values into TextProcessParams; Cancel leaves it as it was.
    /// </summary>
    public class TextProccessParamsForm : Form
    {
        private RequisitionsControl _requisitionsControl;
        private Button _okButton;
        private Button _cancelButton;
        private readonly TextProcessParams _textProcessParams = new TextProcessParams();

        /// <summary>
        /// Creates the dialog over default settings.
        /// </summary>
        public TextProccessParamsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The settings the dialog edits.
        /// </summary>
        public TextProcessParams TextProcessParams
        {
            get { return _textProcessParams; }
        }

        private void InitializeComponent()
        {
            _requisitionsControl = new RequisitionsControl();
            _okButton = new Button();
            _cancelButton = new Button();
            SuspendLayout();
            _requisitionsControl.Location = new System.Drawing.Point(8, 8);
            _requisitionsControl.Name = "requisitionsControl";
            _requisitionsControl.Size = new System.Drawing.Size(289, 365);
            _okButton.DialogResult = DialogResult.OK;
            _okButton.Location = new System.Drawing.Point(141, 382);
            _okButton.Name = "okButton";
            _okButton.Size = new System.Drawing.Size(75, 23);
            _okButton.Text = "OK";
            _okButton.Click += OkButton_Click;
            _cancelButton.DialogResult = DialogResult.Cancel;
            _cancelButton.Location = new System.Drawing.Point(222, 382);
            _cancelButton.Name = "cancelButton";
            _cancelButton.Size = new System.Drawing.Size(75, 23);
            _cancelButton.Text = "Cancel";
            AcceptButton = _okButton;
            CancelButton = _cancelButton;
            ClientSize = new System.Drawing.Size(305, 413);
            Controls.Add(_requisitionsControl);
            Controls.Add(_okButton);
            Controls.Add(_cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TextProccessParamsForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Processing settings";
            VisibleChanged += TextProccessParamsForm_VisibleChanged;
            ResumeLayout(false);
        }

        /// <summary>
        /// Each showing starts from the settings as they are now.
        /// </summary>
        private void TextProccessParamsForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                ApplyToView(this);
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            ReadFromView(this);
        }

        /// <summary>
        /// Shows the settings in every settings control of the dialog, nested ones included.
        /// </summary>
        private void ApplyToView(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is ITextSettings)
                {
                    (control as ITextSettings).SetTextSettingsToView(_textProcessParams);
                }
                ApplyToView(control);
            }
        }

        /// <summary>
        /// Reads the settings back from every settings control, nested ones included.
        /// </summary>
        private void ReadFromView(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is ITextSettings)
                {
                    (control as ITextSettings).GetTextSettingsFromView(_textProcessParams);
                }
                ReadFromView(control);
            }
        }
    }
}
