/*
 * A fragment for one sentence that keeps its words and a language, neutral by default, which XML
 * serialization sees only as a string code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Фрагмент текста, представляющий отдельное предложение
    /// </summary>
    public class Sentence : Fragment
    {
        /// <summary>
        /// Фрагменты, составляющие слова предложения
        /// </summary>
        public List<Word> Words
        {
            get { return words; }
        }

        private List<Word> words = new List<Word>();
        private CultureInfo language = InvariantCultureInfo.Instance;

        /// <summary>
        /// XmlSerializer skips the CultureInfo, and LanguageID carries it instead.
        /// </summary>
        [XmlIgnoreAttribute]
        public CultureInfo Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// Round trip: "en" becomes an AdvancedCultureInfo whose code reads back as "en"; null,
        /// empty, "ne" or an unrecognised code become the neutral culture and read back as "ne".
        /// </summary>
        public String LanguageID
        {
            get { return LanguagesUtilites.LanguageToXmlString( Language ); }
            set { Language = LanguagesUtilites.XmlStringToLanguage( value ); }
        }

        public Sentence()
        {
        }

        public Sentence(ITextSource owner, int start, int length)
            : base(owner, start, length)
        { 
        }

        public Sentence(ITextSource owner, int start, int length, List<Word> words)
            : base(owner, start, length)
        {
            this.words = words;
        }
    }
}
