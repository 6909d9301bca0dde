using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Verifier.Controls;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    // The device's configuration as the session's dialogs read and write it, on the device
    // stand-in through the main form (DeviceSessionTests' fixture).
    [Collection("Statics")]
    public class DeviceConfigurationTests : IDisposable
    {
        private readonly DeviceSessionTests _t = new DeviceSessionTests();

        public void Dispose()
        {
            _t.Dispose();
        }

        private MorpheusDeviceDocument Connect(string config)
        {
            _t.StartDevice("", config: config);
            MorpheusDeviceDocument session = _t.Connect();
            Assert.True(DeviceSessionTests.Until(() => session.IsDeviceBusy == 0 && session.Opened));
            while (_t._kept.TryDequeue(out string _)) { }
            return session;
        }

        // A device sends its full configuration: each configuration dialog of the Device menu
        // opens on a stand-in started without --config.
        [Fact]
        public void EachConfigurationDialogOpensOnTheDefaultConfiguration()
        {
            MorpheusDeviceDocument session = Connect(null);
            ContextMenuStrip menu = DeviceSessionTests.All(_t._form).OfType<DocumentExplorer>().Single().ContextMenuStrip;
            ToolStripItemCollection items = ((ToolStripMenuItem)menu.Items["menuDocumentDevice"]).DropDownItems;
            foreach (ToolStripItem entry in items.Cast<ToolStripItem>().SkipWhile(i => !(i is ToolStripSeparator)).Skip(1))
            {
                Form opened = null;
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    opened = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != _t._form);
                    if (opened == null)
                        return;
                    timer.Dispose();
                    opened.Close();
                };
                timer.Start();
                _t.Command(session, entry.Name.Substring("menuDevice".Length));
                Assert.True(DeviceSessionTests.Until(() => opened != null && session.IsDeviceBusy == 0), entry.Name);
                Console.WriteLine(entry.Name + " -> " + opened.GetType().Name);
                Assert.False(opened.GetType() == typeof(Form) || opened is Verifier.Device.MessageBoxWithTimer, entry.Name);
            }
        }

        // The user opens the profiles by a click on the view's profile box.
        private void ManageProfiles(MorpheusDeviceDocument session)
        {
            TextBox profile = DeviceSessionTests.Find<TextBox>((Control)session.View, "textBoxProfile");
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(profile, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        private static string[] Listed(ManageProfilesDialog d)
        {
            return DeviceSessionTests.Find<ListView>(d, "listProfiles").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void AProfileSavedInTheDialogIsKeptByTheDeviceAndListedAgain()
        {
            MorpheusDeviceDocument session = Connect(null);
            _t.When<ManageProfilesDialog>(d =>
            {
                DeviceSessionTests.Click(d, "buttonSaveActualAs");
                DeviceSessionTests.Find<TextBox>(d, "textBoxNewProfileName").Text = "Night93";
                DeviceSessionTests.Click(d, "buttonSave");
                DeviceSessionTests.Click(d, "buttonOK");
            });
            ManageProfiles(session);
            Assert.True(DeviceSessionTests.Until(() => _t._kept.Contains("Kept CONFIGPROFILES")));

            string[] listed = null;
            _t.When<ManageProfilesDialog>(d =>
            {
                listed = Listed(d);
                d.Close();
            });
            ManageProfiles(session);
            Assert.True(DeviceSessionTests.Until(() => listed != null));
            _t.Check();
            Assert.Equal(new[] { "Night93" }, listed);
        }

        // The program sends only the changed part of CONFIGCOCOON: the device keeps the others.
        [Fact]
        public void ADefaultCommentStaysWhenTheCompanyInfoIsSentNext()
        {
            MorpheusDeviceDocument session = Connect(null);
            _t.When<ConfigCommentDialog>(d =>
            {
                DeviceSessionTests.Find<TextBox>(d, "textBoxUserComment").Text = "Line 3";
                DeviceSessionTests.Click(d, "buttonOK");
            });
            _t.Command(session, "ConfigDefaultComment");
            Assert.True(DeviceSessionTests.Until(() => _t._kept.TryDequeue(out string kept) && kept == "Kept CONFIGCOCOON"));
            _t.When<ConfigLocationDialog>(d =>
            {
                DeviceSessionTests.Find<TextBox>(d, "textCompany").Text = "ACME";
                DeviceSessionTests.Click(d, "buttonOK");
            });
            _t.Command(session, "ConfigCompanyInfo");
            Assert.True(DeviceSessionTests.Until(() => _t._kept.Contains("Kept CONFIGCOCOON")));

            string shown = null;
            _t.When<ConfigCommentDialog>(d =>
            {
                shown = DeviceSessionTests.Find<TextBox>(d, "textBoxUserComment").Text;
                d.Close();
            });
            _t.Command(session, "ConfigDefaultComment");
            Assert.True(DeviceSessionTests.Until(() => shown != null));
            _t.Check();
            Assert.Equal("Line 3", shown);
        }
    }
}
