/*
 * Converts light-source and LED-type codes between their stored forms and display text. Parse and
 * the one-argument ParseLight turn numeric strings into enum values. The MLVLEDType overload of
 * Text renders an LED either as a localized colour plus wavelength or as a bare wavelength, and
 * the two-argument ParseLight reverses that by rendering each candidate and comparing. The other
 * Text and TextDetail overloads build a label and, for a red or white LED set, put the matching
 * LED text in front of it: Text uses the short form and TextDetail the detailed form. All members
 * are static and keep no state.
 */
using System;
using Ixberel.IO.Localization;

//---------------------------------------------------------
//this file is part of SymbolResult
//---------------------------------------------------------
namespace Verifier.SymbolResult
{
  //---------------------------------------------------------
  /// <summary>
  /// Operators on LIGHTSOURCE
  /// </summary>
  public class LightSourceStandardLights
  {
    //---------------------------------------------------------
    /// <summary>
    /// converts a string to a light source
    /// </summary>
    /// <param name="lightsource"></param>
    /// <returns></returns>
    public static LightSourceStandardLight Parse(string lightsource)
    {
      // The text "0" is checked before any number parsing and yields NotFromDevice, whatever that
      // member's numeric value. Any other text goes through int.Parse and is cast unchecked.
      // Non-numeric text throws FormatException, a number with no matching member becomes an
      // unnamed enum value, and a null argument throws on the CompareTo call.
      if (lightsource.CompareTo("0") == 0)
        return LightSourceStandardLight.NotFromDevice;
      else
        return (LightSourceStandardLight)int.Parse(lightsource);
    }//Parse

    //---------------------------------------------------------
    /// <summary>
    /// converts a string to a LED type
    /// </summary>
    /// <param name="lighttype"></param>
    /// <returns></returns>
    public static MLVLEDType ParseLight(string lighttype)
    {
      // The number is cast without a range check, so any integer becomes an MLVLEDType even if no
      // member has that value; non-numeric text throws from int.Parse.
      return (MLVLEDType)int.Parse(lighttype);
    }//Parse

    //---------------------------------------------------------
    /// <summary>
    /// converts a LED type text to a LED type
    /// </summary>
    /// <param name="lighttypefull"></param>
    /// <param name="detail"></param>
    /// <returns></returns>
    public static MLVLEDType ParseLight(string lighttypefull, bool detail)
    {
      // Reverse lookup: each candidate is rendered by Text with the same detail flag and an empty
      // user string, and the first one whose text compares equal wins, so the input must match the
      // current localization exactly. Red_660nm is never tried, and its text equals that of
      // Red_660nm_VeriCube, so it comes back as Red_660nm_VeriCube. UserDefinedLED renders as ""
      // here, so empty input maps to UserDefinedLED while a custom LED name gives Unknown.
      // Example: ParseLight("850", false) fails the first three checks and returns IR_850nm at the
      // fourth.
      string test = "";
      test = LightSourceStandardLights.Text(MLVLEDType.Red_625nm, "", detail);
      if (lighttypefull.CompareTo(test) == 0) return MLVLEDType.Red_625nm;
      test = LightSourceStandardLights.Text(MLVLEDType.White_5600K, "", detail);
      if (lighttypefull.CompareTo(test) == 0) return MLVLEDType.White_5600K;
      test = LightSourceStandardLights.Text(MLVLEDType.White_4400K, "", detail);
      if (lighttypefull.CompareTo(test) == 0) return MLVLEDType.White_4400K;
      test = LightSourceStandardLights.Text(MLVLEDType.IR_850nm, "", detail);
      if (lighttypefull.CompareTo(test) == 0) return MLVLEDType.IR_850nm;
      test = LightSourceStandardLights.Text(MLVLEDType.IR_940nm, "", detail);
      if (lighttypefull.CompareTo(test) == 0) return MLVLEDType.IR_940nm;
      test = LightSourceStandardLights.Text(MLVLEDType.UV_365nm, "", detail);
      if (lighttypefull.CompareTo(test) == 0) return MLVLEDType.UV_365nm;
      test = LightSourceStandardLights.Text(MLVLEDType.UV_405nm, "", detail);
      if (lighttypefull.CompareTo(test) == 0) return MLVLEDType.UV_405nm;
      test = LightSourceStandardLights.Text(MLVLEDType.UV_325nm, "", detail);
      if (lighttypefull.CompareTo(test) == 0) return MLVLEDType.UV_325nm;
      test = LightSourceStandardLights.Text(MLVLEDType.Red_660nm_VeriCube, "", detail);
      if (lighttypefull.CompareTo(test) == 0) return MLVLEDType.Red_660nm_VeriCube;
      test = LightSourceStandardLights.Text(MLVLEDType.White_4000K_VeriCube, "", detail);
      if (lighttypefull.CompareTo(test) == 0) return MLVLEDType.White_4000K_VeriCube;
      test = LightSourceStandardLights.Text(MLVLEDType.Blue_480nm, "", detail);
      if (lighttypefull.CompareTo(test) == 0) return MLVLEDType.Blue_480nm;
      test = LightSourceStandardLights.Text(MLVLEDType.UserDefinedLED, "", detail);
      if (lighttypefull.CompareTo(test) == 0) return MLVLEDType.UserDefinedLED;
      // Reached when no candidate text matched; a null argument throws at the first CompareTo
      // instead.
      return MLVLEDType.Unknown;
    }//ParseLight

