using System.Runtime.Serialization.Formatters.Binary;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Слово
    /// В настоящий момент класс фактически дублирует класс Fragment, но сделан для возможности расширения
    /// функциональности в будущем
    /// </summary>
    public class Word : Fragment
    {
        /// <summary>
        /// The owner is left unset, so Text throws until the fields are filled.
        /// </summary>
        public Word()
        { 
        }

        public Word(ITextSource owner, int start, int length)
            :base(owner, start, length)
        { 
        }
    }
}
