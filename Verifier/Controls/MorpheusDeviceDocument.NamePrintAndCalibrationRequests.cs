/*
 * Renames the device, sends a stored result file to the device for printing, opens the calibration
 * reference dialog and runs the calibration and calibration-settings flows for this Morpheus
 * device document. Most operations run in two halves that share the _pendingCommands list: a
 * Request method sends a command and adds a marker, and a Process method later acts only when its
 * request marker and the reply marker (ConfigDevice or ConfigControl) are both present, then
 * removes them. The Process methods read the device's current configuration from _config and copy
 * its CONFIGCONTROL and CONFIGDEVICE nodes into fresh VERIFIER documents for dialogs or outgoing
 * commands. The dialog fields _generateReferenceDialog, _calibrateDialog and _dialog are kept
 * across calls, so an open dialog is reused rather than built again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using System.Xml;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using Verifier.Device;
using Verifier.Network.Morpheus;

namespace Verifier.Controls
{
    public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
    {
        #region methods
        /// <summary>
        /// Request to rename the morpheus device
        /// </summary>
        /// <param name="newtitle"></param>
        public void RequestSetName(string newtitle)
        {
            // Nothing happens when no device is attached; no rights check and no message.
            if (morpheusDevice != null)
            {
                bool hasRight = false;
                string message = "";
                try
                {

                    // With user management active, the right needed depends on strict mode;
                    // without it, the rename is allowed only when no password is required.
                    if (_isUserManagePossible && _isUserManageActive)
                    {
                        // Strict mode needs the audit-trail configuration right; the normal mode
                        // needs the right to configure the Morpheus device.
                        if (VrfDataServerDllClient.IsStrictMode)
                        {
                            hasRight = HasRightToAuditTrailConfigure(); 
                            if (!hasRight)
                            {
                                message = Localizator.TranslateWithMessageID("DocumentManager.ErrorMsg.RenameDeviceNoRight", "You have no rights to configure device name. Please login as IT Administrator.", "");
                            }
                        }
                        else
                        {
                            hasRight = HasRightToConfigureMorpheus();
                            if (!hasRight)
                            {
                                message = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("UpdateServerForm.ErrorMsg.AdminUserNeeded", "You have no right to do that. Please login as administrator.", "");
                            }
                        }
                    }
                    else
                    {
                        // Without user management the only gate is the _passWordRequired flag.
                        hasRight = !_passWordRequired;
                        if (!hasRight)
                        {
                            message = Localizator.TranslateWithMessageID("UpdateServerForm.ErrorMsg.PassWordNeeded", "You have no right to do that. Please input password first.", "");
                        }
                    }
                }
                catch
                {
                }
                
                // Any exception in the rights check leaves hasRight false, so the rename is refused;
                // with an empty message it is refused without any dialog.
                if (!hasRight)
                {
                    if (message.Length > 0)
                    {
                        DocumentManager.ShowErrorMessage(null, message, MessageTypes.Error, true);
                    }
                    return;
                }

                // The command is a VERIFIER document with one child element named after the
                // command, so the device receives the name as attributes of that element.
                XmlDocument conf = new XmlDocument();
                conf.LoadXml("<?xml version=\"1.0\" encoding=\"iso-8859-1\"?><VERIFIER/>");
                
                XmlNode root = (XmlNode)conf.DocumentElement;
                // CommandType.SetDeviceName.ToString().ToUpper() gives the element name
                // "SETDEVICENAME"; if the insert returns null the method ends without sending.
                XmlNode node = (XmlNode)SettingFile.InsertNode(conf, root, CommandType.SetDeviceName.ToString().ToUpper());
                if (node != null)
                {
                    // Only the two Cube types listed here always get the Base64 UTF-8 form,
                    // whatever their software version.
                    DeviceTypes serNum = DeviceType.Parse(morpheusDevice.SerialNumber);
                    if( serNum == DeviceTypes.DevMLVCube || serNum == DeviceTypes.DevMLVCubePlus )
                    {
                        SettingFile.InsertAttribute(conf, node, "ENCODE", "Utf8");
                        // The name's UTF-8 bytes are Base64 encoded so any character can travel in
                        // the attribute; for example "Café" (bytes 43 61 66 C3 A9) becomes
                        // "Q2Fmw6k=".
                        string key = Convert.ToBase64String(Encoding.UTF8.GetBytes(newtitle));
                        SettingFile.InsertAttribute(conf, node, "NAME", key);
                    }
                    else if (morpheusDevice.SWVersion != null &&
                              morpheusDevice.SWVersion >= new Version("1.0.17.0"))
                    {
                        Encoding ascii = Encoding.GetEncoding("ISO-8859-1");
                        Encoding utf8 = Encoding.UTF8;

                        // Decoding UTF-8 bytes as ISO-8859-1 turns each byte into one character,
                        // so the lengths match only when every character took one UTF-8 byte:
                        // "Line1" gives 5 and 5 and is sent as ASCII text, while "Café" gives 5
                        // against 4 and falls to Base64.
                        string asciiStr = ascii.GetString(utf8.GetBytes(newtitle));
                        if (asciiStr.Length == newtitle.Length)
                        {
                            SettingFile.InsertAttribute(conf, node, "ENCODE", "ASCII");
                            SettingFile.InsertAttribute(conf, node, "NAME", asciiStr);
                        }
                        else
                        {
                            SettingFile.InsertAttribute(conf, node, "ENCODE", "Utf8");
                            string key = Convert.ToBase64String(Encoding.UTF8.GetBytes(newtitle));
                            SettingFile.InsertAttribute(conf, node, "NAME", key);
                        }
                    }
                    else
                    {
                        // Here the name is sent unchanged and labelled ASCII, with no conversion
                        // or length test.
                        SettingFile.InsertAttribute(conf, node, "ENCODE", "ASCII");
                        SettingFile.InsertAttribute(conf, node, "NAME", newtitle);
                    }
                    morpheusDevice.Send(CommandType.SetDeviceName, conf);
                    // The rename is then awaited through the SetDeviceNameOk marker in the shared
                    // pending list.
                    _pendingCommands.Add(CommandType.SetDeviceNameOk);
                }
            }
        }

        /// <summary>
        /// Lets the user pick a .tws or .xml result file, marks the print language and the current
        /// culture in it, and sends it as a document or a symbol-result print command; nothing is
        /// sent if the dialog is cancelled, and any failure while reading or checking the file ends
        /// in one error message.
        /// </summary>
        public void PrintDocToDevice(bool langPrinted)
        {
            string path = "";

            try
            {
                // If the stored document path can't be read, the user's desktop folder is used as
                // the start directory.
                path = Ixberel.IO.Configuration.Configuration.User.UserDocPath;
            }
            catch
            {
                path = Ixberel.IO.Configuration.ConfigUser.UserDesktopFolder;
            }

            string fileFilter = "";
            // Each filter entry is localized and turned into a Windows filter pair, then the two
            // are joined with "|" so both file types show in one filter list.
            string strFilter = "Symbolresult (*.tws)|*.tws";
            Ixberel.IO.Localization.Localizator.Translate("DocumentManager.FileIO.Filter.tws", ref strFilter);
            strFilter = Verifier.Device.BasicFunctions.createWinFilterString(strFilter, "*.tws");
            fileFilter = fileFilter + strFilter + "|";
            strFilter = "Generic Xml-DataFormat (*.xml)|*.xml";
            Ixberel.IO.Localization.Localizator.Translate("DocumentManager.FileIO.Filter.xml", ref strFilter);
            strFilter = Verifier.Device.BasicFunctions.createWinFilterString(strFilter, "*.xml");
            fileFilter += strFilter;

            DialogResult result = DialogResult.None;
            string strFilePath  = "";

            if (VrfDataServerDllClient.IsStrictMode)
            {
                // In strict mode the data server's own file dialog is used, limited to its root
                // and default directories.
                FileDialogSelf dialog = new FileDialogSelf(1);
                dialog.RootDir = Ixberel.VrfDataServerClient.VrfDataServerDllClient.DataRootDirectory;
                dialog.DefaultDir = Ixberel.VrfDataServerClient.VrfDataServerDllClient.DataDefaultDirectory;
                dialog.CurrentDir = Ixberel.IO.Configuration.Configuration.User.UserDocPath;
                dialog.FileFilter = fileFilter;
                result = dialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // The folder the user ended in is kept as the next starting folder; pressing
                    // OK with no selection leaves the path empty and ends the method below.
                    Ixberel.IO.Configuration.Configuration.User.UserDocPath = dialog.CurrentDir;
                    if (dialog.SelectedFiles.Length > 0)
                    {
                        strFilePath = dialog.SelectedFiles[0];
                    }
                }
            }
            else
            {
                string warningInfo = "";
                // Outside strict mode the start folder is checked for access first; on failure the
                // warning is shown and the desktop folder is used instead.
                bool hasDataAccess = BasicFunctions.CheckDataPathAccess(false, false, path, ref warningInfo);
                if (!hasDataAccess)
                {
                    Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(warningInfo, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    path = Ixberel.IO.Configuration.ConfigUser.UserDesktopFolder;
                }

                OpenFileDialog od = new OpenFileDialog();
                od.InitialDirectory = path;
                od.Filter = fileFilter;
                od.FilterIndex = 0;
                od.RestoreDirectory = false;
                od.Multiselect = false;
                result = od.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Ixberel.IO.Configuration.Configuration.User.UserDocPath = Path.GetDirectoryName(od.FileName);
                    strFilePath = od.FileName;
                }
            }
            
            // An empty path means the dialog was cancelled or nothing was selected.
            if (strFilePath.Length == 0)
            {
                return;
            }

            try
            {
                
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode node;
                string fileName;
                bool modified = false;

                // The file is read into xmlDoc through the data server client, which reports
                // through modified whether the file was flagged as changed; a flagged file is
                // refused through the catch below.
                VrfDataServerDllClient.ReadXmlDocumentFormFile(out xmlDoc, out fileName, strFilePath, ref modified, VrfDataServerDllClient.IsStrictMode);
                if (modified)
                {
                    throw new Exception("File is illegally modified!");
                }

                // The LANG and LANGUAGE edits change only the in-memory xmlDoc that is sent; the
                // chosen file is not written back here.
                int langPrintedValue = langPrinted ? 1 : 0;
                node = xmlDoc.DocumentElement.SelectSingleNode("PRINTING");
                if (node == null)
                {
                    node = xmlDoc.CreateElement("PRINTING");
                    xmlDoc.DocumentElement.AppendChild(node);
                }
                Ixberel.IO.Configuration.SettingFile.EditAttribute(xmlDoc, node, "LANG", langPrintedValue.ToString());

                // The LCID of the current thread's culture goes into LANGUAGE ID, e.g. en-US gives
                // ID="1033".
                int lcid = System.Threading.Thread.CurrentThread.CurrentCulture.LCID;
                
                XmlNode nodeLanguage = xmlDoc.DocumentElement.SelectSingleNode("LANGUAGE");
                if (nodeLanguage == null)
                {
                    nodeLanguage = xmlDoc.CreateElement("LANGUAGE");
                    xmlDoc.DocumentElement.AppendChild(nodeLanguage);
                }
                Ixberel.IO.Configuration.SettingFile.EditAttribute(xmlDoc, nodeLanguage, "ID", lcid.ToString());

                // A DOCUMENT element decides the command: with it, its SYMBOLRESULT children are
                // required and PrintDocument is sent; without it, SYMBOLRESULT elements directly
                // under the root are required and PrintSymbolresult is sent.
                XmlNode nodeDocReport = xmlDoc.DocumentElement.SelectSingleNode("DOCUMENT");
                if (nodeDocReport != null)
                {
                    XmlNodeList nodeListSymbolResult = nodeDocReport.SelectNodes("SYMBOLRESULT");
                    if (nodeListSymbolResult.Count == 0)
                    {
                        // A file with no symbol results is refused; the bare exception reaches the
                        // catch and its default message is shown after the prefix.
                        throw new Exception();
                    }
                    else
                    {
                        morpheusDevice.Send(CommandType.PrintDocument, xmlDoc);
                    }

                }
                else
                {
                    XmlNodeList nodeList = xmlDoc.DocumentElement.SelectNodes("SYMBOLRESULT");
                    if (nodeList.Count == 0)
                    {
                        throw new Exception();
                    }
                    else
                    {
                        morpheusDevice.Send(CommandType.PrintSymbolresult, xmlDoc);
                    }
                }                             
            }
            catch (Exception ex)
            {
                DocumentManager.ShowErrorMessage(null, "Can not send file to device!\n"+ ex.Message, MessageTypes.Error, true);
            }
        }

        /// <summary>
        /// Marks a 2D or 1D calibration reference request, depending on the device type, and shows
        /// the reference dialog, reusing one that is still visible.
        /// </summary>
        public void GenerateReferenceCard()
        {
            DeviceTypes serialnumber = DeviceType.Parse(morpheusDevice.SerialNumber);

            // MLV and MLV Cube, with or without Plus, are the 2D cases; they also call
            // RequestStartLiveScan(false) before the 2D marker is added.
            if (DeviceType.isTheSameDeviceIgnorPlus(serialnumber, DeviceTypes.DevMLV) ||
                DeviceType.isTheSameDeviceIgnorPlus(serialnumber, DeviceTypes.DevMLVCube))
            {
                RequestStartLiveScan(false);
                _pendingCommands.Add(PendingCommandTypes.GenerateCalibrationReference2D);
            }
            else
            {
                _pendingCommands.Add(PendingCommandTypes.GenerateCalibrationReference1D);
            }

            // A dialog that still exists but is hidden is closed and dropped so that a new one is
            // built below.
            if (_generateReferenceDialog != null && !_generateReferenceDialog.Visible)
            {
                _generateReferenceDialog.Close();
                _generateReferenceDialog = null;
            }

            if (_generateReferenceDialog == null)
            {
                _generateReferenceDialog = new GenerateCalibReferenceDialog(morpheusDevice);
                // The FormClosing handler clears the reference markers and this field when the
                // dialog closes.
                _generateReferenceDialog.FormClosing += new FormClosingEventHandler(this._generateReferenceDialog_FormClosing);
                _generateReferenceDialog.Owner = DocumentManager.MainFormApp;
            }
            // Owner is null when DocumentManager.MainFormApp is null, so focusing it is guarded.
            if (_generateReferenceDialog.Owner != null)
            {
                _generateReferenceDialog.Owner.Focus();
            }
            _generateReferenceDialog.StartPosition = FormStartPosition.CenterParent;
            _generateReferenceDialog.Show();
        }
                   
        /// <summary>
        /// Clears both calibration reference markers, detaches and disposes the dialog and reports
        /// the closed child dialog.
        /// </summary>
        private void _generateReferenceDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
           // On a forced close of the application nothing is cleaned up here, so the markers and
           // the field stay as they are.
           if (VrfDataServerDllClient.IsForceToCloseTW32)
            {
                return;
            }
           _pendingCommands.Remove(PendingCommandTypes.GenerateCalibrationReference2D);
            _pendingCommands.Remove(PendingCommandTypes.GenerateCalibrationReference1D);
            
            if (_generateReferenceDialog != null)
            {
                // Removing a new delegate instance works because delegates compare equal when
                // target and method match.
                _generateReferenceDialog.FormClosing -= new FormClosingEventHandler(this._generateReferenceDialog_FormClosing);
                _generateReferenceDialog.Dispose();
            }
            _generateReferenceDialog = null;
            
            BasicFunctions.OnChildDialogClosed(null);
        }

       #region Calibration

        /// <summary>
        /// Asks the device for its configuration; ProcessCalibrateDevice opens the calibration
        /// dialog once the ConfigDevice reply marker is also pending.
        /// </summary>
        public void RequestCalibrateDevice()
        {
            morpheusDevice.Send(CommandType.RequestConfigDevice);
            _pendingCommands.Add(PendingCommandTypes.RequestConfigCalibration);
        }

        /// <summary>
        /// Each step request drops the HasNextCalibrationSetp marker, closes a calibration progress
        /// dialog if one is held in _dialog, asks for the device configuration again and marks
        /// which step is waiting for it.
        /// </summary>
        public void RequestCalibrateDeviceStep1()
        {
            _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
            // The type test is false for a null _dialog or any other dialog type, so only a
            // progress dialog is closed here.
            if(_dialog is CalibrateProgressDialog)
            {
                _dialog.Close();
                _dialog = null;
            }
            morpheusDevice.Send(CommandType.RequestConfigDevice);
            _pendingCommands.Add(PendingCommandTypes.RequestConfigCalibrationSetp1);
        }

        /// <summary>
        /// Same sequence as step 1, marking step 2, which ProcessCalibrateDeviceStep2 waits for.
        /// </summary>
        public void RequestCalibrateDeviceStep2()
        {
            _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
            if (_dialog is CalibrateProgressDialog)
            {
                _dialog.Close();
                _dialog = null;
            }
            morpheusDevice.Send(CommandType.RequestConfigDevice);
            _pendingCommands.Add(PendingCommandTypes.RequestConfigCalibrationSetp2);
        }

        /// <summary>
        /// Same sequence as step 1, marking step 3.
        /// </summary>
        public void RequestCalibrateDeviceStep3()
        {
            _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
            if (_dialog is CalibrateProgressDialog)
            {
                _dialog.Close();
                _dialog = null;
            }
            morpheusDevice.Send(CommandType.RequestConfigDevice);
            _pendingCommands.Add(PendingCommandTypes.RequestConfigCalibrationSetp3);
        }

        /// <summary>
        /// Same sequence as step 1, marking step 4.
        /// </summary>
        public void RequestCalibrateDeviceStep4()
        {
            _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
            if (_dialog is CalibrateProgressDialog)
            {
                _dialog.Close();
                _dialog = null;
            }
            morpheusDevice.Send(CommandType.RequestConfigDevice);
            _pendingCommands.Add(PendingCommandTypes.RequestConfigCalibrationSetp4);
        }

        /// <summary>
        /// Same sequence as step 1, marking step 5.
        /// </summary>
        public void RequestCalibrateDeviceStep5()
        {
            _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
            if (_dialog is CalibrateProgressDialog)
            {
                _dialog.Close();
                _dialog = null;
            }
            morpheusDevice.Send(CommandType.RequestConfigDevice);
            _pendingCommands.Add(PendingCommandTypes.RequestConfigCalibrationSetp5);
        }
      
        /// <summary>
        /// Asks the device for its control configuration; the calibration settings open when it
        /// arrives (ProcessConfigCalibrateSettings).
        /// </summary>
        public void RequestConfigCalibrateSettings()
        {
            morpheusDevice.Send(CommandType.RequestConfigControl);
            _pendingCommands.Add(CommandType.RequestConfigControl);
            _pendingCommands.Add(PendingCommandTypes.RequestCalibrateSetting);
        }

        /// <summary>
        /// Runs only when the settings request and the ConfigControl reply are both pending; it
        /// removes both, shows the settings dialog filled from _config and sends back only the
        /// values the user changed.
        /// </summary>
        public void ProcessConfigCalibrateSettings()
        {
            if (!(_pendingCommands.Contains(PendingCommandTypes.RequestCalibrateSetting) & _pendingCommands.Contains(CommandType.ConfigControl)))
            {
                return;
            }
            _pendingCommands.Remove(PendingCommandTypes.RequestCalibrateSetting);
            _pendingCommands.Remove(CommandType.ConfigControl);

            ConfigCalibrateSettingsDialog dlg = new ConfigCalibrateSettingsDialog();

            string activeDeviceName = "Default";
            // -1 marks a value that could not be read, so it never matches what the dialog returns
            // and such a value is always written after OK.
            int oldValue = -1;
            int oldValue2 = -1;


            DeviceTypes type = DeviceType.Parse(morpheusDevice.SerialNumber);
            {
                XmlNode nodeDevices;
                string strDeviceName;
                XmlNode nodeDevice;

                try
                {
                    // Any missing element or attribute, or a non-numeric CALIBVALIDTIME, lands in
                    // the catch and shows 0; activeDeviceName may still have been set if only the
                    // CALIBRATE part failed.
                    nodeDevices = _config.DocumentElement["CONFIGDEVICE"]["DEVICES"];
                    strDeviceName = nodeDevices.Attributes["ACTIVE"].Value;
                    // Picks the DEVICE element whose NAME equals the DEVICES element's ACTIVE
                    // attribute.
                    nodeDevice = nodeDevices.SelectSingleNode("DEVICE[@NAME=\"" + strDeviceName + "\"]");
                    activeDeviceName = nodeDevice.Attributes["NAME"].Value;
                    
                    XmlNode nodeCalib = nodeDevice["CALIBRATE"];
                    {
                        int iCalibValidity = int.Parse(nodeCalib.Attributes["CALIBVALIDTIME"].Value);
                        dlg.CalibrationValidityTime = iCalibValidity;
                        oldValue = iCalibValidity;
                    }
                }
                catch
                {
                    dlg.CalibrationValidityTime = 0;
                }
            }

            // The dialog gets a device object built from the active device name and the parsed
            // serial number type, or "Default" when the name could not be read.
            dlg.Device = (IDevice)new DeviceBase(activeDeviceName, "", type);

            {
                XmlNode nodePassword;

                try
                {
                    nodePassword = _config.DocumentElement["CONFIGCONTROL"]["PASSWORD"];

                    {
                        int iNormalUserShouldNotCalibrate = int.Parse(nodePassword.Attributes["PROTECTCALIBRATION"].Value);
                        dlg.NormalUserShouldNotCalibrate = iNormalUserShouldNotCalibrate;
                        oldValue2 = iNormalUserShouldNotCalibrate;
                    }

                    // CanSetUserRight is set to true whichever branch runs.
                    dlg.CanSetUserRight = true;
                }
                catch
                {
                    // When the PROTECTCALIBRATION flag can't be read, the dialog starts at 1 while
                    // oldValue2 stays -1.
                    dlg.NormalUserShouldNotCalibrate = 1;
                    dlg.CanSetUserRight = true;
                }
            }

            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                // For example, CALIBVALIDTIME="30" changed to 60 in the dialog is written into
                // _config and the CONFIGDEVICE node is sent with ConfigDevice; left at 30, nothing
                // is sent.
                if (oldValue != dlg.CalibrationValidityTime)
                {
                    XmlNode nodeDevices;
                    string strDeviceName;
                    XmlNode nodeDevice;

                    try
                    {
                        nodeDevices = _config.DocumentElement["CONFIGDEVICE"]["DEVICES"];
                        strDeviceName = nodeDevices.Attributes["ACTIVE"].Value;
                        nodeDevice = nodeDevices.SelectSingleNode("DEVICE[@NAME=\"" + strDeviceName + "\"]");

                        {
                            XmlNode nodeCalib = nodeDevice["CALIBRATE"];
                            SettingFile.EditAttribute(_config, nodeCalib, "CALIBVALIDTIME", dlg.CalibrationValidityTime.ToString());
                        }
                        
                        XmlDocument xmlCommand = new XmlDocument();
                        xmlCommand.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                        // ((CommandType)CommandType.ConfigDevice).ToString().ToUpper() gives
                        // "CONFIGDEVICE", the node copied from _config into the new command
                        // document; the command is sent and its ConfigDeviceAck awaited only if
                        // the copy succeeds.
                        if (SettingFile.ReplaceNode(((CommandType)(CommandType.ConfigDevice)).ToString().ToUpper(), _config.DocumentElement, xmlCommand.DocumentElement))
                        {
                            morpheusDevice.Send(CommandType.ConfigDevice, xmlCommand);
                            _pendingCommands.Add(CommandType.ConfigDeviceAck);
                        }
                    }
                    catch
                    {
                    }
                }

                
                // If PROTECTCALIBRATION was missing (oldValue2 -1) and the user keeps the default
                // 1, 1 differs from -1, so a PASSWORD node is created if needed and the value is
                // sent.
                if ( dlg.CanSetUserRight && oldValue2 != dlg.NormalUserShouldNotCalibrate)
                {
                    XmlNode nodePassword;

                    try
                    {
                        nodePassword = _config.DocumentElement["CONFIGCONTROL"]["PASSWORD"];
                        if (nodePassword == null)
                        {
                            nodePassword = SettingFile.InsertNode(_config, _config.DocumentElement["CONFIGCONTROL"], "PASSWORD");
                        }
                        SettingFile.EditAttribute(_config, nodePassword, "PROTECTCALIBRATION", dlg.NormalUserShouldNotCalibrate.ToString());
                        
                        XmlDocument xmlCommand = new XmlDocument();
                        xmlCommand.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                        // The changed rights are sent as the CONFIGCONTROL node with the SET command,
                        // and its acknowledgement is awaited.
                        if (SettingFile.ReplaceNode(((CommandType)(CommandType.ConfigControl)).ToString().ToUpper(), _config.DocumentElement, xmlCommand.DocumentElement))
                        {
                            morpheusDevice.Send(CommandType.ConfigControl, xmlCommand);
                            _pendingCommands.Add(CommandType.ConfigControlAck);
                        }
                    }
                    catch
                    {
                    }
                }
                    
                // The local flag follows the dialog result after OK, whether or not sending the
                // change succeeded; 0 means normal users may calibrate.
                _normalUserCanCalibrate = (dlg.NormalUserShouldNotCalibrate == 0);
                
            }
        }

        /// <summary>
        /// Opens or refreshes the calibration dialog once the calibration request and the
        /// ConfigDevice reply are both pending, starting a live scan first for the 2D device types
        /// listed.
        /// </summary>
        private void ProcessCalibrateDevice()
        {
            if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigCalibration) && _pendingCommands.Contains(CommandType.ConfigDevice))
            {
                _pendingCommands.Remove(PendingCommandTypes.RequestConfigCalibration);

                DeviceTypes type = DeviceType.Parse(morpheusDevice.SerialNumber);
                // For the listed types RequestStartLiveScan is called with false for MLV, MLV Plus
                // and the four MLV_Cube variants, and with true for MLV Cube, MLV Cube Plus, CK2D
                // and CK2D Plus.
                if ((type == DeviceTypes.DevMLV) ||
                    (type == DeviceTypes.DevMLVPlus) ||
                    (type == DeviceTypes.DevMLVCube) ||
                    (type == DeviceTypes.DevMLVCubePlus) ||
                    (type == DeviceTypes.DevCK2D) ||
                    (type == DeviceTypes.DevCK2DPlus) ||
                    (type == DeviceTypes.MLV_Cube_Narrow) ||
                    (type == DeviceTypes.MLV_Cube_Wide) ||
                    (type == DeviceTypes.MLV_Cube_V2) ||
                    (type == DeviceTypes.MLV_Cube_Boost_V2)

                    )
                {
                    if ((type == DeviceTypes.DevMLV) ||
                        (type == DeviceTypes.DevMLVPlus) ||
                        (type == DeviceTypes.MLV_Cube_Narrow) ||
                        (type == DeviceTypes.MLV_Cube_Wide) ||
                        (type == DeviceTypes.MLV_Cube_V2) ||
                        (type == DeviceTypes.MLV_Cube_Boost_V2))
                    {
                        RequestStartLiveScan(false);
                    }
                    else
                    {
                        RequestStartLiveScan(true);
                    }
                }
                // The dialog is built only once and kept in _calibrateDialog; later calls reuse it
                // and only refresh its rights, error and configuration.
                if (_calibrateDialog == null)
                {
                    _calibrateDialog = new CalibrateDeviceDialog();
                    _calibrateDialog.Owner = DocumentManager.MainFormApp;
                    _calibrateDialog.DeviceVesion = morpheusDevice.SWVersion;
                    _calibrateDialog.FormClosing += new FormClosingEventHandler(this._calibrateDialog_FormClosing);
                    // The guard keeps a single IsAdjustmentDlgOpen marker in the shared list.
                    if (!_pendingCommands.Contains(PendingCommandTypes.IsAdjustmentDlgOpen))
                    {
                        _pendingCommands.Add(PendingCommandTypes.IsAdjustmentDlgOpen);
                    }
                    // XS2 or XS1P
                    if (DeviceType.is2DDevice(type))
                    {
                        _calibrateDialog.MyDeviceDoc = this;
                    }
                }

                _calibrateDialog.CanManage = HasRightToAdjustDevice();
                // A fresh calibration starts with no stored adjustment error and no input error in
                // the dialog, unlike the step methods, which pass on the translated last error.
                _adjustmentResultError = 0;
                _calibrateDialog.CalibDeviceDialogInputError = 0;

                _calibrateDialog.Config = new XmlDocument();
                _calibrateDialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                //need XS8 to give me this content
                SettingFile.ReplaceNode(((CommandType)(CommandType.ConfigControl)).ToString().ToUpper(), _config.DocumentElement, _calibrateDialog.Config.DocumentElement);  
                // The dialog is shown, and the ConfigDevice marker removed, only when the
                // CONFIGDEVICE node could be copied; otherwise that marker stays pending and the
                // dialog stays hidden.
                if (SettingFile.ReplaceNode("CONFIGDEVICE", _config.DocumentElement, _calibrateDialog.Config.DocumentElement))
                {
                    _calibrateDialog.Owner.Focus();               
                    _calibrateDialog.StartPosition = FormStartPosition.CenterParent;        
                    _calibrateDialog.Show();
                    _pendingCommands.Remove(CommandType.ConfigDevice);
                }
            }
        }
        /// <summary>
        /// To translate the massage-id into the id which can be shown.
        /// </summary>
        /// <param name="errorID"></param>
        /// <returns></returns>
        private int translateAdjustmentResultError(uint errorID)
        {
            // Unknown IDs return 0, the same value used for "no error", so
            // translateAdjustmentResultError(0) also gives 0; each known ID maps to one of 1, 2,
            // 4, 8, 16 or 32, with two IDs sharing 1.
            int error = 0;
            if (errorID == 1074266199)
            {
                error = 4;
            }
            else if (errorID == 1074266154)
            {
                error = 2;
            }
            else if (errorID == 1074266200)
            {
                error = 8;
            }
            else if (errorID == 1074266155)
            {
                error = 16;
            }
            else if (errorID == 1074270229 || errorID == 1074270239)
            {
                error = 1;
            }
            else if (errorID == 1074266177)
            {
                error = 32;
            }
            return error;
        }

        /// <summary>
        /// Step 1 counterpart of ProcessCalibrateDevice, acting when the step 1 marker and the
        /// ConfigDevice reply are both pending.
        /// </summary>
        private void ProcessCalibrateDeviceStep1()
        { 
            if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigCalibrationSetp1) && _pendingCommands.Contains(CommandType.ConfigDevice))
            {
                _pendingCommands.Remove(PendingCommandTypes.RequestConfigCalibrationSetp1);

                DeviceTypes type = DeviceType.Parse(morpheusDevice.SerialNumber);
                // Step 1 starts a live scan for a shorter type list than the full calibration:
                // false only for MLV and MLV Plus, true for the Cube, CK2D and the narrow and wide
                // Cube types.
                if ((type == DeviceTypes.DevMLV) ||
                    (type == DeviceTypes.DevMLVPlus) ||
                    (type == DeviceTypes.DevMLVCube) ||
                    (type == DeviceTypes.DevMLVCubePlus) ||
                    (type == DeviceTypes.DevCK2D) ||
                    (type == DeviceTypes.DevCK2DPlus) ||
                    (type == DeviceTypes.MLV_Cube_Narrow) ||
                    (type == DeviceTypes.MLV_Cube_Wide)

                    )
                {
                    if ((type == DeviceTypes.DevMLV) ||
                        (type == DeviceTypes.DevMLVPlus))
                    {
                        RequestStartLiveScan(false);
                    }
                    else
                    {
                        RequestStartLiveScan(true);
                    }
                }
                if (_calibrateDialog == null)
                {
                    // The step number only takes effect when the dialog is created here; an
                    // existing _calibrateDialog is reused as it is.
                    _calibrateDialog = new CalibrateDeviceDialog(1);
                    _calibrateDialog.Owner = DocumentManager.MainFormApp;
                    _calibrateDialog.DeviceVesion = morpheusDevice.SWVersion;
                    _calibrateDialog.FormClosing += new FormClosingEventHandler(this._calibrateDialog_FormClosing);
                    if (!_pendingCommands.Contains(PendingCommandTypes.IsAdjustmentDlgOpen))
                    {
                        _pendingCommands.Add(PendingCommandTypes.IsAdjustmentDlgOpen);
                    }
                    if (DeviceType.is2DDevice(type))
                    {
                        _calibrateDialog.MyDeviceDoc = this;
                    }                    
                }

                _calibrateDialog.CanManage = HasRightToAdjustDevice();
                // The last stored adjustment result is translated into the dialog's input error
                // code.
                _calibrateDialog.CalibDeviceDialogInputError = translateAdjustmentResultError(_adjustmentResultError);
                _calibrateDialog.Config = new XmlDocument();
                _calibrateDialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                SettingFile.ReplaceNode(((CommandType)(CommandType.ConfigControl)).ToString().ToUpper(), _config.DocumentElement, _calibrateDialog.Config.DocumentElement);
                if (SettingFile.ReplaceNode("CONFIGDEVICE", _config.DocumentElement, _calibrateDialog.Config.DocumentElement))
                {
                    _calibrateDialog.Owner.Focus();
                    _calibrateDialog.StartPosition = FormStartPosition.CenterParent;
                    _calibrateDialog.Show();
                    _pendingCommands.Remove(CommandType.ConfigDevice);
                }
            }
        }

        /// <summary>
        /// Step 2 counterpart, acting when the step 2 marker and the ConfigDevice reply are both
        /// pending.
        /// </summary>
        private void ProcessCalibrateDeviceStep2()
        {
            if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigCalibrationSetp2) && _pendingCommands.Contains(CommandType.ConfigDevice))
            {
                // HasNextCalibrationSetp is removed again here along with the step 2 marker.
                _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
                _pendingCommands.Remove(PendingCommandTypes.RequestConfigCalibrationSetp2);

                DeviceTypes type = DeviceType.Parse(morpheusDevice.SerialNumber);
                // In step 2 every listed type calls RequestStartLiveScan(true).
                if ((type == DeviceTypes.DevMLV) ||
                    (type == DeviceTypes.DevMLVPlus) ||
                    (type == DeviceTypes.DevMLVCube) ||
                    (type == DeviceTypes.DevMLVCubePlus) ||
                    (type == DeviceTypes.DevCK2D) ||
                    (type == DeviceTypes.DevCK2DPlus))
                {
                    RequestStartLiveScan(true);
                }
                if (_calibrateDialog == null)
                {
                    // As in step 1, the step number is used only when no calibration dialog exists
                    // yet.
                    _calibrateDialog = new CalibrateDeviceDialog(2);
                    _calibrateDialog.Owner = DocumentManager.MainFormApp;
                    _calibrateDialog.DeviceVesion = morpheusDevice.SWVersion;
                    _calibrateDialog.FormClosing += new FormClosingEventHandler(this._calibrateDialog_FormClosing);
                    if (!_pendingCommands.Contains(PendingCommandTypes.IsAdjustmentDlgOpen))
                    {
                        _pendingCommands.Add(PendingCommandTypes.IsAdjustmentDlgOpen);
                    }
                    if (DeviceType.is2DDevice(type))
                    {
                        _calibrateDialog.MyDeviceDoc = this;	// XS8 and XS1+ can also do the auto adjustment
                    }
                }
                _calibrateDialog.CanManage = HasRightToAdjustDevice();
                _calibrateDialog.CalibDeviceDialogInputError = translateAdjustmentResultError(_adjustmentResultError);
                _calibrateDialog.Config = new XmlDocument();
                _calibrateDialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                SettingFile.ReplaceNode(((CommandType)(CommandType.ConfigControl)).ToString().ToUpper(), _config.DocumentElement, _calibrateDialog.Config.DocumentElement);
                if (SettingFile.ReplaceNode("CONFIGDEVICE", _config.DocumentElement, _calibrateDialog.Config.DocumentElement))
                {
                    _calibrateDialog.Owner.Focus();
                    _calibrateDialog.StartPosition = FormStartPosition.CenterParent;
                    _calibrateDialog.Show();
                    _pendingCommands.Remove(CommandType.ConfigDevice);
                }
            }
        }
        #endregion
        #endregion
    }
}
