// Stand-in for the client library of the summarisation server (DigestClient), which can't be had:
// a global parameter of the server.
namespace DigestClient
{
    /// <summary>
    /// A global parameter the server reports.
    /// </summary>
    public class GlobalParam
    {
        /// <summary>
        /// The parameters that can be asked for.
        /// </summary>
        public enum Params
        {
            /// <summary>
            /// The largest request, in bytes, that the server takes.
            /// </summary>
            MaxQuerySize
        }

        private readonly int _maxQuerySize;

        /// <summary>
        /// The largest request, in bytes, that the server takes.
        /// </summary>
        public int MaxQuerySize
        {
            get { return _maxQuerySize; }
        }

        /// <summary>
        /// A parameter holding the request size limit.
        /// </summary>
        public GlobalParam(int maxQuerySize)
        {
            _maxQuerySize = maxQuerySize;
        }
    }
}
