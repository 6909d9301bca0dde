using System;

namespace Verifier.Network.GarlaZaDiscovery
{
	/// <summary>
	/// The 16-byte header of a UDP discovery packet: bytes 0-3 the unifier, 4-7 the command, 8-11
	/// the layout version, 12-15 the length of the data after the header. BitConverter uses the
	/// machine's byte order, as the packets do.
	/// </summary>
	public class Header
	{
		public const int Size = 16;

		/// <summary>
		/// Only the first four bytes are sent and compared.
		/// </summary>
		public static readonly byte[] Unifier = System.Text.Encoding.ASCII.GetBytes("BRARIVO\0");

		/// <summary>
		/// The answer's fields after the "version 2.0" mark (name, features) make the third layout.
		/// </summary>
		public static readonly uint Version = 3;

		private byte[] _bytes;

		public Header(CommandType command, int datasize)
		{
			_bytes = new byte[Size];
			Array.Copy(Unifier, 0, _bytes, 0, 4);
			Array.Copy(BitConverter.GetBytes((uint)command), 0, _bytes, 4, 4);
			Array.Copy(BitConverter.GetBytes(Version), 0, _bytes, 8, 4);
			Array.Copy(BitConverter.GetBytes(datasize), 0, _bytes, 12, 4);
		}

		/// <summary>
		/// Longer arrays are accepted; only the first 16 bytes are kept. Throws when the array is
		/// shorter or does not start with the unifier.
		/// </summary>
		public Header(byte[] bytes)
		{
			if (bytes.Length < Size)
				throw new Exception("byte-array for header constructor must be length of " + Size.ToString() + "!");
			if (BitConverter.ToUInt32(Unifier, 0) != BitConverter.ToUInt32(bytes, 0))
				throw new Exception("the received unifier must be 'BRARIVO\\0'");
			_bytes = new byte[Size];
			Array.Copy(bytes, _bytes, Size);
		}

		public CommandType Command
		{
			get { return (CommandType)BitConverter.ToUInt32(_bytes, 4); }
		}

		public int DataSize
		{
			get { return BitConverter.ToInt32(_bytes, 12); }
		}

		public byte[] Bytes
		{
			get { return _bytes; }
		}
	}
}
