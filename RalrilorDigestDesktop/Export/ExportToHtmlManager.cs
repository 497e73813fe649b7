using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ralrilor.Digest.DesktopForms;
using Ralrilor.Digest.View;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Writes the digest as one HTML file the user picks. The file is made of the view library's
    /// pages (digest, keywords, named entities, source) of each document, for the parts chosen in
    /// RibbonExportSettingsForm. The choice is kept in SettingsPath, and quick export and print
    /// use it again.
    /// </summary>
    public static class ExportToHtmlManager
    {
        /// <summary>
        /// The parts an export or print can hold.
        /// </summary>
        public const Requisitions AllParts = Requisitions.Digest | Requisitions.Keywords | Requisitions.NamedEntities | Requisitions.Source;

        private static readonly Regex _body = new Regex("<body[^>]*>(?<body>.*)</body>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        // The pages' menu of links to the other pages: a paragraph followed by a rule. It leads
        // nowhere outside the program, so the export drops it.
        private static readonly Regex _menu = new Regex("<p>((?!</p>).)*</p><hr>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        // Links between pages lead nowhere in the file; their text is kept.
        private static readonly Regex _link = new Regex("<a href=[^>]*>(?<text>.*?)</a>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

        /// <summary>
        /// The file that keeps the last chosen parts.
        /// </summary>
        public static string SettingsPath { get; set; }

        /// <summary>
        /// The kept parts (the file holds their number); all parts when nothing is kept or the
        /// file can't be read. Setting it writes the file.
        /// </summary>
        public static Requisitions KeptParts
        {
            get
            {
                try
                {
                    return (Requisitions)int.Parse(File.ReadAllText(SettingsPath).Trim(), CultureInfo.InvariantCulture) & AllParts;
                }
                catch (Exception)
                {
                    return AllParts;
                }
            }
            set
            {
                File.WriteAllText(SettingsPath, ((int)(value & AllParts)).ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Asks the parts with the settings form (first time: the parts the scheme's processing
        /// settings name), keeps them, asks the file name and writes the file.
        /// </summary>
        public static void Export(IWin32Window owner, RibbonExportSettingsForm settingsForm, TextProcessingResult result, TextProcessingResult scheme)
        {
            if (AskParts(owner, settingsForm, scheme))
            {
                ExportAs(owner, result, KeptParts);
            }
        }

        /// <summary>
        /// Asks only the file name and writes the file with the kept parts.
        /// </summary>
        public static void QuickExport(IWin32Window owner, TextProcessingResult result)
        {
            ExportAs(owner, result, KeptParts);
        }

        /// <summary>
        /// Shows the settings form with the kept parts, or with the scheme's when none are kept
        /// yet, and keeps the parts chosen. False when the user cancels.
        /// </summary>
        internal static bool AskParts(IWin32Window owner, RibbonExportSettingsForm settingsForm, TextProcessingResult scheme)
        {
            using (settingsForm)
            {
                Requisitions schemeParts = scheme.QueryParams == null ? Requisitions.None : scheme.QueryParams.Requisitions & AllParts;
                settingsForm.Parts = File.Exists(SettingsPath) || schemeParts == Requisitions.None ? KeptParts : schemeParts;
                if (settingsForm.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }
                KeptParts = settingsForm.Parts;
                return true;
            }
        }

        /// <summary>
        /// Writes the HTML file of the chosen parts of the result (UTF-8).
        /// </summary>
        public static void ExportToFile(string path, TextProcessingResult result, Requisitions parts)
        {
            File.WriteAllText(path, FormHtml(result, parts), Encoding.UTF8);
        }

        /// <summary>
        /// One HTML page: the title, then for each document its name and the view library's pages
        /// of the chosen parts, without their links between pages.
        /// </summary>
        public static string FormHtml(TextProcessingResult result, Requisitions parts)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
            sb.Append("<title>").Append(HtmlFormer.Encode(ExportCaptions.Title)).Append("</title></head><body>");
            sb.Append("<h1>").Append(HtmlFormer.Encode(ExportCaptions.Title)).Append("</h1>");
            int i = 0;
            foreach (Document document in result.Documents)
            {
                i++;
                string docId = i.ToString();
                sb.Append("<h2>").Append(HtmlFormer.Encode(ExportCaptions.Document + " " + docId + ": " + HtmlFormer.DocumentName(document, docId)))
                    .Append("</h2>");
                foreach (IView view in GetViews(document, docId, parts))
                {
                    sb.Append(PageBody(view.ContentAsHtmlString));
                }
            }
            return sb.Append("</body></html>").ToString();
        }

        private static IEnumerable<IView> GetViews(Document document, string docId, Requisitions parts)
        {
            List<IView> views = new List<IView>();
            if ((parts & Requisitions.Digest) != 0)
            {
                views.Add(new DigestView(document, docId));
            }
            if ((parts & Requisitions.Keywords) != 0)
            {
                views.Add(new KeywordsView(document, docId));
                if (document.GetEntities(EntityType.AdditionalKeyword).Count > 0)
                {
                    views.Add(new AdditionalKeywordsView(document, docId));
                }
            }
            if ((parts & Requisitions.NamedEntities) != 0)
            {
                views.Add(new NumbersView(document, docId));
                views.Add(new LinksView(document, docId));
                views.Add(new PhoneNumbersView(document, docId));
                views.Add(new DateTimeView(document, docId));
            }
            if ((parts & Requisitions.Source) != 0)
            {
                views.Add(new SourceView(document));
            }
            return views;
        }

        /// <summary>
        /// The body of a view page, its heading one level down, without the menu and the links.
        /// </summary>
        private static string PageBody(string page)
        {
            Match match = _body.Match(page);
            string body = match.Success ? match.Groups["body"].Value : page;
            body = _menu.Replace(body, "", 1);
            body = _link.Replace(body, "${text}");
            return Regex.Replace(body, "(</?)h2>", "${1}h3>", RegexOptions.IgnoreCase);
        }

        private static void ExportAs(IWin32Window owner, TextProcessingResult result, Requisitions parts)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = ExportCaptions.HtmlFilter;
                dialog.DefaultExt = ".html";
                dialog.FileName = ExportCaptions.Title;
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    ExportToFile(dialog.FileName, result, parts);
                }
                catch (Exception e)
                {
                    MessageBox.Show(owner, string.Format(ExportCaptions.ExportError, e.Message), ExportCaptions.Error,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
