/*
 * Drives the options dialog of a shown TransWin32Form through its real controls and checks what
 * reaches Configuration. Each test opens the dialog with Options. Options registers a handler
 * through When and then clicks the Extras menu item, so the handler works the modal dialog while
 * that click is still running. A watchdog timer closes anything left open after 30 seconds.
 * Handler failures are gathered in _failure and rethrown once the click returns. Restart disposes
 * and reloads Configuration, so assertions made after it read back what was persisted, as a new
 * program start would.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Verifier.Controls;
using Verifier.Device;
using Verifier.Settings;
using Xunit;

namespace Verifier.Tests
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel with each other. These tests need that
    /// because Configuration, Localizator and XDG_CONFIG_HOME are process-wide.
    /// </summary>
    [Collection("Statics")]
    public class OptionsTests : IDisposable
    {
        private const string Section = "/CONFIG/VERIFIER/TRANSWIN32";
        /// <summary>
        /// xUnit creates a new instance for each test, so the Guid gives each test its own folder,
        /// which Dispose deletes.
        /// </summary>
        private readonly string _appData = Path.Combine(Path.GetTempPath(), "OptionsTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved so Dispose can restore it. It is null when the variable was unset, and setting
        /// null removes the variable again.
        /// </summary>
        private readonly string _oldAppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        /// <summary>
        /// Holds the first exception raised inside a handler. It is never reset, so once it is set,
        /// every later Options call in the same test throws.
        /// </summary>
        private Exception _failure;

        // The program's start reads the shipped configuration; here into a folder of its own.
        public OptionsTests()
        {
            // Set before Restart so that Configuration.Initialize already sees the test folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _appData);
            Restart();
        }

        public void Dispose()
        {
            // Configuration is disposed before the folder it writes into is deleted.
            Configuration.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldAppData);
            Directory.Delete(_appData, true);
        }

        private static void Restart()
        {
            // Disposing before Initialize lets the same process load the configuration a second
            // time, as a fresh start.
            Configuration.Dispose();
            Configuration.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml"), Section, true, false);
        }

        private static T Get<T>(Control parent, string name) where T : Control
        {
            // Find with true searches all nested children. Single throws unless exactly one
            // control has the name, and the cast throws if that control is not a T.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static ToolStripMenuItem Menu(Form form, string name)
        {
            // Only top-level items and their direct drop-down items are searched. Every top-level
            // item must be a ToolStripMenuItem, or the foreach cast throws.
            foreach (ToolStripMenuItem menu in form.MainMenuStrip.Items)
            {
                if (menu.Name == name)
                    return menu;
                foreach (ToolStripItem item in menu.DropDownItems)
                    if (item.Name == name)
                        return (ToolStripMenuItem)item;
            }
            throw new ArgumentException(name);
        }

        /// <summary>
        /// Answers the first shown form that matches with act (DeviceSessionTests.Answer); a
        /// failure is kept for Check.
        /// </summary>
        private void When(Func<Form, bool> match, Action<Form> act)
        {
            // The ?? keeps the earliest failure, so a follow-on error from a broken dialog cannot
            // hide its cause.
            DeviceSessionTests.Answer(match, act, ex => _failure = _failure ?? ex);
        }

        /// <summary>
        /// Answers the next message box with its default button and hands on its text.
        /// </summary>
        private void WhenMessage(Action<string> text)
        {
            // Matching the exact type Form leaves out dialog classes derived from Form, such as
            // OptionsDialog, so only plain forms holding a RichTextBox are answered.
            When(f => f.GetType() == typeof(Form) && f.Controls.OfType<RichTextBox>().Any(), f =>
            {
                text(f.Controls.OfType<RichTextBox>().Single().Text);
                DeviceSessionTests.Press(f.AcceptButton);
            });
        }

        /// <summary>
        /// Opens the options as the Extras menu does and lets drive work the dialog.
        /// </summary>
        private void Options(TransWin32Form form, Action<OptionsDialog> drive)
        {
            // The answer must be registered before the menu click, because the code after the
            // click treats the dialog as already closed.
            When(f => f is OptionsDialog, f => drive((OptionsDialog)f));
            // A dialog left open (a refused OK) is closed, and the test fails.
            Timer watchdog = new Timer();
            // A Windows Forms Timer ticks on the UI thread, so it still fires while the modal
            // dialog's message loop runs; 30000 ms is 30 seconds.
            watchdog.Interval = 30000;
            watchdog.Tick += (s, e) =>
            {
                // Stopping first makes the tick act only once.
                watchdog.Stop();
                _failure = _failure ?? new TimeoutException("A dialog stayed open");
                // The main form is spared. Reverse closes the newest form first, for example a
                // message box before the options dialog under it. ToList copies the list, because
                // closing forms changes OpenForms during the loop.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).Reverse().ToList())
                    open.Close();
            };
            watchdog.Start();
            Menu(form, "menuExtrasOptions").PerformClick();
            watchdog.Stop();
            // Wrapping the stored failure places it within the dialog session while keeping the
            // handler's own exception as the inner one.
            if (_failure != null)
                throw new Exception("While the dialog was open", _failure);
        }

        private static void SelectType(Form add, DeviceTypes type)
        {
            ComboBox types = Get<ComboBox>(add, "comboDeviceType");
            // IndexOf returns -1 for text that is not in the list, and SelectedIndex -1 clears the
            // selection instead of throwing.
            types.SelectedIndex = types.Items.IndexOf(DeviceType.Text(type));
        }

        /// <summary>
        /// Brings the devices page to the front, as the user does before working its list.
        /// </summary>
        private static ListView DevicesPage(OptionsDialog dialog)
        {
            TabControl tabs = Get<TabControl>(dialog, "tabOptions");
            // Single throws if the devices page is not among the tab pages.
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Name == "tabpageDevices");
            // DoEvents lets the messages from the tab switch be handled before the list is read.
            Application.DoEvents();
            return Get<ListView>(dialog, "listDevices");
        }

        private static void Click(Control parent, string button)
        {
            DeviceSessionTests.Click(parent, button);
        }

        /// <summary>
        /// Sets one value each on the view, file, print and CSV pages, saves with OK, checks the
        /// raw user XML after a restart, and then checks that a new dialog shows the same values.
        /// </summary>
        [Fact]
        public void ViewFilePrintAndCsvPagesAreSavedAndShownAfterRestart()
        {
            // The data path lies under _appData, so Dispose removes it.
            string data = Path.Combine(_appData, "Data");
            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                Options(form, dialog =>
                {
                    OptionsViewControl view = Get<OptionsViewControl>(dialog, "optionsViewControl");
                    view.SingleModeActive = true;
                    view.DefaultSingleViewType = ViewTypes.Text;
                    OptionsFileControl file = Get<OptionsFileControl>(dialog, "optionsFileControl");
                    file.DataPath = data;
                    file.ActivateAutosaveData = true;
                    file.AutosaveFileIsSimpleSetting = false;
                    file.AutosaveFileExpertMarcoString = SpecialSymbols.FileNameMarco_Date + "_" + SpecialSymbols.FileNameMarco_OrderNumber;
                    OptionsPrintControl print = Get<OptionsPrintControl>(dialog, "optionsPrintControl");
                    print.ShowHistogram = false;
                    print.PageRandTop = 10;
                    Get<RadioButton>(dialog, "radioColumnsManually").Checked = true;
                    Get<TextBox>(dialog, "textColumns").Text = "Decode\r\nSC Grade";
                    Click(dialog, "buttonOK");
                });
                form.Close();
            }

            // Assertions from here on see only what OK persisted, not the state of the closed
            // form.
            Restart();
            XmlNode user = Configuration.User.Xml;
            Assert.Equal("True", user["VIEW"].Attributes["SINGLEMODE"].Value);
            Assert.Equal("Text", user["VIEW"].Attributes["SINGLEVIEW"].Value);
            Assert.Equal(data, user["DOCUMENTS"].Attributes["PATH"].Value);
            Assert.Equal("%#D%_%#O%", user["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEEXPERTMARCO"].Value);
            Assert.Equal("Decode,SC Grade", user["CSVEXPORT"]["COLUMNS"].Attributes["DEFINE"].Value);
            // The second dialog confirms that the stored values load back into the controls. It
            // closes with Cancel so nothing is written again.
            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                Options(form, dialog =>
                {
                    Assert.Equal(ViewTypes.Text, Get<OptionsViewControl>(dialog, "optionsViewControl").DefaultSingleViewType);
                    OptionsFileControl file = Get<OptionsFileControl>(dialog, "optionsFileControl");
                    Assert.True(file.ActivateAutosaveData);
                    Assert.False(file.AutosaveFileIsSimpleSetting);
                    OptionsPrintControl print = Get<OptionsPrintControl>(dialog, "optionsPrintControl");
                    Assert.False(print.ShowHistogram);
                    Assert.Equal(10, print.PageRandTop);
                    OptionsCSVExportControl csv = Get<OptionsCSVExportControl>(dialog, "optionsCSVExportControl");
                    Assert.Equal(CSVExportConfigModes.Manually, csv.CSVExportConfigureMode);
                    Assert.Equal("Decode,SC Grade", csv.ColumnsDefine);
                    Click(dialog, "buttonCancel");
                });
                form.Close();
            }
        }

        /// <summary>
        /// A device removed in the dialog and a changed view option must both be dropped on Cancel.
        /// </summary>
        [Fact]
        public void CancelKeepsTheSettingsAndTheDevices()
        {
            // The device is written into Config before the form exists, so the dialog lists it as
            // Items[0].
            SettingFile.InsertNode(Configuration.Config.Document, Configuration.Config["DEVICES"], "DEVICE");
            Configuration.Config.KeyNode = Configuration.Config["DEVICES"]["DEVICE"];
            Configuration.Config.EditAttribute("NAME", "Home");
            Configuration.Config.EditAttribute("TYPE", "Broadcast");
            // A snapshot of the whole DEVICES node, compared again after Cancel.
            string devices = Configuration.Config["DEVICES"].OuterXml;
            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                Options(form, dialog =>
                {
                    Get<OptionsViewControl>(dialog, "optionsViewControl").SingleModeActive = true;
                    DevicesPage(dialog).Items[0].Selected = true;
                    // The confirmation answer is registered before the remove button is clicked.
                    When(f => f is RemoveDeviceDialog, f => Click(f, "buttonYes"));
                    Click(dialog, "buttonRemoveDevice");
                    // The empty list shows that the removal took effect inside the dialog only.
                    Assert.Empty(Get<ListView>(dialog, "listDevices").Items);
                    Click(dialog, "buttonCancel");
                });
                form.Close();
            }
            // A missing SINGLEMODE attribute shows that Cancel wrote no view setting.
            Assert.Null(Configuration.User.Xml["VIEW"].Attributes["SINGLEMODE"]);
            Assert.Equal(devices, Configuration.Config["DEVICES"].OuterXml);
        }

        /// <summary>
        /// Points the application's language index at a two-language set in the test folder, picks
        /// German in the dialog, and expects the running form to be relabelled and the choice kept
        /// after a restart.
        /// </summary>
        [Fact]
        public void LanguagePageSwitchesTheLanguage()
        {
            // English falls back to the first index loaded in the process: the shipped one.
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language", "index.xml");
            Localizator.LanguageIndexFile = shipped;
            string folder = Path.Combine(_appData, "language");
            Directory.CreateDirectory(folder);
            // The index lists the English file and the German file by LCID.
            File.WriteAllText(Path.Combine(folder, "index.xml"),
                "<DICTIONARY><INDEX><ITEM LCID=\"1033\" NAME=\"English\" FILE=\"en.xml\"/><ITEM LCID=\"1031\" NAME=\"Deutsch\" FILE=\"de.xml\"/></INDEX></DICTIONARY>");
            File.WriteAllText(Path.Combine(folder, "en.xml"), "<DICTIONARY><LANGUAGE LCID=\"1033\" NAME=\"English\"/></DICTIONARY>");
            // The German dictionary translates only the Extras menu key, so that menu's text
            // proves the switch.
            File.WriteAllText(Path.Combine(folder, "de.xml"),
                "<DICTIONARY><LANGUAGE LCID=\"1031\" NAME=\"Deutsch\"><ITEM KEY=\"TransWin32Form.menuMain.menuExtras\" VALUE=\"Extras (de)\"/></LANGUAGE></DICTIONARY>");
            // EditAttribute writes to the KeyNode set just before it, here the application's
            // CULTURE node.
            Configuration.Config.KeyNode = Configuration.Application.Xml["CULTURE"];
            Configuration.Config.EditAttribute("LANGUAGEINDEX", Path.Combine(folder, "index.xml"));
            try
            {
                using (TransWin32Form form = new TransWin32Form())
                {
                    form.Show();
                    Options(form, dialog =>
                    {
                        Get<OptionsLanguageControl>(dialog, "optionsLanguageControl").Language = new CultureInfo(1031);
                        Click(dialog, "buttonOK");
                    });
                    // The new language is applied at once to the form that is already open,
                    // without a restart.
                    Assert.Equal(1031, Localizator.Dictionary.CurrentLanguage.LCID);
                    Assert.Equal("Extras (de)", Menu(form, "menuExtras").Text);
                    form.Close();
                }
                Restart();
                // The choice is stored as the LCID in the user configuration.
                Assert.Equal("1031", Configuration.User.Xml["CULTURE"].Attributes["LCID"].Value);
            }
            finally
            {
                // Localizator state outlives the test, so the shipped index and English are
                // restored even when an assertion fails.
                Localizator.LanguageIndexFile = shipped;
                Localizator.Dictionary.CurrentLanguage = new CultureInfo(1033);
            }
        }

        /// <summary>
        /// Covers adding a default-type device and a DevMLV network device, the broadcast timeout,
        /// the Devices menu, and removal in a second session.
        /// </summary>
        [Fact]
        public void DevicesAreAddedEditedRemovedAndOfferedInTheDevicesMenu()
        {
            // A discovery entry as the browse dialog keeps it.
            XmlNode discovery = SettingFile.InsertNode(Configuration.Config.Document, Configuration.Config["DEVICES"], "DEVICE");
            Configuration.Config.KeyNode = discovery;
            Configuration.Config.EditAttribute("NAME", "Discovery");
            Configuration.Config.EditAttribute("TYPE", "BRARIVODiscovery");
            // The starting value 4000 is later expected to read 3000.
            Configuration.Config.EditAttribute("TIMEOUT", "4000");
            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                Options(form, dialog =>
                {
                    ListView list = DevicesPage(dialog);
                    Get<NumericUpDown>(dialog, "textBroadcastResponseTimeout").Value = 3000;
                    When(f => f is NewDeviceDialog, f =>
                    {
                        // With no type chosen, the add dialog offers Broadcast. Accepting it
                        // unchanged yields the entry named "Local Device" that the later checks
                        // find.
                        Assert.Equal(DeviceTypes.Broadcast, ((NewDeviceDialog)f).SelectedDeviceType);
                        Click(f, "buttonOK");
                    });
                    Click(dialog, "buttonAddDevice");
                    When(f => f is NewDeviceDialog, f =>
                    {
                        SelectType(f, DeviceTypes.DevMLV);
                        ((NewDeviceDialog)f).DeviceName = "MLV";
                        Click(f, "buttonOK");
                    });
                    Click(dialog, "buttonAddDevice");
                    // The newly added device becomes the selected row; its type text is in column
                    // 1.
                    Assert.Equal("MLV", list.SelectedItems[0].Text);
                    Assert.Equal(DeviceType.Text(DeviceTypes.DevMLV), list.SelectedItems[0].SubItems[1].Text);
                    // The network client control edits the selected device, here MLV.
                    ConfigDeviceNetworkClientControl client = Get<ConfigDeviceNetworkClientControl>(dialog, "ConfigDeviceNetworkClientControl");
                    Get<TextBox>(client, "textHostName").Text = "127.0.0.1";
                    Get<NumericUpDown>(client, "textIPPort").Value = 10052;
                    Click(dialog, "buttonOK");
                });
                // Sorting makes the check independent of menu order. The menu holds the discovery
                // entry and both added devices.
                Assert.Equal(new[] { "Discovery", "Local Device", "MLV" }, Menu(form, "menuDevices").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).OrderBy(t => t));
                form.Close();
            }

            Restart();
            XmlNode devices = Configuration.Config["DEVICES"];
            // The dialog's broadcast response timeout was written into the discovery entry,
            // changing 4000 to 3000.
            Assert.Equal("3000", devices.SelectSingleNode("DEVICE[@NAME='Discovery' and @TYPE='BRARIVODiscovery']/@TIMEOUT").Value);
            Assert.NotNull(devices.SelectSingleNode("DEVICE[@NAME='Local Device' and @TYPE='Broadcast']"));
            XmlNode mlv = devices.SelectSingleNode("DEVICE[@NAME='MLV']");
            // DevMLV is stored with the TYPE and SERIALNO given here, not under its list text.
            Assert.Equal("Morpheus", mlv.Attributes["TYPE"].Value);
            Assert.Equal("0030.025.000-00000-4", mlv.Attributes["SERIALNO"].Value);
            Assert.Equal("127.0.0.1", mlv.Attributes["HOSTNAME"].Value);
            Assert.Equal("10052", mlv.Attributes["IPPORT"].Value);

            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                Options(form, dialog =>
                {
                    ListView list = DevicesPage(dialog);
                    Assert.Equal(3, list.Items.Count);
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "Local Device").Selected = true;
                    When(f => f is RemoveDeviceDialog, f => Click(f, "buttonYes"));
                    Click(dialog, "buttonRemoveDevice");
                    Click(dialog, "buttonOK");
                });
                // The menu shrinks from three entries to two as soon as OK closes the dialog.
                Assert.Equal(2, Menu(form, "menuDevices").DropDownItems.Count);
                form.Close();
            }
            Assert.Null(Configuration.Config["DEVICES"].SelectSingleNode("DEVICE[@NAME='Local Device']"));
        }

        /// <summary>
        /// A first OK refused by validation must not lose or double the device edits made before
        /// it, once a second OK succeeds.
        /// </summary>
        [Fact]
        public void OkAfterARefusedOkSavesTheDeviceChanges()
        {
            foreach (string[] device in new[] { new[] { "Discovery", "BRARIVODiscovery" }, new[] { "Home", "Broadcast" } })
            {
                Configuration.Config.KeyNode = SettingFile.AddNode(Configuration.Config.Document, Configuration.Config["DEVICES"], "DEVICE");
                Configuration.Config.EditAttribute("NAME", device[0]);
                Configuration.Config.EditAttribute("TYPE", device[1]);
            }
            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                Options(form, dialog =>
                {
                    // Home is removed first; then Discovery is selected before the timeout is
                    // changed.
                    DevicesPage(dialog).Items.Cast<ListViewItem>().Single(i => i.Text == "Home").Selected = true;
                    When(f => f is RemoveDeviceDialog, f => Click(f, "buttonYes"));
                    Click(dialog, "buttonRemoveDevice");
                    DevicesPage(dialog).Items.Cast<ListViewItem>().Single(i => i.Text == "Discovery").Selected = true;
                    Get<NumericUpDown>(dialog, "textBroadcastResponseTimeout").Value = 3000;
                    // No columns file is chosen, so the first OK is refused and the dialog stays.
                    Get<RadioButton>(dialog, "radioColumnsFromFile").Checked = true;
                    // The empty handler only lets the error message be closed with its default
                    // button.
                    WhenMessage(text => { });
                    Click(dialog, "buttonOK");
                    // Default columns need no file, so the second OK is accepted.
                    Get<RadioButton>(dialog, "radioColumnsDefault").Checked = true;
                    Click(dialog, "buttonOK");
                });
                form.Close();
            }
            XmlNode devices = Configuration.Config["DEVICES"];
            Assert.Equal("3000", devices.SelectSingleNode("DEVICE[@NAME='Discovery']/@TIMEOUT").Value);
            // Single shows that the two OK clicks did not write the discovery entry twice.
            Assert.Single(devices.SelectNodes("DEVICE[@NAME='Discovery']"));
            Assert.Null(devices.SelectSingleNode("DEVICE[@NAME='Home']"));
        }

        /// <summary>
        /// Checks that the add dialog refuses a blank name and a name already in use, and that the
        /// port field rejects a value above its range.
        /// </summary>
        [Fact]
        public void EmptyOrUsedDeviceNameAndPortOutOfRangeAreRefused()
        {
            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                // The message texts are captured into outer locals and asserted after the dialog
                // has closed.
                string empty = null;
                string used = null;
                Options(form, dialog =>
                {
                    DevicesPage(dialog);
                    When(f => f is NewDeviceDialog, f =>
                    {
                        NewDeviceDialog add = (NewDeviceDialog)f;
                        // A single space counts as no input.
                        add.DeviceName = " ";
                        WhenMessage(text => empty = text);
                        Click(add, "buttonOK");
                        // After the refusal the add dialog is still shown, so the same dialog is
                        // corrected and accepted.
                        Assert.True(add.Visible);
                        add.DeviceName = "MLV";
                        SelectType(add, DeviceTypes.DevMLV);
                        Click(add, "buttonOK");
                    });
                    Click(dialog, "buttonAddDevice");
                    When(f => f is NewDeviceDialog, f =>
                    {
                        ((NewDeviceDialog)f).DeviceName = "MLV";
                        WhenMessage(text => used = text);
                        Click(f, "buttonOK");
                        // After the refusal the dialog is left with Cancel.
                        Click(f, "buttonCancel");
                    });
                    Click(dialog, "buttonAddDevice");
                    NumericUpDown port = Get<NumericUpDown>(dialog, "textIPPort");
                    // The NumericUpDown.Value setter throws ArgumentOutOfRangeException outside
                    // Minimum to Maximum. The value stays at 10051.
                    Assert.Throws<ArgumentOutOfRangeException>(() => port.Value = 70000);
                    Assert.Equal(10051, port.Value);
                    Click(dialog, "buttonCancel");
                });
                // Only the start of each message is compared.
                Assert.StartsWith("Invalid input. No input in the field.", empty);
                Assert.StartsWith("This device name has been already taken", used);
                form.Close();
            }
        }

        /// <summary>
        /// Shows that the permissions page appears only with DEVELOPER, that it reflects the
        /// permission nodes, and that unchecking a flag removes its node after a restart.
        /// </summary>
        [Fact]
        public void PermissionsPageShowsTheUsersPermissionNodes()
        {
            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                // Without DEVELOPER the page is not offered.
                Options(form, dialog =>
                {
                    Assert.DoesNotContain(Get<TabControl>(dialog, "tabOptions").TabPages.Cast<TabPage>(), p => p.Name == "tabpagePermissions");
                    Click(dialog, "buttonCancel");
                });

                string permissions = "<DEVELOPER/><TRACENETWORKACTIVITY/>";
                // Both the parsed permissions and the PermissionNode XML are set to the same two
                // elements.
                Configuration.User.RefreshPermission(permissions);
                Configuration.User.PermissionNode.InnerXml = permissions;
                Options(form, dialog =>
                {
                    OptionsPermissionControl page = Get<OptionsPermissionControl>(dialog, "optionsPermissionControl");
                    Assert.True(page.IsDeveloper);
                    Assert.True(page.TraceNetworkActivity);
                    // A permission with no node reads as false.
                    Assert.False(page.TraceLocalization);
                    page.TraceNetworkActivity = false;
                    Click(dialog, "buttonOK");
                });
                form.Close();
            }
            Restart();
            Assert.NotNull(Configuration.User.PermissionNode["DEVELOPER"]);
            Assert.Null(Configuration.User.PermissionNode["TRACENETWORKACTIVITY"]);
        }

        [Fact]
        public void ServiceControlerShowsTheInstallersError()
        {
            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                string caption = null;
                // The message-box answer is registered inside the service dialog's answer, before
                // Install is clicked, so it catches the box that the click opens.
                When(f => f is ServiceControlerDialog, f =>
                {
                    When(m => m.GetType() == typeof(Form) && m.Controls.OfType<RichTextBox>().Any(), m =>
                    {
                        caption = m.Text;
                        m.Close();
                    });
                    Click(f, "btnInstall");
                    // Closing the service dialog lets PerformClick below return.
                    f.Close();
                });
                Menu(form, "menuExtrasServiceControler").PerformClick();
                // This test does not go through Options, so handler failures are checked here
                // directly.
                Assert.Null(_failure);
                Assert.StartsWith("Install 'Service Morpheus' threw", caption);
                form.Close();
            }
        }

        /// <summary>
        /// Reads the device type list of the add dialog after ScanDocumentTests.LoadLanguage and
        /// compares texts and order.
        /// </summary>
        [Fact]
        public void AddListNamesTheDeviceTypesFromTheLanguageFile()
        {
            ScanDocumentTests.LoadLanguage();
            using (TransWin32Form form = new TransWin32Form())
            {
                form.Show();
                object[] types = null;
                Options(form, dialog =>
                {
                    DevicesPage(dialog);
                    When(f => f is NewDeviceDialog, f =>
                    {
                        types = Get<ComboBox>(f, "comboDeviceType").Items.Cast<object>().ToArray();
                        Click(f, "buttonCancel");
                    });
                    Click(dialog, "buttonAddDevice");
                    Click(dialog, "buttonCancel");
                });
                Assert.Equal(new object[] { "Broadcast", "DevCK4", "LD3", "DevLD4", "MLV", "SC3", "DevMLVCube" }, types);
                form.Close();
            }
        }
    }
}
