/*
 * Handler signatures for device, connection control and data received events, each with sender and
 * typed arguments.
 */
namespace Verifier.Device
{
	public delegate void DeviceEventHandler(object sender, DeviceEventArgs e);
	public delegate void ConnectionControlEventHandler(object sender, ConnectionControlEventArgs e);
	public delegate void DataReceivedEventHandler(object sender, DataReceivedEventArgs e);
}
