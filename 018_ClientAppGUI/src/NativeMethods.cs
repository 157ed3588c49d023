/*
 * Imports two user32 calls and registers the named window message once, when the type initializes;
 * HWND_BROADCAST targets all top-level windows.
 */
using System.Runtime.InteropServices;

namespace ClientAppGUI
{
    internal class NativeMethods
    {
        /// <summary>
        /// RegisterWindowMessage gives the same id for the same string in every process, so
        /// separate instances can post it to each other.
        /// </summary>
        public static readonly int EvveTec_RESTORE = RegisterWindowMessage("EvveTec_RESTORE");
        public const int HWND_BROADCAST = 0xffff;

        [DllImport("user32")]
        public static extern bool PostMessage(System.IntPtr hwnd, int msg, System.IntPtr wparam,
        System.IntPtr lparam);
        
        [DllImport("user32")] 
        public static extern int RegisterWindowMessage(string message);
    }
}
