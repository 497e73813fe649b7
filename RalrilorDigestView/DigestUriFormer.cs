using System.Globalization;

namespace Ralrilor.Digest.View
{
    /// <summary>
    /// Makes the digest URLs the tree and the pages link with: three single-quoted fields, the
    /// document number (1-based position in the result, or a macro view name), the element and
    /// the value, as in Document'2'Element'Keyword'Value'0'. DigestWebBrowserIS parses them back.
    /// </summary>
    public static class DigestUriFormer
    {
        /// <summary>Document field of the processing settings page.</summary>
        public const string macroQueryView = "QueryView";

        /// <summary>Document field of the list of sources.</summary>
        public const string macroRootView = "RootView";

        /// <summary>Element of a document's source text.</summary>
        public const string macroSource = "Source";

        /// <summary>Element of a document's common information.</summary>
        public const string macroCommonInfo = "CommonInfo";

        /// <summary>Element of a document's digest.</summary>
        public const string macroDigest = "Digest";

        /// <summary>Element of one digest sentence; the value is its zero-based index.</summary>
        public const string macroSentence = "Sentence";

        private const string UrlFormat = "Document'{0}'Element'{1}'Value'{2}'";

        /// <summary>
        /// URL of the list of sources.
        /// </summary>
        public static string FormRootView()
        {
            return FormUrl(macroRootView, "", "");
        }

        /// <summary>
        /// URL of the processing settings page.
        /// </summary>
        public static string FormQueryView()
        {
            return FormUrl(macroQueryView, "", "");
        }

        /// <summary>
        /// URL of a document's page.
        /// </summary>
        public static string FormDocumentView(string docId)
        {
            return FormUrl(docId, "", "");
        }

        /// <summary>
        /// URL of a document's digest.
        /// </summary>
        public static string FormDigest(string docId)
        {
            return FormUrl(docId, macroDigest, "");
        }

        /// <summary>
        /// URL of a document's source text.
        /// </summary>
        public static string FormSource(string docId)
        {
            return FormUrl(docId, macroSource, "");
        }

        /// <summary>
        /// URL of a document's common information.
        /// </summary>
        public static string FormCommonInfo(string docId)
        {
            return FormUrl(docId, macroCommonInfo, "");
        }

        /// <summary>
        /// URL of the list of a document's entities of one type.
        /// </summary>
        public static string FormEntities(string docId, EntityType type)
        {
            return FormUrl(docId, type.ToString(), "");
        }

        /// <summary>
        /// URL of the marker page of one entity: its zero-based index in the document's sorted
        /// list of that type.
        /// </summary>
        public static string FormEntity(string docId, EntityType type, int index)
        {
            return FormUrl(docId, type.ToString(), index.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// URL of the marker page of one digest sentence (zero-based index).
        /// </summary>
        public static string FormSentence(string docId, int index)
        {
            return FormUrl(docId, macroSentence, index.ToString(CultureInfo.InvariantCulture));
        }

        private static string FormUrl(string docId, string element, string value)
        {
            return string.Format(UrlFormat, docId, element, value);
        }
    }
}
