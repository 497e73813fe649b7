using System.IO;

namespace Ralrilor.Digest
{
    /// <summary>
    /// A file chosen as a source.
    /// </summary>
    public class FileItem : BaseSourceItem
    {
        private readonly string _filePath;

        /// <summary>
        /// The full path of the file.
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
        }

        /// <summary>
        /// The file name without its folder.
        /// </summary>
        public override string View
        {
            get { return Path.GetFileName(_filePath); }
        }

        /// <summary>
        /// A source read from the file at the given path.
        /// </summary>
        public FileItem(string filePath)
        {
            _filePath = filePath;
        }
    }
}
