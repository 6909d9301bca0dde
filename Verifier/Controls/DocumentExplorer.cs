/*
 * Shows the documents held by a document manager as a tree, with one node per document, the
 * document stored in the node's Tag, and each node nested under the node of its owner document.
 * Setting DocumentManager subscribes to the manager's add, remove and activate events. Those
 * events, and each document's title and state events, are moved onto the UI thread and then add,
 * remove, reselect, relabel or re-icon the matching node. Selection also flows back: a keyboard or
 * mouse selection, or a right click, makes the node's document the manager's active document.
 * CreateDocumentExplorer wires everything up, adds nodes for documents that are already open, and
 * rebuilds every icon.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Ixberel.Controls;
using Ixberel.Drawing;
using Ixberel.IO.Localization;

using Verifier.Device;

namespace Verifier.Controls
{

	/// <summary>
	/// The DocumentExplorer contains the hierarchical structure of the open documents that been handled by the DocumentManager.
	/// </summary>
	public partial class DocumentExplorer : WorktoolBase, IWorktool
	{

        #region Properties


        /// <summary>
        /// Assigning a non-null manager stores it and subscribes the three manager handlers.
        /// Assigning null unsubscribes them from the current manager and clears the field. Destroy
        /// uses this null path to detach.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IDocumentManager DocumentManager
        {
            get
            {
                return _documentmanager;
            }
            set
            {
                if (value != null && value != null)
                {
                    _documentmanager = value as IDocumentManager;
                    _documentmanager.DocumentAdded += new DocumentEventHandler(DocumentManager_DocumentAdded);
                    _documentmanager.DocumentRemoved += new DocumentEventHandler(DocumentManager_DocumentRemoved);
                    _documentmanager.DocumentActivate += new DocumentChangeEventHandler(DocumentManager_DocumentActivate);
                }
                // Removal with new delegates works because delegates built from the same instance
                // method and target compare equal.
                if (value == null && _documentmanager != null)
                {
                    _documentmanager.DocumentAdded -= new DocumentEventHandler(DocumentManager_DocumentAdded);
                    _documentmanager.DocumentRemoved -= new DocumentEventHandler(DocumentManager_DocumentRemoved);
                    _documentmanager.DocumentActivate -= new DocumentChangeEventHandler(DocumentManager_DocumentActivate);
                    _documentmanager = value as IDocumentManager;
                }
            }
        }

        /// <summary>
        /// Returns the document in the selected node's Tag, or null when nothing is selected or the
        /// Tag is not an IDocument.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IDocument Selected
        {
            get
            {
                IDocument selected = null;
                TreeNode currentnode = treeDocuments.SelectedNode;
                if(currentnode != null && currentnode.Tag != null) 
                {
                    selected = currentnode.Tag as IDocument;
                }
                return selected;
            }
        }

        #endregion

        #region Property Text

        /// <summary>
        /// Gets or sets the receiver's text, which is the control's label displayed to the user
        /// </summary>
        [System.ComponentModel.Category("Apperance")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Text associated with the control")]
        public override string Text
        {
            // The caption control, not the user control itself, displays the text, so both
            // accessors forward to it.
            get
            {
                return controlCaption.Text;
            }
            set
            {
                controlCaption.Text = value;
            }
        }

        #endregion

        #region Member Variables

		private Hashtable docTreeNodeHashes = new Hashtable();

		/// <summary>
		/// Stays null until DocumentManager is set; the handlers that call into the manager check
		/// it first, while node lookups work without it.
		/// </summary>
		private IDocumentManager _documentmanager;

		#endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
		public DocumentExplorer()
		{

			InitializeComponent();
            _documentmanager = null;
		}

        #endregion
		#region Event Handlers

        /// <summary>
        /// Event handler for Load-event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentExplorer_Load(object sender, System.EventArgs e)
        {

			// Rows are 30 pixels high while the image list holds 20 by 20 images, as set in the
			// designer.
			treeDocuments.ItemHeight = 30;
			Size size = imagesSymbol.ImageSize;
			// The warning image is stored under the key "Warning" after Functions.Preview is
			// applied with the list's image size.
			imagesSymbol.Images.Add("Warning", Functions.Preview((Image) Verifier.Controls.Properties.Resources.imageWarning, size));

            Localizator.Translate(this);

			// These tree handlers are attached only at Load, so before the control loads, label
			// edits and selections do not reach the document manager.
			treeDocuments.BeforeLabelEdit += new NodeLabelEditEventHandler(treeDocuments_BeforeLabelEdit);
			treeDocuments.AfterLabelEdit += new NodeLabelEditEventHandler(treeDocuments_AfterLabelEdit);
            treeDocuments.MouseClick += new System.Windows.Forms.MouseEventHandler(treeDocuments_MouseClick);
            treeDocuments.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(treeDocuments_AfterSelect);

        }

        /// <summary>
        /// Event handler for BeforeLabelEdit-event of the TreeView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeDocuments_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // An edit is allowed only through the early return for a device document while a
            // manager is attached. File documents and every other case fall through to
            // cancellation.
            if (e.Node == null || e.Node.Tag == null) e.CancelEdit = true;
            if (_documentmanager != null && e.Node.Tag is IDocument)
            {
                if (e.Node.Tag is IDocumentFile)
                {
                    e.CancelEdit = true;
                    return;
                }
                else if (e.Node.Tag is IDocumentDevice)
                {
                    return; 
                }
            }
            e.CancelEdit = true;
        }
        /// <summary>
        /// Event handler for AfterLabelEdit-event of the TreeView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeDocuments_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the user leaves the edit box without a change, so there is
            // nothing to rename.
            if (e.Node == null || e.Node.Tag == null || e.Label == null)
            {
                e.CancelEdit = true;
                return;
            }
            if (_documentmanager != null && e.Node.Tag is IDocument)
            {
                if (e.Node.Tag is IDocumentFile)
                {
                    //-------------------------------------------
                    // Editing the filename is very dangerous!
                    //-------------------------------------------
                    e.CancelEdit = true;
                    return;
                }
                else if (e.Node.Tag is IDocumentDevice)
                {
                    // check if the label is too long
                    try
                    {
                        // For the two cube device types the name limit is 16 bytes of UTF-8, not
                        // 16 characters. For example, a 10-character name with three two-byte
                        // characters encodes to 13 bytes and passes, while 9 characters with eight
                        // of them two-byte give 1 + 16 = 17 bytes and are rejected.
                        DeviceTypes devicetype = DeviceType.Parse((e.Node.Tag as IDocumentDevice).Device.SerialNumber);
                        if (devicetype == DeviceTypes.DevMLVCube || devicetype == DeviceTypes.DevMLVCubePlus)
                        {
                            byte[] encodedmessage = System.Text.Encoding.UTF8.GetBytes(e.Label);
                            if (encodedmessage.Length > 16)
                            {
                                e.CancelEdit = true;
                                // The node text is set back to the device's stored name.
                                e.Node.Text = (e.Node.Tag as IDocumentDevice).Device.Name;
                                string message = "VeriCube device name exceeds maximum length. Max. Length is 16 bytes.";
                                message = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.VeriCubeDeviceNameLongThan16Bytes", message, "");
                                _documentmanager.ShowErrorMessage(null, message, MessageTypes.Error, true);
                                return;
                            }
                        }
                    }
                    catch { }
                    // If anything inside the length check throws, the empty catch lets the rename
                    // go ahead without that check.
                    _documentmanager.RenameDocument(e.Node.Tag as IDocument, e.Label);
                }
            }
            // The edit is cancelled even after a rename, so the tree keeps its own text. The node
            // label changes only when SetNodeText runs, for example from the document's
            // TitleModified event.
            e.CancelEdit = true;
        }

        /// <summary>
        /// Mouse events on the caption are re-raised as the explorer's own events, so handlers of
        /// this control's mouse events also see presses on the caption.
        /// </summary>
        private void controlCaption_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void controlCaption_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        private void controlCaption_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        /// <summary>
        /// Only right clicks are handled here. The node under the pointer is passed to the
        /// AfterSelect handler as a mouse action so that its document becomes active. If the
        /// manager then raises DocumentActivate, that handler selects the node.
        /// </summary>
        private void treeDocuments_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }

            // GetNodeAt returns null over empty space, and the AfterSelect handler ignores a null
            // node.
            TreeNode node = treeDocuments.GetNodeAt(e.Location);
            treeDocuments_AfterSelect(this, new System.Windows.Forms.TreeViewEventArgs(node, System.Windows.Forms.TreeViewAction.ByMouse));
        }

        private void treeDocuments_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {

            TreeNode node = e.Node;
            TreeViewAction action = e.Action;

            // Only user-driven selections are forwarded. Assigning SelectedNode in code arrives
            // with TreeViewAction.Unknown and is ignored, which stops
            // DocumentManager_DocumentActivate and Add from changing the active document through
            // this path.
            if (action == TreeViewAction.ByKeyboard || action == TreeViewAction.ByMouse)
            {
                if (node != null && _documentmanager != null)
                {

                    IDocument document = GetDocumentFromNode(node);
                    // Setting ActiveDocument only on a change avoids reassigning the document that
                    // is already active.
                    if (document != _documentmanager.ActiveDocument)
                    {
                        _documentmanager.ActiveDocument = document;
                    }
                }
            }
        }

        #endregion

        #region Document Manager Event Handlers

        private void DocumentManager_DocumentAdded(object sender, DocumentEventArgs e)
        {
            // Manager and document events may be raised on another thread. Invoke reruns the same
            // handler synchronously on the UI thread, and the return keeps the body from also
            // running on the caller's thread. The other handlers below follow the same pattern.
            if (InvokeRequired)
            {
                Invoke((DocumentEventHandler) DocumentManager_DocumentAdded, new object[] { sender, e });
                return;
            }
            Add(e.Document);
        }

        private void DocumentManager_DocumentRemoved(object sender, DocumentEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((DocumentEventHandler) DocumentManager_DocumentRemoved, new object[] { sender, e });
                return;
            }
            // The handlers are detached here as well as in RemoveNode, so the document loses them
            // even when it has no node. Removing a handler that is not attached has no effect.
            e.Document.TitleModified -= new DocumentEventHandler(Document_TitleModified);
            e.Document.StateModified -= new DocumentEventHandler(Document_StateModified);
            RemoveNode(e.Document);
        }

        private void DocumentManager_DocumentActivate(object sender, DocumentChangeEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((DocumentChangeEventHandler) DocumentManager_DocumentActivate, new object[] { sender, e });
                return;
            }

            // Documents without a node are ignored. The selection is changed only when it holds a
            // different document, and that assignment reaches AfterSelect with action Unknown, so
            // it does not feed back into the manager.
            TreeNode node = Find(e.ActualDocument);
            if (node == null)
            {
                return;
            }
            if (GetDocumentFromNode(treeDocuments.SelectedNode) != e.ActualDocument)
            {
                treeDocuments.SelectedNode = node;
            }

        }

        private void Document_TitleModified(object sender, DocumentEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((DocumentEventHandler) Document_TitleModified, new object[] { sender, e });
                return;
            }

            TreeNode node = Find(e.Document);
            if (node == null)
            {
                return;
            }
            // Rebuilds both the label and the tooltip from the document's current values.
            SetNodeText(node);
        }

        private void Document_StateModified(object sender, DocumentEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((DocumentEventHandler) Document_StateModified, new object[] { sender, e });
                return;
            }

            TreeNode node = Find(e.Document);
            if (node == null)
            {
                return;
            }
            // Both icons come from SetDocumentSymbol, which appends an image to the list and
            // returns its index, or returns -1 when there is no symbol.
            node.ImageIndex = SetDocumentSymbol(e.Document);
            node.SelectedImageIndex = SetDocumentSymbol(e.Document);
        }

        #endregion

        #region Drag'n'Drop Support

        /// <summary>
        /// Files are opened only when OnDragOver has granted Copy. Each dropped path goes to
        /// OpenDocument in list order.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && e.Effect == DragDropEffects.Copy)
            {
                StringCollection files = (e.Data as DataObject).GetFileDropList();
                for (int i = 0; i < files.Count; i++)
                {
                    _documentmanager.OpenDocument(files[i]);
                }
            }
        }

        /// <summary>
        /// A file drop is shown as Copy when the source allows copying, and as None otherwise.
        /// Other data formats leave the effect unchanged.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        #endregion

        /// <summary>
        /// Adds a node for each manager document that has none yet, which covers documents opened
        /// before the explorer was attached. Add inserts owners first, and the Find check skips an
        /// owner when it appears later in the list. A manager must already be set.
        /// </summary>
        public void SynchonizeDocumentManager()
        {
            for (int i = 0; i < _documentmanager.Documents.Count; i++)
            {
                IDocument doc = _documentmanager.Documents[i];
                if (Find(doc) == null)
                {
                    Add(doc);
                }
            }
        }

        #region Images Events

        /// <summary>
        /// Empties the whole image list, including the warning image added at Load, and then gives
        /// every node freshly appended icons, depth-first from the roots.
        /// </summary>
        protected void ResetImages()
        {
            imagesSymbol.Images.Clear();
            for (int i = 0; i < treeDocuments.Nodes.Count; i++)
            {
                ResetImages(treeDocuments.Nodes[i]);
            }
        }

        /// <summary>
        /// Handles the node first and then each of its children, so the entire subtree is covered.
        /// </summary>
        private void ResetImages(TreeNode node)
        {
            IDocument document = GetDocumentFromNode(node);
            node.ImageIndex = SetDocumentSymbol(document);
            node.SelectedImageIndex = SetDocumentSymbol(document);
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                ResetImages(node.Nodes[i]);
            }
        }

        #endregion

        #region Destroy

        /// <summary>
        /// Detaches from the manager's events through the DocumentManager setter's null path before
        /// the base cleanup runs.
        /// </summary>
        public override void Destroy()
        {
            DocumentManager = null;

            base.Destroy();
        }

        #endregion


        #region Node Lookup

        /// <summary>
        /// Checks each root and then that root's whole subtree before moving to the next root.
        /// Nodes are matched by reference equality on Tag. Returns the first match, or null.
        /// </summary>
        public TreeNode Find(IDocument document)
        {
            for (int i = 0; i < treeDocuments.Nodes.Count; i++)
            {
                if (treeDocuments.Nodes[i].Tag == document)
                {
                    return treeDocuments.Nodes[i];
                }
                TreeNode node = Find(document, treeDocuments.Nodes[i], true);
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// This overload always searches the full subtree.
        /// </summary>
        protected TreeNode Find(IDocument document, TreeNode parentnode)
        {
            return Find(document, parentnode, true);
        }

        /// <summary>
        /// With recursive set to false, only the direct children of parentnode are compared.
        /// </summary>
        protected TreeNode Find(IDocument document, TreeNode parentnode, bool recursive)
        {
            for (int i = 0; i < parentnode.Nodes.Count; i++)
            {
                if (parentnode.Nodes[i].Tag == document)
                {
                    return parentnode.Nodes[i];
                }
                if (recursive)
                {
                    TreeNode node = Find(document, parentnode.Nodes[i], true);
                    if (node != null)
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Places a document under its owner's node, adding the owner first when it is missing, and
        /// so on up the owner chain. A document without an owner becomes a root. For example,
        /// adding C, whose owner B is owned by A, with none of them shown, creates A as a root,
        /// then B under A, then C under B.
        /// </summary>
        protected void Add(IDocument document)
        {
            TreeNode node = null;

            if (document.OwnerDocument != null)
            {
                node = Find(document.OwnerDocument);
                if (node == null)
                {
                    Add(document.OwnerDocument);
                    node = Find(document.OwnerDocument);
                }
            }
            Add(document, node);
        }

        /// <summary>
        /// Creates the node, hooks the document's title and state events, fills in text and
        /// tooltip, inserts the node, selects it unless it is a scan or individual document,
        /// assigns icons and repaints.
        /// </summary>
        protected void Add(IDocument document, TreeNode parentnode)
        {

            TreeNode node = new TreeNode( document.Title );
            // Every node gets the same Name, so lookups go through Tag rather than through node
            // keys.
            node.Name = "DocumentTreeNode";
            node.Tag = document;

            // These subscriptions are undone in RemoveNode and in DocumentManager_DocumentRemoved.
            document.TitleModified += new DocumentEventHandler(Document_TitleModified);
            document.StateModified += new DocumentEventHandler(Document_StateModified);

            SetNodeText(node);

            if (parentnode == null)
            {
                treeDocuments.Nodes.Add(node);
            }
            else
            {
                parentnode.Nodes.Add(node);
                // IsExpandNodeByAddingDoc is static, so the setting applies to every explorer.
                if (IsExpandNodeByAddingDoc)
                {
                    parentnode.Expand();
                }
            }
            if (document is IDocumentScan || document is IDocumentIndividual)
            {
                // ignore
            }
            else
            {
                // This selection is made in code, so AfterSelect sees action Unknown and the
                // manager's active document is left unchanged.
                treeDocuments.SelectedNode = node;
            }

            node.ImageIndex = SetDocumentSymbol(document);
            node.SelectedImageIndex = SetDocumentSymbol(document);

            this.Refresh();
        }

        /// <summary>
        /// node.Remove takes the node's whole subtree with it. The handlers of child documents are
        /// detached only when their own removal is reported.
        /// </summary>
        private void RemoveNode(IDocument document)
        {
            TreeNode node = Find(document);
            if (node == null)
            {
                return;
            }
            document.TitleModified -= new DocumentEventHandler(Document_TitleModified);
            document.StateModified -= new DocumentEventHandler(Document_StateModified);
            node.Remove();
            // Clearing Tag drops the node's reference to the document.
            node.Tag = null;
            node = null;
        }

        /// <summary>
        /// Returns null for a null node, a null Tag, or a Tag that is not an IDocument.
        /// </summary>
        private IDocument GetDocumentFromNode(TreeNode node)
        {
            if (node == null)
            {
                return null;
            }
            if (node.Tag == null)
            {
                return null;
            }
            return node.Tag as IDocument;
        }

        #endregion

        #region Node Text Building

        /// <summary>
        /// The label is the document title, plus a not-saved prefix for modified files. The
        /// multi-line tooltip depends on the document type: files get a title line and a file line,
        /// devices get name, serial number, responsible and version lines, and other documents get
        /// only a title line. The node's Tag must hold an IDocument.
        /// </summary>
        private void SetNodeText(TreeNode node)
        {
            IDocument doc = node.Tag as IDocument;
            node.Text = doc.Title;

            StringBuilder sb = new StringBuilder();
            if (doc is IDocumentFile)
            {
                sb.AppendFormat("{0} {1}", Localizator.Translate("DocumentExplorer.Tooltip.Title", "Title:"), doc.Title);
                IDocumentFile file = doc as IDocumentFile;
                if (file != null)
                {
                    bool modified = file.Modified;
                    if (file.SavedInFile)
                    {
                        string filename = file.FileName;
                        // String.Replace throws on an empty search string, hence the length check.
                        // Every occurrence is replaced, not just a leading one: with
                        // RootNameOnDataServer "X" and RootNameOnDataServerReplaced "Y", the file
                        // name "X\a\X.dat" is shown as "Y\a\Y.dat".
                        if (RootNameOnDataServer.Length > 0)
                        {
                            filename = filename.Replace(RootNameOnDataServer, RootNameOnDataServerReplaced);
                        }
                        // A modified file is marked by NotSavedSymbol in two places: inside the
                        // quoted file name and in front of the node label.
                        string symbol = modified ? BasicFunctions.NotSavedSymbol : "";
                        sb.AppendFormat("\n{0} \"{1}{2}\"", Localizator.Translate("DocumentExplorer.Tooltip.File", "File:"), symbol, filename);
                    }
                    else
                    {
                        sb.AppendFormat("\n{0} {1}", Localizator.Translate("DocumentExplorer.Tooltip.File", "File:"), Localizator.Translate("DocumentExplorer.Tooltip.NotSaved", "Not saved"));
                    }
                    if (modified)
                    {
                        node.Text = BasicFunctions.NotSavedSymbol + doc.Title;
                    }
                }

            }
            else if (doc is IDocumentDevice)
            {
                IDocumentDevice device = doc as IDocumentDevice;
                if (device != null)
                {
                    // The name line appears only when the name is set, while the serial number
                    // line is always written.
                    if(!string.IsNullOrEmpty(device.Device.Name)) 
                    {
                        sb.AppendFormat("{0} {1}\n", Localizator.Translate("DocumentExplorer.Tooltip.Name", "Name:"), device.Device.Name);
                    }
                    sb.AppendFormat("{0} {1}", Localizator.Translate("DocumentExplorer.Tooltip.SerialNumber", "Serial number:"), device.Device.SerialNumber);

                    if (!string.IsNullOrEmpty(device.Device.Responsible)) 
                    {
                        sb.AppendFormat("\n{0} {1}", Localizator.Translate("DocumentExplorer.Tooltip.Responsible", "Responsible:"), device.Device.Responsible);
                    }
                    if (device.Device.SWVersion != null)
                    {
                        sb.AppendFormat("\n{0} {1}", Localizator.Translate("DocumentExplorer.Tooltip.Version", "Version:"), device.Device.SWVersion.ToString());
                    }
                }
                else
                {
                    sb.AppendFormat("{0} {1}", Localizator.Translate("DocumentExplorer.Tooltip.Title", "Title:"), doc.Title);
                }
            }
            else
            {
                sb.AppendFormat("{0} {1}", Localizator.Translate("DocumentExplorer.Tooltip.Title", "Title:"), doc.Title);
            }
            node.ToolTipText = sb.ToString();
        }

		#endregion

		#region Icon Management
		/// <summary>
		/// Adds the symbol of the document, merged with its state symbol, to the image list and returns its index
		/// </summary>
		/// <param name="document"></param>
		private int SetDocumentSymbol(IDocument document)
		{
			// Returns -1 when there is no document or no symbol.
			if (document == null)
			{
				return -1;
			}

			Bitmap symbol = document.Symbol;
			if (symbol == null)
			{
				return -1;
			}
			// For devices, only the Unconnected bit of Device.State matters. For example, a state
			// with that bit set plus any other bits shows Unconnected, and any state without it
			// shows Connected.
			Image genericImage = Functions.Preview((Image) symbol, imagesSymbol.ImageSize);
			if (document is IDocumentDevice)
			{
				Image deviceimage = null;
				if ((document as IDocumentDevice).Device.Type == DeviceTypes.Marvin ||
					(document as IDocumentDevice).Device.Type == DeviceTypes.Douleus ||
					(document as IDocumentDevice).Device.Type == DeviceTypes.Morpheus)
				{
					// For Marvin, Douleus and Morpheus, the icon shows Unconnected when the
					// Unconnected bit is set in State.
					deviceimage = DeviceState.Image(((int)(document as IDocumentDevice).Device.State & (int)DeviceStates.Unconnected) == (int)DeviceStates.Unconnected ? DeviceStates.Unconnected : DeviceStates.Connected);
				}
				else
				{
					// For all other device types, the icon shows Unconnected when the
					// Unconnected bit is set in State.
					deviceimage = DeviceState.Image(((int)(document as IDocumentDevice).Device.State & (int)DeviceStates.Unconnected) == (int)DeviceStates.Unconnected ? DeviceStates.Unconnected : DeviceStates.Connected);
				}
				Image image = Functions.Preview(deviceimage, imagesSymbol.ImageSize);
				genericImage = Functions.Merge(image, genericImage);
			}
			else
			{
				// Other documents merge in their StateSymbol when they have one; otherwise the
				// plain symbol is used.
				Bitmap bitmap = document.StateSymbol;
				if (bitmap != null)
				{
					Image image = Functions.Preview((Image) bitmap, imagesSymbol.ImageSize);
					genericImage = Functions.Merge(image, genericImage);
				}
			}
				// Images.Add with a color treats that color as transparent and returns the index
				// of the appended image. Each call adds an entry, so the list grows with every
				// icon update until ResetImages clears it.
				return imagesSymbol.Images.Add(genericImage, treeDocuments.BackColor);
		}
        #endregion


        #region StaticConstructor

        /// <summary>
        /// Validates the arguments, creates the control, and sets the worktool manager, the
        /// document manager (which subscribes to its events), a unique name, the caption text and
        /// the context menu. It then registers the control under parent. Any exception during that
        /// setup is replaced by a general Exception. Afterwards it adds nodes for existing
        /// documents and rebuilds all icons.
        /// </summary>
        public static DocumentExplorer CreateDocumentExplorer(string text, IDocumentManager documentmanager, ContextMenuStrip contextmenustrip, IWorktoolManager worktoolmanager, IWorktoolCanvas parent)
        {
            if (worktoolmanager == null)
            {
                throw new NullReferenceException("The worktoolmanager must not be null");
            }
            if ((worktoolmanager is IWorktoolManager) == false)
            {
                throw new Exception("The worktoolmanager must be a inherited from IWorktoolManager");
            }
            if (documentmanager == null)
            {
                throw new NullReferenceException("The documentmanager must not be null");
            }
            if ((documentmanager is IDocumentManager) == false)
            {
                throw new Exception("The documentmanager must be a inherited from IDocumentManager");
            }

            DocumentExplorer documentexplorer = new DocumentExplorer();
            if (documentexplorer == null)
            {
                throw new Exception("Cannot create the documentexplorer for an unknown reason");
            }
            try
            {
                documentexplorer.WorktoolManager = worktoolmanager;
                documentexplorer.DocumentManager = documentmanager;
                // A new Guid string gives each explorer a distinct Name.
                documentexplorer.Name = Guid.NewGuid().ToString();
                documentexplorer.Text = text;
                documentexplorer.ContextMenuStrip = contextmenustrip;
                worktoolmanager.AddWorktool(parent, documentexplorer);
            }
            catch
            {
                throw new Exception("Cannot initialize the documentexplorer for an unknown reason");
            }
            // Runs after the manager is set, so documents that already exist get nodes, while
            // later ones arrive through DocumentAdded.
            documentexplorer.SynchonizeDocumentManager();
            // Rebuilds the image list and every node's icon. This can happen before Load has added
            // the warning image.
            documentexplorer.ResetImages();
            return documentexplorer;
        }

        #endregion

        #region Static Member Variables

        /// <summary>
        /// These fields are static, so the values are shared by all explorers. When
        /// RootNameOnDataServer is non-empty, file tooltips show file names with it replaced by
        /// RootNameOnDataServerReplaced.
        /// </summary>
        public static string RootNameOnDataServer = "";
        public static string RootNameOnDataServerReplaced = "";

        /// <summary>
        /// Determines whether the parent node is expanded when a document is added to it.
        /// </summary>
        public static bool IsExpandNodeByAddingDoc = true;

        #endregion
    }
}
