using System;
using System.Collections.Generic;
using System.Xml;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Code is readonly, so a message keeps the code it was built with; the parameterless
    /// constructor leaves it at 0.
    /// </summary>
    public class LogMessage
    {
        /// <summary>
        /// Поясняющий текст
        /// </summary>
        public string Text;

        /// <summary>
        /// Код (идентификатор) сообщения
        /// </summary>
        public readonly int Code;

        public LogMessage()
        {
        }

        public LogMessage(int code, string text)
        {
            Code = code;
            Text = text;
        }

        public LogMessage(int code)
            : this(code, "")
        {
        }
    }
    /// <summary>
    /// Локализованные сообщения об ошибках и предупреждениях
    /// </summary>
    public static class LocalizedMessages
    {
        /// <summary>
        /// Сообщения об ошибках
        /// </summary>
        public static readonly Dictionary<int, string> Errors = new Dictionary<int, string>();
        /// <summary>
        /// Сообщения о предупреждениях
        /// </summary>
        public static readonly Dictionary<int, string> Warnings = new Dictionary<int, string>();

        /// <summary>
        /// Конструктор
        /// 
        /// В обязтельном порядке, родительское приложение может переналить локализацию установив класс LocalizedMessages.Errors
        /// </summary>
        static LocalizedMessages()
        {
            // Dictionary.Add throws on a duplicate key, so each code may appear only once here or
            // the type fails to initialise.
            Errors.Add(0, "Processing aborted by user.");
            Errors.Add(1, "Internal exception fired while processing text. Contact to developer or administrator.");
            Errors.Add(2, "Server error.");
            Errors.Add(3, "Any error in client application.");
            Errors.Add(4, "Error at attempt to terminate session.");
            Errors.Add(5, "Error at format conversion.");
            Errors.Add(6, "Error at attept to use OCR when this option is not enable.");
            Errors.Add(7, "Error when source size is lager then accessable limit.");

            // Warning code 4, too large a source, is checked by TextProcessingResult to decide
            // whether the source is written out.
            Warnings.Add(1, "It's detected old-style formatting of text. Text was reformatted.");
            Warnings.Add(2, "Linguistic Core can not confidently detect language of text or detected language is not supported. Used language-independent algorithm.");
            Warnings.Add(3, "Warning as result of errors in some documents.");
            Warnings.Add(4, "The source size is too large. Source can not be saved and displayed.");
            Warnings.Add(5, "Quantity of words which can be keywords is less then ordered quantity.");
            Warnings.Add(6, "Quantity of sentences in summary is less then ordered quantity. Text is too short.");
            Warnings.Add(7, "Warning as result of warnings in some documents.");
            Warnings.Add(8, "List of files for processing have not a supported formats.");
        }

        /// <summary>
        /// Создает ошибку с заданным кодом.При этом, если данный код ошибки есть в локализации, то текст ошибки берется оттуда,
        /// в противном случае используется defaultMessaege
        /// </summary>
        /// <param name="code">Код сообщения</param>
        /// <param name="defaultMessage">Текст сообщения по умолчанию</param>
        /// <returns></returns>
        public static LogMessage CreateErrorMessage(int code, string defaultMessage)
        {
            string text;
            // A localized text wins over defaultMessage whenever the code is present, even if the
            // caller passed its own text.
            if (!Errors.TryGetValue(code, out text))
                text = defaultMessage;
            return new LogMessage(code, text);
        }

        /// <summary>
        /// Создает ошибку с заданным кодом.При этом, если данный код ошибки есть в локализации, то текст ошибки берется оттуда,
        /// в противном случае используется пустая строка
        /// </summary>
        /// <param name="code">Код ошибки</param>
        /// <returns></returns>
        public static LogMessage CreateErrorMessage(int code)
        {
            return CreateErrorMessage(code, string.Empty);
        }

        /// <summary>
        /// Создает преждупреждение с заданным кодом.При этом, если данный код предупреждения есть в локализации, то текст предупреждения берется оттуда,
        /// в противном случае используется defaultMessaege
        /// </summary>
        /// <param name="code">Кож предупреждения</param>
        /// <param name="defaultMessage">Текст предупреждение по умолчанию</param>
        /// <returns></returns>
        public static LogMessage CreateWarningMessage(int code, string defaultMessage)
        {
            string text;
            if (!Warnings.TryGetValue(code, out text))
                text = defaultMessage;
            return new LogMessage(code, text);
        }

        /// <summary>
        /// Создает предупреждение с заданным кодом.При этом, если данный код ошибки есть в локализации, то текст предупреждения берется оттуда,
        /// в противном случае используется пустая строка
        /// </summary>
        /// <param name="code">Код предупреждения</param>
        /// <returns></returns>
        public static LogMessage CreateWarningMessage(int code)
        {
            return CreateWarningMessage(code, string.Empty);
        }
    }

    /// <summary>
    /// Базовый класс для ответа на запросы
    /// </summary>
    public class BaseResponse
    {
        #region Internal class constants
        //Элементы XML
        private const string NameElementErrorList = "Errors";
        private const string NameElementError = "Error";
        private const string NameElementWarningList = "Warnings";
        private const string NameElementWarning = "Warning";
        //Атрибуты XML
        private const string NameAttributeMessageCode = "Code";
        #endregion

        /// <summary>
        /// Предупреждения
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<LogMessage> Warnings
        {
            get { return warnings; }
            // Setting null makes HaveWarnings and AddRangeErrorsAndWarnings throw.
            set { warnings = value; }
        }
        private List<LogMessage> warnings = new List<LogMessage>();

        /// <summary>
        /// Ошибки
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<LogMessage> Errors
        {
            get { return errors; }
            set { errors = value; }
        }
        private List<LogMessage> errors = new List<LogMessage>();

        public BaseResponse()
        {
        }

        /// <summary>
        /// The resolver is cleared so that external entities in the input are not resolved.
        /// </summary>
        public BaseResponse(string xmlString)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xmlString);
            this.LoadFromXmlElement(doc.DocumentElement);
        }

        /// <summary>
        /// Заполняет свойства класса из элементов XML
        /// </summary>
        /// <param name="root">Узел, содержащий свойства в виде XML элементов</param>
        public void LoadFromXmlElement(XmlElement root)
        {
            Errors.Clear();
            Warnings.Clear();

            AddRangeErrorsAndWarnings(LoadMessages(root, NameElementErrorList, NameElementError),
                LoadMessages(root, NameElementWarningList, NameElementWarning));
        }


        /// <summary>
        /// Возвращает true, если есть ошибки
        /// </summary>
        /// <returns></returns>
        public bool HaveErrors()
        {
            // Reads the fields directly, so a null list set through the property throws here.
            return errors.Count > 0;
        }

        /// <summary>
        /// Возвращает true, если есть предупреждения
        /// </summary>
        /// <returns></returns>
        public bool HaveWarnings()
        {
            return warnings.Count > 0;
        }

        /// <summary>
        /// Добавляет заданное количество ошибок и предупреждений к уже существующим
        /// </summary>
        /// <param name="errors"></param>
        /// <param name="warnings"></param>
        public void AddRangeErrorsAndWarnings(IEnumerable<LogMessage> errors, IEnumerable<LogMessage> warnings)
        {
            // Null arguments are skipped, so either list may be left out.
            if (errors != null)
                this.errors.AddRange(errors);
            if (warnings != null)
                this.warnings.AddRange(warnings);
        }

        /// <summary>
        /// Записывает все свойства объекта в виде XML элементов в заданный узел
        /// </summary>
        /// <param name="root">Узел, куда необходимо записать элементы</param>
        public virtual void FillXmlElement(XmlElement root)
        {
            StoreMessages(root, NameElementErrorList, NameElementError, Errors);
            StoreMessages(root, NameElementWarningList, NameElementWarning, Warnings);
        }

        private void StoreMessages(XmlElement ownerElement, string listName, string elementName, List<LogMessage> messages)
        {
            // The list element is written even when there are no messages, giving an empty Errors
            // or Warnings element.
            XmlElement list = XmlHelper.AppendChild(ownerElement, listName);
            foreach (LogMessage er in messages)
            {
                XmlElement messageElement = XmlHelper.AppendChild(list, elementName, er.Text);
                XmlHelper.AppendAttribute(messageElement, NameAttributeMessageCode, er.Code.ToString());
            }
        }

        private List<LogMessage> LoadMessages(XmlElement ownerElement, string listName, string elementName)
        {
            List<LogMessage> result = new List<LogMessage>();

            // Only the first direct child with that name is read; a missing list yields an empty
            // result.
            XmlElement listElement = ownerElement[listName];
            if (listElement != null)
            {
                // GetElementsByTagName searches all descendants, so nested elements with the same
                // name are read as messages too.
                foreach (XmlElement el in listElement.GetElementsByTagName(elementName))
                {
                    // A message without a Code attribute gets code 0; a non-numeric code throws.
                    int code = 0;
                    XmlAttribute codeAttr = el.Attributes[NameAttributeMessageCode];
                    if (codeAttr != null && !int.TryParse(codeAttr.Value, out code))
                        throw new Exception("Invalide integer data :" + codeAttr.Value);

                    LogMessage er = new LogMessage(code, el.InnerText);
                    result.Add(er);
                }
            }

            return result;
        }
    }
}
