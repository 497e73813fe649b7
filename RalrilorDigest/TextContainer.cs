/*
 * Plain mutable text holder that can own fragments; it starts empty, and ToString returns the text
 * itself.
 */
namespace Ralrilor.Digest
{
    public class TextContainer : ITextSource
    {
        string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public TextContainer() : this("") { }
        public TextContainer(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
