// Stand-in for a Morpheus verifier device: calibration, its log, the calibration reference
// measure and the static IXRORIO measure. A calibration keeps the values the client sent for the
// active head as the device's configuration and is written into the calibration log the device
// keeps while it runs; the reference and IXRORIO measures answer from the SYMBOLRESULT file it holds.
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace MorpheusDeviceStub
{
    internal static partial class Cmd
    {
        public const uint Calibrate = 0x1101, CalibrateAck = 0x1102, CalibrateResult = 0x1103, RequestCalibLog = 0x1104, CalibLog = 0x1106;
        public const uint StartStaticIXRORIO = 0x120A, StartStaticIXRORIOAck = 0x120B, StopStaticIXRORIO = 0x120C, StopStaticIXRORIOAck = 0x120D;
        public const uint StaticIXRORIOValue = 0x1222, GenerateCalibrationReference = 0x2007, GenerateMLVCalibrationReference = 0x2008;
        public const uint CancelAdjust = 0x301D, DataBinary = 0x10000000;
    }

    internal sealed partial class DeviceState
    {
        /// <summary>The calibration log: one entry for each calibration run or cancelled in this run.</summary>
        public readonly XmlElement CalibLog = new XmlDocument().CreateElement("CALIBLOG");

        public XmlElement AddCalibLogEntry(string name)
        {
            XmlElement entry = (XmlElement)CalibLog.AppendChild(CalibLog.OwnerDocument.CreateElement(name));
            entry.SetAttribute("DATE", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            if (ActiveUser != null)
                entry.SetAttribute("USER", ActiveUser.Name);
            return entry;
        }
    }

    internal sealed partial class Session
    {
        /// <summary>
        /// A calibration (CALIBRATE TYPE: White, TEF, Level, ...): the acknowledge, then the
        /// finished result of that type. The configuration with the active head's CALIBRATE values
        /// is kept, and the run is logged with those values.
        /// </summary>
        private void Calibrate(XmlElement root)
        {
            Send(Cmd.CalibrateAck);
            string type = root?["CALIBRATE"]?.GetAttribute("TYPE") ?? "";
            XmlElement devices = root?["CONFIGDEVICE"]?["DEVICES"];
            XmlElement head = devices?.SelectNodes("DEVICE").OfType<XmlElement>().FirstOrDefault(d => d.GetAttribute("NAME") == devices.GetAttribute("ACTIVE"));
            if (head != null)
                _state.Keep(root["CONFIGDEVICE"]);

            XmlElement entry = _state.AddCalibLogEntry("CALIBRATION");
            entry.SetAttribute("TYPE", type);
            entry.SetAttribute("RESULT", _state.CalibrationResult);
            if (head?["CALIBRATE"] != null)
                entry.AppendChild(entry.OwnerDocument.ImportNode(head["CALIBRATE"], true));

            XmlDocument doc = Doc("CALIBRATERESULT", "STATUS", "Finished", "RESULT", _state.CalibrationResult);
            if (type.Length > 0)
                doc.DocumentElement["CALIBRATERESULT"].SetAttribute("TYPE", type);
            Send(Cmd.CalibrateResult, doc);
        }

        private void CancelAdjust()
        {
            _state.AddCalibLogEntry("CANCELADJUST");
            Console.WriteLine("Calibration cancelled");
        }

        private void SendCalibLog()
        {
            XmlDocument doc = NewDocument();
            doc.DocumentElement.AppendChild(doc.ImportNode(_state.CalibLog, true));
            Send(Cmd.CalibLog, doc);
        }

        /// <summary>The reference symbol is measured: the result file goes out as MEASURERESULT.</summary>
        private void MeasureReference()
        {
            if (_state.ResultFile == null || !File.Exists(_state.ResultFile))
            {
                Console.WriteLine("No SYMBOLRESULT file (--result) to answer the reference measure with");
                return;
            }
            Send(Cmd.MeasureResult, _state.LoadResult(_state.ResultFile));
        }

        /// <summary>
        /// The static IXRORIO measure starts when the held result has an IXRORIO value (IXRORIO_SC
        /// VAL), which then goes out as a 4-byte binary value; without one it fails (RESULT 1).
        /// </summary>
        private void StartStaticIXRORIO()
        {
            XmlNode value = _state.ResultFile != null && File.Exists(_state.ResultFile)
                ? _state.LoadResult(_state.ResultFile).SelectSingleNode("//SYMBOLRESULT/IXRORIO_SC/@VAL") : null;
            Send(Cmd.StartStaticIXRORIOAck, Doc("STARTSTATICIXRORIOACK", "RESULT", value == null ? "1" : "0"));
            if (value == null)
                return;
            byte[] bytes = Message.Encode(Cmd.StaticIXRORIOValue | Cmd.DataBinary, null);
            Array.Resize(ref bytes, Message.HeaderSize + 4);
            BitConverter.GetBytes(4).CopyTo(bytes, 8);
            BitConverter.GetBytes(int.Parse(value.Value)).CopyTo(bytes, Message.HeaderSize);
            lock (_sendLock)
                _stream.Write(bytes, 0, bytes.Length);
        }
    }
}
