// The host program of the monitoring service (017). Run by the service control manager (with no
// argument) it is the service LorralinStatusMonitor, whose start opens MgtCore's endpoint named in
// App.config. Run with an argument it controls that service and exits with a Win32 error code (0 on
// success), which MgtGUI (014) shows:
//   MgtSvcHost.exe -install ["user" "password"]   install the service for that account, and start it
//   MgtSvcHost.exe -start                          start the installed service
//   MgtSvcHost.exe -uninstall                      stop the service and remove it
extern alias ServiceControl;
using System;
using System.ComponentModel;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using MgtSvc;
using ServiceController = ServiceControl::System.ServiceProcess.ServiceController;
using ServiceControllerStatus = ServiceControl::System.ServiceProcess.ServiceControllerStatus;
using ServiceControlManager = ServiceControl::System.ServiceProcess.ServiceControlManager;
using ServiceTimeoutException = ServiceControl::System.ServiceProcess.TimeoutException;

namespace MgtSvcHost
{
    public class LorralinStatusMonitor : ServiceBase
    {
        public const string Name = "LorralinStatusMonitor";
        private ServiceHost _serviceHost;

        public LorralinStatusMonitor()
        {
            ServiceName = Name;
        }

        protected override void OnStart(string[] args)
        {
            _serviceHost = new ServiceHost(new MgtCore());
            // Mono's ServiceHost takes no service behavior but ServiceBehavior from the service's
            // attributes: the others (the global error handler) are added here.
            foreach (IServiceBehavior behavior in typeof(MgtCore).GetCustomAttributes(typeof(IServiceBehavior), true))
            {
                if (!_serviceHost.Description.Behaviors.Contains(behavior.GetType()))
                {
                    _serviceHost.Description.Behaviors.Add(behavior);
                }
            }
            _serviceHost.Open();
            // Tells the control manager that the service runs, as Windows' ServiceBase does after
            // OnStart (Mono's has no control manager to tell).
            ServiceControlManager.SetServiceStatus(ServiceName, ServiceControllerStatus.Running);
        }

        protected override void OnStop()
        {
            _serviceHost.Close();
        }
    }

    public static class Program
    {
        private const int ERROR_INVALID_PARAMETER = 87;
        private const int ERROR_SERVICE_REQUEST_TIMEOUT = 1053;
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                ServiceBase.Run(new LorralinStatusMonitor());
                return 0;
            }
            try
            {
                ServiceController service = new ServiceController(LorralinStatusMonitor.Name);
                if (args[0] == "-install" && (args.Length == 1 || args.Length == 3))
                {
                    // The password goes to the control manager's logon, which the stand-in has not.
                    ServiceControlManager.CreateService(LorralinStatusMonitor.Name, Assembly.GetExecutingAssembly().Location,
                        args.Length == 3 ? args[1] : null);
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, Timeout);
                }
                else if (args[0] == "-start" && args.Length == 1)
                {
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, Timeout);
                }
                else if (args[0] == "-uninstall" && args.Length == 1)
                {
                    if (service.Status != ServiceControllerStatus.Stopped)
                    {
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, Timeout);
                    }
                    ServiceControlManager.DeleteService(LorralinStatusMonitor.Name);
                }
                else
                {
                    return ERROR_INVALID_PARAMETER;
                }
                return 0;
            }
            catch (Win32Exception ex)
            {
                return ex.NativeErrorCode;
            }
            catch (InvalidOperationException ex) when (ex.InnerException is Win32Exception)
            {
                return ((Win32Exception)ex.InnerException).NativeErrorCode;
            }
            catch (ServiceTimeoutException)
            {
                return ERROR_SERVICE_REQUEST_TIMEOUT;
            }
        }
    }
}
