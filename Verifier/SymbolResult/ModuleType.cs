/*
 * Converts module type flags between their numeric TYPE text and display text. Parse reads the
 * text as an unsigned number and casts it to ModuleTypes. ToString tests each known flag in a
 * fixed order and joins the translated name of every set flag with Separator. A module belonging
 * to several categories therefore gets several names.
 */
using System;
using Ixberel.IO.Localization;

namespace Verifier.SymbolResult
{
    public class ModuleType
    {
        /// <summary>
        /// uint.Parse: negative, non-numeric, null or overflowing text all fall back to 0, which
        /// ToString shows as Unknown.
        /// </summary>
        public static ModuleTypes Parse(string type)
        {
            uint t = 0;
            try
            {
                t = uint.Parse(type);
            }
            catch
            {
            }

            return (ModuleTypes)t;
        }

        /// <summary>
        /// This method is static and takes the value as an argument, so it is called as
        /// ModuleType.ToString(t) and does not replace object.ToString. For example, Data|QuietZone
        /// gives "Data,Quiet Zone" if Translate returns its second argument; names follow the order
        /// of the checks below.
        /// </summary>
        public static string ToString(ModuleTypes type)
        {
            string typestring = string.Empty;

            // Unlike ModuleErrorType.ToErrorString there is no early return, but every flag test
            // below is false for 0, so the result is only the Unknown text.
            if (type == 0)
            {
                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.Unknown", "Unknown");
            }

            // Bits that no check below covers add nothing, so a nonzero value made only of such
            // bits returns an empty string rather than Unknown.
            if ((type & ModuleTypes.Data) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.Data", "Data");
            }

            if ((type & ModuleTypes.ErrorCorrection) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.ErrorCorrection", "Error Correction");
            }

            if ((type & ModuleTypes.Pad) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.Pad", "Pad Module");
            }

            if ((type & ModuleTypes.FormatInfo) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.FormatModule", "Format Module");
            }

            if ((type & ModuleTypes.VersionInfo) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.VersionModule", "Version Module");
            }

            if ((type & ModuleTypes.ModeMessage) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.ModeMessage", "Mode Message");
            }

            // FixedPatternOldStyle is shown under the FixedPattern translation key.
            if ((type & ModuleTypes.FixedPatternOldStyle) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.FixedPattern", "Fixed Pattern");
            }

            if ((type & ModuleTypes.QuietZone) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.QuietZone", "Quiet Zone");
            }

            if ((type & ModuleTypes.DataMatrixL) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.DataMatrixL", "L Pattern");
            }

            if ((type & ModuleTypes.ClockTrack) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.ClockTrack", "Clock Track Pattern");
            }

            if ((type & ModuleTypes.SolidArea) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.SolidArea", "Solid Area Pattern");
            }

            if ((type & ModuleTypes.PatternUL) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.PatternUL", "Upper Left FinderPattern");
            }

            if ((type & ModuleTypes.PatternUR) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.PatternUR", "Upper Right FinderPattern");
            }

            if ((type & ModuleTypes.PatternDL) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.PatternDL", "Bottom Left FinderPattern");
            }

            if ((type & ModuleTypes.PatternDR) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.PatternDR", "Bottom Right FinderPattern");
            }

            if ((type & ModuleTypes.Alignment) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.Alignment", "Alignment Pattern");
            }

            if ((type & ModuleTypes.Bullseye) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.Bullseye", "Bullseye Pattern");
            }

            if ((type & ModuleTypes.Orientation) != 0)
            {
                if (typestring.Length > 0)
                {
                    typestring += Separator;
                }

                typestring += Localizator.Translate("SymbolResult.Text.ModuleTypes.Orientation", "Aztec Orientation Pattern");
            }

            return typestring;
        }

        /// <summary>
        /// Has no space after the comma, unlike ModuleErrorType.Separator. It is public and
        /// mutable, so changing it affects every caller.
        /// </summary>
        public static string Separator = ",";
    }//class ModuleType
}
