/*
 * Starts MorpheusHost.exe from the test output folder under Mono with -STOP:LD and waits for it to
 * accept on port 21946. It then launches the host again with -STOP:ALL until the first instance
 * exits, which shows that a later launch passes its command on to the running host.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Verifier.Tests
{
    public class MorpheusHostTests
    {
        private static Process Start(string arguments)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MorpheusHost.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments);
            info.UseShellExecute = false;
            return Process.Start(info);
        }

        [Fact]
        public void LaterLaunchHandsStopAllToTheRunningHost()
        {
            // -STOP:LD starts no driver, so the first host stays open and idle.
            Process first = Start("-STOP:LD");
            try
            {
                bool listening = false;
                // This makes up to 100 tries 200 ms apart, about 20 s in all, and ends early once
                // the port accepts or the host has exited.
                for (int i = 0; i < 100 && !listening && !first.HasExited; i++)
                {
                    Thread.Sleep(200);
                    try
                    {
                        using (TcpClient client = new TcpClient("127.0.0.1", 21946))
                        {
                            listening = true;
                        }
                    }
                    catch (SocketException)
                    {
                    }
                }
                Assert.True(listening);

                // A launch that arrives before the host's form exists is dropped, so it is repeated.
                for (int i = 0; i < 10 && !first.HasExited; i++)
                {
                    // Each stop launch must end within 20 s, and the first host then gets 3 s to
                    // exit, for at most ten rounds.
                    Assert.True(Start("-STOP:ALL").WaitForExit(20000));
                    first.WaitForExit(3000);
                }
                Assert.True(first.HasExited);
            }
            finally
            {
                if (!first.HasExited)
                {
                    first.Kill();
                }
            }
        }
    }
}
