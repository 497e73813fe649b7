using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Ralrilor.Digest.View
{
    /// <summary>
    /// Pieces the digest pages are made of: the page frame, links, text and a document's menu.
    /// </summary>
    public static class HtmlFormer
    {
        /// <summary>
        /// Folder for the pages' icons, under the temporary folder; the main window deletes it
        /// when it closes.
        /// </summary>
        public static string IconPath
        {
            get { return Path.Combine(Common.IOSync.TmpFolder, "Icons"); }
        }

        /// <summary>
        /// A whole HTML page with the title as its heading.
        /// </summary>
        public static string Page(string title, string body)
        {
            return "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">"
                + "<title>" + Encode(title) + "</title></head><body><h2>" + Encode(title) + "</h2>"
                + body + "</body></html>";
        }

        /// <summary>
        /// A link to a digest URL.
        /// </summary>
        public static string Link(string url, string text)
        {
            return "<a href=\"" + Encode(url) + "\">" + Encode(text) + "</a>";
        }

        /// <summary>
        /// Text made safe for HTML; null gives an empty string.
        /// </summary>
        public static string Encode(string text)
        {
            return WebUtility.HtmlEncode(text ?? "");
        }

        /// <summary>
        /// Text made safe for HTML with its line breaks kept.
        /// </summary>
        public static string Text(string text)
        {
            return Encode(text).Replace("\r\n", "\n").Replace("\n", "<br>");
        }

        /// <summary>
        /// Appends a table row of a caption and its value, both made safe for HTML.
        /// </summary>
        public static void Row(StringBuilder sb, string caption, string value)
        {
            sb.Append("<tr><td>").Append(Encode(caption)).Append("</td><td>").Append(Encode(value)).Append("</td></tr>");
        }

        /// <summary>
        /// A document's name, or "Document N" when it has none.
        /// </summary>
        public static string DocumentName(Document document, string docId)
        {
            return string.IsNullOrEmpty(document.Name) ? "Document " + docId : document.Name;
        }

        /// <summary>
        /// Links from a document's pages to all its parts, with the number of items in each.
        /// </summary>
        public static string DocumentMenu(Document document, string docId)
        {
            StringBuilder sb = new StringBuilder("<p>");
            sb.Append(Link(DigestUriFormer.FormRootView(), "Sources")).Append(" | ");
            sb.Append(Link(DigestUriFormer.FormDocumentView(docId), DocumentName(document, docId))).Append(" | ");
            sb.Append(Link(DigestUriFormer.FormDigest(docId), "Digest (" + document.Digest.Sentences.Count + ")")).Append(" | ");
            foreach (KeyValuePair<EntityType, string> part in EntityCaptions)
            {
                sb.Append(Link(DigestUriFormer.FormEntities(docId, part.Key),
                    part.Value + " (" + document.GetEntities(part.Key, false).Count + ")")).Append(" | ");
            }
            sb.Append(Link(DigestUriFormer.FormSource(docId), "Source")).Append(" | ");
            sb.Append(Link(DigestUriFormer.FormCommonInfo(docId), "Common information"));
            return sb.Append("</p><hr>").ToString();
        }

        /// <summary>
        /// The entity types a document page lists, with their captions.
        /// </summary>
        public static readonly KeyValuePair<EntityType, string>[] EntityCaptions =
        {
            new KeyValuePair<EntityType, string>(EntityType.Keyword, "Keywords"),
            new KeyValuePair<EntityType, string>(EntityType.AdditionalKeyword, "My keywords"),
            new KeyValuePair<EntityType, string>(EntityType.Number, "Numbers"),
            new KeyValuePair<EntityType, string>(EntityType.Link, "Links"),
            new KeyValuePair<EntityType, string>(EntityType.PhoneNumber, "Phone numbers"),
            new KeyValuePair<EntityType, string>(EntityType.DateTime, "Dates and times")
        };

        /// <summary>
        /// The caption of an entity type.
        /// </summary>
        public static string EntityCaption(EntityType type)
        {
            foreach (KeyValuePair<EntityType, string> part in EntityCaptions)
            {
                if (part.Key == type)
                {
                    return part.Value;
                }
            }
            return type.ToString();
        }

        /// <summary>
        /// A document's digest as a numbered list of sentences, each linking to its place in the
        /// source.
        /// </summary>
        public static string DigestList(Document document, string docId)
        {
            if (document.Digest.Sentences.Count == 0)
            {
                return "<p>The digest is empty.</p>";
            }
            StringBuilder sb = new StringBuilder("<ol>");
            for (int i = 0; i < document.Digest.Sentences.Count; i++)
            {
                sb.Append("<li>").Append(Link(DigestUriFormer.FormSentence(docId, i), document.Digest.Sentences[i].Text)).Append("</li>");
            }
            return sb.Append("</ol>").ToString();
        }

        /// <summary>
        /// The text with the given ranges highlighted and the anchor named "Anchor" at the first
        /// one (or at the top when there is none). Ranges outside the text or overlapping an
        /// earlier one are skipped.
        /// </summary>
        public static string MarkedText(string text, List<KeyValuePair<int, int>> ranges)
        {
            text = text ?? "";
            ranges.Sort(delegate (KeyValuePair<int, int> a, KeyValuePair<int, int> b) { return a.Key.CompareTo(b.Key); });
            StringBuilder sb = new StringBuilder();
            int position = 0;
            bool anchored = false;
            foreach (KeyValuePair<int, int> range in ranges)
            {
                if (range.Key < position || range.Value <= 0 || range.Key + range.Value > text.Length)
                {
                    continue;
                }
                sb.Append(Text(text.Substring(position, range.Key - position)));
                if (!anchored)
                {
                    sb.Append("<a name=\"Anchor\"></a>");
                    anchored = true;
                }
                sb.Append("<b style=\"background-color:yellow\">").Append(Text(text.Substring(range.Key, range.Value))).Append("</b>");
                position = range.Key + range.Value;
            }
            sb.Append(Text(text.Substring(position)));
            return (anchored ? "" : "<a name=\"Anchor\"></a>") + "<p>" + sb + "</p>";
        }
    }
}
