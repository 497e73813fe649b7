/*
 * Holds a message identifier, a composite-format pattern and an ordered list of string arguments,
 * and renders text by passing the arguments to string.Format. Clone and the copy constructor build
 * a new argument list, so adding or removing arguments on one message does not affect the other.
 */
using System;
using System.Collections.Generic;

namespace Ralrilor.Common
{
    public class LocalizableMessage : ILocalizableMessage, ICloneable
    {
        private string _messageID;
        private string _defaultTextPattern;
        private List<string> _parameters = new List<string>();

        public LocalizableMessage(LocalizableMessage message)
        {
            this._messageID = message._messageID;
            this._defaultTextPattern = message._defaultTextPattern;

            _parameters = new List<string>();

            foreach (string item in message._parameters)
            {
                _parameters.Add(item);
            }
        }


        public LocalizableMessage(string messageID, string defaultTextPattern)
        {
            this._messageID = messageID;
            this._defaultTextPattern = defaultTextPattern;
        }

        public LocalizableMessage(string messageID, string defaultTextPattern, IEnumerable<string> parameters) : this(messageID, defaultTextPattern)
        {
            _parameters = new List<string>(parameters);
        }

        public LocalizableMessage(string messageID, string defaultTextPattern, string parameter1) : this(messageID, defaultTextPattern)
        {
            _parameters.Add(parameter1);
        }

        public LocalizableMessage(string messageID, string defaultTextPattern, string parameter1, string parameter2) : this(messageID, defaultTextPattern, parameter1)
        {
            _parameters.Add(parameter2);
        }


        #region ILocalizableMessage Members

        public string MessageID
        {
            get { return this._messageID; }
        }

        public string DefaultText
        {
            get { return this.FillPattern(_defaultTextPattern); }
        }

        /// <summary>
        /// Returns the live list, so a caller that adds to it changes what DefaultText renders.
        /// </summary>
        public IList<string> Parameters
        {
            get { return _parameters; }
        }

        /// <summary>
        /// Arguments map by position. For example, the pattern "{0} of {1}" with parameters 3 and
        /// 10 renders "3 of 10". A placeholder index at or beyond the list count makes
        /// string.Format throw FormatException.
        /// </summary>
        public string FillPattern(string pattern)
        {
            return string.Format(pattern, _parameters.ToArray());
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            return new LocalizableMessage(this);
        }

        #endregion
    }
}
