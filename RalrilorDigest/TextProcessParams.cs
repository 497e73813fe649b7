using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Ralrilor.Digest
{
    /// <summary>
    /// The processing settings of a digest request: what the result holds, the digest size, the
    /// keyword settings, preprocessing, the OCR scenario and the user's own keywords and stop-words.
    /// They are written as attributes and child elements of an element (the DQ element of a digest,
    /// the query of a request, the root of a template file), with YES/NO for flags and invariant
    /// numbers.
    /// </summary>
    public partial class TextProcessParams
    {
        #region XML names

        private const string NameElementRoot = "TextProcessParams";
        private const string NameAttributeRequisitions = "Requisitions";
        private const string NameAttributeOcr = "Ocr";
        private const string NameAttributeDosFormatting = "PreprocessDosFormatting";
        private const string NameAttributeUnicodeNormalize = "PreprocessUnicodeNormalize";
        private const string NameAttributeDigestSizeMode = "DigestSizeMode";
        private const string NameAttributeRelativeDigestSize = "RelativeDigestSize";
        private const string NameAttributeAbsoluteDigestSize = "AbsoluteDigestSize";
        private const string NameAttributeKeywordsCount = "KeywordsCount";
        private const string NameAttributeAutoKeywordsCount = "AutoKeywordsCount";
        private const string NameAttributeDetectSetExpressions = "DetectSetExpressions";
        private const string NameElementLocalKeywords = "LocalKeywords";
        private const string NameElementLocalStopWords = "LocalStopWords";
        private const string NameElementWord = "W";
        private const string NameAttributeLanguage = "Lang";
        private const string NameAttributeWeight = "Weight";

        #endregion

        private Requisitions _requisitions = Requisitions.Digest | Requisitions.Keywords | Requisitions.NamedEntities;
        private OcrConverterSelectionParams _ocr = OcrConverterSelectionParams.PDFAndScanned;
        private bool _preprocessDosFormatting = true;
        private bool _preprocessUnicodeNormalize = true;
        private DigestSizeMode _digestSizeMode = DigestSizeMode.Relative;
        private int _relativeDigestSize = 10;
        private int _absoluteDigestSize = 10;
        private int _keywordsCount = 10;
        private bool _autoKeywordsCount = true;
        private bool _detectSetExpressions = true;
        private List<WeightedWordItem> _localKeywords = new List<WeightedWordItem>();
        private List<WeightedWordItem> _localStopWords = new List<WeightedWordItem>();

        /// <summary>
        /// What the result holds (digest, keywords, named entities, source); Digest, Keywords and
        /// NamedEntities by default.
        /// </summary>
        public Requisitions Requisitions
        {
            get { return _requisitions; }
            set { _requisitions = value; }
        }

        /// <summary>
        /// The OCR scenario for documents with scanned pages; PDFAndScanned (prefer vector) by default.
        /// </summary>
        public OcrConverterSelectionParams Ocr
        {
            get { return _ocr; }
            set { _ocr = value; }
        }

        /// <summary>
        /// Remove DOS formatting: join the lines broken inside a paragraph; on by default.
        /// </summary>
        public bool PreprocessDosFormatting
        {
            get { return _preprocessDosFormatting; }
            set { _preprocessDosFormatting = value; }
        }

        /// <summary>
        /// Normalise the Unicode form of the text before processing; on by default.
        /// </summary>
        public bool PreprocessUnicodeNormalize
        {
            get { return _preprocessUnicodeNormalize; }
            set { _preprocessUnicodeNormalize = value; }
        }

        /// <summary>
        /// Whether the digest size is relative (RelativeDigestSize, the ribbon's "Relative size") or
        /// absolute (AbsoluteDigestSize, "Absolute size"); relative by default.
        /// </summary>
        public DigestSizeMode DigestSizeMode
        {
            get { return _digestSizeMode; }
            set { _digestSizeMode = value; }
        }

        /// <summary>
        /// The digest size in percent of all sentences of a source (1 to 100) used in relative mode;
        /// 10 by default.
        /// </summary>
        public int RelativeDigestSize
        {
            get { return _relativeDigestSize; }
            set { _relativeDigestSize = value; }
        }

        /// <summary>
        /// The digest size in sentences used in absolute mode; 10 by default.
        /// </summary>
        public int AbsoluteDigestSize
        {
            get { return _absoluteDigestSize; }
            set { _absoluteDigestSize = value; }
        }

        /// <summary>
        /// How many keywords to find when AutoKeywordsCount is off (the ribbon's keywords "count");
        /// 10 by default.
        /// </summary>
        public int KeywordsCount
        {
            get { return _keywordsCount; }
            set { _keywordsCount = value; }
        }

        /// <summary>
        /// Let the processor decide how many keywords a source has ("Auto detect keywords count"),
        /// KeywordsCount is then not used; on by default.
        /// </summary>
        public bool AutoKeywordsCount
        {
            get { return _autoKeywordsCount; }
            set { _autoKeywordsCount = value; }
        }

        /// <summary>
        /// Find set-expressions (word pairs that keep occurring together) as keywords ("Detect
        /// set-expressions"); on by default.
        /// </summary>
        public bool DetectSetExpressions
        {
            get { return _detectSetExpressions; }
            set { _detectSetExpressions = value; }
        }

        /// <summary>
        /// The user's own keywords ("My keywords"): found in a text, they become AdditionalKeyword
        /// entities and count in the ranking of sentences.
        /// </summary>
        public List<WeightedWordItem> LocalKeywords
        {
            get { return _localKeywords; }
            set { _localKeywords = value; }
        }

        /// <summary>
        /// The user's own stop-words ("My stop-words"): never taken as keywords.
        /// </summary>
        public List<WeightedWordItem> LocalStopWords
        {
            get { return _localStopWords; }
            set { _localStopWords = value; }
        }

        /// <summary>
        /// The default settings.
        /// </summary>
        public TextProcessParams()
        {
        }

        /// <summary>
        /// Reads the settings from the attributes and children of the element; a missing value keeps
        /// its default.
        /// </summary>
        public TextProcessParams(XmlElement element)
        {
            LoadFromXmlElement(element);
        }

        /// <summary>
        /// Reads the settings from the text ToXmlString wrote.
        /// </summary>
        public TextProcessParams(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            LoadFromXmlElement(doc.DocumentElement);
        }

        /// <summary>
        /// Writes the settings as attributes and children of an element the caller made.
        /// </summary>
        public void FillXmlElement(XmlElement element)
        {
            XmlHelper.AppendAttribute(element, NameAttributeRequisitions, ((int)_requisitions).ToString(CultureInfo.InvariantCulture));
            XmlHelper.AppendAttribute(element, NameAttributeOcr, _ocr.ToString());
            XmlHelper.AppendAttribute(element, NameAttributeDosFormatting, XmlHelper.BoolToYesNo(_preprocessDosFormatting));
            XmlHelper.AppendAttribute(element, NameAttributeUnicodeNormalize, XmlHelper.BoolToYesNo(_preprocessUnicodeNormalize));
            XmlHelper.AppendAttribute(element, NameAttributeDigestSizeMode, _digestSizeMode.ToString());
            XmlHelper.AppendAttribute(element, NameAttributeRelativeDigestSize, _relativeDigestSize.ToString(CultureInfo.InvariantCulture));
            XmlHelper.AppendAttribute(element, NameAttributeAbsoluteDigestSize, _absoluteDigestSize.ToString(CultureInfo.InvariantCulture));
            XmlHelper.AppendAttribute(element, NameAttributeKeywordsCount, _keywordsCount.ToString(CultureInfo.InvariantCulture));
            XmlHelper.AppendAttribute(element, NameAttributeAutoKeywordsCount, XmlHelper.BoolToYesNo(_autoKeywordsCount));
            XmlHelper.AppendAttribute(element, NameAttributeDetectSetExpressions, XmlHelper.BoolToYesNo(_detectSetExpressions));
            StoreWords(XmlHelper.AppendChild(element, NameElementLocalKeywords), _localKeywords);
            StoreWords(XmlHelper.AppendChild(element, NameElementLocalStopWords), _localStopWords);
        }

        /// <summary>
        /// The settings as an XML text that the string constructor reads back.
        /// </summary>
        public string ToXmlString()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<" + NameElementRoot + " />");
            FillXmlElement(doc.DocumentElement);
            return doc.OuterXml;
        }

        private void LoadFromXmlElement(XmlElement element)
        {
            _requisitions = (Requisitions)XmlHelper.GetIntAttribute(element, NameAttributeRequisitions, (int)_requisitions);
            _ocr = ParseEnum(XmlHelper.GetStringAttribute(element, NameAttributeOcr, null), _ocr);
            _preprocessDosFormatting = XmlHelper.GetBoolAttribute(element, NameAttributeDosFormatting, _preprocessDosFormatting);
            _preprocessUnicodeNormalize = XmlHelper.GetBoolAttribute(element, NameAttributeUnicodeNormalize, _preprocessUnicodeNormalize);
            _digestSizeMode = ParseEnum(XmlHelper.GetStringAttribute(element, NameAttributeDigestSizeMode, null), _digestSizeMode);
            _relativeDigestSize = XmlHelper.GetIntAttribute(element, NameAttributeRelativeDigestSize, _relativeDigestSize);
            _absoluteDigestSize = XmlHelper.GetIntAttribute(element, NameAttributeAbsoluteDigestSize, _absoluteDigestSize);
            _keywordsCount = XmlHelper.GetIntAttribute(element, NameAttributeKeywordsCount, _keywordsCount);
            _autoKeywordsCount = XmlHelper.GetBoolAttribute(element, NameAttributeAutoKeywordsCount, _autoKeywordsCount);
            _detectSetExpressions = XmlHelper.GetBoolAttribute(element, NameAttributeDetectSetExpressions, _detectSetExpressions);
            _localKeywords = LoadWords(element[NameElementLocalKeywords]);
            _localStopWords = LoadWords(element[NameElementLocalStopWords]);
        }

        private static T ParseEnum<T>(string value, T defValue) where T : struct
        {
            T result;
            if (value != null && Enum.TryParse(value, true, out result))
                return result;
            return defValue;
        }

        private static void StoreWords(XmlElement list, List<WeightedWordItem> words)
        {
            foreach (WeightedWordItem item in words)
            {
                XmlElement word = XmlHelper.AppendChild(list, NameElementWord, item.Word);
                XmlHelper.AppendAttribute(word, NameAttributeLanguage, LanguagesUtilites.LanguageToXmlString(item.Language));
                XmlHelper.AppendAttribute(word, NameAttributeWeight, item.Weight.ToString("R", CultureInfo.InvariantCulture));
            }
        }

        private static List<WeightedWordItem> LoadWords(XmlElement list)
        {
            List<WeightedWordItem> words = new List<WeightedWordItem>();
            if (list == null)
                return words;
            foreach (XmlElement word in list.GetElementsByTagName(NameElementWord))
            {
                double weight;
                if (!double.TryParse(XmlHelper.GetStringAttribute(word, NameAttributeWeight, "1"), NumberStyles.Float, CultureInfo.InvariantCulture, out weight))
                    weight = 1;
                words.Add(new WeightedWordItem(word.InnerText,
                    LanguagesUtilites.XmlStringToLanguage(XmlHelper.GetStringAttribute(word, NameAttributeLanguage, null)), weight));
            }
            return words;
        }
    }
}
