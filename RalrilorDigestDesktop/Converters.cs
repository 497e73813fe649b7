namespace Iveonik.Converters
{
    /// <summary>
    /// Settings of the document converters that turn source files into text; the main window
    /// sets them once before any source is opened.
    /// </summary>
    public static class Converters
    {
        private static bool _pdfEnable;
        private static int _autoDeletingTime;
        private static int _waitingForStartTime;

        /// <summary>
        /// Whether PDF files are converted.
        /// </summary>
        public static bool PDFEnable
        {
            get { return _pdfEnable; }
            set { _pdfEnable = value; }
        }

        /// <summary>
        /// Seconds after which the converters' temporary files are removed.
        /// </summary>
        public static int AutoDeletingTime
        {
            get { return _autoDeletingTime; }
            set { _autoDeletingTime = value; }
        }

        /// <summary>
        /// Seconds to wait for a converter to start.
        /// </summary>
        public static int WaitingForStartTime
        {
            get { return _waitingForStartTime; }
            set { _waitingForStartTime = value; }
        }
    }
}
