/*
 * Shows each document's view on its own tab of a TabControl that is built when the first page is
 * needed, and keeps the selected tab and the document manager's active document matched. Setting
 * DocumentManager subscribes to its added, removed and activate events. An added document gets
 * title and view handlers and a page through InsertPage, and removal undoes both through
 * RemovePage. The helpers share two hashtables: one maps a document to its page, the other maps a
 * document's UniqueID to the ID of its scan root. Activating a document makes ActivateControl take
 * pages of other scan roots off the tab strip, while the page map keeps them so FindPage can bring
 * them back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Ixberel.Controls;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Summary description for DocumentCanvas.
    /// </summary>
    public class DocumentCanvas : WorktoolBase, IWorktool
    {
        /// <summary>
        /// Only the DocumentManager property sets this field, so the event subscriptions follow it;
        /// it is null until a manager is assigned.
        /// </summary>
        private IDocumentManager _documentmanager;
        /// <summary>
        /// Null until InsertPage builds the first page, and null again once RemovePage disposes the
        /// control after its last page is gone.
        /// </summary>
        private TabControl _tabControl;
        /// <summary>
        /// Maps each document that got a page to that TabPage. It still holds pages that
        /// ActivateControl took off the tab strip, so it lists every page, shown or not.
        /// </summary>
        private Hashtable docTabPageHashes = new Hashtable();
        /// <summary>
        /// Maps a document's UniqueID to the UniqueID of the scan document at its root. Only
        /// documents for which getScanDocRootGuid succeeded have an entry.
        /// </summary>
        private Hashtable docScanRootIdHashes = new Hashtable();

        private System.ComponentModel.IContainer components;


        public DocumentCanvas() : base()
        {
            InitializeComponent();

            _documentmanager = null;
        }


        [System.ComponentModel.Browsable(false)]
        public IDocumentManager DocumentManager
        {
            get { return _documentmanager; }
            // A non-null value subscribes the three handlers to that manager. A null value
            // unsubscribes them from the current manager and then clears the field.
            set
            {
                if (value != null)
                {
                    if (value != null)
                    {
                        _documentmanager = value;

                        _documentmanager.DocumentAdded += new DocumentEventHandler(DocumentManager_DocumentAdded);
                        _documentmanager.DocumentRemoved += new DocumentEventHandler(DocumentManager_DocumentRemoved);
                        _documentmanager.DocumentActivate += new DocumentChangeEventHandler(DocumentManager_DocumentActivate);
                    }
                }


                if (value == null)
                {
                    if (_documentmanager != null)
                    {
                        // Removal with a newly built delegate works because delegates compare
                        // equal when their target and method match.
                        _documentmanager.DocumentAdded -= new DocumentEventHandler(DocumentManager_DocumentAdded);
                        _documentmanager.DocumentRemoved -= new DocumentEventHandler(DocumentManager_DocumentRemoved);
                        _documentmanager.DocumentActivate -= new DocumentChangeEventHandler(DocumentManager_DocumentActivate);

                        _documentmanager = value;
                    }
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public IDocument Selected
        {
            // Reads the document back from the first child of the selected tab, which InsertPage
            // makes the document's view. Returns null when there is no tab control, no selected
            // tab, or no IView child.
            get
            {
                if (_tabControl == null)
                {
                    return null;
                }
                if (_tabControl.SelectedTab == null)
                {
                    return null;
                }
                if (_tabControl.SelectedTab.Controls.Count == 0)
                {
                    return null;
                }
                if (_tabControl.SelectedTab.Controls[0] is IView)
                {
                    return ((IView)_tabControl.SelectedTab.Controls[0]).OwnerDocument;
                }

                return null;
            }
            // Selects the tab whose children contain the document's view. Does nothing for null,
            // for a document without a view, or for a view that sits in no tab.
            set
            {
                if (value != null)
                {
                    IView view = value.View;
                    if (view == null)
                        return;

                    for (int i = 0; i < _tabControl.Controls.Count; i++)
                    {
                        if (_tabControl.Controls[i].Controls.Contains(view as Control))
                        {
                            _tabControl.SelectedTab = _tabControl.Controls[i] as TabPage;

                            // Changing the selected tab may already have made this document active
                            // through tabControl_SelectedIndexChanged, so the manager is set only
                            // when it still differs.
                            if (value == _documentmanager.ActiveDocument)
                            {
                                break;
                            }

                            _documentmanager.ActiveDocument = value;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes a tab change to the manager. The inequality check skips the assignment when the
        /// change came from DocumentManager_DocumentActivate, because that document is already
        /// active.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage page = _tabControl.SelectedTab;
            if (page != null && _documentmanager != null)
            {
                IDocument document = page.Tag as IDocument;

                if (document != null && document != _documentmanager.ActiveDocument)
                {
                    _documentmanager.ActiveDocument = document;
                }
            }
        }

        private void DocumentManager_DocumentAdded(object sender, DocumentEventArgs e)
        {
            // Manager events may come from another thread, so the handler calls itself again on
            // the UI thread and returns, and the work runs only once. The other handlers here do
            // the same.
            if (this.InvokeRequired)
            {
                this.Invoke(new DocumentEventHandler(DocumentManager_DocumentAdded), new object[] { sender, e });
                return;
            }

            // Any exception from subscribing or inserting is swallowed, and whatever InsertPage
            // finished before the failure stays in place.
            try
            {
                // The title and view handlers are attached here and detached in
                // DocumentManager_DocumentRemoved, so each document has them for as long as it is
                // in the manager.
                e.Document.TitleModified += new DocumentEventHandler(Document_TitleModified);
                e.Document.ViewModified += new DocumentEventHandler(Document_ViewModified);

                InsertPage(e.Document);

            }
            catch
            {
            }
        }

        private void DocumentManager_DocumentRemoved(object sender, DocumentEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DocumentEventHandler(DocumentManager_DocumentRemoved), new object[] { sender, e });

                return;
            }

            // The handlers are detached before RemovePage, so no title or view event reaches a
            // page that is being disposed.
            e.Document.TitleModified -= new DocumentEventHandler(Document_TitleModified);
            e.Document.ViewModified -= new DocumentEventHandler(Document_ViewModified);

            RemovePage(e.Document);
        }

        private void DocumentManager_DocumentActivate(object sender, DocumentChangeEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DocumentChangeEventHandler(DocumentManager_DocumentActivate), new object[] { sender, e });
                return;
            }

            // FindPage also finds a page that an earlier activation took off the strip, and
            // ActivateControl puts that page back.
            TabPage page = FindPage(e.ActualDocument);

            if (page != null)
            {
                ActivateControl(page, e.ActualDocument);
            }
        }

        private void Document_TitleModified(object sender, DocumentEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DocumentEventHandler(Document_TitleModified), new object[] { sender, e });
                return;
            }

            TabPage page = FindPage(e.Document);

            if (page != null)
            {
                SetPageText(page);
            }
        }

        /// <summary>
        /// Marshalled to the UI thread like the others, since it adds pages or swaps child
        /// controls.
        /// </summary>
        private void Document_ViewModified(object sender, DocumentEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DocumentEventHandler(Document_ViewModified), new object[] { sender, e });
                return;
            }

            TabPage page = FindPage(e.Document);

            // InsertPage skips a document that has no view, so a document whose view appears only
            // now gets its page here. Otherwise the existing page switches to the new view.
            if (page == null)
            {
                InsertPage(e.Document);
                return;
            }

            ExchangePageView(e.Document);
        }

        /// <summary>
        /// Opens each dropped file through the manager, but only when the effect is Copy, which
        /// OnDragOver grants.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                if (e.Effect == DragDropEffects.Copy)
                {
                    DataObject d = e.Data as DataObject;
                    System.Collections.Specialized.StringCollection var = d.GetFileDropList();
                    for (int i = 0; i < var.Count; i++)
                    {
                        _documentmanager.OpenDocument(var[i]);
                    }
                }
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Copy is granted only when the source allows it. Data that is not a file drop
                // leaves the effect unchanged.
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

        /// <summary>
        /// Builds a page only for a document whose view is a Control. The view is docked to fill
        /// and takes the canvas's context menu. Documents with no view, or with a view that is not
        /// a Control, get no page and no map entries.
        /// </summary>
        private void InsertPage(IDocument document)
        {
            if (document == null)
            {
                return;
            }

            if (document.View == null)
            {
                return;
            }

            if (document.View == null)
            {
                return;
            }

            Control control = document.View as Control;

            if (control != null)
            {
                control.ContextMenuStrip = this.ContextMenuStrip;

                // A tab control is created on the first insert, and again after RemovePage has
                // disposed the previous one.
                if (_tabControl == null)
                {
                    _tabControl = new TabControl();
                    this.Controls.Add(_tabControl);

                    _tabControl.Dock = DockStyle.Fill;
                    _tabControl.Appearance = TabAppearance.FlatButtons;
                    _tabControl.Alignment = TabAlignment.Top;
                    _tabControl.Name = this.Name + "_tabControl";
                    _tabControl.ShowToolTips = true;

                    _tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
                }

                control.Dock = DockStyle.Fill;

                TabPage page = new TabPage();
                // The tag must be set before SetPageText, which reads the document from it, and
                // tab selection and FindPage map back through it as well.
                page.Tag = document;

                SetPageText(page);

                _tabControl.Controls.Add(page);

                page.Controls.Add(control);

                // guid starts as the empty GUID and is stored only when getScanDocRootGuid returns
                // true.
                Guid guid = new Guid();
                bool handlerOK = getScanDocRootGuid(document, ref guid);

                if (handlerOK == true)
                {
                    docScanRootIdHashes.Add(document.UniqueID, guid);
                }

                // Hashtable.Add throws for a document that is already a key, so each document has
                // at most one page entry.
                docTabPageHashes.Add(document, page);
            }
        }

        /// <summary>
        /// Takes a document's page off the tab strip without disposing it or changing the maps, so
        /// FindPage can still find it.
        /// </summary>
        private void HidePage(IDocument document)
        {
            if (document == null)
            {
                return;
            }

            for (int i = 0; i < _tabControl.Controls.Count; i++)
            {
                TabPage page = _tabControl.Controls[i] as TabPage;

                if (page != null && page.Tag == document)
                {
                    _tabControl.TabPages.Remove(page);
                    break;
                }
            }
        }

        /// <summary>
        /// Disposes a document's page and its controls in two passes. The first works on the page
        /// found on the tab strip. The second drops both map entries and disposes the page stored
        /// in the map, which is the only disposal a page hidden by ActivateControl gets. Errors in
        /// the second pass are swallowed.
        /// </summary>
        private void RemovePage(IDocument document)
        {
            if (document == null)
            {
                return;
            }

            if (_tabControl != null)
            {
                for (int i = 0; i < _tabControl.Controls.Count; i++)
                {
                    TabPage page = _tabControl.Controls[i] as TabPage;

                    if (page != null && page.Tag == document)
                    {
                        // Under Mono the tab control fails when the removed page holds the active control.
                        ContainerControl container = _tabControl.GetContainerControl() as ContainerControl;
                        if (container != null && page.Contains(container.ActiveControl))
                        {
                            container.ActiveControl = _tabControl;
                        }
                        _tabControl.TabPages.Remove(page);

                        for (int j = 0; j < page.Controls.Count; j++)
                        {
                            Control c = page.Controls[j];

                            page.Controls.Remove(c);

                            c.Dispose();
                            c = null;
                        }
                        page.Dispose();
                        page = null;

                        break;
                    }
                }
            }

            if (docTabPageHashes.Contains(document) == true)
            {
                TabPage page = docTabPageHashes[document] as TabPage;

                docTabPageHashes.Remove(document);
                // The scan-root entry is keyed by UniqueID rather than by the document.
                // Hashtable.Remove does nothing when the key is absent.
                docScanRootIdHashes.Remove(document.UniqueID);


                try
                {
                    if (page != null)
                    {
                        for (int j = 0; j < page.Controls.Count; j++)
                        {
                            Control c = page.Controls[j];

                            page.Controls.Remove(c);

                            c.Dispose();
                            c = null;
                        }
                        page.Dispose();
                        page = null;
                    }
                }
                catch
                {
                }

            }

            // The empty tab control is disposed and the field cleared, so InsertPage builds a
            // fresh one for the next document. It stays while pages ActivateControl hid are left.
            if (_tabControl != null && _tabControl.Controls.Count == 0 && docTabPageHashes.Count == 0)
            {
                TabControl tab = _tabControl;
                _tabControl = null;
                tab.Dispose();
            }
        }

        /// <summary>
        /// Puts the document's current view on its page. Every IView child is hidden first, then
        /// the current view is shown again if it is already there, or docked and added if it is
        /// new. Earlier views therefore stay on the page as hidden children until it is disposed.
        /// </summary>
        private void ExchangePageView(IDocument document)
        {
            if (document == null)
            {
                return;
            }

            // The page comes from the map rather than the strip, so a page hidden by
            // ActivateControl is found too and put back on the strip below.
            TabPage dontCare = docTabPageHashes[document] as TabPage;

            string basicRootUuid = "";
            try
            {
                basicRootUuid = ((System.Guid)docScanRootIdHashes[document.UniqueID]).ToString();
            }
            catch
            {
            }

            if (_tabControl.Controls.Contains(dontCare) == false)
            {
                _tabControl.Controls.Add(dontCare);
            }

            for (int i = 0; i < _tabControl.Controls.Count; i++)
            {

                TabPage page = _tabControl.Controls[i] as TabPage;

                // Tag is compared with the document by reference.
                if (page.Tag == document)
                {
                    Control control = document.View as Control;

                    if (control != null)
                    {
                        SetPageText(page);

                        for (int j = 0; j < page.Controls.Count; j++)
                        {
                            if (page.Controls[j] is IView)
                            {
                                page.Controls[j].Visible = false;
                            }
                        }

                        if (page.Controls.Contains(control) == true)
                        {
                            page.Controls[page.Controls.IndexOf(control)].Visible = true;
                        }
                        else
                        {
                            control.Dock = DockStyle.Fill;

                            page.Controls.Add(control);
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Searches the tab strip first and then the map, so a page hidden by ActivateControl is
        /// still found. Returns null for a null document or for one that never got a page.
        /// </summary>
        private TabPage FindPage(IDocument document)
        {
            if (document == null)
            {
                return null;
            }

            if (_tabControl != null)
            {
                for (int i = 0; i < _tabControl.Controls.Count; i++)
                {
                    TabPage page = _tabControl.Controls[i] as TabPage;

                    if (page.Tag == document)
                    {
                        return page;
                    }
                }
            }

            if (docTabPageHashes.ContainsKey(document))
            {
                return docTabPageHashes[document] as TabPage;
            }

            return null;
        }

        /// <summary>
        /// These are static, so every canvas shares them. When RootNameOnDataServer is not empty,
        /// each occurrence of it in a tooltip path is replaced. For example, with root "X:\share"
        /// and replacement "Data:", the path "X:\share\a.xml" shows as "Data:\a.xml".
        /// </summary>
        public static string RootNameOnDataServer = "";
        public static string RootNameOnDataServerReplaced = "";

        /// <summary>
        /// The page text is the document title. For a file document with a file name, the tooltip
        /// is that path after the root replacement; otherwise it is the title. A modified file
        /// document gets NotSavedSymbol in front of both the text and the tooltip.
        /// </summary>
        private void SetPageText(TabPage page)
        {
            IDocument document = page.Tag as IDocument;
            page.Text = document.Title;

            if (document is IDocumentFile)
            {
                IDocumentFile file = document as IDocumentFile;
                if (file != null)
                {
                    if (file.FileName.Length > 0)
                    {
                        string watchTipFilePath = file.FileName;

                        if (RootNameOnDataServer.Length > 0)
                        {
                            watchTipFilePath = watchTipFilePath.Replace(RootNameOnDataServer, RootNameOnDataServerReplaced);
                        }
                        page.ToolTipText = watchTipFilePath;
                    }
                    else
                    {
                        page.ToolTipText = document.Title;
                    }
                    if (file.Modified == true)
                    {
                        page.Text = BasicFunctions.NotSavedSymbol + document.Title;

                        page.ToolTipText = BasicFunctions.NotSavedSymbol + page.ToolTipText;
                    }
                }
                else
                {
                    page.ToolTipText = document.Title;
                }
            }
            else
            {
                page.ToolTipText = document.Title;
            }
        }

        /// <summary>
        /// For a scan document, returns its own UniqueID. For an individual document, it walks up
        /// OwnerDocument past further individual documents and returns the UniqueID of the first
        /// scan document it meets. For example, individual, then individual, then scan yields the
        /// scan's ID. A document that is both kinds takes the individual path.
        /// </summary>
        private bool getScanDocRootGuid(IDocument doc, ref Guid guid)
        {
            if (doc is IDocumentIndividual)
            {
                IDocument handle = doc.OwnerDocument;
                while (handle != null)
                {
                    if (handle is IDocumentIndividual)
                    {
                        handle = handle.OwnerDocument;
                        continue;
                    }
                    if (handle is IDocumentScan)
                    {
                        guid = handle.UniqueID;
                        return true;
                    }
                    // The walk stops with false at an owner of any other type, and also when the
                    // chain ends in null.
                    break;
                }
            }
            else
                if (doc is IDocumentScan)
                {
                    guid = doc.UniqueID;
                    return true;
                }

            return false;
        }

        /// <summary>
        /// Unsubscribes from the manager first so that no further events arrive, then disposes
        /// every mapped page and its controls. A failure on one page is swallowed so the others are
        /// still disposed. The maps themselves are not cleared.
        /// </summary>
        public override void Destroy()
        {
            DocumentManager = null;
            base.Destroy();

            foreach (IDocument desdoc in docTabPageHashes.Keys)
            {
                try
                {
                    TabPage page = (TabPage)docTabPageHashes[desdoc];
                    if (page != null)
                    {
                        for (int j = 0; j < page.Controls.Count; j++)
                        {
                            Control c = page.Controls[j];

                            page.Controls.Remove(c);

                            c.Dispose();
                            c = null;
                        }
                        page.Dispose();
                        page = null;
                    }
                }
                catch
                {
                }

            }

        }

        /// <summary>
        /// Shows the page, and takes off the strip every other page whose document has a different
        /// scan root, so only one scan family plus the pages without a root stay visible. The
        /// active document's root comes from the stored map. When it has no stored root, no page is
        /// removed. Returns false only when the control is not a TabPage.
        /// </summary>
        private bool ActivateControl(Control active, IDocument idoc)
        {
            if ((active is TabPage) == false)
            {
                return false;
            }

            TabPage page = active as TabPage;

            // A page that an earlier activation removed is put back on the strip first.
            if (_tabControl.Controls.Contains(active) == false)
            {
                _tabControl.Controls.Add(page);
            }


            string basicRootUuid = "";
            try
            {
                basicRootUuid = ((System.Guid)docScanRootIdHashes[idoc.UniqueID]).ToString();
            }
            catch
            {
            }

            if (basicRootUuid.Length > 0)
            {
                string currentUuid = "";
                Guid guid = new Guid();

                // The loop runs backwards because matching pages are removed from this same
                // collection during it.
                for (int i = _tabControl.Controls.Count - 1; i >= 0; i--)
                {
                    if (_tabControl.Controls[i] != page && _tabControl.Controls[i] is TabPage)
                    {
                        TabPage currentPage = _tabControl.Controls[i] as TabPage;
                        if (currentPage != null)
                        {
                            // Finds the page's document by searching the map for that page; the
                            // other pages' roots are computed fresh rather than read from
                            // docScanRootIdHashes.
                            foreach (IDocument desdoc in docTabPageHashes.Keys)
                            {
                                TabPage desPage = (TabPage)docTabPageHashes[desdoc];
                                if (desPage == currentPage)
                                {
                                    try
                                    {
                                        bool result = getScanDocRootGuid(desdoc, ref guid);
                                        if (result == true)
                                        {
                                            currentUuid = guid.ToString();
                                        }
                                        else
                                        {
                                            currentUuid = "";
                                        }
                                    }
                                    catch
                                    {
                                        currentUuid = "";
                                    }

                                    // Pages without a scan root stay. For example, with active
                                    // root A and pages with roots A, B and none, only the B page
                                    // is removed.
                                    if (currentUuid.Length > 0)
                                    {
                                        if (currentUuid.CompareTo(basicRootUuid) != 0)
                                        {
                                            _tabControl.Controls.Remove(_tabControl.Controls[i]);
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }


            // Under Mono the tab control does not show a page whose index is already the selected one;
            // a change of tab shows the new page and hides the old one.
            if (Type.GetType("Mono.Runtime") != null && !page.Visible && _tabControl.SelectedTab == page)
                _tabControl.SelectedIndex = -1;
            // Setting SelectedTab raises tabControl_SelectedIndexChanged, which leaves the manager
            // alone because this document is already active.
            _tabControl.SelectedTab = page;

            return true;
        }

        #region Part 3: The factory method to this class.
        /// <summary>
        /// Checks both managers first. It then assigns the worktool manager before the document
        /// manager, and gives the canvas a new GUID as its Name, which InsertPage reuses in the tab
        /// control's name. It also sets the context menu that InsertPage hands on to views, and
        /// registers the canvas with the worktool manager under parent. Any failure in that setup
        /// is replaced by a general Exception.
        /// </summary>
        public static DocumentCanvas CreateDocumentCanvas(IDocumentManager documentmanager, ContextMenuStrip contextmenustrip, IWorktoolManager worktoolmanager, IWorktoolCanvas parent)
        {
            if (worktoolmanager == null)
            {
                throw new System.NullReferenceException("The worktoolmanager must not be null");
            }
            if (!(worktoolmanager is IWorktoolManager))
            {
                throw new System.Exception("The worktoolmanager must be a inherited from IWorktoolManager");
            }
            if (documentmanager == null)
            {
                throw new System.NullReferenceException("The documentmanager must not be null");
            }
            if (!(documentmanager is IDocumentManager))
            {
                throw new System.Exception("The documentmanager must be a inherited from IDocumentManager");
            }

            DocumentCanvas documentcanvas = new DocumentCanvas();

            if (documentcanvas == null)
            {
                throw new System.Exception("Cannot create the documentcanvas for an unknown reason");
            }

            try
            {
                documentcanvas.WorktoolManager = worktoolmanager;

                documentcanvas.DocumentManager = documentmanager;

                documentcanvas.Dock = DockStyle.Fill;

                documentcanvas.Name = Guid.NewGuid().ToString();

                documentcanvas.ContextMenuStrip = contextmenustrip;

                worktoolmanager.AddWorktool(parent, documentcanvas);
            }
            catch
            {
                throw new System.Exception("Cannot initialize the documentexplorer for an unknown reason");
            }

            return documentcanvas;
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; pages and views are disposed in
            // RemovePage and Destroy.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DocumentCanvas
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Name = "DocumentCanvas";
            this.Size = new System.Drawing.Size(596, 349);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
