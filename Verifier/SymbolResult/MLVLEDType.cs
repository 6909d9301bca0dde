namespace Verifier.SymbolResult
{
    /// <summary>
    /// The enum LightSourceMLVLEDType defines the types of LEDs available at the MLVCube + MLVVeriCube
    /// </summary>
    public enum MLVLEDType
    {
        Red_625nm       = 0,
        Red_660nm       = 1,
        White_5600K     = 2,
        White_4400K     = 3,
        IR_850nm        = 4,
        IR_940nm        = 5,
        UV_365nm        = 6,
        UV_405nm        = 7,
        UV_325nm        = 8,
        Red_660nm_VeriCube = 9,
        White_4000K_VeriCube = 10,
        /// <summary>
        /// Values are not bit flags; 99 and 999 are kept apart from the consecutive LED range 0-13.
        /// </summary>
        LED90DegreesGeneric = 11,
        Blue_480nm     = 12,
        NIR            = 13,
        UserDefinedLED  = 99,
        Unknown         = 999
    }
}
