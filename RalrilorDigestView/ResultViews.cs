using System.Text;

namespace Ralrilor.Digest.View
{
    /// <summary>
    /// General information on a result; the browser shows it as the list of sources.
    /// </summary>
    public class RootView : SourceListView
    {
        /// <summary>
        /// The page of the given result.
        /// </summary>
        public RootView(TextProcessingResult result) : base(result)
        {
        }
    }

    /// <summary>
    /// The list of the result's documents, each linking to its page, with a link to the
    /// processing settings.
    /// </summary>
    public class SourceListView : IView
    {
        private readonly TextProcessingResult _result;

        /// <summary>
        /// The page of the given result.
        /// </summary>
        public SourceListView(TextProcessingResult result)
        {
            _result = result;
        }

        /// <summary>
        /// The page as an HTML document.
        /// </summary>
        public string ContentAsHtmlString
        {
            get
            {
                StringBuilder sb = new StringBuilder("<p>");
                sb.Append(HtmlFormer.Link(DigestUriFormer.FormQueryView(), "Processing settings")).Append("</p><ol>");
                int i = 0;
                foreach (Document document in _result.Documents)
                {
                    i++;
                    string docId = i.ToString();
                    sb.Append("<li>").Append(HtmlFormer.Link(DigestUriFormer.FormDocumentView(docId), HtmlFormer.DocumentName(document, docId)))
                        .Append(" &ndash; ").Append(document.Digest.Sentences.Count).Append(" digest sentences");
                    foreach (LogMessage error in document.Errors)
                    {
                        sb.Append("<br>Error: ").Append(HtmlFormer.Encode(error.Text));
                    }
                    sb.Append("</li>");
                }
                return HtmlFormer.Page("Sources", sb.Append("</ol>").ToString());
            }
        }
    }

    /// <summary>
    /// A document's page: links to its parts and its digest.
    /// </summary>
    public class DocumentView : IView
    {
        private readonly Document _document;
        private readonly string _docId;

        /// <summary>
        /// The page of the document at the given 1-based position.
        /// </summary>
        public DocumentView(Document document, string docId)
        {
            _document = document;
            _docId = docId;
        }

        /// <summary>
        /// The page as an HTML document.
        /// </summary>
        public string ContentAsHtmlString
        {
            get
            {
                return HtmlFormer.Page(HtmlFormer.DocumentName(_document, _docId),
                    HtmlFormer.DocumentMenu(_document, _docId) + HtmlFormer.DigestList(_document, _docId));
            }
        }
    }

    /// <summary>
    /// A document's source text.
    /// </summary>
    public class SourceView : IView
    {
        private readonly Document _document;

        /// <summary>
        /// The page of the given document.
        /// </summary>
        public SourceView(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// The page as an HTML document.
        /// </summary>
        public string ContentAsHtmlString
        {
            get
            {
                string body = string.IsNullOrEmpty(_document.Text)
                    ? "<p>The source is not kept in this digest.</p>"
                    : "<p>" + HtmlFormer.Text(_document.Text) + "</p>";
                return HtmlFormer.Page(_document.Name, body);
            }
        }
    }

    /// <summary>
    /// A document's common information: its source file, size and messages.
    /// </summary>
    public class CommonsView : IView
    {
        private readonly Document _document;
        private readonly string _docId;

        /// <summary>
        /// The page of the document at the given 1-based position.
        /// </summary>
        public CommonsView(Document document, string docId)
        {
            _document = document;
            _docId = docId;
        }

        /// <summary>
        /// The page as an HTML document.
        /// </summary>
        public string ContentAsHtmlString
        {
            get
            {
                SourceInfo info = _document.SourceInfo;
                StringBuilder sb = new StringBuilder(HtmlFormer.DocumentMenu(_document, _docId));
                sb.Append("<table>");
                HtmlFormer.Row(sb, "File", info.FileName);
                HtmlFormer.Row(sb, "Type", info.TypeID);
                HtmlFormer.Row(sb, "Converter", info.Converter);
                HtmlFormer.Row(sb, "OCR", info.OCR ? "Yes" : "No");
                HtmlFormer.Row(sb, "Pages", info.Pages.ToString());
                HtmlFormer.Row(sb, "Symbols", info.Symbols.ToString());
                HtmlFormer.Row(sb, "Size", info.Size.ToString());
                HtmlFormer.Row(sb, "Language", _document.MostPopularLanguageID);
                HtmlFormer.Row(sb, "Paragraphs", _document.Paragraphs.Count.ToString());
                HtmlFormer.Row(sb, "Sentences", _document.Sentences.Count.ToString());
                sb.Append("</table>");
                foreach (LogMessage error in _document.Errors)
                {
                    sb.Append("<p>Error: ").Append(HtmlFormer.Encode(error.Text)).Append("</p>");
                }
                foreach (LogMessage warning in _document.Warnings)
                {
                    sb.Append("<p>Warning: ").Append(HtmlFormer.Encode(warning.Text)).Append("</p>");
                }
                return HtmlFormer.Page("Common information", sb.ToString());
            }
        }
    }

    /// <summary>
    /// A document's digest: its key sentences, each linking to its place in the source.
    /// </summary>
    public class DigestView : IView
    {
        private readonly Document _document;
        private readonly string _docId;

        /// <summary>
        /// The page of the document at the given 1-based position.
        /// </summary>
        public DigestView(Document document, string docId)
        {
            _document = document;
            _docId = docId;
        }

        /// <summary>
        /// The page as an HTML document.
        /// </summary>
        public string ContentAsHtmlString
        {
            get
            {
                return HtmlFormer.Page("Digest",
                    HtmlFormer.DocumentMenu(_document, _docId) + HtmlFormer.DigestList(_document, _docId));
            }
        }
    }
}
