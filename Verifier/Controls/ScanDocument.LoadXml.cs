/*
 * Merges an XML measurement result into the scan document held in _xmlresult, then refreshes the
 * document state. When the incoming root has a DOCUMENT child, that document replaces the held
 * one; old result layouts and unfinished types are repaired, then the Validate and Map helpers
 * rebuild _scanresultmapping. Otherwise the incoming root's children are imported one by one into
 * the held DOCUMENT node, and the data type is derived from the first SYMBOLRESULT. If anything
 * changed and the load was not from a file, the result may be saved to a path taken from the
 * instructions, the group or DataPath. The two report methods dump the XML tree and the mapping
 * tree to the console, but only while _tracesymbolresultprocessing is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Verifier;
using Verifier.Device;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
    /// <summary>
    /// scan document class
    /// </summary>
    public partial class ScanDocument : DocumentBase, IDocument, IDocumentScan, IDocumentFile, IDocumentExport, IDocumentPrint
    {
        #region load Xmlresult

        /// <summary>
        /// import or load a result
        /// </summary>
        /// <param name="xmldocument">result</param>
        /// <returns>sucessfull</returns>
        public bool Load(XmlDocument xmldocument)
        {
            // Starts true and is checked only for file loads; at the end, a file load whose
            // DOCUMENT has no ID clears HasMeasurementGuid on the rebuilt mapping.
            bool hasMeasurementGuid = true;
            if (_isLoadedFromFile)
            {
                try
                {
                    // Reading the attribute throws when either DOCUMENT or its ID attribute is
                    // absent, and the catch records that as a missing measurement GUID.
                    string id = xmldocument.DocumentElement["DOCUMENT"].Attributes["ID"].Value;
                }
                catch
                {
                    hasMeasurementGuid = false;
                }
            }
            // Any exception escaping this block makes Load return false, but by then _xmlresult
            // may already have been replaced or extended, and those changes stay in place.
            try
            {
                bool complete = false;
                // A DOCUMENT child marks a complete result: the incoming XmlDocument object itself
                // becomes _xmlresult, so later edits below change the caller's document too.
                if (xmldocument.DocumentElement["DOCUMENT"] != null)
                {
                    _xmlresult = xmldocument;
                    complete = true;
                }
                else
                {
                    // Import path: the held result is kept and only created, as an empty VERIFIER
                    // root, the first time something is imported into this document.
                    if (_xmlresult == null)
                    {
                        _xmlresult = new XmlDocument();
                        _xmlresult.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                    }
                    // DOCUMENT is the merge target for every import below, so it must exist;
                    // creating it counts as a change.
                    if (_xmlresult.DocumentElement["DOCUMENT"] == null)
                    {
                        SettingFile.InsertNode(_xmlresult, _xmlresult.DocumentElement, "DOCUMENT");
                        _modified = true;
                    }
                }
                // xmlresult1 is the held DOCUMENT node, the target; xmlresult2 is the source,
                // which is the same DOCUMENT node on the complete path and the incoming root
                // element on the import path.
                XmlNode xmlresult1 = _xmlresult.DocumentElement["DOCUMENT"];
                XmlNode xmlresult2 = complete ? xmlresult1 : xmldocument.DocumentElement;

                #region early development

                // observe result-nodes for duplicate entries about different multi-scans
                // it is probably the fault of the early implementation
                // WHOLE-RESULT
                // unifinished MULTI
                // MULTI
                // FIX - MULTI
                try
                {
                    // Repair of complete results; every failure inside this region is swallowed by
                    // its catch, which only skips the rest of the repair.
                    if (complete)
                    {
                        // Only direct SYMBOLRESULT children of DOCUMENT are inspected; more than
                        // one of them means separate top-level results that are folded together
                        // below.
                        XmlNodeList xmlnodes = xmlresult1.SelectNodes("SYMBOLRESULT");
                        if (xmlnodes.Count > 1)
                        {
                            XmlNode xmlnodefixmulti = null;
                            // Picks the first top-level Multiaverage result as the container. A
                            // result without a parsable STATUS TYPE throws here and ends the whole
                            // repair region.
                            for (int idx = 0; idx < xmlnodes.Count; idx++)
                            {
                                MeasureTypes measuretype = (MeasureTypes)(int.Parse(xmlnodes[idx]["STATUS"].Attributes["TYPE"].Value));
                                if (measuretype == MeasureTypes.Multiaverage)
                                {
                                    xmlnodefixmulti = xmlnodes[idx];
                                    break;
                                }
                            }
                            if (xmlnodefixmulti != null)
                            {
                                // Every top-level Single or StaticModule result is moved under the
                                // Multiaverage node as a Single scan. Example: children
                                // [Multiaverage, Single, StaticModule] leave one Multiaverage
                                // holding two extra Single children.
                                for (int idx = 0; idx < xmlnodes.Count; idx++)
                                {
                                    MeasureTypes measuretype = (MeasureTypes)(int.Parse(xmlnodes[idx]["STATUS"].Attributes["TYPE"].Value));
                                    if (measuretype == MeasureTypes.Single || measuretype == MeasureTypes.StaticModule)
                                    {
                                        XmlNode xmlnode = xmlresult1.RemoveChild(xmlnodes[idx]);
                                        if (xmlnode != null)
                                        {
                                            xmlnode["STATUS"].Attributes["TYPE"].Value = ((int)MeasureTypes.Single).ToString();
                                            xmlnodefixmulti.AppendChild(xmlnode);
                                        }
                                    }
                                }
                            }
                            // Set whenever more than one top-level result exists, even when no
                            // Multiaverage container was found and nothing moved.
                            _modified = true;
                        }

                        // On this path xmlresult2 is the DOCUMENT node, so its TYPE attribute is
                        // read; a missing attribute or a Parse exception leaves Unknown.
                        DocumentDataTypes resulttype = DocumentDataTypes.Unknown;
                        try
                        {
                            resulttype = DocumentDataType.Parse(xmlresult2.Attributes["TYPE"].Value);
                        }
                        catch
                        {
                        }
                        // An Unknown type is inferred from the first top-level result and written
                        // to DOCUMENT without setting _modified. Measure types not listed here,
                        // such as StaticModule, leave TYPE untouched.
                        if (resulttype == DocumentDataTypes.Unknown)
                        {
                            if (xmlnodes.Count > 0)
                            {
                                try
                                {
                                    MeasureTypes measuretype = (MeasureTypes)(int.Parse(xmlnodes[0]["STATUS"].Attributes["TYPE"].Value));
                                    if (measuretype == MeasureTypes.ADB)
                                    {
                                        SettingFile.EditAttribute(_xmlresult, xmlresult1, "TYPE", DocumentDataTypes.ADB.ToString());
                                    }
                                    else if (measuretype == MeasureTypes.Single)
                                    {
                                        SettingFile.EditAttribute(_xmlresult, xmlresult1, "TYPE", DocumentDataTypes.Single.ToString());
                                    }
                                    else if (measuretype == MeasureTypes.Multiaverage)
                                    {
                                        SettingFile.EditAttribute(_xmlresult, xmlresult1, "TYPE", DocumentDataTypes.Multi.ToString());
                                    }
                                    else if (measuretype == MeasureTypes.Stacked15416)
                                    {
                                        SettingFile.EditAttribute(_xmlresult, xmlresult1, "TYPE", DocumentDataTypes.Stacked.ToString());
                                    }
                                    else if (measuretype == MeasureTypes.CrossRowStacked)
                                    {
                                        SettingFile.EditAttribute(_xmlresult, xmlresult1, "TYPE", DocumentDataTypes.CrossRowStacked.ToString());
                                    }
                                    else if (measuretype == MeasureTypes.Composite)
                                    {
                                        SettingFile.EditAttribute(_xmlresult, xmlresult1, "TYPE", DocumentDataTypes.Composite.ToString());
                                    }
                                    else if (measuretype == MeasureTypes.Single2D)
                                    {
                                        SettingFile.EditAttribute(_xmlresult, xmlresult1, "TYPE", DocumentDataTypes.Single2D.ToString());
                                    }
                                    else if (measuretype == MeasureTypes.Multi2D)
                                    {
                                        SettingFile.EditAttribute(_xmlresult, xmlresult1, "TYPE", DocumentDataTypes.Multi2D.ToString());
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        else if (resulttype == DocumentDataTypes.MultiUnfinished)
                        {
                            SettingFile.EditAttribute(_xmlresult, xmlresult1, "TYPE", DocumentDataTypes.Multi.ToString());
                            _modified = true;
                        }
                        else if (resulttype == DocumentDataTypes.StackedUnfinished)
                        {
                            SettingFile.EditAttribute(_xmlresult, xmlresult1, "TYPE", DocumentDataTypes.Stacked.ToString());
                            _modified = true;
                        }
                        else if (resulttype == DocumentDataTypes.StaticModuleUnfinished)
                        {
                            SettingFile.EditAttribute(_xmlresult, xmlresult1, "TYPE", DocumentDataTypes.StaticModule.ToString());
                            _modified = true;
                        }
                    }
                    else
                    {
                        // Import path: the data type is derived from what the incoming root
                        // contains, not from any stored TYPE.
                        DocumentDataTypes datatype = DocumentDataTypes.Unknown;
                        bool isChanged = false;
                        // A DOCUMENT without TYPE always gets the derived type written, even for
                        // measure types whose case below does not set isChanged.
                        if (xmlresult1.Attributes["TYPE"] == null)
                        {
                            isChanged = true;
                        }
                        // Without any SYMBOLRESULT the import is either a difference evaluation,
                        // when DIFFERENCEEVALUATION is present, or a plain scan.
                        if (xmlresult2["SYMBOLRESULT"] == null)
                        {
                            if (xmlresult2["DIFFERENCEEVALUATION"] != null)
                            {
                                datatype = DocumentDataTypes.DifferenceEvaluation;
                            }
                            else
                            {
                                datatype = DocumentDataTypes.Scan;
                            }
                        }
                        else if (xmlresult2["DIFFERENCE"] != null)
                        {
                            XmlNodeList xmlnodes = xmlresult2["DIFFERENCE"].SelectNodes("SYMBOLRESULT");
                            bool resultexist = false;
                            for (int idx = 0; idx < xmlnodes.Count; idx++)
                            {
                                try
                                {
                                    // A result whose STATUS TYPE is missing or not an integer
                                    // throws, is skipped by the catch and does not count as an
                                    // existing result.
                                    MeasureTypes measuretype = (MeasureTypes)(int.Parse(xmlnodes[idx]["STATUS"].Attributes["TYPE"].Value));
                                    if (measuretype == MeasureTypes.DifferenceEvaluation)
                                    {
                                        datatype = DocumentDataTypes.DifferenceEvaluation;
                                        break;
                                    }
                                    else if (measuretype == MeasureTypes.Difference)
                                    {
                                        datatype = DocumentDataTypes.Difference;
                                    }
                                    resultexist = true;
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // The incoming DIFFERENCE node is removed from the source document
                            // when no result parsed or none was a difference type, so the import
                            // loop below never sees it. Example: one Single result gives
                            // resultexist true but datatype Unknown, so it is dropped.
                            if (!resultexist || datatype == DocumentDataTypes.Unknown)
                            {
                                xmlresult2.RemoveChild(xmlresult2["DIFFERENCE"]);
                            }
                        }
                        else
                        {
                            // The type comes from the first SYMBOLRESULT's STATUS; if it cannot be
                            // parsed the exception leaves this region and no TYPE is written.
                            MeasureTypes measuretype = (MeasureTypes)0;
                            measuretype = (MeasureTypes)(int.Parse(xmlresult2["SYMBOLRESULT"]["STATUS"].Attributes["TYPE"].Value));
                            switch (measuretype)
                            {
                                case MeasureTypes.Single:
                                    datatype = DocumentDataTypes.Single;
                                    break;
                                // Multiaverage is unfinished while scan NO is below SIZE: NO 3
                                // with SIZE 5 gives MultiUnfinished, NO 5 with SIZE 5 gives Multi.
                                // Missing or invalid attributes keep Multi and leave isChanged as
                                // it was.
                                case MeasureTypes.Multiaverage:
                                    datatype = DocumentDataTypes.Multi;
                                    try
                                    {
                                        int scanno = int.Parse(xmlresult2["SYMBOLRESULT"]["STATUS"].Attributes["NO"].Value);
                                        int scansize = int.Parse(xmlresult2["SYMBOLRESULT"]["STATUS"].Attributes["SIZE"].Value);
                                        datatype = scanno < scansize ? DocumentDataTypes.MultiUnfinished : DocumentDataTypes.Multi;
                                        isChanged = true;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    break;
                                // Same rule with ST_IDX against ST_TOTAL: index 2 of total 4 gives
                                // StaticModuleUnfinished, index 4 of 4 gives StaticModule.
                                case MeasureTypes.StaticModule:
                                    datatype = DocumentDataTypes.StaticModule;
                                    try
                                    {
                                        int idx = int.Parse(xmlresult2["SYMBOLRESULT"]["STATUS"].Attributes["ST_IDX"].Value);
                                        int total = int.Parse(xmlresult2["SYMBOLRESULT"]["STATUS"].Attributes["ST_TOTAL"].Value);
                                        datatype = idx < total ? DocumentDataTypes.StaticModuleUnfinished : DocumentDataTypes.StaticModule;
                                        isChanged = true;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    break;
                                // FINISHED equal to 0 means StackedUnfinished and any other
                                // integer means Stacked; a missing or invalid FINISHED keeps
                                // Stacked.
                                case MeasureTypes.Stacked15416:
                                    datatype = DocumentDataTypes.Stacked;
                                    try
                                    {
                                        bool finish = int.Parse(xmlresult2["SYMBOLRESULT"]["STATUS"].Attributes["FINISHED"].Value) == 0 ? false : true;
                                        datatype = finish ? DocumentDataTypes.Stacked : DocumentDataTypes.StackedUnfinished;
                                        isChanged = true;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    break;
                                // For these types TYPE is written only when DOCUMENT had no TYPE
                                // before, because isChanged is not set here.
                                case MeasureTypes.CrossRowStacked:
                                    datatype = DocumentDataTypes.CrossRowStacked;
                                    break;
                                case MeasureTypes.Composite:
                                    datatype = DocumentDataTypes.Composite;
                                    break;
                                case MeasureTypes.Single2D:
                                    datatype = DocumentDataTypes.Single2D;
                                    break;
                                // Multi2D uses the same NO against SIZE rule as Multiaverage,
                                // giving Multi2DUnfinished while scans are still outstanding.
                                case MeasureTypes.Multi2D:
                                    datatype = DocumentDataTypes.Multi2D;
                                    try
                                    {
                                        int scanno = int.Parse(xmlresult2["SYMBOLRESULT"]["STATUS"].Attributes["NO"].Value);
                                        int scansize = int.Parse(xmlresult2["SYMBOLRESULT"]["STATUS"].Attributes["SIZE"].Value);
                                        datatype = scanno < scansize ? DocumentDataTypes.Multi2DUnfinished : DocumentDataTypes.Multi2D;
                                        isChanged = true;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    break;
                                case MeasureTypes.ADB:
                                    datatype = DocumentDataTypes.ADB;
                                    break;
                                // The thrown exception is caught by the region's catch, so an
                                // unknown measure type only leaves TYPE unwritten and loading
                                // continues.
                                default:
                                    throw new Exception("found type of resultdata is unknown");
                            }
                        }
                        // The derived type, possibly an unfinished one, is written to the held
                        // DOCUMENT node and the document is marked changed.
                        if (isChanged)
                        {
                            SettingFile.EditAttribute(_xmlresult, xmlresult1, "TYPE", datatype.ToString());
                            _modified = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
                #endregion

                // check administrativ data
                ValidateAdministrative(xmlresult1, xmlresult2);

                // Complete path: the held content is checked and mapped in place; on this path
                // both xmlresult1 and xmlresult2 point to DOCUMENT.
                if (complete)
                {
                    // check comment 
                    if (xmlresult1["COMMENT"] != null)
                    {
                        // The comment is validated before it is mapped.
                        ValidateComment(xmlresult1["COMMENT"]);
                        MapComment(xmlresult1["COMMENT"]);
                    }

                    #region aktive scanning

                    // check for active scanning resut (not measured
                    ValidateScan(xmlresult1["SCAN"]);

                    #endregion

                    #region symbolresult methods
                    // Only the first top-level SYMBOLRESULT is mapped directly; its nested results
                    // are attached by MapNestedSymbolresults.
                    XmlNode xmlsymbolresult = xmlresult1["SYMBOLRESULT"];
                    if (xmlsymbolresult != null)
                    {

                        // The stopwatch exists only while tracing, and stopping it below is
                        // guarded by the same flag.
                        Stopwatch stopwatchtest = null;
                        if (_tracesymbolresultprocessing)
                        {
                            stopwatchtest = Stopwatch.StartNew();
                        }

                        ValidateResult(xmlsymbolresult);
                        // The mapping is replaced by the newly built tree; when MapResult returns
                        // null, reference and difference are neither validated nor mapped.
                        _scanresultmapping = MapResult(xmlsymbolresult);
                        if (_scanresultmapping != null)
                        {
                            MapNestedSymbolresults(_scanresultmapping, xmlsymbolresult);

                            // Validate gets xmlresult1 and Map gets xmlresult2, which are the same
                            // DOCUMENT node here, so both see the same REFERENCE and DIFFERENCE
                            // children.
                            ValidateReference(xmlresult1["REFERENCE"]);
                            MapReference(xmlresult2["REFERENCE"]);

                            ValidateDifference(xmlresult1["DIFFERENCE"]);
                            MapDifference(xmlresult2["DIFFERENCE"]);
                        }
                        // Both report calls return at once unless tracing is on.
                        ReportXmlResult("", xmlresult1["SYMBOLRESULT"]);
                        ReportResultMapping("  ", ScanResultMapping);

                        if (_tracesymbolresultprocessing)
                        {
                            stopwatchtest.Stop();
                            Console.WriteLine("Timewatch: loading a structure of symbolresults needs {0} ms to proceed", stopwatchtest.ElapsedMilliseconds);
                        }
                    }

                    #endregion
                }
                else
                {
                    #region passive scanning

                    // Defaults to Single when the incoming root has no readable SYMBOLRESULT type;
                    // this value decides which child nodes are imported below.
                    MeasureTypes measuretype = MeasureTypes.Single;
                    try
                    {
                        measuretype = (MeasureTypes)(int.Parse(xmlresult2["SYMBOLRESULT"]["STATUS"].Attributes["TYPE"].Value));
                    }
                    catch (Exception)
                    {
                    }
                    // All element children of the incoming root are visited in document order, and
                    // each name is tested separately.
                    XmlNodeList xmlnodes = xmlresult2.SelectNodes("*");
                    for (int idx = 0; idx < xmlnodes.Count; idx++)
                    {
                        // A CONFIG is imported only while the target has none, so the first
                        // imported configuration is kept on later imports.
                        if (xmlnodes[idx].Name == "CONFIG" && xmlresult1["CONFIG"] == null)
                        {
                            ImportConfig(xmlresult1, xmlnodes[idx]);
                        }
                        // Scan data is not imported for static module results.
                        if (xmlnodes[idx].Name == "SCAN" && measuretype != MeasureTypes.StaticModule)
                        {
                            ImportScan(xmlresult1, xmlnodes[idx]);
                        }
                        // Each incoming SYMBOLRESULT is passed to ImportSymbolResult; while
                        // tracing, the held and incoming XML and the mapping are dumped before and
                        // after the import.
                        if (xmlnodes[idx].Name == "SYMBOLRESULT")
                        {
                            if (ScanResultMapping != null)
                            {
                                if (_tracesymbolresultprocessing) Console.WriteLine("Output ScanResultMapping before importing");
                                if (xmlresult1["SYMBOLRESULT"] != null) ReportXmlResult("", xmlresult1["SYMBOLRESULT"]);
                                ReportXmlResult("", xmlnodes[idx]);
                                ReportResultMapping("  ", ScanResultMapping);
                            }
                            ImportSymbolResult(xmlresult1, xmlnodes[idx]);
                            if (_tracesymbolresultprocessing) Console.WriteLine("Output ScanResultMapping after importing");
                            if (xmlresult1["SYMBOLRESULT"] != null) ReportXmlResult("", xmlresult1["SYMBOLRESULT"]);
                            ReportResultMapping("  ", ScanResultMapping);
                        }
                        // REFERENCE and DIFFERENCE are imported only for Single, which is also the
                        // default when the type was unreadable; a DIFFERENCE removed during type
                        // detection is no longer present here.
                        if (xmlnodes[idx].Name == "REFERENCE" && measuretype == MeasureTypes.Single) // static module or multiscan dosn't need a reference
                        {
                            ImportReference(xmlresult1, xmlnodes[idx]);
                            if (_tracesymbolresultprocessing) Console.WriteLine("Output ScanResultMapping after import reference");
                            ReportResultMapping("  ", ScanResultMapping);
                        }
                        if (xmlnodes[idx].Name == "DIFFERENCE" && measuretype == MeasureTypes.Single)
                        {
                            ImportDifference(xmlresult1, xmlnodes[idx]);
                            if (_tracesymbolresultprocessing) Console.WriteLine("Output ScanResultMapping after import reference");
                            ReportResultMapping("  ", ScanResultMapping);
                        }
                    }
                    //old ADVS
                    if (xmlresult2["COMMENT"] != null)
                    {
                        // Only one comment is imported: the root COMMENT wins, then the one under
                        // J_INSTRUCTIONS, then the one under M_INSTRUCTIONS.
                        ImportComment(xmlresult1, xmlresult2["COMMENT"]);
                    }
                    else if (xmlresult2["J_INSTRUCTIONS"] != null && xmlresult2["J_INSTRUCTIONS"]["COMMENT"] != null)
                    {
                        ImportComment(xmlresult1, xmlresult2["J_INSTRUCTIONS"]["COMMENT"]);
                    }
                    else if (xmlresult2["M_INSTRUCTIONS"] != null && xmlresult2["M_INSTRUCTIONS"]["COMMENT"] != null)
                    {
                        ImportComment(xmlresult1, xmlresult2["M_INSTRUCTIONS"]["COMMENT"]);
                    }
                    #endregion
                }
                // Automatic saving happens only for changed documents that were not loaded from a
                // file, on both the complete and the import path.
                if (_modified && !_isLoadedFromFile)
                {
                    bool issaved = false;
                    InstructionStorageData storagedata = null;
                    StringBuilder filename = new StringBuilder();
                    // Storage settings come from J_INSTRUCTIONS under xmlresult2, which is the
                    // incoming root on the import path and DOCUMENT on the complete path.
                    if (xmlresult2["J_INSTRUCTIONS"] != null && xmlresult2["J_INSTRUCTIONS"]["STORAGE"] != null)
                    {
                        storagedata = new InstructionStorageData("STORAGE", xmlresult2["J_INSTRUCTIONS"]);
                    }
                    // Directory order: a non-empty UseDirectory as a full path, otherwise the
                    // GroupPath of the active document or of its owner document, otherwise
                    // DataPath.
                    if (storagedata != null && storagedata.UseDirectory.Length > 0)
                    {
                        filename.Append(System.IO.Path.GetFullPath(storagedata.UseDirectory));
                    }
                    else
                    {
                        if (DocumentManager != null && DocumentManager.ActiveDocument != null)
                        {
                            IDocument document_loop = DocumentManager.ActiveDocument;
                            if (document_loop is GroupDocument)
                            {
                                filename.Append((document_loop as GroupDocument).GroupPath);
                            }
                            else
                            {
                                // Only one owner level is checked; an active document whose owner
                                // is not a GroupDocument leaves the name empty.
                                document_loop = document_loop.OwnerDocument;
                                if (document_loop is GroupDocument)
                                {
                                    filename.Append((document_loop as GroupDocument).GroupPath);
                                }
                            }
                        }
                        // Also covers a group whose GroupPath is empty.
                        if (filename.ToString().Length == 0)
                        {
                            filename.Append(System.IO.Path.GetFullPath(DataPath));
                        }
                    }
                    // The file name is appended with a backslash, so directory D and UseFilename N
                    // give D\N; without a UseFilename nothing is saved under a new name.
                    if (storagedata != null && storagedata.UseFilename.Length > 0)
                    {
                        filename.AppendFormat("\\{0}", storagedata.UseFilename);
                        issaved = true;
                    }

                    if (issaved)
                    {
                        bool cansaveFilename = true;
                        string filenameFullPath = filename.ToString();
                        bool isFileExists = false;
                        try
                        {
                            // A failing existence check shows a translated error, updates the
                            // timestamp and returns true, so no save, title update or state event
                            // happens.
                            isFileExists = Ixberel.VrfDataServerClient.VrfDataServerDllClient.isFileExists(filenameFullPath);
                        }
                        catch (Exception ex)
                        {
                            // The exception text is passed through BasicFunctions and inserted
                            // into the localized error text looked up by message ID.
                            string message = BasicFunctions.GetMorpheuErrorMsg(ex.Message);
                            string text = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SaveMeasurementError", "Error occurs by saving the measurement!", message);

                            DocumentManager.ShowErrorMessage(null, text, MessageTypes.Error, true);
                            this._lastModifiedTime = DateTime.Now.Ticks;
                            return true;
                        }

                        // A new name is sought only when the file exists and holds a different
                        // measurement than the current mapping; the same measurement is saved over
                        // the existing file.
                        if (isFileExists && !IsTheSameMeasureDocument(filenameFullPath, this._scanresultmapping))
                        {
                            string filenameChange = filenameFullPath;
                            // The call rewrites filenameChange: a negative index means it now
                            // holds an error text that is shown and nothing is saved, a positive
                            // index means it holds the new file name, and zero keeps the original
                            // path.
                            int iChangeFileIndex = Ixberel.VrfDataServerClient.VrfDataServerDllClient.getNextFileIndexIfFileExist(ref filenameChange);

                            if (iChangeFileIndex < 0)
                            {
                                DocumentManager.ShowErrorMessage(null, filenameChange, MessageTypes.Error, true);
                                cansaveFilename = false;
                            }
                            else if (iChangeFileIndex > 0)
                            {
                                #region  or is fileExists??
                                // In strict mode the automatic rename is logged with the reason,
                                // both display names and the measurement GUID; logging failures
                                // are ignored so saving still goes ahead.
                                if (Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
                                {
                                    try
                                    {
                                        List<string> detail = new List<string>();
                                        detail.Add("Reason;" + "File exists. File overwrite is not allowed.");
                                        detail.Add("Original file name;" + Ixberel.VrfDataServerClient.VrfDataServerDllClient.getDisplayPathName(filenameFullPath));
                                        detail.Add("New file name;" + Ixberel.VrfDataServerClient.VrfDataServerDllClient.getDisplayPathName(filenameChange));
                                        detail.Add("Measurement GUID;" + GetMeasurementResultID());

                                        Ixberel.VrfDataServerClient.VrfDataServerDllClient.VcomDSClntWrapper_WriteStatusToFile(
                                            Ixberel.VrfDataServerClient.ActionIDs.Auto_Chang_FileName, detail);

                                    }
                                    catch { }
                                }
                                #endregion
                                // Saving continues under the changed file name.
                                filenameFullPath = filenameChange;
                                cansaveFilename = true;
                            }
                        }

                        if (cansaveFilename)
                        {
                            SaveAs(filenameFullPath);
                        }

                        // The document takes the target name only when the save was not refused.
                        if (cansaveFilename)
                        {
                            _filename = filenameFullPath;
                        }
                    }
                    else
                    {
                        // Without a storage file name, the document is saved only when it already
                        // lives in a file and has a view; _isLoadedFromFile is always false in
                        // this branch.
                        if (SavedInFile && View != null)
                        {
                            Save(_isLoadedFromFile);
                        }
                    }
                }
                // Every load that reaches this point updates the modification time, whether or not
                // it saved.
                this._lastModifiedTime = DateTime.Now.Ticks;
                // A document loaded from a file ends unmodified, even if repairs above changed its
                // XML.
                if (_isLoadedFromFile)
                {
                    if (!hasMeasurementGuid)
                    {
                        _scanresultmapping.HasMeasurementGuid = false;
                    }
                    this._modified = false;
                }
                // The title is rebuilt and listeners are notified only after the XML, mapping and
                // any save are in their final state.
                this.GenerateTitle();
                base.OnStateModified(new DocumentEventArgs(this));
            }
            catch (Exception)
            {
                // Any failure during the load is reported to the caller only as false.
                return false;
            }
            return true;
        }

        #endregion

        #region report functions: Just for tests



        /// <summary>
        /// reports nodes of symbolresultstore
        /// </summary>
        /// <param name="indent">indentation of each output line</param>
        /// <param name="xmlresult">symbolresult</param>
        private void ReportXmlResult(string indent, XmlNode xmlresult)
        {
            // Produces no output unless tracing is on; a null node, such as a missing REFERENCE,
            // ends the report quietly.
            if (_tracesymbolresultprocessing == false)
                return;

            if (xmlresult == null)
            {
                return;
            }
            // Each call has its own catch, so an error in a nested node aborts only that subtree's
            // report, and the parent's output goes on.
            try
            {
                Console.WriteLine(indent + string.Format("XmlResult:"));
                if (xmlresult.Attributes["ID"] == null)
                {
                    Console.WriteLine(indent + " - Warning: Attribute for ID doesn't exist");
                }
                else
                {
                    Console.WriteLine(indent + string.Format(" - ID {0}", xmlresult.Attributes["ID"].Value.ToString()));
                }

                // A missing STATUS is reported as an error and a missing GRADE only as a warning,
                // because STATUS carries the type that the later lines print.
                XmlNode xmlstatus = xmlresult["STATUS"];
                if (xmlstatus == null)
                {
                    Console.WriteLine(indent + " - Error: Statusnode doesn't exist");
                }
                XmlNode xmlgrade = xmlresult["GRADE"];
                if (xmlgrade == null)
                {
                    Console.WriteLine(indent + " - Warning: Grade doesn't exist");
                }
                if (xmlstatus != null)
                {
                    if (xmlstatus.Attributes["TYPE"] == null)
                    {
                        Console.WriteLine(indent + " - Error: Attribute for Type doesn't exist");
                    }
                    else
                    {
                        // The numeric TYPE is printed as the MeasureTypes name; a non-integer
                        // value throws and ends this node's report.
                        Console.WriteLine(indent + string.Format(" - Type {0}", (MeasureTypes)int.Parse(xmlstatus.Attributes["TYPE"].Value)));
                    }
                    if (xmlstatus.Attributes["LIGHT"] != null)
                    {
                        Console.WriteLine(indent + string.Format(" - LIGHT {0}", xmlstatus.Attributes["LIGHT"].Value));
                    }
                }
                if (xmlgrade != null)
                {
                    if (xmlgrade.Attributes["ACTUAL"] != null && xmlgrade.Attributes["NOMINAL"] != null)
                    {
                        Console.WriteLine(indent + string.Format(" - GRADE ACTUAL {0}, NOMINAL {1}", xmlgrade.Attributes["ACTUAL"].Value, xmlgrade.Attributes["NOMINAL"].Value));
                    }
                }
                if (xmlstatus != null)
                {
                    if (xmlstatus.Attributes["NO"] != null && xmlstatus.Attributes["SIZE"] != null)
                    {
                        Console.WriteLine(indent + string.Format(" - NO {0}, SIZE {1}", xmlstatus.Attributes["NO"].Value, xmlstatus.Attributes["SIZE"].Value));
                    }
                    if (xmlstatus.Attributes["ROWIDX"] != null && xmlstatus.Attributes["NOOFROWS"] != null)
                    {
                        // This line is written without a line break, so FINISHED continues it:
                        // ROWIDX 2 with NOOFROWS 4 and FINISHED 0 prints " - ROWIDX 2, NOOFROWS 4,
                        // Not finished".
                        Console.Write(indent + string.Format(" - ROWIDX {0}, NOOFROWS {1}", xmlstatus.Attributes["ROWIDX"].Value, xmlstatus.Attributes["NOOFROWS"].Value));
                    }
                    if (xmlstatus.Attributes["FINISHED"] != null)
                    {
                        Console.WriteLine(string.Format(", {0} finished", xmlstatus.Attributes["FINISHED"].Value == "0" ? "Not" : ""));
                    }
                    if (xmlstatus.Attributes["MISSED"] != null)
                    {
                        Console.WriteLine(string.Format(" - MISSED {0} ", xmlstatus.Attributes["MISSED"].Value));
                    }
                }
                // Reference and difference nodes are reported recursively with three more spaces
                // of indentation.
                if (xmlresult["REFERENCE"] != null)
                {
                    Console.WriteLine(indent + " - Reference:");
                    ReportXmlResult(indent + "   ", xmlresult["REFERENCE"]);
                }
                if (xmlresult["DIFFERENCE"] != null)
                {
                    Console.WriteLine(indent + " - Difference:");
                    ReportXmlResult(indent + "   ", xmlresult["DIFFERENCE"]);
                }
                // Nested results are counted and each is reported recursively, so the output
                // mirrors the SYMBOLRESULT tree depth.
                XmlNodeList xmlnodeschild = xmlresult.SelectNodes("SYMBOLRESULT");
                if (xmlnodeschild.Count > 0)
                {
                    Console.WriteLine(indent + string.Format(" - Number of Childresults {0} ", xmlnodeschild.Count));
                    for (int idx = 0; idx < xmlnodeschild.Count; idx++)
                    {
                        ReportXmlResult(indent + "   ", xmlnodeschild[idx]);
                    }
                }
            }
            catch (Exception)
            {
                Console.WriteLine("ReportXmlResult aborted by Exception");
            }
        }

        /// <summary>
        /// reports nodes of resultmappingstore
        /// </summary>
        /// <param name="indent">indentation of each output line</param>
        /// <param name="resultmapping">resultmapping</param>
        private void ReportResultMapping(string indent, ResultNode resultmapping)
        {
            // Produces no output unless tracing is on, and nothing at all for a missing mapping.
            if (_tracesymbolresultprocessing == false)
                return;

            if (resultmapping == null)
            {
                return;
            }
            try
            {
                MeasureTypes type = resultmapping.MeasureType;
                if (resultmapping != null)
                {
                    Console.Write(indent + string.Format("ScanResult is {0} ", resultmapping.MeasureType.ToString()));
                    // A Single scan prints its row when its grandparent or parent is a stacked
                    // type, its scan number when its parent is Multiaverage, and "Scan 1" when it
                    // has no parent.
                    if (type == MeasureTypes.Single)
                    {
                        if (resultmapping.ParentNode != null)
                        {
                            if (resultmapping.ParentNode.ParentNode != null)
                            {
                                if (resultmapping.ParentNode.ParentNode.MeasureType == MeasureTypes.CrossRowStacked ||
                                    resultmapping.ParentNode.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                                {
                                    Console.Write(string.Format("Row {0} of {1}, ", resultmapping.RowIndex, resultmapping.TotalRows));
                                }
                            }
                            if (resultmapping.ParentNode.MeasureType == MeasureTypes.CrossRowStacked ||
                                resultmapping.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                            {
                                Console.Write(string.Format("Row {0} of {1} ", resultmapping.RowIndex, resultmapping.TotalRows));
                            }
                            else if (resultmapping.ParentNode.MeasureType == MeasureTypes.Multiaverage)
                            {
                                Console.Write(string.Format("Scan {0} of {1} ", resultmapping.ScanNumber, resultmapping.TotalResults));
                            }
                        }
                        else
                        {
                            Console.Write(string.Format("Scan 1 "));
                        }
                    }
                    else if (type == MeasureTypes.Multiaverage)
                    {
                        // A Multiaverage inside a stacked result prints its row first, then how
                        // many scans it holds out of the total.
                        if (resultmapping.ParentNode != null)
                        {
                            if (resultmapping.ParentNode.MeasureType == MeasureTypes.CrossRowStacked ||
                                resultmapping.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                            {
                                Console.Write(string.Format("Row {0} of {1}, ", resultmapping.RowIndex, resultmapping.TotalRows));
                            }
                        }
                        Console.Write(string.Format("{0} Scans of {1} ", resultmapping.ScanNumber, resultmapping.TotalResults));
                    }
                    else if (type == MeasureTypes.CrossRowStacked ||
                        type == MeasureTypes.Stacked15416)
                    {
                        // Stacked results print their current row index against the total number
                        // of rows.
                        Console.Write(string.Format("{0} Rows of {1} ", resultmapping.RowIndex, resultmapping.TotalRows));
                    }
                    else if (type == MeasureTypes.Single2D)
                    {
                        // A Single2D scan prints scan counts only under a Multi2D parent and "Scan
                        // 1" when it stands alone.
                        if (resultmapping.ParentNode != null)
                        {
                            if (resultmapping.ParentNode.MeasureType == MeasureTypes.Multi2D)
                            {
                                Console.Write(string.Format("{0} Scans of {1} ", resultmapping.ScanNumber, resultmapping.TotalResults));
                            }
                        }
                        else
                        {
                            Console.Write(string.Format("Scan 1 "));
                        }
                    }
                    else if (type == MeasureTypes.Multi2D)
                    {
                        Console.Write(string.Format("{0} Scans of {1} ", resultmapping.ScanNumber, resultmapping.TotalResults));
                    }
                    // The doubled braces in the format string print literal braces around the
                    // result ID.
                    Console.Write(string.Format("ID{{{0}}} ", resultmapping.ResultID.ToString()));
                    // The finished note goes on its own indented line after the node's summary
                    // line.
                    if (resultmapping.StackedFinished)
                    {
                        Console.WriteLine("");
                        Console.Write(indent + "Stacked measurement finished");
                    }
                    Console.WriteLine("");

                    // Reference and difference are named only by their measure type and are not
                    // walked further.
                    if (resultmapping.Reference != null)
                    {
                        Console.WriteLine(string.Format("   additional reference ({0}) ", resultmapping.Reference.MeasureType.ToString()));
                    }
                    if (resultmapping.Difference != null)
                    {
                        Console.WriteLine(string.Format("   additional difference ({0}) ", resultmapping.Difference.MeasureType.ToString()));
                    }
                }
                // Child nodes are reported recursively with two more spaces of indentation per
                // level.
                for (int childresult = 0; childresult < resultmapping.ChildResults.Count; childresult++)
                {
                    ReportResultMapping(indent + "  ", (ResultNode)resultmapping.ChildResults[childresult]);
                }
            }
            catch (Exception)
            {
                Console.WriteLine("ReportResultMapping aborted by Exception");
            }
            // A blank line follows every node, including one whose report was aborted.
            Console.WriteLine("");
        }
        #endregion
    }
}
