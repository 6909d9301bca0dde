
/*
 * Lists the result codes for ScanLink: Unknown is 0 and the named outcomes run 3 to 11 with no
 * gaps, so no member has the value 1 or 2.
 */
namespace Verifier.SymbolResult
{
	/// <summary>
	/// identification of scanlink termiation, base index 3
	/// </summary>
	public enum ScanLinkResultType
	{
		Unknown							         = 0x00,
		Pass							         = 3,
		Error							         = 4,
		NoScanLink						         = 5,
        ScanLinkBusy					         = 6,
        ScanLinkNotInstalled			         = 7,
        NoTranswin32Connected			         = 8,
        TimeOut							         = 9,
        ProfileNotFound					         = 10,
        SWOptionForScanlinProfileNotEnabled      = 11,

	}
}
