using System;
using System.Globalization;

namespace Ralrilor.Digest
{
    /// <summary>
    /// A word of the user's own lists (my keywords, my stop-words) with its language and weight.
    /// </summary>
    [Serializable]
    public class WeightedWordItem
    {
        private string _word = "";
        private CultureInfo _language = InvariantCultureInfo.Instance;
        private double _weight = 1;

        /// <summary>
        /// The word itself.
        /// </summary>
        public string Word
        {
            get { return _word; }
            set { _word = value; }
        }

        /// <summary>
        /// The language the word belongs to; the neutral language (InvariantCultureInfo.Instance)
        /// stands for every language.
        /// </summary>
        public CultureInfo Language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// The weight of the word, 1 by default; a keyword with a greater weight counts more in the
        /// ranking of sentences.
        /// </summary>
        public double Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        /// <summary>
        /// An empty word in the neutral language with weight 1.
        /// </summary>
        public WeightedWordItem()
        {
        }

        /// <summary>
        /// A word in the given language with weight 1.
        /// </summary>
        public WeightedWordItem(string word, CultureInfo language)
        {
            _word = word;
            _language = language;
        }

        /// <summary>
        /// A word in the given language with the given weight.
        /// </summary>
        public WeightedWordItem(string word, CultureInfo language, double weight)
            : this(word, language)
        {
            _weight = weight;
        }

        /// <summary>
        /// Returns the word.
        /// </summary>
        public override string ToString()
        {
            return _word;
        }
    }
}
