/*
 * Wraps a discovery answer in one byte buffer, exposing each field as a property that reads or
 * writes a fixed offset after the header. The 88-byte body holds device type, IP, port and text
 * encoding as 4-byte integers, then 16-byte article and serial numbers, a 32-byte device name, the
 * feature format and the feature length, with the feature bytes following. The string properties
 * decode and encode through the encoding field. One constructor builds an outgoing packet; the
 * other checks and copies a received one.
 */
using System;
using Verifier.Device;

namespace Verifier.Network.GarlaZaDiscovery
	{
	public class GarlaZaAnswerPacket
		{
		/// <summary>
		/// Covers the fixed part only: 0x58 is the 88-byte body up to the feature data, and the
		/// building constructor adds feature bytes and a trailing zero on top.
		/// </summary>
		public static int Size = Header.Size + 0x58;	//Headsize+Bytesize
		public static CommandType Command = CommandType.DiscoveryAnswer;

		protected byte[] _bytes;
		public Header Header
			{
			get
				{
				return new Header(_bytes);
				}
			set
				{
				// Overwrites the first Header.Size bytes of the buffer in place; reading Header
				// builds a new Header from the buffer each time.
				Array.Copy(value.Bytes, _bytes, Header.Size);
				}
			}
		/*
		 * Until Offset: 88
		 */
		public DeviceTypes DeviceType
			{
			get
				{
				return (DeviceTypes)BitConverter.ToUInt32(_bytes, Header.Size);
				}
			set
				{
				Array.Copy(BitConverter.GetBytes((uint)value), 0, _bytes, Header.Size, 4);
				}
			}
		//Description is in network data-format, is used with IPAddress.Address
		public uint IP
			{
			get
				{
				return BitConverter.ToUInt32(_bytes, Header.Size + 4);
				}
			set
				{
				Array.Copy(BitConverter.GetBytes(value), 0, _bytes, Header.Size + 4, 4);
				}
			}
		public int Port
			{
			get
				{
				return BitConverter.ToInt32(_bytes, Header.Size + 8);
				}
			set
				{
				Array.Copy(BitConverter.GetBytes(value), 0, _bytes, Header.Size + 8, 4);
				}
			}
		/// <summary>
		/// Private, so callers cannot set it; the building constructor never writes offset 12,
		/// leaving it zero, and the string properties return "" and write nothing unless it is
		/// ASCII or UTF8.
		/// </summary>
		private TextEncodings TextEncoding
			{
			get
				{
				return (TextEncodings)BitConverter.ToUInt32(_bytes, Header.Size + 12);
				}
			set
				{
				Array.Copy(BitConverter.GetBytes((uint)value), 0, _bytes, Header.Size + 12, 4);
				}
			}
		public string ArticleNumber
			{
			get
				{
				byte[] temp = new byte[16];
				Array.Copy(_bytes, Header.Size + 16, temp, 0, 16);
				if (TextEncoding == TextEncodings.ASCII)
					{
					return System.Text.Encoding.ASCII.GetString(temp).TrimEnd('\0');
					}
				else if (TextEncoding == TextEncodings.UTF8)
					{
					return System.Text.Encoding.UTF8.GetString(temp).TrimEnd('\0');
					}
				else
					return "";
				}
			set
				{
				byte[] temp = new byte[16];
				// The whole field is zeroed first, so a shorter new value leaves no bytes of the
				// old one behind.
				Array.Clear(temp, 0, 16);
				Array.Copy(temp, 0, _bytes, Header.Size + 16, 16);

				if (TextEncoding == TextEncodings.ASCII)
					{
					// At most 15 bytes are copied, so the last byte of the 16-byte field stays
					// zero; a 20-character ASCII value keeps its first 15 characters.
					Array.Copy(System.Text.Encoding.ASCII.GetBytes(value), 0, _bytes, Header.Size + 16, Math.Min(System.Text.Encoding.ASCII.GetBytes(value).Length, 15));
					return ;
					}
				else if (TextEncoding == TextEncodings.UTF8)
					{
					Array.Copy(System.Text.Encoding.UTF8.GetBytes(value), 0, _bytes, Header.Size + 16, Math.Min(System.Text.Encoding.UTF8.GetBytes(value).Length, 15));
					return ;
					}
				else
					return ;
				}
			}
		public string SerialNumber
			{
			get
				{
				byte[] temp = new byte[16];
				Array.Copy(_bytes, Header.Size + 32, temp, 0, 16);
				if (TextEncoding == TextEncodings.ASCII)
					{
					return System.Text.Encoding.ASCII.GetString(temp).TrimEnd('\0');
					}
				else if (TextEncoding == TextEncodings.UTF8)
					{
					return System.Text.Encoding.UTF8.GetString(temp).TrimEnd('\0');
					}
				else
					return "";
				}
			set
				{
				byte[] temp = new byte[16];
				Array.Clear(temp, 0, 16);
				Array.Copy(temp, 0, _bytes, Header.Size + 32, 16);
				if (TextEncoding == TextEncodings.ASCII)
					{
					Array.Copy(System.Text.Encoding.ASCII.GetBytes(value), 0, _bytes, Header.Size + 32, Math.Min(System.Text.Encoding.ASCII.GetBytes(value).Length, 15));
					return ;
					}
				else if (TextEncoding == TextEncodings.UTF8)
					{
					Array.Copy(System.Text.Encoding.UTF8.GetBytes(value), 0, _bytes, Header.Size + 32, Math.Min(System.Text.Encoding.UTF8.GetBytes(value).Length, 15));
					return ;
					}
				else
					return ;
				}
			}
		/**
		 * Bis hier Version 1.0!!!
		 **/
		/**
		 * Bis hier Version 2.0!!!
		 **/
		public string DeviceName
			{
			get
				{
				byte[] temp = new byte[32];
				Array.Copy(_bytes, Header.Size + 48, temp, 0, 32);
				if (TextEncoding == TextEncodings.ASCII)
					{
					return System.Text.Encoding.ASCII.GetString(temp).TrimEnd('\0');
					}
				else if (TextEncoding == TextEncodings.UTF8)
					{
					return System.Text.Encoding.UTF8.GetString(temp).TrimEnd('\0');
					}
				else
					return "";
				}
			set
				{
				byte[] temp = new byte[32];
				Array.Clear(temp, 0, 32);
				Array.Copy(temp, 0, _bytes, Header.Size + 48, 32);

				if (TextEncoding == TextEncodings.ASCII)
					{
					// Same scheme as the 16-byte fields but capped at 31 bytes, keeping the 32nd
					// byte zero.
					Array.Copy(System.Text.Encoding.ASCII.GetBytes(value), 0, _bytes, Header.Size + 48, Math.Min(System.Text.Encoding.ASCII.GetBytes(value).Length, 31));
					return ;
					}
				else if (TextEncoding == TextEncodings.UTF8)
					{
					Array.Copy(System.Text.Encoding.UTF8.GetBytes(value), 0, _bytes, Header.Size + 48, Math.Min(System.Text.Encoding.UTF8.GetBytes(value).Length, 31));
					return ;
					}
				else
					return ;
				}
			}
		public FeatureFormats FeatureFormat
			{
			get
				{
				return (FeatureFormats)BitConverter.ToUInt32(_bytes, Header.Size + 80);
				}
			set
				{
				Array.Copy(BitConverter.GetBytes((uint)value), 0, _bytes, Header.Size + 80, 4);
				}
			}
		public byte[] FeatureData
			{
			get
				{
				// The stored length is clamped to 0..available, so a negative or oversized count
				// cannot read past the buffer.
				int featureLength = BitConverter.ToInt32(_bytes, Header.Size + 84);
				int available = Math.Max(_bytes.Length - (Header.Size + 88), 0);
				if (featureLength < 0)
					featureLength = 0;
				else if (featureLength > available)
					featureLength = available;
				byte[] tmp = new byte[featureLength];
				Array.Copy(_bytes, Header.Size + 88, tmp, 0, featureLength);
				return tmp;
				}
			set
				{
				// Writes the length before the bytes; the buffer is not resized, so the value must
				// fit between Header.Size + 88 and the end of _bytes.
				Array.Copy(BitConverter.GetBytes(value.Length), 0, _bytes, Header.Size + 84, 4);
				Array.Copy(value, 0, _bytes, Header.Size + 88, value.Length);
				}
			}

		public byte[] Bytes
			{
			get
				{
				return _bytes;
				}
			set
				{
				// Only an array of exactly Size bytes is accepted, and it is copied into the
				// existing buffer.
				if (value.Length != Size)
					throw new Exception("Size of set array don't match!");
				Array.Copy(value, _bytes, Size);
				}
			}

		private GarlaZaAnswerPacket()
			{

			}
		public GarlaZaAnswerPacket(uint devicetype, string name) : this(devicetype, name, "")
			{

			}
		public GarlaZaAnswerPacket(uint devicetype, string name, string featuredata)
			{
			byte[] temp = System.Text.Encoding.ASCII.GetBytes(featuredata);

			// Buffer length is Size plus the ASCII feature bytes plus one; feature data "abc"
			// gives Size + 4.
			_bytes = new byte[Size + temp.Length + 1];
			_bytes.Initialize();
			Array.Copy(Header.Unifier, 0, _bytes, 0, 4);											//Unifier
			Array.Copy(BitConverter.GetBytes((uint)Command), 0, _bytes, 4, 4);						//Command
			Array.Copy(BitConverter.GetBytes(Header.Version), 0, _bytes, 8, 4);						//Version
			// The header's data length counts only the fixed 88-byte body, not the feature bytes.
			Array.Copy(BitConverter.GetBytes(Size - Header.Size), 0, _bytes, 12, 4);				//Data-Length
			Array.Copy(BitConverter.GetBytes(devicetype), 0, _bytes, Header.Size, 4);				//Device-Type
			Array.Copy(BitConverter.GetBytes(2u), 0, _bytes, Header.Size + 8, 4);					//Port
			byte[] temp2 = System.Text.Encoding.ASCII.GetBytes("");
			temp2 = System.Text.Encoding.ASCII.GetBytes(name);
			// The name is written as ASCII here, capped at 31 bytes, whatever the encoding field
			// holds.
			Array.Copy(temp2, 0, _bytes, Header.Size + 48, Math.Min(temp2.Length, 31));

			Array.Copy(BitConverter.GetBytes(0u), 0, _bytes, Header.Size + 80, 4);					//Zero
			Array.Copy(BitConverter.GetBytes(temp.Length), 0, _bytes, Header.Size + 84, 4);			//FeatureData-Length
			Array.Copy(temp, 0, _bytes, Header.Size + 88, temp.Length);								//FeatureData
			Array.Copy(BitConverter.GetBytes((Int16)0), 0, _bytes, Size + temp.Length, 1);			//Trailing Zero
			}
		/// <summary>
		/// Accepts a longer array but keeps only its first Size bytes, so anything past the fixed
		/// part is dropped.
		/// </summary>
		public GarlaZaAnswerPacket(byte[] bytes)
			{
			if (bytes.Length < Size)
				throw new Exception("byte-array for GarlaZaAnswerPacket must be length of " + Size.ToString() + "!");

			uint temp = BitConverter.ToUInt32(bytes, 0);
			// Only the first 4 bytes are compared with Header.Unifier.
			if (BitConverter.ToUInt32(Header.Unifier, 0) != temp)
				throw new Exception("the received unifier must be 'BRARIVO\0'");

			_bytes = new byte[Size];
			Array.Copy(bytes, _bytes, Size);
			}
		}
	}
