/*
 * Keeps track of which saved template the current settings came from. SetTemplate loads a
 * template, pushes it into the view and remembers its name. Any later settings change made through
 * the view clears that name. Both paths raise TemplateChanged with the current name, or with null
 * when the settings no longer match a template.
 */
using System;

namespace Ralrilor.Digest
{
	/// <summary>
	/// Синхронизация компонетов управления с данными
	/// </summary>
	public class TemplatesSync
	{
		public event TemplateEventHandler TemplateChanged;
		
		/// <summary>
		/// Null means the view's settings do not come from a known template.
		/// </summary>
		string _currentProfile;
		public string CurrentProfileTemplate
		{
			get { return _currentProfile; }
		}
		TemplatesManager _profileManager;
		SettingsSyncManager _settingsManager;

		public class TemplateEventArgs : EventArgs
		{
			public readonly string Name;

			public TemplateEventArgs(string name)
			{
				Name = name;
			}
		}

		public delegate void TemplateEventHandler(object sender, TemplateEventArgs args);

		public TemplatesSync(TemplatesManager profileManager, SettingsSyncManager settingsManager)
		{
			_profileManager = profileManager;
			_settingsManager = settingsManager;
		}

		/// <summary>
		/// устанавливает настройки в соответстии с настройками профиля с именем <paramref name="name"/> 
		/// </summary>
		public void SetTemplate(string name)
		{
			// The handler is detached while the view is filled, so the changes made by
			// SetTextSettingsToView do not clear the name being set. Removing before adding also
			// keeps exactly one subscription across repeated calls.
			_settingsManager.SettingsChanged -= _settingsManager_SettingsChanged;
			TextProcessParams settings = null;
			try
			{
				settings = _profileManager.LoadTemplate(name);
				_settingsManager.SetTextSettingsToView(settings);
				_currentProfile = name;
			}
			catch
			{
				// Any failure while loading or applying leaves no template marked, and listeners
				// then receive null.
				_currentProfile = null;
			}
			OnTemplateChanged(new TemplateEventArgs(_currentProfile));
			_settingsManager.SettingsChanged += _settingsManager_SettingsChanged;
		}
		void _settingsManager_SettingsChanged(object sender, EventArgs e)
		{
			// A user edit means the settings no longer equal the loaded template.
			_currentProfile = null;
			OnTemplateChanged(new TemplateEventArgs(null));
		}
		protected virtual void OnTemplateChanged(TemplateEventArgs args)
		{
			if (TemplateChanged != null)
			{
				TemplateChanged(this, args);
			}
		}
	}
}
