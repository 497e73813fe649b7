/*
 * A fragment that spans a whole paragraph and also carries its sentences; the paragraph's own text
 * still comes from its span of the owner.
 */
using System;
using System.Collections.Generic;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Фрагмент текста, представляющий законченный абзац
    /// </summary>
    [Serializable]
    public class Paragraph : Fragment
    {
        private List<Sentence> sentences = new List<Sentence>();

        public List<Sentence> Sentences
        {
            get { return sentences; }
        }

        public Paragraph()
        {
        }

        public Paragraph(ITextSource owner, int start, int length)
            :base(owner, start, length)
        {
        }

        public Paragraph(ITextSource owner, int start, int length, List<Sentence> sentences)
            : base(owner, start, length)
        {
            // The caller's list is stored by reference, not copied, and replaces the initial empty
            // list.
            this.sentences = sentences;
        }
    }
}
