// Stand-in for the Windows service manager, whose ServiceController, ServiceInstaller and
// ServiceProcessInstaller Mono does not implement, with the Installer they need. Declared in
// namespace ConnectionsInsight so that the programs' unqualified names bind to it in this build. A service is a registry key under
// HKLM\SYSTEM\CurrentControlSet\Services\<name>, as Windows keeps it. A service installed with a
// program (its ImagePath) runs for real under mono-service, with the lock file /tmp/<name>.lock
// holding its process id; for the host's services without one the stand-in records their status in
// the value Status. Mono keeps key names in lower case, so the name as registered is kept in the
// value ServiceName.
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;

namespace ConnectionsInsight
{
    public class ServiceController
    {
        internal const string ServicesKeyPath = @"SYSTEM\CurrentControlSet\Services";

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        public ServiceControllerStatus Status
        {
            get
            {
                using (RegistryKey key = OpenServiceKey(false))
                {
                    if (key.GetValue("ImagePath") != null)
                        return ProcessId() != 0 ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
                    return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), (string)key.GetValue("Status", "Stopped"));
                }
            }
        }

        private string ImagePath
        {
            get
            {
                using (RegistryKey key = OpenServiceKey(false))
                    return (string)key.GetValue("ImagePath");
            }
        }

        private string LockFilePath
        {
            get { return "/tmp/" + ServiceName + ".lock"; }
        }

        [DllImport("libc")]
        internal static extern int kill(int pid, int signal);

        internal const int SIGTERM = 15;

        /// <summary>The id of the live process that the lock file names, or 0.</summary>
        private int ProcessId()
        {
            try
            {
                int pid = int.Parse(File.ReadAllText(LockFilePath));
                string stat = File.ReadAllText("/proc/" + pid + "/stat");
                return stat[stat.LastIndexOf(')') + 2] != 'Z' ? pid : 0;
            }
            catch (Exception exception) when (exception is IOException || exception is FormatException)
            {
                return 0;
            }
        }

        public static ServiceController[] GetServices()
        {
            using (RegistryKey services = Registry.LocalMachine.CreateSubKey(ServicesKeyPath))
                return Array.ConvertAll(services.GetSubKeyNames(), name =>
                {
                    using (RegistryKey key = services.OpenSubKey(name))
                        return new ServiceController((string)key.GetValue("ServiceName", name));
                });
        }

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
                throw new InvalidOperationException("Cannot start service " + ServiceName + ": an instance of it is already running.");
            string imagePath = ImagePath;
            if (imagePath == null)
            {
                SetStatus(ServiceControllerStatus.Running);
                return;
            }
            // mono-service refuses to start while a lock file is left from a process that was killed.
            File.Delete(LockFilePath);
            ProcessStartInfo start = new ProcessStartInfo("mono-service", "-l:" + LockFilePath + " -m:" + ServiceName + " " + Path.GetFileName(imagePath));
            start.UseShellExecute = false;
            start.WorkingDirectory = Path.GetDirectoryName(imagePath);
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local";
            Process.Start(start).Dispose();
        }

        public void Stop()
        {
            if (Status == ServiceControllerStatus.Stopped)
                throw new InvalidOperationException("Cannot stop service " + ServiceName + ": it is not started.");
            if (ImagePath == null)
            {
                SetStatus(ServiceControllerStatus.Stopped);
                return;
            }
            // The process may have ended since the check above; kill(0, ...) would signal this
            // whole process group.
            int pid = ProcessId();
            if (pid != 0)
                kill(pid, SIGTERM);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now >= end)
                    throw new System.ServiceProcess.TimeoutException("Time out has expired and the operation has not been completed.");
                Thread.Sleep(250);
            }
        }

        public void Close()
        {
        }

        private void SetStatus(ServiceControllerStatus status)
        {
            using (RegistryKey key = OpenServiceKey(true))
                key.SetValue("Status", status.ToString());
        }

        private RegistryKey OpenServiceKey(bool writable)
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(ServicesKeyPath + @"\" + ServiceName, writable);
            if (key == null)
                throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
            return key;
        }
    }

    /// <summary>
    /// Stands in for the framework's Installer, whose Install and Uninstall under Mono run none of
    /// the nested installers; Mono's installutil also calls Install for /u, between
    /// OnBeforeUninstall and OnAfterUninstall. Here, as on Windows, both run the nested installers.
    /// </summary>
    public class Installer : System.Configuration.Install.Installer
    {
        private bool uninstalling;

        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            uninstalling = true;
            base.OnBeforeUninstall(savedState);
        }

        public override void Install(IDictionary stateSaver)
        {
            if (uninstalling)
            {
                Uninstall(stateSaver);
                return;
            }
            // Windows' installutil names the installed assembly in the context; Mono's hands in none.
            if (Context == null)
            {
                Context = new InstallContext();
                Context.Parameters["assemblypath"] = GetType().Assembly.Location;
            }
            foreach (System.Configuration.Install.Installer installer in Installers)
            {
                installer.Context = Context;
                installer.Install(stateSaver);
            }
        }

        public override void Uninstall(IDictionary savedState)
        {
            foreach (System.Configuration.Install.Installer installer in Installers)
                installer.Uninstall(savedState);
        }
    }

    public class ServiceProcessInstaller : Installer
    {
        public ServiceAccount Account { get; set; }
    }

    /// <summary>
    /// Install registers the service stopped, with the account of the ServiceProcessInstaller
    /// beside it and the program that the context names; Uninstall removes it.
    /// </summary>
    public class ServiceInstaller : Installer
    {
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public string ServiceName { get; set; }
        public ServiceStartMode StartType { get; set; }

        public override void Install(IDictionary stateSaver)
        {
            ServiceAccount account = ServiceAccount.LocalSystem;
            foreach (System.Configuration.Install.Installer installer in Parent.Installers)
                if (installer is ServiceProcessInstaller)
                    account = ((ServiceProcessInstaller)installer).Account;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServiceController.ServicesKeyPath + @"\" + ServiceName))
            {
                key.SetValue("ServiceName", ServiceName);
                key.SetValue("DisplayName", DisplayName);
                key.SetValue("Description", Description ?? "");
                key.SetValue("ObjectName", account.ToString());
                key.SetValue("Start", (int)StartType, RegistryValueKind.DWord);
                key.SetValue("Status", ServiceControllerStatus.Stopped.ToString());
                string imagePath = Context == null ? null : Context.Parameters["assemblypath"];
                if (!string.IsNullOrEmpty(imagePath))
                    key.SetValue("ImagePath", imagePath);
            }
        }

        public override void Uninstall(IDictionary savedState)
        {
            Registry.LocalMachine.DeleteSubKeyTree(ServiceController.ServicesKeyPath + @"\" + ServiceName);
        }
    }

    /// <summary>
    /// Stands in for the framework's ServiceBase under mono-service, where a service that stops
    /// itself runs OnStop but its process lives on; Windows ends the process once its only service
    /// has stopped. There Stop asks mono-service to stop the service, as the stop command does.
    /// </summary>
    public class ServiceBase : System.ServiceProcess.ServiceBase
    {
        public new void Stop()
        {
            if (Environment.GetCommandLineArgs()[0].EndsWith("mono-service.exe"))
                ServiceController.kill(Process.GetCurrentProcess().Id, ServiceController.SIGTERM);
            else
                base.Stop();
        }
    }
}
