/*
 * Flag-style values: 0x1000 and 0x2000 mark directory or file, and single bits 0x0001 through
 * 0x0800 mark file kinds.
 */
namespace Ixberel.VrfDataServerClient
{
    public enum SVNListItemType
    {
        Invalid         = 0x00,

        Directory       = 0x1000,
		File			= 0x2000,

        

		TWSFile         = 0x0001,
        TWPFile         = 0x0002,
        XmlFile         = 0x0004,
        TWJFile         = 0x0008,
        ImageBMPFile    = 0x0010,
        ImagePNGFile    = 0x0020,
        ImageFiles      = 0x0040,
        CsvFiles        = 0x0080,
        PdfFiles        = 0x0100,
        TxtFiles        = 0x0200,
        ZipFiles        = 0x0400,

        GeneralFiles    = 0x0800,


		
    }
}
