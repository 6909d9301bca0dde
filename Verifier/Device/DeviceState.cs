/*
 * Converts device state text into DeviceStates values and maps those states to status bitmaps from
 * the resources, plus one of two rotate images chosen by a type number. Parse accepts either a
 * state name or a numeric status string, and its result can be passed straight to Image.
 */
namespace Verifier.Device
{
    using System;
    using System.Drawing;
    using Verifier.Device.Properties;

    public class DeviceState
    {
        /// <summary>
        /// Matches exact, case-sensitive state names first; any other text is read as an integer
        /// status, and null or text that is neither a name nor an integer gives Unknown.
        /// </summary>
        public static DeviceStates Parse(string state)
        {
            DeviceStates unknown;
            string str = state;
            if (str != null)
            {
                if (str == "Unknown")
                {
                    return DeviceStates.Unknown;
                }
                if (str == "Disable")
                {
                    return DeviceStates.Disable;
                }
                if (str == "Empty")
                {
                    return DeviceStates.Empty;
                }
                if (str == "Unconnected")
                {
                    return DeviceStates.Unconnected;
                }
                if (str == "Unreachable")
                {
                    return DeviceStates.Unreachable;
                }
                if (str == "Reachable")
                {
                    return DeviceStates.Reachable;
                }
                if (str == "Available")
                {
                    return DeviceStates.Available;
                }
                if (str == "Blocked")
                {
                    return DeviceStates.Blocked;
                }
                if (str == "Busy")
                {
                    return DeviceStates.Busy;
                }
                if (str == "Connected")
                {
                    return DeviceStates.Connected;
                }
                if (str == "Ready")
                {
                    return DeviceStates.Ready;
                }
                if (str == "Progress")
                {
                    return DeviceStates.Progress;
                }
                try
                {
                    // Integers outside the Int32 range also throw here and end in the catch as
                    // Unknown.
                    int num = int.Parse(state);
                    // Bit 0x80 is tested first and wins over the others: "200" has 0x80 set and
                    // gives Unreachable, as does any negative number such as "-1".
                    if ((num & 0x80) != 0)
                    {
                        unknown = DeviceStates.Unreachable;
                    }
                    else if ((num & 90) != 0)
                    {
                        // The mask 90 is decimal (0x5A): "12" gives 12 & 90 = 8, so Busy, while
                        // "1" gives 1 & 90 = 0 and, being non-zero, falls through to Available.
                        unknown = DeviceStates.Busy;
                    }
                    else if (num == 0)
                    {
                        // Zero has no bits set and is treated like the 0x80 case.
                        unknown = DeviceStates.Unreachable;
                    }
                    else
                    {
                        unknown = DeviceStates.Available;
                    }
                }
                catch
                {
                    unknown = DeviceStates.Unknown;
                }
            }
            else
            {
                unknown = DeviceStates.Unknown;
            }
            return unknown;
        }

        /// <summary>
        /// Several states share one picture: Reachable and Available show the available image, and
        /// Connected, Ready and Progress show the connected one; Unknown and any value not listed
        /// fall to the unknown image.
        /// </summary>
        public static Bitmap Image(DeviceStates state)
        {
            switch (state)
            {
                case DeviceStates.Disable:
                    return Resources.imageStateDisabled;

                case DeviceStates.Empty:
                    return Resources.imageStateEmpty;

                case DeviceStates.Unconnected:
                    return Resources.imageStateNotConnected;

                case DeviceStates.Unreachable:
                    return Resources.imageStateUnreachable;

                case DeviceStates.Reachable:
                case DeviceStates.Available:
                    return Resources.imageStateAvailable;

                case DeviceStates.Blocked:
                    return Resources.imageStateBlocked;

                case DeviceStates.Busy:
                    return Resources.imageStateBusy;

                case DeviceStates.Connected:
                case DeviceStates.Ready:
                case DeviceStates.Progress:
                    return Resources.imageStateConnected;
            }
            return Resources.imageStateUnknown;
        }

        /// <summary>
        /// Only 1 selects the first rotate image; every other value, including 0 and negatives,
        /// selects the second.
        /// </summary>
        public static Bitmap GetRotateImage(int type)
        {
            if (type == 1)
            {
                return Resources.imageRotate_1;
            }
            return Resources.imageRotate_2;
        }
    }
}
