using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace CYTERIAWebClientGUI
{
    /// <summary>
    /// Signs a Windows account on and lets the calling thread act as that account (e.g. to read the
    /// directory with its rights) until disposed.
    /// </summary>
    public sealed class NativeSecurityTokenHandler : IDisposable
    {
        private const int LOGON32_LOGON_INTERACTIVE = 2;
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        private IntPtr token;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool LogonUser(string userName, string domain, string password, int logonType, int logonProvider, out IntPtr token);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool ImpersonateLoggedOnUser(IntPtr token);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool RevertToSelf();

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        private NativeSecurityTokenHandler(IntPtr token)
        {
            this.token = token;
        }

        /// <summary>
        /// Impersonates the account until the handler is disposed.
        /// </summary>
        /// <exception cref="Win32Exception">the logon fails, e.g. 1326 for a wrong user name or password</exception>
        public static NativeSecurityTokenHandler ImpersonateUser(string domain, string user, string pwd)
        {
            IntPtr token;
            if (!LogonUser(user, domain, pwd, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, out token))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            if (!ImpersonateLoggedOnUser(token))
            {
                int error = Marshal.GetLastWin32Error();
                CloseHandle(token);
                throw new Win32Exception(error);
            }
            return new NativeSecurityTokenHandler(token);
        }

        public void Dispose()
        {
            if (token != IntPtr.Zero)
            {
                RevertToSelf();
                CloseHandle(token);
                token = IntPtr.Zero;
            }
        }
    }
}
