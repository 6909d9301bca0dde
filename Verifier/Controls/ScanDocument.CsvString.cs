/*
 * Builds the header line and the matching data line of a CSV export for one scan result, fills
 * them column by column, and returns both through the caller's ref strings. The separator comes
 * from the user configuration, and the optional column list is split into trimmed names. Each
 * value is read from the result node, its parent nodes, the root symbol node or the administrative
 * data, and a failed read usually becomes an empty cell. Every value goes through
 * checkAndSetColumnForCSVExport with the same columnsArray and separator. The 1D, 2D and
 * administrative/comment sections are then appended and a trailing separator is trimmed from both
 * strings.
 */
namespace Verifier.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using Ixberel.IO;
    using Ixberel.IO.Configuration;
    using Ixberel.IO.Localization;
    using Verifier;
    using Verifier.Controls.Properties;
    using Verifier.Device;
    using Verifier.SymbolResult;

    public partial class ScanDocument : DocumentBase, IDocument, IDocumentScan, IDocumentFile, IDocumentExport, IDocumentPrint
    {
        /// <summary>
        /// Writes the whole header and content into the two ref strings; nothing is appended to
        /// what the caller passed in, because both are overwritten from fresh builders.
        /// isOneRowOneMeasure selects which node feeds the code-content, structure-check and
        /// composite columns. columns is an optional comma-separated list of column names, handed
        /// on to every column call.
        /// </summary>
        private void CreateCSVString(ref string csvHeader, ref string csvContent, ResultNode scanresult,
        AdministrativeData administrative, CommentData comment,
        bool isOneRowOneMeasure, string columns)
        {
            // With no result the method returns before touching csvHeader or csvContent, so the
            // caller's strings stay exactly as they were.
            if (scanresult == null)
            {
                return;
            }
            // ';' is the fallback separator; any exception while reading the CSVEXPORT/SEPARATOR
            // attribute, such as a missing element, leaves it in place.
            string csvSep = ";";
            try
            {
                csvSep = Configuration.User.Xml["CSVEXPORT"].Attributes["SEPARATOR"].Value;
            }
            catch
            {
            }
            // The separator passes through NormalizeSeparator before any column is written. The
            // same csvSep value is later used to detect and strip the trailing separator, so both
            // steps agree on the same string.
            NormalizeSeparator(ref csvSep);
            // Stays null when columns is null or empty; in that case null is what every column
            // call receives.
            string[] columnsArray = null;
            if (!string.IsNullOrEmpty(columns))
            {
                // A list such as "ID, Decode ,SRP Grade" splits into three entries, and the loop
                // below trims them to "ID", "Decode" and "SRP Grade" so they compare against the
                // literal header names passed to each column call.
                columnsArray = columns.Split(new char[] { ',' });
                string columnName = "";
                for (int i = 0; i < columnsArray.Length; ++i)
                {
                    columnName = columnsArray[i].Trim();
                    columnsArray[i] = columnName;
                }
            }
            // Header and content are built side by side; each column call appends to both, so the
            // header names and the values stay in the same order.
            StringBuilder headerBuilder = new StringBuilder();
            StringBuilder contentBuilder = new StringBuilder();

            // Exactly these six device types count as 1D scanners. The flag decides whether the
            // Laser column or the Light Source and Lens columns get a value.
            bool is1dScanner = scanresult.DeviceType == DeviceTypes.ARGOS_1D_SCANNNER ||
                               scanresult.DeviceType == DeviceTypes.CUBE_E65_1D ||
                               scanresult.DeviceType == DeviceTypes.CUBE_E75 ||
                               scanresult.DeviceType == DeviceTypes.CUBE_E95 ||
                               scanresult.DeviceType == DeviceTypes.CUBE_E65_STIL ||
                               scanresult.DeviceType == DeviceTypes.CUBE_E75_STIL;
            // textValue is reused for every column. Most blocks reassign or clear it before use,
            // so a value is not carried into the next column.
            string textValue = "";
            try
            {
                textValue = administrative.SoftwareVersion;
            }
            catch
            {
                textValue = "";
            }
            // Column order in the output is the order of these calls; moving a call moves its
            // column in both lines.
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "GUI Version",
                textValue, false, columnsArray, csvSep);
            try
            {
                textValue = scanresult.SWVersion.ToString();
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Verifier Version",
                textValue, false, columnsArray, csvSep);
            try
            {
                textValue = scanresult.DeviceVersion.ToString();
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Device Version",
                textValue, false, columnsArray, csvSep);
            try
            {
                // The device type text is derived from the serial number, not from
                // scanresult.DeviceType.
                textValue = DeviceType.Text(scanresult.SerialNumber);
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Device Type",
                textValue, false, columnsArray, csvSep);
            try
            {
                textValue = scanresult.SerialNumberText;
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Device Serial number",
                textValue, false, columnsArray, csvSep);
            try
            {
                textValue = scanresult.ProfileName;
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Profile Setting",
                textValue, false, columnsArray, csvSep);
            try
            {
                textValue = administrative.Responsible;
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Responsible",
                textValue, false, columnsArray, csvSep);
            try
            {
                textValue = administrative.UserAlias;
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "User Alias",
                textValue, false, columnsArray, csvSep);
            try
            {
                textValue = administrative.GetUserRole(1033);
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "User Role",
                textValue, false, columnsArray, csvSep);
            try
            {
                // Aperture is stored as a string. A value int.Parse rejects, such as "5.0" or an
                // empty string, throws and gives an empty cell; "5" is re-emitted as "5" formatted
                // with ResultNode.Culture.
                int aperture = int.Parse(scanresult.Aperture);
                textValue = aperture.ToString(ResultNode.Culture);
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Aperture [mil]",
                textValue, false, columnsArray, csvSep);
            try
            {
                // For 1D scanners the Laser cell is left empty. For other devices, if scanresult
                // is not a ScanResult the as-cast yields null, the property access throws, and the
                // catch leaves the cell empty.
                if (is1dScanner)
                {
                    textValue = "";
                }
                else
                {
                    textValue = (scanresult as ScanResult).KindofLight;
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Laser",
                textValue, false, columnsArray, csvSep);
            try
            {
                // Light Source is filled only for 1D scanners, the opposite of the Laser column
                // above.
                if (is1dScanner)
                {
                    textValue = scanresult.GetLightSourceString(true);
                }
                else
                {
                    textValue = "";
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Light Source",
                textValue, false, columnsArray, csvSep);
            try
            {
                if (is1dScanner)
                {
                    textValue = scanresult.ObjectiveText;
                }
                else
                {
                    textValue = "";
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Lens",
                textValue, false, columnsArray, csvSep);
            try
            {
                // The colons are quoted so they stay literal ':' instead of the culture's time
                // separator; a measurement at 14:05:09 on 3 March 2021 becomes "2021-03-03
                // 14:05:09".
                textValue = scanresult.MeasureDateTime.ToString("yyyy-MM-dd HH':'mm':'ss");
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Date Time",
                textValue, false, columnsArray, csvSep);
            try
            {
                textValue = scanresult.Norm;
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Standard",
                textValue, false, columnsArray, csvSep);
            try
            {
                // The display name is preferred; when SymbologyName is null or empty, the enum
                // name of Symbology is used instead.
                textValue = string.IsNullOrEmpty(scanresult.SymbologyName) ?
                                scanresult.Symbology.ToString() : scanresult.SymbologyName;
                // The key is always built from the enum name, even when SymbologyName supplied the
                // text. textValue is passed by ref so the translation can replace it.
                Localizator.TranslateDefault("Symbology.Text." + scanresult.Symbology.ToString(), ref textValue);
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Symbology",
                textValue, false, columnsArray, csvSep);

            // In one-row-per-measure mode the node itself is used. Otherwise the root symbol node
            // from GetRootSymbolResultNode supplies the code content, code compare, structure
            // check, composite columns, stacked Z-module and the administrative/comment section at
            // the end.
            ResultNode curScanResult = scanresult;
            if (!isOneRowOneMeasure)
            {
                curScanResult = GetRootSymbolResultNode(scanresult);
            }
            try
            {
                textValue = HumanReadableList.GetDecoderStringFromHumanReadable(curScanResult.HumanReadWords, "", true, false);
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Code Content",
                textValue, false, columnsArray, csvSep);
            try
            {
                // If the human-readable list yields an empty string, the node's own HumanRead text
                // is used instead, as long as it is not null.
                textValue = HumanReadableList.GetHRStringFromHumanReadable(curScanResult.HumanReadWords, "", true);
                if (textValue.Length == 0 && curScanResult.HumanRead != null)
                {
                    textValue = curScanResult.HumanRead;
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Code Content (HR)",
                textValue, false, columnsArray, csvSep);
            try
            {
                textValue = "";
                // ResultStati is a flag set; the grade is written only when its Grade bit is set,
                // otherwise the cell stays empty.
                if ((curScanResult.CodeCompare.ResultStati & ResultStatus.Grade) != 0)
                {
                    // The grade comes from curScanResult but is formatted through
                    // scanresult.FormatGrade.
                    textValue = scanresult.FormatGrade(curScanResult.CodeCompare.Grade.ToString());
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Code Compare Grade",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                if (curScanResult.StructureCheck.IsStructureCheck)
                {
                    textValue = curScanResult.StructureCheck.TextLabel;
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Structure Check Type",
                textValue, false, columnsArray, csvSep);
            try
            {
                textValue = "";
                // A grade is written only when a structure check exists and its CheckStatus
                // carries the Grade bit.
                if (curScanResult.StructureCheck.IsStructureCheck &&
                    (curScanResult.StructureCheck.CheckStatus &
                    ResultStatus.Grade) != 0)
                {
                    textValue = scanresult.FormatGrade(curScanResult.StructureCheck.Grade.ToString());
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Structure Check Grade",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                // Only a composite curScanResult gets a label. In one-row-per-measure mode
                // curScanResult is scanresult itself, so only "2 Components" can appear. Otherwise
                // a Single2D row under a composite root reads "Secondary Component", and any other
                // type reads "Primary Component".
                if (curScanResult.MeasureType == MeasureTypes.Composite)
                {
                    if (scanresult.MeasureType == MeasureTypes.Composite)
                    {
                        textValue = "2 Components";
                    }
                    else if (scanresult.MeasureType == MeasureTypes.Single2D)
                    {
                        textValue = "Secondary Component";
                    }
                    else
                    {
                        textValue = "Primary Component";
                    }
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Composite Component",
                textValue, false, columnsArray, csvSep);
            try
            {
                textValue = "";
                if (curScanResult.MeasureType == MeasureTypes.Composite)
                {

                    textValue = scanresult.FormatGrade(curScanResult.DecodeGradeNumber.ToString());
                }
            }
            catch
            {
                textValue = "";
            }

            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Composite Decode",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                if (curScanResult.MeasureType == MeasureTypes.Composite)
                {
                    // If curScanResult is not a Scan2DResult the cast yields null and the catch
                    // clears the cell. This value is what the unitless Z-module column writes.
                    textValue = (curScanResult as Scan2DResult).ModuleSize.ValueString;
                }
            }
            catch
            {
                textValue = "";
            }
            bool withUnit = true;
            try
            {
                // WITHUNIT set to "0" turns the unit off; any other value, or a missing element or
                // attribute, keeps the default true.
                string attrValue = Configuration.User.Xml["CSVEXPORT"]["STACKED_ZMODULE_HEADER"].Attributes["WITHUNIT"].Value;
                withUnit = attrValue.CompareTo("0") != 0;
            }
            catch
            {

            }
            // The same setting picks the header and conversion for both the composite and the
            // stacked Z-module columns.
            if (!withUnit)
            {
                checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Composite Z-Module",
                    textValue, true, columnsArray, csvSep);
            }
            else
            {
                try
                {
                    // Only a composite node in mil units is converted. Otherwise textValue keeps
                    // the ValueString read above, and the empty catch also keeps it if the
                    // conversion throws.
                    if (curScanResult.MeasureType == MeasureTypes.Composite && curScanResult.IsMilUnit)
                    {
                        float value = BasicFunctions.MilToMicrometer((curScanResult as Scan2DResult).ModuleSize.Value);
                        // Math.Round with no mode rounds midpoints to even, so 254.5 becomes 254
                        // and 255.5 becomes 256 before the cast to int.
                        int iValue = (int)Math.Round(value, 0);
                        textValue = iValue.ToString();
                    }
                }
                catch
                {

                }
                checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Composite Z-Module [" + ResultNode.MicrometerShort + "]",
                    textValue, true, columnsArray, csvSep);
            }
            try
            {
                textValue = "";
                if (curScanResult.MeasureType == MeasureTypes.Composite)
                {
                    // The composite grade is the reflectance-profile class number with one
                    // decimal, such as 3.0 giving "3.0" in a culture with a '.' decimal separator,
                    // passed through curScanResult.FormatGrade.
                    textValue = curScanResult.FormatGrade(curScanResult.ScanReflectanceProfileClassNumber.ToString("F1"));
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Composite Grade",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                // Stacked results are recognised on the node, its parent or its grandparent. A
                // stacked node itself gives the row count, for example TotalRows 12 gives "12
                // Rows". A row under a stacked node gives index and total, such as "3\12".
                if (scanresult.MeasureType == MeasureTypes.Stacked15416)
                {
                    int totalRows = scanresult.TotalRows;
                    textValue = totalRows.ToString() + " Rows";
                }
                else if (scanresult.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                {
                    int index = scanresult.RowIndex;
                    textValue = index.ToString() + "\\" + scanresult.TotalRows.ToString();
                }
                else if (scanresult.ParentNode.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                {
                    int index = scanresult.RowIndex;
                    textValue = index.ToString() + "\\" + scanresult.TotalRows.ToString();
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Row Index",
                textValue, false, columnsArray, csvSep);
            try
            {
                textValue = "";
                if (scanresult.MeasureType == MeasureTypes.Stacked15416)
                {
                    // The decode grade is taken from whichever level is stacked, formatted with no
                    // decimals, so 4.0 gives "4" before FormatGrade.
                    textValue = scanresult.FormatGrade(scanresult.DecodeGradeNumber.ToString("F0"));
                }
                else if (scanresult.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                {
                    textValue = scanresult.FormatGrade(scanresult.ParentNode.DecodeGradeNumber.ToString("F0"));
                }
                else if (scanresult.ParentNode.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                {
                    textValue = scanresult.FormatGrade(scanresult.ParentNode.ParentNode.DecodeGradeNumber.ToString("F0"));
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Stacked Decode",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                // Unlike the other stacked columns, this test uses curScanResult only, not its
                // parents, so a row node in one-row-per-measure mode gets an empty cell here.
                if (curScanResult.MeasureType == MeasureTypes.Stacked15416)
                {
                    textValue = (curScanResult as ScanResult).ZModuleParameter.ValueString;
                }
            }
            catch
            {
                textValue = "";
            }
            if (!withUnit)
            {
                checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Stacked Z-Module",
                    textValue, true, columnsArray, csvSep);
            }
            else
            {
                try
                {
                    // As with the composite Z-module, a non-mil or non-stacked node keeps the
                    // ValueString read above, and a failing conversion leaves textValue unchanged
                    // because the catch is empty.
                    if (curScanResult.MeasureType == MeasureTypes.Stacked15416 && curScanResult.IsMilUnit)
                    {
                        float value = BasicFunctions.MilToMicrometer((curScanResult as ScanResult).ZModuleParameter.Value);
                        int iValue = (int)Math.Round(value, 0);
                        textValue = iValue.ToString();
                    }
                }
                catch
                {

                }
                checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Stacked Z-Module [" + ResultNode.MicrometerShort + "]",
                    textValue, true, columnsArray, csvSep);
            }
            try
            {
                textValue = "";
                // The stacked grade is taken from the first stacked level found among node, parent
                // and grandparent, with one decimal.
                if (scanresult.MeasureType == MeasureTypes.Stacked15416)
                {
                    textValue = scanresult.FormatGrade(scanresult.ScanReflectanceProfileClassNumber.ToString("F1"));
                }
                else if (scanresult.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                {
                    textValue = scanresult.FormatGrade(scanresult.ParentNode.ScanReflectanceProfileClassNumber.ToString("F1"));
                }
                else if (scanresult.ParentNode.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                {
                    textValue = scanresult.FormatGrade(scanresult.ParentNode.ParentNode.ScanReflectanceProfileClassNumber.ToString("F1"));
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Stacked Grade",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                // A Multiaverage or Multi2D node gives its scan count, for example 5 gives "5
                // Scans". A direct child gives its ScanNumber over the total, such as "2\5". Only
                // one parent level is checked here, unlike the stacked columns.
                if (scanresult.MeasureType == MeasureTypes.Multiaverage || scanresult.MeasureType == MeasureTypes.Multi2D)
                {
                    int totalScans = scanresult.TotalResults;
                    textValue = totalScans.ToString() + " Scans";
                }
                else if (scanresult.ParentNode.MeasureType == MeasureTypes.Multiaverage ||
                    scanresult.ParentNode.MeasureType == MeasureTypes.Multi2D)
                {
                    int totalScans = scanresult.ScanNumber;
                    textValue = totalScans.ToString() + "\\" + scanresult.TotalResults.ToString();
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Scan Index",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                if (scanresult.MeasureType == MeasureTypes.Multiaverage || scanresult.MeasureType == MeasureTypes.Multi2D)
                {
                    // The multi average grade comes from the node itself or from its direct
                    // parent, whichever is the Multiaverage or Multi2D node.
                    textValue = scanresult.FormatGrade(scanresult.ScanReflectanceProfileClassNumber.ToString("F1"));
                }
                else if (scanresult.ParentNode.MeasureType == MeasureTypes.Multiaverage || scanresult.ParentNode.MeasureType == MeasureTypes.Multi2D)
                {

                    textValue = scanresult.FormatGrade(scanresult.ParentNode.ScanReflectanceProfileClassNumber.ToString("F1"));
                }

            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Multi Average Grade",
                textValue, true, columnsArray, csvSep);
            try
            {
                // The raw class number is written with one decimal and without FormatGrade. The
                // next column gives the same number through BasicFunctions.ToAnsiGrade.
                textValue = scanresult.ScanReflectanceProfileClassNumber.ToString("F1");
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "SRP Grade",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = BasicFunctions.ToAnsiGrade(scanresult.ScanReflectanceProfileClassNumber);
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "SRP Grade ANSI",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = scanresult.ResultID.ToString();
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "ID",
                textValue, true, columnsArray, csvSep);

            try
            {
                textValue = "";
                // The multi average ID is the ResultID of whichever of node or parent is the
                // Multiaverage or Multi2D node; otherwise the cell is empty.
                if (scanresult.MeasureType == MeasureTypes.Multiaverage || scanresult.MeasureType == MeasureTypes.Multi2D)
                {
                    textValue = scanresult.ResultID.ToString();
                }
                else if (scanresult.ParentNode.MeasureType == MeasureTypes.Multiaverage ||
                    scanresult.ParentNode.MeasureType == MeasureTypes.Multi2D)
                {
                    textValue = scanresult.ParentNode.ResultID.ToString();
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Multi Average ID",
                textValue, true, columnsArray, csvSep);

            try
            {
                textValue = "";
                // The stacked ID follows the same node, parent, grandparent search as the other
                // stacked columns.
                if (scanresult.MeasureType == MeasureTypes.Stacked15416)
                {
                    textValue = scanresult.ResultID.ToString();
                }
                else if (scanresult.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                {
                    textValue = scanresult.ParentNode.ResultID.ToString();
                }
                else if (scanresult.ParentNode.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                {
                    textValue = scanresult.ParentNode.ParentNode.ResultID.ToString();
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Stacked ID",
                textValue, true, columnsArray, csvSep);

            try
            {
                // The composite ID is taken from curScanResult, so it depends on
                // isOneRowOneMeasure like the other composite columns.
                if (curScanResult.MeasureType == MeasureTypes.Composite)
                {
                    textValue = curScanResult.ResultID.ToString();

                }
                else
                {
                    textValue = "";
                }

            } catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Composite ID",
                textValue, true, columnsArray, csvSep);

            try
            {
                // A NoDecode status light overrides the numeric grade with the text "Not decoded";
                // otherwise DecodeGradeNumber is formatted with no decimals.
                if (scanresult.StatusLight == ResultLights.NoDecode)
                {
                    textValue = "Not decoded";
                }
                else
                {
                    textValue = scanresult.FormatGrade(scanresult.DecodeGradeNumber.ToString("F0"));
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Decode",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                // The type tests pick the concrete result class; a node that is neither ScanResult
                // nor Scan2DResult leaves the cell empty.
                if (scanresult is ScanResult)
                {
                    textValue = (scanresult as ScanResult).SymbolContrast.ValueString;
                }
                else if (scanresult is Scan2DResult)
                {
                    textValue = (scanresult as Scan2DResult).SymbolContrast.ValueString;
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "SC [%]",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                // ScanResult grades are built with FormatGrade from the grade and its decimal
                // places, while Scan2DResult supplies a ready GradeStr.
                if (scanresult is ScanResult)
                {
                    ScanResult node = scanresult as ScanResult;
                    textValue = scanresult.FormatGrade(node.SymbolContrast.Grade, node.SymbolContrast.GradeDecimalPlace, true);
                }
                else if (scanresult is Scan2DResult)
                {
                    textValue = (scanresult as Scan2DResult).SymbolContrast.GradeStr;
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "SC Grade",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                // Only ScanResult has a modulation value here; a Scan2DResult writes an empty
                // value cell but still fills the grade column below.
                if (scanresult is ScanResult)
                {
                    textValue = (scanresult as ScanResult).Modulation.ValueString;
                }
                else if (scanresult is Scan2DResult)
                {
                    textValue = "";
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Modultaion [%]",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                if (scanresult is ScanResult)
                {
                    ScanResult node = scanresult as ScanResult;
                    textValue = scanresult.FormatGrade(node.Modulation.Grade, node.Modulation.GradeDecimalPlace, true);
                }
                else if (scanresult is Scan2DResult)
                {
                    textValue = (scanresult as Scan2DResult).Modulation.GradeStr;
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Modultaion Grade",
                textValue, true, columnsArray, csvSep);

            try
            {
                textValue = "";
                // Rmax and Rmin are written only for Single and Single2D measurements. ScanResult
                // supplies Rs_SC and Rb_SC, and Scan2DResult supplies its Rmax and Rmin strings
                // directly.
                if (scanresult.MeasureType == MeasureTypes.Single2D || scanresult.MeasureType == MeasureTypes.Single)
                {
                    if (scanresult is ScanResult)
                    {

                        textValue = (scanresult as ScanResult).Rs_SC.ValueString;
                    }
                    else if (scanresult is Scan2DResult)
                    {
                        textValue = (scanresult as Scan2DResult).Rmax;
                    }
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Rmax [%]",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                if (scanresult.MeasureType == MeasureTypes.Single2D || scanresult.MeasureType == MeasureTypes.Single)
                {
                    if (scanresult is ScanResult)
                    {

                        textValue = (scanresult as ScanResult).Rb_SC.ValueString;
                    }
                    else if (scanresult is Scan2DResult)
                    {
                        textValue = (scanresult as Scan2DResult).Rmin;
                    }
                }
            }
            catch
            {
                textValue = "";

            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Rmin [%]",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                // For a node that is not a Scan2DResult the cast gives null, the member access
                // throws, and the catch leaves the cell empty.
                Scan2DResult node = scanresult as Scan2DResult;
                // A position is written only for non-Multi2D, non-DPM nodes with a non-empty X
                // index, as in "X: 12, Y: 40".
                if (node.MeasureType != MeasureTypes.Multi2D && !node.IsDPM &&
                    node.RmaxIndexX.Length > 0)
                {
                    textValue = "X: " + node.RmaxIndexX + ", Y: " + node.RmaxIndexY;
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Position of Rmax in 2D Image",
                textValue, true, columnsArray, csvSep);
            try
            {
                textValue = "";
                Scan2DResult node = scanresult as Scan2DResult;
                // Same conditions as the Rmax position, checked against the Rmin indices.
                if (node.MeasureType != MeasureTypes.Multi2D && !node.IsDPM &&
                    node.RminIndexX.Length > 0)
                {
                    textValue = "X: " + node.RminIndexX + ", Y: " + node.RminIndexY;
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Position of Rmin in 2D Image",
                textValue, true, columnsArray, csvSep);

            //Additional Values

            try
            {
                // IsNegativeSymbol is tri-state: a negative value gives an empty cell, 0 gives
                // "False", and anything above 0 gives "True".
                if (scanresult.IsNegativeSymbol >= 0)
                {
                    textValue = scanresult.IsNegativeSymbol > 0 ? "True" : "False";
                }
                else
                {
                    textValue = "";
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Is Negative Symbol",
                textValue, true, columnsArray, csvSep);

            try
            {
                // Uses the same tri-state reading as IsNegativeSymbol: below 0 gives empty, 0
                // gives "False", above 0 gives "True".
                if (scanresult.IsMirroredSymbol >= 0)
                {
                    textValue = scanresult.IsMirroredSymbol > 0 ? "True" : "False";
                }
                else
                {
                    textValue = "";
                }
            }
            catch
            {
                textValue = "";
            }
            checkAndSetColumnForCSVExport(ref headerBuilder, ref contentBuilder, "Is Mirrored Symbol",
                textValue, true, columnsArray, csvSep);

            // The builders are flushed into the ref strings here, because the following helpers
            // receive the strings, not the builders.
            csvHeader = headerBuilder.ToString();
            csvContent = contentBuilder.ToString();
            // The 1D, 2D and administrative/comment helpers run in this order, each with the same
            // columnsArray, so their columns follow the ones built above.
            Create1DCSVString(ref csvHeader, ref csvContent, scanresult, administrative, comment, columnsArray);

            Create2DCSVString(ref csvHeader, ref csvContent, scanresult, administrative, comment, columnsArray);
            
            // The administrative and comment section receives curScanResult, not scanresult, so in
            // root mode it describes the root symbol node.
            CreateADBandCommentString(ref csvHeader, ref csvContent, curScanResult, administrative, comment, columnsArray);
            // Only one trailing separator is removed: "A;B;" becomes "A;B". LastIndexOf finds the
            // final occurrence, which is the trailing one because the string ends with it, and
            // Remove drops it and everything after it.
            if (csvHeader.EndsWith(csvSep))
            {
                int lastSepIndex = csvHeader.LastIndexOf(csvSep);
                csvHeader = csvHeader.Remove(lastSepIndex);
            }
            // The content line is trimmed the same way, separately from the header, so a trailing
            // separator is removed from each line on its own.
            if (csvContent.EndsWith(csvSep))
            {
                int lastSepIndex = csvContent.LastIndexOf(csvSep);
                csvContent = csvContent.Remove(lastSepIndex);
            }
        }
    }
}
