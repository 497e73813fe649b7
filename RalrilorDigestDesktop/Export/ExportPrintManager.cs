using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ralrilor.Digest.DesktopForms;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Prints the same content the HTML export writes (the chosen parts of each document), as
    /// text laid out on pages with Windows Forms printing.
    /// </summary>
    public static class ExportPrintManager
    {
        private static readonly Regex _lineEnd = new Regex("<br>|</(p|li|h1|h2|h3|tr|ol|ul|table|div)>", RegexOptions.IgnoreCase);
        private static readonly Regex _tag = new Regex("<[^>]*>");

        /// <summary>
        /// Asks the parts with the settings form (kept as for export), then the printer with the
        /// print dialog, and prints.
        /// </summary>
        public static void Print(IWin32Window owner, RibbonExportSettingsForm settingsForm, TextProcessingResult result, TextProcessingResult scheme)
        {
            if (!ExportToHtmlManager.AskParts(owner, settingsForm, scheme))
            {
                return;
            }
            using (PrintDocument document = CreateDocument(result, ExportToHtmlManager.KeptParts))
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = document;
                dialog.UseEXDialog = true;
                if (dialog.ShowDialog(owner) == DialogResult.OK)
                {
                    PrintDocument(owner, document);
                }
            }
        }

        /// <summary>
        /// Prints the kept parts on the default printer without asking.
        /// </summary>
        public static void QuickPrint(IWin32Window owner, TextProcessingResult result)
        {
            using (PrintDocument document = CreateDocument(result, ExportToHtmlManager.KeptParts))
            {
                PrintDocument(owner, document);
            }
        }

        /// <summary>
        /// Shows the pages of the kept parts in the print preview dialog, which can print them.
        /// </summary>
        public static void PrintPreview(IWin32Window owner, TextProcessingResult result)
        {
            using (PrintDocument document = CreateDocument(result, ExportToHtmlManager.KeptParts))
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = document;
                try
                {
                    dialog.ShowDialog(owner);
                }
                catch (Exception e)
                {
                    ShowError(owner, e);
                }
            }
        }

        /// <summary>
        /// The export page of the chosen parts as plain text: one line per paragraph, list item,
        /// heading or table row.
        /// </summary>
        private static string FormText(TextProcessingResult result, Requisitions parts)
        {
            string html = ExportToHtmlManager.FormHtml(result, parts);
            html = html.Replace("\r", "").Replace("\n", " ");
            html = Regex.Replace(html, "<title>.*?</title>", "", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, "</td>", "\t", RegexOptions.IgnoreCase);
            html = _lineEnd.Replace(html, "\n");
            string text = WebUtility.HtmlDecode(_tag.Replace(html, ""));
            return Regex.Replace(text, "\n{3,}", "\n\n").Trim();
        }

        /// <summary>
        /// A document that lays the text out page by page inside the margins.
        /// </summary>
        private static PrintDocument CreateDocument(TextProcessingResult result, Requisitions parts)
        {
            string text = FormText(result, parts);
            Font font = new Font(FontFamily.GenericSansSerif, 10);
            int position = 0;
            PrintDocument document = new PrintDocument();
            document.DocumentName = ExportCaptions.Title;
            document.BeginPrint += delegate { position = 0; };
            document.PrintPage += delegate (object sender, PrintPageEventArgs e)
            {
                string rest = text.Substring(position);
                int chars;
                int lines;
                RectangleF bounds = e.MarginBounds;
                // Mono's printer graphics draws hundredths of an inch (the default unit) as points, so
                // the lines ran off the paper; a printer lays out in points (preview pages are right).
                if (!((PrintDocument)sender).PrintController.IsPreview)
                {
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    bounds = new RectangleF(bounds.X * 0.72f, bounds.Y * 0.72f, bounds.Width * 0.72f, bounds.Height * 0.72f);
                }
                e.Graphics.MeasureString(rest, font, bounds.Size, StringFormat.GenericDefault, out chars, out lines);
                e.Graphics.DrawString(rest.Substring(0, chars), font, Brushes.Black, bounds, StringFormat.GenericDefault);
                position += chars;
                // A page that takes nothing would repeat forever, so printing stops there.
                e.HasMorePages = chars > 0 && position < text.Length;
            };
            document.Disposed += delegate { font.Dispose(); };
            return document;
        }

        private static void PrintDocument(IWin32Window owner, PrintDocument document)
        {
            try
            {
                document.Print();
            }
            catch (Exception e)
            {
                ShowError(owner, e);
            }
        }

        private static void ShowError(IWin32Window owner, Exception e)
        {
            MessageBox.Show(owner, string.Format(ExportCaptions.PrintError, e.Message), ExportCaptions.Error,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
