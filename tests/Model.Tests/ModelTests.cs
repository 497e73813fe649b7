/*
 * Tests the model's serialization rules on hand-built documents. They check what each requisition
 * set keeps when written to XML and read back, round-trip processing parameters, and check parsing
 * defaults and language choice. MakeDocument builds a one-paragraph, one-sentence document whose
 * only sentence is also its digest.
 */
using System.Collections.Generic;
using System.Globalization;
using Ralrilor.Digest;
using Xunit;

namespace Model.Tests
{
    /// <summary>
    /// The model's rules: requisitions when a digest is written, processing parameters in XML, the
    /// language of a document.
    /// </summary>
    public class ModelTests
    {
        /// <summary>
        /// Builds the document by hand, without the processor, so each rule is checked on known
        /// offsets.
        /// </summary>
        private static Document MakeDocument(string text)
        {
            Document document = new Document();
            // The single sentence covers the whole text.
            Sentence sentence = new Sentence(document, 0, text.Length);
            Paragraph paragraph = new Paragraph(document, 0, text.Length, new List<Sentence> { sentence });
            // Fragment at offset 4 with length 6: in "The digest." this is "digest", the entry
            // text asserted later.
            Entity keyword = new Entity(EntityType.Keyword, document, "k", "digest", new List<Fragment> { new Fragment(document, 4, 6) });
            document.LoadData("a.txt", text, new List<Paragraph> { paragraph }, new List<Sentence> { sentence }, new List<Word>(),
                new Dictionary<string, Entity> { { keyword.Key, keyword } }, new SourceInfo(), new Digest(new List<ITextSource> { sentence }));
            return document;
        }

        /// <summary>
        /// The requisitions set in this test survive a round trip with the digest, entity entries
        /// and paragraph structure intact.
        /// </summary>
        [Fact]
        public void RibbonRequisitionsSaveDigestEntitiesSourceAndStructure()
        {
            TextProcessParams parameters = new TextProcessParams();
            parameters.Requisitions = Requisitions.Collection | Requisitions.Keywords | Requisitions.Entities | Requisitions.Authors | Requisitions.Source;
            TextProcessingResult result = new TextProcessingResult(new List<string>(), parameters);
            result.Documents.Add(MakeDocument("The digest."));

            Document loaded = new TextProcessingResult(result.ToXMLString()).Documents[0];

            Assert.Equal("The digest.", loaded.Digest.Sentences[0].Text);
            Assert.Equal("digest", loaded.Entities["k"].Entries[0].Text);
            Assert.Equal("The digest.", loaded.Paragraphs[0].Sentences[0].Text);
        }

        [Fact]
        public void TooLargeSourceDropsSourceAndStructureButKeepsTheRest()
        {
            TextProcessParams parameters = new TextProcessParams();
            parameters.Requisitions = Requisitions.Source | Requisitions.Digest | Requisitions.Keywords;
            TextProcessingResult result = new TextProcessingResult(new List<string>(), parameters);
            Document document = MakeDocument("The digest.");
            // With warning 4 on the document, the written XML keeps the digest and keywords but
            // drops the text and paragraphs.
            document.Warnings.Add(LocalizedMessages.CreateWarningMessage(4));
            result.Documents.Add(document);

            Document loaded = new TextProcessingResult(result.ToXMLString()).Documents[0];

            Assert.Equal("", loaded.Text);
            Assert.Empty(loaded.Paragraphs);
            Assert.Equal("The digest.", loaded.Digest.Sentences[0].Text);
            Assert.Single(loaded.Entities);
        }

        [Fact]
        public void TextProcessParamsReadBackFromXml()
        {
            TextProcessParams parameters = new TextProcessParams();
            // Source | Structure reads back as equal to SourceOrFontHtml.
            parameters.Requisitions = Requisitions.Source | Requisitions.Structure;
            parameters.Ocr = TextProcessParams.OcrConverterSelectionParams.ScannedOnly;
            parameters.PreprocessDosFormatting = false;
            parameters.PreprocessUnicodeNormalize = false;
            parameters.DigestSizeMode = DigestSizeMode.Absolute;
            parameters.RelativeDigestSize = 35;
            parameters.AbsoluteDigestSize = 7;
            parameters.KeywordsCount = 12;
            parameters.AutoKeywordsCount = false;
            parameters.DetectSetExpressions = false;
            parameters.LocalKeywords.Add(new WeightedWordItem("solar power", new AdvancedCultureInfo("en"), 2.5));
            // Added without a weight; only its language is checked.
            parameters.LocalStopWords.Add(new WeightedWordItem("также", new AdvancedCultureInfo("ru")));

            string xml = parameters.ToXmlString();
            TextProcessParams loaded = new TextProcessParams(xml);

            Assert.Equal(xml, loaded.ToXmlString());
            Assert.Equal(Requisitions.SourceOrFontHtml, loaded.Requisitions);
            Assert.Equal(TextProcessParams.OcrConverterSelectionParams.ScannedOnly, loaded.Ocr);
            Assert.Equal(2.5, loaded.LocalKeywords[0].Weight);
            Assert.Equal("ru", loaded.LocalStopWords[0].Language.TwoLetterISOLanguageName);
        }

        [Fact]
        public void UnreadableCountKeepsItsDefault()
        {
            // "many" does not parse as a number, so Pages keeps -1.
            Assert.Equal(-1, new SourceInfo("<SourceInfo Pages=\"many\" />").Pages);
        }

        [Fact]
        public void MostPopularLanguageSkipsNeutralSentences()
        {
            // Two sentences are "ne" and one is "de". Neutral sentences are skipped, so "de" wins
            // despite being fewer.
            Document document = new Document("<Document><Paragraphs><P S=\"0\" L=\"6\">" +
                "<S S=\"0\" L=\"2\" Lang=\"ne\" /><S S=\"2\" L=\"2\" Lang=\"ne\" /><S S=\"4\" L=\"2\" Lang=\"de\" />" +
                "</P></Paragraphs></Document>");

            Assert.Equal("de", document.MostPopularLanguageID);
        }
    }
}
