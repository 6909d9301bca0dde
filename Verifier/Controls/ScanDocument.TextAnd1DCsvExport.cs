/*
 * Exports a scan measurement as a UTF-8 text report, and builds the 1D-metric part of a CSV header
 * row and value row. ExportTXT first settles the target name: an existing file is either replaced
 * by a renamed target during auto-save or refused with a message. It then renders the text from a
 * cached view object chosen by the result type and measure type. In strict mode the text is staged
 * in memory and handed to the data server client together with an action record; otherwise it is
 * written straight to disk. Create1DCSVString reads one metric at a time from the result node and
 * passes each label and value to checkAndSetColumnForCSVExport, which fills two builders that are
 * appended to the caller's strings.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;

using Verifier.Device;
using Verifier.SymbolResult;

#endregion

namespace Verifier.Controls
{
    public partial class ScanDocument : DocumentBase, IDocument, IDocumentScan, IDocumentFile, IDocumentExport, IDocumentPrint
    {
        /// <summary>
        /// Returns true once the report is stored. Every failure path first shows a message through
        /// DocumentManager.ShowErrorMessage and then returns false. Because the parameter is
        /// reassigned when auto-save picks a new name, every later step uses that new name.
        /// </summary>
        public bool ExportTXT(string filename)
        {
            // Besides steering the overwrite handling, this value is written into the strict-mode
            // action record as "Is new TEXT file" and "Overwrite existing File".
            bool isFileExist = false;

            try
            {
                // The existence check goes through the data server client rather than System.IO,
                // so any exception it raises aborts the export before anything is written.
                isFileExist = VrfDataServerDllClient.isFileExists(filename);
            }
            catch (Exception e)
            {
                // The exception text is reshaped by GetMorpheuErrorMsg and passed as the argument
                // to the localized export error message.
                string strErrMsg = BasicFunctions.GetMorpheuErrorMsg(e.Message);
                string displayMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.TextExportError", "Errors occur while Text export!", strErrMsg);
                DocumentManager.ShowErrorMessage(null, displayMsg, MessageTypes.Error, true);
                return false;
            }

            if (isFileExist)
            {
                // An existing file is never replaced here. Auto-save derives a fresh name, and an
                // interactive save is refused so that the user must choose another name.
                if (IsDoingAutoSaveTXT)
                {
                    string autoFileName = filename;
                    // The client rewrites autoFileName through ref. A negative result is treated
                    // as failure, and autoFileName itself is then displayed as the error text. A
                    // result of zero leaves filename unchanged, and a positive result switches the
                    // export to the new name.
                    int extIndex = VrfDataServerDllClient.getNextFileIndexIfFileExist(ref autoFileName);
                    if (extIndex < 0)
                    {
                        DocumentManager.ShowErrorMessage(null, autoFileName, MessageTypes.Error, true);
                        return false;
                    }
                    if (extIndex > 0)
                    {
                        // In strict mode the automatic rename is recorded as a status entry made
                        // of "label;value" strings. Any error while recording it is swallowed, so
                        // a logging problem never stops the export itself.
                        if (VrfDataServerDllClient.IsStrictMode)
                        {
                            // write OverwriteFile to log
                            try
                            {
                                List<string> ovrwriteData = new List<string>();
                                ovrwriteData.Add("Reason;File exists. File overwrite is not allowed.");
                                ovrwriteData.Add("Original file name;" + VrfDataServerDllClient.getDisplayPathName(filename));
                                ovrwriteData.Add("New file name;" + VrfDataServerDllClient.getDisplayPathName(autoFileName));
                                ovrwriteData.Add("Measurement GUID;" + GetMeasurementResultID());
                                VrfDataServerDllClient.VcomDSClntWrapper_WriteStatusToFile(ActionIDs.Auto_Chang_FileName, ovrwriteData);
                            }
                            catch
                            { }
                        }

                        // isFileExist keeps the value found for the original name. The strict-mode
                        // record below therefore reports the export as writing over an existing
                        // file even after the rename.
                        filename = autoFileName;
                    }
                }
                else
                {
                    // The {0} placeholder receives the display path. The translated template
                    // replaces this default text when a translation exists.
                    string displayMsg = "{0} exists. File overwrite is not allowed. Please select one other file name.";
                    displayMsg = Localizator.TranslateWithMessageID("DocumentManager.ErrorMsg.NotOverWriteFile", displayMsg, "");

                    try
                    {
                        // string.Format is guarded, so a translated template whose placeholders do
                        // not fit the single argument leaves the message unformatted instead of
                        // stopping the error display.
                        displayMsg = string.Format(displayMsg, VrfDataServerDllClient.getDisplayPathName(filename));
                    }
                    catch { }
                    DocumentManager.ShowErrorMessage(null, displayMsg, MessageTypes.Error, true);                                 
                    return false;
                }
            }

            // textContent stays empty when ScanResultMapping is null or its type and measure type
            // match none of the branches. In that case the reader below yields no lines, and an
            // empty file (only a byte-order mark) is stored.
            string textContent = "";
            // The type test picks the family of views, and MeasureType picks the view within that
            // family. Each view is built lazily, wired to this document through OwnerDocument,
            // reloaded and cached in a field, so later exports reuse it.
            if ((ScanResultMapping != null) && (ScanResultMapping is ScanResult))
            {
                if (ScanResultMapping.MeasureType == MeasureTypes.Single)
                {
                    if (_singleTextView == null)
                    {
                        SingleTextView singleCSV = new SingleTextView();
                        singleCSV.OwnerDocument = this;
                        singleCSV.Reload();
                        _singleTextView = singleCSV;
                    }

                    // The Single view is reloaded only when it is created. A later export renders
                    // whatever the cached view loaded the first time.
                    textContent = _singleTextView.ToText();
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.ADB)
                {
                    if (_adbTextView == null)
                    {
                        ADBTextView adbText = new ADBTextView();
                        adbText.OwnerDocument = this;
                        adbText.Reload();
                        _adbTextView = adbText;
                    }

                    // Like the Single view, the cached ADB view is not reloaded on reuse.
                    textContent = _adbTextView.ToText();
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Multiaverage)
                {
                    if (_multiTextView == null)
                    {
                        MultiTextView multiCSV = new MultiTextView();
                        multiCSV.OwnerDocument = this;
                        multiCSV.Reload();
                        _multiTextView = multiCSV;
                    }
                    else
                    {
                        // Multiaverage reloads its cached view on every export, so the text
                        // reflects the current result data rather than the state at creation.
                        _multiTextView.Reload();
                    }

                    textContent = _multiTextView.ToText();
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Stacked15416)
                {
                    if (_stackedTextView == null)
                    {
                        StackedTextView stackedCSV = new StackedTextView();
                        stackedCSV.OwnerDocument = this;
                        stackedCSV.Reload();
                        _stackedTextView = stackedCSV;
                    }
                    else
                    {
                        // Stacked15416 also reloads on reuse, in the same way as Multiaverage.
                        _stackedTextView.Reload();
                    }

                    textContent = _stackedTextView.ToText();
                }
            }
            else if ((ScanResultMapping != null) && (ScanResultMapping is Scan2DResult))
            {
                if (ScanResultMapping.MeasureType == MeasureTypes.Single2D)
                {
                    if (_single2DTextView == null)
                    {
                        Single2DTextView single2DCSV = new Single2DTextView();
                        single2DCSV.OwnerDocument = this;
                        single2DCSV.Reload();
                        _single2DTextView = single2DCSV;
                    }

                    // Single2D, CrossRowStacked and Composite views are created and reloaded once
                    // and then reused without a reload.
                    textContent = _single2DTextView.ToText();
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.CrossRowStacked)
                {
                    if (_crossRowTextView == null)
                    {
                        CrossRowTextView crossRowCSV = new CrossRowTextView();
                        crossRowCSV.OwnerDocument = this;
                        crossRowCSV.Reload();
                        _crossRowTextView = crossRowCSV;
                    }

                    textContent = _crossRowTextView.ToText();
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Composite)
                {
                    if (_compositeTextView == null)
                    {
                        CompositeTextView compositeCSV = new CompositeTextView();
                        compositeCSV.OwnerDocument = this;
                        compositeCSV.Reload();
                        _compositeTextView = compositeCSV;
                    }

                    textContent = _compositeTextView.ToText();
                }
                else if (ScanResultMapping.MeasureType == MeasureTypes.Multi2D)
                {
                    if (_multi2DTextView == null)
                    {
                        Multi2DTextView multi2DCSV = new Multi2DTextView();
                        multi2DCSV.OwnerDocument = this;
                        multi2DCSV.Reload();
                        _multi2DTextView = multi2DCSV;
                    }
                    else
                    {
                        // Multi2D reloads on reuse, like the other multi-scan views.
                        _multi2DTextView.Reload();
                    } 
                    
                    textContent = _multi2DTextView.ToText();
                }
            }

            string strLine = "";
            // In strict mode nothing is written to disk here. The file content, its target name
            // and an action description are passed together to the data server client, which
            // stores the file.
            if(VrfDataServerDllClient.IsStrictMode)
            {
                StringReader sourceStr = new StringReader(textContent);
                StreamWriter textWriter = null;
                MemoryStream textMS = null;                

                try
                {
                    textMS = new MemoryStream();
                    // Encoding.UTF8 makes the StreamWriter emit a UTF-8 byte-order mark at the
                    // start of the stream.
                    textWriter = new StreamWriter(textMS, Encoding.UTF8);

                    while (true)
                    {
                        strLine = sourceStr.ReadLine();
                        if (strLine == null)
                            break;
                        // Each source line gets an explicit "\n" and then the writer's own
                        // newline. On Windows a line "A" is therefore stored as "A\n\r\n", so
                        // every line is followed by an extra line break.
                        textWriter.WriteLine(strLine + "\n");
                    }
                    // The writer buffers its output, so it must be flushed before textMS is handed
                    // over. Otherwise the trailing text would be missing from the stream.
                    textWriter.Flush();

                    // These "label;value" entries describe the export for the action record.
                    // _isLoadedFromFile separates measurements opened from a file from new ones.
                    List<string> argsList = new List<string>();
                    argsList.Add("GUID;" + GetMeasurementResultID());
                    argsList.Add("File;" + VrfDataServerDllClient.getDisplayPathName(filename));
                    argsList.Add("Is new measurement;" + (!_isLoadedFromFile).ToString());
                    argsList.Add("Is new TEXT file;" + (!isFileExist).ToString());
                    argsList.Add("Overwrite existing File;" + isFileExist.ToString());

                    string actPropObjectIDs = "";
                    // createListActionText builds the action text and fills actPropObjectIDs
                    // through ref. Both values accompany the memory stream to the data server
                    // client, so they must be produced before the put call.
                    string textData = Actions.createListActionText(ActionIDs.Export_Measurement_To_TEXT, argsList, IsDoingAutoSaveTXT, "", "", ref actPropObjectIDs);
                    VrfDataServerDllClient.VcomDSClntWrapper_putMemoryStreamToFile(textMS, filename, textData, actPropObjectIDs);
                }               
                catch(Exception e)
                {
                    // Strict mode passes the exception text through GetExeptionMsg. The
                    // direct-write branch below shows e.Message unchanged.
                    string strMsg = BasicFunctions.GetExeptionMsg(e.Message);
                    string displayMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.TextExportError", "Error occurs by Text export!", "\n" + strMsg);
                    DocumentManager.ShowErrorMessage(null, displayMsg, MessageTypes.Error, true);

                    return false;
                }
                finally
                {
                    // Closing the StreamWriter also closes textMS. The extra Close on the
                    // MemoryStream is harmless, because disposing a stream twice has no further
                    // effect.
                    if (sourceStr != null)
                        sourceStr.Close();

                    if (textWriter != null)
                        textWriter.Close();

                    if (textMS != null)
                        textMS.Close();
                }
            }
            else
            {
                // This path writes the same line format straight to the target file without any
                // action record.
                StringReader sourceStr = new StringReader(textContent);
                StreamWriter textWriter = null;

                try
                {
                    // 創建資料夾
                    string path = Path.GetDirectoryName(filename);
                    // CreateDirectory builds any missing parent folders and does nothing if the
                    // folder already exists. An invalid path or a denied access throws into the
                    // catch below, which reports the error.
                    Directory.CreateDirectory(path);

                    // Create truncates an existing file before the report is written.
                    // FileShare.Read still lets other readers open the file while it is being
                    // written.
                    textWriter = new StreamWriter(File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read), Encoding.UTF8);

                    while (true)
                    {
                        strLine = sourceStr.ReadLine();
                        if (strLine == null)
                            break;
                        // This uses the same doubled line ending as the strict-mode path, so both
                        // paths produce identical text.
                        textWriter.WriteLine(strLine + "\n");
                    }
                }
                catch (Exception e)
                {
                    // Failures here include errors from the directory, open and write steps. Each
                    // one is shown with its raw exception message.
                    string displayMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.TextExportError", "Error occurs by Text export!", "\n" + e.Message);
                    DocumentManager.ShowErrorMessage(null, displayMsg, MessageTypes.Error, true);
                    return false;
                }
                finally
                {
                    if (sourceStr != null)
                        sourceStr.Close();

                    // Closing the writer flushes the remaining buffered text and also closes the
                    // FileStream opened by File.Open, which releases the file for other writers.
                    if (textWriter != null)
                        textWriter.Close();
                }
            }

            // Success is reported only after the writer has been closed, whichever path stored the
            // file.
            return true;
        }

        /// <summary>
        /// Appends the 1D metric columns to csvHeader and csvContent, so several builders can be
        /// chained onto one header row and one value row. Every column is passed with its fixed
        /// English label, its value text, a flag, columArray and the separator to
        /// checkAndSetColumnForCSVExport, which builds the two builders. The flag is false only for
        /// the relative flag, the unit columns and the SC size specification.
        /// </summary>
        private void Create1DCSVString(ref string csvHeader, ref string csvContent, ResultNode resultNode, AdministrativeData administrative, CommentData comment, string[] columArray)
        {
            // A null node returns without touching the ref strings, so the caller's header and row
            // stay exactly as they were.
            if (resultNode == null)
                return;

            // The as-casts yield null for other node types. For a node that is not a ScanResult,
            // every access through item throws, and the catch blocks turn each such cell into an
            // empty string. Those columns are still offered, with empty values.
            ScanResult item = resultNode as ScanResult;
            Scan2DResult item2D = resultNode as Scan2DResult;
            // This is the default unit for the metric deviation column, used when the result is
            // neither relative nor in mil units.
            string unit = ResultNode.MicrometerShort;

            string strSeparator = ";";
            try
            {
                // The separator comes from the SEPARATOR attribute of the CSVEXPORT element in the
                // user configuration. If the element or attribute is missing, the exception is
                // swallowed and ";" is used.
                strSeparator = (Configuration.User.Xml["CSVEXPORT"]).Attributes["SEPARATOR"].Value;
            }
            catch
            { }
            NormalizeSeparator(ref strSeparator);

            StringBuilder headerBuilder = new StringBuilder();
            StringBuilder contentBuilder = new StringBuilder();
            string value = string.Empty;

            // ECmin [%]
            try
            {
                // Every column follows the same pattern: the value is read inside a try, and any
                // failure (such as a missing sub-result) becomes "". Header and value stay paired,
                // and the value variable never carries the previous column's text forward.
                value = item.EdgeContrast.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "ECmin [%]", value, true, columArray, strSeparator);

            // ECmin Grade
            try
            {
                value = item.EdgeContrast.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "ECmin Grade", value, true, columArray, strSeparator);

            // Rmin/Rmax [%]
            try
            {
                value = item.RminRmax.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Rmin/Rmax [%]", value, true, columArray, strSeparator);

            // Rmin/Rmax Grade
            try
            {
                value = item.RminRmax.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Rmin/Rmax Grade", value, true, columArray, strSeparator);

            // Defects [%]
            try
            {
                // For 2D results the defect column takes the cross-row defect. Plain 1D results
                // use their own Defect parameter.
                if (item2D != null)
                    value = item2D.CrossRowDefect.ValueString;
                else
                    value = item.Defect.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Defects [%]", value, true, columArray, strSeparator);

            // Defects Grade
            try
            {
                if (item2D != null)
                    value = item2D.CrossRowDefect.GradeStr;
                else
                    value = item.FormatGrade(item.Defect.Grade, item.Defect.GradeDecimalPlace, true);
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Defects Grade", value, true, columArray, strSeparator);

            // Decodability [%]
            try
            {
                if (item2D != null)
                    value = item2D.CrossRowDecodability.ValueString;
                else
                    value = item.Decodability.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Decodability [%]", value, true, columArray, strSeparator);

            // Decodability Grade
            try
            {
                if (item2D != null)
                    value = item2D.CrossRowDecodability.GradeStr;
                else
                    value = item.FormatGrade(item.Decodability.Grade, item.Decodability.GradeDecimalPlace, true);
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Decodability Grade", value, true, columArray, strSeparator);

            // Print Growth 1D [%]
            try
            {
                value = item.BarDeviation.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Print Growth 1D [%]", value, true, columArray, strSeparator);

            // PSC SC
            try
            {
                value = item.Ixrorio_SC.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "PSC SC", value, true, columArray, strSeparator);

            // PSC SC Grade
            try
            {
                value = item.Ixrorio_SC.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "PSC SC Grade", value, true, columArray, strSeparator);

            // PSC ECmin
            try
            {
                value = item.Ixrorio_EC.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "PSC ECmin", value, true, columArray, strSeparator);

            // PSC ECmin Grade
            try
            {
                value = item.Ixrorio_EC.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "PSC ECmin Grade", value, true, columArray, strSeparator);

            // Rs(ECmin) [%]
            try
            {
                value = item.Rs_EC.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Rs(ECmin) [%]", value, true, columArray, strSeparator);

            // Rb(ECmin) [%]
            try
            {
                value = item.Rb_EC.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Rb(ECmin) [%]", value, true, columArray, strSeparator);

            // Relative Metric
            try
            {
                // The flag is written as the literal English "True" or "False", regardless of the
                // user interface language.
                value = item.Relative ? "True" : "False";
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Relative Metric", value, false, columArray, strSeparator);

            // Metric Deviation Unit
            try
            {
                // The unit is chosen by precedence: a relative result gives "%", otherwise mil
                // units give MilSymbol, otherwise the micrometer default applies. For example, a
                // relative result in mil units still exports "%".
                value = unit;

                if (item.Relative)
                {
                    value = "%";
                }
                else if (item.IsMilUnit)
                {
                    value = ResultNode.MilSymbol;
                }
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Metric Deviation Unit", value, false, columArray, strSeparator);

            // Bar Max
            try
            {
                // Max and Min columns use the preformatted MaxString and MinString. Bar Mean comes
                // from AverageBar, a separate parameter from Bar.
                value = item.Bar.MaxString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Bar Max", value, true, columArray, strSeparator);

            // Bar Min
            try
            {
                value = item.Bar.MinString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Bar Min", value, true, columArray, strSeparator);

            // Bar Mean
            try
            {
                value = item.AverageBar.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Bar Mean", value, true, columArray, strSeparator);

            // Bar Grade
            try
            {
                value = item.Bar.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Bar Grade", value, true, columArray, strSeparator);

            // Space Max
            try
            {
                value = item.Space.MaxString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Space Max", value, true, columArray, strSeparator);

            // Space Min
            try
            {
                value = item.Space.MinString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Space Min", value, true, columArray, strSeparator);

            // Space Grade
            try
            {
                value = item.Space.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Space Grade", value, true, columArray, strSeparator);

            // E-Value Max
            try
            {
                value = item.EValue.MaxString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "E-Value Max", value, true, columArray, strSeparator);

            // E-Value Min
            try
            {
                value = item.EValue.MinString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "E-Value Min", value, true, columArray, strSeparator);

            // E-Value Grade
            try
            {
                value = item.EValue.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "E-Value Grade", value, true, columArray, strSeparator);

            // P-Value Max
            try
            {
                value = item.PValue.MaxString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "P-Value Max", value, true, columArray, strSeparator);

            // P-Value Min
            try
            {
                value = item.PValue.MinString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "P-Value Min", value, true, columArray, strSeparator);

            // P-Value Grade
            try
            {
                value = item.PValue.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "P-Value Grade", value, true, columArray, strSeparator);

            // Code Length Unit
            string strUnit = ResultNode.MicrometerShort;
            // This unit is read from resultNode rather than item, so it is set even for nodes that
            // are not ScanResult. It is shared by the Code Length, Code Height and Z-Module unit
            // columns and ignores the Relative flag. If reading IsMilUnit fails, the micrometer
            // default is kept.
            try
            {
                if (resultNode.IsMilUnit)
                {
                    strUnit = ResultNode.MilSymbol;
                }
            }
            catch
            { }

            try
            {
                value = strUnit;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Code Length Unit", value, false, columArray, strSeparator);

            // Code Length
            try
            {
                value = item.CodeLengthParameter.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Code Length", value, true, columArray, strSeparator);

            // Code Height Unit
            try
            {
                value = strUnit;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Code Height Unit", value, false, columArray, strSeparator);

            // Code Height
            try
            {
                value = item.CodeHeightParameter.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Code Height", value, true, columArray, strSeparator);

            // Code Height Grade
            try
            {
                value = item.CodeHeightParameter.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Code Height Grade", value, true, columArray, strSeparator);

            // Z-Module Unit
            try
            {
                value = strUnit;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Z-Module Unit", value, false, columArray, strSeparator);

            // Z-Module
            try
            {
                // For 2D results, Z-Module and its grade come from the cross-row Z-Module,
                // matching the defect and decodability columns above.
                if (item2D != null)
                    value = item2D.CrossRowZModule.ValueString;
                else
                    value = item.ZModuleParameter.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Z-Module", value, true, columArray, strSeparator);

            // Z-Module Grade
            try
            {
                if (item2D != null)
                    value = item2D.CrossRowZModule.GradeStr;
                else
                    value = item.ZModuleParameter.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Z-Module Grade", value, true, columArray, strSeparator);

            // Size [%]
            try
            {
                value = item.SizeParameter.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Size [%]", value, true, columArray, strSeparator);

            // Size Grade
            try
            {
                value = item.SizeParameter.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Size Grade", value, true, columArray, strSeparator);

            // SC Size Specification
            try
            {
                // SC_Size is used as it is, not through a ValueString, so this column carries the
                // node's own specification text.
                value = item.SC_Size;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "SC Size Specification", value, false, columArray, strSeparator);

            // MF
            try
            {
                value = item.MFParameter.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "MF", value, true, columArray, strSeparator);

            // MF Grade
            try
            {
                value = item.MFParameter.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "MF Grade", value, true, columArray, strSeparator);

            // CPI
            try
            {
                value = item.CPIParameter.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "CPI", value, true, columArray, strSeparator);

            // Ratio
            try
            {
                value = item.RatioParameter.ValueString;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Ratio", value, true, columArray, strSeparator);

            // Ratio Grade
            try
            {
                value = item.RatioParameter.GradeStr;
            }
            catch
            {
                value = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Ratio Grade", value, true, columArray, strSeparator);

            // The builders are appended to the incoming strings rather than replacing them, so
            // text already passed in by the caller stays in front.
            csvHeader = csvHeader + headerBuilder.ToString();
            csvContent = csvContent + contentBuilder.ToString();
        }
    }
}
