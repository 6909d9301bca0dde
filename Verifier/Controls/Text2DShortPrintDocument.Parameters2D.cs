/*
 * Builds the ordered list of formatted text lines that show a 2D scan result's parameters on the
 * short printout. The list always starts with a standard-parameters header and the decode row.
 * Next come either the cross-row stacked set or the matrix set; no per-parameter rows are added
 * when the measure type is 1024. An optional-parameters block follows, then size and dot rows
 * chosen by the same measure-type test. Each row comes from a shared row-formatting helper, and
 * any empty string it returns is dropped. The Print Growth extreme-value rows read the class
 * fields _devContextTobePrinted, _printFont and _marginBoudingWidth to size their label column, so
 * those fields must already hold their print-time values when this runs.
 */
using System;
using Ixberel.IO;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;
using Verifier.SymbolResult;
using Verifier.Device;
using Ixberel.IO.Localization;
using System.Windows;
using System.Windows.Forms;

namespace Verifier.Controls
{
    public partial class  Text2DShortPrintDocument :  System.Drawing.Printing.PrintDocument
    {
        /// <summary>
        /// Create parameters string list
        /// </summary>
        private List<string> Create2DParameterList(Verifier.SymbolResult.ResultNode scanResult)
        {
            // Rows are appended in the exact order they should print, and the caller gets them as
            // one list. upperstring is reused as scratch for every row, and flag and membString
            // are reused as scratch as well.
            string upperstring="";
            string membString = "";
            bool flag = false;
            List<string> parameterList = new List<string>();

            string microsymbol;
            Verifier.SymbolResult.Scan2DResult result2D;
            
            // A null input or one that is not a Scan2DResult returns an empty list with zero rows,
            // not even the header. The caller therefore gets nothing to print for this section.
            if (scanResult == null)
                return parameterList;
            if (!(scanResult is Verifier.SymbolResult.Scan2DResult))
                return parameterList;
            // From here result2D and scanResult refer to the same object, so calls below that pass
            // either one read the same data.
            result2D = scanResult as Verifier.SymbolResult.Scan2DResult;
            
            // This micrometer unit string is appended to the Row Height, Z-Module and Module Size
            // rows.
            microsymbol = Verifier.SymbolResult.ResultNode.MicrometerShort;
            
            //	standard parameters
            upperstring = Localizator.Translate("SymbolResult.Text.StandardParameter", "Standard parameters");
            // Section headers, including the optional header and the blank spacer line, use width
            // 49 and a last argument of 1. Value rows use 0 there.
            upperstring = SpecialSymbol.SetFormatString(upperstring, "Left", 49, "Black", 8, 1);
            parameterList.Add(upperstring);
            //decode
            if (result2D.Decode != null)
            {
                // The decode row is the label padded to width 44, a tab, then the grade
                // right-aligned in width 5. The grade comes from DecodeGradeNumber through
                // FormatGrade.
                upperstring = Localizator.Translate("SymbolResult.Text.Decode", "Decode");
                upperstring = SpecialSymbol.SetFormatString(upperstring, "Left", 44, "Black", 8, 0);
                upperstring += "\t";
                // A decode error switches the grade cell to Red with a last argument of 2.
                // Otherwise it is Blue with 0.
                if (scanResult.IsDecodeError)
                {
                    upperstring += SpecialSymbol.SetFormatString(scanResult.FormatGrade(scanResult.DecodeGradeNumber.ToString()), "Right", 5, "Red", 8, 2);
                }
                else
                {
                    upperstring += SpecialSymbol.SetFormatString(scanResult.FormatGrade(scanResult.DecodeGradeNumber.ToString()), "Right", 5, "Blue", 8, 0);
                }
                
                parameterList.Add(upperstring);
            }

            //	PDF417 Parameters
            if (scanResult.MeasureType == MeasureTypes.CrossRowStacked)
            {
                //UEC
                membString = "";
                // In the cross-row stacked branch, Uec, CrossRowCodeWordYield, Modulation,
                // CrossRowDefect and CrossRowDecodability are read without null checks. All five
                // must be set whenever the measure type is CrossRowStacked. Each row is added only
                // if the helper returns a non-empty string.
                upperstring = CreateOneParameterString(scanResult, result2D.Uec, "", "UEC", "", "", "%", result2D.Uec.IsError, false, false);
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);
                //codewords yield
                membString = "";
                upperstring = CreateOneParameterString(scanResult, result2D.CrossRowCodeWordYield, "SymbolResult.Text.CodeWordYield", "Codeword Yield", "", "", "%", result2D.CrossRowCodeWordYield.IsError, false, false);
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);
                flag = result2D.Modulation.IsError; 
                upperstring = CreateOneParameterString(result2D, result2D.Modulation, "SymbolResult.Text.Modulation", "Modulation", "", "", "", result2D.Modulation.IsError, true, false);
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);               
                flag = result2D.CrossRowDefect.IsError; 
                upperstring = CreateOneParameterString(result2D, result2D.CrossRowDefect, "SymbolResult.Text.Defect", "Defect", "", "", "%", result2D.CrossRowDefect.IsError, true, false);
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);
                flag = result2D.CrossRowDecodability.IsError; 
                upperstring = CreateOneParameterString(scanResult, result2D.CrossRowDecodability, "SymbolResult.Text.Decodability", "Decodability", "", "", "%", result2D.CrossRowDecodability.IsError, true, false);
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);
               
                
                //ISO Checks
                if (result2D.ChildResults != null)
                {
                    Verifier.SymbolResult.ScanResult ISOSub = null;
                    try
                    {
                        // The ISO15416 row reads the first child result as a ScanResult. If
                        // ChildResults is empty, the indexer throws. If the child is not a
                        // ScanResult, the cast gives null and the next line throws. Either way the
                        // empty catch skips this row and the list keeps building. flag is true
                        // when the child's reflectance profile class number is below the selected
                        // grade, e.g. class 2 against grade 3.
                        ISOSub = result2D.ChildResults[0] as Verifier.SymbolResult.ScanResult;
                        flag = ISOSub.ScanReflectanceProfileClassNumber < result2D.SelectedGradeNumber;
                        upperstring = CreateOneParameterStringV1("SymbolResult.Text.ISO15416Parameters", "ISO15416 Parameters", "", "", "", "", "", (ResultStatus)127,
                            ISOSub.FormatGrade(ISOSub.ScanReflectanceProfileClassNumber, 0, false), false, false, false, flag, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    catch
                    {
                    }
                }

                // Row Height
                if (result2D.CrossRowRatio != null)
                {
                    // Row Height is shown only when CrossRowRatio exists and is printed in
                    // micrometers.
                    upperstring = CreateOneParameterString(result2D, result2D.CrossRowRatio, "SymbolResult.Text.RowHeight", "Row Height", "", "", microsymbol, result2D.CrossRowRatio.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }
            }
            //	non pdf parameters
            else if (scanResult.MeasureType != (MeasureTypes)1024)
            {
                //Symbol Contrast
                if (!result2D.IsDPM && result2D.SymbolContrast != null)
                {
                    // This branch runs when the measure type is neither CrossRowStacked nor 1024.
                    // IsDPM picks exactly one of Symbol Contrast or Cell Contrast, provided that
                    // parameter is non-null. Uec, AxialNonuniformity and GridNonuniformity are
                    // dereferenced here without null checks, so they must be set for this branch.
                    upperstring = CreateOneParameterString(result2D, result2D.SymbolContrast, "SymbolResult.Text.Symbolcontrast", "Symbol Contrast", "", "", "%", result2D.SymbolContrast.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                //CellContrast
                if (result2D.IsDPM && result2D.CellContrast != null)
                {
                    // This is the DPM counterpart of the Symbol Contrast row above. The two
                    // conditions are mutually exclusive, so at most one contrast row appears.
                    upperstring = CreateOneParameterString(result2D, result2D.CellContrast, "SymbolResult.Text.CellContrast", "Cell Contrast", "", "", "%", result2D.CellContrast.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                //UEC
                upperstring = CreateOneParameterString(result2D, result2D.Uec, "", "UEC", "", "", "%", result2D.Uec.IsError, false, false);
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);

                //modulation
                if (result2D.Modulation != null && !result2D.IsDPM)
                {
                    // Modulation is used for non-DPM results and CellModulation for DPM results,
                    // so at most one modulation row is printed. Both pass true in the same boolean
                    // slot as the other graded rows, such as Fixed Pattern Damage.
                    flag = result2D.Modulation.IsError;
                    upperstring = CreateOneParameterString(result2D, result2D.Modulation, "SymbolResult.Text.Modulation", "Modulation", "", "", "",
                        flag, true, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                //CellModulation
                if (result2D.CellModulation != null && result2D.IsDPM)
                {
                    flag = result2D.CellModulation.IsError;
                    upperstring = CreateOneParameterString(result2D, result2D.CellModulation, "SymbolResult.Text.CellModulation", "Cell Modulation", "", "", "",
                        flag, true, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }



                //axial nonuniformity
                upperstring = CreateOneParameterString(result2D, result2D.AxialNonuniformity, "", "AN", "", "", "%", result2D.AxialNonuniformity.IsError, false, false);
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);

                //grid nonuniformity
                upperstring = CreateOneParameterString(result2D, result2D.GridNonuniformity, "", "GN", "", "", "%", result2D.GridNonuniformity.IsError, false, false);

                
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);
                
                // Fixed Pattern Damage (FPD)
                if (result2D.FixedPatternDamage != null)
                {
                    // The Fixed Pattern Damage row comes first, and all its component rows are
                    // checked only inside this block. If FixedPatternDamage is null, none of them
                    // print, even if they are set.
                    flag = result2D.FixedPatternDamage.IsError;
                    upperstring = CreateOneParameterString(result2D, result2D.FixedPatternDamage, "SymbolResult.Text.FixedPatternDamage", "Fixed Pattern Damage (FPD)", "", "", "",
                        flag, true, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);

                    if (result2D.FPDLLS != null)
                    {
                        // Every component row under Fixed Pattern Damage passes a two-space string
                        // in the argument slot where the top-level rows pass an empty one. Each
                        // component is added only when its own parameter is non-null.
                        upperstring = CreateOneParameterString(result2D, result2D.FPDLLS, "SymbolResult.Text.LLS", "LLS", "  ", "", "",
                            result2D.FPDLLS.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDBLS != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDBLS, "SymbolResult.Text.BLS", "BLS", "  ", "", "",
                            result2D.FPDBLS.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDLQZ != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDLQZ, "SymbolResult.Text.LQZ", "LQZ", "  ", "", "",
                            result2D.FPDLQZ.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDBQZ != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDBQZ, "SymbolResult.Text.BQZ", "BQZ", "  ", "", "",
                            result2D.FPDBQZ.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDCTSA != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDCTSA, "SymbolResult.Text.CTSA", "Clock Track & Solid Area", "  ", "", "",
                            result2D.FPDCTSA.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDQRA != null)
                    {
                        // The Corner Segment rows share one translation key, so the suffixes " A"
                        // through " A4" keep them apart on the page. The Alignment Pattern rows ("
                        // B", " C") and Timing Pattern rows (" B1", " B2") work the same way.
                        upperstring = CreateOneParameterString(result2D, result2D.FPDQRA, "SymbolResult.Text.CornerSegment", "Corner Segment", "  ", " A", "",
                            result2D.FPDQRA.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDQRA1 != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDQRA1, "SymbolResult.Text.CornerSegment", "Corner Segment", "  ", " A1", "",
                            result2D.FPDQRA1.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDQRA2 != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDQRA2, "SymbolResult.Text.CornerSegment", "Corner Segment", "  ", " A2", "",
                            result2D.FPDQRA2.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDQRA3 != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDQRA3, "SymbolResult.Text.CornerSegment", "Corner Segment", "  ", " A3", "",
                            result2D.FPDQRA3.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDQRA4 != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDQRA4, "SymbolResult.Text.CornerSegment", "Corner Segment", "  ", " A4", "",
                            result2D.FPDQRA4.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDQRB != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDQRB, "SymbolResult.Text.AlignmentPattern", "Alignment Pattern", "  ", " B", "",
                            result2D.FPDQRB.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDQRB1 != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDQRB1, "SymbolResult.Text.TimingPattern", "Timing Pattern", "  ", " B1", "",
                            result2D.FPDQRB1.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDQRB2 != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDQRB2, "SymbolResult.Text.TimingPattern", "Timing Pattern", "  ", " B2", "",
                            result2D.FPDQRB2.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDQRC != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDQRC, "SymbolResult.Text.AlignmentPattern", "Alignment Pattern", "  ", " C", "",
                            result2D.FPDQRC.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDBullsEye != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDBullsEye, "SymbolResult.Text.BullseyePattern", "Bullseye Pattern", "  ", "", "",
                            result2D.FPDBullsEye.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDLadders != null)
                    {
                        // scanResult here is the same object as result2D used by the neighbouring
                        // rows.
                        upperstring = CreateOneParameterString(scanResult, result2D.FPDLadders, "SymbolResult.Text.LaddersPattern", "Ladders Pattern", "  ", "", "",
                            result2D.FPDLadders.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDDotCodeQZ != null)
                    {
                        // The Quiet zone and Interstitial dots rows follow the same pattern and
                        // print only when their parameters exist.
                        upperstring = CreateOneParameterString(result2D, result2D.FPDDotCodeQZ, "SymbolResult.Text.QuietZone", "Quiet zone", "  ", "", "",
                            result2D.FPDDotCodeQZ.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                    if (result2D.FPDDotCodeInt != null)
                    {
                        upperstring = CreateOneParameterString(result2D, result2D.FPDDotCodeInt, "SymbolResult.Text.InterstitialDots", "Interstitial dots", "  ", "", "",
                            result2D.FPDDotCodeInt.IsError, true, false);
                        if (upperstring.Length > 0)
                            parameterList.Add(upperstring);
                    }
                }
                //minimum reflectance
                if (result2D.DpmReflectance != null)
                {
                    // Minimum Reflectance is added only when DpmReflectance is present and is
                    // shown as a percentage.
                    upperstring = CreateOneParameterString(result2D, result2D.DpmReflectance, "SymbolResult.Text.DpmReflectance", "Minimum Reflectance", "", "", "%", result2D.DpmReflectance.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }


                //FormatInformation
                if (result2D.FormatInformation != null)
                {
                    // Format and Version Information Damage pass true in the last boolean slot, as
                    // the combined Print Growth row does. The other rows in this branch pass false
                    // there.
                    upperstring = CreateOneParameterString(result2D, result2D.FormatInformation, "SymbolResult.Text.FormatInformationDamage", "Format Information Damage", "", "", "", result2D.FormatInformation.IsError, false, true);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                //VersionInformation
                if (result2D.VersionInformation != null)
                {
                    upperstring = CreateOneParameterString(result2D, result2D.VersionInformation, "SymbolResult.Text.VersionInformationDamage", "Version Information Damage", "", "", "", result2D.VersionInformation.IsError, false, true);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                //ReflectanceMargin
                if (result2D.ReflectanceMargin != null)
                {
                    // Reflectance Margin is handled the same way as Modulation, with true in the
                    // first boolean slot and its own IsError as the error flag.
                    flag = result2D.ReflectanceMargin.IsError;
                    upperstring = CreateOneParameterString(result2D, result2D.ReflectanceMargin, "SymbolResult.Text.ReflectanceMargin", "Reflectance Margin", "", "", "",
                        flag, true, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }
                //StartBars
                if (result2D.StartBars != null)
                {
                    flag = result2D.StartBars.IsError;
                    // Start Bars goes through CreateSpecialParameterString. That call takes the
                    // grade and ResultStati directly instead of the parameter object.
                    upperstring = CreateSpecialParameterString(result2D, result2D.StartBars.Grade, "SymbolResult.Text.StartBars", "Start Bars",
                        result2D.StartBars.ResultStati, flag);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }
                //Contrast Uniformity
                if (result2D.ContrastUniformity != null)
                {
                    // Contrast Uniformity is added only when present and is shown as a percentage.
                    upperstring = CreateOneParameterString(result2D, result2D.ContrastUniformity, "SymbolResult.Text.ContrastUniformity", "Contrast Uniformity", "", "", "%", result2D.ContrastUniformity.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                //Print Growth
                string printGrowthUnit = "";

                // Each Print Growth row needs both the parameter and its ValueString to be
                // non-null. The unit comes from the parameter's own UnitString rather than a fixed
                // symbol.
                if (result2D.PrintGrowth != null && result2D.PrintGrowth.ValueString != null)
                {
                    upperstring = CreateOneParameterString(result2D, result2D.PrintGrowth, "SymbolResult.Text.PrintGrowth", "Print Growth", "", "", result2D.PrintGrowth.UnitString,
                        result2D.PrintGrowth.IsError, false, true);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }
                if (result2D.PrintGrowthX != null && result2D.PrintGrowthX.ValueString != null)
                {
                    // The X and Y rows reuse the Print Growth key and add " X" or " Y" as a
                    // suffix.
                    upperstring = CreateOneParameterString(result2D, result2D.PrintGrowthX, "SymbolResult.Text.PrintGrowth", "Print Growth", "", " X", result2D.PrintGrowthX.UnitString,
                        result2D.PrintGrowthX.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }
                if (result2D.PrintGrowthY != null && result2D.PrintGrowthY.ValueString != null)
                {
                    upperstring = CreateOneParameterString(result2D, result2D.PrintGrowthY, "SymbolResult.Text.PrintGrowth", "Print Growth", "", " Y", result2D.PrintGrowthY.UnitString,
                        result2D.PrintGrowthY.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                // The tab width sets the label column for the two extreme-value rows. It defaults
                // to 35 for both when no device context is available.
                upperstring = Localizator.Translate("SymbolResult.Text.ExtremPrintGrowth", "Extreme values of Print Growth") + " X";
                int tabWidhtX = 35;
                int tabWidhtY = 35;
                if (_devContextTobePrinted != null )
                {
                    // Each label is measured in the print font's family at size 8, on the same
                    // device context used for printing. That way the column fits the translated
                    // text.
                    System.Drawing.Size labelSize = TextRenderer.MeasureText(_devContextTobePrinted, upperstring, new Font(_printFont.FontFamily, 8));
                    tabWidhtX = labelSize.Width;
                    if (_marginBoudingWidth > 0)
                    {
                        // The measured width plus 5 is turned into a percentage of
                        // _marginBoudingWidth using integer division. For example, a 180-unit
                        // label on a 600-unit width gives (185 * 100) / 600 = 30. When
                        // _marginBoudingWidth is 0 or less, the raw measured width is used
                        // instead.
                        tabWidhtX = (tabWidhtX + 5) * 100 / _marginBoudingWidth;
                    }
                    upperstring = Localizator.Translate("SymbolResult.Text.ExtremPrintGrowth", "Extreme values of Print Growth") + " Y";
                    tabWidhtY = TextRenderer.MeasureText(_devContextTobePrinted, upperstring, new Font(_printFont.FontFamily, 8)).Width;
                    if (_marginBoudingWidth > 0)
                    {
                        tabWidhtY = (tabWidhtY + 5) * 100 / _marginBoudingWidth;
                    }
                    // Taking the wider of the X and Y results and using it for both rows keeps
                    // their value cells aligned. For example, X = 30 and Y = 32 gives 32 for both.
                    tabWidhtX = Math.Max(tabWidhtX, tabWidhtY);
                }
                // Each extreme-value row is added only when that axis has a Print Growth value.
                // The row is added directly, without the empty-string check used for helper
                // results.
                if (result2D.PrintGrowthX != null && result2D.PrintGrowthX.ValueString != null)
                {
                    printGrowthUnit = result2D.PrintGrowthX.UnitString;
                    upperstring = Localizator.Translate("SymbolResult.Text.ExtremPrintGrowth", "Extreme values of Print Growth") + " X";
                    upperstring = SpecialSymbol.SetFormatString(upperstring, "Left", tabWidhtX, "Black", 8, 0);
                    upperstring += "\t";
                    // The value cell joins both limits with the axis unit. For example, MinString
                    // "3", MaxString "7" and UnitString "%" give "Min 3%, Max 7%", left-aligned in
                    // width 30 and coloured Blue.
                    membString = "Min " + result2D.PrintGrowthX.MinString + printGrowthUnit;
                    membString = membString + ", Max " + result2D.PrintGrowthX.MaxString + printGrowthUnit;
                    upperstring += SpecialSymbol.SetFormatString(membString, "Left", 30, "Blue", 8, 0);
                    parameterList.Add(upperstring);
                }
                if (result2D.PrintGrowthY != null && result2D.PrintGrowthY.ValueString != null)
                {
                    printGrowthUnit = result2D.PrintGrowthY.UnitString;
                    upperstring = Localizator.Translate("SymbolResult.Text.ExtremPrintGrowth", "Extreme values of Print Growth") + " Y";
                    upperstring = SpecialSymbol.SetFormatString(upperstring, "Left", tabWidhtX, "Black", 8, 0);
                    upperstring += "\t";
                    membString = "Min " + result2D.PrintGrowthY.MinString + printGrowthUnit;
                    membString = membString + ", Max " + result2D.PrintGrowthY.MaxString + printGrowthUnit;
                    upperstring += SpecialSymbol.SetFormatString(membString, "Left", 30, "Blue", 8, 0);
                    parameterList.Add(upperstring);
                }
            }

            //-------optional part
            upperstring = SpecialSymbol.SetFormatString("         ", "Left", 49, "Black", 8, 1);
            // The blank spacer line is added every time, whatever the measure type, so the
            // optional block is always set apart from the standard rows.
            parameterList.Add(upperstring);
            // The optional header is added even if no optional rows follow it.
            upperstring = Localizator.Translate("SymbolResult.Text.Optional", "Optioanl parameters");
            upperstring = SpecialSymbol.SetFormatString(upperstring, "Left", 49, "Black", 8, 1);
            parameterList.Add(upperstring);

            //structure check
            if (scanResult.StructureCheck != null)
            {
                // The structure check row uses the check's own TextLabelShort as the fallback
                // label, and CheckStatus supplies its status.
                upperstring = CreateSpecialParameterString(scanResult, scanResult.StructureCheck.Grade, "SymbolResult.NoneNone1", scanResult.StructureCheck.TextLabelShort,
                    scanResult.StructureCheck.CheckStatus, scanResult.StructureCheck.IsError);
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);
            }
            //compare
            if (scanResult.CodeCompare != null)
            {
                // Code Compare is flagged as an error whenever Value is not exactly 1f. For
                // example, 1 is not an error and 0.5 is.
                upperstring = CreateSpecialParameterString(scanResult, scanResult.CodeCompare.Grade, "SymbolResult.Text.CodeCompare", "Code Compare", scanResult.CodeCompare.ResultStati,
                    scanResult.CodeCompare.Value != 1f);
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);
            }
            //ADB result
            if(scanResult.ADBResult != null)
            {
                // An ADB result adds two rows. The lookup row is an error when the result is
                // NotFound.
                upperstring = CreateSpecialParameterString(scanResult, scanResult.ADBResult.Grade, "SymbolResult.Text.ADB", "Database (ADB)", scanResult.ADBResult.ResultStati,
                    scanResult.ADBResult.Result == Verifier.SymbolResult.ParameterADB.ADBResult.NotFound);
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);

                // The value-check row is an error only when ValueGrade is exactly 0f. Its status
                // comes from ValueStatus.
                upperstring = CreateSpecialParameterString(scanResult, scanResult.ADBResult.ValueGrade, "SymbolResult.Text.ADB.Value", "Vaule check", scanResult.ADBResult.ValueStatus,
                    scanResult.ADBResult.ValueGrade == 0f);
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);
            }
            //Scan Link
            if ( ( scanResult.ScanLinkRes != null ) && ( ( scanResult.ScanLinkRes.Status & Verifier.SymbolResult.ResultStatus.Report) != 0 ) )
            {
                // Scan Link prints only when its Status has the Report bit set. It is not enough
                // for the result to be present.
                upperstring = CreateSpecialParameterString(scanResult, scanResult.ScanLinkRes.Grade, "SymbolResult.NoneNone2", "Scan Link",
                    scanResult.ScanLinkRes.Status, scanResult.ScanLinkRes.IsError);
                if (upperstring.Length > 0)
                    parameterList.Add(upperstring);
            }

            // This second measure-type test matches the first one. Stacked results get only the
            // Z-Module row, type 1024 gets none, and every other type gets the module size and dot
            // rows.
            if (scanResult.MeasureType == MeasureTypes.CrossRowStacked)
            {
                if (result2D.CrossRowZModule != null)
                {
                    upperstring = CreateOneParameterString(result2D, result2D.CrossRowZModule, "SymbolResult.Text.ZModule", "Z-Module", "", "", microsymbol, result2D.CrossRowZModule.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

            }
            else if (scanResult.MeasureType != (MeasureTypes)1024)
            {
                //modulesize
                if (result2D.ModuleSize != null)
                {
                    // Module Size is shown in micrometers, and its error flag comes from the
                    // parameter.
                    upperstring = CreateOneParameterString(result2D, result2D.ModuleSize, "SymbolResult.Text.ModuleSize", "Module Size", "", "", microsymbol, result2D.ModuleSize.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                //modulePixel
                if (result2D.ModulePixel != null)
                {
                    // Pixel of Module has no unit suffix.
                    upperstring = CreateOneParameterString(result2D, result2D.ModulePixel, "SymbolResult.Text.PixelOfModule", "Pixel of Module", "", "", "", result2D.ModulePixel.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                //ModuleSizeX
                if (result2D.ModuleSizeX != null)
                {
                    // The per-axis Module Size rows pass false in the error slot regardless of the
                    // parameter's IsError. Their " X" and " Y" suffixes tell them apart from the
                    // overall Module Size row.
                    upperstring = CreateOneParameterString(result2D, result2D.ModuleSizeX, "SymbolResult.Text.ModuleSize", "Module Size", "", " X", microsymbol, false, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                //ModuleSizeY
                if (result2D.ModuleSizeY != null)
                {
                    upperstring = CreateOneParameterString(result2D, result2D.ModuleSizeY, "SymbolResult.Text.ModuleSize", "Module Size", "", " Y", microsymbol, false, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                //DotOffset
                if (result2D.DotCenterOffset != null)
                {
                    // Dot center offset, Dot Size and Dot Ovality each print as a percentage, and
                    // only when present.
                    upperstring = CreateOneParameterString(result2D, result2D.DotCenterOffset, "SymbolResult.Text.DotOffset", "Dot center offset", "", "", "%", result2D.DotCenterOffset.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }
                //Dot Size
                if (result2D.DotSize != null)
                {
                    upperstring = CreateOneParameterString(result2D, result2D.DotSize, "SymbolResult.Text.DotSize", "Dot Size", "", "", "%", result2D.DotSize.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                //Dot Ovality
                if (result2D.DotOvality != null)
                {
                    upperstring = CreateOneParameterString(result2D, result2D.DotOvality, "SymbolResult.Text.DotOvality", "Dot Ovality", "", "", "%", result2D.DotOvality.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                }

                //Angle of Distortion 
                if (result2D.AngleOfDistortion != null)
                {
                    // Angle of Distortion is added with no unit suffix.
                    upperstring = CreateOneParameterString(result2D, result2D.AngleOfDistortion, "SymbolResult.Text.AngleDistortion", "Angle of Distortion", "", "", "", result2D.AngleOfDistortion.IsError, false, false);
                    if (upperstring.Length > 0)
                        parameterList.Add(upperstring);
                } 
            }



            // The order of the returned list is the order in which the rows are printed.
            return parameterList;
        }
        
    }
}
