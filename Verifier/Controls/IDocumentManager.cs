/*
 * Declares the central registry of documents. It holds the document list, the active document, the
 * main form, the last connected users per device kind and the active user. It raises events when
 * documents are added, removed or activated. It offers methods to create, find, open, save,
 * rename, close and delete documents, and to show or close device error messages.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Verifier.Controls;
using Ixberel.IO.Report;
using Verifier.Device;

namespace Verifier.Controls
{
    public interface IDocumentManager
    {
        IDocument ActiveDocument { get; set; }
        List<IDocument> Documents { get; }

        Form MainFormApp { get; set; }

        string LastUserConnectedMLV { get; set; }
        string LastUserConnectedMLVCube { get; set; }
        string LastUserConnectedMLVSerial { get; set; }
        string LastUserConnectedMLVCubeSerial { get; set; }
        User ActiveUser { get; set; }
        event DocumentEventHandler DocumentAdded;
        event DocumentEventHandler DocumentRemoved;
        event DocumentChangeEventHandler DocumentActivate;
        event ReportEventHandler StatusReceived;

        void Activate(IDocument document, bool alwayseRefresh);
        void Add(IDocument document, bool showIt);
        void CollapseTreeNodeInDocumentExplorer(IDocument document, bool ignoreChildren);
        void ExpandTreeNodeInDocumentExplorer(IDocument document, bool expandAll);
        void SetIsExpandNodeByAddingDoc(bool shouldExpand);
        IDocument Find(IDocument document);
        IDocument Find(IDocument document, IDocument rootdocument);

        /// <summary>
        /// Three overloads build a device document from an XML node, from an existing IDevice, or
        /// from a network template plus a list of reachable devices; each also takes a connect flag
        /// and an IDocument.
        /// </summary>
        IDocumentDevice CreateDeviceDocument(System.Xml.XmlNode devicNode, bool connect, IDocument document);
        IDocumentDevice CreateDeviceDocument(IDevice device, bool connect, IDocument document);
        IDocumentDevice CreateDeviceDocumentFromNetworkDevice(INetworkDevice templatedevice, List<IDevice> reachabledevices, bool connectdesired, IDocument document);
        IDocument GetDeviceDocument(IDocument currentDocument);
        void CreateDocumentGroup(IDocument document);
        
        void OpenDocument();
        bool OpenDocument(string filename);
        bool SaveDocument(IDocument document);
        bool SaveDocumentAs(IDocument document, string filename);
        bool SaveDocumentAs(IDocument document);
        void RenameDocument(IDocument document);
        void RenameDocument(IDocument document, string newtitle);
        void DeleteDocument(IDocument document);
        void CloseDocument(IDocument document, RequireSaveTypes savemodify, bool deleteMemory, bool stopReceiving);
        /// <summary>
        /// isAbort is passed by ref, so the implementation can write a value back into the caller's
        /// variable separately from the bool return; CloseDepartment uses the same pattern.
        /// </summary>
        bool CloseAllChildDocuments(IDocument document, RequireSaveTypes savemodify, ref bool isAbort);
        bool CloseDepartment(ref bool isAbort);
        MessageBoxWithTimer CreateMessageBoxWithTimer(bool triggeredByMorpheus);
        void ShowErrorMessage(IDevice dev, string errormessage, MessageTypes errorType,bool useTimer);
        void CloseMessageBoxForTheDevice(IDevice dev);
        IDocumentDepartment GetDepartmentDocument();
        void doLogoutInGMPMode(bool saveDocuments, bool autosave);
    }
}
