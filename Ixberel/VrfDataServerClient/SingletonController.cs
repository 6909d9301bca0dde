using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Ixberel.VrfDataServerClient
{
    /// <summary>
    /// Single-instance lock per port. The first instance takes the lock by listening on
    /// 127.0.0.1:port and receives the command lines that later launches hand over with Send.
    /// A message is the argument count followed by each argument (BinaryWriter, UTF-8).
    /// </summary>
    public static class SingletonController
    {
        public delegate void ReceiveDelegate(string[] args);

        /// <summary>
        /// Port that Send connects to; LockInstance sets it to its port.
        /// </summary>
        public static int _channelPort;

        private static TcpListener _listener;
        private static ReceiveDelegate _receive;

        /// <summary>
        /// True when this is the first instance for the port: it then listens on 127.0.0.1:port
        /// and calls receive, on the listening thread, with each command line sent to it. False
        /// when another instance already holds the port.
        /// </summary>
        public static bool LockInstance(ReceiveDelegate receive, int port)
        {
            _channelPort = port;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            try
            {
                listener.Start();
            }
            catch (SocketException)
            {
                return false;
            }
            _listener = listener;
            _receive = receive;
            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Name = "SingletonController";
            thread.Start(listener);
            return true;
        }

        /// <summary>
        /// Hands the arguments to the first instance on _channelPort. A failure (no instance
        /// listening) is only traced.
        /// </summary>
        public static void Send(string[] args)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, _channelPort);
                    using (BinaryWriter writer = new BinaryWriter(client.GetStream(), Encoding.UTF8))
                    {
                        writer.Write(args.Length);
                        foreach (string arg in args)
                        {
                            writer.Write(arg ?? "");
                        }
                        writer.Flush();
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("SingletonController.Send: " + e.Message);
            }
        }

        /// <summary>
        /// Stops listening and frees the port.
        /// </summary>
        public static void Cleanup()
        {
            _receive = null;
            if (_listener != null)
            {
                try
                {
                    _listener.Stop();
                }
                catch
                {
                }
                _listener = null;
            }
        }

        private static void Listen(object state)
        {
            TcpListener listener = (TcpListener)state;
            while (true)
            {
                string[] args;
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (BinaryReader reader = new BinaryReader(client.GetStream(), Encoding.UTF8))
                    {
                        args = new string[reader.ReadInt32()];
                        for (int i = 0; i < args.Length; i++)
                        {
                            args[i] = reader.ReadString();
                        }
                    }
                }
                catch (Exception e)
                {
                    // Cleanup stopped the listener: the thread ends.
                    if (listener != _listener)
                    {
                        return;
                    }
                    Trace.WriteLine("SingletonController: " + e.Message);
                    continue;
                }
                try
                {
                    ReceiveDelegate receive = _receive;
                    if (receive != null)
                    {
                        receive(args);
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine("SingletonController: " + e.Message);
                }
            }
        }
    }
}
