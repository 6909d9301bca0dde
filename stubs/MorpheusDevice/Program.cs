// Stand-in for a Morpheus verifier device and for the PC driver programs that MorpheusHost starts
// (LD_CONTROL_PC.exe, MLV_CONTROL_PC.exe and VERICUBE_CONTROL_PC.exe are copies of this program).
// It listens on 127.0.0.1 (TCP port from its arguments, 10051 by default), answers the UDP device
// search on the loopback (port 10049), and plays the device from the state in DeviceState.
//
//   mono MorpheusDeviceStub.exe [--port 10051] [--udp 10049|0] [--result symbolresult.xml]
//        [--config config.xml] [--users users.xml] [--password PWD] [--store DIR]
//        [--serial SERIALNO] [--version 1.0.25.0] [--calibresult 0]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;

namespace MorpheusDeviceStub
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            DeviceState state;
            try
            {
                state = DeviceState.FromArgs(args);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("MorpheusDeviceStub: " + ex.Message);
                return 2;
            }

            WatchRunState();

            TcpListener listener = new TcpListener(IPAddress.Loopback, state.Port);
            listener.Start();
            Console.WriteLine("Morpheus stand-in '{0}' ({1}) listening on 127.0.0.1:{2}", state.Name, state.SerialNumber, state.Port);

            if (state.UdpPort > 0)
            {
                Thread udp = new Thread(() => AnswerSearch(state)) { IsBackground = true };
                udp.Start();
            }

            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread t = new Thread(() => new Session(state, client).Run()) { IsBackground = true };
                t.Start();
            }
        }

        /// <summary>
        /// Answers the device search (RequestBrowseDevice) from loopback senders with the
        /// DEVICES/DEVICE entry. The search goes to 127.255.255.255, so the socket is bound to all
        /// addresses and everything not from 127.x is ignored.
        /// </summary>
        private static void AnswerSearch(DeviceState state)
        {
            try
            {
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                socket.Bind(new IPEndPoint(IPAddress.Any, state.UdpPort));
                byte[] buffer = new byte[2048];
                while (true)
                {
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    int n = socket.ReceiveFrom(buffer, ref from);
                    IPEndPoint sender = (IPEndPoint)from;
                    int size;
                    Message m = n >= Message.HeaderSize ? Message.FromHeader(buffer, out size) : null;
                    if (m == null || m.Command != Cmd.RequestBrowseDevice || sender.Address.GetAddressBytes()[0] != 127)
                        continue;

                    XmlDocument doc = Session.NewDocument();
                    XmlElement device = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("DEVICES")).AppendChild(doc.CreateElement("DEVICE"));
                    device.SetAttribute("TYPE", "Morpheus");
                    device.SetAttribute("NAME", state.Name);
                    device.SetAttribute("SERIALNO", state.SerialNumber);
                    device.SetAttribute("MAC", state.Mac);
                    device.SetAttribute("IPPORT", state.Port.ToString());
                    device.SetAttribute("VERSION", state.Version);
                    device.SetAttribute("OPTIONS", "0");
                    device.SetAttribute("STATE", "0");
                    socket.SendTo(Message.Encode(Cmd.BrowseDeviceInfo, doc), sender);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Device search not answered: " + ex.Message);
            }
        }

        /// <summary>
        /// Under a driver's name, the program marks itself running in the RunState file that
        /// MorpheusHost sets to "Stopped" before it ends the driver, and ends when it reads that.
        /// </summary>
        private static void WatchRunState()
        {
            string exe = Path.GetFileName(Assembly.GetEntryAssembly().Location).ToLowerInvariant();
            string file = exe.Contains("mlv") ? "RunState_MLVPC.txt" : exe.Contains("cube") ? "RunState_Cube.txt" : null;
            if (file == null)
                return;
            // The path is made as MorpheusHost makes it.
            string path = Path.GetTempPath();
            if (!path.EndsWith("\\"))
                path += "\\";
            path += "BRARIVO_VRF\\" + file;
            try
            {
                File.WriteAllText(path, "Running", Encoding.ASCII);
            }
            catch (Exception)
            {
                return;
            }
            Thread watcher = new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(500);
                    try
                    {
                        if (File.ReadAllText(path).Trim() == "Stopped")
                            Environment.Exit(0);
                    }
                    catch (IOException)
                    {
                    }
                }
            }) { IsBackground = true };
            watcher.Start();
        }
    }
}
