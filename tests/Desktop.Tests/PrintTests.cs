/*
 * Builds a one-document result from inline XML in which the source is "Alpha beta. " followed by a
 * long sentence, and the digest is that sentence alone. It quick-prints the result with only the
 * digest kept. It then waits for a fresh PDF from the print queue and reads its text back with
 * pdftotext.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Ralrilor.Digest;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// Quick print sends the kept parts of the digest to the default printer. CI sets up a
    /// CUPS PDF queue as the default printer, writing its PDF files to /tmp/cups-pdf.
    /// </summary>
    public class PrintTests
    {
        private const string PdfFolder = "/tmp/cups-pdf";

        /// <summary>
        /// The sentence must wrap, so words dropped at a line break would show up as a failed
        /// match.
        /// </summary>
        private const string Sentence = "Gamma alpha is a sentence long enough to run past the right margin of the printed page, "
            + "so the page has to wrap it onto the next line without losing its last words.";

        /// <summary>
        /// Entry offsets count characters into Source: S=0 is "Alpha", and S=18 is the "alpha"
        /// after the 12 characters of "Alpha beta. " and the 6 of "Gamma ".
        /// </summary>
        private const string ResultXml =
            "<Recap MinVer=\"1\" MaxVer=\"1\"><DQ Requisitions=\"15\" KeywordsCount=\"7\" AutoKeywordsCount=\"NO\" /><Documents>"
            + "<Document Name=\"a.txt\"><Source>Alpha beta. " + Sentence + "</Source><Entities>"
            + "<Entity Key=\"k1\" Type=\"Keyword\" Text=\"alpha\"><Entries><Entry S=\"0\" L=\"5\" /><Entry S=\"18\" L=\"5\" /></Entries></Entity>"
            + "</Entities><Digest><S>" + Sentence + "</S></Digest></Document></Documents></Recap>";

        [Fact]
        public void QuickPrint_PrintsKeptPartsWholeOnDefaultPrinter()
        {
            ExportToHtmlManager.SettingsPath = Path.Combine(Path.GetTempPath(), "PrintTests_" + Guid.NewGuid().ToString("N"));
            ExportToHtmlManager.KeptParts = Requisitions.Digest;
            // The start time is set two seconds back so that a PDF whose write time lags slightly
            // still counts as new.
            DateTime start = DateTime.Now.AddSeconds(-2);

            ExportPrintManager.QuickPrint(null, new TextProcessingResult(ResultXml));

            string pdf = null;
            // Polls every 500 ms, up to 60 times or about 30 seconds, for a non-empty PDF written
            // since start.
            for (int i = 0; i < 60 && pdf == null; i++)
            {
                Thread.Sleep(500);
                pdf = Directory.Exists(PdfFolder)
                    ? Directory.GetFiles(PdfFolder, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= start && new FileInfo(f).Length > 0)
                    : null;
            }
            Assert.NotNull(pdf);
            // The extra second gives the queue time to finish writing the file once it is
            // non-empty.
            Thread.Sleep(1000);
            ProcessStartInfo info = new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
            string printed;
            using (Process process = Process.Start(info))
            {
                printed = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            // pdftotext breaks the sentence at the page's line ends, and collapsing each
            // whitespace run to one space lets the whole sentence match again.
            Assert.Contains(Sentence, Regex.Replace(printed, "\\s+", " "));
            // The source's opening words must be absent, since only the digest part is kept.
            Assert.DoesNotContain("Alpha beta.", printed);
        }
    }
}
