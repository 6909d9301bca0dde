using System;
using System.Linq;
using System.Windows.Forms;
using Verifier.Controls;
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
    }
}
