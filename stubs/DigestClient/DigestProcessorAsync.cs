// Stand-in for the client library of the summarisation server (DigestClient), which can't be had:
// instead of sending the request to the server, this processor makes the digest itself, in this
// process, on a worker thread (see Summarizer), and passes the result once through the digest XML.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Ralrilor.Digest;

namespace DigestClient
{
    /// <summary>
    /// Makes digests on a worker thread. Its events are raised on the thread that called
    /// BeginProcessText (through its SynchronizationContext; without one, on the worker thread); on a
    /// Windows Forms thread the end event waits until the dialog that started the processing is the
    /// topmost modal form (one more than were shown at the start), so that dialog is the one that the
    /// end closes; a message box over it holds the end until it is closed.
    /// </summary>
    public class DigestProcessorAsync : IDigestProcessorAsync
    {
        /// <summary>
        /// The largest request, in bytes, that this processor takes.
        /// </summary>
        public const int MaxQuerySize = 32 * 1024 * 1024;

        private const int EndRetryInterval = 50;
        private const int EndRetries = 100;

        /// <summary>
        /// One processing run: its id, the modal forms shown at its start, its abort flag, and
        /// whether its end has been raised.
        /// </summary>
        private class Request
        {
            public readonly string ID;
            public readonly int ModalForms;
            public volatile bool Abort;
            public int Ended;

            public Request(string id, int modalForms)
            {
                ID = id;
                ModalForms = modalForms;
            }
        }

        private Request _current;
        private TextProcessingResult _lastProcessingResult;

        /// <summary>
        /// Raised while processing: Done from 0 to 1 and the name of the stage.
        /// </summary>
        public event ProcessingProgressHandler ProcessingProgressAsync;

        /// <summary>
        /// Raised once per processing run, after LastProcessingResult has been set.
        /// </summary>
        public event ProcessingProgressHandler ProcessingEndAsync;

        /// <summary>
        /// The result of the last processing run that has ended; null before.
        /// </summary>
        public TextProcessingResult LastProcessingResult
        {
            get { return _lastProcessingResult; }
        }

        /// <summary>
        /// Starts a digest of the segments on a worker thread; the parameters are copied, so later
        /// changes by the caller do not reach this run.
        /// </summary>
        public void BeginProcessText(string requestID, List<TextSegment> segments, TextProcessParams textProcessParams)
        {
            Request request = new Request(requestID, ModalFormsShown());
            _current = request;
            SynchronizationContext context = SynchronizationContext.Current;
            List<TextSegment> copy = new List<TextSegment>(segments);
            TextProcessParams parameters = new TextProcessParams(textProcessParams.ToXmlString());
            Thread worker = new Thread(delegate () { Run(request, context, copy, parameters); });
            worker.IsBackground = true;
            worker.Name = "Digest processor";
            worker.Start();
        }

        /// <summary>
        /// Returns the request size limit.
        /// </summary>
        public GlobalParam GetGlobalParam(GlobalParam.Params param)
        {
            return new GlobalParam(MaxQuerySize);
        }

        /// <summary>
        /// Asks the current run to stop; it ends with the "aborted by user" error (code 0).
        /// </summary>
        public void AbortCurrentProcessing()
        {
            Request request = _current;
            if (request != null)
                request.Abort = true;
        }

        private void Run(Request request, SynchronizationContext context, List<TextSegment> segments, TextProcessParams parameters)
        {
            List<string> files = new List<string>();
            foreach (TextSegment segment in segments)
                files.Add(segment.Name);
            TextProcessingResult result;
            try
            {
                Summarizer summarizer = new Summarizer(parameters,
                    delegate (float done, string stage) { RaiseProgress(request, context, done, stage); },
                    delegate { if (request.Abort) throw new OperationCanceledException(); });
                result = summarizer.Process(segments);
            }
            catch (OperationCanceledException)
            {
                result = new TextProcessingResult(files, parameters);
                result.Errors.Add(LocalizedMessages.CreateErrorMessage(0));
            }
            catch (Exception ex)
            {
                result = new TextProcessingResult(files, parameters);
                result.Errors.Add(LocalizedMessages.CreateErrorMessage(1, ex.Message));
            }
            // The result goes through the digest XML once, as a server's answer would.
            TextProcessingResult received;
            try
            {
                received = new TextProcessingResult(result.ToXMLString());
            }
            catch (Exception ex)
            {
                received = new TextProcessingResult(files, parameters);
                received.Errors.Add(LocalizedMessages.CreateErrorMessage(1, ex.Message));
            }
            Post(context, delegate { EndWhenDialogShown(request, context, received, 0); });
        }

        private void RaiseProgress(Request request, SynchronizationContext context, float done, string stage)
        {
            Post(context, delegate
            {
                ProcessingProgressHandler handler = ProcessingProgressAsync;
                if (request.Ended == 0 && handler != null)
                    handler(this, new DigestProgressArgs(request.ID, done, stage));
            });
        }

        private void EndWhenDialogShown(Request request, SynchronizationContext context, TextProcessingResult result, int tries)
        {
            int shown = ModalFormsShown();
            if (context is WindowsFormsSynchronizationContext
                && (shown > request.ModalForms + 1 || tries < EndRetries && shown <= request.ModalForms))
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = EndRetryInterval;
                timer.Tick += delegate
                {
                    timer.Stop();
                    timer.Dispose();
                    EndWhenDialogShown(request, context, result, tries + 1);
                };
                timer.Start();
                return;
            }
            if (Interlocked.Exchange(ref request.Ended, 1) != 0)
                return;
            _lastProcessingResult = result;
            ProcessingProgressHandler handler = ProcessingEndAsync;
            if (handler != null)
                handler(this, new DigestProgressArgs(request.ID, 1f, "Done"));
        }

        private static int ModalFormsShown()
        {
            int shown = 0;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Modal && form.Visible)
                    shown++;
            }
            return shown;
        }

        private static void Post(SynchronizationContext context, SendOrPostCallback callback)
        {
            if (context == null)
                callback(null);
            else
                context.Post(callback, null);
        }
    }
}
