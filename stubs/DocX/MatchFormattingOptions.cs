// Stand-in for the DocX library's MatchFormattingOptions (namespace Novacode): how the formatting
// of found text is compared. This stand-in compares no formatting.
namespace Novacode
{
    public enum MatchFormattingOptions
    {
        /// <summary> Text matches whatever its formatting. </summary>
        SubsetMatch
    }
}
