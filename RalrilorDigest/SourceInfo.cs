/*
 * Describes the source file of a processed document (its name, type, converter, OCR flag, and
 * page, symbol and size counts) and moves it to and from a SourceInfo element that holds every
 * value in attributes. It can be read from an XmlElement, XmlDocument, string or XmlReader. It can
 * be written through an XmlWriter or into an XmlElement, XmlDocument or string. Counts use -1 for
 * unknown, and missing string values are written as "Unknown".
 */
using System;
using System.Xml;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Описывает исходный документ digestDocument.
    /// </summary>
    public class SourceInfo
    {
        public string FileName;

        public string TypeID;

        public string Converter;

        public bool OCR;

        /// <summary>
        /// -1 means the count is unknown, and both loaders keep that value when the attribute is
        /// absent.
        /// </summary>
        public int Pages = -1;

        public int Symbols = -1;

        public int Size = -1;

        #region Internal name constants

        public const string NameElementRoot = "SourceInfo";

        private const string NameAttributeFilename = "FileName";
        private const string NameAttributeTypeID = "Type";
        private const string NameAttributeConverterID = "Converter";
        private const string NameAttributeOCR = "OCR";
        private const string NameAttributePages = "Pages";
        private const string NameAttributeSymbols = "Symbols";
        private const string NameAttributeSize = "Size";

        /// <summary>
        /// These values are written for the OCR flag; readers also accept "true" and "false" in any
        /// case.
        /// </summary>
        private const string AttributeValueYes = "YES";
        private const string AttributeValueNo = "NO";
        #endregion

        public SourceInfo()
        {
        }

        public SourceInfo(XmlElement root)
        {
            // Throws IOException unless the root element is named SourceInfo.
            LoadFromXmlDocument(root);
        }

        public SourceInfo(XmlDocument doc)
            : this(doc.DocumentElement) { }

        public SourceInfo(string xmlString)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver set, external resources referenced by the XML are not fetched.
            doc.XmlResolver = null;
            doc.LoadXml(xmlString);
            LoadFromXmlDocument(doc.DocumentElement);
        }

        public SourceInfo(XmlReader reader)
        {
            // Reads only when positioned on a SourceInfo start element; in any other state every
            // field keeps its default and nothing is thrown.
            if (reader != null && reader.NodeType == XmlNodeType.Element && reader.Name == SourceInfo.NameElementRoot)
            {   // в случае если есть только атрибуты
                FileName = reader[NameAttributeFilename];
                TypeID = reader[NameAttributeTypeID];
                Converter = reader[NameAttributeConverterID];
                OCR = XmlHelper.YesNoToBool(reader[NameAttributeOCR]);
                 // Unlike the XmlElement path, a non-numeric value here makes Int32.Parse throw
                 // instead of falling back to -1.
                 Pages = String.IsNullOrEmpty(reader[NameAttributePages]) ? Pages : Int32.Parse(reader[NameAttributePages]);
                 Symbols = String.IsNullOrEmpty(reader[NameAttributeSymbols]) ? Symbols : Int32.Parse(reader[NameAttributeSymbols]);
                 Size = String.IsNullOrEmpty(reader[NameAttributeSize]) ? Size : Int32.Parse(reader[NameAttributeSize]);
            }
        }

        private void LoadFromXmlDocument(XmlElement root)
        {
            XmlHelper.CheckElementName(root, NameElementRoot);

            // Missing attributes leave the strings null, OCR false and the counts -1; an
            // unparsable count or OCR value also falls back to its default.
            FileName = XmlHelper.GetStringAttribute(root, NameAttributeFilename, null);
            TypeID = XmlHelper.GetStringAttribute(root, NameAttributeTypeID, null);
            Converter = XmlHelper.GetStringAttribute(root, NameAttributeConverterID, null);
            OCR = XmlHelper.GetBoolAttribute(root, NameAttributeOCR, false);
            Pages = XmlHelper.GetIntAttribute(root, NameAttributePages, -1);
            Symbols = XmlHelper.GetIntAttribute(root, NameAttributeSymbols, -1);
            Size = XmlHelper.GetIntAttribute(root, NameAttributeSize, -1);
        }

        public void WriteSourceInfo2XML(XmlWriter writer)
        {
            writer.WriteStartElement(NameElementRoot);
            // Null or empty strings are written as "Unknown" without changing the fields, and
            // counts are written as they are, so -1 stays -1.
            writer.WriteAttributeString(NameAttributeFilename, String.IsNullOrEmpty(FileName) ? "Unknown" : FileName);
            writer.WriteAttributeString(NameAttributeTypeID, String.IsNullOrEmpty(TypeID) ? "Unknown" : TypeID);
            writer.WriteAttributeString(NameAttributeConverterID, String.IsNullOrEmpty(Converter) ? "Unknown" : Converter);
            writer.WriteAttributeString(NameAttributeOCR, OCR ? AttributeValueYes : AttributeValueNo);
            writer.WriteAttributeString(NameAttributePages, Pages.ToString());
            writer.WriteAttributeString(NameAttributeSymbols, Symbols.ToString());
            writer.WriteAttributeString(NameAttributeSize, Size.ToString());
            writer.WriteEndElement();
        }

        public void FillXmlElement(XmlElement root)
        {
            // Replaces null strings with "Unknown" on this object itself, so the fields are no
            // longer null after this call; an empty string is kept and written empty.
            SetValuesIfNotExist();

            if (FileName != null)
                XmlHelper.AppendAttribute(root, NameAttributeFilename, FileName);
            if (TypeID != null)
                XmlHelper.AppendAttribute(root, NameAttributeTypeID, TypeID);
            if (Converter != null)
                XmlHelper.AppendAttribute(root, NameAttributeConverterID, Converter);

            if (OCR)
                XmlHelper.AppendAttribute(root, NameAttributeOCR, AttributeValueYes);
            else
                XmlHelper.AppendAttribute(root, NameAttributeOCR, AttributeValueNo);

            XmlHelper.AppendAttribute(root, NameAttributePages, "" + Pages);
            XmlHelper.AppendAttribute(root, NameAttributeSymbols, "" + Symbols);
            XmlHelper.AppendAttribute(root, NameAttributeSize, "" + Size);
        }

        private void SetValuesIfNotExist()
        {
            if (FileName == null) FileName = "Unknown";
            if (TypeID == null) TypeID = "Unknown";
            if (Converter == null) Converter = "Unknown";
        }

        public XmlDocument ToXmlDocument()
        {
            XmlDocument doc = new XmlDocument();
            // Builds an empty SourceInfo root for FillXmlElement, which needs the element's owner
            // document to create attributes.
            doc.LoadXml("<" + NameElementRoot + " />");
            FillXmlElement(doc.DocumentElement);
            return doc;
        }

        public string ToXmlString()
        {
            // The document's InnerXml is the root element's markup, with no XML declaration.
            return ToXmlDocument().InnerXml;
        }

        /// <summary>
        /// Возвращает кол-во символов в тексте за исключением символов перевода строки и возврата каретки
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static int GetCountSymbols(string text)
        {
            int result = 0;

            // For example, "ab\r\nc" counts as 3, and a null text throws.
            for (int i = 0; i < text.Length; i++)
                if (text[i] != '\r' && text[i] != '\n')
                    ++result;

            return result;
        }
    }
}
