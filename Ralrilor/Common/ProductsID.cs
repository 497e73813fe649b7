/*
 * Holds fixed product identifier strings and exposes them as a list that is built once, when first
 * read. The ProductsIDList getter fills the list under a lock through FillIdList and then returns
 * the same List instance to every caller, so a change made through one reference is seen by all of
 * them. The nested activation enum is separate from the list and is not used in building it.
 */
using System.Collections.Generic;

namespace Ralrilor.Common
{
    public static class ProductsID
    {
        public static readonly string SybevikGetRecap
            = "Sybevik GetRecap";

        public static readonly string SybevikGetRecapPro
            = "Sybevik GetRecap PRO";

        public static readonly string SybevikGetRecapDoc
            = "Sybevik GetRecap DOC";
        

        public static readonly string DigestDesktop
            = "DIGEST.desktop";

        public static readonly string DigestDesktopLight
            = "DIGEST.desktop_light";

        public static readonly string FamilyUpdater
            = "FamilyUpdater";

        public static readonly string CaltetecDesktop
            = "CaltetecDesktop";

        public static readonly string CaltetecBrowser
            = "CaltetecBrowser";

        public static readonly string CaltetecAgent
            = "CaltetecAgent";

        public enum ProductsActivationID { Digest_Desktop_10, Digest_Desktop_lt, hd_office, Sybevik_GetRecap, Sybevik_GetRecapPro, Sybevik_GetRecapDoc }

        /// <summary>
        /// Stays null until ProductsIDList is first read.
        /// </summary>
        private static List<string> _productsIDList = null;

        private static readonly object _productsIDListLock = new object();

        public static List<string> ProductsIDList
        {
            get
            {
                // Locked, so a second thread on first access waits for the filled list.
                lock (_productsIDListLock)
                {
                    if (_productsIDList != null)
                        return _productsIDList;
                    FillIdList();
                    return _productsIDList;
                }
            }
        }

        /// <summary>
        /// Runs only inside the getter's lock, after the null check; the order of the Add calls
        /// sets the list order, with the Sybevik names last.
        /// </summary>
        private static void FillIdList()
        {
            _productsIDList = new List<string>();
            _productsIDList.Add(DigestDesktop);
            _productsIDList.Add(DigestDesktopLight);
            _productsIDList.Add(FamilyUpdater);
            _productsIDList.Add(CaltetecDesktop);
            _productsIDList.Add(CaltetecBrowser);
            _productsIDList.Add(CaltetecAgent);

            _productsIDList.Add(SybevikGetRecap);
            _productsIDList.Add(SybevikGetRecapPro);
            _productsIDList.Add(SybevikGetRecapDoc);
        }
    }
}
