/*
 * Builds the plain-text blocks of a printed 2D-symbol report from a SymbolResult.ResultNode: the
 * symbol characteristics, the lists of errors, warnings and infos, and the user comments followed
 * by the structure-check table. Every row is made by Device.SpecialSymbol.SetFormatString and ends
 * in "\n". A "\t" separates a caption cell from its value cell, and the width arguments of the two
 * cells on a row often add up to 100. Captions are passed a trailing 1 and plain values a 0. Long
 * texts are laid out by PrintStringWithFullRows, PrintStringWithManyRows or
 * SymbologyAndContent.FormatStringInTableItem, which all receive the device context and a pixel
 * width. The methods return "" or partial text when data is missing, and they read the class
 * fields _userData and _printFont but change no state.
 */
namespace Verifier.Controls
{
  /// <summary>
  /// A wrapper class for the standard PrintDocument class.
  /// </summary>

  public partial class Text2DShortPrintDocument : System.Drawing.Printing.PrintDocument
  {
    /// <summary>Create Text of 2d symbol character</summary>
    /// <param name="scanResult">2d symbol character information</param>
    string Create2DSymbolCharacter(SymbolResult.ResultNode scanResult)
    {
      // resultText collects every finished row, captionText holds the row being built, and element
      // holds that row's value text before it is formatted.
      string resultText = "";
      string captionText = "";
      string element = "";
      // Width for the caption cell of every row below; value cells use fixed widths of 20, 25, 30
      // or 55.
      int captionSize = 40;

      // Returning "" rather than null lets callers append the result without checking it.
      if (scanResult == null)
        return "";

      // Only a Scan2DResult carries the matrix fields read below, so any other node type produces
      // no block.
      if (!(scanResult is SymbolResult.Scan2DResult))
        return "";

      // UPC/EAN and HIBC verification results produce no characteristics block, even when the node
      // is a Scan2DResult.
      if (scanResult.MeasureType == SymbolResult.MeasureTypes.UPCEANVerify)
        return "";
      else if (scanResult.MeasureType == SymbolResult.MeasureTypes.HIBCVerify)
        return "";

      SymbolResult.Scan2DResult info = scanResult as SymbolResult.Scan2DResult;

      // Blank spacer row separating this block from whatever text the caller puts before it.
      resultText += Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 8, 0) + "\n";

      // The second argument is the English text that goes with the localization key.
      captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.SymbolCharacteristics", "Symbol Characteristics");
      // Heading row: trailing flag 1, and no tab because it has no value cell.
      captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 1);
      captionText += "\n";
      resultText += captionText;

      // Cross-row stacked symbols get a short block and return early, so Matrix Size, Rmax/Rmin,
      // mask and bit-error rows never appear for them.
      if (info.MeasureType == SymbolResult.MeasureTypes.CrossRowStacked)
      {
        captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.RowsXColumns", "Rows X Columns") + ":";
        captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
        // For example, Rows 4 and Columns 17 print as "4 X 17".
        element = info.Rows.ToString() + " X " + info.Columns.ToString();
        captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
        resultText += captionText;

        captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TotalCodeWords", "Total Codewords") + ":";
        captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
        element = info.TotalCodeWords.ToString();
        captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
        resultText += captionText;

        captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DataCodeWords", "Data Codewords") + ":";
        captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
        element = info.DataCodeWords.ToString();
        captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
        resultText += captionText;

        // The ECC level row is added only when CorrLevel is non-empty.
        if (!string.IsNullOrEmpty(info.CorrLevel))
        {
          captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ECCLevel", "ECC Level") + ":";
          captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
          element = info.CorrLevel;
          captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
          resultText += captionText;
        }

        captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ErrorCorrected", "Error Corrected") + ":";
        captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
        element = info.CorrectedErrors.ToString();
        captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
        resultText += captionText;

        // In this branch erasures are printed even when the count is zero; the matrix path below
        // prints them only for a positive count.
        captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ErrorErasured", "Error Erasured") + ":";
        captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
        element = info.ErasureWords.ToString();
        captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
        resultText += captionText;

        return resultText;
      }//if(info.MeasureType == Verifier.MeasureTypes.CrossRowStacked)

