using System;
using System.Collections.Generic;
using System.IO;

namespace Ralrilor.Digest
{
	public class TemplatesManager
	{
		public class Template
		{
			string _path;
			public readonly bool System;
			public string Name
			{
				get { return _name; }
				set { _name = value; }
			}
			public string View
			{
				get { return _view; }
				set { _view = value; }
			}
			public string Path
			{
				get { return _path; }
				set { _path = value; }
			}

			string _name = "";
			string _view = "";

			public Template(bool system)
			{
				this.System = system;
			}
			public Template(string name, string view, bool system)
			{
				this.System = system;
				_name = name;
				_view = view;
			}
			public Template(string name, string view, string path, bool system)
			{
				this.System = system;
				_name = name;
				_view = view;
				_path = path;
			}
			/// <summary>
			/// The name the template is looked up by: its file name without extension.
			/// </summary>
			public string FileNameWithoutExtention
			{
				get { return _name; }
			}
			/// <summary>
			/// The shown name (the translated View for "default" and "last").
			/// </summary>
			public override string ToString()
			{
				return _view;
			}
		}

		public const string Extention = ".profile";
		/// <summary>
		/// Shared static profiles: their Path and View are set on every instance and reload, not
		/// per manager.
		/// </summary>
		public static readonly Template Default = new Template("default", "Default", true);
		public static readonly Template Last = new Template("last", "Last used", true);

		string _folderName = "profiles";
		string _folder;
		public string Folder
		{
			get { return _folder; }
		}

		Dictionary<string, Template> _profiles = new Dictionary<string, Template>();
		public Dictionary<string, Template>.KeyCollection Profiles
		{
			get { return _profiles.Keys; }
		}
		public Dictionary<string, Template>.ValueCollection Templates
		{
			get { return _profiles.Values; }
		}

		/// <summary>
		/// Создает новый экземпляр класса
		/// </summary>
		/// <param name="directoryApplication">путь до директории, где расположено приложение</param>
		public TemplatesManager(string directoryApplication)
		{
			Translate();
			_folder = Path.Combine(directoryApplication, _folderName);
			if (!Directory.Exists(Folder))
			{
				try
				{
					Directory.CreateDirectory(Folder);
				}
				catch
				{
				}
			}
			LoadProfiles(_folder);
		}
		/// <summary>
		/// поиск и загрузка профилей
		/// </summary>
		/// <param name="dir">директория, где расположены профили</param>
		void LoadProfiles(string dir)
		{
			// если директории не существует - создаем
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			_profiles = new Dictionary<string, Template>();
			// массив файлов с профилями
			string[] files = Directory.GetFiles(dir, "*" + Extention);
			// сопоставительная таблица имен файлов без путей и полных пути
			var dict = new Dictionary<string, string>();
			foreach (string file in files)
			{
				// Keys are lower-cased; two files differing only in case make Add throw.
				dict.Add(Path.GetFileNameWithoutExtension(file).ToLower(), file);
			}

			// профиль по-умолчанию должен быть
			if (dict.ContainsKey(Default.Name))
			{
				Default.Path = dict[Default.Name];
				_profiles.Add(Default.Name, Default);
			}
			else
			{
				// The default profile is always listed, with no Path when its file is absent, so
				// LoadTemplate returns built-in defaults.
				Default.Path = null;
				_profiles.Add(Default.Name, Default);
			}
			// профиль последний выбранный необязателен
			if (dict.ContainsKey(Last.Name))
			{
				Last.Path = dict[Last.Name];
				_profiles.Add(Last.Name, Last);
			}
			foreach (string file in files)
			{
				string name = Path.GetFileNameWithoutExtension(file).ToLower();
				// Skips names already added, so files named default or last are not listed twice.
				if (!_profiles.ContainsKey(name.ToLower()))
				{
					var profile = new Template(name, Path.GetFileNameWithoutExtension(file), file, false);
					_profiles.Add(name.ToLower(), profile);
				}
			}
		}
		/// <summary>
		/// загружает настройки из профиля с именем <paramref name="name"/> 
		/// </summary>
		public TextProcessParams LoadTemplate(string name)
		{
			// Names are keyed lower-cased everywhere in the manager, so any case of a name finds it.
			if (!_profiles.ContainsKey(name.ToLower()))
				throw new Exception("Profile with name " + name + "is does not exist");
			Template profile = _profiles[name.ToLower()];
			if (profile.Path != null)
			{
				try
				{
					using (var sr = new StreamReader(profile.Path))
					{
						return new TextProcessParams(sr.ReadToEnd());
					}
				}
				catch (Exception)
				{
					// A missing or unreadable file returns null rather than throwing.
					return null;
				}
			}
			else if (String.Compare(name, Default.Name, true) == 0)
			{
				return new TextProcessParams();
			}
			return null;
		}
		/// <summary>
		/// сохраняет настройки как профиль
		/// </summary>
		public bool SaveSettingsAsTemplate(string name, TextProcessParams settings)
		{
			try
			{
				string path = System.IO.Path.Combine(Folder, name + Extention);
				// The profile is registered before the file is written; if writing fails the entry
				// stays in the list.
				if (!_profiles.ContainsKey(name.ToLower()))
				{
					var profile = new Template(name, name, path, false);
					_profiles.Add(name.ToLower(), profile);
				}
				using (var sw = new StreamWriter(path))
				{
					sw.Write(settings.ToXmlString());
				}
				return true;
			}
			catch
			{
				return false;
			}
		}
		public static bool ReservedProfile(string name)
		{
			return (String.Compare(Default.Name, name, true) == 0 || String.Compare(Last.Name, name, true) == 0);
		}
		public bool RemoveProfile(string name)
		{
			if (_profiles.ContainsKey(name.ToLower()))
			{
				try
				{
					System.IO.File.Delete(_profiles[name.ToLower()].Path);
				}
				catch (Exception)
				{
					return false;
				}
				_profiles.Remove(name.ToLower());
				return true;
			}
			return false;
		}
		
