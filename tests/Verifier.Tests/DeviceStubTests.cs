/*
 * Finds programs built beside the tests, starts them under Mono with an optional output handler,
 * and polls loopback ports until a condition holds or time runs out. The test uses these helpers
 * in order: it launches MorpheusHost with a driver item and waits for port 10181 to accept. It
 * then launches the host again with -STOP:LD and waits for the port to close and the first host to
 * exit. The finally block stops or kills a host that is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Verifier.Tests
{
    // Programs built beside the tests and run under Mono: the helpers that start them, and
    // MorpheusHost starting and stopping the driver stand-in.
    public class DeviceStubTests
    {
        // A program built beside this one: <root>/<project>/bin/<configuration>/net48/<exe>.
        internal static string Built(string project, string exe)
        {
            // BaseDirectory is trimmed so that net48 is its last part, and the root sits five
            // levels above it. From /src/tests/Verifier.Tests/bin/Release/net48/ the root is /src
            // and the result is /src/MorpheusHost/bin/Release/net48/MorpheusHost.exe, which keeps
            // the test's configuration folder.
            DirectoryInfo net48 = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            string root = net48.Parent.Parent.Parent.Parent.Parent.FullName;
            return Path.Combine(root, project, "bin", net48.Parent.Name, "net48", exe);
        }

        internal static Process Mono(string exe, string arguments, System.Diagnostics.DataReceivedEventHandler output = null)
        {
            // The path is quoted so that a space in it stays one argument, and standard output is
            // redirected only when a handler is given.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = output != null };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process process = Process.Start(info);
            if (output != null)
            {
                process.OutputDataReceived += output;
                process.BeginOutputReadLine();
            }
            return process;
        }

        internal static bool Listening(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        internal static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            // The condition is tried before each 200 ms sleep. With 30000 it is tried at waited 0,
            // 200 and so on up to 30200, so false comes after about 30.2 s of sleep plus the time
            // the checks take.
            for (int waited = 0; !condition(); waited += 200)
            {
                if (waited > milliseconds)
                    return false;
                Thread.Sleep(200);
            }
            return true;
        }

        [Fact]
        public void MorpheusHostStartsAndStopsTheDriverStandIn()
        {
            // Setup.config's MORPHEUSLD_DEFAULT item runs LD_CONTROL_PC.exe; the arguments after the
            // first go to the driver.
            string host = Built("MorpheusHost", "MorpheusHost.exe");
            Process first = Mono(host, "-NAME:MORPHEUSLD_DEFAULT --port 10181 --udp 0");
            try
            {
                Assert.True(WaitFor(() => Listening(10181), 30000));

                Assert.True(Mono(host, "-STOP:LD").WaitForExit(20000));
                Assert.True(WaitFor(() => !Listening(10181), 10000));
                // With its last driver gone the host closes itself.
                Assert.True(first.WaitForExit(20000));
            }
            finally
            {
                if (!first.HasExited)
                {
                    Mono(host, "-STOP:ALL").WaitForExit(20000);
                    if (!first.WaitForExit(10000))
                        first.Kill();
                }
            }
        }
    }
}
