/*
 * Runs steps 3 to 5 of the device calibration flow and turns the calibration dialog's close into
 * device commands. Each step method does nothing until both its step-request flag and a
 * ConfigDevice entry are pending in _pendingCommands. It then creates or refreshes the
 * CalibrateDeviceDialog with a copy of the STATUS and CONFIGDEVICE nodes from _config and shows
 * it. When that dialog closes, _calibrateDialog_FormClosing sends a cancel request on Cancel, or
 * calibration config chosen by step and firmware version on OK. ReceivedCalibrateAck then closes
 * any calibration dialog and shows a CalibrateProgressDialog. _pendingCommands is the shared state
 * that gates steps, marks open dialogs and records awaited acks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using Ixberel.IO.Configuration;
using Ixberel.IO.Report;
using Ixberel.VrfDataServerClient;

using Verifier.Device;
using Verifier.Document;
using Verifier.Network.Morpheus;

namespace Verifier.Controls
{
    public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
    {
        /// <summary>
        /// Both flags must be pending. The step flags are removed at once, so a repeated call does
        /// nothing unless the step is requested again.
        /// </summary>
        private void ProcessCalibrateDeviceStep3()
        {
            if (this._pendingCommands.Contains(PendingCommandTypes.RequestConfigCalibrationSetp3) && this._pendingCommands.Contains(CommandType.ConfigDevice))
            {
                this._pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
                this._pendingCommands.Remove(PendingCommandTypes.RequestConfigCalibrationSetp3);

                // The device family comes from the serial number; MLV, MLV Cube and CK2D variants
                // restart live scanning (argument true) before the dialog appears.
                Verifier.Device.DeviceTypes deviceType = Verifier.Device.DeviceType.Parse(this.morpheusDevice.SerialNumber);
                if (deviceType == DeviceTypes.DevMLV || deviceType == DeviceTypes.DevMLVPlus || deviceType == DeviceTypes.DevMLVCube || deviceType == DeviceTypes.DevMLVCubePlus || deviceType == DeviceTypes.DevCK2D || deviceType == DeviceTypes.DevCK2DPlus)
                {
                    this.RequestStartLiveScan(true);
                }

                // A dialog still open from an earlier step is reused as it is, and only its
                // rights, error and config below are refreshed. The step number 3 applies only to
                // a newly created dialog.
                if (this._calibrateDialog == null)
                {
                    this._calibrateDialog = new CalibrateDeviceDialog(3);                    
                    this._calibrateDialog.Owner = DocumentManager.MainFormApp;
                    this._calibrateDialog.DeviceVesion = this.morpheusDevice.SWVersion;

                    // The close handler is attached once per created dialog and detached again at
                    // the end of _calibrateDialog_FormClosing.
                    this._calibrateDialog.FormClosing += new FormClosingEventHandler(_calibrateDialog_FormClosing);
                    // The open-dialog flag is added only when absent. _calibrateDialog_FormClosing
                    // clears it on the first line.
                    if (!this._pendingCommands.Contains(PendingCommandTypes.IsAdjustmentDlgOpen))
                    {
                        this._pendingCommands.Add(PendingCommandTypes.IsAdjustmentDlgOpen);
                    }
                    // Only 2D devices get a back reference to this document.
                    if (DeviceType.is2DDevice(deviceType))
                    {
                        this._calibrateDialog.MyDeviceDoc = (IDocumentDevice)this;
                    }
                }
                // Rights and the translated adjustment error are refreshed on every call,
                // including for a reused dialog.
                this._calibrateDialog.CanManage = this.HasRightToAdjustDevice();
                this._calibrateDialog.CalibDeviceDialogInputError = translateAdjustmentResultError(this._adjustmentResultError);
                // Each call replaces the dialog's config with an empty VERIFIER root, so nothing
                // from an earlier step carries over.
                this._calibrateDialog.Config = new XmlDocument();
                this._calibrateDialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                // Copies the STATUS node (CommandType.Status in upper case) from _config into the
                // dialog config; a failed copy is ignored.
                SettingFile.ReplaceNode(CommandType.Status.ToString().ToUpper(), this._config.DocumentElement, this._calibrateDialog.Config.DocumentElement);
                // The dialog is shown, and ConfigDevice consumed, only if CONFIGDEVICE could be
                // copied. Otherwise ConfigDevice stays pending, but the step flag is already gone.
                if (SettingFile.ReplaceNode("CONFIGDEVICE", this._config.DocumentElement, this._calibrateDialog.Config.DocumentElement))
                {
                    this._calibrateDialog.Owner.Focus();
                    this._calibrateDialog.StartPosition = FormStartPosition.CenterParent;
                    this._calibrateDialog.Show();
                    // Removing ConfigDevice marks the received device config as used by this step.
                    this._pendingCommands.Remove(CommandType.ConfigDevice);
                }
            }
        }

        /// <summary>
        /// Same sequence as step 3, except it does not restart live scanning and parses the device
        /// type only when creating the dialog.
        /// </summary>
        private void ProcessCalibrateDeviceStep4()
        {
            if (this._pendingCommands.Contains(PendingCommandTypes.RequestConfigCalibrationSetp4) && this._pendingCommands.Contains(CommandType.ConfigDevice))
            {
                this._pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
                this._pendingCommands.Remove(PendingCommandTypes.RequestConfigCalibrationSetp4);

                if (this._calibrateDialog == null)
                {
                    this._calibrateDialog = new CalibrateDeviceDialog(4);
                    this._calibrateDialog.Owner = DocumentManager.MainFormApp;
                    this._calibrateDialog.DeviceVesion = this.morpheusDevice.SWVersion;

                    this._calibrateDialog.FormClosing += new FormClosingEventHandler(_calibrateDialog_FormClosing);
                    Verifier.Device.DeviceTypes deviceType = Verifier.Device.DeviceType.Parse(this.morpheusDevice.SerialNumber);
                    if (!this._pendingCommands.Contains(PendingCommandTypes.IsAdjustmentDlgOpen))
                    {
                        this._pendingCommands.Add(PendingCommandTypes.IsAdjustmentDlgOpen);
                    }
                    if (DeviceType.is2DDevice(deviceType))
                    {
                        this._calibrateDialog.MyDeviceDoc = (IDocumentDevice)this;
                    }
                }
                this._calibrateDialog.CanManage = this.HasRightToAdjustDevice();
                this._calibrateDialog.CalibDeviceDialogInputError = translateAdjustmentResultError(this._adjustmentResultError);
                this._calibrateDialog.Config = new XmlDocument();
                this._calibrateDialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                SettingFile.ReplaceNode(CommandType.Status.ToString().ToUpper(), this._config.DocumentElement, this._calibrateDialog.Config.DocumentElement);

                if (SettingFile.ReplaceNode("CONFIGDEVICE", this._config.DocumentElement, this._calibrateDialog.Config.DocumentElement))
                {
                    this._calibrateDialog.Owner.Focus();
                    this._calibrateDialog.StartPosition = FormStartPosition.CenterParent;
                    this._calibrateDialog.Show();
                    this._pendingCommands.Remove(CommandType.ConfigDevice);
                }
            }
        }

        /// <summary>
        /// Same sequence as step 4, with step number 5 for a newly created dialog.
        /// </summary>
        private void ProcessCalibrateDeviceStep5()
        {
            if (this._pendingCommands.Contains(PendingCommandTypes.RequestConfigCalibrationSetp5) && this._pendingCommands.Contains(CommandType.ConfigDevice))
            {
                this._pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
                this._pendingCommands.Remove(PendingCommandTypes.RequestConfigCalibrationSetp5);
                

                if (this._calibrateDialog == null)
                {
                    this._calibrateDialog = new CalibrateDeviceDialog(5);
                    this._calibrateDialog.Owner = DocumentManager.MainFormApp;
                    this._calibrateDialog.DeviceVesion = this.morpheusDevice.SWVersion;

                    this._calibrateDialog.FormClosing += new FormClosingEventHandler(_calibrateDialog_FormClosing);
                    Verifier.Device.DeviceTypes deviceType = Verifier.Device.DeviceType.Parse(this.morpheusDevice.SerialNumber);
                    if (!this._pendingCommands.Contains(PendingCommandTypes.IsAdjustmentDlgOpen))
                    {
                        this._pendingCommands.Add(PendingCommandTypes.IsAdjustmentDlgOpen);
                    }
                    if (DeviceType.is2DDevice(deviceType))
                    {
                        this._calibrateDialog.MyDeviceDoc = (IDocumentDevice)this;
                    }

                }
                
                this._calibrateDialog.CanManage = this.HasRightToAdjustDevice();
                this._calibrateDialog.CalibDeviceDialogInputError = translateAdjustmentResultError(this._adjustmentResultError);
                this._calibrateDialog.Config = new XmlDocument();
                this._calibrateDialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                SettingFile.ReplaceNode(CommandType.Status.ToString().ToUpper(), this._config.DocumentElement, this._calibrateDialog.Config.DocumentElement);

                if (SettingFile.ReplaceNode("CONFIGDEVICE", this._config.DocumentElement, this._calibrateDialog.Config.DocumentElement))
                {
                    this._calibrateDialog.Owner.Focus();
                    this._calibrateDialog.StartPosition = FormStartPosition.CenterParent;
                    this._calibrateDialog.Show();
                    this._pendingCommands.Remove(CommandType.ConfigDevice);
                }
            }
        }

        /// <summary>
        /// The open flag and adjustment error are reset before anything else, so they are cleared
        /// even on the early return below.
        /// </summary>
        private void _calibrateDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            this._pendingCommands.Remove(PendingCommandTypes.IsAdjustmentDlgOpen);
            this._adjustmentResultError = 0;
            if (this._calibrateDialog != null)
            {
                // Detaches the dialog from the device and clears the overlay text. Any exception,
                // such as View not being a MorpheusDeviceView, is swallowed.
                this._calibrateDialog.removeDeviceHandler();
                try
                {
                    (this.View as MorpheusDeviceView).AddTextOnImage("");
                }
                catch { }
            }

            // On a forced close the handler returns without sending commands, without detaching
            // itself and without clearing _calibrateDialog.
            if (VrfDataServerDllClient.IsForceToCloseTW32)
                return;

            if (this._calibrateDialog != null)
            {
                // Cancel tells the device to abort. Both sends are attempted independently.
                if (this._calibrateDialog.DialogResult == DialogResult.Cancel)
                {
                    
                    try
                    {
                        
                        // Builds <VERIFIER><TARGETGUI ACTION="CancelCalibration"/></VERIFIER> and
                        // sends it as ConfigSystem. A failure here is swallowed so the
                        // device-specific stop below still runs.
                        XmlDocument Config = new XmlDocument();
                        Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                        XmlNode node = SettingFile.InsertNode(Config, Config.DocumentElement, "TARGETGUI");
                        SettingFile.EditAttribute(Config, node, "ACTION", "CancelCalibration"); 
                        this.morpheusDevice.Send(CommandType.ConfigSystem, Config);                                                 
                    }
                    catch { }

                    if (this.morpheusDevice != null)
                    {
                        // MLV Cube variants stop their predefined action. Every other type gets
                        // CancelAdjust.
                        DeviceTypes deviceType = DeviceType.Parse(this.morpheusDevice.SerialNumber);
                        if (deviceType == DeviceTypes.DevMLVCube || deviceType == DeviceTypes.DevMLVCubePlus)
                        {
                            // stop predefined action
                            this.morpheusDevice.Send(CommandType.PredefinedStop);
                        }
                        else
                        {
                            // cancel in adjust/calibrate
                            this.morpheusDevice.Send(CommandType.CancelAdjust);
                        }
                    }
                }
                else if (this._calibrateDialog.DialogResult == DialogResult.OK)
                {
                    // IsCalibrating is set before any send. Within this method it is withdrawn
                    // only for the Metric2D case on old firmware, and it stays set if nothing is
                    // sent.
                    this._pendingCommands.Add(PendingCommandTypes.IsCalibrating);                    
                    try
                    {
                        // Steps 1 and below branch on firmware version; steps 2 to 5 send the
                        // dialog config directly. Any other step value sends nothing.
                        if (this._calibrateDialog.Step <= 1)
                        {
                            if ((Device.SWVersion < new System.Version("1.0.8.0")))
                            {
                                XmlNode configNodeDevices = this._calibrateDialog.Config.DocumentElement["CONFIGDEVICE"]["DEVICES"];

                                XmlNodeList deviceNodes = configNodeDevices.SelectNodes("DEVICE");
                                // For each LD-type DEVICE with a CALIBRATE child, its WHITECALIB
                                // and BLACKCALIB attributes move onto DEVICE and CALIBRATE is
                                // removed. For example, <DEVICE><CALIBRATE WHITECALIB="a"
                                // BLACKCALIB="b"/></DEVICE> becomes <DEVICE WHITECALIB="a"
                                // BLACKCALIB="b"/>.
                                for (int index = 0; index < deviceNodes.Count; index++)
                                {
                                    XmlNode device = deviceNodes[index];
                                    Verifier.Device.DeviceTypes deviceType = DeviceType.Parse(device.Attributes["TYPE"].Value);
                                    switch (deviceType)
                                    {
                                        case Verifier.Device.DeviceTypes.DevLD:
                                        {
                                            if (device["CALIBRATE"] != null)
                                            {
                                                SettingFile.InsertAttribute(this._calibrateDialog.Config, device, "WHITECALIB", device["CALIBRATE"].Attributes["WHITECALIB"].Value);
                                                SettingFile.InsertAttribute(this._calibrateDialog.Config, device, "BLACKCALIB", device["CALIBRATE"].Attributes["BLACKCALIB"].Value);
                                                device.RemoveChild(device["CALIBRATE"]);
                                            }
                                        }
                                        break;
                                    }
                                }

                                // The connected device's own type, not the DEVICE entries, decides
                                // which command is sent.
                                Verifier.Device.DeviceTypes deviceType_ = DeviceType.Parse(this.morpheusDevice.SerialNumber);

                                // The ACTIVE attribute names the selected DEVICE entry. If no
                                // entry has that NAME, nothing is sent.
                                string deviceName = configNodeDevices.Attributes["ACTIVE"].Value;
                                XmlNode selectedNode = configNodeDevices.SelectSingleNode("DEVICE[@NAME=\"" + deviceName + "\"]");
                                if (selectedNode != null)
                                {
                                    // LD devices get the whole flattened config as ConfigDevice,
                                    // and ConfigDeviceAck is recorded as awaited.
                                    if (deviceType_ == DeviceTypes.DevLD)
                                    {
                                        this.morpheusDevice.Send(CommandType.ConfigDevice, this._calibrateDialog.Config);
                                        this._pendingCommands.Add(CommandType.ConfigDeviceAck);
                                    }
                                    else if (deviceType_ == DeviceTypes.DevLD3 || deviceType_ == DeviceTypes.DevLD3Plus)
                                    {
                                        // LD3 variants get only <CALIBRATION
                                        // BRIGHTNESSVALUE=WHITECALIB/>. It is read from the
                                        // selected entry's CALIBRATE child, which the loop above
                                        // left in place unless that entry is LD-type. Other device
                                        // types send nothing.
                                        XmlDocument config_ = new XmlDocument();
                                        config_.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                                        XmlNode node = SettingFile.InsertNode(config_, config_.DocumentElement, "CALIBRATION");
                                        SettingFile.InsertAttribute(config_, node, "BRIGHTNESSVALUE", selectedNode["CALIBRATE"].Attributes["WHITECALIB"].Value);
                                        this.morpheusDevice.Send(CommandType.Calibrate, config_);
                                        this._pendingCommands.Add(CommandType.CalibrateAck);
                                    }
                                }
                            }

                            if ((Device.SWVersion >= new System.Version("1.0.8.0")))
                            {
                                if(this._calibrateDialog.CalibrationType.CompareTo("Metric2D")==0 && this.Device.SWVersion < new Version("1.0.15.0"))
                                    
                                    this._pendingCommands.Remove(PendingCommandTypes.IsCalibrating);
                                else
                                    this.morpheusDevice.Send(CommandType.Calibrate, this._calibrateDialog.Config);
                            }
                                                         

                        }
                        else if (this._calibrateDialog.Step == 2 || this._calibrateDialog.Step == 3 || this._calibrateDialog.Step == 4 || this._calibrateDialog.Step == 5)
                        {
                            // Steps 2 to 5 send the dialog config unchanged as Calibrate. Errors
                            // from any send are swallowed.
                            this.morpheusDevice.Send(CommandType.Calibrate, this._calibrateDialog.Config);
                        }
                    }
                    catch { }
                }
                // Detaching and clearing the field run after both Cancel and OK, and also for any
                // other DialogResult.
                this._calibrateDialog.FormClosing -= new FormClosingEventHandler(_calibrateDialog_FormClosing);
                this._calibrateDialog = null;

                BasicFunctions.OnChildDialogClosed(null);
            }
        }

        /// <summary>
        /// Runs when the device acknowledges Calibrate. It reports the Started status and moves the
        /// user from the calibration dialog to a progress dialog; any exception is swallowed.
        /// </summary>
        private void ReceivedCalibrateAck(DataReceivedEventArgs e)
        {
            try
            {
                ReportEventArgs args = new ReportEventArgs();
                args.TextID = "MorpheusCalibrateMessageID.Started";
                OnStatusReceived(args);

                if (this._calibrateDialog != null)
                {
                    // Setting DialogResult to None before Close makes _calibrateDialog_FormClosing
                    // take neither the Cancel nor the OK path. It still resets the flags and
                    // detaches the handler, and sends no command.
                    this._calibrateDialog.DialogResult = DialogResult.None;
                    this._calibrateDialog.Close();
                    this._calibrateDialog = null;
                }

                // An existing progress dialog is reused: its error, messages, step text and result
                // flag are reset, and it is shown again.
                if (this._dialog != null && this._dialog is CalibrateProgressDialog)
                {
                    (this._dialog as CalibrateProgressDialog).IsError = 0;
                    (this._dialog as CalibrateProgressDialog).ClearMessages();
                    (this._dialog as CalibrateProgressDialog).Progress = args.Text;

                    (this._dialog as CalibrateProgressDialog).CalibrationStep = "";
                    (this._dialog as CalibrateProgressDialog).IsResult = false;

                    this._dialog.Show();
                }
                else
                {
                    // Any other dialog held in _dialog is closed before it is replaced by a new
                    // progress dialog.
                    if (this._dialog != null)
                    {
                        this._dialog.Close();
                        this._dialog = null;
                    }
                    this._dialog = new CalibrateProgressDialog();
                    this._dialog.Owner = DocumentManager.MainFormApp;

                    // The new progress dialog opens at a fixed position 60,60 rather than centred
                    // on its owner.
                    this._dialog.StartPosition = FormStartPosition.Manual;
                    this._dialog.Top = 60;
                    this._dialog.Left = 60;

                    (this._dialog as CalibrateProgressDialog).IsError = 0;
                    (this._dialog as CalibrateProgressDialog).ClearMessages();
                    (this._dialog as CalibrateProgressDialog).Progress = args.Text;

                    (this._dialog as CalibrateProgressDialog).CalibrationStep = "";
                    (this._dialog as CalibrateProgressDialog).IsResult = false;
                    // The close handler is attached only to a newly created progress dialog; a
                    // reused one keeps its earlier subscription.
                    this._dialog.FormClosing += new FormClosingEventHandler(_dialog_FormClosing);
                    this._dialog.Show();
                }
            }
            catch { }
        }
    }
}
