// Stand-in for a Morpheus verifier device: what the device holds. Its users, its configuration
// groups, the SYMBOLRESULT file it "measures" and its store of result files, all taken from the
// command line and kept in memory while it runs. It reports no licensed options (all 0).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace MorpheusDeviceStub
{
    internal sealed class StubUser
    {
        public string Name = "", AliasName = "", Password = "";
        public int Type;
    }

    internal sealed partial class DeviceState
    {
        public int Port = 10051;
        public int UdpPort = 10049;
        public string Name = "Morpheus stand-in";
        public string SerialNumber = "0030.102.000-00001-0";
        public string Mac = "00:00:00:00:00:01";
        public string Version = "1.0.25.0";
        public string DevicePassword = "";
        public string ResultFile;
        public string StoreDir;
        public string Responsible = "";
        /// <summary>The RESULT of each finished calibration: 0, or the device's error code.</summary>
        public string CalibrationResult = "0";

        public readonly List<StubUser> Users = new List<StubUser>();
        public bool UserListDeactivated = true;
        public StubUser ActiveUser;

        /// <summary>Configuration groups by node name (CONFIGDEVICE, ...): the node the device holds.</summary>
        public readonly Dictionary<string, XmlElement> Configs = new Dictionary<string, XmlElement>();
        private readonly XmlDocument _holder = new XmlDocument();

        public readonly object Lock = new object();

        public static DeviceState FromArgs(string[] args)
        {
            DeviceState s = new DeviceState();
            string configFile = null, usersFile = null;
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                Func<string> next = () => ++i < args.Length ? args[i] : throw new ArgumentException("value missing after " + a);
                if (a.StartsWith("-DATAPATH=", StringComparison.OrdinalIgnoreCase))
                {
                    if (s.StoreDir == null)
                        s.StoreDir = a.Substring("-DATAPATH=".Length).Trim('"');
                    continue;
                }
                switch (a)
                {
                    case "--port": s.Port = int.Parse(next()); break;
                    case "--udp": s.UdpPort = int.Parse(next()); break;
                    case "--serial": s.SerialNumber = next(); break;
                    case "--version": s.Version = next(); break;
                    case "--calibresult": s.CalibrationResult = next(); break;
                    case "--password": s.DevicePassword = next(); break;
                    case "--result": s.ResultFile = next(); break;
                    case "--store": s.StoreDir = next(); break;
                    case "--config": configFile = next(); break;
                    case "--users": usersFile = next(); break;
                    default:
                        // Other driver arguments (-SHOWERROR:..., -LangID:...) are the host's and pass unread.
                        break;
                }
            }
            foreach ((uint _, string node) in Cmd.ConfigGroups)
                s.Configs[node] = s._holder.CreateElement(node);
            XmlDocument defaults = new XmlDocument();
            defaults.LoadXml(DefaultConfig.Xml);
            foreach (XmlElement e in defaults.DocumentElement.ChildNodes.OfType<XmlElement>())
                s.Keep(e);
            if (configFile != null)
            {
                XmlDocument doc = Load(configFile);
                foreach (XmlElement e in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
                    s.Keep(e);
            }
            if (usersFile != null)
            {
                XmlElement list = Load(usersFile).DocumentElement;
                if (list.Name != "USERLIST")
                    list = list["USERLIST"];
                s.UserListDeactivated = list.GetAttribute("DEACTIVATED") != "0";
                foreach (XmlElement u in list.SelectNodes("USER"))
                    s.Users.Add(new StubUser { Name = u.GetAttribute("NAME"), AliasName = u.GetAttribute("ALIASNAME"), Password = u.GetAttribute("PASSWORD"), Type = int.Parse(u.GetAttribute("TYPE")) });
            }
            // The licence group holds the device's options: none are licensed.
            XmlElement licence = s.Configs["CONFIGLICENCE"];
            if (licence["OPTIONS"] == null)
                licence.AppendChild(s.Options(s._holder));
            return s;
        }

        public static XmlDocument Load(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            return doc;
        }

        /// <summary>
        /// Keeps a configuration node that was sent to the device: each part it holds (a child
        /// node or an attribute) replaces the same part of the group, the parts it is not sent
        /// stay. A CONFIG, the full configuration, is kept group by group.
        /// </summary>
        public void Keep(XmlElement node)
        {
            if (node.Name == "CONFIG")
            {
                foreach (XmlElement group in node.ChildNodes.OfType<XmlElement>().ToList())
                    Keep(group);
                return;
            }
            XmlElement kept;
            if (!Configs.TryGetValue(node.Name, out kept))
                kept = Configs[node.Name] = _holder.CreateElement(node.Name);
            foreach (XmlAttribute a in node.Attributes)
                kept.SetAttribute(a.Name, a.Value);
            foreach (XmlElement part in node.ChildNodes.OfType<XmlElement>())
            {
                XmlNode copy = _holder.ImportNode(part, true);
                if (kept[part.Name] != null)
                    kept.ReplaceChild(copy, kept[part.Name]);
                else
                    kept.AppendChild(copy);
            }
            Console.WriteLine("Kept " + node.Name);
            Console.WriteLine(kept.OuterXml);
        }

        /// <summary>A configuration group as the device sends it; CONFIG holds the settings groups (not the profiles or the licence).</summary>
        public XmlElement Group(string name, XmlDocument into)
        {
            XmlElement group = (XmlElement)into.ImportNode(Configs[name], true);
            if (name == "CONFIG")
                foreach (XmlElement kept in Configs.Values.Where(g => g.Name != "CONFIG" && g.Name != "CONFIGPROFILES" && g.Name != "CONFIGLICENCE"))
                    group.AppendChild(into.ImportNode(kept, true));
            return group;
        }

        public bool UserAdminActive
        {
            get { return Users.Any(u => u.Type == 2 || u.Type == 7); }
        }

        public XmlElement Options(XmlDocument doc)
        {
            XmlElement o = doc.CreateElement("OPTIONS");
            o.SetAttribute("SERIALNO", SerialNumber);
            o.SetAttribute("PRODMODE", "0");
            foreach (string option in new[] { "COMPARE", "SPECCODES", "DATABASE", "CODEANALYSIS", "SCANLINK", "FILM", "TW32", "DEMO",
                "ALTERNATELIGHT", "DPM", "ONLINEMODE", "NEWISO15416", "GMPAUDIT", "SCANLINKWITHPROFILE" })
                o.SetAttribute(option, "0");
            return o;
        }

        public StubUser FindUser(XmlElement userNode)
        {
            string name = ReadText(userNode, "NAME");
            return Users.FirstOrDefault(u => u.Name == name);
        }

        /// <summary>Reads a name as the client writes it: Base64 of UTF-8 when ENCODE says so.</summary>
        public static string ReadText(XmlElement node, string attribute)
        {
            string text = node.GetAttribute(attribute);
            string encode = node.GetAttribute("ENCODE");
            if (encode.Equals("Utf8", StringComparison.OrdinalIgnoreCase) || encode.Equals("Base64", StringComparison.OrdinalIgnoreCase))
            {
                try { return Encoding.UTF8.GetString(Convert.FromBase64String(text)); }
                catch (FormatException) { }
            }
            return text;
        }

        public static string Base64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
        }

        /// <summary>The result file as a VERIFIER document; a bare SYMBOLRESULT file is wrapped.</summary>
        public XmlDocument LoadResult(string file)
        {
            XmlDocument doc = Load(file);
            if (doc.DocumentElement.Name == "VERIFIER")
                return doc;
            XmlDocument wrapped = new XmlDocument();
            wrapped.AppendChild(wrapped.CreateXmlDeclaration("1.0", "UTF-8", null));
            wrapped.AppendChild(wrapped.CreateElement("VERIFIER")).AppendChild(wrapped.ImportNode(doc.DocumentElement, true));
            return wrapped;
        }

        /// <summary>The image the device holds: the SCAN node of its result file, if it has one.</summary>
        public XmlNode Scan(XmlDocument into)
        {
            if (ResultFile == null || !File.Exists(ResultFile))
                return null;
            XmlNode scan = LoadResult(ResultFile).SelectSingleNode("//SYMBOLRESULT/SCAN");
            return scan == null ? null : into.ImportNode(scan, true);
        }

        public IEnumerable<string> StoredFiles()
        {
            if (StoreDir == null || !Directory.Exists(StoreDir))
                return new string[0];
            return Directory.GetFiles(StoreDir).Where(f => f.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".tws", StringComparison.OrdinalIgnoreCase))
                .Select(Path.GetFileName).OrderBy(f => f);
        }

        /// <summary>A stored file by the name the client sent; only names inside the store count.</summary>
        public string StoredPath(string name)
        {
            if (StoreDir == null)
                return null;
            string path = Path.Combine(StoreDir, Path.GetFileName(name.Replace('\\', '/')));
            return File.Exists(path) ? path : null;
        }
    }
}
