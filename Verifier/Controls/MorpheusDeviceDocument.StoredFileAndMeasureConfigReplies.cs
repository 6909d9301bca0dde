using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;

using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;
using Ixberel.IO.Report;

using Common = Verifier.Controls;
using Device = Verifier.Device;
using Network = Verifier.Network;
using Morpheus = Verifier.Device.MorpheusDevice;
using Report = Ixberel.IO.Report;
using Verifier.Network.Morpheus;
using Verifier.Device;

namespace Verifier.Controls
{
	public partial class MorpheusDeviceDocument : DocumentBase, Common.IDocument, Common.IDocumentDevice, Common.IDocumentExport
	{
        #region Commands processing methods

        /// <summary>
        /// Shows the stored-file list only when the user asked for it, then turns the dialog choice
        /// into one follow-up command.
        /// </summary>
        private void ReceivedStoredFileList(Device.DataReceivedEventArgs e)
        {
            // Replies without a payload, or whose payload is not an XmlDocument, are dropped
            // silently.
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;
            if (doc == null) return;
            // An unsolicited list reply finds no flag and is ignored. Because the flag is removed
            // before the modal dialog opens, a repeated reply also finds no flag.
            if (_pendingCommands.Contains(CommandType.RequestStoredFileList))
            {
                _pendingCommands.Remove(CommandType.RequestStoredFileList);
                StoredFilesDialog form = new StoredFilesDialog();
                // The XmlNode indexer returns null when the root has no FILELIST child, so the
                // dialog may receive null.
                form.FileList = doc.DocumentElement["FILELIST"];
                // Management actions in the dialog depend on the user's right to configure the
                // device.
                form.CanManage = HasRightToConfigureMorpheus();

                // Process response
                DialogResult result = form.ShowDialog();
                // Any result other than OK sends nothing to the device.
                if (result == DialogResult.OK)
                {
                    // Each action sends the dialog's SelectedFiles with its own command. An Action
                    // outside these three sends nothing.
                    if (form.Action == StoredFilesDialog.DialogActions.Request)
                        morpheusDevice.Send(CommandType.RequestStoredFiles, form.SelectedFiles);
                    else if (form.Action == StoredFilesDialog.DialogActions.Delete)
                        morpheusDevice.Send(CommandType.DeleteStoredFiles, form.SelectedFiles);
                    else if (form.Action == StoredFilesDialog.DialogActions.Print)
                        morpheusDevice.Send(CommandType.PrintSymbolresult, form.SelectedFiles);
                }
            }
        }

        private void ReceivedRequestStoredFilesAck(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;
            // Checking errors
            XmlNode node = doc.DocumentElement["REQUESTSTOREDFILESACK"]["ERRMSG"];
            if (node != null)
            {
                // The label passed with the node names the operation that failed.
                ShowErrorMessage(node, "Request Stored File");
            }
        }

        private void ReceivedDeleteStoredFilesAck(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;
            // Checking errors
            XmlNode node = doc.DocumentElement["DELETESTOREDFILESACK"]["ERRMSG"];
            if (node != null)
            {
                ShowErrorMessage(node, "Delete Stored File");
            }
        }

        private void ReceivedRequestDocumentList(Device.DataReceivedEventArgs e)
        {
            Verifier.Network.Morpheus.Header header = e.Header as Verifier.Network.Morpheus.Header;
            // The header's command name is written to the console and the reply is otherwise
            // ignored.
            Console.WriteLine("Command '" + header.ID.Command.ToString() + "' not handled. Will be ignored");
        }

