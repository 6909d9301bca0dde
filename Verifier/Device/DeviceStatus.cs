/*
 * Turns a numeric device status into a dotted text key by casting it to DeviceStatusID and
 * appending the matching member's name to a fixed prefix.
 */
namespace Verifier.Device
{
    /// <summary>
    /// Klasse mit geräteeigenen Statustypen
    /// </summary>
    public class DeviceStatus
    {
        /// <summary>
        /// Methode mit int Wert id der devicestatus
        /// Mapt den int Wert nach string und gibt string zurück
        /// </summary>
        /// <param name="status">Statuswert des Labeldevices</param>
        public static string DeviceStatusToString(int status)
        {
            // Every result, the unknown case included, starts with this prefix, so callers always
            // get a full key rather than a bare name.
            string text = "Report.Status.Morpheus.";

            // The cast checks nothing; an int that matches none of the listed members reaches
            // default, so such a value returns "Report.Status.Morpheus.Unknown".
            switch ((DeviceStatusID)status)
            {
                case DeviceStatusID.Ready:
                    text += "Ready";
                    break;
                case DeviceStatusID.Busy:
                    text += "Busy";
                    break;
                case DeviceStatusID.Calibrating:
                    text += "Calibrating";
                    break;
                case DeviceStatusID.StaticIXRORIO:
                    text += "StaticIXRORIO";
                    break;
                case DeviceStatusID.Connecting:
                    text += "Connecting";
                    break;
                case DeviceStatusID.Disconnect:
                    text += "Disconnect";
                    break;
                case DeviceStatusID.Scanning:
                    text += "Scanning";
                    break;
                case DeviceStatusID.Decoding:
                    text += "Decoding";
                    break;
                case DeviceStatusID.Verifying:
                    text += "Verifying";
                    break;
                case DeviceStatusID.Error:
                    text += "Error";
                    break;
                // ReadyAfterBusy yields the same key as Ready, so the returned string alone cannot
                // tell these two states apart.
                case DeviceStatusID.ReadyAfterBusy:
                    text += "Ready";
                    break;
                case DeviceStatusID.LiveScan:
                    text += "LiveScan";
                    break;
                case DeviceStatusID.EndOnlineCube:
                    text += "EndOnlineCube";
                    break;
                default:
                    text += "Unknown";
                    break;
            }
            return text;
        }
    }

}
