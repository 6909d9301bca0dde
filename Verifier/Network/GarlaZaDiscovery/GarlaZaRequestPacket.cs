using System;

namespace Verifier.Network.GarlaZaDiscovery
{
	/// <summary>
	/// Discovery request: after the header the membership mask of the wanted devices at 0, the
	/// sender's IP at 4 (network data-format, as IPAddress.Address) and its port at 8, laid out
	/// like the first fields of GarlaZaAnswerPacket.
	/// </summary>
	public class GarlaZaRequestPacket
	{
		public static int Size = Header.Size + 12;
		public static CommandType Command = CommandType.DiscoveryRequest;

		private byte[] _bytes;

		public GarlaZaRequestPacket(uint devicetype, uint ip, int port)
		{
			_bytes = new byte[Size];
			Array.Copy(new Header(Command, Size - Header.Size).Bytes, _bytes, Header.Size);
			Array.Copy(BitConverter.GetBytes(devicetype), 0, _bytes, Header.Size, 4);
			Array.Copy(BitConverter.GetBytes(ip), 0, _bytes, Header.Size + 4, 4);
			Array.Copy(BitConverter.GetBytes(port), 0, _bytes, Header.Size + 8, 4);
		}

		public Header Header
		{
			get { return new Header(_bytes); }
		}

		public DeviceMembership DeviceType
		{
			get { return (DeviceMembership)BitConverter.ToUInt32(_bytes, Header.Size); }
		}

		public int Port
		{
			get { return BitConverter.ToInt32(_bytes, Header.Size + 8); }
		}

		public byte[] Bytes
		{
			get { return _bytes; }
		}
	}
}
