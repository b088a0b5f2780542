// Stand-in for the Windows service manager, whose ServiceController, ServiceInstaller and
// ServiceProcessInstaller Mono does not implement, with the Installer they need. Declared in
// namespace ConnectionsInsight so that the programs' unqualified names bind to it in this build. A service is a registry key under
// HKLM\SYSTEM\CurrentControlSet\Services\<name>, as Windows keeps it, and the stand-in records its
// status there in the value Status; it starts no process. Mono keeps key names in lower case, so the
// name as registered is kept in the value ServiceName.
using System;
using System.Collections;
using System.Configuration.Install;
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
                    return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), (string)key.GetValue("Status", "Stopped"));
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
            SetStatus(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            if (Status == ServiceControllerStatus.Stopped)
                throw new InvalidOperationException("Cannot stop service " + ServiceName + ": it is not started.");
            SetStatus(ServiceControllerStatus.Stopped);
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
            foreach (System.Configuration.Install.Installer installer in Installers)
                installer.Install(stateSaver);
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
    /// beside it; Uninstall removes it.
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
            }
        }

        public override void Uninstall(IDictionary savedState)
        {
            Registry.LocalMachine.DeleteSubKeyTree(ServiceController.ServicesKeyPath + @"\" + ServiceName);
        }
    }
}
