// Stand-in for a Morpheus verifier device: the wire format it speaks. Each message is a 20-byte
// header (0xDEADBEEF, command | data type, data size, 0, 0xDEADBEEF, in the machine's byte order)
// followed by the data, here an XML <VERIFIER> document. The command numbers are those the
// project's protocol code sends and reads; only the ones this stand-in handles are listed.
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace MorpheusDeviceStub
{
    internal static partial class Cmd
    {
        public const uint Ping = 0x00F00001, PingAck = 0x00F00002;
        public const uint RequestBrowseDevice = 0x10, BrowseDeviceInfo = 0x11;
        public const uint RequestStatus = 0x203, Status = 0x204, DeviceInfo = 0x207, RequestDeviceInfo = 0x208;
        public const uint DeviceReady = 0x20F, RequestHardWareInfo = 0x800, HardWareInfo = 0x801;
        public const uint Reset = 0x901, ResetAck = 0x90A, Logout = 0x902, LogoutAck = 0x903;
        public const uint Login = 0x907, LoginAck = 0x908;
        public const uint RequestUserLogin = 0xA00, RequestUserLoginAck = 0xA01, RequestUserLogout = 0xA02, RequestUserLogoutAck = 0xA03;
        public const uint RequestUserList = 0xA04, UserList = 0xA05, UserNew = 0xA06, UserChange = 0xA07, UserRemove = 0xA08;
        public const uint RequestActiveUser = 0xA09, ActiveUser = 0xA0A, UserNewAck = 0xA0B, UserChangeAck = 0xA0C, UserRemoveAck = 0xA0D;
        public const uint ReactivateUserList = 0xA0E, ReactivateUserListAck = 0xA0F, DeactivateUserList = 0xA10, DeactivateUserListAck = 0xA11;
        public const uint UserEdit = 0xA12, UserEditAck = 0xA13;
        public const uint SingleScan = 0x1201, SingleScanAck = 0x1202, ScanResult = 0x1221;
        public const uint StartLiveScan = 0x1230, StartLiveScanAck = 0x1231, StopLiveScan = 0x1232, StopLiveScanAck = 0x1233, LiveScan = 0x1234;
        public const uint SingleMeasure = 0x1301, SingleMeasureAck = 0x1302, NextMeasure = 0x1303, NextMeasureAck = 0x1304;
        public const uint StartMeasure = 0x1305, StartMeasureAck = 0x1306, StopMeasure = 0x1307, StopMeasureAck = 0x1308;
        public const uint RequestStoredFileList = 0x1501, StoredFileList = 0x1503;
        public const uint RequestStoredFiles = 0x1504, RequestStoredFilesAck = 0x1505, DeleteStoredFiles = 0x1506, DeleteStoredFilesAck = 0x1507;
        public const uint RequestDocumentList = 0x11571, DocumentList = 0x11573, RequestDocuments = 0x11574, RequestDocumentsAck = 0x11575;
        public const uint DeleteDocuments = 0x11587, DeleteDocumentsAck = 0x11588, Document = 0x11685, DocumentAck = 0x11686;
        public const uint MeasureResult = 0x1321, DoJob = 0x1601, DoJobAck = 0x1602, JobResult = 0x1606;

        /// <summary>
        /// Configuration groups: request, configuration and acknowledge are three consecutive
        /// numbers; the XML node is the configuration command's name in capitals.
        /// </summary>
        public static readonly (uint Request, string Node)[] ConfigGroups =
        {
            (0x1701, "CONFIG"), (0x1711, "CONFIGDEVICE"), (0x1731, "CONFIGCODESPEC"), (0x1735, "CONFIGDECODE"),
            (0x1741, "CONFIGVERIFY"), (0x1745, "CONFIGCONTROL"), (0x1749, "CONFIGPRINTER"),
            (0x1760, "CONFIGLICENCE"), (0x1770, "CONFIGCOCOON"), (0x1773, "CONFIGPREFERENCES"),
            (0x1780, "CONFIGSYSTEM"), (0x17A0, "CONFIGPROFILES"),
        };

        public const uint DataXml = 0x20000000, DataMask = 0xF0000000;
    }

    internal sealed class Message
    {
        public const uint Unifier = 0xDEADBEEF;
        public const int HeaderSize = 20;

        public uint Command;
        public uint DataType;
        public byte[] Data = new byte[0];

        public XmlDocument Xml
        {
            get
            {
                if (DataType != Cmd.DataXml || Data.Length == 0)
                    return null;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(new MemoryStream(Data));
                return doc;
            }
        }

        public static byte[] Encode(uint command, XmlDocument xml)
        {
            byte[] data = new byte[0];
            uint type = 0;
            if (xml != null)
            {
                MemoryStream ms = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false) };
                using (XmlWriter w = XmlWriter.Create(ms, settings))
                    xml.Save(w);
                data = ms.ToArray();
                type = Cmd.DataXml;
            }
            byte[] bytes = new byte[HeaderSize + data.Length];
            BitConverter.GetBytes(Unifier).CopyTo(bytes, 0);
            BitConverter.GetBytes(command | type).CopyTo(bytes, 4);
            BitConverter.GetBytes(data.Length).CopyTo(bytes, 8);
            BitConverter.GetBytes(0).CopyTo(bytes, 12);
            BitConverter.GetBytes(Unifier).CopyTo(bytes, 16);
            data.CopyTo(bytes, HeaderSize);
            return bytes;
        }

        /// <summary>Reads a header from the first 20 bytes; null when the unifiers are wrong.</summary>
        public static Message FromHeader(byte[] header, out int size)
        {
            size = 0;
            if (BitConverter.ToUInt32(header, 0) != Unifier || BitConverter.ToUInt32(header, 16) != Unifier)
                return null;
            uint id = BitConverter.ToUInt32(header, 4);
            size = BitConverter.ToInt32(header, 8);
            return new Message { Command = id & 0x00FFFFFF, DataType = id & Cmd.DataMask };
        }

        /// <summary>Reads one whole message; null at the end of the stream.</summary>
        public static Message Read(Stream stream)
        {
            byte[] header = new byte[HeaderSize];
            if (!ReadAll(stream, header))
                return null;
            int size;
            Message m = FromHeader(header, out size);
            if (m == null)
                throw new InvalidDataException("header without 0xDEADBEEF");
            m.Data = new byte[size];
            if (size > 0 && !ReadAll(stream, m.Data))
                return null;
            return m;
        }

        private static bool ReadAll(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }
    }
}
