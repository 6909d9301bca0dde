// Stand-in for a Morpheus verifier device: one connected client. Each request is answered from
// the DeviceState; the XML node names are those the client's handlers read.
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Xml;

namespace MorpheusDeviceStub
{
    internal sealed partial class Session
    {
        private readonly DeviceState _state;
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly object _sendLock = new object();
        private volatile bool _live;

        public Session(DeviceState state, TcpClient client)
        {
            _state = state;
            _client = client;
            _stream = client.GetStream();
        }

        public static XmlDocument NewDocument()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            doc.AppendChild(doc.CreateElement("VERIFIER"));
            return doc;
        }

        /// <summary>A VERIFIER document with one child node and its attributes (name, value pairs).</summary>
        private static XmlDocument Doc(string node, params string[] attributes)
        {
            XmlDocument doc = NewDocument();
            XmlElement e = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement(node));
            for (int i = 0; i + 1 < attributes.Length; i += 2)
                e.SetAttribute(attributes[i], attributes[i + 1]);
            return doc;
        }

        private void Send(uint command, XmlDocument xml = null)
        {
            byte[] bytes = Message.Encode(command, xml);
            lock (_sendLock)
                _stream.Write(bytes, 0, bytes.Length);
        }

        public void Run()
        {
            Console.WriteLine("Client connected: " + _client.Client.RemoteEndPoint);
            try
            {
                Message m;
                while ((m = Message.Read(_stream)) != null)
                {
                    lock (_state.Lock)
                        Handle(m);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Connection ended: " + ex.Message);
            }
            _live = false;
            _client.Close();
            Console.WriteLine("Client disconnected");
        }

        private void Handle(Message m)
        {
            XmlDocument xml = m.Xml;
            XmlElement root = xml?.DocumentElement;
            foreach ((uint request, string node) in Cmd.ConfigGroups)
            {
                if (m.Command == request)
                {
                    if (node == "CONFIGPROFILES" && root?["REQUESTPROFILES"]?.GetAttribute("REQUEST") == "Active")
                    {
                        SendActiveProfile();
                        return;
                    }
                    XmlDocument doc = NewDocument();
                    doc.DocumentElement.AppendChild(_state.Group(node, doc));
                    Send(request + 1, doc);
                    // Profile management waits for the profiles and the current configuration.
                    if (node == "CONFIGPROFILES")
                        Handle(new Message { Command = Cmd.ConfigGroups[0].Request });
                    return;
                }
                if (m.Command == request + 1)
                {
                    XmlElement sent = root?[node];
                    XmlDocument ack = Doc(node + "ACK");
                    // The licence group is the device's own: what is sent there changes no option.
                    if (sent != null && node != "CONFIGLICENCE")
                        _state.Keep(sent);
                    else
                        ack.DocumentElement[node + "ACK"].AppendChild(ack.CreateElement("ERRMSG")).InnerText = "1;" + (sent == null ? "Nothing sent" : "Refused");
                    Send(request + 2, ack);
                    // An accepted profile list names the active profile, which the device tells.
                    if (node == "CONFIGPROFILES" && sent != null)
                        SendActiveProfile();
                    return;
                }
            }

            switch (m.Command)
            {
                case Cmd.Ping:
                    Send(Cmd.PingAck);
                    break;
                case Cmd.Login:
                    Login(root);
                    break;
                case Cmd.Logout:
                    _live = false;
                    Send(Cmd.LogoutAck, Doc("DISCONNECTACK", "RESULT", "0"));
                    break;
                case Cmd.RequestDeviceInfo:
                case Cmd.RequestHardWareInfo:
                    {
                        XmlDocument doc = NewDocument();
                        AppendDeviceInfo(doc);
                        Send(m.Command == Cmd.RequestDeviceInfo ? Cmd.DeviceInfo : Cmd.HardWareInfo, doc);
                    }
                    break;
                case Cmd.RequestStatus:
                    Send(Cmd.Status, Doc("STATUS"));
                    break;
                case Cmd.Reset:
                    Send(Cmd.ResetAck);
                    break;

                case Cmd.RequestUserList:
                    Send(Cmd.UserList, UserList());
                    break;
                case Cmd.RequestActiveUser:
                    {
                        XmlDocument doc = NewDocument();
                        XmlElement active = UserNode(doc, "ACTIVEUSER", _state.ActiveUser);
                        SetUserAdmin(active);
                        doc.DocumentElement.AppendChild(active);
                        Send(Cmd.ActiveUser, doc);
                    }
                    break;
                case Cmd.RequestUserLogin:
                    {
                        XmlElement u = root?["REQUESTUSERCONNECTION"]?["USER"];
                        StubUser user = u == null ? null : _state.FindUser(u);
                        bool ok = user != null && user.Password == u.GetAttribute("PASSWORD");
                        if (ok)
                            _state.ActiveUser = user;
                        Send(Cmd.RequestUserLoginAck, UserAck("CONNECTUSERACK", ok ? 0 : 1));
                        // With a user logged in the device is ready for work.
                        if (ok)
                            Send(Cmd.DeviceReady);
                    }
                    break;
                case Cmd.RequestUserLogout:
                    _state.ActiveUser = null;
                    Send(Cmd.RequestUserLogoutAck, UserAck("USERLOGOUTACK", 0));
                    break;
                case Cmd.UserNew:
                    {
                        XmlElement u = root?["USERNEW"]?["USER"];
                        bool ok = u != null && _state.FindUser(u) == null;
                        if (ok)
                            _state.Users.Add(new StubUser
                            {
                                Name = DeviceState.ReadText(u, "NAME"),
                                AliasName = DeviceState.ReadText(u, "ALIASNAME"),
                                Password = u.GetAttribute("PASSWORD"),
                                Type = int.Parse(u.GetAttribute("TYPE")),
                            });
                        Send(Cmd.UserNewAck, UserAck("USERNEWACK", ok ? 0 : 1));
                    }
                    break;
                case Cmd.UserEdit:
                    {
                        XmlElement u = root?["USEREDIT"]?["USER"];
                        StubUser user = u == null ? null : _state.FindUser(u);
                        if (user != null)
                        {
                            user.AliasName = DeviceState.ReadText(u, "ALIASNAME");
                            if (u.HasAttribute("NEWPASSWORD"))
                                user.Password = u.GetAttribute("NEWPASSWORD");
                            if (u.HasAttribute("TYPE"))
                                user.Type = int.Parse(u.GetAttribute("TYPE"));
                        }
                        Send(Cmd.UserEditAck, UserAck("USEREDITACK", user != null ? 0 : 1));
                    }
                    break;
                case Cmd.UserChange:
                    {
                        // A user changes his own password: the old one must match.
                        XmlElement u = root?["USERCHANGE"]?["USER"];
                        StubUser user = u == null ? null : _state.FindUser(u);
                        bool ok = user != null && user.Password == u.GetAttribute("PASSWORD");
                        if (ok)
                            user.Password = u.GetAttribute("NEWPASSWORD");
                        Send(Cmd.UserChangeAck, UserAck("USERCHANGEACK", ok ? 0 : 1));
                    }
                    break;
                case Cmd.UserRemove:
                    {
                        int removed = 0;
                        if (root?["USERREMOVE"] != null)
                            foreach (XmlElement u in root["USERREMOVE"].SelectNodes("USER"))
                            {
                                StubUser user = _state.FindUser(u);
                                if (user != null && _state.Users.Remove(user))
                                    removed++;
                                if (user == _state.ActiveUser)
                                    _state.ActiveUser = null;
                            }
                        Send(Cmd.UserRemoveAck, UserAck("USERREMOVEACK", removed > 0 ? 0 : 1));
                    }
                    break;
                case Cmd.ReactivateUserList:
                    {
                        // An administrator's name and password switch user management on and log him in.
                        XmlElement u = root?["REACTIVATEUSERLIST"]?["USER"];
                        StubUser user = u == null ? null : _state.FindUser(u);
                        bool ok = user != null && (user.Type == 2 || user.Type == 7) && user.Password == u.GetAttribute("PASSWORD");
                        if (ok)
                        {
                            _state.UserListDeactivated = false;
                            _state.ActiveUser = user;
                        }
                        Send(Cmd.ReactivateUserListAck, UserAck("REACTIVATEUSELISTRACK", ok ? 0 : 1));
                        Send(Cmd.RequestUserLoginAck, UserAck("CONNECTUSERACK", ok ? 0 : 1));
                    }
                    break;
                case Cmd.DeactivateUserList:
                    _state.UserListDeactivated = true;
                    Send(Cmd.DeactivateUserListAck, UserAck("DEACTIVATEUSERLISTACK", 0));
                    break;

                case Cmd.SingleScan:
                    {
                        Send(Cmd.SingleScanAck);
                        XmlDocument doc = Doc("SCANRESULT");
                        XmlNode scan = _state.Scan(doc);
                        if (scan != null)
                            doc.DocumentElement["SCANRESULT"].AppendChild(scan);
                        Send(Cmd.ScanResult, doc);
                    }
                    break;
                case Cmd.SingleMeasure:
                    Measure(Cmd.SingleMeasureAck, Cmd.MeasureResult);
                    break;
                case Cmd.StartMeasure:
                    Measure(Cmd.StartMeasureAck, Cmd.MeasureResult);
                    break;
                case Cmd.NextMeasure:
                    Measure(Cmd.NextMeasureAck, Cmd.MeasureResult);
                    break;
                case Cmd.DoJob:
                    Measure(Cmd.DoJobAck, Cmd.JobResult);
                    break;
                case Cmd.TemplateMeasure:
                case Cmd.TemplateMultiMeasure:
                    // The measure the device's template starts (after the order number): no acknowledge.
                    Measure(null, Cmd.MeasureResult);
                    break;
                case Cmd.StopMeasure:
                    Send(Cmd.StopMeasureAck);
                    break;
                case Cmd.StartLiveScan:
                    Send(Cmd.StartLiveScanAck);
                    if (!_live)
                    {
                        _live = true;
                        new Thread(LiveLoop) { IsBackground = true }.Start();
                    }
                    break;
                case Cmd.StopLiveScan:
                    _live = false;
                    Send(Cmd.StopLiveScanAck);
                    break;

                case Cmd.RequestStoredFileList:
                    {
                        XmlDocument doc = NewDocument();
                        doc.DocumentElement.AppendChild(FileList(doc, _state.StoredFiles()));
                        Send(Cmd.StoredFileList, doc);
                    }
                    break;
                case Cmd.RequestDocumentList:
                    {
                        XmlDocument doc = Doc("DOCUMENTLIST");
                        doc.DocumentElement["DOCUMENTLIST"].AppendChild(FileList(doc, _state.StoredFiles()));
                        Send(Cmd.DocumentList, doc);
                    }
                    break;
                case Cmd.RequestStoredFiles:
                    SendFiles(root, Cmd.RequestStoredFilesAck, "REQUESTSTOREDFILESACK");
                    break;
                case Cmd.RequestDocuments:
                    SendFiles(root, Cmd.RequestDocumentsAck, "REQUESTDOCUMENTSACK");
                    break;
                case Cmd.DeleteStoredFiles:
                    DeleteFiles(root, Cmd.DeleteStoredFilesAck, "DELETESTOREDFILESACK");
                    break;
                case Cmd.DeleteDocuments:
                    DeleteFiles(root, Cmd.DeleteDocumentsAck, "DELETEDOCUMENTSACK");
                    break;
                case Cmd.DocumentAck:
                    break;
                case Cmd.Calibrate:
                    Calibrate(root);
                    break;
                case Cmd.CancelAdjust:
                    CancelAdjust();
                    break;
                case Cmd.RequestCalibLog:
                    SendCalibLog();
                    break;
                case Cmd.GenerateCalibrationReference:
                case Cmd.GenerateMLVCalibrationReference:
                    MeasureReference();
                    break;
                case Cmd.StartStaticIXRORIO:
                    StartStaticIXRORIO();
                    break;
                case Cmd.StopStaticIXRORIO:
                    Send(Cmd.StopStaticIXRORIOAck);
                    break;
                case Cmd.StartScan:
                    StartScanning();
                    break;
                case Cmd.StopScan:
                    StopScanning();
                    break;
                case Cmd.RequestRecent:
                    Recent();
                    break;
                case Cmd.PrintSymbolresult:
                    Print(root, Cmd.PrintSymbolresultAck, "PRINTSYMBOLRESULTACK");
                    break;
                case Cmd.PrintDocument:
                    Print(root, Cmd.PrintDocumentAck, "PRINTDOCUMENTACK");
                    break;
                case Cmd.SetDeviceName:
                    SetName(root);
                    break;
                case Cmd.TargetGUI:
                    TargetGui(root);
                    break;

                default:
                    Console.WriteLine("Command 0x{0:X} not handled by the stand-in", m.Command);
                    break;
            }
        }

        /// <summary>
        /// The login: CONNECT/DEVICE carries the device password (PWD). A wrong one is refused with
        /// RESULT 8 (invalid password); otherwise the answer holds the device and version info.
        /// </summary>
        private void Login(XmlElement root)
        {
            XmlElement device = root?["CONNECT"]?["DEVICE"];
            if (device == null)
            {
                Send(Cmd.LoginAck, Doc("CONNECTACK", "RESULT", "10"));
                return;
            }
            if (_state.DevicePassword.Length > 0 && device.GetAttribute("PWD") != _state.DevicePassword)
            {
                Send(Cmd.LoginAck, Doc("CONNECTACK", "RESULT", "8"));
                return;
            }
            XmlElement responsible = device["RESPONSIBLE"];
            if (responsible != null)
                _state.Responsible = DeviceState.ReadText(responsible, "NAME");

            XmlDocument doc = Doc("CONNECTACK", "RESULT", "0");
            XmlElement ack = doc.DocumentElement["CONNECTACK"];
            if (_state.DevicePassword.Length > 0)
                ack.SetAttribute("PASSWORD", _state.DevicePassword);
            XmlElement users = (XmlElement)ack.AppendChild(doc.CreateElement("USERLIST"));
            SetUserAdmin(users);
            AppendDeviceInfo(doc);
            Send(Cmd.LoginAck, doc);
            // Without user management the device is ready now; with it, once a user logs in.
            if (!_state.UserAdminActive || _state.UserListDeactivated)
                Send(Cmd.DeviceReady);
        }

        private void AppendDeviceInfo(XmlDocument doc)
        {
            XmlElement info = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("DEVICEINFO"));
            info.AppendChild(doc.CreateElement("NAME")).InnerText = _state.Name;
            ((XmlElement)info.AppendChild(doc.CreateElement("RESPONSIBLE"))).SetAttribute("NAME", _state.Responsible);
            info.AppendChild(_state.Options(doc));

            Version v = new Version(_state.Version);
            XmlElement version = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("VERSIONINFO"));
            version.SetAttribute("BASE", v.Major.ToString());
            version.SetAttribute("SUB", v.Minor.ToString());
            version.SetAttribute("RELEASE", v.Build.ToString());
            version.SetAttribute("BUILD", v.Revision.ToString());
            version.SetAttribute("BUILDPROCESSNO", "0");
        }

        private void SetUserAdmin(XmlElement node)
        {
            node.SetAttribute("USERADMINACTIVE", _state.UserAdminActive ? "1" : "0");
            node.SetAttribute("DEACTIVATED", _state.UserListDeactivated ? "1" : "0");
        }

        private XmlDocument UserAck(string node, int result)
        {
            XmlDocument doc = Doc(node, "RESULT", result.ToString());
            SetUserAdmin(doc.DocumentElement[node]);
            return doc;
        }

        /// <summary>A user as the client reads it: names Base64 of UTF-8 (ENCODE Utf8), no password.</summary>
        private static XmlElement UserNode(XmlDocument doc, string name, StubUser user)
        {
            XmlElement e = doc.CreateElement(name);
            e.SetAttribute("ENCODE", "Utf8");
            e.SetAttribute("NAME", DeviceState.Base64(user?.Name ?? ""));
            e.SetAttribute("ALIASNAME", DeviceState.Base64(user?.AliasName ?? ""));
            // -2: no user logged in.
            e.SetAttribute("TYPE", (user?.Type ?? -2).ToString());
            return e;
        }

        private XmlDocument UserList()
        {
            XmlDocument doc = Doc("USERLIST");
            XmlElement list = doc.DocumentElement["USERLIST"];
            SetUserAdmin(list);
            foreach (StubUser u in _state.Users)
                list.AppendChild(UserNode(doc, "USER", u));
            list.AppendChild(UserNode(doc, "ACTIVEUSER", _state.ActiveUser));
            return doc;
        }

        /// <summary>A measure answers with its acknowledge (if it has one) and then the result file as MEASURERESULT, a job as JOBRESULT.</summary>
        private void Measure(uint? ack, uint result)
        {
            if (ack != null)
                Send(ack.Value);
            if (_state.ResultFile == null || !File.Exists(_state.ResultFile))
            {
                Console.WriteLine("No SYMBOLRESULT file (--result) to answer the measure with");
                return;
            }
            Send(result, _state.LoadResult(_state.ResultFile));
        }

        private void LiveLoop()
        {
            try
            {
                while (_live)
                {
                    XmlDocument doc = Doc("LIVESCAN");
                    XmlNode scan = _state.Scan(doc);
                    if (scan != null)
                        doc.DocumentElement["LIVESCAN"].AppendChild(scan);
                    Send(Cmd.LiveScan, doc);
                    Thread.Sleep(500);
                }
            }
            catch (Exception)
            {
                _live = false;
            }
        }

        private static XmlElement FileList(XmlDocument doc, System.Collections.Generic.IEnumerable<string> files)
        {
            XmlElement list = doc.CreateElement("FILELIST");
            foreach (string f in files)
                list.AppendChild(doc.CreateElement("FILE")).InnerText = f;
            return list;
        }

        private static string[] RequestedFiles(XmlElement root)
        {
            if (root == null)
                return new string[0];
            return root.SelectNodes("//FILE").Cast<XmlNode>().Select(n => n.InnerText.Trim()).Where(n => n.Length > 0).ToArray();
        }

        /// <summary>Each requested stored file goes out as a DOCUMENT; the acknowledge lists them.</summary>
        private void SendFiles(XmlElement root, uint ack, string ackNode)
        {
            XmlDocument answer = Doc(ackNode);
            XmlElement sent = (XmlElement)answer.DocumentElement[ackNode].AppendChild(answer.CreateElement("FILELIST"));
            foreach (string name in RequestedFiles(root))
            {
                string path = _state.StoredPath(name);
                if (path == null)
                    continue;
                Send(Cmd.Document, _state.LoadResult(path));
                sent.AppendChild(answer.CreateElement("FILE")).InnerText = name;
            }
            Send(ack, answer);
        }

        private void DeleteFiles(XmlElement root, uint ack, string ackNode)
        {
            XmlDocument answer = Doc(ackNode);
            XmlElement deleted = (XmlElement)answer.DocumentElement[ackNode].AppendChild(answer.CreateElement("FILELIST"));
            foreach (string name in RequestedFiles(root))
            {
                string path = _state.StoredPath(name);
                if (path == null)
                    continue;
                File.Delete(path);
                deleted.AppendChild(answer.CreateElement("FILE")).InnerText = name;
            }
            Send(ack, answer);
        }
    }
}
