/*
 * Links one device connection to a document and relays the device's data, state and connection
 * changes onto the UI thread of the document's view, where they become document events, status
 * reports and dialog handling. Commands that await an answer are tracked in _pendingCommands,
 * which holds both CommandType and PendingCommandTypes values. The timer acts as a watchdog over
 * that list: on a tick it builds failed acknowledgements, reports the timeout and clears what is
 * left. On a connection-control event the pending commands are dropped, each document is finished
 * and the open dialogs are closed. When the dialog held in _dialog closes, its result decides what
 * is sent to the device next, and a finished calibration step picks the step that follows.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Collections;

using Ixberel.IO;
using Ixberel.IO.Configuration;
using Ixberel.IO.Report;
using Ixberel.IO.Localization;
using Verifier.Device;
using Verifier.Network.Morpheus;


using Ixberel.VrfDataServerClient;

#endregion

namespace Verifier.Controls
{
	/// <summary>
	/// Represents a Morpheus client document.
	/// </summary>
	/// <remarks>
	/// To instantiate an instance of <see cref="MorpheusDeviceDocument"/> at design time, use the consturctor
	/// procedure <see cref="MorpheusDeviceDocument(IContainer)"/>. 
	/// </remarks>
    public partial class MorpheusDeviceDocument : DocumentBase, IDocumentDevice, IDocumentExport
	{
		#region Fields

        private int _waitingTimes = 1;
        private int _waitingMaxTimes = 1;

        /// <summary>
        /// Watchdog interval in milliseconds that Initialize applies, so while the timer is enabled
        /// it ticks every 8 s.
        /// </summary>
        private readonly int _TIMERSTATUSNORMAL = 8000;
        private readonly int _TIMERSTATUSLONG = 20000;
        public string _lastPasswordBase64 = "";

        #endregion

        #region Events
        /// <summary>
        /// Each On... method below raises its event only when at least one handler is attached, so
        /// with no subscribers the call does nothing; handlers run on the caller's thread.
        /// </summary>
        public event DeviceEventHandler ConfigVerifyChanged;
        protected void OnConfigVerifyChanged(DeviceEventArgs e)
        {
            if (this.ConfigVerifyChanged != null)
            {
                this.ConfigVerifyChanged(this, e);
            }
        }
        public event DeviceEventHandler ConfigSystemChanged;
        protected void OnConfigSystemChanged(DeviceEventArgs e)
        {
            if (this.ConfigSystemChanged != null)
            {
                this.ConfigSystemChanged(this, e);
            }
        }
        public event DeviceEventHandler ConfigCocoonChanged;
        protected void OnConfigCocoonChanged(DeviceEventArgs e)
        {
            if (this.ConfigCocoonChanged != null)
            {
                this.ConfigCocoonChanged(this, e);
            }
        }
        public event DeviceEventHandler StartLiveScanAckReceived;
        protected void OnStartLiveScanAckReceived(DeviceEventArgs e)
        {
            if (this.StartLiveScanAckReceived != null)
            {
                this.StartLiveScanAckReceived(this, e);
            }
        }
        public event DeviceEventHandler StopLiveScanAckReceived;
        protected void OnStopLiveScanAckReceived(DeviceEventArgs e)
        {
            if (this.StopLiveScanAckReceived != null)
            {
                this.StopLiveScanAckReceived(this, e);
            }
        }
        public event DeviceEventHandler LiveScanReceived;
        protected void OnLiveScanReceived(DeviceEventArgs e)
        {
            if (this.LiveScanReceived != null)
            {
                this.LiveScanReceived(this, e);
            }
        }
        public event DeviceEventHandler ScanResultReceived;
        protected void OnScanResultReceived(DeviceEventArgs e)
        {
            if (this.ScanResultReceived != null)
            {
                this.ScanResultReceived(this, e);
            }
        }

        #endregion
        #region Constructors and destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MorpheusDeviceDocument"/> class.
		/// </summary>
		public MorpheusDeviceDocument()
		{
			InitializeComponent();
			Initialize();

            // One-shot 2.5 s timer, created stopped and with no Elapsed handler attached in this
            // constructor.
            _scanDelayTimer = new System.Timers.Timer(2500.0);
            _scanDelayTimer.AutoReset = false;
            _scanDelayTimer.Enabled = false;

            // Repeats every 5 s once started; with no SynchronizingObject set, System.Timers.Timer
            // raises Elapsed on a thread-pool thread, not the UI thread.
            _waitingDialogTimer = new System.Timers.Timer(5000.0);
            _waitingDialogTimer.AutoReset = true;
            _waitingDialogTimer.Enabled = false;
            _waitingDialogTimer.Elapsed += new System.Timers.ElapsedEventHandler(_waitingDialogTimer_Elapsed);

            // Repeats every 7 s once started, also on a thread-pool thread.
            _transwin32ActiveTimer = new System.Timers.Timer(7000.0);
            _transwin32ActiveTimer.AutoReset = true;
            _transwin32ActiveTimer.Enabled = false;
            _transwin32ActiveTimer.Elapsed += new System.Timers.ElapsedEventHandler(_transwin32ActiveTimer_Elapsed);

            // The string fields start as empty strings rather than null, so string calls on them
            // do not throw before they are first set.
            _lastErrorMsg = "";
            
            _profileName = "";
            _deviceIp = "";
            _devicePort = "";
            _deviceMacAdresse = "";

            _connectionAccepted = false;
            _passWordRequired = false;
            _deviceSavedPassWord = "";
            // Starts at construction time; the connection-control handler later moves it five
            // minutes ahead after it passes on a recommended update.
            _generatedTime = System.DateTime.Now;
            _normalUserCanCalibrate = false;
            _vrfVersionMissmatchMsgIsShown = false;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="MorpheusDeviceDocument"/> class.
		/// </summary>
		/// <param name="container">An <see cref="IContainer" /> that represents the container for the instance.</param>
		/// <remarks>
		/// This constructor is required to instantiate an instance of <see cref="MorpheusDeviceDocument"/> 
		/// at design time.
		/// </remarks>
		public MorpheusDeviceDocument(IContainer container)
		{
			// Only this designer constructor registers with a container; unlike the parameterless
			// constructor it neither creates the three System.Timers timers nor assigns the
			// connection fields here.
			container.Add(this);
			InitializeComponent();
			Initialize();
		}

        /// <summary>
        /// Shared by both constructors: resets the configuration to an empty VERIFIER root, empties
        /// the pending list and leaves the watchdog stopped at the normal interval.
        /// </summary>
        private void Initialize()
        {
            _config = new XmlDocument();
            _config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

            // Holds boxed CommandType and PendingCommandTypes values side by side; Contains and
            // Remove compare with Equals, so a value only matches an entry of the same enum type.
            _pendingCommands = new ArrayList();
            _implizitHideAndSave = false;
            timer.Interval = _TIMERSTATUSNORMAL;
            timer.Enabled = false;
        }
        #endregion

        #region Methods

        /// <summary>
        /// The first matching case in this chain wins. Login and Logout fall through to close
        /// _dialog, log and clear whatever else is pending, and stop the timer; the profile,
        /// symbology and busy cases return early, so the timer stays enabled and ticks again after
        /// the same interval.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (this._pendingCommands.Contains(CommandType.Login))
            {
                System.Windows.Forms.Application.UseWaitCursor = false;

                Console.WriteLine("Login/out: Login-Autentification is aborted by timeout");

                // Removing Login first keeps it out of the console listing at the end of the tick.
                this._pendingCommands.Remove(CommandType.Login);
                if (this._pendingCommands.Contains(PendingCommandTypes.DeviceIsBusy))
                {
                    // The busy state is reset and reported only when a busy marker was pending
                    // together with the login.
                    this._deviceBusy = 0;
                    ReportEventArgs e2 = new ReportEventArgs();
                    e2.TextID = "Time out for connecting to device";
                    e2.ID = (long)2;
                    this.OnStatusReceived(e2);
                }
                // Builds a CONNECTACK document carrying RESULT 13 and raises it as the login
                // acknowledgement, so login-ack subscribers are notified even though no answer
                // came from the device.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                XmlNode node = SettingFile.InsertNode(doc, doc.DocumentElement, "CONNECTACK");
                if (node != null)
                {
                    SettingFile.InsertAttribute(doc, node, "RESULT", 13.ToString());
                }

                this.OnDeviceLoginAck(new DeviceEventArgs(this.morpheusDevice, doc));
                ReportEventArgs args = new ReportEventArgs();
                args.TextID = "MorpheusLoginErrorMessageID.Timeout";
                this.OnStatusReceived(args);
                // The connection attempt is abandoned: TryToConnect is cleared and the device is
                // no longer marked Opened.
                this.morpheusDevice.TryToConnect = false;
                if (this.morpheusDevice.Opened)
                {
                    this.morpheusDevice.Opened = false;
                }
            }
            else if (this._pendingCommands.Contains(CommandType.Logout))
            {
                System.Windows.Forms.Application.UseWaitCursor = false;

                Console.WriteLine("Login/out: Disconnect missed by timeout");

                this._pendingCommands.Remove(CommandType.Logout);
                // Same pattern as the login case, with a DISCONNECTACK carrying RESULT 13 raised
                // as the logout acknowledgement.
                XmlDocument document2 = new XmlDocument();
                document2.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                XmlNode node2 = SettingFile.InsertNode(document2, document2.DocumentElement, "DISCONNECTACK");
                if (node2 != null)
                {
                    SettingFile.InsertAttribute(document2, node2, "RESULT", 13.ToString());
                }

                this.OnDeviceLogoutAck(new DeviceEventArgs(this.morpheusDevice, document2));

                ReportEventArgs eArgs = new ReportEventArgs();
                eArgs.TextID = "MorpheusLoginErrorMessageID.LogoutTimeout";
                this.OnStatusReceived(eArgs);
                if (this.morpheusDevice.Opened)
                {
                    this.morpheusDevice.Opened = false;
                }
            }
            else if (this._pendingCommands.Contains(PendingCommandTypes.RequestSetProfiles))
            {
                // While a profile or symbology request is pending, the tick only drops the wait
                // cursor and returns; the request stays in the list and the timer keeps running.
                System.Windows.Forms.Application.UseWaitCursor = false;
                return;
            }
            else if (this._pendingCommands.Contains(PendingCommandTypes.RequestProfilesManagement))
            {
                System.Windows.Forms.Application.UseWaitCursor = false;
                return;
            }
            else if (this._pendingCommands.Contains(PendingCommandTypes.RequestConfigSymbologies))
            {
                System.Windows.Forms.Application.UseWaitCursor = false;
                return;
            }
            else if (this._pendingCommands.Contains(PendingCommandTypes.DeviceIsBusy))
            {
                // A busy marker with no login or logout pending ends the connection: an error box
                // is shown, all pending commands are cleared, Opened is reset, and the early
                // return leaves the timer enabled.
                System.Windows.Forms.Application.UseWaitCursor = false;
                string message = "The status of device is not correct. Connecton to device will be killed.";
                message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.DeviceStatusNotCorrect", message, "");
                DocumentManager.ShowErrorMessage(null, message, MessageTypes.Error, true);

                this._pendingCommands.Clear();
                this._deviceBusy = 0;
                ReportEventArgs e5 = new ReportEventArgs();
                e5.TextID = "Time out for connecting to device";
                e5.ID = (long)2;
                OnStatusReceived(e5);
                this.morpheusDevice.Opened = false;
                return;
            }

            // schließt den Dialog im Fehlerfall
            if (this._dialog != null)
            {
                this._dialog.DialogResult = DialogResult.OK;
                this._dialog.Close();
                this._dialog = null;
            }

            // write all open commands to the console
            int i = 0;
            // Remaining entries are printed by index before clearing, e.g. two leftovers print
            // "Pending Command[0]" and "Pending Command[1]" followed by their enum names.
            if (this._pendingCommands.Count > 0)
            {
                for (i = 0; i < this._pendingCommands.Count; i++)
                {
                    Console.WriteLine("Timeout: Pending Command[" + i.ToString() + "] " + this._pendingCommands[i].ToString());
                }
                this._pendingCommands.Clear();
            }
            // Disabling the timer here ends the watchdog until a caller enables it again.
            this.timer.Enabled = false;
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Handles connection-control events from the device; it does nothing while either close
        /// flag on VrfDataServerDllClient is set.
        /// </summary>
        private void morpheusDevice_ConnectionControl(object sender, ConnectionControlEventArgs e)
        {
            if (VrfDataServerDllClient.IsForceToCloseTW32)
            {
                return;
            }
            else if (VrfDataServerDllClient.IsDoCloseTW32)
            {
                return;
            }

            try
            {
                // Called from a non-UI thread, the handler re-invokes itself synchronously through
                // the view's control, and that second call takes the else branch.
                if (((Control)this.View).InvokeRequired)
                {
                    ConnectionControlEventHandler method = new ConnectionControlEventHandler(morpheusDevice_ConnectionControl);
                    ((Control)this.View).Invoke(method,
                        new object[] { sender, e });
                }
                else
                {
                    if (this._pendingCommands.Contains(PendingCommandTypes.DeviceIsBusy))
                    {
                        this._deviceBusy = 0;
                        ReportEventArgs e0 = new ReportEventArgs();
                        e0.TextID = "Time out for connecting to device";
                        e0.ID = (long)2;
                        OnStatusReceived(e0);
                    }

                    // closedByUser has to be read before _pendingCommands is cleared below; the
                    // non-short-circuit | evaluates both checks and is true if either action is
                    // pending.
                    string closedByUser = "";
                    if (this._pendingCommands.Contains(PendingCommandTypes.ActionDisconnectDevice) |
                        this._pendingCommands.Contains(PendingCommandTypes.ActionCloseDevice))
                    {
                        closedByUser = "ClosedByUser";
                    }

                    // Subscribers see the connection event before any local state is reset.
                    this.OnDeviceConnectionControl(e);

                    // A device typed Douleus falls back to Morpheus on every connection-control
                    // event.
                    if (this.morpheusDevice != null && this.morpheusDevice.Type == DeviceTypes.Douleus)
                    {
                        this.morpheusDevice.Type = DeviceTypes.Morpheus;
                    }

                    // Connection state is reset: login is no longer accepted, all pending commands
                    // are dropped, the disconnect time is stamped and the version-mismatch message
                    // may be shown again.
                    this._connectionAccepted = false;
                    this._pendingCommands.Clear();
                    this._disconnectedTime = System.DateTime.Now;
                    this._vrfVersionMissmatchMsgIsShown = false;

                    int i = 0;
                    for (i = 0; i < this._documents.Count; i++)
                    {
                        FinishedUnfinishedDocument(this._documents[i]);
                    }

                    // close dialogs
                    if (this._manageOnlineCubeDialog != null &&
                        this._manageOnlineCubeDialog.Visible)
                    {
                        // A visible online-cube dialog is stopped and reloaded but left open, and
                        // the user is told to close it and reconnect.
                        this._manageOnlineCubeDialog.IsStarted = false;
                        this._manageOnlineCubeDialog.Reload();
                        string message = "Connection to device lost, Please close the dialog and reconnect the device.";
                        message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ConnectionLostOnlineCube", message, "");
                        DocumentManager.ShowErrorMessage(null, message, MessageTypes.Error, true);
                    }
                    // Only these dialog kinds are closed through _dialog. Closing them with OK
                    // rather than Cancel keeps _dialog_FormClosing from sending a detach for a
                    // static IXRORIO dialog.
                    if (this._dialog is StaticIXRORIODialog ||
                        this._dialog is CalibrateProgressDialog ||
                        this._dialog is ADBListDialog)
                    {
                        this._dialog.DialogResult = DialogResult.OK;
                        this._dialog.Close();
                        this._dialog = null;
                    }
                    if (this._evalProgressDialog != null)
                    {
                        this._evalProgressDialog.Close();
                        this._evalProgressDialog = null;
                    }
                    if (this._generateReferenceDialog != null)
                    {
                        this._generateReferenceDialog.Close();
                        this._generateReferenceDialog = null;
                    }
                    if (this._calibrateDialog != null)
                    {
                        this._calibrateDialog.Close();
                        this._calibrateDialog = null;
                    }
                    if (this._loginDialog != null)
                    {
                        this._loginDialog.Close();
                        this._loginDialog = null;
                    }
                    if (this._inputLicenceDialog != null)
                    {
                        this._inputLicenceDialog.IsAuditTrailOptionActive = true;
                        this._inputLicenceDialog.Close();
                        this._inputLicenceDialog = null;
                    }
                    if (this._waitingDialog != null)
                    {
                        this._waitingDialog.Close();
                        this._waitingDialog = null;
                        // The repeating waiting-dialog timer is stopped together with its dialog.
                        if (this._waitingDialogTimer != null && this._waitingDialogTimer.Enabled == true)
                        {
                            this._waitingDialogTimer.Stop();
                        }
                    }

                    ReportEventArgs args = new ReportEventArgs();
                    try
                    {
                        // TextID is built from the event's ID, e.g. ID 5 gives
                        // "ConnectionControlMessages.5"; if building it throws, Text is set empty
                        // instead.
                        args.TextID = "ConnectionControlMessages." + e.ID.ToString();
                    }
                    catch (Exception)
                    {
                        args.Text = "";
                    }

                    // Detail text from the event is appended after a colon to whatever args.Text
                    // holds, e.g. detail "reset" adds ": reset".
                    if (e.Text.Length > 0)
                    {
                        args.Text = args.Text + ": " + e.Text;
                    }
                    try
                    {
                        args.OutputLevel = 100;
                    }
                    catch (Exception)
                    { }

                    // The same args go to both the log and the status line, at error level.
                    args.ErrorLevel = LogLevels.Error;
                    this.OnLogReceived(args);
                    this.OnStatusReceived(args);
                    if (System.Windows.Forms.Application.UseWaitCursor == true)
                    {
                        System.Windows.Forms.Application.UseWaitCursor = false;
                    }

                    // In strict mode, outside backup browsing, an MLV or MLV Plus device still
                    // marked Opened raises the kill event; its text is "GMPMode " followed by
                    // "ClosedByUser" when a disconnect or close action was pending.
                    if (VrfDataServerDllClient.IsStrictMode && !VrfDataServerDllClient.IsBrowsBackupMode)
                    {
                        DeviceTypes deviceType = DeviceType.Parse(morpheusDevice.SerialNumber);

                        if (deviceType == DeviceTypes.DevMLV || deviceType == DeviceTypes.DevMLVPlus)
                        {
                            Debugging.DebugTranswin32("Connection to Device lost, Kill PC Driver.");
                            if (morpheusDevice.Opened)
                            {
                                this.OnDeviceKillPCMorpheus(new DeviceEventArgs(this.morpheusDevice, "GMPMode " + closedByUser));
                            }
                        }
                    }

                    // A recommended update is passed on once as a configuration change and then
                    // cleared, and _generatedTime moves five minutes ahead, e.g. an event at 10:00
                    // gives 10:05.
                    if (this._recommendUpdate != null)
                    {
                        DeviceVersionInfo info = new DeviceVersionInfo(_recommendUpdate);
                        this.OnConfigChanged(new DeviceEventArgs(this.morpheusDevice, info));
                        this._recommendUpdate = null;
                        this._generatedTime = System.DateTime.Now + new TimeSpan(0, 5, 0);
                    }
                }
            }
            catch
            {
                // Any exception, including one from Invoke or the cast of View to Control, is
                // swallowed, so the steps after the failing one are skipped without notice.
                return;
            }
        }

        /// <summary>
        /// After marshalling onto the UI thread, data is dispatched only when its sender is this
        /// document's device; data from any other sender is dropped.
        /// </summary>
        private void morpheusDevice_Received(object sender, DataReceivedEventArgs e)
        {
            if (VrfDataServerDllClient.IsForceToCloseTW32)
            {
                return;
            }
            else if (VrfDataServerDllClient.IsDoCloseTW32)
            {
                return;
            }

            try
            {
                if (((Control)this.View).InvokeRequired)
                {
                    DataReceivedEventHandler method = new DataReceivedEventHandler(morpheusDevice_Received);
                    ((Control)this.View).Invoke(method,
                        new object[] { sender, e });
                }
                else if (this.morpheusDevice == sender)
                {
                    this.DispatchReceived(e);
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Turns a device state change into the document's StateModified event on the UI thread,
        /// with the same close-flag guard and marshalling as the other handlers.
        /// </summary>
        private void morpheusDevice_StateChanged(object sender, DeviceEventArgs e)
        {
            if (VrfDataServerDllClient.IsForceToCloseTW32)
            {
                return;
            }
            else if (VrfDataServerDllClient.IsDoCloseTW32)
            {
                return;
            }

            try
            {
                if (((Control)this.View).InvokeRequired)
                {
                    DeviceEventHandler method = new DeviceEventHandler(morpheusDevice_StateChanged);
                    ((Control)this.View).Invoke(method,
                        new object[] { sender, e });
                }
                else
                {
                    base.OnStateModified(new DocumentEventArgs(this));
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// When the force-close flag is set, the handler returns before it detaches itself or
        /// clears _dialog.
        /// </summary>
        private void _dialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (VrfDataServerDllClient.IsForceToCloseTW32)
            {
                return;
            }

            if (this.morpheusDevice != null)
            {
                // A cancelled static IXRORIO dialog tells the device to detach. The pending trendlink
                // request is dropped whether or not it was cancelled.
                if (this._dialog is StaticIXRORIODialog)
                {
                    if (this._dialog.DialogResult == DialogResult.Cancel)
                    {
                        this.morpheusDevice.Send(CommandType.StopStaticIXRORIO);
                    }
                    this._pendingCommands.Remove(CommandType.StartStaticIXRORIO);
                }
                // For the ADB list, both OK and Cancel send the current XmlSelectedDatasets to the
                // device; any other result sends nothing.
                if (this._dialog is ADBListDialog)
                {
                    if (this._dialog.DialogResult == DialogResult.Cancel ||
                        this._dialog.DialogResult == DialogResult.OK)
                    {
                        this.morpheusDevice.Send(CommandType.ADBSelection, ((ADBListDialog)this._dialog).XmlSelectedDatasets);
                    }
                }
                if (this._dialog is CalibrateProgressDialog)
                {
                    CalibrateProgressDialog dialog = (CalibrateProgressDialog)this._dialog;
                    if (dialog != null && dialog.CalibrationStep.Length > 0)
                    {
                        bool IsTranswin32 = BasicFunctions.IsInternTranswin32();
                        string Step = dialog.CalibrationStep;
                        Version SwVersion = this.morpheusDevice.SWVersion;
                        // IsError is true for any value >= 0, but the chain below runs only for a
                        // non-zero value, so in effect a negative value means false and a positive
                        // one true: -1 takes the false branches, 2 the true ones, and 0 requests
                        // no further step.
                        bool IsError = dialog.IsError >= 0;
                        DeviceTypes DeviceType = Verifier.Device.DeviceType.Parse(morpheusDevice.SerialNumber);


                        if (dialog.IsError != 0)
                        {
                            // _dialog is cleared before the next calibration step is requested, so
                            // the detach at the end of this handler finds null for this dialog.
                            this._dialog = null;

                            // Step names are compared in upper case, so "grey" and "Grey" both
                            // match. For the MLV, MLV Cube and CK2D families GREY leads to step 2
                            // when IsError is false and to step 3 when it is true; any other
                            // device type requests nothing.
                            if (Step.ToUpper().CompareTo("GREY") == 0)
                            {
                                if (DeviceType == DeviceTypes.DevMLV ||
                                    DeviceType == DeviceTypes.DevMLVPlus ||
                                    DeviceType == DeviceTypes.DevMLVCube ||
                                    DeviceType == DeviceTypes.DevMLVCubePlus ||
                                    DeviceType == DeviceTypes.DevCK2D ||
                                    DeviceType == DeviceTypes.DevCK2DPlus)
                                {
                                    if (IsError == false)
                                    {
                                        RequestCalibrateDeviceStep2();
                                    }
                                    else
                                    {
                                        RequestCalibrateDeviceStep3();
                                    }
                                }
                            }
                            else if (Step.ToUpper().CompareTo("LEVEL") == 0)
                            {
                                // LEVEL on the same families leads to step 1 when IsError is false
                                // and to step 2 when it is true.
                                if (DeviceType == DeviceTypes.DevMLV ||
                                    DeviceType == DeviceTypes.DevMLVPlus ||
                                    DeviceType == DeviceTypes.DevMLVCube ||
                                    DeviceType == DeviceTypes.DevMLVCubePlus ||
                                    DeviceType == DeviceTypes.DevCK2D ||
                                    DeviceType == DeviceTypes.DevCK2DPlus)
                                {
                                    if (IsError == false)
                                    {
                                        RequestCalibrateDeviceStep1();
                                    }
                                    else
                                    {
                                        RequestCalibrateDeviceStep2();
                                    }
                                }
                            }
                            else if (Step.ToUpper().CompareTo("METRIC2D") == 0)
                            {
                                // METRIC2D leads to step 3 only when IsError is false, whatever
                                // the device type.
                                if (IsError == false)
                                {
                                    RequestCalibrateDeviceStep3();
                                }
                            }
                            else if (Step.ToUpper().CompareTo("WHITE") == 0)
                            {
                                // WHITE on LD3 or LD4 devices restarts with RequestCalibrateDevice
                                // when IsError is false, and goes to step 2 when it is true only
                                // if BasicFunctions.IsInternTranswin32 returned true.
                                if (DeviceType == DeviceTypes.DevLD3 ||
                                    DeviceType == DeviceTypes.DevLD3Plus ||
                                    DeviceType == DeviceTypes.DevLD4 ||
                                    DeviceType == DeviceTypes.DevLD4Plus)
                                {
                                    if (IsError == false)
                                    {
                                        RequestCalibrateDevice();
                                    }
                                    else if (IsTranswin32 == true)
                                    {
                                        RequestCalibrateDeviceStep2();
                                    }
                                }
                                else
                                {
                                    if (IsError == false)
                                    {
                                        if ((IsTranswin32 == true) && (SwVersion > new Version("1.0.23.0")) &&
                                            (DeviceType == DeviceTypes.DevSC3 || DeviceType == DeviceTypes.DevSC3Plus))
                                        {
                                            RequestCalibrateDeviceStep2();
                                        }
                                        else
                                        {
                                            RequestCalibrateDevice();
                                        }
                                    }
                                    else
                                    {
                                        // With IsError true, those newer SC3 devices go to step 3
                                        // and all others to step 2.
                                        if ((IsTranswin32 == true) && (SwVersion > new Version("1.0.23.0")) &&
                                            (DeviceType == DeviceTypes.DevSC3 || DeviceType == DeviceTypes.DevSC3Plus))
                                        {
                                            RequestCalibrateDeviceStep3();
                                        }
                                        else
                                        {
                                            RequestCalibrateDeviceStep2();
                                        }
                                    }
                                }
                            }
                            else if (Step.ToUpper().CompareTo("METRIC") == 0)
                            {
                                // METRIC on LD3 or LD4 devices leads to step 2 only when IsError
                                // is false.
                                if (DeviceType == DeviceTypes.DevLD3 ||
                                    DeviceType == DeviceTypes.DevLD3Plus ||
                                    DeviceType == DeviceTypes.DevLD4 ||
                                    DeviceType == DeviceTypes.DevLD4Plus)
                                {
                                    if (IsError == false)
                                    {
                                        RequestCalibrateDeviceStep2();
                                    }
                                }
                                else
                                {
                                    if (IsError == false)
                                    {
                                        // For other device types, METRIC leads to step 3 on newer
                                        // SC3 devices and to step 2 otherwise when IsError is
                                        // false, and to step 4 or step 3 respectively when it is
                                        // true.
                                        if ((IsTranswin32 == true) && (SwVersion > new Version("1.0.23.0")) &&
                                            (DeviceType == DeviceTypes.DevSC3 || DeviceType == DeviceTypes.DevSC3Plus))
                                        {
                                            RequestCalibrateDeviceStep3();
                                        }
                                        else
                                        {
                                            RequestCalibrateDeviceStep2();
                                        }
                                    }
                                    else
                                    {
                                        if ((IsTranswin32 == true) && (SwVersion > new Version("1.0.23.0")) &&
                                            (DeviceType == DeviceTypes.DevSC3 || DeviceType == DeviceTypes.DevSC3Plus))
                                        {
                                            RequestCalibrateDeviceStep4();
                                        }
                                        else
                                        {
                                            RequestCalibrateDeviceStep3();
                                        }
                                    }
                                }
                            }
                            else if (Step.ToUpper().CompareTo("WHITE_LD") == 0)
                            {
                                // WHITE_LD restarts with RequestCalibrateDevice only when IsError
                                // is false.
                                if (IsError == false)
                                {
                                    RequestCalibrateDevice();
                                }
                            }
                            else if (Step.ToUpper().CompareTo("TEF") == 0)
                            {
                                if (IsError == false)
                                {
                                    // TEF leads to step 4 on newer SC3 devices and to step 3
                                    // otherwise, and only when IsError is false.
                                    if ((IsTranswin32 == true) && (SwVersion > new Version("1.0.23.0")) &&
                                        (DeviceType == DeviceTypes.DevSC3 || DeviceType == DeviceTypes.DevSC3Plus))
                                    {
                                        RequestCalibrateDeviceStep4();
                                    }
                                    else
                                    {
                                        RequestCalibrateDeviceStep3();
                                    }
                                }
                            }
                            else if (Step.ToUpper().CompareTo("LINEAR") == 0)
                            {
                                // LINEAR restarts with RequestCalibrateDevice when IsError is
                                // false and goes to step 2 when it is true.
                                if (IsError == false)
                                {
                                    RequestCalibrateDevice();
                                }
                                else
                                {
                                    RequestCalibrateDeviceStep2();
                                }
                            }
                        }
                    }
                }
            }
            // The handler is detached from the form before the reference is dropped;
            // BasicFunctions.OnChildDialogClosed is then notified with null.
            if (this._dialog != null)
            {
                this._dialog.FormClosing -= new FormClosingEventHandler(this._dialog_FormClosing);
			}
            this._dialog = null;
            BasicFunctions.OnChildDialogClosed(null);
        }
        #endregion
	}
}
