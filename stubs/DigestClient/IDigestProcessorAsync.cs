// Stand-in for the client library of the summarisation server (DigestClient), which can't be had:
// the asynchronous processor the processing dialog drives.
using System.Collections.Generic;
using Ralrilor.Digest;

namespace DigestClient
{
    /// <summary>
    /// Handles the progress and end events of a processor.
    /// </summary>
    public delegate void ProcessingProgressHandler(object sender, DigestProgressArgs args);

    /// <summary>
    /// Makes digests in the background and tells about it through events raised on the thread that
    /// began the processing.
    /// </summary>
    public interface IDigestProcessorAsync
    {
        /// <summary>
        /// Raised while processing: Done from 0 to 1 and the name of the stage.
        /// </summary>
        event ProcessingProgressHandler ProcessingProgressAsync;

        /// <summary>
        /// Raised once when processing has ended, whether done, failed or aborted; LastProcessingResult
        /// then holds the result.
        /// </summary>
        event ProcessingProgressHandler ProcessingEndAsync;

        /// <summary>
        /// The result of the last processing; null until one has ended.
        /// </summary>
        TextProcessingResult LastProcessingResult { get; }

        /// <summary>
        /// Starts making a digest of the segments with the parameters and returns at once.
        /// </summary>
        void BeginProcessText(string requestID, List<TextSegment> segments, TextProcessParams textProcessParams);

        /// <summary>
        /// Asks for a global parameter of the server.
        /// </summary>
        GlobalParam GetGlobalParam(GlobalParam.Params param);

        /// <summary>
        /// Stops the current processing; it ends with the "aborted by user" error.
        /// </summary>
        void AbortCurrentProcessing();
    }
}
