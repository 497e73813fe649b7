using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Ralrilor.Digest
{
    /// <summary>
    /// контроллер Temp каталога, который удаляет файлы,
    /// c момента обращения к которым прошло больше Timeout (в сек.)
    /// </summary>
    public class TimeoutFileEraser
    {
        /// <summary>
        /// Serves as the document skeleton for SaveToXml; LoadFromXml reads the child elements by
        /// name and does not check the root name.
        /// </summary>
        private const string _rootElement= "<TimeoutFileEraser></TimeoutFileEraser>";
        private const string _elementFolderName = "Folder";
        private const string _elementTimeoutName = "Timeout";
        private const string _elementExtRootName = "Extensions";
        private const string _elementExtName = "Extension";

        #region property members

        string _Folder;
        /// <summary>
        /// имя папки
        /// </summary>
        public string Folder
        {
            get
            {
                return _Folder;
            }
            set
            {
                _Folder = value;
            }
        }
        
        int _Timeout;
        /// <summary>
        /// таймаут в секундах
        /// </summary>
        public int Timeout
        {
            get 
            { 
                return _Timeout; 
            }
            set
            {
                _Timeout=value;
            }
        }

        /// <summary>
        /// Null or empty means every file extension qualifies for deletion, because
        /// HasAcessibleExtention returns true in both cases.
        /// </summary>
        List<string> _Extensions;
        /// <summary>
        /// список допустимых расширений файлов для каталога; если какой-то из файлов имеет другое расширение, то 
        /// этот файл игнорируется
        /// </summary> 
        public List<string> Extensions
        {
            get 
            { 
                return _Extensions; 
            }
            set
            {
                _Extensions=value;
            }
        }
        #endregion

        #region EventException members

        /// <summary>
        /// обработчик события отсутствия допуска к файлу(произошел объект FileAccess exception)
        /// </summary>
        /// <param name="sender">Объект, который дал знать об этом событии</param>
        /// <param name="args">Аргументы события</param>
        public delegate void FileAccessEventHandler(object sender, FileAccessEventArgs args);


        /// <summary>
        /// Аргументы события, показывающего, что файл был заблокирован
        /// </summary>
        public class FileAccessEventArgs: EventArgs
        {
            /// <summary>
            /// полное имя заблокированного файла, приведшего в действие событие
            /// </summary>
            public readonly string FilePath;

            public FileAccessEventArgs (string filepath)
            {
                FilePath=filepath;
            }
        }

        /// <summary>
        /// Holds the AccessDenied subscribers; the add and remove accessors lock on the instance so
        /// concurrent subscription does not lose handlers.
        /// </summary>
        FileAccessEventHandler _accessDenied;

        /// <summary>
        /// событие FileAccessEvent
        /// </summary>
        public event FileAccessEventHandler AccessDenied
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _accessDenied += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _accessDenied -= value;
            }
        }

        /// <summary>
        /// событие: нет доступа для удаления файла
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnFileAccessEventHandler(FileAccessEventArgs args)
        {
            // No subscribers means a failed delete passes silently, since Erase swallows the
            // exception itself.
            if (_accessDenied != null)
            {
                _accessDenied(this, args);
            }
        }
        #endregion

        /// <summary>
        /// сохранить в XML файле
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveToXml(string filePath)
        { 
            XmlDocument doc =new XmlDocument();
            // Starting from a fixed literal root means the saved file always has the same root
            // name, whatever was loaded before.
            doc.LoadXml(_rootElement);
            XmlElement root = doc.DocumentElement;

            CreateNewXmlElement(doc, root, _elementFolderName, _Folder);
            // Timeout is written with the current culture's ToString; LoadFromXml parses it back
            // with Convert.ToInt32 under the current culture too.
            CreateNewXmlElement(doc, root, _elementTimeoutName, _Timeout.ToString());

            XmlElement extRoot = CreateNewXmlElement(doc, root, _elementExtRootName, "");
            // A null or empty list, "all extensions" for Erase, writes an empty Extensions element.
            if (Extensions != null)
            {
                foreach (string ext in Extensions)
                {
                    CreateNewXmlElement(doc, extRoot, _elementExtName, ext);
                }
            }

            using (StreamWriter sw = new StreamWriter(filePath)) 
            {
                sw.Write(doc.OuterXml);
            }
        }

        /// <summary>
        /// создать элемент и добавить его к данному
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="rootElement"></param>
        /// <param name="elementName"></param>
        /// <param name="elementInnerText"></param>
        /// <returns></returns>
        private XmlElement CreateNewXmlElement(XmlDocument doc, XmlElement rootElement,
            string elementName, string elementInnerText)
        {
            XmlElement element = doc.CreateElement(elementName);
            element.InnerText = elementInnerText;
            rootElement.AppendChild(element);
            return element;
        }

        /// <summary>
        /// загрузить из XML файла
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static TimeoutFileEraser LoadFromXml(string filePath)
        {
            TimeoutFileEraser res=new TimeoutFileEraser();
            XmlDocument doc = new XmlDocument ();
            
            // A missing Folder, Timeout or Extensions element makes the indexer return null and
            // the following InnerText or ChildNodes access throws.
            doc.Load(filePath);

            string foldName = doc.DocumentElement[_elementFolderName].InnerText;
            res._Folder = foldName;

            string timeout = doc.DocumentElement[_elementTimeoutName].InnerText;
            res._Timeout = Convert.ToInt32(timeout);

            XmlElement extRootNode = doc.DocumentElement[_elementExtRootName];
            res._Extensions = new List<string>();
            foreach (XmlNode node in extRootNode.ChildNodes )
            {
                // Only element children count, so comments and whitespace inside Extensions are
                // skipped.
                if (node is XmlElement)
                {
                    // Values are kept as written, so they must include the leading dot to match
                    // FileSystemInfo.Extension, for example ".tmp".
                    res._Extensions.Add(node.InnerText);
                }
            }

            return res;
        }


        /// <summary>
        /// Стереть файлы
        /// </summary>
        public void Erase()
        {
            // Only the top level of Folder is scanned; files in subfolders are never touched.
            DirectoryInfo dirInfo =new DirectoryInfo (_Folder);
            FileSystemInfo [] targInfos = dirInfo.GetFileSystemInfos ();

            //Пробегаем по всем FileSystemInfo
            foreach (FileSystemInfo finfoInTargDir in targInfos)
            {  
                //Проверка на удаление - преодоление порога TimeOut
                if (NeedToDeleteFile (finfoInTargDir))
                {
                    //Удаление, если нет в использовании
                    try
                    {
                        finfoInTargDir.Delete ();
                    }
                    catch 
                    {
                        // Any exception from Delete, not only an access error, is reported as
                        // AccessDenied and the loop goes on with the next entry.
                        OnFileAccessEventHandler(new FileAccessEventArgs(finfoInTargDir.FullName));
                    }
                }
            }
        }


        /// <summary>
        /// необходимо ли удалять файл finfoInTargDir
        /// </summary>
        /// <param name="finfoInTargDir"></param>
        /// <returns></returns>
        private bool NeedToDeleteFile(FileSystemInfo finfoInTargDir)
        {
            // Directories are never deleted, only files.
            if (!(finfoInTargDir is FileInfo))
            {
                return false;
            }

            if (!HasAcessibleExtention(finfoInTargDir))
            {
                return false;
            }

            return IsOldFile(finfoInTargDir);
        }

        /// <summary>
        /// проверить таймаут
        /// </summary>
        /// <param name="finfoInTargDir"></param>
        /// <returns></returns>
        private bool IsOldFile(FileSystemInfo finfoInTargDir)
        {
            // Uses LastAccessTime in local time, so the check depends on the file system keeping
            // access times current. With Timeout 3600, a file last read 2 hours ago gives a span
            // of 7200 s, which is over the limit, so the file is deleted.
            TimeSpan span = DateTime.Now - finfoInTargDir.LastAccessTime;
            TimeSpan timespan = TimeSpan.FromSeconds(_Timeout);       
            // The comparison is strict: a span exactly equal to Timeout does not trigger deletion.
            // A Timeout of zero or below makes almost every file qualify.
            if (span > timespan)
            {  
                //К файлу не обращались дольше, чем timeout секунд
                return true;
            }
            return false;
        }

        /// <summary>
        /// проверить наличие корректного расширения
        /// </summary>
        /// <param name="finfoInTargDir"></param>
        /// <returns></returns>
        private bool HasAcessibleExtention(FileSystemInfo finfoInTargDir)
        {
            if (_Extensions == null || _Extensions.Count == 0)
            {
                return true;
            }

            foreach (string ext in _Extensions)
            {
                // The comparison ignores case, so ".TMP" in the list matches "file.tmp".
                if (String.Compare(ext, finfoInTargDir.Extension, true) == 0)
                {
                    //Такое расширение существует
                    return true;
                    
                }
            }
            return false;
        }
    }
}
