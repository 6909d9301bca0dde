/*
 * Plays a Morpheus device over loopback. The constructor starts a listener on a free port, points
 * a MorpheusDevice at it, opens the device and accepts its connection, keeping the stream as the
 * wire. Packets written to the wire are a Header followed by its data; they come out of the
 * device's Received event into a blocking queue that Next takes from in order. Packets the device
 * sends are read back whole by ReadHeader.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Verifier.Device;
using Verifier.Network.Morpheus;
using Xunit;

namespace Verifier.Tests
{
    // MorpheusDevice against a device played by the test: a TcpListener on loopback that speaks
    // the 20-byte header.
    public class MorpheusDeviceTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which is read back after Start.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly MorpheusDevice _device = new MorpheusDevice();
        private readonly BlockingCollection<Verifier.Device.DataReceivedEventArgs> _received = new BlockingCollection<Verifier.Device.DataReceivedEventArgs>();
        private readonly NetworkStream _wire;

        public MorpheusDeviceTests()
        {
            _listener.Start();
            int port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _device.FromDevice(new NetworkClient("Line 3", "0030.207.000-00000-4", DeviceTypes.Morpheus, DeviceStates.Available, IPAddress.Loopback, port));
            _device.Received += (s, e) => _received.Add(e);
            // Received is subscribed before opening, and AcceptTcpClient then blocks until the
            // opened device connects.
            _device.Opened = true;
            TcpClient peer = _listener.AcceptTcpClient();
            // Reads on the wire give up after 5 s instead of hanging when nothing is sent.
            peer.ReceiveTimeout = 5000;
            _wire = peer.GetStream();
        }

        public void Dispose()
        {
            _device.Opened = false;
            _wire.Dispose();
            _listener.Stop();
        }

        private void Write(CommandType command, DataType type, byte[] data)
        {
            // The header carries data.Length. For DeviceReady with no data, the packet is the
            // 20-byte header alone, sent as 7 bytes and then 13.
            byte[] packet = new Header(command, type, data.Length).Bytes.Concat(data).ToArray();
            // In two pieces, as a network may hand them over.
            _wire.Write(packet, 0, 7);
            _wire.Flush();
            Thread.Sleep(50);
            _wire.Write(packet, 7, packet.Length - 7);
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int chunk = _wire.Read(buffer, read, count - read);
                // A read of 0 means the connection closed before count bytes came, which fails the
                // test. A count of 0 returns an empty array without reading.
                Assert.True(chunk > 0);
                read += chunk;
            }
            return buffer;
        }

        private Header ReadHeader(out byte[] data)
        {
            Header header = new Header(ReadExactly(Header.Size));
            data = ReadExactly(header.DataSize);
            return header;
        }

        private XmlDocument Next(CommandType command)
        {
            Verifier.Device.DataReceivedEventArgs e;
            // Events are taken in the order they arrive, so each call must name the next command
            // the device delivered.
            Assert.True(_received.TryTake(out e, 5000), command + " not received");
            Assert.Equal(command, ((Header)e.Header).ID.Command);
            return (XmlDocument)e.Tag;
        }

        [Fact]
        public void CommandsAndXmlGoBothWaysAndAPingWithDataIsAnsweredInStep()
        {
            byte[] data;
            _device.Send(CommandType.RequestConfigDevice);
            Assert.Equal(CommandType.RequestConfigDevice, ReadHeader(out data).ID.Command);
            Assert.Empty(data);

            XmlDocument config = new XmlDocument();
            config.LoadXml("<VERIFIER><CONFIGDEVICE><DEVICES ACTIVE=\"Head 1\"/></CONFIGDEVICE></VERIFIER>");
            _device.Send(CommandType.ConfigDevice, config);
            Header sent = ReadHeader(out data);
            Assert.Equal(DataType.Xml, sent.ID.Type);
            XmlDocument arrived = new XmlDocument();
            arrived.Load(new MemoryStream(data));
            Assert.Equal(config.DocumentElement.OuterXml, arrived.DocumentElement.OuterXml);

            Write(CommandType.Ping, DataType.Binary, new byte[] { 1, 2, 3 });
            Write(CommandType.ConfigDevice, DataType.Xml, Encoding.UTF8.GetBytes("<VERIFIER><CONFIGDEVICE><DEVICES ACTIVE=\"Head 2\"/></CONFIGDEVICE></VERIFIER>"));
            Write(CommandType.DeviceReady, DataType.NoData, new byte[0]);

            // The answer echoes the ping's three bytes. Because the next event taken is
            // ConfigDevice, the ping was not queued ahead of it.
            Assert.Equal(CommandType.PingAck, ReadHeader(out data).ID.Command);
            Assert.Equal(new byte[] { 1, 2, 3 }, data);
            Assert.Equal("Head 2", Next(CommandType.ConfigDevice).SelectSingleNode("VERIFIER/CONFIGDEVICE/DEVICES/@ACTIVE").Value);
            // A command without data comes as a document holding only the command's node.
            Assert.NotNull(Next(CommandType.DeviceReady).SelectSingleNode("VERIFIER/DEVICEREADY"));
        }

        [Fact]
        public void AProfileListThatIsNoXmlArrivesAsAnErrorAnswerAndTheNextMessageStillCounts()
        {
            Write(CommandType.ConfigProfiles, DataType.Xml, Encoding.UTF8.GetBytes("<VERIFIER><CONFIGPROFILES><PROFILES>"));
            Write(CommandType.Status, DataType.Xml, Encoding.UTF8.GetBytes("<VERIFIER><STATUS STATE=\"1\"/></VERIFIER>"));

            // The unclosed XML becomes a document whose CONFIGPROFILES node carries ERROR 1. The
            // Status after it still parses, since framing follows the length in the header.
            Assert.Equal("1", Next(CommandType.ConfigProfiles).SelectSingleNode("VERIFIER/CONFIGPROFILES/@ERROR").Value);
            Assert.NotNull(Next(CommandType.Status).SelectSingleNode("VERIFIER/STATUS"));
        }

        [Fact]
        public void AReceivedHandlerThatThrowsStopsNoLaterDelivery()
        {
            bool thrown = false;
            // This handler is added after the constructor's, so it runs second and DeviceReady is
            // already queued when its first call throws. Later messages must still arrive.
            _device.Received += (s, e) =>
            {
                if (!thrown)
                {
                    thrown = true;
                    throw new InvalidOperationException("handler failed");
                }
            };
            Write(CommandType.DeviceReady, DataType.NoData, new byte[0]);
            Write(CommandType.Status, DataType.Xml, Encoding.UTF8.GetBytes("<VERIFIER><STATUS STATE=\"1\"/></VERIFIER>"));

            Next(CommandType.DeviceReady);
            Assert.NotNull(Next(CommandType.Status).SelectSingleNode("VERIFIER/STATUS"));
        }
    }
}
