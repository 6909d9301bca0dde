// Stand-in for a Morpheus verifier device: the commands of the Device menu that are not
// configuration groups. Continuous scanning, the recent result, printing a result on the device's
// printer, the device's name, the actions for its own screen (TARGETGUI) and the active profile.
using System;
using System.Linq;
using System.Xml;

namespace MorpheusDeviceStub
{
    internal static partial class Cmd
    {
        public const uint StartScan = 0x1205, StartScanAck = 0x1206, StopScan = 0x1207, StopScanAck = 0x1208;
        public const uint RequestRecent = 0x1421, RequestRecentAck = 0x1422;
        public const uint PrintSymbolresult = 0x1510, PrintSymbolresultAck = 0x1511, PrintDocument = 0x157C, PrintDocumentAck = 0x157D;
        public const uint SetDeviceName = 0x3024, SetDeviceNameOk = 0x3025;
        public const uint TemplateMeasure = 0x301B, TemplateMultiMeasure = 0x301C;
        public const uint TargetGUI = 0x10021, TargetGUIAck = 0x10022;
    }

    internal sealed partial class Session
    {

        private bool _scanning;

        /// <summary>An acknowledge node; with an error ("1;why", read as code;description) when the request can't be done.</summary>
        private static XmlDocument Ack(string node, bool done, string why)
        {
            XmlDocument doc = Doc(node, "RESULT", done ? "0" : "1");
            if (!done)
                doc.DocumentElement[node].AppendChild(doc.CreateElement("ERRMSG")).InnerText = "1;" + why;
            return doc;
        }

        /// <summary>Scanning starts and the scan the device holds goes out; a second start is refused.</summary>
        private void StartScanning()
        {
            Send(Cmd.StartScanAck, Ack("STARTSCANACK", !_scanning, "Scanning already"));
            if (_scanning)
                return;
            _scanning = true;
            Console.WriteLine("Scanning started");
            XmlDocument doc = Doc("SCANRESULT");
            XmlNode scan = _state.Scan(doc);
            if (scan != null)
                doc.DocumentElement["SCANRESULT"].AppendChild(scan);
            Send(Cmd.ScanResult, doc);
        }

        private void StopScanning()
        {
            Send(Cmd.StopScanAck, Ack("STOPSCANACK", _scanning, "Not scanning"));
            if (_scanning)
                Console.WriteLine("Scanning stopped");
            _scanning = false;
        }

        /// <summary>The recent result is the one the device holds (its SYMBOLRESULT file).</summary>
        private void Recent()
        {
            bool held = _state.ResultFile != null && System.IO.File.Exists(_state.ResultFile);
            Send(Cmd.RequestRecentAck, Ack("REQUESTRECENTACK", held, "No recent result"));
            if (!held)
                return;
            Console.WriteLine("Recent result sent");
            Send(Cmd.MeasureResult, _state.LoadResult(_state.ResultFile));
        }

        /// <summary>Prints each SYMBOLRESULT sent (its decoded text) in the language it names.</summary>
        private void Print(XmlElement root, uint ack, string ackNode)
        {
            XmlNode[] results = root == null ? new XmlNode[0] : root.SelectNodes("//SYMBOLRESULT").Cast<XmlNode>().ToArray();
            foreach (XmlNode result in results)
                Console.WriteLine("Printed {0} (LANG {1}, LANGUAGE {2})", result.SelectSingleNode("DECODE/HUMANREAD")?.InnerText,
                    root["PRINTING"]?.GetAttribute("LANG"), root["LANGUAGE"]?.GetAttribute("ID"));
            Send(ack, Ack(ackNode, results.Length > 0, "No SYMBOLRESULT"));
        }

        /// <summary>The device takes the name it is sent and tells it in its device info.</summary>
        private void SetName(XmlElement root)
        {
            XmlElement node = root?["SETDEVICENAME"];
            string name = node == null ? "" : DeviceState.ReadText(node, "NAME");
            if (name.Length > 0)
            {
                _state.Name = name;
                Console.WriteLine("Name set to " + name);
            }
            Send(Cmd.SetDeviceNameOk, Ack("SETDEVICENAMEOK", name.Length > 0, "No name"));
            XmlDocument info = NewDocument();
            AppendDeviceInfo(info);
            Send(Cmd.DeviceInfo, info);
        }

        /// <summary>An action for the device's own screen: done, and acknowledged with its name.</summary>
        private void TargetGui(XmlElement root)
        {
            string action = root?["TARGETGUI"]?.GetAttribute("ACTION") ?? "";
            Console.WriteLine("TargetGUI " + action);
            XmlDocument ack = Ack("TARGETGUIACK", action.Length > 0, "No action");
            ack.DocumentElement["TARGETGUIACK"].SetAttribute("ACTION", action);
            Send(Cmd.TargetGUIAck, ack);
        }

        /// <summary>
        /// The active profile as the session reads it: a CONFIG answer holding CONFIGPROFILEACTIVE
        /// with the PROFILE that the kept PROFILES/@ACTIVE names (none while no profile is active).
        /// </summary>
        private void SendActiveProfile()
        {
            XmlElement profiles = _state.Configs["CONFIGPROFILES"]["PROFILES"];
            string active = profiles?.GetAttribute("ACTIVE") ?? "";
            XmlElement profile = active.Length == 0 ? null : profiles.SelectNodes("PROFILE").OfType<XmlElement>().FirstOrDefault(p => p.GetAttribute("NAME") == active);
            XmlDocument doc = Doc("CONFIGPROFILEACTIVE");
            if (profile != null)
                doc.DocumentElement["CONFIGPROFILEACTIVE"].AppendChild(doc.ImportNode(profile, false));
            Send(Cmd.ConfigGroups[0].Request + 1, doc);
        }
    }
}
