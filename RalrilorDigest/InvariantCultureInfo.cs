/*
 * A shared culture built on the invariant culture, named "Neutral" with code "ne", which
 * LanguagesUtilites maps back to this instance.
 */
namespace Ralrilor.Digest
{
    public class InvariantCultureInfo : AdvancedCultureInfo
    {
        private static InvariantCultureInfo _Instance = 
            new InvariantCultureInfo();
        /// <summary>
        /// The constructor is protected, so code outside derived types reaches this culture through
        /// Instance.
        /// </summary>
        protected InvariantCultureInfo() : base("") { }

        public override string NativeName
        {
            get { return "Neutral"; }
        }

        public static InvariantCultureInfo Instance
        {
            get { return _Instance; }
        }
    
        /// <summary>
        /// Возвращает код нейтрального языка
        /// </summary>
        public override string TwoLetterISOLanguageName
        {
            get { return "ne"; }
        }
    }
}
