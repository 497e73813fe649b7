/*
 * Holds partner branding data, namely a title, a serial-lookup URL, a site and a buy URL, read
 * once from partner.info next to the executable. Instance reads the file as UTF-16 and
 * deserializes it as XML. If reading or parsing fails, the field defaults stay in place.
 * SerializerCache keeps one XmlSerializer per type name under a lock.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections;
using System.IO;
using Ralrilor.Common;

namespace Iveonik.Licensing
{
    [Serializable]
    [XmlRoot("Partner")]
    public class PartnersInfo
    {
        static readonly string FileName = Path.Combine(IOSync.ExeDirectory, "partner.info");

        string _title = "RalriLor";
        [XmlElement("Title")]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        string _serialUrl = @"http://www.vendor.example/partner/partner_suchen/";
        [XmlElement("SerialUrl")]
        public string SerialUrl
        {
            get { return _serialUrl; }
            set { _serialUrl = value; }
        }

        string _site = "www.vendor.example";
        [XmlElement("Site")]
        public string Site
        {
            get { return _site; }
            set { _site = value; }
        }

        string _buyFullVersionUrl = "www.vendor.example";
        [XmlElement("BuyFullVersionUrl")]
        public string BuyFullVersionUrl
        {
            get { return _buyFullVersionUrl; }
            set { _buyFullVersionUrl = value; }
        }


        static PartnersInfo _instance;
        /// <summary>
        /// Lazy singleton without locking: the first caller loads it, and a missing or malformed
        /// file gives a default-filled instance that is cached too.
        /// </summary>
        public static PartnersInfo Instance
        {
            get
            {
                if (_instance == null)
                {
                    try
                    {
                        _instance = XmlUtility.XmlStr2Obj<PartnersInfo>(LoadSavedStore());
                    }
                    catch
                    {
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


        static string LoadSavedStore()
        {
            using (FileStream file = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // Encoding.Unicode reads the file as UTF-16 little-endian.
                using (StreamReader sr = new StreamReader(file, System.Text.Encoding.Unicode))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        
    }


    /// <summary>
    /// XmlSerializer instances are built once per type full name and reused afterwards.
    /// </summary>
    internal class SerializerCache
    {
        static Hashtable hash = new Hashtable();
        public static System.Xml.Serialization.XmlSerializer GetSerializer(Type type)
        {
            System.Xml.Serialization.XmlSerializer returnValue = null;
            // The lock covers both the lookup and the insert, so concurrent callers for one type
            // share a single serializer.
            lock (hash)
            {
                returnValue = hash[type.FullName] as System.Xml.Serialization.XmlSerializer;
                if (returnValue == null)
                {
                    returnValue = new System.Xml.Serialization.XmlSerializer(type);
                    hash[type.FullName] = returnValue;
                }

            }
            return returnValue;
        }

    }
}
