/*
 * Tests the broadcast search and its settings control by running BroadcastDevice.Browse against a
 * UDP socket on loopback that plays the device side. BrowseAgainst opens that socket on a free
 * port and starts a thread that answers one browse request with the given XML answers. It then
 * points a Broadcast entry at that port, so the search reaches the thread without a real network.
 * The two search tests check which answers become devices, and the third checks that an edited
 * ConfigDeviceBroadcastControl writes its settings back as XML.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Verifier.Device;
using Verifier.Network.Morpheus;
using Xunit;

namespace Verifier.Tests
{
    public class DeviceDiscoveryTests
    {
        /// <summary>
        /// One well-formed browse answer with a single DEVICE; the tests expect its NAME, TYPE, MAC
        /// and IPPORT to come back on the found device.
        /// </summary>
        private const string GoodAnswer =
            "<VERIFIER><DEVICES><DEVICE NAME=\"Line 3\" TYPE=\"Morpheus\" SERIALNO=\"0030.207.000-00000-4\" " +
            "MAC=\"00:11:22:33:44:55\" IPPORT=\"10050\"/></DEVICES></VERIFIER>";

        /// <summary>
        /// Parses a fragment and returns its root element, which is the node shape the
        /// BroadcastDevice constructor and Browse take.
        /// </summary>
        private static XmlNode Node(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        // A device on loopback: it waits for one discovery request and sends the answers back.
        private static List<IDevice> BrowseAgainst(params string[] answers)
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndPoint and
            // put into the broadcast entry below.
            using (UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
            {
                int port = ((IPEndPoint)device.Client.LocalEndPoint).Port;
                Thread responder = new Thread(() =>
                {
                    IPEndPoint asker = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = device.Receive(ref asker);
                    // Only a request whose header carries RequestBrowseDevice gets answers; any
                    // other first datagram ends the thread and the search finds nothing.
                    if (new Header(request).ID.Command != CommandType.RequestBrowseDevice)
                        return;
                    foreach (string answer in answers)
                    {
                        byte[] xml = Encoding.UTF8.GetBytes(answer);
                        // Each answer is one datagram: a BrowseDeviceInfo header of XML type with
                        // the payload length, followed by the UTF-8 bytes. Answers are sent in
                        // order to the endpoint the request came from.
                        byte[] packet = new Header(CommandType.BrowseDeviceInfo, DataType.Xml, xml.Length).Bytes.Concat(xml).ToArray();
                        device.Send(packet, packet.Length, asker);
                    }
                });
                // Set before the thread starts, so a request that never arrives makes Receive give
                // up after 5 s instead of blocking Join below forever.
                device.Client.ReceiveTimeout = 5000;
                responder.Start();

                XmlNode broadcast = Node(string.Format("<DEVICE NAME=\"home\" TYPE=\"Broadcast\" IPPORT=\"{0}\" TTL=\"1\" TIMEOUT=\"1500\"/>", port));
                List<IDevice> found = BroadcastDevice.Browse(broadcast, 1, true);
                // The thread is joined before the using block disposes the socket it still sends
                // on.
                responder.Join();
                return found;
            }
        }

        [Fact]
        public void BroadcastFindsTheDeviceThatAnswersOnLoopback()
        {
            // Single also proves that exactly one device came back for one answer.
            IDevice device = BrowseAgainst(GoodAnswer).Single();

            Assert.Equal("Line 3", device.Name);
            Assert.Equal(DeviceTypes.Morpheus, device.Type);
            // The answer carries only a port, so the address must come from where the answer was
            // sent, which here is loopback.
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, 10050), ((INetworkDevice)device).EndPoint);
        }

        [Fact]
        public void AnAnswerWithBadXmlIsSkippedAndTheNextOneStillCounts()
        {
            // The first answer is cut off mid-element. Single shows it produced no device, and the
            // MAC shows the one found is the second answer.
            IDevice device = BrowseAgainst("<VERIFIER><DEVICES><DEVICE NAME=\"x\"", GoodAnswer).Single();

            Assert.Equal("00:11:22:33:44:55", device.MacAdress);
        }

        [Fact]
        public void BroadcastSettingsEditedInTheControlAreWrittenBack()
        {
            // TTL 128 and a 1000 ms timeout are chosen so that a changed TTL and a raised timeout
            // both show in the written entry.
            BroadcastDevice device = new BroadcastDevice(Node("<DEVICE NAME=\"home\" TYPE=\"Broadcast\" IPPORT=\"10049\" TTL=\"128\" TIMEOUT=\"1000\"/>"));
            using (ConfigDeviceBroadcastControl control = new ConfigDeviceBroadcastControl())
            {
                control.Device = device;
                ((NumericUpDown)control.Controls.Find("textBroadcastTTL", true).Single()).Value = 64;

                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<DEVICES/>");
                // Writes the edited device under a fresh DEVICES element and parses it back, so
                // the assertions see what would be stored.
                BroadcastDevice written = new BroadcastDevice(control.Device.WriteXml(doc.DocumentElement));

                Assert.Equal(10049, written.IPPort);
                Assert.Equal(64, written.TTL);
                // The control only offers 2500 to 4000 ms, so a shorter timeout is raised to 2500.
                Assert.Equal(2500, written.Timeout);
            }
        }
    }
}
