/*
 * Builds the short-form result tables for a printed 2D symbol report as strings of print
 * instructions. Most cells come from SpecialSymbol.SetFormatString with text, alignment, width,
 * color, font size and an optional style; a tab separates cells and a newline ends a row.
 * CreateCompositeTable handles composite results: decode, structure check, code compare and scan
 * link rows, then a block for the primary and secondary components picked from the first two child
 * results by measure type, then the total grade. CreateCrossStackedISOTable handles single-measure
 * results whose first child holds the individual scans, laying out one column per scan and one row
 * per graded parameter. Both methods return an empty string for null or mismatched input, and most
 * labels go through Localizator.Translate with an English fallback text.
 */
using System.ComponentModel;
using System.Drawing;
using Ixberel.IO.Localization;
using Verifier.Device;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
    /// <summary>Implements the print document for saving a image of the short result table for 2D-Symbols.</summary>
    public partial class Text2DShortPrintDocument : System.Drawing.Printing.PrintDocument
    {
        /// <summary>Creates the composite table that represent in short form the just the results.</summary>
        /// <param name="devcontext">The devcontext.</param>
        /// <param name="totalWidth">Width of the free print area on the document.</param>
        /// <param name="scanResult">The scan result. It must be composite scan</param>
        /// <returns>string with formated data as print instructions.</returns>
        private string CreateCompositeTable(IDeviceContext devcontext, int totalWidth, ResultNode scanResult)
        {
            // Accumulates the whole table in data by concatenation. label, formattedData,
            // gradeText and style are scratch values reused row after row. formattedData holds a
            // color name in most rows, but inside the component blocks it also holds the symbology
            // and code content text.
            string data = "";
            string label = "";
            string formattedData = "";
            string gradeText = "";

            // intend holds three spaces that prefix the Symbology and Code Content labels so they
            // read as sub-rows of a component.
            string intend = "   ";
            // Width values handed to SetFormatString for the label cell and the data cell of every
            // row in this table.
            int widthLabelColumn = 30;
            int widthDataColumn = 70;

            // Used only by PrintStringWithManyRows for the code content rows; for example a
            // totalWidth of 800 gives 520, because the cast truncates 800 * 0.65.
            int widthLogo = (int)(totalWidth * 0.65f);

            int style = 0;
            // Null input and any measure type other than Composite both yield an empty string, so
            // nothing is printed for them.
            if (scanResult == null)
            {
                return "";
            }
            if (scanResult.MeasureType != MeasureTypes.Composite)
            {
                return "";
            }

            label = Localizator.Translate("SymbolResult.Text.Decode", "Decode");
            data += SpecialSymbol.SetFormatString(label, "Left", widthLabelColumn, "Black", 8) + "\t";
            // A decode grade below the selected grade is printed red with style 2, otherwise blue
            // with style 0; for example decode 2 against selected 3 is red, while 3 against 3 is
            // blue.
            if (scanResult.DecodeGradeNumber < scanResult.SelectedGradeNumber)
            {
                formattedData = "Red";
                style = 2;
            }
            else
            {
                formattedData = "Blue";
                style = 0;
            }
            data += SpecialSymbol.SetFormatString(scanResult.DecodeGradeNumber.ToString(), "Left", widthDataColumn, formattedData, 8, style) + "\n";

            // The structure check row appears only when its status carries the Grade flag. The
            // grade text gets a translated Fail or Pass suffix chosen by IsError, giving the
            // formatted grade followed by (Fail) or (Pass).
            if (scanResult.StructureCheck != null && (scanResult.StructureCheck.CheckStatus & ResultStatus.Grade) != 0)
            {
                // Unlike the other rows, this label is taken from the check itself rather than
                // from Localizator.
                label = scanResult.StructureCheck.TextLabelShort;
                data += SpecialSymbol.SetFormatString(label, "Left", widthLabelColumn, "Black", 8) + "\t";
                gradeText = scanResult.FormatGrade(scanResult.StructureCheck.Grade.ToString());
                if (scanResult.StructureCheck.IsError)
                {
                    style = 2;
                    formattedData = "Red";
                    gradeText += " (" + Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") + ")";
                }
                else
                {
                    style = 0;
                    formattedData = "Blue";
                    gradeText += " (" + Localizator.Translate("SymbolResult.Text.Light.Good", "Pass") + ")";
                }
                data += SpecialSymbol.SetFormatString(gradeText, "Left", widthDataColumn, formattedData, 8, style) + "\n";
            }

            // The code compare row needs all three flags IsParam, Calculate and Report set at
            // once; if any one is missing the row is left out.
            if (scanResult.CodeCompare != null &&
                (scanResult.CodeCompare.ResultStati & (ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.Report)) == (ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.Report))
            {
                label = Localizator.Translate("SymbolResult.Text.CodeCompare", "Code Compare");
                data += SpecialSymbol.SetFormatString(label, "Left", widthLabelColumn, "Black", 8) + "\t";
                
                gradeText = "";

                // Any Value other than exactly 1 counts as a failed compare. With the Grade flag
                // the cell reads the formatted grade plus (Fail) in red; without it the cell shows
                // only the word Fail in brown. Style is 2 in both cases.
                if (scanResult.CodeCompare.Value != 1f)
                {
                    style = 2;
                    gradeText = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
                    if ((scanResult.CodeCompare.ResultStati & ResultStatus.Grade) != 0)
                    {
                        formattedData = "Red";
                        gradeText = scanResult.FormatGrade(scanResult.CodeCompare.Grade.ToString()) + " (" + gradeText + ")";
                    }
                    else
                    {
                        formattedData = "Brown";
                    }
                }
                else
                {
                    // Pass case: blue with style 0. The grade prefix is added only when the Grade
                    // flag is present, so the cell reads either the formatted grade followed by
                    // (Pass) or just Pass.
                    formattedData = "Blue";
                    style = 0;
                    gradeText = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
                    if ((scanResult.CodeCompare.ResultStati & ResultStatus.Grade) != 0)
                    {
                        gradeText = scanResult.FormatGrade(scanResult.CodeCompare.Grade.ToString()) + " (" + gradeText + ")";
                    }
                }
                data += SpecialSymbol.SetFormatString(gradeText, "Left", widthDataColumn, formattedData, 8, style) + "\n";
            }

            // The scan link row follows the same Grade-flag and IsError pattern as the structure
            // check row, but its label is fixed English text and is not translated.
            if (scanResult.ScanLinkRes != null &&
                (scanResult.ScanLinkRes.Status & ResultStatus.Grade) != 0)
            {
                label = "Scan Link";
                data += SpecialSymbol.SetFormatString(label, "Left", widthLabelColumn, "Black", 8) + "\t";
                gradeText = scanResult.FormatGrade(scanResult.ScanLinkRes.Grade.ToString());
                if (scanResult.ScanLinkRes.IsError)
                {
                    style = 2;
                    formattedData = "Red";
                    gradeText += " (" + Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") + ")";
                }
                else
                {
                    style = 0;
                    formattedData = "Blue";
                    gradeText += " (" + Localizator.Translate("SymbolResult.Text.Light.Good", "Pass") + ")";
                }
                data += SpecialSymbol.SetFormatString(gradeText, "Left", widthDataColumn, formattedData, 8, style) + "\n";
            }

            // A blank spacer row separates the symbol-level rows from the component block.
            data += SpecialSymbol.SetFormatString(" ", "Left", widthLabelColumn, "Black", 8) + "\n";
            label = Localizator.Translate("SymbolResult.Text.PrimaryComponent", "Primary Component");
            data += SpecialSymbol.SetFormatString(label, "Left", widthLabelColumn, "Black", 8) + "\t";
            // Components are read only when there are at least two child results, and only the
            // first two are examined. With fewer, the method appends nothing after this label's
            // tab.
            if (scanResult.ChildResults != null && scanResult.ChildResults.Count > 1)
            {
                ResultNode optChildNode = null;
                // The primary component is the first of the two children whose measure type is not
                // Single. If both are Single, optChildNode stays null and a blank cell is printed
                // instead.
                if (scanResult.ChildResults[0].MeasureType != MeasureTypes.Single)
                {
                    optChildNode = scanResult.ChildResults[0];
                }
                else if (scanResult.ChildResults[1].MeasureType != MeasureTypes.Single)
                {
                    optChildNode = scanResult.ChildResults[1];
                }
                if (optChildNode != null)
                {
                    // Same red/blue rule as the decode row, but applied to the child's own scan
                    // reflectance profile class. F1 prints one decimal in the current culture, so
                    // 3 becomes 3.0.
                    if (optChildNode.ScanReflectanceProfileClassNumber < optChildNode.SelectedGradeNumber)
                    {
                        formattedData = "Red";
                        style = 2;
                    }
                    else
                    {
                        formattedData = "Blue";
                        style = 0;
                    }
                    data += SpecialSymbol.SetFormatString(optChildNode.ScanReflectanceProfileClassNumber.ToString("F1"), "Left", widthDataColumn, formattedData, 8, style) + "\n";
                    label = intend + Localizator.Translate("SymbolResult.Text.Symbology", "Symbology") + ":";
                    data += SpecialSymbol.SetFormatString(label, "Left", widthLabelColumn, "Black", 8) + "\t";
                    // Symbologies.None prints a single space so the cell still takes its width.
                    // Otherwise the child's SymbologyName is preferred over the enum name. That
                    // text is then passed by ref to Translate under a key built from the enum
                    // name, and the cell shows formattedData as it stands after that call.
                    if (optChildNode.Symbology == Symbologies.None)
                    {
                        formattedData = " ";
                    }
                    else
                    {
                        formattedData = string.IsNullOrEmpty(optChildNode.SymbologyName) ? optChildNode.Symbology.ToString() : optChildNode.SymbologyName;
                        Localizator.Translate("Symbology.Text." + optChildNode.Symbology.ToString(), ref formattedData);
                    }
                    data += SpecialSymbol.SetFormatString(formattedData, "Left", widthDataColumn, "Blue", 8) + "\n";
                    label = intend + Localizator.Translate("SymbolResult.Text.CodeContentHR", "Code Content (HR)") + ":";
                    // No tab follows this label, and no newline is added after the returned text.
                    // This method appends nothing beyond the string that PrintStringWithManyRows
                    // returns for the code content, built from the data column width, widthLogo
                    // and the color Blue.
                    data += SpecialSymbol.SetFormatString(label, "Left", widthLabelColumn, "Black", 8);
                    // A null or empty HumanRead is replaced by one space.
                    if (string.IsNullOrEmpty(optChildNode.HumanRead))
                    {
                        formattedData = " ";
                    }
                    else
                    {
                        formattedData = optChildNode.HumanRead;
                    }
                    label = PrintStringWithManyRows(devcontext, formattedData, 8, widthDataColumn, widthLogo, true, "Blue");
                    data += label;
                }
                else
                {
                    // Neither of the first two children is non-Single: an empty data cell closes
                    // the row.
                    data += SpecialSymbol.SetFormatString(" ", "Left", widthDataColumn, "Black", 8) + "\n";
                }
            }
            

            // The Secondary Component label is written whether or not any children exist.
            label = Localizator.Translate("SymbolResult.Text.SecondaryComponent", "Secondary Component");
            data += SpecialSymbol.SetFormatString(label, "Left", widthLabelColumn, "Black", 8) + "\t";
            if (scanResult.ChildResults != null && scanResult.ChildResults.Count > 1)
            {
                ResultNode optChildNode = null;
                // The secondary component is the first of the first two children whose measure
                // type is Single, the mirror of the primary choice. When both children are Single,
                // the first one becomes secondary and no primary is printed.
                if (scanResult.ChildResults[0].MeasureType == MeasureTypes.Single)
                {
                    optChildNode = scanResult.ChildResults[0];
                }
                else if (scanResult.ChildResults[1].MeasureType == MeasureTypes.Single)
                {
                    optChildNode = scanResult.ChildResults[1];
                }
                if (optChildNode != null)
                {
                    // Prints the same three rows as the primary block for this child: class
                    // number, symbology and code content.
                    if (optChildNode.ScanReflectanceProfileClassNumber < optChildNode.SelectedGradeNumber)
                    {
                        formattedData = "Red";
                        style = 2;
                    }
                    else
                    {
                        formattedData = "Blue";
                        style = 0;
                    }
                    data += SpecialSymbol.SetFormatString(optChildNode.ScanReflectanceProfileClassNumber.ToString("F1"), "Left", widthDataColumn, formattedData, 8, style) + "\n";
                    label = intend + Localizator.Translate("SymbolResult.Text.Symbology", "Symbology") + ":";
                    data += SpecialSymbol.SetFormatString(label, "Left", widthLabelColumn, "Black", 8) + "\t";
                    if (optChildNode.Symbology == Symbologies.None)
                    {
                        formattedData = " ";
                    }
                    else
                    {
                        formattedData = string.IsNullOrEmpty(optChildNode.SymbologyName) ? optChildNode.Symbology.ToString() : optChildNode.SymbologyName;
                        Localizator.Translate("Symbology.Text." + optChildNode.Symbology.ToString(), ref formattedData);
                    }
                    data += SpecialSymbol.SetFormatString(formattedData, "Left", widthDataColumn, "Blue", 8) + "\n";
                    label = intend + Localizator.Translate("SymbolResult.Text.CodeContentHR", "Code Content (HR)") + ":";
                    data += SpecialSymbol.SetFormatString(label, "Left", widthLabelColumn, "Black", 8);
                    if (string.IsNullOrEmpty(optChildNode.HumanRead))
                    {
                        formattedData = " ";
                    }
                    else
                    {
                        formattedData = optChildNode.HumanRead;
                    }
                    label = PrintStringWithManyRows(devcontext, formattedData, 8, widthDataColumn, widthLogo, true, "Blue");
                    data += label;
                }
                else
                {
                    data += SpecialSymbol.SetFormatString(" ", "Left", widthDataColumn, formattedData, 8) + "\n";
                }
            }

            // A blank row separates the component block from the total grade.
            data += SpecialSymbol.SetFormatString(" ", "Left", widthDataColumn, formattedData, 8) + "\n";
            
            // The total grade label uses style 1. Its value is blue with style 1 when StatusLight
            // is Good and red with style 3 for any other light, printed with one decimal, so 2.5
            // stays 2.5.
            label = Localizator.Translate("SymbolResult.Text.TotalGradeClass", "Total grade class") + ":";
            label = SpecialSymbol.SetFormatString(label, "Left", widthLabelColumn, "Black", 8, 1) + "\t";
            formattedData = scanResult.StatusLight == ResultLights.Good ? "Blue" : "Red";
            style = scanResult.StatusLight == ResultLights.Good ? 1 : 3;
            label += SpecialSymbol.SetFormatString(scanResult.ScanReflectanceProfileClassNumber.ToString("F1"), "Left", widthDataColumn, formattedData, 8, style) ;
            data += label + "\n";

            return data;
        }

        /// <summary>Creates the a table that represent in short form the just the results from the cross-stacked 2D symbols.</summary>
        /// <param name="scanResult">The scan result.</param>
        /// <returns>string with formated data as print instructions.</returns>
        private string CreateCrossStackedISOTable(ResultNode scanResult)
        {
            // Builds a grid with one column per scan. The first cell of each row is a label of
            // width 20, and each scan adds a tab plus a cell of width column, so the cells in
            // every row line up under the Scan header row.
            string data = "";
            string label = "";
            // Width of every per-scan cell.
            int column = 3;

            // Null input or any measure type other than Single returns an empty string.
            if (scanResult == null)
            {
                return "";
            }
            if (scanResult.MeasureType != MeasureTypes.Single)
            {
                return "";
            }

            // Header: a blank spacer row followed by the translated title in style 1. This header
            // is all that is returned when the per-scan data cannot be reached.
            data += SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 8) + "\n";
            label = Localizator.Translate("SymbolResult.Text.ISO15416Parameters", "ISO 15416 Parameters");
            label = SpecialSymbol.SetFormatString(label, "Left", 35, "Black", 8, 1) + "\n";
            data += label;

            ScanResult crossScanResult = null;
            // The scans are the ChildResults of the first child. An empty scan list discards even
            // the header and returns an empty string. Any exception here, such as no first child,
            // a first child that is not a ScanResult, or a null list, is swallowed, and the checks
            // below then return the header alone.
            try
            {
                crossScanResult = scanResult.ChildResults[0] as ScanResult;
                if (crossScanResult.ChildResults.Count == 0)
                {
                    return "";
                }
            }
            catch
            {
            }
            // If either check fails, only the header is returned. Past this point
            // crossScanResult.ChildResults is known not to be null, and the final row relies on
            // that outside any try block.
            if (crossScanResult == null)
            {
                return data;
            }
            if (crossScanResult.ChildResults == null)
            {
                return data;
            }

            // Size-4 blank rows act as thin spacers between sections.
            data += SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4) + "\n";
            label = Localizator.Translate("SymbolResult.Text.Scan", "Scan") + ":";
            data += SpecialSymbol.SetFormatString(label, "Left", 20, "Black", 8);
            // Header row: each scan contributes its ScanNumber as the column heading, in list
            // order.
            for (int index = 0; index < crossScanResult.ChildResults.Count; index++)
            {
                data += "\t";
                data += SpecialSymbol.SetFormatString(crossScanResult.ChildResults[index].ScanNumber.ToString(), "Left", column, "Blue", 8);
            }
            data += "\n";

            data += SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4) + "\n";
            // Each parameter row appears only when the combined result has that parameter. For
            // Decode a non-null string is enough, while the graded parameters below also need a
            // non-null GradeStr.
            if (crossScanResult.Decode != null)
            {
                label = Localizator.Translate("SymbolResult.Text.Decode", "Decode") + ":";
                data += SpecialSymbol.SetFormatString(label, "Left", 20, "Black", 8);
                try
                {
                    for (int index = 0; index < crossScanResult.ChildResults.Count; index++)
                    {
                        // Children that are not ScanResult become null through as and fall to the
                        // placeholder branch.
                        var childScan = crossScanResult.ChildResults[index] as ScanResult;
                        data += "\t";
                        if (childScan != null && childScan.Decode != null)
                        {
                            // A decode error prints the decode text red with style 1; a good
                            // decode prints it blue.
                            if (childScan.IsDecodeError)
                            {
                                data += SpecialSymbol.SetFormatString(childScan.Decode, "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(childScan.Decode, "Left", column, "Blue", 8);
                            }
                        }
                        else
                        {
                            // Placeholder rule shared by every row: a missing child or missing
                            // value prints ND in red when its index is below the combined
                            // ScanNumber, and a blank otherwise. With ScanNumber 4 and six
                            // children, indices 0 to 3 show ND and indices 4 and 5 stay blank.
                            if (index <= crossScanResult.ScanNumber - 1)
                            {
                                data += SpecialSymbol.SetFormatString("ND", "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(" ", "Left", column, "Blue", 8);
                            }
                        }
                    }
                }
                catch
                {
                    //Used data are not all available.
                }
                // The newline is added even when the catch ended the loop early. A row cut short
                // keeps the cells written before the exception, and the next row still starts on a
                // new line.
                data += "\n";
            }

            // Each child cell is red with style 1 when its parameter's IsError is set and blue
            // otherwise. Symbol contrast, modulation, defect and decodability use the FormatGrade
            // overload that takes the grade, its GradeDecimalPlace and false. Edge contrast and
            // Rmin/Rmax use the overload that takes the grade as a string.
            if (crossScanResult.SymbolContrast != null && crossScanResult.SymbolContrast.GradeStr != null)
            {
                label = Localizator.Translate("SymbolResult.Text.Symbolcontrast", "Symbolcontrast") + ":";
                data += SpecialSymbol.SetFormatString(label, "Left", 20, "Black", 8);
                try
                {
                    for (int index = 0; index < crossScanResult.ChildResults.Count; index++)
                    {
                        var childScan = crossScanResult.ChildResults[index] as ScanResult;
                        data += "\t";
                        if (childScan != null && childScan.SymbolContrast.GradeStr != null)
                        {
                            if (childScan.SymbolContrast.IsError)
                            {
                                data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.SymbolContrast.Grade, childScan.SymbolContrast.GradeDecimalPlace, false), "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.SymbolContrast.Grade, childScan.SymbolContrast.GradeDecimalPlace, false), "Left", column, "Blue", 8);
                            }
                        }
                        else
                        {
                            if (index <= crossScanResult.ScanNumber - 1)
                            {
                                data += SpecialSymbol.SetFormatString("ND", "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(" ", "Left", column, "Blue", 8);
                            }
                        }
                    }
                }
                catch
                {
                    //Used data are not all available.
                }
                data += "\n";
            }

            // For edge contrast, a child cell only needs the child's EdgeContrast to exist, not
            // its GradeStr, before its grade is formatted from a string.
            if (crossScanResult.EdgeContrast != null && crossScanResult.EdgeContrast.GradeStr != null)
            {
                label = Localizator.Translate("SymbolResult.Text.Edgecontrast", "Edgecontrast") + ":";
                data += SpecialSymbol.SetFormatString(label, "Left", 20, "Black", 8);
                try
                {
                    for (int index = 0; index < crossScanResult.ChildResults.Count; index++)
                    {
                        var childScan = crossScanResult.ChildResults[index] as ScanResult;
                        data += "\t";
                        if (childScan != null && childScan.EdgeContrast != null)
                        {
                            if (childScan.EdgeContrast.IsError)
                            {
                                data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.EdgeContrast.Grade.ToString()), "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.EdgeContrast.Grade.ToString()), "Left", column, "Blue", 8);
                            }
                        }
                        else
                        {
                            if (index <= crossScanResult.ScanNumber - 1)
                            {
                                data += SpecialSymbol.SetFormatString("ND", "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(" ", "Left", column, "Blue", 8);
                            }
                        }
                    }
                }
                catch
                {
                    //Used data are not all available.
                }
                data += "\n";
            }

            // Modulation row: same layout, and the grade keeps the decimal places the parameter
            // itself reports.
            if (crossScanResult.Modulation != null && crossScanResult.Modulation.GradeStr != null)
            {
                label = Localizator.Translate("SymbolResult.Text.Modulation", "Modulation") + ":";
                data += SpecialSymbol.SetFormatString(label, "Left", 20, "Black", 8);
                try
                {
                    for (int index = 0; index < crossScanResult.ChildResults.Count; index++)
                    {
                        var childScan = crossScanResult.ChildResults[index] as ScanResult;
                        data += "\t";
                        if (childScan != null && childScan.Modulation != null)
                        {
                            if (childScan.Modulation.IsError)
                            {
                                data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.Modulation.Grade, childScan.Modulation.GradeDecimalPlace, false), "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.Modulation.Grade, childScan.Modulation.GradeDecimalPlace, false), "Left", column, "Blue", 8);
                            }
                        }
                        else
                        {
                            if (index <= crossScanResult.ScanNumber - 1)
                            {
                                data += SpecialSymbol.SetFormatString("ND", "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(" ", "Left", column, "Blue", 8);
                            }
                        }
                    }
                }
                catch
                {
                    //Used data are not all available.
                }
                data += "\n";
            }

            // Rmin/Rmax row, formatted from the grade's string form like edge contrast.
            if (crossScanResult.RminRmax != null && crossScanResult.RminRmax.GradeStr != null)
            {
                label = Localizator.Translate("SymbolResult.Text.RminRmax", "Rmin/Rmax") + ":";
                data += SpecialSymbol.SetFormatString(label, "Left", 20, "Black", 8);
                try
                {
                    for (int index = 0; index < crossScanResult.ChildResults.Count; index++)
                    {
                        var childScan = crossScanResult.ChildResults[index] as ScanResult;
                        data += "\t";
                        if (childScan != null && childScan.RminRmax != null)
                        {
                            if (childScan.RminRmax.IsError)
                            {
                                data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.RminRmax.Grade.ToString()), "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.RminRmax.Grade.ToString()), "Left", column, "Blue", 8);
                            }
                        }
                        else
                        {
                            if (index <= crossScanResult.ScanNumber - 1)
                            {
                                data += SpecialSymbol.SetFormatString("ND", "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(" ", "Left", column, "Blue", 8);
                            }
                        }
                    }
                }
                catch
                {
                    //Used data are not all available.
                }
                data += "\n";
            }

            // Defect row, formatted with the parameter's own decimal places.
            if (crossScanResult.Defect != null && crossScanResult.Defect.GradeStr != null)
            {
                label = Localizator.Translate("SymbolResult.Text.Defect", "Defect") + ":";
                data += SpecialSymbol.SetFormatString(label, "Left", 20, "Black", 8);
                try
                {
                    for (int index = 0; index < crossScanResult.ChildResults.Count; index++)
                    {
                        var childScan = crossScanResult.ChildResults[index] as ScanResult;
                        data += "\t";
                        if (childScan != null && childScan.Defect != null)
                        {
                            if (childScan.Defect.IsError)
                            {
                                data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.Defect.Grade, childScan.Defect.GradeDecimalPlace, false), "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.Defect.Grade, childScan.Defect.GradeDecimalPlace, false), "Left", column, "Blue", 8);
                            }
                        }
                        else
                        {
                            if (index <= crossScanResult.ScanNumber - 1)
                            {
                                data += SpecialSymbol.SetFormatString("ND", "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(" ", "Left", column, "Blue", 8);
                            }
                        }
                    }
                }
                catch
                {
                    //Used data are not all available.
                }
                data += "\n";
            }

            // Decodability row, the last graded parameter, formatted the same way as defect.
            if (crossScanResult.Decodability != null && crossScanResult.Decodability.GradeStr != null)
            {
                label = Localizator.Translate("SymbolResult.Text.Decodability", "Decodability") + ":";
                data += SpecialSymbol.SetFormatString(label, "Left", 20, "Black", 8);
                try
                {
                    for (int index = 0; index < crossScanResult.ChildResults.Count; index++)
                    {
                        var childScan = crossScanResult.ChildResults[index] as ScanResult;
                        data += "\t";
                        if (childScan != null && childScan.Decodability != null)
                        {
                            if (childScan.Decodability.IsError)
                            {
                                data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.Decodability.Grade, childScan.Decodability.GradeDecimalPlace, false), "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.Decodability.Grade, childScan.Decodability.GradeDecimalPlace, false), "Left", column, "Blue", 8);
                            }
                        }
                        else
                        {
                            if (index <= crossScanResult.ScanNumber - 1)
                            {
                                data += SpecialSymbol.SetFormatString("ND", "Left", column, "Red", 8, 1);
                            }
                            else
                            {
                                data += SpecialSymbol.SetFormatString(" ", "Left", column, "Blue", 8);
                            }
                        }
                    }
                }
                catch
                {
                    //Used data are not all available.
                }
                data += "\n";
            }

            // The SRP grade row is printed in every case and has a cell for each child, whether or
            // not any parameter row appeared.
            data += SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4) + "\n";
            label = Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", "SRP Grade") + ":";
            data += SpecialSymbol.SetFormatString(label, "Left", 20, "Black", 8);
            try
            {
                for (int index = 0; index < crossScanResult.ChildResults.Count; index++)
                {
                    var childScan = crossScanResult.ChildResults[index] as ScanResult;
                    data += "\t";
                    if (childScan != null)
                    {
                        // A child whose light is not Good is printed red with style 1, using one
                        // decimal place when IsISO2016 is set and none otherwise. A Good child is
                        // formatted from the class number's default string form, in blue.
                        if (childScan.StatusLight != ResultLights.Good)
                        {
                            data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.ScanReflectanceProfileClassNumber, childScan.IsISO2016 ? 1 : 0, false), "Left", column, "Red", 8, 1);
                        }
                        else
                        {
                            data += SpecialSymbol.SetFormatString(childScan.FormatGrade(childScan.ScanReflectanceProfileClassNumber.ToString()), "Left", column, "Blue", 8);
                        }
                    }
                    else
                    {
                        if (index <= crossScanResult.ScanNumber - 1)
                        {
                            data += SpecialSymbol.SetFormatString("ND", "Left", column, "Red", 8, 1);
                        }
                        else
                        {
                            data += SpecialSymbol.SetFormatString(" ", "Left", column, "Blue", 8);
                        }
                    }
                }
            }
            catch
            {
                //Used data are not all available.
            }
            data += "\n";

            // The final row repeats the section title as its label and places the combined SRP
            // class after a run of blank cells: ChildResults.Count / 2 blanks plus one more. With
            // 6 scans that is 3 + 1 = 4 blank cells, so the value falls in the fifth scan column;
            // because of integer division, 7 scans give the same.
            label = Localizator.Translate("SymbolResult.Text.ISO15416Parameters", "ISO 15416 Parameters") + ":";
            data += SpecialSymbol.SetFormatString(label, "Left", 20, "Black", 8) + "\t";
            for (int i = 0; i < crossScanResult.ChildResults.Count / 2; i++)
            {
                data += SpecialSymbol.SetFormatString(" ", "Left", column, "Blue", 8) + "\t";
            }
            data += SpecialSymbol.SetFormatString(" ", "Left", column, "Blue", 8) + "\t";
            // The combined value is red when the combined light is anything but Good and blue
            // otherwise. It is printed with one decimal and no style argument.
            if (crossScanResult.StatusLight != ResultLights.Good)
            {
                data += SpecialSymbol.SetFormatString(crossScanResult.ScanReflectanceProfileClassNumber.ToString("F1"), "Left", column, "Red", 8);
            }
            else
            {
                data += SpecialSymbol.SetFormatString(crossScanResult.ScanReflectanceProfileClassNumber.ToString("F1"), "Left", column, "Blue", 8);
            }
            data += "\n";

            return data;
        }

    }
}
