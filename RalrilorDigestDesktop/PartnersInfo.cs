/*
 * Holds partner branding and link strings, with built-in defaults in the field initialisers. The
 * Instance property reads the file once through LoadSavedStore, turns the XML into an object with
 * XmlUtility and caches it in a static field. Any exception while reading or parsing caches a
 * default instance instead, so the file is never retried during the process.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Ralrilor.Common;

namespace Ralrilor.Digest
{
    [Serializable, XmlRoot("Partner"), Obsolete("What is now partners info")]
    public class PartnersInfo
	{
		/// <summary>
		/// Resolved once, when the type is initialised, against the executable's directory rather
		/// than the current working directory.
		/// </summary>
		private static readonly string FileName = Path.Combine(IOSync.ExeDirectory, @"partner.info");
		private static PartnersInfo _instance = null;

		private string _title = "Smarbee";
		private string _serialUrl = @"http://partners.example/partner/partner_suchen/";
		private string _site = "www.vendor.example";
		private string _buyFullVersionUrl = "www.vendor.example";

        [XmlElement("Title"), Obsolete("What is now partners info")]
		public string Title
		{
			get
			{
				return this._title;
			}
			set
			{
				_title = value;
			}
		}

        [Obsolete("What is now partners info"), XmlElement("SerialUrl")]
        public string SerialUrl
		{
			get
			{
				return this._serialUrl;
			}
			set
			{
                _serialUrl = value;
			}
		}

        [Obsolete("What is now partners info"), XmlElement("Site")]
        public string Site
        {
            get
            {
                return this._site;
            }
            set
            {
                _site = value;
            }
        }

        [Obsolete("What is now partners info"), XmlElement("BuyFullVersionUrl")]
        public string BuyFullVersionUrl
        {
            get
            {
                return this._buyFullVersionUrl;
            }
            set
            {
                _buyFullVersionUrl = value;
            }
        }

        [Obsolete("What is now partners info")]
		public static PartnersInfo Instance
		{
			get
			{
				if (_instance == null)
				{
					try
					{
						// A missing file, unreadable text or XML that fails to deserialize all
						// throw here.
						_instance = XmlUtility.XmlStr2Obj<PartnersInfo>(LoadSavedStore());
					}
					catch
					{
						// The default object is cached, so later calls return it without touching
						// the file again.
						_instance = new PartnersInfo();
					}
				}
				return _instance;
			}
		}

		private string ToXmlString()
		{
			return XmlUtility.Obj2XmlStr(this);
		}

		private static string LoadSavedStore()
		{
			// FileMode.Open throws if the file is absent, which Instance turns into defaults.
			// FileShare.Read still lets other readers open the file meanwhile.
			using (FileStream fstream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			using (StreamReader reader = new StreamReader(fstream, Encoding.Unicode))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