      // The catch block discards any exception thrown while building the polarity row, so only
      // that row is lost and the rest of the block is still built.
      try
      {
        // A negative IsNegativeSymbol skips the polarity row; 0 prints "Dark on Light" and any
        // positive value prints "Light on Dark".
        if (info.IsNegativeSymbol >= 0)
        {
          captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Symbol", "Symbol") + ":";
          captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";

          if (info.IsNegativeSymbol > 0)
            element = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.LightOnDark", "Light on Dark");
          else
            element = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DarkOnLight", "Dark on Light");
          // A positive IsMirroredSymbol appends the mirrored text after a comma, e.g. "Light on
          // Dark, Symbol is mirrored"; both branches use value width 55 instead of 20.
          if (info.IsMirroredSymbol > 0)
          {
            element += ", ";
            element += Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Mirrored", "Symbol is mirrored");
            captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 55, "Blue", 8, 0) + "\n";
          }
          else
          {
            captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 55, "Blue", 8, 0) + "\n";
          }
          resultText += captionText;
        }
      }
      catch { }

      captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MatrixSize", "Matrix Size") + ":";
      captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
      element = info.MatrixSize;
      // An empty size becomes a single space, so the row is still printed with a blank value
      // instead of being dropped.
      if (string.IsNullOrEmpty(element))
        element = " ";
      captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
      resultText += captionText;

      // unit is reused through the method: as the reflectance suffix here, later as the " (Level
      // x)" suffix, and finally as the "from {0} to {1}" template.
      string unit;
      // DPM results are labelled Mean Light/Mean Dark and get "%" only when IsRmaxRminPercent;
      // non-DPM results are labelled Rmax/Rmin and always get "%".
      if (info.IsDPM)
      {
        element = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MeanLight", "Mean Light Value");
        unit = info.IsRmaxRminPercent ? "%" : "";
      }
      else
      {
        element = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Rmax", "Rmax");
        unit = "%";
      }
      captionText = element + ":";
      captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
      // Coordinates are appended only when both indices are non-null, e.g. Rmax "78", X 12, Y 5
      // gives "78% (X: 12, Y: 5)"; an empty Rmax prints a blank value.
      if (!string.IsNullOrEmpty(info.Rmax))
      {
        element = info.Rmax + unit;
        if (info.RmaxIndexX != null && info.RmaxIndexY != null)
          element += " (X: " + info.RmaxIndexX + ", Y: " + info.RmaxIndexY + ")";
      }
      else
        element = " ";
      captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 30, "Blue", 8, 0) + "\n";
      resultText += captionText;

      // Same label and unit choice as for the light value, applied to the dark value (Rmin).
      if (info.IsDPM)
      {
        element = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MeanDark", "Mean Dark Vaue");
        unit = info.IsRmaxRminPercent ? "%" : "";
      }
      else
      {
        element = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Rmin", "Rmin");
        unit = "%";
      }
      captionText = element + ":";
      captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
      // Same formatting as the Rmax row, using the Rmin value and its own index pair.
      if (!string.IsNullOrEmpty(info.Rmin))
      {
        element = info.Rmin + unit;
        if (info.RminIndexX != null && info.RminIndexY != null)
          element += " (X: " + info.RminIndexX + ", Y: " + info.RminIndexY + ")";
      }
      else
        element = " ";
      captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 30, "Blue", 8, 0) + "\n";
      resultText += captionText;

      // From here on, rows hold the codeword and error-correction counts of matrix symbols.
      captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TotalCodeWords", "Total Codewords") + ":";
      captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
      element = info.TotalCodeWords.ToString();
      captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
      resultText += captionText;

      captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DataCodeWords", "Data Codewords") + ":";
      captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
      element = info.DataCodeWords.ToString();
      captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
      resultText += captionText;

      captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CheckCodeWords", "Check Codewords") + ":";
      captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
      element = info.CheckCodeWords.ToString();
      // The range is appended only when CheckCWmin is non-zero, e.g. 10, 8, 12 gives "10 (Min:8,
      // Max:12)"; CheckCWmax alone never shows a range.
      if (info.CheckCWmin != 0)
        element += " (Min:" + info.CheckCWmin.ToString() + ", Max:" + info.CheckCWmax.ToString() + ")";
      captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
      resultText += captionText;

      // The mask pattern row appears only when DataMask is non-empty.
      if (!string.IsNullOrEmpty(info.DataMask))
      {
        captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MaskPattern", "Mask Pattern") + ":";
        captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
        captionText += Device.SpecialSymbol.SetFormatString(info.DataMask, "Left", 20, "Blue", 8, 0) + "\n";
        resultText += captionText;
      }

      captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ErrorCorrectionBudget", "Error Correction Budget") + ":";
      captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
      element = info.ErroCorrectBudget.ToString();
      // With a correction level the budget reads, for example, "5 (Level M)"; without one, only
      // the number is printed.
      if (!string.IsNullOrEmpty(info.CorrLevel))
      {
        unit = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Level", "Level");
        unit = " (" + unit + " " + info.CorrLevel + ")";
        element += unit;
      }
      captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
      resultText += captionText;

      // Error Corrected and Unused Error Correction Capacity are always printed; the erasure and
      // bit-error rows between and after them appear only for positive counts.
      captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ErrorCorrected", "Error Corrected") + ":";
      captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
      element = info.CorrectedErrors.ToString();
      captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
      resultText += captionText;

      if (info.ErasureWords > 0)
      {
        captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ErrorErasured", "Error Erasured") + ":";
        captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
        element = info.ErasureWords.ToString();
        captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
        resultText += captionText;
      }

      captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.UnsedErrorCorrectionCapacity", "Unused Error Correction Capacity") + ":";
      captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
      element = info.UnusedErrorCorrection.ToString();
      captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
      resultText += captionText;

      if (info.DataBitError > 0)
      {
        captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DataBitError", "Corrected bit errors of data") + ":";
        captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
        element = info.DataBitError.ToString();
        captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
        resultText += captionText;
      }

      if (info.MinBitError > 0)
      {
        captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CorrectableDataBitErrors", "Correctable bit errors of data") + ":";
        captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
        // The localized template is filled with string.Format, e.g. 2 and 7 give "from 2 to 7"; a
        // translation may use only {0} and {1}, since a higher index makes string.Format throw
        // FormatException.
        unit = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.FromTo", "from {0} to {1}");
        element = string.Format(unit, info.MinBitError, info.MaxBitError);
        captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 20, "Blue", 8, 0) + "\n";
        resultText += captionText;
      }

      if (info.PadBitError > 0)
      {
        captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.PadBitError", "Corrected bit errors of pad") + ":";
        captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
        element = info.PadBitError.ToString();
        // The pad and search-pattern rows use value width 25 instead of 20.
        captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 25, "Blue", 8, 0) + "\n";
        resultText += captionText;
      }

      if (info.FPDBitError > 0)
      {
        captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.FPDBitError", "Corrected bit errors of search pattern") + ":";
        captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
        element = info.FPDBitError.ToString();
        captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 25, "Blue", 8, 0) + "\n";
        resultText += captionText;
      }

      // Prints the total followed by the correct and incorrect counts, e.g. 6 total, 5 correct, 1
      // incorrect gives "6 (5, 1)".
      if (info.TotalPadeChars > 0)
      {
        captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.PadCharsInfo", "Total (correct, incorrect) Pads") + ":";
        captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 0) + "\t";
        element = info.TotalPadeChars.ToString();

        element += " (" + info.CorrectPadeChars.ToString() + ", " + info.ErrorPadeChars.ToString() + ")";

        captionText += Device.SpecialSymbol.SetFormatString(element, "Left", 25, "Blue", 8, 0) + "\n";
        resultText += captionText;
      }

      return resultText;
    }

    /// <summary>Create Text of errors and warnings</summary>
    /// <param name="devcontext">Device context</param> 
    /// <param name="totalWidth">Table line width</param>
    /// <param name="scanResult">2d symbol character information</param>
    string CreateErrorList(System.Drawing.IDeviceContext devcontext, int totalWidth, SymbolResult.ResultNode scanResult)
    {
      // The three counters also serve as "heading printed yet" flags and as the running index
      // passed to the message builders.
      string resultText = "";
      string errorMessage = "";
      string element = "";
      int countError = 0;
      int countWarning = 0;
      int countInfo = 0;

      if (scanResult == null)
        return "";

      // The leading spacer row is written only when at least one list has entries; with both lists
      // empty the method returns "".
      if (scanResult.ErrorArray.Count > 0 || scanResult.ErrorV2Array.Count > 0)
        resultText += Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 8, 0) + "\n";
      else
        return "";

      // ErrorArray has priority: when it has any entry, ErrorV2Array is ignored, and the V2 list
      // is printed only when the first list is empty.
      if (scanResult.ErrorArray.Count > 0)
      {
        element = "List of Errors";
        // element is pre-set to the English heading and passed by ref so that Translate can
        // replace it with localized text.
        Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfErrors", ref element);

        // First pass: messages with IsBoldDisplay, printed at size 10 with flag 3 whatever their
        // type, so they lead the list regardless of their position in the array.
        for (int i = 0; i < scanResult.ErrorArray.Count; i++)
        {
          SymbolResult.ErrorMessage message = scanResult.ErrorArray[i];

          if (message.IsBoldDisplay == false)
            continue;

          // The heading is printed before the first message of either pass; because countError
          // carries over, the second pass does not repeat it.
          if (countError == 0)
            resultText += Device.SpecialSymbol.SetFormatString(element + ":", "Left", 50, "Black", 8, 1) + "\n";

          // countError keeps counting across both passes, e.g. two bold messages get 0 and 1 and
          // the first plain error gets 2.
          errorMessage = SymbolResult.ResultNode.CreateErrorMessage(message, countError, scanResult);
          // Embedded line breaks are removed before PrintStringWithFullRows lays the message out
          // across totalWidth.
          errorMessage = errorMessage.Replace("\r\n", "");
          resultText += PrintStringWithFullRows(devcontext, errorMessage, 10, totalWidth, "Red", 3, false);
          countError++;
        }

        // Second pass: non-bold messages flagged IsError, at size 8 with flag 2.
        for (int i = 0; i < scanResult.ErrorArray.Count; i++)
        {
          SymbolResult.ErrorMessage message = scanResult.ErrorArray[i];

          if (message.IsError == false || message.IsBoldDisplay == true)
            continue;

          if (countError == 0)
            resultText += Device.SpecialSymbol.SetFormatString(element + ":", "Left", 50, "Black", 8, 1) + "\n";

          errorMessage = SymbolResult.ResultNode.CreateErrorMessage(message, countError, scanResult);
          errorMessage = errorMessage.Replace("\r\n", "");
          resultText += PrintStringWithFullRows(devcontext, errorMessage, 8, totalWidth, "Red", 2, false);
          countError++;
        }

        // A small size-4 spacer follows the errors only when at least one was printed.
        if (countError > 0)
        {
          resultText += Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4, 0) + "\n";
        }

        //=========
        // Warnings
        //=========

        for (int i = 0; i < scanResult.ErrorArray.Count; i++)
        {
          SymbolResult.ErrorMessage message = scanResult.ErrorArray[i];

          // This pass does not test IsBoldDisplay, so a bold warning appears both in the error
          // list above and here; numbering restarts at 0.
          if (message.IsWarning == false)
            continue;

          if (countWarning == 0)
          {
            element = "List of warnings";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref element);
            resultText += Device.SpecialSymbol.SetFormatString(element + ":", "Left", 50, "Black", 8, 1) + "\n";
          }

          errorMessage = SymbolResult.ResultNode.CreateErrorMessage(message, countWarning, scanResult);
          errorMessage = errorMessage.Replace("\r\n", "");
          resultText += PrintStringWithFullRows(devcontext, errorMessage, 8, totalWidth, "Brown", 2, false);
          countWarning++;
        }

        //only if any warnings were printed, then add delimiter
        if (countWarning > 0)
        {
          resultText += Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4, 0) + "\n";
        }

        //========
        // Infos
        //========

        for (int i = 0; i < scanResult.ErrorArray.Count; i++)
        {
          SymbolResult.ErrorMessage message = scanResult.ErrorArray[i];

          // Info messages are printed in blue with flag 0 under their own heading, again numbered
          // from 0.
          if (message.IsInfoMsg == false)
            continue;

          if (countInfo == 0)
          {
            element = "Info";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Info", ref element);
            resultText += Device.SpecialSymbol.SetFormatString(element + ":", "Left", 50, "Black", 8, 1) + "\n";
          }

          errorMessage = SymbolResult.ResultNode.CreateErrorMessage(message, countInfo, scanResult);
          errorMessage = errorMessage.Replace("\r\n", "");
          resultText += PrintStringWithFullRows(devcontext, errorMessage, 8, totalWidth, "Blue", 0, false);
          countInfo++;
        }

        //only if any infos were printed, then add delimiter
        if (countInfo > 0)
        {
          resultText += Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4, 0) + "\n";
        }
      }//if(scanResult.ErrorArray.Count > 0)... 

      else if (scanResult.ErrorV2Array.Count > 0)
      {
        // The V2 branch mirrors the first one but formats through CreateErrorMessageV2, which
        // takes the result node first and the index last.
        element = "List of Errors";
        Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfErrors", ref element);

        // Bold V2 messages first, at size 10 and flag 3, whatever their type.
        for (int i = 0; i < scanResult.ErrorV2Array.Count; i++)
        {
          SymbolResult.ErrorMessageV2 message = scanResult.ErrorV2Array[i];

          if (message.IsBoldDisplay == false)
            continue;

          if (countError == 0)
            resultText += Device.SpecialSymbol.SetFormatString(element + ":", "Left", 50, "Black", 8, 1) + "\n";

          errorMessage = SymbolResult.ResultNode.CreateErrorMessageV2(scanResult, message, countError);
          errorMessage = errorMessage.Replace("\r\n", "");
          resultText += PrintStringWithFullRows(devcontext, errorMessage, 10, totalWidth, "Red", 3, false);
          countError++;
        }

        // Then non-bold V2 errors; countError continues from the bold pass.
        for (int i = 0; i < scanResult.ErrorV2Array.Count; i++)
        {
          SymbolResult.ErrorMessageV2 message = scanResult.ErrorV2Array[i];

          if (message.IsError == false || message.IsBoldDisplay == true)
            continue;

          if (countError == 0)
            resultText += Device.SpecialSymbol.SetFormatString(element + ":", "Left", 50, "Black", 8, 1) + "\n";

          errorMessage = SymbolResult.ResultNode.CreateErrorMessageV2(scanResult, message, countError);
          errorMessage = errorMessage.Replace("\r\n", "");
          resultText += PrintStringWithFullRows(devcontext, errorMessage, 8, totalWidth, "Red", 2, false);
          countError++;
        }

        if (countError > 0)
        {
          resultText += Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4, 1) + "\n";
        }

        //=========
        // Warnings
        //=========

        for (int i = 0; i < scanResult.ErrorV2Array.Count; i++)
        {
          SymbolResult.ErrorMessageV2 message = scanResult.ErrorV2Array[i];

          // V2 warnings, numbered from 0 and printed in brown.
          if (message.IsWarning == false)
            continue;

          if (countWarning == 0)
          {
            element = "List of warnings";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref element);
            resultText += Device.SpecialSymbol.SetFormatString(element + ":", "Left", 50, "Black", 8, 1) + "\n";
          }

          errorMessage = SymbolResult.ResultNode.CreateErrorMessageV2(scanResult, message, countWarning);
          errorMessage = errorMessage.Replace("\r\n", "");
          resultText += PrintStringWithFullRows(devcontext, errorMessage, 8, totalWidth, "Brown", 2, false);
          countWarning++;
        }

        //only if any warnings were printed, then add delimiter
        if (countWarning > 0)
        {
          resultText += Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4, 0) + "\n";
        }

        //========
        // Infos
        //========

        for (int i = 0; i < scanResult.ErrorV2Array.Count; i++)
        {
          SymbolResult.ErrorMessageV2 message = scanResult.ErrorV2Array[i];

          // V2 infos, numbered from 0 and printed in blue.
          if (message.IsInfoMsg == false)
            continue;

          if (countInfo == 0)
          {
            element = "Info";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Info", ref element);
            resultText += Device.SpecialSymbol.SetFormatString(element + ":", "Left", 50, "Black", 8, 1) + "\n";
          }

          errorMessage = SymbolResult.ResultNode.CreateErrorMessageV2(scanResult, message, countInfo);
          errorMessage = errorMessage.Replace("\r\n", "");
          resultText += PrintStringWithFullRows(devcontext, errorMessage, 8, totalWidth, "Blue", 0, false);
          countInfo++;
        }

        //only if any infos were printed, then add delimiter
        if (countInfo > 0)
        {
          resultText += Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 4, 0) + "\n";
        }
      }

      return resultText;
    }

    /// <summary>Create Text of structure check</summary>
    /// <param name="devcontext">Device context</param>
    /// <param name="totalWidth">Table line width</param>    
    /// <param name="scanResult">2d symbol character information</param>
    string CreateStructureCheckInfo(System.Drawing.IDeviceContext devcontext, int totalWidth, SymbolResult.ResultNode scanResult)
    {
      string resultText = "";
      string captionText = "";
      string element = "";
      string unit = "";
      // Indent used for field rows and per-field messages in the structure-check table.
      string space = "   ";
      // Column widths for the comment rows; both are reassigned to 45/55 before the
      // structure-check table.
      int captionSize = 30;
      int elementSize = 70;
      int itemCount = 0;
      int codeError = 0;
      // Pixel width for wrapped comment text, e.g. totalWidth 800 gives 520.
      int tableWidth = (int)((float)totalWidth * (float)0.65);

      if (scanResult == null)
        return string.Empty;

      //User comment
      if (_userData != null)
      {
        UserComment userComment = new UserComment();
        userComment.Comment = _userData;
        userComment.IsGS1Code = Verifier.SymbolResult.Functions.IsGS1Code(scanResult.Symbology);
        userComment.Reload();

        // Each of the three comment strings adds a caption and text only when non-empty; only the
        // user comment is preceded by the blank spacer row.
        if (userComment.UserCommentString.Length > 0)
        {
          resultText += Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 8, 0) + "\n";
          captionText = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.UserComment", "User Comment") + ":";
          // The caption row has no tab or "\n", so the wrapped text from PrintStringWithManyRows
          // continues on the same row.
          captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 1);
          resultText += captionText;

          captionText = PrintStringWithManyRows(devcontext, userComment.UserCommentString, 8, elementSize, 
            tableWidth, false, "Blue", 0);
          resultText += captionText;
        }

        if (userComment.GS1BusinessString.Length > 0)
        {
          captionText =
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.GS1BusinessComment", "GS1 Business Comment") + ":";
          captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 1);
          resultText += captionText;

          captionText = PrintStringWithManyRows(devcontext, userComment.GS1BusinessString, 8, elementSize,
            tableWidth, false, "Blue", 0);
          resultText += captionText;
        }

        if (userComment.GS1EducationalString.Length > 0)
        {
          captionText =
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.GS1EducationalComment", "GS1 Educational Comment") + ":";
          captionText = Device.SpecialSymbol.SetFormatString(captionText, "Left", captionSize, "Black", 8, 1);
          resultText += captionText;

          captionText = PrintStringWithManyRows(devcontext, userComment.GS1EducationalString, 8, elementSize,
            tableWidth, false, "Blue", 0);
          resultText += captionText;
        }
      }

      //Structure check
      if (scanResult.StructureCheck == null)
        return resultText;

      if (scanResult.StructureCheck.CheckStatus == SymbolResult.ResultStatus.Result_Off)
        return resultText;

      resultText += Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 8, 0) + "\n";

      captionSize = 45;
      elementSize = 55;
      // Pixel widths of the two table columns, e.g. totalWidth 800 gives 360 and 440, used to fit
      // cell text with FormatStringInTableItem.
      int captionTableWidth = (int)((float)totalWidth * (float)0.45);
      int elementTableWidth = (int)((float)totalWidth * (float)0.55);

      unit = (scanResult.StructureCheck.TextLabel + ":");
      // Both fonts use _printFont's family at size 8; the bold one measures the label and the
      // regular one fits the cell texts.
      System.Drawing.Font fontElement1 = new System.Drawing.Font(_printFont.FontFamily, 8, System.Drawing.FontStyle.Bold);
      System.Drawing.Font fontElement2 = new System.Drawing.Font(_printFont.FontFamily, 8, System.Drawing.FontStyle.Regular);
      // Label width is the rendered pixel width plus 15. As a share of totalWidth, 0.45 or more
      // becomes a percentage, e.g. 400 of 800 gives 50; anything less uses 45. The result is
      // capped at 80.
      int labelSize = System.Windows.Forms.TextRenderer.MeasureText(unit, fontElement1).Width + 15;
      float percent = (float)labelSize/(float)totalWidth;
      if (percent >= 0.45)
        labelSize = (int)(percent * 100);
      else
        labelSize = captionSize;
      if (labelSize > 80)
        labelSize = 80;
      resultText += Device.SpecialSymbol.SetFormatString(unit, "Left", labelSize, "Black", 8, 1) + "\t";

      // Fail prints red with flag 1+2=3, Pass prints blue with flag 1; the status cell gets the
      // width left over, 100 - labelSize.
      if (scanResult.StructureCheck.IsError)
      {
        element = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
        unit = "Red";
        codeError = 2;
      }
      else
      {
        element = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
        unit = "Blue";
        codeError = 0;
      }
      resultText += Device.SpecialSymbol.SetFormatString(element, "Left", 100 - labelSize, unit, 8, 1 + codeError) + "\n";

      // One table row per field: a numbered value on the left and its description on the right.
      for (int i = 0; i < scanResult.StructureCheck.Fields.Count; i++)
      {
        itemCount = i + 1;
        // Numbering is 1-based and indented, e.g. the first field with value "ABC" gives "   1)
        // ABC".
        element = space + itemCount.ToString() + ") " + scanResult.StructureCheck.Fields[i].Value;
        element = SymbologyAndContent.FormatStringInTableItem(devcontext, element, fontElement2,
          captionTableWidth, true);
        resultText += Device.SpecialSymbol.SetFormatString(element, "Left", captionSize, "Black", 8, 0) + "\t";

        // Right cell: the field's Term when present; otherwise ValueID alone for a structure
        // check, or "ValueID: Value" when IsStructureCheck is false.
        if (string.IsNullOrEmpty(scanResult.StructureCheck.Fields[i].Term))
        {
          if (scanResult.StructureCheck.IsStructureCheck)
          {
            element = scanResult.StructureCheck.Fields[i].ValueID;
          }
          else
          {
            element = scanResult.StructureCheck.Fields[i].ValueID;
            element += ": ";
            element += scanResult.StructureCheck.Fields[i].Value;
          }
        }
        else
        {
          element = scanResult.StructureCheck.Fields[i].Term;
        }
        element = SymbologyAndContent.FormatStringInTableItem(devcontext, element, fontElement2,
          elementTableWidth, true);        
        resultText += Device.SpecialSymbol.SetFormatString(element, "Left", elementSize, "Blue", 8, 0) + "\n";

        element = "";
        // Field messages are printed indented under their row at full width 100, with index -1,
        // brown for warnings and red otherwise.
        if (scanResult.StructureCheck.Fields[i].ErrorsV2.Count > 0)
        {
          for (int k = 0; k < scanResult.StructureCheck.Fields[i].ErrorsV2.Count; k++)
          {
            SymbolResult.ErrorMessageV2 message = scanResult.StructureCheck.Fields[i].ErrorsV2[k];
            element = SymbolResult.ResultNode.CreateErrorMessageV2(scanResult, message, -1);
            element = element.Replace("\r\n", "");
            unit = message.IsWarning ? "Brown" : "Red";
            resultText += Device.SpecialSymbol.SetFormatString(space + element, "Left", 100, unit, 8, 2) + "\n";
          }
        }
      }

      // Check-wide messages follow under a heading that carries TextLabel in parentheses; each
      // message is numbered by its array position from 0 and wrapped to totalWidth.
      if (scanResult.StructureCheck.ErrorsV2.Count > 0)
      {
        element = "List of Errors";
        Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfErrors", ref element);
        element += " (" + scanResult.StructureCheck.TextLabel + ")";
        resultText += Device.SpecialSymbol.SetFormatString(element, "Left", 50, "Black", 8, 1) + "\n";

        for (int i = 0; i < scanResult.StructureCheck.ErrorsV2.Count; i++)
        {
          SymbolResult.ErrorMessageV2 message = scanResult.StructureCheck.ErrorsV2[i];

          element = SymbolResult.ResultNode.CreateErrorMessageV2(scanResult, message, i);
          element = element.Replace("\r\n", "");

          unit = message.IsWarning ? "Brown" : "Red";
          resultText += PrintStringWithFullRows(devcontext, element, 8, totalWidth, unit, 2, false);
        }
      }

      return resultText;
    }
  }
}
