// Stand-in for the translation library (Isv738.Controls), which can't be had. This part reads one .lng
// language file: "[section]" lines and "key=value" lines.
using System;
using System.Collections.Generic;
using System.IO;

namespace Isv738.Controls
{
    /// <summary>
    /// One language file: its language id and its strings by section and key. The id is the
    /// "ID" key of the "[lang]" section, or the file name when the file has none.
    /// </summary>
    public class LngFile
    {
        private readonly Dictionary<string, string> _strings;

        private readonly string _id;

        /// <summary>
        /// Reads the language file at the given path.
        /// </summary>
        public LngFile(string path)
        {
            _strings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string section = string.Empty;
            foreach (string rawLine in File.ReadAllLines(path))
            {
                // Values keep their trailing spaces (some texts are followed by more text).
                string line = rawLine.TrimStart();
                string trimmed = line.TrimEnd();
                if (trimmed.Length == 0 || trimmed.StartsWith(";"))
                {
                    continue;
                }
                if (trimmed.StartsWith("[") && trimmed.EndsWith("]"))
                {
                    section = trimmed.Substring(1, trimmed.Length - 2).Trim();
                    continue;
                }
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    _strings[section + "\n" + line.Substring(0, equals).Trim()] = line.Substring(equals + 1);
                }
            }
            _id = GetString("lang", "ID", Path.GetFileNameWithoutExtension(path));
        }

        /// <summary>
        /// An empty language file with the given id: every string falls back to its default.
        /// </summary>
        internal static LngFile Empty(string id)
        {
            return new LngFile(id, new Dictionary<string, string>());
        }

        private LngFile(string id, Dictionary<string, string> strings)
        {
            _id = id;
            _strings = strings;
        }

        /// <summary>
        /// The language id, e.g. "EN".
        /// </summary>
        public string ID
        {
            get { return _id; }
        }

        /// <summary>
        /// Returns the string of the key in the section, or defaultValue when the file lacks it.
        /// </summary>
        public string GetString(string section, string key, string defaultValue)
        {
            string value;
            return _strings.TryGetValue(section + "\n" + key, out value) ? value : defaultValue;
        }
    }
}
