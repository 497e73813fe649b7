using Microsoft.Win32;

namespace Ralrilor.Common
{
    /// <summary>
    /// Gives the installed products, read from the vendor's registry key that the installer writes
    /// (HKEY_LOCAL_MACHINE\SOFTWARE\Sybevik Inc\&lt;product id&gt;).
    /// </summary>
    public class ProductsManager
    {
        private const string _vendorKeyPath = "SOFTWARE\\Sybevik Inc";

        private static readonly ProductsManager _instance = new ProductsManager();

        /// <summary>
        /// The single products manager.
        /// </summary>
        public static ProductsManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Reads the product with the given id from the vendor's registry key.
        /// </summary>
        /// <param name="id">Product id, e.g. ProductsID.DigestDesktop.</param>
        /// <returns>The product, or null when it is not installed.</returns>
        public Product WhoAmI(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            using (RegistryKey vendorKey = Registry.LocalMachine.OpenSubKey(_vendorKeyPath, false))
            {
                if (vendorKey == null)
                {
                    return null;
                }
                using (RegistryKey productKey = vendorKey.OpenSubKey(id, false))
                {
                    if (productKey == null)
                    {
                        return null;
                    }
                }
                return new Product(id, vendorKey);
            }
        }
    }
}
