using System.Windows.Forms;
using Isv738.Controls;

namespace Ralrilor.Digest.DesktopForms
{
	/// <summary>
	/// Asks the user for a template name and checks it: an empty name, a reserved one ("default",
	/// "last") or one a template already has is refused with a message and asked again.
	/// </summary>
	public static class UserTemplateInteractor
	{
		/// <summary>
		/// Asks for a name with <paramref name="form"/> and saves <paramref name="settings"/> as the
		/// template of that name; returns the name, or null when the user cancels.
		/// </summary>
		public static string SaveTemplate(TemplateNameForm form, TemplatesManager manager, TextProcessParams settings)
		{
			while (form.ShowDialog() == DialogResult.OK)
			{
				string name = form.TemplateName.Trim();
				string error = CheckName(manager, name);
				if (error == null)
				{
					if (manager.SaveSettingsAsTemplate(name, settings))
					{
						return name;
					}
					error = TranslationManager.GetString(UserMessages.Section, "TemplateNotSaved", "Can't save the template.");
				}
				MessageBox.Show(error, UserMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return null;
		}

		/// <summary>
		/// The message refusing <paramref name="name"/> as the name of a new template, or null when
		/// it can be taken.
		/// </summary>
		public static string CheckName(TemplatesManager manager, string name)
		{
			if (name.Length == 0)
			{
				return TranslationManager.GetString(UserMessages.Section, "TemplateNameEmpty", "Enter the name of the template.");
			}
			if (TemplatesManager.ReservedProfile(name) || manager.ContainName(name))
			{
				return TranslationManager.GetString(UserMessages.Section, "TemplateNameTaken", "A template with this name already exists.");
			}
			return null;
		}
	}
}
