/*
 * Merges one new scan result into a running average stored in a document named after the scan's
 * serial number, and tells the caller by return code whether the merge worked.
 * CreateStaticModuleMeasure first looks among the manager's open documents for one whose file name
 * matches the serial number, and creates that document if none is open. If the found document
 * already holds a complete result, the user can save a backup copy or cancel, and the document is
 * then closed so averaging starts again. A new result whose status light is Fail, or whose symbol
 * does not match the stored one, is left out. Otherwise ScanResult.UpdateAverageResult builds the
 * merged XmlDocument that comes back through resultDoc.
 */
using System;
using System.Text;
using Ixberel.IO.Configuration;
using Verifier.Device;
using Verifier.SymbolResult;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using System.Xml;
using System.Windows.Forms;

namespace Verifier.Controls
{
    public partial class ScanDocument : DocumentBase, IDocument, IDocumentScan, IDocumentFile, IDocumentExport, IDocumentPrint
    {
        #region Common member
        /// <summary>
        /// Public and not readonly, so other code can change these defaults at run time.
        /// </summary>
        public static string DefaultFileExtension = "tws";
        public static string DefaultIndexNumber = "_#";
        public static readonly int MaxMeasuresToShow = 99999;
        /// <summary>
        /// A single double-quote character, kept as a read-only static string.
        /// </summary>
        private static readonly string CSVProtectionString = "\"";
        /// <summary>
        /// Set when the user agrees to open a second document with an open measurement ID;
        /// CreateDocument resets it on each call.
        /// </summary>
        private static bool _openFileWithSameMeasurementID = false;
        private static int TotalTryTimesToSaveCSV = 3;
        /// <summary>
        /// 2000 milliseconds is two seconds.
        /// </summary>
        private static int IntervalToWaitBetweenTwoTryToSaveCSV = 2000;//by millisecond
        #endregion

