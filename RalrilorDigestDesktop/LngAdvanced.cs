using System.Globalization;
using Isv738.Controls;

namespace Ralrilor.Digest
{
    /// <summary>
    /// What the program keeps about each language besides its strings: the name shown in the
    /// language menu, the flag image file and the help file. Each is read from the "[lang]"
    /// section of the language's .lng file (keys Name, Flag and Help).
    /// </summary>
    public class LngAdvanced
    {
        private const string _section = "lang";

        private static readonly LngAdvanced _instance = new LngAdvanced();

        private LngAdvanced()
        {
        }

        /// <summary>
        /// The single instance.
        /// </summary>
        public static LngAdvanced Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The information of the language with the given id, e.g. "EN".
        /// </summary>
        public LngInfo this[string id]
        {
            get { return new LngInfo(TranslationManager.GetFileForID(id), id); }
        }

        /// <summary>
        /// The help file name (beside the program) of the current language.
        /// </summary>
        public string Help
        {
            get { return this[TranslationManager.CurrentLanguage].Help; }
        }

        /// <summary>
        /// Name, flag and help file of one language.
        /// </summary>
        public class LngInfo
        {
            private readonly string _name;
            private readonly string _flag;
            private readonly string _help;

            /// <summary>
            /// Reads the information from the language file; what it lacks comes from the id:
            /// the culture's own name, "flag_id.png" and "DigestDesktop_id.chm".
            /// </summary>
            public LngInfo(LngFile file, string id)
            {
                string lowerId = (id ?? "en").ToLowerInvariant();
                _name = file.GetString(_section, "Name", GetNativeName(lowerId));
                _flag = file.GetString(_section, "Flag", "flag_" + lowerId + ".png");
                _help = file.GetString(_section, "Help", "DigestDesktop_" + lowerId + ".chm");
            }

            /// <summary>
            /// The name shown in the language menu.
            /// </summary>
            public string Name
            {
                get { return _name; }
            }

            /// <summary>
            /// The flag image file name, relative to the program folder.
            /// </summary>
            public string Flag
            {
                get { return _flag; }
            }

            /// <summary>
            /// The help file name, relative to the program folder.
            /// </summary>
            public string Help
            {
                get { return _help; }
            }

            private static string GetNativeName(string id)
            {
                try
                {
                    return CultureInfo.GetCultureInfo(id).NativeName;
                }
                catch (CultureNotFoundException)
                {
                    return id;
                }
            }
        }
    }
}
