using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Verifier.Controls;
using Verifier.Device;
using Xunit;
using static Verifier.Tests.DeviceSessionTests;

namespace Verifier.Tests
{
    // Calibration, its settings and log, the reference card and the IXRORIO measure, from the
    // Device menu of a device session on the device stand-in (DeviceSessionTests' fixture).
    [Collection("Statics")]
    public class CalibrationTests : IDisposable
    {
        private readonly DeviceSessionTests _session = new DeviceSessionTests();

        public void Dispose()
        {
            _session.Dispose();
        }

        private MorpheusDeviceDocument Connect(string serial = "0030.102.000-00001-0", string result = Result, string config = DeviceConfig)
        {
            _session.StartDevice("--serial " + serial, result, config);
            MorpheusDeviceDocument session = _session.Connect(serial);
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));
            while (_session._kept.TryDequeue(out string _)) { }
            return session;
        }

        // An LD4 calibrates white and black, then the edge factor; a cancelled wizard sends the
        // cancel. The device's log lists both calibrations with the values sent and the cancel.
        [Fact]
        public void TheCalibrationWizardRunsToItsEndAndTheDeviceLogsItsCalibrationsAndACancel()
        {
            const string LD4 = "0030.202.000-00001-0";
            MorpheusDeviceDocument session = Connect(LD4, Result, DeviceConfig.Replace("TYPE='DevLD3'", "TYPE='DevLD4'"));
            _session.When<CalibrateDeviceDialog>(white =>
            {
                Find<NumericUpDown>(white, "numericUpDownWhiteCalib").Value = 85;
                Click(white, "buttonOK");
                _session.When<CalibrateDeviceDialog>(edge =>
                {
                    Assert.Equal("tabPageEdgeFactorCalib", Find<TabControl>(edge, "tabControlCalibration").SelectedTab.Name);
                    Find<NumericUpDown>(edge, "numericUpDownBWCValue").Value = 5;
                    Click(edge, "buttonOK");
                });
            });
            _session.Command(session, "Calibrate");
            Func<CalibrateProgressDialog> progress = () => Application.OpenForms.OfType<CalibrateProgressDialog>().FirstOrDefault(d => d.Visible);
            Assert.True(Until(() => progress()?.CalibrationStep == "TEF" && progress().IsResult));
            _session.Check();
            Assert.Equal(0, progress().IsError);
            Assert.Contains("Edge factor Calibration", Find<TextBox>(progress(), "textMessages").Text);

            _session.When<CalibrateDeviceDialog>(d => Click(d, "buttonCancel"));
            _session.Command(session, "Calibrate");
            Assert.True(Until(() => _session._kept.Contains("Calibration cancelled")));

            string log = null;
            _session.When<CalibrationLog>(d =>
            {
                log = Find<TextBox>(d, "textLog").Text;
                d.Close();
            });
            _session.Command(session, "CalibrationLog");
            Assert.True(Until(() => log != null));
            _session.Check();
            string[] lines = log.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(6, lines.Length);
            Assert.Contains("TYPE: White  RESULT: 0", lines[1]);
            Assert.Contains("WHITECALIB: 85", lines[2]);
            Assert.Contains("TYPE: TEF  RESULT: 0", lines[3]);
            Assert.Contains("MEANVALUE: 5", lines[4]);
            Assert.StartsWith("  CANCELADJUST", lines[5]);
        }

        // A calibration the device ends with an error code the program does not know (here one
        // with the high bit, written signed) is shown as failed, and the wizard does not go on.
        [Fact]
        public void ACalibrationFinishedWithAnUnknownErrorEndsTheWizard()
        {
            const string LD4 = "0030.202.000-00001-0";
            _session.StartDevice("--serial " + LD4 + " --calibresult -2147483643", Result, DeviceConfig.Replace("TYPE='DevLD3'", "TYPE='DevLD4'"));
            MorpheusDeviceDocument session = _session.Connect(LD4);
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));
            _session.When<CalibrateDeviceDialog>(white => Click(white, "buttonOK"));
            _session.Command(session, "Calibrate");
            Func<CalibrateProgressDialog> progress = () => Application.OpenForms.OfType<CalibrateProgressDialog>().FirstOrDefault(d => d.Visible && d.IsResult);
            Assert.True(Until(() => progress() != null));
            Assert.Equal(-1, progress().IsError);
            Assert.False(Until(() => Application.OpenForms.OfType<CalibrateDeviceDialog>().Any(d => d.Visible), 2000));
            _session.Check();
        }

        // On an MLV cube with firmware older than 1.0.15 the scale (Metric2D) adjustment picked in
        // the wizard is not sent; the wizard ends, and the next calibration opens a new dialog.
        [Fact]
        public void AScaleAdjustmentOnOldFirmwareEndsTheWizardAndTheNextCalibrationStarts()
        {
            const string Cube = "0030.035.000-00001-0";
            _session.StartDevice("--serial " + Cube + " --version 1.0.10.0", Result, DeviceConfig.Replace("TYPE='DevLD3' APERTURE='6'>",
                "TYPE='DevMLVCube' APERTURE='6'><CALIBDATES LED='1' LEDPOWER='50'/><CALIBRATE WHITE='800' LIGHTGREY='600' DARKGREY='300' BLACK='50'/>"));
            MorpheusDeviceDocument session = _session.Connect(Cube);
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));
            while (_session._kept.TryDequeue(out string _)) { }
            _session.When<CalibrateDeviceDialog>(d =>
            {
                TabControl tabs = Find<TabControl>(d, "tabControlCalibration");
                if (tabs.Visible)
                    tabs.SelectedTab = tabs.TabPages["tabPageScaleCalibration"];
                Click(d, "buttonOK");
            });
            _session.Command(session, "Calibrate");
            Assert.True(Until(() => Application.OpenForms.OfType<CalibrateDeviceDialog>().Any()));
            Assert.True(Until(() => !Application.OpenForms.OfType<CalibrateDeviceDialog>().Any()));
            bool shown = false;
            _session.When<CalibrateDeviceDialog>(d =>
            {
                shown = true;
                Click(d, "buttonCancel");
            });
            _session.Command(session, "Calibrate");
            Assert.True(Until(() => shown));
            _session.Check();
            Assert.DoesNotContain(_session._kept, k => k == "Kept CONFIGDEVICE");
        }

        // The stand-in as it starts by default (its own serial and configuration): the wizard's
        // white and black calibration is its only step, and the wizard ends after it.
        [Fact]
        public void TheCalibrationWizardEndsOnTheDefaultDevice()
        {
            _session.StartDevice("", Result, null);
            MorpheusDeviceDocument session = _session.Connect();
            Assert.True(Until(() => session.IsDeviceBusy == 0 && session.Opened));
            _session.When<CalibrateDeviceDialog>(d =>
            {
                Find<NumericUpDown>(d, "numericUpDownWhiteCalib").Value = 85;
                _session.When<Form>(box => box.DialogResult = DialogResult.Yes);
                Click(d, "buttonOK");
            });
            _session.Command(session, "Calibrate");
            Assert.True(Until(() => Application.OpenForms.OfType<CalibrateProgressDialog>().Any(d => d.Visible && d.IsResult)));
            Assert.False(Until(() => Application.OpenForms.OfType<CalibrateDeviceDialog>().Any(d => d.Visible), 2000));
            _session.Check();
        }

        // Whether normal users may calibrate is the device's control configuration: the device
        // holds the changed setting and shows it the next time.
        [Fact]
        public void AChangedCalibrationSettingIsHeldByTheDevice()
        {
            MorpheusDeviceDocument session = Connect();
            _session.When<ConfigCalibrateSettingsDialog>(d =>
            {
                Assert.Equal(0, d.NormalUserShouldNotCalibrate);
                Find<RadioButton>(d, "radioNotCalibrate").Checked = true;
                Click(d, "buttonOK");
            });
            _session.Command(session, "CalibrateSettings");
            Assert.True(Until(() => _session._kept.Contains("Kept CONFIGCONTROL")));
            int shown = -1;
            _session.When<ConfigCalibrateSettingsDialog>(d =>
            {
                shown = d.NormalUserShouldNotCalibrate;
                d.Close();
            });
            _session.Command(session, "CalibrateSettings");
            Assert.True(Until(() => shown != -1));
            _session.Check();
            Assert.Equal(1, shown);
        }

        // The device measures the reference symbol; its result fills the 1D report template.
        [Fact]
        public void AReferenceCardIsGeneratedFromTheMeasuredReferenceSymbol()
        {
            string report = BasicFunctions.GetTempPath_TW32Working() + "refsymbol1d.docx";
            File.Delete(report);
            MorpheusDeviceDocument session = Connect(result:
                "<VERIFIER><SYMBOLRESULT><VALUEBASES GRADE='10' REFLEXION='2' METRIC='1000'/><STATUS TYPE='1'/>" +
                "<DECODE STATUS='127' GRADE='40'><ID>110</ID><HUMANREAD>4008654123454</HUMANREAD></DECODE><GRADE NOMINAL='15' ACTUAL='40' ACTUALSTRING='4.0'/>" +
                "<SC STATUS='127' VAL='150' VALUEBASE='2' GRADE='40' MIN='10' MAX='160'/><ZMODULE STATUS='19' VAL='330000' VALUEBASE='1000'/>" +
                "<BAR STATUS='127' MIN='-12000' MAX='15000' VALUEBASE='1000'/><MEAN STATUS='127' VAL='3000' VALUEBASE='1000'/></SYMBOLRESULT></VERIFIER>");
            bool answered = false;
            _session.When<GenerateCalibReferenceDialog>(d =>
            {
                Click(d, "buttonNext");
                Find<TextBox>(d, "textBoxSerialNumber").Text = "C-17";
                Click(d, "buttonGenerate");
                // The report goes on to a PDF through LibreOffice, which this machine lacks.
                _session.When<Form>(box =>
                {
                    box.DialogResult = DialogResult.OK;
                    answered = true;
                });
            });
            _session.Command(session, "ReferenceCard");
            Assert.True(Until(() => answered));
            _session.Check();
            string text;
            using (Ionic.Zip.ZipFile docx = Ionic.Zip.ZipFile.Read(report))
            using (StreamReader reader = new StreamReader(docx["word/document.xml"].OpenReader()))
                text = reader.ReadToEnd();
            Assert.Contains("Serial number: C-17", text);
            Assert.Contains("SC: 75 (67 - 83)", text);
            // The largest bar deviation is reported as the maximum, not the mean again.
            Assert.Contains("Mean bar deviation: 3 (-2 - 8)", text);
            Assert.Contains("Max. bar deviation: 15 (0 - 30)", text);
        }

        // The static IXRORIO measure shows the value the device measures.
        [Fact]
        public void TheIXRORIOMeasureShowsTheDevicesValue()
        {
            MorpheusDeviceDocument session = Connect(result: Result.Replace("</SYMBOLRESULT>", "<IXRORIO_SC VAL='85'/></SYMBOLRESULT>"));
            _session.Command(session, "IXRORIOMeasure");
            Func<StaticIXRORIODialog> dialog = () => Application.OpenForms.OfType<StaticIXRORIODialog>().FirstOrDefault(d => d.Visible);
            Assert.True(Until(() => dialog() != null && dialog().IXRORIOValue == 85));
            Assert.Equal("85", Find<Label>(dialog(), "labelValue").Text);
        }
    }
}
