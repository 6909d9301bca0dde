/*
 * Shows a MessageBoxWithTimer for a device with its countdown cut to 100 ms. It checks that the
 * box closes itself and reports the close once through the static MessageBoxDialogClosed event,
 * with the message time as the tag, and that a later Close disposes it.
 */
using System.Reflection;
using System.Threading;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    public class MessageBoxWithTimerTests
    {
        [Fact]
        public void DeviceMessageIsShownAndClosesItselfWhenTheTimerRunsOut()
        {
            DeviceBase device = new DeviceBase("Line 4", "0030.207.105-12345-1", DeviceTypes.DevLD3);
            object closedTag = null;
            int closings = 0;
            DeviceEventHandler handler = (sender, e) => { closedTag = e.Tag; closings++; };
            BasicFunctions.MessageBoxDialogClosed += handler;
            try
            {
                MessageBoxWithTimer box = new MessageBoxWithTimer(true);
                // The box waits three minutes; the test shortens its timer.
                System.Timers.Timer timer = (System.Timers.Timer)typeof(MessageBoxWithTimer)
                    .GetField("_countDownTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // The private field is reached by reflection. System.Timers.Timer fires on a pool
                // thread, so the close is awaited with SpinUntil.
                timer.Interval = 100;

                box.ShowMessage(device, "Lamp warning", 7, MessageTypes.Warning, true);
                Assert.True(box.Visible);
                Assert.EndsWith("Line 4", box.FormLabelString);

                Assert.True(SpinWait.SpinUntil(() => closings > 0, 5000));
                Assert.Equal(box.MessageDateTime, closedTag);

                // Once reported, closing goes through without a second report.
                box.Close();
                Assert.True(box.IsDisposed);
                Assert.Equal(1, closings);
            }
            finally
            {
                // The event is static, so the handler is removed even when an assertion fails.
                BasicFunctions.MessageBoxDialogClosed -= handler;
            }
        }
    }
}
