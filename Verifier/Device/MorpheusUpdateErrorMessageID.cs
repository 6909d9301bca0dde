/*
 * Names uint update result codes. FileAccess is 0x40000002, which is bit 30 plus 2, far above the
 * others; all of those lie from 0 to 255.
 */
using System;

namespace Verifier.Device
{
    public enum MorpheusUpdateErrorMessageID : uint
    {
        OK = 0,
        PackageFailed = 1,
        Failed = 2,
        UpdateFinished = 3,
        FileAccess = 0x40000002,
        Timeout = 18,
        Memory = 19,
        Unknown = 0xFF
    }
}
