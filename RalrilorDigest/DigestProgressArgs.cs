/*
 * Carries progress data for an event: a request ID, a float "done" value, a stage label and a
 * writable Abort flag. The two-argument constructor leaves RequestID null.
 */
using System;

namespace Ralrilor.Digest
{
    public class DigestProgressArgs : EventArgs
    {
        public readonly string RequestID;

        public readonly float Done;

        public readonly string Stage;

        public bool Abort;

        public DigestProgressArgs(string requestID, float done, string stage)
        {
            this.RequestID = requestID;
            this.Done = done;
            this.Stage = stage;
        }

        public DigestProgressArgs(float done, string stage)
        {
            this.Done = done;
            this.Stage = stage;
        }
    }
}
