/*
 * Starts the app as a single instance by claiming a mutex named after the assembly. A later launch
 * broadcasts a restore message and exits instead of opening a second window.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;

namespace ClientAppGUI
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            bool startHidden = false;
            bool isSyncStart = false;
            string appName;

            // Flags match case-insensitively, and any argument other than "hidden" and "/i" is
            // ignored.
            foreach (var par in args)
            {
                if (String.Equals("hidden", par.ToLower()))
                {
                    startHidden = true;
                    continue;
                }

                if (String.Equals("/i", par.ToLower()))
                {
                    isSyncStart = true;
                    continue;
                }
            }

            appName = Assembly.GetExecutingAssembly().GetName().Name;
            bool createdNew;
            // Kept in a static field for the life of the process; createdNew is false when another
            // instance already owns the name.
            mutex = new Mutex(true, appName, out createdNew);
            if (!createdNew)
            {
                NativeMethods.PostMessage(
                    (IntPtr)NativeMethods.HWND_BROADCAST,
                    NativeMethods.EvveTec_RESTORE,
                    IntPtr.Zero,
                    IntPtr.Zero);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(OverviewForm.GetInstance(startHidden, isSyncStart));
        }

        private static Mutex mutex = null;
    }
}
