/*
 * Builds one string that lays out a multi-scan 1D verification result as a printable table. The
 * table has one row per parameter, one column per child scan, and a bracketed overall column at
 * the end. Create1DMultiTable emits, in this order: optional information rows, a header row of
 * scan indices, the standard-parameter rows, the optional-parameter rows, a profile-class row, a
 * total-grade-class row and raw reflectance and deviation rows. Each row is emitted only when the
 * parent parameter is graded, flagged for reporting or carries a value. Every cell text goes
 * through SpecialSymbol.SetFormatString with an alignment, a width, a colour name, a numeric
 * argument and a style code, and cells are joined with tabs and rows with newlines. The method is
 * static, keeps no state between calls and reads only the given result and its children.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using Verifier.SymbolResult;

using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;
using Verifier.Device;

namespace Verifier.Controls
{
    public partial class Text2DShortPrintDocument : PrintDocument
    {
        // Erstellen des Print-Dokumentes
        public static string Create1DMultiTable(ResultNode scanResult)
        {
            // str is a scratch buffer that is rebuilt from scratch for every row (label, tab,
            // cells). Only when a row is complete is it appended to strResult, so a row that is
            // skipped by its guard leaves no trace in the output.
            String str = "";        //Letzer herauskommende Wert
            // strResult starts empty, and every early return below hands back this empty string
            // rather than null. Callers therefore get "" for any input that cannot be tabulated.
            String strResult = "";

            // sFarbe and pFormat are assigned afresh in every branch that writes a graded cell, so
            // a value from the previous scan or the previous row never carries over into the next
            // cell.
            String sFarbe="";       // Farbe
            int pFormat = 0;        // 0 für Normal
            String sResult = "";

            // sUnit is filled only by the Bar, Space, E-Value, P-Value and Mean rows. It holds the
            // parent parameter's unit, which is then appended to both the minimum and the maximum
            // in that row's overall cell.
            string sUnit;           // Einheit

            // Every per-scan cell uses this width of 7. The label column uses 23 and the bracketed
            // overall column uses 10, so changing one of these shifts every row of the table.
            int I_Width = 7;    // Feldbreite

            // Three guards return the empty string when there is nothing to tabulate: no result,
            // no child list, or an empty child list. Without them the column loops below would
            // produce a table with a header and no scan columns.
            if (scanResult == null)
                return strResult;
            if (scanResult.ChildResults == null)
                return strResult;
            if (scanResult.ChildResults.Count == 0)
                return strResult;

            // The parent must itself be a ScanResult, because all parameter rows read typed
            // properties from it. sr and scanResult refer to the same object, and the code uses
            // both names interchangeably.
            ScanResult sr = scanResult as ScanResult;
            if (sr == null)
                return strResult;

            // Reused in every per-scan loop. A child that is not a ScanResult becomes null here
            // and is then rendered as the missing-value placeholder, so its column still stays
            // aligned.
            ScanResult childScanResult;

            //---------------------------------------------
            // Notenliste
            // Neu eingefügt am 06.07.2011 für DMem
            if (scanResult.MeasureType == MeasureTypes.StaticModule)
            {
                // For static-module measurements a small grade table comes first: a bold heading,
                // a row with the grade numbers 0 to 4, and a row with the count for each grade.
                str = Localizator.Translate("SymbolResult.Text.GradesTable", "Table of grades for statistic Module") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 43, "Black", 8, 1);            
                strResult += str + "\n";

                // The header row has a label cell of width 23 followed by five blue cells of width
                // 5 for grades 0 to 4, separated by tabs, which matches the layout of the
                // measurements row below.
                str = Localizator.Translate("SymbolResult.Text.Grade", "Grade");
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";
                str += SpecialSymbol.SetFormatString("0", "Left", 5, "Blue", 8, 0);
                str += "\t";
                str += SpecialSymbol.SetFormatString("1", "Left", 5, "Blue", 8, 0);
                str += "\t";
                str += SpecialSymbol.SetFormatString("2", "Left", 5, "Blue", 8, 0);
                str += "\t";
                str += SpecialSymbol.SetFormatString("3", "Left", 5, "Blue", 8, 0);
                str += "\t";
                str += SpecialSymbol.SetFormatString("4", "Left", 5, "Blue", 8, 0);
                strResult += str + "\n";

                try
                {
                    str = Localizator.Translate("SymbolResult.Text.Measurements", "Measurements");
                    str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                    str += "\t";
                    // ST_GradeTable is split on semicolons and only the first five parts are used.
                    // For example "4;2;0;1;3" fills all five cells, and any parts beyond the fifth
                    // are ignored. If there are fewer than five parts, or the string is null, an
                    // exception is raised, and the empty catch swallows it.
                    String[] vals = scanResult.ST_GradeTable.Split(new Char[] { ';' });
                    str += SpecialSymbol.SetFormatString(vals[0], "Left", 5, "Blue", 8, 0);
                    str += "\t";
                    str += SpecialSymbol.SetFormatString(vals[1], "Left", 5, "Blue", 8, 0);
                    str += "\t";
                    str += SpecialSymbol.SetFormatString(vals[2], "Left", 5, "Blue", 8, 0);
                    str += "\t";
                    str += SpecialSymbol.SetFormatString(vals[3], "Left", 5, "Blue", 8, 0);
                    str += "\t";
                    str += SpecialSymbol.SetFormatString(vals[4], "Left", 5, "Blue", 8, 0);
                }
                catch
                { }
                // This line runs after the try/catch whatever happened inside it. When the split
                // or indexing fails, str still holds the part of the row built so far. For
                // example, "3;1;0" gives the label plus three values, and a null table gives only
                // the label.
                strResult += str + "\n";
                
                // A blank cell with 4 in the numeric slot instead of 8 closes the grade-table
                // block and works as a spacer row before the information rows.
                strResult += SpecialSymbol.SetFormatString(" ", "Left", 43, "Black", 4, 0) + "\n";
            }

            //---------------------------------------------
            // Z-Modul-Parameter
            // Neu eingefügt am 17.04.2008
            if (sr.ZModuleParameter != null && sr.ZModuleParameter.ValueString != null)
            {

                // This information row shows the Z-Module value and unit in a single wide cell of
                // width 15. It appears whenever a value string exists, independent of grading. A
                // graded Z-Module row may appear again later in the optional section.
                str = Localizator.Translate("SymbolResult.Text.ZModule", "Z-Module") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";
                str += SpecialSymbol.SetFormatString(sr.ZModuleParameter.ValueString + sr.ZModuleParameter.UnitString, "Left", 15, "Blue", 8, 0);
                strResult += str + "\n";
            }

            //---------------------------------------------
            // Code Width in Um
            // Neu eingefügt am 06.06.2013 für CMem
            if (sr.CodeLengthParameter != null && sr.CodeLengthParameter.ValueString != null)
            {

                // Code length is shown the same way as the Z-Module line: one value-plus-unit
                // cell, present whenever the value string is non-null.
                str = Localizator.Translate("SymbolResult.Text.CodeLength", "Code Length") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";
                str += SpecialSymbol.SetFormatString(sr.CodeLengthParameter.ValueString + sr.CodeLengthParameter.UnitString, "Left", 15, "Blue", 8, 0);
                strResult += str + "\n";
            }

            //---------------------------------------------
            // Code Height in Um
            // Neu eingefügt am 06.06.2013 für CMem
            if (sr.CodeHeightParameter != null && sr.CodeHeightParameter.ValueString != null)
            {

                // Code height is shown here as a plain value line. The same parameter gets a
                // per-scan graded row later, but only if it is graded.
                str = Localizator.Translate("SymbolResult.Text.CodeHeight", "Code Height") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";
                str += SpecialSymbol.SetFormatString(sr.CodeHeightParameter.ValueString + sr.CodeHeightParameter.UnitString, "Left", 15, "Blue", 8, 0);
                strResult += str + "\n";
            }

            // This spacer is emitted unconditionally, so it is present even when none of the
            // information rows above were written.
            strResult += SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4, 0) + "\n";


            if (scanResult.MeasureType == MeasureTypes.StaticModule)
            {
                // Static-module results get an extra bold heading here, because their columns hold
                // selected measurements rather than consecutive scans.
                str = Localizator.Translate("SymbolResult.Text.FiveBestFiveWorstMeasurements", "Five best and five worst measurements") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 43, "Black", 8, 1);
                strResult += str + "\n";
            }

            //---------------------------------------------
            // Scans
            str = Localizator.Translate("SymbolResult.Text.Scan", "Scan") + ":";
            // The header row starts with a bold "Scan:" label cell. One numbered cell per child is
            // appended to it, so the number of columns in every later row is set by
            // ChildResults.Count.
            str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 1);
            str += "\t";

            // For each child, a positive ST_Index (a measurement set) takes precedence over
            // ScanNumber. For example, a child with ST_Index 7 is headed "7", and a child with
            // ST_Index 0 and ScanNumber 3 is headed "3". Non-ScanResult children also get a header
            // cell here.
            int index = 0;
            for (int i = 0; i < scanResult.ChildResults.Count; i++)
            {
                if (scanResult.ChildResults[i].ST_Index > 0) // Is it a measurement set
                {
                    index = scanResult.ChildResults[i].ST_Index;
                }
                else // Is it a scan of a traditional multi scan
                {
                    index = scanResult.ChildResults[i].ScanNumber;
                }

                // Header numbers are bold blue, use the same width of 7 as the data cells below,
                // and each is followed by a tab, keeping the header and the data rows in step.
                str += SpecialSymbol.SetFormatString(index.ToString(), "Left", I_Width, "Blue", 8, 1);
                str += "\t";
            }

            // No newline is added after the header cells, because the Average heading below has to
            // sit at the end of this same line.
            strResult += str;


            //---------------------------------------------
            // Mittelwert
            str = Localizator.Translate("SymbolResult.Text.Average", "Average");
            // The Average heading is wrapped in square brackets with width 10, matching the "[
            // grade (value) ]" cells that end every parameter row, and it is what finally ends the
            // header line.
            str = SpecialSymbol.SetFormatString("[ " + str + " ]", "Left", 10, "Black", 8, 1);
            strResult += str + "\n";



            //---------------------------------------------
            // Standard-Parameters
            str = Localizator.Translate("SymbolResult.Text.StandardParameter", "Standard Parameters");
            // The bold section heading is always printed, even if none of the standard-parameter
            // rows below qualify.
            strResult += SpecialSymbol.SetFormatString(str, "Left", 43, "Black", 8, 1) + "\n";

            //---------------------------------------------
            // Decode
            if (sr.Decode != null && (sr.DecodeStatus & ResultStatus.Report) > 0)
            {
                // The decode row is shown only when the parent has decoded text and its
                // DecodeStatus has the Report bit set. The bitwise AND with ResultStatus.Report
                // tests that flag regardless of any other bits in the status.
                str = Localizator.Translate("SymbolResult.Text.Decode", "Decode") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                // Each column shows that scan's decoded text, not a grade. It is red with style 2
                // if that scan reports a decode error and blue with style 0 otherwise.
                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.Decode != null)
                    {
                        sFarbe = (childScanResult.IsDecodeError ? "Red" : "Blue");
                        pFormat = (childScanResult.IsDecodeError ? 2 : 0);	// Fehler
                        str += SpecialSymbol.SetFormatString(childScanResult.Decode, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        // When a scan has no value, the columns within the parent's ScanNumber get
                        // a red "ND" and any columns beyond it are left blank. For example, with
                        // ScanNumber 3 and five children, columns 0 to 2 can show ND and columns 3
                        // and 4 stay empty. With ScanNumber 0, every missing cell is blank.
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent's DecodeGradeNumber with one decimal via "F1",
                // for example 4 becomes "4.0". The text uses the current culture's decimal
                // separator.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.DecodeGradeNumber.ToString("F1") + " ]", "Left", 10, "Black", 8, 0) + "\n";
            }


            //---------------------------------------------
            // Symbolcontrast
            if (sr.SymbolContrast != null && sr.SymbolContrast.IsGraded)
            {
                // From here on, each standard-parameter row is emitted only if the parent
                // parameter IsGraded. A scan's cell is filled only when its own parameter exists
                // and has a non-null GradeStr; otherwise the ND/blank rule applies.
                str = Localizator.Translate("SymbolResult.Text.Symbolcontrast", "Symbolcontrast") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.SymbolContrast != null && childScanResult.SymbolContrast.GradeStr != null)
                    {
                        // Symbol contrast uses the FormatGrade overload that takes the numeric
                        // grade together with its GradeDecimalPlace. Rows such as edge contrast
                        // instead pass the grade through Convert.ToString into a string overload.
                        sResult = childScanResult.FormatGrade(childScanResult.SymbolContrast.Grade, childScanResult.SymbolContrast.GradeDecimalPlace);
                        sFarbe = "Blue";
                        pFormat = 0;
                        // Cell colouring is checked in order: an error gives red with style 2,
                        // otherwise a warning gives Brown while the style stays 0, otherwise the
                        // cell is blue. An error therefore wins over a warning on the same scan.
                        if (childScanResult.SymbolContrast.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.SymbolContrast.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun
                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell combines the parent grade with one decimal and the measured
                // value with its unit, for example "[ 3.0 (45%) ]". Its width of 10 is a minimum
                // set by the Average column, and longer text is not cut off by this code.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.SymbolContrast.Grade.ToString("F1") + " (" + sr.SymbolContrast.ValueString + sr.SymbolContrast.UnitString + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";

            }


            //---------------------------------------------
            // Edge Contrast 
            if (sr.EdgeContrast != null && sr.EdgeContrast.IsGraded)
            {

                // Edge contrast follows the same row pattern as symbol contrast: a label cell, one
                // coloured grade per scan, then the parent grade and value in brackets.
                str = Localizator.Translate("SymbolResult.Text.Edgecontrast", "Edgecontrast") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.EdgeContrast != null && childScanResult.EdgeContrast.GradeStr != null)
                    {
                        // Here the grade is turned into text with Convert.ToString and passed to
                        // the single-argument FormatGrade, so no decimal-place setting from the
                        // parameter is involved in this row.
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.EdgeContrast.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.EdgeContrast.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.EdgeContrast.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun
                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell repeats the parent's grade and value plus unit, formatted like
                // the symbol-contrast overall cell above.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.EdgeContrast.Grade.ToString("F1") + " (" + sr.EdgeContrast.ValueString + sr.EdgeContrast.UnitString + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }

            //---------------------------------------------
            // Modulation
            if (sr.Modulation != null && sr.Modulation.IsGraded)
            {
                // Modulation uses the decimal-place-aware FormatGrade overload, like symbol
                // contrast, defect and decodability.
                str = Localizator.Translate("SymbolResult.Text.Modulation", "Modulation") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.Modulation != null && childScanResult.Modulation.GradeStr != null)
                    {
                        // GradeDecimalPlace comes from each child's own parameter, so the columns
                        // of one row could differ in precision if the scans carry different
                        // settings.
                        sResult = childScanResult.FormatGrade(childScanResult.Modulation.Grade, childScanResult.Modulation.GradeDecimalPlace);
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.Modulation.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.Modulation.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun
                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent's grade with one decimal followed by its value
                // and unit.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.Modulation.Grade.ToString("F1") + " (" + sr.Modulation.ValueString + sr.Modulation.UnitString + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";

            }


            //---------------------------------------------
            // Rmin/Rmax
            if (sr.RminRmax != null && sr.RminRmax.IsGraded)
            {

                // Rmin/Rmax is gated on the parent's IsGraded like the other standard parameters,
                // and its per-scan grades go through the string overload of FormatGrade.
                str = Localizator.Translate("SymbolResult.Text.RminRmax", "Rmin/Rmax") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.RminRmax != null && childScanResult.RminRmax.GradeStr != null)
                    {
                        // Convert.ToString on the grade uses the current culture, so a fractional
                        // grade may print with a comma in some locales before FormatGrade receives
                        // it.
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.RminRmax.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.RminRmax.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.RminRmax.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun

                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent grade with one decimal together with the
                // parent's Rmin/Rmax value and unit.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.RminRmax.Grade.ToString("F1") + " (" + sr.RminRmax.ValueString + sr.RminRmax.UnitString + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";

            }


            //---------------------------------------------
            // Defect
            if (sr.Defect != null && sr.Defect.IsGraded)
            {
                // The defect row uses the decimal-place overload; a scan without a defect
                // parameter or without GradeStr falls back to ND or blank.
                str = Localizator.Translate("SymbolResult.Text.Defect", "Defect") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.Defect != null && childScanResult.Defect.GradeStr != null)
                    {
                        // The number of decimals shown for each scan's defect grade is taken from
                        // that scan's parameter, not from the parent.
                        sResult = childScanResult.FormatGrade(childScanResult.Defect.Grade, childScanResult.Defect.GradeDecimalPlace);
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.Defect.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.Defect.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun

                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent defect grade and value in the same bracket
                // format as the other standard rows.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.Defect.Grade.ToString("F1") + " (" + sr.Defect.ValueString + sr.Defect.UnitString + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }

            //---------------------------------------------
            // Decodability
            if (sr.Decodability != null && sr.Decodability.IsGraded)
            {
                // Decodability is the last row in this run of decimal-place-aware standard
                // parameters.
                str = Localizator.Translate("SymbolResult.Text.Decodability", "Decodability") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.Decodability != null && childScanResult.Decodability.GradeStr != null)
                    {
                        // The same grade-plus-decimal-places call is used as for modulation and
                        // defect, with the red/Brown/blue choice below.
                        sResult = childScanResult.FormatGrade(childScanResult.Decodability.Grade, childScanResult.Decodability.GradeDecimalPlace);
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.Decodability.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.Decodability.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun
                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent decodability grade with one decimal and its
                // value with unit.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.Decodability.Grade.ToString("F1") + " (" + sr.Decodability.ValueString + sr.Decodability.UnitString + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";

            }

            //---------------------------------------------
            // Code Height Add on 10.07.2011 for DMem
            // Code Height Konformität
            if (sr.CodeHeightParameter != null && sr.CodeHeightParameter.IsGraded)
            {
                // This is the graded code-height row. It is separate from the plain value line
                // near the top, which depends only on ValueString, so both lines can appear in one
                // printout.
                str = Localizator.Translate("SymbolResult.Text.CodeHeight", "Code Height") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";



                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.CodeHeightParameter != null && childScanResult.CodeHeightParameter.GradeStr != null)
                    {
                        // The per-scan code-height grade is formatted through the string overload,
                        // with the usual error and warning colours.
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.CodeHeightParameter.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.CodeHeightParameter.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.CodeHeightParameter.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun
                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent grade and the parent's code height value with
                // unit.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.CodeHeightParameter.Grade.ToString("F1") + " (" + sr.CodeHeightParameter.ValueString + sr.CodeHeightParameter.UnitString + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }



            //---------------------------------------------
            // Optional-Parameters
            str = Localizator.Translate("SymbolResult.Text.Optional", "Optional Parameters");
            // The bold heading for the optional section is always printed. The rows below it use
            // "N/A" instead of "ND" for missing pass/fail checks, and the plain ND rule for graded
            // measurements.
            strResult += SpecialSymbol.SetFormatString(str, "Left", 43, "Black", 8, 1) + "\n";

            if (sr.StructureCheck != null && sr.StructureCheck.IsGraded)
            {
                // The key passed to Translate is fixed, while the second argument is the
                // parameter's own TextLabelShort, read through scanResult (the same object as sr).
                str = Localizator.Translate("SymbolResult.NoneNone1", scanResult.StructureCheck.TextLabelShort) + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    // Unlike the graded rows, this check only requires the child's StructureCheck
                    // object, not a GradeStr. Red with style 2 marks IsError, and there is no
                    // warning colour.
                    if (childScanResult != null && childScanResult.StructureCheck != null)
                    {
                        sFarbe = (childScanResult.StructureCheck.IsError ? "Red" : "Blue");
                        pFormat = (childScanResult.StructureCheck.IsError ? 2 : 0);

                        str += SpecialSymbol.SetFormatString(childScanResult.FormatGrade(Convert.ToString(childScanResult.StructureCheck.Grade)), "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        // Missing structure-check cells within ScanNumber show "N/A" in red with
                        // style 2, and later columns stay blank.
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("N/A", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell holds only the parent grade with one decimal, with no value or
                // unit.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.StructureCheck.Grade.ToString("F1") + " ]", "Left", 10, "Black", 8, 0) + "\n";

            }

            //---------------------------------------------
            // Code Compare
            if (sr.CodeCompare != null && sr.CodeCompare.IsGraded)
            {
                // Code compare appears only when the parent is graded. Each scan needs CodeCompare
                // with a non-null GradeStr to get a cell.
                str = Localizator.Translate("SymbolResult.Text.CodeCompare", "Code Compare") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.CodeCompare != null && childScanResult.CodeCompare.GradeStr != null)
                    {
                        // The colour depends on Value, not on IsError: a Value of exactly 1 is
                        // blue with style 0, and any other value, such as 0 or 2, is red with
                        // style 2.
                        sFarbe = (childScanResult.CodeCompare.Value == 1 ? "Blue" : "Red");
                        pFormat = (childScanResult.CodeCompare.Value == 1 ? 0 : 2);

                        str += SpecialSymbol.SetFormatString(childScanResult.FormatGrade(Convert.ToString(childScanResult.CodeCompare.Grade)), "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("N/A", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";

                }

                // The overall cell shows just the parent grade in brackets with one decimal.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.CodeCompare.Grade.ToString("F1") + " ]", "Left", 10, "Black", 8, 0) + "\n";


            }

            //---------------------------------------------
            // ADB
            if (sr.ADBResult != null && (sr.ADBResult.ResultStati & ResultStatus.Report) > 0)
            {
                // The database check row needs a parent ADBResult whose ResultStati has the Report
                // bit. The value-check row further down is nested inside this block, so it can
                // only appear after this row.
                str = Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.ADBResult != null)
                    {
                        // A scan whose database lookup result equals NotFound is red with style 2,
                        // and every other lookup outcome is blue.
                        sFarbe = (childScanResult.ADBResult.Result == ParameterADB.ADBResult.NotFound ? "Red" : "Blue");
                        pFormat = (childScanResult.ADBResult.Result == ParameterADB.ADBResult.NotFound ? 2 : 0);

                        str += SpecialSymbol.SetFormatString(childScanResult.FormatGrade(Convert.ToString(childScanResult.ADBResult.Grade)), "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("N/A", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The parent's overall ADB grade is printed alone in brackets with one decimal,
                // and the newline is added separately on the next line.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.ADBResult.Grade.ToString("F1") + " ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";


                //---------------------------------------------
                // ADB.Value
                if ((sr.ADBResult.ValueStatus & ResultStatus.Report) > 0)
                {
                    // The value-check row has its own Report flag in ValueStatus and is shown only
                    // when that bit is set as well.
                    str = Localizator.Translate("SymbolResult.Text.ADB.Value", "ADB Value Check") + ":";
                    str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                    str += "\t";

                    for (int i = 0; i < sr.ChildResults.Count; i++)
                    {
                        childScanResult = sr.ChildResults[i] as ScanResult;

                        if (childScanResult != null && childScanResult.ADBResult != null)
                        {
                            // Here the colour depends on ValueGrade: exactly 0 is red with style
                            // 2, and any other value is blue. The same ValueGrade is also the text
                            // that is printed.
                            sFarbe = (childScanResult.ADBResult.ValueGrade == 0 ? "Red" : "Blue");
                            pFormat = (childScanResult.ADBResult.ValueGrade == 0 ? 2 : 0);

                            str += SpecialSymbol.SetFormatString(childScanResult.FormatGrade(Convert.ToString(childScanResult.ADBResult.ValueGrade)), "Left", I_Width, sFarbe, 8, pFormat);
                        }
                        else
                        {
                            if (i <= sr.ScanNumber - 1)
                                str += SpecialSymbol.SetFormatString("N/A", "Left", I_Width, "Red", 8, 2);
                            else
                                str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                        }

                        str += "\t";
                    }

                    // The overall cell shows the parent's ValueGrade with one decimal, not its
                    // main ADB grade.
                    strResult += str + SpecialSymbol.SetFormatString("[ " + sr.ADBResult.ValueGrade.ToString("F1") + " ]", "Left", 10, "Black", 8, 0) + "\n";
                }

            }

            //---------------------------------------------
            // ScanLink
            if (sr.ScanLinkRes != null && (sr.ScanLinkRes.Status & ResultStatus.Report) > 0)
            {
                // This label is written literally rather than passed through Translate, so it
                // stays the same in every language.
                str = "Scan Link:";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.ScanLinkRes != null)
                    {
                        // Scan link cells are red with style 2 when that scan's result IsError and
                        // blue otherwise. A missing result gives N/A or blank.
                        sFarbe = (childScanResult.ScanLinkRes.IsError ? "Red" : "Blue");
                        pFormat = (childScanResult.ScanLinkRes.IsError ? 2 : 0);

                        str += SpecialSymbol.SetFormatString(childScanResult.FormatGrade(Convert.ToString(childScanResult.ScanLinkRes.Grade)), "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("N/A", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell holds the parent scan-link grade with one decimal.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.ScanLinkRes.Grade.ToString("F1") + " ]", "Left", 10, "Black", 8, 0) + "\n";
            }

            //---------------------------------------------
            // IXRORIO(SC)
            if (sr.Ixrorio_SC != null && sr.Ixrorio_SC.IsGraded)
            {
                // This row is gated on IsGraded and uses the same per-scan ND, error and warning
                // handling as the standard parameters.
                str = Localizator.Translate("SymbolResult.Text.PCSSC", "IXRORIO(SC)") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.Ixrorio_SC != null && childScanResult.Ixrorio_SC.GradeStr != null)
                    {
                        // The grade is converted with Convert.ToString and formatted through the
                        // string overload, with no decimal-place argument.
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.Ixrorio_SC.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.Ixrorio_SC.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;
                        }
                        else if (childScanResult.Ixrorio_SC.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun
                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The IXRORIO overall cell shows the value without a unit string.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.Ixrorio_SC.Grade.ToString("F1") + " (" + sr.Ixrorio_SC.ValueString + ") ]", "Left", 10, "Black", 8, 0) + "\n";

            }

            //---------------------------------------------
            // IXRORIO(EC)
            if (sr.Ixrorio_EC != null && sr.Ixrorio_EC.IsGraded)
            {
                // The EC row is built exactly like the SC row above it, including an overall cell
                // that shows the value without a unit.
                str = Localizator.Translate("SymbolResult.Text.PCSEC", "IXRORIO(EC)") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.Ixrorio_EC != null && childScanResult.Ixrorio_EC.GradeStr != null)
                    {
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.Ixrorio_EC.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.Ixrorio_EC.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.Ixrorio_EC.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun
                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent grade and its value with no unit appended,
                // matching the SC row.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.Ixrorio_EC.Grade.ToString("F1") + " (" + sr.Ixrorio_EC.ValueString + ") ]", "Left", 10, "Black", 8, 0) + "\n";

            }

            //---------------------------------------------
            // Bar
            if (sr.Bar != null && sr.Bar.IsGraded)
            {
                // The unit is taken once from the parent Bar parameter and reused for both bounds
                // in the overall cell below.
                sUnit = sr.Bar.UnitString;

                str = Localizator.Translate("SymbolResult.Text.Bar", "Bar") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.Bar != null && childScanResult.Bar.GradeStr != null)
                    {
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.Bar.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.Bar.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;
                        }
                        else if (childScanResult.Bar.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun

                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // Instead of a single value, the overall cell lists the parent's minimum and
                // maximum, each followed by the unit and separated by a space, for example "[ 4.0
                // (0.21mm 0.35mm) ]".
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.Bar.Grade.ToString("F1") + " (" + sr.Bar.MinString + sUnit + " " + sr.Bar.MaxString + sUnit + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }

            //---------------------------------------------
            // Space
            if (sr.Space != null && sr.Space.IsGraded)
            {
                // Space rows mirror the Bar rows: the per-scan grades, then the parent's min/max
                // range with the parent's unit.
                sUnit = sr.Space.UnitString;
                str = Localizator.Translate("SymbolResult.Text.Space", "Space") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.Space != null && childScanResult.Space.GradeStr != null)
                    {
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.Space.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.Space.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.Space.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun

                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent grade and then the parent Space minimum and
                // maximum, each with the same unit.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.Space.Grade.ToString("F1") + " (" + sr.Space.MinString + sUnit + " " + sr.Space.MaxString + sUnit + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }

            //---------------------------------------------
            // Largest e
            if (sr.EValue != null && sr.EValue.IsGraded)
            {
                // E-Value uses the same min/max overall layout, with the unit read once from the
                // parent parameter.
                sUnit = sr.EValue.UnitString;

                str = Localizator.Translate("SymbolResult.Text.EValue", "E-Value") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.EValue != null && childScanResult.EValue.GradeStr != null)
                    {
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.EValue.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.EValue.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.EValue.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun

                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent grade and then the MinString and MaxString of
                // E-Value, each followed by sUnit.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.EValue.Grade.ToString("F1") + " (" + sr.EValue.MinString + sUnit + " " + sr.EValue.MaxString + sUnit + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }


            //---------------------------------------------
            // Largest P
            if (sr.PValue != null && sr.PValue.IsGraded)
            {
                // P-Value follows the E-Value layout exactly.
                sUnit = sr.PValue.UnitString;

                str = Localizator.Translate("SymbolResult.Text.PValue", "P-Value") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.PValue != null && childScanResult.PValue.GradeStr != null)
                    {
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.PValue.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.PValue.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.PValue.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun

                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent grade plus the P-Value min and max, each with
                // the unit.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.PValue.Grade.ToString("F1") + " (" + sr.PValue.MinString + sUnit + " " + sr.PValue.MaxString + sUnit + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }

            //---------------------------------------------
            // Average Bar
            if (sr.AverageBar != null && sr.AverageBar.IsGraded)
            {
                // This row is labelled Mean, although it reads the AverageBar parameter. Its
                // overall cell shows a single value with the unit rather than a range.
                sUnit = sr.AverageBar.UnitString;

                str = Localizator.Translate("SymbolResult.Text.Mean", "Mean") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.AverageBar != null && childScanResult.AverageBar.GradeStr != null)
                    {
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.AverageBar.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.AverageBar.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.AverageBar.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun

                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent grade and the average value followed by the
                // unit taken from the parent.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.AverageBar.Grade.ToString("F1") + " (" + sr.AverageBar.ValueString + sUnit + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }

            //---------------------------------------------
            // Z-Module
            if (sr.ZModuleParameter != null && sr.ZModuleParameter.IsGraded)
            {
                // This is the graded Z-Module row. It appears only if IsGraded and is independent
                // of the value-only Z-Module line at the top.
                str = Localizator.Translate("SymbolResult.Text.ZModule", "Z-Module") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.ZModuleParameter != null && childScanResult.ZModuleParameter.GradeStr != null)
                    {
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.ZModuleParameter.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.ZModuleParameter.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.ZModuleParameter.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun

                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent Z-Module grade with its value and unit.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.ZModuleParameter.Grade.ToString("F1") + " (" + sr.ZModuleParameter.ValueString + sr.ZModuleParameter.UnitString + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }

            //---------------------------------------------
            // Symbol Oversize
            if (sr.SizeParameter != null && sr.SizeParameter.IsGraded)
            {
                // The size row follows the graded pattern, with the unit appended in the overall
                // cell.
                str = Localizator.Translate("SymbolResult.Text.Size", "Size") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.SizeParameter != null && childScanResult.SizeParameter.GradeStr != null)
                    {
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.SizeParameter.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.SizeParameter.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.SizeParameter.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun

                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent size grade with its value and unit.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.SizeParameter.Grade.ToString("F1") + " (" + sr.SizeParameter.ValueString + sr.SizeParameter.UnitString + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }

            //---------------------------------------------
            // Code-Bar-Ratio Conformity
            if (sr.RatioParameter != null && sr.RatioParameter.IsGraded)
            {
                // The ratio row's overall cell shows the value without a unit string, unlike the
                // size row.
                str = Localizator.Translate("SymbolResult.Text.Ratio", "Ratio") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.RatioParameter != null && childScanResult.RatioParameter.GradeStr != null)
                    {
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.RatioParameter.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.RatioParameter.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.RatioParameter.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun

                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell holds the grade plus the ratio value only.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.RatioParameter.Grade.ToString("F1") + " (" + sr.RatioParameter.ValueString + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";

            }

            //---------------------------------------------
            // Code Magnification Factor
            if (sr.MFParameter != null && sr.MFParameter.IsGraded)
            {
                // The magnification factor row uses the same no-unit overall cell as the ratio
                // row.
                str = Localizator.Translate("SymbolResult.Text.MagnificationFactor", "Magnification Factor") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.MFParameter != null && childScanResult.MFParameter.GradeStr != null)
                    {
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.MFParameter.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.MFParameter.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.MFParameter.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun

                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent grade and the magnification value, with no
                // unit appended.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.MFParameter.Grade.ToString("F1") + " (" + sr.MFParameter.ValueString + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";

            }

            //---------------------------------------------
            // Characters per inch
            if (sr.CPIParameter != null && sr.CPIParameter.IsGraded)
            {
                // The characters-per-inch row is the last graded optional row, and its overall
                // cell also omits the unit.
                str = Localizator.Translate("SymbolResult.Text.CharsPerInch", "Characters per inch") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.CPIParameter != null && childScanResult.CPIParameter.GradeStr != null)
                    {
                        sResult = childScanResult.FormatGrade(Convert.ToString(childScanResult.CPIParameter.Grade));
                        sFarbe = "Blue";
                        pFormat = 0;
                        if (childScanResult.CPIParameter.IsError)
                        {
                            sFarbe = "Red";
                            pFormat = 2;	// Fehler
                        }
                        else if (childScanResult.CPIParameter.IsWarning)
                            sFarbe = "Brown";	// Farbe für Warninung ist Braun

                        str += SpecialSymbol.SetFormatString(sResult, "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                // The overall cell shows the parent grade and the CPI value without a unit.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.CPIParameter.Grade.ToString("F1") + " (" + sr.CPIParameter.ValueString + ") ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";

            }

            //---------------------------------------------
            // Scan Reflectance Profile Class



            if (sr.ScanReflectanceProfileClass != null)
            {
                // The profile-class row needs only a non-null parent ScanReflectanceProfileClass,
                // with no grading or Report flag. Its label is bold (style 1), like the section
                // headings.
                str = Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", "Scan Reflectance Profile") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 1);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.ScanReflectanceProfileClass != null)
                    {
                        
                        // The colour comes from each scan's overall StatusLight, not from the
                        // profile class itself: Good gives blue, and any other light gives red.
                        sFarbe = (childScanResult.StatusLight == ResultLights.Good) ? "Blue" : "Red";
                        // Styles 1 and 3 are used here instead of 0 and 2, so these cells are set
                        // apart from the parameter rows in the same way as the bold labels.
                        pFormat = (childScanResult.StatusLight == ResultLights.Good) ? 1 : 3;
                        // The ISO flag is passed to FormatGrade as 1 or 0, so each scan's profile
                        // class number is formatted according to that scan's IsISO2016 setting.
                        int iso = childScanResult.IsISO2016 ? 1 : 0;
                        str += SpecialSymbol.SetFormatString(childScanResult.FormatGrade(childScanResult.ScanReflectanceProfileClassNumber, iso), "Left", I_Width, sFarbe, 8, pFormat);
                    }
                    else
                    {

                        // Scans without a profile class use the same ND/blank rule, decided by the
                        // parent's ScanNumber.
                        if (i <= sr.ScanNumber - 1)
                            str += SpecialSymbol.SetFormatString("ND", "Left", I_Width, "Red", 8, 2);
                        else
                            str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 0);
                    }
                    str += "\t";
                }

                //One row space
                strResult += str + SpecialSymbol.SetFormatString(" ", "Left", 10, "Black", 8, 0);
                // The overall column of this row stays empty; the parent's class is printed on the
                // separate total-grade-class row instead.
                strResult += "\n";
            }

            // Total grade class
            str = Localizator.Translate("SymbolResult.Text.TotalGradeClass", "Total grade class") + ":";
            // The total-grade-class row always appears, whatever parameters were graded. It uses a
            // bold label and the same colour and style choice as the profile-class row.
            str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 1);
            str += "\t";

            // The loop writes ChildResults.Count / 2 blank bold cells before the value, using
            // integer division. With 5 children the value lands after 2 blanks in the third scan
            // column. With 1 child there are no blanks and the value sits in the first column.
            for (int i = 0; i < sr.ChildResults.Count / 2; i++)
            {
                str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Blue", 8, 1);
                str += "\t";
            }

            // The colour and style follow the parent's StatusLight: Good gives blue with style 1,
            // and anything else gives red with style 3.
            sFarbe = (sr.StatusLight == ResultLights.Good) ? "Blue" : "Red";
            pFormat = (sr.StatusLight == ResultLights.Good) ? 1 : 3;
            // The parent's profile class number is printed with one decimal in a width-10 cell,
            // for example 3 becomes "3.0".
            str += SpecialSymbol.SetFormatString(sr.ScanReflectanceProfileClassNumber.ToString("F1"), "Left", 10, sFarbe, 8, pFormat);
            strResult += str + "\n";



            // This spacer separates the graded table from the raw value rows that follow.
            strResult += SpecialSymbol.SetFormatString(" ", "Left", 43, "Black", 4, 0) + "\n";


            //---------------------------------------------
            // Bar-Deviation
            if (sr.BarDeviation != null && sr.BarDeviation.ValueString != null)
            {

                // The raw value rows that follow are gated on a non-null ValueString rather than
                // on grading. They print black value-plus-unit text with no colour coding.
                str = Localizator.Translate("SymbolResult.Text.BarDeviation", "Bar Deviation") + ":";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    // A scan without a deviation value gets a blank black cell. Raw rows never
                    // show ND or N/A, whatever the ScanNumber.
                    if (childScanResult != null && childScanResult.BarDeviation != null && childScanResult.BarDeviation.ValueString != null)
                        str += SpecialSymbol.SetFormatString(childScanResult.BarDeviation.ValueString + childScanResult.BarDeviation.UnitString, "Left", I_Width, "Black", 8, 0);
                    else
                        str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Black", 8, 0);

                    str += "\t";
                }

                // The overall cell repeats the parent's deviation value and unit in brackets,
                // without any grade.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.BarDeviation.ValueString + sr.BarDeviation.UnitString + " ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }

            //---------------------------------------------
            //Added at 11.07.2011 for DMem, 
            //RMax as Bright value
            if (sr.Rs_SC != null && sr.Rs_SC.ValueString != null)
            {
                // The label is the translated text with a fixed "(Rmax)" suffix appended outside
                // the translation.
                str = Localizator.Translate("SymbolResult.Text.BrightValue", "Bright Value") + "(Rmax):";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    // Each scan shows its own Rs_SC value and unit, or a blank cell when the value
                    // string is missing.
                    if (childScanResult != null && childScanResult.Rs_SC != null && childScanResult.Rs_SC.ValueString != null)
                        str += SpecialSymbol.SetFormatString(childScanResult.Rs_SC.ValueString + childScanResult.Rs_SC.UnitString, "Left", I_Width, "Black", 8, 0);
                    else
                        str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Black", 8, 0);

                    str += "\t";
                }

                // The parent's Rs_SC value and unit form the bracketed overall cell.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.Rs_SC.ValueString + sr.Rs_SC.UnitString + " ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }

            //---------------------------------------------
            //Added at 11.07.2011 for DMem, 
            //RMin as Dark value
            if (sr.Rb_SC != null && sr.Rb_SC.ValueString != null)
            {
                // The dark-value row mirrors the bright-value row: a fixed "(Rmin)" suffix,
                // per-scan Rb_SC values, and blanks where a value is missing.
                str = Localizator.Translate("SymbolResult.Text.DarkValue", "Dark Value") + "(Rmin):";
                str = SpecialSymbol.SetFormatString(str, "Left", 23, "Black", 8, 0);
                str += "\t";

                for (int i = 0; i < sr.ChildResults.Count; i++)
                {
                    childScanResult = sr.ChildResults[i] as ScanResult;

                    if (childScanResult != null && childScanResult.Rb_SC != null && childScanResult.Rb_SC.ValueString != null)
                        str += SpecialSymbol.SetFormatString(childScanResult.Rb_SC.ValueString + childScanResult.Rb_SC.UnitString, "Left", I_Width, "Black", 8, 0);
                    else
                        str += SpecialSymbol.SetFormatString(" ", "Left", I_Width, "Black", 8, 0);

                    str += "\t";
                }

                // The parent's Rb_SC value and unit close the last row with a newline, so the
                // returned string always ends with a newline.
                strResult += str + SpecialSymbol.SetFormatString("[ " + sr.Rb_SC.ValueString + sr.Rb_SC.UnitString + " ]", "Left", 10, "Black", 8, 0);
                strResult += "\n";
            }



            // The complete table is returned as one string; its formatted cells are separated by
            // tabs and newlines.
            return strResult;
        }

    }
}
