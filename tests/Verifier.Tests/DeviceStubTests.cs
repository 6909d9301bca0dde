using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Verifier.Device;
using Verifier.Network.Morpheus;
using Xunit;

namespace Verifier.Tests
{
    // The device jobs against the stand-ins in stubs/, run as their own programs under Mono.
    public class DeviceStubTests
    {
        // A program built beside this one: <root>/<project>/bin/<configuration>/net48/<exe>.
        internal static string Built(string project, string exe)
        {
            DirectoryInfo net48 = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            string root = net48.Parent.Parent.Parent.Parent.Parent.FullName;
            return Path.Combine(root, project, "bin", net48.Parent.Name, "net48", exe);
        }

        internal static Process Mono(string exe, string arguments, System.Diagnostics.DataReceivedEventHandler output = null)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = output != null };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process process = Process.Start(info);
            if (output != null)
            {
                process.OutputDataReceived += output;
                process.BeginOutputReadLine();
            }
            return process;
        }

        internal static bool Listening(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        internal static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            for (int waited = 0; !condition(); waited += 200)
            {
                if (waited > milliseconds)
                    return false;
                Thread.Sleep(200);
            }
            return true;
        }

        private static XmlDocument Xml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml);
            return doc;
        }

        [Fact]
        public void MorpheusHostStartsAndStopsTheDriverStandIn()
        {
            // Setup.config's MORPHEUSLD_DEFAULT item runs LD_CONTROL_PC.exe; the arguments after the
            // first go to the driver.
            string host = Built("MorpheusHost", "MorpheusHost.exe");
            Process first = Mono(host, "-NAME:MORPHEUSLD_DEFAULT --port 10181 --udp 0");
            try
            {
                Assert.True(WaitFor(() => Listening(10181), 30000));

                Assert.True(Mono(host, "-STOP:LD").WaitForExit(20000));
                Assert.True(WaitFor(() => !Listening(10181), 10000));
                // With its last driver gone the host closes itself.
                Assert.True(first.WaitForExit(20000));
            }
            finally
            {
                if (!first.HasExited)
                {
                    Mono(host, "-STOP:ALL").WaitForExit(20000);
                    if (!first.WaitForExit(10000))
                        first.Kill();
                }
            }
        }

        private sealed class Session : IDisposable
        {
            public readonly MorpheusDevice Device = new MorpheusDevice();
            private readonly BlockingCollection<Verifier.Device.DataReceivedEventArgs> _received = new BlockingCollection<Verifier.Device.DataReceivedEventArgs>();

            public Session(IDevice found)
            {
                Device.FromDevice(found);
                Device.Received += (s, e) => _received.Add(e);
                Device.Opened = true;
            }

            // Sends a command and waits for the answer the device gives it.
            public XmlDocument Ask(CommandType command, XmlDocument data, CommandType answer)
            {
                Device.Send(command, data);
                Verifier.Device.DataReceivedEventArgs e;
                while (_received.TryTake(out e, 10000))
                {
                    if (((Header)e.Header).ID.Command == answer)
                        return (XmlDocument)e.Tag;
                }
                throw new TimeoutException(answer + " not received");
            }

            public void Dispose()
            {
                Device.Opened = false;
            }
        }

        private static Process StartDevice(string resultFile)
        {
            Process stub = Mono(Built("stubs/MorpheusDevice", "MorpheusDeviceStub.exe"),
                "--port 10182 --udp 10183 --password secret --serial 0030.202.000-00001-0 --result \"" + resultFile + "\"");
            Assert.True(WaitFor(() => Listening(10182), 20000));
            return stub;
        }

        private static IDevice Search()
        {
            XmlDocument broadcast = Xml("<DEVICE NAME=\"loopback\" TYPE=\"Broadcast\" IPPORT=\"10183\" TTL=\"1\" TIMEOUT=\"1500\"/>");
            return BroadcastDevice.Browse(broadcast.DocumentElement, 1, true).Single();
        }

        private static XmlDocument Login(Session session, string password)
        {
            XmlDocument login = Xml("<VERIFIER><CONNECT CANUSER=\"1\"><DEVICE TYPE=\"DevLD4\" PWD=\"" + password + "\" FORCECONNECT=\"0\"/></CONNECT></VERIFIER>");
            return session.Ask(CommandType.Login, login, CommandType.LoginAck);
        }

        private static MorpheusLoginErrorMessageID Result(XmlDocument loginAck)
        {
            return (MorpheusLoginErrorMessageID)int.Parse(loginAck.DocumentElement["CONNECTACK"].Attributes["RESULT"].Value);
        }

        [Fact]
        public void FoundDeviceLogsInKeepsAConfigurationAndMeasures()
        {
            string result = Path.GetTempFileName();
            File.WriteAllText(result, "<VERIFIER><SYMBOLRESULT><STATUS TYPE=\"1\" OPTIONS=\"0\"/><SCAN><HEADER SERIALNO=\"0030.202.000-00001-0\"/></SCAN></SYMBOLRESULT></VERIFIER>");
            Process stub = StartDevice(result);
            try
            {
                IDevice found = Search();
                Assert.Equal(10182, ((INetworkDevice)found).EndPoint.Port);
                using (Session session = new Session(found))
                {
                    XmlDocument ack = Login(session, "secret");
                    Assert.Equal(MorpheusLoginErrorMessageID.Accept, Result(ack));
                    Assert.Equal("0030.202.000-00001-0", ack.DocumentElement["DEVICEINFO"]["OPTIONS"].Attributes["SERIALNO"].Value);

                    XmlDocument config = session.Ask(CommandType.RequestConfigDevice, null, CommandType.ConfigDevice);
                    Assert.NotNull(config.DocumentElement["CONFIGDEVICE"]);
                    XmlDocument changed = Xml("<VERIFIER><CONFIGDEVICE><DEVICES ACTIVE=\"Line 3\"/></CONFIGDEVICE></VERIFIER>");
                    Assert.Null(session.Ask(CommandType.ConfigDevice, changed, CommandType.ConfigDeviceAck).DocumentElement["CONFIGDEVICEACK"]["ERRMSG"]);
                    config = session.Ask(CommandType.RequestConfigDevice, null, CommandType.ConfigDevice);
                    Assert.Equal("Line 3", config.DocumentElement["CONFIGDEVICE"]["DEVICES"].Attributes["ACTIVE"].Value);

                    XmlDocument measured = session.Ask(CommandType.SingleMeasure, null, CommandType.MeasureResult);
                    Assert.Equal(SymbolResultOf(result), measured.DocumentElement["SYMBOLRESULT"].OuterXml);
                }
            }
            finally
            {
                stub.Kill();
                File.Delete(result);
            }
        }

        private static string SymbolResultOf(string resultFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(resultFile);
            return doc.DocumentElement["SYMBOLRESULT"].OuterXml;
        }

        [Fact]
        public void WrongPasswordIsRefusedAndALostDeviceEndsTheConnection()
        {
            string result = Path.GetTempFileName();
            File.WriteAllText(result, "<VERIFIER><SYMBOLRESULT/></VERIFIER>");
            Process stub = StartDevice(result);
            try
            {
                using (Session session = new Session(Search()))
                {
                    Assert.Equal(MorpheusLoginErrorMessageID.InvalidPassword, Result(Login(session, "wrong")));

                    Exception reset = null;
                    session.Device.ConnectionReset += (s, e) => reset = e.GetException();
                    stub.Kill();
                    Assert.True(WaitFor(() => reset != null, 10000));
                    Assert.Equal("The remote host is actively refusing a connection. ", reset.Message);
                    Assert.False(session.Device.Opened);

                    // The port is closed now: opening again leaves the device closed.
                    session.Device.Opened = true;
                    Assert.False(session.Device.Opened);
                }
            }
            finally
            {
                if (!stub.HasExited)
                    stub.Kill();
                File.Delete(result);
            }
        }
    }
}
