using System;
using System.Globalization;


namespace Ralrilor.Digest
{
    /// <summary>
    /// Утилитный класс выполняющий конвертацию объектов CultureInfo в строки и обратно
    /// </summary>
    public static class LanguagesUtilites
    {
        /// <summary>
        /// Конвертирует строку в объект языка
        /// </summary>
        /// <param name="langString">Строка с кодом языка</param>
        /// <returns>Соответствующий язык</returns>
        public static CultureInfo XmlStringToLanguage(string langString)
        {
            // Null, empty and "ne" in any case all map to the shared neutral language.
            if (string.IsNullOrEmpty(langString) ||
                langString.Equals("ne",
                StringComparison.InvariantCultureIgnoreCase))
                return InvariantCultureInfo.Instance;

            try 
            {
                // An unknown culture name throws ArgumentException, which falls back to neutral.
                return new AdvancedCultureInfo(langString); 
            }
            catch (ArgumentException) 
            {
                return InvariantCultureInfo.Instance;
            }
        }

        /// <summary>
        /// Конвертирует объект в строку
        /// </summary>
        /// <param name="lang">Язык</param>
        /// <returns>Код языка</returns>
        public static string LanguageToXmlString(CultureInfo lang)
        {
            // Reference check: only the shared instance writes "ne"; other invariant cultures
            // write their own ISO code.
            if (lang == InvariantCultureInfo.Instance)
                return "ne";
            return lang.TwoLetterISOLanguageName;
        }
    }
}
