/*
 * A CultureInfo that reports its native name in sentence case: it lowercases the name by its own
 * culture rules, then capitalizes the first character.
 */
using System;
using System.Globalization;

namespace Ralrilor.Digest
{
    public class AdvancedCultureInfo : CultureInfo
    {
        public AdvancedCultureInfo(string lang)
            : base(lang)
        { 
        }

        public AdvancedCultureInfo(int culture)
            : base(culture) { }


        /// <summary>
        /// Возвращает строку с заглавной первой буквой
        /// </summary>
        public override string NativeName
        {
            get
            {
                string result = base.NativeName.ToLower(this);
                // An empty name is returned unchanged, and "english" becomes "English".
                if (result.Length > 0)
                    result = Char.ToUpper(result[0], this) + result.Substring(1);

                return result;
            }
        }
    }
}
