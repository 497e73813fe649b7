using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Автоматически сгенерированный автореферат
    /// </summary>
    [Serializable]
    public class Digest
    {
        /// <summary>
        /// The list holds any text source in summary order, so sentences from different owners can
        /// mix.
        /// </summary>
        internal List<ITextSource> sentences = new List<ITextSource>();

        /// <summary>
        /// Фрагменты, входящие в автореферат, расположенные последовательно
        /// </summary>
        public List<ITextSource> Sentences
        {
            get { return sentences; }
        }

        public Digest(){}

        public Digest(List<ITextSource> sentences)
        {
            // The given list is kept, not copied.
            this.sentences = sentences;
        }
    }
}
