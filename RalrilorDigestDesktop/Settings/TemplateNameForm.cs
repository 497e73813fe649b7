using System.Windows.Forms;

namespace Ralrilor.Digest.DesktopForms
{
	/// <summary>
	/// Asks for the name of a template (a new one, or the new name of one renamed).
	/// </summary>
	public class TemplateNameForm : Form
	{
		Label _nameLabel;
		TextBox _nameTextBox;
		Button _okButton;
		Button _cancelButton;

		/// <summary>
		/// Creates the dialog with an empty name.
		/// </summary>
		public TemplateNameForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The name typed.
		/// </summary>
		public string TemplateName
		{
			// The text comes back as typed: not trimmed, and possibly empty, since OK closes the
			// dialog without checking it.
			get { return _nameTextBox.Text; }
			set { _nameTextBox.Text = value; }
		}

		void InitializeComponent()
		{
			_nameLabel = new Label();
			_nameTextBox = new TextBox();
			_okButton = new Button();
			_cancelButton = new Button();
			SuspendLayout();

			_nameLabel.AutoSize = true;
			_nameLabel.Location = new System.Drawing.Point(12, 12);
			_nameLabel.Name = "nameLabel";
			_nameLabel.Text = "Template name:";

			_nameTextBox.Location = new System.Drawing.Point(12, 32);
			_nameTextBox.Name = "nameTextBox";
			_nameTextBox.Size = new System.Drawing.Size(270, 20);

			_okButton.DialogResult = DialogResult.OK;
			_okButton.Location = new System.Drawing.Point(126, 64);
			_okButton.Name = "okButton";
			_okButton.Size = new System.Drawing.Size(75, 23);
			_okButton.Text = "OK";

			_cancelButton.DialogResult = DialogResult.Cancel;
			_cancelButton.Location = new System.Drawing.Point(207, 64);
			_cancelButton.Name = "cancelButton";
			_cancelButton.Size = new System.Drawing.Size(75, 23);
			_cancelButton.Text = "Cancel";

			AcceptButton = _okButton;
			CancelButton = _cancelButton;
			ClientSize = new System.Drawing.Size(294, 99);
			Controls.Add(_nameLabel);
			Controls.Add(_nameTextBox);
			Controls.Add(_okButton);
			Controls.Add(_cancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "TemplateNameForm";
			Text = "Template";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
