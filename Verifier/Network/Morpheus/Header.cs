/*
 * Builds and parses the fixed 20-byte header of a Morpheus message. The header holds a unifier
 * value at bytes 0–3 and again at 16–19, the packed command identifier at 4–7 and the data size at
 * 8–11; bytes 12–15 are written as zero and not checked on receipt. CommandIdentifier packs a
 * CommandType and a DataType into that one uint. BitConverter encodes all fields, so they use the
 * host byte order.
 */
using System;

namespace Verifier.Network.Morpheus
{
	public class CommandIdentifier
	{
		private CommandType _command;
		private DataType _type;

		public CommandIdentifier() : this(0, DataType.NoData)
		{
		}

		public CommandIdentifier(uint value)
		{
			Value = value;
		}

		public CommandIdentifier(CommandType command, DataType type)
		{
			_command = command;
			_type = type;
		}

		public uint Value
		{
			get
			{
				// The command takes the low 24 bits and the data type the top 4 bits: command 5
				// with type 0x30000000 gives 0x30000005, which ToString prints as "0x30000005".
				return (uint)_command | (uint)_type;
			}
			set
			{
				_command = (CommandType)(value & 0xffffff);
				// The masks drop bits 24 to 27, so any value set there is lost on a round trip.
				_type = (DataType)(value & 0xf0000000);
			}
		}

		public CommandType Command
		{
			get
			{
				return _command;
			}
			set
			{
				_command = value;
			}
		}

		public DataType Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		public override string ToString()
		{
			return "0x" + Value.ToString("x8");
		}
	}

	public class Header
	{
		private static uint _unifier = 0xdeadbeef;

		public const int Size = 20;

		public CommandIdentifier ID
		{
			get
			{
				// Each call returns a new CommandIdentifier decoded from the bytes; changing it
				// has no effect until it is assigned back to ID.
				return new CommandIdentifier(BitConverter.ToUInt32(_bytes, 4));
			}
			set
			{
				Array.Copy(BitConverter.GetBytes(value.Value), 0, _bytes, 4, 4);
			}
		}

		public int DataSize
		{
			get
			{
				return BitConverter.ToInt32(_bytes, 8);
			}
			set
			{
				Array.Copy(BitConverter.GetBytes(value), 0, _bytes, 8, 4);
			}
		}

		public Header() : this(CommandType.Ping, DataType.NoData, 0)
		{
		}

		public Header(CommandIdentifier id, int datasize)
			: this(id.Command, id.Type, datasize)
		{
		}

		public Header(CommandType command, int datasize)
			: this(command, DataType.NoData, datasize)
		{
		}

		public Header(CommandType command, DataType datatype, int datasize)
		{
			_bytes = new Byte[Header.Size];

			Array.Copy(BitConverter.GetBytes(_unifier), 0, _bytes, 0, 4);
			Array.Copy(BitConverter.GetBytes((uint)command | (uint)datatype), 0, _bytes, 4, 4);
			Array.Copy(BitConverter.GetBytes(datasize), 0, _bytes, 8, 4);
			Array.Copy(BitConverter.GetBytes(0), 0, _bytes, 12, 4);
			Array.Copy(BitConverter.GetBytes(_unifier), 0, _bytes, 16, 4);
		}

		public Header(byte[] bytes)
		{
			// Longer arrays are accepted and only their first 20 bytes are copied. Both unifier
			// copies must equal the expected value, or construction throws.
			if (bytes.Length < Header.Size)
				throw new Exception("byte-array für header constructor must be length of " + Header.Size.ToString() + "!");

			uint u = BitConverter.ToUInt32(bytes, 0);
			if (_unifier != u)
					throw new Exception("the received unifier must be 0xdeadbeef!");
			if (_unifier != BitConverter.ToUInt32(bytes, 16))
				throw new Exception("the received unifier should be occured twice and must be identical!");

			_bytes = new Byte[Header.Size];
			Array.Copy(bytes, _bytes, Header.Size);
		}

		public byte[] Bytes
		{
			get
			{
				// Returns the internal array itself, so a caller's edits change this header.
				return _bytes;
			}
			set
			{
				if (value.Length != Header.Size)
					throw new Exception("Size of set array don't match!");

				Array.Copy(value, _bytes, Header.Size);
			}
		}

		private byte[] _bytes;
	}
}
