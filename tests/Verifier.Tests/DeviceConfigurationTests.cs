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
        /// <summary>
        /// A new fixture per test instance, disposed in Dispose.
        /// </summary>
        private readonly DeviceSessionTests _t = new DeviceSessionTests();
        // The stand-in's output up to the connection: each group it holds at its start.
        private string[] _started;

        public void Dispose()
        {
            _t.Dispose();
        }

        private MorpheusDeviceDocument Connect(string config)
        {
            _t.StartDevice("", config: config);
            MorpheusDeviceDocument session = _t.Connect();
            Assert.True(DeviceSessionTests.Until(() => session.IsDeviceBusy == 0 && session.Opened));
            // The output is copied before draining, so _started keeps the groups as they were at
            // connection.
            _started = _t._kept.ToArray();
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
            // Only the Device submenu entries whose names start with menuDeviceConfig are tried.
            foreach (ToolStripItem entry in items.Cast<ToolStripItem>().Where(i => i.Name.StartsWith("menuDeviceConfig")))
            {
                Form opened = null;
                // Forms already open are recorded so the handler can catch only the form the
                // command opens.
                Form[] before = Application.OpenForms.Cast<Form>().ToArray();
                _t.When<Form>(f => !before.Contains(f), f =>
                {
                    opened = f;
                    f.Close();
                });
                // The command name is the entry name minus its prefix, e.g.
                // "menuDeviceConfigControl" gives "ConfigControl".
                _t.Command(session, entry.Name.Substring("menuDevice".Length));
                Assert.True(DeviceSessionTests.Until(() => opened != null && session.IsDeviceBusy == 0), entry.Name);
                // The opened form must be a specific dialog, neither a plain Form nor a
                // MessageBoxWithTimer.
                Assert.False(opened.GetType() == typeof(Form) || opened is MessageBoxWithTimer, entry.Name);
            }
        }

        // The user opens the profiles by a click on the view's profile box.
        private void ManageProfiles(MorpheusDeviceDocument session)
        {
            TextBox profile = DeviceSessionTests.Find<TextBox>((Control)session.View, "textBoxProfile");
            // OnMouseClick is protected, so it is invoked by reflection with a single left click
            // at (0, 0).
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(profile, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        private static string[] Listed(ManageProfilesDialog d)
        {
            // Returns the text of each item in the dialog's profile list, in list order.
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
            // Reopening the dialog lists only the profile saved before.
            Assert.Equal(new[] { "Night93" }, listed);
        }

        // The active profile shows in the view: the one the device holds, asked with Active
        // Profile, then one saved as active in the profiles dialog.
        [Fact]
        public void TheActiveProfileShowsInTheView()
        {
            MorpheusDeviceDocument session = Connect("<VERIFIER><CONFIGPROFILES><PROFILES ACTIVE='RGF5' ENCODE='Utf8'><PROFILE ENCODE='Utf8' NAME='RGF5'/></PROFILES></CONFIGPROFILES></VERIFIER>");
            TextBox profile = DeviceSessionTests.Find<TextBox>((Control)session.View, "textBoxProfile");
            _t.Command(session, "ActiveProfile");
            // Active Profile is expected to put "Day" in the profile box.
            Assert.True(DeviceSessionTests.Until(() => profile.Text == "Day"));

            _t.When<ManageProfilesDialog>(d =>
            {
                DeviceSessionTests.Click(d, "buttonSaveActualAs");
                DeviceSessionTests.Find<TextBox>(d, "textBoxNewProfileName").Text = "Night93";
                // The check box makes the save also set the new profile as the active one.
                DeviceSessionTests.Find<CheckBox>(d, "checkBoxSetAsActiveProfileToo").Checked = true;
                DeviceSessionTests.Click(d, "buttonSave");
                DeviceSessionTests.Click(d, "buttonOK");
            });
            ManageProfiles(session);
            Assert.True(DeviceSessionTests.Until(() => profile.Text == "Night93"));
            _t.Check();
        }

        // The control dialog shows the scan key the device holds; the one picked is kept.
        [Fact]
        public void TheScanKeyPickedInTheControlDialogIsKeptByTheDevice()
        {
            MorpheusDeviceDocument session = Connect(null);
            // Nullable flags tell "handler not run yet" apart from a false reading.
            bool? single = null, multiple = null;
            _t.When<ConfigControlDialog>(d =>
            {
                single = DeviceSessionTests.Find<RadioButton>(d, "radioSingleScan").Checked;
                DeviceSessionTests.Find<RadioButton>(d, "radioMultiScan").Checked = true;
                DeviceSessionTests.Click(d, "buttonOK");
            });
            _t.Command(session, "ConfigControl");
            // The first dialog's OK must lead to a kept CONFIGCONTROL before the dialog is
            // reopened.
            Assert.True(DeviceSessionTests.Until(() => Held("CONFIGCONTROL", _t._kept) != null));
            _t.When<ConfigControlDialog>(d =>
            {
                multiple = DeviceSessionTests.Find<RadioButton>(d, "radioMultiScan").Checked;
                d.Close();
            });
            _t.Command(session, "ConfigControl");
            Assert.True(DeviceSessionTests.Until(() => multiple != null));
            _t.Check();
            Assert.True(single);
            // single shows the dialog first opened on single scan; multiple shows the multi-scan
            // pick was read back.
            Assert.True(multiple);
            // The held CONFIGCONTROL must carry TARGETTRIGGER="1" after the multi-scan pick.
            Assert.Contains("TARGETTRIGGER=\"1\"", Held("CONFIGCONTROL", _t._kept));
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
            // Each poll dequeues one line, so lines up to the kept one are consumed; the Contains
            // below can then only match a later save.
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
            // The comment set first must survive the company info sent after it in the same group.
            Assert.Equal("Line 3", shown);
        }

        // A check digit changed in the symbologies, after a look at the EAN-13 page: the device
        // holds that change and no other.
        [Fact]
        public void ASymbologyChangeIsAllTheDeviceKeeps()
        {
            MorpheusDeviceDocument session = Connect(null);
            _t.When<ConfigSymbologiesDialog>(d =>
            {
                TreeView tree = DeviceSessionTests.Find<TreeView>(d, "treeViewAvailableSymbologies");
                foreach (string code in new[] { "Code_EAN13", "Code_2of5_INT" })
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).Single(n => n.Name == code);
                DeviceSessionTests.Find<RadioButton>(d, "radioCheckDigitModulo10").Checked = true;
                DeviceSessionTests.Click(d, "buttonOK");
            });
            _t.Command(session, "ConfigSymbologies");
            Assert.True(DeviceSessionTests.Until(() => Held("CONFIGVERIFY", _t._kept) != null));
            _t.Check();
            // CONFIGDECODE must be held exactly as it was at connection.
            Assert.Equal(Held("CONFIGDECODE", _started), Held("CONFIGDECODE", _t._kept));
            // CONFIGVERIFY may differ from its start only in the CODE2OF5INT check digit, from 0
            // to 10.
            Assert.Equal(Held("CONFIGVERIFY", _started).Replace("<CODE2OF5INT CHECKDIGIT=\"0\"", "<CODE2OF5INT CHECKDIGIT=\"10\""), Held("CONFIGVERIFY", _t._kept));
        }

        // The group the stand-in holds: the line after its last "Kept GROUP" in its output.
        private static string Held(string group, System.Collections.Generic.IEnumerable<string> output)
        {
            string[] lines = output.ToArray();
            // LastIndexOf picks the latest save of the group, e.g. a second "Kept CONFIGCONTROL"
            // after the dialog's OK.
            int kept = Array.LastIndexOf(lines, "Kept " + group);
            // Null is returned when the group was never kept or its "Kept" line is the last line,
            // with nothing after it.
            return kept >= 0 && kept + 1 < lines.Length ? lines[kept + 1] : null;
        }
    }
}
