/*
 * Shows views of a text processing result as HTML pages in this browser control. Links in those
 * pages are caught in the Navigating handler: a path that matches the digest link pattern is
 * handed out through NeedNavigateElement and not loaded. NavigateElement, the IDigestNavigator
 * entry point, parses a link into document number, element and value, and LoadResult picks the
 * view to build from them. Each view is written to a new GUID-named HTML file in the temp folder
 * and then opened; DocumentCompleted deletes that file once the page has text.
 * SetTextProcessingResults has to run before any link is resolved, because GetDocument and
 * LoadResult read the stored result.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;

namespace Ralrilor.Digest.View
{
    public class DigestWebBrowserIS : Iveonik.Controls.WebbrowserIS, IDigestNavigateInitiator, IDigestNavigator
    {
        /// <summary>
        /// Base name of the current temp page. ShowHtml and ShowInfoHtml replace it before writing,
        /// so each shown view gets its own file, and DocumentCompleted deletes whichever file the
        /// name points to at that moment.
        /// </summary>
        string TmpName;

        public string TmpHtmlFullFileName { get { return Path.Combine(TmpPath, TmpName + ".html"); } }

        private TextProcessingResult _result;
        /// <summary>
        /// Captures three single-quoted parts of a link: DocumentID (not empty), Element (may be
        /// empty) and Value (may be empty, with any leading backslashes skipped). For example,
        /// x'3'y'Keyword'z'2' gives DocumentID "3", Element "Keyword" and Value "2".
        /// </summary>
        private readonly string _digestUrlParser="[^']+'(?<DocumentID>[^']+)'[^']+'(?<Element>[^']*)'[^']+'\\\\*(?<Value>[^']*)'";


        /// <summary>
        /// The same folder is stripped from the front of link paths in the Navigating handler.
        /// </summary>
        private readonly string TmpPath = Common.IOSync.TmpFolder;
        public event NavigateElementEventHandler NeedNavigateElement;


        public DigestWebBrowserIS()
            : base()
        {           
            // A fresh GUID per instance keeps the temp files of several browsers apart.
            TmpName=Guid.NewGuid().ToString();
          
            DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(DigestWebBrowserIS_DocumentCompleted);
            Navigating += new WebBrowserNavigatingEventHandler(DigestWebBrowserIS_Navigating);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised only when at least one handler is attached.
        /// </summary>
        protected virtual void OnNeedNavigateElement(NavigateElementEventArgs args)
        {
            if (NeedNavigateElement!=null)
            NeedNavigateElement(this,args);
        }

        /// <summary>
        /// Stores the result that GetDocument, LoadResult and the views built from it read.
        /// </summary>
        public void SetTextProcessingResults(TextProcessingResult result)
        {

            _result = result;
            DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(DigestWebBrowserIS_DocumentCompleted);
        }

        /// <summary>
        /// The temp page is deleted only after it has loaded and its body has text; an empty page
        /// keeps its file. Any exception from the delete is swallowed.
        /// </summary>
        void DigestWebBrowserIS_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                if (Document.Body.InnerText.Length>0)
                {
                    File.Delete(TmpHtmlFullFileName);
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Documents are addressed by their 1-based position as text, the same numbering FormTree
        /// in SourceTreeView gives its nodes. "2" returns the second document; "02", "0" or a
        /// number past the end returns null.
        /// </summary>
        private Document GetDocument(string valueName)
        {
            int i = 0;
            foreach (Document document in _result.Documents)
            {
                i++;
                string dName = i.ToString();
                if (dName.Equals(valueName, StringComparison.OrdinalIgnoreCase))
                {
                    return document;
                }
            }
            return null;
        }

        protected override void SetZoom(ZoomDirection direction)
        {
            // Each zoom step changes FontSize by FontStep, with the sign taken from the
            // direction's integer value.
            FontSize += (int)direction * FontStep;
        }

        /// <summary>
        /// True when the pattern matches anywhere in the text at least once.
        /// </summary>
        private bool CheckDigestUrl(string digestUrl)
        {
            bool result = false;
            MatchCollection foundCollection=Regex.Matches(digestUrl, _digestUrlParser, RegexOptions.IgnoreCase);
            foreach (Match foundItem in foundCollection)
            {
                result = true;
            }
            return result;
        }

        public void NavigateElement(string digestUrl)
        {
            // Unescaping first turns percent-encoded quotes back into the quote characters the
            // pattern looks for.
            digestUrl = Uri.UnescapeDataString(digestUrl);
            string documentID = "";
            string element = "";
            string value = "";
            MatchCollection foundCollection = Regex.Matches(digestUrl, _digestUrlParser, RegexOptions.IgnoreCase);
            // With several matches the last one's groups win. With none, all three stay empty, and
            // LoadResult shows nothing for an empty document id.
            foreach (Match foundItem in foundCollection)
            {
                documentID = foundItem.Groups["DocumentID"].Value;
                element = foundItem.Groups["Element"].Value;
                value = foundItem.Groups["Value"].Value;
            }
            LoadResult(value, element, documentID);
            return;
        }

        void DigestWebBrowserIS_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // The local path is unescaped the same way NavigateElement does it, so both see the
            // same text.
            string digestUrl = Uri.UnescapeDataString(e.Url.LocalPath);
            if (CheckDigestUrl(digestUrl))
            {
                // A link inside a temp page resolves against the temp folder. Removing the folder
                // plus one separator character leaves only the digest part for listeners.
                if (digestUrl.IndexOf(TmpPath) == 0)
                {
                    digestUrl = digestUrl.Remove(0, TmpPath.Length + 1);
                }
                //навигация по элементам (вместо ID - последовательные номера сущностейи документов)
                NavigateElementEventArgs args = new NavigateElementEventArgs(digestUrl);
                OnNeedNavigateElement(args);
                // Cancelled so the browser never tries to load the digest link as a file.
                e.Cancel = true;
                return;
            }

            // The prefix test covers both http and https, so web pages are never opened in this
            // control.
            if (e.Url.Scheme.IndexOf("http") == 0)
            {
                e.Cancel = true;
                return;
            }
            //Запрещает открытие файлов, которых не существует
            if (e.Url.Scheme.IndexOf("file") == 0)
            {
                // File links load only when the target file exists.
                if (!File.Exists(e.Url.LocalPath))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// An empty docId shows nothing. With docId and no element, a document-level view is shown.
        /// With docId and element, the document has to resolve before any element view is built.
        /// </summary>
        private void LoadResult(string value, string element, string docId)
        {
            Document document = null;
            if (docId != "" && element == "")
            {
                if (docId.Equals(DigestUriFormer.macroQueryView, StringComparison.OrdinalIgnoreCase))
                {
                    // The query macro shows the processing settings as HTML, written through
                    // ShowInfoHtml.
                    ShowInfoHtml(DigestSettingsHtmlFormer.FormSettingsAsHtml(_result.QueryParams));
                }
                if (docId.Equals(DigestUriFormer.macroRootView, StringComparison.OrdinalIgnoreCase))
                {
                    RootView rView = new RootView(_result);
                    ShowHtml(rView);
                }
                // Each check is a separate if, so a docId is also tested as a document number
                // after the macro tests.
                if ((document = GetDocument(docId)) != null)
                {
                    ShowHtml(new DocumentView(document, docId));
                }
            }
            else
                if (element != "" && docId != "")
                {
                    if ((document = GetDocument(docId)) != null)
                    {
                        if (element.Equals(DigestUriFormer.macroSource, StringComparison.OrdinalIgnoreCase))
                        {
                            ShowHtml(new SourceView(document));
                        }
                        if (element.Equals(DigestUriFormer.macroCommonInfo, StringComparison.OrdinalIgnoreCase))
                        {
                            ShowHtml(new CommonsView(document, docId));
                        }
                        // An empty value means the whole list of one entity type, or the digest,
                        // for the document.
                        if (value == "")
                        {
                            if (element.Equals(EntityType.Number.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                ShowHtml(new NumbersView(document, docId));
                            }
                            if (element.Equals(EntityType.Keyword.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                ShowHtml(new KeywordsView(document, docId));
                            }
                            if (element.Equals(EntityType.AdditionalKeyword.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                ShowHtml(new AdditionalKeywordsView(document, docId));
                            }
                            if (element.Equals(EntityType.Link.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                ShowHtml(new LinksView(document, docId));
                            }
                            if (element.Equals(EntityType.PhoneNumber.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                ShowHtml(new PhoneNumbersView(document, docId));
                            }
                            if (element.Equals(EntityType.DateTime.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                ShowHtml(new DateTimeView(document, docId));
                            }
                            if (element.Equals(DigestUriFormer.macroDigest, StringComparison.OrdinalIgnoreCase))
                            {
                                ShowHtml(new DigestView(document, docId ));
                            }
                        }
                        if (value != "")
                        {
                            // GetEntityType compares with ==, so only the exact enum spelling
                            // reaches the marker branch, while the list checks above ignore case.
                            if (ExistEntity(element))
                            {
                                EntityType enType = GetEntityType(element);
                                // Value is a zero-based index into the document's entities of that
                                // type. Convert.ToInt32 throws on non-numeric text, and an index
                                // past the end throws in GetEntityValue. GetEntity then finds the
                                // first entity with that text, ignoring case.
                                string entityText = GetEntityValue(document, enType, Convert.ToInt32(value));
                                ShowHtml(new DigestEntytiesMarker(document, GetEntity(document, enType, entityText)));
                                return;
                            }
                            if (element.Equals(DigestUriFormer.macroSentence, StringComparison.OrdinalIgnoreCase))
                            {
                                // For sentences, value indexes the document's digest sentences
                                // directly.
                                ShowHtml(new DigestSentenceMarker(document, document.Digest.Sentences[Convert.ToInt32(value)].Text));
                            }
                        }
                    }
                }
        }


        private string GetEntityValue(Document doc, EntityType entityType, int number)
        {
            List<Entity> entities = doc.GetEntities(entityType);
            return entities[number].Text;
        }

        /// <summary>
        /// A view that is an IView is saved under a new temp name first. A view that is also an
        /// IMarker is opened at its "#Anchor" fragment, so the browser scrolls to the marked place.
        /// </summary>
        private void ShowHtml(Object view)
        {
            TmpName = Guid.NewGuid().ToString();
            if (view is IView)
            {
                SaveHtmlToFile((TmpHtmlFullFileName), (view as IView).ContentAsHtmlString);
            }
            if (view is IMarker)
            {
                Navigate(TmpHtmlFullFileName + "#Anchor");
            }
            else Navigate(TmpHtmlFullFileName);
        }


        /// <summary>
        /// Used for HTML that is already built as a string, such as the query settings page.
        /// </summary>
        protected virtual void ShowInfoHtml(string text)
        {
            TmpName = Guid.NewGuid().ToString();
            SaveHtmlToFile((TmpHtmlFullFileName), text);
            Navigate(TmpHtmlFullFileName);
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file. The text is written as UTF-8, and any
        /// exception is swallowed.
        /// </summary>
        private void SaveHtmlToFile(string path, string html)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Create))
                {
                    using (StreamWriter writer = new StreamWriter(fs, Encoding.UTF8))
                    {
                        writer.Write(html);
                    }
                }
            }
            catch (Exception ex) { }
        }
        private void DeleteHtml(string filename)
        {
            try
            {
                File.Delete(filename);
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// If no entity's text matches, a new default Entity is returned in place of null.
        /// </summary>
        private Entity GetEntity(Document doc, EntityType type, string value)
        {
            List<Entity> entities = doc.GetEntities(type);
            foreach (Entity ent in entities)
            {
                if (ent.Text.Equals(value, StringComparison.OrdinalIgnoreCase)) return ent;
            }
            return new Entity();
        }

        /// <summary>
        /// Maps a name to its EntityType by exact, case-sensitive comparison. Any name not listed
        /// gives EntityType.Any.
        /// </summary>
        private EntityType GetEntityType(string value)
        {
            if (value == EntityType.Keyword.ToString()) return EntityType.Keyword;
            if (value == EntityType.Number.ToString()) return EntityType.Number;
            if (value == EntityType.Link.ToString()) return EntityType.Link;
            if (value == EntityType.AdditionalKeyword.ToString()) return EntityType.AdditionalKeyword;
            if (value == EntityType.DateTime.ToString()) return EntityType.DateTime;
            if (value == EntityType.PhoneNumber.ToString()) return EntityType.PhoneNumber;

            return EntityType.Any;

        }
        /// <summary>
        /// True for the six entity names GetEntityType recognises.
        /// </summary>
        private bool ExistEntity(string value)
        {
            if (GetEntityType(value) != EntityType.Any) return true;
            return false;
        }
    }
}