        /// <summary>
        /// 完成SM的结果，保存SM结果
        /// 将新建的SM结果保存，并在管理其中记录SM结果，该文档为DocumentDataTypes.StaticModuleUnfinished
        /// </summary>
        /// <param name="documentmanager"> 当前文档管理器</param>
        /// <param name="resultDoc"> 合并后的结果</param>
        /// <param name="newSingleResult">当前测量的结果</param>
        /// <param name="childReloaded"> 向分配的子结果中写入结果（包括图象及Grade结果）</param>
        /// <returns> 返回0，保存成功，否则，不成功</returns>
        public static int CreateStaticModuleMeasure(IDocumentManager documentmanager, ref XmlDocument resultDoc, XmlDocument newSingleResult, ref bool childReloaded)
        {
            // Starts empty so that a header without a SERIALNO attribute still leaves a usable
            // string once the exception below is swallowed.
            string smSerialNo = "";
            try
            {
                smSerialNo = newSingleResult.DocumentElement["SYMBOLRESULT"]["SCAN"]["HEADER"]
                                .Attributes["SERIALNO"].Value;
                // An empty serial number has nothing to group by, so the caller gets a null
                // resultDoc and -1.
                if (smSerialNo.Length == 0)
                {//新测量没有了SerialNo，不添加到SM中。
                    resultDoc = null;
                    return -1;
                }
            }
            catch { }

            // document holds the matching or newly created document after this block, or null if
            // neither exists.
            IDocument document = null;
            bool bHasLastSmResult = false;
            bool bSM_SerialNo_Exist = false;
            try
            {//先找一下是否有文档为该SerialNo
                // The serial number becomes a full path, for example "A12" gives DataPath +
                // "\_SM_A12.tws". From here on smSerialNo holds this path, not the bare serial
                // number.
                smSerialNo = DataPath + @"\" + "_SM_" + smSerialNo + "." + "tws";
                for (int i = 0; i < documentmanager.Documents.Count; i++)
                {
                    document = documentmanager.Documents[i];
                    if (document is ScanDocument)
                    {
                        try
                        {
                            // A document whose FileName throws is skipped by the empty catch and
                            // the search goes on.
                            string FileName = (document as ScanDocument).FileName;
                            // CompareTo returns 0 only when the two strings sort as equal, which
                            // counts as a match.
                            if (FileName.CompareTo(smSerialNo) == 0)
                            {
                                bSM_SerialNo_Exist = true;
                                break;
                            }
                        }
                        catch { }
                    }
                }
				// When nothing matches, a document is created at the computed path under the
				// active document's Department. If the manager has no active document, the
				// exception is caught by the outer handler and the method moves on to the result
				// checks with no stored result.
				if(!bSM_SerialNo_Exist){
				   document = CreateDocument(smSerialNo, documentmanager,
                                 documentmanager.ActiveDocument.Department as IDocument);
					if (document!=null)
					{
                        bSM_SerialNo_Exist = true;
					}
                }
                if (bSM_SerialNo_Exist && document != null)
                {
                    // A result that is not complete is continued: the new scan is averaged into
                    // it. A complete result makes bHasLastSmResult false, so after the prompt and
                    // close below the new scan starts a fresh average.
                    bHasLastSmResult = !IsCompleteMeasureDocument((document as ScanDocument).ScanResultMapping.XmlResult);
                    if (bHasLastSmResult)
                    {
                        (document as ScanDocument).DataType = DocumentDataTypes.StaticModuleUnfinished;
                    }
                    else
                    {
	                    // The loop asks again whenever a save fails or the chosen file already
	                    // exists. It ends on Yes with a finished dialog, on No, or on Cancel.
	                    while (true)
	                    {
	                        string translateString = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.StaticModuleSaveLastMeasure", "The actual statistic measure will be overwritten.\r\nIf you want to preserve it, please save it as a different filename.\r\nDo you want to do that?");
	                        DialogResult dlgResult = FlexibleMessagingBox.Show(smSerialNo +
	                        "\r\n \r\n" + translateString, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

	                        //询问是否另存为文件,
	                        if (dlgResult == DialogResult.Yes)
	                        {
	                            try
	                            {
	                                StringBuilder strBuilder = new StringBuilder();
	                                string defaultPath = "";
	                                try
	                                {
	                                    defaultPath = Ixberel.IO.Configuration.Configuration.User.GetDefaultDocPath();
	                                }
	                                catch
	                                {
	                                    defaultPath = DataPath;
	                                }
	                                string filter = "Symbolresult (*.tws)|*.tws" ;
	                                Localizator.Translate("DocumentManager.FileIO.Filter.tws", ref filter);
	                                filter = BasicFunctions.createWinFilterString(filter, "*.tws");
	                                // strBuilder is still empty here, so no "|" is put in front
	                                // and FilterIndex equals filter.
	                                strBuilder.AppendFormat("{0}{1}", (strBuilder.Length > 0) ? "|" : "", filter);
	                                string FilterIndex = strBuilder.ToString();
	
	                                // smSerialNo already ends in ".tws", so the suggested name is
	                                // that full path, then "_backup_", a timestamp in the form
	                                // yyyy-MM-dd_HH-mm-ss, then ".tws" again.
	                                string FileNameForFileSaving = smSerialNo + "_backup_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".tws";
	
	                                //-----------------NEW FILE OPEN-----------------------------------
	                                if (VrfDataServerDllClient.IsStrictMode)//SD&S version
	                                {
	                                    FileDialogSelf dlg = new FileDialogSelf(2);
	                                    dlg.RootDir = VrfDataServerDllClient.DataRootDirectory;
	                                    dlg.DefaultDir = VrfDataServerDllClient.DataDefaultDirectory;

	                                    // The permission comes from the document manager. It
	                                    // decides whether the dialog lets the user delete or
	                                    // overwrite files.
	                                    dlg.HasRightsToDeleteFile = HasRightsToDeleteAndOverWriteFile(documentmanager);
	                                    dlg.InitialDirectoryForFileSaving = dlg.DefaultDir;
	                                    dlg.FileFilter = FilterIndex;
	                                    dlg.FileNameForFileSaving = FileNameForFileSaving;
	                                    DialogResult result = dlg.ShowDialog();
	                                    if (result == DialogResult.OK)
	                                    {
	                                        // The chosen folder is stored as the user's document
	                                        // path before saving, so it is kept even if SaveAs
	                                        // fails and the loop asks again.
	                                        Ixberel.IO.Configuration.Configuration.User.UserDocPath = dlg.CurrentDir;
	                                        // A failed SaveAs goes back to the prompt. A cancelled
	                                        // dialog skips the save and reaches the break, so the
	                                        // stored result is then overwritten.
	                                        if (!((document as ScanDocument).SaveAs(dlg.FileNameForFileSaving)))
	                                        {
	                                            continue;
	                                        }
	                                    }
	                                }
	                                else
	                                {
                                        string msg = "";
                                        // If the default path cannot be written, the error is
                                        // shown and the dialog opens in the user's desktop folder.
                                        bool rightWrite = BasicFunctions.CheckDataPathAccess(true, false, defaultPath, ref msg);
	                                    if (!rightWrite)
	                                    {
	                                        FlexibleMessagingBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
	                                        defaultPath = ConfigUser.UserDesktopFolder;
	                                    }
	                                    
                                        SaveFileDialog saveFileDlg = new SaveFileDialog();
                                        saveFileDlg.FilterIndex = 0;
                                        saveFileDlg.DefaultExt = "tws";
                                        saveFileDlg.Filter = FilterIndex;
                                        saveFileDlg.FileName = FileNameForFileSaving;
                                        saveFileDlg.InitialDirectory = defaultPath;
                                        // The system overwrite prompt is turned off because an
                                        // existing file is rejected explicitly below and never
                                        // overwritten.
                                        saveFileDlg.OverwritePrompt = false;
                                        saveFileDlg.CheckFileExists = false;
                                        saveFileDlg.RestoreDirectory = false;
                                        System.Windows.Forms.DialogResult dlgResultSaveAs = saveFileDlg.ShowDialog();
	                                    if (dlgResultSaveAs == DialogResult.OK)
	                                    {
	                                        // Only a file name that does not exist yet is saved.
	                                        // An existing one brings up an error and the prompt is
	                                        // shown again.
	                                        if (!VrfDataServerDllClient.isFileExists(saveFileDlg.FileName))
	                                        {
	                                            Ixberel.IO.Configuration.Configuration.User.UserDocPath = System.IO.Path.GetDirectoryName(saveFileDlg.FileName);
	                                            if (!((document as ScanDocument).SaveAs(saveFileDlg.FileName)))
	                                            {
	                                                continue;
	                                            }
	                                        }
	                                        else
	                                        {
	                                            string translateInfo1 =
	                                                "{0} exists. File overwrite is not allowed. Please select one other file name.";
	                                            string translateInfo2 = Localizator.TranslateWithMessageID(
	                                                "DocumentManager.ErrorMsg.NotOverWriteFile",
	                                                translateInfo1);
	
	                                            // If the translated text is not a valid format
	                                            // string, Format throws and translateInfo1 keeps the
	                                            // English template, with "{0}" left unfilled.
	                                            try
	                                            {
	                                                translateInfo1 = string.Format(translateInfo2,
	                                                                               VrfDataServerDllClient.
	                                                                                   getDisplayPathName(
	                                                                                       saveFileDlg.FileName));
	                                            }
	                                            catch
	                                            {
	                                            }
	
	                                            BasicFunctions.ShowWindowsMessageBox("None1", translateInfo1,"", WinMessageBoxDialogType.Ok, WinMessageBoxMessageType.Error);
	                                            continue;
	                                        }
	                                    }
	                                }
	                            }
	                            catch
	                            {
	                            }
	                            // Reached after a successful save, after a dialog that did not
	                            // return OK, or after any exception swallowed in the save attempt.
	                            // Each of these ends the loop and closes the document.
	                            break;
	                        }
	                        else
	                        {
	                            // Cancel leaves the stored document open and unchanged, and
	                            // returns -1 with resultDoc as it was passed in.
	                            if (dlgResult == DialogResult.Cancel)
	                            {
	                                return -1;
	                            }
	                            else
	                            {
	                                break;
	                            }
	                        }
	                    }
	                    //原SM结果已另存或用户同意覆盖，关闭该SM文档
                        documentmanager.CloseDocument(document, RequireSaveTypes.Ignore, true, false);
                    }
                }
            }
            catch { }

            try
            {
                #region 新测量结果是否是成功的测量结果
                try
                {
                    // Only a Fail light rejects the scan, with return code 1. If the STATUS
                    // element or the LIGHT attribute cannot be read, or cannot be parsed, the
                    // error is swallowed and the scan is treated as passing.
                    ResultLights rl = ResultLight.Parse(newSingleResult.DocumentElement["SYMBOLRESULT"]["STATUS"]
                                    .Attributes["LIGHT"].Value);
                    if (rl == ResultLights.Fail)
                    {
                        resultDoc = null;
                        newSingleResult = null;
                        return 1;
                    }
                }
                catch { }
                #endregion
                #region 被测符号与SM中符号是否一致
                // This runs only when an unfinished stored result exists. The symbology and the
                // human-readable text must both match the stored result; otherwise the scan is
                // left out with return code 2.
                if (bHasLastSmResult)
                {
                    ScanResult smResult = (document as ScanDocument).ScanResultMapping as ScanResult;
                    ScanResult singleResult = new ScanResult(newSingleResult.DocumentElement["SYMBOLRESULT"]);
                    bool isSymbolDifferent = false;
                    if (singleResult.Symbology != smResult.Symbology || singleResult.HumanRead.CompareTo(smResult.HumanRead)!=0)
                    {
                        isSymbolDifferent = true;
                    }
                    if (isSymbolDifferent)
                    {//如果被测符号不一致，不作统计
                        resultDoc = null;
                        newSingleResult = null;
                        return 2;
                    }
                    else
                    {
                        // The new scan is merged into the XmlDocument that owns the stored result.
                        // childReloaded is passed through so UpdateAverageResult can report
                        // whether it wrote into the assigned child results.
                        resultDoc = smResult.UpdateAverageResult(smResult.XmlResult.OwnerDocument, newSingleResult, ref childReloaded);

                        newSingleResult = null;
                        return 0;
                    }
                }
                else
                {//如果SM中未保存过测量结果，以新测量结果为基础，记录为统计结果
                    // With no stored result to extend, a blank XmlDocument and an empty ScanResult
                    // are used, so the new scan becomes the first entry of the average.
                    XmlDocument resultTemp = new XmlDocument();
                    ScanResult scanResultMapping = new ScanResult();
                    resultDoc = scanResultMapping.UpdateAverageResult(resultTemp, newSingleResult, ref childReloaded);
                    newSingleResult = null;
                    return 0;
                }
                #endregion

            }
            catch
            {
                // Any failure in the checks or in the merge gives a null resultDoc and -1.
                resultDoc = null;
                newSingleResult = null;
            }
            return -1;
        }
    }
}
