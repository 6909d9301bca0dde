/*
 * Like the broadcast client but without TTL, Timeout or round trips; Browse takes no count.
 */
using System.Collections.Generic;

namespace Verifier.Device
{
    public interface IBroadcastServer : IDevice
    {
        int IPPort { get; set; } 
        bool Started { get; set; }

        event DeviceEventHandler DeviceFound;
        System.Collections.Generic.List<IDevice> Browse();
    }
}
