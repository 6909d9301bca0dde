/*
 * Handles the device, decoding, symbology, grade, aperture and password settings of a connected
 * verifier by copying single sections of the shared `_config` XML between that document, edit
 * dialogs and outgoing device messages. Each `Request*` method sends a request to `morpheusDevice`
 * and adds a marker to `_pendingCommands`. The matching `Process*` method does its work only once
 * both the marker and the reply entries are present in that list. It then opens a modal dialog on
 * a copy of the section, writes the accepted copy back into `_config` and sends it with an `Ack`
 * entry left pending. A failure in the device configuration path clears its pending entries and
 * reports a localized error.
 */
using System;
using System.Timers;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using Verifier.Document;
using Verifier.Device;
using Verifier.Network.Morpheus;

using Ixberel.VrfDataServerClient;
using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;


namespace Verifier.Controls
{
	/// <summary>
	/// Device document. Handles user's commands, and transfer them to
	/// the commands object queue.
	/// </summary>
	public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
	{
        /// <summary>
        /// Runs only once the request marker and both reply sections are pending. It shows a device
        /// dialog on a copy of `CONFIGDEVICE` and `CONFIGCONTROL` and, on OK, stores and resends
        /// each section separately. If the first copy fails, `ConfigDevice` and `ConfigControl`
        /// stay pending, but the marker is already gone, so nothing happens until a new request.
        /// </summary>
        private void ProcessConfigDevice()
        {
            DialogResult dlgResult;

            try
            {
                // All three entries must be present, so a reply that arrives before the other one
                // leaves this call doing nothing until it is called again.
                if (_pendingCommands.Contains(CommandType.RequestConfigDevice) && 
                    _pendingCommands.Contains(CommandType.ConfigDevice) && 
                    _pendingCommands.Contains(CommandType.ConfigControl))
                {
                    // The marker is removed before any dialog opens, so a later call made while
                    // the dialog is showing cannot start a second dialog.
                    _pendingCommands.Remove(CommandType.RequestConfigDevice);

                    dlgResult = DialogResult.None;

                    // The dialog edits a separate document that holds only the two sections,
                    // rather than `_config` itself, so a cancelled dialog leaves `_config`
                    // unchanged.
                    XmlDocument cfgNode = new XmlDocument();
                    cfgNode.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                    // The element name comes from the enum name in upper case, for example
                    // `CommandType.ConfigDevice` gives `CONFIGDEVICE`, the same name read directly
                    // further down.
                    if (SettingFile.ReplaceNode(CommandType.ConfigDevice.ToString().ToUpper(), _config.DocumentElement, cfgNode.DocumentElement) &&
                        SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(), _config.DocumentElement, cfgNode.DocumentElement))
                    {
                        bool isDevMode = false;
                        // A user or permission node that cannot be read counts as not being in
                        // developer mode, because the exception is swallowed and `isDevMode` stays
                        // false.
                        try
                        {
                            isDevMode = (Configuration.User.PermissionNode["DEVELOPER"] != null)  &&
                                (Configuration.User.PermissionNode["SUPPORTTEST"] != null);
                        }
                        catch (System.Exception) { }

                        // Both the `DEVELOPER` and the `SUPPORTTEST` permission must exist to get
                        // the extended dialog; with only one of them the standard dialog is used.
                        if (isDevMode)
                        {
                            ConfigDevicesDialog configDevicesDialog = new ConfigDevicesDialog();
                            configDevicesDialog.Config = cfgNode;
                            dlgResult = configDevicesDialog.ShowDialog();
                            if (dlgResult == DialogResult.OK)
                            {
                                cfgNode = configDevicesDialog.Config;
                            }
                            // The reset is sent whenever the dialog sets `DoLaserExchange`, even
                            // when the dialog result is not OK.
                            if (configDevicesDialog.DoLaserExchange)
                            {
                                morpheusDevice.Send(CommandType.Reset);
                            }
                        }
                        else
                        {
                            ConfigDeviceDialog configDeviceDialog = new ConfigDeviceDialog();
                            configDeviceDialog.Config = cfgNode;
                            dlgResult = configDeviceDialog.ShowDialog();
                            if (dlgResult == DialogResult.OK)
                            {
                                cfgNode = configDeviceDialog.Config;
                            }
                            if (configDeviceDialog.DoLaserExchange)
                            {
                                morpheusDevice.Send(CommandType.Reset);
                            }
                        }

                        // Both reply entries are cleared whatever the dialog result, so a
                        // cancelled dialog needs a fresh request to open again.
                        _pendingCommands.Remove(CommandType.ConfigDevice);
                        _pendingCommands.Remove(CommandType.ConfigControl);

                        if (dlgResult == DialogResult.OK)
                        {
                            if (Device.SWVersion < new Version("1.0.8.0"))
                            {
                                // Throws when `CONFIGDEVICE` or `DEVICES` is missing from the
                                // dialog result; the catch below then clears the pending state and
                                // shows the error.
                                XmlNodeList nodes = cfgNode.DocumentElement["CONFIGDEVICE"]["DEVICES"].SelectNodes("DEVICE");
                                for (int i = 0; i < nodes.Count; i++)
                                {
                                    XmlNode deviceNode = nodes[i];
                                    DeviceTypes deviceType = DeviceType.Parse(deviceNode.Attributes["TYPE"].Value);
                                    switch (deviceType)
                                    {
                                        case DeviceTypes.DevLD:
                                            // Only devices that carry a `CALIBRATE` child are
                                            // rewritten. Both `WHITECALIB` and `BLACKCALIB` must
                                            // be present on it, or reading `.Value` throws.
                                            if (deviceNode["CALIBRATE"] != null)
                                            {
                                                SettingFile.InsertAttribute(cfgNode, deviceNode, "WHITECALIB", deviceNode["CALIBRATE"].Attributes["WHITECALIB"].Value);
                                                deviceNode.Attributes.Remove(deviceNode["CALIBRATE"].Attributes["WHITECALIB"]);
                                                SettingFile.InsertAttribute(cfgNode, deviceNode, "BLACKCALIB", deviceNode["CALIBRATE"].Attributes["BLACKCALIB"].Value);
                                                deviceNode.Attributes.Remove(deviceNode["CALIBRATE"].Attributes["BLACKCALIB"]);
                                                // Dropping the `CALIBRATE` child leaves the
                                                // calibration values only as attributes on the
                                                // `DEVICE` element.
                                                deviceNode.RemoveChild(deviceNode["CALIBRATE"]);
                                            }
                                            break;
                                    }
                                }
                            }

                            // The edited section goes into `_config` first, and the outgoing
                            // message is then built again from `_config`, so the device receives
                            // exactly what is now stored.
                            if (SettingFile.ReplaceNode(CommandType.ConfigDevice.ToString().ToUpper(), cfgNode.DocumentElement, _config.DocumentElement))
                            {
                                // A fresh `VERIFIER` root holding only `CONFIGDEVICE` keeps the
                                // other sections of `_config` out of this message.
                                XmlDocument cfgTemp = new XmlDocument();
                                cfgTemp.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                                if (SettingFile.ReplaceNode(CommandType.ConfigDevice.ToString().ToUpper(), _config.DocumentElement, cfgTemp.DocumentElement))
                                {
                                    morpheusDevice.Send(CommandType.ConfigDevice, cfgTemp);
                                    _pendingCommands.Add(CommandType.ConfigDeviceAck);
                                }
                            }
                            // `CONFIGCONTROL` is stored and sent as its own message with its own
                            // `Ack` entry, independent of whether the `CONFIGDEVICE` step
                            // succeeded.
                            if (SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(), cfgNode.DocumentElement, _config.DocumentElement))
                            {
                                XmlDocument cfgTemp = new XmlDocument();
                                cfgTemp.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                                if (SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(), _config.DocumentElement, cfgTemp.DocumentElement))
                                {
                                    morpheusDevice.Send(CommandType.ConfigControl, cfgTemp);
                                    _pendingCommands.Add(CommandType.ConfigControlAck);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Repeats until a full pass finds none of the three entries, so every copy of each
                // entry is cleared even if it was added more than once.
                bool isProc = false;
                while (!isProc)
                {
                    isProc = true;
                    if (_pendingCommands.Contains(CommandType.RequestConfigDevice))
                    {
                        _pendingCommands.Remove(CommandType.RequestConfigDevice);
                        isProc = false;
                    }
                    if (_pendingCommands.Contains(CommandType.ConfigDevice))
                    {
                        _pendingCommands.Remove(CommandType.ConfigDevice);
                        isProc = false;
                    }
                    if (_pendingCommands.Contains(CommandType.ConfigDeviceAck))
                    {
                        _pendingCommands.Remove(CommandType.ConfigDeviceAck);
                        isProc = false;
                    }
                }
                // The English text is the fallback passed to the localizer under the message ID.
                string msg = @"Received configuration for device is invalid or damaged!";
                msg = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.InvalidConfigDevice", 
                    msg, 
                    "");
                DocumentManager.ShowErrorMessage(null, 
                    msg, 
                    MessageTypes.Error, 
                    true);
            }

            return;
        }

        /// <summary>
        /// Converts a received device list into the layout the dialogs use. For DevLD, `WHITECALIB`
        /// and `BLACKCALIB` move from the `DEVICE` element into a `CALIBRATE` child. For DevLD3 and
        /// DevLD3Plus, a `CALIBRATE` child is added with `WHITECALIB` set to "95". Other device
        /// types are left unchanged.
        /// </summary>
        private void CheckInConfigDevice(XmlNode xmlconfig)
        {
            // The caller must pass the section element that directly contains `DEVICES`. Every
            // `DEVICE` must have a `TYPE` attribute, or parsing throws out of this method.
            XmlNodeList nodes = xmlconfig["DEVICES"].SelectNodes("DEVICE"); 
            for (int d = 0; d < nodes.Count; d++)
            {
                XmlNode node = nodes[d];
                DeviceTypes deviceType = DeviceType.Parse(node.Attributes["TYPE"].Value);
                switch (deviceType)
                {
                    case DeviceTypes.DevLD:
                        // The attributes are moved only when a `CALIBRATE` child exists after the
                        // insert. A DevLD node without `WHITECALIB` or `BLACKCALIB` throws when
                        // `.Value` is read.
                        SettingFile.InsertNode(xmlconfig.OwnerDocument, node, "CALIBRATE");
                        if (node["CALIBRATE"] != null)
                        {
                            SettingFile.InsertAttribute(xmlconfig.OwnerDocument, node["CALIBRATE"], "WHITECALIB", node.Attributes["WHITECALIB"].Value);
                            node.Attributes.Remove(node.Attributes["WHITECALIB"]);
                            SettingFile.InsertAttribute(xmlconfig.OwnerDocument, node["CALIBRATE"], "BLACKCALIB", node.Attributes["BLACKCALIB"].Value);
                            node.Attributes.Remove(node.Attributes["BLACKCALIB"]);
                        }
                        break;
                    case DeviceTypes.DevLD3:
                    case DeviceTypes.DevLD3Plus:
                        // Both DevLD3 variants share this branch and get the same fixed white
                        // calibration value. They have no black calibration entry.
                        SettingFile.InsertNode(xmlconfig.OwnerDocument, node, "CALIBRATE");
                        if (node["CALIBRATE"] != null)
                        {
                            SettingFile.InsertAttribute(xmlconfig.OwnerDocument, node["CALIBRATE"], "WHITECALIB", "95");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stores a 2D aperture value on the active device in `_config` and sends the whole
        /// `CONFIGDEVICE` section. Any exception, such as a missing `DEVICES` node or a missing
        /// `ACTIVE` attribute, is swallowed, so nothing is sent and the caller is not told.
        /// </summary>
        public void RequestSend2DAperture(string aperture)
        {
            try
            {
                int value = 0;
                // The parse only checks the input: "12" passes and is stored as the original
                // string, while "12.5" or "" fails and the call does nothing.
                if (int.TryParse(aperture, out value))
                {
                    XmlNode devicesNode = _config.DocumentElement["CONFIGDEVICE"]["DEVICES"];
                    string strActiveDevice = devicesNode.Attributes["ACTIVE"].Value;
                    // The active device is found by matching its `NAME` attribute against the
                    // `ACTIVE` attribute of `DEVICES`. If no device matches, `activeDeviceNode` is
                    // null and the edit below fails inside the try.
                    XmlNode activeDeviceNode = devicesNode.SelectSingleNode("DEVICE[@NAME=\"" + strActiveDevice + "\"]");
                    SettingFile.EditAttribute(_config, activeDeviceNode, "APERTURE2D", aperture);
                    XmlDocument tempDoc = new XmlDocument();
                    tempDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                    // The full device section is sent even though only one attribute changed, and
                    // a `ConfigDeviceAck` is then expected.
                    if (SettingFile.ReplaceNode(CommandType.ConfigDevice.ToString().ToUpper(), _config.DocumentElement, tempDoc.DocumentElement))
                    {
                        morpheusDevice.Send(CommandType.ConfigDevice, tempDoc);
                        _pendingCommands.Add(CommandType.ConfigDeviceAck);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same flow as the 2D variant, but it writes the `APERTURE` attribute of the active
        /// device. An invalid integer string or any exception leaves nothing sent.
        /// </summary>
        public void RequestSendAperture(string aperture)
        {
            try
            {
                int value = 0;
                if (int.TryParse(aperture, out value))
                {
                    XmlNode devicesNode = _config.DocumentElement["CONFIGDEVICE"]["DEVICES"];
                    string strActiveDevice = devicesNode.Attributes["ACTIVE"].Value;
                    XmlNode activeDeviceNode = devicesNode.SelectSingleNode("DEVICE[@NAME=\"" + strActiveDevice + "\"]");
                    SettingFile.EditAttribute(_config, activeDeviceNode, "APERTURE", aperture);
                    XmlDocument tempDoc = new XmlDocument();
                    tempDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                    if (SettingFile.ReplaceNode(CommandType.ConfigDevice.ToString().ToUpper(), _config.DocumentElement, tempDoc.DocumentElement))
                    {
                        morpheusDevice.Send(CommandType.ConfigDevice, tempDoc);
                        _pendingCommands.Add(CommandType.ConfigDeviceAck);
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Starts the decoding dialog flow. `ProcessConfigDecoding` shows the dialog once the
        /// device's `ConfigDecode` reply is also pending.
        /// </summary>
        public void RequestConfigDecoding()
        {
            morpheusDevice.Send(CommandType.RequestConfigDecode);
            // The marker uses `PendingCommandTypes` rather than `CommandType`, which keeps it
            // apart from the reply entry of the same purpose.
            _pendingCommands.Add(PendingCommandTypes.RequestConfigDecoding);
        }

        /// <summary>
        /// Needs both the decoding request marker and a received `ConfigDecode` entry. Otherwise it
        /// returns and can be called again later.
        /// </summary>
        private void ProcessConfigDecoding()
        {
            if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigDecoding) && 
                _pendingCommands.Contains(CommandType.ConfigDecode))
            {
                // The marker is removed before the dialog opens, so repeated calls during the
                // modal dialog do not open a second one.
                _pendingCommands.Remove(PendingCommandTypes.RequestConfigDecoding);

                ConfigDecodingDialog dlg = new ConfigDecodingDialog();
                dlg.Config = new XmlDocument();
                dlg.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                // If the `CONFIGDECODE` section cannot be copied out of `_config`, no dialog is
                // shown, and the `ConfigDecode` entry stays pending.
                if (SettingFile.ReplaceNode(CommandType.ConfigDecode.ToString().ToUpper(), _config.DocumentElement, dlg.Config.DocumentElement))
                {
                    DialogResult dlgResult = dlg.ShowDialog();
                    // The reply entry is cleared after the dialog closes, whether or not the user
                    // pressed OK.
                    _pendingCommands.Remove(CommandType.ConfigDecode);
                    if (dlgResult == DialogResult.OK && 
                        SettingFile.ReplaceNode(CommandType.ConfigDecode.ToString().ToUpper(), dlg.Config.DocumentElement, _config.DocumentElement))
                    {
                        XmlDocument tempNode = new XmlDocument();
                        tempNode.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                        if (SettingFile.ReplaceNode(CommandType.ConfigDecode.ToString().ToUpper(), _config.DocumentElement, tempNode.DocumentElement))
                        {
                            morpheusDevice.Send(CommandType.ConfigDecode, tempNode);
                            _pendingCommands.Add(CommandType.ConfigDecodeAck);
                        }
                    }
                }
            }
        }

        public void RequestSendSelectedGrade(float selectedGrade)
        {
            XmlNode podConfigNode = _config.DocumentElement["CONFIGCODESPEC"];
            // For example, 3.5 becomes 35 and is written as "35.0", using the fixed
            // `DefaultCulture` so the decimal separator does not depend on the user's locale.
            selectedGrade *= 10;
            podConfigNode["NOMINAL"].Attributes["GRADE"].Value = selectedGrade.ToString("F1", 
                BasicFunctions.DefaultCulture);
            XmlDocument tempNode = new XmlDocument();
            tempNode.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
            // Only `CONFIGCODESPEC` is sent, in a fresh `VERIFIER` root, and a `ConfigCodeSpecAck`
            // is then expected.
            if (SettingFile.ReplaceNode(CommandType.ConfigCodeSpec.ToString().ToUpper(), _config.DocumentElement, tempNode.DocumentElement))
            {
                morpheusDevice.Send(CommandType.ConfigCodeSpec, tempNode);
                _pendingCommands.Add(CommandType.ConfigCodeSpecAck);
            }
        }

        /// <summary>
        /// Asks for both the decode and the verify sections. The wait cursor and the longer timer
        /// interval stay active until `ProcessConfigSymbologies` sees both replies.
        /// </summary>
        public void RequestConfigSymbologies()
        {
            Application.UseWaitCursor = true;
            // The timer is switched to the long interval here and reset to the normal interval in
            // `ProcessConfigSymbologies`; both values must stay paired.
            timer.Interval = _TIMERSTATUSLONG;
            timer.Enabled = true;
            morpheusDevice.Send(CommandType.RequestConfigDecode);
            morpheusDevice.Send(CommandType.RequestConfigVerify);
            _pendingCommands.Add(PendingCommandTypes.RequestConfigSymbologies);
        }

        /// <summary>
        /// Runs only when the request marker and both replies are pending. It restores the cursor
        /// and timer, edits both sections in one dialog and, on OK, stores and sends them as two
        /// separate messages.
        /// </summary>
        private void ProcessConfigSymbologies()
        {
            if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigSymbologies) && 
                _pendingCommands.Contains(CommandType.ConfigDecode) && 
                _pendingCommands.Contains(CommandType.ConfigVerify))
            {
                _pendingCommands.Remove(PendingCommandTypes.RequestConfigSymbologies);

                // The cursor and timer are restored as soon as both replies are in, before the
                // dialog and even if the section copy below fails.
                Application.UseWaitCursor = false;
                timer.Enabled = false;
                timer.Interval = _TIMERSTATUSNORMAL;

                // The static version is set before the dialog is created, so the new instance can
                // use it from construction on.
                ConfigSymbologiesDialog.VerifierVersion = morpheusDevice.SWVersion;
                ConfigSymbologiesDialog dlg = new ConfigSymbologiesDialog();
                dlg.Config = new XmlDocument();
                dlg.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                // Both sections must be copied into the dialog document, or the dialog is not
                // shown and both reply entries stay pending.
                if (SettingFile.ReplaceNode(CommandType.ConfigDecode.ToString().ToUpper(), _config.DocumentElement, dlg.Config.DocumentElement) && 
                    SettingFile.ReplaceNode(CommandType.ConfigVerify.ToString().ToUpper(), _config.DocumentElement, dlg.Config.DocumentElement))
                {
                    // The two reply entries are cleared after the modal dialog returns, for any
                    // result.
                    DialogResult dlgResult = dlg.ShowDialog();
                    _pendingCommands.Remove(CommandType.ConfigDecode);
                    _pendingCommands.Remove(CommandType.ConfigVerify);
                    if (dlgResult == DialogResult.OK && 
                        SettingFile.ReplaceNode(CommandType.ConfigDecode.ToString().ToUpper(), dlg.Config.DocumentElement, _config.DocumentElement) && 
                        SettingFile.ReplaceNode(CommandType.ConfigVerify.ToString().ToUpper(), dlg.Config.DocumentElement, _config.DocumentElement))
                    {
                        // Each section is sent in its own message with its own `Ack` entry.
                        XmlDocument tempNode = new XmlDocument();
                        tempNode.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                        if (SettingFile.ReplaceNode(CommandType.ConfigDecode.ToString().ToUpper(), _config.DocumentElement, tempNode.DocumentElement))
                        {
                            morpheusDevice.Send(CommandType.ConfigDecode, tempNode);
                            _pendingCommands.Add(CommandType.ConfigDecodeAck);
                        }
                        // Reloading the document resets it to an empty `VERIFIER` root, so the
                        // verify message does not also contain `CONFIGDECODE`.
                        tempNode.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                        if (SettingFile.ReplaceNode(CommandType.ConfigVerify.ToString().ToUpper(), _config.DocumentElement, tempNode.DocumentElement))
                        {
                            morpheusDevice.Send(CommandType.ConfigVerify, tempNode);
                            _pendingCommands.Add(CommandType.ConfigVerifyAck);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the password and user management flow. With user management enabled, it also
        /// requests the user list, and `ProcessConfigPassWordAndUserManager` then waits for both
        /// replies.
        /// </summary>
        public void RequestConfigPassWord()
        {
            if (morpheusDevice.SWVersion != null && morpheusDevice.SWVersion < new Version("1.0.11.1")) return;
            //pendings.. Then handle the reply when it returns
            _pendingCommands.Add(PendingCommandTypes.RequestConfigPassWord);
            // The marker is added before the request is sent, so a reply handled straight away
            // still finds it.
            morpheusDevice.Send(CommandType.RequestConfigControl);
            // Whether `RequestUserList` is sent decides which entries the process method waits
            // for, so `_hasUserMangeFunction` must not change between request and reply.
            if (_hasUserMangeFunction)
            {
                morpheusDevice.Send(CommandType.RequestUserList);
            }
        }

        /// <summary>
        /// Shows the password dialog in disconnected mode without admin rights. In strict mode,
        /// pressing OK logs the user out through the document manager.
        /// </summary>
        public void ProcessPWDAndUserManagerDisconnected()
        {
            ConfigPassWordDialog configPwErrorDialog = new ConfigPassWordDialog();
            configPwErrorDialog.IsUserManagerPossible = true;
            configPwErrorDialog.DeviceDisconnected = true;
            configPwErrorDialog.HasAdminRight = false;
            configPwErrorDialog.ActiveUser = OwnerDocument.DocumentManager.ActiveUser;
            DialogResult dlgResult = configPwErrorDialog.ShowDialog();
            // Outside strict mode, OK has no further effect here.
            if (dlgResult == DialogResult.OK && VrfDataServerDllClient.IsStrictMode)
            {
                DocumentManager.doLogoutInGMPMode(true, false);
            }
        }

        /// <summary>
        /// Opens the password and user dialog once the replies it needs are pending. It first works
        /// out the admin right and, in strict mode, closes child documents. After the dialog it
        /// sends the messages that match the dialog's chosen action.
        /// </summary>
        private void ProcessConfigPassWordAndUserManager()
        {
            bool isProc = false;
            // A snapshot of the flag, so the readiness test and the dialog use the same value even
            // if the field changes during the modal dialog.
            bool hasOldProcess = _hasUserMangeFunction;
            // Without user management, only `ConfigControl` is needed. With it, both
            // `ConfigControl` and `UserList` must be pending.
            if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigPassWord))
            {
                if (!hasOldProcess)
                {
                    isProc = _pendingCommands.Contains(CommandType.ConfigControl);
                }
                else
                {
                    isProc = _pendingCommands.Contains(CommandType.ConfigControl);
                    isProc &= _pendingCommands.Contains(CommandType.UserList);
                }
            }

            // All three entries are removed together. Removing `UserList` when it was never
            // requested has no effect on the result.
            if (isProc)
            {
                _pendingCommands.Remove(PendingCommandTypes.RequestConfigPassWord);
                _pendingCommands.Remove(CommandType.ConfigControl);
                _pendingCommands.Remove(CommandType.UserList);

                // Defaults to true, so with user management active but no active user, admin
                // rights are granted.
                bool hasAdminRight = true;

                // The non-short-circuit `&` gives the same result as `&&` here because both
                // operands are plain fields.
                if (_isUserManagePossible & _isUserManageActive)
                {
                    if (_activeUser != null)
                    {
                        hasAdminRight = HasRightToAdminUsers();
                    }
                }
                else
                    hasAdminRight = !_passWordRequired;

                // In strict mode, an admin must have all child documents closed before the dialog
                // opens.
                if (VrfDataServerDllClient.IsStrictMode)
                {
                    if (hasAdminRight)
                    {
                        bool isClosed = false;
                        Application.UseWaitCursor = true;
                        // The user is asked about saving each document. `isClosed` decides whether
                        // the error message below appears when closing fails.
                        bool boSuccess = DocumentManager.CloseAllChildDocuments(this as IDocument, RequireSaveTypes.Ask, ref isClosed);
                        // When closing fails, the method returns without showing the dialog, and
                        // the pending entries are already gone, so the user must request again.
                        if (!boSuccess)
                        {
                            if (!isClosed)
                            {
                                String msg = @"Some documents in document explorer can not be closed. Please close it first.";
                                BasicFunctions.ShowWindowsMessageBox(
                                    @"TransWin32.ErrorMsg.CannotCloseSomeDocuments",
                                    msg,
                                    @"",
                                    WinMessageBoxDialogType.Ok,
                                    WinMessageBoxMessageType.Error);
                            }
                            Application.UseWaitCursor = false;
                            return;
                        }
                        Application.UseWaitCursor = false;
                    }
                }
                
                // Unlike the device path, the results of these copies are not checked. The dialog
                // opens even if a section was missing from `_config`.
                DialogResult dlgResult = DialogResult.None;
                XmlDocument cfgNode = new XmlDocument();
                cfgNode.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(), _config.DocumentElement, cfgNode.DocumentElement);
                SettingFile.ReplaceNode(CommandType.UserList.ToString().ToUpper(), _config.DocumentElement, cfgNode.DocumentElement);

                ConfigPassWordDialog configPwDialog = new ConfigPassWordDialog();
                configPwDialog.Config = cfgNode;
                // The dialog receives the snapshot flag rather than the `_isUserManagePossible`
                // value used for the admin check above.
                configPwDialog.IsUserManagerPossible = hasOldProcess;
                configPwDialog.OldPasswordOnDevice = _deviceSavedPassWord;
                configPwDialog.ActiveUser = OwnerDocument.DocumentManager.ActiveUser;
                configPwDialog.HasAdminRight = hasAdminRight;
                // Takes the default password from the serial number. A serial number that is null
                // throws, the exception is swallowed, and no default is set.
                try
                {
                    // For example, "AB-1234-X" gives "1234" from the second part, and "1234" with
                    // no dash gives "1234" itself.
                    string serialnumber = morpheusDevice.SerialNumber;
                    string[] parts = serialnumber.Split('-');
                    if (parts.Length >= 2)
                    {
                        configPwDialog.DefaultPassword = parts[1];
                    }
                    else if (parts.Length >= 1)
                    {
                        configPwDialog.DefaultPassword = parts[0];
                    }
                    else
                    {
                        configPwDialog.DefaultPassword = "";
                    }
                }
                catch
                { 
                }

                dlgResult = configPwDialog.ShowDialog();
                if (dlgResult == DialogResult.OK)
                {
                    cfgNode = configPwDialog.Config;
                }

                // Cancelling skips all device messages, but the title is still regenerated
                // afterwards.
                if (dlgResult == DialogResult.OK)
                {
                    // These four actions change `CONFIGCONTROL`, so the edited section is stored
                    // in `_config` and resent with a `ConfigControlAck` expected. Delete and
                    // activate then also send their own user-list message below.
                    if (configPwDialog.DlgAction == ConfigPasswordDialogAction.ChangePassword || 
                        configPwDialog.DlgAction == ConfigPasswordDialogAction.DeletePassword ||
                        configPwDialog.DlgAction == ConfigPasswordDialogAction.ChangeUserName ||
                        configPwDialog.DlgAction == ConfigPasswordDialogAction.ActivatePassword)
                    {
                        if (SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(), cfgNode.DocumentElement, _config.DocumentElement))
                        {
                            XmlDocument tempNode = new XmlDocument();
                            tempNode.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                            if (SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(), _config.DocumentElement, tempNode.DocumentElement))
                            {
                                morpheusDevice.Send(CommandType.ConfigControl, tempNode);
                                _pendingCommands.Add(CommandType.ConfigControlAck);
                            }
                        }
                    }
                    // Deleting the password also switches off the device user list. The current
                    // user's name is sent with `DEACTIVATED` set to "1".
                    if (configPwDialog.DlgAction == ConfigPasswordDialogAction.DeletePassword)
                    {
                        cfgNode = new XmlDocument();
                        // The root already contains the `DEACTIVATEUSERLIST` element, so
                        // `SelectSingleNode` below finds it.
                        cfgNode.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER><DEACTIVATEUSERLIST/></VERIFIER>");
                        XmlNode nodeDeactivate = cfgNode.DocumentElement.SelectSingleNode("DEACTIVATEUSERLIST");
                        SettingFile.EditAttribute(cfgNode, nodeDeactivate, "DEACTIVATED", "1");
                        try
                        {
                            string username = Configuration.User.GetUserReadableName();
                            SettingFile.EditAttribute(cfgNode, nodeDeactivate, "ENCODE", XmlValueEncodings.Base64.ToString());
                            // The name is UTF-8 bytes in Base64, for example "abc" becomes "YWJj",
                            // and `ENCODE` declares that form. If reading the name fails, the
                            // message is still sent without `ENCODE` and `NAME`.
                            SettingFile.EditAttribute(cfgNode, nodeDeactivate, "NAME", Convert.ToBase64String(System.Text.UTF8Encoding.UTF8.GetBytes(username)));
                        }
                        catch
                        { 
                        }
                        morpheusDevice.Send(CommandType.DeactivateUserList, cfgNode);
                    }
                    else if (configPwDialog.DlgAction == ConfigPasswordDialogAction.ActivatePassword)
                    {
                        // Activation sends the first action user's name and password. It relies on
                        // the dialog supplying at least one entry in `ActionUsers`.
                        cfgNode = new XmlDocument();
                        cfgNode.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER><REACTIVATEUSERLIST/></VERIFIER>");

                        XmlNode nodeReActive = cfgNode.DocumentElement.SelectSingleNode("REACTIVATEUSERLIST");
                        // The `NAME` value is Base64-encoded only when that user's `TxtEncoding`
                        // is `Base64`; otherwise the plain name is written, and `ENCODE` records
                        // which form was used.
                        XmlNode aUserNode = SettingFile.InsertNode(cfgNode, nodeReActive, "USER");
                        SettingFile.EditAttribute(cfgNode, aUserNode, "ENCODE", configPwDialog.ActionUsers[0].TxtEncoding.ToString());
                        if (configPwDialog.ActionUsers[0].TxtEncoding == XmlValueEncodings.Base64)
                        {
                            SettingFile.EditAttribute(cfgNode, aUserNode, "NAME", Convert.ToBase64String(System.Text.UTF8Encoding.UTF8.GetBytes(configPwDialog.ActionUsers[0].Name)));
                        }
                        else
                        {
                            SettingFile.EditAttribute(cfgNode, aUserNode, "NAME", configPwDialog.ActionUsers[0].Name);
                        }
                        SettingFile.EditAttribute(cfgNode, aUserNode, "PASSWORD", configPwDialog.ActionUsers[0].Password);

                        // The password is kept in Base64 form, and the `ActivateUserManagement`
                        // marker is added, so that the device's reply to the reactivation can be
                        // matched later.
                        _lastPasswordBase64 = Convert.ToBase64String(System.Text.UTF8Encoding.UTF8.GetBytes(configPwDialog.ActionUsers[0].Password));
                        _pendingCommands.Add(PendingCommandTypes.ActivateUserManagement);

                        morpheusDevice.Send(CommandType.ReactivateUserList, cfgNode);
                    }
                    else if (configPwDialog.DlgAction == ConfigPasswordDialogAction.ExportUserList)
                    {
                        // Export goes through a new user-list request instead of using the list
                        // already loaded for this dialog.
                        RequestUserList(1);
                    }
                    else if (configPwDialog.DlgAction == ConfigPasswordDialogAction.ChangeUserPassword)
                    {
                        // A password change sends the user's current password together with
                        // `NEWPASSWORD` from the dialog. Any failure while building the message is
                        // swallowed, and nothing is sent.
                        try
                        {
                            XmlDocument tmpCfg = new XmlDocument();
                            tmpCfg.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER><USERCHANGE/></VERIFIER>");

                            XmlNode newNode = SettingFile.InsertNode(tmpCfg, tmpCfg.DocumentElement["USERCHANGE"], "USER");
                            SettingFile.EditAttribute(tmpCfg, newNode, "ENCODE", configPwDialog.ActionUsers[0].TxtEncoding.ToString());
                            if (configPwDialog.ActionUsers[0].TxtEncoding == XmlValueEncodings.Base64)
                            {
                                SettingFile.EditAttribute(tmpCfg, newNode, "NAME", Convert.ToBase64String(System.Text.UTF8Encoding.UTF8.GetBytes(configPwDialog.ActionUsers[0].Name)));
                            }
                            else
                            {
                                SettingFile.EditAttribute(tmpCfg, newNode, "NAME", configPwDialog.ActionUsers[0].Name);
                            }
                            SettingFile.EditAttribute(tmpCfg, newNode, "PASSWORD", configPwDialog.ActionUsers[0].Password);
                            SettingFile.EditAttribute(tmpCfg, newNode, "NEWPASSWORD", configPwDialog.NewPassWord);
                            morpheusDevice.Send(CommandType.UserChange, tmpCfg);
                        }
                        catch
                        { 
                        }
                    }
                    else if (configPwDialog.DlgAction == ConfigPasswordDialogAction.LogoutUser)
                    {
                        // In strict mode, logout goes through the document manager; otherwise a
                        // logout request goes to the device.
                        try
                        {
                            if (VrfDataServerDllClient.IsStrictMode)
                            {
                                DocumentManager.doLogoutInGMPMode(true, false);
                            }
                            else 
                            {
                                RequestUserLogout();
                            }
                        }
                        catch
                        { 
                        }
                    }
                    else if (configPwDialog.DlgAction == ConfigPasswordDialogAction.InputPassword)
                    {
                        InputPassWord();
                    }
                    else if (configPwDialog.DlgAction == ConfigPasswordDialogAction.CloseApplication)
                    {
                        // Returns early, so the title is not regenerated when the application is
                        // being closed.
                        configPwDialog = null;
                        DocumentManager.MainFormApp.Close();
                        return;
                    }
                }

                ((this.Department as IDocument)).GenerateTitle();
              
            }
        }
        
        /// <summary>
        /// Passes a changed control configuration from a received event to
        /// `OnConfigControlChanged`. An event with no `Tag` is ignored.
        /// </summary>
        private void ReceivedPassWordChanged(DataReceivedEventArgs e)
        {
            if (e.Tag == null)
            {
                return;
            }

            // A `Tag` that is not an `XmlDocument` gives null here, and that null is passed on to
            // the event arguments.
            XmlDocument doc = e.Tag as XmlDocument;
            // Exceptions thrown by the event handlers are swallowed, so one failing handler cannot
            // break the receive path that calls this method.
            try
            {
                OnConfigControlChanged(new Verifier.Device.DeviceEventArgs(this.morpheusDevice, doc));
            }
            catch
            { 
            }
        }

	}
}
