/*
 * Tests for the service tool window and the symbology parser: one launches the real program entry
 * point and forwards a second launch's arguments to the open window, one resolves symbology names
 * to codes, and one fills the input grids of a form and checks the rows derived from them.
 * Belonging to the "Statics" collection keeps these tests from running in parallel with other
 * tests of that collection, which matters because they touch process-wide state such as the
 * open-forms list.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Ixberel.VrfDataServerClient;
using Verifier.Device;
using Verifier.UpdateServer;
using Xunit;

namespace Verifier.Tests
{
    [Collection("Statics")]
    public class ServiceToolTests
    {
        [Fact]
        public void StartOpensWindowAndTakesLaterLaunchArguments()
        {
            // The settings file is deleted first so that the later File.Exists check proves that
            // starting the program wrote it, not an earlier run.
            String xml = BasicFunctions.GetTempPath_TW32Working() + @"\ServiceTool.xml";
            File.Delete(xml);
            // Windows Forms needs a single-threaded apartment, so the entry point runs on its own
            // STA thread while the test thread polls.
            Thread main = new Thread(() => typeof(UpdateServerForm).Assembly.EntryPoint.Invoke(null, null));
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
            UpdateServerForm form = null;
            // Polls for up to 100 × 100 ms, about ten seconds, until the window appears in the
            // open-forms list.
            for (int i = 0; i < 100 && form == null; i++)
            {
                Thread.Sleep(100);
                form = Application.OpenForms.OfType<UpdateServerForm>().FirstOrDefault();
            }
            Assert.NotNull(form);
            Assert.True(File.Exists(xml));

            // Sends the arguments of a simulated second launch; the window is expected to show
            // them without a second window opening.
            SingletonController.Send(new String[] { "ServiceTool.exe", "-second" });
            Control label = form.Controls.Find("labelArguments", true)[0];
            String shown = "";
            for (int i = 0; i < 50 && shown != "-second"; i++)
            {
                Thread.Sleep(100);
                // The label belongs to the UI thread, so its text is read through Invoke, polling
                // for up to about five seconds.
                shown = (String)form.Invoke(new Func<String>(() => label.Text));
            }
            // The window is closed and the thread joined before the assertion, so a failed check
            // still leaves no window or thread running.
            form.Invoke(new Action(form.Close));
            main.Join(10000);
            Assert.Equal("-second", shown);
        }

        [Fact]
        public void SymbologyNameParsesToItsCode()
        {
            // The code list is generated before any Parse call; the asserts show that a known name
            // maps to its code, a plain number parses as itself, and an unknown name gives 0.
            SymbologyParser.GenerateCodeList();
            Assert.Equal(122, SymbologyParser.Parse("Interleaved 2 of 5"));
            Assert.Equal(130, SymbologyParser.Parse("Code 39"));
            Assert.Equal(4711, SymbologyParser.Parse("4711"));
            Assert.Equal(0, SymbologyParser.Parse("no such code"));
        }

        [Fact]
        public void FilledLinesBecomeRowsWithDerivedNamesAndEncodedTerms()
        {
            // Each input row is keyed by an identifier such as "01 GTIN" or a table name such as
            // "Lot Table". The derived rows prefix these with "AI_" or "LUT_" and turn spaces into
            // hyphens. Symbology names become codes, and term columns come out Base64-encoded.
            using (UpdateServerForm form = new UpdateServerForm())
            {
                form.Show();
                Grid(form, "IndexTableInput").Rows.Add("01 GTIN", "Lot Table", "Interleaved 2 of 5", "AB");
                Grid(form, "IndexTableInput").Rows.Add("10 BATCH", "Lots", "Code 39", "C");
                Grid(form, "DigitTableInput").Rows.Add("01 GTIN", "10", "20", "A");
                Grid(form, "DigitTableInput").Rows.Add("10 BATCH", "1", "5", "B");
                Grid(form, "ValueTableInput").Rows.Add("Lot Table", "1", "x", "y");
                Grid(form, "ValueTableInput").Rows.Add("Lots", "2", "z", "w");

                Assert.Equal(new[] { "AI_01-GTIN|LUT_Lot-Table|122|QUI=", "AI_10-BATCH|LUT_Lots|130|Qw==" },
                    Cells(Grid(form, "IndexTableRows"), "DigitTableFileName", "ValueTableFileName", "Barcode", "AnalyseType"));
                // The digit rows come out in the reverse of their input order.
                Assert.Equal(new[] { "AI_10-BATCH|1|Qg==", "AI_01-GTIN|10|QQ==" },
                    Cells(Grid(form, "DigitTableRows"), "DigitIDAlias", "From", "ValueID"));
                Assert.Equal(new[] { "LUT_Lot-Table|MQ==|eA==|eQ==", "LUT_Lots|Mg==|eg==|dw==" },
                    Cells(Grid(form, "ValueTableRows"), "ValueTableIDAlias", "ValueID", "Value", "ValueTerm"));
            }
        }

        private static DataGridView Grid(Form form, String name)
        {
            // Searches nested controls as well; indexing the first match throws if no control has
            // that name.
            return (DataGridView)form.Controls.Find(name, true)[0];
        }

        private static String[] Cells(DataGridView grid, params String[] columns)
        {
            // Each row becomes one string of the named columns' values joined by "|", and
            // Convert.ToString turns an empty cell into "".
            return grid.Rows.Cast<DataGridViewRow>()
                .Select(r => String.Join("|", columns.Select(c => Convert.ToString(r.Cells[c].Value))))
                .ToArray();
        }
    }
}
