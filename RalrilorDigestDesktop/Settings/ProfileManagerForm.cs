/*
 * A modal dialog over a TemplatesManager that lists its templates and lets the user apply one,
 * save the shown settings into one, rename one or remove one. The three-argument ShowDialog must
 * be used, since it sets the settings and the active template name and resets the reload flag
 * before the form opens. FillList rebuilds the list after every rename or remove, and
 * UpdateButtons enables the buttons for the current selection. After the dialog closes, the caller
 * reads NeedReloadSettings and ActiveProfileName; the handlers keep ActiveProfileName naming the
 * template the shown settings belong to.
 */
using System;
using System.Windows.Forms;
using Isv738.Controls;

namespace Ralrilor.Digest.DesktopForms
{
	/// <summary>
	/// The template manager: lists the templates, applies one, saves the current settings into
	/// one, renames and removes them. "default" and "last used" can only be applied.
	/// </summary>
	public class ProfileManagerForm : Form
	{
		TemplatesManager _manager;
		TextProcessParams _settings;
		string _activeProfileName;
		/// <summary>
		/// Set only by Apply; Save clears it, because the shown settings already match the template
		/// just written.
		/// </summary>
		bool _needReloadSettings;

		ListBox _templatesListBox;
		Button _applyButton;
		Button _saveButton;
		Button _renameButton;
		Button _removeButton;
		Button _closeButton;

		/// <summary>
		/// Creates the dialog over the templates of <paramref name="manager"/>.
		/// </summary>
		public ProfileManagerForm(TemplatesManager manager)
		{
			_manager = manager;
			InitializeComponent();
		}

		/// <summary>
		/// True when a template was applied, so the window shows the settings of ActiveProfileName.
		/// </summary>
		public bool NeedReloadSettings
		{
			get { return _needReloadSettings; }
		}

		/// <summary>
		/// The template the shown settings belong to after the dialog, or null for none.
		/// </summary>
		public string ActiveProfileName
		{
			get { return _activeProfileName; }
		}

		/// <summary>
		/// Shows the dialog; <paramref name="settings"/> are the settings the window shows, which
		/// belong to the template <paramref name="currentTemplate"/> (null for none).
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner, TextProcessParams settings, string currentTemplate)
		{
			_settings = settings;
			_activeProfileName = currentTemplate;
			// Reset on every show, so one form instance can be shown again without keeping an
			// earlier Apply.
			_needReloadSettings = false;
			FillList(currentTemplate);
			return ShowDialog(owner);
		}

		/// <summary>
		/// Lists the templates and selects the one named <paramref name="selected"/>.
		/// </summary>
		void FillList(string selected)
		{
			_templatesListBox.Items.Clear();
			foreach (TemplatesManager.Template template in _manager.Templates)
			{
				int index = _templatesListBox.Items.Add(template);
				// Matched without regard to case, so "Work" selects the template "work"; with no
				// match nothing is selected and only Close stays usable.
				if (selected != null && String.Compare(template.FileNameWithoutExtention, selected, true) == 0)
				{
					_templatesListBox.SelectedIndex = index;
				}
			}
			UpdateButtons();
		}

		TemplatesManager.Template Selected
		{
			get { return _templatesListBox.SelectedItem as TemplatesManager.Template; }
		}

		void UpdateButtons()
		{
			TemplatesManager.Template template = Selected;
			// Reserved names such as "Default" or "LAST" leave only Apply enabled.
			bool own = template != null && !TemplatesManager.ReservedProfile(template.FileNameWithoutExtention);
			_applyButton.Enabled = template != null;
			_saveButton.Enabled = own;
			_renameButton.Enabled = own;
			_removeButton.Enabled = own;
		}

		bool IsActive(string name)
		{
			return _activeProfileName != null && String.Compare(_activeProfileName, name, true) == 0;
		}

