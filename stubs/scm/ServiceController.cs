// Stand-in for the Windows service control manager as the monitor reaches it through
// System.ServiceProcess.ServiceController (Mono's throws NotImplementedException on Linux). Only the
// members the monitor calls: the constructor with the service name, Status, Start, Stop and
// WaitForStatus. The service is installed when the environment variable PDU_SERVICE_EXE names an
// existing PDUService.exe. It runs under Debian's mono-service with the lock file
// $PDU_DATA_DIR/<service name>.lock (PDU_DATA_DIR as for C:\pdu.mdb, /var/lib/pdu when unset), which
// holds the pid of the running service; the service gets the monitor's PDU_DATA_DIR. Status is
// Running while that process lives and catches SIGTERM (mono-service then stops the service on it),
// StartPending while it lives and does not yet, Stopped otherwise. Like the control manager, Status, Start and
// Stop throw InvalidOperationException for a service that is not installed, Start for a running
// service and Stop for a stopped one.
namespace System.ServiceProcess
{
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;

    public class ServiceController
    {
        public const string ExecutableVariable = "PDU_SERVICE_EXE";
        private const string DataDirectoryVariable = "PDU_DATA_DIR";
        private const string DefaultDataDirectory = "/var/lib/pdu";
        private const int SIGTERM = 15;

        private readonly string serviceName;

        public ServiceController(string name)
        {
            serviceName = name;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                Executable();
                int pid = RunningProcess();
                if (pid == 0)
                {
                    return ServiceControllerStatus.Stopped;
                }
                return CatchesTerminate(pid) ? ServiceControllerStatus.Running : ServiceControllerStatus.StartPending;
            }
        }

        public void Start()
        {
            string executable = Executable();
            if (RunningProcess() != 0)
            {
                throw new InvalidOperationException("Cannot start service " + serviceName + ": an instance of the service is already running.");
            }
            // mono-service does not start while a lock file is there, even one left by a process
            // that has ended.
            File.Delete(LockFile);
            ProcessStartInfo start = new ProcessStartInfo("mono-service",
                "-l:" + LockFile + " -d:" + Path.GetDirectoryName(executable) + " " + executable);
            start.UseShellExecute = false;
            start.EnvironmentVariables[DataDirectoryVariable] = DataDirectory;
            // The mono-service command puts the service in the background and returns.
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
            }
        }

        public void Stop()
        {
            Executable();
            int pid = RunningProcess();
            if (pid == 0)
            {
                throw new InvalidOperationException("Cannot stop service " + serviceName + ": the service has not been started.");
            }
            // mono-service runs the service's OnStop on SIGTERM, ends and removes its lock file.
            kill(pid, SIGTERM);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now > end)
                {
                    throw new System.ServiceProcess.TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(250);
            }
        }

        private string Executable()
        {
            string executable = Environment.GetEnvironmentVariable(ExecutableVariable);
            if (string.IsNullOrEmpty(executable) || !File.Exists(executable))
            {
                throw new InvalidOperationException("Service " + serviceName + " was not found on computer '.'.");
            }
            return Path.GetFullPath(executable);
        }

        private static string DataDirectory
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(DataDirectoryVariable);
                if (string.IsNullOrEmpty(folder))
                {
                    folder = DefaultDataDirectory;
                }
                return Path.GetFullPath(folder);
            }
        }

        private string LockFile
        {
            get { return Path.Combine(DataDirectory, serviceName + ".lock"); }
        }

        // The pid in the lock file when that process is a live mono-service, otherwise 0. A process
        // that has ended but not yet been reaped, or a pid taken by another program, has no
        // mono-service command line.
        private int RunningProcess()
        {
            int pid;
            try
            {
                if (!int.TryParse(File.ReadAllText(LockFile).Trim(), out pid))
                {
                    return 0;
                }
                return File.ReadAllText("/proc/" + pid + "/cmdline").Contains("mono-service") ? pid : 0;
            }
            catch (IOException)
            {
                return 0;
            }
            catch (UnauthorizedAccessException)
            {
                return 0;
            }
        }

        // Whether the process has a handler for SIGTERM: the bit SIGTERM - 1 of the hexadecimal mask
        // on the SigCgt line of /proc/<pid>/status. Before it has one, SIGTERM ends the process
        // without a stop and leaves the lock file.
        private static bool CatchesTerminate(int pid)
        {
            try
            {
                foreach (string line in File.ReadAllLines("/proc/" + pid + "/status"))
                {
                    if (line.StartsWith("SigCgt:"))
                    {
                        return (Convert.ToUInt64(line.Substring(7).Trim(), 16) & (1UL << (SIGTERM - 1))) != 0;
                    }
                }
            }
            catch (IOException)
            {
            }
            return false;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int kill(int pid, int sig);
    }
}
