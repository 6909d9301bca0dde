using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ixberel.IO.Configuration
{
    /// <summary>
    /// Window helpers for the dialogs.
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// The locale id of the user's format settings, which the current culture follows.
        /// </summary>
        public static uint GetUserDefaultLCID()
        {
            return (uint)CultureInfo.CurrentCulture.LCID;
        }

        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        private static extern bool Gdi32BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

        /// <summary>
        /// Copies a rectangle between two device contexts. Only Windows has device contexts that
        /// can be read; elsewhere nothing is copied and the result is false.
        /// </summary>
        public static bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return false;
            }
            return Gdi32BitBlt(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, dwRop);
        }

        /// <summary>
        /// Moves the message box with the given caption to (x, y) once it is open. It is called
        /// right before the box is shown modally, so the box is looked for on the UI thread's
        /// timer while the box runs; with waitForWindow false only the windows open now are
        /// searched. The search ends after the box was moved or after five seconds.
        /// </summary>
        public static void FindAndMoveMsgBox(int x, int y, bool waitForWindow, string caption)
        {
            if (MoveOpenForm(x, y, caption) || !waitForWindow)
            {
                return;
            }
            Timer timer = new Timer();
            DateTime end = DateTime.Now.AddSeconds(5);
            timer.Interval = 50;
            timer.Tick += delegate(object sender, EventArgs e)
            {
                if (MoveOpenForm(x, y, caption) || DateTime.Now > end)
                {
                    timer.Stop();
                    timer.Dispose();
                }
            };
            timer.Start();
        }

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool User32SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Brings the cube's PC driver (VERICUBE_CONTROL_PC, started by MorpheusHost), whose intern
        /// device search can change the device's IP address, to the front. Only Windows can
        /// activate another program's window; elsewhere, or when the driver does not run, nothing
        /// happens.
        /// </summary>
        public static void FindAndSetActiveDeviceSearchCubeIntern()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcessesByName("VERICUBE_CONTROL_PC"))
            {
                if (process.MainWindowHandle != IntPtr.Zero)
                {
                    User32SetForegroundWindow(process.MainWindowHandle);
                    return;
                }
            }
        }

        private static bool MoveOpenForm(int x, int y, string caption)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Visible && form.Text == caption)
                {
                    form.Location = new Point(x, y);
                    return true;
                }
            }
            return false;
        }
    }
}
