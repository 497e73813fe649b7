using System.IO;
using System.Xml.Serialization;

namespace Ralrilor.Common
{
    /// <summary>
    /// Converts objects to and from XML text with the XmlSerializer.
    /// </summary>
    public static class XmlUtility
    {
        /// <summary>
        /// Reads an object of type T from XML text.
        /// </summary>
        /// <typeparam name="T">Type of the object.</typeparam>
        /// <param name="xml">XML text written by Obj2XmlStr.</param>
        /// <returns>The object read.</returns>
        public static T XmlStr2Obj<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Writes an object as XML text.
        /// </summary>
        /// <param name="obj">Object to write.</param>
        /// <returns>XML text of the object.</returns>
        public static string Obj2XmlStr(object obj)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }
    }
}
