/*
 * Reads one installed product's settings from a registry subkey and exposes them as read-only
 * properties. It also tracks activation and links to parent and plugin products. The constructor
 * opens the named subkey, and FillProductProperties copies each value as a string, turning any
 * missing value into an empty string and swallowing errors so that a partial key still yields an
 * object. A non-empty ParentID marks the product as a plugin. Parent and plugins are resolved by
 * id through ProductsManager.Instance.WhoAmI when they are read. A single process-wide
 * ActiveProduct can be assigned once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Ralrilor.Common;

namespace Ralrilor.Common
{
    public class Product
    {
        #region Delegate

        public event EventHandler ProductActivated = null;

        #endregion

        #region Property
        /// <summary>
        /// Setting the same value does nothing. The event fires only on a change from false to
        /// true, and it passes a null sender.
        /// </summary>
        public bool Activated
        {
            get { return _activated; }
            set 
            {
                if (_activated != value)
                {
                    _activated = value;
                    if (_activated && (ProductActivated != null))
                    {
                        ProductActivated(null, EventArgs.Empty);
                    }
                }
            }
        }
 
        /// <summary>
        /// Write-once. After a non-null assignment, any later assignment, including the same object
        /// or null, throws. Assigning null first leaves the slot open.
        /// </summary>
        public static Product ActiveProduct
        {
            get { return _ActiveProduct; }
            set
            {
                if (_ActiveProduct == null)
                {
                    _ActiveProduct = value;
                }
                else
                {
                    throw new Exception("It is impossible to redefine active product");
                }
            }
        }

        //in general we activate products not only it self(as in case of neuron) but its parents too
        public Product ProductForActivation
        {
            // A plugin returns its parent, so activation goes to the parent product. Any other
            // product returns itself.
            get
            {
                if (IsPlugin)
                {
                    return Parent;
                }

                return this;
            }
        }

        #endregion

        #region Registry properties' names

        /// <summary>
        /// Registry properties names
        /// </summary>
        public enum ProductRegistryValues
        {
            /// <summary>
            /// Member names are used as registry value names through ToString in GetRegValue, so
            /// renaming a member changes which value is read.
            /// </summary>
            ActCode,
            ActLink,
            Directory,
            MainExeFilePath,
            Pcode,
            PipeVersion,
            Version,
            ParentID,
            UpdateUrl,
            BuyUrl
        }

        #endregion
        #region Fields

        private bool _plugin;

        /// <summary>
        /// The constructor only opens a child key from this one, and nothing in the class disposes
        /// it.
        /// </summary>
        private readonly RegistryKey _baseProductsRegKey;

        private string _productName;

        private string _version;

        private string _autoActUrl;

        private string _manualActUrl;

        private string _activationId;

        private string _updateUrl;

        private string _buyUrl;

        private string _exePath;

        private string _installDir;

        /// <summary>
        /// Ids found under the Components subkey, filled once during construction. Plugins turns
        /// them into products each time it is read.
        /// </summary>
        private List<string> _pluginsID = new List<string>();

        private Product _parent;

        private bool _activated = false;

        private string _parentId;

        private List<Product> _plugins = new List<Product>();

        private string _regPath;

        private static Product _ActiveProduct = null;
        #endregion

        #region Constructors and destructors

        /// <summary>
        /// If the named subkey does not exist, OpenSubKey returns null and FillProductProperties
        /// throws inside its own catch. Every string property then stays null and IsPlugin stays
        /// false.
        /// </summary>
        public Product(string name, RegistryKey regKey)
        {
            _baseProductsRegKey = regKey;
            _productName = name;

            using (RegistryKey rk = _baseProductsRegKey.OpenSubKey(_productName, false))
            {
                FillProductProperties(rk);
            }
        }

        #endregion

        #region Properties
        
        public bool IsPlugin
        {
            get { return _plugin; }
        }

        public string ProductName
        {
            get { return _productName; }
        }

        public string Version
        {
            get { return _version; }
        }

        public string AutoActUrl
        {
            get { return _autoActUrl; }
        }

        public string ManualActUrl
        {
            get { return _manualActUrl; }
        }

        public string ActivationId
        {
            get { return _activationId; }
        }

        public string UpdateUrl
        {
            get { return _updateUrl; }
        }

        public string BuyUrl
        {
            get { return _buyUrl; }
        }

        public string ExePath
        {
            get { return _exePath; }
        }

        public string InstallDir
        {
            get { return _installDir; }
        }

        public string ExeDirectory
        {
            get 
            {
                if (!String.IsNullOrEmpty(ExePath))
                {
                    return Path.GetDirectoryName(ExePath);
                }

                return String.Empty;
            }
        }

        public string RegistryPath
        {
            get { return _regPath; }
        }

        public Product Parent
        {
            get
            {
                // A found parent is cached. A null result is not cached, so each read repeats the
                // lookup.
                if (null == _parent)
                {
                    _parent = ProductsManager.Instance.WhoAmI(_parentId);
                    return _parent;
                }
                return _parent;
            }
        }

        public List<Product> Plugins
        {
            get
            {
                // Rebuilt into the same list instance on every read, so a list a caller kept from
                // an earlier read changes along with it.
                _plugins.Clear();

                _plugins.AddRange(GetPlugins());

                return _plugins;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Any failure, including a missing value for which GetValue returns null, becomes an empty
        /// string. Callers therefore cannot tell a missing value from an empty one.
        /// </summary>
        private string GetRegValue(RegistryKey regKey, object info)
        {
            try
            {
                return regKey.GetValue(info.ToString()).ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        private void FillProductProperties(RegistryKey regKey)
        {
            try
            {
                try
                {
                    // Pcode is parsed as an integer and cast to ProductsActivationID, so the
                    // stored id is the enum member's name. A missing or non-numeric value makes
                    // the conversion throw and leaves _activationId null. An integer with no
                    // matching member is stored as its digits.
                    _activationId = ((ProductsID.ProductsActivationID)Convert.ToInt32(GetRegValue(regKey, ProductRegistryValues.Pcode))).ToString();
                }
                catch { }

                // Drops the hive prefix from the full key name. For example,
                // HKEY_LOCAL_MACHINE\Software\X becomes Software\X.
                _regPath = regKey.Name.Substring(regKey.Name.IndexOf("\\") + 1);
                _exePath = GetRegValue(regKey, ProductRegistryValues.MainExeFilePath);
                _installDir = GetRegValue(regKey, ProductRegistryValues.Directory);
                _manualActUrl = GetRegValue(regKey, ProductRegistryValues.ActCode);
                _autoActUrl = GetRegValue(regKey, ProductRegistryValues.ActLink);
                _version = GetRegValue(regKey, ProductRegistryValues.Version);
                _updateUrl = GetRegValue(regKey, ProductRegistryValues.UpdateUrl);
                _buyUrl = GetRegValue(regKey, ProductRegistryValues.BuyUrl);
                string parentId = GetRegValue(regKey, ProductRegistryValues.ParentID);

                if (!string.IsNullOrEmpty(parentId))
                {
                    _plugin = true;
                    _parentId = parentId;
                }
                RegistryKey RegKey = regKey.OpenSubKey("Components");
                if (RegKey != null)
                {
                    _pluginsID.AddRange(GetPluginsID(RegKey));
                    RegKey.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only ids in ProductsID.ProductsIDList are checked, so other value names under Components
        /// are ignored. An id counts only when its value is non-empty.
        /// </summary>
        private List<string> GetPluginsID(RegistryKey rk)
        {
            List<string> result = new List<string>();

            try
            {
                string tmp;

                foreach (string productsID in ProductsID.ProductsIDList)
                {
                    tmp = GetRegValue(rk, productsID);
                    if (!string.IsNullOrEmpty(tmp))
                    {
                        result.Add(productsID);
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// An exception from WhoAmI ends the loop and returns the plugins gathered so far. A null
        /// result is added as it is.
        /// </summary>
        private List<Product> GetPlugins()
        {
            List<Product> result = new List<Product>();

            try
            {
                foreach (string productID in _pluginsID)
                {
                    result.Add(ProductsManager.Instance.WhoAmI(productID));
                }
            }
            catch
            {
            }

            return result;
        }

        #endregion
    }
}
