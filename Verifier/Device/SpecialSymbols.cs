/*
 * Defines shared string markers: four-character style codes that all start with "$?%" and end in
 * one letter, file-name placeholders framed by "%#" and "%", and one integer named as a
 * per-component character limit, set to 50.
 */
namespace Verifier.Device
{
    public class SpecialSymbols
    {
        /// <summary>
        /// The style codes differ only in their last letter, so none of them is a prefix of
        /// another.
        /// </summary>
        public static readonly string BlueSymbol = "$?%u";
        public static readonly string BoldSymbol = "$?%k";
        public static readonly string BrownSymbol = "$?%w";
        public static readonly string FileNameMarco_AI = "%#AIxx%";
        /// <summary>
        /// Each start string is its full placeholder without the trailing "xx%", and
        /// FileNameMarco_AIDI_End is that final "%"; the DI pair follows the same split.
        /// </summary>
        public static readonly string FileNameMarco_AI_Start = "%#AI";
        public static readonly string FileNameMarco_AIDI_End = "%";
        public static readonly string FileNameMarco_CodeContent = "%#C%";
        public static readonly string FileNameMarco_CodeType = "%#CT%";
        public static readonly string FileNameMarco_Date = "%#D%";
        public static readonly string FileNameMarco_DateTime = "%#DT%";
        public static readonly string FileNameMarco_DI = "%#DIxx%";
        public static readonly string FileNameMarco_DI_Start = "%#DI";
        public static readonly int FileNameMaxCharsInOneComponent = 50;
        public static readonly string FileNameMarco_Index = "%#I%";
        public static readonly string FileNameMarco_OrderNumber = "%#O%";
        public static readonly string FileNameMarco_Time = "%#T%";
        public static readonly string FileNameMarco_UserName = "%#U%";
        public static readonly string LargeSymbol = "$?%l";
        public static readonly string RedSymbol = "$?%r";
        public static readonly string SmallSymbol = "$?%s";
        public static readonly string TableSymbol = "$?%t";
    }
}
