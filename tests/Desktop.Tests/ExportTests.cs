using System;
using System.Collections.Generic;
using System.IO;
using Ralrilor.Digest;
using Ralrilor.Digest.DesktopForms;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// Export asks the parts with the settings form, keeps them, and writes the view pages of
    /// those parts into one HTML file; quick export and print use the kept parts.
    /// </summary>
    public class ExportTests
    {
        private const string ResultXml =
            "<Recap MinVer=\"1\" MaxVer=\"1\"><DQ Requisitions=\"15\" KeywordsCount=\"7\" AutoKeywordsCount=\"NO\" /><Documents>"
            + "<Document Name=\"a.txt\"><Source>Alpha beta. Gamma alpha, see http://site.example.</Source><Entities>"
            + "<Entity Key=\"k1\" Type=\"Keyword\" Text=\"alpha\"><Entries><Entry S=\"0\" L=\"5\" /><Entry S=\"18\" L=\"5\" /></Entries></Entity>"
            + "<Entity Key=\"l1\" Type=\"Link\" Text=\"http://site.example\"><Entries><Entry S=\"29\" L=\"19\" /></Entries></Entity>"
            + "</Entities><Digest><S>Gamma alpha, see http://site.example.</S></Digest></Document></Documents></Recap>";

        /// <summary>
        /// The settings form as a user uses it: it picks the given parts and presses OK, and
        /// remembers the parts it was opened with.
        /// </summary>
        private class PickingForm : RibbonExportSettingsForm
        {
            private readonly Requisitions _pick;

            public PickingForm(Requisitions pick) : base(null)
            {
                _pick = pick;
            }

            public Requisitions Offered { get; private set; }

            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                Offered = Parts;
                Parts = _pick;
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ExportTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static TextProcessingResult EmptyScheme()
        {
            return new TextProcessingResult(new List<string>(), new TextProcessParams());
        }

        [Fact]
        public void Export_KeepsChosenPartsAndWritesOnlyThem()
        {
            string dir = NewTempDir();
            ExportToHtmlManager.SettingsPath = Path.Combine(dir, "export.settings");

            Assert.True(ExportToHtmlManager.AskParts(null, new PickingForm(Requisitions.Digest | Requisitions.Keywords), EmptyScheme()));
            Assert.Equal(Requisitions.Digest | Requisitions.Keywords, ExportToHtmlManager.KeptParts);

            string file = Path.Combine(dir, "digest.html");
            ExportToHtmlManager.ExportToFile(file, new TextProcessingResult(ResultXml), ExportToHtmlManager.KeptParts);
            string html = File.ReadAllText(file);
            Assert.Contains("Gamma alpha, see http://site.example.", html);
            Assert.Contains("alpha (2)", html);
            Assert.DoesNotContain("Alpha beta.", html);
            Assert.DoesNotContain("http://site.example (1)", html);
            Assert.DoesNotContain("<a href", html);
        }

        /// <summary>
        /// With nothing kept yet, the form first offers the parts the scheme's settings name
        /// (by default digest, keywords and named entities).
        /// </summary>
        [Fact]
        public void Export_NothingKept_OffersSchemeParts()
        {
            ExportToHtmlManager.SettingsPath = Path.Combine(NewTempDir(), "export.settings");
            PickingForm form = new PickingForm(Requisitions.Source);

            ExportToHtmlManager.AskParts(null, form, EmptyScheme());

            Assert.Equal(Requisitions.Digest | Requisitions.Keywords | Requisitions.NamedEntities, form.Offered);
        }
    }
}
