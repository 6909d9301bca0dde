/*
 * Builds the text rows of a short print document for scan results and counts its pages in a dry
 * run. Each row builder joins SpecialSymbol.SetFormatString cells with tabs and newlines. Where a
 * column is skipped, it pads with a blank cell so the remaining columns stay aligned. In the
 * parameter rows, values are blue when normal, brown for warnings or ungraded errors, and red for
 * graded failures. The article lookup block wraps long texts beneath its value column through
 * PrintStringWithManyRows, which measures them with a font from _printFont's family.
 * PrintDryRunCountPages reads the printable area fields and the component list, and advances
 * _pageNumber as it walks that list page by page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Verifier.SymbolResult;
using Verifier.Device;
using Ixberel.IO.Localization;

namespace Verifier.Controls
{
    public partial class Text2DShortPrintDocument:PrintDocument
    {
        /// <summary>
        /// build ADB string from ADB Result
        /// </summary>
        /// <returns></returns>
        private string CreateADBInfo(IDeviceContext devcontext, int totalWidth, ResultNode scanResult)
        {
            // Each row is a label cell and a value cell separated by "\t" and ended by "\n". The
            // label width 30 and value width 70 add up to 100, which is what
            // PrintStringWithManyRows assumes when it pads continuation rows with 100 - 70 = 30.
            string returnString = "";
            string outputString = "";
            string colorStr = "";
            string prefixString = "   ";
            int paraLabelWidth = 30;
            int paraValueWidth = 70;
            // This is the wrapping width for multi-row values, 65 percent of totalWidth; for
            // example, totalWidth 800 gives 520. It is passed as pageWidth to
            // PrintStringWithManyRows, which measures text against it with the device context.
            int paraValueWidth2 = (int)(totalWidth * 0.65f);
            // This is added to the base style 1 when a verdict is formatted, so found or passed
            // results use style 1 and not-found or failed ones use style 3.
            int textColorStyle = 0;

            // Without a lookup result, or when its status is None, the block is empty, so callers
            // can append the return value without checking.
            if (scanResult == null)
                return string.Empty;

            if (scanResult.ADBResult == null || scanResult.ADBResult.ResultStati == ResultStatus.None)
                return string.Empty;

            // A blank spacer row separates this block from whatever the caller printed before it.
            returnString += SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 8, 0) + "\n";
            outputString = Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up") + ":";
            returnString += SpecialSymbol.SetFormatString(outputString, "Left", 45, "Black", 8, 1) + "\t";
            // Any result other than NotFound is reported as found, in blue; NotFound is red with
            // the raised style.
            if (scanResult.ADBResult.Result == ParameterADB.ADBResult.NotFound)
            {
                outputString = Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found");
                colorStr = "Red";
                textColorStyle = 2;
            }
            else
            {
                outputString = Localizator.Translate("SymbolResult.Text.Light.Found", "Found");
                colorStr = "Blue";
                textColorStyle = 0;
            }
            returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraValueWidth, colorStr, 8, 1 + textColorStyle) + "\n";

            // The value check row appears only when IsParam, Calculate and Report are all set in
            // ValueStatus; if any one of them is missing, the row is hidden.
            if ((scanResult.ADBResult.ValueStatus & (ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.Report)) == (ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.Report))
            {
                outputString = Localizator.Translate("Value Check", "SymbolResult.Text.ADB.Value") + ":";
                returnString += SpecialSymbol.SetFormatString(outputString, "Left", 45, "Black", 8, 1) + "\t";
                // A ValueGrade of zero prints as failed; any other grade prints as passed.
                if (scanResult.ADBResult.ValueGrade == 0)
                {
                    outputString = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
                    colorStr = "Red";
                    textColorStyle = 2;
                }
                else
                {
                    outputString = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
                    colorStr = "Blue";
                    textColorStyle = 0;
                }
                returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraValueWidth, colorStr, 8, 1 + textColorStyle) + "\n";
            }
            // Only the first dataset is printed, however many the list holds; with an empty list
            // the block ends after the verdict rows.
            if (scanResult.ADBResult.Datasets.Count > 0)
            {                
                // Single2D measurements label the code as a serial number and the second row as
                // trigger; every other measure type shows barcode and layout.
                outputString = prefixString + (scanResult.MeasureType == MeasureTypes.Single2D ? Localizator.Translate("SymbolResult.Text.ADB.SerialNumber", "Serial Number") : Localizator.Translate("SymbolResult.Text.ADB.Barcode", "Barcode"));
                returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0) + "\t";
                returnString += SpecialSymbol.SetFormatString(scanResult.ADBResult.Datasets[0].BarCode, "Left", paraValueWidth, "Blue", 8, 0) + "\n";                

                outputString = prefixString + (scanResult.MeasureType == MeasureTypes.Single2D ? Localizator.Translate("SymbolResult.Text.ADB.Trigger", "Trigger") : Localizator.Translate("SymbolResult.Text.ADB.Layout", "Layout"));
                returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0) + "\t";
                outputString = scanResult.MeasureType == MeasureTypes.Single2D ?  scanResult.ADBResult.Datasets[0].Trigger : scanResult.ADBResult.Datasets[0].Layout;
                returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraValueWidth, "Blue", 8, 0) + "\n";
                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].Offer))
                {
                    outputString = prefixString + Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer");
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0) + "\t";
                    // colorStr is reused here as the text buffer for the offer value. When
                    // OfferType is set, the bracket shows the DatasetGWW label or the localized
                    // default, not the OfferType itself; for example, offer "2 for 1" becomes "2
                    // for 1 [Offertype]".
                    colorStr = scanResult.ADBResult.Datasets[0].Offer;
                    if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].OfferType))
                    {
                        // A non-empty label from DatasetGWW takes precedence over the localized
                        // default; the optional rows below follow the same rule.
                        outputString = !string.IsNullOrEmpty(scanResult.ADBResult.DatasetGWW.OfferTypeLabel) ? scanResult.ADBResult.DatasetGWW.OfferTypeLabel : Localizator.Translate("SymbolResult.Text.ADB.Offertype", "Offertype");
                        colorStr += " [" + outputString + "]";
                    }
                    returnString += SpecialSymbol.SetFormatString(colorStr, "Left", paraValueWidth, "Blue", 8, 0) + "\n";
                }
                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].Description))
                {
                    outputString = prefixString + (!string.IsNullOrEmpty(scanResult.ADBResult.DatasetGWW.DescriptionLabel) ? scanResult.ADBResult.DatasetGWW.DescriptionLabel : Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description"));
                    // No tab follows the label because PrintStringWithManyRows starts each wrapped
                    // row with its own tab and pads later rows under the label column.
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0);
                    returnString += PrintStringWithManyRows(devcontext, scanResult.ADBResult.Datasets[0].Description, 8, paraValueWidth, paraValueWidth2, false, "Blue", 0);
                }
                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].Price))
                {
                    outputString = prefixString + (!string.IsNullOrEmpty(scanResult.ADBResult.DatasetGWW.PriceLabel) ? scanResult.ADBResult.DatasetGWW.PriceLabel : Localizator.Translate("SymbolResult.Text.ADB.Price", "Price"));
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0) + "\t";
                    returnString += SpecialSymbol.SetFormatString(scanResult.ADBResult.Datasets[0].Price, "Left", paraValueWidth, "Blue", 8, 0) + "\n";
                }
                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].Condition))
                {
                    outputString = prefixString + (!string.IsNullOrEmpty(scanResult.ADBResult.DatasetGWW.ConditionLabel) ? scanResult.ADBResult.DatasetGWW.ConditionLabel : Localizator.Translate("SymbolResult.Text.ADB.Condition", "Condition"));
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0);
                    returnString += PrintStringWithManyRows(devcontext, scanResult.ADBResult.Datasets[0].Condition, 8, paraValueWidth, paraValueWidth2, false, "Blue", 0);
                }
                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].AdditionalDesription1))
                {
                    outputString = prefixString + (!string.IsNullOrEmpty(scanResult.ADBResult.DatasetGWW.AdditionalDesription1Label) ? scanResult.ADBResult.DatasetGWW.AdditionalDesription1Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription1", "Additional Description 1:"));
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0);
                    returnString += PrintStringWithManyRows(devcontext, scanResult.ADBResult.Datasets[0].AdditionalDesription1, 8, paraValueWidth, paraValueWidth2, false, "Blue", 0);
                }
                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].AdditionalDesription2))
                {
                    outputString = prefixString + (!string.IsNullOrEmpty(scanResult.ADBResult.DatasetGWW.AdditionalDesription2Label) ? scanResult.ADBResult.DatasetGWW.AdditionalDesription2Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription2", "Additional Description 2:"));
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0);
                    returnString += PrintStringWithManyRows(devcontext, scanResult.ADBResult.Datasets[0].AdditionalDesription2, 8, paraValueWidth, paraValueWidth2, false, "Blue", 0);
                }
                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].AdditionalDesription3))
                {
                    outputString = prefixString + (!string.IsNullOrEmpty(scanResult.ADBResult.DatasetGWW.AdditionalDesription3Label) ? scanResult.ADBResult.DatasetGWW.AdditionalDesription3Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription3", "Additional Description 3:"));
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0);
                    returnString += PrintStringWithManyRows(devcontext, scanResult.ADBResult.Datasets[0].AdditionalDesription3, 8, paraValueWidth, paraValueWidth2, false, "Blue", 0);
                }
                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].ValidFrom))
                {
                    outputString = prefixString + (!string.IsNullOrEmpty(scanResult.ADBResult.DatasetGWW.ValidFromLabel) ? scanResult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid From"));
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0) + "\t";
                    returnString += SpecialSymbol.SetFormatString(scanResult.ADBResult.Datasets[0].ValidFrom, "Left", paraValueWidth, "Blue", 8, 0) + "\n";
                }
                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].ValidTo))
                {
                    outputString = prefixString + (!string.IsNullOrEmpty(scanResult.ADBResult.DatasetGWW.ValidToLabel) ? scanResult.ADBResult.DatasetGWW.ValidToLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid To"));
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0) + "\t";
                    returnString += SpecialSymbol.SetFormatString(scanResult.ADBResult.Datasets[0].ValidTo, "Left", paraValueWidth, "Blue", 8, 0) + "\n";
                }

                // The date rows always use the localized labels, with no DatasetGWW override.
                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].ProductDates))
                {
                    outputString = prefixString + Localizator.Translate("SymbolResult.Text.ProductionDate", "Production date");
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0) + "\t";
                    returnString += SpecialSymbol.SetFormatString(scanResult.ADBResult.Datasets[0].ProductDates, "Left", paraValueWidth, "Blue", 8, 0) + "\n";
                }

                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].DueDates))
                {
                    outputString = prefixString + Localizator.Translate("SymbolResult.Text.DueDate", "Due date");
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0) + "\t";
                    returnString += SpecialSymbol.SetFormatString(scanResult.ADBResult.Datasets[0].DueDates, "Left", paraValueWidth, "Blue", 8, 0) + "\n";
                }

                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].PackDates))
                {
                    outputString = prefixString + Localizator.Translate("SymbolResult.Text.PackagingDate", "Packaging date");
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0) + "\t";
                    returnString += SpecialSymbol.SetFormatString(scanResult.ADBResult.Datasets[0].PackDates, "Left", paraValueWidth, "Blue", 8, 0) + "\n";
                }

                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].BestBeforDates))
                {
                    outputString = prefixString + Localizator.Translate("SymbolResult.Text.BestBeforeDate", "Best before date");
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0) + "\t";
                    returnString += SpecialSymbol.SetFormatString(scanResult.ADBResult.Datasets[0].BestBeforDates, "Left", paraValueWidth, "Blue", 8, 0) + "\n";
                }

                if (!string.IsNullOrEmpty(scanResult.ADBResult.Datasets[0].ExpirationDates))
                {
                    outputString = prefixString + Localizator.Translate("SymbolResult.Text.ExpirationDate", "Expiration date");
                    returnString += SpecialSymbol.SetFormatString(outputString, "Left", paraLabelWidth, "Black", 8, 0) + "\t";
                    returnString += SpecialSymbol.SetFormatString(scanResult.ADBResult.Datasets[0].ExpirationDates, "Left", paraValueWidth, "Blue", 8, 0) + "\n";
                }
            }

            return returnString;
        }

        /// <summary>
        /// Maps a StandardParameter onto the arguments of CreateOneParameterStringV1 and returns an
        /// empty string for a null parameter. In range mode the min and max strings fill the left
        /// and right value columns, each with its own error flag. Otherwise the left column stays
        /// empty, and the single value goes into the right column, coloured by the overall error
        /// and warning flags.
        /// </summary>
        public static string CreateParameterStringV1FromParameter(string translatekey, string defaultstring, string postfixStr, StandardParameter parameter,
           bool hasleftvalue, bool displayonlyvalue)
        {
            if (parameter == null)
                return "";
            // Both bits of IsParam | None must be present; a status missing either one yields no
            // row.
            if ((parameter.ResultStati & (ResultStatus.IsParam | ResultStatus.None)) != (ResultStatus.IsParam | ResultStatus.None))
                return "";

            string outputString = "";
            string unit = parameter.UnitString;
            string tolstring = CreateTolerance(parameter.MinToleranceStr, parameter.MaxToleranceStr, unit);
            string gradeStr = parameter.GradeStr;
            // Any positive GradeDecimalPlace formats the grade with exactly one decimal under the
            // current culture, so 3.46 becomes "3.5". Otherwise the precomputed GradeStr is kept.
            if (parameter.GradeDecimalPlace > 0)
                gradeStr = parameter.Grade.ToString("F1");
            string leftValue = "";
            string rightValue = parameter.ValueString;

            // Value-only mode blanks tolerance and grade: the tolerance column then falls back to
            // a blank cell, and the grade cell is formatted from the empty string.
            if (displayonlyvalue)
            {                
                tolstring = "";
                gradeStr = "";
            }
            if (hasleftvalue)
            {
                leftValue = parameter.MinString;
                rightValue = parameter.MaxString;
                // isRightWarning is passed as false here, so in range mode the right column turns
                // brown only through a downgraded max error.
                outputString = CreateOneParameterStringV1(translatekey, defaultstring, postfixStr, unit, leftValue, rightValue, tolstring, parameter.ResultStati, gradeStr,
                    parameter.IsMinError, parameter.IsMaxError, false, parameter.IsError, parameter.IsWarning);
            }
            else
            {
                // The left error is false because the left column is empty; the overall error and
                // warning decide both the right value colour and the grade colour.
                outputString = CreateOneParameterStringV1(translatekey, defaultstring, postfixStr, unit, leftValue, rightValue, tolstring, parameter.ResultStati, gradeStr,
                   false, parameter.IsError, parameter.IsWarning, parameter.IsError, parameter.IsWarning);
            }

            return outputString;
        }
        /// <summary>
        /// Builds one tab-separated row: label, optional left value, right value, tolerance and
        /// grade. The widths are 12 for the label, 8 for each value, 17 for tolerance and 4 for
        /// grade. When there is no left value, the label takes 12 + 8 = 20, so the right value
        /// still lines up with rows that show two values. The row ends without a tab or newline.
        /// </summary>
        public static string CreateOneParameterStringV1(string translatekey, string defaultstring, string postfixStr, string unit, 
            string leftValue, string rightValue, string tolerance, ResultStatus resultStati, string paraGrade, 
            bool isLeftError, bool isRightError, bool isRightWarning, bool isError, bool isWarning)
        {
            if ((resultStati & (ResultStatus.IsParam | ResultStatus.None)) != (ResultStatus.IsParam | ResultStatus.None))
                return "";

            string outputString = "";
            string facString = "";
            string colorStr = "Blue";
            //base font colors
            int textColorStyle = 0;
            //base font size
            int paraValueColHeader = 12;
            int parameterValueCol = 8;
            int tolCol = 17;
            int gradeCol = 4;
            string textStr = "";
            bool isLeftWeakWarning = false;
            bool isRightWeakWarning = isRightWarning;
            // Without the Grade flag, errors are not treated as graded failures. A left or right
            // error is downgraded to a weak warning and printed brown instead of red.
            if ((resultStati & ResultStatus.Grade) == 0)
            {
                if (isLeftError)
                {
                    isLeftWeakWarning = true;
                    isLeftError = false;
                }
                if (isRightError)
                {
                    isRightWeakWarning = true;
                    isRightError = false;
                }
            }

            facString = Localizator.Translate(translatekey, defaultstring);
            if (String.IsNullOrEmpty(leftValue))
            {
                facString = SpecialSymbol.SetFormatString(facString + postfixStr, "Left", paraValueColHeader + parameterValueCol, "Black", 8, 0);
            }
            else
            {
                facString = SpecialSymbol.SetFormatString(facString + postfixStr, "Left", paraValueColHeader, "Black", 8, 0);
            }
            outputString = facString + "\t";

            if (!string.IsNullOrEmpty(leftValue))
            {
                // Red and brown both use style 2 and blue uses style 0; the right column repeats
                // this scheme.
                if (isLeftError)
                {
                    colorStr = "Red";
                    textColorStyle = 2;
                }
                else if (isLeftWeakWarning)
                {
                    colorStr = "Brown";
                    textColorStyle = 2;
                }                
                else
                {
                    colorStr = "Blue";
                    textColorStyle = 0;
                }

                textStr = leftValue + unit;
                // Values are right-aligned with the unit appended directly, so "12.3" with unit
                // "%" prints as "12.3%".
                facString = SpecialSymbol.SetFormatString(textStr, "Right", parameterValueCol, colorStr, 8, textColorStyle);
                outputString += facString + "\t";
            }

            if (isRightError)
            {
                colorStr = "Red";
                textColorStyle = 2;
            }
            else if (isRightWeakWarning)
            {
                colorStr = "Brown";
                textColorStyle = 2;
            }            
            else
            {
                colorStr = "Blue";
                textColorStyle = 0;
            }
            // An empty right value still emits a single-space cell, so the tolerance and grade
            // columns keep their positions.
            if (!String.IsNullOrEmpty(rightValue))
                textStr = rightValue + unit;
            else
                textStr = " ";
            facString = SpecialSymbol.SetFormatString(textStr, "Right", parameterValueCol, colorStr, 8, textColorStyle);
            outputString += facString + "\t";

            colorStr = "Black";
            textColorStyle = 0;
            // When the tolerance is empty, a blank cell of width 17 takes its place.
            if ((resultStati & (ResultStatus.IsParam | ResultStatus.None)) != 0 && !String.IsNullOrEmpty(tolerance))
            {
                facString = SpecialSymbol.SetFormatString(tolerance, "Right", tolCol, colorStr, 8, textColorStyle);
                outputString += facString + "\t";
            }
            else
            {
                facString = SpecialSymbol.SetFormatString(" ", "Right", tolCol, colorStr, 8, textColorStyle);
                outputString += facString + "\t";
            }

            // The grade colour follows the overall flags. Unlike in the value columns, a warning
            // here is brown with style 0, not style 2.
            if (isError)
            {
                colorStr = "Red";
                textColorStyle = 2;
            }
            else if (isWarning)
            {
                colorStr = "Brown";
                textColorStyle = 0;
            }            
            else
            {
                colorStr = "Blue";
                textColorStyle = 0;
            }
            // The grade shows only when the Grade flag is set and the text is non-null; otherwise
            // a blank cell of width 4 closes the row.
            if ((resultStati & ResultStatus.Grade) != 0 && paraGrade != null)
            {
                facString = SpecialSymbol.SetFormatString(paraGrade, "Right", gradeCol, colorStr, 8, textColorStyle);
                outputString += facString;
            }
            else
            {
                facString = SpecialSymbol.SetFormatString(" ", "Right", gradeCol, colorStr, 8, textColorStyle);
                outputString += facString;
            }
            return outputString;
        }
        
        /// <summary>
        /// Formats one row of the parameter table: label (23), value (8), tolerance (15) and grade
        /// (3), joined by tabs with no final newline. It returns an empty string for a null result,
        /// a null parameter, a status missing IsParam or None, or a null ValueString. noValue drops
        /// the value and tolerance cells and prints only the grade; isShortValue moves 7 width
        /// units from the value cell to the label.
        /// </summary>
        private string CreateOneParameterString(ResultNode scanResult, StandardParameter parameter, string translatekey, string defaultstring, string prefixStr, string postfixStr, 
            string unit, bool isError, bool noValue, bool isShortValue)
        {
            if (scanResult == null)
                return string.Empty;
            if (parameter == null)
                return string.Empty;

            if ((parameter.ResultStati & (ResultStatus.IsParam | ResultStatus.None)) != (ResultStatus.IsParam | ResultStatus.None))
                return "";

            string valueString = parameter.ValueString;
            if (valueString == null)
                return string.Empty;

            // A non-empty parameter unit overrides the unit passed in by the caller.
            if (!String.IsNullOrEmpty(parameter.UnitString))
                unit = parameter.UnitString;

            string outputString = "";
            string facString = "";
            string colorStr = "Blue";
            //base font colors
            int textColorStyle = 0;
            bool containsWarningCarrier = parameter.IsWarning;            

            //base font size
            int paraValueColHeader = 23;
            int parameterValueCol = 8;
            int tolCol = 15;
            int gradeCol = 3;


            // An empty key skips localization and prints defaultstring exactly as given.
            if (translatekey.Length == 0)
            {
                facString = defaultstring;
            }
            else
            {
                facString = Localizator.Translate(translatekey, defaultstring);
            }
            // noValue widens the label by the skipped cells, 23 + 8 + 15 = 46, so the grade still
            // lands in the last column; isShortValue yields widths of 30 and 1.
            if (noValue)
            {
                paraValueColHeader = paraValueColHeader + parameterValueCol + tolCol;
            }
            else if (isShortValue)
            {
                paraValueColHeader += 7;
                parameterValueCol -= 7;
            }
            facString = SpecialSymbol.SetFormatString(prefixStr + facString + postfixStr, "Left", paraValueColHeader, "Black", 8, 0);
            outputString = facString + "\t";

            // An error is red only when the parameter is graded; an ungraded error turns brown,
            // like a warning, but keeps style 2.
            if (isError)
            {
                colorStr = "Red";
                textColorStyle = 2;

                if ((parameter.ResultStati & ResultStatus.Grade) == 0)
                    colorStr = "Brown";
            }
            else if (containsWarningCarrier)
            {
                textColorStyle = 2;
                colorStr = "Brown";
            }
            
            if (String.IsNullOrEmpty(valueString))
                valueString = "";

            // Values which are not analysed set to NA
            if (valueString.CompareTo(SpecialValues.NotAvailableString) == 0)
            {
                // A graded parameter whose value is not available is forced to red, whatever its
                // error flags.
                if ((parameter.ResultStati & ResultStatus.Grade) != 0)
                {
                    colorStr = "Red";
                    textColorStyle = 2;
                }

                // The NA text is written with style 0, and a single blank cell of width 15 + 3 =
                // 18 then covers tolerance and grade together. This row therefore has one tab
                // fewer than a measured row.
                if (!noValue)
                {
                    facString = SpecialSymbol.SetFormatString(SpecialValues.NotAvailableString, "Right", parameterValueCol, colorStr, 8, 0);
                    outputString = outputString + facString + "\t";
                    facString = SpecialSymbol.SetFormatString(" ", "Right", tolCol + gradeCol, colorStr, 8, textColorStyle);
                    outputString += facString;
                }
                else
                {
                    // In noValue mode the NA text goes straight into the grade column.
                    facString = SpecialSymbol.SetFormatString(SpecialValues.NotAvailableString, "Right", gradeCol, colorStr, 8, textColorStyle);
                    outputString += facString;
                }
            }
            else
            {
                if (!noValue)
                {
                    // The unit is appended only to a non-empty value, so an empty value never
                    // prints a bare unit.
                    if (!String.IsNullOrEmpty(valueString))
                        valueString = valueString + unit;

                    facString = SpecialSymbol.SetFormatString(valueString, "Right", parameterValueCol, colorStr, 8, textColorStyle);
                    outputString = outputString + facString + "\t";
                    string mintol = parameter.MinToleranceStr;
                    string maxtol = parameter.MaxToleranceStr;

                    // With three or more decimal places, trailing zeros and any dangling separator
                    // are removed from the tolerance strings: "0.0500" becomes "0.05" and "2.000"
                    // becomes "2". If a string is null, TrimEnd throws inside the try and the
                    // value is left as it was.
                    if (parameter.DecimalPlace >= 3)
                        // cut trailing zeroes
                    {
                        try
                        {
                            mintol = mintol.TrimEnd('0');
                            if ((mintol.EndsWith(".") || mintol.EndsWith(",")))
                                mintol = mintol.Substring(0, mintol.Length - 1);
                        }
                        catch
                        { }
                        try
                        {
                            maxtol = maxtol.TrimEnd('0');
                            if ((maxtol.EndsWith(".") || maxtol.EndsWith(",")))
                                maxtol = maxtol.Substring(0, maxtol.Length - 1);
                        }
                        catch
                        { }
                    }

                    // The cleaned min and max strings and the unit are combined into the tolerance
                    // text, which is right-aligned in black.
                    string tolstring = CreateTolerance(mintol, maxtol, unit);
                    facString = SpecialSymbol.SetFormatString(tolstring, "Right", tolCol, "Black", 8, 0);
                    outputString = outputString + facString + "\t";

                    // The grade is printed only for graded parameters that have tolerance text;
                    // otherwise a blank cell of width 3 keeps the row aligned.
                    if ((parameter.ResultStati & ResultStatus.Grade) != 0 && tolstring.Length > 0)
                    {
                        facString = SpecialSymbol.SetFormatString(scanResult.FormatGrade(parameter.Grade, parameter.GradeDecimalPlace, false), "Right", gradeCol, colorStr, 8, textColorStyle);
                        outputString += facString;                        
                    }
                    else
                    {
                        facString = SpecialSymbol.SetFormatString(" ", "Right", gradeCol, colorStr, 8, textColorStyle);
                        outputString += facString;
                    }
                }
                else
                {
                    // In noValue mode an ungraded parameter has nothing to show, so returning an
                    // empty string drops the whole row.
                    if ((parameter.ResultStati & ResultStatus.Grade) != 0)
                    {
                        facString = SpecialSymbol.SetFormatString(scanResult.FormatGrade(parameter.Grade, parameter.GradeDecimalPlace, false), "Right", gradeCol, colorStr, 8, textColorStyle);
                        outputString += facString;
                    }
                    else
                        return string.Empty;
                }
            }

            return outputString;
        }

        /// <summary>
        /// Builds a verdict row: the label, a 10-wide Pass or Fail cell, and the grade. The label
        /// gets facStringSpaceWidth minus 10, which is 18 by default. For a Scan2DResult, three
        /// units move from the grade cell to the label, giving widths of 31 and 18 instead of 28
        /// and 21, so the label becomes 21.
        /// </summary>
        private string CreateSpecialParameterString(ResultNode scanResult, float parameterGrade, string translatekey, string defaultstring, ResultStatus resultStatus, bool isError)
        {
            if ((resultStatus & (ResultStatus.IsParam | ResultStatus.None)) != (ResultStatus.IsParam | ResultStatus.None))
                return "";

            string outputString = "";
            string facString = "";            
            //base font size
            int facStringSpaceWidth = 28;
            int gradeWidth = 21;

            if (scanResult is Scan2DResult)
            {
                facStringSpaceWidth = 28 + 3;
                gradeWidth = 21 - 3;
            }

            if ((resultStatus & (ResultStatus.IsParam | ResultStatus.None)) == (ResultStatus.IsParam | ResultStatus.None))
            {
                facString = Localizator.Translate(translatekey, defaultstring);
                facString = SpecialSymbol.SetFormatString(facString, "Left", facStringSpaceWidth - 10, "Black", 8, 0);
                outputString = facString + "\t";

                // A failure is red when the status is graded and brown otherwise, matching the
                // error colours of the value rows.
                if (isError)
                {
                    facString = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
                    if ((resultStatus & ResultStatus.Grade) != 0)
                        facString = SpecialSymbol.SetFormatString(facString, "Right", 10, "Red", 8, 2);
                    else
                        facString = SpecialSymbol.SetFormatString(facString, "Right", 10, "Brown", 8, 2);
                }
                else
                {
                    facString = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
                    facString = SpecialSymbol.SetFormatString(facString, "Right", 10, "Blue", 8, 0);
                }
                outputString = outputString + facString + "\t";

                // The grade goes through the string overload of FormatGrade, so parameterGrade is
                // first converted to text under the current culture.
                if ((resultStatus & ResultStatus.Grade) == ResultStatus.Grade)
                {
                    facString = scanResult.FormatGrade(parameterGrade.ToString());
                    if (isError)
                        facString = SpecialSymbol.SetFormatString(facString, "Right", gradeWidth, "Red", 8, 2);
                    else
                        facString = SpecialSymbol.SetFormatString(facString, "Right", gradeWidth, "Blue", 8, 0);
                }
                else
                {
                    facString = SpecialSymbol.SetFormatString(" ", "Right", gradeWidth, "Blue", 8, 0);
                }
                outputString += facString;
            }
            else
            {
                return "";
            }

            return outputString;
        }

        /// <summary>
        /// Wraps text into rows that fit pageWidth for the chosen font, using
        /// Functions.GetTextsPerLine with the device context. Each row starts with a tab, is
        /// formatted into the value column, and ends with a newline. Every row except the last is
        /// followed by a blank cell of width 100 - rightWidthPercent, which fills the label column
        /// of the next line, so continuation text sits under the value. With 70 the padding is 30,
        /// matching the label width in CreateADBInfo. If wrapping yields no rows, the result is
        /// empty.
        /// </summary>
        private string PrintStringWithManyRows(IDeviceContext dc, string stringtobeprinted, int usedFont, int rightWidthPercent, int pageWidth, bool breakword, string color, int specialFormat = 0)
        {
            
            string retString = "";
            List<string> texts = new List<string>();
            texts.Clear();
            Font usedFontstyle = new Font(_printFont.FontFamily, usedFont, FontStyle.Regular);           
            // In specialFormat, bit 0x0001 adds bold and bit 0x0010 adds underline to the
            // measuring font. The unchanged value is also passed to SetFormatString for every row.
            if ((specialFormat & 0x0001) != 0)
                usedFontstyle = new Font(usedFontstyle, usedFontstyle.Style | FontStyle.Bold);
            if ((specialFormat & 0x0010) != 0)
                usedFontstyle = new Font(usedFontstyle, usedFontstyle.Style | FontStyle.Underline);

            Functions.GetTextsPerLine(dc, stringtobeprinted, usedFontstyle, pageWidth, breakword, ref texts);
            for (int j = 0; j < texts.Count; j++)
            {
                retString =  retString + "\t" + SpecialSymbol.SetFormatString(texts[j], "Left", rightWidthPercent, color, usedFont, specialFormat);
                retString += "\n";
                if (j < texts.Count - 1)
                    retString += SpecialSymbol.SetFormatString(" ", "Left", 100 - rightWidthPercent, "Black", usedFont, specialFormat);
            }
            return retString;
        }
        /// <summary>
        /// Wraps text the same way as PrintStringWithManyRows but adds no tab prefix and no label
        /// padding. Each wrapped row is formatted across pageWidth on its own line, for text that
        /// spans the full width.
        /// </summary>
        private string PrintStringWithFullRows(IDeviceContext dc, string stringtobeprinted, int usedFont, int pageWidth, string color, int specialFormat,
            bool breakWords)
        {
            
            string retString = "";
            List<string> texts = new List<string>();
            texts.Clear();
            Font usedFontstyle = new Font(_printFont.FontFamily, usedFont, FontStyle.Regular);
            if ((specialFormat & 0x0001) != 0)
                usedFontstyle = new Font(usedFontstyle, usedFontstyle.Style | FontStyle.Bold);
            if ((specialFormat & 0x0010) != 0)
                usedFontstyle = new Font(usedFontstyle, usedFontstyle.Style | FontStyle.Underline);

            Functions.GetTextsPerLine(dc, stringtobeprinted, usedFontstyle, pageWidth, breakWords, ref texts);
            for (int j = 0; j < texts.Count; j++)
            {
                retString = retString + SpecialSymbol.SetFormatString(texts[j], "Left", pageWidth, color, usedFont, specialFormat) + "\n";
            }

            return retString;
        }        

        /// <summary>
        /// Simulates the print layout to count pages. It lays the queued components onto the
        /// current page through DrawIt with false. When a component does not fit, or requests a new
        /// page, it increments _pageNumber and recurses to lay out the next page. Components keep
        /// their progress in IsPrintingFinished, so each recursive call resumes at the first
        /// unfinished one. Each caller returns right after recursing, so only the innermost call
        /// runs its loop to the end.
        /// </summary>
        private void PrintDryRunCountPages(Graphics devContext, Rectangle printedArea)
        {
            float left = printedArea.Left;
            float top = printedArea.Top;
            float sum = 0f;
            Font maxFont = new Font(_printFont.FontFamily, 8f);
            Brush rowBrush = Brushes.Black;
            Font regularFont = new Font(_printFont.FontFamily, 8f, FontStyle.Regular);
            Font boldFont = new Font(regularFont, FontStyle.Bold);

            // _rowSize is the height of the 8-point font plus 10. It is reserved, together with 10
            // more, at the bottom of each page when _maxPageHeightWithoutHeader is computed.
            _rowSize = (float)maxFont.GetHeight(devContext) + 10f;

            // Recursion depth equals the page count, and this cap bounds it; the cap also ends the
            // walk if a component never fits on any page.
            if (_pageNumber >= 190)
                return;

            left = printedArea.Left;
            // Every page restarts at _printableAreaTop; printedArea supplies only the left edge
            // and the width.
            top = _printableAreaTop;
            float yPosStart = 0;

            Rectangle rectPrint = new Rectangle(printedArea.Left, _printableAreaTop, printedArea.Width, _printableAreaBottom - _printableAreaTop);
            // The header is measured on the first page, and on every page when _isHeaderRepeat is
            // set, passing false as the DrawIt calls do. Its height moves the start position down
            // and shrinks the usable height; for example, area 1000, header 120 and row size 25
            // give 1000 - 120 - 25 - 10 = 845.
            if ((_pageNumber == 1) || _isHeaderRepeat)
            {
                yPosStart = PrintDocumentHeader(devContext, rectPrint, false);
                top += yPosStart;
                _maxPageHeightWithoutHeader = (int)((_printableAreaBottom - _printableAreaTop - yPosStart - _rowSize - 10f));
            }
            else
            {
                yPosStart = 0;
                _maxPageHeightWithoutHeader = (int)((_printableAreaBottom - _printableAreaTop - _rowSize - 10f));
            }

            // With a missing or empty component list, the count stays at the current page number.
            if (_allComponetsToVirtualPrint == null)
                return;
            if (_allComponetsToVirtualPrint.Count == 0)
                return;
            int index = -1;
            do
            {
                // Each pass picks the first unfinished component, and top advances by reference as
                // components draw, so later components continue below earlier ones on the same
                // page.
                index = -1;
                for (int i = 0; i < _allComponetsToVirtualPrint.Count; i++)
                {
                    if (_allComponetsToVirtualPrint[i].IsPrintingFinished == false)
                    {
                        index = i;
                        break;
                    }
                }
                if (index >= 0)
                {
                    // A false result means the component could not be completed on this page, so
                    // the next page's call picks up whichever component is then the first
                    // unfinished one.
                    bool print = _allComponetsToVirtualPrint[index].DrawIt(devContext, rectPrint, ref top, yPosStart, false);
                    if (print == false)
                    {
                        _pageNumber++;
                        PrintDryRunCountPages(devContext, printedArea);
                        return;
                    }
                    // A NewPage component forces a page break after it has been processed.
                    if (_allComponetsToVirtualPrint[index].TypeOfContent == PrintContentType.NewPage)
                    {
                        _pageNumber++;
                        PrintDryRunCountPages(devContext, printedArea);
                        return;
                    }
                }
            }
            while (_allComponetsToVirtualPrint[_allComponetsToVirtualPrint.Count - 1].IsPrintingFinished == false);
        }
    }
}
