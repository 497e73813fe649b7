/*
 * Runs a desktop window for building text digests, driven from a ribbon. Source files are opened
 * or appended into the digest panel. The make-digest command passes them, with settings gathered
 * from the ribbon's sync objects, to an interaction dialog, and the result is shown for saving,
 * printing, export or mailing. Three pieces of state are shared across handlers: _digestState
 * decides when closing or loading must prompt, the _recentFiles stack is saved and reloaded around
 * every open, and two template sync objects mirror the active template between the view and the
 * gallery. The constructor must finish wiring before Load restores zoom, recent files and the
 * command line, and FormClosed saves it all back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Ralrilor.Common;
using Isv738.Controls;
using Iveonik.Licensing;
using DevComponents.DotNetBar.Controls;
using Iveonik.Converters;
using Ralrilor.Digest.DesktopForms;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Main ribbon window. It owns the source list, the current digest, recent files, templates,
    /// language, zoom and the theme, and saves them to the data directory when it closes.
    /// </summary>
    public class DesktopMainForm : Office2007RibbonForm
    {
        /// <summary>
        /// File suffix for language files, exposed as a public constant.
        /// </summary>
        public const string LangExtention = ".lng";
        /// <summary>
        /// Limit for the recent-files list. It is passed to RecentFilesSaver.SaveFiles as the trim
        /// size and also caps the number of entries FormRecentButtons walks.
        /// </summary>
        const int _countRecentFiles = 10;

        /// <summary>
        /// File name, relative to the executable folder, of the digest that LoadDigestScheme reads
        /// as the layout scheme for full print and export.
        /// </summary>
        protected string _digestExportSchemeFile = "RecapExportScheme.recap";

        protected string _helpFileName = "DigestDesktop_en.chm";

        /// <summary>
        /// English captions that Translate copies into the ribbon items as they are, with no
        /// language-file lookup. They are protected, so a derived form can change them before
        /// Translate runs.
        /// </summary>
        protected string recentDocumentsLabelTranslate = "Recent files";
        protected string saveDigestButtonTranslate = "Save digest...";

        /// <summary>
        /// Start-menu captions use the ribbon's markup: a bold title, then a div padded at the
        /// bottom and wrapped to 170 pixels for the description line.
        /// </summary>
        protected string openSourceButtonTranslate =
            "<b>Open sources</b><div padding=\"0,0,4,0\" width=\"170\">Create new list of sources</div>";

        protected string appendSourcesButtonTranslate =
            "<b>Append sources</b><div padding=\"0,0,4,0\" width=\"170\">Append sources to list of sources</div>";

        protected string clipboardButtonTranslate =
            "<b>Append from clipboard</b><div padding=\"0,0,4,0\" width=\"170\">Append content of clipboard to list of sources</div>";

        protected string openDigestButtonTranslate =
            "<b>Open digest</b><div padding=\"0,0,4,0\" width=\"170\">Open file in digest format</div>";

        protected string exitButtonTranslate = "Exit";
        protected string openSourceQuickStartTranslate = "Open sources...";
        protected string saveDigestQuickStartTranslate = "Save digest...";
        protected string digestTranslate = "Digest";
        protected string keywordsTranslate = "Keywords";
        protected string namedEntitiesTranslate = "Named entities";
        protected string sourceTranslate = "Source";
        protected string makeDigestTranslate = "Make digest";
        protected string useUnicodeNormalizationTranslate = "Use Unicode-normalization";
        protected string removeDosFormatingTranslate = "Remove DOS-formatting";
        protected string languageTranslate = "Language";
        protected string generalHelpTranslate = "Help";
        protected string helpTranslate = "Help";
        protected string aboutTranslate = "About";
        protected string checkUpdatesTranslate = "Check updates";
        /// <summary>
        /// Captions for the two digest-size radio items, applied by Translate through
        /// TranslateRibbonItem so their size is recalculated.
        /// </summary>
        protected string relativeDigestSizeTranslate = "Relative size (in % of all sentenses)";
        protected string absoluteDigestSizeTranslate = "Absolute size (in sentences)";
        protected string detectSetExpressionsTranslate = "Detect set-expressions";
        protected string autoDetectKeywordsCountTranslate = "Auto detect keywords count";
        protected string keywordsCountTranslate = "count";
        protected string myKeywordsTranslate = "My keywords";
        protected string myStopWordsTransalte = "My stop-words";
        protected string saveAsTemplateTranslate = "Save as template";

        /// <summary>
        /// Zoom level names that InitZoom copies into textZooms, ordered here from largest down to
        /// smallest.
        /// </summary>
        protected string lagestText = "Lagest";
        protected string largerText = "Larger";
        protected string mediumText = "Medium";
        protected string smallerText = "Smaller";
        protected string smallestText = "Smallest";

        /// <summary>
        /// Print, export and mail captions for the start menu and its sub-items, in bold markup.
        /// </summary>
        protected string printTranslate = "<b>Print digest...</b>";
        protected string printSubTranslate = "<b>Print digest...</b>";
        protected string printQuickTranslate = "<b>Quick print digest...</b>";
        protected string printPreviewTranslate = "<b>Print preview digest...</b>";
        protected string exportTranslate = "<b>Export digest...</b>";
        protected string exportSubTranslate = "<b>Export digest...</b>";
        protected string exportQuickTranslate = "<b>Quick export digest...</b>";
        protected string mailTranslate = "<b>Mail digest...</b>";

        /// <summary>
        /// Captions for the four conversion radio items. Translate applies all but
        /// messageConverterScenario.
        /// </summary>
        protected string messageConverterScenario = "Convertion scenario";
        protected string messageConverterOCROnly = "Only OCR";
        protected string messageConverterPreferOCR = "OCR prefer";
        protected string messageConverterVectorOnly = "Simple only";
        protected string messageConverterPreferVector = "Simple perfer";

        /// <summary>
        /// Section names passed to TranslationManager: one for ribbon tab and item captions, one
        /// for the ribbon's built-in SystemText strings.
        /// </summary>
        protected string _sectionRibbon = "ribbon";
        protected string _sectionSystemText = "SystemText";
        /// <summary>
        /// English fallbacks for the zoom slider and the Activate item, used when the language file
        /// has no matching key.
        /// </summary>
        private string ribbonZoomSliderText = "Zoom";
        private string activateButtonItemText = "Activate";

        /// <summary>
        /// One caption per zoom slider step, index 0 smallest through 4 largest, filled by
        /// InitZoom.
        /// </summary>
        private string[] textZooms = new string[5];

        /// <summary>
        /// Dialog that runs the processing. GetDigest shows it with the sources and settings, and
        /// getDigestCommand_Executed reads its TextProcessingResult afterwards. Nothing in this
        /// class assigns it, so it must be set before the make-digest command runs.
        /// </summary>
        protected ITextProcessingDialog _InteractionForm;

        /// <summary>
        /// Starts as NoDigest, the enum's zero value. LoadDigestFile and FormClosing read it to
        /// decide whether to prompt.
        /// </summary>
        private DigestState _digestState;

        /// <summary>
        /// Command-line arguments kept from the constructor until DesktopMainForm_Load passes them
        /// to ProcessCommandLine.
        /// </summary>
        private string[] _args;

        /// <summary>
        /// Digest currently shown, assigned only through ShowDigest. Print, quick print, preview,
        /// export, quick export and mail all read it.
        /// </summary>
        private TextProcessingResult _digestResult;

        /// <summary>
        /// Recent paths, newest on top. Pushes do not check for duplicates, and the whole stack is
        /// replaced by whatever RecentFilesSaver loads back.
        /// </summary>
        private Stack<string> _recentFiles = new Stack<string>();

        /// <summary>
        /// Holds the sync objects registered in FormManager and moves settings between the ribbon
        /// controls and a TextProcessParams in both directions.
        /// </summary>
        private SettingsSyncManager _syncManager = new SettingsSyncManager();
        /// <summary>
        /// Full paths inside the data directory, set in the constructor before anything reads or
        /// writes them.
        /// </summary>
        private string recentFilePath;
        private string desktopSettingsPath;
        /// <summary>
        /// Applies templates to the view through _syncManager and raises TemplateChanged when the
        /// active template changes.
        /// </summary>
        private TemplatesSync _profileSync;
        private TemplatesManager _profileManager;
        /// <summary>
        /// Keeps the templates gallery on the ribbon in step with _profileManager.
        /// </summary>
        private GalleryProfilesSync _galleryProfileSync;

        /// <summary>
        /// Digest extensions with their leading dot, read once in the constructor. Index 0 is the
        /// default save extension and the suffix of the mail temp file.
        /// </summary>
        private readonly string[] _digestExtentions;

        /// <summary>
        /// Style remembered when the custom color picker opens, so it can be restored if the picker
        /// closes without a pick.
        /// </summary>
        private eStyle m_BaseStyle = eStyle.Office2010Silver;
        /// <summary>
        /// Scheme most recently read by LoadDigestScheme, or the empty fallback result if reading
        /// failed.
        /// </summary>
        private TextProcessingResult _schemeDigest;
        /// <summary>
        /// True once a color has been picked. It is cleared each time the picker opens.
        /// </summary>
        private bool m_ColorSelected = false;

        /// <summary>
        /// NoDigest: nothing to keep. DigestSaved: a shown digest that needs no prompt.
        /// DigestGenerated: a new result that is not yet saved.
        /// </summary>
        private enum DigestState
        {
            NoDigest = 0,
            DigestSaved = 1,
            DigestGenerated = 2
        }

        /// <summary>
        /// Setup order matters here: designer controls first, then data paths, temp cleanup,
        /// converter settings, languages, sync objects and templates. The dialog filters come last
        /// because they need the extensions read from the language file.
        /// </summary>
        public DesktopMainForm(string[] args)
        {
            // Creates every designer control. All later steps refer to these fields.
            InitializeComponent();
            // The designer also builds this form, and it has no data directory, language files or
            // licensing, so setup stops here. DesignMode is not yet set in a constructor.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            // All paths must be set before anything below reads or writes settings, recent files,
            // export settings or update data.
            recentFilePath = System.IO.Path.Combine(IOSync.CurrentDataDirectory, RecentFilesSaver.FileName);
            desktopSettingsPath = System.IO.Path.Combine(IOSync.CurrentDataDirectory, DesktopSettings.FileName);
            ExportToHtmlManager.SettingsPath =
                System.IO.Path.Combine(IOSync.CurrentDataDirectory, "export.settings");
            UpdateReminder.PathToDataFile = IOSync.CurrentDataDirectory;
            // Temporary files are removed before any new ones can be created this session.
            ClearTmpFolder();
            // Arguments are only stored here. They are processed in Load, after saved settings and
            // recent files are restored.
            _args = args;
            // Routes zoom requests from the panel's browser to the slider; see
            // digestRibbonPanel1_BeforeZoomPressed.
            this.digestRibbonPanel.BeforeZoomPressed
                += digestRibbonPanel1_BeforeZoomPressed;

            // The PDF converter is configured before any source can be opened.
            SetPdfSettings();
            // Subscribed before CheckLanguageButton below, because checking a language item sets
            // TranslationManager.CurrentLanguage.
            TranslationManager.LanguageChanged += TranslationManager_LanguageChanged;
            ExportCaptions.InitLanguageChange();
            DigestSettingsHtmlFormer.InitLanguageChange();
            // Adds one button per available language. These buttons must exist before
            // CheckLanguageButton searches them.
            FormLanguages();
            // The sync objects are registered here, before _syncManager is handed to TemplatesSync
            // below.
            FormManager();
            // Creates the template store on the data directory. Both template sync objects created
            // below depend on it.
            FormProfile(IOSync.CurrentDataDirectory);

            _profileSync = new TemplatesSync(_profileManager, _syncManager);
            _profileSync.TemplateChanged += _profileSync_TemplateChanged;

            // Binds the ribbon gallery to the same template store that _profileSync uses.
            _galleryProfileSync = new GalleryProfilesSync(profilesGallery, _profileManager);
            _galleryProfileSync.TemplateChanged += _galleryProfileSync_TemplateChanged;

            // The "default" template is applied first, so there are always settings in place. The
            // last-used template then overrides it if one exists.
            _profileSync.SetTemplate("default");

            SetLastUsedProfile();

            // From here on, the make-digest buttons follow whether the panel reports usable
            // sources.
            digestRibbonPanel.SourcesEnabledChanged += digestRibbonPanel1_SourcesEnabledChanged;
            // Both groups start disabled, because there are no sources and no digest yet.
            SetMakeDigestButtonEnable(false);
            SetDigestActionsEnable(false);
            // Checks the button whose tag matches the current language. Its CheckedChanged handler
            // then sets that language again.
            CheckLanguageButton(TranslationManager.CurrentLanguage);
            // Runs after the update data path has been set above.
            UpdateReminder.AutoCheckForUpdates();
            TranslationManager.UpdateLanguageInfo();

            // Digest extensions come from the language file as a '|' list, with ".digest|.dig" as
            // the default. The first entry is the default save extension and the suffix of the
            // mail temp file.
            _digestExtentions = TranslationManager.GetString("lang", "Extensions", ".digest|.dig").Split('|');

            // Localized caption for digest files, with "Digest files" used if the language file
            // lacks the key.
            string filter = TranslationManager.GetString("lang", "DialogFilter", "Digest files");

            // The suggested file name is the first word of the localized filter caption, e.g.
            // "Digest" from "Digest files".
            saveDigestFileDialog.FileName = filter.Split(' ')[0];
            // With the default extensions this is "*.digest;*.dig".
            string patterns = GetDigestPatterns();
            // Builds "caption (patterns)|patterns". With the default extensions this gives "Digest
            // files (*.digest;*.dig)|*.digest;*.dig".
            filter = string.Format("{0} ({1})|{2}", filter, patterns, patterns);
            // Both digest dialogs share one filter, replacing the one set in the designer.
            // DefaultExt becomes ".digest" unless the language file lists another extension first.
            openDigestDialog.Filter = filter;
            saveDigestFileDialog.Filter = filter;
            saveDigestFileDialog.DefaultExt = _digestExtentions[0];
            // The digest patterns are added to "All supported formats", and the full digest filter
            // is inserted as its own entry before "All files".
            openSourcesDialog.Filter = string.Format(
                @"All supported formats|*.txt;*.doc;*.xml;*.htm;*.html;*.rtf;*.docx;*.pdf;*.rar;*.zip;*.7z;*.tar;*.arj;*.gz;*.eml;*.msg;*.odp;*.odt;*.sxw;{0}|Files with text (*.txt;*.doc;*.xml;*.htm;*.html;*.rtf;*.docx;*.pdf;*.odp;*.odt;*.sxw)|*.txt;*.doc;*.xml;*.htm;*.html;*.rtf;*.docx;*.pdf;*.odp;*.odt;*.sxw|MS Office files (*.doc;*.xml;*.rtf;*.docx)|*.doc;*.xml;*.rtf;*.docx|Open office formats (*.odp;*.odt;*.sxw)|*.odp;*.odt;*.sxw|Supported archives (*.rar;*.zip;*.7z;*.tar;*.arj;*.gz)|*.rar;*.zip;*.7z;*.tar;*.arj;*.gz;|EMail messages (*.eml;*.msg)|*.eml;*.msg;|{1}|All files (*.*)|*.*", 
                patterns,
                filter);
            // Called once by hand so the Activate button's visibility is right before the event is
            // subscribed. The assignment below may then raise the event and update it again.
            ActiveProduct_ProductActivated(null, EventArgs.Empty);
            Product.ActiveProduct.ProductActivated += ActiveProduct_ProductActivated;
            Product.ActiveProduct.Activated = ActivationMaker.IsActivated(Product.ActiveProduct);
        }

        /// <summary>
        /// Shows the Activate item only while the product is not activated. It is also called
        /// directly with a null sender, which it never reads.
        /// </summary>
        private void ActiveProduct_ProductActivated(object sender, EventArgs e)
        {
            activateButtonItem.Visible = !Product.ActiveProduct.Activated;
        }

        /// <summary>
        /// Turns each extension into a wildcard and joins them with ';'. For {".digest", ".dig"}
        /// this gives "*.digest;*.dig", and an empty array gives an empty string.
        /// </summary>
        private string GetDigestPatterns()
        {
            string[] all = new string[_digestExtentions.Length];
            for (int i = 0; i < all.Length; i++)
            {
                all[i] = string.Format("*{0}", _digestExtentions[i]);
            }
            return string.Join(@";", all);
        }

        /// <summary>
        /// The ribbon gallery and the template sync follow each other: a change in either is pushed
        /// to the other.
        /// </summary>
        private void _profileSync_TemplateChanged(object sender, TemplatesSync.TemplateEventArgs args)
        {
            _galleryProfileSync.SetActiveProfile(args.Name);
        }

        /// <summary>
        /// A template picked in the gallery is applied to the view through _profileSync.
        /// </summary>
        private void _galleryProfileSync_TemplateChanged(object sender, TemplatesSync.TemplateEventArgs args)
        {
            _profileSync.SetTemplate(args.Name);
        }

        /// <summary>
        /// Builds a new About form each time the property is read, bound to the executing assembly.
        /// It is protected virtual, so a derived form can return a different one.
        /// </summary>
        protected virtual AboutForm _AboutForm
        {
            get { return new AboutForm(System.Reflection.Assembly.GetExecutingAssembly()); }
        }

        private void digestRibbonPanel1_BeforeZoomPressed(object sender, Iveonik.Controls.WebbrowserIS.BeforeZoomPressedCancelEventArgs args)
        {
            // Cancels the browser's own zoom and moves the slider instead, so the slider stays the
            // only zoom source. The direction is cast to a step of the slider's 0 to 4 range.
            args.Cancel = true;
            zoomSlider.Value += (int)args.ZoomDirection;
        }

        /// <summary>
        /// Adds an empty "Network" tab with its own fill-docked panel and returns it for the caller
        /// to fill.
        /// </summary>
        public RibbonTabItem AddTab()
        {
            RibbonTabItem item = new RibbonTabItem();
            item.Text = @"Network";
            int i = 0;
            for (i = 0; i < ribbonControl1.Items.Count; i++)
            {
                // The templates tab is found by its Name, not its caption, so translating captions
                // does not affect the search.
                if (ribbonControl1.Items[i].Name == "templatesTab")
                {
                    // The new tab goes right after the templates tab. If no templates tab is
                    // found, the tab is never added to the items.
                    ribbonControl1.Items.Insert(i + 1, item);
                    break;
                }
            }

            // The panel is created and attached to the ribbon whether or not the tab was inserted.
            RibbonPanel panel = new RibbonPanel();
            ribbonControl1.Controls.Add(panel);
            panel.SuspendLayout();
            panel.ResumeLayout(false);
            panel.Dock = DockStyle.Fill;
            item.Panel = panel;
            return item;
        }

        /// <summary>
        /// Applies the template saved as "last" at the previous shutdown or digest run, on top of
        /// the default applied in the constructor.
        /// </summary>
        private void SetLastUsedProfile()
        {
            // A missing or broken template store must not stop the form from opening, so any error
            // here leaves the default template active.
            try
            {
                // The name is looked up in the store first, so a template that no longer exists is
                // never applied.
                if (_profileManager.ContainName(ProfileManager.Last.Name))
                {
                    _profileSync.SetTemplate(ProfileManager.Last.Name);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the current language id to the culture file under the given path. TryLoadCulture
        /// reads it back on the next start.
        /// </summary>
        private void SaveCulture(string path)
        {
            Ralrilor.Digest.View.CultureSettings culture = new Ralrilor.Digest.View.CultureSettings(TranslationManager.CurrentLanguage);
            culture.SaveToFile(System.IO.Path.Combine(path, 
                Ralrilor.Digest.View.CultureSettings.FileName));
        }
        private void digestRibbonPanel1_SourcesEnabledChanged(object sender, SourceEventArgs args)
        {
            SetMakeDigestButtonEnable(args.SourcesEnabled);
        }

        /// <summary>
        /// Three buttons start a digest. They are enabled and disabled together so they never
        /// disagree.
        /// </summary>
        private void SetMakeDigestButtonEnable(bool enabled)
        {
            makeDigestQuickStart.Enabled = enabled;
            makeDigestProcessingButton.Enabled = enabled;
            quickMakeDigest.Enabled = enabled;
        }

        private void FormProfile(string path)
        {
            _profileManager = new TemplatesManager(path);
        }

        /// <summary>
        /// Lets the host replace the window icon and the start button's image and icon.
        /// </summary>
        public void SetMainIcon(Icon icon, Image image)
        {
            this.Icon = icon;
            this.office2007StartButton.Image = image;
            this.office2007StartButton.Icon = icon;
        }

        private void LoadDigestFile(string filepath)
        {
            // Asks only when an unsaved generated digest or sources would be lost. A digest that
            // was loaded or saved is replaced without asking.
            if (_digestState == DigestState.DigestGenerated || digestRibbonPanel.Files.Count > 0)
            {
                if (MessageBox.Show(UserMessages.ClearsAllData, UserMessages.Warning, MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    return;
                }
            }
            // The path is pushed before the load is tried, so it enters the recent list even if
            // loading then fails. It is only written to disk when the caller saves the list.
            _recentFiles.Push(filepath);
            try
            {
                // LoadDigest reads and parses the file, and ShowDigest enables the digest actions.
                // An IO error shows the system message. Any other error, such as malformed digest
                // text, shows the corrupted-file message with the path appended.
                ShowDigest(LoadDigest(filepath));
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show(ex.Message, UserMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                return;
            }
            catch (Exception)
            {
                MessageBox.Show(UserMessages.FileCorrupted + filepath, UserMessages.Error, MessageBoxButtons.OK,
                                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // A loaded digest counts as saved, so closing the form will not prompt for it. The
            // source list is cleared and locked, because this digest has no sources behind it.
            _digestState = DigestState.DigestSaved;
            digestRibbonPanel.ShowDigest();
            digestRibbonPanel.ClearSources();
            digestRibbonPanel.SetEnableSources(false);
        }

        /// <summary>
        /// Reads the whole file and parses it with the TextProcessingResult text constructor. Any
        /// read or parse error reaches the caller.
        /// </summary>
        private static TextProcessingResult LoadDigest(string filepath)
        {
            string digestXml = null;
            using (System.IO.StreamReader sr = new System.IO.StreamReader(filepath))
            {
                digestXml = sr.ReadToEnd();
                sr.Close();
            }

            return new TextProcessingResult(digestXml);
        }

        private void ShowDigest(TextProcessingResult digest)
        {
            // Forces a full collection, with finalizers, before the new digest is shown, so the
            // previous result and its resources are freed first.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
            // The field is replaced even with null, so print, export and mail always see the
            // current result.
            _digestResult = digest;
            // A null result clears the state and disables save, print, export and mail, so those
            // actions never run without a digest.
            if (digest == null)
            {
                _digestState = DigestState.NoDigest;
                SetDigestActionsEnable(false);
                return;
            }
            SetDigestActionsEnable(true);
            // Show loads the result into the panel, then ShowDigest switches the panel to the
            // digest view.
            digestRibbonPanel.Show(digest);
            digestRibbonPanel.ShowDigest();
        }

        /// <summary>
        /// Collects the current view settings into a new TextProcessParams, releases the panel's
        /// resources, then runs the interaction dialog modally over this form. The dialog result is
        /// returned unchanged for the caller to test.
        /// </summary>
        private DialogResult GetDigest(IEnumerable<BaseSourceItem> files)
        {
            var settings = new TextProcessParams();
            _syncManager.GetTextSettingsFromView(settings);
            digestRibbonPanel.ClearResources();
            return _InteractionForm.ShowDialog(this, files, settings);
        }

        /// <summary>
        /// Append keeps the sources already listed. OpenSources is the path that replaces them.
        /// </summary>
        private void AppendSources_Click(object sender, EventArgs e)
        {
            if (openSourcesDialog.ShowDialog() == DialogResult.OK)
            {
                LoadFiles(openSourcesDialog.FileNames);
            }
        }

        /// <summary>
        /// Shared by open and append. It enables the source list, records the paths as recent, and
        /// adds them to the panel.
        /// </summary>
        private void LoadFiles(IEnumerable<string> files)
        {
            // The source list may have been locked by a loaded digest, so it is enabled before
            // files are added.
            digestRibbonPanel.SetEnableSources(true);
            AddRecentFiles(files);
            AddSourceFiles(files);
            // Save then reload, in that order, so the new entries reach the file and the menu is
            // rebuilt from the trimmed list.
            SaveRecentFiles();
            LoadRecentFiles();
        }

        /// <summary>
        /// Errors while writing the recent list are ignored, and the in-memory stack is left as it
        /// is.
        /// </summary>
        private void SaveRecentFiles()
        {
            try
            {
                new RecentFilesSaver().SaveFiles(recentFilePath, _recentFiles, _countRecentFiles);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends a single path without clearing the existing sources.
        /// </summary>
        private void LoadFile(string file)
        {
            var files = new List<string>();
            files.Add(file);
            LoadFiles(files);
        }

        private void AddSourceFiles(IEnumerable<string> files)
        {
            digestRibbonPanel.AddFiles(files);
            digestRibbonPanel.ShowSources();
        }

        /// <summary>
        /// Paths are pushed in order, so the last one given ends up newest. For [a, b], b is listed
        /// first in the menu.
        /// </summary>
        private void AddRecentFiles(IEnumerable<string> files)
        {
            foreach (string file in files)
            {
                _recentFiles.Push(file);
            }
        }

        /// <summary>
        /// If loading fails, the stack and the menu stay as they were.
        /// </summary>
        private void LoadRecentFiles()
        {
            try
            {
                var recentFile = new RecentFilesSaver();
                // Replaces the in-memory stack with what was just saved. The saver trims it to the
                // limit, so the list cannot grow past it between sessions.
                _recentFiles = recentFile.LoadListFiles(recentFilePath);
                FormRecentButtons();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds the recent column. The header label is added back first, then one numbered
        /// button per entry. For example, a stack of c, an empty entry and a gives "1. c" and "3.
        /// a".
        /// </summary>
        private void FormRecentButtons()
        {
            recentFilesContainer.SubItems.Clear();
            recentFilesContainer.SubItems.Add(recentDocumentsLabel);
            int number = 0;
            // The stack enumerates newest first, so the menu lists the latest file as 1. At most
            // 10 entries are shown.
            foreach (string s in _recentFiles)
            {
                if (number == _countRecentFiles)
                {
                    break;
                }
                if (!string.IsNullOrEmpty(s))
                {
                    recentFilesContainer.SubItems.Add(CreateButtonItemWithFile(number + 1, s));
                }
                // The counter also advances past empty entries, so the numbers shown can skip a
                // value, and empty entries still count toward the limit of 10.
                number++;
            }
        }

        /// <summary>
        /// The button text is the number and the file name. The full path goes into Tag for the
        /// click handler and into the tooltip. For 2 and C:\docs\a.txt the text is "2. a.txt".
        /// </summary>
        private ButtonItem CreateButtonItemWithFile(int number, string file)
        {
            ButtonItem item = new ButtonItem(file);
            item.Tag = file;
            item.Text = number.ToString()+ ". " + System.IO.Path.GetFileName(file);
            item.Tooltip = file;
            item.Click += recentFileButton_Click;
            return item;
        }

        /// <summary>
        /// Chooses by extension. A case-insensitive match with any digest extension loads the file
        /// as a digest, so ".DIG" matches ".dig". Any other file is opened as the only source,
        /// after confirmation if sources are listed.
        /// </summary>
        private void recentFileButton_Click(object sender, EventArgs e)
        {
            var item = (sender as ButtonItem);
            string file = (string)item.Tag;
            string ext = System.IO.Path.GetExtension(file);
            foreach (string extention in _digestExtentions)
            {
                if (string.Compare(extention, ext, true) == 0)
                {
                    LoadDigestFile(file);
                    return;
                }
            }
            OpenSource(file);
        }

        /// <summary>
        /// Uses the same extension test as recentFileButton_Click. Returns true when the path was
        /// handled as a digest, so the caller can fall back to opening it as a source.
        /// </summary>
        private bool TryLoadDigest(string path)
        {
            string ext = System.IO.Path.GetExtension(path);
            foreach (string extention in _digestExtentions)
            {
                if (string.Compare(extention, ext, true) == 0)
                {
                    LoadDigestFile(path);
                    return true;
                }
            }
            return false;
        }

        private void DesktopMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Shutdown saves run in one try block. The first failure skips the remaining steps and
            // is swallowed, so the window always closes.
            try
            {
                SaveRecentFiles();
                SaveLastUsedSettings();
                SaveCulture(IOSync.CurrentDataDirectory);
                SaveSettings();
                TryDeleteDir(Ralrilor.Digest.View.HtmlFormer.IconPath);
                SettingsFormManager.Instance.Save();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes the folder and everything under it. A missing folder or any failure is ignored.
        /// </summary>
        private static void TryDeleteDir(string dir)
        {
            try
            {
                if (System.IO.Directory.Exists(dir))
                {
                    System.IO.Directory.Delete(dir, true);
                }
            }
            catch 
            {
                
            }
        }

        private void SaveLastUsedSettings()
        {
            var settings = new TextProcessParams();
            _syncManager.GetTextSettingsFromView(settings);
            // The current view is stored as the template named "last", which the next start
            // restores.
            _profileManager.SaveSettingsAsTemplate("last", settings);
        }

        /// <summary>
        /// Erases files in the temp folder that are older than the timeout, which is 24 * 3600 =
        /// 86400. A failure does not stop the form from opening.
        /// </summary>
        private void ClearTmpFolder()
        {
            try
            {
                new TimeoutFileEraser
                    {
                        Folder = IOSync.TmpFolder,
                        Timeout = 24 * 3600
                    }.Erase();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saved settings are restored first, then recent files, then the command line. In this
        /// order a file opened from the command line is pushed onto the loaded list and not lost
        /// when the list is reloaded.
        /// </summary>
        private void DesktopMainForm_Load(object sender, EventArgs e)
        {
            DesktopSettings settings = new DesktopSettings();
            try
            {
                // A missing or unreadable settings file leaves the defaults from new
                // DesktopSettings().
                settings = (DesktopSettings)DesktopSettings.LoadFromFile(desktopSettingsPath, settings.GetType());
            }
            catch
            {
            }

            AddToTopPanel(settings);
            // The saved zoom step goes to the panel and the slider. Setting the slider can also
            // raise ValueChanged, which sets the panel font again to the same step.
            digestRibbonPanel.FontSize = settings.Zoom;
            zoomSlider.Value = settings.Zoom;
            try
            {
                LoadRecentFiles();
            }
            catch
            {
            }
            ProcessCommandLine(_args);
            // Registers the form with SettingsFormManager, which FormClosed saves.
            SettingsFormManager.Instance.AddForm(this);
        }

        private void ProcessCommandLine(string[] args)
        {
            // A first argument that names an existing digest file is opened as a digest, any other
            // existing file as a source. Other arguments are treated as a source list, which may
            // also start a remoting server.
            if (args != null && args.Length > 0 && System.IO.File.Exists(args[0]))
            {
                if (TryLoadDigest(args[0]))
                    return;
                OpenSource(args[0]);
            }
            else
            {
                string str = "";
                foreach (string s in args)
                {
                    str += s;
                }
                // When the command line names a remoting channel, a server is started on it, so
                // another process can later push digest text into this window.
                if (CommandLineFileExtractor.IsNetRemoting(args))
                {
                    string remoteChannelName = CommandLineFileExtractor.GetRemoteChannelName(args);
                    NetRemotingServer srv = new NetRemotingServer(remoteChannelName);
                    srv.GetDataFromClient += srv_GetDataFromClient;
                    srv.Start();
                }
                // Files named on the command line. OpenSources ignores a null result.
                IEnumerable<string> files 
                    = CommandLineFileExtractor.GetFileFromDigestCommandLine(args);
                OpenSources(files);
            }
        }

        /// <summary>
        /// Signature that matches SetRefreshedData, so it can be marshalled with Invoke or
        /// BeginInvoke.
        /// </summary>
        private delegate void ChangeData(string text);

        /// <summary>
        /// Text from a remote client is parsed as digest XML and shown like a loaded file. Bad data
        /// is ignored so the window stays usable.
        /// </summary>
        private void SetRefreshedData(string digestXml)
        {
            try
            {
                // A successful remote digest is treated as saved and locks the source list, the
                // same as opening a digest file.
                ShowDigest(new TextProcessingResult(digestXml));
                _digestState = DigestState.DigestSaved;
                digestRibbonPanel.ShowDigest();
                digestRibbonPanel.ClearSources();
                digestRibbonPanel.SetEnableSources(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called by the remoting server with the text a client sent. SetRefreshedData is run
        /// through a ChangeData delegate, blocking with Invoke in one branch and queuing with
        /// BeginInvoke in the other.
        /// </summary>
        private void srv_GetDataFromClient(object sender, ClentData args)
        {
            if (!InvokeRequired)
            {
                Invoke(new ChangeData(SetRefreshedData), args.Text);
            }
            else
            {
                BeginInvoke(new ChangeData(SetRefreshedData), args.Text);
            }
        }

        private void AddToTopPanel(DesktopSettings settings)
        {
            
        }

        /// <summary>
        /// Walks the items and, recursively, every ItemContainer's sub-items. Each item whose Name
        /// matches is added to the quick access toolbar, so several matches are all added.
        /// </summary>
        private void AddQuickItem(SubItemsCollection items, string name)
        {
            foreach (BaseItem item in items)
            {
                if (item.Name == name)
                {
                    ribbonControl1.AddItemToQuickAccessToolbar(item);
                }

                if (item is ItemContainer)
                {
                    AddQuickItem((item as ItemContainer).SubItems, name);
                }
            }
        }

        /// <summary>
        /// After loading, the recent list is saved and reloaded so the digest file appears in the
        /// menu straight away.
        /// </summary>
        private void openDigestButton_Click(object sender, EventArgs e)
        {
            if (openDigestDialog.ShowDialog(this) == DialogResult.OK)
            {
                LoadDigestFile(openDigestDialog.FileName);
                SaveRecentFiles();
                LoadRecentFiles();
            }
        }

        private DialogResult TrySaveDigest()
        {
            // Save errors are reported but not rethrown; a failed write returns Cancel, the same as
            // a cancelled dialog, so the digest still counts as unsaved.
            DialogResult result = saveDigestFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    SaveDigest(digestRibbonPanel.TextProcessingResult, saveDigestFileDialog.FileName);
                }
                catch
                {
                    MessageBoxEx.Show(UserMessages.CannotSaveDigest);
                    result = DialogResult.Cancel;
                }

            }

            return result;
        }

        /// <summary>
        /// Writes the digest's XML form, replacing any existing file. The writer is disposed even
        /// if writing throws, and the exception reaches the caller.
        /// </summary>
        private static void SaveDigest(TextProcessingResult digest, string filename)
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filename))
            {
                sw.Write(digest.ToXMLString());
            }
        }

        /// <summary>
        /// Opens a single path as the new source list, with the same prompt as OpenSources.
        /// </summary>
        private void OpenSource(string filepath)
        {
            var list = new List<string>();
            list.Add(filepath);
            OpenSources(list);
        }

        /// <summary>
        /// A null list is ignored. A non-empty source list is only replaced after the user agrees
        /// to lose it.
        /// </summary>
        private void OpenSources(IEnumerable<string> files)
        {
            if (files == null)
            {
                return;
            }
            if (digestRibbonPanel.Files.Count > 0)
            {
                if (MessageBox.Show(UserMessages.ClearsAllData, UserMessages.Warning, MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    return;
                }
            }
            // Opening replaces the list, while Append (LoadFiles alone) adds to it. This clear is
            // the only difference between the two.
            digestRibbonPanel.ClearSources();
            LoadFiles(files);
        }

        private void clipboardButton_Click(object sender, EventArgs e)
        {
            // Nothing is added when the clipboard has no text, which keeps empty clipboard sources
            // out of the list.
            string text = Clipboard.GetText();
            if (!string.IsNullOrEmpty(text))
            {
                digestRibbonPanel.AddClipboard();
                digestRibbonPanel.ShowSources();
            }
        }

        /// <summary>
        /// Creates one sync object for each group of ribbon controls and registers it with
        /// _syncManager, so GetTextSettingsFromView and SetTextSettingsToView cover every group.
        /// The requisition check boxes and buttons go to two sync objects, with the arguments in
        /// mirrored order.
        /// </summary>
        private void FormManager()
        {
            RequisitionsCheckBoxSync requisitionsSync = new RequisitionsCheckBoxSync(digestCheckBox, keywordsCheckBox,
                                                                                     namedEntitiesCheckBox,
                                                                                     sourceCheckBox,
                                                                                     digestButton, keywordsButton,
                                                                                     entitiesButton, sourceButton);

            RequisitionsButtonsSync requisitionsButtonsSync = new RequisitionsButtonsSync
                (digestButton, keywordsButton, entitiesButton, sourceButton,
                 digestCheckBox, keywordsCheckBox, namedEntitiesCheckBox,
                 sourceCheckBox);
            PreprocessingCheckBoxSync preprocessingSync = new PreprocessingCheckBoxSync(removeDosFormatingCheckBox,
                                                                                        useUnicodeCheckBox);
            DigestSettingsSync digestSettingsSync = new DigestSettingsSync(
                relativeDigestSizeCheckBox, absoluteDigestSizeCheckBox, relativeCountDigestSents,
                absoluteCountDigestSenences, digestCheckBox);
            KeywordsSettingsSync keywordsSettingsSync = new KeywordsSettingsSync(detectSetExpressionsCheckBox,
                                                                                 autodetectionCountCheckBox,
                                                                                 keywordsCount, keywordsCheckBox);

            // Each word-list sync gets its own WordsForm instance, its ribbon button and this
            // form.
            OwnKeywordsSync ownKeywordsSync = new OwnKeywordsSync(new WordsForm(), myKeywordsButton, this);
            OwnStopWordsSync ownStopwordsSync = new OwnStopWordsSync(new WordsForm(), myStopwordsButton, this);
            ConversionRadioButtonsSync conversionSync = new ConversionRadioButtonsSync(preferVectorCheckBox,
                                                                                       vectorOnlyCheckBox,
                                                                                       prefferOCRCheckBox,
                                                                                       ocrOnlyCheckBox);

            _syncManager.AddItem(requisitionsSync);
            _syncManager.AddItem(requisitionsButtonsSync);
            _syncManager.AddItem(preprocessingSync);
            _syncManager.AddItem(digestSettingsSync);
            _syncManager.AddItem(keywordsSettingsSync);
            _syncManager.AddItem(ownKeywordsSync);
            _syncManager.AddItem(ownStopwordsSync);
            _syncManager.AddItem(conversionSync);
        }

        /// <summary>
        /// Opens the template manager on a refreshed store, passing the current view settings and
        /// the active template.
        /// </summary>
        private void profile_LaunchDialog(object sender, EventArgs e)
        {
            _profileManager.Refresh();
            var settings = new TextProcessParams();
            _syncManager.GetTextSettingsFromView(settings);

            var profile = new ProfileManagerForm(_profileManager);
            profile.ShowDialog(this, settings, _profileSync.CurrentProfileTemplate);
            // The gallery is updated whatever the dialog did, since templates may have been added
            // or removed.
            _galleryProfileSync.Update();
            // Settings are reloaded only when the dialog asks for it and a template is active.
            // Otherwise the view keeps what the user had.
            if (profile.NeedReloadSettings && profile.ActiveProfileName != null)
            {
                _syncManager.SetTextSettingsToView(_profileManager.LoadTemplate(profile.ActiveProfileName));
            }
            // ActiveProfileName is passed on even when it is null.
            _galleryProfileSync.SetActiveProfile(profile.ActiveProfileName);
            // Gallery contents changed, so the ribbon bars must be laid out again to fit.
            RecalcPerformLayout(this.ribbonControl1);
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which may ask whether to save an unsaved digest.
            Close();
        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            _AboutForm.ShowDialog(this);
        }

        private void DesktopMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Prompts only for a generated digest that has not been saved. Yes saves first and
            // cancels the close if the save dialog is cancelled. No closes and discards the
            // digest. Cancel keeps the form open.
            if (_digestState == DigestState.DigestGenerated)
            {
                switch (MessageBox.Show(UserMessages.CloseAllData, UserMessages.Warning, 
                    MessageBoxButtons.YesNoCancel,
                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1))
                {
                    case DialogResult.Yes:
                        if (TrySaveDigest() == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                        }
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }


        private void TranslationManager_LanguageChanged(object sender, EventArgs e)
        {
            Translate();
        }

        private void language_CheckedChanged(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ButtonItem item = (sender as DevComponents.DotNetBar.ButtonItem);
            // Language items share one option group. Only the newly checked item sets the
            // language, so the uncheck of the old item does nothing.
            if (item.Checked)
            {
                TranslationManager.CurrentLanguage = (string)item.Tag;
            }
        }

        /// <summary>
        /// Checks the first button whose Tag matches the language. With no match, all buttons stay
        /// as they are.
        /// </summary>
        private void CheckLanguageButton(string language)
        {
            foreach (ButtonItem item in languageButton.SubItems)
            {
                // Tags are compared case-insensitively, so "en" and "EN" select the same button.
                if (CompareLang(item, language))
                {
                    item.Checked = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Compares the button's Tag, cast to string, with the language id, ignoring case under the
        /// current culture.
        /// </summary>
        private bool CompareLang(ButtonItem button, string lang)
        {
            if (string.Compare((string) button.Tag, lang, true) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies captions after a language change. Template names and the gallery come first.
        /// Captions read from the language file fall back to their current text or to the English
        /// fields. Fixed captions are copied from the protected fields, then SystemText and zoom
        /// are refreshed and the layout is rebuilt.
        /// </summary>
        protected virtual void Translate()
        {
            _profileManager.Translate();
            _galleryProfileSync.Translate();

            activateButtonItem.Text = TranslationManager.GetString(_sectionRibbon, "activateButtonItemText", activateButtonItemText);
            zoomSlider.Text = TranslationManager.GetString(_sectionRibbon, "ribbonZoomSliderText", ribbonZoomSliderText);
            // Tab captions use their current text as the fallback, so a missing key keeps whatever
            // is already shown.
            quickStartTab.Text = TranslationManager.GetString(_sectionRibbon, "quickStartTab", quickStartTab.Text);
            processingSettingTab.Text = TranslationManager.GetString(_sectionRibbon, "processingSettingTab", processingSettingTab.Text);
            templatesTab.Text = TranslationManager.GetString(_sectionRibbon, "templatesTab", templatesTab.Text);

            // These captions are taken from the fields as they are, without a lookup and without
            // recalculating the item size.
            recentDocumentsLabel.Text = recentDocumentsLabelTranslate;
            saveDigestButton.Text = saveDigestButtonTranslate;
            openSourceButton.Text = openSourceButtonTranslate;
            appendSourcesButton.Text = appendSourcesButtonTranslate;
            clipboardButton.Text = clipboardButtonTranslate;
            openDigestButton.Text = openDigestButtonTranslate;
            exitButton.Text = exitButtonTranslate;
            openSourceQuickStart.Text = openSourceQuickStartTranslate;
           
            saveDigestQuickStart.Text = saveDigestQuickStartTranslate;

            printButton.Text = printTranslate;
            printSubButton.Text = printSubTranslate;
            quickPrintSubButton.Text = printQuickTranslate;
            printPreviewSubButton.Text = printPreviewTranslate;
            exportButton.Text = exportTranslate;
            exportSubButton.Text = exportSubTranslate;
            quickExportSubButton.Text = exportQuickTranslate;
            mailButton.Text = mailTranslate;
            // TranslateRibbonItem also recalculates each item's size, which the plain assignments
            // above do not.
            TranslateRibbonItem(digestButton, digestTranslate);
            TranslateRibbonItem(digestCheckBox, digestTranslate);
            TranslateRibbonItem(keywordsButton, keywordsTranslate);
            TranslateRibbonItem(keywordsCheckBox, keywordsTranslate);
            TranslateRibbonItem(entitiesButton, namedEntitiesTranslate);
            TranslateRibbonItem(namedEntitiesCheckBox, namedEntitiesTranslate);
            TranslateRibbonItem(sourceButton, sourceTranslate);
            TranslateRibbonItem(sourceCheckBox, sourceTranslate);
            TranslateRibbonItem(makeDigestProcessingButton, makeDigestTranslate);
            TranslateRibbonItem(makeDigestQuickStart, makeDigestTranslate);
            TranslateRibbonItem(makeDigestTemplates, makeDigestTranslate);
            TranslateRibbonItem(makeDigestSettings, makeDigestTranslate);
            TranslateRibbonItem(useUnicodeCheckBox, useUnicodeNormalizationTranslate);
            TranslateRibbonItem(removeDosFormatingCheckBox, removeDosFormatingTranslate);
            TranslateRibbonItem(languageButton, languageTranslate);
            TranslateRibbonItem(generalHelpButton, generalHelpTranslate);
            TranslateRibbonItem(helpButton, helpTranslate);
            TranslateRibbonItem(aboutButton, aboutTranslate);
            TranslateRibbonItem(checkUpdatesButton, checkUpdatesTranslate);
            TranslateRibbonItem(relativeDigestSizeCheckBox, relativeDigestSizeTranslate);
            TranslateRibbonItem(absoluteDigestSizeCheckBox, absoluteDigestSizeTranslate);
            TranslateRibbonItem(detectSetExpressionsCheckBox, detectSetExpressionsTranslate);
            TranslateRibbonItem(autodetectionCountCheckBox, autoDetectKeywordsCountTranslate);
            TranslateRibbonItem(countKeywords, keywordsCountTranslate);
            TranslateRibbonItem(myKeywordsButton, myKeywordsTranslate);
            TranslateRibbonItem(myStopwordsButton, myStopWordsTransalte);
            TranslateRibbonItem(vectorOnlyCheckBox, messageConverterVectorOnly);
            TranslateRibbonItem(ocrOnlyCheckBox, messageConverterOCROnly);
            TranslateRibbonItem(prefferOCRCheckBox, messageConverterPreferOCR);
            TranslateRibbonItem(preferVectorCheckBox, messageConverterPreferVector);
            TranslateRibbonItem(saveAsTemplate, saveAsTemplateTranslate);
            // System text and zoom captions are refreshed before the layout passes below measure
            // the ribbon.
            TranslateSystemText();
            InitZoom();

            // Layout is recalculated twice. Bars resized in the first pass can change the panel
            // widths the second pass measures against.
            RecalcPerformLayout(ribbonControl1);
            RecalcPerformLayout(ribbonControl1);

            Invalidate(true);
        }

        private void TranslateSystemText()
        {
            // Every string property of the ribbon's system text is translated by reflection, so
            // new properties are covered without code changes. Non-string properties are left
            // alone.
            foreach (var propInfo in ribbonControl1.SystemText.GetType().GetProperties())
            {
                if (propInfo.PropertyType == typeof(string))
                {
                    // The English file is looked up first, with the control's built-in text as its
                    // default. Its result then becomes the fallback for the current language, so a
                    // string missing from the current file shows in English instead of going
                    // blank.
                    string englishText =
                        TranslationManager.GetFileForID("EN").GetString(_sectionSystemText, propInfo.Name,
                                                                        (string)
                                                                        propInfo.GetValue(ribbonControl1.SystemText,
                                                                                          null));
                    propInfo.SetValue(ribbonControl1.SystemText,
                                      TranslationManager.GetString(_sectionSystemText, propInfo.Name, englishText), null);
                }
            }
        }

        /// <summary>
        /// Enables PDF conversion and sets the converter's auto-delete and start-wait values, 120
        /// and 30, in whatever units Converters defines. It runs before any source can be opened.
        /// </summary>
        private static void SetPdfSettings()
        {
            Converters.PDFEnable = true;
            Converters.AutoDeletingTime = 120;
            Converters.WaitingForStartTime = 30;
        }

        /// <summary>
        /// Sets the text and recomputes the item's size, so its bar can lay it out at the new
        /// width.
        /// </summary>
        protected static void TranslateRibbonItem(BaseItem item, string text)
        {
            item.Text = text;
            item.RecalcSize();
        }

        /// <summary>
        /// Visits only the RibbonBars directly inside each RibbonPanel. Each bar's layout is
        /// recalculated first, then the panel runs PerformLayout.
        /// </summary>
        private void RecalcPerformLayout(RibbonControl ribbonControl)
        {
            foreach (Control control in ribbonControl.Controls)
            {
                if (control is RibbonPanel)
                {
                    var rp = control as RibbonPanel;
                    foreach (var ctrl in rp.Controls)
                    {
                        if (ctrl is RibbonBar)
                        {
                            var rb = ctrl as RibbonBar;
                            rb.RecalcLayout();
                        }
                    }
                    rp.PerformLayout();
                }
            }
        }

        private void saveAsTemplate_Click(object sender, EventArgs e)
        {
            // TemplateNameForm is the prompt that asks the user for the template name.
            var extractor = new TemplateNameForm();
            var settings = new TextProcessParams();
            _syncManager.GetTextSettingsFromView(settings);
            // A null name means the user cancelled, and the gallery is left as it was.
            string newName = UserTemplateInteractor.SaveTemplate(extractor, _profileManager, settings);
            if (newName != null)
            {
                _galleryProfileSync.Update();
                _galleryProfileSync.SetActiveProfile(newName);
                RecalcPerformLayout(ribbonControl1);
            }
        }

        /// <summary>
        /// Modal error box owned by this form, with the localized error title.
        /// </summary>
        private void ShowError(string message)
        {
            MessageBox.Show(this, message, UserMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        private void helpButton_Click(object sender, EventArgs e)
        {
            HelpLoader.Instance.ShowHelp(this);
        }


        private void checkUpdatesButton_Click(object sender, EventArgs e)
        {
            UpdateReminder.ManualCheckForUpdates();
        }

        /// <summary>
        /// Raised whenever the slider value changes, whether set in code or by the user. Errors are
        /// swallowed so zooming never interrupts the user.
        /// </summary>
        private void zoomSlider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetZoomText();
            }
            catch
            {

            }
        }

        private void SetZoomText()
        {
            try
            {
                // The slider value (0 to 4) is used directly as the panel's font size step. The
                // status bar is then laid out again because the label width may change.
                digestRibbonPanel.FontSize = this.zoomSlider.Value;
                
                zoomSlider.RecalcSize();
                zoomSlider.Parent.RecalcSize();
                statusBar.RecalcLayout();
                statusBar.PerformLayout();
            }
            catch
            {
            }
        }

        private int GetAssociativePercent(int font)
        {
            // Maps a zoom step to a percentage, 25 points per step with step 3 at 100%. For
            // example 0 gives 25, 2 gives 75, 3 gives 100 and 4 gives 125.
            return 100 + (font - 3) * 25;
        }

        /// <summary>
        /// Adds one button per language id, in the order TranslationManager returns them.
        /// </summary>
        private void FormLanguages()
        {
            foreach (string id in TranslationManager.GetLanguages())
            {
                LngFile lngFile = TranslationManager.GetFileForID(id);
                AddLanguageButton(lngFile);
            }
        }

        /// <summary>
        /// Every language item shares the option group "lang", so checking one unchecks the rest.
        /// The Tag holds the id that language_CheckedChanged applies.
        /// </summary>
        private void AddLanguageButton(LngFile lngFile)
        {
            string group = "lang";
            DevComponents.DotNetBar.ButtonItem item = new DevComponents.DotNetBar.ButtonItem();
            // If the flag image is missing or unreadable, the language button simply shows no
            // image.
            item.Text = LngAdvanced.Instance[lngFile.ID].Name;
            item.Tag = lngFile.ID;
            item.OptionGroup = group;
            item.CheckedChanged += language_CheckedChanged;
            item.CanCustomize = false;
            // Flag images are looked up relative to the executable folder, not the data directory.
            string exeDir = IOSync.ExeDirectory;
            string imageFilename = LngAdvanced.Instance[lngFile.ID].Flag;
            string fullPathToImage = System.IO.Path.Combine(exeDir, imageFilename);
            try
            {
                item.Image = new Bitmap(fullPathToImage);
            }
            catch
            {
            }

            languageButton.SubItems.Add(item);
        }

        /// <summary>
        /// Stores the zoom step and the names of quick access buttons. DesktopMainForm_Load reads
        /// the zoom back from the same file.
        /// </summary>
        private void SaveSettings()
        {
            DesktopSettings settings = new DesktopSettings();
            settings.Zoom = zoomSlider.Value;
            foreach (BaseItem item in ribbonControl1.QuickToolbarItems)
            {
                // Only button items are stored for the quick access toolbar. Other item types are
                // not restored.
                if (item is ButtonItem)
                {
                    settings.QuickBarElements.Add(item.Name);
                }
            }

            // Overwrites the file on each close. An exception here reaches the try block in
            // FormClosed and skips the steps after it.
            settings.SaveToFile(desktopSettingsPath);
        }

        /// <summary>
        /// Fills textZooms in slider order, step 0 smallest to 4 largest, then reapplies the
        /// current slider value.
        /// </summary>
        private void InitZoom()
        {
            textZooms[0] = smallestText;
            textZooms[1] = smallerText;
            textZooms[2] = mediumText;
            textZooms[3] = largerText;
            textZooms[4] = lagestText;
            SetZoomText();
        }

        private void office2007StartButton_Click(object sender, EventArgs e)
        {
            // Recomputed each time the start menu opens, because the clipboard can change at any
            // time.
            if (Clipboard.ContainsText())
            {
                clipboardButton.Enabled = true;
            }
            else
            {
                clipboardButton.Enabled = false;
            }
        }

        /// <summary>
        /// Full print shows a settings form and uses the export scheme. Quick print and preview
        /// take only the digest.
        /// </summary>
        private void print_Click(object sender, EventArgs e)
        {
            var form = new RibbonExportSettingsForm(Icon);
            ExportPrintManager.Print(this, form, _digestResult, LoadDigestScheme());
        }

        private void quickPrint_Click(object sender, EventArgs e)
        {
            ExportPrintManager.QuickPrint(this, _digestResult);
        }

        private void printPreview_Click(object sender, EventArgs e)
        {
            ExportPrintManager.PrintPreview(this, _digestResult);
        }

        /// <summary>
        /// Full export shows a settings form and uses the freshly read scheme. Quick export takes
        /// only the digest.
        /// </summary>
        private void export_Click(object sender, EventArgs e)
        {
            var form = new RibbonExportSettingsForm(Icon);
            ExportToHtmlManager.Export(this, form, _digestResult, LoadDigestScheme());
        }

        private void quickExport_Click(object sender, EventArgs e)
        {
            ExportToHtmlManager.QuickExport(this, _digestResult);
        }

        /// <summary>
        /// Writes the digest to a temp file named from the current time, hands it to the mail
        /// helper, then removes it.
        /// </summary>
        private void mail_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            // Uses the invariant full date/time pattern with ':' replaced by '-', because Windows
            // file names cannot contain colons. For example 13:05:09 becomes 13-05-09.
            string timeStamp = now.ToString("F", System.Globalization.DateTimeFormatInfo.InvariantInfo).Replace(":", "-");
            // The temp file goes into the user temp folder and ends with the first digest
            // extension, ".digest" by default.
            string tempDig = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                                                    timeStamp + _digestExtentions[0]);
            // If this write throws, the mail step and the delete are skipped.
            SaveDigest(_digestResult, tempDig);
            ExportMessage.SendCurrentDigestByMessage(tempDig);
            try
            {
                // The temp copy is only needed while the message is handed off. A failed delete is
                // ignored.
                System.IO.File.Delete(tempDig);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The six items that need a shown digest. They are toggled together by ShowDigest, so they
        /// never disagree.
        /// </summary>
        private void SetDigestActionsEnable(bool enable)
        {
            saveDigestButton.Enabled = enable;
            saveDigestQuickStart.Enabled = enable;
            printButton.Enabled = enable;
            exportButton.Enabled = enable;
            mailButton.Enabled = enable;
            quicksaveDigest.Enabled = enable;
        }

        private TextProcessingResult LoadDigestScheme()
        {
            // The export scheme is reread from the executable folder on every print or export, so
            // edits to it take effect without a restart.
            try
            {
                string baseDir = IOSync.ExeDirectory;
                string digSchemeFilename = System.IO.Path.Combine(baseDir, _digestExportSchemeFile);
                _schemeDigest = LoadDigest(digSchemeFilename);
            }
            catch
            {
                // A missing or unreadable scheme falls back to an empty result with default
                // settings, so print and export still work.
                _schemeDigest = new TextProcessingResult(new List<string>(), new TextProcessParams());
            }

            return _schemeDigest;
        }

        private void statusBar_Resize(object sender, EventArgs e)
        {
            // A status bar resize raises the form's resize-begin, so listeners see the changed
            // client area.
            OnResizeBegin(EventArgs.Empty);
        }

        /// <summary>
        /// Runs before the form exists. An unreadable or missing culture file falls back to
        /// English.
        /// </summary>
        public static void TryLoadCulture()
        {
            // These defaults apply if the file cannot be read. The user-message translator is set
            // up before any language is set.
            Ralrilor.Digest.View.CultureSettings culture = new Ralrilor.Digest.View.CultureSettings();
            UserMessages.InitTranslater();
            try
            {
                culture =
                    (Ralrilor.Digest.View.CultureSettings)
                    Ralrilor.BaseSerializator.LoadFromFile(System.IO.Path.Combine(IOSync.CurrentDataDirectory,
                                                                Ralrilor.Digest.View.CultureSettings.FileName),
                                         culture.GetType());
                TranslationManager.CurrentLanguage = culture.Culture;
            }
            catch (Exception)
            {
                // "EN" is the same id that TranslateSystemText uses for its English fallback file.
                TranslationManager.CurrentLanguage = "EN";
            }
        }

        /// <summary>
        /// Quick help is shown at start until the user turns it off. ShowAgainInfo returns the new
        /// choice, which SettingsFormManager saves on close.
        /// </summary>
        private void DesktopMainForm_Shown(object sender, EventArgs e)
        {
            if (SettingsFormManager.Instance.ShowQuickHelpInfo)
            {
                BasicInfoForm bif = new BasicInfoForm();
                SettingsFormManager.Instance.ShowQuickHelpInfo = bif.ShowAgainInfo(digestRibbonPanel.splashPanel);                
            }
        }

        /// <summary>
        /// Opens the home site in the default handler. Any failure to start it is ignored.
        /// </summary>
        private void goHomeSiteLabel_Click(object sender, EventArgs e)
        {
            try
            {
                DesktopOpener.Open("http://www.homesite.example");
            }
            catch
            {
            }
        }

        private void AppCommandTheme_Executed(object sender, EventArgs e)
        {
            ICommandSource cmdSource = sender as ICommandSource;
            // A string parameter is parsed as an eStyle name, e.g. "Office2010Blue". A Color
            // parameter only tints the current style.
            if (cmdSource.CommandParameter is string)
            {
                // Enum.Parse throws if the text is not an eStyle name. Each designer style button
                // passes a name such as "Office2007Black".
                eStyle style = (eStyle)Enum.Parse(typeof(eStyle), cmdSource.CommandParameter.ToString());
                StyleManager.ChangeStyle(style, Color.Empty);
            }
            else if (cmdSource.CommandParameter is Color)
            {
                StyleManager.ColorTint = (Color)cmdSource.CommandParameter;
            }
        }

        /// <summary>
        /// Applies each hovered color as a tint straight away. ExpandChange restores the base style
        /// if no color is finally picked.
        /// </summary>
        private void buttonStyleCustom_ColorPreview(object sender, DevComponents.DotNetBar.ColorPreviewEventArgs e)
        {
            StyleManager.ColorTint = e.Color;
        }

        private void buttonStyleCustom_ExpandChange(object sender, EventArgs e)
        {
            // The style in use is remembered when the picker opens. If it closes without a pick,
            // that style is restored, which undoes the tint applied by previews.
            if (buttonStyleCustom.Expanded)
            {
                m_ColorSelected = false;
                m_BaseStyle = StyleManager.Style;
            }
            else if (!m_ColorSelected)
                StyleManager.ChangeStyle(m_BaseStyle, Color.Empty);
        }

        /// <summary>
        /// The picked color is stored as the CommandParameter, so AppCommandTheme applies it as a
        /// tint when the command executes.
        /// </summary>
        private void buttonStyleCustom_SelectedColorChanged(object sender, EventArgs e)
        {
            m_ColorSelected = true;
            buttonStyleCustom.CommandParameter = buttonStyleCustom.SelectedColor;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The check runs only on key-down messages, so each combination acts once per press
            // and not again on release.
            if (msg.Msg == 256 || msg.Msg == 260) //WM_KEYDOWN or WM_SYSKEYDOWN
            {
                switch (keyData)
                {
                    // Shift+Tab and Shift+N only reveal the style menu and the custom color
                    // picker, which start hidden. The key still goes on to the base handler below,
                    // so normal Tab and typing keep working.
                    case Keys.Shift | Keys.Tab:
                        buttonChangeStyle.Visible = true;
                        this.Update();
                        this.Refresh();
                        break;
                    case Keys.Shift | Keys.N:
                        buttonStyleCustom.Visible = true;
                        this.Update();
                        this.Refresh();
                        break;
                }
            }
            // Every key, including the two above, is passed on so the ribbon shortcuts (F9,
            // Ctrl+O, Ctrl+S and others) still fire.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Runs the activation flow, then reads the activation state again. The ProductActivated
        /// handler shows the Activate item only while not activated.
        /// </summary>
        private void activateButtonItem_Click(object sender, EventArgs e)
        {
            ActivationMaker.CanRunProgram(Product.ActiveProduct);
            Product.ActiveProduct.Activated = ActivationMaker.IsActivated(Product.ActiveProduct);
        }

        /// <summary>
        /// Runs the processing dialog on the current sources. On OK the view settings are saved as
        /// "last", and the result is shown as an unsaved digest.
        /// </summary>
        private void getDigestCommand_Executed(object sender, EventArgs e)
        {
            if (GetDigest(digestRibbonPanel.Files) == DialogResult.OK)
            {
                var settings = new TextProcessParams();
                _syncManager.GetTextSettingsFromView(settings);
                // Checked before saving, because the gallery only needs a refresh when "last" is
                // being created for the first time.
                bool contains = _profileManager.ContainName(ProfileManager.Last.Name);
                _profileManager.SaveSettingsAsTemplate("last", settings);
                if (!contains)
                {
                    _profileManager.Refresh();
                    _galleryProfileSync.Update();
                }
                // Marks the digest as unsaved so that closing prompts. A cancelled dialog clears
                // the state instead, unless a digest is still shown.
                _digestState = DigestState.DigestGenerated;

                // ShowDigest also enables the save, print, export and mail items for the new
                // result.
                ShowDigest(_InteractionForm.TextProcessingResult);
            }
            else if (digestRibbonPanel.TextProcessingResult == null)
            {
                _digestState = DigestState.NoDigest;
            }
            // The dialog may leave large intermediate results behind, so a full collection runs
            // whatever the outcome.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }

        /// <summary>
        /// Open replaces the sources after confirmation; see OpenSources.
        /// </summary>
        private void openSourceCommand_Executed(object sender, EventArgs e)
        {
            if (openSourcesDialog.ShowDialog() == DialogResult.OK)
            {
                OpenSources(openSourcesDialog.FileNames);
            }
        }

        private void saveRecapCommand_Executed(object sender, EventArgs e)
        {
            // Without a shown digest there is nothing to save, so the save dialog is not opened.
            if (digestRibbonPanel.TextProcessingResult == null)
            {
                return;
            }
            if (TrySaveDigest() == DialogResult.OK)
            {
                // The state changes only after a successful save, so a cancelled save still
                // prompts on close.
                _digestState = DigestState.DigestSaved;
            }
        }

        private void digestRibbonPanel_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It builds three ribbon tabs, the start menu, the quick access buttons,
        /// the status bar zoom slider (maximum 4, starting at 2) and the digest panel, and hooks
        /// their events. Buttons that share a Command run one handler. Four make-digest items use
        /// getDigestCommand, three open items use openSourceCommand, three save items use
        /// saveRecapCommand, and every style item uses AppCommandTheme. The dialog filters set here
        /// are replaced in the constructor.
        /// </summary>
        protected virtual void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesktopMainForm));
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.integerInput1 = new DevComponents.Editors.IntegerInput();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.integerInput2 = new DevComponents.Editors.IntegerInput();
            this.controlContainerItem4 = new DevComponents.DotNetBar.ControlContainerItem();
            this.ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel2 = new DevComponents.DotNetBar.RibbonPanel();
            this.analizeRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.makeDigestQuickStart = new DevComponents.DotNetBar.ButtonItem();
            this.getDigestCommand = new DevComponents.DotNetBar.Command(this.components);
            this.mainSettingsRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.digestCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.keywordsCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer9 = new DevComponents.DotNetBar.ItemContainer();
            this.namedEntitiesCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.sourceCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.fileRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.openSourceQuickStart = new DevComponents.DotNetBar.ButtonItem();
            this.openSourceCommand = new DevComponents.DotNetBar.Command(this.components);
            this.saveDigestQuickStart = new DevComponents.DotNetBar.ButtonItem();
            this.saveRecapCommand = new DevComponents.DotNetBar.Command(this.components);
            this.templatesPanel = new DevComponents.DotNetBar.RibbonPanel();
            this.analizeRibbon3 = new DevComponents.DotNetBar.RibbonBar();
            this.makeDigestTemplates = new DevComponents.DotNetBar.ButtonItem();
            this.personalTemplatesRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.buttonItem61 = new DevComponents.DotNetBar.ButtonItem();
            this.profilesGallery = new DevComponents.DotNetBar.GalleryContainer();
            this.actionsRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.saveAsTemplate = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.analizeRibbon2 = new DevComponents.DotNetBar.RibbonBar();
            this.makeDigestSettings = new DevComponents.DotNetBar.ButtonItem();
            this.converterRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer15 = new DevComponents.DotNetBar.ItemContainer();
            this.preferVectorCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.vectorOnlyCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.prefferOCRCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.ocrOnlyCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.preprocessingRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.useUnicodeCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.removeDosFormatingCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.myWordsEditorRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.myKeywordsButton = new DevComponents.DotNetBar.ButtonItem();
            this.myStopwordsButton = new DevComponents.DotNetBar.ButtonItem();
            this.elementsRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.entitiesButton = new DevComponents.DotNetBar.ButtonItem();
            this.sourceButton = new DevComponents.DotNetBar.ButtonItem();
            this.keywordsSettingsRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.keywordsCount = new DevComponents.Editors.IntegerInput();
            this.keywordsButton = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer8 = new DevComponents.DotNetBar.ItemContainer();
            this.detectSetExpressionsCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.autodetectionCountCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer18 = new DevComponents.DotNetBar.ItemContainer();
            this.controlContainerItem6 = new DevComponents.DotNetBar.ControlContainerItem();
            this.countKeywords = new DevComponents.DotNetBar.LabelItem();
            this.digestSettingsRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.relativeCountDigestSents = new DevComponents.Editors.IntegerInput();
            this.absoluteCountDigestSenences = new DevComponents.Editors.IntegerInput();
            this.digestButton = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer10 = new DevComponents.DotNetBar.ItemContainer();
            this.relativeDigestSizeCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.absoluteDigestSizeCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer11 = new DevComponents.DotNetBar.ItemContainer();
            this.controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem3 = new DevComponents.DotNetBar.ControlContainerItem();
            this.office2007StartButton = new DevComponents.DotNetBar.Office2007StartButton();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.openSourceButton = new DevComponents.DotNetBar.ButtonItem();
            this.appendSourcesButton = new DevComponents.DotNetBar.ButtonItem();
            this.clipboardButton = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.labelItem5 = new DevComponents.DotNetBar.LabelItem();
            this.openDigestButton = new DevComponents.DotNetBar.ButtonItem();
            this.saveDigestButton = new DevComponents.DotNetBar.ButtonItem();
            this.printButton = new DevComponents.DotNetBar.ButtonItem();
            this.printSubButton = new DevComponents.DotNetBar.ButtonItem();
            this.quickPrintSubButton = new DevComponents.DotNetBar.ButtonItem();
            this.printPreviewSubButton = new DevComponents.DotNetBar.ButtonItem();
            this.exportButton = new DevComponents.DotNetBar.ButtonItem();
            this.exportSubButton = new DevComponents.DotNetBar.ButtonItem();
            this.quickExportSubButton = new DevComponents.DotNetBar.ButtonItem();
            this.mailButton = new DevComponents.DotNetBar.ButtonItem();
            this.recentFilesContainer = new DevComponents.DotNetBar.GalleryContainer();
            this.recentDocumentsLabel = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.exitButton = new DevComponents.DotNetBar.ButtonItem();
            this.quickStartTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.processingSettingTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.templatesTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.goHomeSiteLabel = new DevComponents.DotNetBar.LabelItem();
            this.languageButton = new DevComponents.DotNetBar.ButtonItem();
            this.generalHelpButton = new DevComponents.DotNetBar.ButtonItem();
            this.helpButton = new DevComponents.DotNetBar.ButtonItem();
            this.aboutButton = new DevComponents.DotNetBar.ButtonItem();
            this.checkUpdatesButton = new DevComponents.DotNetBar.ButtonItem();
            this.activateButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.buttonChangeStyle = new DevComponents.DotNetBar.ButtonItem();
            this.buttonStyleOffice2010Blue = new DevComponents.DotNetBar.ButtonItem();
            this.AppCommandTheme = new DevComponents.DotNetBar.Command(this.components);
            this.buttonStyleOffice2010Silver = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem62 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonStyleOffice2007Blue = new DevComponents.DotNetBar.ButtonItem();
            this.buttonStyleOffice2007Black = new DevComponents.DotNetBar.ButtonItem();
            this.buttonStyleOffice2007Silver = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem60 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonStyleCustom = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.quickMakeDigest = new DevComponents.DotNetBar.ButtonItem();
            this.quicksaveDigest = new DevComponents.DotNetBar.ButtonItem();
            this.makeDigestProcessingButton = new DevComponents.DotNetBar.ButtonItem();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.checkBoxItem7 = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem6 = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem5 = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.checkBoxItem11 = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem10 = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem9 = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem8 = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer12 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer13 = new DevComponents.DotNetBar.ItemContainer();
            this.checkBoxItem12 = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer14 = new DevComponents.DotNetBar.ItemContainer();
            this.checkBoxItem13 = new DevComponents.DotNetBar.CheckBoxItem();
            this.openSourcesDialog = new System.Windows.Forms.OpenFileDialog();
            this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX3 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.openDigestDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveDigestFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.integerInput4 = new DevComponents.Editors.IntegerInput();
            this.statusBar = new DevComponents.DotNetBar.Bar();
            this.zoomSlider = new DevComponents.DotNetBar.SliderItem();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager();
            this.translationAgent1 = new Isv738.Controls.TranslationAgent(this.components);
            this.digestRibbonPanel = new DigestRibbonPanel();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput2)).BeginInit();
            this.ribbonControl1.SuspendLayout();
            this.ribbonPanel2.SuspendLayout();
            this.templatesPanel.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.keywordsSettingsRibbonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.keywordsCount)).BeginInit();
            this.digestSettingsRibbonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relativeCountDigestSents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.absoluteCountDigestSenences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
            this.SuspendLayout();
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManager1.BottomDockSite = this.dockSite4;
            this.dotNetBarManager1.EnableFullSizeDock = false;
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
            this.dotNetBarManager1.TopDockSite = this.dockSite3;
            // 
            // dockSite4
            // 
            this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite4.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite4.Location = new System.Drawing.Point(5, 390);
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.Size = new System.Drawing.Size(953, 0);
            this.dockSite4.TabIndex = 14;
            this.dockSite4.TabStop = false;
            // 
            // dockSite1
            // 
            this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite1.Location = new System.Drawing.Point(5, 155);
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.Size = new System.Drawing.Size(0, 235);
            this.dockSite1.TabIndex = 11;
            this.dockSite1.TabStop = false;
            // 
            // dockSite2
            // 
            this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite2.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite2.Location = new System.Drawing.Point(958, 155);
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.Size = new System.Drawing.Size(0, 235);
            this.dockSite2.TabIndex = 12;
            this.dockSite2.TabStop = false;
            // 
            // dockSite8
            // 
            this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite8.Location = new System.Drawing.Point(5, 390);
            this.dockSite8.Name = "dockSite8";
            this.dockSite8.Size = new System.Drawing.Size(953, 0);
            this.dockSite8.TabIndex = 18;
            this.dockSite8.TabStop = false;
            // 
            // dockSite5
            // 
            this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite5.Location = new System.Drawing.Point(5, 155);
            this.dockSite5.Name = "dockSite5";
            this.dockSite5.Size = new System.Drawing.Size(0, 235);
            this.dockSite5.TabIndex = 15;
            this.dockSite5.TabStop = false;
            // 
            // dockSite6
            // 
            this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite6.Location = new System.Drawing.Point(958, 155);
            this.dockSite6.Name = "dockSite6";
            this.dockSite6.Size = new System.Drawing.Size(0, 235);
            this.dockSite6.TabIndex = 16;
            this.dockSite6.TabStop = false;
            // 
            // dockSite7
            // 
            this.dockSite7.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite7.Location = new System.Drawing.Point(5, 155);
            this.dockSite7.Name = "dockSite7";
            this.dockSite7.Size = new System.Drawing.Size(953, 0);
            this.dockSite7.TabIndex = 17;
            this.dockSite7.TabStop = false;
            // 
            // dockSite3
            // 
            this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite3.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite3.Location = new System.Drawing.Point(5, 155);
            this.dockSite3.Name = "dockSite3";
            this.dockSite3.Size = new System.Drawing.Size(953, 0);
            this.dockSite3.TabIndex = 13;
            this.dockSite3.TabStop = false;
            // 
            // integerInput1
            // 
            this.integerInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput1.Location = new System.Drawing.Point(8, 63);
            this.integerInput1.Name = "integerInput1";
            this.integerInput1.ShowUpDown = true;
            this.integerInput1.Size = new System.Drawing.Size(67, 20);
            this.integerInput1.TabIndex = 5;
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // integerInput2
            // 
            this.integerInput2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput2.Location = new System.Drawing.Point(28, 17);
            this.integerInput2.LockUpdateChecked = true;
            this.integerInput2.MinValue = 0;
            this.integerInput2.Name = "integerInput2";
            this.integerInput2.ShowCheckBox = true;
            this.integerInput2.ShowUpDown = true;
            this.integerInput2.Size = new System.Drawing.Size(79, 20);
            this.integerInput2.TabIndex = 20;
            this.integerInput2.Value = 10;
            // 
            // controlContainerItem4
            // 
            this.controlContainerItem4.AllowItemResize = false;
            this.controlContainerItem4.Control = this.integerInput2;
            this.controlContainerItem4.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem4.Name = "controlContainerItem4";
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.BackgroundStyle.Class = "";
            this.ribbonControl1.CanCustomize = false;
            this.ribbonControl1.CaptionVisible = true;
            this.ribbonControl1.Controls.Add(this.ribbonPanel2);
            this.ribbonControl1.Controls.Add(this.templatesPanel);
            this.ribbonControl1.Controls.Add(this.ribbonPanel1);
            this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.office2007StartButton,
            this.quickStartTab,
            this.processingSettingTab,
            this.templatesTab,
            this.goHomeSiteLabel,
            this.languageButton,
            this.generalHelpButton,
            this.buttonChangeStyle});
            this.ribbonControl1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl1.Location = new System.Drawing.Point(5, 1);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.ribbonControl1.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1,
            this.quickMakeDigest,
            this.quicksaveDigest});
            this.ribbonControl1.Size = new System.Drawing.Size(953, 154);
            this.ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonControl1.TabGroupHeight = 14;
            this.ribbonControl1.TabIndex = 20;
            this.ribbonControl1.Text = "ribbonControl1";
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel2.Controls.Add(this.analizeRibbonBar);
            this.ribbonPanel2.Controls.Add(this.mainSettingsRibbonBar);
            this.ribbonPanel2.Controls.Add(this.fileRibbonBar);
            this.ribbonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel2.Location = new System.Drawing.Point(0, 53);
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel2.Size = new System.Drawing.Size(953, 99);
            this.ribbonPanel2.Style.Class = "";
            this.ribbonPanel2.StyleMouseDown.Class = "";
            this.ribbonPanel2.StyleMouseOver.Class = "";
            this.ribbonPanel2.TabIndex = 4;
            // 
            // analizeRibbonBar
            // 
            this.analizeRibbonBar.AutoOverflowEnabled = true;
            this.analizeRibbonBar.BackgroundMouseOverStyle.Class = "";
            this.analizeRibbonBar.BackgroundStyle.Class = "";
            this.analizeRibbonBar.CanCustomize = false;
            this.analizeRibbonBar.ContainerControlProcessDialogKey = true;
            this.analizeRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.analizeRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.makeDigestQuickStart});
            this.analizeRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.analizeRibbonBar.Location = new System.Drawing.Point(282, 0);
            this.analizeRibbonBar.Name = "analizeRibbonBar";
            this.analizeRibbonBar.OverflowButtonImage = Properties.Resources.dd_toolbar_icons_make_digest;
            this.analizeRibbonBar.Size = new System.Drawing.Size(108, 96);
            this.analizeRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.analizeRibbonBar.TabIndex = 12;
            this.analizeRibbonBar.Text = "Analyze";
            this.analizeRibbonBar.TitleStyle.Class = "";
            this.analizeRibbonBar.TitleStyleMouseOver.Class = "";
            // 
            // makeDigestQuickStart
            // 
            this.makeDigestQuickStart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.makeDigestQuickStart.Command = this.getDigestCommand;
            this.makeDigestQuickStart.GlobalName = "makeDigest";
            this.makeDigestQuickStart.Image = Properties.Resources.dd_toolbar_icons_make_digest;
            this.makeDigestQuickStart.Name = "makeDigestQuickStart";
            this.makeDigestQuickStart.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F9);
            this.makeDigestQuickStart.SubItemsExpandWidth = 24;
            this.makeDigestQuickStart.Text = "Recap";
            this.makeDigestQuickStart.Tooltip = "F9";
            // 
            // getDigestCommand
            // 
            this.getDigestCommand.Executed += new System.EventHandler(this.getDigestCommand_Executed);
            // 
            // mainSettingsRibbonBar
            // 
            this.mainSettingsRibbonBar.AutoOverflowEnabled = true;
            this.mainSettingsRibbonBar.BackgroundMouseOverStyle.Class = "";
            this.mainSettingsRibbonBar.BackgroundStyle.Class = "";
            this.mainSettingsRibbonBar.CanCustomize = false;
            this.mainSettingsRibbonBar.ContainerControlProcessDialogKey = true;
            this.mainSettingsRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.mainSettingsRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer7,
            this.itemContainer9});
            this.mainSettingsRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.mainSettingsRibbonBar.Location = new System.Drawing.Point(112, 0);
            this.mainSettingsRibbonBar.Name = "mainSettingsRibbonBar";
            this.mainSettingsRibbonBar.OverflowButtonImage = Properties.Resources.dd_toolbar_icons_main_settings_32;
            this.mainSettingsRibbonBar.Size = new System.Drawing.Size(170, 96);
            this.mainSettingsRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainSettingsRibbonBar.TabIndex = 1;
            this.mainSettingsRibbonBar.Text = "Main settings";
            this.mainSettingsRibbonBar.TitleStyle.Class = "";
            this.mainSettingsRibbonBar.TitleStyleMouseOver.Class = "";
            // 
            // itemContainer7
            // 
            this.itemContainer7.BackgroundStyle.Class = "";
            this.itemContainer7.CanCustomize = false;
            this.itemContainer7.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.digestCheckBox,
            this.keywordsCheckBox});
            this.itemContainer7.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // digestCheckBox
            // 
            this.digestCheckBox.CanCustomize = false;
            this.digestCheckBox.Checked = true;
            this.digestCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.digestCheckBox.Name = "digestCheckBox";
            this.digestCheckBox.Text = "Digest";
            // 
            // keywordsCheckBox
            // 
            this.keywordsCheckBox.CanCustomize = false;
            this.keywordsCheckBox.Checked = true;
            this.keywordsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.keywordsCheckBox.Name = "keywordsCheckBox";
            this.keywordsCheckBox.Text = "Keywords";
            // 
            // itemContainer9
            // 
            this.itemContainer9.BackgroundStyle.Class = "";
            this.itemContainer9.CanCustomize = false;
            this.itemContainer9.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.namedEntitiesCheckBox,
            this.sourceCheckBox});
            this.itemContainer9.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // namedEntitiesCheckBox
            // 
            this.namedEntitiesCheckBox.CanCustomize = false;
            this.namedEntitiesCheckBox.Checked = true;
            this.namedEntitiesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.namedEntitiesCheckBox.Name = "namedEntitiesCheckBox";
            this.namedEntitiesCheckBox.Text = "Named entitites";
            // 
            // sourceCheckBox
            // 
            this.sourceCheckBox.CanCustomize = false;
            this.sourceCheckBox.Name = "sourceCheckBox";
            this.sourceCheckBox.Text = "Source";
            // 
            // fileRibbonBar
            // 
            this.fileRibbonBar.AutoOverflowEnabled = true;
            this.fileRibbonBar.BackgroundMouseOverStyle.Class = "";
            this.fileRibbonBar.BackgroundStyle.Class = "";
            this.fileRibbonBar.CanCustomize = false;
            this.fileRibbonBar.ContainerControlProcessDialogKey = true;
            this.fileRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.fileRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.openSourceQuickStart,
            this.saveDigestQuickStart});
            this.fileRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.fileRibbonBar.Location = new System.Drawing.Point(3, 0);
            this.fileRibbonBar.Name = "fileRibbonBar";
            this.fileRibbonBar.OverflowButtonImage = Properties.Resources.dd_toolbar_icons_file;
            this.fileRibbonBar.Size = new System.Drawing.Size(109, 96);
            this.fileRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.fileRibbonBar.TabIndex = 0;
            this.fileRibbonBar.Text = "File ";
            this.fileRibbonBar.TitleStyle.Class = "";
            this.fileRibbonBar.TitleStyleMouseOver.Class = "";
            // 
            // openSourceQuickStart
            // 
            this.openSourceQuickStart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.openSourceQuickStart.Command = this.openSourceCommand;
            this.openSourceQuickStart.Image = Properties.Resources.dd_toolbar_icons_open_sources_321;
            this.openSourceQuickStart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.openSourceQuickStart.KeyTips = "CTRL+O ";
            this.openSourceQuickStart.Name = "openSourceQuickStart";
            this.openSourceQuickStart.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlO);
            this.openSourceQuickStart.Text = "Open sources...";
            this.openSourceQuickStart.Tooltip = "Ctrl+O";
            // 
            // openSourceCommand
            // 
            this.openSourceCommand.Executed += new System.EventHandler(this.openSourceCommand_Executed);
            // 
            // saveDigestQuickStart
            // 
            this.saveDigestQuickStart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.saveDigestQuickStart.Command = this.saveRecapCommand;
            this.saveDigestQuickStart.Enabled = false;
            this.saveDigestQuickStart.Image = Properties.Resources.dd_toolbar_icons_save;
            this.saveDigestQuickStart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.saveDigestQuickStart.Name = "saveDigestQuickStart";
            this.saveDigestQuickStart.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlS);
            this.saveDigestQuickStart.SubItemsExpandWidth = 24;
            this.saveDigestQuickStart.Text = "&Save digest...";
            this.saveDigestQuickStart.Tooltip = "Ctrl+S";
            // 
            // saveRecapCommand
            // 
            this.saveRecapCommand.Executed += new System.EventHandler(this.saveRecapCommand_Executed);
            // 
            // templatesPanel
            // 
            this.templatesPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.templatesPanel.Controls.Add(this.analizeRibbon3);
            this.templatesPanel.Controls.Add(this.personalTemplatesRibbonBar);
            this.templatesPanel.Controls.Add(this.actionsRibbonBar);
            this.templatesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templatesPanel.Location = new System.Drawing.Point(0, 53);
            this.templatesPanel.Name = "templatesPanel";
            this.templatesPanel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.templatesPanel.Size = new System.Drawing.Size(1092, 99);
            this.templatesPanel.Style.Class = "";
            this.templatesPanel.StyleMouseDown.Class = "";
            this.templatesPanel.StyleMouseOver.Class = "";
            this.templatesPanel.TabIndex = 5;
            this.templatesPanel.Visible = false;
            // 
            // analizeRibbon3
            // 
            this.analizeRibbon3.AutoOverflowEnabled = true;
            this.analizeRibbon3.BackgroundMouseOverStyle.Class = "";
            this.analizeRibbon3.BackgroundStyle.Class = "";
            this.analizeRibbon3.CanCustomize = false;
            this.analizeRibbon3.ContainerControlProcessDialogKey = true;
            this.analizeRibbon3.Dock = System.Windows.Forms.DockStyle.Left;
            this.analizeRibbon3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.makeDigestTemplates});
            this.analizeRibbon3.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.analizeRibbon3.Location = new System.Drawing.Point(506, 0);
            this.analizeRibbon3.Name = "analizeRibbon3";
            this.analizeRibbon3.OverflowButtonImage = Properties.Resources.dd_toolbar_icons_make_digest;
            this.analizeRibbon3.Size = new System.Drawing.Size(116, 96);
            this.analizeRibbon3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.analizeRibbon3.TabIndex = 13;
            this.analizeRibbon3.Text = "Analyze";
            this.analizeRibbon3.TitleStyle.Class = "";
            this.analizeRibbon3.TitleStyleMouseOver.Class = "";
            // 
            // makeDigestTemplates
            // 
            this.makeDigestTemplates.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.makeDigestTemplates.Command = this.getDigestCommand;
            this.makeDigestTemplates.GlobalName = "makeDigest";
            this.makeDigestTemplates.Image = Properties.Resources.dd_toolbar_icons_make_digest;
            this.makeDigestTemplates.Name = "makeDigestTemplates";
            this.makeDigestTemplates.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F9);
            this.makeDigestTemplates.SubItemsExpandWidth = 24;
            this.makeDigestTemplates.Text = "Recap";
            this.makeDigestTemplates.Tooltip = "F9";
            // 
            // personalTemplatesRibbonBar
            // 
            this.personalTemplatesRibbonBar.AutoOverflowEnabled = true;
            this.personalTemplatesRibbonBar.BackgroundMouseOverStyle.Class = "";
            this.personalTemplatesRibbonBar.BackgroundStyle.Class = "";
            this.personalTemplatesRibbonBar.CanCustomize = false;
            this.personalTemplatesRibbonBar.ContainerControlProcessDialogKey = true;
            this.personalTemplatesRibbonBar.DialogLauncherVisible = true;
            this.personalTemplatesRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.personalTemplatesRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem61,
            this.profilesGallery});
            this.personalTemplatesRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.personalTemplatesRibbonBar.Location = new System.Drawing.Point(66, 0);
            this.personalTemplatesRibbonBar.Name = "personalTemplatesRibbonBar";
            this.personalTemplatesRibbonBar.OverflowButtonImage = Properties.Resources.dd_toolbar_icons_profile_defaults;
            this.personalTemplatesRibbonBar.Size = new System.Drawing.Size(440, 96);
            this.personalTemplatesRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.personalTemplatesRibbonBar.TabIndex = 5;
            this.personalTemplatesRibbonBar.Text = "Personal templates";
            this.personalTemplatesRibbonBar.TitleStyle.Class = "";
            this.personalTemplatesRibbonBar.TitleStyleMouseOver.Class = "";
            this.personalTemplatesRibbonBar.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.personalTemplatesRibbonBar.LaunchDialog += new System.EventHandler(this.profile_LaunchDialog);
            // 
            // buttonItem61
            // 
            this.buttonItem61.Enabled = false;
            this.buttonItem61.Name = "buttonItem61";
            this.buttonItem61.SplitButton = true;
            this.buttonItem61.SubItemsExpandWidth = 14;
            this.buttonItem61.Text = "     ";
            // 
            // profilesGallery
            // 
            this.profilesGallery.BackgroundStyle.Class = "";
            this.profilesGallery.DefaultSize = new System.Drawing.Size(200, 58);
            this.profilesGallery.MinimumSize = new System.Drawing.Size(58, 58);
            this.profilesGallery.Name = "profilesGallery";
            this.profilesGallery.StretchGallery = true;
            // 
            // actionsRibbonBar
            // 
            this.actionsRibbonBar.AutoOverflowEnabled = true;
            this.actionsRibbonBar.BackgroundMouseOverStyle.Class = "";
            this.actionsRibbonBar.BackgroundStyle.Class = "";
            this.actionsRibbonBar.CanCustomize = false;
            this.actionsRibbonBar.ContainerControlProcessDialogKey = true;
            this.actionsRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.actionsRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.saveAsTemplate});
            this.actionsRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.actionsRibbonBar.Location = new System.Drawing.Point(3, 0);
            this.actionsRibbonBar.Name = "actionsRibbonBar";
            this.actionsRibbonBar.Size = new System.Drawing.Size(63, 96);
            this.actionsRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.actionsRibbonBar.TabIndex = 6;
            this.actionsRibbonBar.Text = "Actions";
            this.actionsRibbonBar.TitleStyle.Class = "";
            this.actionsRibbonBar.TitleStyleMouseOver.Class = "";
            // 
            // saveAsTemplate
            // 
            this.saveAsTemplate.Image = Properties.Resources.dd_toolbar_icons_profile_save1;
            this.saveAsTemplate.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.saveAsTemplate.Name = "saveAsTemplate";
            this.saveAsTemplate.Text = "Save as template";
            this.saveAsTemplate.Click += new System.EventHandler(this.saveAsTemplate_Click);
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel1.Controls.Add(this.analizeRibbon2);
            this.ribbonPanel1.Controls.Add(this.converterRibbonBar);
            this.ribbonPanel1.Controls.Add(this.preprocessingRibbonBar);
            this.ribbonPanel1.Controls.Add(this.myWordsEditorRibbonBar);
            this.ribbonPanel1.Controls.Add(this.elementsRibbonBar);
            this.ribbonPanel1.Controls.Add(this.keywordsSettingsRibbonBar);
            this.ribbonPanel1.Controls.Add(this.digestSettingsRibbonBar);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 53);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel1.Size = new System.Drawing.Size(1092, 99);
            this.ribbonPanel1.Style.Class = "";
            this.ribbonPanel1.StyleMouseDown.Class = "";
            this.ribbonPanel1.StyleMouseOver.Class = "";
            this.ribbonPanel1.TabIndex = 1;
            this.ribbonPanel1.Visible = false;
            // 
            // analizeRibbon2
            // 
            this.analizeRibbon2.AutoOverflowEnabled = true;
            this.analizeRibbon2.BackgroundMouseOverStyle.Class = "";
            this.analizeRibbon2.BackgroundStyle.Class = "";
            this.analizeRibbon2.CanCustomize = false;
            this.analizeRibbon2.ContainerControlProcessDialogKey = true;
            this.analizeRibbon2.Dock = System.Windows.Forms.DockStyle.Left;
            this.analizeRibbon2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.makeDigestSettings});
            this.analizeRibbon2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.analizeRibbon2.Location = new System.Drawing.Point(980, 0);
            this.analizeRibbon2.Name = "analizeRibbon2";
            this.analizeRibbon2.OverflowButtonImage = Properties.Resources.dd_toolbar_icons_make_digest;
            this.analizeRibbon2.Size = new System.Drawing.Size(79, 96);
            this.analizeRibbon2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.analizeRibbon2.TabIndex = 16;
            this.analizeRibbon2.Text = "Analyze";
            this.analizeRibbon2.TitleStyle.Class = "";
            this.analizeRibbon2.TitleStyleMouseOver.Class = "";
            // 
            // makeDigestSettings
            // 
            this.makeDigestSettings.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.makeDigestSettings.Command = this.getDigestCommand;
            this.makeDigestSettings.GlobalName = "makeDigest";
            this.makeDigestSettings.Image = Properties.Resources.dd_toolbar_icons_make_digest;
            this.makeDigestSettings.Name = "makeDigestSettings";
            this.makeDigestSettings.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F9);
            this.makeDigestSettings.SubItemsExpandWidth = 24;
            this.makeDigestSettings.Text = "Recap";
            this.makeDigestSettings.Tooltip = "F9";
            // 
            // converterRibbonBar
            // 
            this.converterRibbonBar.AutoOverflowEnabled = true;
            this.converterRibbonBar.BackgroundMouseOverStyle.Class = "";
            this.converterRibbonBar.BackgroundStyle.Class = "";
            this.converterRibbonBar.CanCustomize = false;
            this.converterRibbonBar.ContainerControlProcessDialogKey = true;
            this.converterRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.converterRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer15});
            this.converterRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.converterRibbonBar.Location = new System.Drawing.Point(808, 0);
            this.converterRibbonBar.Name = "converterRibbonBar";
            this.converterRibbonBar.Size = new System.Drawing.Size(172, 96);
            this.converterRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.converterRibbonBar.TabIndex = 15;
            this.converterRibbonBar.Text = "Conversion scenario";
            this.converterRibbonBar.TitleStyle.Class = "";
            this.converterRibbonBar.TitleStyleMouseOver.Class = "";
            this.converterRibbonBar.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.converterRibbonBar.Visible = false;
            // 
            // itemContainer15
            // 
            this.itemContainer15.BackgroundStyle.Class = "";
            this.itemContainer15.ItemSpacing = 10;
            this.itemContainer15.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer15.MultiLine = true;
            this.itemContainer15.Name = "itemContainer15";
            this.itemContainer15.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.preferVectorCheckBox,
            this.vectorOnlyCheckBox,
            this.prefferOCRCheckBox,
            this.ocrOnlyCheckBox});
            this.itemContainer15.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // preferVectorCheckBox
            // 
            this.preferVectorCheckBox.CanCustomize = false;
            this.preferVectorCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.preferVectorCheckBox.Name = "preferVectorCheckBox";
            this.preferVectorCheckBox.Text = "Preffer vector";
            // 
            // vectorOnlyCheckBox
            // 
            this.vectorOnlyCheckBox.CanCustomize = false;
            this.vectorOnlyCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.vectorOnlyCheckBox.Name = "vectorOnlyCheckBox";
            this.vectorOnlyCheckBox.Text = "Vector only";
            // 
            // prefferOCRCheckBox
            // 
            this.prefferOCRCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.prefferOCRCheckBox.Name = "prefferOCRCheckBox";
            this.prefferOCRCheckBox.Text = "Preffer OCR";
            // 
            // ocrOnlyCheckBox
            // 
            this.ocrOnlyCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ocrOnlyCheckBox.Name = "ocrOnlyCheckBox";
            this.ocrOnlyCheckBox.Text = "OCR only";
            // 
            // preprocessingRibbonBar
            // 
            this.preprocessingRibbonBar.AutoOverflowEnabled = true;
            this.preprocessingRibbonBar.BackgroundMouseOverStyle.Class = "";
            this.preprocessingRibbonBar.BackgroundStyle.Class = "";
            this.preprocessingRibbonBar.CanCustomize = false;
            this.preprocessingRibbonBar.ContainerControlProcessDialogKey = true;
            this.preprocessingRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.preprocessingRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.useUnicodeCheckBox,
            this.removeDosFormatingCheckBox});
            this.preprocessingRibbonBar.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.preprocessingRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.preprocessingRibbonBar.Location = new System.Drawing.Point(644, 0);
            this.preprocessingRibbonBar.Name = "preprocessingRibbonBar";
            this.preprocessingRibbonBar.OverflowButtonImage = Properties.Resources.dd_toolbar_icons_preprocessing;
            this.preprocessingRibbonBar.Size = new System.Drawing.Size(164, 96);
            this.preprocessingRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.preprocessingRibbonBar.TabIndex = 14;
            this.preprocessingRibbonBar.Text = "Preprocessing";
            this.preprocessingRibbonBar.TitleStyle.Class = "";
            this.preprocessingRibbonBar.TitleStyleMouseOver.Class = "";
            this.preprocessingRibbonBar.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // useUnicodeCheckBox
            // 
            this.useUnicodeCheckBox.CanCustomize = false;
            this.useUnicodeCheckBox.Checked = true;
            this.useUnicodeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useUnicodeCheckBox.Name = "useUnicodeCheckBox";
            this.useUnicodeCheckBox.Text = "Use Unicode normalization";
            // 
            // removeDosFormatingCheckBox
            // 
            this.removeDosFormatingCheckBox.CanCustomize = false;
            this.removeDosFormatingCheckBox.Checked = true;
            this.removeDosFormatingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.removeDosFormatingCheckBox.Name = "removeDosFormatingCheckBox";
            this.removeDosFormatingCheckBox.Text = "Remove DOS- formating";
            // 
            // myWordsEditorRibbonBar
            // 
            this.myWordsEditorRibbonBar.AutoOverflowEnabled = true;
            this.myWordsEditorRibbonBar.BackgroundMouseOverStyle.Class = "";
            this.myWordsEditorRibbonBar.BackgroundStyle.Class = "";
            this.myWordsEditorRibbonBar.CanCustomize = false;
            this.myWordsEditorRibbonBar.ContainerControlProcessDialogKey = true;
            this.myWordsEditorRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.myWordsEditorRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.myKeywordsButton,
            this.myStopwordsButton});
            this.myWordsEditorRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.myWordsEditorRibbonBar.Location = new System.Drawing.Point(527, 0);
            this.myWordsEditorRibbonBar.Name = "myWordsEditorRibbonBar";
            this.myWordsEditorRibbonBar.OverflowButtonImage = Properties.Resources.dd_toolbar_icons_my_words_editor_32;
            this.myWordsEditorRibbonBar.Size = new System.Drawing.Size(117, 96);
            this.myWordsEditorRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.myWordsEditorRibbonBar.TabIndex = 12;
            this.myWordsEditorRibbonBar.Text = "My words editor";
            this.myWordsEditorRibbonBar.TitleStyle.Class = "";
            this.myWordsEditorRibbonBar.TitleStyleMouseOver.Class = "";
            this.myWordsEditorRibbonBar.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // myKeywordsButton
            // 
            this.myKeywordsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.myKeywordsButton.Image = Properties.Resources.dd_toolbar_icons_my_keywords_32;
            this.myKeywordsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.myKeywordsButton.Name = "myKeywordsButton";
            this.myKeywordsButton.SubItemsExpandWidth = 24;
            this.myKeywordsButton.Text = "My keywords";
            // 
            // myStopwordsButton
            // 
            this.myStopwordsButton.Image = Properties.Resources.dd_toolbar_icons_stop_words_32;
            this.myStopwordsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.myStopwordsButton.Name = "myStopwordsButton";
            this.myStopwordsButton.Text = "My stopwords";
            // 
            // elementsRibbonBar
            // 
            this.elementsRibbonBar.AutoOverflowEnabled = true;
            this.elementsRibbonBar.BackgroundMouseOverStyle.Class = "";
            this.elementsRibbonBar.BackgroundStyle.Class = "";
            this.elementsRibbonBar.CanCustomize = false;
            this.elementsRibbonBar.ContainerControlProcessDialogKey = true;
            this.elementsRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.elementsRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.entitiesButton,
            this.sourceButton});
            this.elementsRibbonBar.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.elementsRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.elementsRibbonBar.Location = new System.Drawing.Point(440, 0);
            this.elementsRibbonBar.Name = "elementsRibbonBar";
            this.elementsRibbonBar.OverflowButtonImage = Properties.Resources.dd_toolbar_icons_elemets_of_interest_32;
            this.elementsRibbonBar.Size = new System.Drawing.Size(87, 96);
            this.elementsRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.elementsRibbonBar.TabIndex = 6;
            this.elementsRibbonBar.Text = "Elements";
            this.elementsRibbonBar.TitleStyle.Class = "";
            this.elementsRibbonBar.TitleStyleMouseOver.Class = "";
            // 
            // entitiesButton
            // 
            this.entitiesButton.AutoCheckOnClick = true;
            this.entitiesButton.AutoCollapseOnClick = false;
            this.entitiesButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.entitiesButton.CanCustomize = false;
            this.entitiesButton.Image = ((System.Drawing.Image)(resources.GetObject("entitiesButton.Image")));
            this.entitiesButton.Name = "entitiesButton";
            this.entitiesButton.PopupAnimation = DevComponents.DotNetBar.ePopupAnimation.ManagerControlled;
            this.entitiesButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("entitiesButton.PressedImage")));
            this.entitiesButton.RibbonWordWrap = false;
            this.entitiesButton.Text = "Entities";
            // 
            // sourceButton
            // 
            this.sourceButton.AutoCheckOnClick = true;
            this.sourceButton.AutoCollapseOnClick = false;
            this.sourceButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.sourceButton.CanCustomize = false;
            this.sourceButton.Image = ((System.Drawing.Image)(resources.GetObject("sourceButton.Image")));
            this.sourceButton.Name = "sourceButton";
            this.sourceButton.PopupAnimation = DevComponents.DotNetBar.ePopupAnimation.ManagerControlled;
            this.sourceButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("sourceButton.PressedImage")));
            this.sourceButton.RibbonWordWrap = false;
            this.sourceButton.Text = "Source";
            // 
            // keywordsSettingsRibbonBar
            // 
            this.keywordsSettingsRibbonBar.AutoOverflowEnabled = true;
            this.keywordsSettingsRibbonBar.BackgroundMouseOverStyle.Class = "";
            this.keywordsSettingsRibbonBar.BackgroundStyle.Class = "";
            this.keywordsSettingsRibbonBar.CanCustomize = false;
            this.keywordsSettingsRibbonBar.ContainerControlProcessDialogKey = true;
            this.keywordsSettingsRibbonBar.Controls.Add(this.keywordsCount);
            this.keywordsSettingsRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.keywordsSettingsRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.keywordsButton,
            this.itemContainer8});
            this.keywordsSettingsRibbonBar.ItemSpacing = 4;
            this.keywordsSettingsRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.keywordsSettingsRibbonBar.Location = new System.Drawing.Point(238, 0);
            this.keywordsSettingsRibbonBar.Name = "keywordsSettingsRibbonBar";
            this.keywordsSettingsRibbonBar.OverflowButtonImage = Properties.Resources.dd_toolbar_icons_keywords_settings_32;
            this.keywordsSettingsRibbonBar.Size = new System.Drawing.Size(202, 96);
            this.keywordsSettingsRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.keywordsSettingsRibbonBar.TabIndex = 8;
            this.keywordsSettingsRibbonBar.Text = "Keywords Settings";
            this.keywordsSettingsRibbonBar.TitleStyle.Class = "";
            this.keywordsSettingsRibbonBar.TitleStyleMouseOver.Class = "";
            // 
            // keywordsCount
            // 
            this.keywordsCount.BackgroundStyle.Class = "DateTimeInputBackground";
            this.keywordsCount.Enabled = false;
            this.keywordsCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.keywordsCount.Location = new System.Drawing.Point(103, 44);
            this.keywordsCount.MaxValue = 9999;
            this.keywordsCount.MinValue = 1;
            this.keywordsCount.Name = "keywordsCount";
            this.keywordsCount.ShowUpDown = true;
            this.keywordsCount.Size = new System.Drawing.Size(60, 20);
            this.keywordsCount.TabIndex = 21;
            this.keywordsCount.Value = 10;
            // 
            // keywordsButton
            // 
            this.keywordsButton.AutoCheckOnClick = true;
            this.keywordsButton.AutoCollapseOnClick = false;
            this.keywordsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.keywordsButton.CanCustomize = false;
            this.keywordsButton.Image = ((System.Drawing.Image)(resources.GetObject("keywordsButton.Image")));
            this.keywordsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.keywordsButton.Name = "keywordsButton";
            this.keywordsButton.PopupAnimation = DevComponents.DotNetBar.ePopupAnimation.ManagerControlled;
            this.keywordsButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("keywordsButton.PressedImage")));
            this.keywordsButton.RibbonWordWrap = false;
            this.keywordsButton.Text = "Keywords";
            // 
            // itemContainer8
            // 
            this.itemContainer8.BackgroundStyle.Class = "";
            this.itemContainer8.CanCustomize = false;
            this.itemContainer8.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer8.MultiLine = true;
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.detectSetExpressionsCheckBox,
            this.autodetectionCountCheckBox,
            this.itemContainer18});
            // 
            // detectSetExpressionsCheckBox
            // 
            this.detectSetExpressionsCheckBox.CanCustomize = false;
            this.detectSetExpressionsCheckBox.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right;
            this.detectSetExpressionsCheckBox.Checked = true;
            this.detectSetExpressionsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.detectSetExpressionsCheckBox.Name = "detectSetExpressionsCheckBox";
            this.detectSetExpressionsCheckBox.Text = "Detect set-expressions";
            // 
            // autodetectionCountCheckBox
            // 
            this.autodetectionCountCheckBox.CanCustomize = false;
            this.autodetectionCountCheckBox.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right;
            this.autodetectionCountCheckBox.Checked = true;
            this.autodetectionCountCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autodetectionCountCheckBox.Name = "autodetectionCountCheckBox";
            this.autodetectionCountCheckBox.Text = "Auto detection count";
            // 
            // itemContainer18
            // 
            this.itemContainer18.BackgroundStyle.Class = "";
            this.itemContainer18.CanCustomize = false;
            this.itemContainer18.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.itemContainer18.Name = "itemContainer18";
            this.itemContainer18.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem6,
            this.countKeywords});
            // 
            // controlContainerItem6
            // 
            this.controlContainerItem6.AllowItemResize = false;
            this.controlContainerItem6.Control = this.keywordsCount;
            this.controlContainerItem6.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem6.Name = "controlContainerItem6";
            // 
            // countKeywords
            // 
            this.countKeywords.CanCustomize = false;
            this.countKeywords.Name = "countKeywords";
            this.countKeywords.Text = "count";
            // 
            // digestSettingsRibbonBar
            // 
            this.digestSettingsRibbonBar.AutoOverflowEnabled = true;
            this.digestSettingsRibbonBar.BackgroundMouseOverStyle.Class = "";
            this.digestSettingsRibbonBar.BackgroundStyle.Class = "";
            this.digestSettingsRibbonBar.CanCustomize = false;
            this.digestSettingsRibbonBar.ContainerControlProcessDialogKey = true;
            this.digestSettingsRibbonBar.Controls.Add(this.relativeCountDigestSents);
            this.digestSettingsRibbonBar.Controls.Add(this.absoluteCountDigestSenences);
            this.digestSettingsRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.digestSettingsRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.digestButton,
            this.itemContainer10,
            this.itemContainer11});
            this.digestSettingsRibbonBar.ItemSpacing = 4;
            this.digestSettingsRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.digestSettingsRibbonBar.Location = new System.Drawing.Point(3, 0);
            this.digestSettingsRibbonBar.Name = "digestSettingsRibbonBar";
            this.digestSettingsRibbonBar.OverflowButtonImage = Properties.Resources.dd_toolbar_icons_digest_settings_32;
            this.digestSettingsRibbonBar.Size = new System.Drawing.Size(235, 96);
            this.digestSettingsRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.digestSettingsRibbonBar.TabIndex = 7;
            this.digestSettingsRibbonBar.Text = "Digest Settings";
            this.digestSettingsRibbonBar.TitleStyle.Class = "";
            this.digestSettingsRibbonBar.TitleStyleMouseOver.Class = "";
            // 
            // relativeCountDigestSents
            // 
            this.relativeCountDigestSents.BackgroundStyle.Class = "DateTimeInputBackground";
            this.relativeCountDigestSents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.relativeCountDigestSents.Location = new System.Drawing.Point(166, 20);
            this.relativeCountDigestSents.MaxValue = 100;
            this.relativeCountDigestSents.MinValue = 1;
            this.relativeCountDigestSents.Name = "relativeCountDigestSents";
            this.relativeCountDigestSents.ShowUpDown = true;
            this.relativeCountDigestSents.Size = new System.Drawing.Size(60, 20);
            this.relativeCountDigestSents.TabIndex = 1;
            this.relativeCountDigestSents.Value = 10;
            // 
            // absoluteCountDigestSenences
            // 
            this.absoluteCountDigestSenences.BackgroundStyle.Class = "DateTimeInputBackground";
            this.absoluteCountDigestSenences.Enabled = false;
            this.absoluteCountDigestSenences.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.absoluteCountDigestSenences.Location = new System.Drawing.Point(166, 43);
            this.absoluteCountDigestSenences.MaxValue = 9999;
            this.absoluteCountDigestSenences.MinValue = 1;
            this.absoluteCountDigestSenences.Name = "absoluteCountDigestSenences";
            this.absoluteCountDigestSenences.ShowUpDown = true;
            this.absoluteCountDigestSenences.Size = new System.Drawing.Size(60, 20);
            this.absoluteCountDigestSenences.TabIndex = 0;
            this.absoluteCountDigestSenences.Value = 10;
            // 
            // digestButton
            // 
            this.digestButton.AutoCheckOnClick = true;
            this.digestButton.AutoCollapseOnClick = false;
            this.digestButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.digestButton.CanCustomize = false;
            this.digestButton.Image = Properties.Resources.dd_toolbar_icons_checkbox_unchecked;
            this.digestButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.digestButton.Name = "digestButton";
            this.digestButton.PopupAnimation = DevComponents.DotNetBar.ePopupAnimation.ManagerControlled;
            this.digestButton.PressedImage = Properties.Resources.dd_toolbar_icons_checkbox_checked;
            this.digestButton.RibbonWordWrap = false;
            this.digestButton.Text = "Digest         ";
            // 
            // itemContainer10
            // 
            this.itemContainer10.BackgroundStyle.Class = "";
            this.itemContainer10.CanCustomize = false;
            this.itemContainer10.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer10.Name = "itemContainer10";
            this.itemContainer10.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.relativeDigestSizeCheckBox,
            this.absoluteDigestSizeCheckBox});
            this.itemContainer10.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // relativeDigestSizeCheckBox
            // 
            this.relativeDigestSizeCheckBox.CanCustomize = false;
            this.relativeDigestSizeCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.relativeDigestSizeCheckBox.Checked = true;
            this.relativeDigestSizeCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.relativeDigestSizeCheckBox.Name = "relativeDigestSizeCheckBox";
            this.relativeDigestSizeCheckBox.Text = "Relative size (in %)";
            this.relativeDigestSizeCheckBox.ThreeState = true;
            // 
            // absoluteDigestSizeCheckBox
            // 
            this.absoluteDigestSizeCheckBox.CanCustomize = false;
            this.absoluteDigestSizeCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.absoluteDigestSizeCheckBox.Name = "absoluteDigestSizeCheckBox";
            this.absoluteDigestSizeCheckBox.Text = "Absolute size";
            // 
            // itemContainer11
            // 
            this.itemContainer11.BackgroundStyle.Class = "";
            this.itemContainer11.CanCustomize = false;
            this.itemContainer11.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer11.Name = "itemContainer11";
            this.itemContainer11.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem2,
            this.controlContainerItem3});
            this.itemContainer11.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // controlContainerItem2
            // 
            this.controlContainerItem2.AllowItemResize = false;
            this.controlContainerItem2.Control = this.relativeCountDigestSents;
            this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem2.Name = "controlContainerItem2";
            // 
            // controlContainerItem3
            // 
            this.controlContainerItem3.AllowItemResize = false;
            this.controlContainerItem3.Control = this.absoluteCountDigestSenences;
            this.controlContainerItem3.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem3.Name = "controlContainerItem3";
            // 
            // office2007StartButton
            // 
            this.office2007StartButton.AutoExpandOnClick = true;
            this.office2007StartButton.CanCustomize = false;
            this.office2007StartButton.ForeColor = System.Drawing.SystemColors.Window;
            this.office2007StartButton.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.office2007StartButton.Image = ((System.Drawing.Image)(resources.GetObject("office2007StartButton.Image")));
            this.office2007StartButton.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.office2007StartButton.ImagePaddingHorizontal = 0;
            this.office2007StartButton.ImagePaddingVertical = 0;
            this.office2007StartButton.Name = "office2007StartButton";
            this.office2007StartButton.RibbonWordWrap = false;
            this.office2007StartButton.ShowSubItems = false;
            this.office2007StartButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            this.office2007StartButton.Text = "Start";
            this.office2007StartButton.Click += new System.EventHandler(this.office2007StartButton_Click);
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.Class = "RibbonFileMenuContainer";
            this.itemContainer1.CanCustomize = false;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2,
            this.itemContainer4});
            this.itemContainer1.Text = "Start";
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.Class = "RibbonFileMenuTwoColumnContainer";
            this.itemContainer2.CanCustomize = false;
            this.itemContainer2.ItemSpacing = 0;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer3,
            this.recentFilesContainer});
            // 
            // itemContainer3
            // 
            this.itemContainer3.BackgroundStyle.Class = "RibbonFileMenuColumnOneContainer";
            this.itemContainer3.CanCustomize = false;
            this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer3.MinimumSize = new System.Drawing.Size(120, 0);
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.openSourceButton,
            this.appendSourcesButton,
            this.clipboardButton,
            this.labelItem2,
            this.openDigestButton,
            this.saveDigestButton,
            this.printButton,
            this.exportButton,
            this.mailButton});
            // 
            // openSourceButton
            // 
            this.openSourceButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.openSourceButton.Command = this.openSourceCommand;
            this.openSourceButton.Image = Properties.Resources.dd_toolbar_icons_open_sources_32;
            this.openSourceButton.Name = "openSourceButton";
            this.openSourceButton.Text = "<b>Open sources</b>\r\n<div padding=\"0,0,4,0\" width=\"170\">Open documents with creating  new sources list of selected items</div>";
            // 
            // appendSourcesButton
            // 
            this.appendSourcesButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.appendSourcesButton.Image = Properties.Resources.dd_toolbar_icons_source_append;
            this.appendSourcesButton.Name = "appendSourcesButton";
            this.appendSourcesButton.Text = "<b>Append sources</b>\r\n<div padding=\"0,0,4,0\" width=\"170\">Append source to source list</div>";
            this.appendSourcesButton.Click += new System.EventHandler(this.AppendSources_Click);
            // 
            // clipboardButton
            // 
            this.clipboardButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.clipboardButton.Image = Properties.Resources.dd_toolbar_icons_paste_append;
            this.clipboardButton.Name = "clipboardButton";
            this.clipboardButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.clipboardButton.SubItemsExpandWidth = 24;
            this.clipboardButton.Text = "<b>Append text from clipboard</b>\r\n<div padding=\"0,0,4,0\" width=\"170\">Append text from clipboard to source list</div>";
            this.clipboardButton.Click += new System.EventHandler(this.clipboardButton_Click);
            // 
            // labelItem2
            // 
            this.labelItem2.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.labelItem2.BorderType = DevComponents.DotNetBar.eBorderType.Bump;
            this.labelItem2.CanCustomize = false;
            this.labelItem2.DividerStyle = true;
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem5});
            // 
            // labelItem5
            // 
            this.labelItem5.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.labelItem5.BorderType = DevComponents.DotNetBar.eBorderType.Bump;
            this.labelItem5.CanCustomize = false;
            this.labelItem5.DividerStyle = true;
            this.labelItem5.Name = "labelItem5";
            // 
            // openDigestButton
            // 
            this.openDigestButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.openDigestButton.Image = Properties.Resources.dd_toolbar_icons_open_digest_32;
            this.openDigestButton.Name = "openDigestButton";
            this.openDigestButton.Text = "<b>Open digest</b>\r\n<div padding=\"0,0,4,0\" width=\"170\">Open file in digest format</div>";
            this.openDigestButton.Click += new System.EventHandler(this.openDigestButton_Click);
            // 
            // saveDigestButton
            // 
            this.saveDigestButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.saveDigestButton.Command = this.saveRecapCommand;
            this.saveDigestButton.Enabled = false;
            this.saveDigestButton.Image = Properties.Resources.dd_toolbar_icons_save1;
            this.saveDigestButton.Name = "saveDigestButton";
            this.saveDigestButton.SubItemsExpandWidth = 24;
            this.saveDigestButton.Text = "<b>Save digest</b>\r\n<div padding=\"0,0,4,0\" width=\"170\">\r\nSave result in digest format\r\n</div>\r\n";
            // 
            // printButton
            // 
            this.printButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.printButton.Image = Properties.Resources.dc_toolbar_digest_print_321;
            this.printButton.Name = "printButton";
            this.printButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.printSubButton,
            this.quickPrintSubButton,
            this.printPreviewSubButton});
            this.printButton.Text = "<b>Print digest...</b>\r\n";
            // 
            // printSubButton
            // 
            this.printSubButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.printSubButton.Image = Properties.Resources.dc_toolbar_digest_print_321;
            this.printSubButton.Name = "printSubButton";
            this.printSubButton.Text = "Print ";
            this.printSubButton.Click += new System.EventHandler(this.print_Click);
            // 
            // quickPrintSubButton
            // 
            this.quickPrintSubButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.quickPrintSubButton.Image = Properties.Resources.digest_print_quick;
            this.quickPrintSubButton.Name = "quickPrintSubButton";
            this.quickPrintSubButton.Text = "Quick print ";
            this.quickPrintSubButton.Click += new System.EventHandler(this.quickPrint_Click);
            // 
            // printPreviewSubButton
            // 
            this.printPreviewSubButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.printPreviewSubButton.Image = Properties.Resources.digest_print_preview;
            this.printPreviewSubButton.Name = "printPreviewSubButton";
            this.printPreviewSubButton.Text = "Print Preview";
            this.printPreviewSubButton.Click += new System.EventHandler(this.printPreview_Click);
            // 
            // exportButton
            // 
            this.exportButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.exportButton.Image = Properties.Resources.dc_toolbar_digest_export_32;
            this.exportButton.Name = "exportButton";
            this.exportButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.exportSubButton,
            this.quickExportSubButton});
            this.exportButton.Text = "<b>Export digest...</b>\r\n";
            // 
            // exportSubButton
            // 
            this.exportSubButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.exportSubButton.Image = Properties.Resources.dc_toolbar_digest_export_32;
            this.exportSubButton.Name = "exportSubButton";
            this.exportSubButton.Text = "Export";
            this.exportSubButton.Click += new System.EventHandler(this.export_Click);
            // 
            // quickExportSubButton
            // 
            this.quickExportSubButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.quickExportSubButton.Image = Properties.Resources.digest_export_quick;
            this.quickExportSubButton.Name = "quickExportSubButton";
            this.quickExportSubButton.Text = "Quick export";
            this.quickExportSubButton.Click += new System.EventHandler(this.quickExport_Click);
            // 
            // mailButton
            // 
            this.mailButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mailButton.Image = Properties.Resources.dc_toolbar_digest_send_32;
            this.mailButton.Name = "mailButton";
            this.mailButton.Text = "<b>Mail digest</b>\r\n<div padding=\"0,0,4,0\" width=\"170\">\r\nSend result  as digest format</div>";
            this.mailButton.Click += new System.EventHandler(this.mail_Click);
            // 
            // recentFilesContainer
            // 
            this.recentFilesContainer.BackgroundStyle.Class = "RibbonFileMenuColumnTwoContainer";
            this.recentFilesContainer.DefaultSize = new System.Drawing.Size(300, 58);
            this.recentFilesContainer.EnableGalleryPopup = false;
            this.recentFilesContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.recentFilesContainer.MinimumSize = new System.Drawing.Size(180, 370);
            this.recentFilesContainer.MultiLine = false;
            this.recentFilesContainer.Name = "recentFilesContainer";
            this.recentFilesContainer.PopupUsesStandardScrollbars = false;
            this.recentFilesContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.recentDocumentsLabel});
            // 
            // recentDocumentsLabel
            // 
            this.recentDocumentsLabel.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.recentDocumentsLabel.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.recentDocumentsLabel.CanCustomize = false;
            this.recentDocumentsLabel.Name = "recentDocumentsLabel";
            this.recentDocumentsLabel.PaddingBottom = 2;
            this.recentDocumentsLabel.PaddingTop = 2;
            this.recentDocumentsLabel.Stretch = true;
            this.recentDocumentsLabel.Text = "Recent Documents     ";
            // 
            // itemContainer4
            // 
            this.itemContainer4.BackgroundStyle.Class = "RibbonFileMenuBottomContainer";
            this.itemContainer4.CanCustomize = false;
            this.itemContainer4.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.exitButton});
            // 
            // exitButton
            // 
            this.exitButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.exitButton.CanCustomize = false;
            this.exitButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.exitButton.Image = Properties.Resources.dd_toolbar_icons_exit_16;
            this.exitButton.Name = "exitButton";
            this.exitButton.SubItemsExpandWidth = 24;
            this.exitButton.Text = "E&xit";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // quickStartTab
            // 
            this.quickStartTab.Checked = true;
            this.quickStartTab.Name = "quickStartTab";
            this.quickStartTab.Panel = this.ribbonPanel2;
            this.quickStartTab.Text = "Quick start";
            // 
            // processingSettingTab
            // 
            this.processingSettingTab.Name = "processingSettingTab";
            this.processingSettingTab.Panel = this.ribbonPanel1;
            this.processingSettingTab.Text = "Processing Settings";
            // 
            // templatesTab
            // 
            this.templatesTab.CanCustomize = false;
            this.templatesTab.Name = "templatesTab";
            this.templatesTab.Panel = this.templatesPanel;
            this.templatesTab.Text = "Templates";
            // 
            // goHomeSiteLabel
            // 
            this.goHomeSiteLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.goHomeSiteLabel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.goHomeSiteLabel.Name = "goHomeSiteLabel";
            this.goHomeSiteLabel.PaddingBottom = 4;
            this.goHomeSiteLabel.PaddingRight = 25;
            this.goHomeSiteLabel.Text = "<u>homesite.example</u>";
            this.goHomeSiteLabel.Click += new System.EventHandler(this.goHomeSiteLabel_Click);
            // 
            // languageButton
            // 
            this.languageButton.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.languageButton.Name = "languageButton";
            this.languageButton.Text = "Language";
            this.languageButton.Visible = false;
            // 
            // generalHelpButton
            // 
            this.generalHelpButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.generalHelpButton.CanCustomize = false;
            this.generalHelpButton.Image = Properties.Resources.dd_toolbar_icons_help_16;
            this.generalHelpButton.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.generalHelpButton.Name = "generalHelpButton";
            this.generalHelpButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.helpButton,
            this.aboutButton,
            this.checkUpdatesButton,
            this.activateButtonItem});
            this.generalHelpButton.Text = "Help";
            this.generalHelpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.Image = Properties.Resources.dd_toolbar_icons_help_161;
            this.helpButton.Name = "helpButton";
            this.helpButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.helpButton.Text = "Help content";
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // aboutButton
            // 
            this.aboutButton.Image = Properties.Resources.dd_toolbar_icons_about_16;
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Text = "About";
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // checkUpdatesButton
            // 
            this.checkUpdatesButton.Image = Properties.Resources.dd_toolbaricons_refresh_16;
            this.checkUpdatesButton.Name = "checkUpdatesButton";
            this.checkUpdatesButton.Text = "Check Updates";
            this.checkUpdatesButton.Click += new System.EventHandler(this.checkUpdatesButton_Click);
            // 
            // activateButtonItem
            // 
            this.activateButtonItem.Image = Properties.Resources.activate_16;
            this.activateButtonItem.Name = "activateButtonItem";
            this.activateButtonItem.Text = "Activate";
            this.activateButtonItem.Click += new System.EventHandler(this.activateButtonItem_Click);
            // 
            // buttonChangeStyle
            // 
            this.buttonChangeStyle.AutoExpandOnClick = true;
            this.buttonChangeStyle.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonChangeStyle.Name = "buttonChangeStyle";
            this.buttonChangeStyle.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonStyleOffice2010Blue,
            this.buttonStyleOffice2010Silver,
            this.buttonItem62,
            this.buttonStyleOffice2007Blue,
            this.buttonStyleOffice2007Black,
            this.buttonStyleOffice2007Silver,
            this.buttonItem60,
            this.buttonStyleCustom});
            this.buttonChangeStyle.Text = "Style";
            this.buttonChangeStyle.Tooltip = "Change the style";
            this.buttonChangeStyle.Visible = false;
            // 
            // buttonStyleOffice2010Blue
            // 
            this.buttonStyleOffice2010Blue.Checked = true;
            this.buttonStyleOffice2010Blue.Command = this.AppCommandTheme;
            this.buttonStyleOffice2010Blue.CommandParameter = "Office2010Blue";
            this.buttonStyleOffice2010Blue.Name = "buttonStyleOffice2010Blue";
            this.buttonStyleOffice2010Blue.OptionGroup = "style";
            this.buttonStyleOffice2010Blue.Text = "Office 2010 Blue";
            // 
            // AppCommandTheme
            // 
            this.AppCommandTheme.Executed += new System.EventHandler(this.AppCommandTheme_Executed);
            // 
            // buttonStyleOffice2010Silver
            // 
            this.buttonStyleOffice2010Silver.Command = this.AppCommandTheme;
            this.buttonStyleOffice2010Silver.CommandParameter = "Office2010Silver";
            this.buttonStyleOffice2010Silver.Name = "buttonStyleOffice2010Silver";
            this.buttonStyleOffice2010Silver.OptionGroup = "style";
            this.buttonStyleOffice2010Silver.Text = "Office 2010 <font color=\"Silver\"><b>Silver</b></font>";
            // 
            // buttonItem62
            // 
            this.buttonItem62.Command = this.AppCommandTheme;
            this.buttonItem62.CommandParameter = "Windows7Blue";
            this.buttonItem62.Name = "buttonItem62";
            this.buttonItem62.OptionGroup = "style";
            this.buttonItem62.Text = "Windows 7";
            // 
            // buttonStyleOffice2007Blue
            // 
            this.buttonStyleOffice2007Blue.Command = this.AppCommandTheme;
            this.buttonStyleOffice2007Blue.CommandParameter = "Office2007Blue";
            this.buttonStyleOffice2007Blue.Name = "buttonStyleOffice2007Blue";
            this.buttonStyleOffice2007Blue.OptionGroup = "style";
            this.buttonStyleOffice2007Blue.Text = "Office 2007 <font color=\"Blue\"><b>Blue</b></font>";
            // 
            // buttonStyleOffice2007Black
            // 
            this.buttonStyleOffice2007Black.Command = this.AppCommandTheme;
            this.buttonStyleOffice2007Black.CommandParameter = "Office2007Black";
            this.buttonStyleOffice2007Black.Name = "buttonStyleOffice2007Black";
            this.buttonStyleOffice2007Black.OptionGroup = "style";
            this.buttonStyleOffice2007Black.Text = "Office 2007 <font color=\"black\"><b>Black</b></font>";
            // 
            // buttonStyleOffice2007Silver
            // 
            this.buttonStyleOffice2007Silver.Command = this.AppCommandTheme;
            this.buttonStyleOffice2007Silver.CommandParameter = "Office2007Silver";
            this.buttonStyleOffice2007Silver.Name = "buttonStyleOffice2007Silver";
            this.buttonStyleOffice2007Silver.OptionGroup = "style";
            this.buttonStyleOffice2007Silver.Text = "Office 2007 <font color=\"Silver\"><b>Silver</b></font>";
            // 
            // buttonItem60
            // 
            this.buttonItem60.Command = this.AppCommandTheme;
            this.buttonItem60.CommandParameter = "Office2007VistaGlass";
            this.buttonItem60.Name = "buttonItem60";
            this.buttonItem60.OptionGroup = "style";
            this.buttonItem60.Text = "Vista Glass";
            // 
            // buttonStyleCustom
            // 
            this.buttonStyleCustom.BeginGroup = true;
            this.buttonStyleCustom.Command = this.AppCommandTheme;
            this.buttonStyleCustom.Name = "buttonStyleCustom";
            this.buttonStyleCustom.Text = "Custom scheme";
            this.buttonStyleCustom.Tooltip = "Custom color scheme is created based on currently selected color table. Try selecting Silver or Blue color table and then creating custom color scheme.";
            this.buttonStyleCustom.Visible = false;
            this.buttonStyleCustom.ColorPreview += new DevComponents.DotNetBar.ColorPreviewEventHandler(this.buttonStyleCustom_ColorPreview);
            this.buttonStyleCustom.SelectedColorChanged += new System.EventHandler(this.buttonStyleCustom_SelectedColorChanged);
            this.buttonStyleCustom.ExpandChange += new System.EventHandler(this.buttonStyleCustom_ExpandChange);
            // 
            // buttonItem1
            // 
            this.buttonItem1.Command = this.openSourceCommand;
            this.buttonItem1.Image = Properties.Resources.digest_file_open_16;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "buttonItem1";
            // 
            // quickMakeDigest
            // 
            this.quickMakeDigest.Command = this.getDigestCommand;
            this.quickMakeDigest.Image = Properties.Resources.make_digest_16;
            this.quickMakeDigest.Name = "quickMakeDigest";
            this.quickMakeDigest.Text = "buttonItem2";
            // 
            // quicksaveDigest
            // 
            this.quicksaveDigest.Command = this.saveRecapCommand;
            this.quicksaveDigest.Enabled = false;
            this.quicksaveDigest.Image = Properties.Resources.digest_save_16;
            this.quicksaveDigest.Name = "quicksaveDigest";
            this.quicksaveDigest.Text = "buttonItem3";
            // 
            // makeDigestProcessingButton
            // 
            this.makeDigestProcessingButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.makeDigestProcessingButton.GlobalName = "makeDigest";
            this.makeDigestProcessingButton.Image = Properties.Resources.dd_toolbar_icons_make_digest;
            this.makeDigestProcessingButton.Name = "makeDigestProcessingButton";
            this.makeDigestProcessingButton.SubItemsExpandWidth = 24;
            this.makeDigestProcessingButton.Text = "Make Digest";
            this.makeDigestProcessingButton.Tooltip = "F9";
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "comboItem1";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "comboItem2";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "comboItem3";
            // 
            // checkBoxItem7
            // 
            this.checkBoxItem7.Checked = true;
            this.checkBoxItem7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxItem7.Name = "checkBoxItem7";
            this.checkBoxItem7.Text = "Source";
            // 
            // checkBoxItem6
            // 
            this.checkBoxItem6.Name = "checkBoxItem6";
            this.checkBoxItem6.Text = "Keywords";
            // 
            // checkBoxItem5
            // 
            this.checkBoxItem5.Checked = true;
            this.checkBoxItem5.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.checkBoxItem5.Name = "checkBoxItem5";
            this.checkBoxItem5.Text = "Digest";
            this.checkBoxItem5.ThreeState = true;
            // 
            // itemContainer5
            // 
            this.itemContainer5.BackgroundStyle.Class = "";
            this.itemContainer5.CanCustomize = false;
            this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItem5,
            this.checkBoxItem6,
            this.checkBoxItem7});
            // 
            // checkBoxItem11
            // 
            this.checkBoxItem11.Name = "checkBoxItem11";
            this.checkBoxItem11.Text = "checkBoxItem11";
            // 
            // checkBoxItem10
            // 
            this.checkBoxItem10.Checked = true;
            this.checkBoxItem10.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxItem10.Name = "checkBoxItem10";
            this.checkBoxItem10.Text = "Margins";
            // 
            // checkBoxItem9
            // 
            this.checkBoxItem9.Name = "checkBoxItem9";
            this.checkBoxItem9.Text = "Footer";
            // 
            // checkBoxItem8
            // 
            this.checkBoxItem8.Checked = true;
            this.checkBoxItem8.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.checkBoxItem8.Name = "checkBoxItem8";
            this.checkBoxItem8.Text = "Header";
            this.checkBoxItem8.ThreeState = true;
            // 
            // itemContainer6
            // 
            this.itemContainer6.BackgroundStyle.Class = "";
            this.itemContainer6.CanCustomize = false;
            this.itemContainer6.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItem8,
            this.checkBoxItem9,
            this.checkBoxItem10,
            this.checkBoxItem11});
            // 
            // itemContainer12
            // 
            this.itemContainer12.BackgroundStyle.Class = "";
            this.itemContainer12.ItemSpacing = 3;
            this.itemContainer12.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer12.Name = "itemContainer12";
            this.itemContainer12.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer13,
            this.itemContainer14});
            this.itemContainer12.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer13
            // 
            this.itemContainer13.BackgroundStyle.Class = "";
            this.itemContainer13.BeginGroup = true;
            this.itemContainer13.Name = "itemContainer13";
            this.itemContainer13.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItem12});
            // 
            // checkBoxItem12
            // 
            this.checkBoxItem12.Name = "checkBoxItem12";
            this.checkBoxItem12.Text = "checkBoxItem1";
            // 
            // itemContainer14
            // 
            this.itemContainer14.BackgroundStyle.Class = "";
            this.itemContainer14.BeginGroup = true;
            this.itemContainer14.Name = "itemContainer14";
            this.itemContainer14.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItem13});
            // 
            // checkBoxItem13
            // 
            this.checkBoxItem13.Name = "checkBoxItem13";
            this.checkBoxItem13.Text = "checkBoxItem2";
            // 
            // openSourcesDialog
            // 
            this.openSourcesDialog.Filter = resources.GetString("openSourcesDialog.Filter");
            this.openSourcesDialog.Multiselect = true;
            // 
            // textBoxX1
            // 
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Location = new System.Drawing.Point(4, 8);
            this.textBoxX1.Multiline = true;
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size(234, 62);
            this.textBoxX1.TabIndex = 0;
            // 
            // textBoxX2
            // 
            this.textBoxX2.Border.Class = "TextBoxBorder";
            this.textBoxX2.Location = new System.Drawing.Point(4, 29);
            this.textBoxX2.Name = "textBoxX2";
            this.textBoxX2.Size = new System.Drawing.Size(269, 20);
            this.textBoxX2.TabIndex = 21;
            // 
            // textBoxX3
            // 
            this.textBoxX3.Border.Class = "TextBoxBorder";
            this.textBoxX3.Location = new System.Drawing.Point(4, 29);
            this.textBoxX3.Name = "textBoxX3";
            this.textBoxX3.Size = new System.Drawing.Size(227, 20);
            this.textBoxX3.TabIndex = 3;
            // 
            // openDigestDialog
            // 
            this.openDigestDialog.Filter = "Digest files (*.dig;*.digest)|*.dig;*.digest";
            // 
            // saveDigestFileDialog
            // 
            this.saveDigestFileDialog.DefaultExt = "digest";
            this.saveDigestFileDialog.Filter = "Digest files (*.dig;*.digest)|*.dig;*.digest";
            // 
            // integerInput4
            // 
            this.integerInput4.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput4.Location = new System.Drawing.Point(4, 46);
            this.integerInput4.Name = "integerInput4";
            this.integerInput4.ShowUpDown = true;
            this.integerInput4.Size = new System.Drawing.Size(80, 20);
            this.integerInput4.TabIndex = 21;
            // 
            // statusBar
            // 
            this.statusBar.AccessibleDescription = "DotNetBar Bar (statusBar)";
            this.statusBar.AccessibleName = "DotNetBar Bar";
            this.statusBar.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            this.statusBar.AntiAlias = true;
            this.statusBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this.statusBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.zoomSlider});
            this.statusBar.ItemSpacing = 2;
            this.statusBar.Location = new System.Drawing.Point(5, 390);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(953, 21);
            this.statusBar.Stretch = true;
            this.statusBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.statusBar.TabIndex = 21;
            this.statusBar.TabStop = false;
            this.statusBar.Text = "barStatus";
            this.statusBar.Resize += new System.EventHandler(this.statusBar_Resize);
            // 
            // zoomSlider
            // 
            this.zoomSlider.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.zoomSlider.LabelWidth = 40;
            this.zoomSlider.Maximum = 4;
            this.zoomSlider.Name = "zoomSlider";
            this.zoomSlider.Text = "Zoom";
            this.zoomSlider.Value = 2;
            this.zoomSlider.ValueChanged += new System.EventHandler(this.zoomSlider_ValueChanged);
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Blue;
            // 
            // translationAgent1
            // 
            this.translationAgent1.ControlsHolder = this;
            // 
            // digestRibbonPanel
            // 
            this.digestRibbonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.digestRibbonPanel.Location = new System.Drawing.Point(5, 155);
            this.digestRibbonPanel.Margin = new System.Windows.Forms.Padding(4);
            this.digestRibbonPanel.Name = "digestRibbonPanel";
            this.digestRibbonPanel.Size = new System.Drawing.Size(953, 235);
            this.digestRibbonPanel.TabIndex = 19;
            this.digestRibbonPanel.Load += new System.EventHandler(this.digestRibbonPanel_Load);
            // 
            // DesktopMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(963, 413);
            this.Controls.Add(this.digestRibbonPanel);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.dockSite8);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.statusBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DesktopMainForm";
            this.Text = "DIGEST.desktop";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.DesktopMainForm_Load);
            this.Shown += new System.EventHandler(this.DesktopMainForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DesktopMainForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DesktopMainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput2)).EndInit();
            this.ribbonControl1.ResumeLayout(false);
            this.ribbonControl1.PerformLayout();
            this.ribbonPanel2.ResumeLayout(false);
            this.templatesPanel.ResumeLayout(false);
            this.ribbonPanel1.ResumeLayout(false);
            this.keywordsSettingsRibbonBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.keywordsCount)).EndInit();
            this.digestSettingsRibbonBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.relativeCountDigestSents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.absoluteCountDigestSenences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container for the designer's components, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.DockSite dockSite8;
        /// <summary>
        /// Panel that holds the source list and the shown digest. Most handlers work through it.
        /// </summary>
        protected DigestRibbonPanel digestRibbonPanel;
        private DevComponents.Editors.IntegerInput integerInput1;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.Editors.IntegerInput integerInput2;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem4;
        /// <summary>
        /// Searched by AddTab, relaid by RecalcPerformLayout, and the source of the SystemText and
        /// quick access items.
        /// </summary>
        private DevComponents.DotNetBar.RibbonControl ribbonControl1;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.RibbonTabItem processingSettingTab;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        /// <summary>
        /// Recent column of the start menu, cleared and rebuilt by FormRecentButtons.
        /// </summary>
        private DevComponents.DotNetBar.GalleryContainer recentFilesContainer;
        private DevComponents.DotNetBar.LabelItem recentDocumentsLabel;
        private DevComponents.DotNetBar.ItemContainer itemContainer4;
        private DevComponents.DotNetBar.ButtonItem exitButton;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem7;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem6;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem5;
        private DevComponents.DotNetBar.ItemContainer itemContainer5;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem11;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem10;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem9;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem8;
        private DevComponents.DotNetBar.ItemContainer itemContainer6;
        protected DevComponents.DotNetBar.ButtonItem entitiesButton;
        private DevComponents.DotNetBar.ButtonItem sourceButton;
        /// <summary>
        /// Relative digest size, limited in the designer to 1 to 100.
        /// </summary>
        private DevComponents.Editors.IntegerInput relativeCountDigestSents;
        /// <summary>
        /// Absolute digest size in sentences, limited to 1 to 9999 and disabled at start.
        /// </summary>
        private DevComponents.Editors.IntegerInput absoluteCountDigestSenences;
        private DevComponents.DotNetBar.ItemContainer itemContainer10;
        protected DevComponents.DotNetBar.CheckBoxItem relativeDigestSizeCheckBox;
        protected DevComponents.DotNetBar.CheckBoxItem absoluteDigestSizeCheckBox;
        private DevComponents.DotNetBar.ItemContainer itemContainer11;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem2;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem3;
        private DevComponents.DotNetBar.ItemContainer itemContainer12;
        private DevComponents.DotNetBar.ItemContainer itemContainer13;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem12;
        private DevComponents.DotNetBar.ItemContainer itemContainer14;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem13;
        private DevComponents.DotNetBar.ItemContainer itemContainer8;
        protected DevComponents.DotNetBar.CheckBoxItem detectSetExpressionsCheckBox;
        protected DevComponents.DotNetBar.CheckBoxItem autodetectionCountCheckBox;
        /// <summary>
        /// Allows selecting several files. Its filter is rebuilt in the constructor.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openSourcesDialog;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX3;
        private System.Windows.Forms.OpenFileDialog openDigestDialog;
        private System.Windows.Forms.SaveFileDialog saveDigestFileDialog;
        /// <summary>
        /// Keyword count, limited to 1 to 9999 and disabled at start.
        /// </summary>
        private DevComponents.Editors.IntegerInput keywordsCount;
        protected DevComponents.DotNetBar.ItemContainer itemContainer18;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem6;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel2;
        private DevComponents.DotNetBar.ItemContainer itemContainer7;
        private DevComponents.DotNetBar.CheckBoxItem digestCheckBox;
        protected DevComponents.DotNetBar.CheckBoxItem keywordsCheckBox;
        private DevComponents.DotNetBar.ItemContainer itemContainer9;
        private DevComponents.DotNetBar.RibbonTabItem quickStartTab;
        private DevComponents.DotNetBar.RibbonPanel templatesPanel;
        private DevComponents.DotNetBar.ButtonItem buttonItem61;
        private DevComponents.DotNetBar.RibbonTabItem templatesTab;
        protected DevComponents.DotNetBar.ButtonItem generalHelpButton;
        private DevComponents.Editors.IntegerInput integerInput4;
        protected DevComponents.DotNetBar.CheckBoxItem namedEntitiesCheckBox;
        private DevComponents.DotNetBar.CheckBoxItem sourceCheckBox;
        protected DevComponents.DotNetBar.ButtonItem keywordsButton;
        private DevComponents.DotNetBar.ButtonItem digestButton;
        private DevComponents.DotNetBar.LabelItem countKeywords;
        /// <summary>
        /// Gallery of templates, filled and kept in step by GalleryProfilesSync.
        /// </summary>
        private DevComponents.DotNetBar.GalleryContainer profilesGallery;
        private Isv738.Controls.TranslationAgent translationAgent1;
        /// <summary>
        /// Holds the language items added by FormLanguages. It is hidden in the designer.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem languageButton;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.Bar statusBar;
        /// <summary>
        /// Zoom step 0 to 4, used directly as the panel's font size and saved in the desktop
        /// settings.
        /// </summary>
        private DevComponents.DotNetBar.SliderItem zoomSlider;
        private DevComponents.DotNetBar.LabelItem labelItem5;
        protected DevComponents.DotNetBar.RibbonBar digestSettingsRibbonBar;
        protected DevComponents.DotNetBar.RibbonBar keywordsSettingsRibbonBar;
        protected DevComponents.DotNetBar.RibbonBar actionsRibbonBar;
        protected DevComponents.DotNetBar.RibbonBar myWordsEditorRibbonBar;
        protected DevComponents.DotNetBar.RibbonBar personalTemplatesRibbonBar;
        protected DevComponents.DotNetBar.RibbonBar fileRibbonBar;
        protected DevComponents.DotNetBar.RibbonBar elementsRibbonBar;
        protected DevComponents.DotNetBar.RibbonBar mainSettingsRibbonBar;
        protected DevComponents.DotNetBar.RibbonBar analizeRibbonBar;
        protected DevComponents.DotNetBar.RibbonBar analizeRibbon3;
        protected DevComponents.DotNetBar.ButtonItem saveDigestButton;
        protected DevComponents.DotNetBar.ButtonItem appendSourcesButton;
        protected DevComponents.DotNetBar.ButtonItem openDigestButton;
        protected DevComponents.DotNetBar.ButtonItem openSourceButton;
        protected DevComponents.DotNetBar.ButtonItem clipboardButton;
        protected DevComponents.DotNetBar.ButtonItem saveDigestQuickStart;
        protected DevComponents.DotNetBar.ButtonItem makeDigestQuickStart;
        protected DevComponents.DotNetBar.ButtonItem openSourceQuickStart;
        protected DevComponents.DotNetBar.ButtonItem printSubButton;
        protected DevComponents.DotNetBar.ButtonItem quickPrintSubButton;
        protected DevComponents.DotNetBar.ButtonItem printPreviewSubButton;
        protected DevComponents.DotNetBar.ButtonItem exportSubButton;
        protected DevComponents.DotNetBar.ButtonItem quickExportSubButton;
        protected DevComponents.DotNetBar.ButtonItem printButton;
        protected DevComponents.DotNetBar.ButtonItem exportButton;
        protected DevComponents.DotNetBar.ButtonItem mailButton;
        protected DevComponents.DotNetBar.ButtonItem makeDigestProcessingButton;
        protected DevComponents.DotNetBar.ButtonItem myKeywordsButton;
        protected DevComponents.DotNetBar.ButtonItem myStopwordsButton;
        protected DevComponents.DotNetBar.ButtonItem saveAsTemplate;
        protected DevComponents.DotNetBar.ButtonItem makeDigestTemplates;
        protected DevComponents.DotNetBar.ButtonItem helpButton;
        protected DevComponents.DotNetBar.ButtonItem aboutButton;
        protected DevComponents.DotNetBar.ButtonItem checkUpdatesButton;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.LabelItem goHomeSiteLabel;
        protected DevComponents.DotNetBar.RibbonBar preprocessingRibbonBar;
        protected DevComponents.DotNetBar.CheckBoxItem useUnicodeCheckBox;
        private DevComponents.DotNetBar.CheckBoxItem removeDosFormatingCheckBox;
        protected DevComponents.DotNetBar.RibbonBar converterRibbonBar;
        private DevComponents.DotNetBar.ItemContainer itemContainer15;
        private DevComponents.DotNetBar.CheckBoxItem preferVectorCheckBox;
        private DevComponents.DotNetBar.CheckBoxItem vectorOnlyCheckBox;
        private DevComponents.DotNetBar.CheckBoxItem prefferOCRCheckBox;
        private DevComponents.DotNetBar.CheckBoxItem ocrOnlyCheckBox;
        protected DevComponents.DotNetBar.RibbonBar analizeRibbon2;
        protected DevComponents.DotNetBar.ButtonItem makeDigestSettings;
        /// <summary>
        /// Style menu, hidden in the designer and revealed by Shift+Tab in ProcessCmdKey.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonChangeStyle;
        private DevComponents.DotNetBar.ButtonItem buttonStyleOffice2010Blue;
        private DevComponents.DotNetBar.ButtonItem buttonStyleOffice2010Silver;
        private DevComponents.DotNetBar.ButtonItem buttonItem62;
        private DevComponents.DotNetBar.ButtonItem buttonStyleOffice2007Blue;
        private DevComponents.DotNetBar.ButtonItem buttonStyleOffice2007Black;
        private DevComponents.DotNetBar.ButtonItem buttonStyleOffice2007Silver;
        private DevComponents.DotNetBar.ButtonItem buttonItem60;
        /// <summary>
        /// Custom color picker, hidden in the designer and revealed by Shift+N.
        /// </summary>
        private DevComponents.DotNetBar.ColorPickerDropDown buttonStyleCustom;
        /// <summary>
        /// Shared by every style item and the color picker. Its CommandParameter decides between a
        /// named style and a tint.
        /// </summary>
        private DevComponents.DotNetBar.Command AppCommandTheme;
        /// <summary>
        /// Shown only while the product is not activated; see ActiveProduct_ProductActivated.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem activateButtonItem;
        /// <summary>
        /// Runs getDigestCommand_Executed for every make-digest item and the F9 shortcut.
        /// </summary>
        private DevComponents.DotNetBar.Command getDigestCommand;
        protected DevComponents.DotNetBar.Office2007StartButton office2007StartButton;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem quickMakeDigest;
        private DevComponents.DotNetBar.ButtonItem quicksaveDigest;
        /// <summary>
        /// Runs openSourceCommand_Executed for the Ctrl+O button, the start-menu item and the quick
        /// access button.
        /// </summary>
        private DevComponents.DotNetBar.Command openSourceCommand;
        /// <summary>
        /// Runs saveRecapCommand_Executed for the Ctrl+S button, the start-menu item and the quick
        /// access button.
        /// </summary>
        private DevComponents.DotNetBar.Command saveRecapCommand;
    }
}
