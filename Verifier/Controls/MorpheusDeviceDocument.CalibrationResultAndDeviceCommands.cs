/*
 * Handles three kinds of XML messages from the connected device and sends a few requests back.
 * Calibration results arrive either as a CALIBRATION element with a numeric RESULT or as a
 * CALIBRATERESULT element. The CALIBRATERESULT form is turned into a localized status text, passed
 * to OnStatusReceived and shown in a CalibrateProgressDialog held in _dialog, and a finished step
 * may trigger the next RequestCalibrateDeviceStepN call. Device commands (print, store, scan,
 * nextscan) go to open ScanDocument instances, to this document's measuring methods or back to the
 * device. Actions in a TRANSWIN32 element drive the order-number dialog, user login and logout, an
 * evaluation start and a connection check answered through CommandType.TargetGUI. Step sequencing
 * relies on the shared _pendingCommands set: a finished step clears IsCalibrating, and the end of
 * the chain, some failures and any exception clear HasNextCalibrationSetp.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using Verifier.Device;
using Verifier.Network.Morpheus;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.IO.Report;

namespace Verifier.Controls
{
    public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
    {
        /// <summary>
        /// This function handles the calibration result.
        /// </summary>
        /// <param name="e">Event parameter for data received.</param>
        private void ReceivedCalibrateResult(DataReceivedEventArgs e)
        {
            // Only XmlDocument tags are handled; any other tag type becomes a null response below,
            // falls through both branches and has no effect.
            if (e.Tag == null) return;
            XmlDocument response = e.Tag as XmlDocument;
            // Read once per message; it steers the white and metric step chaining for the SC3
            // family and LD3 devices further down.
            bool transWin32 = Verifier.Device.BasicFunctions.IsInternTranswin32();
            // errorResult stays 0 unless a Finished message carries a nonzero RESULT; 0 is what
            // counts as success for the hints and step chaining below.
            uint errorResult = 0;
            // Passed to the dialog as IsError: 0 for success, 1 for a warning, -1 for an error or
            // an unreadable result.
            int calibrationProgressError = 0;
            // Stays true for every status except Finished, so the dialog's IsResult is set only
            // for a final result.
            bool calibrationProgress = true;
            //In the new Firmware the Morpheus should answer the calibration process result
            //with the tag CALIBRATERESULT. It is reported with the tagname in the old Firmware.
            //If the result contains that tag, continue processing the old code.
            try
            {
                // Two layouts are accepted: CALIBRATION with a single numeric RESULT, checked
                // first, and CALIBRATERESULT with a STATUS plus type, light and result details. A
                // document that contains both is handled only by this first branch.
                if (response != null && response.DocumentElement["CALIBRATION"] != null)
                {
                    // A missing RESULT attribute or a non-numeric value throws here and ends the
                    // method in the outer catch, so no status text is sent and no dialog is
                    // updated.
                    calibrationProgressError = int.Parse(response.DocumentElement["CALIBRATION"].Attributes["RESULT"].Value);

                    //Create the log message
                    ReportEventArgs reportEvent = new ReportEventArgs();
                    // Only RESULT 0 gives the success text; any other value, positive or negative,
                    // gives the abort text.
                    reportEvent.TextID = calibrationProgressError == 0 ? Localizator.Translate("CalibrationResult.OK", "Calibration process is successfully executed.") : Localizator.Translate("CalibrationResult.Failed", "Calibration process aborted, because an error occured.");
                    this.OnStatusReceived(reportEvent);
                    // An open progress dialog is reused. IsError is set to 0 and the step name is
                    // cleared whatever RESULT was, and the progress line is set from
                    // reportEvent.Text.
                    if (_dialog is Verifier.Device.CalibrateProgressDialog)
                    {
                        Verifier.Device.CalibrateProgressDialog calibrationDialog = _dialog as Verifier.Device.CalibrateProgressDialog;

                        calibrationDialog.IsError = 0;
                        calibrationDialog.CalibrationStep = "";
                        calibrationDialog.Progress = reportEvent.Text;
                    }
                    else
                    {
                        // Any other dialog in _dialog is closed and dropped before the message
                        // box, so _dialog is null after this path.
                        if (_dialog != null)
                        {
                            _dialog.Close();
                            _dialog = null;
                        }
                        string infotext = calibrationProgressError == 0 ? Localizator.Translate("CalibrationResult.OK", "Calibration process is successfully executed.") : Localizator.Translate("CalibrationResult.Failed", "Calibration process aborted, because an error occured.");
                        // The message type follows the sign of RESULT: 0 or any positive value
                        // uses MessageTypes.Info, and only negative values use MessageTypes.Error.
                        DocumentManager.ShowErrorMessage(null, infotext, calibrationProgressError >= 0 ? MessageTypes.Info : MessageTypes.Error, true);
                    }
                }
                else if (response != null && response.DocumentElement["CALIBRATERESULT"] != null)
                {
                    // STATUS is mapped to a message id. A missing STATUS attribute throws and ends
                    // the method in the outer catch before any text is built.
                    MorpheusCalibrateMessageID calibMsgID = MorpheusCalibrateMessages.Parse(response.DocumentElement["CALIBRATERESULT"].Attributes["STATUS"].Value);
                    // 1. The identifier like "Level", "White", "Grey" ...
                    string sTypeID = "unknown";
                    // typeText stays empty for any type not matched below, such as WHITE_LD, and
                    // that drops the 'Calibration type' part of the text.
                    string typeText = "";
                    string LightSourceText = "";
                    // 2. Lighttyp
                    try
                    {
                        // TYPE is compared in upper case, so 'Grey' and 'GREY' both match. If TYPE
                        // is missing, sTypeID keeps 'unknown' and later reaches the final else of
                        // the step chaining.
                        sTypeID = response.DocumentElement["CALIBRATERESULT"].Attributes["TYPE"].Value;
                        if (sTypeID.ToUpper().CompareTo("GREY") == 0) { typeText = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageCalibration", "Grayscale Calibration"); }
                        else if (sTypeID.ToUpper().CompareTo("LEVEL") == 0) { typeText = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageLevelCorrection", "Level Correction"); }
                        else if (sTypeID.ToUpper().CompareTo("METRIC2D") == 0) { typeText = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageScaleCalibration", "Scale Calibration"); }
                        else if (sTypeID.ToUpper().CompareTo("WHITE") == 0) { typeText = Localizator.Translate("CalibrateDeviceSC3Control.tabControlCalibration.tabPageWhiteCalib", "White Calibration"); }
                        else if (sTypeID.ToUpper().CompareTo("METRIC") == 0) { typeText = Localizator.Translate("CalibrateDeviceSC3Control.tabControlCalibration.tabPageMetricalCalib", "Metrical Calibration"); }
                        else if (sTypeID.ToUpper().CompareTo("APERTURE") == 0) { typeText = Localizator.Translate("CalibrateDeviceSC3Control.tabControlCalibration.tabPageApertureCalib", "Aperture Calibration"); }
                        else if (sTypeID.ToUpper().CompareTo("LINEAR") == 0) { typeText = Localizator.Translate("CalibrateDeviceSC3WithInternControl.tabControlCalibration.tabPageLinearCalib", "Gray value Linearity Calibration"); }
                        else if (sTypeID.ToUpper().CompareTo("TEF") == 0) { typeText = Localizator.Translate("CalibrateDeviceSC3WithInternControl.tabControlCalibration.tabPageEdgeFactorCalib", "Edge factor Calibration"); }
                        else if (sTypeID.ToUpper().CompareTo("DECODABILITY") == 0) { typeText = Localizator.Translate("CalibrateDeviceSC3WithInternControl.tabControlCalibration.tabPageDecodabilityCalib", "Decodability Calibration"); }
                    }
                    catch { }
                    // Additional the light may contains the Color of light
                    int nLightTypeRED = 0;
                    // Each optional light attribute is parsed on its own. A missing or non-numeric
                    // value keeps the default set just above (0 for red, 2 for white) and does not
                    // affect the other attributes.
                    try { nLightTypeRED = int.Parse(response.DocumentElement["CALIBRATERESULT"].Attributes["LIGHTTYPERED"].Value); }
                    catch { }
                    // Additional the light may contains the Color of light
                    int nLightTypeWhite = 2;
                    try { nLightTypeWhite = int.Parse(response.DocumentElement["CALIBRATERESULT"].Attributes["LIGHTTYPEWHITE"].Value); }
                    catch { }
                    // Parameter LEDTYPE_90

                    string sled90 = "";
                    try
                    {
                        // LEDTYPE_90 arrives as Base64-encoded UTF-8 text; a missing attribute or
                        // invalid Base64 leaves sled90 empty.
                        sled90 = response.DocumentElement["CALIBRATERESULT"].Attributes["LEDTYPE_90"].Value;
                        sled90 = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(sled90));
                    }
                    catch { }
                    // An empty value is replaced by the localized 'Undefined' before it is passed
                    // to the light source conversion.
                    if (sled90.Length == 0)
                    {
                        sled90 = Localizator.Translate("Global.Undefined", "Undefined");
                    }
                    // The device type comes from the serial number. It is used both for the light
                    // source text and for choosing the next calibration step.
                    Verifier.Device.DeviceTypes dtdtype = Verifier.Device.DeviceType.Parse(morpheusDevice.SerialNumber);
                    string lighttypewhite = "";
                    try
                    {
                        // The raw LIGHTTYPEWHITE string is passed on next to its parsed value
                        // nLightTypeWhite; it stays empty when the attribute is missing.
                        lighttypewhite = response.DocumentElement["CALIBRATERESULT"].Attributes["LIGHTTYPEWHITE"].Value;
                    }
                    catch { }
                    // 3. Lightsource
                    try { LightSourceText = response.DocumentElement["CALIBRATERESULT"].Attributes["LIGHTSOURCE"].Value; }
                    catch { }
                    // -1 is the diffusor default when DIFFUSORTYPE is missing or not numeric; both
                    // elevations default to 0.
                    int nDiffusorType = -1;
                    int nElevation45 = 0, nElevation10 = 0;
                    try { nDiffusorType = int.Parse(response.DocumentElement["CALIBRATERESULT"].Attributes["DIFFUSORTYPE"].Value); }
                    catch { }
                    try { nElevation45 = int.Parse(response.DocumentElement["CALIBRATERESULT"].Attributes["ELEVATION45"].Value); }
                    catch { }
                    try { nElevation10 = int.Parse(response.DocumentElement["CALIBRATERESULT"].Attributes["ELEVATION10"].Value); }
                    catch { }
                    // Without a non-empty LIGHTSOURCE attribute no light line is built, even when
                    // the other light attributes were present.
                    if (LightSourceText.Length > 0)
                    {
                        // The raw LIGHTSOURCE value is replaced by the converted string, which is
                        // then prefixed with the localized 'Light type' label.
                        LightSourceText = Verifier.Device.CalibrateDeviceDialog.ConvertToLightSourceString(nLightTypeRED, nLightTypeWhite, nDiffusorType, nElevation45, nElevation10, sled90, dtdtype, LightSourceText, lighttypewhite);
                        LightSourceText = Localizator.Translate("SymbolResult.Text.Light", "Light type") + ": " + LightSourceText;
                    }

                    // 3. Build the Output text
                    string text = "";
                    // Example: typeText 'Level Correction' and light text 'Light type: X' give
                    // 'Calibration type: Level Correction. Light type: X.' followed by a line
                    // break, and the result text is appended after it. With neither part, text
                    // stays empty and the result text stands alone.
                    if (typeText.Length > 0)
                    {
                        string temp = Localizator.Translate("SymbolResult.Text.CalibrationType", "Calibration type");
                        temp = temp + ": " + typeText;
                        text = text + temp + ".";
                    }
                    // A line break is added only when something comes before it, so the result
                    // text starts on its own line unless it is the whole text.
                    if (LightSourceText.Length > 0) { text = text + " " + LightSourceText + ".\n"; } else if (text.Length > 0) { text += "\n"; }

                    string ResultData = Localizator.Translate(@"MorpheusCalibrateMessageID.Unknown", "MorpheusCalibrateMessageID.Unknown");
                    switch (calibMsgID)
                    {
                        case MorpheusCalibrateMessageID.Progress:
                            // Progress is PART/TOTAL as a rounded percentage, with both values
                            // parsed using BasicFunctions.DefaultCulture. Example: PART 3 and
                            // TOTAL 8 give 37.5, which Convert.ToInt32 rounds to even, giving 38.
                            // A TOTAL of 0 gives infinity or NaN; Convert.ToInt32 then throws, and
                            // the outer catch drops the message.
                            ResultData = string.Format(Localizator.Translate("MorpheusCalibrateMessageID.Progress", "MorpheusCalibrateMessageID.Progress"),
                                Convert.ToInt32(float.Parse(response.DocumentElement["CALIBRATERESULT"].Attributes["PART"].Value, Verifier.Device.BasicFunctions.DefaultCulture) * 100f / float.Parse(response.DocumentElement["CALIBRATERESULT"].Attributes["TOTAL"].Value, Verifier.Device.BasicFunctions.DefaultCulture)));
                            calibrationProgress = true;
                            break;
                        case MorpheusCalibrateMessageID.Finished:
                            // Finished is the only status that ends the running step.
                            // IsCalibrating is cleared here even if parsing RESULT fails below.
                            calibrationProgress = false;
                            _pendingCommands.Remove(PendingCommandTypes.IsCalibrating);

                            try
                            {
                                string sError = response.DocumentElement["CALIBRATERESULT"].Attributes["RESULT"].Value;
                                // RESULT is read as an unsigned 32-bit code so that high flag bits
                                // fit. A missing or negative value lands in the catch below as
                                // "Unknown error", and the step counts as failed.
                                errorResult = uint.Parse(sError);
                                if (errorResult == 0)
                                {
                                    calibrationProgressError = 0;
                                    ResultData = Localizator.Translate("MorpheusCalibrateMessageID.Finished", MorpheusCalibrateMessageID.Finished.ToString());
                                }
                                else
                                {
                                    // A nonzero result with the 0x20000000 bit set counts as a
                                    // warning, and any other nonzero result as an error. Example:
                                    // RESULT 536870913 is 0x20000001, a warning shown with
                                    // '[0x20000001]'; RESULT 5 is an error. A warning still leaves
                                    // errorResult nonzero, so the chaining below treats it as
                                    // unsuccessful.
                                    bool isWarning = (errorResult & 0x20000000u) == 0x20000000u;
                                    if (isWarning == true)
                                    {
                                        calibrationProgressError = 1; // nur eine Warnung
                                        ResultData = Localizator.Translate("MorpheusCalibrateMessageID.Warning", "[CalibrationType] finished with a warning.");
                                    }
                                    else
                                    {
                                        calibrationProgressError = -1;
                                        // Only errors, not warnings, are stored in
                                        // _adjustmentResultError.
                                        _adjustmentResultError = errorResult;
                                        ResultData = Localizator.Translate("MorpheusCalibrateMessageID.Error", "[CalibrationType] aborted with an error.");
                                    }
                                    // The placeholder is filled with the translated type name, or
                                    // removed when the type was not recognized.
                                    ResultData = ResultData.Replace("[CalibrationType]", typeText);
                                    // When no member name is produced, Enum.ToString returns the
                                    // decimal digits. Those digits equal the received RESULT
                                    // string when it has no sign or leading zeros, and that
                                    // equality selects the generic unknown error or warning text.
                                    string sErrorName = ((MorpheusErrorMessageID)errorResult).ToString();
                                    string ssErrorData = "Unknown error";
                                    if (sErrorName.CompareTo(sError) == 0)
                                    {
                                        if (isWarning == false)
                                        {
                                            ssErrorData = @"Unknown error";
                                            Localizator.Translate("MorpheusErrorMessage.Unknown", ref ssErrorData);
                                        }
                                        else
                                        {
                                            ssErrorData = @"Unknown Warning";
                                            Localizator.Translate("MorpheusErrorMessage.UnknownWarning", ref ssErrorData);
                                        }
                                        ResultData += " " + ssErrorData;
                                    }
                                    else
                                    {
                                        // Named codes are looked up under
                                        // 'MorpheusErrorMessageID.' plus the member name, with
                                        // 'Unknown error' as the fallback text passed in.
                                        Localizator.Translate("MorpheusErrorMessageID." + sErrorName, ref ssErrorData);
                                        ResultData += " " + ssErrorData;
                                    }
                                    // The code is appended in hexadecimal without leading zeros;
                                    // for example, 5 becomes '[0x5]'.
                                    ResultData += " " + "[0x" + errorResult.ToString("X") + "]";
                                }
                            }
                            catch (Exception)
                            {
                                calibrationProgressError = -1;
                                // uint.MaxValue marks an unreadable result. Because it is nonzero,
                                // no follow-up hint is added and no next step is requested.
                                errorResult = uint.MaxValue;
                                ResultData = @"Unknown error";

                            }
                            break;
                        default:
                            // Any other status id is translated by its enum name, with the key
                            // itself as the fallback text.
                            ResultData = Localizator.Translate(@"MorpheusCalibrateMessageID." + calibMsgID.ToString(), "MorpheusCalibrateMessageID." + calibMsgID.ToString());
                            break;
                    }
                    text += ResultData;
                    // Follow-up hints are added only after a finished step whose result is exactly
                    // 0; warnings get none.
                    if ((calibMsgID == MorpheusCalibrateMessageID.Finished) && (errorResult == 0)) //OK
                    {
                        if (sTypeID.ToUpper().CompareTo("METRIC2D") == 0)
                        {
                            text += "\n\n" + Localizator.Translate("CalibrationResult.CompareToReferenceMLV", "Please compare the two measures with the reference result.");
                        }
                        else if (sTypeID.ToUpper().CompareTo("METRIC") == 0 || sTypeID.ToUpper().CompareTo("TEF") == 0 || sTypeID.ToUpper().CompareTo("DECODABILITY") == 0)
                        {
                            try { // for mini LDs this is not possible to read
                                // _config is read for the active device entry: CONFIGDEVICE at the
                                // root or under CONFIG, then DEVICES with an ACTIVE name, then the
                                // DEVICE whose NAME matches it. Any missing node throws into the
                                // empty catch, which can leave the text ending in only the
                                // blank-line separator added first.
                                if (_config != null)
                                {
                                    text += "\n\n";
                                    XmlNode actDevice = _config.DocumentElement["CONFIGDEVICE"];
                                    if (actDevice == null) actDevice = _config.DocumentElement["CONFIG"]["CONFIGDEVICE"];
                                    actDevice = actDevice["DEVICES"];
                                    string sName = actDevice.Attributes["ACTIVE"].Value;
                                    XmlNode devicenode = actDevice.SelectSingleNode("DEVICE[@NAME=\"" + sName + "\"]");
                                    string devicename = devicenode.Attributes["APERTURE"].Value;
                                    // Only an APERTURE value of exactly '20' selects the 200%
                                    // barcode hint; every other value gets the 100% hint.
                                    if (devicename.CompareTo("20") == 0)
                                    {
                                        text += Localizator.Translate("CalibrationResult.CheckToReference20mil", "Please measure the 200% barcode on calibration card and compare the result with the reference result.");
                                    }
                                    else
                                    {
                                        text += Localizator.Translate("CalibrationResult.CheckToReference", "Please measure the 100% barcode on calibration card and compare the result with the reference result.");
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    // Aperture sizes are appended whatever the result was, but only when both
                    // SIZEX and SIZEY parse. They are read with EnCulture and printed with four
                    // decimals, so 0.25 is shown with four digits after the separator.
                    if (sTypeID.ToUpper().CompareTo("APERTURE") == 0)
                    {
                        string stx = "";
                        float dx = 0.0f;
                        try { dx = float.Parse(response.DocumentElement["CALIBRATERESULT"]["APERTURE"].Attributes["SIZEX"].Value, EnCulture); stx = dx.ToString("F4"); }
                        catch { }
                        string sty = "";
                        try { dx = float.Parse(response.DocumentElement["CALIBRATERESULT"]["APERTURE"].Attributes["SIZEY"].Value, EnCulture); sty = dx.ToString("F4"); }
                        catch { }
                        if (stx.Length > 0 && sty.Length > 0)
                        {
                            text = text + "\nSize X: " + stx + "\nSize Y: " + sty;
                        }
                    }
                    
                    // Send the report event at the end, because the end of the process relates to the event
                    ReportEventArgs reportEvent = new ReportEventArgs();
                    reportEvent.Text = text;
                    this.OnStatusReceived(reportEvent);
                    // A progress dialog already in _dialog is updated in place and shown again, so
                    // successive messages of one calibration share a window.
                    if (_dialog != null && _dialog is Verifier.Device.CalibrateProgressDialog)
                    {
                        Verifier.Device.CalibrateProgressDialog calibrationDialog = _dialog as Verifier.Device.CalibrateProgressDialog;

                        calibrationDialog.IsError = calibrationProgressError;
                        calibrationDialog.CalibrationStep = sTypeID;
                        calibrationDialog.Progress = text;
                        // IsResult is true only for Finished, because calibrationProgress is
                        // cleared only there.
                        calibrationDialog.IsResult = !calibrationProgress;
                        calibrationDialog.Show();
                    }
                    else
                    {
                        // Any other dialog is closed first. The new progress dialog is owned by
                        // the main form, placed at 60,60 and gets a FormClosing handler.
                        if (_dialog != null)
                        {
                            _dialog.Close();
                            _dialog = null;
                        }
                        _dialog = new Verifier.Device.CalibrateProgressDialog();
                        _dialog.Owner = DocumentManager.MainFormApp;
                        _dialog.StartPosition = FormStartPosition.Manual;
                        _dialog.Top = 60;
                        _dialog.Left = 60;
                        (_dialog as Verifier.Device.CalibrateProgressDialog).IsError = calibrationProgressError;
                        (_dialog as Verifier.Device.CalibrateProgressDialog).CalibrationStep = sTypeID;
                        (_dialog as Verifier.Device.CalibrateProgressDialog).Progress = text;
                        (_dialog as Verifier.Device.CalibrateProgressDialog).IsResult = !calibrationProgress;
                        _dialog.FormClosing += new FormClosingEventHandler(_dialog_FormClosing);
                        _dialog.Show();
                    }

                    #region Read Config from XML 
                    // The part is for SC1200/
                    // Because the SC1200 can´t be tested without white target the content of Calibration
                    // has to change a little bit. 
                    // for SC1200 White and Level and Aperture comes after Gray.
                    try
                    {
                        // only if process has been finished
                        if (calibMsgID != MorpheusCalibrateMessageID.Finished)
                        {
                            // Step chaining runs only for a Finished status; progress and all
                            // other statuses stop here after the dialog update.
                            return;
                        }
                        #region Calibrate Device
                        // version needed to decide for sc3 whether to continue calibration with step 3
                        Version sversion = morpheusDevice.SWVersion;
                        // Only a result of exactly 0 chains to the next step; warnings, errors and
                        // unreadable results do not.
                        bool success = (errorResult == 0); 

                        // MLV and CK2D device types chain LEVEL to step 2 and GREY to step 3.
                        // Their type then also reaches the final else of the chain below, which
                        // removes HasNextCalibrationSetp right after the request.
                        if ((dtdtype == DeviceTypes.DevMLV || dtdtype == DeviceTypes.DevMLVPlus ||
                             dtdtype == DeviceTypes.DevMLVCube || dtdtype == DeviceTypes.DevMLVCubePlus || dtdtype == DeviceTypes.DevCK2D ||
                             dtdtype == DeviceTypes.DevCK2DPlus) == true)
                        {
                            // Send the next calibration command
                            if (sTypeID.ToUpper().CompareTo("LEVEL") == 0)
                            {
                                if (success)
                                {
                                    this.RequestCalibrateDeviceStep2();
                                }
                            }
                            else if (sTypeID.ToUpper().CompareTo("GREY") == 0)
                            {
                                if (success)
                                {
                                    this.RequestCalibrateDeviceStep3();
                                }
                            }
                        }
                        // Here where initiated the following processing steps:
                        // calibration of gray (-> level)
                        // calibration of level (-> white)
                        // calibration of aperture measure (-> metrical)  Note: Not for SC2500/SC1000
                        // calibration of white (-> aperture)              Note: is now called fine tuning
                        // calibration of metrical
                        if (sTypeID.ToUpper().CompareTo("METRIC2D") == 0) // last 2D
                        {
                            // METRIC2D ends the chain whatever the result.
                            _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
                        }
                        else if (sTypeID.ToUpper().CompareTo("WHITE") == 0)
                        {
                            // for LD devices this is "white-light"
                            if (DeviceType.isLD3Device(dtdtype) || DeviceType.isLD4Device(dtdtype))
                            {
                                // LD4 devices, and LD3 devices when transWin32 is set, go on to
                                // step 2 on success; otherwise LD3 devices end the chain even on
                                // success. A failed white step on these paths keeps
                                // HasNextCalibrationSetp set.
                                if (transWin32 || DeviceType.isLD4Device(dtdtype))
                                {
                                    // it´s the White Light Calibration. now the level part
                                    if (success) RequestCalibrateDeviceStep2();
                                }
                                else
                                {
                                    _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
                                }
                            }
                            else if(dtdtype == DeviceTypes.DevSC3 || dtdtype == DeviceTypes.DevSC3Plus || dtdtype == DeviceTypes.DevSC3n || dtdtype == DeviceTypes.DevSC3nPlus)
                            {
                                if (success)
                                {
                                    // Checke whether old firmware
                                    if (transWin32 == true && sversion > new Version("1.0.23.0"))
                                    {
                                        // if scx(s) jump to metric-calib, scx in transwin32 do auto gray-calib after finetuning
                                        if(dtdtype == DeviceTypes.DevSC3 || dtdtype == DeviceTypes.DevSC3Plus)
                                        {
                                            this.RequestCalibrateDeviceStep3();
                                        }
                                        else
                                        {
                                            this.RequestCalibrateDeviceStep2();
                                        }
                                    }
                                    else
                                    {
                                        this.RequestCalibrateDeviceStep2();
                                    }
                                }
                            }
                            else if(success)
                            {
                                // All other device types go to step 2 after a successful white
                                // step.
                                this.RequestCalibrateDeviceStep2();
                            }                            
                        }
                        else if (sTypeID.ToUpper().CompareTo("METRIC") == 0)
                        {
                            if (success)
                            {
                                if (dtdtype == DeviceTypes.DevSC3   || 
                                    dtdtype == DeviceTypes.DevSC3Plus ||
                                    dtdtype == DeviceTypes.DevSC3n || 
                                    dtdtype == DeviceTypes.DevSC3nPlus   )
                                {
                                    // Checke whether old firmware
                                    if(transWin32 == true && sversion > new Version("1.0.23.0"))
                                    {
                                        if(dtdtype == DeviceTypes.DevSC3 || dtdtype == DeviceTypes.DevSC3Plus)
                                        {
                                            // next step would be tef
                                            this.RequestCalibrateDeviceStep4();
                                        }
                                        else
                                        {
                                            // next step would be white cal
                                            this.RequestCalibrateDeviceStep3();
                                        }
                                    }
                                    else
                                    {
                                        this.RequestCalibrateDeviceStep3();
                                    }                                        
                                }
                                else
                                {
                                    _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
                                }
                            }
                        }
                        else if (sTypeID.ToUpper().CompareTo("TEF") == 0)
                        {
                            // TEF ends the chain only on success; a failed TEF step leaves
                            // HasNextCalibrationSetp set.
                            if (success)
                            {
                                _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
                            }
                        }
                        else if (sTypeID.ToUpper().CompareTo("LINEAR") == 0)
                        {
                            // A successful LINEAR step goes on to step 2.
                            if (success)
                            {
                                RequestCalibrateDeviceStep2();
                            }
                        }
                        else if (sTypeID.ToUpper().CompareTo("WHITE_LD") == 0)
                        {
                            // WHITE_LD ends the chain whatever the result.
                            _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
                        }
                        else
                        {
                            // Every other type, including GREY, LEVEL and an 'unknown' TYPE,
                            // clears HasNextCalibrationSetp.
                            _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
                        }
                        #endregion
                    }
                    catch (Exception err)
                    {
                        err.ToString();
                        // An exception anywhere in the chaining block ends the chain by clearing
                        // HasNextCalibrationSetp.
                        _pendingCommands.Remove(PendingCommandTypes.HasNextCalibrationSetp);
                    }
                    #endregion
                    
                }
            }
            catch (Exception err)
            {
                // Errors outside the chaining block are swallowed, so a malformed message only
                // loses its report and dialog update.
                err.ToString();
            }
        }
        /// <summary>
        /// This function handles a device command.
        /// </summary>
        /// <param name="e">Event parameter for data received.</param>
        private void ReceivedDeviceCommand(DataReceivedEventArgs e)
        {
            // Handles a DEVICECOMMAND element whose CMD selects the action. An unknown CMD or
            // another element is ignored, and a missing CMD attribute throws into the catch at the
            // end.
            if (e.Tag == null) return;
            XmlDocument response = e.Tag as XmlDocument;
            try
            {
                if (response != null && response.DocumentElement["DEVICECOMMAND"] != null)
                {
                    string ordernumber = "";
                    // The order number is optional; without HEADER or NUMBER, an empty string is
                    // passed to the search.
                    try { ordernumber = response.DocumentElement["DEVICECOMMAND"]["HEADER"].Attributes["NUMBER"].Value; } catch { }
                    string cmd = response.DocumentElement["DEVICECOMMAND"].Attributes["CMD"].Value;
                    // CMD values are compared case-sensitively, so 'Print' matches none of the
                    // branches.
                    if (cmd.CompareTo("print") == 0)
                    {
                        // Every open ScanDocument in Documents is asked to search for the order
                        // number and print it; with no scan document open, nothing happens.
                        for (int x = 0; x < Documents.Count; x++)
                        {
                            if (Documents[x] is ScanDocument)
                            {
                                (Documents[x] as ScanDocument).SearchAndPrint(ordernumber);
                            }
                        }
                    }
                    else if (cmd.CompareTo("store") == 0)
                    {
                        // Same walk as for print, but each ScanDocument saves the matching entry
                        // instead.
                        for (int x = 0; x < Documents.Count; x++)
                        {
                            if (Documents[x] is ScanDocument)
                            {
                                (Documents[x] as ScanDocument).SearchAndSave(ordernumber);
                            }
                        }
                    }
                    else if (cmd.CompareTo("scan") == 0)
                    {
                        // 'scan' starts a single measurement on this document.
                        this.SingleMeasure();
                    }
                    else if (cmd.CompareTo("nextscan") == 0)
                    {
                        // IDX defaults to 1 when it is missing or not numeric. Only an explicit
                        // IDX of 0 is handled locally by NextMeasure; every other value forwards
                        // NextScan to the device, if one is attached.
                        int idx = 1;
                        try { idx = int.Parse(response.DocumentElement["DEVICECOMMAND"].Attributes["IDX"].Value); } catch { }
                        
                        if (idx == 0) // ask the document for a new scan
                        {
                            NextMeasure();
                        }
                        else // send the command to the device
                        {
                            if (morpheusDevice != null) morpheusDevice.Send(CommandType.NextScan);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                err.ToString();
            }
        }

        /// <summary>
        /// This function is called after transwin32 has connected to the MLV.
        /// In this function the Settings for the ordernumberdialog are updated
        /// </summary>
        /// <param name="e">Event parameter for data received.</param>
        private void ProcessTransWin32Action(DataReceivedEventArgs e)
        {
            // Handles a TRANSWIN32 element whose ACTION names what the external GUI did or asks
            // for. Unknown actions are ignored, and a missing ACTION attribute throws into the
            // outer catch.
            if (e.Tag == null) return;
            XmlDocument response = e.Tag as XmlDocument;
            //Transwin32- 0x10014 = CONNECTION_REQUEST
            //request serial functionality of morpheus next time as CommandType.ConnectionRequest is called
            morpheusDevice.Send(CommandType.ConnMngReqResEnqSerialFunc);
            try
            {
                /* @brief CMD_INTERN_TRANSWIN32 message data structure begin */
                /* Intern Configuration Pattern Group Description */
                /* VERIFIER.TRANSWIN32 TAG and ATTRIBs */
                if (response != null && response.DocumentElement["TRANSWIN32"] != null)
                {
                    string action = response.DocumentElement["TRANSWIN32"].Attributes["ACTION"].Value;
                    // FinalTest has no handling beyond the serial-function request sent above.
                    if (action.CompareTo("FinalTest") == 0)
                    {
                        //  VERIFIER.TRANSWIN32.ACTION="FinalTest"
                    }
                    else if (action.CompareTo("ResetDefaultConfigure") == 0)
                    {
                        //VERIFIER.TRANSWIN32.ACTION="ResetDefaultConfigure"
                        bool success = true;
                        // The reset is passed on as acknowledged: success is set to true and
                        // handed to HandleResetAck by reference.
                        this.HandleResetAck(ref success);
                    }
                    else if (action.CompareTo("CloseOrderNumberDialog") == 0)
                    {
                        //VERIFIER.TRANSWIN32.ACTION="CloseOrderNumberDialog"
                        //close the ordernumber configuration dialog
                        if (_ordernumberDialog != null)
                        {
                            // This only closes the dialog; the _ordernumberDialog field itself is
                            // not cleared here.
                            _ordernumberDialog.Close();
                        }
                    }
                    else if (action.CompareTo("OpenOrderNumberDialogBeforeMeasure") == 0)
                    {
                        //VERIFIER.TRANSWIN32.ACTION="OpenOrderNumberDialogBeforeMeasure"
                        //Shows the ordernumber configuration dialog
                        this.RequestConfigOrdernumber(false);
                        // The flag is set after RequestConfigOrdernumber(false) returns, and only
                        // if a dialog now exists, marking it as opened from the external GUI.
                        if (_ordernumberDialog != null)
                        {
                            _ordernumberDialog.IsTriggeredByOtherGUI = true;
                        }
                    }
                    else if (action.CompareTo("GUIUserLoginDone") == 0)
                    {
                        //VERIFIER.TRANSWIN32.ACTION="GUIUserLoginDone"
                        if (this.IsUserManageActive && this.IsConnectionPending)
                        {
                            //Login the user to the device.======================
                            string userPassword = "";
                            try
                            {
                                // PSD carries the password as Base64-encoded UTF-8. A missing
                                // attribute or bad Base64 leaves it empty, and then no login is
                                // sent.
                                userPassword = response.DocumentElement["TRANSWIN32"].Attributes["PSD"].Value;
                                userPassword = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(userPassword));
                            }
                            catch { }
                            if (userPassword.Length > 0)
                            {
                                // First: Request the active user since external guis might have changed this!
                                this.RequestActiveUser();
                                // The calling thread is blocked for two seconds after requesting
                                // the active user, before _activeUser is read to build the login
                                // packet.
                                System.Threading.Thread.Sleep(2000);

                                // Send the login information to the device
                                XmlDocument data = new XmlDocument();
                                // The packet is VERIFIER/REQUESTUSERCONNECTION/USER with ENCODE,
                                // NAME and PASSWORD attributes. NAME is the Base64 of the UTF-8
                                // name when _activeUser.TxtEncoding is Base64 and plain text
                                // otherwise; PASSWORD is the decoded plain text.
                                data.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER><REQUESTUSERCONNECTION/></VERIFIER>");
                                XmlNode packetUser = SettingFile.InsertNode(data, data.DocumentElement["REQUESTUSERCONNECTION"], "USER");
                                SettingFile.EditAttribute(data, packetUser, "ENCODE", _activeUser.TxtEncoding.ToString());
                                if (_activeUser.TxtEncoding == Verifier.Device.XmlValueEncodings.Base64)
                                {
                                    SettingFile.EditAttribute(data, packetUser, "NAME", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(_activeUser.Name)));
                                }
                                else
                                {
                                    SettingFile.EditAttribute(data, packetUser, "NAME", _activeUser.Name);
                                }
                                SettingFile.EditAttribute(data, packetUser, "PASSWORD", userPassword);
                                this.morpheusDevice.Send(CommandType.RequestUserLogin, data);
                                if (this._loginDialog != null)
                                {
                                    this._loginDialog.Close();
                                }
                                // After sending the login, any login dialog is closed, _deviceBusy
                                // is reset to 0 and listeners are told the user info changed. None
                                // of this waits for the device's reply.
                                this._deviceBusy = 0;
                                this.OnUserInfoChanged(new DeviceEventArgs(morpheusDevice, null));
                            }
                        }
                    }
                    else if (action.CompareTo("GUIUserLogoutDone") == 0)
                    {
                        //VERIFIER.TRANSWIN32.ACTION="GUIUserLogoutDone"
                        if (this.IsUserManageActive && !this.IsConnectionPending)
                        {
                            //Logout the user from the device.
                            this.RequestUserLogout();
                        }
                    }
                    else if (action.CompareTo("DoEvaluation") == 0)
                    {
                        //VERIFIER.TRANSWIN32.ACTION="DoEvaluation"
                        try
                        {
                            // Builds a PROGRESS packet with MAX 100 and ITER, STATE and MSG all 0,
                            // and hands it to ReceivedProcessEvaluation tagged EVAL, as if the
                            // device had reported it. Any failure is swallowed.
                            XmlDocument data = new XmlDocument();
                            data.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER/>");
                            XmlNode xmlNode = SettingFile.InsertNode(data, data.DocumentElement, "PROGRESS");
                            SettingFile.EditAttribute(data, xmlNode, "MAX", "100");
                            SettingFile.EditAttribute(data, xmlNode, "ITER", "0");
                            SettingFile.EditAttribute(data, xmlNode, "STATE", "0");
                            SettingFile.EditAttribute(data, xmlNode, "MSG", "0");
                            this.ReceivedProcessEvaluation(new DataReceivedEventArgs("EVAL", data));
                        }
                        catch { }
                    }
                    else if (action.CompareTo("CheckConnection") == 0)
                    {
                        MorpheusDeviceDocument doc = null;
                        try
                        {
                            // Both MAC and SERIALNUMBER must be present; if either is missing, the
                            // read throws into the empty catch and no answer is sent.
                            string reconnectionData = response.DocumentElement["TRANSWIN32"].Attributes["MAC"].Value;
                            string serialnumberData = response.DocumentElement["TRANSWIN32"].Attributes["SERIALNUMBER"].Value;
                            // check if reconnect is for this pc network
                            if (reconnectionData.Length > 0)
                            {
                                bool macAdressAvailableOnMachine = false;
                                bool deviceconnected = false;
                                // check if packet is for this machine by comparing the mac
                                System.Collections.Generic.List<string> macAdresses = Verifier.Device.BasicFunctions.GetMACAddressList();
                                for (int i = 0; i < macAdresses.Count; i++)
                                {
                                    // MAC is matched by substring, so the attribute may hold
                                    // several addresses, and any local address found inside it
                                    // counts as a match.
                                    if(reconnectionData.Contains(macAdresses[i]))
                                    {
                                        macAdressAvailableOnMachine = true;
                                        break;
                                    }
                                }
                                // Only a machine that owns a listed address answers; other
                                // machines stay silent.
                                if (macAdressAvailableOnMachine == true)
                                {
                                    // check if device is connected here, so that the device
                                    // in morpheus can be marked as disconnnected if not
                                    System.Collections.Generic.List<IDocument> morpheusGUIs = this.OwnerDocument.DocumentManager.Documents;
                                    for (int i = 0; i < morpheusGUIs.Count; i++)
                                    {
                                        if (morpheusGUIs[i] is MorpheusDeviceDocument)
                                        {
                                            doc = morpheusGUIs[i] as MorpheusDeviceDocument;
                                            // The device counts as connected when any opened
                                            // MorpheusDeviceDocument in the document manager, this
                                            // one included, has exactly the same serial number.
                                            if (doc.Opened && doc.Morpheus.SerialNumber.CompareTo(serialnumberData) == 0)
                                            {
                                                deviceconnected = true; break;
                                            }
                                        }
                                    }

                                    // for connection check always a response is send
                                    XmlDocument checkConnectionResult = new System.Xml.XmlDocument();
                                    // The answer is VERIFIER/TARGETGUI with ACTION
                                    // CheckConnectionResult, the echoed SERIALNUMBER and CONNECTED
                                    // set to 1 or 0. It is sent through this document's device,
                                    // whichever document matched.
                                    checkConnectionResult.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                                    XmlNode packetCheckConnectionResult = SettingFile.AddNode(checkConnectionResult, checkConnectionResult.DocumentElement, "TARGETGUI");
                                    SettingFile.EditAttribute(checkConnectionResult, packetCheckConnectionResult, "ACTION", "CheckConnectionResult");
                                    SettingFile.EditAttribute(checkConnectionResult, packetCheckConnectionResult, "SERIALNUMBER", serialnumberData);
                                    if(deviceconnected)
                                        SettingFile.EditAttribute(checkConnectionResult, packetCheckConnectionResult, "CONNECTED", "1");
                                    else SettingFile.EditAttribute(checkConnectionResult, packetCheckConnectionResult, "CONNECTED", "0");

                                    morpheusDevice.Send(CommandType.TargetGUI, checkConnectionResult);
                                }
                            }
                        }
                        catch{}
                    }
                }
            }
            catch (Exception) { }
            return;
        }
        /// <summary>
        /// This function requests the current profile ids from the device.
        /// </summary>
        public void RequestActiveProfile() {
            // Casting to object makes this a plain reference null check that bypasses any
            // overloaded == operator; without a device nothing is sent.
            if ((object)morpheusDevice != null) {
                try {
                    System.Xml.XmlDocument data = new System.Xml.XmlDocument();
                    data.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                    System.Xml.XmlNode xmlNode = SettingFile.InsertNode(data, data.DocumentElement, "REQUESTPROFILES");
                    // Asks for the active profile through REQUESTPROFILES with REQUEST set to
                    // 'Active'; any exception while building or sending the request is swallowed.
                    SettingFile.EditAttribute(data, xmlNode, "REQUEST", "Active");
                    this.morpheusDevice.Send(CommandType.RequestConfigProfiles, data);
                }
                catch { }
            }
        }
        /// <summary>
        /// This function requests the current profile ids from the device for profile
        /// management.
        /// </summary>
        public void RequestManageProfiles() {
            if ((object)morpheusDevice != null) {
                // Sets the application-wide wait cursor and switches the status timer to the long
                // interval; this method resets neither.
                Application.UseWaitCursor = true;
                this.timer.Interval = _TIMERSTATUSLONG;
                this.timer.Enabled = true;
                // Status is requested before the profile list, which is sent without a data
                // document. The RequestProfilesManagement marker is added to _pendingCommands only
                // after both sends.
                morpheusDevice.Send(CommandType.RequestStatus);
                morpheusDevice.Send(CommandType.RequestConfigProfiles);
                _pendingCommands.Add(PendingCommandTypes.RequestProfilesManagement);
            }
        }
    }
}
