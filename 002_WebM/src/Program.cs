/*
 * Allows only one instance by holding a named mutex. The first instance sets up visual styles,
 * adds the Library folder to the assembly search path and runs the main form until it closes. A
 * second instance looks up the top-level window with class name WebMClass, sends it message 28
 * with wParam 1, and exits.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace WebM
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            bool instanceIsNew = false;
            // The mutex is created as owned and is held for the whole Application.Run, then
            // released when it is disposed.
            using(Mutex mutex = new Mutex(true, "WebM", out instanceIsNew))
            {
                if(instanceIsNew)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    AppDomain.CurrentDomain.AppendPrivatePath("Library");  // adds a single directory to the path

                    Application.Run(new FormWebM());
                }
                else
                {
                    // Passing a zero parent searches the top-level windows; the handle is zero if
                    // none is found.
                    IntPtr webm = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "WebMClass", null);

                    SendMessage(webm, 28, new IntPtr(1), IntPtr.Zero);
                }
            }
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr FindWindowEx(
            IntPtr parentHandle,
            IntPtr childAfter,
            string lclassName,
            string windowTitle);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam,
                                                 IntPtr lParam);
    }
}
