using System;
using System.IO;
using System.Xml.Serialization;

namespace Ralrilor
{
    /// <summary>
    /// Base class of the settings classes that keep themselves in an XML file.
    /// Each derived class names its own file through its own FileName member.
    /// </summary>
    public class BaseSerializator
    {
        /// <summary>
        /// Writes this object to the given file as XML (its runtime type is serialized).
        /// </summary>
        /// <param name="path">Full path of the file to write.</param>
        public void SaveToFile(string path)
        {
            XmlSerializer serializer = new XmlSerializer(GetType());
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                serializer.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Reads an object of the given type from an XML file written by SaveToFile.
        /// </summary>
        /// <param name="path">Full path of the file to read.</param>
        /// <param name="type">Type of the object kept in the file.</param>
        /// <returns>The object read from the file.</returns>
        public static object LoadFromFile(string path, Type type)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return serializer.Deserialize(stream);
            }
        }
    }
}
