namespace Ralrilor.Digest.View
{
    /// <summary>
    /// The interface language kept between runs, in FileName in the data directory.
    /// </summary>
    public class CultureSettings : Ralrilor.BaseSerializator
    {
        /// <summary>
        /// Name of the file the language is kept in.
        /// </summary>
        public const string FileName = "culture.settings";

        private string _culture = "EN";

        /// <summary>
        /// English settings.
        /// </summary>
        public CultureSettings()
        {
        }

        /// <summary>
        /// Settings for the given language code.
        /// </summary>
        public CultureSettings(string culture)
        {
            _culture = culture;
        }

        /// <summary>
        /// The language code, as TranslationManager.CurrentLanguage takes it.
        /// </summary>
        public string Culture
        {
            get { return _culture; }
            set { _culture = value; }
        }
    }
}
