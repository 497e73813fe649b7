using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Iveonik.Controls;
using Ralrilor.Digest.View;

namespace Ralrilor.Digest.DesktopForms
{
    /// <summary>
    /// The working area of the main window. It shows one of three pages: the splash page (nothing
    /// opened yet), the source list, or the digest (the document tree beside the digest browser,
    /// each navigating the other).
    /// </summary>
    public class DigestRibbonPanel : UserControl
    {
        /// <summary>
        /// The splash page shown until sources or a digest are opened.
        /// </summary>
        public Panel splashPanel;

        private readonly List<BaseSourceItem> _files = new List<BaseSourceItem>();
        private readonly ListView _sourcesListView;
        private readonly SplitContainer _digestSplit;
        private readonly SourceTreeView _treeView;
        private readonly DigestWebBrowserIS _browser;
        private TextProcessingResult _result;
        private bool _sourcesEnabled = true;
        private int _clipboardCount;

        /// <summary>
        /// Raised when it changes whether a digest can be made from the source list.
        /// </summary>
        public event SourceEventHandler SourcesEnabledChanged;

        /// <summary>
        /// Raised by the browser's zoom keys before it zooms; a listener may cancel its own zoom.
        /// </summary>
        public event EventHandler<WebbrowserIS.BeforeZoomPressedCancelEventArgs> BeforeZoomPressed;

        /// <summary>
        /// Builds the three pages; the splash page is shown first.
        /// </summary>
        public DigestRibbonPanel()
        {
            splashPanel = new Panel();
            splashPanel.Dock = DockStyle.Fill;
            splashPanel.BackColor = Color.White;
            splashPanel.BackgroundImage = Properties.Resources.digest_conc_splash_01_new_clear;
            splashPanel.BackgroundImageLayout = ImageLayout.Center;

            _sourcesListView = new ListView();
            _sourcesListView.Dock = DockStyle.Fill;
            _sourcesListView.View = System.Windows.Forms.View.Details;
            _sourcesListView.FullRowSelect = true;
            _sourcesListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            _sourcesListView.Columns.Add("Source", 300);
            _sourcesListView.Columns.Add("Path", 600);
            _sourcesListView.Visible = false;

            _treeView = new SourceTreeView();
            _browser = new DigestWebBrowserIS();
            _browser.Dock = DockStyle.Fill;
            _treeView.NeedNavigateElement += treeView_NeedNavigateElement;
            _browser.NeedNavigateElement += browser_NeedNavigateElement;
            _browser.BeforeZoomPressed += browser_BeforeZoomPressed;

            _digestSplit = new SplitContainer();
            _digestSplit.Size = new Size(1000, 600);
            _digestSplit.SplitterDistance = 250;
            _digestSplit.FixedPanel = FixedPanel.Panel1;
            _digestSplit.Dock = DockStyle.Fill;
            _digestSplit.Panel1.Controls.Add(_treeView);
            _digestSplit.Panel2.Controls.Add(_browser);
            _digestSplit.Visible = false;

            Controls.Add(_digestSplit);
            Controls.Add(_sourcesListView);
            Controls.Add(splashPanel);
        }

        /// <summary>
        /// The sources in the list, in the order they were added.
        /// </summary>
        public List<BaseSourceItem> Files
        {
            get { return _files; }
        }

        /// <summary>
        /// The digest shown; null when there is none.
        /// </summary>
        public TextProcessingResult TextProcessingResult
        {
            get { return _result; }
        }

        /// <summary>
        /// The text size step of the digest browser (0 to 4).
        /// </summary>
        public int FontSize
        {
            get { return _browser.FontSize; }
            set { _browser.FontSize = value; }
        }

        /// <summary>
        /// Puts the digest into the tree and the browser (shown by ShowDigest); the browser opens
        /// on the list of documents.
        /// </summary>
        public void Show(TextProcessingResult result)
        {
            _result = result;
            _browser.SetTextProcessingResults(result);
            _treeView.FormTree(result);
            _browser.NavigateElement(DigestUriFormer.FormRootView());
        }

        /// <summary>
        /// Shows the digest page, the keyboard in its tree.
        /// </summary>
        public void ShowDigest()
        {
            ShowPage(_digestSplit);
            _treeView.Focus();
        }

        /// <summary>
        /// Shows the source list page, the keyboard in the list.
        /// </summary>
        public void ShowSources()
        {
            ShowPage(_sourcesListView);
            _sourcesListView.Focus();
        }

        /// <summary>
        /// Empties the source list.
        /// </summary>
        public void ClearSources()
        {
            _files.Clear();
            _sourcesListView.Items.Clear();
            OnSourcesEnabledChanged();
        }

        /// <summary>
        /// Empties the document tree before a new digest is made; the digest itself stays, to be
        /// saved, until a new one is shown.
        /// </summary>
        public void ClearResources()
        {
            _treeView.Nodes.Clear();
        }

        /// <summary>
        /// Adds the files to the source list.
        /// </summary>
        public void AddFiles(IEnumerable<string> files)
        {
            foreach (string file in files)
            {
                AddSource(new FileItem(file), file);
            }
            OnSourcesEnabledChanged();
        }

        /// <summary>
        /// Adds the text on the clipboard to the source list, named "Clipboard N".
        /// </summary>
        public void AddClipboard()
        {
            _clipboardCount++;
            AddSource(new ClipboardItem(Clipboard.GetText(), "Clipboard " + _clipboardCount), string.Empty);
            OnSourcesEnabledChanged();
        }

        /// <summary>
        /// Enables or disables the source list; a disabled list can't be made into a digest.
        /// </summary>
        public void SetEnableSources(bool enabled)
        {
            _sourcesEnabled = enabled;
            _sourcesListView.Enabled = enabled;
            OnSourcesEnabledChanged();
        }

        /// <summary>
        /// Raises SourcesEnabledChanged: a digest can be made when the list is enabled and not empty.
        /// </summary>
        protected virtual void OnSourcesEnabledChanged()
        {
            if (SourcesEnabledChanged != null)
            {
                SourcesEnabledChanged(this, new SourceEventArgs(_sourcesEnabled && _files.Count > 0));
            }
        }

        private void AddSource(BaseSourceItem item, string path)
        {
            _files.Add(item);
            _sourcesListView.Items.Add(new ListViewItem(new string[] { item.View, path }));
        }

        private void ShowPage(Control page)
        {
            splashPanel.Visible = page == splashPanel;
            _sourcesListView.Visible = page == _sourcesListView;
            _digestSplit.Visible = page == _digestSplit;
        }

        private void treeView_NeedNavigateElement(object sender, NavigateElementEventArgs args)
        {
            _browser.NavigateElement(args.Url);
        }

        private void browser_NeedNavigateElement(object sender, NavigateElementEventArgs args)
        {
            _treeView.NavigateElement(args.Url);
            _browser.NavigateElement(args.Url);
        }

        private void browser_BeforeZoomPressed(object sender, WebbrowserIS.BeforeZoomPressedCancelEventArgs args)
        {
            if (BeforeZoomPressed != null)
            {
                BeforeZoomPressed(this, args);
            }
        }
    }
}
