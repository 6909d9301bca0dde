/*
 * Tests and parses tolerance status flags. Contains and Intersect compare ToleranceStati bit sets,
 * and Parse accepts either a decimal value or a flag name.
 */
namespace Verifier.SymbolResult
{
    public class ToleranceStatus
    {
        /// <summary>
        /// True only when every bit of operand is also set in status. An empty operand returns
        /// false, although the bit test alone would report it as contained.
        /// </summary>
        public static bool Contains(ToleranceStati status, ToleranceStati operand)
        {
            if (operand == 0)
            {
                return false;
            }

            return ((status & operand) == operand);
        }

        /// <summary>
        /// True when status and operand share at least one bit, so 0 for either argument gives
        /// false.
        /// </summary>
        public static bool Intersect(ToleranceStati status, ToleranceStati operand)
        {
            return ((status & operand) != 0);
        }

        /// <summary>
        /// Names must match exactly, including case. Any other text goes to int.Parse, so a number
        /// with no case of its own, such as "3", still parses into a combined value. Unknown names
        /// throw FormatException, and null reaches the default branch and throws
        /// ArgumentNullException.
        /// </summary>
        public static ToleranceStati Parse(string status)
        {
            switch (status)
            {
                case "1":
                case "ENormErrMax":
                    return ToleranceStati.ENormErrMax;

                case "2":
                case "ENormErrMin":
                    return ToleranceStati.ENormErrMin;

                case "16":
                case "ENormWarnMax":
                    return ToleranceStati.ENormWarnMax;

                case "32":
                case "ENormWarnMin":
                    return ToleranceStati.ENormWarnMin;

                case "51":
                case "EMaskNorm":
                    return ToleranceStati.EMaskNorm;

                case "4":
                case "EUserErrMax":
                    return ToleranceStati.EUserErrMax;

                case "8":
                case "EUserErrMin":
                    return ToleranceStati.EUserErrMin;

                case "64":
                case "EUserWarnMax":
                    return ToleranceStati.EUserWarnMax;

                case "128":
                case "EUserWarnMin":
                    return ToleranceStati.EUserWarnMin;

                case "192":
                case "EMaskUser":
                    return ToleranceStati.EMaskUser;

                default:
                    return (ToleranceStati)(int.Parse(status));
            }
        }
    }
}