    #region light

    //---------------------------------------------------------
    /// <summary>
    /// The text for LightSource MLVLEDType
    /// </summary>
    /// <param name="lightsource"></param>
    /// <param name="userdefinedstring"></param>
    /// <param name="detail"></param>
    /// <returns></returns>
    public static string Text(MLVLEDType lightsource, string userdefinedstring, bool detail)
    {
      //These strings needed for Laserverification
      string red = "Red";
      // Each colour word starts as English text and is passed by reference to
      // Localizator.Translate under its Symbolresult.LightSource key. All five are looked up on
      // every call, before the detail flag is checked, even though the short form uses none of
      // them.
      Localizator.Translate("Symbolresult.LightSource.Red", ref red);

      string white = "White";
      Localizator.Translate("Symbolresult.LightSource.White", ref white);

      string infrared = "Infrared";
      Localizator.Translate("Symbolresult.LightSource.Infrared", ref infrared);

      string uv = "Ultraviolet";
      Localizator.Translate("Symbolresult.LightSource.Ultraviolet", ref uv);

      string blue = "Blue";
      Localizator.Translate("Symbolresult.LightSource.Blue", ref blue);

      if (detail)
      {
        // Detailed form: a localized colour word plus wavelength in nm or colour temperature in
        // °K, e.g. Red_625nm gives red + " (625 nm)". Red_660nm and Red_660nm_VeriCube produce
        // identical text in both switches.
        switch (lightsource)
        {
          case MLVLEDType.Red_625nm:
            return red + " (625 nm)";
          case MLVLEDType.Red_660nm:
            return red + " (660 nm)";
          case MLVLEDType.White_4400K:
            return white + " (4400°K)";
          case MLVLEDType.White_5600K:
            return white + " (5600°K)";
          case MLVLEDType.Red_660nm_VeriCube:
            return red + " (660 nm)";
          case MLVLEDType.White_4000K_VeriCube:
            return white + " (4000°K)";
          case MLVLEDType.IR_850nm:
            return infrared + " (850 nm)";
          case MLVLEDType.IR_940nm:
            return infrared + " (940 nm)";
          case MLVLEDType.UV_325nm:
            return uv + " (325 nm)";
          case MLVLEDType.UV_365nm:
            return uv + " (365 nm)";
          case MLVLEDType.UV_405nm:
            return uv + " (405 nm)";
          case MLVLEDType.Blue_480nm:
            return blue + " (480 nm)";
          // The caller's string is returned unchanged, so a null userdefinedstring comes back as
          // null.
          case MLVLEDType.UserDefinedLED:
              return userdefinedstring;
          // Unknown and any value not listed render as an empty string.
          default:
            return "";
        }//switch lightsource
      }//detail
      else
      {
        // Short form: only the number, with °K kept for the white types, e.g. White_4400K gives
        // "4400°K" and IR_940nm gives "940". This is the prefix that both Text label overloads put
        // in front of the slash.
        switch (lightsource)
        {
          case MLVLEDType.Red_625nm:
            return "625";
          case MLVLEDType.Red_660nm:
            return "660";
          case MLVLEDType.White_4400K:
            return "4400°K";
          case MLVLEDType.White_5600K:
            return "5600°K";
          case MLVLEDType.Red_660nm_VeriCube:
            return "660";
          case MLVLEDType.White_4000K_VeriCube:
            return "4000°K";
          case MLVLEDType.IR_850nm:
            return "850";
          case MLVLEDType.IR_940nm:
            return "940";
          case MLVLEDType.UV_325nm:
            return "325";
          case MLVLEDType.UV_365nm:
            return "365";
          case MLVLEDType.UV_405nm:
            return "405";
          case MLVLEDType.Blue_480nm:
            return "480";
          case MLVLEDType.UserDefinedLED:
            return userdefinedstring;
          default:
            return "";
        }//switch lightsource
      }//no detail
    }//Text

 
    #endregion

