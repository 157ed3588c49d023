/*
 * Runs MgtSvcHost.exe from the GUI's startup folder with a command such as -start or -uninstall,
 * optionally followed by quoted account credentials. It waits for the host to exit and shows a
 * Windows system error message for any nonzero exit code. ExecuteInstaller builds the argument
 * string with CustomizeArguments and, on failure, resolves the message text through
 * GetSystemMessage, which calls FormatMessage.
 */
using System.Windows.Forms;

namespace MgtGUI
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    public static class InstallHelper
    {
        [DllImport("kernel32.dll")]
        public static extern int FormatMessage(int dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, StringBuilder lpBuffer, int nSize, IntPtr Arguments);

        /// <summary>
        /// Gets the system message corresponding to a status code.
        /// </summary>
        /// <param name="errorCode">
        /// The error code.
        /// </param>
        /// <returns>
        /// The system message.
        /// </returns>
        public static string GetSystemMessage(int errorCode)
        {
            // Looks the code up in the system message table; language 0 lets the system choose the
            // language.
            const int FormatMessageFromSystem = 0x00001000;

            const int Capacity = 4096; 
            var sb = new StringBuilder(Capacity);
            InstallHelper.FormatMessage(FormatMessageFromSystem, IntPtr.Zero, errorCode, 0, sb, sb.Capacity, IntPtr.Zero);
            // If no message is found, nothing is written and an empty string is returned.
            return sb.ToString();
        }

        public static string CustomizeArguments(string command, string userName, string password)
        {
            var arguments = command;
            var userNameParam = string.Empty;
            var passwordParam = string.Empty;

            // Credentials are appended only when both values are non-empty; if either one is
            // missing, the command is passed on its own.
            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
            {
                // Inner quotes are backslash-escaped and the value is quoted, so pa"ss becomes
                // "pa\"ss" and stays a single argument.
                userNameParam = string.Format("\"{0}\"", userName.Replace("\"", "\\\""));
                passwordParam = string.Format("\"{0}\"", password.Replace("\"", "\\\""));

                arguments = command + " " + userNameParam + " " + passwordParam;
            }

            return arguments;
        }

        public static bool ExecuteInstaller(string command, Form form, string userName=null, string password=null)
        {
            var executionResult = true;
            var newService = Process.Start(new ProcessStartInfo
                                               {
                                                   FileName = Path.Combine(Application.StartupPath, "MgtSvcHost.exe"),
                                                   Arguments = CustomizeArguments(command, userName, password)
                                               });
            // For uninstall, the form is hidden while the host runs.
            if (command == "-uninstall")
                form.Hide();
            // Blocks the calling thread until the host exits; ExitCode is valid only after this.
            newService.WaitForExit();
            var result = newService.ExitCode;
            if (result != 0)
            {  
                executionResult = false;
                MessageBox.Show(GetSystemMessage(result), "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return executionResult;
        }
    }
}
