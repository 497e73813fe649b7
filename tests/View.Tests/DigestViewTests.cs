/*
 * Exercises how a result parsed from Recap XML drives two views: a SourceTreeView that groups
 * documents under archive folders and raises NeedNavigateElement with a URL when a node is
 * selected, and a DigestWebBrowserIS that writes the page for each navigated URL to a temporary
 * HTML file. The tests read that file back and pull its links out, then feed a chosen link into
 * NavigateElement again, so each view's links are checked by following them. The zoom tests go
 * through a small subclass that passes calls to the browser's inherited zoom members.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Iveonik.Controls;
using Ralrilor.Digest;
using Ralrilor.Digest.View;
using Xunit;

namespace View.Tests
{
    /// <summary>
    /// The digest's display (document tree and HTML pages) and its zoom.
    /// </summary>
    public class DigestViewTests
    {
        /// <summary>
        /// Three documents; the second and third are named under "arc.zip\" so the tree must group
        /// them in one folder. The keyword "alpha" has entries at offset 0 and offset 18, each of
        /// length 5: "Alpha beta. " fills offsets 0 to 11 and "Gamma " fills 12 to 17, so both
        /// entries cover the two spellings of the word. KeywordsCount is the value the settings
        /// test expects in its table.
        /// </summary>
        private const string ResultXml =
            "<Recap MinVer=\"1\" MaxVer=\"1\"><DQ Requisitions=\"15\" KeywordsCount=\"7\" AutoKeywordsCount=\"NO\" /><Documents>"
            + "<Document Name=\"a.txt\"><Source>Alpha beta. Gamma alpha.</Source>"
            + "<Entities><Entity Key=\"k1\" Type=\"Keyword\" Text=\"alpha\"><Entries><Entry S=\"0\" L=\"5\" /><Entry S=\"18\" L=\"5\" /></Entries></Entity></Entities>"
            + "<Digest><S>Gamma alpha.</S></Digest></Document>"
            + "<Document Name=\"arc.zip\\b.txt\"><Source>Delta one. Epsilon two.</Source><Digest><S>Epsilon two.</S></Digest></Document>"
            + "<Document Name=\"arc.zip\\c.txt\"><Source>Zeta.</Source><Digest><S>Zeta.</S></Digest></Document>"
            + "</Documents></Recap>";

        /// <summary>
        /// Exposes the browser's own zoom and zoom keys.
        /// </summary>
        private class ZoomBrowser : DigestWebBrowserIS
        {
            /// <summary>
            /// Passes the direction straight to the inherited SetZoom, so a test can step the font
            /// size without pressing a key.
            /// </summary>
            public void Zoom(ZoomDirection direction)
            {
                SetZoom(direction);
            }

            /// <summary>
            /// Returns whatever ProcessZoomKey returns; the cancel test expects true even when a
            /// listener cancels the zoom.
            /// </summary>
            public bool PressKey(Keys keyData)
            {
                return ProcessZoomKey(keyData);
            }
        }

        /// <summary>
        /// Every browser test that shows pages is built here, so the results are attached before
        /// its first NavigateElement call.
        /// </summary>
        private static DigestWebBrowserIS NewBrowser(TextProcessingResult result)
        {
            DigestWebBrowserIS browser = new DigestWebBrowserIS();
            browser.SetTextProcessingResults(result);
            return browser;
        }

        /// <summary>
        /// The tests read this file right after each NavigateElement call and take its content as
        /// the page that call produced.
        /// </summary>
        private static string ShownPage(DigestWebBrowserIS browser)
        {
            return File.ReadAllText(browser.TmpHtmlFullFileName);
        }

        /// <summary>
        /// Gathers every href in page order and HTML-decodes it, so the apostrophes that separate
        /// the parts of a navigation URL come back as raw characters and the link can be passed to
        /// NavigateElement as it is.
        /// </summary>
        private static List<string> Links(string page)
        {
            List<string> links = new List<string>();
            foreach (Match m in Regex.Matches(page, "href=\"([^\"]*)\""))
            {
                links.Add(WebUtility.HtmlDecode(m.Groups[1].Value));
            }
            return links;
        }

        /// <summary>
        /// FormTree raises one URL for the root view. Selecting a node raises a second URL, which
        /// opens that node's page.
        /// </summary>
        [Fact]
        public void FormTree_GroupsArchiveAndNodeSelectionShowsItsPage()
        {
            TextProcessingResult result = new TextProcessingResult(ResultXml);
            List<string> urls = new List<string>();
            using (SourceTreeView tree = new SourceTreeView())
            using (DigestWebBrowserIS browser = NewBrowser(result))
            {
                tree.CreateControl();
                tree.NeedNavigateElement += delegate (object sender, NavigateElementEventArgs args) { urls.Add(args.Url); };
                tree.FormTree(result);

                // A single root holds everything, with a.txt first and the archive folder second.
                Assert.Single(tree.Nodes);
                TreeNode general = tree.Nodes[0];
                Assert.Equal("General Information", general.Text);
                Assert.Equal(2, general.Nodes.Count);
                Assert.Equal("a.txt", general.Nodes[0].Text);
                TreeNode archive = general.Nodes[1];
                Assert.Equal("arc.zip", archive.Text);
                Assert.Equal(new[] { "b.txt", "c.txt" }, new[] { archive.Nodes[0].Text, archive.Nodes[1].Text });

                // The general node opens the list of sources, which links every document.
                Assert.Equal(DigestUriFormer.FormRootView(), Assert.Single(urls));
                browser.NavigateElement(urls[0]);
                // Documents are numbered from 1 in XML order ("2" opens b.txt in a later test), so
                // "3" is c.txt, the last document.
                Assert.Contains(DigestUriFormer.FormDocumentView("3"), Links(ShownPage(browser)));

                // Selecting the node raises NeedNavigateElement again, which adds the URL read as
                // urls[1].
                tree.SelectedNode = archive.Nodes[1];
                browser.NavigateElement(urls[1]);
                string page = ShownPage(browser);
                Assert.Contains("arc.zip\\c.txt", page);
                Assert.Contains("Zeta.", page);
            }
        }

        /// <summary>
        /// "docs" starts with "doc" but must not be merged into that folder. FormTree runs twice to
        /// check that a rebuild does not add images to the ones already in the list.
        /// </summary>
        [Fact]
        public void FormTree_FolderNamedAfterAnotherKeepsItsOwnNode_RebuildKeepsOneImageANode()
        {
            TextProcessingResult result = new TextProcessingResult(
                "<Recap MinVer=\"1\" MaxVer=\"1\"><Documents><Document Name=\"doc\\a.txt\"><Source>One.</Source></Document>"
                + "<Document Name=\"docs\\b.txt\"><Source>Two.</Source></Document></Documents></Recap>");
            using (SourceTreeView tree = new SourceTreeView())
            {
                tree.CreateControl();
                tree.FormTree(result);
                tree.FormTree(result);

                TreeNode general = tree.Nodes[0];
                Assert.Equal(new[] { "doc", "docs" }, new[] { general.Nodes[0].Text, general.Nodes[1].Text });
                Assert.Equal("b.txt", general.Nodes[1].Nodes[0].Text);
                // General Information, two folders and two documents.
                Assert.Equal(5, tree.ImageList.Images.Count);
                Assert.Equal(16, tree.ImageList.Images[4].Width);
            }
        }

        /// <summary>
        /// The number after "Document" picks the node. A URL that also names an element type with
        /// an empty value still selects the document node itself.
        /// </summary>
        [Fact]
        public void NavigateElement_SelectsTheLinkedDocumentOnly()
        {
            TextProcessingResult result = new TextProcessingResult(
                "<Recap MinVer=\"1\" MaxVer=\"1\"><Documents><Document Name=\"a.txt\"><Source>One.</Source></Document>"
                + "<Document Name=\"b.txt\"><Source>Two.</Source></Document></Documents></Recap>");
            using (SourceTreeView tree = new SourceTreeView())
            {
                tree.CreateControl();
                tree.FormTree(result);

                tree.NavigateElement("Document'2'Element''Value''");
                Assert.Equal("b.txt", tree.SelectedNode.Text);

                tree.NavigateElement("Document'2'Element'Keyword'Value''");
                Assert.Equal("b.txt", tree.SelectedNode.Text);
            }
        }

        [Fact]
        public void KeywordLink_ShowsSourceMarkedAtAnchor()
        {
            using (DigestWebBrowserIS browser = NewBrowser(new TextProcessingResult(ResultXml)))
            {
                // The first document's keyword list links each keyword by value; the one with
                // value 0 is followed.
                browser.NavigateElement(DigestUriFormer.FormEntities("1", EntityType.Keyword));
                string keywordLink = Links(ShownPage(browser)).Find(l => l.Contains("'Keyword'Value'0'"));

                browser.NavigateElement(keywordLink);

                // Both entries of "alpha" are highlighted, and the anchor sits before the first,
                // at offset 0.
                Assert.Contains("<a name=\"Anchor\"></a><b style=\"background-color:yellow\">Alpha</b> beta. Gamma "
                    + "<b style=\"background-color:yellow\">alpha</b>", ShownPage(browser));
            }
        }

        [Fact]
        public void SentenceLink_ShowsSentenceMarkedAtAnchor()
        {
            using (DigestWebBrowserIS browser = NewBrowser(new TextProcessingResult(ResultXml)))
            {
                // The page of the second document links its digest sentence.
                browser.NavigateElement(DigestUriFormer.FormDocumentView("2"));
                string sentenceLink = Links(ShownPage(browser)).Find(l => l.Contains("'Sentence'"));

                browser.NavigateElement(sentenceLink);

                // The whole source is shown, and only the digest sentence after "Delta one. " is
                // highlighted, with the anchor before it.
                Assert.Contains("Delta one. <a name=\"Anchor\"></a><b style=\"background-color:yellow\">Epsilon two.</b>", ShownPage(browser));
            }
        }

        [Fact]
        public void ValueAfterBackslash_IsStillParsed()
        {
            using (DigestWebBrowserIS browser = NewBrowser(new TextProcessingResult(ResultXml)))
            {
                // A backslash in front of the value still gives sentence 0, the same highlight the
                // sentence link produces.
                browser.NavigateElement("Document'2'Element'Sentence'Value'\\0'");

                Assert.Contains("<b style=\"background-color:yellow\">Epsilon two.</b>", ShownPage(browser));
            }
        }

        [Fact]
        public void SettingsLink_WritesSettingsPage()
        {
            using (DigestWebBrowserIS browser = NewBrowser(new TextProcessingResult(ResultXml)))
            {
                // The query view renders the DQ settings from ResultXml.
                browser.NavigateElement(DigestUriFormer.FormQueryView());

                string page = ShownPage(browser);
                Assert.Contains("Processing settings", page);
                Assert.Contains("<td>Keywords count</td><td>7</td>", page);
            }
        }

        [Fact]
        public void SetZoom_StepsFontSizeWithinRange()
        {
            using (ZoomBrowser browser = new ZoomBrowser())
            {
                // Starting one step below the maximum: the first zoom in reaches MaxFontSize and
                // the second stays there.
                browser.FontSize = WebbrowserIS.MaxFontSize - 1;
                browser.FontStep = 1;

                browser.Zoom(WebbrowserIS.ZoomDirection.In);
                Assert.Equal(WebbrowserIS.MaxFontSize, browser.FontSize);
                browser.Zoom(WebbrowserIS.ZoomDirection.In);
                Assert.Equal(WebbrowserIS.MaxFontSize, browser.FontSize);
            }
        }

        [Fact]
        public void ZoomKey_CancelledByListener_LeavesFontSize()
        {
            using (ZoomBrowser browser = new ZoomBrowser())
            {
                browser.FontSize = 2;
                WebbrowserIS.ZoomDirection asked = 0;
                // The listener records the direction it was asked about and cancels the zoom, so
                // the font size must not change.
                browser.BeforeZoomPressed += delegate (object sender, WebbrowserIS.BeforeZoomPressedCancelEventArgs args)
                {
                    asked = args.ZoomDirection;
                    args.Cancel = true;
                };

                // Ctrl with the numpad minus key counts as a zoom key; it reports as handled even
                // though the zoom is cancelled.
                Assert.True(browser.PressKey(Keys.Control | Keys.Subtract));

                Assert.Equal(WebbrowserIS.ZoomDirection.Out, asked);
                Assert.Equal(2, browser.FontSize);
            }
        }
    }
}
