namespace Ralrilor.Digest
{
    /// <summary>
    /// Anything that carries a text: documents, fragments cut from them, entities and plain containers.
    /// </summary>
    public interface ITextSource
    {
        /// <summary>
        /// The text of the source.
        /// </summary>
        string Text { get; }
    }
}
