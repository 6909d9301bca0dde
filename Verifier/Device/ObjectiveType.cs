/*
 * Numbers objectives by group: 1 to 8 for the Pentax lenses, Microscope, Invalid and Unknown; 98
 * and 99 for NA and NotFromDevice; and VeriCube runs starting at 100, 110 and 120.
 */
namespace Verifier.Device
{
    /// <summary>
    /// Symbolizes known objectives
    /// </summary>
    public enum ObjectiveType
    {
        Pentax12mm = 1,
        Microscope = 2,
        Pentax35mm = 3,
        Pentax50mm = 4,
        Pentax25mm = 5,
        Pentax16mm = 6,

        VeriCube8mm = 100,
        /// <summary>
        /// A member without an initializer counts on from the one before it, so VeriCube12mm is 101
        /// and VeriCube35mm, declared last, is 105.
        /// </summary>
        VeriCube12mm,
        VeriCube16mm,
        VeriCube25mm,
        VeriCube50mm,
        VeriCube35mm,
        VeriCubeInLine8mm = 110,
        VeriCubeInLine12mm,
        VeriCubeInLine16mm,
        VeriCubeInLine25mm,
        VeriCubeInLine50mm,
        VeriCubeInLine35mm,

        VeriCubeInLine8mm_45Focus = 120,
        VeriCubeInLine12mm_45Focus,
        VeriCubeInLine16mm_45Focus,
        VeriCubeInLine25mm_45Focus,
        VeriCubeInLine50mm_45Focus,
        VeriCubeInLine35mm_45Focus,

        Invalid = 7,
        Unknown = 8,
        NotFromDevice = 99,
        NA = 98,
        AT_81037 = 130
    }
}
