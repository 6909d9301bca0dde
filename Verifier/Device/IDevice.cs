/*
 * Device contracts: IDevice holds the identity, version, licence and state data shared by devices,
 * and can write itself under an XML parent node or take values from another IDevice. Network and
 * serial clients extend it with transport settings. The server and client interfaces add a
 * Listening or Opened switch plus their events, and both of them declare ConnectionControl.
 */
using System.Xml;

namespace Verifier.Device
{
	public interface IDevice
	{
		string			Name					{get; set;}
		string			SerialNumber			{get; set;}
		string			MacAdress				{get; set;}
		string			Responsible				{get; set;}
		bool			IsProductionMode		{get; set;}
		bool			IsDirectConnection		{get; set;}
		System.Version	SWVersion				{get; set;}
		string			BuildNumber				{get; set;}
		/// <summary>
		/// Features is a LicencedFeatures value, whose members are single bits.
		/// </summary>
		LicencedFeatures Features				{get; set;}
		DeviceTypes		Type					{get; set;}
		DeviceStates	State					{get; set;}
		object			Tag						{get; set;}


		XmlNode			WriteXml(XmlNode parentnode);
		void			FromDevice(IDevice device);
	}

	/// <summary>
	/// Both end points are read-only here, unlike the host and user names.
	/// </summary>
	public interface INetworkDevice: IDeviceClient, IDevice
	{
		System.Net.IPEndPoint	EndPoint			{get;}
		System.Net.IPEndPoint	OriginalEndPoint	{get;}
		string					ClientHostName		{get; set;}
		string					ClientUserName		{get; set;}
	}

    public interface ISerialDevice : IDeviceClient, IDevice
    {
        string              COMPort             {get; set;}
        int                 Baudrate            {get; set;}
        int                 DataBits            {get; set;}
        System.IO.Ports.Parity  Parity          {get; set;}
        System.IO.Ports.StopBits StopBits       {get; set;}
        System.IO.Ports.Handshake Handshake     {get; set;}
    }

	public interface IDeviceServer : IDevice
	{
		bool	Listening	{get; set;}
		event	DeviceEventHandler				Connected;
		event	ConnectionControlEventHandler	ConnectionControl;
	}

	public interface IDeviceClient : IDevice
	{
		bool	Opened	{get; set;}
		event	DataReceivedEventHandler		Received;
		event	ConnectionControlEventHandler	ConnectionControl;
	}
}
