using System;
using System.Text;

namespace Verifier.SymbolResult
{
    /// <summary>
    /// Flags describing the origin, display and format of human readable data.
    /// The upper bits stand for the origin of the HR - used as filter during different evaluation runs.
    /// The lower bits stand for the generation of the human readable in the software.
    /// </summary>
    public enum HumanReadFlag : long
    {
        
        /// <summary>
        /// HR_CW_Common spans 0xFF000000 and so also covers HR_CW_Corrected, HR_Error and
        /// HR_No_RDA_Decode; masking with it does not isolate any one of them.
        /// </summary>
        HR_CW_Common = 0xFF000000, //Bits32-25 for each codeword having the same source of decoding.
        HR_CW_Corrected = 0x0F000000, //Each CW that had errors detected by either RS or statistics.
        HR_Error = 0x20000000, //Humanreadable can not be generated
        HR_No_RDA_Decode =  0x80000000, //no RDA decoding result available due to some reason
        /// <summary>
        /// Origin bits sit in 20-23, one bit per source; test each with a bitwise AND because
        /// several may be set at once.
        /// </summary>
        HR_Source_Mask = 0xF00000, //Bits20-23 of source and format for human readable data.
        HR_Implicit = 0x100000,
        HR_HumanRead = 0x200000,
        HR_Inserted = 0x400000, // if line feed char ist added for better visualization of the datastring
        HR_Deleted = 0x800000, // if the scan result should not be presented exactly as it is decoded
         
        HR_Display_Mask = 0xFF000, //Bits12-19 identifies the Human readable datastring. Interpreted in the GUI
        HR_SI =  0x10000,
        HR_CTRL =   0x20000,
        HR_CD =   0x40000,
        HR_LF =   0x80000,

        HR_AI = 0x1000,
        HR_FIELD = 0x2000,
        HR_ADB = 0x4000,
        HR_DIASYS = 0x8000,

        /// <summary>
        /// Format bits 0x100-0x800 share no bits with HR_FormatErr_Mask, but HR_DecodeResult and
        /// HR_GB18030 lie in the error range and overlap HR_Format_BigAlpha and HR_Format_Ascii.
        /// </summary>
        HR_Format_Mask = 0xF00, //Format Mask for the next bits
        HR_No_Format = 0x000,
        HR_DecodeResult = 0x020,
        HR_GB18030 = 0x080, //ChineseCoding
        HR_Byte = 0x100,
        HR_Kanji= 0x200,
        HR_Unicode = 0x400, //Unicode
        HR_ECI = 0x800, //ECI

        HR_FormatErr_Mask = 0xFF, //Mask for the errors that might occur when reading the Format.
        //Format Mask Bits7-0 (1=error)occured in 
        //7:Ascii-Code
        //6:ISO646
        //5:Alpha-Code-Sets
        //4:AlphaNumeric-Sets
        //3:Numeric-Sets
        //2:size
        //1:Date
        //0:CheckDigit
        HR_Format_Ascii = 0x080,
        HR_Format_ISO646 = 0x040,
        HR_Format_BigAlpha = 0x020,
        HR_Format_Alpha = 0x010,
        HR_Format_Numeric = 0x008,
        HR_Format_Size = 0x004,
        HR_Format_Date = 0x002,
        HR_Format_CD = 0x001,

        /// <summary>
        /// Combined value 0x303000 used as a filter for the strings shown in the GUI.
        /// </summary>
        HR_GUIString = HR_Implicit | HR_HumanRead | HR_AI | HR_FIELD,
        HR_TransmittedData = HR_HumanRead | HR_SI,
        
        /// <summary>
        /// Setting all 32 low bits includes every flag defined here, because none is above bit 31.
        /// </summary>
        HR_Complete = 0xFFFFFFFF, //Bits32-1 in total
    }
}
