// Stand-in for the translation library (Isv738.Controls, also known as Evmenex.Controls), which
// can't be had. This part reads one .lng language file: "[section]" lines and "key=value" lines.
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
        private readonly Dictionary<string, string> _strings =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private readonly string _id;

        /// <summary>
        /// Reads the language file at the given path.
        /// </summary>
        public LngFile(string path)
        {
            string section = string.Empty;
            foreach (string rawLine in File.ReadAllLines(path))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2).Trim();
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
        internal LngFile(string id, bool empty)
        {
            _id = id;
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
