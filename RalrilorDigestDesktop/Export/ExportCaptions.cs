using System;
using Isv738.Controls;

namespace Ralrilor.Digest
{
    /// <summary>
    /// The captions the exported and printed pages, the export settings form and the export
    /// messages use. Each starts as an English default and is re-read from the language file
    /// whenever the interface language changes.
    /// </summary>
    public static class ExportCaptions
    {
        /// <summary>
        /// The language file section the captions are read from.
        /// </summary>
        private const string Section = "ExportCaptions";

        /// <summary>Title of the exported page and of the printed document.</summary>
        public static string Title = "Digest";

        /// <summary>Heading of each document of the result.</summary>
        public static string Document = "Document";

        /// <summary>The digest part.</summary>
        public static string Digest = "Digest";

        /// <summary>The keywords part.</summary>
        public static string Keywords = "Keywords";

        /// <summary>The named entities part.</summary>
        public static string NamedEntities = "Named entities";

        /// <summary>The source part.</summary>
        public static string Source = "Source";

        /// <summary>Caption of the export settings form.</summary>
        public static string SettingsFormTitle = "Export settings";

        /// <summary>Label above the part check boxes of the settings form.</summary>
        public static string SettingsFormLabel = "Parts of the digest to include:";

        /// <summary>The OK button.</summary>
        public static string Ok = "OK";

        /// <summary>The Cancel button.</summary>
        public static string Cancel = "Cancel";

        /// <summary>Filter of the export file dialog.</summary>
        public static string HtmlFilter = "HTML files (*.html;*.htm)|*.html;*.htm";

        /// <summary>Message when the export file can't be written; {0} is the reason.</summary>
        public static string ExportError = "The digest could not be exported: {0}";

        /// <summary>Message when printing fails; {0} is the reason.</summary>
        public static string PrintError = "The digest could not be printed: {0}";

        /// <summary>Message when no mail program takes the digest.</summary>
        public static string MailError = "The digest could not be handed to a mail program: {0}";

        /// <summary>Subject of the mail that carries the digest.</summary>
        public static string MailSubject = "Digest";

        /// <summary>Caption of the error messages.</summary>
        public static string Error = "Error";

        /// <summary>
        /// Reads the captions for the current language and re-reads them on every language change.
        /// </summary>
        public static void InitLanguageChange()
        {
            TranslationManager.LanguageChanged += TranslationManager_LanguageChanged;
            Translate();
        }

        private static void TranslationManager_LanguageChanged(object sender, EventArgs e)
        {
            Translate();
        }

        /// <summary>
        /// The current text is the fallback, so a key missing from the language file keeps the
        /// text already shown.
        /// </summary>
        private static void Translate()
        {
            Title = TranslationManager.GetString(Section, "Title", Title);
            Document = TranslationManager.GetString(Section, "Document", Document);
            Digest = TranslationManager.GetString(Section, "Digest", Digest);
            Keywords = TranslationManager.GetString(Section, "Keywords", Keywords);
            NamedEntities = TranslationManager.GetString(Section, "NamedEntities", NamedEntities);
            Source = TranslationManager.GetString(Section, "Source", Source);
            SettingsFormTitle = TranslationManager.GetString(Section, "SettingsFormTitle", SettingsFormTitle);
            SettingsFormLabel = TranslationManager.GetString(Section, "SettingsFormLabel", SettingsFormLabel);
            Ok = TranslationManager.GetString(Section, "Ok", Ok);
            Cancel = TranslationManager.GetString(Section, "Cancel", Cancel);
            HtmlFilter = TranslationManager.GetString(Section, "HtmlFilter", HtmlFilter);
            ExportError = TranslationManager.GetString(Section, "ExportError", ExportError);
            PrintError = TranslationManager.GetString(Section, "PrintError", PrintError);
            MailError = TranslationManager.GetString(Section, "MailError", MailError);
            MailSubject = TranslationManager.GetString(Section, "MailSubject", MailSubject);
            Error = TranslationManager.GetString(Section, "Error", Error);
        }
    }
}
