/*
 * Turns data received from the device into reports and dialog updates. A symbol result goes
 * through ProcessSymbolresult. That method first checks single mode, writes a temporary copy of
 * the result, and checks statistic mode. It then creates a ScanDocument under this device document
 * or its group. Finally it runs the serial send, save, print, order number, calibration and job
 * steps. Scan results, live scans and acknowledgements are forwarded to listeners or passed to
 * dialogs. IXRORIO and ADB list dialogs share the single _dialog field, so opening one kind closes
 * the other. Several handlers read the _pendingCommands set to pick their path.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using Ixberel.IO.Report;



namespace Verifier.Controls
{
	public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
	{
        #region IDevice Receive Data ********************************************************************
        /// <summary>
        /// Process symbol result after received.
        /// </summary>
        /// <param name="e">Event argument containing symbol result as xml document and AccountID
        /// of the measurement.</param>
        private void ProcessSymbolresult(Verifier.Device.DataReceivedEventArgs e)
        {
            // This check sits outside the try block, so a missing manager throws to the caller
            // before the wait cursor is set or any configuration is read.
            if (_documentmanager == null)
            {
                throw new Exception("The DocumentManager should never be 'null'!");
            }
            // The wait cursor covers the whole method; the steps below switch it to Default around
            // each dialog and set it back to WaitCursor after the user answers.
            Cursor.Current = Cursors.WaitCursor;
            DocumentDataTypes DataType = DocumentDataTypes.Unknown;
            // The as cast gives null for any other Tag type; most of the accesses below then fail
            // inside their own empty catch blocks and are skipped.
            XmlDocument symbolresult = e.Tag as XmlDocument;
            // doc stays null until ScanDocument.CreateDocument returns, and the later close, save
            // and calibration steps work on this reference.
            IDocument doc = null;
            try
            {
                // The report is added under baseDoc. By default that is this device document. It
                // is the group instead when the active document belongs to this device and has a
                // group.
                IDocument baseDoc = this;
				// Check whether the Device document is opened by DataMatrixChecker
                if (_documentmanager.ActiveDocument != null && _documentmanager.ActiveDocument.DeviceDocument == this && _documentmanager.ActiveDocument.Group != null)
                {
                    baseDoc = _documentmanager.ActiveDocument.Group as IDocument;
                }

                // Single mode comes from the user VIEW node's SINGLEMODE attribute; a missing
                // node, a missing attribute or a value bool.Parse rejects leaves it false.
                bool bSingleMode = false;
                try
                {
                    bSingleMode = bool.Parse(Configuration.User.Xml["VIEW"].Attributes["SINGLEMODE"].Value);
                }
                catch
                { }
                // A pending calibration always switches single mode off, so a calibration scan is
                // never refused or made to close documents by the single mode rules.
                if (_pendingCommands.Contains(PendingCommandTypes.IsCalibrating))
                {
                    bSingleMode = false;
                }
                /*-------------------------------------------------*/
                if (bSingleMode)
                {
                    bool HasSymbol = false;
                    // If the device still has an incomplete measurement, some result types are
                    // refused below; if it has none, the open measurement documents may be closed
                    // instead.
                    HasSymbol = HasDeviceNotCompleteMeasure(_documentmanager, _documentmanager.ActiveDocument, true);
                    if (HasSymbol)
                    {
                        int status = 0;
                        try
                        {
                            // STATUS is read only from the root's SYMBOLRESULT element; if it is
                            // under DOCUMENT or unreadable, status stays 0 and the result is not
                            // refused.
                            status = int.Parse(symbolresult.DocumentElement["SYMBOLRESULT"]["STATUS"].Attributes["TYPE"].Value);
                        }
                        catch { }
                        // TYPE values 1, 256 and 2048 are refused while the incomplete measurement
                        // exists; any other value, including the default 0, falls out of the
                        // switch and the report is created.
                        switch (status)
                        {
                            case 1:
                            case 2048:
                            case 256:
                                string message = "Single Mode active!\r\nActual multi or stacked measure is not finished, please finish it first, or cancle it";
                                message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SingleModeActive_ActualMeasureNotFinished", message, "");
                                DocumentManager.ShowErrorMessage(null, message, Verifier.Device.MessageTypes.Info, true);
                                Cursor.Current = Cursors.Default;
                                // Returning from inside the try still runs the finally at the end
                                // of the method, so node expansion is switched back on.
                                return;
                        }
                    }
                    else
                    {
                        // With no incomplete measurement, the ORDERNUMBERASDIR setting decides
                        // whether all open measurement documents of the device are closed before
                        // the new report is added.
                        bool bSaveIndexByMultimode = false;
                        try
                        {
                            bSaveIndexByMultimode = bool.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["ORDERNUMBERASDIR"].Value);
                        }
                        catch { }
                        if (bSaveIndexByMultimode)
                        {
                            // get active document for test view later
                            IDocument doc_a = _documentmanager.ActiveDocument;
                            // close all opend Measurement documents.
                            IDocument Device = _documentmanager.GetDeviceDocument(doc_a);
                            if (Device != null)
                            {
                                // Each pass closes the first child and reads the count again,
                                // because CloseDocument removes the child from Documents. The
                                // break stops the loop once the list is empty.
                                int fOld = Device.Documents.Count;
                                while (fOld > 0)
                                {
                                    if (Device.Documents.Count == 0)
                                        break;

                                    _documentmanager.CloseDocument(Device.Documents[0], RequireSaveTypes.Ignore, true, false);
                                    fOld = Device.Documents.Count;
                                }
                            }
                            // After the device's documents are closed, the new report always goes
                            // under this device document, even when a group was chosen above.
                            baseDoc = this;
                        }
                    }
                }
                /*-------------------------------------------------*/
                // createing a new filename from xml file, save this in a temp folder to create scandocument from this file
                //create lastresult.tws
                XmlNode sysNode = null;
                // tempPath stays empty if GetTempPath_TW32 fails, and every failure in this block
                // is swallowed, so report creation goes on without the temporary copy.
                string tempPath = "";
                try
                {
                    // 1. write the lastresult.tws in the temp-folder to be able to update measurements documents
                    tempPath = Verifier.Device.BasicFunctions.GetTempPath_TW32();
                    if (!System.IO.Directory.Exists(tempPath))
                    {
                        System.IO.Directory.CreateDirectory(tempPath);
                    }
                    // The file name is appended with no separator, so the folder path must already
                    // end in one for the file to land inside it.
                    tempPath += "lastresult.tws";
                    // SYMBOLRESULT is looked for at the root first, then under a DOCUMENT element.
                    // The order number step below treats a DOCUMENT element as a result loaded
                    // from a file.
                    sysNode = symbolresult.DocumentElement["SYMBOLRESULT"];
                    if (sysNode == null)
                    {
                        sysNode = symbolresult.DocumentElement["DOCUMENT"]["SYMBOLRESULT"];
                    }
                    if (sysNode != null)
                    {
                        //not hash-key
                        string sOptions = sysNode["STATUS"].Attributes["OPTIONS"].Value;
                        try
                        {
                            // OPTIONS is changed only for the saved copy, to the value marked
                            // Base64, and then put back so the in-memory result used for the
                            // report keeps its own value.
                            sysNode["STATUS"].Attributes["OPTIONS"].Value = "8";//Base64
                            symbolresult.Save(tempPath);
                        }
                        catch { }
                        // This restore runs even when Save throws, because the inner catch
                        // swallows that failure; a missing STATUS or OPTIONS throws before the
                        // change and skips the save.
                        sysNode["STATUS"].Attributes["OPTIONS"].Value = sOptions;
                    }
                }
                catch { }
                /*-------------------------------------------------*/
                // test the current measure and compare with the last one, if the current is ok, create a new document
                int staticpos = -1;
                // Statistic mode is set per device in the application configuration, under
                // STATISTICMODE at an SN_ element named with the serial number. A missing entry or
                // bad ACTIVE value throws to the outer empty catch, and normal report creation
                // follows.
                try
                {
                    try
                    {
                        Verifier.Device.DeviceTypes tmpType = Verifier.Device.DeviceType.Parse(this.Device.SerialNumber);
                    }
                    catch { }
                    if (bool.Parse(Configuration.Application.Xml["STATISTICMODE"]["SN_" + this.Device.SerialNumber].Attributes["ACTIVE"].Value))
                    {
                        int status = 0;
                        // iDecodingError picks the message below. Codes 1, 2 and 3 each have a
                        // text. Code 0 with a created document returns early. Any other value
                        // shows nothing and falls through.
                        int iDecodingError = -1;
                        try
                        {
                            status = int.Parse(symbolresult.DocumentElement["SYMBOLRESULT"]["STATUS"].Attributes["TYPE"].Value);
                        }
                        catch { }
                        // Only results with STATUS TYPE 1 go into a static module measure; any
                        // other type sets code 3, so the result is left out of statistic mode with
                        // a message.
                        if (status == 1)
                        {
                            bool closePreVal = false;
                            XmlDocument mydoc = new XmlDocument();
                            iDecodingError = ScanDocument.CreateStaticModuleMeasure(_documentmanager, ref mydoc, symbolresult, ref closePreVal);
                            if (mydoc != null && iDecodingError == 0)
                            {
                                // When the helper sets closePreVal, every ScanDocument of type
                                // StaticModule under baseDoc is closed before the new statistic
                                // document is added.
                                if (closePreVal)
                                {
                                    // The loop runs backwards because each close removes an entry
                                    // from baseDoc.Documents; going forwards would skip the entry
                                    // after each removed one.
                                    for (int i = baseDoc.Documents.Count - 1; i >= 0; i--)
                                    {
                                        if (baseDoc.Documents[i] is ScanDocument && (baseDoc.Documents[i] as ScanDocument).DataType == DocumentDataTypes.StaticModule)
                                        {
                                            _documentmanager.CloseDocument(baseDoc.Documents[i], RequireSaveTypes.Ignore, true, false);
                                        }
                                    }
                                }
                                // The statistic document is built from mydoc, not from the raw
                                // symbol result. The return skips normal report creation and all
                                // the save, print and order number steps.
                                ScanDocument.CreateDocument(mydoc, _documentmanager, baseDoc);
                                Cursor.Current = Cursors.Default;
                                _documentmanager.SetIsExpandNodeByAddingDoc(true);
                                return;
                            }
                        }
                        else
                        {
                            iDecodingError = 3;
                        }
                        string message = "";
                        if (iDecodingError == 1)
                        {
                            message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.StaticModuleOnlyDecodedResult", "This Measure is not decoded. This measure will be ignored in statistic measure!", "");
                        }
                        else if (iDecodingError == 2)
                        {
                            message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.StaticModuleCodeNotTheSame", "Code type or code content is not the same as actual measure. This measure will be ignored in statistic measure!", "");
                        }
                        else if (iDecodingError == 3)
                        {
                            message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.StaticModuleOnlySingleMeasure", "Only single measure can be handled in statistic measure. This measure will be ignored in statistic measure!", "");
                        }
                        // A message means the result is dropped from statistic mode and no normal
                        // report is made. With an empty message, for example code 0 but a null
                        // mydoc, processing goes on to normal report creation.
                        if (message.Length > 0)
                        {
                            DocumentManager.ShowErrorMessage(null, message, Verifier.Device.MessageTypes.Info, true);
                            _documentmanager.SetIsExpandNodeByAddingDoc(true);
                            return;
                        }
                    }
                }
                catch { }
                // These hold the DOCUMENTS attributes that calibration overwrites, so the finally
                // after CreateDocument can write them back; they stay empty when not calibrating.
                string strSaveAutoFilenameIsSimple = "";
                string strSaveAutoFilenameExpertMarco = "";
                string strOrdernrAsDir = "";
                string strAutoSave = "";
                // While calibrating, simple auto naming, ORDERNUMBERASDIR and AUTOSAVE are set to
                // False and the expert name pattern gets the device serial. This lasts only for
                // the CreateDocument call.
                if (_pendingCommands.Contains(PendingCommandTypes.IsCalibrating))
                {
                    try
                    {
                        strSaveAutoFilenameIsSimple = Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEISSIMPLE"].Value;
                        Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEISSIMPLE"].Value = "False";
                    }
                    catch { }
                    try
                    {
                        strSaveAutoFilenameExpertMarco = Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEEXPERTMARCO"].Value;
                        string deviceSN = "";
                        try
                        {
                            // A null or failing serial number leaves deviceSN empty, so the
                            // pattern becomes Adjustment__%#D%_%#T% with two underscores.
                            deviceSN = morpheusDevice.SerialNumber;
                            if (deviceSN == null)
                                deviceSN = "";
                        }
                        catch { }
                        Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEEXPERTMARCO"].Value = "Adjustment_" + deviceSN + "_%#D%_%#T%";
                    }
                    catch { }

                    try
                    {
                        strOrdernrAsDir = Configuration.User.Xml["DOCUMENTS"].Attributes["ORDERNUMBERASDIR"].Value;
                        Configuration.User.Xml["DOCUMENTS"].Attributes["ORDERNUMBERASDIR"].Value = "False";
                    }
                    catch { }
                    try
                    {
                        strAutoSave = Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVE"].Value;
                        Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVE"].Value = "False";
                    }
                    catch { }
                }
                try
                {
                    try
                    {
                        // CreateDocument adds the report under baseDoc; the returned document is
                        // then used for saving, sending, printing and closing below.
                        doc = ScanDocument.CreateDocument(symbolresult, _documentmanager, baseDoc);
                    }
                    catch
                    {
                        // The rethrown exception is passed on by the handler that closes this
                        // try block. A failed report creation is therefore shown by the error
                        // handler at the end of the method.
                        throw;
                    }
                    finally
                    {
                        // Each setting is restored in its own try, so one missing attribute does
                        // not stop the others. This runs whether CreateDocument returned or threw,
                        // before the exception leaves.
                        if (_pendingCommands.Contains(PendingCommandTypes.IsCalibrating))
                        {
                            try
                            {
                                Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEISSIMPLE"].Value = strSaveAutoFilenameIsSimple;
                            }
                            catch { }
                            try
                            {
                                Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEEXPERTMARCO"].Value = strSaveAutoFilenameExpertMarco;
                            }
                            catch { }
                            try
                            {
                                Configuration.User.Xml["DOCUMENTS"].Attributes["ORDERNUMBERASDIR"].Value = strOrdernrAsDir;
                            }
                            catch { }
                            try
                            {
                                Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVE"].Value = strAutoSave;
                            }
                            catch { }
                        }
                    }
                    // Only the listed measurement types get the follow-up steps; any other type,
                    // such as a static module report, skips to the calibration dialog and job
                    // handling below.
                    DataType = (doc as ScanDocument).DataType;
                    if (DataType == DocumentDataTypes.Single ||
                        DataType == DocumentDataTypes.Stacked ||
                        DataType == DocumentDataTypes.CrossRowStacked ||
                        DataType == DocumentDataTypes.Composite ||
                        DataType == DocumentDataTypes.Single2D ||
                        DataType == DocumentDataTypes.Multi ||
                        DataType == DocumentDataTypes.ADB ||
                        DataType == DocumentDataTypes.Multi2D)
                    {
                        // During calibration, only the automatic save runs, and only if the report
                        // is not already in a file. Serial sending, save and print prompts and the
                        // order number dialog are skipped.
                        if (_pendingCommands.Contains(PendingCommandTypes.IsCalibrating))
                        {
                            if (!(doc as ScanDocument).SavedInFile)
                            {
                                (doc as ScanDocument).SaveAutoFilename();
                            }
                        }
                        else
                        {

                            // sending decoded result/contents to serial port
                            this.SendCodeContentToSerialPort(doc as ScanDocument);
                            /*-------------------------------------------------*/
                            // If auto save is activated
                            try
                            {
                                // CONFIRMTOSAVE asks the user with a Yes/No box; a missing
                                // attribute or a value bool.Parse rejects throws into the empty
                                // catch and skips the question.
                                if (bool.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["CONFIRMTOSAVE"].Value))
                                {
                                    Cursor.Current = Cursors.Default;
                                    string message = Localizator.TranslateWithMessageID(
                                                                                        "TransWin32.ErrorMsg.ConfirmToSave",
                                                                                        "Do you want to save the document?",
                                                                                        "");
                                    DialogResult result = Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    bool confirmSave = (result == DialogResult.Yes);
                                    Cursor.Current = Cursors.WaitCursor;
                                    if (confirmSave)
                                    {
                                        (doc as ScanDocument).SaveAutoFilename();
                                        // The event is raised with this device document after the
                                        // report is saved, so listeners of the device document see
                                        // the change.
                                        OnStateModified(new DocumentEventArgs(this));
                                    }
                                }
                            }
                            catch
                            { }
                            /*-------------------------------------------------*/
                            try
                            {
                                // AUTOPRINT prints without asking. In strict mode the report must
                                // first be saved and unchanged; if not, an info message is shown
                                // and printing is skipped.
                                if (bool.Parse(Configuration.User.Xml["PRINT"].Attributes["AUTOPRINT"].Value))
                                {
                                    bool b2BCanPrint = true;
                                    // for StrictMode
                                    if (VrfDataServerDllClient.IsStrictMode)
                                    {
                                        try
                                        {
                                            ScanDocument doc2 = doc as ScanDocument;
                                            // Saved means both written to a file and not modified
                                            // since, so a saved report that was edited afterwards
                                            // also blocks printing.
                                            bool isSaved = (doc2.SavedInFile && !doc2.Modified);
                                            if (!isSaved)
                                            {
                                                b2BCanPrint = false;
                                                string message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotAutoPrintWithoutSave", "Measurement can not be printed automatically before it has been saved!\nPlease save the report first.", "");
                                                DocumentManager.ShowErrorMessage(null, message, Verifier.Device.MessageTypes.Info, false);
                                            }
                                        }
                                        catch
                                        { }
                                    }
                                    if (b2BCanPrint)
                                    {
                                        // save view type
                                        ViewTypes preViewType = ViewTypes.Unknown;
                                        // The current view type is kept so the report can be
                                        // switched back after it is printed from the Text view.
                                        try
                                        {
                                            preViewType = (doc as ScanDocument).View.ViewType;
                                        }
                                        catch
                                        { }
                                        (doc as ScanDocument).ChangeView(ViewTypes.Text);
                                        // for autoprint
                                        VrfDataServerDllClient.IsDoingAutoPrintTWS = true;
                                        // The auto print flag is set only around Print. The inner
                                        // catch swallows a print failure, so the flag is always
                                        // reset afterwards.
                                        try
                                        {
                                            (doc as ScanDocument).Print();
                                        }
                                        catch
                                        { }
                                        VrfDataServerDllClient.IsDoingAutoPrintTWS = false;
                                        if (preViewType != ViewTypes.Unknown && preViewType != ViewTypes.Unknown)
                                        {
                                            (doc as ScanDocument).ChangeView(preViewType);
                                        }
                                    }
                                }
                            }
                            catch { }
                            /*-------------------------------------------------*/
                            // If print confirm is activated
                            try
                            {
                                // CONFIRMTOPRINT uses the same strict mode save check, then asks
                                // before printing. Unlike auto print, the report stays in the Text
                                // view afterwards.
                                if (bool.Parse(Configuration.User.Xml["PRINT"].Attributes["CONFIRMTOPRINT"].Value))
                                {
                                    bool b2BCanPrint = true;
                                    // for StrictMode
                                    if (VrfDataServerDllClient.IsStrictMode)
                                    {
                                        try
                                        {
                                            ScanDocument doc2 = doc as ScanDocument;
                                            bool isSaved = (doc2.SavedInFile && !doc2.Modified);
                                            if (!isSaved)
                                            {
                                                b2BCanPrint = false;
                                                string message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotAutoPrintWithoutSave", "Measurement can not be printed automatically before it has been saved!\nPlease save the report first.", "");
                                                DocumentManager.ShowErrorMessage(null, message, Verifier.Device.MessageTypes.Info, false);
                                            }
                                        }
                                        catch
                                        { }
                                    }
                                    if (b2BCanPrint)
                                    {
                                        Cursor.Current = Cursors.Default;
                                        string message = Localizator.TranslateWithMessageID(
                                                                                            "TransWin32.ErrorMsg.ConfirmToPrint",
                                                                                            "Do you want to print the document?",
                                                                                            "");
                                        DialogResult result = Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        bool confirmPrint = (result == DialogResult.Yes);
                                        Cursor.Current = Cursors.WaitCursor;
                                        if (confirmPrint)
                                        {
                                            (doc as ScanDocument).ChangeView(ViewTypes.Text);
                                            (doc as ScanDocument).Print();
                                        }
                                    }
                                }
                            }
                            catch { }
                            /*-------------------------------------------------*/
                            // auto edit ordernumber when autosave mode is off
                            try
                            {
                                // With AutoEditOrdernumber at 1 and no other incomplete
                                // measurement on the device, the order number dialog opens. This
                                // happens only for live results, not those whose root holds a
                                // DOCUMENT element.
                                int autoEditOrderNumber = Configuration.User.AutoEditOrdernumber;
                                if (autoEditOrderNumber == 1)
                                {
                                    bool bHasAnotherMeasureNotComplete = HasDeviceNotCompleteMeasure(_documentmanager, _documentmanager.ActiveDocument, false);
                                    if (!bHasAnotherMeasureNotComplete)
                                    {
                                        if (!_pendingCommands.Contains(PendingCommandTypes.IsCalibrating))
                                        {
                                            if ((e.Tag as XmlDocument).DocumentElement["DOCUMENT"] == null)//if not loaded from a file, show the edit ordernumber dialog
                                            {
                                                Cursor.Current = Cursors.Default;
                                                this.RequestConfigOrdernumber(false);
                                            }
                                        }
                                    }
                                }
                            }
                            catch { }
                            /*-------------------------------------------------*/
                            /*-------------------------------------------------*/
                        }
                    }
                }
                catch (System.Exception)
                {
                    throw;
                }
                /*-------------------------------------------------*/
                // update the dialog if calibration is processing
                try
                {
                    // this is calibration process: generate reference
                    if (_pendingCommands.Contains(PendingCommandTypes.GenerateCalibrationReference1D) || _pendingCommands.Contains(PendingCommandTypes.GenerateCalibrationReference2D))
                    {
                        // update the reference generate dialog
                        if (_generateReferenceDialog != null && _generateReferenceDialog.Visible)
                        {
                            // The report's XML result goes to the reference dialog only while it
                            // is visible; when no report was created, the cast gives null and the
                            // resulting exception is swallowed.
                            _generateReferenceDialog.SetSymbolResult((doc as ScanDocument).XmlResult);
                        }
                    }
                }
                catch { }
                /*-------------------------------------------------*/
                if (_pendingCommands.Contains(PendingCommandTypes.ExecutCopyAndHide) && doc != null)
                {
                    // With ExecutCopyAndHide pending, the report is closed right away, after the
                    // save, print and serial steps above have already run on it.
                    _documentmanager.CloseDocument(doc, RequireSaveTypes.Ignore, true, false);
                }
                /*-------------------------------------------------*/
                // if current command is Executing Job*/
                if (_pendingCommands.Contains(PendingCommandTypes.ExecutingJob))
                {
                    /*-------------------------------------------------*/
                    // show post-validation instruction which is got from job file*/
                    try
                    {
                        // show Instruction, if there is any.
                        XmlNode insNode = (e.Tag as XmlDocument).DocumentElement.SelectSingleNode("J_INSTRUCTIONS");
                        // SelectSingleNode returns null when J_INSTRUCTIONS is missing, so this
                        // indexer throws and the catch skips the instruction without a message.
                        // Only a POST child is shown.
                        if (insNode["POST"] != null)
                        {
                            Verifier.Device.InstructionMsgData insMsg = new Verifier.Device.InstructionMsgData("POST", insNode);
                            FlexibleMessagingBox.Show(insMsg.Text, insMsg.Caption);
                        }
                    }
                    catch (System.Exception)
                    { }
                    /*-------------------------------------------------*/
                    /*
                     * results were opend in normal mode of .job. => if document is opend; close it and save it as simulated
                     * results were opend in implicity mode of .job. => close document at once; waiting for the next result.
                     */
                    if (_implizitHideAndSave && doc != null && doc is IDocumentFile)
                    {
                        // In implicit mode of a job, the report is saved under its automatic name
                        // and closed with RequireSaveTypes.Silent, so no document stays open while
                        // the next result is awaited.
                        IDocumentFile fDoc = doc as IDocumentFile;
                        fDoc.SaveAutoFilename();

                        // hide the document, it will be shown after 'ListOfIdenticalMeasurement' is fished.
                        _documentmanager.CloseDocument(doc, RequireSaveTypes.Silent, true, false);//close doc, then will be saved as tws-file; tw32 won't show this document
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The English text is the fallback for the translation; the exception message is
                // passed as the third argument after a newline.
                string exMessage = "Can not create measurement report.";
                // Failures outside the inner handlers get here, for example the configuration
                // access in single mode or a failed report creation.
                exMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotCreateMeasurementDocument", exMessage, "\n" + ex.Message);
                _documentmanager.ShowErrorMessage(null, exMessage, Verifier.Device.MessageTypes.Info, true);
                if (symbolresult != null)
                {
                    symbolresult = null;
                }
            }
            finally
            {   /*
                 * avoid to collapse document/list while measuring.
                 */
                _documentmanager.SetIsExpandNodeByAddingDoc(true);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sends the report's decoded content to the configured serial port; with AUTODMCHECKEREVAL
        /// on, the same bytes go to the evaluation dialog instead. Any failure with a text in err
        /// is thrown, logged by the catch and then shown by the finally. A failure without such
        /// text is only logged, for example a missing AUTOSAVECONTENTTOPORT attribute.
        /// </summary>
        private void SendCodeContentToSerialPort(ScanDocument scanDoc)
        {
            // err must stay non-null, because the finally reads its Length; only the branches that
            // set it lead to a user message.
            string err = "";
            try
            {
                bool isDoDMCodeEval = false;
                try
                {
                    // Evaluation mode defaults to false when the attribute is missing or is not a
                    // value bool.Parse accepts.
                    isDoDMCodeEval = bool.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["AUTODMCHECKEREVAL"].Value);
                }
                catch
                { }
                // This parse has no try of its own: a missing or invalid AUTOSAVECONTENTTOPORT
                // goes to the outer catch and is only logged, since err is still empty.
                if (bool.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVECONTENTTOPORT"].Value))
                {
                    // send data to serial port
                    int nBytesCount = 0;
                    byte[] _bytesToSend = null;
                    string title = "";
                    string subTitle = "";
                    // The call returns the bytes and fills nBytesCount, title and subTitle through
                    // its ref parameters; the titles are used only by the evaluation dialog.
                    _bytesToSend = scanDoc.GetDecodeContentAsBytes(1, ref nBytesCount, ref title, ref subTitle);
                    if (isDoDMCodeEval)
                    {
                        // show DM Evaluation
                        if (_dataMatrixCheckerEvalDialog == null)
                        {
                            // The dialog is created once and kept in the field for later results,
                            // owned by the main form.
                            _dataMatrixCheckerEvalDialog = new Verifier.Device.DataMatrixCheckerEvalDialog();
                            _dataMatrixCheckerEvalDialog.Owner = DocumentManager.MainFormApp;
                        }
                        if (_dataMatrixCheckerEvalDialog != null)
                        {
                            // A busy dialog refuses a new evaluation. The return still runs the
                            // finally, but err is empty, so only this busy message appears.
                            if (_dataMatrixCheckerEvalDialog.IsBusy())
                            {
                                string reason = "System busy, Unable to start Datamatrix Checker Evaluation.";
                                DocumentManager.ShowErrorMessage(null, reason, Verifier.Device.MessageTypes.Info, true);
                                return;
                            }
                            if (_dataMatrixCheckerEvalDialog.Owner != null)
                            {
                                _dataMatrixCheckerEvalDialog.Owner.Focus();
                            }
                            _dataMatrixCheckerEvalDialog.StartPosition = FormStartPosition.CenterParent;
                            // In evaluation mode nothing is written to the serial port, and the
                            // byte count and array go to the dialog as they are.
                            _dataMatrixCheckerEvalDialog.StartEvaluation(title, subTitle, nBytesCount, _bytesToSend);
                        }
                    }
                    else
                    {
                        // An empty decode result counts as an error only on the serial path; it is
                        // thrown with its text so the finally shows it.
                        if (nBytesCount == 0 || _bytesToSend == null)
                        {
                            err = "No code content to send to serial port";
                            throw new Exception(err);
                        }
                        string portName = Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVECONTENTPORTNAME"].Value;
                        if (portName.Length == 0)
                        {
                            err = Localizator.Translate("TransWin32.ErrorMsg.SerialPortEmpty", "No serial port has been selected. Please select one Serial port.");
                            throw new Exception(err);
                        }
                        // The port object is created once and reused; each call sets the port
                        // name, bytes and count before sendMessage.
                        if (_serialPortWithWritingTimeOut == null)
                        {
                            _serialPortWithWritingTimeOut = new SerialPortWithWriteTimeOut();
                        }
                        _serialPortWithWritingTimeOut.PortName = portName;
                        _serialPortWithWritingTimeOut.BytesToSend = _bytesToSend;
                        _serialPortWithWritingTimeOut.BytesCount = nBytesCount;
                        _serialPortWithWritingTimeOut.sendMessage();
                        // A timeout gives a fixed translated text; otherwise the port's
                        // ErrorString is taken, and an empty string means the send succeeded.
                        if (_serialPortWithWritingTimeOut.IsTimeOut)
                        {
                            err = "Send message timeout. Please check whether the application that is to receive the data is running.";
                            Localizator.Translate("TransWin32.ErrorMsg.SendMessageToSerialPortTimeOut", ref err);
                        }
                        else
                        {
                            err = _serialPortWithWritingTimeOut.ErrorString;
                        }
                        if (err.Length > 0)
                        {
                            throw new Exception(err);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch only writes to the debug log; the user sees the failure through the
                // finally, and only when err was set.
                Verifier.Debugging.DebugTranswin32("Process Symbol Result -> Send content to Serial Port Exception: " + ex.ToString());
                return;
            }
            finally
            {
                try
                {
                    // The message is the translated heading, a blank line and the indented err
                    // text; any failure while showing it is swallowed.
                    if (err.Length > 0)
                    {
                        string msg = Localizator.Translate("TransWin32.Text.SendCodeContentToSerialPortError", "Failed to send code content to serial port");
                        msg = msg + ":\n" + "\n" + "   " + err;
                        DocumentManager.ShowErrorMessage(null, msg, Verifier.Device.MessageTypes.Info, true);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Process received scan result.
        /// </summary>
        /// <param name="e">Event argument containing the scan result as xml document.</param>
        private void ReceivedScanResult(Verifier.Device.DataReceivedEventArgs e)
        {
            // bResult stays true unless SCANRESULT holds MSG children. A Tag that is not an
            // XmlDocument, or a missing SCANRESULT, keeps it true and the result is forwarded.
            bool bResult = true;
            XmlNodeList MSGNodeList = null;
            if (e.Tag is XmlDocument)
            {
                try
                {
                    MSGNodeList = (e.Tag as XmlDocument).DocumentElement["SCANRESULT"].SelectNodes("MSG");
                    if (MSGNodeList.Count > 0)
                    {
                        bResult = false;
                    }
                }
                catch
                {
                }
            }
            // A result with MSG errors goes to ReceivedError and the view's scan image is cleared;
            // it is not passed on as a scan result.
            if (!bResult)
            {
                if (MSGNodeList != null && MSGNodeList.Count > 0)
                {
                    this.ReceivedError(MSGNodeList, true);
                }
                try
                {
                    (View as MorpheusDeviceView).ClearScanImage();
                }
                catch { }
            }
            else if (_deviceBusy == 2)
            {
                #region Calibrating 1D and 2D
                // While _deviceBusy is 2, only scans whose DATA TYPE parses to CalibratedResult
                // are forwarded; other types and any parse failure are dropped.
                try
                {//give datamatrix check a wrong tagname, but don't wear it, because it can't start programm if the reference.xml is corrupt.
                    XmlDocument doc = e.Tag as XmlDocument;
                    XmlNode node = doc.DocumentElement["SCANRESULT"]["SCAN"];
                    Verifier.Device.ScanType type = Verifier.Device.ScanTypes.Parse(node["DATA"].Attributes["TYPE"].Value);
                    if (type == Verifier.Device.ScanType.CalibratedResult)
                    {
                        OnScanResultReceived(new Verifier.Device.DeviceEventArgs(morpheusDevice, e.Tag));
                    }
                }
                catch { }
                #endregion Calibrating 1D and 2D
            }
            else
            {
                /*
                 * Note: If the scan-odject from 2D-Live has the result-string tag "TYPE" = 0xffffffff then, filter-out these specific
                 * scan-odjects in device view's method 
                 * public void DeviceScanResultReceived(object sender, DeviceEventArgs e);
                 */

                OnScanResultReceived(new Verifier.Device.DeviceEventArgs(morpheusDevice, e.Tag));
            }
            // This runs for every result, error or not, bringing the device view to the front and
            // moving focus to its image control.
            try
            {
                (View as MorpheusDeviceView).BringToFront();
                // avoid strange behavior of dev200 live screen, (scan image won't show up, because result image will be drawn directly )
                (View as MorpheusDeviceView).CheckFocusOnImageControl();
            }
            catch { }
            #region show doc-cap result
            // Only while the waiting timer runs and _waitingMaxTimes is 4, the result is reported
            // back to the device as a TARGETGUI DoScanResult command. RESULT is 1 for success and
            // 0 when MSG errors were found.
            if (_waitingDialogTimer.Enabled && _waitingMaxTimes == 4)
            {
                /** For show result of DOC-CAP, when Testview is already opened.
                 * Normaly, DOC-CAP's result are shown on TargeGUI' result View, not on Testview of TW32.
                 */
                // show recent scan result (TargetGUI::frmMain)
                try
                {
                    // Create xml document to send answer      
                    XmlDocument doc = new XmlDocument();
                    // The request starts as an empty VERIFIER root with a UTF-8 declaration; the
                    // TARGETGUI node with its ACTION and RESULT attributes is added under it.
                    doc.LoadXml("<?xml version=\"" + "1.0" + "\" encoding=\"" + "UTF-8" + "\"?><" + "VERIFIER" + "/>");

                    // Insert an XML node containing the command class and type.
                    XmlNode node = Ixberel.IO.Configuration.SettingFile.InsertNode(doc, doc.DocumentElement, "TARGETGUI");
                    Ixberel.IO.Configuration.SettingFile.EditAttribute(doc, node, "ACTION", "DoScanResult");
                    Ixberel.IO.Configuration.SettingFile.EditAttribute(doc, node, "RESULT", bResult ? "1" : "0");

                    morpheusDevice.Send(Verifier.Network.Morpheus.CommandType.DeviceCommand, doc);
                }
                catch { }
                // The cleanup sits outside the send try, so the waiting dialog is closed and the
                // timer stopped even if sending failed.
                if (_waitingDialog != null)
                {
                    _waitingDialog.Close();
                    _waitingDialog = null;
                    if (_waitingDialogTimer != null && _waitingDialogTimer.Enabled)
                    {
                        _waitingDialogTimer.Stop();
                    }
                }
            }
            #endregion show doc-cap result
        }
        /// <summary>
        /// Process Morpheus' acknowledge for the static Process Capturing Support 
        /// </summary>
        /// <param name="e">Event argument containing acknowledge code as UInt32.</param>
        private void ReceivedStartStaticIXRORIOAck(Verifier.Device.DataReceivedEventArgs e)
        {
            // Only an XmlDocument tag is handled; any other tag returns before the pending
            // StartStaticIXRORIO command is removed.
            if (e.Tag == null)
            {
                return;
            }
            XmlDocument doc = e.Tag as XmlDocument;
            if (doc == null)
            {
                return;
            }
            // The pending command is removed as soon as an XML acknowledgement arrives, before its
            // result is checked, so a failed start is no longer pending either.
            if (_pendingCommands.Contains(Verifier.Network.Morpheus.CommandType.StartStaticIXRORIO))
            {
                _pendingCommands.Remove(Verifier.Network.Morpheus.CommandType.StartStaticIXRORIO);
            }

            try
            {
                // The code comes from the RESULT attribute of the root's child named after
                // StartStaticIXRORIOAck in upper case, cast to the error ID enum. A missing
                // element or non-numeric value goes to the catch.
                Verifier.Device.MorpheusStaticIXRORIOErrorMessageID result =
                    (Verifier.Device.MorpheusStaticIXRORIOErrorMessageID)int.Parse(doc.DocumentElement[Verifier.Network.Morpheus.CommandType.StartStaticIXRORIOAck.ToString().ToUpper()].Attributes["RESULT"].Value);
                if (result == Verifier.Device.MorpheusStaticIXRORIOErrorMessageID.StartPCSOK)
                {
                    Ixberel.IO.Report.ReportEventArgs eStatusMessage = new Ixberel.IO.Report.ReportEventArgs();
                    eStatusMessage.TextID = "MorpheusStaticIXRORIOErrorMessageID.StartPCSOK";
                    OnStatusReceived(eStatusMessage);

                    // An open IXRORIO dialog is shown again instead of a new one being created. Any
                    // other dialog is closed first, because only one _dialog exists at a time.
                    if (_dialog != null && _dialog is Verifier.Device.StaticIXRORIODialog)
                    {
                        _dialog.Show();
                    }
                    else
                    {
                        if (_dialog != null)
                        {
                            _dialog.Close();
                            _dialog = null;
                        }
                        _dialog = new Verifier.Device.StaticIXRORIODialog();
                        _dialog.Owner = DocumentManager.MainFormApp;
                        _dialog.StartPosition = FormStartPosition.CenterParent;
                        Verifier.Device.StaticIXRORIODialog ixrorioDlg = (_dialog as Verifier.Device.StaticIXRORIODialog);
                        // The FormClosing handler is attached only when the dialog is created
                        // here; the reuse branch above only shows it again.
                        ixrorioDlg.FormClosing += new FormClosingEventHandler(_dialog_FormClosing);
                        ixrorioDlg.Show();
                    }
                }
                else
                {
                    // The English fallback names the enum member, the translation may replace it
                    // by ID, and the numeric code is appended in hexadecimal either way.
                    string message = "Starting IXRORIO Measurement failed because of Error 'MorpheusStaticIXRORIOErrorMessageID." + result.ToString() + "'";
                    Localizator.Translate("MorpheusStaticIXRORIOErrorMessageID." + result.ToString(), ref message);
                    message = message + "   [0x" + result.ToString("X") + "]";
                    DocumentManager.ShowErrorMessage(null, message, Verifier.Device.MessageTypes.Info, true);
                }
            }
            catch (Exception ex)
            {
                string message = "Starting IXRORIO Measurement excepts by an unknown reason";
                message = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.StartIXRORIOMeasure", message, "\n" + ex.Message);
                DocumentManager.ShowErrorMessage(null, message, Verifier.Device.MessageTypes.Info, true);
            }
        }

        /// <summary>
        /// Process Morpheus' acknowledge for the stop static process capturing support 
        /// </summary>
        /// <param name="e">Event argument containing acknowledge code as UInt32.</param>
        private void ReceivedStopStaticIXRORIOAck(Verifier.Device.DataReceivedEventArgs e)
        {
            // Only an IXRORIO dialog is closed, with DialogResult OK; an ADB list dialog held in
            // _dialog stays open.
            if (_dialog is Verifier.Device.StaticIXRORIODialog)
            {
                _dialog.DialogResult = DialogResult.OK;
                _dialog.Close();
                _dialog = null;
            }
        }

        /// <summary>
        /// Received Static IXRORIO Value from Device
        /// </summary>
        /// <param name="e">Event argument containing value sencond value</param>
        private void ReceivedStaticIXRORIOValue(Verifier.Device.DataReceivedEventArgs e)
        {
            // Values that arrive while no IXRORIO dialog is open are dropped.
            if (_dialog is Verifier.Device.StaticIXRORIODialog)
            {
                try
                {
                    Verifier.Network.Morpheus.Header header = e.Header as Verifier.Network.Morpheus.Header;
                    // Only headers of this ID type carry a IXRORIO value. Values with other header
                    // types are ignored.
                    if ((uint)header.ID.Type == 0x10000000)
                    {
                        // The first four bytes of the tag are read as an Int32 in the machine's
                        // byte order; a shorter array or a tag that is not a byte array throws and
                        // is ignored.
                        int value = BitConverter.ToInt32((e.Tag as byte[]), 0);
                        (_dialog as Verifier.Device.StaticIXRORIODialog).IXRORIOValue = value;
                    }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Process Morpheus' start live scan acknowledge.
        /// </summary>
        /// <param name="e">Event argument containing acknowledge code as UInt32.</param>
        private void ReceivedStartLiveScanAck(Verifier.Device.DataReceivedEventArgs e)
        {
            // The tag is forwarded unparsed with the device, leaving its meaning to the listeners.
            OnStartLiveScanAckReceived(new Verifier.Device.DeviceEventArgs(morpheusDevice, e.Tag));
        }

        /// <summary>
        /// Process Morpheus' stop live scan acknowledge.
        /// </summary>
        /// <param name="e">Event argument containing acknowledge code as UInt32.</param>
        private void ReceivedStopLiveScanAck(Verifier.Device.DataReceivedEventArgs e)
        {
            // The tag is forwarded unparsed with the device, as for the start acknowledgement.
            OnStopLiveScanAckReceived(new Verifier.Device.DeviceEventArgs(morpheusDevice, e.Tag));
        }

        /// <summary>
        /// Process Received Live Scan ( Symbol) from Device
        /// </summary>
        /// <param name="e">Event argument containing acknowledge code as UInt32.</param>
        private void ReceivedLiveScan(Verifier.Device.DataReceivedEventArgs e)
        {
            // Each live scan is forwarded as it arrives, without the MSG or calibration filtering
            // used for scan results.
            OnLiveScanReceived(new Verifier.Device.DeviceEventArgs(morpheusDevice, e.Tag));
        }


        /// <summary>
        /// Process Morpheus' Select from ADBLIST
        /// </summary>
        /// <param name="e">Event argument containing </param>
        private void ReceivedADBList(Verifier.Device.DataReceivedEventArgs e)
        {
            // Non-XML tags are ignored. An open ADB list dialog gets the new ADBLIST node and is
            // shown again. Any other dialog is closed and replaced by a new list dialog owned by
            // the main form.
            if (e.Tag == null)
            {
                return;
            }
            System.Xml.XmlDocument doc = e.Tag as System.Xml.XmlDocument;
            if (doc == null)
            {
                return;
            }

            try
            {
                if (_dialog != null && _dialog is Verifier.Device.ADBListDialog)
                {
                    Verifier.Device.ADBListDialog adbDlg = (_dialog as Verifier.Device.ADBListDialog);
                    // A missing ADBLIST element gives null here, and that null is passed on as the
                    // dataset.
                    adbDlg.XmlDatasets = doc.DocumentElement["ADBLIST"] as System.Xml.XmlNode;
                    adbDlg.Show();
                }
                else
                {
                    if (_dialog != null)
                    {
                        _dialog.Close();
                        _dialog = null;
                    }
                    _dialog = new Verifier.Device.ADBListDialog();
                    _dialog.Owner = DocumentManager.MainFormApp;
                    _dialog.StartPosition = FormStartPosition.CenterParent;
                    Verifier.Device.ADBListDialog adbDlg = (_dialog as Verifier.Device.ADBListDialog);
                    adbDlg.XmlDatasets = doc.DocumentElement["ADBLIST"] as System.Xml.XmlNode;
                    adbDlg.FormClosing += new FormClosingEventHandler(_dialog_FormClosing);
                    adbDlg.Show();
                }
            }
            catch (Exception ex)
            {
                string message = "Selecting dataset from ADB excepts by an unknown reason";
                message = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.ADBListSelect", message, "\n" + ex.Message);
                DocumentManager.ShowErrorMessage(null, message, Verifier.Device.MessageTypes.Info, true);
            }
        }

        /// <summary>
        /// Closes whatever dialog _dialog holds, IXRORIO or ADB list, and clears the field so the
        /// next list or start acknowledgement creates a new dialog.
        /// </summary>
        private void ReceivedADBSelectionAck(Verifier.Device.DataReceivedEventArgs e)
        {
            if (_dialog != null)
            {
                // The selection acknowledgement closes any dialog with DialogResult.None, unlike
                // the OK used when stopping IXRORIO.
                _dialog.DialogResult = DialogResult.None;
                _dialog.Close();
                _dialog = null;
            }
        }
        #endregion IDevice Receive Data ********************************************************************
	}
}
