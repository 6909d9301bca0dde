/*
 * Keeps a flat list of every open document, rooted at a DepartmentDocument made in the
 * constructor, plus the active one, and raises DocumentAdded, DocumentRemoved and DocumentActivate
 * so the explorer and canvas can follow. Opening files and creating device and group documents
 * hand off to each document type's static CreateDocument, passing this manager and the department
 * as owner. Closing works children first, last to first, and a child still listed afterwards means
 * its close was cancelled, so its parent stays open too. Status reports of device documents are
 * passed on through StatusReceived, and timed message boxes sit in a locked list until
 * BasicFunctions reports them closed or their device's messages are closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.IO.Report;
using Ixberel.VrfDataServerClient;
using Verifier.Controls;
using Verifier.Device;

namespace Verifier
{
    /// <summary>
    /// Owns the open documents of the main program, below one DepartmentDocument, and the active
    /// document; the document explorer and the document canvas follow its events.
    /// </summary>
    public class DocumentManager : IDocumentManager
    {
        /// <summary>
        /// Every open document at any depth of the tree; CloseDocument and Find test membership
        /// here, while the parent-child links live in each document's own Documents list.
        /// </summary>
        private List<IDocument> _documents;
        /// <summary>
        /// Only Activate writes this; CloseDocument moves it to the owner, or else the department,
        /// when the active document closes.
        /// </summary>
        private IDocument _activedocument;
        /// <summary>
        /// The root made in the constructor; CloseDocument refuses to close it, and new device,
        /// file and group documents are created below it.
        /// </summary>
        private DepartmentDocument _department;
        private Form _mainformapp;
        private User _activeuser;
        private WorktoolManager _worktoolmanager;
        /// <summary>
        /// Shown message boxes; every access takes a lock because the InvokeRequired checks here
        /// expect calls from threads other than the UI thread.
        /// </summary>
        private List<MessageBoxWithTimer> _messageboxes;

        public event DocumentEventHandler DocumentAdded;
        public event DocumentEventHandler DocumentRemoved;
        public event DocumentChangeEventHandler DocumentActivate;
        /// <summary>
        /// Repeats the reports of each device document added through Add, until that document is
        /// closed with stopReceiving set.
        /// </summary>
        public event ReportEventHandler StatusReceived;

        public DocumentManager()
        {
            _documents = new List<IDocument>();
            _messageboxes = new List<MessageBoxWithTimer>();
            // The static close event is how boxes closed by the user or by their timer leave
            // _messageboxes; the handler matches them by MessageDateTime.
            BasicFunctions.MessageBoxDialogClosed += new DeviceEventHandler(BasicFunctions_MessageBoxDialogClosed);

            _department = new DepartmentDocument();
            // Set before Add, so Add keeps this manager instead of filling in a null one.
            _department.DocumentManager = this;
            _department.UpdateTitle(GetUserReadableName());
            // With showIt false the department is listed and DocumentAdded fires, but nothing is
            // activated, so ActiveDocument stays null until a later Activate.
            Add(_department, false);
        }

        /// <summary>
        /// The readable name of the configuration's user, "" when it can not be read.
        /// </summary>
        internal static string GetUserReadableName()
        {
            try
            {
                // Any exception from reading the configuration gives an empty title for the
                // department instead of failing construction.
                return Configuration.User.GetUserReadableName();
            }
            catch
            {
                return "";
            }
        }

        #region Properties

        public IDocument ActiveDocument
        {
            get { return _activedocument; }
            // Goes through Activate without a forced refresh, so assigning the already active
            // document raises no event.
            set { Activate(value, false); }
        }

        public List<IDocument> Documents
        {
            // Returns the field itself, so changes made by a caller change the manager's own list.
            get { return _documents; }
        }

        public Form MainFormApp
        {
            get { return _mainformapp; }
            set { _mainformapp = value; }
        }

        /// <summary>
        /// The manager of the panes; the explorers it holds are the ones whose tree nodes are
        /// expanded and collapsed here.
        /// </summary>
        public WorktoolManager WorktoolManager
        {
            get { return _worktoolmanager; }
            set { _worktoolmanager = value; }
        }

        public string LastUserConnectedMLV { get; set; }
        public string LastUserConnectedMLVCube { get; set; }
        public string LastUserConnectedMLVSerial { get; set; }
        public string LastUserConnectedMLVCubeSerial { get; set; }

        public User ActiveUser
        {
            get { return _activeuser; }
            set { _activeuser = value; }
        }

        #endregion

        #region Add, Activate, Find

        /// <summary>
        /// Adds the document once and tells the listeners; showIt also makes it the active one.
        /// </summary>
        public void Add(IDocument document, bool showIt)
        {
            // A null document is ignored, even with showIt.
            if (document == null)
            {
                return;
            }
            // The Contains check keeps a second Add from listing, subscribing or announcing the
            // document twice; showIt still activates a document that is already listed.
            if (!_documents.Contains(document))
            {
                // A document that already names a manager keeps it.
                if (document.DocumentManager == null)
                {
                    document.DocumentManager = this;
                }
                _documents.Add(document);
                if (document is IDocumentDevice)
                {
                    (document as IDocumentDevice).StatusReceived += new ReportEventHandler(Document_StatusReceived);
                }
                if (DocumentAdded != null)
                {
                    DocumentAdded(this, new DocumentEventArgs(document));
                }
            }
            if (showIt)
            {
                Activate(document, false);
            }
        }

        /// <summary>
        /// Makes the document the active one; with alwayseRefresh the listeners are told even when
        /// it is already active.
        /// </summary>
        public void Activate(IDocument document, bool alwayseRefresh)
        {
            // Re-activating the current document returns without an event unless alwayseRefresh;
            // activating null when something is active does set null and raise DocumentActivate.
            if (document == _activedocument && !alwayseRefresh)
            {
                return;
            }
            _activedocument = document;
            // This runs before DocumentActivate is raised, so whatever it changes is already in
            // place when listeners react.
            if (document is IndividualScanDocument)
            {
                // A scan of a multi result gets its view once it is shown.
                IndividualScanDocument.ChangeToDefaultView((IndividualScanDocument)document);
            }
            if (DocumentActivate != null)
            {
                DocumentActivate(this, new DocumentChangeEventArgs(document));
            }
        }

        public IDocument Find(IDocument document)
        {
            // A plain membership test on the flat list: the same instance back, or null.
            return _documents.Contains(document) ? document : null;
        }

        /// <summary>
        /// Depth-first search of the tree below rootdocument, not of _documents; the root itself is
        /// never compared. For root→A→B, looking for B: A differs, the recursion into A finds B and
        /// returns it.
        /// </summary>
        public IDocument Find(IDocument document, IDocument rootdocument)
        {
            if (rootdocument == null)
            {
                return null;
            }
            for (int i = 0; i < rootdocument.Documents.Count; i++)
            {
                if (rootdocument.Documents[i] == document)
                {
                    return document;
                }
                IDocument found = Find(document, rootdocument.Documents[i]);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public IDocumentDepartment GetDepartmentDocument()
        {
            return _department;
        }

        public IDocument GetDeviceDocument(IDocument currentDocument)
        {
            if (currentDocument == null)
            {
                return null;
            }
            // A null document gives null rather than an exception.
            return currentDocument.DeviceDocument;
        }

        #endregion

        #region Document explorer

        public void CollapseTreeNodeInDocumentExplorer(IDocument document, bool ignoreChildren)
        {
            // Acts on the node of every explorer that shows the document; with no WorktoolManager
            // or no matching node nothing happens.
            foreach (TreeNode node in FindTreeNodes(document))
            {
                node.Collapse(ignoreChildren);
            }
        }

        public void ExpandTreeNodeInDocumentExplorer(IDocument document, bool expandAll)
        {
            foreach (TreeNode node in FindTreeNodes(document))
            {
                if (expandAll)
                {
                    node.ExpandAll();
                }
                else
                {
                    node.Expand();
                }
            }
        }

        public void SetIsExpandNodeByAddingDoc(bool shouldExpand)
        {
            // A static flag on DocumentExplorer, so it affects every explorer at once.
            DocumentExplorer.IsExpandNodeByAddingDoc = shouldExpand;
        }

        private List<TreeNode> FindTreeNodes(IDocument document)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            // Without a WorktoolManager there are no explorers to search, so the list comes back
            // empty.
            if (_worktoolmanager == null)
            {
                return nodes;
            }
            // Each explorer is asked for its own node of the document; explorers without one add
            // nothing.
            foreach (Ixberel.Controls.IWorktool worktool in _worktoolmanager.FindDocumentExplorers())
            {
                TreeNode node = (worktool as DocumentExplorer).Find(document);
                if (node != null)
                {
                    nodes.Add(node);
                }
            }
            return nodes;
        }

        #endregion

        #region Device documents

        // The network devices get a MorpheusDeviceDocument, the serial printers a
        // ScanCheck2DeviceDocument; both below the department.

        public IDocumentDevice CreateDeviceDocument(XmlNode devicNode, bool connect, IDocument document)
        {
            // Only a node whose TYPE attribute parses to one of the ScanCheck2 types becomes a
            // serial document; a null node or a missing TYPE falls through to NetworkClient.
            if (devicNode != null && devicNode.Attributes["TYPE"] != null
                && IsScanCheck2Type(DeviceType.Parse(devicNode.Attributes["TYPE"].Value)))
            {
                return CreateScanCheck2DeviceDocument(new ScanCheck2Device(devicNode), connect);
            }
            INetworkDevice device;
            try
            {
                device = new NetworkClient(devicNode);
            }
            catch (Exception ex)
            {
                // A NetworkClient that cannot be built from the node is reported and gives null,
                // so callers must allow for a null result.
                ShowErrorMessage(null, ex.Message, MessageTypes.Error, true);
                return null;
            }
            return CreateMorpheusDeviceDocument(device, connect);
        }

        public IDocumentDevice CreateDeviceDocument(IDevice device, bool connect, IDocument document)
        {
            // Only a SerialClient of a ScanCheck2 type takes the serial path; any other device is
            // cast to INetworkDevice, which gives null for a non-network device, and the search
            // loop of CreateMorpheusDeviceDocument then skips itself.
            if (device is SerialClient && IsScanCheck2Type(device.Type))
            {
                return CreateScanCheck2DeviceDocument(new ScanCheck2Device((SerialClient)device), connect);
            }
            return CreateMorpheusDeviceDocument(device as INetworkDevice, connect);
        }

        public IDocumentDevice CreateDeviceDocumentFromNetworkDevice(INetworkDevice templatedevice, List<IDevice> reachabledevices, bool connectdesired, IDocument document)
        {
            // Hands the template device and connectdesired to the same path as
            // CreateDeviceDocument.
            return CreateMorpheusDeviceDocument(templatedevice, connectdesired);
        }

        /// <summary>
        /// The serial device types the ScanCheck2 line serves (ScanCheck2Device accepts these).
        /// </summary>
        private static bool IsScanCheck2Type(DeviceTypes type)
        {
            // Exactly four types count as ScanCheck2: DevSC2, DevSC, DevCheck3 and DevCK4.
            return type == DeviceTypes.DevSC2 || type == DeviceTypes.DevSC
                || type == DeviceTypes.DevCheck3 || type == DeviceTypes.DevCK4;
        }

        /// <summary>
        /// One ScanCheck2DeviceDocument per serial port, below the department; its printouts
        /// become .twr documents.
        /// </summary>
        private IDocumentDevice CreateScanCheck2DeviceDocument(ScanCheck2Device device, bool connect)
        {
            // An open document on the same PortName is returned as it is, without activating it,
            // unlike the network path.
            for (int i = 0; i < _documents.Count; i++)
            {
                ScanCheck2DeviceDocument open = _documents[i] as ScanCheck2DeviceDocument;
                if (open != null && open.ScanCheck2.PortName == device.PortName)
                {
                    return open;
                }
            }
            try
            {
                // Creation failures are shown with the device attached and give null.
                return ScanCheck2DeviceDocument.CreateDocument(device, connect, this, _department);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(device, ex.Message, MessageTypes.Error, true);
                return null;
            }
        }

        /// <summary>
        /// One MorpheusDeviceDocument per serial number: an open one is shown again, else a new one
        /// is made (and connected when asked); a failure shows the document's message.
        /// </summary>
        private IDocumentDevice CreateMorpheusDeviceDocument(INetworkDevice device, bool connect)
        {
            // A device with an empty SerialNumber never matches an open document, so it always
            // gets a new one; for example two devices both reporting "" end up with two documents.
            for (int i = 0; device != null && i < _documents.Count; i++)
            {
                MorpheusDeviceDocument open = _documents[i] as MorpheusDeviceDocument;
                if (open != null && device.SerialNumber.Length > 0 && open.Device.SerialNumber == device.SerialNumber)
                {
                    // The match is shown again before it is returned, so the caller sees it
                    // active.
                    Activate(open, false);
                    return open;
                }
            }
            try
            {
                return MorpheusDeviceDocument.CreateDocument(device, connect, this, _department);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(device, ex.Message, MessageTypes.Error, true);
                return null;
            }
        }

        #endregion

        #region Group documents

        /// <summary>
        /// Asks for the name of a new group folder and creates it below the document, in the user's
        /// document path.
        /// </summary>
        public void CreateDocumentGroup(IDocument document)
        {
            if (document == null)
            {
                return;
            }
            // Cancelling the name dialog returns without creating anything; the using block
            // disposes the dialog on every path.
            using (GroupNameDialog dialog = new GroupNameDialog())
            {
                if (dialog.ShowDialog(_mainformapp) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    // A creation failure is only shown as a message; the caller gets no result
                    // either way.
                    GroupDocument.CreateDocument(dialog.GroupName, DefaultDocPath, this, document);
                }
                catch (Exception ex)
                {
                    ShowErrorMessage(null, ex.Message, MessageTypes.Error, true);
                }
            }
        }

        private static string DefaultDocPath
        {
            get
            {
                try
                {
                    // If the default path can not be read, UserDocPath is used; that fallback has
                    // no try of its own.
                    return Configuration.User.GetDefaultDocPath();
                }
                catch
                {
                    return Configuration.User.UserDocPath;
                }
            }
        }

        #endregion

        #region Open, save, rename, delete

        public void OpenDocument()
        {
            using (OpenFileDialog dialog = CreateOpenFileDialog())
            {
                if (dialog.ShowDialog(_mainformapp) != DialogResult.OK)
                {
                    return;
                }
                // Each selected file is opened on its own: OpenDocument(string) catches its
                // failure, shows it, and the loop goes on with the next file.
                for (int i = 0; i < dialog.FileNames.Length; i++)
                {
                    OpenDocument(dialog.FileNames[i]);
                }
            }
        }

        /// <summary>
        /// The open dialog, with the filters of the documents that can be opened.
        /// </summary>
        public OpenFileDialog CreateOpenFileDialog()
        {
            // Translate gets the English text by ref and may replace it with a localized one; the
            // same happens for the other two filters.
            string tws = "Symbolresult (*.tws)|*.tws";
            Localizator.Translate("DocumentManager.FileIO.Filter.tws", ref tws);
            string xml = "Generic Xml-DataFormat (*.xml)|*.xml";
            Localizator.Translate("DocumentManager.FileIO.Filter.xml", ref xml);
            string twr = "ScanCheck2 result (*.twr)|*.twr";
            Localizator.Translate("DocumentManager.FileIO.Filter.twr", ref twr);

            OpenFileDialog dialog = new OpenFileDialog();
            // The three filters joined by "|" form one Windows filter string; their order puts
            // .tws first, which is the one the dialog starts with.
            dialog.Filter = BasicFunctions.createWinFilterString(tws, "*.tws") + "|" + BasicFunctions.createWinFilterString(xml, "*.xml")
                + "|" + BasicFunctions.createWinFilterString(twr, "*.twr");
            // Multiselect is what gives OpenDocument() several FileNames to loop over.
            dialog.Multiselect = true;
            dialog.CheckFileExists = true;
            dialog.InitialDirectory = DefaultDocPath;
            return dialog;
        }

        /// <summary>
        /// Opens the file as the document its extension names, below the department: ScanCheck2
        /// results (.twr) as ScanCheck2Document, measurement files (.tws, .xml) as ScanDocument.
        /// </summary>
        public bool OpenDocument(string filename)
        {
            // The extension is lowered first, so "scan.TWR" gives ".twr" and is opened as a
            // ScanCheck2 result; every other extension, including none, goes to ScanDocument.
            bool isScanCheck2Result = Path.GetExtension(filename).ToLower() == "." + ScanCheck2Document.DefaultFileExtension;
            try
            {
                if (isScanCheck2Result)
                {
                    ScanCheck2Document.CreateDocument(filename, this, _department);
                }
                else
                {
                    ScanDocument.CreateDocument(filename, this, _department);
                }
                // True only means CreateDocument did not throw.
                return true;
            }
            catch (Exception ex)
            {
                // The filename follows the message on its own line, so the user can tell which
                // file failed.
                ShowErrorMessage(null, ex.Message + "\n" + filename, MessageTypes.Error, true);
                return false;
            }
        }

        public bool SaveDocument(IDocument document)
        {
            IDocumentFile file = document as IDocumentFile;
            if (file == null)
            {
                return false;
            }
            // A document never saved to a file needs a name first, so it goes through the save
            // dialog.
            if (!file.SavedInFile)
            {
                return SaveDocumentAs(document);
            }
            return file.Save(false);
        }

        public bool SaveDocumentAs(IDocument document)
        {
            IDocumentFile file = document as IDocumentFile;
            if (file == null)
            {
                return false;
            }
            // The save filter follows the file's current extension. For "report.csv": extension
            // ".csv", filter "csv (*.csv)|*.csv", key "DocumentManager.FileIO.Filter.csv". No
            // filename, no extension or ".tws" ends at ".tws".
            string extension = Path.GetExtension(file.FileName ?? "").ToLower();
            string filter = "Symbolresult (*.tws)|*.tws";
            string key = "DocumentManager.FileIO.Filter.tws";
            if (extension == ".xml")
            {
                filter = "Generic Xml-DataFormat (*.xml)|*.xml";
                key = "DocumentManager.FileIO.Filter.xml";
            }
            else if (extension.Length > 0 && extension != ".tws")
            {
                filter = extension.Substring(1) + " (*" + extension + ")|*" + extension;
                key = "DocumentManager.FileIO.Filter." + extension.Substring(1);
            }
            else
            {
                extension = ".tws";
            }
            Localizator.Translate(key, ref filter);
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = BasicFunctions.createWinFilterString(filter, "*" + extension);
                // A saved file offers its own name and folder; an unsaved one offers Title plus
                // the extension in the default document path.
                dialog.FileName = file.SavedInFile ? Path.GetFileName(file.FileName) : document.Title + extension;
                dialog.InitialDirectory = file.SavedInFile ? Path.GetDirectoryName(file.FileName) : DefaultDocPath;
                if (dialog.ShowDialog(_mainformapp) != DialogResult.OK)
                {
                    return false;
                }
                // Cancel gives false; otherwise the chosen path goes to the overload that saves.
                return SaveDocumentAs(document, dialog.FileName);
            }
        }

        public bool SaveDocumentAs(IDocument document, string filename)
        {
            IDocumentFile file = document as IDocumentFile;
            if (file == null)
            {
                return false;
            }
            // Non-file documents give false; otherwise the result is whatever SaveAs reports.
            return file.SaveAs(filename);
        }

        /// <summary>
        /// Starts editing the document's name in the explorer, which passes the new name on to
        /// RenameDocument(document, newtitle).
        /// </summary>
        public void RenameDocument(IDocument document)
        {
            // Only the first explorer node found is selected and edited, then the method returns;
            // no node means nothing happens.
            foreach (TreeNode node in FindTreeNodes(document))
            {
                node.TreeView.SelectedNode = node;
                node.BeginEdit();
                return;
            }
        }

        /// <summary>
        /// The explorer passes on only device documents (it refuses to edit a file's name): the
        /// device session checks the user's rights and the name and sends it to the device.
        /// </summary>
        public void RenameDocument(IDocument document, string newtitle)
        {
            // Any other document type, and a null or empty name, are ignored here.
            MorpheusDeviceDocument device = document as MorpheusDeviceDocument;
            if (device != null && !string.IsNullOrEmpty(newtitle))
            {
                device.RequestSetName(newtitle);
            }
        }

        /// <summary>
        /// Closes the document without saving it and removes its file.
        /// </summary>
        public void DeleteDocument(IDocument document)
        {
            IDocumentFile file = document as IDocumentFile;
            // The filename is read before closing, because CloseDocument may dispose the document;
            // a document never saved gives "" and nothing is deleted.
            string filename = (file != null && file.SavedInFile) ? file.FileName : "";
            // Ignore throws changes away, and deleteMemory and stopReceiving release it fully.
            CloseDocument(document, RequireSaveTypes.Ignore, true, true);
            // The file is deleted only when the document is no longer listed, that is, when the
            // close went through.
            if (filename.Length > 0 && Find(document) == null)
            {
                File.Delete(filename);
            }
        }

        #endregion

        #region Close

        /// <summary>
        /// Closes the document's children, then the document. Ask lets the user save, discard or
        /// cancel a modified file; Silent saves it; Ignore discards. deleteMemory disposes the
        /// document, stopReceiving stops passing on its status reports.
        /// </summary>
        public void CloseDocument(IDocument document, RequireSaveTypes savemodify, bool deleteMemory, bool stopReceiving)
        {
            // The department, unknown documents and already closed ones are left alone, so a
            // second close of the same document does nothing.
            if (document == null || document == _department || !_documents.Contains(document))
            {
                return;
            }
            bool isAbort = false;
            // Children close first; if one stays open, the parent stays open as well.
            if (!CloseAllChildDocuments(document, savemodify, ref isAbort))
            {
                return;
            }

            IDocumentFile file = document as IDocumentFile;
            if (file != null && file.Modified)
            {
                // Silent saves without asking: to the existing file, or under an automatic name
                // when there is none yet.
                if (savemodify == RequireSaveTypes.Silent)
                {
                    if (file.SavedInFile)
                    {
                        file.Save(true);
                    }
                    else
                    {
                        file.SaveAutoFilename();
                    }
                }
                else if (savemodify == RequireSaveTypes.Ask)
                {
                    // Cancel, or a Yes whose save fails, stops the close here; the children closed
                    // above stay closed.
                    string message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ConfirmToSave", "Do you want to save the document?", "");
                    DialogResult result = FlexibleMessagingBox.Show(message + "\n" + document.Title, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    if (result == DialogResult.Yes && !SaveDocument(document))
                    {
                        return;
                    }
                }
            }

            // Removing it from the owner's Documents as well shrinks the list that
            // CloseAllChildDocuments is walking.
            _documents.Remove(document);
            if (document.OwnerDocument != null)
            {
                document.OwnerDocument.Documents.Remove(document);
            }
            // Without stopReceiving the removed document's reports still reach StatusReceived.
            if (stopReceiving && document is IDocumentDevice)
            {
                (document as IDocumentDevice).StatusReceived -= new ReportEventHandler(Document_StatusReceived);
            }
            // Listeners hear of the removal while the document may still be the active one;
            // activation moves only afterwards.
            if (DocumentRemoved != null)
            {
                DocumentRemoved(this, new DocumentEventArgs(document));
            }
            if (_activedocument == document)
            {
                // The active document moves to the closed one's owner, or to the department when
                // it had none.
                Activate(document.OwnerDocument != null ? document.OwnerDocument : _department, false);
            }
            // Disposal comes last, so the handlers above still get a live document.
            if (deleteMemory && document is IDisposable)
            {
                (document as IDisposable).Dispose();
            }
        }

        /// <summary>
        /// Closes the documents below the document, last first. False when one stays open; isAbort
        /// then tells that the user cancelled.
        /// </summary>
        public bool CloseAllChildDocuments(IDocument document, RequireSaveTypes savemodify, ref bool isAbort)
        {
            if (document == null)
            {
                return true;
            }
            // Walking from the last child to the first means each removal shifts only indexes
            // already visited.
            for (int i = document.Documents.Count - 1; i >= 0; i--)
            {
                // Skips an index that no longer exists because earlier closes shrank the list.
                if (i >= document.Documents.Count)
                {
                    continue;
                }
                IDocument child = document.Documents[i];
                CloseDocument(child, savemodify, true, true);
                // A child still listed means its close was stopped, as by Cancel or a failed save
                // under Ask; isAbort is only ever set true here, never reset, so the caller starts
                // it at false.
                if (_documents.Contains(child))
                {
                    isAbort = true;
                    return false;
                }
            }
            return true;
        }

        public bool CloseDepartment(ref bool isAbort)
        {
            // Every child of the department is closed with Ask, so each modified file prompts the
            // user.
            return CloseAllChildDocuments(_department, RequireSaveTypes.Ask, ref isAbort);
        }

        /// <summary>
        /// Saves the modified files (without asking when autosave) if saveDocuments, then signs the
        /// user out.
        /// </summary>
        public void doLogoutInGMPMode(bool saveDocuments, bool autosave)
        {
            if (saveDocuments)
            {
                // The flat list covers every level of the tree, not only the department's
                // children.
                for (int i = 0; i < _documents.Count; i++)
                {
                    IDocumentFile file = _documents[i] as IDocumentFile;
                    if (file == null || !file.Modified)
                    {
                        continue;
                    }
                    // Without autosave each modified file gets its own Yes/No question; with
                    // autosave all are saved without asking.
                    if (!autosave)
                    {
                        string message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ConfirmToSave", "Do you want to save the document?", "");
                        if (FlexibleMessagingBox.Show(message + "\n" + _documents[i].Title, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            continue;
                        }
                    }
                    // SaveDocument still opens the save dialog for a file never saved, even with
                    // autosave.
                    SaveDocument(_documents[i]);
                }
            }
            // The user is signed out and the title reset whatever the saves gave.
            _activeuser = null;
            _department.UpdateTitle(Localizator.Translate("TransWin32.Text.NoUserLoggedIn", "No user logged in"));
        }

        #endregion

        #region Messages

        public MessageBoxWithTimer CreateMessageBoxWithTimer(bool triggeredByMorpheus)
        {
            MessageBoxWithTimer messagebox = new MessageBoxWithTimer(triggeredByMorpheus);
            // The owner is set only on the UI thread; a box made on another thread gets no owner.
            if (_mainformapp != null && !_mainformapp.InvokeRequired)
            {
                messagebox.Owner = _mainformapp;
            }
            lock (_messageboxes)
            {
                _messageboxes.Add(messagebox);
            }
            return messagebox;
        }

        public void ShowErrorMessage(IDevice dev, string errormessage, MessageTypes errorType, bool useTimer)
        {
            // Off the UI thread the call is repeated synchronously through Invoke and this pass
            // returns.
            if (_mainformapp != null && _mainformapp.InvokeRequired)
            {
                _mainformapp.Invoke(new Action<IDevice, string, MessageTypes, bool>(ShowErrorMessage), dev, errormessage, errorType, useTimer);
                return;
            }
            CreateMessageBoxWithTimer(false).ShowMessage(dev, errormessage, 0, errorType, useTimer);
        }

        /// <summary>
        /// Closes the open messages of the device, e.g. once it is connected again.
        /// </summary>
        public void CloseMessageBoxForTheDevice(IDevice dev)
        {
            List<MessageBoxWithTimer> boxes;
            lock (_messageboxes)
            {
                // The matches are copied under the lock and closed after it, since CloseMessageBox
                // takes the lock again.
                boxes = _messageboxes.FindAll(box => box.isTheSameDevciceMessage(dev));
            }
            foreach (MessageBoxWithTimer box in boxes)
            {
                CloseMessageBox(box);
            }
        }

        /// <summary>
        /// A message reports its closing (OK, closing the window or the end of its timer) with its
        /// MessageDateTime; it is then hidden and released.
        /// </summary>
        private void BasicFunctions_MessageBoxDialogClosed(object sender, DeviceEventArgs e)
        {
            // Only a boxed long in Tag identifies a box; any other tag is ignored.
            if (!(e.Tag is long))
            {
                return;
            }
            List<MessageBoxWithTimer> boxes;
            lock (_messageboxes)
            {
                boxes = _messageboxes.FindAll(box => box.MessageDateTime == (long)e.Tag);
            }
            foreach (MessageBoxWithTimer box in boxes)
            {
                CloseMessageBox(box);
            }
        }

        private void CloseMessageBox(MessageBoxWithTimer box)
        {
            lock (_messageboxes)
            {
                // Remove under the lock decides which caller closes the box: a box already removed
                // is left alone, so it is disposed once here.
                if (!_messageboxes.Remove(box))
                {
                    return;
                }
            }
            // A box already disposed elsewhere needs nothing more.
            if (box.IsDisposed)
            {
                return;
            }
            if (box.InvokeRequired)
            {
                // From another thread the dispose is queued with BeginInvoke and this call does
                // not wait for it.
                box.BeginInvoke(new Action(box.Dispose));
            }
            else
            {
                box.Dispose();
            }
        }

        private void Document_StatusReceived(ReportEventArgs e)
        {
            // Passes each device document's report on unchanged when anyone listens.
            if (StatusReceived != null)
            {
                StatusReceived(e);
            }
        }

        #endregion
    }
}
