using System.Net;
using System.Net.Sockets;
using System.Threading;
using Ixberel.VrfDataServerClient;
using Xunit;

namespace Verifier.Tests
{
    [Collection("Statics")]
    public class SingletonControllerTests
    {
        [Fact]
        public void SecondInstanceHandsItsArgumentsToTheFirst()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string[] received = null;
            ManualResetEvent arrived = new ManualResetEvent(false);
            try
            {
                Assert.True(SingletonController.LockInstance(args => { received = args; arrived.Set(); }, port));
                Assert.False(SingletonController.LockInstance(args => { }, port));

                SingletonController.Send(new string[] { "Host.exe", "-STOP:LD", "" });

                Assert.True(arrived.WaitOne(5000));
                Assert.Equal(new string[] { "Host.exe", "-STOP:LD", "" }, received);
            }
            finally
            {
                SingletonController.Cleanup();
            }
        }
    }
}