    #region lightsource


    //---------------------------------------------------------
    /// <summary>
    /// The text for LightSource
    /// </summary>
    /// <param name="lightsource"></param>
    /// <param name="redtype"></param>
    /// <param name="whitetype"></param>
    /// <param name="userdefinedledstring"></param>
    /// <returns></returns>
    public static string Text(LightSourceStandardLight lightsource, MLVLEDType redtype, MLVLEDType whitetype, string userdefinedledstring)
    {
      // Formatting the enum gives its member name, or digits for a value with no name. Digits pass
      // long.Parse and are kept as they are, so only names go on to translation.
      string detailstring = string.Format("{0}", lightsource);

      //Rest translate from Localization File
      bool notnumber = false;
      try
      {
        long test = long.Parse(detailstring);
      }
      catch
      {
        notnumber = true;
      }
      if (notnumber)
      {
        // The key is the prefix plus the same enum text, with the formatted text passed as the
        // fallback; a result equal to that text is taken to mean there is no translation.
        string translated = Localizator.Translate("Symbolresult.LightSource." + lightsource, detailstring);
        // Only untranslated names are cleaned up: underscores become spaces and each "10", "45"
        // and "90" gets a degree sign, so a name such as "Ring_45" would become "Ring 45°".
        if (translated.CompareTo(detailstring) == 0)
        {
          //little cleanup of string
          translated = translated.Replace("_", " ");
          translated = translated.Replace("10", "10°");
          translated = translated.Replace("45", "45°");
          translated = translated.Replace("90", "90°");
          translated = translated.Trim();
        }

        detailstring = translated;
      }

      // Red is tested before white, so a value sharing bits with both gets the red prefix.
      // Everything up to and including the first "/" is dropped and replaced by the short LED
      // text. With no "/", IndexOf gives -1, Substring starts at 0 and the whole label is kept.
      // Example: label "A/B" with redtype Red_625nm gives "625/B".
      if ((lightsource & LightSourceStandardLight.Red625_Dome) != 0)
      {
        detailstring = detailstring.Substring(detailstring.IndexOf("/") + 1);
        detailstring = LightSourceStandardLights.Text(redtype, userdefinedledstring, false) + "/" + detailstring;
      }
      else if ((lightsource & LightSourceStandardLight.White5400_Dome) != 0)
      {
        detailstring = detailstring.Substring(detailstring.IndexOf("/") + 1);
        detailstring = LightSourceStandardLights.Text(whitetype, userdefinedledstring, false) + "/" + detailstring;
      }

      return detailstring;
    }//Text

