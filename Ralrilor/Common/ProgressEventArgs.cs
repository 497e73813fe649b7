/*
 * Carries one progress report: a localizable message, a Done counter and a suggested display
 * style. It inherits Cancel, so a handler can set it to ask the sender to stop. The two-argument
 * constructor leaves RecommendedStyle at Percents, the enum's zero value.
 */
using System;
using System.ComponentModel;

namespace Ralrilor.Common
{
    public class ProgressEventArgs : CancelEventArgs
    {
        public enum ProgressStyles { Percents, Message, ActionIndicator, ModalInfo = 4 }

        public readonly ProgressStyles RecommendedStyle;
        public readonly LocalizableMessage Message;
        public readonly UInt16 Done;

        public ProgressEventArgs(LocalizableMessage message, UInt16 done)
        {
            this.Message = message;
            this.Done = done;
        }

        public ProgressEventArgs(LocalizableMessage message, UInt16 done, ProgressStyles style)
        {
            this.Message = message;
            this.Done = done;
            this.RecommendedStyle = style;
        }
    }
}
