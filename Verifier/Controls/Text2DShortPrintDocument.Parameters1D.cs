/*
 * Builds the formatted text blocks for a printed verification report of one scan result.
 * CreateSRPContentBlock assembles the header block: measurement context, grade, symbology, code
 * content and evaluation. It returns one string of SpecialSymbol-formatted fields, separated by
 * tabs and newlines, and adds the number of printed lines it emits to the caller's ref counter.
 * CreateTolerance turns optional min and max limits into one tolerance text, which
 * Create1DParameterList uses for the size row. Create1DParameterList returns one formatted row per
 * available 1D parameter. Every label goes through Localizator.Translate with an English fallback.
 */
using System;
using Verifier.SymbolResult;
using System.Collections.Generic;
using Ixberel.IO.Localization;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using Verifier.Device;

namespace Verifier.Controls
{
    public partial class Text2DShortPrintDocument:PrintDocument
    {
        /// <summary>
        /// Returns the header text for one result and adds to headerlines the number of printed
        /// lines that text takes. Field widths passed to SpecialSymbol.SetFormatString are column
        /// sizes, and a tab separates the label column from the value column. The measurement rows
        /// are built first, but they are only inserted later: above the grade when
        /// isPartOfParentMeasure is set, otherwise after the code content.
        /// </summary>
        private string CreateSRPContentBlock( IDeviceContext devcontext,
            int boudingWidth, ResultNode scanResult,
           bool isPartOfParentMeasure, ref int headerlines)
        {
            string result = "";
            string translate = "";
            string measurement_row = "";
          
            // These defaults are used for a standalone block; a block that belongs to a parent
            // measurement switches to the larger variant below.
            int fontSize = 10;
            int intontentType = 0;
       
            string measurementOf = "";
            // The value column gets 75 percent of the bounding width, for example 600 for a width
            // of 800. This value is used again for the evaluation text near the end.
            int leftRemainWidth = (int)((boudingWidth * 75) * 0.01);

           

            if (isPartOfParentMeasure)
            {
                fontSize = 12;
                intontentType = 1;
               
            }

            // The label is measured in both the 14pt bold label font and the 10pt regular font, so
            // the layout can size the label column and scale line counts for larger text.
            string code_content_label = Localizator.Translate("SymbolResult.Text.CodeContentHR", "Code Content (HR)") + ":";
            Font labelFont = new System.Drawing.Font("Arial", 14, FontStyle.Bold);
            Font valueFont = new System.Drawing.Font("Arial", 10, FontStyle.Regular);
            int firstRowNameWidth = TextRenderer.MeasureText(devcontext, code_content_label, labelFont).Width;
            int firstRowHight= TextRenderer.MeasureText(devcontext, code_content_label, labelFont).Height;
            int firstRowValueHight = TextRenderer.MeasureText(devcontext, code_content_label, valueFont).Height;
            // Height ratio between the 14pt and 10pt renderings. For example, heights of 22 and 16
            // give 1.375. It later converts the code content's line count into 10pt-equivalent
            // header lines.
            float factor = (float)firstRowHight/(float)firstRowValueHight;
            string measurement_label = Localizator.Translate("SymbolResult.Text.TotalGradeClass", "Overall Symbol Grade") + ":";
            int measurement_row_nameWidth = TextRenderer.MeasureText(devcontext, measurement_label, labelFont).Width;
            // The label column is made wide enough for the longer of the two labels measured in
            // pixels, plus a 3 pixel margin.
            firstRowNameWidth = Math.Max(firstRowNameWidth, measurement_row_nameWidth)+3;
            int secondRowFieldWidth=leftRemainWidth;
            // Converts the pixel width into a percentage of the bounding width. From here on,
            // firstRowNameWidth holds a percentage, not pixels.
            float names_percentage = (float)firstRowNameWidth / (float)boudingWidth * 100f;
            // Wide labels widen the label column and shrink the value column to match. For
            // example, 220 px of 800 gives 27.5, so the column becomes 30 and the value field
            // becomes (0.70 - 0.05) * 800 = 520 px. Narrower labels keep a fixed 23 percent column
            // and the 75 percent value field.
            if (names_percentage >= 23)
            {
                firstRowNameWidth = (int)(names_percentage) + 3;
                secondRowFieldWidth = (int)((((float)100 - firstRowNameWidth) / 100 - 0.05f) * boudingWidth);
            }
            else
            {
                firstRowNameWidth = 23;
            }

            
            
            if (scanResult != null)
            {
                measurementOf = "";
                // Single results describe where they sit in the result tree: their row in a
                // stacked symbol, and their index within a multi-average or static-module
                // measurement.
                if (scanResult.MeasureType == MeasureTypes.Single
                    || scanResult.MeasureType == MeasureTypes.Single)
                {
                    if (scanResult.ParentNode != null)
                    {
                        // The stacked parent may be the direct parent or the grandparent. The
                        // grandparent case covers a single scan inside a multi-average that is
                        // itself a row of a stacked symbol.
                        if (scanResult.ParentNode.MeasureType == MeasureTypes.Stacked15416
                            || (scanResult.ParentNode.ParentNode != null &&
                            scanResult.ParentNode.ParentNode.MeasureType == MeasureTypes.Stacked15416))
                        {
                            int rowIndex = scanResult.RowIndex;
                            measurementOf = rowIndex.ToString() + ". ";
                            translate = Localizator.Translate("SymbolResult.Text.RowOf", "Row of");
                            measurementOf = measurementOf + translate + " ";
                            measurementOf += scanResult.TotalRows.ToString();
                            // The comma is added only when a multi-average part follows. Row 2 of
                            // 3, scan 1 of 5 then reads "2. Row of 3, 1. Measurement of 5".
                            if (scanResult.ParentNode.MeasureType == MeasureTypes.Multiaverage)
                            {
                                measurementOf += ", ";
                            }
                        }
                        if (scanResult.ParentNode.MeasureType == MeasureTypes.Multiaverage)
                        {
                            measurementOf = measurementOf + scanResult.ScanNumber.ToString() + ". ";
                            measurementOf += Localizator.Translate("SymbolResult.Text.MeasurementOf", "Measurement of");
                            measurementOf = measurementOf + " " + scanResult.TotalResults.ToString();
                        }
                        else if (scanResult.ParentNode.MeasureType == MeasureTypes.StaticModule)
                        {
                            // Static-module results number themselves with ST_Index and ST_Total
                            // instead of ScanNumber and TotalResults.
                            measurementOf = measurementOf + scanResult.ST_Index.ToString() + ". ";
                            measurementOf += Localizator.Translate("SymbolResult.Text.MeasurementOf", "Measurement of");
                            measurementOf = measurementOf + " " + scanResult.ST_Total.ToString();
                        }
                        // A context line is printed only when one of the cases above produced
                        // text. If the root is composite, a second line with an empty label marks
                        // the primary component.
                        if (measurementOf.Length > 0)
                        {
                            measurement_label = Localizator.Translate("SymbolResult.Text.Measurement", "Measurement") + ":";
                            measurement_label = SpecialSymbol.SetFormatString(measurement_label, "Left", firstRowNameWidth, "Black", fontSize, intontentType);
                            measurement_row += measurement_label;
                            measurement_row += "\t" + SpecialSymbol.SetFormatString(measurementOf, "Left", 80, "Blue", fontSize, intontentType);
                            measurement_row += "\n";
                            if (scanResult.RootNode.MeasureType == MeasureTypes.Composite)
                            {
                                measurementOf = Localizator.Translate("SymbolResult.Text.PrimaryComponent", "Primary Component") + " (Composite Code)";
                                measurement_row += SpecialSymbol.SetFormatString(" ", "Left", firstRowNameWidth, "Black", fontSize, intontentType);
                                measurement_row += "\t" + SpecialSymbol.SetFormatString(measurementOf, "Left", 80, "Blue", fontSize, intontentType) + "\n";
                            }
                        }
                        else if (scanResult.ParentNode.MeasureType == MeasureTypes.Composite)
                        {
                            // A single result directly under a composite node has no row or scan
                            // index, so its only context line names it as the primary component.
                            measurement_label = Localizator.Translate("SymbolResult.Text.Measurement", "Measurement") + ":";
                            measurement_label = SpecialSymbol.SetFormatString(measurement_label, "Left", firstRowNameWidth, "Black", fontSize, intontentType);
                            measurement_row = measurement_row + measurement_label + "\t";
                            measurementOf = Localizator.Translate("SymbolResult.Text.PrimaryComponent", "Primary Component") + " (Composite Code)";
                            measurement_row = measurement_row + SpecialSymbol.SetFormatString(measurementOf, "Left", 80, "Blue", fontSize, intontentType) + "\n";
                        }
                    }
                }
                else if (scanResult.MeasureType == MeasureTypes.Multiaverage)
                {
                    // Summary of a multi-average result. For example, ScanNumber 3 of TotalResults
                    // 5 gives "3/5 Measurements". When ScanNumber is not below TotalResults, only
                    // the count is shown, and undecoded scans are appended when MissedResults is
                    // positive.
                    measurementOf = "";
                    measurementOf = measurementOf + "<" + Localizator.Translate("SymbolResult.Text.MultipleAverage", "Multiple Average") + ">   ";
                    if (scanResult.ScanNumber < scanResult.TotalResults)
                    {
                        measurementOf = measurementOf +  scanResult.ScanNumber.ToString() + "/" + scanResult.TotalResults.ToString() + " ";
                    }
                    else
                    {
                        measurementOf = measurementOf + scanResult.ScanNumber.ToString() + " ";
                    }
                    measurementOf += Localizator.Translate("SymbolResult.Text.Measurements", "Measurements");
                    if (scanResult.MissedResults > 0)
                    {
                        measurementOf = measurementOf + ", " + scanResult.MissedResults.ToString() + " ";
                        translate = Localizator.Translate("SymbolResult.Text.Undecoded", "Undecoded");
                        measurementOf += translate;
                    }
                    measurement_label = Localizator.Translate("SymbolResult.Text.Measurements", "Measurements") + ":";
                    measurement_label = SpecialSymbol.SetFormatString(measurement_label, "Left", firstRowNameWidth, "Black", fontSize, intontentType);
                    measurement_row += measurement_label;
                    measurement_row += "\t" + SpecialSymbol.SetFormatString(measurementOf, "Left", 80, "Blue", fontSize, intontentType);
                    measurement_row += "\n";
                    // measurementOf is reset so that the following row and composite information
                    // starts a fresh second line.
                    measurementOf = "";

                    // Print Row info.
                    if (scanResult.ParentNode != null && scanResult.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                    {
                        // A multi-average that is itself one row of a stacked symbol also reports
                        // its row position.
                        int rowIndex = scanResult.RowIndex;
                        measurementOf = rowIndex.ToString() + ". ";
                        translate = Localizator.Translate("SymbolResult.Text.RowOf", "Row of");
                        measurementOf = measurementOf + translate + " ";
                        measurementOf += scanResult.TotalRows.ToString();
                    }
                    if (scanResult.RootNode.MeasureType == MeasureTypes.Composite)
                    {
                        // Row info and the composite note share one line, joined by a comma when
                        // both are present.
                        if (measurementOf.Length > 0)
                        {
                            measurementOf += ", ";
                        }
                        measurementOf = measurementOf + Localizator.Translate("SymbolResult.Text.PrimaryComponent", "Primary Component") + " (Composite Code)";
                    }
                    if (measurementOf.Length > 0)
                    {
                        measurement_row += SpecialSymbol.SetFormatString(" ", "Left", firstRowNameWidth, "Black", fontSize, intontentType);
                        measurement_row += "\t" + SpecialSymbol.SetFormatString(measurementOf, "Left", 80, "Blue", fontSize, intontentType) + "\n";
                    }
                }
                else if (scanResult.MeasureType == MeasureTypes.Stacked15416)
                {
                    // For a stacked summary, RowIndex is printed as the number of rows.
                    measurementOf = "";
                    measurementOf = "<" + Localizator.Translate("SymbolResult.Text.StackedSummary", "Stacked Summary") + ">" + "   " + scanResult.RowIndex.ToString() + " " + Localizator.Translate("SymbolResult.Text.Rows", "Rows");
                    measurement_label = Localizator.Translate("SymbolResult.Text.Measurements", "Measurements") + ":";
                    measurement_label = SpecialSymbol.SetFormatString(measurement_label, "Left", firstRowNameWidth, "Black", fontSize, intontentType);
                    measurement_row += measurement_label;
                    measurement_row += "\t" + SpecialSymbol.SetFormatString(measurementOf, "Left", 80, "Blue", fontSize, intontentType);
                    measurement_row += "\n";
                    if (scanResult.RootNode.MeasureType == MeasureTypes.Composite)
                    {
                        measurement_row += SpecialSymbol.SetFormatString(" ", "Left", firstRowNameWidth, "Black", fontSize, intontentType);
                        measurementOf = Localizator.Translate("SymbolResult.Text.PrimaryComponent", "Primary Component") + " (Composite Code)";
                        measurement_row += "\t" + SpecialSymbol.SetFormatString(measurementOf, "Left", 80, "Blue", fontSize, intontentType) + "\n";
                    }
                }
                else if (scanResult.MeasureType == MeasureTypes.Single2D
                    && scanResult.RootNode.MeasureType == MeasureTypes.Composite)
                {
                    // A 2D result under a composite root is labelled as the secondary component.
                    measurementOf = Localizator.Translate("SymbolResult.Text.SecondaryComponent", "Secondary Component") + " (Composite Code)";
                    measurement_label = Localizator.Translate("SymbolResult.Text.Measurement", "Measurement") + ":";
                    measurement_label = SpecialSymbol.SetFormatString(measurement_label, "Left", firstRowNameWidth, "Black", fontSize, intontentType);
                    measurement_row += measurement_label;
                    measurement_row += "\t" + SpecialSymbol.SetFormatString(measurementOf, "Left", 80, "Blue", fontSize, intontentType);
                    measurement_row += "\n";
                }
                // A small spacer line closes the measurement rows, but only when at least one row
                // was produced, so an empty context adds no blank line.
                if (measurement_row.Length > 0)
                {
                    measurement_row = measurement_row + SpecialSymbol.SetFormatString(" ", "Left", 23, "Black", fontSize, 0) + "\n";
                }
            }



            // For a part of a parent measurement, the context rows go to the top, framed by 4pt
            // spacer lines, and each spacer counts as one header line.
            if (isPartOfParentMeasure)
            {
                result = result + SpecialSymbol.SetFormatString(" ", "Left", 23, "Black", 4, 0) + "\n";
                headerlines++;
                result += measurement_row;
                if (fontSize > 10)
                {
                    // The larger font of this variant is counted as 1.2 lines per printed line and
                    // truncated. For example, 3 lines add 3 and 5 lines add 6.
                    headerlines = headerlines + (int)((1.2f)*PrintContentComponent.GetCountOfLines(measurement_row));
                }
                else
                {
                    headerlines = headerlines + PrintContentComponent.GetCountOfLines(measurement_row);
                }
               
                result = result + SpecialSymbol.SetFormatString(" ", "Left", 23, "Black", 4, 0) + "\n";
                headerlines++;
            }





            // Single results are labelled with the scan reflectance profile grade; every other
            // measure type is labelled as an overall grade.
            if (scanResult.MeasureType != MeasureTypes.Single)
            {
                translate = Localizator.Translate("SymbolResult.Text.TotalGradeClass", "Overall Grade") + ":";
            }
            else
            {
                translate = Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", "SRP Grade") + ":";
            }
            translate = SpecialSymbol.SetFormatString(translate,
                             "Left", firstRowNameWidth, "Black", 14, 1);
            result += translate;
            if (scanResult != null && scanResult.ScanReflectanceProfileClass != null)
            {
                measurement_label = scanResult.ScanReflectanceProfileClass;
                if (scanResult.IsGradeWithAsterisk)
                {
                    measurement_label += ResultNode.UpperAsteriskSymbol;
                }
                // A status light other than Good prints the grade in red, with the asterisk
                // appended when IsGradeWithAsterisk is set. A good result prints the plain class
                // in blue.
                if (scanResult.StatusLight != ResultLights.Good)
                {
                    result = result + "\t" + SpecialSymbol.SetFormatString(measurement_label,
                        "Left", 30, "Red", 14, 3);
                }
                else
                {
                    result = result + "\t" + SpecialSymbol.SetFormatString(scanResult.ScanReflectanceProfileClass,
                        "Left", 30, "Blue", 14, 1);
                }
            }
            // The grade line is counted even when no grade value was appended.
            result += "\n";
            headerlines++;
            if (scanResult != null)
            {
                // With no symbology, a single space is printed. Otherwise the readable name is
                // used, falling back to the enum name, and is then passed by ref to the lookup
                // keyed by "Symbology.Text." plus the enum name.
                if (scanResult.Symbology == Symbologies.None)
                {
                    measurement_label = " ";
                }
                else
                {
                    measurement_label = string.IsNullOrEmpty(scanResult.SymbologyName) ? scanResult.Symbology.ToString()
                        : scanResult.SymbologyName;
                    Localizator.Translate("Symbology.Text." + scanResult.Symbology.ToString(),
                           ref measurement_label);
                }
            }
            translate = Localizator.Translate("SymbolResult.Text.Symbology", "Symbology") + ":";
            translate = SpecialSymbol.SetFormatString(translate,
                             "Left", firstRowNameWidth, "Black", 14, 1);
            result += translate;
            result = result + "\t" + SpecialSymbol.SetFormatString(measurement_label,
                             "Left", 77, "Blue", 14, 1);
            result += "\n";
            headerlines++;



            translate = SpecialSymbol.SetFormatString(code_content_label,
                            "Left", firstRowNameWidth, "Black", 14, 1);
            result += translate;
            // An empty or missing decoded text is replaced by a space, so the value column is
            // never empty.
            if (scanResult != null && !string.IsNullOrEmpty(scanResult.HumanRead))
            {
                measurement_label = scanResult.HumanRead;
            }
            else
            {
                measurement_label = " ";
            }
            // Only a Fail status turns the code content red; a warning state stays blue.
            string color = scanResult.StatusLight== ResultLights.Fail?"Red":"Blue";

            // Long decoded content is wrapped over several rows. It is given both the percentage
            // column width left beside the labels and the pixel field width computed above.
            translate = PrintStringWithManyRows(devcontext,
                measurement_label, 14, 100 - firstRowNameWidth,
                secondRowFieldWidth, true, color, 1);
             // The wrapped rows are printed at 14pt, so their count is scaled by the font height
             // ratio and truncated. For example, 4 rows at a factor of 1.375 add 5 header lines.
             int lineCount= PrintContentComponent.GetCountOfLines(translate);
             lineCount=(int) ((float)lineCount*factor);
            headerlines = headerlines + lineCount;
            result += translate;

            result = result + SpecialSymbol.SetFormatString(" ", "Left", 23, "Black", 4, 0) + "\n";
            headerlines++;
            // A standalone block places its measurement context after the code content; the
            // part-of-parent case already inserted it at the top.
            if (!isPartOfParentMeasure)
            {
                result += measurement_row;
                headerlines++;
            }

            // The evaluation norm is printed only when present, at 10pt, with a fixed 23/77 split
            // and the 75 percent pixel field.
            if (scanResult != null && !string.IsNullOrEmpty(scanResult.Norm))
            {
                translate = Localizator.Translate("SymbolResult.Text.Evaluation", "Evaluation") + ":";
                translate = SpecialSymbol.SetFormatString(translate, "Left", 23, "Black", 10, 0);
                result += translate;
                translate = PrintStringWithManyRows(devcontext,
            scanResult.Norm, 10, 77,
            leftRemainWidth, false, "Blue", 0);
                headerlines = headerlines + PrintContentComponent.GetCountOfLines(translate);
                result += translate;
            }

            // Final 4pt spacer that separates this block from whatever the caller prints next.
            result = result + SpecialSymbol.SetFormatString(" ", "Left", 23, "Black", 4, 0) + "\n";
            headerlines++;

            return result;
        }
        /*
         * Create Tolerance string.
         * */
        public static string CreateTolerance(string paraMin, string paraMax, string suffix)
        {
            // Examples: "-5", "10" and "%" give "-5%/+10%", because a plus sign is inserted only
            // when the minimum is negative and the maximum is not. "2", "4" and "mm" give
            // "2mm/4mm". Only a minimum gives "min 2mm", only a maximum gives "max 4mm", and no
            // limits give an empty string.
            string tolerance = "";
            if (paraMin != null && paraMax != null)
            {
                if (paraMin.StartsWith("-") && !paraMax.StartsWith("-"))
                {
                    tolerance = paraMin + suffix + "/+"
                    + paraMax + suffix;
                }
                else
                {
                    tolerance = paraMin + suffix + "/" + paraMax + suffix;
                }
            }
            else if (paraMin != null && paraMax == null)
            {
                tolerance = "min";
                tolerance = tolerance + " " + paraMin + suffix;
            }
            else if (paraMax != null && paraMin == null)
            {
                tolerance = "max";
                tolerance = tolerance + " " + paraMax + suffix;
            }
            else
            {
                tolerance = "";
            }
            return tolerance;
        }
        /*
         * This function is used for V1 Para
         * Only for 1D Symbol Type now
         * */
        private List<string> Create1DParameterList(ResultNode scanResult)
        {
            //variable definition and init.
            string translated_string = "";
            string tolerance = "";
            string unit = "";
            // The returned rows use a 49-wide layout: section headings take the full 49, and
            // parameter rows split into a 44-wide label and a 5-wide right-aligned grade. The
            // caller receives an empty list for null input and for any result that is not a
            // ScanResult.
            List<string> paraList = new List<string>();
            if (scanResult == null)
            {
                return paraList;
            }
            // The parameters below exist only on ScanResult, so any other node yields no rows.
            if (!(scanResult is ScanResult))
            {
                return paraList;
            }
            ScanResult newScanResult = scanResult as ScanResult;
            string micrometer = ResultNode.MicrometerShort;




            //Standard Parameter 
            translated_string = Localizator.Translate("SymbolResult.Text.StandardParameter", "Standard parameters");
            // The standard-parameters heading is always the first row, even when no standard
            // parameter follows.
            translated_string = SpecialSymbol.SetFormatString(translated_string, "Left", 49, "Black", 8, 1);
            paraList.Add(translated_string);

            //Decode Parameter
            if (scanResult.Decode != null)
            {
                // The decode grade text comes from FormatGrade. A decode error switches it to red
                // and a different format code.
                translated_string = Localizator.Translate("SymbolResult.Text.Decode", "Decode");
                translated_string = SpecialSymbol.SetFormatString(translated_string, "Left", 44, "Black", 8, 0);
                translated_string = translated_string + "\t";
                if (scanResult.IsDecodeError)
                {
                    translated_string = translated_string + SpecialSymbol.SetFormatString(scanResult.FormatGrade(scanResult.DecodeGradeNumber.ToString()), "Right", 5, "Red", 8, 2);
                }
                else
                {
                    translated_string = translated_string + SpecialSymbol.SetFormatString(scanResult.FormatGrade(scanResult.DecodeGradeNumber.ToString()), "Right", 5, "Blue", 8, 0);
                }
                paraList.Add(translated_string);
            }
            //Symbol Contrast
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.Symbolcontrast", "Symbol Contrast", "",
                        newScanResult.SymbolContrast, false, false);
            // Each helper result is added only when it is non-empty, so a parameter for which the
            // helper yields nothing leaves no row or gap.
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }

