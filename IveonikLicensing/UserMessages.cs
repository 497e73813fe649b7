using System;
using Isv738.Controls;

namespace CommonUtils
{
    /// <summary>
    /// Holds the main program's message texts. Each field starts as an English default and is
    /// overwritten in place when the interface language changes.
    /// </summary>
    public class UserMessages
    {
        /// <summary>
        /// The language file section the texts are read from.
        /// </summary>
        public static readonly string Section = "DesktopMessages";

        /// <summary>Caption of error message boxes.</summary>
        public static string Error = "Error";
        /// <summary>Caption of warning message boxes.</summary>
        public static string Warning = "Warning";
        /// <summary>Shown when the user cancels processing.</summary>
        public static string AbortedByUser = "Processing was aborted by the user.";
        /// <summary>{0} is the size of the request, {1} the largest size allowed, both in bytes.</summary>
        public static string ErrorBigQuerySize = "The sources are too large to process: {0} bytes, the limit is {1} bytes.";
        /// <summary>Followed by the exception text.</summary>
        public static string ErrorInTcpConnection = "Error in the connection to the digest server: ";
        /// <summary>Shown when a source file is used by another process.</summary>
        public static string FileBusy = "The file is used by another process.";
        /// <summary>Shown when a source file does not exist.</summary>
        public static string FileNotExists = "The file does not exist.";
        /// <summary>Asked when a source file does not fit in memory; Yes tries again.</summary>
        public static string OutOfMemory = "Not enough memory to read the file. Try again?";
        /// <summary>Shown when no program opens the help file.</summary>
        public static string AcrobatNotFound = "Adobe Reader is not found. Please install it to read the help.";
        /// <summary>Shown when saving the digest fails.</summary>
        public static string CannotSaveDigest = "Can't save the digest.";
        /// <summary>Asked before the current sources and digest are replaced.</summary>
        public static string ClearsAllData = "The current sources and digest will be cleared. Continue?";
        /// <summary>Asked on close with an unsaved digest; Yes saves it.</summary>
        public static string CloseAllData = "The digest is not saved. Save it before closing?";
        /// <summary>The shown name of the "default" template.</summary>
        public static string Default = "Default";
        /// <summary>Followed by the path of the file that could not be read.</summary>
        public static string FileCorrupted = "The digest file is corrupted: ";
        /// <summary>Shown when the help file is missing.</summary>
        public static string HelpFileNotFound = "The help file is not found.";
        /// <summary>The shown name of the "last used" template.</summary>
        public static string LastUsed = "Last used";

        /// <summary>
        /// Rereads every text from the translation manager whenever the language changes.
        /// </summary>
        public static void InitTranslater()
        {
            TranslationManager.LanguageChanged += new EventHandler(TranslationManager_LanguageChanged);
        }

        static void TranslationManager_LanguageChanged(object sender, EventArgs e)
        {
            TranslateItem("Error", ref Error);
            TranslateItem("Warning", ref Warning);
            TranslateItem("AbortedByUser", ref AbortedByUser);
            TranslateItem("ErrorBigQuerySize", ref ErrorBigQuerySize);
            TranslateItem("ErrorInTcpConnection", ref ErrorInTcpConnection);
            TranslateItem("FileBusy", ref FileBusy);
            TranslateItem("FileNotExists", ref FileNotExists);
            TranslateItem("OutOfMemory", ref OutOfMemory);
            TranslateItem("AcrobatNotFound", ref AcrobatNotFound);
            TranslateItem("CannotSaveDigest", ref CannotSaveDigest);
            TranslateItem("ClearsAllData", ref ClearsAllData);
            TranslateItem("CloseAllData", ref CloseAllData);
            TranslateItem("Default", ref Default);
            TranslateItem("FileCorrupted", ref FileCorrupted);
            TranslateItem("HelpFileNotFound", ref HelpFileNotFound);
            TranslateItem("LastUsed", ref LastUsed);
        }

        /// <summary>
        /// The current value is the fallback, so a missing key keeps the text already shown.
        /// </summary>
        static void TranslateItem(string element, ref string item)
        {
            item = TranslationManager.GetString(Section, element, item);
        }
    }
}
