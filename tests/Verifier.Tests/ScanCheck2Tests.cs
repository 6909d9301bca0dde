/*
 * Feeds byte streams through a pseudo-terminal pair to a ScanCheck2Device's serial handler and
 * checks the single XML document the device raises. The printed text lands base64-encoded in
 * SC2RESULT/TEXT, and a graphic column of the right length becomes a PROFILEIMAGE bitmap. Bytes
 * assembles the stream, Feed wires the device's SerialPort to one pty end by reflection and writes
 * to the other, and Print collects what Received delivers. Feed and Bytes are also used by
 * ScanCheck2DocumentTests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Xml;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    public class ScanCheck2Tests
    {
        /// <summary>
        /// Reflection flags for the private instance fields and methods touched by Feed.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The ASCII control bytes STX, ETX and ESC.
        /// </summary>
        private const byte STX = 2, ETX = 3, ESC = 27;

        // Returns the document a ScanCheck2 raises for the printout.
        private static XmlDocument Print(byte[] printout)
        {
            ScanCheck2Device device = new ScanCheck2Device("SC2", "0030.107.000-00000-7", DeviceTypes.DevSC2, DeviceStates.Unknown, "1");
            List<XmlDocument> received = new List<XmlDocument>();
            // Each Received event carries its document in e.Tag.
            device.Received += (s, e) => received.Add((XmlDocument)e.Tag);
            Feed(device, printout);
            // Single throws unless the printout raised exactly one document.
            return received.Single();
        }

        // Sends the bytes down a pty pair (socat) to the device. Mono's SerialPort cannot open a pty
        // (it sets DTR through an ioctl a pty lacks) and never raises DataReceived on Linux, so the
        // port is handed the pty's descriptor and the device's DataReceived handler is called as
        // the port would call it.
        internal static void Feed(ScanCheck2Device device, byte[] printout)
        {
            string folder = Path.Combine(Path.GetTempPath(), "ScanCheck2Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string line = Path.Combine(folder, "device"), peer = Path.Combine(folder, "peer");
            // socat links two ptys in raw mode with echo off, so bytes pass unchanged, and exposes
            // them as symlinks at line and peer.
            using (Process socat = Process.Start(new ProcessStartInfo("socat",
                string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", line, peer)) { UseShellExecute = false }))
            {
                try
                {
                    // Waits up to 100 × 50 ms = 5 s for both links. If they never appear, the
                    // FileStream below throws.
                    for (int i = 0; i < 100 && !(File.Exists(line) && File.Exists(peer)); i++)
                        Thread.Sleep(50);
                    using (FileStream tty = new FileStream(line, FileMode.Open, FileAccess.ReadWrite))
                    using (FileStream sender = new FileStream(peer, FileMode.Open, FileAccess.ReadWrite))
                    {
                        SerialPort port = (SerialPort)typeof(ScanCheck2Device).GetField("_serialPort", Private).GetValue(device);
                        Type streamType = typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialPortStream");
                        // The object is created without running its constructor, so nothing tries
                        // to open a device path.
                        object stream = FormatterServices.GetUninitializedObject(streamType);
                        // This stops a finalizer from running on the half-built stream.
                        GC.SuppressFinalize(stream);
                        // The descriptor stays owned by tty and is valid only until that using
                        // block ends.
                        streamType.GetField("fd", Private).SetValue(stream, (int)tty.SafeFileHandle.DangerousGetHandle());
                        // Reads through the port wait up to 5000 ms.
                        streamType.GetField("read_timeout", Private).SetValue(stream, 5000);
                        typeof(SerialPort).GetField("stream", Private).SetValue(port, stream);
                        // Marking the port open lets the handler read from it.
                        typeof(SerialPort).GetField("is_open", Private).SetValue(port, true);

                        // The bytes are written and flushed before the handler runs, so they are
                        // already waiting on the pty.
                        sender.Write(printout, 0, printout.Length);
                        sender.Flush();
                        // The handler is called with null event arguments.
                        typeof(ScanCheck2Device).GetMethod("serialPort_DataReceived", Private).Invoke(device, new object[] { port, null });
                        // The port is marked closed again before the streams and their descriptor
                        // are disposed.
                        typeof(SerialPort).GetField("is_open", Private).SetValue(port, false);
                    }
                }
                finally
                {
                    // Killing socat in finally removes the pty pair even when the handler throws.
                    socat.Kill();
                }
            }
        }

        internal static byte[] Bytes(params object[] parts)
        {
            List<byte> bytes = new List<byte>();
            foreach (object part in parts)
            {
                // Strings go in as ASCII, where characters above 0x7F become '?'. Other values go
                // through Convert.ToByte, which throws OverflowException above 255; Bytes(ESC,
                // "K", 0xC0, 0) gives 27, 0x4B, 0xC0, 0.
                if (part is string) bytes.AddRange(Encoding.ASCII.GetBytes((string)part));
                else if (part is byte[]) bytes.AddRange((byte[])part);
                else bytes.Add(Convert.ToByte(part));
            }
            return bytes.ToArray();
        }

        private static string Text(XmlDocument print)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(print.SelectSingleNode("VERIFIER/DOCUMENT/SC2RESULT/TEXT").InnerText));
        }

        [Fact]
        public void PrintoutWithTextAndGraphicColumnBecomesADocument()
        {
            // One byte per pixel row, 192 rows.
            byte[] column = new byte[192];
            column[0] = 0x80;   // first row received is the bottom one, bit 7 the left pixel
            // 0xC0 is 192, the length of the column that follows. The next test pairs 16, 0 with
            // 16 bytes.
            XmlDocument print = Print(Bytes(STX, "LOT ", 0xB1, 0xB2, 0x0A, "EXP 15-MAR-2025",
                ESC, "A", 0, ESC, "K", 0xC0, 0, column, 0, ETX));

            // The line feed becomes Environment.NewLine, and the bytes 0xB1 and 0xB2 come out as
            // the markup shown here.
            Assert.Equal("LOT !:s12!:e" + Environment.NewLine + "EXP 15-MAR-2025", Text(print));
            Assert.Equal("15-03-2025", print.SelectSingleNode("VERIFIER/DOCUMENT/ADMINISTRATIVE/@DATE").Value);
            using (Bitmap image = new Bitmap(new MemoryStream(Convert.FromBase64String(
                print.SelectSingleNode("VERIFIER/DOCUMENT/SC2RESULT/PROFILEIMAGE").InnerText))))
            {
                // 192 bytes of 8 bits each give an image 8 pixels wide and 192 high.
                Assert.Equal(new Size(8, 192), image.Size);
                // column[0] lands in the last row, y = 191. Its value 0x80 sets only the left
                // pixel, so x = 0 is black and x = 1 is white.
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(0, 191).ToArgb());
                Assert.Equal(Color.White.ToArgb(), image.GetPixel(1, 191).ToArgb());
            }
        }

        [Fact]
        public void ColumnOfWrongHeightIsDroppedAndTheTextStillArrives()
        {
            // A 16-row column, not the 192 rows an image needs.
            byte[] column = Enumerable.Repeat((byte)0xFF, 16).ToArray();
            XmlDocument print = Print(Bytes(STX, "A", ESC, "A", 0, ESC, "K", 16, 0, column, ETX));

            Assert.Equal("A", Text(print));
            Assert.Null(print.SelectSingleNode("VERIFIER/DOCUMENT/SC2RESULT/PROFILEIMAGE"));
        }

        [Fact]
        public void PrintoutOfAGraphicColumnAloneBecomesADocument()
        {
            // With no STX and no text, the zero-filled column alone still produces a document with
            // an empty text and an image.
            XmlDocument print = Print(Bytes(ESC, "A", 0, ESC, "K", 0xC0, 0, new byte[192], 0, ETX));

            Assert.Equal("", Text(print));
            Assert.NotNull(print.SelectSingleNode("VERIFIER/DOCUMENT/SC2RESULT/PROFILEIMAGE"));
        }
    }
}
