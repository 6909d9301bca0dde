/*
 * Builds the printable text of a short scan report as one string of rows, where a tab separates
 * cells and a newline ends a row. Each cell is wrapped by SpecialSymbol.SetFormatString with an
 * alignment, width, colour and font size. CreatePrintContent is the entry point: it resets the
 * line counter, optionally adds the contact block from _adminData, then adds either the device
 * header from CreatePrintContentHeader or an SRP block, and finally a measurement table chosen by
 * scanresult.MeasureType. CreatePrintContentHeader picks its rows by device type and ends with its
 * own SRP block. Both methods share the ref headerlines counter and raise it for each finished
 * row, so the caller learns how many lines the returned text takes.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using Ixberel.IO.Localization;

namespace Verifier.Controls
{
   public partial class Text2DShortPrintDocument : PrintDocument
   {
      #region Members

      #region private Functions
      //***********************************************************************
      /// <summary>  
      /// Erstellen des Kopfinhalts einer Textdokumentdatei (z.B. Seitenzahl) 
      /// </summary>
      /// <returns>
      /// Documentenkopf
      /// </returns>
      /// <remarks>
      /// Documentenkopf
      /// </remarks>
      private string CreatePrintContentHeader(System.Drawing.IDeviceContext devcontext, int boudingWidth, Verifier.SymbolResult.ResultNode scanresult, ref int headerlines)
      {
         // strContent collects the rows in order. strParameter and strParameter2 are scratch cells
         // that each row below reuses, so they are always reassigned before they are read.
         string strContent = "";
         string strParameter = "";
         string strParameter2 = "";

         // *************************************************************************
         // Software - Ausgabe
         // *************************************************************************
         if ((_adminData != null) && (!string.IsNullOrEmpty(_adminData.SoftwareVersion) == true))
         {
            // SoftwareVersion is split on commas: the first part names the software and the second
            // carries the version. For "Name, Version 1.2" the cells become "Software Name:" and
            // "V. 1.2".
            string[] verifierSoftware = _adminData.SoftwareVersion.Split(',');
            // Indexing the split result sits in try blocks, so a value without a comma still gives
            // a row. The missing second element throws IndexOutOfRangeException, which is caught,
            // and a single space is printed instead.
            try
            {
               strParameter = "Software " + verifierSoftware[0].Trim() + ":";
            }
            catch
            {
               strParameter = " ";
            }

            // Labels use width 20 in black and values use width 30 in blue. Together a label and
            // its value fill one half of a row, which is the block size of 50 noted below.
            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
            strContent += strParameter;
            strContent += "\t";

            // Setting data
            try
            {
               strParameter = verifierSoftware[1].Replace("Version", "V.").Trim();
            }
            catch
            {
               strParameter = " ";
            }

            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 30, "Blue", 8, 0);
            strContent += strParameter;
            strContent += "\t";  // Block size 50; Parameter; Block size50
         }
         else
         {
            // Two blank cells keep the column positions when no software version exists, so the
            // "Verifier:" pair still lands in the right half of the first row.
            strContent = " " + "\t" + " " + "\t"; // Block size 50
         }

         // The Verifier pair is written in both cases, so the first row always has the same
         // layout. Its value is scanresult.SWVersion prefixed with "V.", or a blank when the
         // version is missing.
         strParameter = Verifier.Device.SpecialSymbol.SetFormatString("Verifier:", "Left", 20, "Black", 8, 0);
         strContent += strParameter;
         // Parameter data
         if ((scanresult != null) && scanresult.SWVersion != null)
         {
            strParameter = "V." + scanresult.SWVersion.ToString();
         }
         else
         {
            strParameter = " ";
         }

         strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 30, "Blue", 8, 0);
         strContent += "\n";

         // headerlines grows by one for each row that ends with a newline. Callers use the total
         // to know how much vertical space the text needs.
         headerlines++;

         // Block size 50; Parameter; Block size50

         // *************************************************************************
         // Device type - Ausgabe
         // *************************************************************************
         bool IsSpotLight = ((scanresult.DeviceType == Verifier.Device.DeviceTypes.SpotGo) ||
                             (scanresult.DeviceType == Verifier.Device.DeviceTypes.SpotGoFieldAdapter));
         bool IsSpotMeter = ((scanresult.DeviceType == Verifier.Device.DeviceTypes.Spot2Go) ||
                             (scanresult.DeviceType == Verifier.Device.DeviceTypes.Spot2GoS));
         bool IsSpot4Meter = ((scanresult.DeviceType == Verifier.Device.DeviceTypes.Spot4Go) ||
                             (scanresult.DeviceType == Verifier.Device.DeviceTypes.Spot4GoS));
         bool IsMLVDev = ((scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLV) ||
                          (scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVPlus));
         bool IsSC3Dev = ((scanresult.DeviceType == Verifier.Device.DeviceTypes.DevSC3) ||
                        (scanresult.DeviceType == Verifier.Device.DeviceTypes.DevSC3Plus));
         // The flags group the DeviceTypes values in pairs. IsNotKindOfLight is true for the MLV,
         // SpotGo and Spot2Go pairs. It decides whether the second row shows device version or
         // kind of light, and whether the objective and calibration rows appear.
         bool IsNotKindOfLight = (IsMLVDev || IsSpotLight || IsSpotMeter);

         strParameter = Localizator.Translate("SymbolResult.Text.Device", "Device") + ":";
         strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
         strContent += strParameter;
         if (scanresult != null)
         {
            // The device name shown here comes from DeviceType.Text applied to the serial number,
            // not from the DeviceType value used for the flags above.
            strParameter = Verifier.Device.DeviceType.Text(scanresult.SerialNumber);
         }
         else
         {
            strParameter = " ";
         }
         strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 30, "Blue", 8, 0);
         strContent += "\t";

         // Device version ?
         if (IsNotKindOfLight == true)
         {
            // For the IsNotKindOfLight types the right half of this row shows the device version,
            // prefixed with "V." when one is present.
            strParameter = Localizator.Translate("SymbolResult.Text.Device", "Device");
            strParameter = strParameter + " " + Localizator.Translate("SymbolResult.Text.Version", "Version") + ":";
            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
            strContent += strParameter;

            strContent += "\t";
            if ((scanresult != null) && scanresult.DeviceVersion != null)
            {
               strParameter = "V." + scanresult.DeviceVersion.ToString();
            }
            else
            {
               strParameter = " ";
            }
            strContent += Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 30, "Blue", 8, 0);
         }
         else
         {
            // Other device types show the kind of light instead. It is read only when scanresult
            // is a ScanResult; otherwise a blank cell is printed.
            strParameter = Localizator.Translate("SymbolResult.Text.Light", "Kind of light") + ":";
            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
            strContent += strParameter;
            if ((scanresult != null) && (scanresult is Verifier.SymbolResult.ScanResult))
            {
               strParameter = (scanresult as Verifier.SymbolResult.ScanResult).KindofLight;
            }
            else
            {
               strParameter = " ";
            }
            strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 30, "Blue", 8, 0);
         }
         strContent += "\n";

         headerlines++;

         // The third row always starts with the serial number text; its right half depends on
         // whether the device is a spot light.
         strParameter = Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", "Device Serial Number") + ":";
         strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
         strContent += strParameter;

         if (scanresult != null)
         {
            strParameter = scanresult.SerialNumberText;
         }
         else
         {
            strParameter = " ";
         }
         strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 30, "Blue", 8, 0);
         strContent += "\t";

         // SpotGo and SpotGoFieldAdapter devices show the camera serial number in the right half.
         // Every other type shows the GUID produced by Functions.FormatGUID.
         if (IsSpotLight == false)
         {
            strParameter = Localizator.Translate("SymbolResult.Text.GUID", "GUID") + ":";
            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
            strContent += strParameter;

            strParameter = Verifier.SymbolResult.Functions.FormatGUID(scanresult);
            strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 30, "Blue", 8, 0);
         }
         else
         {
            strParameter = Localizator.Translate("SymbolResult.Text.CameraSerialNumber", "Camera Serial Number") + ":";
            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
            strContent += strParameter;
            if ((scanresult != null) && (scanresult.CameraSerialNumber != null))
            {
               strParameter = scanresult.CameraSerialNumber;
            }
            else
            {
               strParameter = " ";
            }
            strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 30, "Blue", 8, 0);
         }
         strContent += "\n";

         headerlines++;

         // The objective row is printed only for the IsNotKindOfLight types. A long objective text
         // widens its value cell and narrows the GUID label that shares the row.
         if (IsNotKindOfLight == true)
         {
            strParameter = Localizator.Translate("SymbolResult.Text.Objective", "Objective") + ":";
            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
            strContent += strParameter;

            int extraOffset = 0;
            if (scanresult != null)
            {
               strParameter = scanresult.ObjectiveText;
               // Resolution is appended only for a positive ImageScale, with one decimal place. An
               // ImageScale of 12.34 gives "Resolution 12.3" followed by the micrometer symbol.
               if (scanresult.ImageScale > 0)
               {
                  strParameter2 = Localizator.Translate("SymbolResult.Text.Resolution", "Resolution");
                  strParameter2 = strParameter2 + " " + scanresult.ImageScale.ToString("F1") + Verifier.SymbolResult.ResultNode.MicrometerSymbol;
                  strParameter = strParameter + ", " + strParameter2;
               }
               // Zur Anpassung Anzahl der Zeichen für Value 
               Size strsize = TextRenderer.MeasureText(devcontext, strParameter, new Font(this._printFont.FontFamily, 8.0f, FontStyle.Regular));
               // The objective text is measured in an 8 point font of the print font family, so
               // the code can tell whether it fits the 30-wide value cell.
               int stringWidth = strsize.Width;
               // The pixel width becomes a percentage of boudingWidth plus 3 and is compared with
               // 30. For a text 300 wide and boudingWidth 800, integer division gives 30000 / 800
               // = 37, plus 3 makes 40, so extraOffset becomes 10.
               int stringLength = ((stringWidth * 100) / boudingWidth) + 3;
               if (stringLength > 30)
               {
                  extraOffset = stringLength - 30;
               }
            }
            else
            {
               strParameter = " ";
            }

            // Objective-Parameter
            strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 30 + extraOffset, "Blue", 8, 0);
            strContent += "\t";

            strParameter = Localizator.Translate("SymbolResult.Text.GUID", "GUID") + ":";
            // The GUID label gives up the width the objective value took, so the row keeps its
            // overall width. An extraOffset of 10 leaves a label width of 10, and any result below
            // 3 is raised to 3.
            int extraGUIDOffset = 20 - extraOffset;
            if (extraGUIDOffset < 3)
               extraGUIDOffset = 3;   // "x" always, as block size is 50 and other extraoffset are 20 or 30

            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", extraGUIDOffset, "Black", 8, 0);
            strContent += strParameter;

            // The GUID value here gets width 40, wider than the usual 30-wide value cell.
            strParameter = Verifier.SymbolResult.Functions.FormatGUID(scanresult);
            strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 40, "Blue", 8, 0);
            strContent += "\n";

            headerlines++;
         }

         // IsNotKindOfLight already includes the spot light and spot meter types, so this branch
         // runs exactly for the MLV, SpotGo and Spot2Go pairs. The else branch handles Spot4Go,
         // SC3 and every other type.
         if ((IsNotKindOfLight == true) || (IsSpotLight == true) || (IsSpotMeter == true))
         {
            strParameter = Localizator.Translate("SymbolResult.Text.Light", "Kind of light") + ":";
            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
            strContent += strParameter;

            if (scanresult != null)
            {
               // The light source text comes from the result itself through GetLightSourceString
               // with true as its argument.
               strParameter = scanresult.GetLightSourceString(true);
            }
            else
            {
               strParameter = " ";
            }
            strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 30, "Blue", 8, 0);
            strContent += "\t";

            // Each calibration cell follows the same pattern: the text prints blue when the state
            // is Ok and red otherwise. Because the read is inside a try block, a null scanresult
            // or calibration object leaves the text empty instead of throwing.
            bool calibAdjustment = false;
            string adjustmentText = "";
            try
            {
               calibAdjustment = (scanresult.CalibReflectanceAdjustment.CalibState == Verifier.Device.MLVCalibrateStates.Ok);
               adjustmentText = scanresult.CalibReflectanceAdjustment.ToString(true);
            }
            catch
            {
            }
            string refAdColor = (calibAdjustment == true) ? "Blue" : "Red";

            // With no adjustment text the right half is a single space, and the newline still
            // closes the row. The row count is therefore the same whether or not the adjustment is
            // present.
            if (adjustmentText.Length == 0)
               strContent += " " + "\n";
            else
            {
               // The label is taken from the calibration control's tab page translation key, so it
               // matches the text used on that tab.
               strParameter = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageCalibration", "Reflectance adjustment") + ":";
               strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
               strContent += strParameter;
               strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(adjustmentText, "Left", 40, refAdColor, 8, 0);
               strContent += "\n";
            }

            headerlines++;

            strParameter = Localizator.Translate("SymbolResult.Text.Aperture", "Aperture") + ":";
            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 1);
            strContent += strParameter;

            if (scanresult != null)
            {
               strParameter = "";
               try
               {
                  int aperature = 0;
                  float aperaturemm = 0.0f;
                  // Aperture holds a number of mil as a string. Int32.Parse converts it, and 1 mil
                  // = 0.0254 mm gives the metric value. Values below 10 drop their first
                  // character, so "06" prints as "6 mil, 0.152 mm". A string that does not parse
                  // leaves the cell empty.
                  aperature = Int32.Parse(scanresult.Aperture);
                  aperaturemm = aperature * 0.0254f;
                  if (aperature < 10)
                     strParameter = scanresult.Aperture.Substring(1) + " mil, " + aperaturemm.ToString("F3") + " mm";
                  else
                     strParameter = scanresult.Aperture + " mil, " + aperaturemm.ToString("F3") + " mm";
               }
               catch
               {
               }
               // When scanresult is null no aperture cell is added, and the tab below moves
               // straight to the right half.
               strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 30, "Blue", 8, 1);
            }
            strContent += "\t";

            calibAdjustment = false;
            adjustmentText = "";
            try
            {
               // The level correction uses the same Ok-is-blue pattern and the same empty-text
               // placeholder as the reflectance adjustment above.
               calibAdjustment = (scanresult.CalibLevelCorrection.CalibState == Verifier.Device.MLVCalibrateStates.Ok);
               adjustmentText = scanresult.CalibLevelCorrection.ToString(true);

            }
            catch
            {
            }
            string lvlColor = (calibAdjustment == true) ? "Blue" : "Red";
            if (adjustmentText.Length == 0)
               strContent += " " + "\n";
            else
            {
               strParameter = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageLevelCorrection", "Level Correction") + ":";
               strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
               strContent += strParameter;
               strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(adjustmentText, "Left", 40, lvlColor, 8, 0);
               strContent += "\n";
            }

            headerlines++;

            // The selected grade shares its row with the scale adjustment. When scanresult is null
            // its value cell is left out.
            strParameter = Localizator.Translate("SymbolResult.Text.SelectedGrade", "Selected Grade") + ":";
            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 1);
            strContent += strParameter;

            if (scanresult != null)
            {
               strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(scanresult.SelectedGrade, "Left", 30, "Blue", 8, 1);
            }

            strContent += "\t";

            calibAdjustment = false;
            adjustmentText = "";
            try
            {
               // The scale adjustment completes the three calibration rows for this branch; each
               // of them counts as one line.
               calibAdjustment = (scanresult.CalibScaleAdjustment.CalibState == Verifier.Device.MLVCalibrateStates.Ok);
               adjustmentText = scanresult.CalibScaleAdjustment.ToString(true);
            }
            catch
            {
            }
            string scaleColor = (calibAdjustment == true) ? "Blue" : "Red";
            if (adjustmentText.Length == 0)
               strContent += " " + "\n";
            else
            {
               strParameter = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageScaleCalibration", "Scale adjustment") + ":";
               strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
               strContent += strParameter;
               strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(adjustmentText, "Left", 40, scaleColor, 8, 0);
               strContent += "\n";
            }

            headerlines++;

            // Reserve line
            strContent += Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 8, 0) + "\n";

            // The blank 50-wide row reserves one more line under the header and is counted like
            // the others.
            headerlines++;
         } // IsNotKindOfLight == true
         else
         {
            // In this branch the rows are first built as separate strings, because Spot4Go, SC3
            // and the remaining types place the same aperture and grade cells in different orders.
            string color1Line = "";

            if (IsSpot4Meter == true)
            {
               strParameter = Localizator.Translate("SymbolResult.Text.LaserHeadSerialNumber", "Laser head S/N") + ":";
               strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
               color1Line += strParameter;

               // For Spot4Go the "Laser head S/N" label shows CameraSerialNumber as its value.
               color1Line += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(scanresult.CameraSerialNumber, "Left", 30, "Blue", 8, 0);
            }

            string aeprtureLine = "";
            string gradeLine = "";

            // The grade line is built in full here, and only the branches below decide where it
            // goes.
            strParameter = Localizator.Translate("SymbolResult.Text.SelectedGrade", "Selected Grade") + ":";
            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 1);
            gradeLine += strParameter;

            if (scanresult != null)
            {
               gradeLine += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(scanresult.SelectedGrade, "Left", 30, "Blue", 8, 1);
            }

            strParameter = Localizator.Translate("SymbolResult.Text.Aperture", "Aperture") + ":";
            strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 1);
            aeprtureLine += strParameter;

            if (scanresult != null)
            {
               strParameter = "";
               try
               {
                  int aperature = 0;
                  float aperaturemm = 0.0f;
                  // This uses the same mil to mm conversion as above: "25" prints as "25 mil,
                  // 0.635 mm". A string that does not parse gives an empty value cell.
                  aperature = Int32.Parse(scanresult.Aperture);
                  aperaturemm = aperature * 0.0254f;
                  if (aperature < 10)
                     strParameter = scanresult.Aperture.Substring(1) + " mil, " + aperaturemm.ToString("F3") + " mm";
                  else
                     strParameter = scanresult.Aperture + " mil, " + aperaturemm.ToString("F3") + " mm";
               }
               catch
               {
               }
               aeprtureLine += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 30, "Blue", 8, 1);
            }
            // For Spot4Go the laser head and aperture share one row and the grade takes the next.
            // A blank reserve row follows, three rows in all.
            if (IsSpot4Meter == true)
            {
               // only SRP with ImageQuality
               // 4. line
               strContent += color1Line + "\t";

               // 5. line
               strContent += aeprtureLine + "\n";
               // 6. line
               strContent += gradeLine + "\n";

               headerlines += 2;

               // Reserve line
               strContent += Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 8, 0) + "\n";

               headerlines++;
            }
            else if (IsSC3Dev == true)
            {
               // only SRP with ImageQuality
               // 4. line
               strContent += gradeLine + "\t";
               // 5. line
               strContent += aeprtureLine + "\n";
               // For SC3 the grade and aperture share one row, followed by the reserve row, which
               // makes two counted lines.
               headerlines++;

               // Reserve line
               strContent += Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 50, "Black", 8, 0) + "\n";

               headerlines++;
            }
            else
            {
               // For the remaining types, the aperture, the grade and an empty cell fill the left
               // halves of three rows. Their right halves hold the white, metric and edge factor
               // adjustments.
               strContent += aeprtureLine + "\t"; // move to the side of SerialNumberText

               // White adjustment-section
               {
                  bool calibAdjustment = false;
                  string adjustmentText = "";
                  try
                  {
                     // WhiteAdjustment is read inside a try block, so a null object only leaves
                     // the cell as a placeholder space.
                     calibAdjustment = (scanresult.WhiteAdjustment.CalibState == Verifier.Device.MLVCalibrateStates.Ok);
                     adjustmentText = scanresult.WhiteAdjustment.ToString(true);
                  }
                  catch
                  {
                  }
                  string adjustmentColor = (calibAdjustment == true) ? "Blue" : "Red";

                  if (adjustmentText.Length == 0)
                     strContent += " " + "\n";
                  else
                  {
                     // The label uses the SC3 calibration control's white calibration tab key.
                     strParameter = Localizator.Translate("CalibrateDeviceSC3WithInternControl.tabControlCalibration.tabPageWhiteCalib", "White adjustment") + ":";
                     strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
                     strContent += strParameter;

                     strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(adjustmentText, "Left", 40, adjustmentColor, 8, 0);
                     strContent += "\n";
                  }

                  headerlines++;
               }

               // Metrical adjustment-section 
               strContent += gradeLine + "\t"; // move to the side of SerialNumberText
               {
                  bool calibAdjustment = false;
                  string adjustmentText = "";
                  try
                  {
                     // MetircAdjustment follows the same pattern; its row is counted even when
                     // only the placeholder is printed.
                     calibAdjustment = (scanresult.MetircAdjustment.CalibState == Verifier.Device.MLVCalibrateStates.Ok);
                     adjustmentText = scanresult.MetircAdjustment.ToString(true);
                  }
                  catch
                  {
                  }
                  string adjustmentColor = (calibAdjustment == true) ? "Blue" : "Red";

                  if (adjustmentText.Length == 0)
                     strContent += " " + "\n";
                  else
                  {
                     strParameter = Localizator.Translate("CalibrateDeviceSC3WithInternControl.tabControlCalibration.tabPageMetricalCalib", "Metric adjustment") + ":";
                     strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0);
                     strContent += strParameter;

                     strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(adjustmentText, "Left", 40, adjustmentColor, 8, 0);
                     strContent += "\n";
                  }

                  headerlines++;
               }

               // Edge Factor adjustment-section
               strContent += Verifier.Device.SpecialSymbol.SetFormatString("", "Left", 50, "Black", 8, 0) + "\t"; // move to the side of SerialNumberText
               {
                  // An empty 50-wide cell stands in for the left half, so the edge factor
                  // adjustment lines up under the metric one.
                  bool calibAdjustment = false;
                  string adjustmentText = "";
                  try
                  {
                     calibAdjustment = (scanresult.MetircFineAdjustment.CalibState == Verifier.Device.MLVCalibrateStates.Ok);
                     adjustmentText = scanresult.MetircFineAdjustment.ToString(true);
                  }
                  catch
                  {
                  }
                  string adjustmentColor = (calibAdjustment == true) ? "Blue" : "Red";

                  if (adjustmentText.Length == 0)
                     strContent += " " + "\n";
                  else
                  {
                     strParameter = Localizator.Translate("CalibrateDeviceSC3WithInternControl.tabControlCalibration.tabPageEdgeFactorCalib", "Metric fine adjustment") + ":";
                     int currentLCID = Ixberel.IO.Localization.Localizator.Dictionary.CurrentLanguage.LCID;
                     int value20Width = 20;
                     // The translated label may be long, so it is measured. If it is wider than
                     // 20% of boudingWidth, the label width grows from 20 to 23. With a
                     // boudingWidth of 800 the limit is 160.
                     int valueWidth30 = (int)((float)boudingWidth * 0.2f);
                     int strWidth = TextRenderer.MeasureText(devcontext, strParameter, new Font(this._printFont.FontFamily, 8.0f)).Width;
                     if (strWidth > valueWidth30)
                     {
                        value20Width = 20 + 3;
                     }
                     strParameter = Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", value20Width, "Black", 8, 0);
                     strContent += strParameter;

                     strContent += "\t" + Verifier.Device.SpecialSymbol.SetFormatString(adjustmentText, "Left", 40, adjustmentColor, 8, 0);
                     strContent += "\n";
                  }

                  headerlines++;
               }

            }
         } // IsNotKindOfLight == true

         // The SRP block follows the header with false as its flag, while CreatePrintContent
         // passes true when it skips the header. Either way it keeps adding to the same
         // headerlines.
         strContent += CreateSRPContentBlock(devcontext, boudingWidth, scanresult, false, ref headerlines);

         return strContent;
      }

      //***********************************************************************
      /// <summary>  
      /// Erstellen des Inhalts einer Textdokumentdatei 
      /// </summary>
      /// <returns>
      /// Documenteninhalt
      /// </returns>
      /// <remarks>
      /// Documenteninhalt
      /// </remarks>
      private string CreatePrintContent(System.Drawing.IDeviceContext devcontext, int boudingWidth, Verifier.SymbolResult.ResultNode scanresult, bool printContact, bool printContentHeader, ref int headerlines)
      {
         string strContent = "";
         string strParameter = "";
         // headerlines restarts at zero on each call, so the count covers only the text returned
         // by this call.
         headerlines = 0;

         // *************************************************************************
         // Administrative - Ausgabe
         // *************************************************************************
         if (printContact == true)
         {
            // Contact lines print only when the caller asks for them, _isContactPrint is set and
            // _adminData exists. Each non-empty field takes one 90-wide blue row and adds one to
            // the count.
            if ((_adminData != null) && (_isContactPrint == true))
            { 
               if (string.IsNullOrEmpty(_adminData.Contact) == false)
               {
                  strParameter = Verifier.Device.SpecialSymbol.SetFormatString(_adminData.Contact, "Left", 90, "Blue", 8, 1);
                  strContent += strParameter + "\n";
                  headerlines++;
               }
               if (string.IsNullOrEmpty(_adminData.Department) == false)
               {
                  strParameter = Verifier.Device.SpecialSymbol.SetFormatString(_adminData.Department, "Left", 90, "Blue", 8, 1);
                  strContent += strParameter + "\n";
                  headerlines++;
               }
               if (string.IsNullOrEmpty(_adminData.Company) == false)
               {
                  strParameter = Verifier.Device.SpecialSymbol.SetFormatString(_adminData.Company, "Left", 90, "Blue", 8, 1);
                  strContent += strParameter + "\n";
                  headerlines++;
               }
               if (string.IsNullOrEmpty(_adminData.Street) == false)
               {
                  strParameter = Verifier.Device.SpecialSymbol.SetFormatString(_adminData.Street, "Left", 90, "Blue", 8, 1);
                  strContent += strParameter + "\n";
                  headerlines++;
               }
               if (string.IsNullOrEmpty(_adminData.City) == false)
               {
                  // City and Country share a row that is printed only when City is non-empty.
                  // Country is appended as it is.
                  strParameter = Verifier.Device.SpecialSymbol.SetFormatString(_adminData.City + ", " + _adminData.Country, "Left", 90, "Blue", 8, 1);
                  strContent += strParameter + "\n";
                  headerlines++;
               }
               if (string.IsNullOrEmpty(_adminData.Note) == false)
               {
                  strParameter = _adminData.Note;
                  // The note can span several rows, so PrintStringWithFullRows wraps it to
                  // boudingWidth. Its line count is then taken from the wrapped text, not counted
                  // as one.
                  strParameter = PrintStringWithFullRows(devcontext, strParameter, 8, boudingWidth, "Blue", 1, false);
                  headerlines += PrintContentComponent.GetCountOfLines(strParameter);
                  strContent += strParameter;
               }
               // A blank row separates the contact block from what follows, and it is counted.
               strParameter = Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 20, "Black", 8, 0);
               strContent += strParameter + "\n";
               headerlines++;
            }
         }

         if (printContentHeader == true)
         {
            // *************************************************************************
            // Software - Device
            //**************************************************************************
            strContent += CreatePrintContentHeader(devcontext, boudingWidth, scanresult, ref headerlines);
         }
         else
         {
            // Without the device header, the SRP block is added with true as its flag and counts
            // its own lines.
            strContent += CreateSRPContentBlock(devcontext, boudingWidth, scanresult, true, ref headerlines);
         }

         #region 1D measure table
         //***********************************************************************
         // Ausgabe der Data für 1Dscanresult-Daten
         //**************************************************************************
         if ((scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Single) || (scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Single))
         {
            // Each measurement type that has its own table returns right after it. The table's
            // line count comes from GetCountOfLines, and the two-column parameter table below is
            // built only for the other types.
            string measuretable = Create1DMultiTable(scanresult);
            strContent += measuretable;
            headerlines += PrintContentComponent.GetCountOfLines(measuretable);
            return strContent;
         }
         #endregion
         #region 2D measure table
         //***********************************************************************
         // Ausgabe der Data für 2Dscanresult-Daten
         //***********************************************************************
         if (scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Single2D)
         {
            string measuretable = Create2DMultiTable(scanresult);
            strContent += measuretable;
            headerlines += PrintContentComponent.GetCountOfLines(measuretable);
            return strContent;
         }
         #endregion

         #region 2x1D measure table
         //***********************************************************************
         // Ausgabe der Data für 2x1D-Daten
         //***********************************************************************
         if (scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Composite)
         {
            // The composite table receives the device context and boudingWidth, so it can measure
            // text the way the header does.
            string measuretable = CreateCompositeTable(devcontext, boudingWidth, scanresult);
            strContent += measuretable;
            headerlines += PrintContentComponent.GetCountOfLines(measuretable);

            return strContent;
         }
         #endregion

         #region standard device table
         //***********************************************************************
         // Ausgabe der Data für die restlichen Typen
         //***********************************************************************
         string strCol1Parameter = "";
         string strCol2Parameter = "";

         // Parameter:
         strParameter = Localizator.Translate("SymbolResult.Text.Parameter", "Parameter");
         // Two versions of the table header are built. strCol1Parameter, for 2D results, uses
         // 27-wide parameter cells. strCol2Parameter, for 1D results, uses 20-wide parameter cells
         // with wider value and Min/Max cells. Each holds two groups of Parameter, Value, Min/Max
         // and Grade, one group per table column.
         strCol1Parameter = strCol1Parameter + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 27, "Black", 8, 0) + "\t";
         strCol2Parameter = strCol2Parameter + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0) + "\t";

         // Value:
         strParameter = Localizator.Translate("SymbolResult.Text.Value", "Value");
         strCol1Parameter = strCol1Parameter + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Right", 4, "Black", 8, 0) + "\t";
         strCol2Parameter = strCol2Parameter + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Right", 8, "Black", 8, 0) + "\t";

         // Min/Max data
         strCol1Parameter = strCol1Parameter + Verifier.Device.SpecialSymbol.SetFormatString("Min/Max     ", "Right", 15, "Black", 8, 0) + "\t";
         strCol2Parameter = strCol2Parameter + Verifier.Device.SpecialSymbol.SetFormatString("Min/Max     ", "Right", 18, "Black", 8, 0) + "\t";
         // Grade
         strParameter = Localizator.Translate("SymbolResult.Text.Grade", "Grade");
         strCol1Parameter = strCol1Parameter + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Right", 6, "Black", 8, 0) + "\t";
         strCol2Parameter = strCol2Parameter + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Right", 6, "Black", 8, 0) + "\t";

         // Parameter:
         strParameter = Localizator.Translate("SymbolResult.Text.Parameter", "Parameter");
         strCol1Parameter = strCol1Parameter + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 27, "Black", 8, 0) + "\t";
         strCol2Parameter = strCol2Parameter + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 20, "Black", 8, 0) + "\t";

         // Value: 
         strParameter = Localizator.Translate("SymbolResult.Text.Value", "Value");
         strCol1Parameter = strCol1Parameter + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Right", 4, "Black", 8, 0) + "\t";
         // In the second group the Min/Max cell is one narrower than in the first (14 vs 15, 17 vs
         // 18). Grade is left aligned with width 2 and closes the row with a newline.
         strCol1Parameter = strCol1Parameter + Verifier.Device.SpecialSymbol.SetFormatString("Min/Max     ", "Right", 14, "Black", 8, 0) + "\t";
         strCol2Parameter = strCol2Parameter + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Right", 8, "Black", 8, 0) + "\t";
         strCol2Parameter = strCol2Parameter + Verifier.Device.SpecialSymbol.SetFormatString("Min/Max     ", "Right", 17, "Black", 8, 0) + "\t";

         // Grade
         strParameter = Localizator.Translate("SymbolResult.Text.Grade", "Grade");
         strCol1Parameter = strCol1Parameter + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 2, "Black", 8, 0) + "\n";
         strCol2Parameter = strCol2Parameter + Verifier.Device.SpecialSymbol.SetFormatString(strParameter, "Left", 2, "Black", 8, 0) + "\n";

         // Deviderline:
         strCol1Parameter = strCol1Parameter + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 23, "Black", 4, 0) + "\n";
         strCol2Parameter = strCol2Parameter + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 23, "Black", 4, 0) + "\n";
         #endregion

         // *************************************************************************
         // 1Dscanresult-Daten vorhanden?
         // *************************************************************************
         if (scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Stacked15416)
         {
            // The stacked type returns its own table before either header version is appended.
            string measuretable = CreateStackedTable(scanresult);
            strContent += measuretable;
            headerlines += PrintContentComponent.GetCountOfLines(measuretable);
            return strContent;
         }

         // **************************************************************************
         // Parameterlist erzeugen
         // **************************************************************************
         List<string> strParameterList = null;
         // Scan2DResult is tested first, so a result that matches it gets the 2D header and list
         // even if it would also match the ScanResult test. Any other result type leaves the list
         // null, and only the ISO table below is added.
         if (scanresult is Verifier.SymbolResult.Scan2DResult)
         {
            strContent += strCol1Parameter;
            // 2Dscanresult-Parameterlist erzeugen 
            strParameterList = Create2DParameterList(scanresult);
         }
         else if (scanresult is Verifier.SymbolResult.ScanResult)
         {
            strContent += strCol2Parameter;
            // 1Dscanresult-Parameterlist erzeugen 
            strParameterList = Create1DParameterList(scanresult);
         }
         // *************************************************************************
         // 1Dscanresult und 2Dscanresult-Daten
         // *************************************************************************
         if (strParameterList != null)
         {
            int length = strParameterList.Count;
            if (length > 0)
            {
               // The list is split into two table columns: the first half goes on the left and the
               // second half on the right, one pair per row.
               int i1 = (length / 2);

               // For an odd count the middle item is printed alone at the end. With 7 items i1 is
               // 3, the rows pair items 0-4, 1-5 and 2-6, and item 3 closes the table.
               if (length % 2 != 0)
               {
                  for (int i = 0; i < i1; i++)
                  {
                     strContent += strParameterList[i] + "\t";                                                // 1. Row
                     // A 3-wide blank cell separates the left and right table columns.
                     strContent += Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 3, "Black", 8, 0) + "\t";
                     strContent += strParameterList[i1 + i + 1] + "\n";                                       // 2. Row
                     headerlines++;
                  }
                  strContent += strParameterList[i1] + "\n"; // 1x letzte                                    3. Row
                  headerlines++;
               }
               else // even number
               {
                  // For an even count the halves pair up directly. With 6 items i1 is 3 and the
                  // rows pair items 0-3, 1-4 and 2-5.
                  for (int i = 0; i < i1; i++)
                  {
                     strContent += strParameterList[i] + "\t";                                                // 1. Row
                     strContent += Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 3, "Black", 8, 0) + "\t"; 
                     strContent += strParameterList[i1 + i] + "\n";                                           // 2. Row
                     headerlines++;
                  }
               }
            }
         }

         // *************************************************************************
         // 1Dscanresult-Daten vorhanden?
         // *************************************************************************
         strParameter = CreateCrossStackedISOTable(scanresult);
         // The cross stacked ISO table is appended only when it returns text, and its rows are
         // added to headerlines.
         if (strParameter.Length > 0)
         {
            strContent += strParameter;
            headerlines += PrintContentComponent.GetCountOfLines(strParameter);
         }

         return strContent;
      }
      #endregion

      #endregion

   }
}
