using System.ComponentModel;

namespace Verifier.Device
{
    /// <summary>
    /// Describes different module sizes.
    /// </summary>
    public enum GS1MoudleSizeDescription
    {
        /// <summary>
        /// Unknown header.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Module size 6.
        /// </summary>
        SST_Header_1 = 101,

        /// <summary>
        /// Module size 8.
        /// </summary>
        SST_Header_2 = 102,

        /// <summary>
        /// Module size 10.
        /// </summary>
        SST_Header_3 = 103,

        /// <summary>
        /// Module size 12.
        /// </summary>
        SST_Header_4 = 104,

        /// <summary>
        /// Module size 15.
        /// </summary>
        SST_Header_5 = 105,

        /// <summary>
        /// Module size 3.
        /// </summary>
        SST_Header_6 = 106,

        /// <summary>
        /// Module size 4.
        /// </summary>
        [Description("4")]
        SST_Header_1071 = 1071,

        /// <summary>
        /// Module size 5.
        /// </summary>
        [Description("5")]
        SST_Header_1072 = 1072,

        /// <summary>
        /// Module size 7.
        /// </summary>
        [Description("7")]
        SST_Header_1073 = 1073,

        /// <summary>
        /// Module size 9.
        /// </summary>
        [Description("9")]
        SST_Header_1074 = 1074,

        /// <summary>
        /// Module size 20.
        /// </summary>
        SST_Header_8 = 108,

        /// <summary>
        /// Module size 25.
        /// </summary>
        SST_Header_9 = 109,

        /// <summary>
        /// Module size 30.
        /// </summary>
        SST_Header_10 = 110,

        /// <summary>
        /// Module size 35.
        /// </summary>
        SST_Header_11 = 111,

        /// <summary>
        /// Module size 11.
        /// </summary>
        [Description("11")]
        SST_Header_1011 = 1011,

        //Default for First Time
        [Description("1201")]
        SST_Header_1201 = 1201,

        /// <summary>
        /// As with 1201, this Description holds the enum number itself rather than a module size,
        /// so code that reads Description as a size gets 1202 here.
        /// </summary>
        [Description("1202")]
        SST_Header_1202 = 1202,

        /// <summary>
        /// Numbers are set explicitly and are neither contiguous nor in declaration order; 1071 to
        /// 1074 come before 108. Adding or moving members therefore never shifts existing values.
        /// </summary>
        [Description("1203")]
        SST_Header_1203 = 1203,
    }
}
