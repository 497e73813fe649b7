namespace Ralrilor.Digest
{
    /// <summary>
    /// Kind of an entity found in a document; the names are written to and read from the digest XML
    /// (the Type attribute of Entity), so they must not change.
    /// </summary>
    public enum EntityType
    {
        /// <summary>
        /// No particular kind; used as "any" in filters and lookups.
        /// </summary>
        Any,

        /// <summary>
        /// A common entity of no special kind; also what unknown names read back as.
        /// </summary>
        Common,

        /// <summary>
        /// A keyword detected in the text.
        /// </summary>
        Keyword,

        /// <summary>
        /// A keyword the user gave in the processing settings (my keywords) and found in the text.
        /// </summary>
        AdditionalKeyword,

        /// <summary>
        /// A number.
        /// </summary>
        Number,

        /// <summary>
        /// A link: a web address or an e-mail address.
        /// </summary>
        Link,

        /// <summary>
        /// A phone number.
        /// </summary>
        PhoneNumber,

        /// <summary>
        /// A date or a time.
        /// </summary>
        DateTime
    }
}
