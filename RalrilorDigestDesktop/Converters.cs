namespace Iveonik.Converters
{
    /// <summary>
    /// Settings of the document converters that turn source files into text; the main window
    /// sets them once before any source is opened.
    /// </summary>
    public static class Converters
    {
        /// <summary>
        /// Whether PDF files are converted.
        /// </summary>
        public static bool PDFEnable { get; set; }

        /// <summary>
        /// Seconds after which the converters' temporary files are removed.
        /// </summary>
        public static int AutoDeletingTime { get; set; }

        /// <summary>
        /// Seconds to wait for a converter to start.
        /// </summary>
        public static int WaitingForStartTime { get; set; }
    }
}
