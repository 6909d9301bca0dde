using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Verifier.Controls;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    // The device session (014) as the main program joins it: the Devices menu connects the device
    // stand-in (stubs/MorpheusDevice) and shows its MorpheusDeviceView.
    [Collection("Statics")]
    public class DeviceSessionTests : IDisposable
    {
        private const int Port = 10191;
        private readonly string _appData = Path.Combine(Path.GetTempPath(), "DeviceSessionTests" + Guid.NewGuid().ToString("N"));
        private readonly string _oldAppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private Process _stub;
        private TransWin32Form _form;

        public DeviceSessionTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _appData);
            Directory.CreateDirectory(_appData);
            Configuration.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml"), "/CONFIG/VERIFIER/TRANSWIN32", true, false);
            XmlNode device = SettingFile.InsertNode(Configuration.Config.Document, Configuration.Config["DEVICES"], "DEVICE");
            Configuration.Config.KeyNode = device;
            Configuration.Config.EditAttribute("NAME", "Line 1");
            Configuration.Config.EditAttribute("TYPE", "Morpheus");
            Configuration.Config.EditAttribute("SERIALNO", "0030.002.000-00001-0");
            Configuration.Config.EditAttribute("HOSTNAME", "127.0.0.1");
            Configuration.Config.EditAttribute("IPPORT", Port.ToString());
        }

        public void Dispose()
        {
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
        private const string DeviceConfig =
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

        private void StartDevice(string arguments)
        {
            File.WriteAllText(Path.Combine(_appData, "result.xml"), Result);
            File.WriteAllText(Path.Combine(_appData, "device.xml"), DeviceConfig);
            arguments += " --config \"" + Path.Combine(_appData, "device.xml") + "\"";
            _stub = DeviceStubTests.Mono(DeviceStubTests.Built("stubs/MorpheusDevice", "MorpheusDeviceStub.exe"),
                "--port " + Port + " --udp 0 --result \"" + Path.Combine(_appData, "result.xml") + "\" " + arguments);
            Assert.True(DeviceStubTests.WaitFor(() => DeviceStubTests.Listening(Port), 20000));
        }

        private const string Result =
            "<VERIFIER><SYMBOLRESULT><VALUEBASES GRADE='10' REFLEXION='2' METRIC='1000'/><STATUS TYPE='1' LIGHT='1'/>" +
            "<SCAN><HEADER APERTURE='6' WAVELENGTH='670' DATE='09-05-06' TIME='08-46-46' NUMBER='0' SERIALNO='0030.002.000-00001-0'/>" +
            "<CALIB FACTOR='8000'/><DATA TYPE='Profile' BITPERVALUE='8' SIZE='4'>ChRkyA==</DATA></SCAN>" +
            "<DECODE STATUS='127' GRADE='40'><ID>101</ID><HUMANREAD>1234567890128</HUMANREAD></DECODE>" +
            "<GRADE NOMINAL='15' ACTUAL='30' ACTUALSTRING='3' NORMSTRING='ISO/IEC 15416'/>" +
            "<SC STATUS='127' VAL='150' VALUEBASE='2' GRADE='30' MIN='10' MAX='160' XMIN='12' XMAX='30'/></SYMBOLRESULT></VERIFIER>";

        // Keeps the message loop running until the condition holds.
        private static bool Until(Func<bool> condition, int milliseconds = 15000)
        {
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
            ToolStripMenuItem devices = (ToolStripMenuItem)form.MainMenuStrip.Items.Find("menuDevices", false).Single();
            return devices.DropDownItems.Cast<ToolStripMenuItem>().Single(i => i.Text == name);
        }

        // Opens the main window and connects the device from the Devices menu.
        private MorpheusDeviceDocument Connect()
        {
            _form = new TransWin32Form();
            _form.Show();
            DeviceEntry(_form, "Line 1").PerformClick();
            return _form.DocumentManager.Documents.OfType<MorpheusDeviceDocument>().SingleOrDefault();
        }

        [Fact]
        public void MenuConnectsLogsInAndShowsTheSession()
        {
            StartDevice("");
            MorpheusDeviceDocument session = Connect();
            Assert.NotNull(session);
            Assert.True(Until(() => session.IsDeviceBusy == 0 && (session.Device.State & DeviceStates.Connected) != 0));
            Until(() => false, 3000);
            Console.WriteLine("STATE " + session.Device.State + " busy " + session.IsDeviceBusy + " opened " + session.Opened);
            MorpheusDeviceView view = (MorpheusDeviceView)session.View;
            DeviceInfoControl info = (DeviceInfoControl)view.Controls.Find("deviceInfoControl", true).Single();
            Console.WriteLine("VIEW visible " + view.Visible + " parent " + view.Parent + " info " + info.SerialNumber + "|" + info.VersionInfo + "|" + info.DeviceType + "|" + info.IPAddress + "|" + info.IPPort + "|" + info.Responsible + "|" + info.DeviceState);
            Console.WriteLine("TITLE " + session.Title + " active " + (_form.DocumentManager.ActiveDocument == session));
        }

        [Fact]
        public void ExploreDialogs()
        {
            StartDevice("");
            MorpheusDeviceDocument session = Connect();
            Assert.True(Until(() => session.IsDeviceBusy == 0 && (session.Device.State & DeviceStates.Connected) != 0));
            Until(() => false, 1000);
            var actions = new (string, Action)[] {
                ("RequestConfigDevice", session.RequestConfigDevice), ("RequestConfigDecoding", session.RequestConfigDecoding),
                ("RequestConfigSymbologies", session.RequestConfigSymbologies), ("RequestConfigEvaluation", session.RequestConfigEvaluation),
                ("RequestConfigControl", session.RequestConfigControl), ("RequestConfigPrinter", session.RequestConfigPrinter),
                ("RequestConfigSystem", session.RequestConfigSystem), ("RequestConfigOrdernumber", () => session.RequestConfigOrdernumber(false)),
                ("RequestConfigDefaultComment", session.RequestConfigDefaultComment), ("RequestConfigCompanyInfo", session.RequestConfigCompanyInfo),
                ("GetLicenceInfo", session.GetLicenceInfo), ("RequestManageProfiles", session.RequestManageProfiles),
                ("RequestActiveProfile", session.RequestActiveProfile), ("RequestConfigPassWord", session.RequestConfigPassWord),
                ("RequestConfigJobs", session.RequestConfigJobs), ("RequestCalibrateDevice", session.RequestCalibrateDevice),
                ("RequestCalibrationLog", session.RequestCalibrationLog), ("RequestStoredFileList", session.RequestStoredFileList),
                ("RequestDocumentList", session.RequestDocumentList), ("ProcessConfigCalibrateSettings", session.ProcessConfigCalibrateSettings),
            };
            foreach (var (name, act) in actions)
            {
                string seen = "";
                Timer t = new Timer { Interval = 200 };
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != _form && f.Visible).ToList())
                    {
                        string text = f.GetType() == typeof(Form) ? string.Join("|", f.Controls.OfType<RichTextBox>().Select(r => r.Text)) : f.Text;
                        seen += f.GetType().Name + "[" + text + "];";
                        f.DialogResult = DialogResult.Cancel;
                        f.Close();
                    }
                };
                t.Start();
                try { act(); } catch (Exception ex) { seen += "EX " + ex.GetType().Name + ":" + ex.Message; }
                Until(() => false, 2500);
                t.Stop();
                Console.WriteLine("ACTION " + name + " => " + seen);
            }
        }
    }
}
