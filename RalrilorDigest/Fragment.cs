/*
 * Describes a span of an owner's text by start and length and extracts that span on demand, so the
 * fragment never stores the text itself.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Фрагмент текста, являющийся источником анотаций
    /// и одновременно - их элементом
    /// </summary>
    [Serializable]
    public class Fragment : ITextSource
    {
        internal ITextSource owner;

        public ITextSource Owner
        {
            get { return owner; }
        }

        internal int start;

        public int Start
        {
            get { return start; }
        }

        internal int length;

        public int Length
        {
            get { return length; }
        }

        public override string ToString()
        {
            // Start and Length must lie within the owner's current text, or Substring throws; a
            // fragment made with the parameterless constructor has no owner.
            return owner.Text.Substring(start, length);
        }

        public string Text
        {
            get { return ToString(); }
        }

        public Fragment()
        {
        }

        public Fragment(ITextSource owner, int start, int length)
        {
            this.owner = owner;
            this.start = start;
            this.length = length;
        }
    }
}