		void ShowError(string message)
		{
			MessageBox.Show(this, message, UserMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		void applyButton_Click(object sender, EventArgs e)
		{
			// Selected is not null here, because this button and the double-click both need a
			// selection.
			_activeProfileName = Selected.FileNameWithoutExtention;
			_needReloadSettings = true;
			// Setting DialogResult closes the modal form.
			DialogResult = DialogResult.OK;
		}

		void saveButton_Click(object sender, EventArgs e)
		{
			string name = Selected.FileNameWithoutExtention;
			if (!_manager.SaveSettingsAsTemplate(name, _settings))
			{
				ShowError(TranslationManager.GetString(UserMessages.Section, "TemplateNotSaved", "Can't save the template."));
				return;
			}
			// The window shows these settings, so they now belong to this template.
			_activeProfileName = name;
			_needReloadSettings = false;
		}

		void renameButton_Click(object sender, EventArgs e)
		{
			string oldName = Selected.FileNameWithoutExtention;
			using (var form = new TemplateNameForm())
			{
				form.TemplateName = Selected.ToString();
				// Asks again until the name passes CheckName and the rename succeeds, or the user
				// cancels. A change of case only, such as "Work" to "work", is refused because
				// ContainName ignores case.
				while (form.ShowDialog(this) == DialogResult.OK)
				{
					string newName = form.TemplateName.Trim();
					string error = UserTemplateInteractor.CheckName(_manager, newName);
					if (error == null)
					{
						if (_manager.RenameProfile(oldName, newName))
						{
							if (IsActive(oldName))
							{
								// Keeps the active name on the renamed template, so the caller
								// does not lose it.
								_activeProfileName = newName;
							}
							// The rebuilt list selects the renamed template, so the buttons stay
							// enabled for it.
							FillList(newName);
							return;
						}
						error = TranslationManager.GetString(UserMessages.Section, "TemplateNotRenamed", "Can't rename the template.");
					}
					ShowError(error);
				}
			}
		}

		void removeButton_Click(object sender, EventArgs e)
		{
			string name = Selected.FileNameWithoutExtention;
			if (!_manager.RemoveProfile(name))
			{
				ShowError(TranslationManager.GetString(UserMessages.Section, "TemplateNotRemoved", "Can't remove the template."));
				return;
			}
			if (IsActive(name))
			{
				// The shown settings no longer belong to any template.
				_activeProfileName = null;
			}
			// Nothing is selected afterwards, so every button but Close is disabled.
			FillList(null);
		}

		void InitializeComponent()
		{
			_templatesListBox = new ListBox();
			_applyButton = new Button();
			_saveButton = new Button();
			_renameButton = new Button();
			_removeButton = new Button();
			_closeButton = new Button();
			var buttonsPanel = new FlowLayoutPanel();
			SuspendLayout();

			_templatesListBox.Dock = DockStyle.Fill;
			_templatesListBox.IntegralHeight = false;
			_templatesListBox.Name = "templatesListBox";
			_templatesListBox.SelectedIndexChanged += delegate { UpdateButtons(); };
			_templatesListBox.DoubleClick += delegate { if (Selected != null) applyButton_Click(this, EventArgs.Empty); };

			InitButton(_applyButton, "applyButton", "Apply", applyButton_Click);
			InitButton(_saveButton, "saveButton", "Save current settings", saveButton_Click);
			InitButton(_renameButton, "renameButton", "Rename...", renameButton_Click);
			InitButton(_removeButton, "removeButton", "Remove", removeButton_Click);
			InitButton(_closeButton, "closeButton", "Close", null);
			_closeButton.DialogResult = DialogResult.Cancel;

			buttonsPanel.FlowDirection = FlowDirection.TopDown;
			buttonsPanel.Dock = DockStyle.Right;
			buttonsPanel.Width = 150;
			buttonsPanel.Controls.AddRange(new Control[] { _applyButton, _saveButton, _renameButton, _removeButton, _closeButton });

			Controls.Add(_templatesListBox);
			Controls.Add(buttonsPanel);
			CancelButton = _closeButton;
			ClientSize = new System.Drawing.Size(380, 220);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "ProfileManagerForm";
			Text = "Templates";
			ResumeLayout(false);
		}

		static void InitButton(Button button, string name, string text, EventHandler click)
		{
			button.Name = name;
			button.Text = text;
			button.Size = new System.Drawing.Size(140, 25);
			// Close has no handler; its Cancel DialogResult closes the form.
			if (click != null)
			{
				button.Click += click;
			}
		}
	}
}
