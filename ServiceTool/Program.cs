/*
 * Starts the service tool as a single instance. It first loads the ServiceTool.xml configuration
 * from a temp working directory, then tries to take an instance lock, passing Receive as the
 * handler. The lock holder shows UpdateServerForm; Receive hands any arguments it gets to that
 * form and brings the window forward. A later start forwards its own command-line arguments when
 * another process of the same name is running, and exits otherwise. Cleanup runs after the form
 * loop ends or after arguments were sent.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Verifier.Device;
using Ixberel.IO.Configuration;
using Ixberel.VrfDataServerClient;

namespace Verifier.UpdateServer
{
    static class Program
    {
        /// <summary>
        /// Static so that Receive can reach the window. It stays null until the form is built and
        /// is set back to null after a startup failure, and Receive does nothing while it is null.
        /// </summary>
        private static UpdateServerForm _form;

        [STAThread]
        static void Main()
        {            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            String tmp = "";
            try
            {
                // If the lookup throws, tmp stays empty and the path becomes "\ServiceTool.xml",
                // which is relative to the root of the current drive.
                tmp = BasicFunctions.GetTempPath_TW32Working();
            }
            catch { }
            ConfigUpdaterServer.Initialize(tmp + @"\ServiceTool.xml");

            int lockValue = 21947;
            if (SingletonController.LockInstance(Receive, lockValue))
            {
                try
                {                    
                    _form = new UpdateServerForm();
                    // If the form was disposed while it was being constructed, Application.Run is
                    // skipped and Main goes straight on to Cleanup.
                    if (!_form.IsDisposed)
                    {
                        Application.Run(_form);
                    }
                }
                catch (Exception ex)
                {
                    // Only the outer message and the first inner exception's message are shown;
                    // deeper inner exceptions are not included.
                    String message = ex.Message;
                    if (ex.InnerException != null)
                    {
                        message += Environment.NewLine;
                        message += ex.InnerException.Message;
                    }
                    message += "\n\nThe Application will be closed now.";
                    FlexibleMessagingBox.Show(message, Application.ProductName);

                    if (_form != null)
                    {
                        _form.Close();
                        _form = null;
                    }
                }
            }
            else
            {
                // check if there is another process active:
                // if not, terminate without sending command-args
                bool found = false;
                try
                {
                    int actProcId = Process.GetCurrentProcess().Id;
                    // The lock can still be held while no other process of this program is
                    // running; arguments are then not sent, so the send never waits on a missing
                    // receiver.
                    foreach (Process p in Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName)))
                    {
                        if (p.Id != actProcId)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                catch { }
                if (found)
                {
                    // otherwise send command-line args to first process
                    SingletonController.Send(Environment.GetCommandLineArgs());
                }
                else
                {
                    // Exit(0) ends the process here, so the Cleanup call below is not reached on
                    // this path.
                    Environment.Exit(0);
                }
            }

            SingletonController.Cleanup();
        }

        static void Receive(string[] args)
        {
            if (_form != null)
            {
                _form.ProcessCommandLineArgs(args);
                // Restores a minimized window so that the activated form is visible.
                if (_form.WindowState == FormWindowState.Minimized)
                    _form.WindowState = FormWindowState.Normal;
                _form.TopLevel = true;
                _form.Activate();
            }
        }
    }
}
