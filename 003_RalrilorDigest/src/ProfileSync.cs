using System;

namespace Ralrilor.Digest
{
	/// <summary>
	/// Синхронизация компонетов управления с данными
	/// </summary>
	public class ProfileSync
	{
		public event ProfileEventHandler ProfileChanged;
		
		string _currentProfile;
		public string CurrentProfile
		{
			get { return _currentProfile; }
		}
		ProfileManager _profileManager;
		SettingsSyncManager _settingsManager;

		public class ProfileEventArgs : EventArgs
		{
			public readonly string Name;

			public ProfileEventArgs(string name)
			{
				Name = name;
			}
		}

		public delegate void ProfileEventHandler(object sender, ProfileEventArgs args);

		public ProfileSync(ProfileManager profileManager, SettingsSyncManager settingsManager)
		{
			_profileManager = profileManager;
			_settingsManager = settingsManager;
		}

		/// <summary>
		/// устанавливает настройки в соответстии с настройками профиля с именем <paramref name="name"/> 
		/// </summary>
		public void SetProfile(string name)
		{
			// Unsubscribing while the profile is applied keeps its own view updates from clearing
			// the current profile; it is re-added afterwards.
			_settingsManager.SettingsChanged -= _settingsManager_SettingsChanged;
			TextProcessParams settings = null;
			try
			{
				settings = _profileManager.LoadProfile(name);
				_settingsManager.SetTextSettingsToView(settings);
				_currentProfile = name;
			}
			catch
			{
				// Any load or apply failure leaves no current profile, and listeners still get
				// notified with null.
				_currentProfile = null;
			}
			OnProfileChanged(new ProfileEventArgs(_currentProfile));
			_settingsManager.SettingsChanged += _settingsManager_SettingsChanged;
		}
		void _settingsManager_SettingsChanged(object sender, EventArgs e)
		{
			// Any manual settings change means the view no longer matches a saved profile.
			_currentProfile = null;
			OnProfileChanged(new ProfileEventArgs(null));
		}
		protected virtual void OnProfileChanged(ProfileEventArgs args)
		{
			if (ProfileChanged != null)
			{
				ProfileChanged(this, args);
			}
		}
	}
}