		public bool RenameProfile(string oldName, string newName)
		{
			if (_profiles.ContainsKey(oldName.ToLower()))
			{
				var profiles = new Dictionary<string, Template>();
				// Builds a new dictionary so renaming does not modify the collection being
				// enumerated; on failure the old one is kept.
				foreach (string key in _profiles.Keys)
				{
					if (String.Compare(oldName, key, true) == 0)
					{
						try
						{
							var profile = _profiles[key];
							string dir = Path.GetDirectoryName(profile.Path);
							string path = System.IO.Path.Combine(dir, newName + Extention);
							// Throws, and so returns false, when a file with the new name exists
							// or the profile has no Path.
							File.Move(profile.Path, path);
							var newProfile = new Template(newName, newName, path, false);
							profiles.Add(newName.ToLower(), newProfile);
						}
						catch
						{
							return false;
						}
					}
					else
					{
						profiles.Add(key, _profiles[key]);
					}
				}
				_profiles = profiles;
				return true;
			}
			return false;
		}
		public bool ContainName(string name)
		{
			return _profiles.ContainsKey(name.ToLower());
		}
		/// <summary>
		/// обновляет имеющиеся профили
		/// </summary>
		public void Refresh()
		{
			LoadProfiles(_folder);
		}
		/// <summary>
		/// синхронизирует наименование первоначальных профилей, если интерфейс переведен на другой язык
		/// </summary>
		public void Translate()
		{
			// Only the shown View names change with the language; Name keys stay fixed for file
			// lookup.
			Default.View = UserMessages.Default;
			Last.View = UserMessages.LastUsed;
		}
		/// <summary>
		/// находит профиль по имени <paramref name="name"/> 
		/// </summary>
		public Template GetProfileByName(string name)
		{
			if (ContainName(name))
			{
				return _profiles[name.ToLower()];
			}
			return null;
		}
	}
}
