/*
 * Entry point of the GUI. Before opening the main MgtUI window, it makes sure the service named in
 * serviceName is installed and running, offering to install it through ServiceAccountForm or to
 * start it through InstallHelper. The local status variable is updated only from a service
 * controller that was found, and the main window runs only if status ends as Running. Unhandled
 * exceptions on the UI thread or on other threads are shown in a message box, and the process then
 * ends with exit code -1.
 */
using System.Windows.Forms;

namespace MgtGUI
{
    using System;
    using System.Linq;
    using System.ServiceProcess;

    using MgtUI;
    using System.Threading;

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            const string serviceName = "LorralinStatusMonitor";
            // Defaults to Stopped, so a declined install or a service that cannot be read ends the
            // program without the main window.
            ServiceControllerStatus status = ServiceControllerStatus.Stopped;

            // Registered before any dialog is shown, so exceptions from the setup forms below also
            // reach ShowExceptionDetails.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The name comparison is exact and case-sensitive.
            if (!ServiceController.GetServices().Any(s => s.ServiceName == serviceName))
            {
                if (MessageBox.Show(
                        "'Contoso Status Monitor' service is not installed on this machine.\nDo you want to install the service?",
                        "Contoso Status Monitor",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        ServiceAccountForm newService = new ServiceAccountForm();
                        newService.ShowDialog();
                        // The service list is read again because the service was absent from the
                        // first list; the main window opens only if the new service is already
                        // running.
                        if (newService.InstallationSucceeded)
                        {
                            var lorralinStatusMonitor =
                                ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == serviceName);
                            if (lorralinStatusMonitor != null)
                            {
                                status = lorralinStatusMonitor.Status;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                // A null result means the service was not in this second list, although the check
                // above found it.
                var lorralinStatusMonitor = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == serviceName);
                if (lorralinStatusMonitor != null)
                {
                    status = lorralinStatusMonitor.Status;
                    if (status != ServiceControllerStatus.Running)
                    {
                        if (MessageBox.Show(
                                "Contoso Status Monitor service is not running.\nDo you want to start the service?",
                                "Contoso Status Monitor",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            var errorMessage = string.Empty;
                            try
                            {
                                // A new Form is passed because ExecuteInstaller hides it only for
                                // -uninstall; the call blocks until the host exits and reports a
                                // nonzero exit code itself.
                                InstallHelper.ExecuteInstaller("-start", new Form(), null, null);
                                // Poll while the service is still starting, so a start that fails
                                // or a service that stops again ends the wait.
                                lorralinStatusMonitor.Refresh();
                                while (lorralinStatusMonitor.Status == ServiceControllerStatus.StartPending)
                                {
                                    // Polls every 250 ms; Refresh is needed because
                                    // ServiceController caches Status until it is refreshed.
                                    Thread.Sleep(250);
                                    lorralinStatusMonitor.Refresh();
                                }
                            }
                            catch (Exception ex)
                            {
                                // The message is kept so it can be appended to the error below;
                                // status is still read afterwards, so a service that did start
                                // counts as running.
                                errorMessage = ex.Message;
                            }

                            // This is the state from the controller's last refresh, or the state
                            // read earlier if an exception came before the first Refresh.
                            status = lorralinStatusMonitor.Status;
                            if (status != ServiceControllerStatus.Running)
                            {
                                MessageBox.Show("'Contoso Status Monitor' service cannot be started\n" + errorMessage,
                                                "Contoso Status Monitor",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(
                        "Cannot get service info. Please make sure the 'Contoso Status Monitor' service is installed and running, then restart the GUI.",
                        "Contoso Status Monitor",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            // Every path that does not leave status Running ends here without a window.
            if (status == ServiceControllerStatus.Running)
                Application.Run(new MgtUI());
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowExceptionDetails(e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so it is cast before being passed on.
            ShowExceptionDetails(e.ExceptionObject as Exception);
        }

        private static void ShowExceptionDetails(Exception ex)
        {
            MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Ends the process with exit code -1 once the message is dismissed, for exceptions
            // from either handler.
            Environment.Exit(-1);
        }
    }
}
