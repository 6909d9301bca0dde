/*
 * Names the kinds of content check; Unknown is 0, the default.
 */
namespace Verifier.SymbolResult
{
    public enum ContentCheckType
    {
        Unknown = 0,
        CodeAnalysis = 1,
        ScanLink = 2,
        BrarivoVerifier = 3,
        Generic = 4,
        Structure = 5
    }
}
