using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Переносная версия класса, которая можеть хранить информацию о документе после уничтожения его в Рекапе.
    /// </summary>
    [Serializable]
    public class TextProcessingResult : BaseResponse
    {
        #region Internal constants

        //Элементы XML
        private const string NameElementDocument = "Document";
        private const string NameElementDocuments = "Documents";
        private const string NameElementRoot = "Recap";
        //Атрибуты XML
        private const string NameAttributeMinver = "MinVer";
        private const string NameAttributeMaxver = "MaxVer";
        //элементы для тегов запроса
        private const string NameElementProcessParams = "DQ";
        //элемент для списка файлов в симбиозе
        private const string NameElementFiles = "Files";
        private const string NameElementFile = "File";
        // Элементы ошибок
        private const string NameElementErrors = "Errors";
        private const string NameElementWarnings = "Warnings";
        private const string NameElementError = "Error";
        private const string NameElementWarning = "Warning";
        // Атрибуты элементов ошибок
        private const string NameAttributeCode = "Code";

        #endregion

        /// <summary>
        /// Обработанные документы
        /// </summary>
        public List<Document> Documents
        {
            get { return documents; }
        }
        private List<Document> documents = new List<Document>();

        /// <summary>
        /// Параметры запроса
        /// </summary>
        public TextProcessParams QueryParams
        {
            get { return queryParams; }
            set { queryParams = value; }
        }
        /// <summary>
        /// Starts non-null; loading from XML sets it to null when the DQ element is absent, and
        /// writing then skips the element.
        /// </summary>
        private TextProcessParams queryParams = new TextProcessParams();

        /// <summary>
        /// Список имён файлов из симбиоза
        /// </summary>
        public List<string> Files
        {
            get { return files; }
            set { files = value; }
        }
        private List<string> files = new List<string>();

        /// <summary>
        /// Инициализирует новый экземпляр класса с заданным списком имён файлов и параметрами запроса
        /// </summary>
        /// <param name="filenames">Список имён файлов</param>
        /// <param name="textParams">Параметры запроса</param>
        public TextProcessingResult(List<string> filenames, TextProcessParams textParams)
        {
            // Copies the names so later changes to the caller's list do not show up here; a null
            // list throws.
            this.files = new List<string>();
            this.files.AddRange(filenames);
            this.queryParams = textParams;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса с пустым списком имён файлов
        /// </summary>
        public TextProcessingResult()
        {
            this.files = new List<string>();
        }

        /// <summary>
        ///  Инициализирует новый экземпляр класса из XML строки
        /// </summary>
        /// <param name="xmlString">XML строка, содержащая данные</param>
        public TextProcessingResult(string xmlString)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xmlString);
            // Documents and parameters are read first, then the base reads errors and warnings
            // from the same root.
            LoadFromXml(doc.DocumentElement);
            LoadFromXmlElement(doc.DocumentElement);
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса из Stream
        /// </summary>
        /// <param name="xmlData">Stream, содержащий данные</param>
        public TextProcessingResult(Stream xmlData)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlData);
            LoadFromXml(doc.DocumentElement);
            LoadFromXmlElement(doc.DocumentElement);
        }

        /// <summary>
        /// Записывает все свойства объекта в виде XML элементов в заданный узел
        /// </summary>
        /// <param name="root">Узел, куда необходимо записать элементы</param>
        public override void FillXmlElement(XmlElement root)
        {
            // With no query parameters nothing extra is requested for the documents.
            Requisitions requisition = Requisitions.None;

            if (queryParams != null)
                requisition = queryParams.Requisitions;

            FillXmlElement(root, requisition);
        }

        /// <summary>
        /// Writes the result into the node, its documents with the given requisitions only.
        /// </summary>
        private void FillXmlElement(XmlElement root, Requisitions requisition)
        {
            // Записываем основные параметры и информацию о документах
            FillAdditionalInfo(root);

            XmlElement documents = XmlHelper.AppendChild(root, NameElementDocuments);

            foreach (Document doc in Documents)
            {
                XmlElement docElement = XmlHelper.AppendChild(documents, NameElementDocument);
                Requisitions docRequisitions = requisition;
                // Documents warned with code 4 (source too large) drop the Source and PersonInfo
                // parts, but only when Source was asked for.
                if (!NeedToSaveSourceStructure(doc) && (docRequisitions & Requisitions.Source) != 0)
                {
                    docRequisitions &= ~(Requisitions.Source | Requisitions.PersonInfo);
                }
                doc.FillXmlElement(docElement, docRequisitions);
            }
        }

        /// <summary>
        /// Code 4 is the "source size is too large" warning in LocalizedMessages.Warnings.
        /// </summary>
        private static bool NeedToSaveSourceStructure(Document document)
        {
            foreach (var warning in document.Warnings)
                if (warning.Code == 4)
                    return false;
            return true;
        }

        /// <summary>
        /// Записывает основные параметры в элемент XML
        /// </summary>
        private void FillAdditionalInfo(XmlElement root)
        {
            // Throws IOException unless the root is named Recap.
            XmlHelper.CheckElementName(root, NameElementRoot);

            // Both version bounds are 1; loading accepts only MinVer equal to 1.
            XmlHelper.AppendAttribute(root, NameAttributeMinver, "1");
            XmlHelper.AppendAttribute(root, NameAttributeMaxver, "1");

            // Записываем ошибки и предупреждения
            base.FillXmlElement(root);

            // Заполняем параметры запроса
            if (queryParams != null)
            {
                XmlElement queryElement = XmlHelper.AppendChild(root, NameElementProcessParams);
                queryParams.FillXmlElement(queryElement);
            }

            FillFilesElement(root);
        }

        private void LoadFromXml(XmlElement root)
        {
            // Only the Recap root is accepted; other inputs throw IOException before anything is
            // changed.
            if (root.Name != NameElementRoot)
                throw new IOException("Root element must have name \"Recap\"");

            // Проверяем версию
            XmlAttribute attr;
            int ver;

            attr = root.Attributes[NameAttributeMinver];
            if (attr == null)
                throw new IOException("Root element have not attribute \"MinVer\"");
            if (!Int32.TryParse(attr.Value, out ver))
                throw new IOException("Attribute \"MinVer\" is not integer");
            // Any other version is refused rather than read in part.
            if (ver != 1)
                throw new IOException("Unsupported version of digest format");

            // Получаем параметры процессинга
            XmlElement elem;
            elem = root[NameElementProcessParams];
            if (elem != null)
                queryParams = new TextProcessParams(elem);
            else
                queryParams = null;

            // Получаем список текстов
            documents = new List<Document>();
            elem = root[NameElementDocuments];
            if (elem != null)
            {
                // Descendant search, so nested Document elements would also be loaded.
                foreach (XmlElement de in elem.GetElementsByTagName(NameElementDocument))
                {
                    Document doc = new Document(de);
                    documents.Add(doc);
                }
            }

            LoadFiles(root);

        }

        /// <summary>
        /// Записывает имена файлов, полученные из симбиоза в элемент XML
        /// </summary>
        /// <param name="root">root</param>
        private void FillFilesElement(XmlElement root)
        {
            XmlElement files = XmlHelper.AppendChild(root, NameElementFiles);
            foreach (string file in this.files)
            {
                XmlElement el = XmlHelper.AppendChild(files, NameElementFile);
                el.InnerText = file;
            }
        }

        /// <summary>
        /// Загружает список имён файлов из элемента XML
        /// </summary>
        /// <param name="root">root</param>
        private void LoadFiles(XmlElement root)
        {
            // Replaces the list read before, so a missing Files element gives an empty list, not
            // null.
            files = new List<string>();
            XmlElement filesElement = root[NameElementFiles];

            if (filesElement != null)
            {
                foreach (XmlElement fileEl in filesElement.GetElementsByTagName(NameElementFile))
                    this.files.Add(fileEl.InnerText);
            }
        }

        /// <summary>
        /// Возвращает текстовое представление данных
        /// </summary>
        public string ToXMLString()
        {
            return ToXMLDocument().OuterXml;
        }

        /// <summary>
        /// Возвращает текстовое представление данных в виде XmlDocument
        /// </summary>
        public XmlDocument ToXMLDocument()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<" + NameElementRoot + " />");
            this.FillXmlElement(doc.DocumentElement);
            return doc;
        }

        /// <summary>
        /// Возвращает двоичное представление объекта в виде XML.
        /// </summary>
        /// <param name="requisitions">Реквизиты</param>
        /// <returns></returns>
        public byte[] ToArray(Requisitions requisitions)
        {
            using (MemoryStream s = new MemoryStream())
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<" + NameElementRoot + " />");
                this.FillXmlElement(doc.DocumentElement, requisitions);
                doc.Save(s);
                return s.ToArray();
            }
        }
    }
}
