using System.Collections.Generic;

namespace Ralrilor.Digest.View
{
    /// <summary>
    /// A document's source with every occurrence of one entity highlighted; the page opens at
    /// the first one.
    /// </summary>
    public class DigestEntytiesMarker : IMarker
    {
        private readonly Document _document;
        private readonly Entity _entity;

        /// <summary>
        /// The page marking the entity in the document.
        /// </summary>
        public DigestEntytiesMarker(Document document, Entity entity)
        {
            _document = document;
            _entity = entity;
        }

        /// <summary>
        /// The page as an HTML document. Without the source in the digest only the entity is
        /// shown.
        /// </summary>
        public string ContentAsHtmlString
        {
            get
            {
                string body;
                if (string.IsNullOrEmpty(_document.Text))
                {
                    body = "<a name=\"Anchor\"></a><p>" + HtmlFormer.Encode(_entity.Text) + " (" + _entity.Entries.Count
                        + ")</p><p>The source is not kept in this digest.</p>";
                }
                else
                {
                    List<KeyValuePair<int, int>> ranges = new List<KeyValuePair<int, int>>();
                    foreach (Fragment entry in _entity.Entries)
                    {
                        ranges.Add(new KeyValuePair<int, int>(entry.Start, entry.Length));
                    }
                    body = HtmlFormer.MarkedText(_document.Text, ranges);
                }
                return HtmlFormer.Page(_entity.Text, body);
            }
        }
    }

    /// <summary>
    /// A document's source with one digest sentence highlighted; the page opens at it.
    /// </summary>
    public class DigestSentenceMarker : IMarker
    {
        private readonly Document _document;
        private readonly string _sentence;

        /// <summary>
        /// The page marking the sentence text in the document.
        /// </summary>
        public DigestSentenceMarker(Document document, string sentence)
        {
            _document = document;
            _sentence = sentence;
        }

        /// <summary>
        /// The page as an HTML document. When the sentence is not found in the source (or the
        /// source is not kept) the sentence alone is shown, marked.
        /// </summary>
        public string ContentAsHtmlString
        {
            get
            {
                string text = _document.Text ?? "";
                int start = string.IsNullOrEmpty(_sentence) ? -1 : text.IndexOf(_sentence, System.StringComparison.Ordinal);
                if (start < 0)
                {
                    text = _sentence;
                    start = 0;
                }
                List<KeyValuePair<int, int>> ranges = new List<KeyValuePair<int, int>>();
                ranges.Add(new KeyValuePair<int, int>(start, (_sentence ?? "").Length));
                return HtmlFormer.Page(_document.Name, HtmlFormer.MarkedText(text, ranges));
            }
        }
    }
}
