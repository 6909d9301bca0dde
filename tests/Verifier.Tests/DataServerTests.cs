/*
 * Tests the data-server client in strict and non-strict mode through the static
 * VrfDataServerDllClient. The constructor puts every test into strict mode with a server library
 * built on a new path under the temp folder, and Dispose switches both statics back off. The tests
 * cover saving the configuration, the custom file dialog, user rights and local file numbering.
 * They check the results through the files themselves and through the audit-trail log, which
 * LoggedActions decodes into plain action texts.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.VrfDataServerClient;
using Verifier.Controls;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    /// <summary>
    /// Joins the Statics collection, as the other test classes do, so none of them runs at the same
    /// time as another while the client's static mode and library are being switched.
    /// </summary>
    [Collection("Statics")]
    public class DataServerTests : IDisposable
    {
        /// <summary>
        /// XPath of the configuration section passed to Initialize and then used as the prefix when
        /// the saved file is queried.
        /// </summary>
        private const string Section = "/CONFIG/VERIFIER/TRANSWIN32";

        /// <summary>
        /// The new GUID gives each test's library a path no earlier test has used.
        /// </summary>
        public DataServerTests()
        {
            VrfDataServerDllClient.IsStrictMode = true;
            VrfDataServerDllClient.Library = new VrfDataServer.VcomDSClnt(Path.Combine(Path.GetTempPath(), "DataServerTests", Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// Sets both statics back to the values the non-strict test uses, so this test's library
        /// and mode do not carry over into the next test.
        /// </summary>
        public void Dispose()
        {
            VrfDataServerDllClient.IsStrictMode = false;
            VrfDataServerDllClient.Library = null;
        }

        // The code joins paths with '\'; the file system is asked in the platform's form.
        internal static string Native(string path)
        {
            // For example, "root\reports\run2" becomes "root/reports/run2" on Unix and is
            // unchanged on Windows.
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// The action texts of the audit-trail log, oldest first.
        /// </summary>
        internal static string[] LoggedActions()
        {
            XmlDocument log;
            // Asks for the whole log with two empty arguments and requires a return of 0 before
            // the document is read.
            Assert.Equal(0, VrfDataServerDllClient.VcomDSClntWrapper_getAuditTrailLogXmlFormat(out log, "", ""));
            // Selects the text attribute of every logged action in document order, which gives
            // oldest first.
            XmlNodeList actions = log.SelectNodes("/log/logentry/msg/l/a/@text");
            string[] texts = new string[actions.Count];
            for (int i = 0; i < texts.Length; i++)
            {
                // The texts are Base64 of UTF-8 and are decoded here so that callers can compare
                // them with plain strings.
                texts[i] = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(actions[i].Value));
            }
            return texts;
        }

        [Fact]
        public void StrictModeLoadsTheServerLibraryByName()
        {
            // Clearing the library and reading it back shows that, in strict mode, the getter
            // builds a VcomDSClnt rather than returning null.
            VrfDataServerDllClient.Library = null;
            Assert.IsType<VrfDataServer.VcomDSClnt>(VrfDataServerDllClient.Library);
        }

        [Fact]
        public void ConfigurationIsReadAndSavedOnTheDataServerWithItsHash()
        {
            Configuration.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml"), Section, false, false);
            string file = Configuration.ConfigureFilePath;
            try
            {
                // In strict mode the path handed back is the server's configuration directory plus
                // "\config.xml", not the local file the configuration was initialized from.
                Assert.Equal(VrfDataServerDllClient.TransWin32ConfigDirectoryOriginal + "\\config.xml", file);
                Configuration.Config.KeyNode = Configuration.Config["DEVICES"];
                Configuration.Config.EditAttribute("TEST", "42");
                string detail = "";
                // The action text built for Save_TW32_Config becomes the save comment, and detail
                // is filled by reference and passed along with it.
                string comment = Actions.createTextActionText(ActionIDs.Save_TW32_Config, false, "", "", ref detail);
                Configuration.Save(comment, detail);
            }
            finally
            {
                // Disposing in finally releases the static configuration even when an assertion
                // above fails.
                Configuration.Dispose();
            }

            // Exactly two actions are logged, in this order: the first-start entry and then the
            // save.
            Assert.Equal(new[] { "First start after installation", "Save TransWin32 configuration" }, LoggedActions());
            Assert.Equal("42", new SettingFile(file).Document.SelectSingleNode(Section + "/DEVICES/@TEST").Value);

            // A change that did not go through the data server no longer matches the stored hash.
            File.WriteAllText(Native(file), File.ReadAllText(Native(file)).Replace("TEST=\"42\"", "TEST=\"43\""));
            // After the file is edited directly, bypassing the data server, SettingFile refuses it
            // with a plain Exception that carries this exact message.
            Exception error = Assert.Throws<Exception>(() => new SettingFile(file));
            Assert.Equal("File is illegally modified!", error.Message);
        }

        [Fact]
        public void FileDialogBrowsesOpensAndSavesOnTheDataServer()
        {
            // The folder and files are created under the server's data root, using the backslash
            // form the code expects.
            string root = VrfDataServerDllClient.DataRootDirectory;
            string detail = "";
            string comment = Actions.createTextActionText(ActionIDs.Create_new_Directory, false, "reports", "", ref detail);
            // Creating the directory through the client with an action comment is what later puts
            // "Create new directory" into the log.
            Assert.True(VrfDataServerDllClient.createNewDirectory(root + "\\reports", comment, detail));
            Assert.True(VrfDataServerDllClient.VcomDSClntWrapper_putMemoryStreamToFile(new MemoryStream(new byte[] { 1 }), root + "\\run1.tws", "", ""));
            Assert.True(VrfDataServerDllClient.VcomDSClntWrapper_putMemoryStreamToFile(new MemoryStream(new byte[] { 2 }), root + "\\notes.txt", "", ""));

            FileDialogSelf open = new FileDialogSelf(1);
            open.FileFilter = "Symbolresult|*.TWS";
            open.RootDir = root;
            open.CurrentDir = root;
            open.Show();
            ListView list = (ListView)open.Controls.Find("olvFast", true)[0];
            // Two entries are expected, the reports folder and run1.tws; notes.txt does not match
            // the *.TWS filter.
            Assert.Equal(2, list.Items.Count);
            for (int i = 0; i < list.Items.Count; i++)
            {
                // Selecting by item text rather than by index keeps the test independent of the
                // listing order.
                if (list.Items[i].Text == "run1.tws")
                {
                    list.SelectedIndices.Add(i);
                }
            }
            ((Button)open.Controls.Find("buttonOK", true)[0]).PerformClick();
            Assert.Equal(DialogResult.OK, open.DialogResult);
            // Comparing both sides in native form lets the test pass whichever separator the
            // dialog returns.
            Assert.Equal(Native(root + "\\run1.tws"), Native(open.SelectedFiles[0]));

            FileDialogSelf save = new FileDialogSelf(2);
            save.FileFilter = "Symbolresult|*.TWS";
            save.RootDir = root;
            // The name is given without an extension, and the result below shows that the dialog
            // appends .tws from the filter.
            save.FileNameForFileSaving = root + "\\reports\\run2";
            save.Show();
            ((Button)save.Controls.Find("buttonOK", true)[0]).PerformClick();
            Assert.Equal(DialogResult.OK, save.DialogResult);
            Assert.Equal(Native(root + "\\reports\\run2.tws"), Native(save.FileNameForFileSaving));
            Assert.Contains("Create new directory", LoggedActions());
        }

        // In strict mode the logged-in user's rights decide; all rights include configuring.
        [Fact]
        public void InStrictModeAUserWithAllRightsMayConfigureTheDevice()
        {
            using (MorpheusDeviceDocument document = new MorpheusDeviceDocument())
            {
                // The private _activeUser field is set by reflection, so no device connection or
                // login is needed.
                typeof(MorpheusDeviceDocument).GetField("_activeUser", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(document, new User { UserRights = UserRights.RightAll });
                Assert.True(document.HasRightToConfigureMorpheus());
            }
        }

        [Fact]
        public void OutsideStrictModeFilesStayOnTheLocalDiskWithNumberedFreeNames()
        {
            // Strict mode is switched off and the library cleared inside the test itself; Dispose
            // repeats both resets afterwards.
            VrfDataServerDllClient.IsStrictMode = false;
            VrfDataServerDllClient.Library = null;
            string dir = Path.Combine(Path.GetTempPath(), "DataServerTests", Guid.NewGuid().ToString("N"));
            Assert.True(VrfDataServerDllClient.createNewDirectory(dir, "", ""));
            string file = Path.Combine(dir, "a.tws");
            XmlDocument document = new XmlDocument();
            document.LoadXml("<CONFIG />");
            string hash;
            // Writing a.tws gives the numbering below an existing file to step past; the hash
            // output is not checked.
            VrfDataServerDllClient.SaveXmlDocumentToFile(document, out hash, file, "", "", false, false);

            string name = Path.Combine(dir, "b.tws");
            // A name that does not exist comes back unchanged, with index 0.
            Assert.Equal(0, VrfDataServerDllClient.getNextFileIndexIfFileExist(ref name));
            name = file;
            // For the existing a.tws, the first numbered name offered is a_1.tws, with index 1.
            Assert.Equal(1, VrfDataServerDllClient.getNextFileIndexIfFileExist(ref name));
            Assert.Equal(Path.Combine(dir, "a_1.tws"), name);
            File.WriteAllText(Path.Combine(dir, "a_2.csv"), "");
            name = Path.Combine(dir, "a_1.csv");
            // a_1.csv is asked for while a_2.csv exists, and the answer is a_3.csv with index 3:
            // one past the highest number present, not the first gap.
            Assert.Equal(3, VrfDataServerDllClient.getNextFileIndexForFileWriting(ref name));
            Assert.Equal(Path.Combine(dir, "a_3.csv"), name);
            // The library is still null afterwards, so none of the local calls loaded the server.
            Assert.Null(VrfDataServerDllClient.Library);
        }
    }
}
