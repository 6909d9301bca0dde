/*
 * Routes each message received from the device to a handler chosen by its command type. Until the
 * connection is accepted, every command except the login acknowledgement is dropped. Most commands
 * pass the event args on to a matching Received... method. A few are handled inline: the busy and
 * ready status, device assignment and the licence prompt in strict mode, delayed user-list
 * refreshes, live image settings, and trigger results and configuration updates for the online
 * cube dialog. These handlers read and reset shared document fields such as _connectionAccepted,
 * _pendingCommands, _deviceBusy and _recommendUpdate. IsInsideFolder keeps a folder name sent by
 * the device inside a base directory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.IO;

using Verifier.Device;
using Verifier.Controls;
using Verifier.Network;
using Verifier.Network.Morpheus;
using Ixberel.IO.Report;
using Ixberel.IO.Configuration;
using Ixberel.VrfDataServerClient;
using Ixberel.IO.Localization;

namespace Verifier.Controls
{
    public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
    {
        #region Private Methods

        /// <summary>
        /// Reveiced data from device
        /// </summary>
        /// <param name="e"></param>
        private void DispatchReceived(DataReceivedEventArgs e)
        {
            // The header carries the command type that every check below tests, so it is read once
            // here.
            Verifier.Network.Morpheus.Header hdr = e.Header as Verifier.Network.Morpheus.Header;
            // This is the connection gate: while _connectionAccepted is false, only LoginAck goes
            // on to the switch and any other command is logged and dropped.
            if (!_connectionAccepted && hdr.ID.Command != CommandType.LoginAck)
            {
                Console.WriteLine("Command '" + hdr.ID.Command + "' not handled. Will be ignored, waiting for connection accept of morpheus");
                return;
            }
            // A trigger scan request gets an acknowledgement straight away and returns, so it
            // never reaches the switch; the send is skipped when no device object exists.
            if (hdr.ID.Command == CommandType.MORPHEUS_REQUEST_TRIGGER_SCAN)
            {
                 if (morpheusDevice != null)
                   morpheusDevice.Send(CommandType.MORPHEUS_REQUEST_TRIGGER_SCAN_ACK);
                return;
            }
            // The document list cache acknowledgement needs no action and returns without logging.
            if (hdr.ID.Command == CommandType.MORPHEUS_CACHE_SEND_DOCUMENT_LIST_ACK)
            {
                return;
            }
            switch (hdr.ID.Command)
            {
                #region Report commands

                // These report commands are only written to the console.
                case CommandType.RequestError:
                case CommandType.MORPHEUS_WARNING:
                    Console.WriteLine("Command '" + hdr.ID.Command + "' not handled. Will be ignored");
                    break;
                // Errors and Warnings
                case CommandType.Error:
                    // An error is handled only when the event tag is an XML document; its root's
                    // MSG child nodes go to ReceivedError with false, and any exception while
                    // selecting or reporting is swallowed.
                    if (e.Tag is XmlDocument)
                    {
                        try
                        {
                            XmlNodeList nodeListMSG = (e.Tag as XmlDocument).DocumentElement.SelectNodes("MSG");
                            ReceivedError(nodeListMSG, false);
                        }
                        catch { }
                    }
                    break;
                // Status
                case CommandType.Status:
                    ReceivedStatus(e);
                    break;
                // ready
                case CommandType.DeviceBusy:
                    // Busy code 1 is turned into its status text, and _deviceBusy is set to 1
                    // before listeners are told through OnStatusReceived.
                    int DeviceBusyCode = 1;
                    string stt = DeviceStatus.DeviceStatusToString(DeviceBusyCode);
                    ReportEventArgs eBad = new ReportEventArgs();
                    eBad.TextID = stt;
                    eBad.ID = DeviceBusyCode;
                    _deviceBusy = 1;
                    OnStatusReceived(eBad);
                    break;

                // The ready handling runs in this order: clear the busy state and pending
                // commands, ask for a fresh status, notify listeners, push any stored update
                // recommendation, and then, in strict mode only, do the device assignment and the
                // licence check.
                case CommandType.DeviceReady:
                    Debugging.DebugTranswin32("MorpheusDeviceDocument: DeviceReady From Morphues");
                    // Code 256 is passed through DeviceStatusToString in the same way the busy
                    // code is, and is sent as the ID of the good report.
                    int DeviceOkCode = 256;
                    string stt2 = DeviceStatus.DeviceStatusToString(DeviceOkCode);
                    _pendingCommands.Remove(PendingCommandTypes.DeviceIsBusy);
                    Application.UseWaitCursor = false;
                    // The status timer is stopped and set back to its normal interval, so a poll
                    // started during the busy phase doesn't fire at the busy rate.
                    timer.Enabled = false;
                    timer.Interval = _TIMERSTATUSNORMAL;
                    _pendingCommands.Clear();
                    // _lastErrorMsg is cleared here, when the device reports ready.
                    _lastErrorMsg = "";
                    try
                    {
                        // The send sits in a try so that a failed status request can't stop the
                        // ready handling that follows.
                        morpheusDevice.Send(CommandType.RequestStatus);
                    }
                    catch { }
                    ReportEventArgs eGood = new ReportEventArgs();
                    eGood.TextID = stt2;
                    eGood.ID = DeviceOkCode;
                    _deviceBusy = 0;
                    // User info listeners are notified before status listeners, and both get the
                    // device with _deviceBusy already set to 0.
                    OnUserInfoChanged(new DeviceEventArgs(morpheusDevice));
                    OnStatusReceived(eGood);
                    // A recommended update held in _recommendUpdate is sent as a config change
                    // only once the device is ready, and then cleared so it fires one time.
                    if (_recommendUpdate != null)
                    {
                        DeviceVersionInfo version = new DeviceVersionInfo(_recommendUpdate);
                        OnConfigChanged(new DeviceEventArgs(morpheusDevice, version));
                        _recommendUpdate = null;
                    }
                    // Outside strict mode the ready handling ends here, so the assignment prompt
                    // and the licence check below run only in strict mode.
                    if (!VrfDataServerDllClient.IsStrictMode)
                        break;
                    // The user is asked only when no device is assigned yet; refusing clears the
                    // assignment, marks the device as not opened, closes its message box and
                    // returns.
                    if (!VrfDataServerDllClient.IsDeviceAssigned)
                    {
                        string ques = "Warning: If connection to this device is built, then the system will be restricted to the device. Other Vericube devices can not be used in the system.";
                        ques += "\n Do you want to do that?";
                        ques = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.WarningCubeSerialnumberIsRestrictedInGMPMode", ques, "");
                        DialogResult dr = FlexibleMessagingBox.Show(ques, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        if (dr != DialogResult.Yes)
                        {
                            VrfDataServerDllClient.AssignedDevice = "";
                            VrfDataServerDllClient.IsDeviceAssigned = false;
                            morpheusDevice.Opened = false;
                            DocumentManager.CloseMessageBoxForTheDevice(morpheusDevice);
                            return;
                        }
                        // The assignment record is "MAC;serial;name" followed by a NUL character,
                        // and the name is Base64 of its UTF-8 bytes, so a name such as "Cube"
                        // becomes "Q3ViZQ==". Base64 output has no ';', so the name can't add
                        // fields.
                        string MorpheusDeviceInformation = morpheusDevice.MacAdress + ";";
                        MorpheusDeviceInformation += Device.SerialNumber + ";";
                        MorpheusDeviceInformation += System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Device.Name));
                        MorpheusDeviceInformation += '\0';
                        // result starts at -1, so if the wrapper call throws, the failure branch
                        // below runs with -1.
                        int result = -1;
                        try
                        {
                            result = VrfDataServerDllClient.VcomDSClntWrapper_setAssignedDeviceInfo(MorpheusDeviceInformation);
                        }
                        catch (Exception ex)
                        {
                            Debugging.DebugTranswin32("VcomDSClntWrapperDLL_setAssignedDeviceInfo Exception: " + ex.Message);
                        }
                        // Only a return value of 0 counts as success, and then the MAC, name and
                        // serial number are stored as the assigned device.
                        if (result == 0)
                        {
                            VrfDataServerDllClient.AssignedDevice = morpheusDevice.MacAdress;
                            VrfDataServerDllClient.AssignedDevice_Name = Device.Name;
                            VrfDataServerDllClient.AssignedDevice_SerialNumber = Device.SerialNumber;
                        }
                        else
                        {
                            // On any other value the document is closed first, and then the error
                            // text for that code is shown; the method returns without reaching the
                            // licence check.
                            DocumentManager.CloseDocument(this, RequireSaveTypes.Ignore, true, true);
                            string strMsgError = Verifier.Device.BasicFunctions.GetMorpheuErrorMsg(result);
                            FlexibleMessagingBox.Show("Can not assign this device. \nError: " + strMsgError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // This line is reached only when result is 0, so it sets the flag to true
                        // and the confirmation below is shown.
                        VrfDataServerDllClient.IsDeviceAssigned = result == 0;
                        if (VrfDataServerDllClient.IsDeviceAssigned)
                        {
                            string strMsg = "The device with Serialnumber {0} has been assgined to this Audit Trail System.";
                            strMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.DeviceHasBeenAssignedToSystem", strMsg, "");
                            try
                            {
                                // Formatting is wrapped so that a translation with bad
                                // placeholders still shows its unformatted text.
                                strMsg = String.Format(strMsg, Device.SerialNumber);
                            }
                            catch { }
                            FlexibleMessagingBox.Show(strMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    // When the device's features include AuditTrail, the ready handling is
                    // complete; otherwise the blocking licence dialog is shown.
                    if (LicencedFeature.Contains(morpheusDevice.Features, LicencedFeatures.AuditTrail))
                        break;
                    // The licence dialog is created only once and then reused, so its FormClosing
                    // handler is attached a single time. It starts with an empty VERIFIER config
                    // and opens in audit-trail blocking input mode.
                    if (_inputLicenceDialog == null)
                    {
                        _inputLicenceDialog = new ConfigLicenceDialog();
                        _inputLicenceDialog.Owner = DocumentManager.MainFormApp;
                        _inputLicenceDialog.Config = new XmlDocument();
                        _inputLicenceDialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                        _inputLicenceDialog.StartPosition = FormStartPosition.CenterScreen;
                        _inputLicenceDialog.IsAuditTrailBlockingInputMode = true;
                        _inputLicenceDialog.IsAuditTrailOptionActive = false;
                        _inputLicenceDialog.TheMorpheusDevice = morpheusDevice;
                        _inputLicenceDialog.FormClosing += new FormClosingEventHandler(_inputLicenceDialog_FormClosing);
                    }
                    if (_inputLicenceDialog != null)
                    {
                        // The dialog is shown modeless after its owner window gets focus.
                        _inputLicenceDialog.Owner.Focus();
                        _inputLicenceDialog.Show();
                    }
                    break;

                #endregion Report commands
                case CommandType.Log:
                        ReceivedLog(e);
                        break;
                case CommandType.Version:
                    ReceivedVersion(e);
                    break;
                case CommandType.DeviceInfo:
                    ReceivedDeviceInfo(e);
                    break;
                case CommandType.HardWare_Info:
                    ReceivedHardWareInfo(e);
                    break;

                case CommandType.DeviceCommandAck:
                    // An acknowledged device command resets the online cube dialog's started state
                    // and reloads it, if the dialog exists.
                    if (_manageOnlineCubeDialog != null)
                    {
                        _manageOnlineCubeDialog.IsStarted = false;
                        _manageOnlineCubeDialog.Reload();
                    }
                    break;

                case CommandType.RecommendUpdate:
                    ReceivedRecommendUpdate(e);
                    break;
                case CommandType.ResetAck:
                    ReceivedResetAck(e);
                    break;
                case CommandType.KillPCMorpheus:
                    Debugging.DebugTranswin32("MorpheusDeviceDocument, Kill PC Driver command recieved.");

                    // The kill command is passed on as an event that carries this device.
                    OnDeviceKillPCMorpheus(new DeviceEventArgs(morpheusDevice));
                    break;
                    
                // login
                case CommandType.LogoutAck:
                    ReceivedLogoutAck(e);
                    break;
                case CommandType.LoginAck:
                    ReceivedLoginAck(e);
                    break;
                case CommandType.PasswordChanged:
                    ReceivedPassWordChanged(e);
                    break;
                // user management
                case CommandType.RequestUserLoginAck:
                    ReceivedUserLoginAck(e);
                    break;
                case CommandType.RequestUserLogoutAck:
                    ReceivedUserLogOutAck(e);
                    break;
                case CommandType.ActiveUser:
                    ReceivedActiveUser(e);
                    break;
                case CommandType.UserList:
                    ReceivedUserList(e);
                    break;
                case CommandType.UserNewAck:
                case CommandType.UserEditAck:
                case CommandType.UserRemoveAck:
                    // A user add, edit or remove acknowledgement refreshes the list only while a
                    // user-management action is pending. The 500 ms sleep blocks the calling
                    // thread before the request is sent.
                    if (_pendingCommands.Contains(PendingCommandTypes.UserManagementDoAction))
                    {
                        System.Threading.Thread.Sleep(500);
                        RequestUserList(1);
                    }
                    break;
                case CommandType.UserChangeAck:
                    ReceivedUserPWDChangedAck(e);
                    break;
                // This command only triggers a new request for the active user.
                case CommandType.MORPHEUS_EAE:
                    RequestActiveUser();
                    break;
                case CommandType.ReactivateUserListAck:
                    // The active user is always requested again. The user list is refreshed only
                    // when USERADMINACTIVE parses to a value above 0 and DEACTIVATED parses to 0.
                    RequestActiveUser();
                    bool isAdminActive = false;
                    bool isDeactiveCommand = false;
                    try
                    {
                        // A missing REACTIVATEUSELISTRACK element, a missing attribute or a value
                        // that isn't a number throws, and the catch turns that into false.
                        int iAdminActive = int.Parse((e.Tag as XmlDocument).DocumentElement["REACTIVATEUSELISTRACK"].Attributes["USERADMINACTIVE"].Value);
                        isAdminActive = iAdminActive > 0;
                    }
                    catch
                    {
                        isAdminActive = false;
                    }
                    try
                    {
                        // The same fallback applies here, so a missing DEACTIVATED attribute means
                        // no list refresh.
                        int iDeactivateCommand = int.Parse((e.Tag as XmlDocument).DocumentElement["REACTIVATEUSELISTRACK"].Attributes["DEACTIVATED"].Value);
                        isDeactiveCommand = iDeactivateCommand == 0;
                    }
                    catch
                    {
                        isDeactiveCommand = false;
                    }
                    if (isAdminActive && isDeactiveCommand)
                    {
                        System.Threading.Thread.Sleep(500);
                        RequestUserList(1);
                    }
                    break;
                case CommandType.MORPHEUS_USER_ACTIVITY_TRACK_REPLAY:
                    // The calling thread waits one second before asking for the active user.
                    System.Threading.Thread.Sleep(1000);
                    RequestActiveUser();
                    break;
                #region device commands
                // Script commands are logged and ignored.
                case CommandType.MORPHEUS_SCRIPT_COMMAND:
                case CommandType.MORPHEUS_SCRIPT_COMMAND_SILENT:
                    System.Console.WriteLine("Command '" + hdr.ID.Command + "' not handled. Will be ignored");
                    break;
                case CommandType.CalibrateAck:
                    ReceivedCalibrateAck(e);
                    break;
                case CommandType.CalibrateResult:
                    ReceivedCalibrateResult(e);
                    break;
                case CommandType.DeviceCommand:
                    ReceivedDeviceCommand(e);
                    break;
                // XML, lock and unlock commands are logged and ignored.
                case CommandType.MORPHEUS_XML_COMMAND:
                case CommandType.MORPHEUS_LOCK:
                case CommandType.MORPHEUS_LOCK_ACK:
                case CommandType.MORPHEUS_UNLOCK:
                case CommandType.MORPHEUS_UNLOCK_ACK:
                    System.Console.WriteLine("Command '" + hdr.ID.Command + "' not handled. Will be ignored");
                    break;
                // The scan key on the cube starts a measurement on the view and marks it as
                // triggered by that key. A view of another type makes the cast throw, and the
                // catch silently skips this.
                case CommandType.CubeScanKey:
                    try
                    {
                        ((MorpheusDeviceView)View).StartMeasurement(true);
                        ((MorpheusDeviceView)View).IsMeasureTriggerdByCubeScanKey = true;
                    }
                    catch { }
                    break;
                case CommandType.StopScanAck:
                    ReceivedStopScanAck(e);
                    break;
                case CommandType.StopMeasureAck:
                    ReceivedStopMeasureAck(e);
                    break;
                case CommandType.ProcessEvaluation:
                    ReceivedProcessEvaluation(e);
                    break;
                case CommandType.ProductMessage:
                    ReceivedProductMessage(e);
                    break;

                case CommandType.StartStaticIXRORIOAck:
                    ReceivedStartStaticIXRORIOAck(e);
                    break;

                case CommandType.StopStaticIXRORIOAck:
                    ReceivedStopStaticIXRORIOAck(e);
                    break;

                case CommandType.StaticIXRORIOValue:
                    ReceivedStaticIXRORIOValue(e);
                    break;
                case CommandType.ProcessScanAck:
                    ReceivedProcessScanAck(e);
                    break;
                case CommandType.StartLiveScanAck:
                    ReceivedStartLiveScanAck(e);
                    break;
                case CommandType.StopLiveScanAck:
                    ReceivedStopLiveScanAck(e);
                    break;
                case CommandType.LiveScan:
                    ReceivedLiveScan(e);
                    break;
                case CommandType.MeasureResult:
                    ReceivedMeasureResult(e);
                    break;
                // The CSV attribute of the TRIGGERRESULT element goes to the online cube dialog
                // only when that dialog exists. An empty value is ignored, and a missing element
                // or attribute is swallowed by the outer catch.
                case CommandType.TriggerResult:
                    try{
                    if (_manageOnlineCubeDialog != null && e.Tag is XmlDocument)
                    {
                        string triggerResult = (e.Tag as XmlDocument).DocumentElement["TRIGGERRESULT"].Attributes["CSV"].Value;
                        if (triggerResult.Length > 0)
                        {
                           _manageOnlineCubeDialog.TriggerResult = triggerResult;
                           _manageOnlineCubeDialog.Reload();
                        }
                    }
                    }catch{
                    }
                    break;
                case CommandType.ScanResult:
                    ReceivedScanResult(e);
                    break;
                case CommandType.StartMeasureAck:
                    // StartMeasureAck is not expected from the device, so it is only logged.
                    System.Console.WriteLine("Command '" + hdr.ID.Command + "' should be never be received. Will be ignored");
                    break;
                case CommandType.PrintSymbolresultAck:
                    ReceivedPrintSymbolresultAck(e);
                    break;
                case CommandType.StoredFileList:
                    ReceivedStoredFileList(e);
                    break;
                case CommandType.RequestStoredFilesAck:
                    ReceivedRequestStoredFilesAck(e);
                    break;
                case CommandType.DeleteStoredFilesAck:
                    ReceivedDeleteStoredFilesAck(e);
                    break;
                #endregion device commands

                // The document list and document transfer commands each go to their own
                // Received... method.
                case CommandType.RequestDocumentList:
                    ReceivedRequestDocumentList(e);
                    break;
                case CommandType.DocumentList:
                    ReceivedDocumentList(e);
                    break;
                case CommandType.RequestDocuments:
                    ReceivedRequestDocuments(e);
                    break;
                case CommandType.RequestDocumentsAck:
                    ReceivedRequestDocumentsAck(e);
                    break;
                // Cache responses are logged and ignored.
                case CommandType.MORPHEUS_CACHE_RESPONSE:
                    System.Console.WriteLine("Command '" + hdr.ID.Command + "' not handled. Will be ignored");
                    break;
                case CommandType.DocumentListAck:
                    ReceivedDocumentListAck(e);
                    break;
                case CommandType.Document:
                    ReceivedDocument(e);
                    break;
                case CommandType.DocumentAck:
                    ReceivedDocumentAck(e);
                    break;
                case CommandType.DeleteDocuments:
                    ReceivedDeleteDocuments(e);
                    break;
                case CommandType.DeleteDocumentsAck:
                    ReceivedDeleteDocumentsAck(e);
                    break;
                case CommandType.PrintDocumentAck:
                    ReceivedPrintDocumentAck(e);
                    break;
                case CommandType.JobResult:
                    ReceivedJobResult(e);
                    break;
                case CommandType.NextJob:
                    ReceivedNextJob(e);
                    break;

                #region ConfigDevice
                // Each configuration command and its acknowledgement go to a matching Received...
                // method.
                case CommandType.ConfigDevice:
                    ReceivedConfigDevice(e);
                    break;
                case CommandType.ConfigDeviceAck:
                    ReceivedConfigDeviceAck(e);
                    break;
                case CommandType.ConfigCodeSpec:
                    ReceivedConfigCodeSpec(e);
                    break;
                case CommandType.ConfigCodeSpecAck:
                    ReceivedConfigCodeSpecAck(e);
                    break;
                case CommandType.ConfigDecode:
                    ReceivedConfigDecode(e);
                    break;
                case CommandType.ConfigDecodeAck:
                    ReceivedConfigDecodeAck(e);
                    break;
                case CommandType.ConfigEdgeDetector:
                    ReceivedConfigEdgeDetector(e);
                    break;
                case CommandType.ConfigEdgeDetectorAck:
                    ReceivedConfigEdgeDetectorAck(e);
                    break;
                case CommandType.ConfigVerify:
                    ReceivedConfigVerify(e);
                    break;
                case CommandType.ConfigVerifyAck:
                    ReceivedConfigVerifyAck(e);
                    break;
                case CommandType.ConfigSystem:
                        ReceivedConfigSystem(e);

                    break;
                case CommandType.ConfigSystemAck:
                    ReceivedConfigSystemAck(e);
                    break;
                case CommandType.LiveConfig:
                    try
                    {
                        // Both settings keep their defaults when an attribute is missing or
                        // doesn't parse: autoMode 1 and exposure -1. A positive AUTOMODE, such as
                        // "1", passes 0 to the view, while "0" or no value passes 1.
                        XmlDocument xDoc = e.Tag as XmlDocument;
                        XmlNode liveConfigNode = xDoc.DocumentElement.SelectSingleNode("LIVECONFIG");
                        int autoMode = 1;
                        int exposureTime = -1;
                        try
                        {
                            int iAutoMode = int.Parse(liveConfigNode.Attributes["AUTOMODE"].Value);
                            if ( iAutoMode > 0){
                                autoMode = 0;
                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            exposureTime = int.Parse(liveConfigNode.Attributes["EXPOSURETIME"].Value);
                        }
                        catch
                        {
                        }
                        // An exposure time of exactly 0 is replaced with 50 before it reaches the
                        // view; a missing value stays -1.
                        if (exposureTime == 0)
                        {
                            exposureTime = 50;
                        }
                        ((MorpheusDeviceView)View).setLiveImageExposureTime(autoMode, exposureTime);
                    }catch{}
                    break;
                #endregion ConfigDevice
                    #region Config Device Manager
                // A tag that isn't XML returns from the whole method. Otherwise the received
                // config is merged into the dialog's XML under the upper-case command name, but
                // only while the online cube dialog is visible.
                case CommandType.MORPHEUS_GETCONFIG_DEVICE_MANAGER_ACK:
                        {
                            if (!(e.Tag is XmlDocument))
                                return;
                            XmlDocument configXML = e.Tag as XmlDocument;
                            if (_manageOnlineCubeDialog != null && _manageOnlineCubeDialog.Visible)
                            {
                                try
                                {
                                    SettingFile.ReplaceNode(CommandType.MORPHEUS_GETCONFIG_DEVICE_MANAGER_ACK.ToString().ToUpper(), configXML.DocumentElement, _manageOnlineCubeDialog.XmlDoc.DocumentElement);
                                    _manageOnlineCubeDialog.RefreshConfigure();
                                }
                                catch { }
                            }
                        }
                        break;
                // Both tracking commands refresh the visible dialog's configuration and then set
                // its working directory from the FOLDER attribute of the child element named after
                // the command in upper case.
                case CommandType.MORPHEUS_EXTERNAL_INPUT_TRACK:
                case CommandType.MORPHEUS_USER_CHANGE_ACTIVEGROUP_TRACK:
                        {
                            if (!(e.Tag is XmlDocument))
                                return;
                            XmlDocument configXML = e.Tag as XmlDocument;
                            if (_manageOnlineCubeDialog != null && _manageOnlineCubeDialog.Visible)
                            {
                                _manageOnlineCubeDialog.RefreshConfigure();
                                try
                                {
                                    string folder = configXML.DocumentElement[hdr.ID.Command.ToString().ToUpper()].Attributes["FOLDER"].Value;
                                    // The folder value may use forward slashes, so they are
                                    // changed to Windows separators before the path is joined.
                                    folder = folder.Replace("/", "\\");
                                    string path = "";
                                    // In strict mode the base is an Inline folder under the
                                    // temporary working path, created if needed. Otherwise it is
                                    // the default document path, or UserDocPath if reading that
                                    // throws.
                                    if (VrfDataServerDllClient.IsStrictMode)
                                    {
                                        path = BasicFunctions.GetTempPath_TW32Working() + "\\Inline";
                                        try
                                        {
                                            System.IO.Directory.CreateDirectory(path);
                                        }
                                        catch { }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            path = Ixberel.IO.Configuration.Configuration.User.GetDefaultDocPath();
                                        }
                                        catch
                                        {
                                            path = Ixberel.IO.Configuration.Configuration.User.UserDocPath;
                                        }
                                    }
                                    string basePath = path;
                                    path += "\\" + folder;
                                    // The working directory changes only when the joined path
                                    // still resolves inside the base folder, so a folder value
                                    // with ".." segments that leads outside the base is not
                                    // applied.
                                    if (IsInsideFolder(basePath, path))
                                        _manageOnlineCubeDialog.WorkingDirectroy = path;
                                }
                                catch { }
                            }
                        }
                        break;
                case CommandType.ConfigControl:
                    ReceivedConfigControl(e);
                    break;
                case CommandType.ConfigControlAck:
                    ReceivedConfigControlAck(e);
                    break;
                case CommandType.ConfigPrinter:
                    ReceivedConfigPrinter(e);
                    break;
                case CommandType.ConfigPrinterAck:
                    ReceivedConfigPrinterAck(e);
                    break;
                // Requests for the operation config are logged and ignored.
                case CommandType.MORPHEUS_GET_CONFIG_OPERATION:
                    System.Console.WriteLine("Command '" + hdr.ID.Command + "' not handled. Will be ignored");
                    break;
                case CommandType.ConfigLicence:
                    ReceivedConfigLicence(e);
                    break;
                case CommandType.ConfigLicenceAck:
                    ReceivedConfigLicenceAck(e);
                    break;
                case CommandType.ConfigProfiles:
                    ReceivedConfigProfiles(e);
                    break;
                case CommandType.ConfigProfilesAck:
                    ReceivedConfigProfilesAck(e);
                    break;
                case CommandType.CalibLog:
                    ReceivedCalibrationLog(e);
                    break;
                case CommandType.Config:
                    ReceivedConfig(e);
                    break;
                case CommandType.ConfigAck:
                    ReceivedConfigAck(e);
                    break;
                case CommandType.ConfigCocoon:
                    ReceivedConfigCocoon(e);
                    break;

                case CommandType.ConfigCocoonAck:
                    ReceivedConfigCocoonAck(e);
                    break;
                // ConfigUser is handled by ReceivedConfig, the same handler used for Config.
                case CommandType.ConfigUser:
                    ReceivedConfig(e);
                    break;
                case CommandType.ConfigPreferences:
                    ReceivedConfigPreferences(e);
                    break;

                #endregion Config Device Manager

                #region Role Based Access Control (RBAC)
                // RBAC group and client-data commands are logged and ignored.
                case CommandType.MORPHEUS_GETRBAC_GROUPS:
                case CommandType.MORPHEUS_GETRBAC_ACKNOWNLEDGEN:
                case CommandType.MORPHEUS_GETRBAC_GET_CLIENT_APPLICATION_DATA_ACK:
                case CommandType.MORPHEUS_GETRBAC_SET_CLIENT_APPLICATION_DATA_ACK:
                    System.Console.WriteLine("Command '" + hdr.ID.Command + "' not handled. Will be ignored");
                    break;
                #endregion Role Based Access Control (RBAC)

                #region ADB Handling

                // ADB list and selection commands go to their own handlers.
                case CommandType.ADBList:
                    ReceivedADBList(e);
                    break;
                case CommandType.ADBSelectionAck:
                    ReceivedADBSelectionAck(e);
                    break;
                #endregion ADB Handling

                // Scan link requests go to ReceivedScanLinkRequest.
                case CommandType.ScanLinkRequest:
                    ReceivedScanLinkRequest(e);
                    break;
                    
                #region Cube features

                // Action acknowledgements are processed by ProcessTransWin32Action.
                case CommandType.TransWin32DoActionAck:
                    ProcessTransWin32Action(e);
                    break;

                #endregion Cube featrures
                // Any command without a case of its own is only written to the console.
                default:
                    Console.WriteLine("Command '" + hdr.ID.Command + "' should be never be received. Will be ignored");
                    break;
            }
        }

        /// <summary>
        /// Checks whether a path lies within the given base folder
        /// </summary>
        private static bool IsInsideFolder(string basePath, string path)
        {
            // Both paths are made absolute, which resolves ".." segments, and each is given
            // exactly one trailing separator. This stops "C:\DocsX" from matching the base
            // "C:\Docs".
            string baseFull = Path.GetFullPath(basePath + "\\").TrimEnd('\\') + "\\";
            string full = Path.GetFullPath(path).TrimEnd('\\') + "\\";
            // The prefix test ignores case. For example, "C:\Docs\..\Other" resolves to
            // "C:\Other\", which doesn't start with "C:\Docs\", so the result is false.
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        #endregion Private Methods
    }
}
