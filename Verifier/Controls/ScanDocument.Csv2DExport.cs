/*
 * Builds one header fragment and one matching data-row fragment for the 2D symbol-quality measures
 * of a scan result, and may save the scan image as a PNG along the way. Create2DCSVString reads
 * the separator from user configuration. For each measure it reads a value from the node viewed as
 * Scan2DResult, falls back to an empty string when that read throws, and hands label and value to
 * checkAndSetColumnForCSVExport. That helper appends to two StringBuilders only the labels allowed
 * by the column array, so call order alone fixes column order and header and row stay aligned.
 * Image saving depends on the device type, the SAVEIMAGES settings, _isNewMeasure and the
 * data-server strict mode, and the finished fragments are appended to the caller's ref strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;

namespace Verifier.Controls
{
	using HDC = System.IntPtr;
	using HBITMAP = System.IntPtr;
	using Verifier.Device;
	using Verifier.SymbolResult;
	using Ixberel.IO.Configuration;
	using Ixberel.IO.Localization;
	using Ixberel.VrfDataServerClient;

	/// <summary>
	/// Document for scan data
	/// </summary>
	public partial class ScanDocument : DocumentBase, IDocument, IDocumentScan, IDocumentFile, IDocumentExport, IDocumentPrint
	{
        #region Header View of the result
        /// <summary>
        /// To create internal the CSV-format string of the <c>ResultNode</c>
        /// </summary>
        private void Create2DCSVString(ref  string csvHeader, ref string csvContent, ResultNode resultNode, AdministrativeData administrative, CommentData comment, string[] columArray)
        {
            // A null node leaves both ref strings exactly as the caller passed them and adds no
            // columns at all, unlike a non-2D node, which still produces every selected column
            // with empty values.
            if (resultNode == null)
            {
                // Returning before the builders are created means no separator, header label or
                // empty cell is appended for this node.
                return;
            }

            // sResult is null for any node that is not a Scan2DResult; every read below is wrapped
            // so such a node gives empty cells instead of failing.
            Scan2DResult sResult = resultNode as Scan2DResult;
            // The ";" default is kept whenever the configuration lookup below throws, for example
            // when the CSVEXPORT element is absent and indexing it yields null.
            string separator = ";";
            // Any exception is swallowed here, so a missing element, a missing attribute or an
            // unset user configuration all end with the default separator.
            try
            {
                // A missing CSVEXPORT element or SEPARATOR attribute keeps the ";" default.
                separator = Configuration.User.Xml["CSVEXPORT"].Attributes["SEPARATOR"].Value;
            }
            catch
            {
            }

            // The separator is adjusted by ref before the first column is written, so every label
            // and value in this call uses the same final separator string.
            NormalizeSeparator(ref separator);

            // tkheader gathers only labels and tkcontent only values; both are filled in lockstep
            // by checkAndSetColumnForCSVExport and are merged into the caller's strings only at
            // the very end.
            StringBuilder tkheader = new StringBuilder();
            StringBuilder tkcontent = new StringBuilder();

            // str is scratch space for values assembled from several parts (ECC word list,
            // histogram), while str_value carries the single value of whichever column is being
            // written next.
            string str = string.Empty;
            string str_value = "";
            try
            {
                // For a node that is not a Scan2DResult, sResult is null and this dereference
                // throws; the catch turns that into an empty cell, and the same pattern repeats
                // for every measure below.
                str_value = sResult.MatrixSize;
            }
            catch
            {
                // Resetting str_value in each catch matters because the variable is shared;
                // without it a failed read would export the previous column's value under the new
                // label.
                str_value = "";
            }
            // Matrix Size
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Matrix Dimension", str_value, true, columArray, separator);

            try
            {
                // An int formatted with ToString has no grouping separators, so the count never
                // contains the configured separator character.
                str_value = sResult.TotalCodeWords.ToString();
            }
            catch
            {
                str_value= "";
            }
            // Total Codewords
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Total Codewords", str_value, true, columArray, separator);

            try
            {
                // Data and check codeword counts are read independently; if one property throws,
                // only its own cell becomes empty and the others keep their values.
                str_value = sResult.DataCodeWords.ToString();
            }
            catch
            {
                str_value = "";
            }
            // Data Codewords
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Data Codewords", str_value, true, columArray, separator);

            try
            {
                str_value = sResult.CheckCodeWords.ToString();
            }
            catch
            {
                str_value = "";
            }
            // Ecc Codewords
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Check Codewords", str_value, true, columArray, separator);
            //			Error Correction Level
            try
            {
                // CorrLevel is already a string and is exported unchanged, so its text is whatever
                // the result object provides.
                str_value = sResult.CorrLevel;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Error Correction Level", str_value, true, columArray, separator);

            //			Total Pad Characters
            try
            {
                // Pad counts are exported only when the total is positive; with zero total pad
                // characters all three pad columns stay empty rather than showing 0.
                str_value = sResult.TotalPadeChars > 0 ? sResult.TotalPadeChars.ToString() : "";
            }
            catch
            {
                str_value = "";
            }

            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Total Pad Chars",
                str_value, true, columArray, separator);
            //			Correct Pad Characters
            try
            {
                // The guard tests TotalPadeChars, not the correct count itself: with total 4,
                // correct 3 and incorrect 1 the cells are "4", "3", "1", while a total of 0
                // empties all three even if the other counts are set.
                str_value = sResult.TotalPadeChars > 0 ? sResult.CorrectPadeChars.ToString() : "";
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Correct Pad Chars",
                str_value, true, columArray, separator);

            //			Incorrect Pad Characters
            try
            {
                // Incorrect pad characters follow the same total-based guard, keeping the three
                // pad columns either all filled or all empty.
                str_value = sResult.TotalPadeChars > 0 ? sResult.ErrorPadeChars.ToString() : "";
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Incorrect Pad Chars",
                str_value, true, columArray, separator);

            // image_path_str is reused by the Image File Name section, which reads the directory
            // again and may change this value before building the file path.
            string image_path_str;
            image_path_str = "";
            // bool.Parse accepts only "True" or "False" in any letter case; other text throws here
            // and leaves the Image Path column empty.
            try
            {
                // The Image Path column is filled only for a 2D device with image saving enabled
                // and only for a new measurement; any missing setting or unparsable ENABLE value
                // lands in the catch and leaves the column empty.
                if ((Device.DeviceType.is2DDevice(resultNode.DeviceType) &&
                    bool.Parse(Configuration.User.Xml["CSVEXPORT"]["SAVEIMAGES"].Attributes["ENABLE"].Value)) && _isNewMeasure)
                {
                    // A missing DIRECTORY attribute makes this line throw, so the column is
                    // emptied by the catch even though saving is enabled.
                    image_path_str = Configuration.User.Xml["CSVEXPORT"]["SAVEIMAGES"].Attributes["DIRECTORY"].Value;
                    // Outside strict mode the configured directory is created here if absent; in
                    // strict mode no directory is created, because the path logged to the data
                    // server is absolute.
                    if (!VrfDataServerDllClient.IsStrictMode)
                    {
                        //Strict modeでは、ディレクトリの新規作成しない。（管理サーバに記録するデータが絶対パスとなるため）
                        if (!System.IO.Directory.Exists(image_path_str))
                        {
                            // If directory creation throws, for example on an invalid path or
                            // missing rights, the outer catch empties the Image Path column, while
                            // the file-name section makes its own attempt independently.
                            System.IO.Directory.CreateDirectory(image_path_str);
                        }
                    }
                    else
                    {
                        //デフォルトの画像ディレクトリがデータルートディレクトリ (VrfDataServerDllClient.DataRootDirectory)外である場合には、
                        //データルートディレクトリ配下の適当なディレクトリを設定する（対象ディレクトリにディレクトリの新規作成はしない）
                        if (!image_path_str.Contains(VrfDataServerDllClient.DataRootDirectory))
                        {
                            // The inside-root test is an ordinal, case-sensitive substring match:
                            // with root D:\Data and configured C:\Img the path becomes
                            // D:\Data\Images, while any path containing the root text anywhere is
                            // kept unchanged.
                            image_path_str = VrfDataServerDllClient.DataRootDirectory + "\\Images";
                        }
                    }
                }
                else
                {
                    // Reached when the device is not 2D, saving is disabled, or the measurement is
                    // not new; all three give an empty Image Path cell.
                    image_path_str = "";
                }
            }
            catch
            {
                // Any failure in this block, including from Directory.Exists or CreateDirectory,
                // ends here, so this column never stops the export.
                image_path_str = "";
            }
            // Image Path
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Image Path",
                image_path_str, false, columArray, separator);
            //			Image File Name, only newly measured data are saved
            string csvImageFileName = "";
            // file_name_str_forCSV is the built name, while csvImageFileName is what gets
            // exported; the latter is set only once the file already exists or has just been
            // written.
            string file_name_str_forCSV = "";
            try
            {
                // Any non-2D device throws on purpose so the shared catch below leaves the image
                // file name empty.
                if (Device.DeviceType.is2DDevice(resultNode.DeviceType))
                {
                    // Convert.ToBoolean on the attribute text accepts the same "True" or "False"
                    // strings as bool.Parse above, so both sections agree on whether saving is
                    // enabled.
                    if (Convert.ToBoolean(Configuration.User.Xml["CSVEXPORT"]["SAVEIMAGES"].Attributes["ENABLE"].Value) == true && _isNewMeasure)
                    {
                        // If reading DIRECTORY throws, image_path_str keeps the value left by the
                        // Image Path section, which in that case is already empty.
                        try
                        {
                            // The directory is read again from the configuration, and the same
                            // strict-mode redirect made for the Image Path column is applied
                            // to where the file is written.
                            image_path_str = Configuration.User.Xml["CSVEXPORT"]["SAVEIMAGES"].Attributes["DIRECTORY"].Value;
                        }
                        catch
                        { }
                        // An empty directory does not contain a non-empty data root, so in strict
                        // mode an empty setting is redirected here before the emptiness check
                        // below can turn it into "?".
                        if (VrfDataServerDllClient.IsStrictMode && !image_path_str.Contains(VrfDataServerDllClient.DataRootDirectory))
                        {
                            image_path_str = VrfDataServerDllClient.DataRootDirectory + "\\Images";
                        }
                        // An empty directory setting becomes "?", which is not a usable folder, so
                        // the later write fails and reaches the error handler instead of saving
                        // into the working directory.
                        if (image_path_str.Length == 0)
                        {
                            image_path_str = "?";
                        }
                        else
                        {
                            try
                            {
                                // Unlike the Image Path section, this creation runs in strict mode
                                // too, and a failure is swallowed so that the file write below
                                // reports the problem instead.
                                System.IO.Directory.CreateDirectory(image_path_str);
                            }
                            catch
                            {
                            }
                        }
                        // File names use the measurement time with dashes in place of colons so
                        // they are valid on Windows, e.g. serial S1, time 2020-01-02 03:04:05,
                        // scan ID 7 gives "S1_2020-01-02T03-04-05_#7.png".
                        file_name_str_forCSV = resultNode.MeasureDateTime.ToString("yyyy'-'MM'-'dd'T'HH'-'mm'-'ss");  // Measured Date and Time
                        //Add the scan ID.
                        if (!string.IsNullOrEmpty(resultNode.ScanID))
                        {
                            // The "_#" suffix is added only for a non-empty ScanID; without one
                            // the name ends directly after the seconds field.
                            file_name_str_forCSV += "_#" + resultNode.ScanID;
                        }
                        // String concatenation treats a null SerialNumberText as empty, so such a
                        // name starts with the underscore.
                        file_name_str_forCSV = resultNode.SerialNumberText + "_" + file_name_str_forCSV + ".png";
                        // Without a scan image nothing is written and csvImageFileName stays
                        // empty, even though the name has already been built.
                        if (resultNode.ScanImage != null)
                        {
                            // The folder and name are joined with a backslash, so the path is
                            // built in Windows form whatever the configured directory text looks
                            // like.
                            string filePath = image_path_str + "\\" + file_name_str_forCSV;
                            bool saveImage = true;
                            try
                            {
                                // If this existence check itself throws, the catch leaves
                                // saveImage true, so the write below is still attempted and any
                                // failure is reported there.
                                System.IO.FileInfo fi = new System.IO.FileInfo(filePath);
                                // An existing file with the same name is not overwritten; its name
                                // is still exported so the row points at the earlier image.
                                if (fi.Exists)
                                {
                                    saveImage = false;
                                    csvImageFileName = file_name_str_forCSV;
                                }
                            }
                            catch { }
                            if (saveImage)
                            {
                                // ms is declared outside the try so the finally block can close it
                                // even when encoding or writing throws.
                                System.IO.MemoryStream ms = null;
                                try
                                {
                                    ms = new MemoryStream();
                                    // Encoding into memory first yields the complete PNG bytes, so
                                    // the file is opened only after encoding has succeeded and its
                                    // final length is known.
                                    resultNode.ScanImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                                    ms.Position = 0;
                                    byte[] bmp = ms.ToArray();
                                    // OpenOrCreate keeps any existing file, so SetLength trims it
                                    // to the new image size and no stale bytes remain after the
                                    // written data.
                                    System.IO.FileStream s = new System.IO.FileStream(filePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.Read, 65536, false);
                                    s.SetLength(bmp.Length);
                                    s.Write(bmp, 0, bmp.Length);
                                    // Flush and Close run before the name is recorded, so
                                    // csvImageFileName is set only after the bytes have been
                                    // handed to the file.
                                    s.Flush();
                                    s.Close();
                                    // From here the exported name refers to the file just written;
                                    // an exception before this point leaves it empty.
                                    csvImageFileName = file_name_str_forCSV;

                                    //Strict Mode関連：画像保存をログに出力しておく
                                    if (VrfDataServerDllClient.IsStrictMode)
                                    {
                                        // In strict mode each saved image is recorded as
                                        // "key;value" detail lines: the measurement GUID, the full
                                        // file path and a fixed reason text.
                                        List<string> detaillist = new List<string>();
                                        detaillist.Add("GUID of measurement;" + this.GetMeasurementResultID());
                                        detaillist.Add("File;" + filePath);
                                        detaillist.Add("Reason;Option of saving images for each new measurement is activated.");
                                        // The log entry is written under the Save_DeviceImage
                                        // action ID and only after the file has been closed.
                                        VrfDataServerDllClient.VcomDSClntWrapper_WriteStatusToFile(Ixberel.VrfDataServerClient.ActionIDs.Save_DeviceImage, detaillist);
                                    }
                                }
                                catch (Exception Exp)
                                {
                                    // On a failed save the file name column is cleared so the
                                    // export never refers to an image that was not written.
                                    csvImageFileName = "";

                                    // The message is looked up by ID with an English default, and
                                    // the attempted path is passed as a third argument on a new
                                    // indented line.
                                    string errorMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SaveImageError",
                                        "Error occurred while saving image.", "\n   " + image_path_str + "\\" + file_name_str_forCSV + ".png");
                                    // The error is shown with a null owner and the exception text
                                    // appended; afterwards the export continues with the remaining
                                    // columns.
                                    DocumentManager.ShowErrorMessage(null, errorMessage + "\nException:" + Exp.Message, MessageTypes.Error, true);
                                }
                                finally
                                {
                                    try
                                    {
                                        // ms stays null when the MemoryStream constructor itself
                                        // fails, so the check prevents a second exception inside
                                        // finally.
                                        if (ms != null)
                                        {
                                            ms.Close();
                                        }
                                    }
                                    catch
                                    { }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Saving is disabled or the measurement is not new, so no file is touched
                        // and the cell stays empty.
                        csvImageFileName = "";
                    }
                }
                else
                {
                    throw new Exception("Invalid device");
                }
            }
            catch (Exception ext)
            {
                // The exception is discarded; only the empty file name is kept.
                ext.ToString();
                // Reached for non-2D devices, unreadable ENABLE settings, and any other failure
                // outside the inner handlers; the exported name is always cleared here.
                csvImageFileName = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Image File Name",
                csvImageFileName, false, columArray, separator);

            //			UEC
            try
            {
                // Value and grade of each measure are read in separate tries, so a measure can
                // export its value while its grade cell is empty, or the reverse.
                str_value = sResult.Uec.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "UEC [%]",
                str_value, true, columArray, separator);
            //			UEC Grade
            try
            {
                // GradeStr is exported as the result object formats it, with no further conversion
                // here.
                str_value = sResult.Uec.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "UEC Grade",
                str_value, true, columArray, separator);
            //			ANU
            try
            {
                // ANU and GNU follow the same value-then-grade column pairing as UEC, and their
                // percent sign is part of the label text.
                str_value = sResult.AxialNonuniformity.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "ANU [%]",
                str_value, true, columArray, separator);
            //			ANU Grade
            try
            {
                str_value = sResult.AxialNonuniformity.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "ANU Grade",
                str_value, true, columArray, separator);

            //			GNU
            try
            {
                str_value = sResult.GridNonuniformity.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "GNU [%]",
                str_value, true, columArray, separator);
            //			GNU Grade
            try
            {
                str_value = sResult.GridNonuniformity.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "GNU Grade",
                str_value, true, columArray, separator);
            //			FPD Total
            try
            {
                // Fixed-pattern-damage columns export only GradeStr with no value column, so each
                // such part contributes exactly one cell when it is selected.
                str_value = sResult.FixedPatternDamage.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "FPD Total Grade",
                str_value, true, columArray, separator);
            //			FPD LLS
            try
            {
                str_value = sResult.FPDLLS.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "LLS Grade",
                str_value, true, columArray, separator);
            //			FPD BLS
            try
            {
                str_value = sResult.FPDBLS.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "BLS Grade",
                str_value, true, columArray, separator);
            //			FPD LQZ
            try
            {
                str_value = sResult.FPDLQZ.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "LQZ Grade",
                str_value, true, columArray, separator);
            //			FPD BQZ
            try
            {
                str_value = sResult.FPDBQZ.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "BQZ Grade",
                str_value, true, columArray, separator);
            //			FPD Timing and Structure Area
            try
            {
                str_value = sResult.FPDCTSA.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "CT & SA Grade",
                str_value, true, columArray, separator);
            //			FPD A
            try
            {
                str_value = sResult.FPDQRA.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            // Label texts are the keys matched against columArray, so changing one, such as "QR A
            // Grade" or "A1 Grade", drops that column for any column array that lists the old
            // text.
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "QR A Grade",
                str_value, true, columArray, separator);
            //			FPD A1
            try
            {
                str_value = sResult.FPDQRA1.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "A1 Grade",
                str_value, true, columArray, separator);
            //			FPD A2
            try
            {
                str_value = sResult.FPDQRA2.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "A2 Grade",
                str_value, true, columArray, separator);
            //			FPD A3
            try
            {
                str_value = sResult.FPDQRA3.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "A3 Grade",
                str_value, true, columArray, separator);
            //			FPD A4
            try
            {
                str_value = sResult.FPDQRA4.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "A4 Grade",
                str_value, true, columArray, separator);
            //			FPD B
            try
            {
                str_value = sResult.FPDQRB.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "B Grade",
                str_value, true, columArray, separator);
            //			FPD B1
            try
            {
                str_value = sResult.FPDQRB1.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            // QR B1 and B2 labels carry a "QR" prefix while A1 through A4 do not; callers
            // selecting columns must use these exact strings.
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "QR B1 Grade",
                str_value, true, columArray, separator);
            //			FPD B2
            try
            {
                str_value = sResult.FPDQRB2.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "QR B2 Grade",
                str_value, true, columArray, separator);
            //			FPD C
            try
            {
                str_value = sResult.FPDQRC.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "QR C Grade",
                str_value, true, columArray, separator);
            //			FPD BullsEye
            try
            {
                str_value = sResult.FPDBullsEye.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            // Aztec and Dot Code pattern grades follow the same rule: a property that throws or is
            // null leaves just its own cell empty.
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Aztec Bullseye Grade",
                str_value, true, columArray, separator);
            //			FPD Ladders
            try
            {
                str_value = sResult.FPDLadders.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Aztec Ladders Grade",
                str_value, true, columArray, separator);
            //			FPD Dot Code Quitezone
            try
            {
                str_value = sResult.FPDDotCodeQZ.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Dot Code Quitezone Grade",
                str_value, true, columArray, separator);
            //			FPD Dot Code Interstitial Dots
            try
            {
                str_value = sResult.FPDDotCodeInt.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Dot Code Interstitial Dots Grade",
                str_value, true, columArray, separator);
            //			QR Version Damage
            try
            {
                // Version and format information damage are read from separate properties, so
                // either one can be missing independently of the other.
                str_value = sResult.VersionInformation.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "QR Version Damage Grade",
                str_value, true, columArray, separator);
            //			Format Information Damage
            try
            {
                str_value = sResult.FormatInformation.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Format Information Damage Grade",
                str_value, true, columArray, separator);
            //			Reflectace Margin Grade'
            try
            {
                str_value = sResult.ReflectanceMargin.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Reflectance Margin Grade",
                str_value, true, columArray, separator);
            //			Contrast Uniformity
            try
            {
                str_value = sResult.ContrastUniformity.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Contrast Uniformity [%]",
                str_value, true, columArray, separator);
            //			Contrast Uniformity Grade
            try
            {
                str_value = sResult.ContrastUniformity.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Contrast Uniformity Grade",
                str_value, true, columArray, separator);
            //			IsDPM
            try
            {
                // A bool formats as "True" or "False" here, not as 1 or 0.
                str_value = sResult.IsDPM.ToString();
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "IsDPM",
                str_value, true, columArray, separator);
            //			Cell Contrast
            try
            {
                str_value = sResult.CellContrast.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Cell Contrast [%]",
                str_value, true, columArray, separator);
            //			Cell Contrast Grade
            try
            {
                str_value = sResult.CellContrast.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Cell Contrast Grade",
                str_value, true, columArray, separator);
            //			Cell Modulation Grade
            try
            {
                str_value = sResult.CellModulation.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Cell Modulation Grade",
                str_value, true, columArray, separator);

            //			DPM Reflectance of Symbol
            try
            {
                str_value = sResult.DpmReflectance.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "DPM Reflectance of Symbol [%]",
                str_value, true, columArray, separator);
            //			DPM Reflectance of Symbol Grade
            try
            {
                str_value = sResult.DpmReflectance.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "DPM Reflectance of Symbol Grade",
                str_value, true, columArray, separator);

            // Module size and row height unit columns share this unit text, which falls back to
            // micrometres when the mil setting cannot be read.
            string micrometerstr = ResultNode.MicrometerShort;
            try
            {
                // IsMilUnit is read from resultNode rather than sResult, so the unit text is set
                // even for nodes that are not Scan2DResult; if the read throws, micrometres stay.
                if (resultNode.IsMilUnit)
                {
                    micrometerstr = ResultNode.MilSymbol;
                }
            }
            catch
            {
            }
            //			Print Growth Unit
            try
            {
                // Print Growth has its own unit string from the result, independent of the
                // module-size unit chosen above.
                str_value = sResult.PrintGrowth.UnitString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Print Growth Unit",
                str_value, true, columArray, separator);
            //			Calculated Print Growth
            try
            {
                str_value = sResult.PrintGrowth.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Print Growth",
                str_value, true, columArray, separator);
            //			Calculated Print Growth Grade
            try
            {
                // The print growth grade is written only when its ResultGradeValid flag is set, so
                // a value can appear with an empty grade.
                if ((sResult.PrintGrowth.ResultStati & ResultStatus.Grade) != 0)
                {
                    // The grade bit is tested with a bitwise AND, so other status bits set
                    // alongside it do not matter.
                    str_value = sResult.PrintGrowth.GradeStr;
                }
                else
                {
                    str_value = "";
                }
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Print Growth Grade",
                str_value, true, columArray, separator);
            //			Calculated Print Growth X
            try
            {
                // The X and Y print growth values each come with separate min and max columns,
                // read through MinString and MaxString.
                str_value = sResult.PrintGrowthX.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Print Growth X",
                str_value, true, columArray, separator);
            //			Calculated Print Growth X Min
            try
            {
                str_value = sResult.PrintGrowthX.MinString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Print Growth X Min",
                str_value, true, columArray, separator);
            //			Calculated Print Growth X Max
            try
            {
                str_value = sResult.PrintGrowthX.MaxString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Print Growth X Max",
                str_value, true, columArray, separator);
            //			Calculated Print Growth Y
            try
            {
                str_value = sResult.PrintGrowthY.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Print Growth Y",
                str_value, true, columArray, separator);
            //			Calculated Print Growth Y Min
            try
            {
                str_value = sResult.PrintGrowthY.MinString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Print Growth Y Min",
                str_value, true, columArray, separator);
            //			Calculated Print Growth Y Max
            try
            {
                str_value = sResult.PrintGrowthY.MaxString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Print Growth Y Max",
                str_value, true, columArray, separator);
            //			Pixels per Module
            try
            {
                // Pixels per module gets both a value and a grade column, like the other graded
                // measures.
                str_value = sResult.ModulePixel.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Pixels per Module",
                str_value, true, columArray, separator);
            //			Pixels per Module Grade
            try
            {
                str_value = sResult.ModulePixel.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Pixels per Module Grade",
                str_value, true, columArray, separator);
            //			Module Size Unit
            try
            {
                // Module Size Unit and PDF417 Row Height Unit both take micrometerstr, which is
                // computed once above, so both always show the same unit.
                str_value = micrometerstr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Module Size Unit",
                str_value, true, columArray, separator);
            //			Calculated Module Size
            try
            {
                // ModuleSize, ModuleSizeX and ModuleSizeY are exported as separate columns, and
                // only the overall module size has a grade column.
                str_value = sResult.ModuleSize.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Module Size",
                str_value, true, columArray, separator);
            //			Calculated Module Size Grade
            try
            {
                str_value = sResult.ModuleSize.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Module Size Grade",
                str_value, true, columArray, separator);
            //			Calculated Module Size X
            try
            {
                str_value = sResult.ModuleSizeX.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Module Size X",
                str_value, true, columArray, separator);
            //			Calculated Module Size Y
            try
            {
                str_value = sResult.ModuleSizeY.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Module Size Y",
                str_value, true, columArray, separator);
            //			Dot Center Offset
            try
            {
                // The dot measures (center offset, size, ovality) each export a percent value and
                // a grade, in that order.
                str_value = sResult.DotCenterOffset.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Dot Center Offset [%]",
                str_value, true, columArray, separator);
            //			Dot Center Offset Grade
            try
            {
                str_value = sResult.DotCenterOffset.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Dot Center Offset Grade",
                str_value, true, columArray, separator);
            //			Dot Size
            try
            {
                str_value = sResult.DotSize.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Dot Size [%]",
                str_value, true, columArray, separator);
            //			Dot Size Grade
            try
            {
                str_value = sResult.DotSize.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Dot Size Grade",
                str_value, true, columArray, separator);
            //			Dot Ovality
            try
            {
                str_value = sResult.DotOvality.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Dot Ovality [%]",
                str_value, true, columArray, separator);
            //			Dot Ovality Grade
            try
            {
                str_value = sResult.DotOvality.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Dot Ovality Grade",
                str_value, true, columArray, separator);
            //			Angle Of Distortion
            try
            {
                str_value = sResult.AngleOfDistortion.ValueString;
            }
            catch
            {
                str_value = "";
            }
            // The label embeds ResultNode.GradeSymbol, so a column array selecting this column
            // must contain that symbol's text as well.
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Angle Of Distortion [" + ResultNode.GradeSymbol + "]",
                str_value, true, columArray, separator);
            //			Angle Of Distortion Grade
            try
            {
                str_value = sResult.AngleOfDistortion.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Angle Of Distortion Grade",
                str_value, true, columArray, separator);
            //			Postmatrix Start Bar Grade
            try
            {
                // Start bars export only a grade; there is no value column for this measure.
                str_value = sResult.StartBars.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Postmatrix Start Bar Grade",
                str_value, true, columArray, separator);

            //			Codeword Yield (for PDF417 or Micro PDF417)
            try
            {
                // The PDF417 codeword yield and row height columns are read from the cross-row
                // properties, whatever symbology the result has.
                str_value = sResult.CrossRowCodeWordYield.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "PDF417 Codeword Yield [%]",
                str_value, true, columArray, separator);
            //			Codeword Yield Grade
            try
            {
                str_value = sResult.CrossRowCodeWordYield.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "PDF417 Codeword Yield Grade",
                str_value, true, columArray, separator);
            //			Row Height Unit
            try
            {
                str_value = micrometerstr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "PDF417 Row Height Unit",
                str_value, true, columArray, separator);
            //			Row Height
            try
            {
                // Row Height exports the CrossRowRatio value, and its unit column just before it
                // uses micrometerstr.
                str_value = sResult.CrossRowRatio.ValueString;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "PDF417 Row Height",
                str_value, true, columArray, separator);
            //			Row Height Grade
            try
            {
                str_value = sResult.CrossRowRatio.GradeStr;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "PDF417 Row Height Grade",
                str_value, true, columArray, separator);
            //			Grade according to ISO/IEC 15416 Parameters
            try
            {
                str_value = "";
                // This grade exists only for GS1 2D analysis; other measure types throw to leave
                // the column empty.
                if (sResult.MeasureType != MeasureTypes.GS1_2DBARCODE_ANALYSIS)
                {
                    throw new Exception();
                }
                // Takes the first child result as a ScanResult; no children or another child type
                // ends in the catch and an empty cell.
                ScanResult sr = sResult.ChildResults[0] as ScanResult;
                // ToString("F1") uses the current culture, so a class number of 3.5 becomes "3.5"
                // or "3,5" before FormatGrade converts it.
                str_value = sResult.FormatGrade(sr.ScanReflectanceProfileClassNumber.ToString("F1"));
            }
            catch
            {
                str_value = "";
            }
            // Only GS1 2D analysis results with a ScanResult as their first child fill this cell;
            // every other result leaves it empty.
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "PDF417 ISO15416 Parameters Grade",
                (str_value), true, columArray, separator);

            //			EccWordList
            try
            {
                // str is cleared so a failed histogram or earlier value cannot leak into this
                // column.
                str = "";
                // Codewords are joined with spaces and a trailing space, keeping them in one cell
                // even with a semicolon separator.
                for (int i=0; i<sResult.EccWordList.Count; i++)
                {
                    // For a list of 12 and 34 this yields "12 34 "; a null list throws and leaves
                    // the cell empty.
                    str += sResult.EccWordList[i] + " ";
                }
                str_value = str;
            }
            catch
            {
                str_value = "";
            }
            // Text columns such as this pass false for isValueNumber, unlike the measure columns,
            // so ToWellFormedString formats them differently.
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "ECC Codewords",
                str_value, false, columArray, separator);
//			Grayscale Histogram info.
            try
            {
                // The histogram cell holds several lines, with bins joined by a fixed ";" whatever
                // separator is configured, so it relies on ToWellFormedString to keep it one CSV
                // field.
                str = String.Join(";", sResult.HistogramData) + "\n";
                // Numbers are joined by plain concatenation and so use the current culture's
                // number format, for example "Rmin: 20 8%".
                str += "Rmin: " + sResult.HistogramRMin + " " + sResult.HistogramRMinPercent + "%\n";
                str += "Rmax: " + sResult.HistogramRMax + " " + sResult.HistogramRMaxPercent + "%\n";
                // The last line has no trailing newline, so the cell ends with the GT Decode
                // percentage.
                str += "GT Decode: " + sResult.HistogramThresholdDecode + " " +sResult.HistogramThresholdDecodePercent + "%";
                str_value = str;
            }
            catch
            {
                str_value = "";
            }
            checkAndSetColumnForCSVExport(ref tkheader, ref tkcontent, "Grayscale Histogram",
              str_value, false, columArray, separator);
            // Results are appended to the caller's strings, so repeated calls for several nodes
            // build one combined header and row.
            csvHeader += tkheader.ToString();
            // For a node that is not a Scan2DResult all selected columns still appear with empty
            // values, so the column set depends only on columArray and never on the node type.
            csvContent += tkcontent.ToString();
        }

        /// <summary>
        /// Appends one column to both builders so header and row stay aligned: a null columArray
        /// writes every column, otherwise only labels found verbatim in it (case-sensitive match);
        /// each label and value is followed by the separator, so both strings end with a trailing
        /// separator.
        /// </summary>
        private void checkAndSetColumnForCSVExport(ref StringBuilder header, ref StringBuilder content,
            string label, string value, bool isValueNumber, string[] columArray, string separator)
        {
            // writeFlg starts true so a null columArray exports every column, which is the only
            // way to get all columns without listing each label.
            bool writeFlg=true;
            if (columArray != null)
            {
                // Array.IndexOf uses ordinal string equality; the order and duplicates in
                // columArray have no effect, because output order follows the call order above.
                int index = Array.IndexOf<string>(columArray, label);
                writeFlg = (index >= 0);
            }
            if(writeFlg)
            {
                // The label is appended before the value is formatted, which is why the catch
                // below must still append an empty value to keep the row aligned.
                header.AppendFormat("{0}{1}", label, separator);
                try
                {
                    // If formatting the value throws, an empty cell is still written so the data
                    // row keeps the same column count as the header.
                    content.AppendFormat("{0}{1}", ToWellFormedString(value, separator, isValueNumber), separator);
                }
                catch
                {
                    // Each value, even an empty one, is followed by the separator, so a row of N
                    // selected columns always holds exactly N separators.
                    content.AppendFormat("{0}{1}", "", separator);
                }
            }
        }
        #endregion
	}
}
