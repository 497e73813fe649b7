/*
 * Tests that run the asynchronous digest processor on two temporary text files and one clipboard
 * text, then check documents, digests and entities against the input texts. They also read results
 * back from XML and from the binary form. Each test instance gets its own temporary folder,
 * created in the constructor and deleted with its contents in Dispose. Process blocks until the
 * single end event arrives and returns the processor's last result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using DigestClient;
using Ralrilor.Digest;
using Xunit;

namespace Model.Tests
{
    /// <summary>
    /// Digests made by the summariser stand-in and read back through the model's own XML code.
    /// </summary>
    public class DigestTests : IDisposable
    {
        /// <summary>
        /// Six sentences, and "solar panels" occurs four times when case is ignored, which are the
        /// counts asserted below. The text also holds one phone number and one link.
        /// </summary>
        private const string First =
            "Solar panels turn sunlight into electricity. The cost of solar panels fell by 80% between 2010 and 2020.\n" +
            "Many homes now carry solar panels on the roof. Rain fell all week.\n" +
            "Installers say solar panels pay back within eight years. Call +1 555-123-4567 or visit www.example.com for details.";

        /// <summary>
        /// The dots in 12.05.2021 must not split the sentence; the date is expected as a DateTime
        /// entity.
        /// </summary>
        private const string Second =
            "Wind turbines work best on open coasts. The weather was mild on 12.05.2021.\n" +
            "Offshore wind turbines give steady power. A cat slept.";

        /// <summary>
        /// Becomes the document named "Clipboard".
        /// </summary>
        private const string Clipboard =
            "Batteries store the power of solar panels and wind turbines for the night. Batteries grow cheaper every year.";

        /// <summary>
        /// A GUID in the name keeps parallel or repeated runs from sharing a folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ModelTests" + Guid.NewGuid().ToString("N"));

        public DigestTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Rewrites both files on every call, so two calls in one test reuse the same paths.
        /// </summary>
        private List<TextSegment> Segments()
        {
            string first = Path.Combine(_folder, "first.txt");
            string second = Path.Combine(_folder, "second.txt");
            File.WriteAllText(first, First);
            File.WriteAllText(second, Second);
            return new List<TextSegment>
            {
                TextSegment.CreateBinaryTextSegment(first),
                TextSegment.CreateBinaryTextSegment(second),
                TextSegment.CreatePlainTextSegment(new ClipboardItem(Clipboard).View, Clipboard)
            };
        }

        /// <summary>
        /// Fails if the end event does not come within 20 seconds.
        /// </summary>
        private static TextProcessingResult Process(List<TextSegment> segments, TextProcessParams parameters)
        {
            DigestProcessorAsync processor = new DigestProcessorAsync();
            ManualResetEvent ended = new ManualResetEvent(false);
            int ends = 0;
            processor.ProcessingEndAsync += delegate { ends++; ended.Set(); };
            processor.BeginProcessText("", segments, parameters);
            Assert.True(ended.WaitOne(20000));
            // Gives a duplicate end event time to arrive before the count is checked.
            Thread.Sleep(100);
            Assert.Equal(1, ends);
            return processor.LastProcessingResult;
        }

        /// <summary>
        /// Absolute mode with automatic keyword count turned off, so sentences and keywords are
        /// exact counts per document.
        /// </summary>
        private static TextProcessParams Params(int sentences, int keywords)
        {
            TextProcessParams parameters = new TextProcessParams();
            parameters.Requisitions = Requisitions.Collection | Requisitions.Keywords | Requisitions.Entities | Requisitions.Source | Requisitions.Authors;
            parameters.DigestSizeMode = DigestSizeMode.Absolute;
            parameters.AbsoluteDigestSize = sentences;
            parameters.AutoKeywordsCount = false;
            parameters.KeywordsCount = keywords;
            return parameters;
        }

        [Fact]
        public void DigestOfTwoFilesAndClipboardComesFromTheTextsAndFollowsTheSettings()
        {
            // The small run (1 sentence, 2 keywords) and the large run (2, 4) check that the
            // settings change the output.
            TextProcessingResult small = Process(Segments(), Params(1, 2));
            TextProcessingResult large = Process(Segments(), Params(2, 4));

            Assert.Equal(3, large.Documents.Count);
            Assert.Equal(new[] { "first.txt", "second.txt", "Clipboard" }, large.Documents.ConvertAll(d => d.Name).ToArray());
            string[] texts = { First, Second, Clipboard };
            for (int i = 0; i < 3; i++)
            {
                Document document = large.Documents[i];
                Assert.Equal(texts[i], document.Text);
                Assert.Equal(2, document.Digest.Sentences.Count);
                Assert.Single(small.Documents[i].Digest.Sentences);
                foreach (ITextSource sentence in document.Digest.Sentences)
                    Assert.Contains(sentence.Text, texts[i]);
                // Digest sentences keep the order they have in the source text.
                Assert.True(texts[i].IndexOf(document.Digest.Sentences[0].Text) < texts[i].IndexOf(document.Digest.Sentences[1].Text));
                Assert.Equal(4, document.GetEntities(EntityType.Keyword).Count);
                Assert.Equal(2, small.Documents[i].GetEntities(EntityType.Keyword).Count);
            }
            Document first = large.Documents[0];
            Assert.Equal("solar panels", first.GetEntities(EntityType.Keyword)[0].Text);
            // The four case-insensitive occurrences of "solar panels" in First.
            Assert.Equal(4, first.GetEntities(EntityType.Keyword)[0].Entries.Count);
            Assert.Equal("The cost of solar panels fell by 80% between 2010 and 2020.", first.Digest.Sentences[1].Text);
            Assert.Equal("www.example.com", first.GetEntities(EntityType.Link)[0].Text);
            Assert.Equal("+1 555-123-4567", first.GetEntities(EntityType.PhoneNumber)[0].Text);
            Assert.Equal("12.05.2021", large.Documents[1].GetEntities(EntityType.DateTime)[0].Text);
            Assert.Equal("en", first.MostPopularLanguageID);
            Assert.Equal(6, first.Sentences.Count);
        }

        [Fact]
        public void SavedDigestReadsBackTheSame()
        {
            TextProcessingResult result = Process(Segments(), Params(2, 3));
            string xml = result.ToXMLString();

            TextProcessingResult loaded = new TextProcessingResult(xml);

            // Writing, reading and writing again must give identical XML.
            Assert.Equal(xml, loaded.ToXMLString());
            Assert.Equal(result.Documents[0].Digest.Sentences[1].Text, loaded.Documents[0].Digest.Sentences[1].Text);
            Assert.Equal(3, loaded.QueryParams.KeywordsCount);
            Assert.Equal(3, loaded.Files.Count);

            // The binary form holds only the parts asked for.
            TextProcessingResult digestOnly = new TextProcessingResult(new MemoryStream(result.ToArray(Requisitions.Digest)));
            Assert.Equal(2, digestOnly.Documents[0].Digest.Sentences.Count);
            Assert.Empty(digestOnly.Documents[0].GetEntities(EntityType.Keyword));
        }

        [Fact]
        public void CorruptDigestTextThrowsXmlException()
        {
            string xml = Process(Segments(), Params(1, 1)).ToXMLString();

            // Cutting the XML in half leaves unclosed elements.
            Assert.Throws<XmlException>(() => new TextProcessingResult(xml.Substring(0, xml.Length / 2)));
        }

        [Fact]
        public void FileOfAnotherFormatGivesConversionError()
        {
            string pdf = Path.Combine(_folder, "scan.pdf");
            // A file that holds only the PDF header text.
            File.WriteAllText(pdf, "%PDF-1.4");

            TextProcessingResult result = Process(new List<TextSegment> { TextSegment.CreateBinaryTextSegment(pdf) }, Params(1, 1));

            // No document is made; the error code and warning code are asserted as given.
            Assert.Empty(result.Documents);
            Assert.Equal(5, result.Errors[0].Code);
            Assert.Equal(8, result.Warnings[0].Code);
        }
    }
}
