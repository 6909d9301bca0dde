/*
 * Handles configuration replies from the device for this document. Each Received method takes an
 * XmlDocument from the event's Tag and ignores replies whose Tag is null. Data replies pass a
 * named section to SettingFile.ReplaceNode against the shared _config document. When that call
 * returns true, they raise a change event and check _pendingCommands for matching Request entries,
 * adding the reply's command type and calling the matching Process method. Ack replies usually act
 * only when their Ack entry is pending; they remove it and show any ERRMSG node. ProcessDeviceInfo
 * turns the licence reply into device identity, production mode and a licenced feature set, and
 * prepares the ScanLink adapter when those features allow it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.Net.Sockets;

using Ixberel.IO;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

using Verifier.Device;

using Verifier.Network.Morpheus;


using Ixberel.VrfDataServerClient;

namespace Verifier.Controls
{
	public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
	{
        /// <summary>
        /// Merges a CONFIGCONTROL reply into _config and then takes one of three paths: the
        /// order-number dialog path for older firmware, the calibration path when calibration
        /// settings are pending, or the general path. The general path resumes every pending
        /// configuration request and then raises OnConfigControlChanged with _config. Nothing after
        /// the first ReplaceNode runs if that call returns false.
        /// </summary>
        private void ReceivedConfigControl(Verifier.Device.DataReceivedEventArgs e)
        {
            // A reply without a payload carries nothing to merge, so it is dropped before any
            // state changes.
            if (e.Tag == null)
            {
                return;
            }
            XmlDocument saveXmlDocument = e.Tag as XmlDocument;
            if (Ixberel.IO.Configuration.SettingFile.ReplaceNode(
                CommandType.ConfigControl.ToString().ToUpper(),
                             saveXmlDocument.DocumentElement,
                                        _config.DocumentElement))
            {
                // The ANALYSISTABLE section is copied along with the control section. Its return
                // value is ignored, so a reply without it still continues.
                Ixberel.IO.Configuration.SettingFile.ReplaceNode(
                "ANALYSISTABLE",
                             saveXmlDocument.DocumentElement,
                             _config.DocumentElement);

                if (true)
                {
                    XmlNode xmlPassword;
                    try
                    {
                        // A missing CONFIGCONTROL or PASSWORD element makes this line throw or
                        // reach the explicit throw below. Both land in the empty catch, so
                        // password state is left unchanged and the handler carries on with the
                        // version check.
                        xmlPassword = saveXmlDocument.DocumentElement["CONFIGCONTROL"]["PASSWORD"];
                        if (xmlPassword == null)
                        {
                            throw new Exception("No Control Xml");
                        }
                        // not defined if protection is off or not 
                        int prot = -1;
                        // PROTECTCALIBRATION must parse to exactly 0 for normal users to
                        // calibrate. "0" gives true and "1" gives false. A missing or non-numeric
                        // attribute leaves prot at -1, which also gives false.
                        try { prot = int.Parse(xmlPassword.Attributes["PROTECTCALIBRATION"].Value);  }
                        catch 
                        { };
                        _normalUserCanCalibrate = (prot == 0);

                        string oldpwd = _deviceSavedPassWord;
                        try
                        {
                            // A missing PWD attribute throws here and is stored as an empty
                            // string, which means no password.
                            _deviceSavedPassWord = xmlPassword.Attributes["PWD"].Value;
                        }
                        catch
                        {
                            _deviceSavedPassWord = "";
                        }
                        // Only a real change of the stored password updates _passWordRequired and
                        // notifies listeners. For example, old "" and new "abc" give a nonzero
                        // comparison, so _passWordRequired becomes true. Listeners then get a
                        // small VERIFIER document holding only PASSWORDCHANGE instead of the full
                        // configuration.
                        if (oldpwd.CompareTo(_deviceSavedPassWord) != 0)
                        {
                            _passWordRequired = (_deviceSavedPassWord.Length > 0);
                            XmlDocument _documentPassWordoChanged = new XmlDocument();
                            _documentPassWordoChanged.LoadXml(
                               "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                               "<VERIFIER>" +
                               "<PASSWORDCHANGE/>" +
                               "</VERIFIER>"
                            );
                            OnConfigControlChanged(new DeviceEventArgs(morpheusDevice, _documentPassWordoChanged));
                        }
                    }
                    catch
                    {
                    }
                }


                // True selects the order-number dialog path below. Any exception while reading or
                // comparing the version leaves it false.
                bool isOrdernumber = false;

                try
                {
                    if (this.Device.SWVersion <= new Version("1.0.20.1"))
                    {
                        isOrdernumber = true;
                    }
                }
                catch
                {
                }


                // This path always returns early, even when no dialog is open. Pending requests
                // are therefore not resumed and OnConfigControlChanged is not raised for older
                // firmware.
                if (isOrdernumber)
                {
                    ConfigOrdernumberDialog odf = this._ordernumberDialog;
                    if (odf != null)
                    {
                        // The user's automatic order-number setting is pushed into the dialog
                        // before it reloads, so the reloaded view uses it.
                        int useAutoEditOrdernumber = Ixberel.IO.Configuration.Configuration.User.AutoEditOrdernumber;
                        odf.AutoOrderNumberSelection = useAutoEditOrdernumber;

                        // The control section is copied into both _config and the dialog's own Xml
                        // so the two stay in step, and Reload then rebuilds the dialog from its
                        // updated Xml. The dialog is shown even when the reply lacks
                        // CONFIGCONTROL.
                        if (saveXmlDocument.DocumentElement["CONFIGCONTROL"] != null)
                        {
                            Ixberel.IO.Configuration.SettingFile.ReplaceNode("CONFIGCONTROL",
                                                                          saveXmlDocument.DocumentElement,
                                                                          _config.DocumentElement);
                            Ixberel.IO.Configuration.SettingFile.ReplaceNode("CONFIGCONTROL",
                                                                          saveXmlDocument.DocumentElement,
                                                                          _ordernumberDialog.Xml.DocumentElement);
                            odf.Reload();
                        }
                        odf.Show();
                    }
                    return;
                }


                // Pending calibration settings take priority over every other pending request. The
                // RequestConfigControl entry is removed, ConfigControl is added and the
                // calibration processing runs. The method then returns without raising
                // OnConfigControlChanged.
                if (_pendingCommands.Contains(PendingCommandTypes.RequestCalibrateSetting))
                {
                    _pendingCommands.Remove(CommandType.RequestConfigControl);
                    _pendingCommands.Add(CommandType.ConfigControl);
                    this.ProcessConfigCalibrateSettings();
                    return;
                }
                else
                {
                    // Each pending request below is checked on its own, so one reply can resume
                    // several Process methods in this order. ConfigControl is added to
                    // _pendingCommands before each matching call.
                    if (_pendingCommands.Contains(CommandType.RequestConfigControl))
                    {
                        _pendingCommands.Add(CommandType.ConfigControl);
                        this.ProcessConfigControl();
                    }

                    if (_pendingCommands.Contains(CommandType.RequestConfigDevice))
                    {
                        _pendingCommands.Add(CommandType.ConfigControl);
                        this.ProcessConfigDevice();
                    }
                    if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigEvaluation))
                    {
                        _pendingCommands.Add(CommandType.ConfigControl);
                        this.ProcessConfigEvaluation();
                    }
                    if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigPassWord))
                    {
                        _pendingCommands.Add(CommandType.ConfigControl);
                        this.ProcessConfigPassWordAndUserManager();
                    }
                    if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigJobs))
                    {
                        _pendingCommands.Add(CommandType.ConfigControl);
                        this.ProcessConfigJobs();
                    }
                }
                // Listeners get the whole merged _config only on this general path.
                OnConfigControlChanged(new DeviceEventArgs(morpheusDevice, _config));
            }

        }

        /// <summary>
        /// Handles the acknowledgement of a control configuration write. A reply that arrives while
        /// no ConfigControlAck is pending is ignored.
        /// </summary>
        private void ReceivedConfigControlAck(Verifier.Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null)
            {
                return;
            }

            XmlDocument saveXmlDocument = e.Tag as XmlDocument;
            if (_pendingCommands.Contains(CommandType.ConfigControlAck))
            {
                _pendingCommands.Remove(CommandType.ConfigControlAck);
                // A reply missing the CONFIGCONTROLACK element throws here, after the pending
                // entry has been removed. When ERRMSG is absent the write counts as accepted and
                // nothing is shown.
                XmlNode xmlErrorMsg = saveXmlDocument.DocumentElement["CONFIGCONTROLACK"]["ERRMSG"];
                if (xmlErrorMsg != null)
                {
                    ShowErrorMessage(xmlErrorMsg, "Config Control");
                }
            }

        }

        /// <summary>
        /// Merges a CONFIGPRINTER reply into _config. Unlike the control and system replies it
        /// raises no change event; it only resumes a pending printer request.
        /// </summary>
        private void ReceivedConfigPrinter(Verifier.Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null)
            {
                return;
            }
            XmlDocument saveXmlDocument = e.Tag as XmlDocument;
            if (Ixberel.IO.Configuration.SettingFile.ReplaceNode(
                CommandType.ConfigPrinter.ToString().ToUpper(),
                             saveXmlDocument.DocumentElement,
                             _config.DocumentElement)
                )
            {

                if (_pendingCommands.Contains(CommandType.RequestConfigPrinter))
                {
                    _pendingCommands.Add(CommandType.ConfigPrinter);
                    this.ProcessConfigPrinter();
                }


            }

        }

        /// <summary>
        /// Follows the same acknowledgement pattern as the other Ack handlers, with the element
        /// name taken from the command type's upper-cased name.
        /// </summary>
        private void ReceivedConfigPrinterAck(Verifier.Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null)
            {
                return;
            }

            XmlDocument saveXmlDocument = e.Tag as XmlDocument;
            if (_pendingCommands.Contains(CommandType.ConfigPrinterAck))
            {
                _pendingCommands.Remove(CommandType.ConfigPrinterAck);
                XmlNode xmlErrorMsg = saveXmlDocument.DocumentElement[CommandType.ConfigPrinterAck.ToString().ToUpper()]["ERRMSG"];
                if (xmlErrorMsg != null)
                {
                    ShowErrorMessage(xmlErrorMsg, "Config Printer");
                }
            }

        }

        /// <summary>
        /// Merges a CONFIGSYSTEM reply into _config.
        /// </summary>
        private void ReceivedConfigSystem(Verifier.Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null)
            {
                return;
            }
            XmlDocument saveXmlDocument = e.Tag as XmlDocument;
            if (Ixberel.IO.Configuration.SettingFile.ReplaceNode(CommandType.ConfigSystem.ToString().ToUpper(),
                                                        saveXmlDocument.DocumentElement,
                                                        _config.DocumentElement)
                )
            {
                // The change event is raised on every successful merge, before and regardless of
                // whether a system request is pending.
                OnConfigSystemChanged(new DeviceEventArgs(morpheusDevice, _config));
                if (_pendingCommands.Contains(CommandType.RequestConfigSystem))
                {
                    _pendingCommands.Add(CommandType.ConfigSystem);
                    this.ProcessConfigSystem();
                }
            }
        }

        /// <summary>
        /// Handles the acknowledgement of a system configuration write, but only while
        /// ConfigSystemAck is pending.
        /// </summary>
        private void ReceivedConfigSystemAck(Verifier.Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null)
            {
                return;
            }

            XmlDocument saveXmlDocument = e.Tag as XmlDocument;
            if (_pendingCommands.Contains(CommandType.ConfigSystemAck))
            {
                _pendingCommands.Remove(CommandType.ConfigSystemAck);
                XmlNode xmlErrorMsg = saveXmlDocument.DocumentElement["CONFIGSYSTEMACK"]["ERRMSG"];
                if (xmlErrorMsg != null)
                {
                    ShowErrorMessage(xmlErrorMsg, "Config System");
                }
            }

        }

        /// <summary>
        /// Handles the licence reply, which also carries device identity. The pending licence
        /// request is cleared before the Tag type is checked, so even a non-XML payload ends the
        /// request.
        /// </summary>
        private void ReceivedConfigLicence(Verifier.Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null)
            {
                return;
            }
            if (_pendingCommands.Contains(CommandType.RequestConfigLicence))
            {
                _pendingCommands.Remove(CommandType.RequestConfigLicence);
            }

            if (e.Tag is XmlDocument)
            {
                // featureSet starts as Unknown. A reply without CONFIGLICENCE, or without OPTIONS
                // inside it, therefore lacks the AuditTrail flag and triggers the warning below
                // when the licence dialog is open.
                XmlNode xmldeviceinfonode = (XmlNode)((e.Tag as XmlDocument).DocumentElement["CONFIGLICENCE"]);
                Verifier.Device.LicencedFeatures featureSet = Verifier.Device.LicencedFeatures.Unknown;

                if (xmldeviceinfonode != null)
                    ProcessDeviceInfo(xmldeviceinfonode, ref featureSet);

                if (_inputLicenceDialog != null)
                {
                    // The missing-option warning is shown only while the licence input dialog is
                    // open.
                    if (!Verifier.Device.LicencedFeature.Contains(featureSet, Verifier.Device.LicencedFeatures.AuditTrail))
                    {
                        string msg = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("MorpheusErrorMessageID.AuditTrail_NoAuditTrailOption",
                            "Software option \"Audit Trail System\" missed.",
                           "");
                        DocumentManager.ShowErrorMessage(morpheusDevice, msg, MessageTypes.Warning, false);
                    }
                }
                // State-modified is raised for every XML licence reply, whatever was found in it.
                base.OnStateModified(new DocumentEventArgs(this));
            }
        }

        /// <summary>
        /// Reads device identity and licence options from a CONFIGLICENCE node into this.Device and
        /// morpheusDevice, and returns the feature set through featureset. Each field is parsed in
        /// its own try block, so one bad or missing field does not stop the rest. The device is
        /// marked connected and OnDeviceInfoChanged is raised whenever the node is non-null. The
        /// title is regenerated only if name, responsible user or serial number was read.
        /// </summary>
        protected void ProcessDeviceInfo(XmlNode xmldeviceinfo, ref Verifier.Device.LicencedFeatures featureset)
        {
            if (xmldeviceinfo != null)
            {
                // Set when any of name, responsible user or serial number is read without an
                // exception. It decides whether GenerateTitle runs.
                bool loadedBaseConfig = false;
                // Device Information
                // NAME
                XmlNode xmlname = xmldeviceinfo["NAME"];
                if (xmlname != null)
                {
                    try
                    {
                        // An absent or empty ENCODE attribute means the value is plain text.
                        XmlValueEncodings encoding = XmlValueEncodings.None;
                        if (xmlname.Attributes["ENCODE"] != null &&
                             !string.IsNullOrEmpty(xmlname.Attributes["ENCODE"].Value))
                        {
                            encoding = XmlValueEncoding.Parse(xmlname.Attributes["ENCODE"].Value);
                        }
                        switch (encoding)
                        {
                            case XmlValueEncodings.Base64:
                                // If the text is not valid Base64, the raw text is used as the
                                // name instead, so a wrongly flagged value still yields a name.
                                try
                                {
                                    this.Device.Name = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(xmlname.FirstChild.Value));
                                }
                                catch
                                {
                                    this.Device.Name = xmlname.FirstChild.Value;
                                }
                                break;
                            default:
                                {
                                    // A NAME element without a text child throws here. The outer
                                    // catch then leaves the name unchanged and loadedBaseConfig
                                    // false.
                                    this.Device.Name = xmlname.FirstChild.Value;
                                }
                                break;
                        }
                        loadedBaseConfig = true;
                    }
                    catch (Exception)
                    {
                    }
                }
                // Runs even when NAME was missing or unreadable. In that case the data server
                // client gets the name the device already had.
                Ixberel.VrfDataServerClient.VrfDataServerDllClient.AssignedDevice_Name = this.Device.Name;

                // Responsible 
                XmlNode xmlresponsible = xmldeviceinfo["RESPONSIBLE"];
                if (xmlresponsible == null)
                {
                    // ACTIVEUSER is the fallback source for the responsible user when RESPONSIBLE
                    // is absent, and both are read the same way.
                    xmlresponsible = xmldeviceinfo["ACTIVEUSER"];
                }
                if (xmlresponsible != null)
                {
                    try
                    {
                        XmlValueEncodings encoding = XmlValueEncodings.None;
                        if (xmlresponsible.Attributes["ENCODE"] != null &&
                             !string.IsNullOrEmpty(xmlresponsible.Attributes["ENCODE"].Value))
                        {
                            encoding = XmlValueEncoding.Parse(xmlresponsible.Attributes["ENCODE"].Value);
                        }
                        switch (encoding)
                        {
                            case XmlValueEncodings.Base64:
                                {
                                    // Unlike NAME, an invalid Base64 value here is not caught
                                    // locally. The exception reaches the outer catch, so the
                                    // responsible user keeps its previous value and this block
                                    // does not set loadedBaseConfig. A missing NAME attribute
                                    // simply leaves the value unchanged.
                                    if (xmlresponsible.Attributes["NAME"] != null)
                                    {
                                        this.Device.Responsible = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(xmlresponsible.Attributes["NAME"].Value));
                                    }
                                }
                                break;
                            default:
                                {
                                    if (xmlresponsible.Attributes["NAME"] != null)
                                    {
                                        this.Device.Responsible = xmlresponsible.Attributes["NAME"].Value;
                                    }
                                }
                                break;
                        }
                        loadedBaseConfig = true;
                    }
                    catch (Exception)
                    {
                    }
                }

                // Options

                XmlNode xmloptions = xmldeviceinfo["OPTIONS"];
                if (xmloptions != null)
                {
                    try
                    {
                        // A missing SERIALNO attribute throws and is swallowed. The serial number
                        // stays unchanged and does not count toward loadedBaseConfig.
                        this.Device.SerialNumber = xmloptions.Attributes["SERIALNO"].Value;
                        loadedBaseConfig = true;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        // Any positive PRODMODE enables production mode, so "2" gives true and "0"
                        // gives false. A missing or non-numeric value falls back to false.
                        int prodmode = int.Parse(xmloptions.Attributes["PRODMODE"].Value);
                        this.Device.IsProductionMode = (prodmode > 0);
                    }
                    catch (Exception)
                    {
                        this.Device.IsProductionMode = false;
                    }
                    // The caller's value is discarded here, so the set holds only what this
                    // OPTIONS element grants.
                    featureset = Verifier.Device.LicencedFeatures.Unknown;
                    try
                    {
                        // Each option adds its flag only when the attribute equals exactly "1". A
                        // missing attribute throws and is swallowed, and values such as "true" or
                        // "01" leave the flag off. For example, COMPARE="1" and DATABASE="1" with
                        // everything else absent gives Compare | Database.
                        featureset |= (xmloptions.Attributes["COMPARE"].Value == "1") ? Verifier.Device.LicencedFeatures.Compare : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        featureset |= (xmloptions.Attributes["SPECCODES"].Value == "1") ? Verifier.Device.LicencedFeatures.FullCodes : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        featureset |= (xmloptions.Attributes["DATABASE"].Value == "1") ? Verifier.Device.LicencedFeatures.Database : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        featureset |= (xmloptions.Attributes["CODEANALYSIS"].Value == "1") ? Verifier.Device.LicencedFeatures.CodeAnalysis : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        featureset |= (xmloptions.Attributes["SCANLINK"].Value == "1") ? Verifier.Device.LicencedFeatures.ScanLink : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        featureset |= (xmloptions.Attributes["FILM"].Value == "1") ? Verifier.Device.LicencedFeatures.Film : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        featureset |= (xmloptions.Attributes["TW32"].Value == "1") ? Verifier.Device.LicencedFeatures.TransWin32 : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        featureset |= (xmloptions.Attributes["DEMO"].Value == "1") ? Verifier.Device.LicencedFeatures.DemoMode : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        featureset |= (xmloptions.Attributes["ALTERNATELIGHT"].Value == "1") ? Verifier.Device.LicencedFeatures.AlternativeLED : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        featureset |= (xmloptions.Attributes["DPM"].Value == "1") ? Verifier.Device.LicencedFeatures.DPM : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        featureset |= (xmloptions.Attributes["ONLINEMODE"].Value == "1") ? Verifier.Device.LicencedFeatures.Online : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        featureset |= (xmloptions.Attributes["NEWISO15416"].Value == "1") ? Verifier.Device.LicencedFeatures.NEWISO15416 : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        featureset |= (xmloptions.Attributes["GMPAUDIT"].Value == "1") ? Verifier.Device.LicencedFeatures.AuditTrail : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        featureset |= (xmloptions.Attributes["SCANLINKWITHPROFILE"].Value == "1") ? Verifier.Device.LicencedFeatures.ScanlinkProfil : Verifier.Device.LicencedFeatures.Unknown;
                    }
                    catch (Exception)
                    {
                    }

                    // The device's features are replaced as a whole by the set just built. When
                    // OPTIONS is absent, this assignment and the adapter setup below are skipped.
                    morpheusDevice.Features = featureset;

                    try
                    {
                        string folder = "";
                        // Adapter setup needs TransWin32 together with either DemoMode or
                        // ScanLink. Otherwise no adapter is created or configured.
                        if (Verifier.Device.LicencedFeature.Contains(featureset, Verifier.Device.LicencedFeatures.DemoMode) ||
                            Verifier.Device.LicencedFeature.Contains(featureset, Verifier.Device.LicencedFeatures.ScanLink))
                        {
                            // Scanlink
                            if (Verifier.Device.LicencedFeature.Contains(featureset, Verifier.Device.LicencedFeatures.TransWin32))
                            {
                                // Scanlink
                                if (_scanLinkAdapter == null)
                                {

                                    // The adapter is created and wired to its evaluation event
                                    // only once. Later licence replies reuse it and skip the
                                    // executable lookup.
                                    _scanLinkAdapter = new ScanLinkAdapter();
                                    _scanLinkAdapter.EvaluationCompleted += new Verifier.Device.DataReceivedEventHandler(_scanLinkAdapter_EvaluationCompleted);
                                    // The executable path is resolved in up to three steps, each
                                    // overriding the one before: the Program Files folder, then
                                    // the folder of the path from GetTranswin32EXEPath, then a
                                    // registry Path value. A step that throws keeps the previous
                                    // result.
                                    folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                                    try
                                    {
                                        folder = Ixberel.IO.Configuration.ConfigApplication.GetTranswin32EXEPath();
                                        // Cuts the file name off the returned path, dropping the
                                        // last backslash too, so the appended relative part
                                        // supplies its own backslash. For X:\Dir\tool.exe this
                                        // leaves X:\Dir.
                                        int lpos = folder.LastIndexOf('\\');
                                        folder = folder.Substring(0, lpos);
                                    }
                                    catch
                                    {
                                    }
                                    folder += @"\ScanLink Assistent\scanlink.exe";
                                    try
                                    {
                                        Microsoft.Win32.RegistryKey localMachineX64View = Microsoft.Win32.Registry.LocalMachine;
                                        // The Wow6432Node key is tried first and the plain key
                                        // second. If neither exists, rk is null, the GetValue call
                                        // throws and the path built above is kept.
                                        Microsoft.Win32.RegistryKey rk = localMachineX64View.OpenSubKey(@"Software\Wow6432Node\ScanLink Assistent");
                                        if (rk == null)
                                        {
                                            rk = localMachineX64View.OpenSubKey(@"Software\ScanLink Assistent");
                                        }
                                        object regfolder = rk.GetValue("Path");
                                        folder = (string)regfolder;
                                    }
                                    catch
                                    {
                                    }


                                    // The executable path is set only when the adapter is first
                                    // created.
                                    _scanLinkAdapter.ScanLinkEXEFileName = folder;
                                }
                                // Runs on every qualifying reply, including ones that reuse an
                                // existing adapter.
                                folder = "";
                                try
                                {
                                    if (Verifier.Device.LicencedFeature.Contains(featureset, Verifier.Device.LicencedFeatures.ScanlinkProfil))
                                    {
                                        // The profile option only ever switches this flag on here;
                                        // a reply without ScanlinkProfil leaves it as it was.
                                        _scanLinkAdapter.IsScanlinkProfileEnabled = true;
                                    }
                                    string tempDir = Verifier.Device.BasicFunctions.GetTempPath_TW32Working();
                                    // The folder name is appended directly to the temp path string
                                    // with no separator added, and the directory is created if it
                                    // is missing. Any failure is swallowed, and the working path
                                    // keeps whatever value was last assigned.
                                    folder = tempDir + @"ScanLink";
                                    _scanLinkAdapter.WorkingPath = folder;
                                    if (!System.IO.Directory.Exists(folder))
                                    {
                                        System.IO.Directory.CreateDirectory(folder);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Reaching this point with any non-null node marks the device connected, even if
                // every field above failed to parse.
                this.Device.State = Verifier.Device.DeviceStates.Connected;
                OnDeviceInfoChanged(new DeviceEventArgs(morpheusDevice));

                if (loadedBaseConfig)
                {
                    GenerateTitle();
                }


                if (_inputLicenceDialog != null)
                {
                    // Keeps an open licence dialog in step with the audit trail flag. When OPTIONS
                    // was absent, featureset is whatever the caller passed in.
                    _inputLicenceDialog.IsAuditTrailOptionActive =
                                Verifier.Device.LicencedFeature.Contains(featureset, Verifier.Device.LicencedFeatures.AuditTrail);

                }
            }
        }

        /// <summary>
        /// Handles the acknowledgement of a licence write when ConfigLicenceAck is pending or
        /// whenever the licence dialog is open. Any exception while reading the reply is swallowed.
        /// </summary>
        private void ReceivedConfigLicenceAck(Verifier.Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null)
            {
                return;
            }

            XmlDocument saveXmlDocument = e.Tag as XmlDocument;
            if (_pendingCommands.Contains(CommandType.ConfigLicenceAck) ||
                _inputLicenceDialog != null)
            {
                // Remove is called in both cases, even when the entry was not pending.
                _pendingCommands.Remove(CommandType.ConfigLicenceAck);
                try
                {
                    XmlNode xmlErrorMsg = saveXmlDocument.DocumentElement[CommandType.ConfigLicenceAck.ToString().ToUpper()]["ERRMSG"];
                    if (xmlErrorMsg != null)
                    {
                        ShowErrorMessage(xmlErrorMsg, "Config Licence");
                    }
                }
                catch (Exception)
                {
                }
            }
        }


    /// <summary>
    /// Handles the CONFIGCOCOON reply. With the order-number dialog open, the section goes to both
    /// _config and the dialog, and the dialog is reloaded and shown. Otherwise it is merged into
    /// _config and pending company-info or default-comment requests are resumed.
    /// </summary>
    private void ReceivedConfigCocoon(Verifier.Device.DataReceivedEventArgs e)
    {
        if (e.Tag == null)
        {
            return;
        }
        XmlDocument saveXmlDocument = e.Tag as XmlDocument;

        ConfigOrdernumberDialog odf = this._ordernumberDialog;
        if (saveXmlDocument.DocumentElement["CONFIGCOCOON"] != null)
        {
            // This first event carries the raw reply rather than _config. When no dialog is open,
            // a successful merge below raises OnConfigCocoonChanged a second time, with _config.
            OnConfigCocoonChanged(new DeviceEventArgs(morpheusDevice, saveXmlDocument));
            if (odf != null)
            {
                Ixberel.IO.Configuration.SettingFile.ReplaceNode("CONFIGCOCOON",
                                                              saveXmlDocument.DocumentElement,
                                                              this._config.DocumentElement);
                Ixberel.IO.Configuration.SettingFile.ReplaceNode("CONFIGCOCOON",
                                                              saveXmlDocument.DocumentElement,
                                                              _ordernumberDialog.Xml.DocumentElement);
                odf.Reload();
                odf.Show();
                // Returning here skips the general merge and the pending-request checks, so those
                // requests stay pending while the dialog is in use.
                return;
            }
        }
        if (Ixberel.IO.Configuration.SettingFile.ReplaceNode(
            CommandType.ConfigCocoon.ToString().ToUpper(),
                         saveXmlDocument.DocumentElement,
                         _config.DocumentElement))
        {
            OnConfigCocoonChanged(new DeviceEventArgs(morpheusDevice, _config));


            // The two checks are independent, so one reply can resume company info and then
            // default comment. ConfigCocoon is added to _pendingCommands before each call.
            if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigCompanyInfo))
            {
                _pendingCommands.Add(CommandType.ConfigCocoon);
                this.ProcessConfigCompanyInfo();
            }
            if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigDefaultComment))
            {
                _pendingCommands.Add(CommandType.ConfigCocoon);
                this.ProcessConfigDefaultComment();
            }
        }
    }

    /// <summary>
    /// Handles the acknowledgement of an administrative settings write. Unlike the other Ack
    /// handlers, it does not first check that the Ack is pending, and it swallows every exception,
    /// including a missing element.
    /// </summary>
    private void ReceivedConfigCocoonAck(Verifier.Device.DataReceivedEventArgs e)
    {
        if (e.Tag == null)
        {
            return;
        }

        try
        {
            _pendingCommands.Remove(CommandType.ConfigCocoonAck);
            XmlDocument saveXmlDocument = e.Tag as XmlDocument;
            XmlNode xmlErrorMsg = saveXmlDocument.DocumentElement[CommandType.ConfigCocoonAck.ToString().ToUpper()]["ERRMSG"];
            // With no ERRMSG the write counts as accepted and listeners are told _config changed.
            // The event is not raised when an error is shown.
            if (xmlErrorMsg != null)
            {
                ShowErrorMessage(xmlErrorMsg, "Config default adminstrative settings");
            }
            else
            {
                try
                {
                    OnConfigCocoonChanged(new DeviceEventArgs(morpheusDevice, _config));
                }
                catch
                {
                }
            }
        }
        catch
        {
        }
    }

        /// <summary>
        /// Merges a CONFIGPROFILES reply and resumes a pending profile management request. No
        /// change event is raised here.
        /// </summary>
        private void ReceivedConfigProfiles(Verifier.Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null)
            {
                return;
            }
            XmlDocument saveXmlDocument = e.Tag as XmlDocument;
            if (Ixberel.IO.Configuration.SettingFile.ReplaceNode(
                CommandType.ConfigProfiles.ToString().ToUpper(),
                             saveXmlDocument.DocumentElement,
                             _config.DocumentElement)
                )
            {

                if (_pendingCommands.Contains(PendingCommandTypes.RequestProfilesManagement))
                {
                    _pendingCommands.Add(CommandType.ConfigProfiles);
                    this.ProcessManageProfiles();
                }
            }

        }

        /// <summary>
        /// Handles the acknowledgement of a profiles write; it is ignored unless ConfigProfilesAck
        /// is pending.
        /// </summary>
        private void ReceivedConfigProfilesAck(Verifier.Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null)
            {
                return;
            }

            XmlDocument saveXmlDocument = e.Tag as XmlDocument;
            if (_pendingCommands.Contains(CommandType.ConfigProfilesAck))
            {
                _pendingCommands.Remove(CommandType.ConfigProfilesAck);
                XmlNode xmlErrorMsg = saveXmlDocument.DocumentElement["CONFIGPROFILESACK"]["ERRMSG"];
                if (xmlErrorMsg != null)
                {
                    ShowErrorMessage(xmlErrorMsg, "Config Profiles");
                }
            }

        }

        /// <summary>
        /// Handles a full configuration reply or, when the CONFIG section cannot be merged, an
        /// active-profile reply. For a full reply, the top-level CONFIG section is merged first.
        /// Each named subsection inside the reply's CONFIG element is then merged into _config in
        /// its own try block, so one failure does not stop the others.
        /// </summary>
        private void ReceivedConfig(Verifier.Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null)
            {
                return;
            }
            XmlDocument saveXmlDocument = e.Tag as XmlDocument;
            if (Ixberel.IO.Configuration.SettingFile.ReplaceNode(CommandType.Config.ToString().ToUpper(),
                                                        saveXmlDocument.DocumentElement,
                                                        _config.DocumentElement)
                )
            {
                try
                {
                    // Subsections are read from the reply's CONFIG element rather than its root,
                    // matching the nesting of a full reply.
                    Ixberel.IO.Configuration.SettingFile.ReplaceNode(
                        CommandType.CONFIGLOGGING.ToString().ToUpper(),
                                     saveXmlDocument.DocumentElement["CONFIG"],
                                                _config.DocumentElement);
                }
                catch { }
                try
                {
                    Ixberel.IO.Configuration.SettingFile.ReplaceNode(
                        CommandType.CONFIGCONTROLCOMMUNICATION.ToString().ToUpper(),
                                     saveXmlDocument.DocumentElement["CONFIG"],
                                                _config.DocumentElement);
                }
                catch { }
                try
                {
                    Ixberel.IO.Configuration.SettingFile.ReplaceNode(
                        CommandType.CONFIGCONTROLROLL.ToString().ToUpper(),
                                     saveXmlDocument.DocumentElement["CONFIG"],
                                                _config.DocumentElement);
                }
                catch
                {
                }
                try
                {
                    // Only this subsection's merge result is checked, and the preferences event is
                    // raised only when it returns true.
                    bool isOK = Ixberel.IO.Configuration.SettingFile.ReplaceNode(
                        CommandType.CONFIGPERIODICCONTROLCOMMUNICATION.ToString().ToUpper(),
                                     saveXmlDocument.DocumentElement["CONFIG"],
                                                _config.DocumentElement);
                    if (isOK)
                    {
                        OnConfigPreferencesChanged(new DeviceEventArgs(morpheusDevice, _config));
                    }
                }
                catch { }
                try
                {
                    Ixberel.IO.Configuration.SettingFile.ReplaceNode(
                        CommandType.ConfigControl.ToString().ToUpper(),
                                     saveXmlDocument.DocumentElement["CONFIG"],
                                                _config.DocumentElement);


                    try
                    {
                        // Mirrors the password handling in ReceivedConfigControl but reaches
                        // PASSWORD one level deeper, through CONFIG. A missing element is caught
                        // below and leaves password state as it was.
                        XmlNode xmlPassword = saveXmlDocument.DocumentElement["CONFIG"]["CONFIGCONTROL"]["PASSWORD"];
                        if (xmlPassword == null)
                        {
                            throw new Exception("No Control Xml");
                        }
                        // not defined if protection is off or not 
                        int prot = -1;
                        try { prot = int.Parse(xmlPassword.Attributes["PROTECTCALIBRATION"].Value); }
                        catch
                        { };
                        _normalUserCanCalibrate = (prot == 0);

                        string oldpwd = _deviceSavedPassWord;
                        try
                        {
                            _deviceSavedPassWord = xmlPassword.Attributes["PWD"].Value;
                        }
                        catch
                        {
                            _deviceSavedPassWord = "";
                        }

                        if (oldpwd.CompareTo(_deviceSavedPassWord) != 0)
                        {
                            _passWordRequired = (_deviceSavedPassWord.Length > 0);
                            XmlDocument _documentPassWordoChanged = new XmlDocument();
                            _documentPassWordoChanged.LoadXml(
                                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                                "<VERIFIER>" +
                                "<PASSWORDCHANGE/>" +
                                "</VERIFIER>"
                                );
                            OnConfigControlChanged(new DeviceEventArgs(morpheusDevice, _documentPassWordoChanged));
                        }
                    }
                    catch
                    {
                    }

                }
                catch { }
                try
                {
                    Ixberel.IO.Configuration.SettingFile.ReplaceNode(
                        CommandType.ConfigCocoon.ToString().ToUpper(),
                                     saveXmlDocument.DocumentElement["CONFIG"],
                                                _config.DocumentElement);


                }
                catch { }

                // Raised after all subsections are processed, whether or not any of their merges
                // succeeded.
                OnConfigChanged(new DeviceEventArgs(morpheusDevice, _config));

                // A full configuration reply can also complete a profile management request, with
                // Config as the added entry.
                if (_pendingCommands.Contains(PendingCommandTypes.RequestProfilesManagement))
                {
                    _pendingCommands.Add(CommandType.Config);
                    this.ProcessManageProfiles();
                }
            }
            else
            {
                // evaluate profile name 
                string description = "";
                // profilexml and description are filled by ReadProfileInfo. If that call is not
                // reached, the event below gets just the <Profile> prefix.
                string profilexml = "";
                try
                {

                    // A null result from SelectSingleNode makes the PROFILE lookup below throw,
                    // and the catch then clears _profileName.
                    XmlNode xmlprofile = saveXmlDocument.DocumentElement.SelectSingleNode("CONFIGPROFILEACTIVE");
                    // A pending profile switch ends with this reply: the wait cursor is cleared
                    // and the timer is stopped. The normal status interval is restored unless the
                    // device is busy. This happens before the profile is read, so it holds even if
                    // reading fails.
                    if (_pendingCommands.Contains(PendingCommandTypes.RequestSetProfiles))
                    {
                        _pendingCommands.Remove(PendingCommandTypes.RequestSetProfiles);
                        Application.UseWaitCursor = false;
                        timer.Enabled = false;
                        if (!_pendingCommands.Contains(PendingCommandTypes.DeviceIsBusy))
                            timer.Interval = _TIMERSTATUSNORMAL;
                    }
                    xmlprofile = xmlprofile["PROFILE"];
                    Verifier.Device.BasicFunctions.ReadProfileInfo(xmlprofile, ref profilexml, ref description);
                    // Tabs are replaced by spaces in the stored name, so "Line\tA" becomes "Line
                    // A". The event still gets the unmodified profilexml.
                    _profileName = profilexml.Replace("\t", " ");
                }
                catch
                {
                    _profileName = "";
                    description = "";
                }
                // The event payload here is a string made of the "<Profile>" prefix followed by
                // profilexml, not the _config document used on the other branch.
                OnConfigChanged(new DeviceEventArgs(morpheusDevice, "<Profile>" + profilexml));

            }
        }

        /// <summary>
        /// Handles the acknowledgement of a full configuration write; it is ignored unless
        /// ConfigAck is pending.
        /// </summary>
        private void ReceivedConfigAck(Verifier.Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null)
            {
                return;
            }

            XmlDocument saveXmlDocument = e.Tag as XmlDocument;
            if (_pendingCommands.Contains(CommandType.ConfigAck))
            {
                _pendingCommands.Remove(CommandType.ConfigAck);
                // A missing CONFIGACK element throws here, after the entry was removed. An absent
                // ERRMSG means nothing is shown.
                XmlNode xmlErrorMsg = saveXmlDocument.DocumentElement["CONFIGACK"]["ERRMSG"];
                if (xmlErrorMsg != null)
                {
                    ShowErrorMessage(xmlErrorMsg, "Config total Configuration");
                }
            }

        }

    }
}
