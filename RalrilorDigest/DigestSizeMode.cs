namespace Ralrilor.Digest
{
    /// <summary>
    /// How the size of a digest is given in TextProcessParams.
    /// </summary>
    public enum DigestSizeMode
    {
        /// <summary>
        /// In percent of all sentences of the source (TextProcessParams.RelativeDigestSize).
        /// </summary>
        Relative,

        /// <summary>
        /// In sentences (TextProcessParams.AbsoluteDigestSize).
        /// </summary>
        Absolute
    }
}
