namespace Verifier.Device
{
	public enum ConnectionControlMessages : uint
	{
        OK                      = 0, //All OK
        GracefullyDisconnected  = 1, //Disconnectes in a way, the communication is finished under control.
        ConnectionReset         = 2, //Brutal Disconnection, one side can't finish the communication.
        ConnectionRefused       = 3, //The device refused the connection
        /// <summary>
        /// Equals uint.MaxValue, which fits only because the underlying type is uint.
        /// </summary>
        User                    = 4294967295
    }
}
