namespace Verifier.SymbolResult
{
    /// <summary>
    /// categories for where the with this enum identified error might affect the symbol
    /// </summary>
    public enum ErrorPositionType : uint
    {
        /// <summary>
        /// the error is not specified for any special usage, like Symbol2DTree
        /// </summary>
        None = 0,
        /// <summary>
        /// the error might appear in every place of the scanned symbol
        /// </summary>
        Scan,
        /// <summary>
        /// the error might appear in any edge of the modules or heights of single modules
        /// </summary>
        Edge,
        /// <summary>
        /// the defined error might appear in every codeword
        /// </summary>
        CodeWord,
        /// <summary>
        /// the defined error might affect the human readable section of the symbol, for dimensional measures
        /// </summary>
        HumanReadable,
    }
}
