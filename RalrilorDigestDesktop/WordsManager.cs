using System.Collections.Generic;
using Ralrilor.Digest.Properties;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using System.Globalization;

namespace Ralrilor.Digest
{
    class WordsManager
    {
        WordsForm _FullViewForm;

        /// <summary>
        /// синтетическое представление стоп-слов
        /// </summary>
        Dictionary<CultureInfo, string> _Words=new Dictionary<CultureInfo, string>();

        public WordsManager(WordsForm fullViewForm)
        {
            _FullViewForm = fullViewForm;
        }
        
        /// <summary>
        /// создать строку относящуюся к стоп-словам языка lang, задвнным в параметрах настроек
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        string GetWordsRelativeString(TextProcessParams param, CultureInfo lang)
        {
            string res = "";
            // Joins every stop word of that language with three trailing spaces. For example, "a"
            // and "the" give "a   the   ". If there are no matches, the result is empty.
            foreach (WeightedWordItem word in param.LocalStopWords)
            {
                // Compares CultureInfo values with ==, which is reference equality, so an equal
                // culture held in a different instance does not match.
                if (word.Language == lang)
                {
                    res += word.Word + "   ";
                }
            }
            return res;
        }
    }
}
