namespace Ralrilor.Digest.View
{
    /// <summary>
    /// A page of the digest view: its whole HTML text.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// The page as an HTML document.
        /// </summary>
        string ContentAsHtmlString { get; }
    }

    /// <summary>
    /// A page that marks a place in the text; the place carries the anchor named "Anchor", which
    /// the browser opens the page at.
    /// </summary>
    public interface IMarker : IView
    {
    }
}
