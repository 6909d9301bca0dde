/*
 * Builds the multi-column text table for the short 2D printout, showing each scan of a 2D symbol
 * beside the result held on the parent node. Create2DMultiTable walks a Scan2DResult parent and
 * its ChildResults. A header row lists each child's ScanNumber. Each grading parameter that is
 * present then gets one row: a label cell, one cell per child in list order, and a bracketed cell
 * built from the parent's own grade and value, which is read as stored and not computed here.
 * Every cell is produced by SpecialSymbol.SetFormatString with a colour name and a style number;
 * cells are joined with tabs, rows with newlines, and the finished table is returned as one
 * string. Row order is fixed: leading module size line, scan header, standard parameters, optional
 * parameters, total grade class, then a closing print growth value row.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Verifier.SymbolResult;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Implements a functionality to print a 2D-evaluation result in short text format.
    /// </summary>
    public partial class Text2DShortPrintDocument : PrintDocument
    {
        #region methods
        #region private
        /// <summary>
        /// Returns the grades of all scans of a 2D symbol and their averages as string to print.
        /// </summary>
        /// <param name="scanResult">The 2D scan result holding the results of the single scans.</param>
        /// <returns>The string of the results to print.</returns>
        private string Create2DMultiTable(ResultNode scanResult)
        {
            //Multi-purpose line string
            string multiLine = "";
            //Summary for preview or printout
            string returnText = "";

            //Scan result with no grades is empty
            if (scanResult == null)
            {
                // A null node yields an empty string rather than null, meaning there is nothing to
                // print; the following checks return the same empty string for a missing or empty
                // child list and for a node that is not a Scan2DResult.
                return returnText;
            }
            //and having child result list with content
            if (scanResult.ChildResults == null)
            {
                // The null check must come before the Count test below, otherwise reading Count on
                // a missing list would throw instead of returning the empty result.
                return returnText;
            }
            if (scanResult.ChildResults.Count == 0)
            {
                // With zero child scans there would be no scan columns at all, so the whole table
                // is skipped rather than printing labels with only average cells.
                return returnText;
            }

            //Defines used values
            Scan2DResult scanResult2d = scanResult as Scan2DResult;
            // Most rows read 2D-specific parameters such as SymbolContrast, ModuleSize or IsDPM
            // from the parent, so any other ResultNode subtype produces no table.
            if (scanResult2d == null)
            {
                return returnText;
            }

            // Reused by every row loop to hold the current child cast to Scan2DResult; a child of
            // another type casts to null and is then treated exactly like a child lacking the
            // parameter, falling into the missing-cell branch.
            Scan2DResult scanDigital;
            
            //Defines symbol print view properties
            string curForeground = "";
            // curForeground and curLineStyle are assigned afresh for every present cell inside
            // each loop, and missing cells pass literal values, so no colour or style carries over
            // from an earlier scan or row.
            int curLineStyle = 0;
            // Layout numbers handed to SpecialSymbol.SetFormatString: leftMargClm0 and
            // leftMargClmNext (both 28) are passed as the third argument of label cells,
            // charsPerScanClm (8) as the third argument of per-scan cells and as the fifth
            // argument of nearly every call, and charsPerOvClm (10) as the third argument of the
            // bracketed cells that end each row.
            int leftMargClm0 = 28;
            int leftMargClmNext = 28;
            int charsPerScanClm = 8;
            int charsPerOvClm = 10;
            // curMeasUnitStr is shared by all rows; every row whose bracketed cell appends a unit
            // assigns that parameter's UnitString to it first, so a unit from an earlier row never
            // shows up in a later one.
            string curMeasUnitStr = ResultNode.MicrometerShort;                                                                                                                     

            //Module size
            curMeasUnitStr = "";
            // The leading module size line needs only a module size with a ValueString; it ignores
            // the Report flag that gates the module size row further down, so the same value can
            // appear both here and in that later row.
            if (scanResult2d.ModuleSize != null)
            {
                if (scanResult2d.ModuleSize.ValueString != null)
                {
                    //Label
                    multiLine = Localizator.Translate("SymbolResult.Text.ModuleSize", "Module Size")
                        + ":";
                    // The label is passed leftMargClm0 and style 0, the same as the parameter rows
                    // below, and its tab separates it from the value cell.
                    multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0, 
                        "Black", charsPerScanClm, 0);
                    // The value cell joins ValueString and UnitString with no space and uses blue
                    // with 7 as its third argument; for example "0.35" and "mm" print as "0.35mm".
                    multiLine += "\t";

                    //Value and unit
                    multiLine += SpecialSymbol.SetFormatString(scanResult2d.ModuleSize.ValueString
                        + scanResult2d.ModuleSize.UnitString,
                        "Left", 7, "Blue", charsPerScanClm, 0);
                    
                    // After the module size line a single-space cell with 50 and 4 as its numbers
                    // forms a spacer line between this line and the scan header.
                    returnText += multiLine + "\n";
                    returnText += SpecialSymbol.SetFormatString(" ", 
                        "Left", 50, "Black", 4, 0) + "\n";
                }
            }
            
            //Scan header
            multiLine = Localizator.Translate("SymbolResult.Text.Scan", "Scan")
                + ":";
            // The header label and every scan number use style 1, while parameter-row labels use
            // style 0, which keeps the header visually apart in the formatted output.
            multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClmNext,
                "Black", charsPerScanClm, 1);
            multiLine += "\t";

            // One header cell per child, showing the child's own ScanNumber rather than its list
            // index; parameter rows add their cells in the same child order, so each column stays
            // under its number. Children numbered 1, 2 and 3 give "1", "2", "3", each followed by
            // a tab.
            for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
            {
                multiLine += SpecialSymbol.SetFormatString(
                    scanResult.ChildResults[ix].ScanNumber.ToString(), "Left",
                    charsPerScanClm, "Blue", charsPerScanClm, 1);
                // Each header cell gets a trailing tab just as every parameter cell does, so
                // header and rows have matching column counts before the average column.
                multiLine += "\t";
            }

            //Sumarize scan header
            returnText += multiLine;

            // Average or OK descritpion
            multiLine = Localizator.Translate("SymbolResult.Text.Average", "Average");
            // The average header is bracketed, e.g. "[ Average ]" once translated, to match the
            // bracketed cells that close each parameter row; it is the last cell of the header
            // line, so the newline follows directly.
            multiLine = SpecialSymbol.SetFormatString("[ " + multiLine + " ]", "Left",
                charsPerOvClm, "Black", charsPerScanClm, 1);

            //Sumarize average header
            returnText += multiLine + "\n";

            // Standard parameters
            //--------------------
            multiLine = Localizator.Translate("SymbolResult.Text.StandardParameter",
                "Standard Parameters");
            // Section heading with 43 as its third argument and style 1; it occupies a line of its
            // own with no scan cells.
            returnText += SpecialSymbol.SetFormatString(multiLine, "Left", 43,
                "Black", charsPerScanClm, 1) + "\n";

            //Decode
            if (scanResult.Decode != null)
            {
                // The decode row is gated on the parent's Decode string, read through the
                // ResultNode reference rather than scanResult2d, and its bracketed cell uses the
                // parent's DecodeGradeNumber.
                multiLine = Localizator.Translate("SymbolResult.Text.Decode",
                    "Decode") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                // Per-scan decode cells run over every child, not only over the first ScanNumber
                // children; the missing-cell branch decides between "ND" and blank.
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    // A child that is not a Scan2DResult, or has no Decode string, goes to the
                    // missing-cell branch below.
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.Decode != null)
                    {
                        //Defining line style
                        curForeground = scanDigital.IsDecodeError ? "Red" : "Blue";
                        // Decode cells have only two states: IsDecodeError gives red with style 2,
                        // otherwise blue with style 0; unlike the graded rows there is no brown
                        // warning state.
                        curLineStyle = scanDigital.IsDecodeError ? 2 : 0;
                        
                        // The cell shows the child's Decode text itself rather than a grade, so
                        // its width depends on that text.
                        multiLine += SpecialSymbol.SetFormatString(scanDigital.Decode,
                            "Left", charsPerScanClm, curForeground, charsPerScanClm,
                            curLineStyle);
                    }
                    else
                    {
                        // ix <= ScanNumber - 1 equals ix < ScanNumber, with ScanNumber read from
                        // the parent. A gap inside the expected scan count prints a red "ND" with
                        // style 2, and a gap beyond it prints a blank. With ScanNumber 3 and five
                        // children lacking data at indexes 1 and 4, index 1 shows "ND" and index 4
                        // is blank. With ScanNumber 0 every gap is blank.
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            // The blank filler passes no style number and uses blue, unlike the
                            // "ND" filler, which passes red and style 2.
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    // A tab follows every cell, whether present, "ND" or blank, so each parameter
                    // row keeps one column per child.
                    multiLine += "\t";
                }

                // DecodeGradeNumber is formatted with "F1", one decimal place in the current
                // culture, so 3 becomes "3.0" and 3.46 becomes "3.5"; the brackets mirror the
                // average header.
                multiLine += SpecialSymbol.SetFormatString("[ " + scanResult.DecodeGradeNumber.ToString("F1") + " ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                // Each finished row is appended with a newline; rows whose gate fails add nothing,
                // so the table grows only by the parameters that are present.
                returnText += multiLine + "\n";
            }

            // Symbol contrast prints only for non-DPM results with a grade string; for DPM results
            // the cell contrast row below takes its place, so when both parameters carry grades
            // IsDPM picks exactly one of them.
            if (scanResult2d.SymbolContrast != null && scanResult2d.SymbolContrast.GradeStr != null && !scanResult2d.IsDPM)
            {
                //Symbolcontrast
                curMeasUnitStr = scanResult2d.SymbolContrast.UnitString;
                multiLine = Localizator.Translate("SymbolResult.Text.Symbolcontrast",
                    "Symbolcontrast") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.SymbolContrast != null)
                    {
                        // Colour rule shared by the graded rows: start blue with style 0, switch
                        // to red with style 2 on IsError, otherwise to brown on IsWarning with
                        // style left at 0. Because IsError is tested first, a value flagged as
                        // both error and warning is shown as an error.
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.SymbolContrast.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.SymbolContrast.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        // The child's GradeStr is printed as given; the numeric grade is used only
                        // in the parent's bracketed cell.
                        multiLine += SpecialSymbol.SetFormatString(scanDigital.SymbolContrast.GradeStr,
                            "Left", charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        // Same gap rule as the decode row: "ND" in red for a scan that should
                        // exist, blank beyond ScanNumber.
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // The bracketed cell shows the parent grade plus the measured value and unit in
                // parentheses; Grade 3.0 with ValueString "82" and UnitString "%" gives "[ 3.0
                // (82%) ]".
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult2d.SymbolContrast.Grade.ToString("F1")
                    + " (" + scanResult2d.SymbolContrast.ValueString + curMeasUnitStr + ") ]", "Left", charsPerOvClm,
                    "Black", charsPerScanClm);
                // Only this symbol-contrast block or the cell-contrast block appends a contrast
                // line, depending on IsDPM.
                returnText += multiLine + "\n";
            }

            //Cell Contrast
            if (scanResult2d.CellContrast != null && scanResult2d.CellContrast.GradeStr != null && scanResult2d.IsDPM)
            {
                // Cell contrast is printed only when IsDPM is true and the parent has a grade
                // string; unit, cells and bracketed cell follow the symbol contrast pattern.
                curMeasUnitStr = scanResult2d.CellContrast.UnitString;
                multiLine = Localizator.Translate("SymbolResult.Text.CellContrast",
                    "Cell Contrast") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                // Each child is checked for its own CellContrast, so a DPM parent with a child
                // lacking the parameter still gets an "ND" or blank in that column.
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.CellContrast != null)
                    {
                        curForeground = "Blue";
                        curLineStyle = 0;
                        // Red with style 2 for errors and brown for warnings, error taking
                        // precedence, as in the symbol contrast row.
                        if (scanDigital.CellContrast.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.CellContrast.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        // The per-scan grade string is printed as stored on the child.
                        multiLine += SpecialSymbol.SetFormatString(scanDigital.CellContrast.GradeStr,
                            "Left", charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        // Gap handling is the same ScanNumber comparison used throughout the
                        // standard parameters.
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Example: Grade 2.0, ValueString "35" and UnitString "%" print "[ 2.0 (35%) ]".
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult2d.CellContrast.Grade.ToString("F1")
                    + " (" + scanResult2d.CellContrast.ValueString + curMeasUnitStr + ") ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            // This row uses the Uec parameter for its data and has its own localisation key and
            // label. It is not limited to DPM or non-DPM.
            if (scanResult2d.Uec != null && scanResult2d.Uec.GradeStr != null)
            {
                //Unused error correction
                curMeasUnitStr = scanResult2d.Uec.UnitString;
                // The label comes from the UnUsedErrorCorrection key, and the unit assigned just
                // above is appended to the parent value in the bracketed cell.
                multiLine = Localizator.Translate("SymbolResult.Text.UnUsedErrorCorrection",
                    "Unused Error Correction") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    // A child lacking Uec, or not a Scan2DResult, becomes a gap cell.
                    if (scanDigital != null && scanDigital.Uec != null)
                    {
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.Uec.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.Uec.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        multiLine += SpecialSymbol.SetFormatString(scanDigital.Uec.GradeStr,
                            "Left", charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        // Expected but missing scans are marked "ND"; columns past ScanNumber stay
                        // blank.
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Example: Uec grade 4.0 with ValueString "62" and UnitString "%" gives "[ 4.0
                // (62%) ]".
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult2d.Uec.Grade.ToString("F1")
                    + " (" + scanResult2d.Uec.ValueString + curMeasUnitStr + ") ]", "Left", charsPerOvClm,
                    "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Modulation
            if (scanResult2d.Modulation != null && scanResult2d.Modulation.GradeStr != null&&!scanResult2d.IsDPM)
            {
                // Modulation is the non-DPM row, paired with cell modulation for DPM results; its
                // bracketed cell carries only the grade, e.g. "[ 2.0 ]", which is why no unit is
                // assigned for it.
                multiLine = Localizator.Translate("SymbolResult.Text.Modulation",
                    "Modulation") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    // Per-scan modulation cells follow the same present, "ND" or blank pattern as
                    // the contrast rows.
                    if (scanDigital != null && scanDigital.Modulation != null)
                    {
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.Modulation.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.Modulation.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        // Grade strings are coloured by the child's IsError or IsWarning, not by
                        // the parent's state.
                        multiLine += SpecialSymbol.SetFormatString(scanDigital.Modulation.GradeStr,
                            "Left", charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Only the parent grade appears here, formatted with one decimal; no value or unit
                // is added.
                multiLine += SpecialSymbol.SetFormatString("[ "
                      + scanResult2d.Modulation.Grade.ToString("F1") + " ]", "Left",
                    charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Cell Modulation
            if ( scanResult2d.CellModulation != null && scanResult2d.CellModulation.GradeStr != null && scanResult2d.IsDPM)
            {
                // DPM counterpart of modulation, printed only when IsDPM is true, with the same
                // grade-only bracketed cell.
                multiLine = Localizator.Translate("SymbolResult.Text.CellModulation",
                    "Cell Modulation") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    // Each child is cast and checked separately, so mixed children are handled
                    // column by column.
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.CellModulation != null)
                    {
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.CellModulation.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.CellModulation.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        multiLine += SpecialSymbol.SetFormatString(scanDigital.CellModulation.GradeStr,
                            "Left", charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Grade-only bracketed cell, e.g. a CellModulation grade of 1 prints "[ 1.0 ]".
                multiLine += SpecialSymbol.SetFormatString("[ "
                      + scanResult2d.CellModulation.Grade.ToString("F1") + " ]", "Left",
                    charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }
            //Axial Nonuninformity
            if (scanResult2d.AxialNonuniformity != null && scanResult2d.AxialNonuniformity.GradeStr != null)
            {
                // Axial and grid nonuniformity have no IsDPM condition; each prints whenever the
                // parent has a grade string, for DPM and non-DPM results alike.
                curMeasUnitStr = scanResult2d.AxialNonuniformity.UnitString;
                multiLine = Localizator.Translate("SymbolResult.Text.AxialNonuniformity",
                    "Axial Nonuniformity") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                // Cells are produced for every child so the column count matches the header.
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.AxialNonuniformity != null)
                    {
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.AxialNonuniformity.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.AxialNonuniformity.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        // Cell text is the child's GradeStr, coloured by its error and warning
                        // flags.
                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.AxialNonuniformity.GradeStr, "Left",
                            charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // The bracketed cell combines grade, value and the unit assigned at the start of
                // this block, e.g. "[ 4.0 (0.02) ]" when the unit string is empty.
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult2d.AxialNonuniformity.Grade.ToString("F1") + " ("
                    + scanResult2d.AxialNonuniformity.ValueString + curMeasUnitStr + ") ]",
                    "Left", charsPerScanClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Grid Nonuninformity
            if (scanResult2d.GridNonuniformity != null && scanResult2d.GridNonuniformity.GradeStr != null)
            {
                // Grid nonuniformity assigns its own unit, replacing whatever axial nonuniformity
                // left in curMeasUnitStr.
                curMeasUnitStr = scanResult2d.GridNonuniformity.UnitString;
                multiLine = Localizator.Translate("SymbolResult.Text.GridNonuniformity",
                    "Grid Nonuniformity") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    // Missing or non-2D children fall through to the gap logic.
                    if (scanDigital != null && scanDigital.GridNonuniformity != null)
                    {
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.GridNonuniformity.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.GridNonuniformity.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.GridNonuniformity.GradeStr, "Left",
                            charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Example: grade 3.0, ValueString "0.15" and unit "" print "[ 3.0 (0.15) ]".
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult2d.GridNonuniformity.Grade.ToString("F1") + " ("
                    + scanResult2d.GridNonuniformity.ValueString + curMeasUnitStr + ") ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Fixed Pattern Damage
            if (scanResult2d.FixedPatternDamage != null)
            {
                // Fixed pattern damage is gated only on the parent object existing, with no
                // grade-string or Report check, so the row appears whenever the parameter is
                // attached.
                multiLine = Localizator.Translate("SymbolResult.Text.FixedPatternDamage",
                    "Fixed Pattern Damage") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    // Each child's FixedPatternDamage is checked individually; absent ones become
                    // gap cells.
                    if (scanDigital != null && scanDigital.FixedPatternDamage != null)
                    {
                        //Defining line style
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.FixedPatternDamage.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.FixedPatternDamage.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        // Cell text comes from the child's numeric Grade converted with ToString()
                        // in the current culture and passed through the child's FormatGrade, not
                        // from a GradeStr.
                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.FormatGrade(scanDigital.FixedPatternDamage.Grade.ToString()), "Left",
                                charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // The parent grade is shown alone in brackets with one decimal.
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult2d.FixedPatternDamage.Grade.ToString("F1") + " ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //DPM reflectane
            if (scanResult2d.DpmReflectance != null &&
                (scanResult2d.DpmReflectance.ResultStati & ResultStatus.Report) != 0)
            {
                // From here on most rows are gated on the Report bit: the bitwise AND with
                // ResultStatus.Report is non-zero only when that flag is set, whatever other flags
                // are present. A status carrying Report together with other flags still shows the
                // row; one without Report hides it even though the parameter exists. The label key
                // is DpmReflectance with "Minimum Reflectance" as the second argument.
                curMeasUnitStr = scanResult2d.DpmReflectance.UnitString;
                multiLine = Localizator.Translate("SymbolResult.Text.DpmReflectance",
                    "Minimum Reflectance") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    // The Report gate is checked only on the parent; children are printed whenever
                    // they hold the parameter, regardless of their own flags.
                    if (scanDigital != null && scanDigital.DpmReflectance != null)
                    {
                        //Defining line style
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.DpmReflectance.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.DpmReflectance.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        // Per-scan cells use the child's GradeStr with the red, brown or blue
                        // colour rule.
                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.DpmReflectance.GradeStr, "Left",
                                charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Example: grade 4.0, ValueString "28" and unit "%" give "[ 4.0 (28%) ]".
                multiLine += SpecialSymbol.SetFormatString("[ "
                        + scanResult2d.DpmReflectance.Grade.ToString("F1") + " ("
                        + scanResult2d.DpmReflectance.ValueString + curMeasUnitStr + ") ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Format iformation
            if (scanResult2d.FormatInformation != null &&
                (scanResult2d.FormatInformation.ResultStati & ResultStatus.Report) != 0)
            {
                // Format information damage is shown only when its Report flag is set; its
                // bracketed cell is grade only, so no unit is assigned.
                multiLine = Localizator.Translate("SymbolResult.Text.FormatInformationDamage",
                    "Format Information Damage") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.FormatInformation != null)
                    {
                        //Defining line style
                        curForeground  = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.FormatInformation.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.FormatInformation.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        // The child's grade string is printed, coloured red with style 2 on error
                        // or brown on warning.
                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.FormatInformation.GradeStr, 
                            "Left", charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Grade-only bracketed cell with one decimal.
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult2d.FormatInformation.Grade.ToString("F1") + " ]", "Left",
                    charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Version iformation
            if (scanResult2d.VersionInformation != null &&
                (scanResult2d.VersionInformation.ResultStati & ResultStatus.Report) != 0)
            {
                // Version information damage follows the same Report gate and grade-only layout as
                // format information.
                multiLine = Localizator.Translate("SymbolResult.Text.VersionInformationDamage",
                    "Version Information Damage") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.VersionInformation != null)
                    {
                        //Defining line style
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.VersionInformation.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.VersionInformation.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        // Cells come from the child's GradeStr in the usual colour scheme.
                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.VersionInformation.GradeStr, "Left",
                            charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Only the parent grade is printed, e.g. "[ 4.0 ]".
                multiLine += SpecialSymbol.SetFormatString("[ "
                        + scanResult2d.VersionInformation.Grade.ToString("F1") + " ]", 
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Reflectance margin
            if (scanResult2d.ReflectanceMargin != null &&
                (scanResult2d.ReflectanceMargin.ResultStati & ResultStatus.Report) != 0)
            {
                // Reflectance margin is Report-gated and grade-only; it has no unit assignment.
                multiLine = Localizator.Translate("SymbolResult.Text.ReflectanceMargin",
                    "Reflectance Margin") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.ReflectanceMargin != null)
                    {
                        //Defining line style
                        curForeground = "Blue";
                        curLineStyle = 0;
                        // Error is tested before warning, so an erroring child is red even if it
                        // also carries a warning.
                        if (scanDigital.ReflectanceMargin.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.ReflectanceMargin.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.ReflectanceMargin.GradeStr, "Left",
                            charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // The bracketed cell shows just the parent grade.
                multiLine += SpecialSymbol.SetFormatString("[ "
                        + scanResult2d.ReflectanceMargin.Grade.ToString("F1") + " ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Start bars
            if (scanResult2d.StartBars != null &&
                (scanResult2d.StartBars.ResultStati & ResultStatus.Report) != 0)
            {
                // Start bars row, Report-gated and grade-only like the rows above it.
                multiLine = Localizator.Translate("SymbolResult.Text.StartBars",
                    "Start Bars") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.StartBars != null)
                    {
                        //Defining line style
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.StartBars.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.StartBars.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        // The child's grade string, coloured by its own flags.
                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.StartBars.GradeStr, "Left",
                                charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Grade-only bracketed cell with one decimal.
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult2d.StartBars.Grade.ToString("F1") + " ]", "Left",
                    charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Contrast Uniformity
            if (scanResult2d.ContrastUniformity != null &&
                (scanResult2d.ContrastUniformity.ResultStati & ResultStatus.Report) != 0)
            {
                // Contrast uniformity is Report-gated and, unlike the grade-only rows, appends
                // value and unit to its bracketed cell, so the unit is set here first.
                curMeasUnitStr = scanResult2d.ContrastUniformity.UnitString;
                multiLine = Localizator.Translate("SymbolResult.Text.ContrastUniformity",
                    "Contrast Uniformity") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.ContrastUniformity != null)
                    {
                        //Defining line style
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.ContrastUniformity.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.ContrastUniformity.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        // Per-scan cells show the child's GradeStr, not the measured value; the
                        // value appears only in the parent's bracketed cell.
                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.ContrastUniformity.GradeStr, "Left",
                            charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Example: grade 3.0, ValueString "41" and unit "%" print "[ 3.0 (41%) ]".
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult2d.ContrastUniformity.Grade.ToString("F1") + " ("
                    + scanResult2d.ContrastUniformity.ValueString + curMeasUnitStr + ") ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Print Growth
            if (scanResult2d.PrintGrowth != null &&
                (scanResult2d.PrintGrowth.ResultStati & ResultStatus.Report) != 0)
            {
                // This print growth row shows grades per scan and is Report-gated; the raw print
                // growth values are printed again in a separate row after the total grade.
                curMeasUnitStr = scanResult2d.PrintGrowth.UnitString;
                multiLine = Localizator.Translate("SymbolResult.Text.PrintGrowth",
                    "Print Growth") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.PrintGrowth != null)
                    {
                        //Defining line style
                        curForeground = "Blue";
                        curLineStyle = 0;
                        // Colour rule: red with style 2 for error, brown for warning, otherwise
                        // blue.
                        if (scanDigital.PrintGrowth.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.PrintGrowth.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.PrintGrowth.GradeStr, "Left",
                            charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // The bracketed cell joins grade, value and unit, e.g. "[ 4.0 (0.01mm) ]" for
                // ValueString "0.01" and UnitString "mm".
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult2d.PrintGrowth.Grade.ToString("F1") + " ("
                    + scanResult2d.PrintGrowth.ValueString + curMeasUnitStr + ") ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Optional parameters
            //-------------------
            multiLine = Localizator.Translate("SymbolResult.Text.Optional",
                    "Optional Parameters");
            // Optional parameters heading, laid out like the standard parameters heading with 43
            // and style 1.
            returnText += SpecialSymbol.SetFormatString(multiLine, "Left", 43,
                "Black", charsPerScanClm, 1) + "\n";

            //Strucure check
            if (scanResult2d.StructureCheck != null && scanResult2d.StructureCheck.IsGraded)
            {
                // Structure check is gated on IsGraded instead of the Report flag. Its label is
                // translated with key SymbolResult.NoneNone1 and the parameter's TextLabelShort as
                // the second argument, where other rows pass a fixed English text.
                multiLine = Localizator.Translate("SymbolResult.NoneNone1",
                    scanResult.StructureCheck.TextLabelShort) + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.StructureCheck != null)
                    {
                        //Defining line style
                        curForeground = scanDigital.StructureCheck.IsError
                            ? "Red" : "Blue";
                        // Only IsError is consulted, so structure check cells are either red with
                        // style 2 or blue with style 0, never brown.
                        curLineStyle = scanDigital.StructureCheck.IsError
                            ? 2 : 0;

                        multiLine += SpecialSymbol.SetFormatString
                            (scanDigital.FormatGrade(scanDigital.StructureCheck.Grade.ToString()), "Left",
                                charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            // Optional rows such as this one mark an expected but missing scan
                            // with "N/A" rather than the "ND" used for standard parameters;
                            // columns past ScanNumber remain blank.
                            multiLine += SpecialSymbol.SetFormatString("N/A",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // The bracketed grade is read through the ResultNode reference, and the literal 10
                // passed here equals charsPerOvClm.
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult.StructureCheck.Grade.ToString("F1")
                    + " ]",
                    "Left", 10, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Code Compare
            if (scanResult2d.CodeCompare != null &&
                (scanResult2d.CodeCompare.ResultStati & ResultStatus.Report) != 0)
            {
                // Code compare is gated on the Report bit of the parent's CodeCompare.
                multiLine = Localizator.Translate("SymbolResult.Text.CodeCompare",
                    "Code Compare") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.CodeCompare != null)
                    {
                        //Defining line style
                        curForeground = scanDigital.CodeCompare.Value != 1
                            ? "Red" : "Blue";
                        // Colour depends on Value rather than an error flag: anything other than
                        // exactly 1 is red with style 2, so Value 0 or 2 is red and Value 1 is
                        // blue.
                        curLineStyle = scanDigital.CodeCompare.Value != 1
                            ? 2 : 0;

                        multiLine += SpecialSymbol.SetFormatString
                            (scanDigital.FormatGrade(scanDigital.CodeCompare.Grade.ToString()), "Left",
                                charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);


                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            // A missing comparison for an expected scan prints a red "N/A".
                            multiLine += SpecialSymbol.SetFormatString("N/A",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // The parent's CodeCompare grade in brackets with one decimal, read through the
                // ResultNode reference.
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult.CodeCompare.Grade.ToString("F1")
                    + " ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //ADB parameter
            if (scanResult2d.ADBResult != null &&
                (scanResult2d.ADBResult.ResultStati & ResultStatus.Report) != 0)
            {
                multiLine = Localizator.Translate("SymbolResult.Text.ADB",
                    "Database (ADB)") + ":";
                // The database row is gated on the Report bit of the parent's ADBResult; a second,
                // nested row may follow it.
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.ADBResult != null)
                    {
                        //Defining line style
                        curForeground = scanDigital.ADBResult.Result ==
                            ParameterADB.ADBResult.NotFound
                            ? "Red" : "Blue";
                        // Only the NotFound outcome of ParameterADB.ADBResult is red with style 2;
                        // every other outcome is blue.
                        curLineStyle = scanDigital.ADBResult.Result ==
                             ParameterADB.ADBResult.NotFound
                            ? 2 : 0;

                        multiLine += SpecialSymbol.SetFormatString
                            (scanDigital.FormatGrade(scanDigital.ADBResult.Grade.ToString()), "Left",
                                charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            // Expected scans without an ADB result show "N/A", as in the other
                            // optional rows.
                            multiLine += SpecialSymbol.SetFormatString("N/A",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // The database grade is appended to the table before the value check is
                // considered, so the value check line always follows it directly.
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult.ADBResult.Grade.ToString("F1")
                    + " ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";

                // The ADB value check row is nested inside the ADB block and has its own Report
                // test on ValueStatus, so it can appear only directly after the ADB row, and only
                // when ADBResult itself is reported.
                if ((scanResult2d.ADBResult.ValueStatus & ResultStatus.Report) != 0)
                {
                    multiLine = Localizator.Translate("SymbolResult.Text.ADB.Value",
                    "ADB Value Check") + ":";
                    multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                        "Black", charsPerScanClm, 0);
                    multiLine += "\t";
                    for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                    {
                        scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                        // A child with an ADBResult is printed even if its own ValueStatus lacks
                        // the Report bit; only the parent's flags are tested.
                        if (scanDigital != null && scanDigital.ADBResult != null)
                        {
                            //Defining line style
                            curForeground = scanDigital.ADBResult.ValueGrade == 0f
                                ? "Red" : "Blue";
                            // A ValueGrade of exactly 0 is red with style 2; any other value,
                            // including fractions such as 0.5, is blue.
                            curLineStyle = scanDigital.ADBResult.ValueGrade == 0f
                                ? 2 : 0;

                            multiLine += SpecialSymbol.SetFormatString
                                (scanDigital.FormatGrade(scanDigital.ADBResult.ValueGrade.ToString()), "Left",
                                    charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                        }
                        else
                        {
                            if (ix <= scanResult.ScanNumber - 1)
                            {
                                // This nested row uses "ND" for missing expected scans, unlike the
                                // "N/A" of the ADB row above it.
                                multiLine += SpecialSymbol.SetFormatString("ND",
                                    "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                            }
                            else
                            {
                                multiLine += SpecialSymbol.SetFormatString(" ",
                                    "Left", charsPerScanClm, "Blue", charsPerScanClm);
                            }
                        }
                        multiLine += "\t";
                    }

                    // The bracketed cell shows the parent's ValueGrade with one decimal, e.g. 4
                    // prints "[ 4.0 ]".
                    multiLine += SpecialSymbol.SetFormatString("[ "
                        + scanResult.ADBResult.ValueGrade.ToString("F1")
                        + " ]",
                        "Left", charsPerOvClm, "Black", charsPerScanClm);
                    // This newline ends the value check line; when ValueStatus lacks Report the
                    // ADB block ends after its first line.
                    returnText += multiLine + "\n";
                }
            }

            //Scan link ack checks
            if (scanResult2d.ScanLinkRes != null &&
                (scanResult2d.ScanLinkRes.Status & ResultStatus.Report) != 0)
            {
                //Defines multiline string
                multiLine = SpecialSymbol.SetFormatString("Scan Link:",
                        "Left", leftMargClm0, "Black", charsPerScanClm, 0) + "\t";

                // The Scan Link label is a fixed text with no Localizator lookup, and the gate
                // tests ScanLinkRes.Status rather than ResultStati.
                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.ScanLinkRes != null)
                    {
                        //Defining line style
                        curForeground = scanDigital.ScanLinkRes.IsError
                            ? "Red" : "Blue";
                        curLineStyle = scanDigital.ScanLinkRes.IsError
                            ? 2 : 0;

                        // The child's numeric grade goes through FormatGrade; colour is red with
                        // style 2 only when the child's ScanLinkRes reports IsError.
                        multiLine += SpecialSymbol.SetFormatString
                            (scanDigital.FormatGrade(scanDigital.ScanLinkRes.Grade.ToString()), "Left",
                                charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            // Expected scans lacking a scan-link result print "N/A".
                            multiLine += SpecialSymbol.SetFormatString("N/A",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // The parent's scan-link grade in brackets, read through the ResultNode reference.
                multiLine += SpecialSymbol.SetFormatString("[ "
                    + scanResult.ScanLinkRes.Grade.ToString("F1")
                    + " ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Module size
            if (scanResult2d.ModuleSize != null &&
                (scanResult2d.ModuleSize.ResultStati & ResultStatus.Report) != 0)
            {
                // This Report-gated module size row is independent of the value line at the top of
                // the table; here each scan shows its GradeStr and the bracketed cell shows grade,
                // value and unit.
                curMeasUnitStr = scanResult2d.ModuleSize.UnitString;
                multiLine = Localizator.Translate("SymbolResult.Text.ModuleSize",
                    "Module Size") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";

                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    // Children without a module size become "ND" or blank depending on ScanNumber.
                    if (scanDigital != null && scanDigital.ModuleSize != null)
                    {
                        //Defining line style
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.ModuleSize.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.ModuleSize.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.ModuleSize.GradeStr, "Left",
                            charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Example: grade 4.0, ValueString "0.33" and unit "mm" print "[ 4.0 (0.33mm) ]".
                multiLine += SpecialSymbol.SetFormatString("[ "
                        + scanResult2d.ModuleSize.Grade.ToString("F1") + " ("
                        + scanResult2d.ModuleSize.ValueString + curMeasUnitStr + ") ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Dot Center Offset
            if (scanResult2d.DotCenterOffset != null &&
                (scanResult2d.DotCenterOffset.ResultStati & ResultStatus.Report) != 0)
            {
                // Dot center offset, dot size, dot ovality and angle of distortion are all
                // Report-gated and each sets its own unit before building the bracketed cell.
                curMeasUnitStr = scanResult2d.DotCenterOffset.UnitString;
                multiLine = Localizator.Translate("SymbolResult.Text.DotOffset",
                    "Dot Center Offset") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";

                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    // The usual per-scan check: a null cast or missing parameter leads to the gap
                    // branch.
                    if (scanDigital != null && scanDigital.DotCenterOffset != null)
                    {
                        //Defining line style
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.DotCenterOffset.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.DotCenterOffset.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.DotCenterOffset.GradeStr, "Left",
                            charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Bracketed cell with grade, value and this parameter's unit.
                multiLine += SpecialSymbol.SetFormatString("[ "
                        + scanResult2d.DotCenterOffset.Grade.ToString("F1") + " ("
                        + scanResult2d.DotCenterOffset.ValueString + curMeasUnitStr + ") ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Dot Size
            if (scanResult2d.DotSize != null &&
                (scanResult2d.DotSize.ResultStati & ResultStatus.Report) != 0)
            {
                // Dot size assigns its own UnitString, so the offset unit from the previous row is
                // replaced.
                curMeasUnitStr = scanResult2d.DotSize.UnitString;
                multiLine = Localizator.Translate("SymbolResult.Text.DotSize",
                    "Dot Size") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";

                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.DotSize != null)
                    {
                        //Defining line style
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.DotSize.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.DotSize.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.DotSize.GradeStr, "Left",
                            charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        
                        // Gap rule as elsewhere: "ND" in red within ScanNumber, blank beyond it.
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Example: grade 3.0, ValueString "0.28" and unit "mm" print "[ 3.0 (0.28mm) ]".
                multiLine += SpecialSymbol.SetFormatString("[ "
                        + scanResult2d.DotSize.Grade.ToString("F1") + " ("
                        + scanResult2d.DotSize.ValueString + curMeasUnitStr + ") ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //DotOvality
            if (scanResult2d.DotOvality != null &&
                (scanResult2d.DotOvality.ResultStati & ResultStatus.Report) != 0)
            {
                // Dot ovality row, Report-gated, with a unit set for its bracketed cell.
                curMeasUnitStr = scanResult2d.DotOvality.UnitString;
                multiLine = Localizator.Translate("SymbolResult.Text.DotOvality",
                    "Dot Ovality") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";

                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.DotOvality != null)
                    {
                        //Defining line style
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.DotOvality.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.DotOvality.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        // The child's grade string with red, brown or blue depending on its flags.
                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.DotOvality.GradeStr, "Left",
                            charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Grade, value and unit of the parent in one bracketed cell.
                multiLine += SpecialSymbol.SetFormatString("[ "
                        + scanResult2d.DotOvality.Grade.ToString("F1") + " ("
                        + scanResult2d.DotOvality.ValueString + curMeasUnitStr + ") ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Angle Of Distortion
            if (scanResult2d.AngleOfDistortion != null &&
                (scanResult2d.AngleOfDistortion.ResultStati & ResultStatus.Report) != 0)
            {
                // Angle of distortion row; like the other dot rows it sets the unit before use.
                curMeasUnitStr = scanResult2d.AngleOfDistortion.UnitString;
                multiLine = Localizator.Translate("SymbolResult.Text.AngleDistortion",
                    "Angle Of Distortion") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0);
                multiLine += "\t";

                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    if (scanDigital != null && scanDigital.AngleOfDistortion != null)
                    {
                        //Defining line style
                        curForeground = "Blue";
                        curLineStyle = 0;
                        if (scanDigital.AngleOfDistortion.IsError)
                        {
                            curForeground = "Red";
                            curLineStyle = 2;
                        }
                        else if (scanDigital.AngleOfDistortion.IsWarning)
                        {
                            curForeground = "Brown";
                        }

                        // Per-scan grade string coloured by the child's own error or warning
                        // state.
                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.AngleOfDistortion.GradeStr, "Left",
                            charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // Example: grade 4.0, ValueString "1.5" and a unit string "°" print "[ 4.0 (1.5°)
                // ]".
                multiLine += SpecialSymbol.SetFormatString("[ "
                        + scanResult2d.AngleOfDistortion.Grade.ToString("F1") + " ("
                        + scanResult2d.AngleOfDistortion.ValueString + curMeasUnitStr + ") ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Scan reflectance profile check
            if (scanResult.ScanReflectanceProfileClass != null)
            {
                // The profile row is gated on the parent's ScanReflectanceProfileClass, with no
                // Report check, and its label uses style 1 like the header rows.
                multiLine = Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass",
                    "Scan Reflectance Profile") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 1) + "\t";

                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    // A child lacking its own ScanReflectanceProfileClass becomes a gap cell.
                    if (scanDigital != null && scanDigital.ScanReflectanceProfileClass != null)
                    {
                        //Defining line style
                        curForeground = scanDigital.StatusLight != ResultLights.Good
                            ? "Red" : "Blue";
                        // Colour follows each child's overall StatusLight, not the profile value:
                        // anything but ResultLights.Good is red with style 3, Good is blue with
                        // style 1.
                        curLineStyle = scanDigital.StatusLight != ResultLights.Good
                            ? 3 : 1;

                        // The cell shows the child's ScanReflectanceProfileClassNumber converted
                        // with ToString() and passed through FormatGrade.
                        multiLine += SpecialSymbol.SetFormatString(
                            scanDigital.FormatGrade(scanDigital.ScanReflectanceProfileClassNumber.ToString()), "Left",
                                charsPerScanClm, curForeground, charsPerScanClm, curLineStyle);
                    }
                    else
                    {
                        if (ix <= scanResult.ScanNumber - 1)
                        {
                            // This row uses "ND" for missing expected scans, like the standard
                            // parameters.
                            multiLine += SpecialSymbol.SetFormatString("ND",
                                "Left", charsPerScanClm, "Red", charsPerScanClm, 2);
                        }
                        else
                        {
                            multiLine += SpecialSymbol.SetFormatString(" ",
                                "Left", charsPerScanClm, "Blue", charsPerScanClm);
                        }
                    }
                    multiLine += "\t";
                }

                // This row has no bracketed value; a single-space cell in the average position
                // ends it instead.
                multiLine += SpecialSymbol.SetFormatString(" ",
                    "Left", charsPerOvClm, "Black", charsPerScanClm);
                returnText += multiLine + "\n";
            }

            //Total grade/grade class
            multiLine = Localizator.Translate("SymbolResult.Text.TotalGradeClass",
                "Total grade class") + ":";
            // The total grade row uses style 1 for its label and places the grade among the scan
            // columns, not in the average column.
            multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                "Black", charsPerScanClm, 1) + "\t";

            // Pads with blank style-1 cells for half the child count, using integer division, so
            // the grade lands in a middle column. Five children give two blanks, putting the grade
            // in the third scan column; one child gives none, so the grade follows the label
            // directly.
            for (int ix = 0; ix < scanResult.ChildResults.Count/2; ix++)
            {
                multiLine += SpecialSymbol.SetFormatString(" ",
                        "Left", charsPerScanClm, "Blue", charsPerScanClm, 1);
                multiLine += "\t";
            }

            // Colour and style come from the parent's StatusLight: anything but ResultLights.Good
            // is red with style 3, Good is blue with style 1.
            curForeground = scanResult.StatusLight != ResultLights.Good
                ? "Red" : "Blue";
            curLineStyle = scanResult.StatusLight != ResultLights.Good
                ? 3 : 1;

            // The total grade is the parent's ScanReflectanceProfileClassNumber with one decimal,
            // so 3 prints as "3.0".
            string gradeNumberStr = scanResult.ScanReflectanceProfileClassNumber.ToString("F1");
            if (scanResult.IsGradeWithAsterisk)
            {
                // When IsGradeWithAsterisk is set, ResultNode.UpperAsteriskSymbol is appended
                // directly to the number with no space.
                gradeNumberStr += ResultNode.UpperAsteriskSymbol;
            }

            // The grade cell gets no trailing tab, so this row ends right after it.
            multiLine += SpecialSymbol.SetFormatString(gradeNumberStr, "Left", charsPerOvClm,
                curForeground, charsPerScanClm, curLineStyle);

            returnText += multiLine + "\n";
            // A spacer line with 43 and 4 as its numbers separates the grading table from the
            // print growth values below.
            returnText += SpecialSymbol.SetFormatString(" ",
                "Left", 43, "Black", 4, 0) + "\n";

            // Print Growth in mm or mils
            if (scanResult2d.PrintGrowth != null && scanResult2d.PrintGrowth.ValueString != null)
            {
                // Unlike the graded print growth row, this row needs only a ValueString with no
                // Report flag and lists raw values with their unit in black rather than grades.
                curMeasUnitStr = scanResult2d.PrintGrowth.UnitString;

                multiLine = Localizator.Translate("SymbolResult.Text.PrintGrowth",
                    "Print Growth") + ":";
                multiLine = SpecialSymbol.SetFormatString(multiLine, "Left", leftMargClm0,
                    "Black", charsPerScanClm, 0) + "\t";

                for (int ix = 0; ix < scanResult.ChildResults.Count; ix++)
                {
                    scanDigital = scanResult.ChildResults[ix] as Scan2DResult;
                    // A child is printed only if it has print growth with a ValueString; otherwise
                    // a blank black cell is used regardless of ScanNumber, so no "ND" appears in
                    // this row.
                    if (scanDigital != null && scanDigital.PrintGrowth != null
                        && scanDigital.PrintGrowth.ValueString != null)
                    {
                        // Example: ValueString "0.02" with UnitString "mm" prints "0.02mm"; all
                        // children share the parent's unit string.
                        multiLine += SpecialSymbol.SetFormatString(scanDigital.PrintGrowth.ValueString
                            + curMeasUnitStr,
                            "Left", charsPerScanClm, "Black", charsPerScanClm, 0);
                    }
                    else
                    {

                        // The blank filler keeps the column so later scans stay aligned under
                        // their header numbers.
                        multiLine += SpecialSymbol.SetFormatString(" ",
                            "Left", charsPerScanClm, "Black", charsPerScanClm, 0);
                    }
                    multiLine += "\t";
                }

                // The bracketed cell shows the parent's ValueString and unit with no grade, e.g.
                // "[ 0.03mm ]".
                multiLine += SpecialSymbol.SetFormatString("[ " + scanResult2d.PrintGrowth.ValueString
                    + curMeasUnitStr + " ]",
                    "Left", charsPerOvClm, "Black", charsPerScanClm, 0);
                returnText += multiLine + "\n";
            }
                
            // Parameter rows end with a newline and each cell with a tab; an absent parameter adds
            // no line, so the number of rows varies with the result while each parameter row keeps
            // one cell per child between its label and bracketed cell.
            return returnText;
        }
    }
    #endregion
    #endregion
}