        /// <summary>
        /// Opens the document dialog for an awaited list, then sends the request, delete or print
        /// command in the form the device's software version expects.
        /// </summary>
        private void ReceivedDocumentList(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;
            if (doc == null) return;

            //check if the document is based on FILELIST 
            if ((doc.DocumentElement["DOCUMENTLIST"] == null) && (doc.DocumentElement["FILELIST"] != null))
            {
                XmlNode listOfDocuments = SettingFile.InsertNode(doc, doc.DocumentElement, "DOCUMENTLIST");
                // AppendChild moves an existing node of the same document, so FILELIST is taken
                // off the root and placed under the DOCUMENTLIST node returned by InsertNode.
                listOfDocuments.AppendChild(doc.DocumentElement["FILELIST"]);
            }



            XmlNode fileList = doc.DocumentElement["DOCUMENTLIST"]["FILELIST"];
            // A reply with an empty DOCUMENTLIST wrapper has no files to show, so nothing further
            // happens.
            if (fileList == null) return;
            
            if (_pendingCommands.Contains(CommandType.RequestDocumentList))
            {
                // The flag is consumed before the dialog opens, and device info is requested in
                // the same step.
                _pendingCommands.Remove(CommandType.RequestDocumentList);                
                morpheusDevice.Send(CommandType.RequestDeviceInfo);
                
                // Dialog form
                StoredFilesDialog form = new StoredFilesDialog();
                form.FileList = fileList;
                form.CanManage = HasRightToConfigureMorpheus();

                // Process response
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    if (form.Action == StoredFilesDialog.DialogActions.Request)
                    {
                        if (morpheusDevice.SWVersion != null && morpheusDevice.SWVersion >= new Version("1.0.8.0"))
                        {
                            if (form.CopyAndHide)
                            {
                                // ExecutCopyAndHide stays pending until
                                // ReceivedRequestDocumentsAck clears it along with the other
                                // request flags.
                                _pendingCommands.Add(PendingCommandTypes.ExecutCopyAndHide);
                            }
                            // REQUESTDOCUMENTS is staged in _config with the selected FILELIST.
                            // ReceivedRequestDocumentsAck later prunes failures from this copy and
                            // logs the rest.
                            XmlNode reqDocRoot = SettingFile.InsertNode(_config, _config.DocumentElement, "REQUESTDOCUMENTS");
                            if (reqDocRoot != null && SettingFile.ReplaceNode("FILELIST", form.SelectedFiles.DocumentElement, reqDocRoot))
                            {
                                // A fresh VERIFIER root receives only the REQUESTDOCUMENTS
                                // section, so the whole _config is not sent.
                                XmlDocument docCommand = new XmlDocument();
                                docCommand.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                                if (SettingFile.ReplaceNode("REQUESTDOCUMENTS", _config.DocumentElement, docCommand.DocumentElement))
                                {
                                    morpheusDevice.Send(CommandType.RequestDocuments, docCommand);
                                    // The flag is set after sending. If InsertNode or either
                                    // ReplaceNode reports failure, no command is sent, no flag is
                                    // set and the handler falls through to its end.
                                    _pendingCommands.Add(CommandType.RequestDocuments);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            morpheusDevice.Send(CommandType.RequestDocuments, form.SelectedFiles);
                            return;
                        }
                    }
                    else if (form.Action == StoredFilesDialog.DialogActions.Delete)
                    {
                        if (morpheusDevice.SWVersion != null && morpheusDevice.SWVersion >= new Version("1.0.8.0"))
                        {
                            // Deletion stages DELETEDOCUMENTS in the same way.
                            // ReceivedDeleteDocumentsAck reads and removes it.
                            XmlNode reqDocRoot = SettingFile.InsertNode(_config, _config.DocumentElement, "DELETEDOCUMENTS");
                            if (reqDocRoot != null && SettingFile.ReplaceNode("FILELIST", form.SelectedFiles.DocumentElement, reqDocRoot))
                            {
                                XmlDocument docCommand = new XmlDocument();
                                docCommand.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                                if (SettingFile.ReplaceNode("DELETEDOCUMENTS", _config.DocumentElement, docCommand.DocumentElement))
                                {
                                    morpheusDevice.Send(CommandType.DeleteDocuments, docCommand);
                                    _pendingCommands.Add(CommandType.DeleteDocuments);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Older devices use a different command for deletion and get the
                            // selection unwrapped.
                            morpheusDevice.Send(CommandType.RequestDeleteDocument, form.SelectedFiles);

                            return;
                        }
                    }
                    else if (form.Action == StoredFilesDialog.DialogActions.Print)
                    {
                        if (morpheusDevice.SWVersion != null && morpheusDevice.SWVersion >= new Version("1.0.8.0"))
                        {
                            if (form.CopyAndHide)
                            {
                                _pendingCommands.Add(PendingCommandTypes.ExecutCopyAndHide);
                            }

                            XmlNode reqDocRoot = SettingFile.InsertNode(_config, _config.DocumentElement, "REQUESTDOCUMENTS");
                            if (reqDocRoot != null && SettingFile.ReplaceNode("FILELIST", form.SelectedFiles.DocumentElement, reqDocRoot))
                            {
                                XmlDocument docCommand = new XmlDocument();
                                docCommand.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                                if (SettingFile.ReplaceNode("REQUESTDOCUMENTS", _config.DocumentElement, docCommand.DocumentElement))
                                {
                                    morpheusDevice.Send(CommandType.RequestDocuments, docCommand);
                                    _pendingCommands.Add(CommandType.PrintDocumentAck);
                                }
                            }
                        }
                        else
                        {
                            // Older devices receive the selection with the PrintDocument command.
                            morpheusDevice.Send(CommandType.PrintDocument, form.SelectedFiles);
                        }
                    }
                }

            }
        }

        private void ReceivedDocumentListAck(Device.DataReceivedEventArgs e)
        {
            Verifier.Network.Morpheus.Header header = e.Header as Verifier.Network.Morpheus.Header;
            Console.WriteLine("Command '" + header.ID.Command.ToString() + "' not handled. Will be ignored");
        }

        private void ReceivedRequestDocuments(Device.DataReceivedEventArgs e)
        {
            Verifier.Network.Morpheus.Header header = e.Header as Verifier.Network.Morpheus.Header;
            Console.WriteLine("Command '" + header.ID.Command.ToString() + "' not handled. Will be ignored");
        }

        /// <summary>
        /// Settles a document request in four steps, each guarded separately so a missing node in
        /// one step does not stop the next. It logs failures, optionally sends a delete for the
        /// files that were sent, logs successes, then clears the flags and the staged section.
        /// </summary>
        private void ReceivedRequestDocumentsAck(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;
            
            try
            {
                //remove the documents that could not be sent
                XmlNodeList list = doc.DocumentElement["REQUESTDOCUMENTSACK"]["FILELIST"].SelectNodes("FILE");
                for (int i = 0; i < list.Count; i++)
                {
                    // The FILE element's first child is its text node, which holds the file path.
                    string path = list[i].FirstChild.Value;
                    // The XPath predicate compares each staged FILE's text with the path, so every
                    // duplicate entry of that path is selected and removed.
                    XmlNodeList doclist = _config.DocumentElement["REQUESTDOCUMENTS"]["FILELIST"].SelectNodes(string.Format("FILE[.=\"{0}\"]", path));
                    for (int k = 0; k < doclist.Count; k++)
                    {
                        _config.DocumentElement["REQUESTDOCUMENTS"]["FILELIST"].RemoveChild(doclist[k]);
                    }

                    ReportEventArgs ev = new ReportEventArgs();
                    string RequestDocumentFailedMessage = "Error sending requested document '{0}'";
                    // Translate receives the English default by ref and the result is used as a
                    // format string, with {0} taking the path.
                    Localizator.Translate("MorpheusGUIErrorMessageID.RequestDocumentFailed", ref RequestDocumentFailedMessage);
                    ev.Text = string.Format(RequestDocumentFailedMessage, list[i].FirstChild.Value);
                    ev.OutputLevel = 100;
                    ev.ErrorLevel = Ixberel.IO.Report.LogLevels.Error;
                    OnErrorReceived(ev);
                }
            }
            catch (Exception) { }

            try
            {
                if(_pendingCommands.Contains(CommandType.PrintDocumentAck))
                {
                    XmlNode reqDocRoot = SettingFile.InsertNode(_config, _config.DocumentElement, "DELETEDOCUMENTS");
                    if (reqDocRoot != null && SettingFile.ReplaceNode("FILELIST", _config.DocumentElement["REQUESTDOCUMENTS"], reqDocRoot))
                    {
                        XmlDocument docCommand = new XmlDocument();
                        docCommand.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                        if (SettingFile.ReplaceNode("DELETEDOCUMENTS", _config.DocumentElement, docCommand.DocumentElement))
                        {
                            morpheusDevice.Send(CommandType.DeleteDocuments, docCommand);
                            // With DeleteDocuments pending, ReceivedDeleteDocumentsAck can report
                            // the outcome and remove the DELETEDOCUMENTS section.
                            _pendingCommands.Add(CommandType.DeleteDocuments);
                        }
                    }
                }              
            }
            catch (Exception) {}
            
            try
            {
                //show new log messages
                XmlNodeList list = _config.DocumentElement["REQUESTDOCUMENTS"]["FILELIST"].SelectNodes("FILE");
                for (int i = 0; i < list.Count; i++)
                {
                    ReportEventArgs ev = new ReportEventArgs();
                    string RequestDocumentSucceedMessage = "Document '{0}' have been successful send";
                    Localizator.Translate("MorpheusGUILogMessageID.RequestDocumentSucceed", ref RequestDocumentSucceedMessage);
                    ev.Text = string.Format(RequestDocumentSucceedMessage, list[i].FirstChild.Value);
                    ev.OutputLevel = 100;
                    ev.ErrorLevel = Ixberel.IO.Report.LogLevels.Info;
                    OnLogReceived(ev);
                }
            }
            catch (Exception) { }

            // All three request-related flags are cleared whatever the earlier steps found.
            _pendingCommands.Remove(CommandType.RequestDocuments);
            _pendingCommands.Remove(CommandType.PrintDocumentAck);
            _pendingCommands.Remove(PendingCommandTypes.ExecutCopyAndHide);

            try
            {
                // Removing the staged section lets the next request start from an empty one. When
                // the section is absent, RemoveChild gets null and throws, and that exception is
                // swallowed.
                _config.DocumentElement.RemoveChild(_config.DocumentElement["REQUESTDOCUMENTS"]);
            }
            catch (Exception) { }
        }

        private void ReceivedDocument(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;
            // The DocumentAck is sent to the device before the document is processed.
            morpheusDevice.Send(CommandType.DocumentAck);

            // Documents and job results both go through ProcessSymbolresult with the whole event
            // args.
            ProcessSymbolresult(e);
        }

        private void ReceivedDocumentAck(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;
            // Checking errors
            XmlNode node = doc.DocumentElement["DOCUMENTSACK"]["ERRMSG"];
            if (node != null)
            {
                ShowErrorMessage(node, "Document");
            }
        }

        private void ReceivedDeleteDocuments(Device.DataReceivedEventArgs e)
        {
            Verifier.Network.Morpheus.Header header = e.Header as Verifier.Network.Morpheus.Header;
            Console.WriteLine("Command '" + header.ID.Command.ToString() + "' not handled. Will be ignored");
        }

        /// <summary>
        /// Settles a delete the same way ReceivedRequestDocumentsAck settles a transfer, but
        /// without a follow-up command and clearing only the DeleteDocuments flag.
        /// </summary>
        private void ReceivedDeleteDocumentsAck(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            try
            {
                //remove the documents that could not be deleted
                XmlNodeList list = doc.DocumentElement["DELETEDOCUMENTSACK"]["FILELIST"].SelectNodes("FILE");
                for (int i = 0; i < list.Count; i++)
                {
                    string path = list[i].FirstChild.Value;
                    XmlNodeList doclist = _config.DocumentElement["DELETEDOCUMENTS"]["FILELIST"].SelectNodes(string.Format("FILE[.=\"{0}\"]", path));
                    for (int k = 0; k < doclist.Count; k++)
                    {
                        _config.DocumentElement["DELETEDOCUMENTS"]["FILELIST"].RemoveChild(doclist[k]);
                    }

                    ReportEventArgs ev = new ReportEventArgs();
                    string DeleteDocumentFailedMessage = "Error delete document '{0}'";
                    Localizator.Translate("MorpheusGUIErrorMessageID.DeleteDocumentFailed", ref DeleteDocumentFailedMessage);
                    ev.Text = string.Format(DeleteDocumentFailedMessage, list[i].FirstChild.Value);
                    ev.OutputLevel = 100;
                    ev.ErrorLevel = Ixberel.IO.Report.LogLevels.Error;
                    OnErrorReceived(ev);
                }
            }
            catch (Exception) { }

            //show new log messages
            try
            {
                // Entries left after pruning are logged as deleted.
                XmlNodeList list = _config.DocumentElement["DELETEDOCUMENTS"]["FILELIST"].SelectNodes("FILE");
                for (int i = 0; i < list.Count; i++)
                {
                    ReportEventArgs ev = new ReportEventArgs();
                    string DeleteDocumentSucceedMessage = "Document '{0}' have been successful deleted";
                    Localizator.Translate("MorpheusGUILogMessageID.DeleteDocumentSucceed", ref DeleteDocumentSucceedMessage);
                    ev.Text = string.Format(DeleteDocumentSucceedMessage, list[i].FirstChild.Value);
                    ev.OutputLevel = 100;
                    ev.ErrorLevel = Ixberel.IO.Report.LogLevels.Info;
                    OnLogReceived(ev);
                }
            }
            catch (Exception) { }

            _pendingCommands.Remove(CommandType.DeleteDocuments);

            try
            {
                // The staged section is dropped so that the next delete starts empty. An absent
                // section throws, and the exception is swallowed.
                _config.DocumentElement.RemoveChild(_config.DocumentElement["DELETEDOCUMENTS"]);
            }
            catch (Exception) { }
        }

        private void ReceivedPrintSymbolresultAck(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            if (_pendingCommands.Contains(CommandType.PrintSymbolresultAck))
            {
            }
        }

        private void ReceivedPrintDocumentAck(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            if (_pendingCommands.Contains(CommandType.PrintDocumentAck))
            {
            }
        }

        private void ReceivedJobResult(Device.DataReceivedEventArgs e)
        {
            ProcessSymbolresult(e);
        }

        private void ReceivedNextJob(Device.DataReceivedEventArgs e)
        {
            // The ExecutingJob flag is cleared before the next job is requested.
            if (_pendingCommands.Contains(PendingCommandTypes.ExecutingJob))
                _pendingCommands.Remove(PendingCommandTypes.ExecutingJob);

            RequestExecuteJob();            
        }

        /// <summary>
        /// Stores a received CONFIGDEVICE section in _config and then either checks calibration
        /// status or continues whichever configuration step is pending.
        /// </summary>
        private void ReceivedConfigDevice(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            try
            {
                if (Device.SWVersion < new Version("1.0.8.0"))
                {
                    CheckInConfigDevice(doc.DocumentElement["CONFIGDEVICE"]);
                }
            }
            catch { }


            // The section name comes from the enum name upper-cased, so ConfigDevice gives
            // "CONFIGDEVICE". The change event and the later steps run only if ReplaceNode reports
            // success.
            if (SettingFile.ReplaceNode(CommandType.ConfigDevice.ToString().ToUpper(), doc.DocumentElement, _config.DocumentElement))
            {
                OnConfigDeviceChanged(new DeviceEventArgs(morpheusDevice, _config));
                
                // An adjustment-status check consumes its flag and returns without running any of
                // the configuration steps below, whether or not calibration is requested.
                if (_pendingCommands.Contains(PendingCommandTypes.CheckAdjustmentStatus))
                {
                    _pendingCommands.Remove(PendingCommandTypes.CheckAdjustmentStatus);
                    try
                    {
                        XmlNode xn_devices = doc.DocumentElement["CONFIGDEVICE"]["DEVICES"];
                        string activeDevice = xn_devices.Attributes["ACTIVE"].Value;
                        // The active device is the DEVICE element whose NAME attribute equals the
                        // DEVICES element's ACTIVE attribute. For example, ACTIVE="A" selects
                        // DEVICE[@NAME="A"].
                        XmlNode xn_device = xn_devices.SelectSingleNode("DEVICE[@NAME=\"" + activeDevice + "\"]");

                        XmlNodeList xnl_calibdates = xn_device.SelectNodes("CALIBDATES");

                        // A device with no CALIBDATES throws here. The outer catch swallows the
                        // exception, so no calibration is requested.
                        if (xnl_calibdates.Count == 0)
                            throw new Exception("Config device is not ready to use");

                        MLVCalibrateStates MLVlevelStatus = MLVCalibrateStates.Ok;
                        MLVCalibrateStates MLVgreyStatus = MLVCalibrateStates.Ok;
                        MLVCalibrateStates MLVdimentionStatus = MLVCalibrateStates.Ok;

                        int val;
                        // Each category starts at Ok and can only change to Invalid, so one non-Ok
                        // STATUS in any CALIBDATES entry marks that category invalid. For example,
                        // GREY Ok in the first entry and a different value in the second leaves
                        // grey Invalid.
                        foreach (XmlNode calibDate in xnl_calibdates)
                        {

                            if (calibDate["GREY"] != null)
                            {
                                // A missing or non-numeric STATUS attribute throws and is
                                // swallowed here, so that entry leaves the category unchanged.
                                try
                                {
                                    val = Int32.Parse(calibDate["GREY"].Attributes["STATUS"].Value);
                                    if (val != (int)MLVCalibrateStates.Ok)
                                        MLVgreyStatus = MLVCalibrateStates.Invalid;
                                }
                                catch { }
                            }
                            if (calibDate["LEVEL"] != null)
                            {
                                try
                                {
                                    val = Int32.Parse(calibDate["LEVEL"].Attributes["STATUS"].Value);
                                    if (val != (int)MLVCalibrateStates.Ok)
                                        MLVlevelStatus = MLVCalibrateStates.Invalid;
                                }
                                catch { }
                            }
                            if (calibDate["METRIC2D"] != null)
                            {
                                try
                                {
                                    val = Int32.Parse(calibDate["METRIC2D"].Attributes["STATUS"].Value);
                                    if (val != (int)MLVCalibrateStates.Ok)
                                        MLVdimentionStatus = MLVCalibrateStates.Invalid;
                                }
                                catch { }
                            }
                        }
                        // Calibration is requested when at least one of the three categories is
                        // not Ok.
                        if (MLVlevelStatus != MLVCalibrateStates.Ok
                            || MLVgreyStatus != MLVCalibrateStates.Ok
                            || MLVdimentionStatus != MLVCalibrateStates.Ok)
                        {
                            RequestCalibrateDevice();
                        }
                    }
                    catch { }

                    return;
                }
                
                // Each pending configuration step is checked on its own, so more than one can run
                // for the same reply. Before each one, ConfigDevice is added to the pending set.
                if (_pendingCommands.Contains(CommandType.RequestConfigDevice))
                {
                    _pendingCommands.Add(CommandType.ConfigDevice);
                    ProcessConfigDevice();
                }
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigCalibration))
                {
                    _pendingCommands.Add(CommandType.ConfigDevice);
                    ProcessCalibrateDevice();
                }
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigCalibrationSetp1))
                {
                    _pendingCommands.Add(CommandType.ConfigDevice);
                    ProcessCalibrateDeviceStep1();
                }
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigCalibrationSetp2))
                {
                    _pendingCommands.Add(CommandType.ConfigDevice);
                    ProcessCalibrateDeviceStep2();
                }
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigCalibrationSetp3))
                {
                    _pendingCommands.Add(CommandType.ConfigDevice);
                    ProcessCalibrateDeviceStep3();
                }
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigCalibrationSetp4))
                {
                    _pendingCommands.Add(CommandType.ConfigDevice);
                    ProcessCalibrateDeviceStep4();
                }
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigCalibrationSetp5))
                {
                    _pendingCommands.Add(CommandType.ConfigDevice);
                    ProcessCalibrateDeviceStep5();
                }
            }
        }

        private void ReceivedConfigDeviceAck(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            // An ack that was not awaited is ignored. An awaited one clears its flag before any
            // error is shown.
            if (_pendingCommands.Contains(CommandType.ConfigDeviceAck))
            {
                _pendingCommands.Remove(CommandType.ConfigDeviceAck);
                // Checking errors
                XmlNode node = doc.DocumentElement["CONFIGDEVICEACK"]["ERRMSG"];
                if (node != null)
                {
                    ShowErrorMessage(node, "Config Device");
                }
            }
        }

        /// <summary>
        /// Works like the device handler for the CONFIGCODESPEC section. It continues the
        /// evaluation step or the jobs step when either is pending, and can run both.
        /// </summary>
        private void ReceivedConfigCodeSpec(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            if (SettingFile.ReplaceNode(CommandType.ConfigCodeSpec.ToString().ToUpper(), doc.DocumentElement, _config.DocumentElement))
            {
                OnConfigCodeSpecChanged(new DeviceEventArgs(morpheusDevice, _config));
                
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigEvaluation))
                {
                    _pendingCommands.Add(CommandType.ConfigCodeSpec);
                    ProcessConfigEvaluation();
                }
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigJobs))
                {
                    _pendingCommands.Add(CommandType.ConfigCodeSpec);
                    ProcessConfigJobs();
                }
            }
        }

        private void ReceivedConfigCodeSpecAck(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            if (_pendingCommands.Contains(CommandType.ConfigCodeSpecAck))
            {
                _pendingCommands.Remove(CommandType.ConfigCodeSpecAck);
                // Checking errors
                XmlNode node = doc.DocumentElement["CONFIGCODESPECACK"]["ERRMSG"];
                if (node != null)
                {
                    ShowErrorMessage(node, "Config CodeSpec");
                }
            }
        }

        /// <summary>
        /// Stores CONFIGDECODE and continues the symbologies, decoding or jobs step for each flag
        /// that is pending.
        /// </summary>
        private void ReceivedConfigDecode(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            if (SettingFile.ReplaceNode(CommandType.ConfigDecode.ToString().ToUpper(), doc.DocumentElement, _config.DocumentElement))
            {
                OnConfigDecodeChanged(new DeviceEventArgs(morpheusDevice, _config));
                
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigSymbologies))
                {
                    _pendingCommands.Add(CommandType.ConfigDecode);
                    ProcessConfigSymbologies();
                }
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigDecoding))
                {
                    _pendingCommands.Add(CommandType.ConfigDecode);
                    ProcessConfigDecoding();
                }
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigJobs))
                {
                    _pendingCommands.Add(CommandType.ConfigDecode);
                    ProcessConfigJobs();
                }
            }
        }

        private void ReceivedConfigDecodeAck(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            if (_pendingCommands.Contains(CommandType.ConfigDecodeAck))
            {
                _pendingCommands.Remove(CommandType.ConfigDecodeAck);
                // Checking errors
                XmlNode node = doc.DocumentElement["CONFIGDECODEACK"]["ERRMSG"];
                if (node != null)
                {
                    ShowErrorMessage(node, "Config Decode");
                }
            }
        }

        /// <summary>
        /// Stores CONFIGEDGEDETECTOR without raising a change event, and continues only a pending
        /// jobs step.
        /// </summary>
        private void ReceivedConfigEdgeDetector(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            if (SettingFile.ReplaceNode(CommandType.ConfigEdgeDetector.ToString().ToUpper(), doc.DocumentElement, _config.DocumentElement))
            {
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigJobs))
                {
                    _pendingCommands.Add(CommandType.ConfigEdgeDetector);
                    ProcessConfigJobs();
                }
            }
        }

        private void ReceivedConfigEdgeDetectorAck(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            if (_pendingCommands.Contains(CommandType.ConfigEdgeDetectorAck))
            {
                _pendingCommands.Remove(CommandType.ConfigEdgeDetectorAck);
                // Checking errors
                XmlNode node = doc.DocumentElement["CONFIGEDGEDETECTORACK"]["ERRMSG"];
                if (node != null)
                {
                    ShowErrorMessage(node, "Config EdgeDetector");
                }
            }
        }

        /// <summary>
        /// Stores CONFIGVERIFY, raises its change event, then continues each pending step among
        /// symbologies, evaluation and jobs, with ConfigVerify added to the pending set before
        /// each.
        /// </summary>
        private void ReceivedConfigVerify(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            if (SettingFile.ReplaceNode(CommandType.ConfigVerify.ToString().ToUpper(), doc.DocumentElement, _config.DocumentElement))
            {
                OnConfigVerifyChanged(new DeviceEventArgs(morpheusDevice, _config));
                
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigSymbologies))
                {
                    _pendingCommands.Add(CommandType.ConfigVerify);
                    ProcessConfigSymbologies();
                }
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigEvaluation))
                {
                    _pendingCommands.Add(CommandType.ConfigVerify);
                    ProcessConfigEvaluation();
                }
                if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigJobs))
                {
                    _pendingCommands.Add(CommandType.ConfigVerify);
                    ProcessConfigJobs();
                }
            }
        }

        private void ReceivedConfigVerifyAck(Device.DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument doc = e.Tag as XmlDocument;

            // As with the other configuration acks, only an awaited reply is checked for ERRMSG,
            // and its flag is removed first.
            if (_pendingCommands.Contains(CommandType.ConfigVerifyAck))
            {
                _pendingCommands.Remove(CommandType.ConfigVerifyAck);
                // Checking errors
                XmlNode node = doc.DocumentElement["CONFIGVERIFYACK"]["ERRMSG"];
                if (node != null)
                {
                    ShowErrorMessage(node, "Config Verify");
                }
            }
        }

        #endregion
    }
}
