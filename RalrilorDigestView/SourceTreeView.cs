/*
 * A tree of the documents in a text processing result, with a "General Information" root whose
 * child nodes follow the documents' folder structure. FormTree rebuilds the nodes and icons.
 * Selecting a TreeViewNode raises NeedNavigateElement with that node's link, and NavigateElement
 * does the reverse, selecting the node whose Tag equals a given link. Document nodes are numbered
 * by 1-based position, the same numbering DigestWebBrowserIS.GetDocument uses to resolve links.
 * The control is owner-drawn: nodes draw by default, with a dotted connector added for nodes keyed
 * with the "empty" icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;

namespace Ralrilor.Digest.View
{
    /// <summary>
    /// Tree view that is bound to currently available documents and provides links navigation
    /// </summary>
    public class SourceTreeView : TreeView, IDigestNavigateInitiator, IDigestNavigator
    {


        #region Icon names

        private const string icoNameDigest = "digest";
        private const string icoNameKeyword = "keyword";
        private const string icoNameAdditionalKeyword = "addKeyword";
        private const string icoNameLink = "url";
        private const string icoNameNumber = "digit";
        private const string icoNameRootDocument = "rootDocument";
        private const string icoNameEmpty = "empty";
        private const string icoNameRoot = "root";
        private const string icoNameQuery = "query";

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList treeImageList;

        public event NavigateElementEventHandler NeedNavigateElement;

        protected virtual void OnNeedNavigateElement(NavigateElementEventArgs args)
        {
            if (NeedNavigateElement != null)
                NeedNavigateElement(this, args);
        }
        private bool _showRoot = true;

        public bool ShowRootInfo
        {
            get { return _showRoot; }
            set { _showRoot = value; }
        }

        #region Navigation
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)] string lpszLongPath,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder pszShortPath,
            uint cchBuffer);

        /// <summary>
        /// Selects the node that matches the link, so the tree follows navigation that started
        /// elsewhere.
        /// </summary>
        public void NavigateElement(string digestUrl)
        {
            CheckAllNodes(digestUrl, Nodes);
        }

        private static string MakeShortPathName(string longName)
        {
            StringBuilder b = new StringBuilder(longName.Length);
            uint length = Convert.ToUInt16(b.Capacity);
            GetShortPathName(longName, b, length);
            return b.ToString();
        }

        /// <summary>
        /// Depth-first search over the whole tree. The Tag is unescaped before a case-insensitive
        /// comparison with the link.
        /// </summary>
        private void CheckAllNodes(string digestUrl, TreeNodeCollection parent)
        {
            //Наиболее ресурсозатратный способ проверки узлов и выделения их в зависимости от переданного адреса
            foreach (TreeNode node in parent)
            {
                string nodeUrl = Uri.UnescapeDataString(node.Tag.ToString());
                if (nodeUrl.Equals(digestUrl.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    // Setting SelectedNode raises AfterSelect, which raises NeedNavigateElement
                    // again. Skipping a node that is already selected keeps a repeated link from
                    // raising it a second time.
                    if (!ReferenceEquals(SelectedNode, node))
                    {
                        if (node.Parent != null)
                        {
                            node.Parent.Expand();
                        }

                        SelectedNode = node;
                        // The break only leaves the current level; the caller's loop goes on with
                        // that node's siblings.
                        break;
                    }
                }
                CheckAllNodes(digestUrl, node.Nodes);
            }
        }
        #endregion



        public SourceTreeView()
        {
            InitializeComponent();
            // HideSelection off keeps the selected node marked while the tree is not focused.
            FullRowSelect = false;
            HideSelection = false;
            ItemHeight = 20;
            this.NodeMouseHover += new TreeNodeMouseHoverEventHandler(DigestTreeView_NodeMouseHover);
            this.MouseEnter += new EventHandler(DigestTreeView_MouseEnter);

            ImageList = treeImageList;
            LineColor = SystemColors.GrayText;
            // OwnerDrawAll, with DrawDefault set to true in DrawNode, keeps the normal node
            // drawing while letting the handler add lines.
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.Dock = DockStyle.Fill;
            DrawNode += new DrawTreeNodeEventHandler(DigestTreeView_DrawNode);
            AfterCollapse += new TreeViewEventHandler(DigestTreeView_AfterCollapse);
            AfterSelect += new TreeViewEventHandler(SourceTreeView_AfterSelect);
        }

        void SourceTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node is TreeViewNode)
            {
                string path = (e.Node as TreeViewNode).Uri;
                if (!String.IsNullOrEmpty(path))
                {
                    OnNeedNavigateElement(new NavigateElementEventArgs(path));
                }
            }
        }

        private void DigestTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // DrawNode draws the vertical stub only for expanded nodes. After a collapse, the area
            // from left of the icon to the node's right edge is repainted so the stub goes away.
            if (ShowLines && treeImageList != null && e.Node.ImageKey == icoNameEmpty)
            {
                // The connector lies left of the node, where the icon would be.
                Rectangle bounds = e.Node.Bounds;
                this.Invalidate(Rectangle.FromLTRB(bounds.Left - 3 - treeImageList.ImageSize.Width, bounds.Top, bounds.Right, bounds.Bottom));
            }

        }

        private void DigestTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
            if (ShowLines && treeImageList != null && e.Node.ImageKey == icoNameEmpty)
            {
                int imgW = treeImageList.ImageSize.Width;
                int imgH = treeImageList.ImageSize.Height;

                // With the 16-pixel icons, x = Left - 3 - 8 = Left - 11. The horizontal dotted
                // line runs from Left - 19 to Left - 3 at the node's vertical middle, and a node
                // that is expanded and has no check boxes gets an 8-pixel stub downward.
                int x = e.Node.Bounds.Left - 3 - imgW / 2;
                int y = (e.Node.Bounds.Top + e.Node.Bounds.Bottom) / 2;

                using (Pen p = new Pen(LineColor, 1))
                {
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    e.Graphics.DrawLine(p, x - imgW / 2, y, x + imgW / 2, y);
                    if (!CheckBoxes && e.Node.IsExpanded)
                        e.Graphics.DrawLine(p, x, y, x, y + imgW / 2);
                }
            }
        }

        private void DigestTreeView_MouseEnter(object sender, EventArgs e)
        {
            //Не нравится, но куда деть не знаю.
            Cursor = Cursors.Arrow;
        }

        private void DigestTreeView_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            if (this.Cursor != Cursors.Hand)
            {
                this.Cursor = Cursors.Hand;
            }
        }

        private void ExpandFirstResultTab()
        {
            // Selecting the first node raises AfterSelect, so building the tree also asks
            // listeners to show the root view.
            if (Nodes.Count > 0)
            {
                // This call nests inside FormTree's BeginUpdate, and WinForms counts the nesting,
                // so the tree repaints only at FormTree's final EndUpdate.
                BeginUpdate();
                Nodes[0].Expand();
                SelectedNode = Nodes[0];
                EndUpdate();
            }
        }

        public void FormTree(TextProcessingResult result)
        {
            BeginUpdate();
            try
            {
                BorderStyle = BorderStyle.None;
                Nodes.Clear();
                // The image list is emptied together with the nodes, because GetAndSetImageToNode
                // keys new images by the current image count.
                treeImageList.Images.Clear();

                List<string> DocAndUrl = new List<string>();
                int i = 0;
                foreach (Document document in result.Documents)
                {
                    i++;
                    // Each entry is "name|number", with 1-based numbers in result order.
                    // TreeViewNode splits off the number after the last "|" as the document id.
                    DocAndUrl.Add(document.Name + "|" + i.ToString());
                }
                //GeneralInformation
                TreeViewNode tNodeAll = new TreeViewNode("General Information", DigestUriFormer.FormRootView(), DocAndUrl);
                Nodes.Add(tNodeAll);
                SetImagesToNodes(Nodes);

                ExpandFirstResultTab();
            }
            finally
            {
                EndUpdate();
            }
        }
        /// <summary>
        /// Добавляет иконку узлу.
        /// </summary>
        /// <param name="parent"></param>
        private void SetImagesToNodes(TreeNodeCollection parent)
        {
            foreach (TreeNode node in parent)
            {
                GetAndSetImageToNode(node);
                SetImagesToNodes(node.Nodes);
            }

        }

        /// <summary>
        /// Each node gets its own new image keyed by the current image count, so keys stay unique;
        /// FormTree empties the list before each rebuild. The list keeps a copy of the icon.
        /// </summary>
        private void GetAndSetImageToNode(TreeNode node)
        {
            Icon icon = Etier.IconHelper.IconReader.GetFileIcon(node.Text, Etier.IconHelper.IconReader.IconSize.Small, false);
            string keyImage = treeImageList.Images.Count.ToString();
            treeImageList.Images.Add(keyImage, icon);
            icon.Dispose();
            node.ImageKey = keyImage;
            node.SelectedImageKey = keyImage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeImageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // treeImageList
            // 
            this.treeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.treeImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A node that carries its navigation link in both Uri and Tag. Document leaves also keep
        /// their numeric id.
        /// </summary>
        private class TreeViewNode : TreeNode
        {
            public readonly string Uri;
            public readonly int DocumentID;
            private readonly string DocIdSeparator = "|";
            private StringBuilder sb = new StringBuilder();

            public TreeViewNode(string name, int docID, string url)
            {
                Text = name;
                Uri = url;
                Tag = url;
                DocumentID = docID;
            }

            /// <summary>
            /// Builds child nodes from "path|id" entries, one folder level per call. In each pass,
            /// entries with no backslash, or one at position 0, become document leaves. Then the
            /// first remaining folder prefix is cut out with its entries and handed to a nested
            /// node, which repeats the same steps. For example, a.txt|1, zip\b.txt|2 and
            /// zip\sub\c.txt|3 give leaf a.txt and a "zip" node holding b.txt|2 and sub\c.txt|3,
            /// which in turn holds leaf b.txt and a "sub" node with c.txt. Each pass removes
            /// entries, so the loop ends once no entry contains a folder.
            /// </summary>
            public TreeViewNode(string name, string url, List<string> files)
            {
                Text = name;
                Uri = url;
                Tag = url;
                List<string> workFiles = new List<string>();
                List<string> usedFiles = new List<string>();
                workFiles.AddRange(files);
                while (true)
                {
                    foreach (string file in workFiles)
                    {
                        int slashIndex = file.IndexOf("\\");
                        if (slashIndex <= 0)
                        {
                            string docName = file.Substring(0, file.LastIndexOf(DocIdSeparator));
                            TreeViewNode docNode = new TreeViewNode(docName, Convert.ToInt32(GetDocID(file)), FormUri(GetDocID(file), docName, false));
                            Nodes.Add(docNode);
                            usedFiles.Add(file);
                        }
                    }
                    DeleteUsedFiles(workFiles, usedFiles);

                    string archive = GetArchive(workFiles);
                    if (archive == null)
                        return;

                    List<string> archiveFiles = CutFilesFromSameArchive(workFiles, archive);
                    // A folder node links to the document view of its first entry, for example
                    // document 2 for "zip".
                    TreeViewNode archiveNode = new TreeViewNode(archive, FormUri(GetDocID(archiveFiles[0]), archive, false), archiveFiles);
                    Nodes.Add(archiveNode);
                }
            }

            private void DeleteUsedFiles(List<string> work, List<string> del)
            {
                foreach (string file in del)
                {
                    work.Remove(file);
                }
            }

            /// <summary>
            /// Returns the text after the last "|", so names that contain "|" still give the right
            /// id: "a|b.txt|7" gives "7".
            /// </summary>
            private string GetDocID(string sourceName)
            {
                int separatorIndex = sourceName.LastIndexOf(DocIdSeparator);
                return sourceName.Substring(separatorIndex + 1, sourceName.Length - 1 - separatorIndex);
            }

            private bool CheckRequisitions(Requisitions requisition)
            {
                return true;
            }

            private string FormDSUri(string docId, string textForLink, Requisitions requisition)
            {
                if (CheckRequisitions(requisition))
                {
                    string link = "";
                    if (requisition == Requisitions.Digest)
                    {
                        link = DigestUriFormer.FormDigest(docId);
                    }
                    else if (requisition == Requisitions.Source)
                    {
                        link = DigestUriFormer.FormSource(docId);
                    }
                    return link;
                }
                return "";
            }

            /// <summary>
            /// The link is the document view for docId.
            /// </summary>
            private string FormUri(string docId, string textForLink, bool rootView)
            {
                string link = DigestUriFormer.FormDocumentView(docId);
                return link;
            }

            /// <summary>
            /// Returns the text before the first backslash of the first entry that has one, or null
            /// when no entry has a folder.
            /// </summary>
            private string GetArchive(List<string> files)
            {
                foreach (string file in files)
                {
                    int slashIndex = file.IndexOf("\\");
                    if (slashIndex > 0)
                    {
                        return file.Substring(0, slashIndex);
                    }
                }
                return null;
            }

            private List<string> CutFilesFromSameArchive(List<string> files, string archive)
            {
                List<string> archiveFiles = new List<string>();
                List<string> cutFiles = new List<string>();
                foreach (string file in files)
                {
                    // The folder name with its backslash, so an archive named "doc" leaves the
                    // entries of "docs\\" to their own archive.
                    if (file.IndexOf(archive + "\\") == 0)
                    {
                        archiveFiles.Add(file.Substring(archive.Length + 1));
                        cutFiles.Add(file);
                    }
                }
                foreach (string file in cutFiles)
                {
                    // Cut entries are removed from the caller's list, which is what lets the
                    // constructor's loop end.
                    files.Remove(file);
                }
                return archiveFiles;
            }
        }
    }
}
