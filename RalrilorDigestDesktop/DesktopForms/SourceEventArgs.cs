using System;

namespace Ralrilor.Digest.DesktopForms
{
    /// <summary>
    /// Handles a change of whether a digest can be made from the source list.
    /// </summary>
    public delegate void SourceEventHandler(object sender, SourceEventArgs args);

    /// <summary>
    /// Tells whether the source list is enabled and holds sources.
    /// </summary>
    public class SourceEventArgs : EventArgs
    {
        private readonly bool _sourcesEnabled;

        /// <summary>
        /// Creates the arguments.
        /// </summary>
        public SourceEventArgs(bool sourcesEnabled)
        {
            _sourcesEnabled = sourcesEnabled;
        }

        /// <summary>
        /// True when the list is enabled and holds at least one source.
        /// </summary>
        public bool SourcesEnabled
        {
            get { return _sourcesEnabled; }
        }
    }
}
