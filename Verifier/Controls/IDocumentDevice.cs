/*
 * Declares what a device-backed document offers beyond IDocument. It exposes its IDevice and its
 * opened and password state. It raises events for connection control, login and logout
 * acknowledgements, error, status and log reports, device, user and configuration changes, live
 * scan and scan results. It also has calls to request login or logout and to send a command.
 */
using System.Windows.Forms;
using Ixberel.IO.Report;
using Verifier.Device;
using Verifier.Network.Morpheus;
using Color = System.Drawing.Color;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;
using Verifier.Network;

namespace Verifier.Controls
{
    public interface IDocumentDevice : IDocument
    {
        IDevice Device { get;}

        bool Opened { get;}
        bool PassWordRequired { get;}
        event ConnectionControlEventHandler DeviceConnectionControl;
        event DeviceEventHandler DeviceLoginAck;
        event DeviceEventHandler DeviceLogoutAck;
        event ReportEventHandler ErrorReceived;
        event ReportEventHandler StatusReceived;
        event ReportEventHandler LogReceived;
        event DeviceEventHandler DeviceVersionChanged;
        event DeviceEventHandler DeviceInfoChanged;
        event DeviceEventHandler UserInfoChanged;
        event DeviceEventHandler UserListRefreshed;
        /// <summary>
        /// Every Config*Changed event uses the same DeviceEventHandler delegate, so one handler
        /// method can subscribe to several of them.
        /// </summary>
        event DeviceEventHandler ConfigChanged;
        event DeviceEventHandler ConfigDeviceChanged;
        event DeviceEventHandler ConfigControlChanged;
        event DeviceEventHandler ConfigDecodeChanged;
        event DeviceEventHandler ConfigCodeSpecChanged;
        event DeviceEventHandler ConfigVerifyChanged;
        event DeviceEventHandler ConfigCocoonChanged;
        event DeviceEventHandler ConfigPreferencesChanged;
        event DeviceEventHandler StartLiveScanAckReceived;
        event DeviceEventHandler StopLiveScanAckReceived;
        event DeviceEventHandler LiveScanReceived;
        event DeviceEventHandler DeviceKillPCMorpheus;
        event DeviceEventHandler ViewActionEvent;
        event DeviceEventHandler ScanResultReceived;

        /// <summary>
        /// Lets code outside the implementing type raise ViewActionEvent, because a C# event can
        /// only be invoked from inside the type that declares it.
        /// </summary>
        void FireViewActionEvent(DeviceEventArgs e);
        void RequestLogin(string name, DeviceTypes type, string password, bool autoConnection);
        void RequestLogout();
        void SendCommand(CommandType cmd);
    }
}
