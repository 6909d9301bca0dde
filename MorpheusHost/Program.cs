/*
 * Runs the application as a single instance. The first process to call LockInstance on the port
 * successfully runs MorpheusHostForm. A later launch forwards its command-line arguments through
 * SingletonController when another process with the same executable name is found. Receive passes
 * those arguments to the running form and drops them while _form is null.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Ixberel.IO.Configuration;
using Ixberel.VrfDataServerClient;

#endregion Using Directives

namespace MorpheusHost
{
   internal static class Program
   {
      private static MorpheusHostForm _form;

      [STAThread]
      static void Main()
      {
         Application.EnableVisualStyles();
         Application.SetCompatibleTextRenderingDefault(false);

         const int PortNumber = 21946;

         SingletonController._channelPort = PortNumber;

         if(SingletonController.LockInstance(new SingletonController.ReceiveDelegate(Receive), PortNumber))
         {
            try
            {
               _form = new MorpheusHostForm();

               // The form is only run if it has not already been disposed during construction.
               if(!_form.IsDisposed)
               {
                  Application.Run(_form);
               }
            }
            catch(Exception ex)
            {
               // The message holds the exception text plus only one level of inner exception.
               var s = ex.Message;
               if(ex.InnerException != null)
               {
                  s += Environment.NewLine;
                  s += ex.InnerException.Message;
               }
               s += "\n\nThe Application will be closed now.";
               FlexibleMessagingBox.Show(s, Application.ProductName);

               if(_form != null)
               {
                  _form.Close();
                  _form = null;
               }
            }
         }
         else
         {
            // Stays false if no other process with this executable name is found, or if the lookup
            // throws.
            var f2 = false;

            try
            {
               var pId = System.Diagnostics.Process.GetCurrentProcess().Id;

               foreach(var p1 in System.Diagnostics.Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName)))
               {
                  if(p1.Id != pId)
                  {
                     f2 = true;
                     break;
                  }
               }
            }
            catch
            {
            }

            if(f2)
            {
               SingletonController.Send(Environment.GetCommandLineArgs());
            }
            else
            {
               // Ends the process here, so Cleanup below is never reached on this path.
               Environment.Exit(0);
            }
         }

         // Reached after the form closes, after a startup failure, or after the arguments are
         // forwarded.
         SingletonController.Cleanup();
      }

      private static void Receive(string[] args)
      {
         if(_form != null)
         {
            _form.ProcessMainCommandLineArgs(args);
         }
      }
   }
}
