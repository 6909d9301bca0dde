/*
 * Builds the program's main window. The constructor creates the DocumentManager and
 * WorktoolManager, places three worktool canvases in the split panels, and fills them with the
 * explorer, the document canvas and the output view, which share one context menu. Menu and tool
 * strip handlers read DocumentManager.ActiveDocument when clicked and test it for the interface
 * that offers the job (IDocumentPrint, IDocumentExport, IDocumentScan, MorpheusDeviceDocument);
 * without that interface the click does nothing. The Devices menu is filled from the DEVICES
 * configuration node at construction and again after the options dialog. Its entries connect
 * through ConnectDevice, which logs in and, when the device asks for a password, loops back
 * through AskDevicePassword.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using Verifier.Controls;
using Verifier.Device;
using Verifier.Network.Morpheus;
using Verifier.Settings;

namespace Verifier
{
    /// <summary>
    /// The main window: the document explorer on the left, the document canvas with the output
    /// view below it on the right, built by the WorktoolManager; the File menu and tool strip work
    /// on the active document through the DocumentManager.
    /// </summary>
    public class TransWin32Form : Form
    {
        /// <summary>
        /// Is handed to the WorktoolManager and owns the document context menu; Dispose disposes
        /// it.
        /// </summary>
        private IContainer components;
        private MenuStrip menuMain;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuFileOpen;
        private ToolStripMenuItem menuFileSave;
        private ToolStripMenuItem menuFileSaveAs;
        private ToolStripMenuItem menuFileClose;
        private ToolStripSeparator menuFileSeparator1;
        private ToolStripMenuItem menuFilePrint;
        private ToolStripMenuItem menuFilePrintPreview;
        private ToolStripSeparator menuFileSeparator2;
        private ToolStripMenuItem menuFileExit;
        private ToolStripMenuItem menuDevices;
        private ToolStripMenuItem menuExtras;
        private ToolStripMenuItem menuExtrasOptions;
        private ToolStripMenuItem menuExtrasServiceControler;
        private ToolStripMenuItem menuExtrasAuditTrail;
        private ToolStrip toolstripMain;
        private ToolStripButton toolFileOpen;
        private ToolStripButton toolFileSave;
        private ToolStripButton toolFilePrint;
        private SplitContainer splitMain;
        private SplitContainer splitDocument;

        /// <summary>
        /// The form's shared state: every handler reads ActiveDocument from it at click time, never
        /// when its menu item is built.
        /// </summary>
        private DocumentManager _documentmanager;
        private WorktoolManager _worktoolmanager;

        public TransWin32Form()
        {
            // Must run first: it creates splitMain and splitDocument, whose panels receive the
            // canvases below, and menuDevices, which RefreshDevicesMenu fills.
            InitializeComponent();

            _documentmanager = new DocumentManager();
            _documentmanager.MainFormApp = this;
            // The worktool manager shares the form's component container and is given to the
            // document manager before any canvas or worktool is created with it.
            _worktoolmanager = new WorktoolManager(this.components);
            _documentmanager.WorktoolManager = _worktoolmanager;

            // The canvases take no settings from their node yet.
            XmlDocument layout = new XmlDocument();
            // This one element is passed to all three canvases below.
            XmlNode canvasnode = layout.AppendChild(layout.CreateElement("WORKTOOLCANVAS"));

            // The explorer goes in the left panel of splitMain, the document canvas in the upper
            // panel of splitDocument and the output view in its lower panel.
            WorktoolCanvas explorercanvas = WorktoolCanvas.CreateWorktoolCanvas(canvasnode, null, _worktoolmanager, splitMain.Panel1);
            WorktoolCanvas documentcanvas = WorktoolCanvas.CreateWorktoolCanvas(canvasnode, null, _worktoolmanager, splitDocument.Panel1);
            WorktoolCanvas outputcanvas = WorktoolCanvas.CreateWorktoolCanvas(canvasnode, null, _worktoolmanager, splitDocument.Panel2);

            // One menu instance serves both the explorer and the document canvas, so its items act
            // on whatever document is active when clicked, whichever control opened the menu.
            ContextMenuStrip documentmenu = CreateDocumentMenu();
            DocumentExplorer.CreateDocumentExplorer(Localizator.Translate("TransWin32Form.DocumentExplorer", "Documents"), _documentmanager, documentmenu, _worktoolmanager, explorercanvas);
            DocumentCanvas.CreateDocumentCanvas(_documentmanager, documentmenu, _worktoolmanager, documentcanvas);
            OutputView.CreateOutputView(Localizator.Translate("TransWin32Form.OutputView", "Output"), null, _worktoolmanager, outputcanvas);
            // Done again after the options dialog, since the device list may change there.
            RefreshDevicesMenu();
        }

        public DocumentManager DocumentManager
        {
            get { return _documentmanager; }
        }

        private void TransWin32Form_Load(object sender, EventArgs e)
        {
            // The caption comes from the application's product name before the form's texts are
            // translated.
            this.Text = Application.ProductName;
            Localizator.Translate(this);
        }

        /// <summary>
        /// Leaving closes every document; the user may cancel on an unsaved one.
        /// </summary>
        private void TransWin32Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool isAbort = false;
            // A false result sets e.Cancel, so the window stays open with the documents that were
            // not closed.
            if (!_documentmanager.CloseDepartment(ref isAbort))
            {
                e.Cancel = true;
            }
        }

        private void menuFileOpen_Click(object sender, EventArgs e)
        {
            _documentmanager.OpenDocument();
        }

        private void menuFileSave_Click(object sender, EventArgs e)
        {
            // ActiveDocument is passed as it is, null included; the tool strip's Save button uses
            // this same handler.
            _documentmanager.SaveDocument(_documentmanager.ActiveDocument);
        }

        private void menuFileSaveAs_Click(object sender, EventArgs e)
        {
            _documentmanager.SaveDocumentAs(_documentmanager.ActiveDocument);
        }

        private void menuFileClose_Click(object sender, EventArgs e)
        {
            // Passes RequireSaveTypes.Ask, unlike the Ignore used when AskDevicePassword replaces
            // a refused device session.
            _documentmanager.CloseDocument(_documentmanager.ActiveDocument, RequireSaveTypes.Ask, true, true);
        }

        private void menuFilePrint_Click(object sender, EventArgs e)
        {
            // Only documents implementing IDocumentPrint can print; with another document or none
            // the click does nothing. The tool strip's Print button shares this handler.
            IDocumentPrint document = _documentmanager.ActiveDocument as IDocumentPrint;
            if (document != null)
            {
                document.ShowPrintDialog();
            }
        }

        private void menuFilePrintPreview_Click(object sender, EventArgs e)
        {
            IDocumentPrint document = _documentmanager.ActiveDocument as IDocumentPrint;
            if (document != null)
            {
                document.ShowPrintPreviewDialog();
            }
        }

        private void menuFileExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so Exit closes the documents the same way as the window's
            // close button.
            this.Close();
        }

        /// <summary>
        /// The options dialog only edits the configuration nodes; after OK its changes are saved
        /// here with one audit line each, and the language and the device list are taken over.
        /// </summary>
        private void menuExtrasOptions_Click(object sender, EventArgs e)
        {
            using (OptionsDialog dialog = new OptionsDialog())
            {
                // Cancel returns before anything is saved, reloaded or rebuilt.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Only a non-empty change list is saved; with no changes the language and the
                // device menu are still reloaded below.
                if (dialog.ChangedParameterList.Count > 0)
                {
                    try
                    {
                        // The plain header stays if building the table text throws, so the
                        // configuration is still saved with an audit line.
                        string tableHeader = "User has changed the options";
                        string insertedFileName = "";
                        try
                        {
                            // Builds the Save_TW32_Config action text as a table with the three
                            // columns named in the header string, filled from the changed
                            // parameter list.
                            tableHeader = Actions.createTableActionText(ActionIDs.Save_TW32_Config, "Parameter;Old Value;New Value", dialog.ChangedParameterList, false, "", "", ref insertedFileName);
                        }
                        catch
                        {
                        }
                        // If the save itself throws, the outer catch shows the message, and the
                        // language reload and menu rebuild below still run.
                        Configuration.Save(tableHeader, insertedFileName);
                    }
                    catch (Exception ex)
                    {
                        string msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoRightToSaveConfigurations", "Transwin32 configurations can not be saved! Perhaps You have no write access to the directory.", "\n" + ex.Message);
                        FlexibleMessagingBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Runs after every OK, so a language chosen in the dialog shows at once.
                Program.LoadLanguage();
                Localizator.Translate(this);
                RefreshDevicesMenu();
            }
        }

        private void menuExtrasServiceControler_Click(object sender, EventArgs e)
        {
            using (ServiceControlerDialog dialog = new ServiceControlerDialog())
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shows the audit trail for the logged-in user and the device assigned to the system.
        /// The viewer ends with Abort when it was closed while still collecting; the program
        /// closes then, as the viewer told the user.
        /// </summary>
        private void menuExtrasAuditTrail_Click(object sender, EventArgs e)
        {
            using (Audit_Trail_Viewer.FormAuditTrailViewer viewer = new Audit_Trail_Viewer.FormAuditTrailViewer())
            {
                // With nobody logged in an empty User is passed, so the viewer always gets a user
                // object.
                viewer.InitSystemInfo(_documentmanager.ActiveUser ?? new User(), VrfDataServerDllClient.AssignedDevice_Name, VrfDataServerDllClient.AssignedDevice_SerialNumber);
                if (viewer.ShowDialog(this) == DialogResult.Abort)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// The context menu of the explorer and of the views: the jobs on the active document that
        /// the File menu does not hold.
        /// </summary>
        private ContextMenuStrip CreateDocumentMenu()
        {
            // Created in components, so it is disposed with the form.
            ContextMenuStrip menu = new ContextMenuStrip(this.components);
            menu.Name = "contextDocument";
            // Rename and Delete read ActiveDocument when clicked, not when the menu is built.
            menu.Items.Add("&Rename", null, (s, e) => _documentmanager.RenameDocument(_documentmanager.ActiveDocument)).Name = "menuDocumentRename";
            menu.Items.Add("&Delete", null, (s, e) => _documentmanager.DeleteDocument(_documentmanager.ActiveDocument)).Name = "menuDocumentDelete";
            menu.Items.Add("Co&mment...", null, menuDocumentComment_Click).Name = "menuDocumentComment";
            menu.Items.Add("Export &CSV", null, menuDocumentExportCSV_Click).Name = "menuDocumentExportCSV";
            menu.Items.Add("&Export...", null, menuDocumentExport_Click).Name = "menuDocumentExport";
            ToolStripMenuItem view = new ToolStripMenuItem("&View");
            view.Name = "menuDocumentView";
            // A fixed list of six view types; each item's text is the enum name and its Name is,
            // for example, "menuDocumentViewGraphic".
            foreach (ViewTypes type in new ViewTypes[] { ViewTypes.Graphic, ViewTypes.Text, ViewTypes.SimpleGraphic, ViewTypes.GS1, ViewTypes.Difference, ViewTypes.ADB })
            {
                // A copy made on each pass, so every lambda is bound to its own view type under
                // any C# version.
                ViewTypes viewtype = type;
                view.DropDownItems.Add(type.ToString(), null, (s, e) => ChangeView(viewtype)).Name = "menuDocumentView" + type;
            }
            menu.Items.Add(view);
            // The Device submenu lives in the same shared context menu.
            menu.Items.Add(CreateDeviceMenu());
            return menu;
        }

        /// <summary>
        /// The commands of a device session (MorpheusDeviceDocument) that its view does not hold:
        /// measure, the device's stored files and jobs, its users and password, and its
        /// configuration dialogs. Log in and out and the live image stay in the view.
        /// </summary>
        private ToolStripMenuItem CreateDeviceMenu()
        {
            ToolStripMenuItem device = new ToolStripMenuItem("De&vice");
            device.Name = "menuDocumentDevice";
            // Every entry goes through AddDeviceCommand, which checks the active document at click
            // time; names become "menuDevice" plus the given name, for example
            // "menuDeviceMeasure".
            AddDeviceCommand(device, "&Measure", "Measure", d => d.SingleMeasure());
            AddDeviceCommand(device, "&Stored Files...", "StoredFiles", d => d.RequestStoredFileList());
            AddDeviceCommand(device, "&Jobs...", "Jobs", d => d.RequestConfigJobs());
            AddDeviceCommand(device, "&Users and Password...", "PassWord", d => d.RequestConfigPassWord());
            device.DropDownItems.Add(new ToolStripSeparator());
            AddDeviceCommand(device, "Start Sca&nning", "StartScanning", d => d.StartScanning());
            AddDeviceCommand(device, "Stop Scanning", "StopScanning", d => d.StopScanning());
            AddDeviceCommand(device, "Start Measuring", "StartMeasuring", d => d.StartMeasuring());
            AddDeviceCommand(device, "Stop Measuring", "StopMeasuring", d => d.StopMeasuring());
            AddDeviceCommand(device, "&Recent Scan", "RecentScan", d => d.RecentScan());
            AddDeviceCommand(device, "Recent Measurement", "RecentMeasurement", d => d.RecentMeasurement());
            AddDeviceCommand(device, "Print on Device...", "PrintDocToDevice", d => d.PrintDocToDevice(true));
            AddDeviceCommand(device, "Open Scan &Image...", "Open2DImage", d => d.Open2DImage());
            AddDeviceCommand(device, "Save Scan Ima&ge...", "Save2DImage", d => d.Save2DImage());
            // Aperture is asked between 1 and 20 with no decimals, starting at 6; the chosen value
            // is sent as text formatted "0", so 6 is sent as "6".
            AddDeviceCommand(device, "&Aperture...", "Aperture", d => SendValue(d, CommandType.RequestConfigDevice, "Aperture", 1, 20, 0, 6, v => d.RequestSendAperture(v.ToString("0"))));
            // Grade is asked between 0.1 and 4 with one decimal, starting at 1.5, and is sent as a
            // float.
            AddDeviceCommand(device, "Selected &Grade...", "SelectedGrade", d => SendValue(d, CommandType.RequestConfigCodeSpec, "Selected grade", 0.1m, 4, 1, 1.5m, v => d.RequestSendSelectedGrade((float)v)));
            // Scans are asked between 1 and 10 starting at 10; 2D measurements between 1 and 5
            // starting at 1. Both are sent as int.
            AddDeviceCommand(device, "Individual Scans...", "IndividualScans", d => SendValue(d, CommandType.RequestConfigControl, "Number of individual scans", 1, 10, 0, 10, v => d.RequestSendNumberIndividualScans((int)v)));
            AddDeviceCommand(device, "2D Measurements...", "2DMeasurements", d => SendValue(d, CommandType.RequestConfigControl, "Number of 2D measurements", 1, 5, 0, 1, v => d.RequestSendNumber2DMeasurements((int)v)));
            AddDeviceCommand(device, "Active Pro&file", "ActiveProfile", d => d.RequestActiveProfile());
            AddDeviceCommand(device, "&Licence...", "Licence", d => d.SetLicenceInfo());
            AddDeviceCommand(device, "C&hange My Password...", "ChangePassword", d => d.RequestUserList(2));
            device.DropDownItems.Add(new ToolStripSeparator());
            AddDeviceCommand(device, "&Device...", "ConfigDevice", d => d.RequestConfigDevice());
            AddDeviceCommand(device, "D&ecoding...", "ConfigDecoding", d => d.RequestConfigDecoding());
            AddDeviceCommand(device, "S&ymbologies...", "ConfigSymbologies", d => d.RequestConfigSymbologies());
            AddDeviceCommand(device, "E&valuation...", "ConfigEvaluation", d => d.RequestConfigEvaluation());
            AddDeviceCommand(device, "&Control...", "ConfigControl", d => d.RequestConfigControl());
            AddDeviceCommand(device, "&Printer...", "ConfigPrinter", d => d.RequestConfigPrinter());
            AddDeviceCommand(device, "Sys&tem...", "ConfigSystem", d => d.RequestConfigSystem());
            AddDeviceCommand(device, "Default C&omment...", "ConfigDefaultComment", d => d.RequestConfigDefaultComment());
            AddDeviceCommand(device, "Company &Info...", "ConfigCompanyInfo", d => d.RequestConfigCompanyInfo());
            AddDeviceCommand(device, "&Order Number...", "ConfigOrdernumber", d => d.RequestConfigOrdernumber(false));
            device.DropDownItems.Add(new ToolStripSeparator());
            // Takes the CalibrateDevice method instead of a lambda, so the user's rights are
            // checked before anything is requested.
            AddDeviceCommand(device, "C&alibrate...", "Calibrate", CalibrateDevice);
            AddDeviceCommand(device, "Calibration Se&ttings...", "CalibrateSettings", d => d.RequestConfigCalibrateSettings());
            AddDeviceCommand(device, "Calibration &Log...", "CalibrationLog", d => d.RequestCalibrationLog());
            AddDeviceCommand(device, "&Reference Card...", "ReferenceCard", d => d.GenerateReferenceCard());
            AddDeviceCommand(device, "&IXRORIO Measure...", "IXRORIOMeasure", d => d.RequestIXRORIOMeasure());
            return device;
        }

        /// <summary>
        /// The calibration wizard, for a user with the right to calibrate the device.
        /// </summary>
        private void CalibrateDevice(MorpheusDeviceDocument document)
        {
            // Without the right, an error message goes through the document manager and nothing is
            // sent to the device.
            if (document.HasRightToCalibrateDevice())
            {
                document.RequestCalibrateDevice();
            }
            else
            {
                _documentmanager.ShowErrorMessage(null, Localizator.TranslateWithMessageID("MorpheusErrorMessageID.VRF1DSE_NeedSpecialRights", "You need a special user status to do this", ""), MessageTypes.Error, true);
            }
        }

        private void AddDeviceCommand(ToolStripMenuItem menu, string text, string name, Action<MorpheusDeviceDocument> command)
        {
            menu.DropDownItems.Add(text, null, (s, e) =>
            {
                // No active document, a document of another type, or a device document that is not
                // Opened makes the click do nothing, with no message.
                MorpheusDeviceDocument document = _documentmanager.ActiveDocument as MorpheusDeviceDocument;
                if (document != null && document.Opened)
                {
                    command(document);
                }
            }).Name = "menuDevice" + name;
        }

        /// <summary>
        /// Asks the value of a device setting (ValueDialog) and sends it. The session sends it in
        /// the configuration group it holds, which the device sends (request) while the value is
        /// asked; what fails is told.
        /// </summary>
        private void SendValue(MorpheusDeviceDocument document, CommandType request, string text, decimal minimum, decimal maximum, int decimals, decimal value, Action<decimal> send)
        {
            // Requested before the dialog opens, and even when the dialog is then cancelled.
            document.SendCommand(request);
            // The localization key is the text without spaces, so "Selected grade" gives
            // "TransWin32Form.Device.Selectedgrade". The text is also the fallback title and, with
            // a colon, the label.
            using (ValueDialog dialog = new ValueDialog(Localizator.Translate("TransWin32Form.Device." + text.Replace(" ", ""), text), text + ":", minimum, maximum, decimals, value))
            {
                // On Cancel nothing is sent.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    send(dialog.Value);
                }
                catch (Exception ex)
                {
                    _documentmanager.ShowErrorMessage(null, ex.Message, MessageTypes.Error, true);
                }
            }
        }

        private void ChangeView(ViewTypes viewtype)
        {
            // With no active document the view item does nothing.
            if (_documentmanager.ActiveDocument == null)
            {
                return;
            }
            try
            {
                // Any exception from switching views is shown as an error message, so the menu
                // click itself never throws.
                _documentmanager.ActiveDocument.ChangeView(viewtype);
            }
            catch (Exception ex)
            {
                _documentmanager.ShowErrorMessage(null, ex.Message, MessageTypes.Error, true);
            }
        }

        private void menuDocumentComment_Click(object sender, EventArgs e)
        {
            // IDocumentScan is tested first, so a document implementing both interfaces only gets
            // its IDocumentScan comment; other documents are ignored.
            if (_documentmanager.ActiveDocument is IDocumentScan)
            {
                (_documentmanager.ActiveDocument as IDocumentScan).ConfigComment();
            }
            else if (_documentmanager.ActiveDocument is IDocumentScanCheck2Result)
            {
                (_documentmanager.ActiveDocument as IDocumentScanCheck2Result).ConfigComment();
            }
        }

        /// <summary>
        /// CSV export into the folder and file that the user's CSVEXPORT settings name.
        /// </summary>
        private void menuDocumentExportCSV_Click(object sender, EventArgs e)
        {
            // Documents without IDocumentExport are ignored.
            IDocumentExport document = _documentmanager.ActiveDocument as IDocumentExport;
            if (document != null)
            {
                document.Export(ExportFormatTypes.CSV);
            }
        }

        private void menuDocumentExport_Click(object sender, EventArgs e)
        {
            IDocumentExport document = _documentmanager.ActiveDocument as IDocumentExport;
            if (document == null)
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // The default file name is the document's title; the full chosen path, whatever
                // its extension, is passed to Export.
                dialog.Filter = "CSV (*.csv)|*.csv|Text (*.txt)|*.txt";
                dialog.FileName = _documentmanager.ActiveDocument.Title;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    document.Export(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// One entry for each device of the application's DEVICES node; its Tag is that node.
        /// </summary>
        private void RefreshDevicesMenu()
        {
            // Cleared first, so a rebuild after the options dialog replaces the entries instead of
            // adding duplicates.
            menuDevices.DropDownItems.Clear();
            // Any failure, whether reading the node or building a DeviceBase from an entry, ends
            // the loop; entries added before it stay in the menu.
            try
            {
                foreach (XmlNode node in Configuration.Application.Xml["DEVICES"].SelectNodes("DEVICE"))
                {
                    // The entry's text is the name DeviceBase reads from the node.
                    ToolStripMenuItem item = new ToolStripMenuItem(new DeviceBase(node).Name, null, menuDevice_Click);
                    item.Tag = node;
                    menuDevices.DropDownItems.Add(item);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A device entry is connected; a search entry (Broadcast, BRARIVODiscovery) opens the
        /// device search, and the devices picked there are connected.
        /// </summary>
        private void menuDevice_Click(object sender, EventArgs e)
        {
            // Tag holds the DEVICE node set in RefreshDevicesMenu; it is parsed again here for its
            // type.
            XmlNode node = (XmlNode)((ToolStripItem)sender).Tag;
            DeviceTypes type = new DeviceBase(node).Type;
            if (type != DeviceTypes.Broadcast && type != DeviceTypes.BRARIVODiscovery)
            {
                // Creation is wrapped in a delegate so ConnectDevice can repeat it when a password
                // has to be given.
                ConnectDevice(() => _documentmanager.CreateDeviceDocument(node, true, _documentmanager.ActiveDocument));
                return;
            }
            using (BrowseDeviceDialog dialog = new BrowseDeviceDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Each selected device is connected on its own. ActiveDocument is read each time a
                // delegate runs, so it can differ between devices and on a retry.
                foreach (IDevice device in dialog.Selected)
                {
                    ConnectDevice(() => _documentmanager.CreateDeviceDocument(device, true, _documentmanager.ActiveDocument));
                }
            }
        }

        /// <summary>
        /// A device document that is new and open logs in to its device as the program's user,
        /// with the device password given (none at first); the device's answer (or the timeout)
        /// decides the rest. A login the device refuses for its password leaves the session
        /// requiring one: the user is asked for it, and the device is connected again with it.
        /// </summary>
        private void ConnectDevice(Func<IDocumentDevice> create, string password = "")
        {
            // The count is taken before creation: with 3 documents before and still 3 after,
            // create returned an existing document and no second login is sent.
            int count = _documentmanager.Documents.Count;
            IDocumentDevice document = create();
            if (document == null || !document.Opened || _documentmanager.Documents.Count == count)
            {
                return;
            }
            // Shared by both handlers: set by the login acknowledgement or by the first password
            // error. After that, errors no longer open a prompt, so each connection attempt asks
            // at most once.
            bool answered = false;
            document.DeviceLoginAck += (s, e) => answered = true;
            document.ErrorReceived += e =>
            {
                if (!answered && document.PassWordRequired)
                {
                    answered = true;
                    // BeginInvoke posts the dialog to the form's message loop, so it is not shown
                    // inside the ErrorReceived handler and still runs on the UI thread if the
                    // event arrives on another thread.
                    BeginInvoke(new Action(() => AskDevicePassword(document, create)));
                }
            };
            // Logs in under the user's readable name, with the device type parsed from the serial
            // number; the password is empty on the first attempt and the typed one on a retry.
            document.RequestLogin(DocumentManager.GetUserReadableName(), DeviceType.Parse(document.Device.SerialNumber), password, false);
        }

        private void AskDevicePassword(IDocumentDevice document, Func<IDocumentDevice> create)
        {
            using (PasswordDialog dialog = new PasswordDialog())
            {
                dialog.DeviceName = document.Device.Name;
                dialog.UserName = DocumentManager.GetUserReadableName();
                // On Cancel the refused session is left as it is and no new attempt is made.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The refused session is closed without a save question; create then runs again,
                // and the new document logs in with the typed password. A further refusal asks
                // again.
                _documentmanager.CloseDocument((IDocument)document, RequireSaveTypes.Ignore, true, true);
                ConnectDevice(create, dialog.TypedPassword);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container, and with it the document context menu, only on explicit
            // disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the File, Devices and Extras menus, a text-only tool strip whose buttons reuse
        /// the File handlers, and two split containers: splitMain puts the explorer beside the
        /// documents, and splitDocument, nested in its right panel, puts the documents above the
        /// output. The fill-docked splitMain is added before the tool strip and menu so it takes
        /// the space they leave. Load and FormClosing are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExtras = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExtrasOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExtrasServiceControler = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExtrasAuditTrail = new System.Windows.Forms.ToolStripMenuItem();
            this.toolstripMain = new System.Windows.Forms.ToolStrip();
            this.toolFileOpen = new System.Windows.Forms.ToolStripButton();
            this.toolFileSave = new System.Windows.Forms.ToolStripButton();
            this.toolFilePrint = new System.Windows.Forms.ToolStripButton();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.splitDocument = new System.Windows.Forms.SplitContainer();
            this.menuMain.SuspendLayout();
            this.toolstripMain.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitDocument.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuFile, this.menuDevices, this.menuExtras });
            this.menuMain.Name = "menuMain";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuFileOpen, this.menuFileSave, this.menuFileSaveAs, this.menuFileClose, this.menuFileSeparator1,
                this.menuFilePrint, this.menuFilePrintPreview, this.menuFileSeparator2, this.menuFileExit });
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "&File";
            this.menuFileOpen.Name = "menuFileOpen";
            this.menuFileOpen.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.menuFileOpen.Text = "&Open...";
            this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            this.menuFileSave.Name = "menuFileSave";
            this.menuFileSave.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.menuFileSave.Text = "&Save";
            this.menuFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
            this.menuFileSaveAs.Name = "menuFileSaveAs";
            this.menuFileSaveAs.Text = "Save &As...";
            this.menuFileSaveAs.Click += new System.EventHandler(this.menuFileSaveAs_Click);
            this.menuFileClose.Name = "menuFileClose";
            this.menuFileClose.Text = "&Close";
            this.menuFileClose.Click += new System.EventHandler(this.menuFileClose_Click);
            this.menuFileSeparator1.Name = "menuFileSeparator1";
            this.menuFilePrint.Name = "menuFilePrint";
            this.menuFilePrint.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
            this.menuFilePrint.Text = "&Print...";
            this.menuFilePrint.Click += new System.EventHandler(this.menuFilePrint_Click);
            this.menuFilePrintPreview.Name = "menuFilePrintPreview";
            this.menuFilePrintPreview.Text = "Print Pre&view";
            this.menuFilePrintPreview.Click += new System.EventHandler(this.menuFilePrintPreview_Click);
            this.menuFileSeparator2.Name = "menuFileSeparator2";
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.Text = "E&xit";
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuDevices
            // 
            this.menuDevices.Name = "menuDevices";
            this.menuDevices.Text = "&Devices";
            // 
            // menuExtras
            // 
            this.menuExtras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuExtrasOptions, this.menuExtrasServiceControler, this.menuExtrasAuditTrail });
            this.menuExtras.Name = "menuExtras";
            this.menuExtras.Text = "E&xtras";
            this.menuExtrasOptions.Name = "menuExtrasOptions";
            this.menuExtrasOptions.Text = "&Options...";
            this.menuExtrasOptions.Click += new System.EventHandler(this.menuExtrasOptions_Click);
            this.menuExtrasServiceControler.Name = "menuExtrasServiceControler";
            this.menuExtrasServiceControler.Text = "&Service Controler...";
            this.menuExtrasServiceControler.Click += new System.EventHandler(this.menuExtrasServiceControler_Click);
            this.menuExtrasAuditTrail.Name = "menuExtrasAuditTrail";
            this.menuExtrasAuditTrail.Text = "&Audit Trail...";
            this.menuExtrasAuditTrail.Click += new System.EventHandler(this.menuExtrasAuditTrail_Click);
            // 
            // toolstripMain
            // 
            this.toolstripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolFileOpen, this.toolFileSave, this.toolFilePrint });
            this.toolstripMain.Name = "toolstripMain";
            this.toolFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolFileOpen.Name = "toolFileOpen";
            this.toolFileOpen.Text = "Open";
            this.toolFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            this.toolFileSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolFileSave.Name = "toolFileSave";
            this.toolFileSave.Text = "Save";
            this.toolFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
            this.toolFilePrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolFilePrint.Name = "toolFilePrint";
            this.toolFilePrint.Text = "Print";
            this.toolFilePrint.Click += new System.EventHandler(this.menuFilePrint_Click);
            // 
            // splitMain: the explorer beside the documents
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitMain.Panel2.Controls.Add(this.splitDocument);
            this.splitMain.Size = new System.Drawing.Size(1024, 680);
            this.splitMain.SplitterDistance = 240;
            // 
            // splitDocument: the documents above the output
            // 
            this.splitDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDocument.Name = "splitDocument";
            this.splitDocument.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitDocument.Size = new System.Drawing.Size(780, 680);
            this.splitDocument.SplitterDistance = 520;
            // 
            // TransWin32Form
            // 
            this.ClientSize = new System.Drawing.Size(1024, 730);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.toolstripMain);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "TransWin32Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.TransWin32Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransWin32Form_FormClosing);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.toolstripMain.ResumeLayout(false);
            this.toolstripMain.PerformLayout();
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.splitDocument.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
