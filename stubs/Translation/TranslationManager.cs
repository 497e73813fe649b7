// Stand-in for the translation library (Isv738.Controls), which can't be had. This part finds the
// program's .lng files and answers strings in the current language.
using System;
using System.Collections.Generic;
using System.IO;

namespace Isv738.Controls
{
    /// <summary>
    /// Knows the language files in the "Languages" folder beside the program and the current
    /// language; every string falls back to the default the caller gives.
    /// </summary>
    public static class TranslationManager
    {
        private static readonly string _languagesFolder =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");

        private static List<LngFile> _files;

        private static string _currentLanguage;

        /// <summary>
        /// Raised whenever the current language is set, and by UpdateLanguageInfo.
        /// </summary>
        public static event EventHandler LanguageChanged;

        /// <summary>
        /// The id of the current language, e.g. "EN"; null until set.
        /// </summary>
        public static string CurrentLanguage
        {
            get { return _currentLanguage; }
            set
            {
                _currentLanguage = value;
                UpdateLanguageInfo();
            }
        }

        /// <summary>
        /// Tells every listener to read its strings again for the current language.
        /// </summary>
        public static void UpdateLanguageInfo()
        {
            EventHandler handler = LanguageChanged;
            if (handler != null)
            {
                handler(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The ids of the language files found.
        /// </summary>
        public static string[] GetLanguages()
        {
            List<string> ids = new List<string>();
            foreach (LngFile file in Files)
            {
                ids.Add(file.ID);
            }
            return ids.ToArray();
        }

        /// <summary>
        /// The language file with the given id (case-insensitive); an empty one when there is none.
        /// </summary>
        public static LngFile GetFileForID(string id)
        {
            foreach (LngFile file in Files)
            {
                if (string.Equals(file.ID, id, StringComparison.OrdinalIgnoreCase))
                {
                    return file;
                }
            }
            return LngFile.Empty(id);
        }

        /// <summary>
        /// The string of the key in the section of the current language, or defaultValue.
        /// </summary>
        public static string GetString(string section, string key, string defaultValue)
        {
            return GetFileForID(_currentLanguage).GetString(section, key, defaultValue);
        }

        private static List<LngFile> Files
        {
            get
            {
                if (_files == null)
                {
                    _files = new List<LngFile>();
                    if (Directory.Exists(_languagesFolder))
                    {
                        foreach (string path in Directory.GetFiles(_languagesFolder, "*.lng"))
                        {
                            _files.Add(new LngFile(path));
                        }
                    }
                }
                return _files;
            }
        }
    }
}
