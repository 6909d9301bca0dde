/*
 * Presents a ScanCheck2Device as a document in the document manager. The constructor subscribes to
 * the device's Received, ConnectionControl and StateChanged events, and Dispose removes them
 * again. A received XmlDocument is moved to the main form's thread when needed and becomes a child
 * ScanCheck2Document, after which ScanResultReceived is raised; failures go to the manager's error
 * message. Login and logout only switch the device's Opened flag and answer with the ack events.
 * CreateDocument checks its arguments, opens the port on request, attaches a ScanCheck2DeviceView
 * and adds the document to the manager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Localization;
using Ixberel.IO.Report;
using Verifier.Device;
using Verifier.Network.Morpheus;
using DataReceivedEventArgs = Verifier.Device.DataReceivedEventArgs;
using DataReceivedEventHandler = Verifier.Device.DataReceivedEventHandler;

namespace Verifier.Controls
{
    /// <summary>
    /// Document of a ScanCheck2 on a serial line. Each printout the device delivers becomes a
    /// ScanCheck2Document (.twr) below this document; ScanCheck2DeviceView shows the line's state.
    /// A serial printer has no login: RequestLogin opens the port, RequestLogout closes it.
    /// </summary>
    public class ScanCheck2DeviceDocument : DocumentBase, IDocument, IDocumentDevice
    {
        private ScanCheck2Device _scancheck2;

        public event ConnectionControlEventHandler DeviceConnectionControl;
        public event DeviceEventHandler DeviceLoginAck;
        public event DeviceEventHandler DeviceLogoutAck;
        public event ReportEventHandler ErrorReceived;
        public event ReportEventHandler StatusReceived;
        public event ReportEventHandler LogReceived;
        public event DeviceEventHandler DeviceVersionChanged;
        public event DeviceEventHandler DeviceInfoChanged;
        public event DeviceEventHandler UserInfoChanged;
        public event DeviceEventHandler UserListRefreshed;
        public event DeviceEventHandler ConfigChanged;
        public event DeviceEventHandler ConfigDeviceChanged;
        public event DeviceEventHandler ConfigControlChanged;
        public event DeviceEventHandler ConfigDecodeChanged;
        public event DeviceEventHandler ConfigCodeSpecChanged;
        public event DeviceEventHandler ConfigVerifyChanged;
        public event DeviceEventHandler ConfigCocoonChanged;
        public event DeviceEventHandler ConfigPreferencesChanged;
        public event DeviceEventHandler StartLiveScanAckReceived;
        public event DeviceEventHandler StopLiveScanAckReceived;
        public event DeviceEventHandler LiveScanReceived;
        public event DeviceEventHandler DeviceKillPCMorpheus;
        public event DeviceEventHandler ViewActionEvent;
        public event DeviceEventHandler ScanResultReceived;

        public ScanCheck2DeviceDocument(ScanCheck2Device scancheck2)
        {
            if (scancheck2 == null)
            {
                // The throw comes before any subscription, so every instance holds a device. The
                // members below use _scancheck2 without null checks.
                throw new NullReferenceException("The ScanCheck2 device cannot be null");
            }
            _scancheck2 = scancheck2;
            // Dispose removes these handlers with new delegates to the same methods. Delegate
            // equality compares the target and the method, so that removal detaches exactly these
            // subscriptions.
            _scancheck2.Received += new DataReceivedEventHandler(ScanCheck2_Received);
            _scancheck2.ConnectionControl += new ConnectionControlEventHandler(ScanCheck2_ConnectionControl);
            _scancheck2.StateChanged += new DeviceEventHandler(ScanCheck2_StateChanged);
        }

        #region Properties

        [Browsable(false)]
        public ScanCheck2Device ScanCheck2
        {
            get { return _scancheck2; }
        }

        [Browsable(false)]
        public IDevice Device
        {
            get { return _scancheck2; }
        }

        [Browsable(false)]
        public bool Opened
        {
            get { return _scancheck2.Opened; }
        }

        [Browsable(false)]
        public bool PassWordRequired
        {
            // A serial line has no login, so RequestLogin ignores the name, type, password and
            // autoConnection it receives.
            get { return false; }
        }

        [Browsable(false)]
        public override Bitmap Symbol
        {
            // Both images come from lookups on the device's type and its current state.
            // ScanCheck2_StateChanged reports every state change as a state modification of this
            // document.
            get { return DeviceType.Image(_scancheck2.Type); }
        }

        [Browsable(false)]
        public override Bitmap StateSymbol
        {
            get { return DeviceState.Image(_scancheck2.State); }
        }

        #endregion

        public override void GenerateTitle()
        {
            _title = _scancheck2.Name;
            if (_title.Length == 0)
            {
                // An empty device name falls back to the serial number in brackets, for example
                // "[S123]" for serial number S123.
                _title = "[" + _scancheck2.SerialNumber + "]";
            }
            base.GenerateTitle();
        }

        public override XmlNode WriteXml(XmlNode parentnode)
        {
            XmlNode documentnode = base.WriteXml(parentnode);
            // The device writes its own XML inside the node the base created, so the saved
            // document carries the device's settings.
            _scancheck2.WriteXml(documentnode);
            return documentnode;
        }

        #region IDocumentDevice

        public void FireViewActionEvent(DeviceEventArgs e)
        {
            if (ViewActionEvent != null)
            {
                ViewActionEvent(this, e);
            }
        }

        public void RequestLogin(string name, DeviceTypes type, string password, bool autoConnection)
        {
            // Setting Opened to true opens the port, and reading it back shows whether that
            // worked. The login ack is raised only after a successful open; a failed open raises
            // nothing.
            _scancheck2.Opened = true;
            if (_scancheck2.Opened && DeviceLoginAck != null)
            {
                DeviceLoginAck(this, new DeviceEventArgs(_scancheck2));
            }
        }

        public void RequestLogout()
        {
            // The logout ack is raised whatever state closing the port leaves.
            _scancheck2.Opened = false;
            if (DeviceLogoutAck != null)
            {
                DeviceLogoutAck(this, new DeviceEventArgs(_scancheck2));
            }
        }

        /// <summary>
        /// The ScanCheck2 only prints; it takes no commands of the device protocol.
        /// </summary>
        public void SendCommand(CommandType cmd)
        {
        }

        #endregion

        #region Device events

        /// <summary>
        /// A printout arrives on the serial port's thread; the document is made on the thread of
        /// the main form when there is one.
        /// </summary>
        private void ScanCheck2_Received(object sender, DataReceivedEventArgs e)
        {
            // Received data whose Tag is not an XmlDocument is dropped without any message.
            XmlDocument printout = e.Tag as XmlDocument;
            if (printout == null)
            {
                return;
            }
            // Without a document manager or main form, the printout is processed on the calling
            // thread. BeginInvoke returns at once, so the serial port's thread does not wait while
            // the document is built.
            Form mainform = DocumentManager != null ? DocumentManager.MainFormApp : null;
            if (mainform != null && mainform.InvokeRequired)
            {
                mainform.BeginInvoke(new MethodInvoker(delegate { ProcessPrintout(printout); }));
            }
            else
            {
                ProcessPrintout(printout);
            }
        }

        /// <summary>
        /// Makes the .twr document of one printout below this document.
        /// </summary>
        private void ProcessPrintout(XmlDocument printout)
        {
            try
            {
                // The new ScanCheck2Document gets this document as its owner. An exception from
                // building it, or from a ScanResultReceived handler, is caught below.
                ScanCheck2Document document = ScanCheck2Document.CreateDocument(printout, DocumentManager, this);
                if (ScanResultReceived != null)
                {
                    ScanResultReceived(this, new DeviceEventArgs(_scancheck2, document));
                }
            }
            catch (Exception ex)
            {
                // With no document manager the exception is swallowed and nothing is reported.
                if (DocumentManager != null)
                {
                    DocumentManager.ShowErrorMessage(_scancheck2, ex.Message, MessageTypes.Error, true);
                }
            }
        }

        private void ScanCheck2_ConnectionControl(object sender, ConnectionControlEventArgs e)
        {
            if (DeviceConnectionControl != null)
            {
                DeviceConnectionControl(this, e);
            }
        }

        private void ScanCheck2_StateChanged(object sender, DeviceEventArgs e)
        {
            // Device state changes are forwarded as state changes of this document, which lets its
            // StateSymbol and title be redrawn by whoever listens.
            OnStateModified(new DocumentEventArgs(this));
        }

        #endregion

        /// <summary>
        /// Creates the document of a ScanCheck2 device, opens its port when connect is set and adds
        /// it to the documentmanager below ownerdocument.
        /// </summary>
        public static ScanCheck2DeviceDocument CreateDocument(ScanCheck2Device device, bool connect,
            IDocumentManager documentmanager, IDocument ownerdocument)
        {
            if (documentmanager == null)
            {
                throw new NullReferenceException("The documentmanager must not be null");
            }
            if (ownerdocument == null)
            {
                throw new NullReferenceException("An owner of a devicedocument cannot be null");
            }
            // The owner must be a department document; any other owner type is rejected before the
            // device is touched.
            if (!(ownerdocument is IDocumentDepartment))
            {
                throw new Exception("An owner of a devicedocument must be inherited from IDocumentDepartment");
            }
            if (device == null)
            {
                throw new NullReferenceException("The containing device cannot be null");
            }

            // The constructor already subscribes to the device's events here, before anything in
            // the try block can fail.
            ScanCheck2DeviceDocument document = new ScanCheck2DeviceDocument(device);
            try
            {
                document.DocumentManager = documentmanager;
                document.OwnerDocument = ownerdocument;
                if (connect)
                {
                    device.Opened = true;
                }
                document.GenerateTitle();
            }
            catch
            {
                // Any failure while setting the manager or owner, opening the port or building the
                // title is replaced by this translated message. The caught exception is not passed
                // on.
                string msg = "Cannot initialize ScanCheck2DeviceDocument for an unknown reason";
                Localizator.Translate("ScanCheck2DeviceDocument.ErrorMsg.InitFailed", ref msg);
                throw new Exception(msg);
            }

            // Opened is read back after being set. If the port did not open, the document is
            // detached from its owner and the exception names the port. The document is never
            // added to the manager.
            if (connect && !device.Opened)
            {
                document.OwnerDocument = null;
                string msg = "Cannot open the device of the ScanCheck2DeviceDocument";
                Localizator.Translate("ScanCheck2DeviceDocument.ErrorMsg.OpenFailed", ref msg);
                throw new Exception(msg + "\n" + device.PortName);
            }

            try
            {
                // The view is attached before Add. OnStateModified then announces the initial
                // state to listeners once the document is in the manager.
                document.View = new ScanCheck2DeviceView();
                documentmanager.Add(document, true);
                document.OnStateModified(new DocumentEventArgs(document));
            }
            catch
            {
                string msg = "Cannot add new document to documentmanager!";
                Localizator.Translate("ScanCheck2DeviceDocument.ErrorMsg.AddToManagerFailed", ref msg);
                throw new Exception(msg);
            }
            return document;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing comes before closing the port, so a state change caused by the
                // close no longer reaches this document.
                _scancheck2.Received -= new DataReceivedEventHandler(ScanCheck2_Received);
                _scancheck2.ConnectionControl -= new ConnectionControlEventHandler(ScanCheck2_ConnectionControl);
                _scancheck2.StateChanged -= new DeviceEventHandler(ScanCheck2_StateChanged);
                _scancheck2.Opened = false;
            }
            base.Dispose(disposing);
        }
    }
}
