/*
 * Contract for a device that browses for other devices, returning them as a list and signalling
 * finds through DeviceFound.
 */
using System.Collections.Generic;

namespace Verifier.Device
{
	public interface IBroadcastClient : IDevice
	{
        int IPPort { get; set; } 
		short			TTL			{get; set;}
		int				Timeout		{get; set;}
		int				RoundTrips	{get;}
		bool			Started		{get; set;}

		event						DeviceEventHandler	DeviceFound;
		System.Collections.Generic.List<IDevice>	Browse();
		System.Collections.Generic.List<IDevice>	Browse(int roundtrips);
	}
}