            //Edge Contrast
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.Edgecontrast", "Edge contrast", "",
                        newScanResult.EdgeContrast, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }

            //Modulation
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.Modulation", "Modulation", "",
                        newScanResult.Modulation, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //RminRmax
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.RminRmax", "Rmin/Rmax", "",
                        newScanResult.RminRmax, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Defect
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.Defect", "Defect", "",
                        newScanResult.Defect, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Decodability
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.Decodability", "Decodability", "",
                        newScanResult.Decodability, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Left Quite Zone
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.QuietZoneLeft", "Quiet zone left", "",
                        newScanResult.QZLeft, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }

            //Right Quite Zone
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.QuietZoneRight", "Quiet zone right", "",
                        newScanResult.QZRight, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Bar Deviation
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.BarDeviation", "Bar Deviation", "",
                        newScanResult.BarDeviation, false, true);
            // Bar deviation is the only standard parameter called with the second flag set; the
            // bar, space, E-value and P-value rows further down set the first flag instead.
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Code Length
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.CodeLength", "Code Length", "",
                        newScanResult.CodeLengthParameter, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Code Height
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.CodeHeight", "Code Height", "",
                        newScanResult.CodeHeightParameter, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }






            // A blank row, formatted like a heading, separates the standard group from the
            // optional group.
            translated_string = "         ";
            translated_string = SpecialSymbol.SetFormatString(translated_string,
            "Left", 49, "Black", 8, 1);
            paraList.Add(translated_string);
            //Optional Parameter
            translated_string = Localizator.Translate("SymbolResult.Text.Optional", "Optioanl parameters");
            translated_string = SpecialSymbol.SetFormatString(translated_string, "Left", 49, "Black", 8, 1);
            paraList.Add(translated_string);

            //Structure Check
            if (scanResult.StructureCheck != null)
            {
                // Structure check, code compare, ADB and scan link rows go through
                // CreateSpecialParameterString. Each call supplies its own error condition, and
                // the structure check passes its own short label as the fallback text.
                translated_string = CreateSpecialParameterString(scanResult, scanResult.StructureCheck.Grade,
                    "SymbolResult.NoneNone1",
                    scanResult.StructureCheck.TextLabelShort,
                    scanResult.StructureCheck.CheckStatus,
                    scanResult.StructureCheck.IsError);
                if (translated_string.Length > 0)
                {
                    paraList.Add(translated_string);
                }
            }


            //Code Compare
            if (scanResult.CodeCompare != null)
            {
                // Code compare is flagged as an error whenever its Value is anything other than 1.
                translated_string = CreateSpecialParameterString(scanResult, scanResult.CodeCompare.Grade,
                    "SymbolResult.Text.CodeCompare",
                    "Code Compare",
                    scanResult.CodeCompare.ResultStati,
                    scanResult.CodeCompare.Value != 1);
                if (translated_string.Length > 0)
                {
                    paraList.Add(translated_string);
                }
            }


            //ADB Result

            if (scanResult.ADBResult != null)
            {
                // The database lookup adds up to two rows. The first is flagged as an error when
                // the entry was not found, and the second is flagged when its value grade is 0.
                translated_string = CreateSpecialParameterString(scanResult, scanResult.ADBResult.Grade,
                     "SymbolResult.Text.ADB",
                     "Database (ADB)",
                     scanResult.ADBResult.ResultStati,
                scanResult.ADBResult.Result == ParameterADB.ADBResult.NotFound);
                if (translated_string.Length > 0)
                {
                    paraList.Add(translated_string);
                }
                translated_string = CreateSpecialParameterString(scanResult, scanResult.ADBResult.ValueGrade,
                     "SymbolResult.Text.ADB.Value",
                     "Vaule check",
                     scanResult.ADBResult.ValueStatus,
                scanResult.ADBResult.ValueGrade == 0);
                if (translated_string.Length > 0)
                {
                    paraList.Add(translated_string);
                }
            }



            //Scan link check
            if (scanResult.ScanLinkRes != null && (scanResult.ScanLinkRes.Status & ResultStatus.Report) != 0)
            {
                // The scan link row appears only when its status has the Report bit set, even if a
                // scan link result exists.
                translated_string = CreateSpecialParameterString(scanResult, scanResult.ScanLinkRes.Grade,
                "SymbolResult.NoneNone2",
                "Scan Link",
                scanResult.ScanLinkRes.Status,
                scanResult.ScanLinkRes.IsError);
                if (translated_string.Length > 0)
                {
                    paraList.Add(translated_string);
                }
            }


            //IXRORIO(SC)
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.PCSSC", "IXRORIO(SC)", "",
                        newScanResult.Ixrorio_SC, false, false);
            // The reflectance values follow in pairs: the symbol contrast pair labelled
            // (Rmax)/(Rmin), then the edge contrast pair labelled (Rs)/(Rb). They reuse the same
            // bright and dark translation keys with different suffixes.
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Bright Value
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.BrightValue", "Bright Value", "(Rmax)",
                        newScanResult.Rs_SC, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Dark Value
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.DarkValue", "Dark Value", "(Rmin)",
                        newScanResult.Rb_SC, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //IXRORIO(EC)
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.PCSEC", "IXRORIO(ECMin)", "",
                        newScanResult.Ixrorio_EC, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Bright Value
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.BrightValue", "Bright Value", "(Rs)",
                        newScanResult.Rs_EC, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Dark Value
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.DarkValue", "Dark Value", "(Rb)",
                        newScanResult.Rb_EC, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Bar
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.Bar", "Bar", "",
                        newScanResult.Bar, true, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Space
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.Space", "Space", "",
                        newScanResult.Space, true, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //E-Value
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.EValue", "E-Value", "",
                        newScanResult.EValue, true, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //P-Value
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.PValue", "P-Value", "",
                        newScanResult.PValue, true, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Mean
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.Mean", "Mean", "",
                        newScanResult.AverageBar, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Z-Module
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.ZModule", "ZModule", "",
                        newScanResult.ZModuleParameter, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Size
            if (newScanResult.SizeParameter != null && !string.IsNullOrEmpty(newScanResult.SizeParameter.ValueString))
            {
                // Size is built by hand so that the SC_Size label can be placed in front of the
                // value. Its tolerance uses the parameter's own unit, for example min "-10", max
                // "5" and unit "%" give "-10%/+5%".
                unit = newScanResult.SizeParameter.UnitString;
                tolerance = CreateTolerance(newScanResult.SizeParameter.MinToleranceStr,
                          newScanResult.SizeParameter.MaxToleranceStr, unit);
                translated_string = newScanResult.SizeParameter.ValueString;

                //Add SC Label
                if (!string.IsNullOrEmpty(newScanResult.SC_Size))
                {
                    translated_string = newScanResult.SC_Size + " " + translated_string;
                }
                var grade = newScanResult.FormatGrade(
                    newScanResult.SizeParameter.Grade.ToString());

                translated_string = CreateOneParameterStringV1("SymbolResult.Text.Size", "Size", "",
                        unit, "", translated_string, tolerance, newScanResult.SizeParameter.ResultStati,
                        grade, false, newScanResult.SizeParameter.IsError, false,
                        newScanResult.SizeParameter.IsError, newScanResult.SizeParameter.IsWarning);
                // Unlike the helper-based rows, the size row is added without a length check,
                // because the enclosing condition already requires a value string.
                paraList.Add(translated_string);
            }
            //Ratio
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.Ratio", "Ratio", "",
                        newScanResult.RatioParameter, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //Magnifaction Factor
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.MagnificationFactor", "Magnification Factor", "",
                        newScanResult.MFParameter, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }
            //CPI
            translated_string = CreateParameterStringV1FromParameter("SymbolResult.Text.CharsPerInch", "Characters per inch", "",
                        newScanResult.CPIParameter, false, false);
            if (translated_string.Length > 0)
            {
                paraList.Add(translated_string);
            }


            // Rows are returned in print order: standard heading, decode, standard parameters,
            // spacer, optional heading, special checks, then the optional measurements.
            return paraList;
        }
    }
}
