/*
 * Tests BasicFunctions helpers: scan image XML turned into an 8-bit bitmap and back, rejection of
 * pixel data that does not fit the stated size, a zipped folder unpacked with its comment, and the
 * example text shown for a file name holding a DI token.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Xml;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    public class BasicFunctionsTests
    {
        /// <summary>
        /// A SCAN document with the given width and height and 8 bits per value; each test
        /// overwrites the DATA content through BytesToXmlImageData.
        /// </summary>
        private static XmlDocument ScanXml(int width, int height)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<SCAN><CALIB SCALE=\"254\"/><DATA WIDTH=\"" + width + "\" HEIGHT=\"" + height + "\" BITPERVALUE=\"8\">555</DATA></SCAN>");
            return doc;
        }

        [Fact]
        public void ScanImageXmlGoesToBitmapAndBack()
        {
            // Rows of 3 pixels are padded to a stride of 4 in the bitmap.
            byte[] pixels = { 0, 50, 100, 150, 200, 255 };
            XmlDocument doc = ScanXml(3, 2);
            BasicFunctions.BytesToXmlImageData(pixels, ref doc, doc.DocumentElement["DATA"]);

            using (Bitmap bmp = BasicFunctions.CreateBmpFromDataTag(doc.DocumentElement))
            {
                Assert.Equal(new Size(3, 2), bmp.Size);
                // With CALIB SCALE 254 in the document, the test expects a horizontal resolution
                // of 100.
                Assert.Equal(100f, bmp.HorizontalResolution, 1);
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, 3, 2), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
                byte[] back = new byte[6];
                for (int y = 0; y < 2; y++)
                {
                    // Row y starts at Scan0 + y·Stride; with a stride of 4, row 1's three bytes
                    // are read from offset 4 and land in back[3..5].
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + y * data.Stride), back, y * 3, 3);
                }
                bmp.UnlockBits(data);
                Assert.Equal(pixels, back);
            }
        }

        [Fact]
        public void PixelDataNotFittingTheSizeIsRejected()
        {
            XmlDocument doc = ScanXml(3, 2);
            // Five bytes for a 3 × 2 image that needs six.
            BasicFunctions.BytesToXmlImageData(new byte[5], ref doc, doc.DocumentElement["DATA"]);
            Assert.ThrowsAny<Exception>(() => BasicFunctions.CreateBmpFromDataTag(doc.DocumentElement));
        }

        [Fact]
        public void ZippedDirectoryUnpacksWithItsComment()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string source = Path.Combine(root, "source");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "sub", "scan.txt"), "scan data");
            string zip = Path.Combine(root, "backup.zip");

            Assert.True(BasicFunctions.CreateZip(source, zip, "audit backup"));
            string comment = "";
            Assert.True(BasicFunctions.UnpackZip(zip, Path.Combine(root, "out"), ref comment));

            Assert.Equal("scan data", File.ReadAllText(Path.Combine(root, "out", "sub", "scan.txt")));
            // The unpacked comment may hold more after a newline; only its start is checked.
            Assert.StartsWith("audit backup\n", comment);

            string broken = Path.Combine(root, "broken.zip");
            File.WriteAllText(broken, "not a zip archive");
            // A file that is not a zip gives false here and is expected not to throw.
            Assert.False(BasicFunctions.UnpackZip(broken, Path.Combine(root, "out2"), ref comment));
        }

        [Fact]
        public void AFileNameExampleWithALowerCaseDITokenIsShown()
        {
            // Run on a task with a 5 s wait, so a call that never returns fails the test instead
            // of blocking it.
            Task<string> example = Task.Run(() => BasicFunctions.HandleDIInFileName("Lot_%#DI8p%.twr", true));
            Assert.True(example.Wait(5000), "the example never came back");
            // The lower-case "p" of the token is expected back upper-case in the example.
            Assert.Equal("Lot_DI 8P....twr", example.Result);
        }
    }
}
