using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Verifier.Controls;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    // The commands of a connected device's Device menu, its rename, single scan, device password
    // and password change, run from the main form with the device stand-in (DeviceSessionTests' fixture).
    [Collection("Statics")]
    public class DeviceCommandTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own fixture,
        /// and the Dispose below disposes it.
        /// </summary>
        private readonly DeviceSessionTests _s = new DeviceSessionTests();

        public void Dispose()
        {
            _s.Dispose();
        }

        private MorpheusDeviceDocument Connected(string serial = "0030.102.000-00001-0", string result = DeviceSessionTests.Result)
        {
            _s.StartDevice("--serial " + serial, result);
            MorpheusDeviceDocument session = _s.Connect(serial);
            // Commands sent while the session is still busy or not yet opened would race the
            // connection, so each test starts only after both conditions hold.
            Assert.True(DeviceSessionTests.Until(() => session.IsDeviceBusy == 0 && session.Opened));
            return session;
        }

        private bool Reported(string line)
        {
            return DeviceSessionTests.Until(() => _s._kept.Contains(line));
        }

        [Fact]
        public void ScanningStartsAndStopsAndTheRecentResultComesBack()
        {
            MorpheusDeviceDocument session = Connected();
            _s.Command(session, "StartScanning");
            Assert.True(Reported("Scanning started"));
            _s.Command(session, "StopScanning");
            Assert.True(Reported("Scanning stopped"));

            _s.Command(session, "RecentScan");
            Assert.True(DeviceSessionTests.Until(() => session.Documents.OfType<ScanDocument>().Any()));
            // The recent result must come back as exactly one ScanDocument, whose human-readable
            // text equals the one in the default result.
            Assert.Equal("1234567890128", session.Documents.OfType<ScanDocument>().Single().ScanResultMapping.HumanRead);
        }

        // Each value is asked in the ValueDialog and sent in the group the session holds; the
        // device gives the number of scans back in its control dialog.
        [Fact]
        public void SettingValuesAreAskedAndKeptByTheDevice()
        {
            MorpheusDeviceDocument session = Connected();
            // Each command is paired with the group its value should be kept in; e.g. Aperture
            // with 10 must produce "Kept CONFIGDEVICE".
            SendsValue(session, "Aperture", 10, "CONFIGDEVICE");
            SendsValue(session, "SelectedGrade", 2.5m, "CONFIGCODESPEC");
            SendsValue(session, "IndividualScans", 5, "CONFIGCONTROL");
            // shown stays 0 until the handler runs, so Until waits for a nonzero value, expected
            // to be the 5 sent as IndividualScans.
            decimal shown = 0;
            _s.When<ConfigControlDialog>(d =>
            {
                shown = DeviceSessionTests.Find<NumericUpDown>(d, "numericUpDownMultiResultSize").Value;
                d.Close();
            });
            _s.Command(session, "ConfigControl");
            Assert.True(DeviceSessionTests.Until(() => shown != 0));
            _s.Check();
            Assert.Equal(5, shown);
        }

        private void SendsValue(MorpheusDeviceDocument session, string command, decimal value, string group)
        {
            // Draining the queue ensures the "Kept" line found below was produced by this command
            // and not an earlier one.
            while (_s._kept.TryDequeue(out string _)) { }
            _s.When<ValueDialog>(d =>
            {
                DeviceSessionTests.Find<NumericUpDown>(d, "textValue").Value = value;
                // The group the value goes in comes while the value is asked.
                DeviceSessionTests.Until(() => false, 1000);
                DeviceSessionTests.Click(d, "buttonOK");
            });
            _s.Command(session, command);
            // The command name is the assertion's message, showing which of the three values
            // failed.
            Assert.True(Reported("Kept " + group), command);
        }

        // With the order number asked before each measurement, Measure asks it first and the
        // device then measures with its template.
        [Fact]
        public void AMeasureAfterTheOrderNumberAskedBecomesAScanDocument()
        {
            MorpheusDeviceDocument session = Connected();
            // Output is drained so the "Kept CONFIGCOCOON" line below comes from this dialog.
            while (_s._kept.TryDequeue(out string _)) { }
            _s.When<ConfigOrdernumberDialog>(d =>
            {
                DeviceSessionTests.Find<ComboBox>(d, "comboAutoOrdernumber").SelectedIndex = 2;
                DeviceSessionTests.Click(d, "buttonOK");
            });
            _s.Command(session, "ConfigOrdernumber");
            Assert.True(Reported("Kept CONFIGCOCOON"));
            // The second handler answers the order number prompt that Measure raises before
            // measuring.
            _s.When<ConfigOrdernumberDialog>(d =>
            {
                DeviceSessionTests.Find<TextBox>(d, "textOrdernumber").Text = "PO-7";
                DeviceSessionTests.Click(d, "buttonOK");
            });
            _s.Command(session, "Measure");
            Assert.True(DeviceSessionTests.Until(() => session.Documents.OfType<ScanDocument>().Any()), string.Join("|", _s._kept));
            _s.Check();
        }

        [Fact]
        public void ALicenceActivationIsRefusedByTheDevice()
        {
            MorpheusDeviceDocument session = Connected();
            _s.When<ConfigLicenceDialog>(d =>
            {
                DeviceSessionTests.Find<TextBox>(d, "textActivationCode").Text = "1234-5678";
                DeviceSessionTests.Click(d, "buttonOK");
            });
            _s.Command(session, "Licence");
            // The refusal must show up as a message mentioning both "Config Licence" and
            // "Refused"; on failure, the messages and the output are listed.
            Assert.True(DeviceSessionTests.Until(() => DeviceSessionTests.Messages().Any(m => m.Contains("Config Licence") && m.Contains("Refused"))), string.Join("|", DeviceSessionTests.Messages()) + string.Join("|", _s._kept));
            _s.Check();
        }

        [Fact]
        public void ASavedResultIsPrintedOnTheDevice()
        {
            MorpheusDeviceDocument session = Connected();
            // The saved result is copied into the fixture's app data folder so the file dialog can
            // pick it by path.
            string file = Path.Combine(_s._appData, "lot7.tws");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Single1D.tws"), file);
            FileDialog(file);
            _s.Command(session, "PrintDocToDevice");
            // The expected line includes the current culture's LCID, so the language the device
            // reports follows the test thread's culture.
            Assert.True(Reported("Printed 1234567890128 (LANG 1, LANGUAGE " + System.Threading.Thread.CurrentThread.CurrentCulture.LCID + ")"), string.Join("|", _s._kept));
            _s.Check();
        }

        // The user types the file's path into the open or save dialog, once it shows its folder,
        // and takes it.
        private void FileDialog(string file)
        {
            // Mono's dialog refuses to save while the folder it starts in (the Desktop) is missing.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.GetDirectoryName(file));
            // ++seen > 3 holds only from the fourth time the predicate sees a common dialog form;
            // earlier matches are passed over.
            int seen = 0;
            _s.When<Form>(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm" && ++seen > 3, form =>
            {
                Control[] controls = DeviceSessionTests.All(form).ToArray();
                // The file name box is the one plain ComboBox, not a subclass, whose style is
                // DropDown; Single fails if there is not exactly one.
                controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                // Only one button may read Open or Save, so the same handler serves both the open
                // and the save dialog.
                DeviceSessionTests.Press(controls.OfType<Button>().Single(b => b.Text == "Open" || b.Text == "Save"));
            });
        }

        // The explorer hands the edited name of the device on to the session, which sends it.
        [Fact]
        public void ARenamedDeviceTakesTheNewName()
        {
            MorpheusDeviceDocument session = Connected();
            // The explorer's rename acts on the active document, so the session is made active
            // first.
            _s._form.DocumentManager.ActiveDocument = session;
            ContextMenuStrip menu = DeviceSessionTests.All(_s._form).OfType<DocumentExplorer>().Single().ContextMenuStrip;
            menu.Items["menuDocumentRename"].PerformClick();
            // The tree whose selected node's Tag is the session is the explorer's tree; its label
            // edit box appears as a child control.
            TreeView tree = DeviceSessionTests.All(_s._form).OfType<TreeView>().Single(t => t.SelectedNode != null && t.SelectedNode.Tag == session);
            Assert.True(DeviceSessionTests.Until(() => tree.Controls.OfType<TextBox>().Any(t => t.Visible)));
            tree.Controls.OfType<TextBox>().Single(t => t.Visible).Text = "Line 2";
            // EndEdit(false) commits the edited label instead of cancelling it, which hands the
            // new name to the session.
            tree.SelectedNode.EndEdit(false);

            Assert.True(Reported("Name set to Line 2"));
            Assert.True(DeviceSessionTests.Until(() => session.Device.Name == "Line 2"));
        }

        // Two single scans of one image (bottom row dark, light) on a 2D device show it the same
        // way round; the image is saved and opened again from the Device menu.
        [Fact]
        public void ASingleScanClosesItsWaitingWindowAndItsImageIsSavedAndOpened()
        {
            // The result carries a 2×2 image at 8 bits per value, so each scan returns the same
            // small, known picture.
            MorpheusDeviceDocument session = Connected(DeviceSessionTests.Serial2D, "<VERIFIER><SYMBOLRESULT><STATUS TYPE='256'/><SCAN><HEADER SERIALNO='" + DeviceSessionTests.Serial2D + "'/>" +
                "<DATA TYPE='Image' BITPERVALUE='8' WIDTH='2' HEIGHT='2'>AAAA/w==</DATA></SCAN></SYMBOLRESULT></VERIFIER>");
            DeviceLiveImageControl live = DeviceSessionTests.Find<DeviceLiveImageControl>((Control)session.View, "deviceLiveImageControl");
            // The canvas is a private field of the live image control, so it is read by
            // reflection.
            OverlayLiveImageCanvas canvas = (OverlayLiveImageCanvas)typeof(DeviceLiveImageControl).GetField("_canvas", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(live);
            int[] bottomLeft = new int[2];
            for (int scan = 0; scan < 2; scan++)
            {
                // The bitmap shown before the click is kept so the wait below can tell that a new
                // image has replaced it.
                System.Drawing.Bitmap before = canvas.ImageScan;
                DeviceSessionTests.Click(live, "buttonScan");
                Assert.True(Reported("TargetGUI DoScan"));
                Assert.True(DeviceSessionTests.Until(() => live.PictureType == PictureType.Scan && canvas.ImageScan != null && canvas.ImageScan != before));
                // Each scan must also close its waiting dialog within 3000.
                Assert.True(DeviceSessionTests.Until(() => !Application.OpenForms.OfType<ActionWaitingWithTimeOutDialog>().Any(), 3000));
                // Pixel (0, 1) is the bottom-left of the 2×2 image; its red value is compared
                // across both scans.
                bottomLeft[scan] = canvas.ImageScan.GetPixel(0, 1).R;
            }
            // Equal values show both scans drew the image the same way round.
            Assert.Equal(bottomLeft[0], bottomLeft[1]);

            string file = Path.Combine(_s._appData, "scan.xml");
            FileDialog(file);
            _s.Command(session, "Save2DImage");
            // The saved file is XML whose SCAN/DATA keeps the image width of 2.
            Assert.Equal("2", new XmlDocument { InnerXml = File.ReadAllText(file) }.SelectSingleNode("//SCAN/DATA/@WIDTH").Value);
            // The same path is chosen again, now in the open dialog.
            FileDialog(file);
            _s.Command(session, "Open2DImage");
            Assert.Equal(PictureType.ScanFile, live.PictureType);
        }

        // The device refuses the login without its password; the password asked for connects it.
        [Fact]
        public void TheDevicePasswordAskedForConnectsTheDevice()
        {
            _s.When<PasswordDialog>(d =>
            {
                DeviceSessionTests.Find<TextBox>(d, "textPassword").Text = "secret";
                DeviceSessionTests.Click(d, "buttonOK");
            });
            _s.StartDevice("--password secret");
            _s.Connect();
            Assert.True(DeviceSessionTests.Until(() => _s._form.DocumentManager.Documents.OfType<MorpheusDeviceDocument>().Any(d => d.Opened && d.IsDeviceBusy == 0)));
            _s.Check();
            // Answering the password must leave a single session, not a second device document.
            Assert.Single(_s._form.DocumentManager.Documents.OfType<MorpheusDeviceDocument>());
        }

        // The logged-in user changes his own password: in the password dialog (with him as the
        // active user) and with the Change My Password command.
        [Fact]
        public void TheLoggedInUserChangesHisPassword()
        {
            File.WriteAllText(Path.Combine(_s._appData, "users.xml"), "<USERLIST DEACTIVATED='0'><USER NAME='anna' PASSWORD='1234' TYPE='2'/></USERLIST>");
            _s.StartDevice("--users \"" + Path.Combine(_s._appData, "users.xml") + "\"");
            MorpheusDeviceDocument session = _s.Connect();
            MorpheusDeviceView view = (MorpheusDeviceView)session.View;
            Assert.True(DeviceSessionTests.Until(() => DeviceSessionTests.Find<Panel>(view, "panelLogin").Visible));
            DeviceSessionTests.Find<ComboBox>(view, "comboBoxUserName").SelectedItem = "anna";
            DeviceSessionTests.Find<TextBox>(view, "textBoxPassword").Text = "1234";
            DeviceSessionTests.Click(view, "buttonLoginInPanel");
            Assert.True(DeviceSessionTests.Until(() => _s._form.DocumentManager.ActiveUser != null && _s._form.DocumentManager.ActiveUser.Name == "anna"));

            // changeMine stays null until the handler has read the radio button.
            bool? changeMine = null;
            _s.When<ConfigPassWordDialog>(d =>
            {
                changeMine = DeviceSessionTests.Find<RadioButton>(d, "radioChangeUserPassword").Enabled;
                d.Close();
            });
            _s.Command(session, "PassWord");
            Assert.True(DeviceSessionTests.Until(() => changeMine != null));
            // With anna logged in, changing her own password is offered in the dialog.
            Assert.True(changeMine);

            // The old password and the new one typed twice let the change go through.
            _s.When<ChangePasswordDialog>(d =>
            {
                DeviceSessionTests.Find<TextBox>(d, "textOldPassword").Text = "1234";
                DeviceSessionTests.Find<TextBox>(d, "textNewPassword").Text = "5678";
                DeviceSessionTests.Find<TextBox>(d, "textConfirmPassword").Text = "5678";
                DeviceSessionTests.Click(d, "buttonOK");
            });
            _s.Command(session, "ChangePassword");
            Assert.True(DeviceSessionTests.Until(() => DeviceSessionTests.Messages().Contains("Password has been changed.")));
            _s.Check();

            // Logging out must clear the active user.
            DeviceSessionTests.Click(view, "buttonLogout");
            Assert.True(DeviceSessionTests.Until(() => _s._form.DocumentManager.ActiveUser == null));
        }
    }
}
