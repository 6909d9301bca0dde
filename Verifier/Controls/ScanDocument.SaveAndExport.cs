/*
 * Saves a scan measurement document and exports it to CSV. SaveAutoFilename picks a target path
 * and settles name clashes, then hands off to SaveAs. SaveAs chooses a writer by file extension:
 * the XML result for the native format, or ExportCSV/ExportTXT for exports. The parameterless
 * ExportCSV builds a file name from the user configuration and also goes through SaveAs, which
 * routes it to ExportCSV(string). That method writes or appends rows and retries according to the
 * configured error action. The flags IsDoingAutoSaveTWS, IsDoingRename and _isLoadedFromFile are
 * shared between these steps; the save path resets the first two and sets the third.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using System.Xml;
using System.IO;

using Verifier.SymbolResult;
using Verifier.Device;

using Ixberel.VrfDataServerClient;
using Ixberel.IO.Localization;
using Configuration = Ixberel.IO.Configuration;

namespace Verifier.Controls
{
    public partial class ScanDocument : DocumentBase, IDocument, IDocumentScan, IDocumentFile, IDocumentExport, IDocumentPrint
    {
        // FUNCTIONS /////////////////////////////////////////////////////////

        private bool saveXmlDocumentToFileWithComment(string fileName, bool strictMode)
        {
            // Receives the error text from SaveXmlDocumentToFile through its out parameter; this
            // method does not read it afterwards.
            string errorMsgSave = "";

            #region fileExists

            // The existence result is discarded. The call is made only so that an access error on
            // the path is reported before anything is written.
            try
            {
                VrfDataServerDllClient.isFileExists(fileName);
            }
            catch (Exception ep)
            {
                // Any failure here stops the save with a localized message that carries the
                // server's error text on a new line.
                string strepm = BasicFunctions.GetMorpheuErrorMsg(ep.Message);
                string msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SaveMeasurementError", "Error occurs by saving the measurement!", "\n" + strepm);
                DocumentManager.ShowErrorMessage(null, msg, MessageTypes.Error, true);
                return false;
            }

            #endregion

            // Non-strict saves send this fixed status text. In strict mode it is replaced by the
            // text built from the parameter list below.
            string statusMsg = "GMP Mode: Measurement has been saved.";
            string autoActionName = "";

            // Strict mode records an audit entry. Each entry is a "key;value" string that
            // createListActionText turns into status text.
            if (strictMode)
            {
                List<string> paralist = new List<string>();
                paralist.Add("GUID;" + this.GetMeasurementResultID());
                paralist.Add("File;" + VrfDataServerDllClient.getDisplayPathName(fileName));

                // Measurement details are recorded only for a measurement that has not come from a
                // file. Each lookup has its own try/catch, so one missing value becomes an empty
                // "key; " entry instead of aborting the save.
                if (!_isLoadedFromFile)
                {
                    try { paralist.Add("Result;" + Single2DTextView.CreateSRPGradeString(_scanresultmapping, true)); }
                    catch { paralist.Add("Result; "); }

                    try { paralist.Add("Order number;" + _administrative.Ordernumber); }
                    catch { paralist.Add("Order number; "); }

                    try { paralist.Add("Profile;" + _scanresultmapping.ProfileName); }
                    catch { paralist.Add("Profile; "); }

                    try
                    {
                        // Starts from the stored symbology name and lets TranslateDefault replace
                        // it with the localized text for the symbology enum value, if one exists.
                        string tmpSymName = _scanresultmapping.SymbologyName;
                        Localizator.TranslateDefault("Symbology.Text." + _scanresultmapping.Symbology.ToString(), ref tmpSymName);
                        paralist.Add("Symbology;" + tmpSymName);
                    }
                    catch { paralist.Add("Symbology; "); }

                    try { paralist.Add("Human Readable;" + _scanresultmapping.HumanRead); }
                    catch { paralist.Add("Human Readable; "); }
                }

                // Records the inverse of _isLoadedFromFile. A document loaded from a file, or
                // already saved once, reports False.
                paralist.Add("Is new measurement;" + (!_isLoadedFromFile).ToString());
                try { paralist.Add("User comment;" + _comment.ToText()); }
                catch { paralist.Add("User comment; "); }

                // Only one auto-save reason is recorded. System shutdown wins over a forced close,
                // and a forced close wins over a plain auto-save. A manual save adds no reason.
                if (VrfDataServerDllClient.IsSystemShutDown)
                {
                    paralist.Add("Auto Save Reason;System shut down or System reboot or Windows User logout.");
                }
                else if (VrfDataServerDllClient.IsForceToCloseTW32)
                {
                    paralist.Add("Auto Save Reason;Force close TransWin32: " + VrfDataServerDllClient.ForceCloseTW32Reason);
                }
                else if (this.IsDoingAutoSaveTWS)
                {
                    paralist.Add("Auto Save Reason;Auto save measurement has been activated.");
                }

                // The action ID depends on _isLoadedFromFile. The auto-save flag is passed along,
                // and autoActionName is filled by reference and then handed to the file writer.
                statusMsg = Ixberel.VrfDataServerClient.Actions.createListActionText(_isLoadedFromFile ? ActionIDs.Save_new_Measurement : ActionIDs.Save_modified_Measurement, paralist,
                    this.IsDoingAutoSaveTWS, "", "", ref autoActionName);

                // A rename still saves the file but sends an empty status text, so the save path
                // writes no audit message for it.
                if (IsDoingRename)
                {
                    statusMsg = "";
                }
            }

            // strictMode is passed for both of the last two flags, so a non-strict save turns both
            // of them off.
            bool rtnValue = VrfDataServerDllClient.SaveXmlDocumentToFile(this._xmlresult, out errorMsgSave, fileName, statusMsg, autoActionName, strictMode, strictMode);


            // After the first successful save, the document counts as loaded from file. Later
            // saves then report "Is new measurement;False" and skip the measurement-detail
            // entries.
            if (rtnValue && !_isLoadedFromFile)
            {
                _isLoadedFromFile = true;
            }

            // Both one-shot flags are cleared whether the save worked or not, so they never carry
            // over to the next save.
            IsDoingRename = false;
            IsDoingAutoSaveTWS = false;

            return rtnValue;
        }

        #region SaveAutoFilename

        /// <summary>
        /// Save the image and the XML document as automatic created files.
        /// </summary>
        /// <returns>Returns true if saved.</returns>
        public bool SaveAutoFilename()
        {
            // An empty fileName at the end of this block means a new path must be built.
            string fileName = "";
            if (this._filename.Length > 0)
            {
                // The current file name is reused only when it still contains the document title.
                // After the title changes, a new name is built from the title instead.
                if (this._filename.Contains(this.Title))
                {
                    fileName = this._filename;
                }
            }

            if (fileName.Length == 0)
            {
                // The user document folder is the default target. When auto-save is enabled, the
                // data path replaces it and this save is marked as an auto-save.
                string fileNameDefault = Ixberel.IO.Configuration.Configuration.User.UserDocPath + "\\";

                if (ScanDocument.Autosave)
                {
                    fileNameDefault = ScanDocument.DataPath + "\\";
                    IsDoingAutoSaveTWS = true;
                }

                try
                {
                    // When the directory check on the current file name succeeds, that file's
                    // folder is used. Any exception leaves the earlier default in place.
                    if (VrfDataServerDllClient.isDirectoyExists(this._filename, VrfDataServerDllClient.IsStrictMode))
                    {
                        fileNameDefault = System.IO.Path.GetDirectoryName(this._filename);
                    }
                    // Adds the trailing separator that GetDirectoryName leaves off, so the file
                    // name can be appended directly.
                    if (!fileNameDefault.EndsWith("\\"))
                    {
                        fileNameDefault += "\\";
                    }
                }
                catch
                {

                }

                // A document in a group always saves into the group's folder, overriding every
                // choice above.
                if (this.Group != null)
                {
                    fileNameDefault = this.Group.GroupPath + "\\";
                }

                // Example: with the folder C:\Data\, the title Scan1 and DefaultFileExtension
                // "tws", the target is C:\Data\Scan1.tws.
                fileName = fileNameDefault + this.Title + "." + ScanDocument.DefaultFileExtension;
            }
            // Keeps true unless SaveAs runs and fails.
            bool rtn = true;

            bool isDoSaveAs = true;

            bool fileExists = false;

            #region fileExists
            try
            {
                // An error while checking existence is shown to the user, and the auto-save flag
                // is cleared before returning false.
                fileExists = VrfDataServerDllClient.isFileExists(fileName);
            }
            catch (Exception e)
            {
                string strepm = BasicFunctions.GetMorpheuErrorMsg(e.Message);
                DocumentManager.ShowErrorMessage(null, strepm, MessageTypes.Error, true);
                IsDoingAutoSaveTWS = false;
                return false;
            }
            #endregion
            if (fileExists)
            {
                // Overwriting an existing file is allowed only when it holds the same measurement
                // as this document.
                if (!IsTheSameMeasureDocument(fileName, _scanresultmapping))
                {
                    if (IsDoingAutoSaveTWS)
                    {
                        string fileNewName = fileName;
                        // Passes the name by reference. A positive index means fileNewName now
                        // holds a free numbered variant, and zero leaves the name as it is.
                        int newFileIndex = VrfDataServerDllClient.getNextFileIndexIfFileExist(ref fileNewName);
                        // A negative index means fileNewName holds the error text, which is shown
                        // as is.
                        if (newFileIndex < 0)
                        {
                            DocumentManager.ShowErrorMessage(null, fileNewName, MessageTypes.Error, true);
                            return false;
                        }
                        if (newFileIndex > 0)
                        {
                            // In strict mode, the automatic rename is written to the status log
                            // with the old name, the new name and the measurement GUID. A logging
                            // failure is ignored so the save still goes ahead.
                            if (VrfDataServerDllClient.IsStrictMode)
                            {

                                try
                                {
                                    List<string> paralist = new List<string>();
                                    paralist.Add("Reason;" + "File exists. File overwrite is not allowed.");
                                    paralist.Add("Original file name;" + VrfDataServerDllClient.getDisplayPathName(fileName));
                                    paralist.Add("New file name;" + VrfDataServerDllClient.getDisplayPathName(fileNewName));
                                    paralist.Add("Measurement GUID;" + this.GetMeasurementResultID());

                                    VrfDataServerDllClient.VcomDSClntWrapper_WriteStatusToFile(ActionIDs.Auto_Chang_FileName, paralist);
                                }
                                catch { }
                            }
                            fileName = fileNewName;
                        }
                        // isDoSaveAs is set to true on every path that reaches the call below, so
                        // SaveAs runs whenever this method gets that far.
                        isDoSaveAs = true;
                    }
                    else
                    {
                        // An interactive save never renames on its own. The user is told to choose
                        // another name and nothing is written.
                        string msg = "{0} exists. File overwrite is not allowed. Please select one other file name.";
                        msg = Localizator.TranslateWithMessageID("DocumentManager.ErrorMsg.NotOverWriteFile", msg, "");
                        if (msg != null)
                        {
                            // Formatting errors are swallowed, so a translated text with broken
                            // placeholders is shown without the file name.
                            try { msg = String.Format(msg, VrfDataServerDllClient.getDisplayPathName(fileName)); }
                            catch { }
                        }
                        DocumentManager.ShowErrorMessage(null, msg, MessageTypes.Error, true);
                        return false;
                    }
                }
                else
                {
                    isDoSaveAs = true;
                }
            }

            if (isDoSaveAs)
            {
                // SaveAs checks for an existing file again and then picks the writer based on the
                // extension.
                rtn = this.SaveAs(fileName);
            }
            IsDoingAutoSaveTWS = false;
            return rtn;
        }
        #endregion


        #region SaveAs

        /// <summary>
        /// Saves the image and the XML document.
        /// </summary>
        /// <param name="fileName">The name of the file.</param>
        /// <returns>Returns true if saved.</returns>
        public bool SaveAs(string filename)
        {
            // The extension is lowercased, so ".TWS" and ".tws" take the same branch below.
            string filenameExt = System.IO.Path.GetExtension(filename.ToLower());
            bool fileExists = false;

            #region fileExists
            try
            {
                // CSV targets skip the existence check because ExportCSV(string) handles existing
                // files itself: it appends, overwrites or cancels.
                if (filenameExt.EndsWith("csv"))
                {
                    fileExists = false;
                }
                else
                {
                    fileExists = VrfDataServerDllClient.isFileExists(filename);
                }
            }
            catch (Exception e)
            {
                string strepm = BasicFunctions.GetMorpheuErrorMsg(e.Message);
                string msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SaveMeasurementError", "Error occurs by saving the measurement!", "\n" + strepm);
                DocumentManager.ShowErrorMessage(null, msg, MessageTypes.Error, true);
                return false;
            }
            #endregion

            if (fileExists)
            {
                bool isSameDocument = false;
                // Static-module measurements are always treated as the same document, so an
                // existing file is overwritten without comparing its contents.
                if (_scanresultmapping.MeasureType == MeasureTypes.StaticModule)
                {
                    isSameDocument = true;
                }
                else
                {
                    // For other measurement types, an existing file is overwritten only when
                    // IsTheSameMeasureDocument confirms that it holds this measurement.
                    isSameDocument = IsTheSameMeasureDocument(filename, _scanresultmapping);
                }
                if (!isSameDocument)
                {
                    string msg = "{0} exists. File overwrite is not allowed. Please select one other file name.";
                    msg = Localizator.TranslateWithMessageID("DocumentManager.ErrorMsg.NotOverWriteFile", msg, "");
                    if (msg != null)
                    {
                        try { msg = String.Format(msg, VrfDataServerDllClient.getDisplayPathName(filename)); }
                        catch { }
                    }
                    // Nothing is written, and the document keeps its old file name and modified
                    // state.
                    DocumentManager.ShowErrorMessage(null, msg, MessageTypes.Error, true);
                    return false;
                }

            }

            try
            {
                switch (filenameExt)
                {
                    // Only a native save continues below the switch, where the document takes over
                    // the new file name.
                    case ".tws":
                        // A failed save returns false. Otherwise the code below runs, updates
                        // _filename and returns true, unless an exception was thrown.
                        if (!this.saveXmlDocumentToFileWithComment(filename, VrfDataServerDllClient.IsStrictMode))
                        {
                            return false;
                        }

                        break;
                    // Exports return at once, so _filename, Modified and the title still point to
                    // the native file and not to the export.
                    case ".csv":
                        return this.ExportCSV(filename);
                        
                    case ".txt":
                        return this.ExportTXT(filename);
                        
                    default:

                        // Any other extension gets ".tws" added. For example, "scan.xml" is saved
                        // as "scan.xml.tws", and that name becomes the document's file name.
                        filename += ".tws";
                        if (!this.saveXmlDocumentToFileWithComment(filename, VrfDataServerDllClient.IsStrictMode))
                        {
                            return false;
                        }
                        break;
                }

                // These lines run only after a successful native save. They update the document's
                // file name, clear the modified flag and rebuild the title from the new name.
                this._filename = filename;
                this.Modified = false;

                GenerateTitle();

                // Each view that exists reloads the comment, so it shows the comment as saved.
                if (_single2DSimpleView != null)
                {
                    this._single2DSimpleView.ReloadComment();
                }
                if (_single1DSimpleView != null)
                {
                    this._single1DSimpleView.ReloadComment();
                }

                return true;
            }
            catch (Exception ep)
            {

                // Exceptions from the writers end up here, including the one ExportCSV(string)
                // throws for a measurement type it cannot export.
                string strepm = BasicFunctions.GetExeptionMsg(ep.Message);

                string msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SaveMeasurementError", "Measurement can not be saved! Perhaps You have no write access to the directory.",
                    "\n" + VrfDataServerDllClient.getDisplayPathName(filename) + "\n" + strepm);
                // The file name and the full exception are written to the debug log before the
                // localized message is shown.
                var msgdebug2 = "Save file error. File name: " + filename;
                Debugging.DebugTranswin32(msgdebug2);

                var msgdebug = "Save file error. Exception ep: " + ep.ToString();
                Debugging.DebugTranswin32(msgdebug);

                DocumentManager.ShowErrorMessage(null, msg, MessageTypes.Error, true);
            }
            return false;
        }

        #endregion

        #region Export

        /// <summary>
        /// Exports the given value ExportFormatTypes format.
        /// </summary>
        /// <param name="format">Format Type can be: <c>ExportFormatTypes.CSV</c> as CSV Document.</param>
        /// <returns>True, if the export successfull. Otherwise false.</returns>
        public bool Export(ExportFormatTypes format)
        {
            // CSV, asked for by the menu or by the automatic export, is the only supported
            // format. Every other value returns false.
            switch (format)
            {
                // Both CSV values lead to the same configuration-driven export.
                case ExportFormatTypes.CSV:
                case ExportFormatTypes.CSV_DefaultFormat:
                    return this.ExportCSV();
            }

            return false;
        }

        /// <summary>
        /// Exports the given file name either as CSV-Document or ... 
        /// </summary>
        /// <param name="filename">Filename as a string to be exported. The file format type will be determined by the fyle must be an extension like .CSV. Formats are: ".csv".</param>
        /// <returns>True, if the export successfull. Otherwise false.</returns>
        public bool Export(string filename)
        {
            // The lowercased extension picks the exporter; any other extension returns false
            // without writing anything.
            string ext = Path.GetExtension(filename.ToLower());

            switch (ext)
            {
                case ".csv":
                    return this.ExportCSV(filename);
                    
                case ".txt":
                    return this.ExportTXT(filename);
                    
            }
            return false;
        }

        /// <summary>
        /// Saves this document as CSV file in the configured export folder, using the configured file name or file name macro.
        /// </summary>
        /// <returns>Returns true if the configuration for CSV export is valid and was able to write as a CSV document.</returns>
        private bool ExportCSV()
        {
            // The target folder comes from the USERDIR attribute. When that attribute or its
            // parent nodes are missing, the value stays empty and the data path is used.
            string ftpath = "";
            try
            {
                ftpath = Configuration.Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["USERDIR"].Value;
            }
            catch { }

            if (ftpath.Length == 0)
            {
                ftpath = DataPath;
            }

            if (!ftpath.EndsWith("\\"))
            {
                ftpath += "\\";
            }

            bool userFileEnable = false;
            try
            {
                // A missing attribute or a value that is not a Boolean leaves the fixed-file mode
                // off.
                userFileEnable = Boolean.Parse(Configuration.Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["ENABLEUSERFILE"].Value);
            }
            catch { }

            if (userFileEnable)
            {
                // This read is outside a try block, so a missing USERFILE attribute raises an
                // exception to the caller when the fixed-file mode is on.
                string filename = Configuration.Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["USERFILE"].Value;
                try
                {
                    // Only the file name part is kept, so a configured path cannot move the file
                    // out of the export folder.
                    filename = System.IO.Path.GetFileName(filename);
                }
                catch { }

                // The check ignores case. For example, "Out.CSV" is kept and "out" becomes
                // "out.csv".
                string ss = filename.ToUpper();
                if (!ss.EndsWith(".CSV"))
                {
                    filename += ".csv";
                }

                // Every export writes to the same fixed file, which ExportCSV(string) then appends
                // to or overwrites.
                return this.SaveAs(ftpath + filename);
            }

            // The name pattern falls back to this default when the attribute is missing or only
            // whitespace.
            string filenamemarco = "%#CT%";
            try
            {
                filenamemarco = Configuration.Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["FILENAMEMARCO"].Value;
                filenamemarco = filenamemarco.Trim();
                if (filenamemarco.Length == 0)
                {
                    filenamemarco = "%#CT%";
                }
            }
            catch { }

            // Each placeholder found in the pattern is replaced in turn. Text outside the
            // placeholders is kept as it is.
            string csvfilename = filenamemarco;

            if (filenamemarco.Contains(SpecialSymbols.FileNameMarco_OrderNumber))
            {
                string ss = this.Administrative.Ordernumber;
                // A missing order number removes the placeholder instead of leaving it in the
                // name.
                if (ss == null)
                {
                    ss = "";
                }
                csvfilename = csvfilename.Replace(SpecialSymbols.FileNameMarco_OrderNumber, ss);
            }

            if (filenamemarco.Contains(SpecialSymbols.FileNameMarco_DateTime))
            {
                // With a blank attribute the format is yyyy-MM-dd. With a missing attribute it
                // stays empty, and DateTime.ToString then uses its general format.
                string dtformat = "";
                try
                {
                    dtformat = Configuration.Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["DATETIMEFORMATINFILENAME"].Value;
                    dtformat = dtformat.Trim();
                    if (dtformat.Length == 0)
                    {
                        dtformat = "yyyy-MM-dd";
                    }
                }
                catch { }

                // The measurement's own date and time are used, not the time of the export.
                string ss = this.ScanResultMapping.MeasureDateTime.ToString(dtformat);
                if (ss == null)
                {
                    ss = "";
                }

                csvfilename = csvfilename.Replace(SpecialSymbols.FileNameMarco_DateTime, ss);

            }

            if (filenamemarco.Contains(SpecialSymbols.FileNameMarco_UserName))
            {
                string ss = "";
                try
                {
                    // The responsible user is the default, and a non-empty user alias takes its
                    // place.
                    ss = Administrative.Responsible;
                    if (!String.IsNullOrEmpty(Administrative.UserAlias))
                    {
                        ss = Administrative.UserAlias;
                    }
                }
                catch { }

                csvfilename = csvfilename.Replace(SpecialSymbols.FileNameMarco_UserName, ss);
            }

            if (filenamemarco.Contains(SpecialSymbols.FileNameMarco_CodeType))
            {

                string ss = "";

                ResultNode n = this.ScanResultMapping;
                // The stored symbology name is preferred, with the enum name as fallback. The
                // localized text then replaces it when a translation exists.
                ss = String.IsNullOrEmpty(n.SymbologyName) ? n.Symbology.ToString() : n.SymbologyName;
                Localizator.Translate("Symbology.Text." + n.Symbology.ToString(), ref ss);

                // Each slash is replaced with "OF" so it cannot create a subfolder. For example,
                // "A/B" becomes "AOFB".
                ss = ss.Replace("/", "OF");

                csvfilename = csvfilename.Replace(SpecialSymbols.FileNameMarco_CodeType, ss);
            }

            // Removes characters that are not allowed in paths, taken from values such as user
            // names and order numbers, before the extension is added.
            csvfilename = VrfDataServerDllClient.RemoveInvalidPathChar(csvfilename);

            string csvfullname = ftpath + csvfilename + ".csv";

            // The ".csv" extension makes SaveAs send this name to ExportCSV(string).
            return this.SaveAs(csvfullname);
        }
        #endregion
        #region ExportCSV(string filename)

        /// <summary>
        /// Exports this document to a CSV(Comma-separated values) File.
        /// </summary>
        /// <returns>Returns true if documents was successfully saved as CSV File.</returns>
        private bool ExportCSV(string filename)
        {
            // Keeps the first name for the debug log, since retries may switch to numbered file
            // names.
            string filenamebackup = filename;
            // Holds the index of the last numbered name that was tried, so the postfix retry can
            // tell when it makes no progress.
            int exportWriteFileTryTimes = 0;
            CSVExportWriteFileErrorActions csvExportWriteFileErrorAction = CSVExportWriteFileErrorActions.ShowError;
            // The configured error action applies only to automatic CSV export. A manual export
            // always reports the error directly.
            if (IsDoingAutoSaveCSV)
            {
                try
                {
                    csvExportWriteFileErrorAction = (CSVExportWriteFileErrorActions)int.Parse(Configuration.Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["WRITEFILEERRORACTIONS"].Value);
                }
                catch { }
            }
            bool exportTWSToCSV = false;
            try
            {
                // Only the one-row-per-measurement mode turns a whole measurement into a single
                // row. Every other mode, or a missing setting, gives one row per partial result.
                int csvExportMode = int.Parse(Configuration.Configuration.User.Xml["CSVEXPORT"].Attributes["EXPORTMODE"].Value);
                CSVExportModes tmp = (CSVExportModes)csvExportMode;
                exportTWSToCSV = (tmp == CSVExportModes.OneRowOneMeasurement);
            }
            catch { }
            bool csvHeader = true;
            try
            {
                csvHeader = Boolean.Parse(Configuration.Configuration.User.Xml["CSVEXPORT"].Attributes["WITHHEADER"].Value);
            }
            catch { }
			string csvSeparator = ";";
            try
            {
                csvSeparator = Configuration.Configuration.User.Xml["CSVEXPORT"].Attributes["SEPARATOR"].Value;
            }
            catch { }
			string csvHeaders = "";
            try
            {
                csvHeaders = Configuration.Configuration.User.Xml["CSVEXPORT"]["COLUMNS"].Attributes["DEFINE"].Value;
            }
            catch { }


            #region write headers
            // Resets the shared attempt counter that the retry branch increases after each failed
            // write.
            _tryTimesToSaveCSV = 1;

            string csvHeaderRow = "";
            string csvDataRows = "";
            AdministrativeData administrativeData = this.Administrative;
            CommentData commentData = this.Comment;


            // Every CreateCSVString call overwrites csvHeaderRow, so the header written is the one
            // from the last row that was built.
            if (this.ScanResultMapping.MeasureType == MeasureTypes.Single2D)
            {
                CreateCSVString(ref csvHeaderRow, ref csvDataRows, this.ScanResultMapping, administrativeData, commentData, exportTWSToCSV, csvHeaders);
            }
            else if (this.ScanResultMapping.MeasureType == MeasureTypes.Composite)
            {
                if (exportTWSToCSV)
                {
                    CreateCSVString(ref csvHeaderRow, ref csvDataRows, this.ScanResultMapping, administrativeData, commentData, exportTWSToCSV, csvHeaders);
                }
                else
                {
                    // In the row-per-result mode, each part becomes its own row ending in a
                    // newline. Scan2DResult and plain Single children give one row each. Stacked
                    // and static-module children give one row per sub-result. Other children are
                    // skipped.
                    string tmpSingleRow = string.Empty;
                    csvDataRows = string.Empty;
                    for (int i = 0; i < this.ScanResultMapping.ChildResults.Count; i++)
                    {
                        if (this.ScanResultMapping.ChildResults[i] is Scan2DResult)
                        {
                            CreateCSVString(ref csvHeaderRow, ref tmpSingleRow, this.ScanResultMapping.ChildResults[i], administrativeData, commentData, exportTWSToCSV, csvHeaders);
                            csvDataRows += tmpSingleRow + "\n";
                        }
                        else if (this.ScanResultMapping.ChildResults[i] is ScanResult)
                        {
                            ScanResult tmp = this.ScanResultMapping.ChildResults[i] as ScanResult;
                            if (tmp.MeasureType == MeasureTypes.Single)
                            {
                                CreateCSVString(ref csvHeaderRow, ref tmpSingleRow, tmp, administrativeData, commentData, exportTWSToCSV, csvHeaders);
                                csvDataRows += tmpSingleRow + "\n";
                            }
                            else if (tmp.MeasureType == MeasureTypes.Stacked15416)
                            {
                                for (int j = 0; j < tmp.ChildResults.Count; j++)
                                {
                                    CreateCSVString(ref csvHeaderRow, ref tmpSingleRow, tmp.ChildResults[j], administrativeData, commentData, exportTWSToCSV, csvHeaders);
                                    csvDataRows += tmpSingleRow + "\n";
                                }
                            }
                            else if (tmp.MeasureType == MeasureTypes.StaticModule)
                            {
                                // Inside a static module, only Single images and the sub-results
                                // of Stacked images produce rows.
                                ResultNode nodeImage = null;
                                for (int j = 0; j < tmp.ChildResults.Count; j++)
                                {
                                    nodeImage = tmp.ChildResults[j];
                                    if (nodeImage.MeasureType == MeasureTypes.Single)
                                    {
                                        CreateCSVString(ref csvHeaderRow, ref tmpSingleRow, nodeImage, administrativeData, commentData, exportTWSToCSV, csvHeaders);
                                        csvDataRows += tmpSingleRow + "\n";
                                    }
                                    else if (nodeImage.MeasureType == MeasureTypes.Stacked15416)
                                    {
                                        for (int k = 0; k < nodeImage.ChildResults.Count; k++)
                                        {
                                            CreateCSVString(ref csvHeaderRow, ref tmpSingleRow, nodeImage.ChildResults[k], administrativeData, commentData, exportTWSToCSV, csvHeaders);
                                            csvDataRows += tmpSingleRow + "\n";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (this.ScanResultMapping.MeasureType == MeasureTypes.Multiaverage)
            {
                // Multi-average measurements give either a single row or one row per child result.
                if (exportTWSToCSV)
                {
                    CreateCSVString(ref csvHeaderRow, ref csvDataRows, this.ScanResultMapping, administrativeData, commentData, exportTWSToCSV, csvHeaders);
                }
                else
                {
                    string tmpSingleRow = string.Empty;
                    csvDataRows = string.Empty;
                    for (int i = 0; i < this.ScanResultMapping.ChildResults.Count; i++)
                    {
                        CreateCSVString(ref csvHeaderRow, ref tmpSingleRow, this.ScanResultMapping.ChildResults[i], administrativeData, commentData, exportTWSToCSV, csvHeaders);
                        csvDataRows += tmpSingleRow + "\n";
                    }
                }
            }
            else if (this.ScanResultMapping.MeasureType == MeasureTypes.Single || this.ScanResultMapping.MeasureType == MeasureTypes.Multi2D)
            {
                // Single and Multi2D measurements always give a single row, whatever the export
                // mode.
                CreateCSVString(ref csvHeaderRow, ref csvDataRows, this.ScanResultMapping, administrativeData, commentData, exportTWSToCSV, csvHeaders);
            }
            else if (this.ScanResultMapping.MeasureType == MeasureTypes.Stacked15416)
            {
                if (exportTWSToCSV)
                {
                    CreateCSVString(ref csvHeaderRow, ref csvDataRows, this.ScanResultMapping, administrativeData, commentData, exportTWSToCSV, csvHeaders);
                }
                else
                {
                    string tmpSingleRow = string.Empty;
                    csvDataRows = string.Empty;
                    for (int i = 0; i < this.ScanResultMapping.ChildResults.Count; i++)
                    {
                        CreateCSVString(ref csvHeaderRow, ref tmpSingleRow, this.ScanResultMapping.ChildResults[i], administrativeData, commentData, exportTWSToCSV, csvHeaders);
                        csvDataRows += tmpSingleRow + "\n";
                    }
                }
            }
            else if(this.ScanResultMapping.MeasureType == MeasureTypes.StaticModule)
            {
                if(exportTWSToCSV)
                {
                    CreateCSVString(ref csvHeaderRow, ref csvDataRows, this.ScanResultMapping, administrativeData, commentData , exportTWSToCSV, csvHeaders);
                }
                else
                {
                    ResultNode nodeImage = null;
                    string tmpSingleRow = string.Empty;
                    csvDataRows = string.Empty;
                    for(int i = 0 ; i < this.ScanResultMapping.ChildResults.Count ; i++)
                    {
                        nodeImage = this.ScanResultMapping.ChildResults[i];
                        if (nodeImage.MeasureType == MeasureTypes.Single)
                        {
                            CreateCSVString(ref csvHeaderRow, ref tmpSingleRow, nodeImage, administrativeData, commentData, exportTWSToCSV, csvHeaders);
                            csvDataRows += tmpSingleRow + "\n";
                        }
                        else if (nodeImage.MeasureType == MeasureTypes.Stacked15416)
                        {
                            for (int j = 0; j < nodeImage.ChildResults.Count; j++)
                            {
                                CreateCSVString(ref csvHeaderRow, ref tmpSingleRow, nodeImage.ChildResults[j], administrativeData, commentData, exportTWSToCSV, csvHeaders);
                                csvDataRows += tmpSingleRow + "\n";
                            }
                        }
                    }
                }
            }
            else
            {
                // Any other measurement type leaves the header empty, and the check below rejects
                // it.
                csvHeaderRow = "";
                csvDataRows = "";
            }
            #endregion

            // The exception is thrown before the write loop, so the retry handling does not catch
            // it. It reaches the caller, and when the caller is SaveAs it ends in its save-error
            // message.
            if (csvHeaderRow.Length == 0)
            {
                Debugging.DebugTranswin32("CSV Export. This type of measurement can not be exported to CSV File: Type: "
                    + this.ScanResultMapping.MeasureType.ToString() + "   File name: " + (this._filename == null ? "" : this._filename));
                throw new Exception("This type of measurement can not be exported to CSV File");
            }

            // Drops the last newline, because WriteLine adds its own line ending after the data.
            if (csvDataRows.EndsWith("\n"))
            {
                csvDataRows = csvDataRows.Substring(0, csvDataRows.Length - 1);
            }

            // Each pass tries to write the file once. A failed pass either continues with a delay
            // or a new name, or leaves the method.
            while (true)
            {
                string _firstRow = string.Empty;

                #region ReadCSVFile
                StreamReader sr = null;
                StreamWriter swr = null;

                FileStream fs = null;

                try
                {
                    string directory = System.IO.Path.GetDirectoryName(filename);
                    try
                    {
                        // Errors while creating the folder are ignored; a missing folder then
                        // shows up as an error when the file is opened.
                        System.IO.Directory.CreateDirectory(directory);
                    }
                    catch { }

                    bool fileExists = false;
                    try
                    {
                        System.IO.FileInfo tmpFI = new System.IO.FileInfo(filename);
                        fileExists = tmpFI.Exists;
                    }
                    catch (Exception ep)
                    {
                        string msg = BasicFunctions.GetMorpheuErrorMsg(ep.Message);
                        throw new Exception(msg);
                    }

                    List<string> csvConents = new List<string>();
                    if (fileExists)
                    {
                        // An existing file is opened without sharing, so another process holding
                        // it open makes this pass fail and go to the retry handling.
                        fs = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None);
                    }

                    if (fs != null)
                    {
                        sr = new StreamReader(fs, Encoding.UTF8, false, 65536);
                    }

                    // Reads the whole file so that the first line can be compared with the header.
                    // Only the first line is used after this.
                    if (sr != null)
                    {
                        string tsrow = "";
                        do
                        {
                            tsrow = sr.ReadLine();
                            if (tsrow != null)
                            {
                                csvConents.Add(tsrow);
                            }
                        } while (tsrow != null);

                        if (sr != null)
                        {
                            sr.Close();
                        }

                        if (csvConents.Count > 0)
                        {
                            _firstRow = csvConents[0];
                        }

                    }
                    bool isOverwrite = false;

                    bool isFirstRowValid = false;
                    try
                    {
                        // A first line counts as a header only when it is not empty and does not
                        // start with a quote, a comma, a semicolon, a tab, a newline or the
                        // configured separator.
                        if (_firstRow.Length == 0)
                        {
                            isFirstRowValid = false;
                        }
                        else
                        {
                            bool tmpIsValid = _firstRow.StartsWith("\"");
                            tmpIsValid |= _firstRow.StartsWith(";");
                            tmpIsValid |= _firstRow.StartsWith(",");
                            tmpIsValid |= _firstRow.StartsWith("\t");
                            tmpIsValid |= _firstRow.StartsWith("\n");
                            tmpIsValid |= _firstRow.StartsWith(csvSeparator);
                            isFirstRowValid = !tmpIsValid;
                        }
                    }
                    catch { }

                    if (isFirstRowValid)
                    {
                        // Removes a space before each separator so that formatting differences do
                        // not cause a mismatch. For example, "A ;B" becomes "A;B" before it is
                        // checked as a substring of the new header.
                        _firstRow = _firstRow.Replace(" ;", ";");
                        _firstRow = _firstRow.Replace(" ,", ",");
                        _firstRow = _firstRow.Replace(" \t", "\t");
                        _firstRow = _firstRow.Replace(" " + csvSeparator, csvSeparator);
                        if (!csvHeaderRow.Contains(_firstRow))
                        {
                            // On a header mismatch the user decides: Yes overwrites, No appends,
                            // and Cancel ends the export.
                            DialogResult drst = DialogResult.None;

                            string msgdisplay = "CSV Format is not correct. Do you want to overwrite the CSV File?\r\n";
                            msgdisplay += "If you want to overwrite it, press YES.\r\n";
                            msgdisplay += "If you want to append the data into CSV file anyway, press NO.\r\n";
                            msgdisplay += "If you want to cancel the data export, press CANCEL.\r\n";
                            msgdisplay = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.WrongCSVFileFormatRequestAction", msgdisplay, "\n" + filename);

                            drst = FlexibleMessagingBox.Show(msgdisplay, Application.ProductName + " CSV Export", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            if (drst == DialogResult.Yes)
                            {
                                isOverwrite = true;
                            }
                            else if (drst == DialogResult.Cancel)
                            {
                                // Cancel closes the file and returns true, with no data written
                                // and no audit entry.
                                if (fs != null)
                                {
                                    fs.Close();
                                }
                                return true;
                            }
                        }
                    }

                    #endregion

                    // The read stream is closed before the file is opened again for writing.
                    if (fs != null)
                    {
                        fs.Close();
                    }

                    bool canOverwrite = false;

                    // A new file, or one the user chose to overwrite, is recreated. All other
                    // existing files are appended to.
                    if (!fileExists)
                    {
                        canOverwrite = true;
                    }
                    else if (isOverwrite)
                    {
                        canOverwrite = true;
                    }

                    if (canOverwrite)
                    {
                        fs = File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.None);
                        swr = new StreamWriter(fs, Encoding.UTF8, 65536);

                        // A header line is written only when headers are enabled in the
                        // configuration.
                        if (csvHeader)
                        {
                            swr.WriteLine(csvHeaderRow);
                        }

                        swr.WriteLine(csvDataRows);
                    }
                    else
                    {
                        fs = File.Open(filename, FileMode.Append, FileAccess.Write, FileShare.None);
                        swr = new StreamWriter(fs, Encoding.UTF8, 65536);

                        // When appending, a header is added only if the file had no first line. A
                        // file that already starts with data gets no header.
                        if (String.IsNullOrEmpty(_firstRow))
                        {
                            if (csvHeader)
                            {
                                swr.WriteLine(csvHeaderRow);
                            }
                        }
                        swr.WriteLine(csvDataRows);

                    }
                    if (swr != null)
                    {
                        swr.Flush();
                    }
                    if (swr != null)
                    {
                        swr.Close();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }

                    // Strict mode records the export in the status log. The entries show whether
                    // the file was new, appended to or overwritten, and whether the export was
                    // automatic.
                    if (VrfDataServerDllClient.IsStrictMode)
                    {
                        List<string> paralist = new List<string>();
                        if (IsDoingAutoSaveCSV)
                        {
                            paralist.Add("Auto Export CSV;True");
                        }
                        paralist.Add("GUID;" + this.GetMeasurementResultID());
                        paralist.Add("File;" + filename);
                        paralist.Add("Is new measurement;" + (!_isLoadedFromFile).ToString());
                        paralist.Add("Is new CSV file;" + (!fileExists).ToString());
                        if (fileExists && !isOverwrite)
                        {
                            paralist.Add("Add new row in existing File;True");
                        }
                        paralist.Add("Overwrite existing file;" + isOverwrite.ToString());

                        VrfDataServerDllClient.VcomDSClntWrapper_WriteStatusToFile(ActionIDs.Export_Measurement_To_CSV, paralist);
                    }

                    // Success leaves the loop and the method.
                    return true;
                }
                catch (Exception ep)
                {
                    // Before deciding whether to retry, the exception, the error action, the
                    // attempt count and both file names are logged.
                    Debugging.DebugTranswin32("CSV Export Exception: " + ep.ToString());
                    Debugging.DebugTranswin32(string.Format("CSV Export. CSVExportWriteFileErrorAction: {0}, ExportWriteFileTryTimes: {1}", csvExportWriteFileErrorAction.ToString(), _tryTimesToSaveCSV.ToString()));
                    Debugging.DebugTranswin32(string.Format("CSV Export. CSVExport file name: {0}, CSVExport new file name: {1}", filenamebackup, filename));

                    // Each stream is closed inside a try, so a failing close cannot stop the retry
                    // logic below.
                    try
                    {
                        if (sr != null)
                        {
                            sr.Close();
                        }
                        if (swr != null)
                        {
                            swr.Close();
                        }
                    }
                    catch { }

                    try
                    {
                        if (fs != null)
                        {
                            fs.Close();
                        }
                    }
                    catch { }

                    // The counter starts at 1 and grows after each failure. For example, with a
                    // limit of 3, the first two failures wait and retry, and the third shows the
                    // error.
                    if (csvExportWriteFileErrorAction == CSVExportWriteFileErrorActions.TryThreeTimesThenError)
                    {
                        _tryTimesToSaveCSV++;
                        if (_tryTimesToSaveCSV > TotalTryTimesToSaveCSV)
                        {
                            string strepm = BasicFunctions.GetExeptionMsg(ep.Message);
                            string msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CSVExportError", "Error occurs by CSV export!", "\n" + strepm);
                            DocumentManager.ShowErrorMessage(null, msg, MessageTypes.Error, true);
                        }
                        else
                        {
                            // Blocks the calling thread for the configured interval before the
                            // next attempt.
                            System.Threading.Thread.Sleep(IntervalToWaitBetweenTwoTryToSaveCSV);
                            continue;
                        }
                    }
                    else if (csvExportWriteFileErrorAction == CSVExportWriteFileErrorActions.WriteToFileWithNumberPostfix)
                    {
                        string newfilename = filename;
                        // Gets the next numbered variant of the file name by reference. The
                        // returned index shows whether a new name was found.
                        int newtryTimes = VrfDataServerDllClient.getNextFileIndexForFileWriting(ref newfilename);
                        // A negative index means the call failed. The message is shown and the
                        // loop ends with false.
                        if (newtryTimes < 0)
                        {
                            //将名称与错误提示一起回送
                            DocumentManager.ShowErrorMessage(null, newfilename, MessageTypes.Error, true);
                        }
                        else if (newtryTimes != exportWriteFileTryTimes)
                        {
                            // A new index means a different file name. The next pass writes to
                            // that name with the same data.
                            filename = newfilename;
                            exportWriteFileTryTimes = newtryTimes;
                            continue;
                        }
                        else
                        {
                            // An unchanged index means no new name was found, so the raw exception
                            // message is shown instead of retrying forever.
                            DocumentManager.ShowErrorMessage(null, ep.Message, MessageTypes.Error, true);
                        }
                    }
                    else
                    {
                        // Any other error action, including the default for manual export, shows
                        // the localized error once.
                        string strepm = BasicFunctions.GetExeptionMsg(ep.Message);
                        string msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CSVExportError", "Error occurs by CSV export!", "\n" + strepm);
                        DocumentManager.ShowErrorMessage(null, msg, MessageTypes.Error, true);
                    }
                    // Every path that does not retry ends here with false.
                    return false;
                }
            }
        }
        #endregion
    }



}
