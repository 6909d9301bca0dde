/*
 * Runs the main window, TransWin32Form, against a MorpheusDeviceStub process on loopback and
 * drives it the way a user would: the Devices menu, the explorer's Device menu, and the dialogs
 * those open. Each test instance gets a free TCP port, a temporary directory set as
 * XDG_CONFIG_HOME, and a configuration with one Morpheus entry pointing at that port. StartDevice
 * launches the process and collects its output lines in _kept. Connect opens the window and the
 * session. Dialogs are modal and block the test, so answers for them are registered beforehand
 * with When. Answer's WinForms timers then act on them from inside their own message loop and
 * record any failure, and Check rethrows it. Until pumps messages while the test waits for a
 * result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Verifier.Controls;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    // The device session (MorpheusDeviceDocument) as the main program joins it: the Devices menu connects the device
    // stand-in (stubs/MorpheusDevice) and shows its MorpheusDeviceView.
    [Collection("Statics")]
    public class DeviceSessionTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own port, used both for the configured entry and for the stub's
        /// --port.
        /// </summary>
        internal readonly int Port = FreePort();
        internal readonly string _appData = Path.Combine(Path.GetTempPath(), "DeviceSessionTests" + Guid.NewGuid().ToString("N"));
        private readonly string _oldAppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private Process _stub;
        // What the device stand-in reports: "Kept CONFIG..." for each configuration it receives.
        internal readonly System.Collections.Concurrent.ConcurrentQueue<string> _kept = new System.Collections.Concurrent.ConcurrentQueue<string>();
        internal TransWin32Form _form;

        /// <summary>
        /// A listener on port 0 gets a free port from the system; stopping it releases the port for
        /// the stub to bind.
        /// </summary>
        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // The main program's configuration with one device entry that points at the stand-in.
        public DeviceSessionTests()
        {
            // The old value is kept in _oldAppData and restored by Dispose, and the directory is
            // deleted there.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _appData);
            Directory.CreateDirectory(_appData);
            Configuration.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml"), "/CONFIG/VERIFIER/TRANSWIN32", true, false);
            // Adds a DEVICE entry under DEVICES and fills it through EditAttribute, which works on
            // KeyNode. That is why KeyNode is set first.
            XmlNode device = SettingFile.InsertNode(Configuration.Config.Document, Configuration.Config["DEVICES"], "DEVICE");
            Configuration.Config.KeyNode = device;
            Configuration.Config.EditAttribute("NAME", "Line 1");
            Configuration.Config.EditAttribute("TYPE", "Morpheus");
            Configuration.Config.EditAttribute("SERIALNO", "0030.102.000-00001-0");
            // HOSTNAME and IPPORT point at loopback and this instance's Port, where StartDevice
            // later runs the stub.
            Configuration.Config.EditAttribute("HOSTNAME", "127.0.0.1");
            Configuration.Config.EditAttribute("IPPORT", Port.ToString());
        }

        /// <summary>
        /// Timers go first so that no answer ticks on a form being torn down. Remaining open forms
        /// are closed, and the stub is killed if still running. The static Configuration is then
        /// disposed before the environment variable is restored and the temporary directory
        /// removed.
        /// </summary>
        public void Dispose()
        {
            foreach (Timer answer in _answers)
                answer.Dispose();
            if (_form != null)
                _form.Dispose();
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Close();
            if (_stub != null && !_stub.HasExited)
                _stub.Kill();
            Configuration.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldAppData);
            Directory.Delete(_appData, true);
        }

        // The configuration the device holds: what its dialogs read.
        internal const string DeviceConfig =
            "<VERIFIER><CONFIGDEVICE><DEVICES ACTIVE='Head 1'><DEVICE NAME='Head 1' TYPE='DevLD3' APERTURE='6'>" +
            "<CALIBRATE WHITECALIB='80' BLACKCALIB='5' VALIDATION='1'/></DEVICE></DEVICES></CONFIGDEVICE>" +
            "<CONFIGCONTROL><CONTROL MULTIRESULTSIZE='10' COUNTUNDECODED='0'/><PASSWORD PWD='' PROTECTCALIBRATION='0'/></CONFIGCONTROL>" +
            "<CONFIGDECODE><DECODING ORDERSELECT='1' DEFAULTDIRECTION='1' TRYREVERSE='0' TRYINVERS='0'/><AVAILABLECODES>101;104;122;</AVAILABLECODES>" +
            "<SINGLEORDER>101;</SINGLEORDER><MATCHORDER>101;122;</MATCHORDER><DEFAULTMATCHORDER>101;104;122;</DEFAULTMATCHORDER>" +
            "<CODEORDER>101;104;122;</CODEORDER><CODES><EAN ADDONS='0'/></CODES></CONFIGDECODE>" +
            "<CONFIGVERIFY><GENERAL ANSI='0' USESYMBOLOGYMODSIZEACTION='0'/><DETAIL UNIT='0'/><CODES><CODE2OF5INT CHECKDIGIT='0' ANSI='0'/></CODES></CONFIGVERIFY>" +
            "<CONFIGCODESPEC><NOMINAL GRADE='25'/><SC ACTION='15' ERRMAX='200' ERRMIN='80' MASK='51'/></CONFIGCODESPEC>" +
            "<CONFIGPRINTER><PRINTCONFIG><SINGLESCAN ISO='1' OPTIONAL='0' TABLE='0' GRAPHICS='0'/></PRINTCONFIG></CONFIGPRINTER>" +
            "<CONFIGSYSTEM/><CONFIGPROFILES><PROFILES ACTIVE='' ENCODE='Utf8'/></CONFIGPROFILES></VERIFIER>";

        /// <summary>
        /// Writes the result and configuration files into the temporary directory and starts the
        /// stub with Port and those paths. --udp 0 goes before the extra arguments, which can carry
        /// their own --udp. A null config still writes the file but leaves out --config. Each
        /// output line is queued in _kept, and the call fails if the port is not listening within
        /// 20 s.
        /// </summary>
        internal void StartDevice(string arguments, string result = Result, string config = DeviceConfig)
        {
            File.WriteAllText(Path.Combine(_appData, "result.xml"), result);
            File.WriteAllText(Path.Combine(_appData, "device.xml"), config);
            if (config != null)
                arguments += " --config \"" + Path.Combine(_appData, "device.xml") + "\"";
            _stub = DeviceStubTests.Mono(DeviceStubTests.Built("stubs/MorpheusDevice", "MorpheusDeviceStub.exe"),
                "--port " + Port + " --udp 0 --result \"" + Path.Combine(_appData, "result.xml") + "\" " + arguments,
                (s, e) => _kept.Enqueue(e.Data));
            Assert.True(DeviceStubTests.WaitFor(() => DeviceStubTests.Listening(Port), 20000));
        }

        /// <summary>
        /// The measure result the stub returns by default; the tests check its HUMANREAD value on
        /// the ScanDocument a measure produces.
        /// </summary>
        internal const string Result =
            "<VERIFIER><SYMBOLRESULT><VALUEBASES GRADE='10' REFLEXION='2' METRIC='1000'/><STATUS TYPE='1' LIGHT='1'/>" +
            "<SCAN><HEADER APERTURE='6' WAVELENGTH='670' DATE='09-05-06' TIME='08-46-46' NUMBER='0' SERIALNO='0030.102.000-00001-0'/>" +
            "<CALIB FACTOR='8000'/><DATA TYPE='Profile' BITPERVALUE='8' SIZE='4'>ChRkyA==</DATA></SCAN>" +
            "<DECODE STATUS='127' GRADE='40'><ID>101</ID><HUMANREAD>1234567890128</HUMANREAD></DECODE>" +
            "<GRADE NOMINAL='15' ACTUAL='30' ACTUALSTRING='3' NORMSTRING='ISO/IEC 15416'/>" +
            "<SC STATUS='127' VAL='150' VALUEBASE='2' GRADE='30' MIN='10' MAX='160' XMIN='12' XMAX='30'/></SYMBOLRESULT></VERIFIER>";

        // Keeps the message loop running until the condition holds.
        internal static bool Until(Func<bool> condition, int milliseconds = 15000)
        {
            // The condition is checked before any wait, so one that already holds returns at once.
            // Otherwise the loop pumps messages every 20 ms until it holds or the time is up.
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        private static ToolStripMenuItem DeviceEntry(TransWin32Form form, string name)
        {
            // Finds the top-level Devices menu and the item whose text is the configured entry
            // NAME; Single fails if there is not exactly one.
            ToolStripMenuItem devices = (ToolStripMenuItem)form.MainMenuStrip.Items.Find("menuDevices", false).Single();
            return devices.DropDownItems.Cast<ToolStripMenuItem>().Single(i => i.Text == name);
        }

        // Opens the main window and connects the device from the Devices menu.
        internal MorpheusDeviceDocument Connect(string serial = "0030.102.000-00001-0")
        {
            // Sets SERIALNO on the first DEVICE under DEVICES before the window reads the
            // configuration; the 2D tests pass their own serial here.
            Configuration.Config["DEVICES"]["DEVICE"].Attributes["SERIALNO"].Value = serial;
            _form = new TransWin32Form();
            _form.Show();
            // Clicking the entry opens the session. SingleOrDefault returns null when no
            // MorpheusDeviceDocument came up.
            DeviceEntry(_form, "Line 1").PerformClick();
            return _form.DocumentManager.Documents.OfType<MorpheusDeviceDocument>().SingleOrDefault();
        }

        /// <summary>
        /// Holds the first exception from any answer; later ones are dropped by the ?? in When.
        /// </summary>
        private Exception _failure;
        // The answers this test set up: stopped with it.
        private readonly List<Timer> _answers = new List<Timer>();

        // Answers the first visible form of type T (Form: a message box) with act.
        internal void When<T>(Action<T> act) where T : Form
        {
            // For T = Form, only forms of exactly type Form match, so a dialog class derived from
            // Form is never taken for a message box. For any other T, every visible T matches.
            When<T>(f => typeof(T) != typeof(Form) || f.GetType() == typeof(Form), act);
        }

        internal void When<T>(Func<T, bool> match, Action<T> act) where T : Form
        {
            // The timer is kept in _answers so Dispose can stop it even if its form never
            // appeared.
            _answers.Add(Answer(match, act, ex => _failure = _failure ?? ex));
        }

        /// <summary>
        /// A non-public field of Form that Mono has; if the runtime has no such field, Shown skips
        /// this check.
        /// </summary>
        private static readonly FieldInfo ShownRaised = typeof(Form).GetField("shown_raised", BindingFlags.NonPublic | BindingFlags.Instance);
        // Set by a When called from the act that runs: it takes over the form of that act.
        private static StrongBox<bool> _handedOn;

        // Whether the form is shown and takes a click: Mono sets Visible, and runs its timers,
        // before the window is mapped and Shown raised.
        internal static bool Shown(Form form)
        {
            // InvokeRequired excludes forms owned by another thread, which this thread must not
            // touch.
            return form.Visible && form.Enabled && form.IsHandleCreated && !form.IsDisposed && !form.InvokeRequired
                && (ShownRaised == null || (bool)ShownRaised.GetValue(form));
        }

        // Runs act on the first visible form of type T that match takes, once it is shown, from
        // whatever message loop runs then (a modal dialog's own), and again while that form stays
        // open a second after it (unless act set up a When of its own). A failure, or the form
        // still open after the time limit, goes to failed and closes the form and those above it.
        internal static Timer Answer<T>(Func<T, bool> match, Action<T> act, Action<Exception> failed, int limit = 30000) where T : Form
        {
            // A WinForms timer ticks on whatever message loop runs on this thread, including the
            // loop of a modal dialog. That lets acts run while ShowDialog blocks the test.
            Timer timer = new Timer { Interval = 100 };
            StrongBox<bool> handedOn = new StrongBox<bool>();
            // A When made inside a running act sets the outer answer's flag, so the outer timer
            // stops at its next tick instead of acting again on that form.
            if (_handedOn != null)
                _handedOn.Value = true;
            T form = null;
            bool running = false;
            Stopwatch open = null, acted = null;
            timer.Tick += (s, e) =>
            {
                // act may open a modal dialog or call Until, both of which pump messages. Ticks
                // that arrive meanwhile return here instead of running act a second time.
                if (running)
                    return;
                // Once a form is taken, the answer ends when that form is gone, hidden, or handed
                // on to a nested answer.
                if (form != null && (form.IsDisposed || !form.Visible || handedOn.Value))
                {
                    timer.Dispose();
                    return;
                }
                // Until a form is taken, the first visible, matching open form of T on this thread
                // is used. After that only the taken form counts.
                T candidate = form ?? Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !f.InvokeRequired && match(f));
                if (candidate == null)
                    return;
                // The time limit counts from the first tick that saw a candidate, not from the
                // call to Answer.
                open = open ?? Stopwatch.StartNew();
                if (open.ElapsedMilliseconds > limit)
                {
                    timer.Dispose();
                    failed(new TimeoutException(candidate.GetType().Name + " stayed open"));
                    Dismiss(candidate);
                    return;
                }
                // Waits until the form is really shown. After an act, it waits another second
                // before acting again on the same form. For example, ManageUserDialog reopened
                // after OK would be acted on again a second later if no nested When took it.
                if (!Shown(candidate) || (acted != null && acted.ElapsedMilliseconds < 1000))
                    return;
                form = candidate;
                StrongBox<bool> outer = _handedOn;
                // Swapped in before act and restored in finally, so nesting depth is kept and a
                // When outside any act marks nothing.
                _handedOn = handedOn;
                running = true;
                try
                {
                    act(form);
                }
                catch (Exception ex)
                {
                    timer.Dispose();
                    failed(ex);
                    // On failure the form and any forms above it are closed, which ends their
                    // modal loops so the test can reach Check.
                    Dismiss(form);
                }
                finally
                {
                    _handedOn = outer;
                    running = false;
                    acted = Stopwatch.StartNew();
                }
            };
            timer.Start();
            return timer;
        }

        // Closes the form and the forms opened above it.
        private static void Dismiss(Form form)
        {
            // OpenForms keeps opening order, so the forms from the given one onward are those
            // above it. Reversing closes the top one first, so the owning modal loops unwind in
            // order.
            foreach (Form open in Application.OpenForms.Cast<Form>().SkipWhile(f => f != form).Where(f => !f.InvokeRequired).Reverse().ToList())
            {
                // A modal dialog is ended through DialogResult, which makes its ShowDialog return;
                // a modeless form is closed directly.
                if (open.Modal)
                    open.DialogResult = DialogResult.Cancel;
                else
                    open.Close();
            }
        }

        internal void Check()
        {
            // Rethrows a failure recorded by an answer on the test's own thread, wrapped so the
            // original exception stays as the inner one.
            if (_failure != null)
                throw new Exception("While a dialog was open", _failure);
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // The search is recursive; Single fails if the name is missing or appears more than
            // once.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private DocumentCanvas Canvas()
        {
            return All(_form).OfType<DocumentCanvas>().Single();
        }

        internal static IEnumerable<Control> All(Control parent)
        {
            // Depth-first list of every control under parent, each control before its own
            // children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        // The user selects the device in the explorer and picks a command of its Device menu.
        internal void Command(MorpheusDeviceDocument session, string name)
        {
            // The explorer's Device menu acts on the active document, so the session is made
            // active before the item is clicked.
            _form.DocumentManager.ActiveDocument = session;
            ContextMenuStrip menu = All(_form).OfType<DocumentExplorer>().Single().ContextMenuStrip;
            ((ToolStripMenuItem)menu.Items["menuDocumentDevice"]).DropDownItems["menuDevice" + name].PerformClick();
        }

        internal static void Click(Control parent, string button)
        {
            Press(Find<Button>(parent, button));
        }

        // Mono's PerformClick drops the click while the button can't be selected.
        internal static void Press(IButtonControl button)
        {
            Control control = (Control)button;
            // Waits up to 5 s for the button to become selectable, and throws instead of letting
            // the click be lost.
            if (!Until(() => control.CanSelect, 5000))
                throw new InvalidOperationException(control.Name + " takes no click");
            button.PerformClick();
        }

        [Fact]
        public void UserLogsInManagesTheUsersAndLogsOut()
        {
            // A user list with one user. The stub gets it through --users, and the login combo box
            // is expected to list exactly that name.
            File.WriteAllText(Path.Combine(_appData, "users.xml"), "<USERLIST DEACTIVATED='0'><USER NAME='anna' PASSWORD='1234' TYPE='2'/></USERLIST>");
            StartDevice("--users \"" + Path.Combine(_appData, "users.xml") + "\"");
            MorpheusDeviceDocument session = Connect();
            MorpheusDeviceView view = (MorpheusDeviceView)session.View;
            Panel login = Find<Panel>(view, "panelLogin");
            // The device manages users: the session asks who logs in.
            Assert.True(Until(() => login.Visible));
            ComboBox names = Find<ComboBox>(view, "comboBoxUserName");
            Assert.Equal(new[] { "anna" }, names.Items.Cast<string>());
            names.SelectedItem = "anna";
            Find<TextBox>(view, "textBoxPassword").Text = "1234";
            Click(view, "buttonLoginInPanel");
            // The device names the active user in its reply to the login.
            Assert.True(Until(() => !login.Visible && session.IsDeviceBusy == 0 && MorpheusDeviceDocument.GetUserName(session) == "anna"));

            // The administrator lists the users and adds one; the list comes back with him.
            string[] shown = null;
            // Both answers are registered before the command, because the dialogs are modal and
            // block the test until they close.
            When<ConfigPassWordDialog>(d =>
            {
                Find<RadioButton>(d, "radioExportUserList").Checked = true;
                Click(d, "buttonOK");
            });
            // After OK the same dialog type comes up again; the nested When takes over that form,
            // so this answer does not add the user a second time.
            When<ManageUserDialog>(d =>
            {
                Click(d, "buttonAddUser");
                Find<TextBox>(d, "textBoxNewUserName").Text = "carl";
                Find<TextBox>(d, "textBoxNewPassword").Text = "5678";
                Find<TextBox>(d, "textBoxRepeatNewPassWord").Text = "5678";
                Click(d, "buttonOK");
                When<ManageUserDialog>(again =>
                {
                    shown = Find<ListView>(again, "listViewUsers").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                    again.Close();
                });
            });
            Command(session, "PassWord");
            // shown is only set by the nested answer, so waiting on it covers both dialogs. Check
            // then reports any failure inside them.
            Assert.True(Until(() => shown != null));
            Check();
            Assert.Contains("carl", shown);

            Click(view, "buttonLogout");
            // "?" is the name GetUserName gives after logout, together with the login panel
            // showing again.
            Assert.True(Until(() => login.Visible && MorpheusDeviceDocument.GetUserName(session) == "?"));
        }

        [Fact]
        public void DeviceInfoIsShownAndAChangedConfigurationIsKeptByTheDevice()
        {
            StartDevice("");
            MorpheusDeviceDocument session = Connect();
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));
            MorpheusDeviceView view = (MorpheusDeviceView)session.View;
            Assert.Same(session, Canvas().Selected);
            Assert.True(view.Visible);
            DeviceInfoControl info = Find<DeviceInfoControl>(view, "deviceInfoControl");
            Assert.True(Until(() => info.SerialNumber == "0030.102.000-00001-0"));
            Assert.True(info.Visible);
            // The version string is the stub's reply; the address and port come back as the
            // configured HOSTNAME and IPPORT.
            Assert.Equal(new[] { "1.0.25.0/0", "127.0.0.1", Port.ToString() }, new[] { info.VersionInfo, info.IPAddress, info.IPPort });

            // The measure control: its value goes to the device, which gives it back next time.
            decimal shown = 0;
            bool sent = false;
            // The first opening sends 5 to the device. The second opening must show 5 read back,
            // which proves the device kept it and returned it.
            When<ConfigControlDialog>(d =>
            {
                Find<NumericUpDown>(d, "numericUpDownMultiResultSize").Value = 5;
                Click(d, "buttonOK");
                sent = true;
            });
            Command(session, "ConfigControl");
            Assert.True(Until(() => sent));
            When<ConfigControlDialog>(d =>
            {
                shown = Find<NumericUpDown>(d, "numericUpDownMultiResultSize").Value;
                d.Close();
            });
            Command(session, "ConfigControl");
            // 0 serves as "not read yet", since the second dialog is expected to show 5.
            Assert.True(Until(() => shown != 0));
            Check();
            Assert.Equal(5, shown);
        }

        internal const string Serial2D = "0030.025.000-00001-0";

        [Fact]
        public void AMeasureBecomesAScanDocumentInTheCanvas()
        {
            StartDevice("");
            MorpheusDeviceDocument session = Connect();
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));

            Command(session, "Measure");
            // The measure runs in the background, so the test waits for the ScanDocument to appear
            // under the session.
            Assert.True(Until(() => session.Documents.OfType<ScanDocument>().Any()));
            ScanDocument measured = session.Documents.OfType<ScanDocument>().Single();
            // The new scan becomes both the active document and the canvas selection.
            Assert.Same(measured, _form.DocumentManager.ActiveDocument);
            Assert.Same(measured, Canvas().Selected);
            Assert.Equal("1234567890128", measured.ScanResultMapping.HumanRead);
        }

        // A measure on a 2D device, with the automatic CSV export and its image saving on.
        [Fact]
        public void AMeasuredImageIsSavedAsPngWithTheAutomaticCsvExport()
        {
            string export = Path.Combine(_appData, "export");
            // Turns on automatic CSV export with a user file and image saving, both pointing at
            // one export directory inside the temporary directory.
            XmlElement csv = (XmlElement)Configuration.User.Xml["CSVEXPORT"];
            csv["AUTOMATIC"].SetAttribute("ENABLE", "True");
            csv["AUTOMATIC"].SetAttribute("USERDIR", export);
            csv["AUTOMATIC"].SetAttribute("ENABLEUSERFILE", "True");
            csv["SAVEIMAGES"].SetAttribute("ENABLE", "True");
            csv["SAVEIMAGES"].SetAttribute("DIRECTORY", export);
            // A 2D result: STATUS TYPE 256 and image DATA 2 pixels wide and 2 high, with the 2D
            // serial in HEADER.
            StartDevice("--serial " + Serial2D, "<VERIFIER><SYMBOLRESULT><VALUEBASES GRADE='10' REFLEXION='2' METRIC='1000'/><VERSIONINFO BASE='1' SUB='0' RELEASE='7' BUILD='0'/><STATUS TYPE='256' LIGHT='1' OPTIONS='0'/>" +
                "<SCAN><HEADER SERIALNO='" + Serial2D + "' DATE='09-05-06' TIME='08-46-46' NUMBER='0'/><DATA TYPE='Image' BITPERVALUE='8' WIDTH='2' HEIGHT='2'>AAAA/w==</DATA></SCAN>" +
                "<DECODE STATUS='127' GRADE='40'><ID>501</ID><HUMANREAD>ABC123</HUMANREAD><SYMBOLCHARACTERISTICS MATRIXSIZE='12x12' ROWS='12'/></DECODE>" +
                "<GRADE NOMINAL='30' ACTUAL='35' ACTUALSTRING='3.5' NORMSTRING='ISO/IEC 15415'/><SC STATUS='127' VAL='160' GRADE='40' MIN='20' MAX='180'/></SYMBOLRESULT></VERIFIER>");
            MorpheusDeviceDocument session = Connect(Serial2D);
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));

            Command(session, "Measure");
            Assert.True(Until(() => session.Documents.OfType<ScanDocument>().Any()));
            Assert.Equal("ABC123", session.Documents.OfType<ScanDocument>().Single().ScanResultMapping.HumanRead);
            Assert.True(Until(() => File.Exists(Path.Combine(export, "export.csv"))));
            // The image file name starts with the device serial followed by an underscore; Single
            // means one measure saved one image.
            string png = Directory.GetFiles(export, Serial2D + "_*.png").Single();
            // The CSV refers to the saved image by its file name.
            Assert.Contains(Path.GetFileName(png), File.ReadAllText(Path.Combine(export, "export.csv")));
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(png))
                Assert.Equal(2, image.Width);
        }

        [Fact]
        public void LiveImageAndScanShowOnA2DDevice()
        {
            StartDevice("--serial " + Serial2D, "<VERIFIER><SYMBOLRESULT><STATUS TYPE='256'/><SCAN><HEADER SERIALNO='" + Serial2D + "'/>" +
                "<DATA TYPE='Image' BITPERVALUE='8' WIDTH='2' HEIGHT='2'>AAAA/w==</DATA></SCAN></SYMBOLRESULT></VERIFIER>");
            MorpheusDeviceDocument session = Connect(Serial2D);
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));
            MorpheusDeviceView view = (MorpheusDeviceView)session.View;
            DeviceLiveImageControl live = Find<DeviceLiveImageControl>(view, "deviceLiveImageControl");
            Assert.True(live.Visible);
            // On a 2D device the live image control is visible and starts out ready for a live
            // scan.
            Assert.Equal(MLVProcessStatus.ReadyForLiveScan, live.ProcessStati);

            // Live: a frame is shown, then the live image stops and it is ready again.
            Click(live, "buttonLive");
            Assert.True(Until(() => live.XmlScan != null));
            Assert.Equal(PictureType.Livebild, live.PictureType);
            // After one live frame the control goes back to ReadyForLiveScan, which the scan
            // button needs.
            Assert.True(Until(() => live.ProcessStati == MLVProcessStatus.ReadyForLiveScan));

            Click(live, "buttonScan");
            Assert.True(Until(() => live.PictureType == PictureType.Scan));
            // The scan picture comes from the stub's result, whose DATA has WIDTH 2.
            Assert.Equal("2", live.XmlScan["DATA"].Attributes["WIDTH"].Value);
        }

        [Fact]
        public void StoredFilesAreListedFetchedAndDeleted()
        {
            string store = Path.Combine(_appData, "store");
            Directory.CreateDirectory(store);
            // Both files hold the default result, so a fetched one yields its HUMANREAD.
            File.WriteAllText(Path.Combine(store, "lot1.xml"), Result);
            File.WriteAllText(Path.Combine(store, "lot2.xml"), Result);
            StartDevice("--store \"" + store + "\"");
            MorpheusDeviceDocument session = Connect();
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));

            string[] listed = null;
            When<StoredFilesDialog>(d =>
            {
                ListView files = Find<ListView>(d, "listFiles");
                listed = files.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                // Checks only lot1, so the request fetches a single file and one ScanDocument
                // appears.
                files.Items[0].Checked = true;
                Click(d, "buttonRequest");
            });
            Command(session, "StoredFiles");
            Assert.True(Until(() => session.Documents.OfType<ScanDocument>().Any()));
            Assert.Equal(new[] { "lot1.xml", "lot2.xml" }, listed);
            Assert.Equal("1234567890128", session.Documents.OfType<ScanDocument>().Single().ScanResultMapping.HumanRead);

            When<StoredFilesDialog>(d =>
            {
                Find<ListView>(d, "listFiles").Items[1].Checked = true;
                // Registered from inside the dialog's act, so it also stops this answer from
                // acting again. Setting DialogResult answers the confirmation box with Yes and
                // closes it.
                When<Form>(box => box.DialogResult = DialogResult.Yes);
                Click(d, "buttonDelete");
            });
            Command(session, "StoredFiles");
            // The stub deletes from its store directory, so the wait is on lot2 going away, while
            // lot1 must stay.
            Assert.True(Until(() => !File.Exists(Path.Combine(store, "lot2.xml"))));
            Check();
            Assert.True(File.Exists(Path.Combine(store, "lot1.xml")));
        }

        [Fact]
        public void AJobChosenInTheJobDialogIsExecuted()
        {
            string jobs = Path.Combine(_appData, "Jobs");
            Directory.CreateDirectory(jobs);
            // One job file with a SCAN step in the directory set as UserJobPath, so the job dialog
            // lists it as its first node.
            File.WriteAllText(Path.Combine(jobs, "A.twj"), "<VERIFIER><JOB ID='1'><SCAN/></JOB></VERIFIER>");
            Configuration.User.UserJobPath = jobs;
            StartDevice("");
            MorpheusDeviceDocument session = Connect();
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));

            When<ConfigJobDialog>(d =>
            {
                // Executing the checked job runs its scan, which shows up as a ScanDocument with
                // the default result.
                Find<TreeView>(d, "treeJobExplorer").Nodes[0].Checked = true;
                Click(d, "buttonExecute");
            });
            Command(session, "Jobs");
            Assert.True(Until(() => session.Documents.OfType<ScanDocument>().Any()));
            Check();
            Assert.Equal("1234567890128", session.Documents.OfType<ScanDocument>().Single().ScanResultMapping.HumanRead);
        }

        internal static string[] Messages()
        {
            // Reads the non-public _lastMsg of each open MessageBoxWithTimer to get the text it
            // shows.
            FieldInfo text = typeof(MessageBoxWithTimer).GetField("_lastMsg", BindingFlags.NonPublic | BindingFlags.Instance);
            return Application.OpenForms.OfType<MessageBoxWithTimer>().Select(m => (string)text.GetValue(m)).ToArray();
        }

        [Fact]
        public void ARefusedLoginALostConnectionAndATimeoutEndInTheCodesMessages()
        {
            // The device asks for a password that the program's login does not give; the user
            // cancels the password asked for.
            When<PasswordDialog>(d => d.Close());
            // --password makes the stub require a password. The PasswordDialog answer was
            // registered before the stub and the window started, so it is in place when the login
            // asks.
            StartDevice("--password secret");
            MorpheusDeviceDocument session = Connect();
            // The session ends unopened, and a timed message box reports the refused login with
            // its error code.
            Assert.True(Until(() => Messages().Length > 0 && !session.Opened));
            Assert.Equal(new[] { "Authentification failed because of Error 'MorpheusLoginErrorMessageID.InvalidPassword'   [0x00000008]" }, Messages());
            _form.DocumentManager.CloseDocument(session, RequireSaveTypes.Ignore, true, true);

            // The device goes away during the session.
            _stub.Kill();
            // Waits for the process to exit so the port is free before a new stub binds it.
            _stub.WaitForExit();
            StartDevice("");
            List<string> status = new List<string>();
            // Collects the status texts so the dropped connection can be seen after killing the
            // stub mid-session.
            _form.DocumentManager.StatusReceived += e => status.Add(e.Text);
            DeviceEntry(_form, "Line 1").PerformClick();
            session = _form.DocumentManager.Documents.OfType<MorpheusDeviceDocument>().Single();
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));
            _stub.Kill();
            Assert.True(Until(() => status.Contains("ConnectionControlMessages.ConnectionReset")));
            Assert.False(session.Opened);
            _form.DocumentManager.CloseDocument(session, RequireSaveTypes.Ignore, true, true);

            // A device that takes the connection and never answers the login.
            TcpListener silent = new TcpListener(IPAddress.Loopback, Port);
            silent.Start();
            try
            {
                status.Clear();
                DeviceEntry(_form, "Line 1").PerformClick();
                session = _form.DocumentManager.Documents.OfType<MorpheusDeviceDocument>().Single();
                // The session must give up within 15 s and report the login timeout in the status.
                Assert.True(Until(() => !session.Opened, 15000));
                Assert.Contains("The device did not answer the login in time.", status);
            }
            finally
            {
                silent.Stop();
            }
        }

        [Fact]
        public void ADevicePickedInTheSearchIsConnected()
        {
            // A search entry opens the device search; it lists the configured devices and those
            // that answer the broadcast: here the stand-in, on the entry's port.
            int udp = FreePort();
            XmlNode search = SettingFile.AddNode(Configuration.Config.Document, Configuration.Config["DEVICES"], "DEVICE");
            Configuration.Config.KeyNode = search;
            Configuration.Config.EditAttribute("NAME", "Search");
            Configuration.Config.EditAttribute("TYPE", "Broadcast");
            Configuration.Config.EditAttribute("IPPORT", udp.ToString());
            StartDevice("--udp " + udp + " --serial 0030.102.000-00015-0");
            _form = new TransWin32Form();
            _form.Show();

            When<BrowseDeviceDialog>(d =>
            {
                ListView list = Find<ListView>(d, "listDevices");
                // Runs inside the dialog's modal loop; Until keeps it pumping while the answers
                // come in, and the timer's running flag blocks reentry.
                Assert.True(Until(() => list.Items.Cast<ListViewItem>().Any(i => i.Text == "Morpheus stand-in")));
                list.Items.Cast<ListViewItem>().Single(i => i.Text == "Morpheus stand-in").Selected = true;
                Click(d, "buttonOK");
            });
            DeviceEntry(_form, "Search").PerformClick();
            // Clicking the entry blocks in the dialog, so once it returns the answer has run, and
            // Check reports any failure from it.
            Check();
            MorpheusDeviceDocument session = _form.DocumentManager.Documents.OfType<MorpheusDeviceDocument>().Single();
            // The serial comes from the stub's --serial, so the session belongs to the device
            // picked in the search.
            Assert.Equal("0030.102.000-00015-0", session.Device.SerialNumber);
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));
        }

        // Each configuration dialog of the session: its OK sends the group it edits to the device.
        [Fact]
        public void EachConfigurationDialogOfTheSessionSendsItsSettingsToTheDevice()
        {
            StartDevice("");
            MorpheusDeviceDocument session = Connect();
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));
            // Some groups are shared: three dialogs send CONFIGDECODE-related edits and three send
            // CONFIGCOCOON. Draining _kept in Sends keeps one dialog's line from counting for the
            // next.
            Sends<ConfigDeviceDialog>(session, "ConfigDevice", "CONFIGDEVICE");
            Sends<ConfigDecodingDialog>(session, "ConfigDecoding", "CONFIGDECODE");
            Sends<ConfigSymbologiesDialog>(session, "ConfigSymbologies", "CONFIGDECODE");
            Sends<ConfigEvaluationDialog>(session, "ConfigEvaluation", "CONFIGVERIFY");
            Sends<ConfigDevicePrinterDialog>(session, "ConfigPrinter", "CONFIGPRINTER");
            Sends<ConfigDeviceSystemDialog>(session, "ConfigSystem", "CONFIGSYSTEM");
            Sends<ConfigCommentDialog>(session, "ConfigDefaultComment", "CONFIGCOCOON");
            Sends<ConfigLocationDialog>(session, "ConfigCompanyInfo", "CONFIGCOCOON");
            Sends<ConfigOrdernumberDialog>(session, "ConfigOrdernumber", "CONFIGCOCOON");
            Check();
        }

        private void Sends<T>(MorpheusDeviceDocument session, string command, string group) where T : Form
        {
            // Empties the queue so the wait below only sees lines the stub wrote for this dialog.
            while (_kept.TryDequeue(out string _)) { }
            When<T>(d => Click(d, "buttonOK"));
            Command(session, command);
            // The dialog type is the assertion message, so a failing wait names the dialog that
            // sent nothing.
            Assert.True(Until(() => _kept.Contains("Kept " + group)), typeof(T).Name);
        }
    }
}
