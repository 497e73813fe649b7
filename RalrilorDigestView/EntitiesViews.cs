using System.Collections.Generic;
using System.Text;

namespace Ralrilor.Digest.View
{
    /// <summary>
    /// A document's entities of one type, each linking to its marker page, with how often it
    /// occurs. The list order is the one the browser's entity index refers to.
    /// </summary>
    public class EntitiesView : IView
    {
        private readonly Document _document;
        private readonly string _docId;
        private readonly EntityType _type;

        /// <summary>
        /// The page of the given type's entities of the document at the given 1-based position.
        /// </summary>
        public EntitiesView(Document document, string docId, EntityType type)
        {
            _document = document;
            _docId = docId;
            _type = type;
        }

        /// <summary>
        /// The page as an HTML document.
        /// </summary>
        public string ContentAsHtmlString
        {
            get
            {
                List<Entity> entities = _document.GetEntities(_type);
                StringBuilder sb = new StringBuilder(HtmlFormer.DocumentMenu(_document, _docId));
                if (entities.Count == 0)
                {
                    sb.Append("<p>None found.</p>");
                }
                else
                {
                    sb.Append("<ol>");
                    for (int i = 0; i < entities.Count; i++)
                    {
                        sb.Append("<li>").Append(HtmlFormer.Link(DigestUriFormer.FormEntity(_docId, _type, i), entities[i].Text))
                            .Append(" (").Append(entities[i].Entries.Count).Append(")</li>");
                    }
                    sb.Append("</ol>");
                }
                return HtmlFormer.Page(HtmlFormer.EntityCaption(_type), sb.ToString());
            }
        }
    }

    /// <summary>
    /// A document's keywords.
    /// </summary>
    public class KeywordsView : EntitiesView
    {
        /// <summary>
        /// The page of the document at the given 1-based position.
        /// </summary>
        public KeywordsView(Document document, string docId) : base(document, docId, EntityType.Keyword)
        {
        }
    }

    /// <summary>
    /// The user's own keywords found in a document.
    /// </summary>
    public class AdditionalKeywordsView : EntitiesView
    {
        /// <summary>
        /// The page of the document at the given 1-based position.
        /// </summary>
        public AdditionalKeywordsView(Document document, string docId) : base(document, docId, EntityType.AdditionalKeyword)
        {
        }
    }

    /// <summary>
    /// A document's numbers.
    /// </summary>
    public class NumbersView : EntitiesView
    {
        /// <summary>
        /// The page of the document at the given 1-based position.
        /// </summary>
        public NumbersView(Document document, string docId) : base(document, docId, EntityType.Number)
        {
        }
    }

    /// <summary>
    /// A document's links (web and mail addresses).
    /// </summary>
    public class LinksView : EntitiesView
    {
        /// <summary>
        /// The page of the document at the given 1-based position.
        /// </summary>
        public LinksView(Document document, string docId) : base(document, docId, EntityType.Link)
        {
        }
    }

    /// <summary>
    /// A document's phone numbers.
    /// </summary>
    public class PhoneNumbersView : EntitiesView
    {
        /// <summary>
        /// The page of the document at the given 1-based position.
        /// </summary>
        public PhoneNumbersView(Document document, string docId) : base(document, docId, EntityType.PhoneNumber)
        {
        }
    }

    /// <summary>
    /// A document's dates and times.
    /// </summary>
    public class DateTimeView : EntitiesView
    {
        /// <summary>
        /// The page of the document at the given 1-based position.
        /// </summary>
        public DateTimeView(Document document, string docId) : base(document, docId, EntityType.DateTime)
        {
        }
    }
}
