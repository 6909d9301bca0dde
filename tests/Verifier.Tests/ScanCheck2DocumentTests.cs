/*
 * Runs ScanCheck2 printouts through a DocumentManager. A printout fed to a device document's
 * serial handler yields a new active document, which is saved as a .twr file and opened again
 * unchanged. A .twr file holding plain text is refused with a message. Input comes from
 * ScanCheck2Tests.Feed and Bytes. The class shares the Statics collection because Configuration
 * and XDG_CONFIG_HOME are process-wide.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Verifier.Controls;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    [Collection("Statics")]
    public class ScanCheck2DocumentTests : IDisposable
    {
        /// <summary>
        /// The ASCII start-of-text and end-of-text control bytes.
        /// </summary>
        private const byte STX = 2, ETX = 3;
        private readonly string _appData = Path.Combine(Path.GetTempPath(), "ScanCheck2DocumentTests" + Guid.NewGuid().ToString("N"));
        private readonly string _oldAppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public ScanCheck2DocumentTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _appData);
            Configuration.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml"), "/CONFIG/VERIFIER/TRANSWIN32", true, false);
        }

        public void Dispose()
        {
            // The refused open leaves a MessageBoxWithTimer open; it is closed before
            // Configuration is disposed.
            foreach (Form open in Application.OpenForms.OfType<MessageBoxWithTimer>().ToList())
                open.Close();
            Configuration.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldAppData);
            Directory.Delete(_appData, true);
        }

        private static string Text(ScanCheck2Document document)
        {
            // The printed text is stored as base64 of its UTF-8 bytes.
            return Encoding.UTF8.GetString(Convert.FromBase64String(document.ResultData.SelectSingleNode("VERIFIER/DOCUMENT/SC2RESULT/TEXT").InnerText));
        }

        [Fact]
        public void PrintoutBecomesATwrDocumentThatIsSavedAndReopened()
        {
            DocumentManager manager = new DocumentManager();
            XmlDocument entry = new XmlDocument();
            entry.LoadXml("<DEVICE NAME=\"SC2\" TYPE=\"DevSC2\" SERIALNO=\"0030.107.000-00000-7\" COMPORT=\"1\"/>");
            ScanCheck2DeviceDocument device = (ScanCheck2DeviceDocument)manager.CreateDeviceDocument(entry.DocumentElement, false, null);

            // The 0x0A line feed splits the printout into two lines, which the document joins with
            // Environment.NewLine.
            ScanCheck2Tests.Feed(device.ScanCheck2, ScanCheck2Tests.Bytes(STX, "LOT 42", 0x0A, "EXP 15-MAR-2025", ETX));

            ScanCheck2Document printed = device.Documents.OfType<ScanCheck2Document>().Single();
            Assert.Same(printed, manager.ActiveDocument);
            // The title starts with the date from the EXP line, written year-month-day.
            Assert.StartsWith("2025-03-15_#", printed.Title);
            Assert.Equal("LOT 42" + Environment.NewLine + "EXP 15-MAR-2025", Text(printed));

            string file = Path.Combine(_appData, "lot42.twr");
            Assert.True(manager.SaveDocumentAs(printed, file));
            // Saving clears the Modified flag.
            Assert.False(printed.Modified);

            Assert.True(manager.OpenDocument(file));
            // Opening the saved file adds a second document instead of returning the printed one.
            ScanCheck2Document reopened = manager.Documents.OfType<ScanCheck2Document>().Single(d => d != printed);
            Assert.Same(manager.GetDepartmentDocument(), reopened.OwnerDocument);
            // The reopened title comes from the file name.
            Assert.StartsWith("lot42", reopened.Title);
            Assert.Equal(Text(printed), Text(reopened));
            Assert.False(reopened.Modified);
        }

        [Fact]
        public void TwrFileThatIsNoDocumentIsRefusedWithTheMessage()
        {
            DocumentManager manager = new DocumentManager();
            string file = Path.Combine(_appData, "broken.twr");
            // The folder is created here because nothing else has written to it yet.
            Directory.CreateDirectory(_appData);
            File.WriteAllText(file, "LOT 42");

            Assert.False(manager.OpenDocument(file));

            Assert.Empty(manager.Documents.OfType<ScanCheck2Document>());
            MessageBoxWithTimer message = Application.OpenForms.OfType<MessageBoxWithTimer>().Single();
            // Depends on the private field name _lastMsg; renaming that field breaks this test.
            string text = (string)typeof(MessageBoxWithTimer).GetField("_lastMsg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(message);
            Assert.Equal("Cannot initialize ScanCheck2Document for an unknown reason\n" + file, text);
        }
    }
}
