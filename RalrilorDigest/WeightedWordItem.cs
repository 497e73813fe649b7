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
        private readonly string _word;
        private readonly CultureInfo _language;
        private readonly double _weight = 1;

        /// <summary>
        /// The word itself.
        /// </summary>
        public string Word
        {
            get { return _word; }
        }

        /// <summary>
        /// The language the word belongs to; the neutral language (InvariantCultureInfo.Instance)
        /// stands for every language.
        /// </summary>
        public CultureInfo Language
        {
            get { return _language; }
        }

        /// <summary>
        /// The weight of the word, 1 by default; a keyword with a greater weight counts more in the
        /// ranking of sentences.
        /// </summary>
        public double Weight
        {
            get { return _weight; }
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
