// Stand-in for the client library of the summarisation server (DigestClient), which can't be had:
// a source text as it is sent to the server.
using System.IO;
using System.Text;

namespace DigestClient
{
    /// <summary>
    /// One source of a request: the bytes of a file, or a plain text, with the name it goes by.
    /// </summary>
    public class TextSegment
    {
        private readonly SegmentType _type;
        private readonly string _name;
        private readonly byte[] _data;

        /// <summary>
        /// BinarySegment for a file, PlainTextSegment for a text.
        /// </summary>
        public SegmentType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// The file path, or the name shown for a text.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// The file bytes, or the text in UTF-8.
        /// </summary>
        public byte[] Data
        {
            get { return _data; }
        }

        private TextSegment(SegmentType type, string name, byte[] data)
        {
            _type = type;
            _name = name;
            _data = data;
        }

        /// <summary>
        /// Reads the whole file at once; a missing file throws FileNotFoundException, a file that
        /// can't be read throws IOException (or UnauthorizedAccessException).
        /// </summary>
        public static TextSegment CreateBinaryTextSegment(string fileName)
        {
            return new TextSegment(SegmentType.BinarySegment, fileName, File.ReadAllBytes(fileName));
        }

        /// <summary>
        /// A plain text with the name it is shown by.
        /// </summary>
        public static TextSegment CreatePlainTextSegment(string name, string text)
        {
            return new TextSegment(SegmentType.PlainTextSegment, name, Encoding.UTF8.GetBytes(text ?? ""));
        }
    }
}
