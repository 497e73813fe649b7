/*
 * Writes a stack of file paths to XML as File elements under a RecentFiles root, and reads them
 * back into a stack in the same order. SaveFiles walks the stack from the top, skips duplicates
 * and stops after count distinct paths. LoadListFiles collects text nodes in document order and
 * pushes them in reverse, so the path written first ends up on top again. Any failure in either
 * method becomes an IOException with a fixed message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Может записывать список файлов в xml файл и считывать из xml файла
    /// </summary>
    public class RecentFilesSaver
    {
        /// <summary>
        /// названия файла
        /// </summary>
        public static readonly string FileName="recent.settings";

        /// <summary>
        /// сохранить файлы в файле fileSettingsPath
        /// </summary>
        /// <param name="fileSettingsPath">имя файла</param>
        /// <param name="files">перечень файлов</param>
        /// <param name="count">количество файлов</param>
        public void SaveFiles(string fileSettingsPath, Stack<string> files, int count)
        {
            // Serves as an ordered set: each key is the insertion index and each value a path, and
            // ContainsValue performs the duplicate check.
            Dictionary<int, string> names = new Dictionary<int, string>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<RecentFiles></RecentFiles>");
                foreach (string fName in files)
                {
                    if (!names.ContainsValue(fName))
                    {
                        names.Add(names.Count, fName);
                        XmlElement mapElement = doc.CreateElement("File");
                        mapElement.InnerText = fName;
                        doc.DocumentElement.AppendChild(mapElement);
                        // The check runs only after an add, so a top-first stack a, b, a, c with
                        // count 2 writes a and b, and a count of 0 or less writes every distinct
                        // path.
                        if (names.Count == count)
                            break;
                    }
                }
                doc.Save(fileSettingsPath);
            }
            catch
            {
                throw new IOException("Can't create a list of recent files. Current file is in use ");
            }
        }

        /// <summary>
        /// считать список файлов
        /// </summary>
        /// <param name="fileSettingsPath">имя файла</param>
        /// <returns></returns>
        public Stack<string> LoadListFiles(string fileSettingsPath)
        {
            Stack<string> files = new Stack<string>();
            Dictionary<int, string> names = new Dictionary<int, string>();
            try
            {
                using (XmlTextReader textReader = new XmlTextReader(fileSettingsPath))
                {
                    while (textReader.Read())
                    {
                        XmlNodeType nType = textReader.NodeType;
                        // Every text node counts, whichever element it sits in.
                        if (nType == XmlNodeType.Text)
                            names.Add(names.Count, textReader.Value);
                    }
                }
            }
            catch
            {
                throw new IOException("Can't read file :" + fileSettingsPath + " or file didn't exist");
            }
            // Given names a, b, c, this pushes c, then b, then a, so Pop returns a first.
            for (int i = names.Count; i > 0; i--)
            {
                files.Push(names[i - 1]);
            }
            return files;
        }
    }
}
