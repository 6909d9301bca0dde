/*
 * Tests the audit-trail viewer form against the VcomDSClnt data server kept in a new temp folder
 * for each test. The constructor puts VrfDataServerDllClient's static state into strict mode with
 * that library and logs two actions, and Dispose resets that state so later tests start without
 * it. Open shows the form and pumps messages until the log is on screen. Filter answers the filter
 * dialog. The tests then read the entry counts in the header label, count printed pages and logged
 * print actions, and open a backup file's log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Audit_Trail_Viewer;
using Ixberel.VrfDataServerClient;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    [Collection("Statics")]
    public class AuditTrailViewerTests : IDisposable
    {
        /// <summary>
        /// A new Guid per test-class instance, so each test's repository starts with only the two
        /// entries the constructor writes.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "AuditTrailViewerTests", Guid.NewGuid().ToString("N"));

        public AuditTrailViewerTests()
        {
            VrfDataServerDllClient.IsStrictMode = true;
            VrfDataServerDllClient.Library = new VrfDataServer.VcomDSClnt(_root);
            // These two entries are the "2 total" every test expects; the third test adds a third
            // one.
            VrfDataServerDllClient.VcomDSClntWrapper_WriteStatusToFile(ActionIDs.Save_Profile, new List<string> { "Profile;Alpha" });
            VrfDataServerDllClient.VcomDSClntWrapper_WriteStatusToFile(ActionIDs.Delete_Profile, new List<string> { "Profile;Beta" });
        }

        /// <summary>
        /// The library, strict mode and backup path are static, so a test that left them set would
        /// change how the next test's forms reach the data server.
        /// </summary>
        public void Dispose()
        {
            VrfDataServerDllClient.IsStrictMode = false;
            VrfDataServerDllClient.Library = null;
            VrfDataServerDllClient.BackUpFilePath = "";
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches child controls at any depth and takes the first match; a missing name
            // throws instead of returning null.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Opens the viewer as the program does and waits until it shows what it collected.
        /// </summary>
        private static FormAuditTrailViewer Open()
        {
            FormAuditTrailViewer form = new FormAuditTrailViewer();
            // Gives the form a user, a device name and a serial before it is shown, as the program
            // does.
            form.InitSystemInfo(new User("alice", XmlValueEncodings.ASCII, "", UserType.SimpleUser), "Cube 1", "SN1");
            form.Show();
            Control view = Find<Control>(form, "panelView");
            // The log is shown once the collecting thread has ended, whichever thread ran its handler.
            System.Threading.Thread collect = (System.Threading.Thread)typeof(FormAuditTrailViewer).GetField("_collectDataThread",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
            DateTime end = DateTime.Now.AddSeconds(20);
            // Application.DoEvents runs handlers queued to the UI thread while the test waits;
            // after 20 s the form is returned anyway and the assertions that follow fail.
            while ((!view.Visible || (collect != null && collect.IsAlive)) && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return form;
        }

        private static string Shown(Form form)
        {
            return Find<Label>(form, "labelAuditView").Text;
        }

        /// <summary>
        /// Clicks the filter button; the filter dialog gets the edit and OK.
        /// </summary>
        private static void Filter(Form form, Action<FilterDialog> edit)
        {
            Exception failure = null;
            // The answer is set up before the click because the click is what opens the dialog; an
            // exception thrown in the edit is stored in failure and asserted on the test thread
            // once the click returns.
            Timer timer = DeviceSessionTests.Answer<FilterDialog>(d => true, d =>
            {
                edit(d);
                DeviceSessionTests.Click(d, "buttonOK");
            }, ex => failure = ex);
            Find<Button>(form, "buttonFilter").PerformClick();
            timer.Dispose();
            Assert.Null(failure);
        }

        [Fact]
        public void ShowsTheDataServerLogAndFiltersItByActionUserAndDate()
        {
            using (FormAuditTrailViewer form = Open())
            {
                // Both of the constructor's entries pass before any filter is set.
                Assert.Equal("Audit view [2 filtered, 2 total, 0 errors]:", Shown(form));

                Filter(form, d =>
                {
                    Find<CheckBox>(d, "checkBoxAction").Checked = true;
                    // The constructor logged "Beta" only with Delete_Profile, so the lower-case
                    // text matching one entry expects the action filter to ignore case.
                    Find<TextBox>(d, "textBoxAction").Text = "beta";
                });
                Assert.Equal("Audit view [1 filtered, 2 total, 0 errors]:", Shown(form));

                Filter(form, d =>
                {
                    Find<CheckBox>(d, "checkBoxAction").Checked = false;
                    Find<CheckBox>(d, "checkBoxUser").Checked = true;
                    Find<TextBox>(d, "textBoxUser").Text = "nobody";
                });
                Assert.Equal("Audit view [0 filtered, 2 total, 0 errors]:", Shown(form));

                // checkBoxUser is not set again here: the test expects the dialog to keep the last
                // filter. Tomorrow to the day after excludes both of today's entries even though
                // the user now matches.
                Filter(form, d =>
                {
                    // The user name is upper-cased, so a match expects the user filter to ignore
                    // case.
                    Find<TextBox>(d, "textBoxUser").Text = Environment.UserName.ToUpper();
                    Find<CheckBox>(d, "checkBoxDate").Checked = true;
                    Find<DateTimePicker>(d, "dateTimePickerFrom").Value = DateTime.Now.AddDays(1);
                    Find<DateTimePicker>(d, "dateTimePickerTo").Value = DateTime.Now.AddDays(2);
                });
                Assert.Equal("Audit view [0 filtered, 2 total, 0 errors]:", Shown(form));

                // With From moved to yesterday, the range from yesterday to the day after tomorrow
                // covers today, so both entries come back through the unchanged user filter.
                Filter(form, d => Find<DateTimePicker>(d, "dateTimePickerFrom").Value = DateTime.Now.AddDays(-1));
                Assert.Equal("Audit view [2 filtered, 2 total, 0 errors]:", Shown(form));
            }
        }

        /// <summary>
        /// Draws the pages into bitmaps: printing needs no paper.
        /// </summary>
        private class BitmapPrintController : PrintController
        {
            /// <summary>
            /// Returns a Graphics over a new bitmap for every page, so the pages are drawn without
            /// a printer.
            /// </summary>
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                return Graphics.FromImage(new Bitmap(1169, 827));
            }
        }

        [Fact]
        public void PrintsAndPreviewsTheEntriesAndRecordsOnlyThePrintout()
        {
            using (FormAuditTrailViewer form = Open())
            {
                // The form's private PrintDocument is read by reflection so its controller can be
                // swapped and its pages counted.
                PrintDocument document = (PrintDocument)typeof(FormAuditTrailViewer)
                    .GetField("_pd", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                document.PrintController = new BitmapPrintController();
                int pages = 0;
                document.PrintPage += (s, e) => pages++;

                Find<Button>(form, "buttonPrintSettings").PerformClick();
                // Both entries fit on one page.
                Assert.Equal(1, pages);
                DateTime end = DateTime.Now.AddSeconds(10);
                // The recording of the printout may come later than the click, so this waits up to
                // 10 s for it.
                while (!DataServerTests.LoggedActions().Contains("Print document") && DateTime.Now < end)
                {
                    System.Threading.Thread.Sleep(50);
                }

                // A WinForms timer ticks on the message loop, so it can close the preview dialog
                // while the click is still waiting for that dialog.
                Timer close = new Timer();
                close.Interval = 500;
                close.Tick += (s, e) =>
                {
                    foreach (PrintPreviewDialog preview in Application.OpenForms.OfType<PrintPreviewDialog>().ToList())
                    {
                        preview.Close();
                    }
                };
                close.Start();
                Find<Button>(form, "buttonPrintPreview").PerformClick();
                close.Dispose();
                // Leaves time for any late recording of the preview before the entries are
                // counted.
                System.Threading.Thread.Sleep(500);

                // The preview drew one more page.
                Assert.Equal(2, pages);
                // Exactly one "Print document": the preview is not recorded, only the printout.
                Assert.Single(DataServerTests.LoggedActions(), "Print document");
            }
        }

        [Fact]
        public void ShowsATableRowWithAClosingBoldMarkBeforeItsBoldText()
        {
            string detail = "";
            // The row's text begins with a closing bold mark ("C</B>") before the opening one.
            string comment = Actions.createTableActionText(ActionIDs.Save_TW32_Config, "Parameter;Value",
                new List<string> { "Grade;C</B> (limit <B>B</B>)" }, false, "", "", ref detail);
            // A row of type 1 is one with bold and struck-out marks, as in a device's statistics.
            detail = detail.Replace("<row ", "<row type=\"1\" ");
            // Writing an empty file through the client logs the table as a third entry, hence "3
            // total".
            VrfDataServerDllClient.VcomDSClntWrapper_putMemoryStreamToFile(new MemoryStream(), Path.Combine(_root, "stats.xml"), comment, detail);
            using (FormAuditTrailViewer form = Open())
            {
                // Refresh paints the form at once, so a failure while drawing the odd row shows up
                // before the assertions.
                form.Refresh();
                Assert.False(form.IsDisposed);
                Assert.Equal("Audit view [3 filtered, 3 total, 0 errors]:", Shown(form));
            }
        }

        [Fact]
        public void ShowsTheLogOfABackupFile()
        {
            // MAC address; serial; base64 of the device name. The value passed below adds a
            // trailing NUL character.
            string info = "00:11:22:33:44:55;SN42;" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Cube 7"));
            Assert.Equal(0, VrfDataServerDllClient.VcomDSClntWrapper_setAssignedDeviceInfo(info + "\0"));
            string backup = _root + ".zip";
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
            {
                // The zip holds the repository folder's files, which makes it a backup file for
                // the data server.
                zip.AddDirectory(Path.Combine(_root, "repository"));
                zip.Save(backup);
            }
            // The data server now holds a log of its own; the viewer shows the backup's.
            VrfDataServerDllClient.Library = new VrfDataServer.VcomDSClnt(_root + "-new");
            VrfDataServerDllClient.BackUpFilePath = backup;

            using (FormAuditTrailViewer form = Open())
            {
                Assert.Equal("Audit view [2 filtered, 2 total, 0 errors]:", Shown(form));
                Assert.Equal("Backup File: " + backup, Find<Label>(form, "labelBakupFilePath").Text);
            }
        }
    }
}
