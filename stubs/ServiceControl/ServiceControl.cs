// Stand-in for the Windows service control manager and for System.ServiceProcess.ServiceController,
// whose GetServices Mono leaves unimplemented. The installed services are files in the folder named
// by SCM_STUB_STATE (unset: ServiceControl in the temp folder):
//   NAME.service  the service's program, then the account it was installed for (may be empty);
//   NAME.lock     the lock file of the service's process, holding its pid;
//   NAME.status   the status the service's process last reported (SetServiceStatus): pid, status.
// Start runs the program with Mono's service host, mono-service (which calls the program's
// ServiceBase.OnStart, and OnStop on SIGTERM), in the program's folder and with the caller's
// environment; Stop sends that process SIGTERM. While that process lives the service is StartPending
// until the process reports Running (Windows' ServiceBase reports it after OnStart; Mono's has no
// control manager to tell, so the service calls SetServiceStatus); without the process it is Stopped.
// It runs as the user who starts it: the account is recorded, no one is logged on.
// Failures carry the Win32 error codes of the control manager: CreateService and DeleteService throw
// Win32Exception, ServiceController throws InvalidOperationException around it, as .NET's does.
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus { Stopped = 1, StartPending = 2, Running = 4 }

    public class TimeoutException : SystemException
    {
        public TimeoutException(string message) : base(message) { }
    }

    public static class ServiceControlManager
    {
        internal const int ERROR_SERVICE_ALREADY_RUNNING = 1056, ERROR_SERVICE_DOES_NOT_EXIST = 1060,
            ERROR_SERVICE_NOT_ACTIVE = 1062, ERROR_SERVICE_EXISTS = 1073;

        internal static string Folder()
        {
            string folder = Environment.GetEnvironmentVariable("SCM_STUB_STATE");
            folder = string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "ServiceControl") : folder;
            Directory.CreateDirectory(folder);
            return folder;
        }

        internal static string StateFile(string serviceName, string extension)
        {
            return Path.Combine(Folder(), serviceName + extension);
        }

        // Installs a service: the program that runs it and the account it is to run as.
        public static void CreateService(string serviceName, string binaryPath, string account)
        {
            if (File.Exists(StateFile(serviceName, ".service")))
                throw new Win32Exception(ERROR_SERVICE_EXISTS);
            File.WriteAllLines(StateFile(serviceName, ".service"), new[] { binaryPath, account ?? string.Empty });
        }

        // Called by the service's own process: the status it is in.
        public static void SetServiceStatus(string serviceName, ServiceControllerStatus status)
        {
            File.WriteAllText(StateFile(serviceName, ".status"), Process.GetCurrentProcess().Id + "\t" + status);
        }

        // Removes an installed service; a process that runs it goes on until it is stopped.
        public static void DeleteService(string serviceName)
        {
            if (!File.Exists(StateFile(serviceName, ".service")))
                throw new Win32Exception(ERROR_SERVICE_DOES_NOT_EXIST);
            File.Delete(StateFile(serviceName, ".service"));
        }
    }

    public class ServiceController
    {
        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; }

        public static ServiceController[] GetServices()
        {
            var services = new List<ServiceController>();
            foreach (string file in Directory.GetFiles(ServiceControlManager.Folder(), "*.service"))
                services.Add(new ServiceController(Path.GetFileNameWithoutExtension(file)));
            return services.ToArray();
        }

        public ServiceControllerStatus Status
        {
            get
            {
                Program();
                int pid = ProcessId();
                if (pid == 0)
                    return ServiceControllerStatus.Stopped;
                string[] reported = File.ReadAllText(ServiceControlManager.StateFile(ServiceName, ".status")).Split('\t');
                return reported[0] == pid.ToString() ? (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), reported[1])
                    : ServiceControllerStatus.StartPending;
            }
        }

        public void Start()
        {
            string program = Program();
            if (ProcessId() > 0)
                throw Failure(ServiceControlManager.ERROR_SERVICE_ALREADY_RUNNING);
            // A lock file whose process is gone would keep mono-service from starting.
            string lockFile = ServiceControlManager.StateFile(ServiceName, ".lock");
            File.Delete(lockFile);
            File.WriteAllText(ServiceControlManager.StateFile(ServiceName, ".status"), "");
            string monoService = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "mono-service.exe");
            Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"-l:{1}\" \"-d:{2}\" \"-n:{3}\" \"{4}\"",
                monoService, lockFile, Path.GetDirectoryName(program), ServiceName, Path.GetFileName(program)))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
        }

        public void Stop()
        {
            Program();
            int pid = ProcessId();
            if (pid == 0)
                throw Failure(ServiceControlManager.ERROR_SERVICE_NOT_ACTIVE);
            Process.Start(new ProcessStartInfo("kill", "-TERM " + pid) { UseShellExecute = false }).WaitForExit();
        }

        // Status is read afresh on every get, so there is no cached state to drop.
        public void Refresh()
        {
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            WaitForStatus(desiredStatus, TimeSpan.MaxValue);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (Status != desiredStatus)
            {
                if (waited.Elapsed > timeout)
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                Thread.Sleep(200);
            }
        }

        // The installed service's program.
        string Program()
        {
            string file = ServiceControlManager.StateFile(ServiceName, ".service");
            if (!File.Exists(file))
                throw Failure(ServiceControlManager.ERROR_SERVICE_DOES_NOT_EXIST);
            return File.ReadAllLines(file)[0];
        }

        // The pid of the process that runs the service (mono-service's, named in its lock file), or 0.
        int ProcessId()
        {
            int pid;
            try
            {
                if (int.TryParse(File.ReadAllText(ServiceControlManager.StateFile(ServiceName, ".lock")).Trim(), out pid)
                    && File.ReadAllText("/proc/" + pid + "/cmdline").Contains("mono-service"))
                    return pid;
            }
            catch (IOException)
            {
            }
            return 0;
        }

        InvalidOperationException Failure(int code)
        {
            var error = new Win32Exception(code);
            return new InvalidOperationException("Service " + ServiceName + ": error " + code + ".", error);
        }
    }
}
