using System;

namespace Ralrilor.Digest.View
{
    /// <summary>
    /// A control that can show the element a digest URL names.
    /// </summary>
    public interface IDigestNavigator
    {
        /// <summary>
        /// Shows the element the digest URL names.
        /// </summary>
        void NavigateElement(string digestUrl);
    }

    /// <summary>
    /// A control whose clicks ask for a digest element to be shown.
    /// </summary>
    public interface IDigestNavigateInitiator
    {
        /// <summary>
        /// Raised when the user picks a digest element.
        /// </summary>
        event NavigateElementEventHandler NeedNavigateElement;
    }

    /// <summary>
    /// Handles a request to show a digest element.
    /// </summary>
    public delegate void NavigateElementEventHandler(object sender, NavigateElementEventArgs args);

    /// <summary>
    /// Carries the digest URL of the element to show.
    /// </summary>
    public class NavigateElementEventArgs : EventArgs
    {
        private readonly string _url;

        /// <summary>
        /// Creates the arguments for the given digest URL.
        /// </summary>
        public NavigateElementEventArgs(string url)
        {
            _url = url;
        }

        /// <summary>
        /// The digest URL, as DigestUriFormer makes it.
        /// </summary>
        public string Url
        {
            get { return _url; }
        }
    }
}