    //---------------------------------------------------------
    /// <summary>
    /// The text for LightSource
    /// </summary>
    /// <param name="userdefinedLEDPosition"></param>
    /// <param name="ledset"></param>
    /// <param name="redtype"></param>
    /// <param name="whitetype"></param>
    /// <param name="userdefinedledstring"></param>
    /// <returns></returns>
    public static string Text(string userdefinedLEDPosition, int ledset, MLVLEDType redtype, MLVLEDType whitetype, string userdefinedledstring)
    {
      // Unlike the enum overload, the position text is kept whole and only gets a prefix. ledset 0
      // adds the short red text, 1 adds the short white text, and any other value returns the
      // position unchanged, e.g. ("Top", 1, _, White_4400K, _) gives "4400°K/Top".
      string detailstring = userdefinedLEDPosition;
      if (ledset == 0)
      {
        detailstring = LightSourceStandardLights.Text(redtype, userdefinedledstring, false) + "/" + detailstring;
      }
      else if (ledset == 1)
      {
        detailstring = LightSourceStandardLights.Text(whitetype, userdefinedledstring, false) + "/" + detailstring;
      }

      return detailstring;
    }//Text

    //---------------------------------------------------------
    /// <summary>
    /// The text for LightSource
    /// </summary>
    /// <param name="lightsource"></param>
    /// <param name="redtype"></param>
    /// <param name="whitetype"></param>
    /// <param name="userdefinedledstring"></param>
    /// <returns></returns>
    public static string TextDetail(LightSourceStandardLight lightsource, MLVLEDType redtype, MLVLEDType whitetype, string userdefinedledstring)
    {
      // Same steps as the LightSourceStandardLight overload of Text, except that the red or white
      // prefix uses the detailed LED text, e.g. "A/B" with Red_625nm becomes red + " (625 nm)/B".
      // Any change to the label cleanup has to be made in both methods.
      string detailstring = string.Format("{0}", lightsource);

      //Rest translate from Localization File
      bool notnumber = false;
      
      try
      {
        long test = long.Parse(detailstring);
      }
      catch
      {
        notnumber = true;
      }
      if (notnumber)
      {
        string translated = Localizator.Translate("Symbolresult.LightSource." + lightsource, detailstring);
        if (translated.CompareTo(detailstring) == 0)
        {
          //little cleanup of string
          translated = translated.Replace("_", " ");
          translated = translated.Replace("10", "10°");
          translated = translated.Replace("45", "45°");
          translated = translated.Replace("90", "90°");
          translated = translated.Trim();
        }

        detailstring = translated;
      }
      if ((lightsource & LightSourceStandardLight.Red625_Dome) != 0)
      {
        detailstring = detailstring.Substring(detailstring.IndexOf("/") + 1);
        detailstring = LightSourceStandardLights.Text(redtype, userdefinedledstring, true) + "/" + detailstring;
      }
      else if ((lightsource & LightSourceStandardLight.White5400_Dome) != 0)
      {
        detailstring = detailstring.Substring(detailstring.IndexOf("/") + 1);
        detailstring = LightSourceStandardLights.Text(whitetype, userdefinedledstring, true) + "/" + detailstring;
      }

      return detailstring;
    }//TextDetail

    //---------------------------------------------------------
    /// <summary>
    /// The text for LightSource
    /// </summary>
    /// <param name="userdefinedLEDPosition"></param>
    /// <param name="ledset"></param>
    /// <param name="redtype"></param>
    /// <param name="whitetype"></param>
    /// <param name="userdefinedledstring"></param>
    /// <returns></returns>
    public static string TextDetail(string userdefinedLEDPosition, int ledset, MLVLEDType redtype, MLVLEDType whitetype, string userdefinedledstring)
    {
      // Detailed counterpart of the position-string Text overload: ledset 0 or 1 picks the red or
      // white LED in its detailed form, e.g. ("Top", 0, Red_625nm, _, _) gives red + " (625
      // nm)/Top". Other ledset values return the position alone.
      string detailstring = userdefinedLEDPosition;
      if (ledset == 0)
      {
        detailstring = LightSourceStandardLights.Text(redtype, userdefinedledstring, true) + "/" + detailstring;
      }
      else if (ledset == 1)
      {
        detailstring = LightSourceStandardLights.Text(whitetype, userdefinedledstring, true) + "/" + detailstring;
      }
      return detailstring;
    }//TextDetail
   

    #endregion
  }//LightSourceStandardLights
}//Namespace
