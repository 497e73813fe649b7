using System;
using System.Collections.Generic;
using System.Text;
using Isv738.Controls;
using Ralrilor.Digest.View;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Makes the processing settings page of a digest. Its captions follow the interface
    /// language once InitLanguageChange has been called.
    /// </summary>
    public static class DigestSettingsHtmlFormer
    {
        /// <summary>
        /// Language file section of the captions.
        /// </summary>
        public static readonly string Section = "DigestSettingsHtmlFormer";

        /// <summary>
        /// These English captions hold until InitLanguageChange runs. After that, each one is
        /// replaced by its translation under Section and the matching key.
        /// </summary>
        private static string _title = "Processing settings";
        private static string _notKept = "The processing settings are not kept in this digest.";
        private static string _requisitions = "Result holds";
        private static string _digestSize = "Digest size";
        private static string _percent = "% of sentences";
        private static string _sentences = "sentences";
        private static string _keywordsCount = "Keywords count";
        private static string _auto = "auto";
        private static string _setExpressions = "Detect set-expressions";
        private static string _dosFormatting = "Remove DOS-formatting";
        private static string _unicodeNormalization = "Use Unicode-normalization";
        private static string _ocr = "OCR scenario";
        private static string _myKeywords = "My keywords";
        private static string _myStopWords = "My stop-words";
        private static string _yes = "Yes";
        private static string _no = "No";
        private static string _sources = "Sources";
        private static string _digest = "Digest";
        private static string _keywords = "Keywords";
        private static string _namedEntities = "Named entities";
        private static string _source = "Source";

        /// <summary>
        /// Translates the captions now and on every language change.
        /// </summary>
        public static void InitLanguageChange()
        {
            // Removing before adding keeps a single subscription when this is called more than
            // once.
            TranslationManager.LanguageChanged -= TranslationManager_LanguageChanged;
            TranslationManager.LanguageChanged += TranslationManager_LanguageChanged;
            // This runs once at once, so the captions match the current language without waiting
            // for a change.
            TranslationManager_LanguageChanged(null, EventArgs.Empty);
        }

        private static void TranslationManager_LanguageChanged(object sender, EventArgs e)
        {
            Translate("Title", ref _title);
            Translate("NotKept", ref _notKept);
            Translate("Requisitions", ref _requisitions);
            Translate("DigestSize", ref _digestSize);
            Translate("Percent", ref _percent);
            Translate("Sentences", ref _sentences);
            Translate("KeywordsCount", ref _keywordsCount);
            Translate("Auto", ref _auto);
            Translate("SetExpressions", ref _setExpressions);
            Translate("DosFormatting", ref _dosFormatting);
            Translate("UnicodeNormalization", ref _unicodeNormalization);
            Translate("Ocr", ref _ocr);
            Translate("MyKeywords", ref _myKeywords);
            Translate("MyStopWords", ref _myStopWords);
            Translate("Yes", ref _yes);
            Translate("No", ref _no);
            Translate("Sources", ref _sources);
            Translate("Digest", ref _digest);
            Translate("Keywords", ref _keywords);
            Translate("NamedEntities", ref _namedEntities);
            Translate("Source", ref _source);
        }

        private static void Translate(string key, ref string caption)
        {
            // The current caption goes in as the last argument. A later language change therefore
            // starts from the previously translated text, not the English default.
            caption = TranslationManager.GetString(Section, key, caption);
        }

        /// <summary>
        /// The settings as an HTML page; null settings (a digest saved without them) give a page
        /// saying so.
        /// </summary>
        public static string FormSettingsAsHtml(TextProcessParams param)
        {
            StringBuilder sb = new StringBuilder("<p>");
            // The link back to the sources view is written before the null check, so the page for
            // a digest without settings has it too.
            sb.Append(HtmlFormer.Link(DigestUriFormer.FormRootView(), _sources)).Append("</p>");
            if (param == null)
            {
                sb.Append("<p>").Append(HtmlFormer.Encode(_notKept)).Append("</p>");
                return HtmlFormer.Page(_title, sb.ToString());
            }
            sb.Append("<table>");
            HtmlFormer.Row(sb, _requisitions, RequisitionsText(param.Requisitions));
            // Only the size of the active mode is shown: "30 % of sentences" for relative, "12
            // sentences" for absolute.
            HtmlFormer.Row(sb, _digestSize, param.DigestSizeMode == DigestSizeMode.Relative
                ? param.RelativeDigestSize + " " + _percent
                : param.AbsoluteDigestSize + " " + _sentences);
            // In auto mode the "auto" caption replaces the stored count, which is then not shown.
            HtmlFormer.Row(sb, _keywordsCount, param.AutoKeywordsCount ? _auto : param.KeywordsCount.ToString());
            HtmlFormer.Row(sb, _setExpressions, YesNo(param.DetectSetExpressions));
            HtmlFormer.Row(sb, _dosFormatting, YesNo(param.PreprocessDosFormatting));
            HtmlFormer.Row(sb, _unicodeNormalization, YesNo(param.PreprocessUnicodeNormalize));
            // The OCR scenario appears as its enum name and is not translated.
            HtmlFormer.Row(sb, _ocr, param.Ocr.ToString());
            // string.Join uses each item's ToString, and an empty list gives an empty cell.
            HtmlFormer.Row(sb, _myKeywords, string.Join(", ", param.LocalKeywords));
            HtmlFormer.Row(sb, _myStopWords, string.Join(", ", param.LocalStopWords));
            sb.Append("</table>");
            return HtmlFormer.Page(_title, sb.ToString());
        }

        /// <summary>
        /// The parts the result holds, by their captions.
        /// </summary>
        private static string RequisitionsText(Requisitions requisitions)
        {
            // Parts always appear in the order Digest, Keywords, Named entities, Source. No parts
            // gives an empty string.
            List<string> parts = new List<string>();
            if ((requisitions & Requisitions.Digest) != 0)
            {
                parts.Add(_digest);
            }
            if ((requisitions & Requisitions.Keywords) != 0)
            {
                parts.Add(_keywords);
            }
            if ((requisitions & Requisitions.NamedEntities) != 0)
            {
                parts.Add(_namedEntities);
            }
            if ((requisitions & Requisitions.Source) != 0)
            {
                parts.Add(_source);
            }
            return string.Join(", ", parts);
        }

        private static string YesNo(bool value)
        {
            return value ? _yes : _no;
        }
    }
}
