using System.Drawing;
using System.Windows.Forms;

namespace Ralrilor.Digest.DesktopForms
{
    /// <summary>
    /// The quick-help splash shown at start: the three steps to a digest, and a check box that
    /// turns it off for later starts.
    /// </summary>
    public class BasicInfoForm : Form
    {
        private readonly CheckBox _showAgainCheckBox;

        /// <summary>
        /// Builds the quick help.
        /// </summary>
        public BasicInfoForm()
        {
            Text = "Quick help";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(420, 200);
            BackColor = Color.White;

            Label helpLabel = new Label();
            helpLabel.Name = "helpLabel";
            helpLabel.Text = "1. Open sources (Ctrl+O), append files or the clipboard text (Ctrl+V).\r\n\r\n"
                             + "2. Make digest (F9).\r\n\r\n"
                             + "3. Look through the digest, keywords and named entities; save (Ctrl+S), print or export it.";
            helpLabel.SetBounds(12, 12, 396, 120);

            _showAgainCheckBox = new CheckBox();
            _showAgainCheckBox.Name = "showAgainCheckBox";
            _showAgainCheckBox.Text = "Show at startup";
            _showAgainCheckBox.Checked = true;
            _showAgainCheckBox.SetBounds(12, 160, 250, 24);

            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.DialogResult = DialogResult.OK;
            closeButton.SetBounds(333, 160, 75, 25);
            AcceptButton = closeButton;
            CancelButton = closeButton;

            Controls.Add(helpLabel);
            Controls.Add(_showAgainCheckBox);
            Controls.Add(closeButton);
        }

        /// <summary>
        /// Shows the quick help over the splash page and returns whether it is to be shown again at
        /// the next start.
        /// </summary>
        public bool ShowAgainInfo(Control splashPanel)
        {
            Rectangle area = splashPanel.RectangleToScreen(splashPanel.ClientRectangle);
            Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2);
            ShowDialog(splashPanel.FindForm());
            return _showAgainCheckBox.Checked;
        }
    }
}
