/*
 * Converts between BasePlate values and their display strings. Parse accepts either the numeric
 * enum value or the localized text that Text produces, so a text only parses back while the same
 * translation is active.
 */
using System;

namespace Verifier.Device
{
    /// <summary>
    /// Some helper functions for base plates
    /// </summary>
    public class BasePlates
    {
        /// <summary>
        /// Parse a string as BasePlate
        /// </summary>
        /// <param name="basetype">string to parse</param>
        /// <returns>Result</returns>
        public static BasePlate Parse(string basetype)
        {
            // Any integer string is cast directly, so a number that matches no member still comes
            // back as that raw value, not as BasePlateUnknown.
            try
            {
                return (BasePlate)int.Parse(basetype);

            }
            catch
            {
                // Non-numeric input is compared in turn with each member's current text; with no
                // translation that text is the bracketed name, e.g. "[BasePlate25mm]", not the
                // bare name.
                if(basetype.CompareTo( Text(BasePlate.BasePlate25mm))==0)
                {
                    return BasePlate.BasePlate25mm;
                }
                else if(basetype.CompareTo( Text(BasePlate.BasePlate35mm))==0)
                {
                    return BasePlate.BasePlate35mm;
                }
                else if(basetype.CompareTo( Text(BasePlate.BasePlate50mm))==0)
                {
                    return BasePlate.BasePlate50mm;
                }
                else if(basetype.CompareTo( Text(BasePlate.BasePlateGS1DataMatrix))==0)
                {
                    return BasePlate.BasePlateGS1DataMatrix;
                }
                else if(basetype.CompareTo( Text(BasePlate.BasePlateSmall))==0)
                {
                    return BasePlate.BasePlateSmall;
                }
                else if(basetype.CompareTo( Text(BasePlate.BasePlate16mm))==0)
                {
                    return BasePlate.BasePlate16mm;
                }
                else if(basetype.CompareTo( Text(BasePlate.BasePlateNone))==0)
                {
                    return BasePlate.BasePlateNone;
                }
            }
            // Reached only when the string is neither an integer nor any listed member's current
            // text.
            return BasePlate.BasePlateUnknown;
        }


        /// <summary>
        /// Get Text of BasePlate
        /// </summary>
        /// <param name="basetype">BasePlate to get the text of</param>
        /// <returns>Result</returns>
        public static string Text(BasePlate basetype)
        {
            // The fallback is the member name in square brackets; Translate gets it by ref under
            // the key "Symbolresult.BasePlate.<name>" and can replace it.
            string text = string.Format("[{0}]", basetype.ToString());
            Ixberel.IO.Localization.Localizator.Translate("Symbolresult.BasePlate." + basetype.ToString(), ref text);
            return text;
        }

    }
}
