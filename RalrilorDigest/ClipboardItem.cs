namespace Ralrilor.Digest
{
    /// <summary>
    /// A text taken from the clipboard as a source.
    /// </summary>
    public class ClipboardItem : BaseSourceItem
    {
        private readonly string _text;
        private readonly string _view;

        /// <summary>
        /// The clipboard text.
        /// </summary>
        public string Text
        {
            get { return _text; }
        }

        /// <summary>
        /// The name shown for the clipboard text.
        /// </summary>
        public override string View
        {
            get { return _view; }
        }

        /// <summary>
        /// A clipboard source named "Clipboard".
        /// </summary>
        public ClipboardItem(string text)
            : this(text, "Clipboard")
        {
        }

        /// <summary>
        /// A clipboard source with the name the source list shows.
        /// </summary>
        public ClipboardItem(string text, string view)
        {
            _text = text;
            _view = view;
        }
    }
}
