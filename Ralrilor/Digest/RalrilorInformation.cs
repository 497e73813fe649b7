/*
 * Gathers version details for Ralrilor: the global assembly cache entries whose names contain
 * "digest", and, for each installed product, the plugins, libraries and other files found under
 * its install location. The constructor fills both in that order. The getters return the live
 * lists, not copies.
 */
using Iveonik.GAC;
using System;
using System.Collections.Generic;

namespace Ralrilor.Digest
{
    public class RalrilorInformation
    {
        private List<LibraryInfo> _gac = new List<LibraryInfo>();
        public List<LibraryInfo> GAC
        {
            get { return this._gac; }
        }

        private Dictionary<string, RalrilorProductInformation> _products = new Dictionary<string, RalrilorProductInformation>();
        public Dictionary<string, RalrilorProductInformation> Products
        {
            get { return _products; }
        }

        // constructor
        public RalrilorInformation(List<Software> products)
        {
            GetRalrilorAssemblies();
            GetRalrilorProducts(products);
        }

        #region private helpers

        // helper functions
        private void GetRalrilorProducts(List<Software> products)
        {
            // Clearing first means a rerun leaves no stale entries. Dictionary.Add throws
            // ArgumentException if two products share a name.
            this._products.Clear();

            foreach (Software s in products)
            {                
                this._products.Add(s.Name, new RalrilorProductInformation(SystemInformationCollector.Instance.GetFilesInfo(s.InstallLocation)));
            }
        }

        private void GetRalrilorAssemblies()
        {
            this._gac.Clear();

            // Every cache entry is enumerated and filtered here, so the cost grows with the size
            // of the cache.
            var asc = new GlobalAssemblyCache();
            
            foreach (var asm in asc)
            {
                // Keeps entries whose full name contains "digest" in any case, such as
                // Ralrilor.Digest.Core.
                if (asm != null && asm.FullName.IndexOf("digest", 0, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    this._gac.Add(new LibraryInfo(asm.Name, asm.Version.ToString()));
                }
            }
        }

        #endregion
    }
}
