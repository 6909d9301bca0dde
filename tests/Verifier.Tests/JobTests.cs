/*
 * Tests the job dialog by driving its controls and then reading back what it wrote to disk. Each
 * test first writes job (.twj) files, document (.tws) files or PNG images into a fresh temporary
 * folder. WithJobDialog then opens the dialog on that folder, and the test selects tree nodes,
 * clicks context-menu items and presses buttons. Last, the test checks the dialog's Config
 * document or reloads the saved job with LoadJob. PerformClick blocks while a modal window is
 * open, so those windows are answered from timers, either DeviceSessionTests.Answer or a local
 * Timer, and callback exceptions are collected in a failure variable.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel. That matters here because every test
    /// initializes and disposes the static Configuration.
    /// </summary>
    [Collection("Statics")]
    public class JobTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and sees no
        /// files from another test.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "JobTests", Guid.NewGuid().ToString("N"));

        // Opens the job dialog on the given job folder (the user's job path) with an empty device
        // configuration; message boxes and the converter's summary are closed as they come up.
        private void WithJobDialog(string jobPath, Action<ConfigJobDialog> action)
        {
            // The shipped Default/config.xml is copied into the test folder with an INSTALL
            // ALLUSER="True" element prepended as the root's first child. Configuration then works
            // on this copy and not on the shipped file.
            Directory.CreateDirectory(_folder);
            string file = Path.Combine(_folder, "config.xml");
            XmlDocument template = new XmlDocument();
            template.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Default", "config.xml"));
            XmlElement install = template.CreateElement("INSTALL");
            install.SetAttribute("ALLUSER", "True");
            template.DocumentElement.PrependChild(install);
            template.Save(file);

            // The settings are initialized before the job path is set and before the dialog is
            // constructed. Every test reads explorer.Nodes[0] as the folder given here.
            Configuration.Initialize(file, "/CONFIG/VERIFIER/TRANSWIN32", false, false);
            try
            {
                Configuration.User.UserJobPath = jobPath;
                // If the action throws, the using block still disposes the dialog and the finally
                // block still disposes Configuration, so the next test starts with clean static
                // state.
                using (ConfigJobDialog dialog = new ConfigJobDialog())
                {
                    // Config starts as a bare VERIFIER document. The execute test reads
                    // VERIFIER/DOJOB/FILELIST/FILE from it after pressing Execute.
                    dialog.Config = new XmlDocument();
                    dialog.Config.LoadXml("<VERIFIER/>");
                    // The dialog is shown modelessly, so the action can drive its controls
                    // directly without a timer.
                    dialog.Show();
                    action(dialog);
                }
            }
            finally
            {
                Configuration.Dispose();
            }
        }

        /// <summary>
        /// Controls.Find searches every nested level. Single throws when the name matches no
        /// control or several, so a renamed or duplicated control fails the test.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void CheckedJobIsSavedWithItsEditsAndHandedOnForExecution()
        {
            string jobs = Path.Combine(_folder, "Jobs");
            Directory.CreateDirectory(Path.Combine(jobs, "Line 1"));
            string job = Path.Combine(jobs, "Line 1", "A.twj");
            File.WriteAllText(job, "<VERIFIER><JOB ID=\"1\"><CONFIG><CONFIGREA/></CONFIG><SCAN/></JOB></VERIFIER>");
            // A non-job file in the job folder. The Single call below expects the folder node to
            // have exactly one child, so the explorer must leave this file out.
            File.WriteAllText(Path.Combine(jobs, "Line 1", "notes.txt"), "");

            WithJobDialog(jobs, dialog =>
            {
                TreeView explorer = Find<TreeView>(dialog, "treeJobExplorer");
                TreeNode folder = explorer.Nodes[0].Nodes.Cast<TreeNode>().Single();
                explorer.SelectedNode = folder.Nodes.Cast<TreeNode>().Single();
                // Checking the root node is expected to select the one job beneath it. The
                // assertion below requires FILELIST to hold exactly that file's full path.
                explorer.Nodes[0].Checked = true;

                TreeView parts = Find<TreeView>(dialog, "treeJobConfig");
                parts.SelectedNode = parts.Nodes.Find("SCAN", true).Single();
                // Ignore is applied to the SCAN part. The file read afterwards must still contain
                // SCAN, and its JOB must carry COMMAND "2".
                parts.ContextMenuStrip.Items.Find("menuJobConfigIgnore", true).Single().PerformClick();
                // Execute must save the edited job before filling DOJOB, because the file is
                // reloaded and checked only after the dialog is gone.
                Find<Button>(dialog, "buttonExecute").PerformClick();

                Assert.Equal(ConfigJobDialog.DialogActions.Execute, dialog.Action);
                Assert.Equal(new[] { job }, dialog.Config.SelectNodes("VERIFIER/DOJOB/FILELIST/FILE").Cast<XmlNode>().Select(n => n.InnerText));
            });

            XmlElement saved = LoadJob(job);
            Assert.Equal("2", saved.GetAttribute("COMMAND"));
            // Image capture settings never stay in a job, and a CONFIG left empty goes with them.
            Assert.Null(saved["CONFIG"]);
            Assert.NotNull(saved["SCAN"]);
        }

        [Fact]
        public void RemovedInstructionsAreSavedWithTheJob()
        {
            string jobs = Path.Combine(_folder, "Jobs");
            Directory.CreateDirectory(jobs);
            string job = Path.Combine(jobs, "A.twj");
            File.WriteAllText(job, "<VERIFIER><JOB ID=\"1\"><SCAN/><INSTRUCTIONS><STORAGE USEFILENAME=\"*\"/></INSTRUCTIONS></JOB></VERIFIER>");
            // The answering callbacks run on timer ticks, where a thrown exception would not fail
            // the test, so they store it here for the assertion at the end.
            Exception failure = null;

            WithJobDialog(jobs, dialog =>
            {
                TreeView explorer = Find<TreeView>(dialog, "treeJobExplorer");
                explorer.SelectedNode = explorer.Nodes[0].Nodes.Cast<TreeNode>().Single();
                TreeView parts = Find<TreeView>(dialog, "treeJobConfig");
                parts.SelectedNode = parts.Nodes.Find("INSTRUCTIONS", true).Single();
                // The question is answered Yes, the confirmation after it closed.
                using (DeviceSessionTests.Answer<Form>(f => f != dialog, f =>
                {
                    // This inner answer is registered only once the question has been found. It
                    // matches any form other than the dialog and the question itself, which is the
                    // confirmation that follows.
                    DeviceSessionTests.Answer<Form>(g => g != dialog && g != f, g => g.Close(), ex => failure = ex);
                    // Setting DialogResult on a modal form closes it and makes that value its
                    // result.
                    f.DialogResult = DialogResult.Yes;
                }, ex => failure = ex))
                    parts.ContextMenuStrip.Items.Find("menuJobConfigRemove", true).Single().PerformClick();
                // Selection moves from the job to the root. No save button is pressed, so the
                // removal reaches the file only through leaving the job or closing the dialog.
                explorer.SelectedNode = explorer.Nodes[0];
            });

            Assert.Null(failure);
            Assert.Null(LoadJob(job)["INSTRUCTIONS"]);
        }

        [Fact]
        public void DocumentsWithAResultAreConvertedToJobsAndOthersAreSkipped()
        {
            string jobs = Path.Combine(_folder, "Jobs"), documents = Path.Combine(_folder, "Documents");
            Directory.CreateDirectory(jobs);
            Directory.CreateDirectory(documents);
            // a.tws carries a SYMBOLRESULT and b.tws does not. Only a.twj is expected, so a
            // document without a result must be skipped.
            File.WriteAllText(Path.Combine(documents, "a.tws"),
                "<VERIFIER><DOCUMENT><SCAN/><SYMBOLRESULT GRADE=\"4.0\"/></DOCUMENT></VERIFIER>");
            File.WriteAllText(Path.Combine(documents, "b.tws"), "<VERIFIER><DOCUMENT><SCAN/></DOCUMENT></VERIFIER>");

            WithJobDialog(jobs, dialog =>
            {
                // The converter stays open across many ticks, 200 ms apart, and this flag makes
                // sure Convert is clicked only once.
                bool converting = false;
                // A Windows Forms timer ticks through the message loop, and that loop keeps
                // running inside the modal loops entered by PerformClick, so it can act on the
                // dialogs this click opens.
                Timer driver = new Timer { Interval = 200 };
                driver.Tick += (s, e) =>
                {
                    // ToList takes a snapshot because closing a form changes Application.OpenForms
                    // while it is being enumerated.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != dialog && DeviceSessionTests.Shown(f)).ToList())
                    {
                        if (open.Name != "ConvertTWSToTWJDialog")
                            open.Close();   // the converter's summary
                        else if (!converting)
                        {
                            converting = true;
                            Find<TextBox>(open, "textBoxOldTWSDirectory").Text = documents;
                            // BeginInvoke queues the click so this Tick handler returns first.
                            // Convert may itself block in a modal summary box, and the timer has
                            // to keep ticking to close it.
                            open.BeginInvoke((Action)(() => Find<Button>(open, "buttonConvert").PerformClick()));
                        }
                    }
                };
                driver.Start();
                Find<Button>(dialog, "buttonConvertDocumentsToJobs").PerformClick();
                // The timer is stopped only after the converter dialog has returned from its modal
                // loop.
                driver.Stop();

                TreeView explorer = Find<TreeView>(dialog, "treeJobExplorer");
                Assert.Equal(new[] { "a.twj" }, explorer.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            });

            XmlElement job = LoadJob(Path.Combine(jobs, "a.twj"));
            // The converted job is expected to keep the document's result under REFERENCE and its
            // SCAN part. Its storage instructions must point at the job folder and carry the
            // original file name.
            Assert.Equal("4.0", job.SelectSingleNode("REFERENCE/SYMBOLRESULT/@GRADE").Value);
            Assert.NotNull(job["SCAN"]);
            XmlElement storage = (XmlElement)job.SelectSingleNode("INSTRUCTIONS/STORAGE");
            Assert.Equal(jobs, storage.GetAttribute("USEDIRECTORY"));
            Assert.Equal("a.tws", storage.GetAttribute("USEFILENAME"));
        }

        [Fact]
        public void AJobFolderInsideTheDocumentFolderIsNotConvertedAgain()
        {
            string jobs = Path.Combine(_folder, "Jobs");
            Directory.CreateDirectory(jobs);
            // The document sits directly in the test folder, which also contains the job folder.
            // Converting the whole test folder must therefore not pick up the job folder's own
            // contents as new input.
            File.WriteAllText(Path.Combine(_folder, "a.tws"), "<VERIFIER><DOCUMENT><SCAN/><SYMBOLRESULT/></DOCUMENT></VERIFIER>");
            Exception failure = null;

            WithJobDialog(jobs, dialog =>
            {
                // The converter starts on the job folder; its summary box is closed.
                using (DeviceSessionTests.Answer<Form>(f => f.Name == "ConvertTWSToTWJDialog", f =>
                {
                    // The converter is pointed at the parent of the job folder, not at the job
                    // folder itself.
                    Find<TextBox>(f, "textBoxOldTWSDirectory").Text = _folder;
                    Find<Button>(f, "buttonConvert").PerformClick();
                }, ex => failure = ex))
                using (DeviceSessionTests.Answer<Form>(f => f != dialog && f.Name != "ConvertTWSToTWJDialog", f => f.Close(), ex => failure = ex))
                    Find<Button>(dialog, "buttonConvertDocumentsToJobs").PerformClick();
            });

            Assert.Null(failure);
            Assert.True(File.Exists(Path.Combine(jobs, "a.twj")));
            // No subfolder may appear inside the job folder, so the converter must write a.twj
            // flat and leave the job folder's own contents alone.
            Assert.Empty(Directory.GetDirectories(jobs));
        }

        [Fact]
        public void AnImportedConfigurationGoesIntoTheJobsConvertedFromImages()
        {
            string jobs = Path.Combine(_folder, "Jobs"), images = Path.Combine(_folder, "Images");
            Directory.CreateDirectory(jobs);
            Directory.CreateDirectory(images);
            // A small 40 by 10 indexed PNG is the single image to convert.
            using (Bitmap image = new Bitmap(40, 10, PixelFormat.Format8bppIndexed))
                image.Save(Path.Combine(images, "1.png"), ImageFormat.Png);
            string config = Path.Combine(_folder, "config.twj");
            // The LEVEL value 7 is only a marker. It is expected to reappear inside the job
            // converted from the image.
            File.WriteAllText(config, "<VERIFIER><JOB><CONFIG><CONFIGVERIFY LEVEL=\"7\"/></CONFIG></JOB></VERIFIER>");
            Exception failure = null;

            WithJobDialog(jobs, dialog =>
            {
                // The user picks the configuration in the file dialog, then converts; the messages
                // after each step are closed.
                using (DeviceSessionTests.Answer<Form>(f => f.Name == "ConvertPNGToTWJDialog", f =>
                {
                    Find<TextBox>(f, "textBoxPNGDirectory").Text = images;
                    // Because && short-circuits, seen counts only checks where the form is a
                    // common file dialog. The file dialog is therefore answered on the fourth such
                    // check, not on the first.
                    int seen = 0;
                    DeviceSessionTests.Answer<Form>(g => g.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm" && ++seen > 3, g =>
                    {
                        Control[] controls = DeviceSessionTests.All(g).ToArray();
                        // In the file dialog, the file-name box is the only plain ComboBox with
                        // the DropDown style, so its text takes the configuration path.
                        controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = config;
                        DeviceSessionTests.Press(controls.OfType<Button>().Single(b => b.Text == "Open"));
                    }, ex => failure = ex);
                    // Each answer is registered before the click that raises its message box. A
                    // box that shows up before its answer is registered would block the click.
                    DeviceSessionTests.Answer<Form>(g => g.GetType().Name == "MessageBoxForm", g => g.Close(), ex => failure = ex);
                    DeviceSessionTests.Click(f, "buttonSearchConfig");
                    // This assertion runs inside the answering callback, so a failure here is
                    // stored in failure and not thrown to xUnit.
                    Assert.Equal(config, Find<TextBox>(f, "textBoxConfiguration").Text);
                    DeviceSessionTests.Answer<Form>(g => g.GetType().Name == "MessageBoxForm", g => g.Close(), ex => failure = ex);
                    DeviceSessionTests.Click(f, "buttonConvert");
                }, ex => failure = ex))
                    Find<Button>(dialog, "buttonConvertPNGToJob").PerformClick();
            });

            Assert.Null(failure);
            // The job is named after the image file plus ".twj". The ?. operator turns a missing
            // LEVEL into null, so Assert.Equal reports a mismatch instead of throwing.
            Assert.Equal("7", LoadJob(Path.Combine(jobs, "1.png.twj")).SelectSingleNode("CONFIG/CONFIGVERIFY/@LEVEL")?.Value);
        }

        /// <summary>
        /// Returns the root's first JOB child, or null if the root has no JOB element.
        /// </summary>
        private static XmlElement LoadJob(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc.DocumentElement["JOB"];
        }
    }
}
