namespace Ralrilor.Digest
{
    /// <summary>
    /// A source of a digest in the source list: a file or a text from the clipboard.
    /// </summary>
    public abstract class BaseSourceItem
    {
        /// <summary>
        /// The text the source list shows for this source; it also names the source in the request.
        /// </summary>
        public abstract string View { get; }

        /// <summary>
        /// Returns View.
        /// </summary>
        public override string ToString()
        {
            return View;
        }
    }
}
