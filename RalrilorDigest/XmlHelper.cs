using System;
using System.Xml;
using System.IO;

namespace Ralrilor.Digest
{
    public class XmlHelper
    {
        private const string ValueAttribyteYes = "YES";
        private const string ValueAttribyteNo = "NO";
        
        #region методы работы с XML элементами и атрибутами

        /// <summary>
        /// Добавляет атрибут с именем и значением
        /// </summary>
        /// <param name="element">Элемент, которому добавляем атрибут</param>
        /// <param name="name">Имя атрибута</param>
        /// <param name="value">Значение атрибута</param>
        public static void AppendAttribute(XmlElement element, string name, string value)
        {
            // Appending an attribute that already exists replaces its value, so repeated calls
            // with the same name keep one attribute.
            XmlAttribute attr = element.OwnerDocument.CreateAttribute(name);
            attr.InnerText = value;
            element.Attributes.Append(attr);
        }

        /// <summary>
        /// Добавляет дочерний XML элемент с именем
        /// </summary>
        /// <param name="element">Элемент, в который добавляем новый</param>
        /// <param name="childName">Имя нового элемента</param>   
        public static XmlElement AppendChild(XmlElement element, string childName)
        {
            // The child is created through the owner document, so the element must belong to a
            // document.
            XmlElement child = element.OwnerDocument.CreateElement(childName);
            element.AppendChild(child);
            return child;
        }

        /// <summary>
        /// Добавляет дочерний XML элемент с именем и текстом
        /// </summary>
        /// <param name="element">Элемент, в который добавляем новый</param>
        /// <param name="childName">Имя нового элемента</param>
        /// <param name="innerText">Текст нового элемента</param>
        /// <returns>Созданный XmlElement</returns>
        public static XmlElement AppendChild(XmlElement element, string childName, string innerText)
        {
            XmlElement child = element.OwnerDocument.CreateElement(childName);
            element.AppendChild(child);
            child.InnerText = innerText;
            return child;
        }

        /// <summary>
        /// Проверка имени элемента
        /// </summary>
        /// <param name="element">
        /// XmlElement - элемент, у которого нужно проверить имя
        /// </param>
        /// <param name="expectedName">Строковое значение ожидаемого имени</param>
        /// <exception cref="IOException">Имя элемента не соответствует ожидаемому</exception>
        public static void CheckElementName(XmlElement element, string expectedName)
        {
            if (element.Name != expectedName)
                throw new IOException("It expected element <" + expectedName + ">, but <" + element.Name + "> found.");
        }

        #endregion

        /// <summary>
        /// Экранирует строку для записи в XML
        /// </summary>
        /// <param name="unquoted">Исходная строка</param>
        /// <returns></returns>
        public static string QuoteXmlString(string unquoted)
        {
            // "&" must go first, otherwise the ampersands of the later entities would be escaped
            // again, "<" becoming "&amp;lt;".
            string quoted = unquoted.Replace("&", "&amp;");
            quoted = quoted.Replace("<", "&lt;").Replace(">", "&gt;");
            quoted = quoted.Replace("'", "&apos;").Replace("\"", "&quot;");

            return quoted;
        }

        public static int GetIntAttribute(XmlElement element, string attributeName, int defValue)
        {
            int value = defValue;
            XmlAttribute attr = element.Attributes[attributeName];
            if (attr != null)
            {
                if (!Int32.TryParse(attr.Value, out value))
                    value = defValue;
            }
            return value;
        }

        public static string GetStringAttribute(XmlElement element, string attributeName, string defValue)
        {
            string value = defValue;
            XmlAttribute attr = element.Attributes[attributeName];
            if (attr != null)
            {
                // An attribute that is present but empty gives "", not defValue.
                value = attr.Value;
            }
            return value;
        }

        public static bool GetBoolAttribute(XmlElement element, string attributeName, bool defValue)
        {
            bool value = defValue;
            XmlAttribute attr = element.Attributes[attributeName];
            if (attr != null)
            {
                // Accepts yes/no and true/false in any case; any other value keeps defValue.
                string yesNo = attr.Value.ToLowerInvariant();
                if (yesNo == "yes" || yesNo == "true")
                    value = true;
                else if (yesNo == "no" || yesNo == "false")
                    value = false;
            }
            return value;
        }

        public static string BoolToYesNo(bool value)
        {
            if (value)
                return ValueAttribyteYes;
            else
                return ValueAttribyteNo;
        }

        public static bool YesNoToBool(string yesNo)
        {
            return YesNoToBool(yesNo, false);
        }

        public static bool YesNoToBool(string yesNo, bool defValue)
        {
            bool value = defValue;
            // A null input keeps defValue instead of throwing.
            string lowered = yesNo != null ? yesNo.ToLowerInvariant() : null;
            if (lowered == "yes" || lowered == "true")
                value = true;
            else if (lowered == "no" || lowered == "false")
                value = false;
            return value;
        }
    }
}
