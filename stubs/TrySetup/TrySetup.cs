// Lays down, for a try, the host settings and files that the vendor's installation would: the
// registry values HKLM\SOFTWARE\Waters\Instruments HTMLDirectory and Temp, the folders, the agent's
// three XML files, the remote-desktop agent's AxedaDesktop.ini, instrument data and a fresh
// alarm.txt, the DHCP stand-in's instrument list, the host services registered with the
// service-manager stand-in and, unless --first-run is given, a sample site's saved settings.
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.ServiceProcess;
using Microsoft.Win32;

namespace ConnectionsInsight
{
    public static class TrySetup
    {
        public const string DefaultRoot = "/var/lib/ConnectionsInsight";

        static void Main(string[] args)
        {
            string root = DefaultRoot;
            bool withSettings = true;
            foreach (string arg in args)
            {
                if (arg == "--first-run")
                    withSettings = false;
                else
                    root = Path.GetFullPath(arg);
            }
            Lay(root, withSettings);
            Console.WriteLine("Try setup laid in " + root);
        }

        /// <summary>Returns the program folder, where the service writes its status files.</summary>
        public static string Lay(string root, bool withSettings)
        {
            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "host");
            string html = Path.Combine(root, "HTML");
            string system = Path.Combine(html, "LC-System-1");
            string bin = Path.Combine(root, "Connections INSIGHT", "Bin");
            Directory.CreateDirectory(system);
            Directory.CreateDirectory(Path.Combine(root, "Temp"));
            Directory.CreateDirectory(Path.Combine(root, "Log"));
            Directory.CreateDirectory(bin);

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Waters\Instruments"))
            {
                key.SetValue("HTMLDirectory", html);
                key.SetValue("Temp", root.Replace('/', '\\') + @"\Temp");
            }

            foreach (string name in new[] { "xGateDynamic.xml", "ConnectionsInsightConfiguration.xml", "WatersRuntimeConfig.xml" })
                File.Copy(Path.Combine(host, name), Path.Combine(bin, name), true);
            File.Copy(Path.Combine(host, "AxedaDesktop.ini"), Path.Combine(bin, "AxedaDesktop.ini"), true);
            File.Copy(Path.Combine(host, "EthernetInstruments.xml"), Path.Combine(html, "EthernetInstruments.xml"), true);
            File.Copy(Path.Combine(host, "alarm.txt"), Path.Combine(root, "Log", "alarm.txt"), true);
            File.SetLastWriteTime(Path.Combine(root, "Log", "alarm.txt"), DateTime.Now);

            // Two online instruments, an older copy of one under another system name, and one
            // instrument whose files are past 30 days.
            LayInstrument(host, system, "BSM", "LC-System-1", "B12345", DateTime.Now);
            LayInstrument(host, system, "SM", "LC-System-1", "S67890", DateTime.Now);
            LayInstrument(host, system, "BSM", "LC-System-0", "B12345", DateTime.Now.AddDays(-2));
            LayInstrument(host, system, "TUV", "LC-System-1", "T11111", DateTime.Now.AddDays(-40));

            RegisterService("AxedaGatewayDynamic", "Remote agent", false);
            RegisterService("AcquityLog", "Instrument log", true);
            RegisterService("AxedaDesktop", "Remote desktop agent", false);

            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Waters\Connections INSIGHT\Settings", false);
            if (withSettings)
                SaveSampleSettings();
            return bin;
        }

        private static void LayInstrument(string host, string folder, string module, string system, string serial, DateTime written)
        {
            foreach (string kind in new[] { "StatusDetail", "Config" })
            {
                string path = Path.Combine(folder, module + "-" + kind + "-" + system + "-" + serial + ".xml");
                File.Copy(Path.Combine(host, kind + ".xml"), path, true);
                File.SetLastWriteTime(path, written);
            }
        }

        public static void RegisterService(string name, string displayName, bool running)
        {
            // An empty context names no program: the host's services only have a recorded status.
            using (Installer installer = new Installer { Context = new InstallContext() })
            {
                installer.Installers.Add(new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem });
                installer.Installers.Add(new ServiceInstaller { ServiceName = name, DisplayName = displayName, StartType = ServiceStartMode.Automatic });
                installer.Install(new Hashtable());
            }
            if (running)
                new ServiceController(name).Start();
        }

        private static void SaveSampleSettings()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Waters\Connections INSIGHT\Settings"))
            {
                // Every value the client saves, as it saves them.
                string[,] values =
                {
                    { "ID", "5A1E0000-0000-4000-8000-000000000001" }, { "Company", "Example Labs" },
                    { "Address1", "1 Main Street" }, { "Address2", "" }, { "City", "Springfield" },
                    { "State", "MA" }, { "PostalCode", "01101" }, { "Country", "1033" }, { "Room", "Lab 2" },
                    { "PrimaryContactFirstName", "Pat" }, { "PrimaryContactLastName", "Lee" },
                    { "PrimaryContactTitle", "Lab manager" }, { "PrimaryContactPhoneNumber", "555-0100" },
                    { "PrimaryContactEmailAddress", "pat.lee@example.com" },
                    { "SecondaryContactFirstName", "" }, { "SecondaryContactLastName", "" },
                    { "SecondaryContactTitle", "" }, { "SecondaryContactPhoneNumber", "" },
                    { "SecondaryContactEmailAddress", "" }, { "ServiceContactFirstName", "" },
                    { "ServiceContactLastName", "" }, { "ServiceContactTitle", "" },
                    { "ServiceContactPhoneNumber", "" }, { "ServiceContactEmailAddress", "" },
                    { "AutomaticallyEndIAssistSessions", "False" }, { "IAssistSessionsTimeout", "" },
                    { "UseProxyServer", "False" }, { "IPAddress", "" }, { "Port", "" }, { "Username", "" },
                    { "Password", "" }, { "Notes", "" }, { "CountryAbbreviation", "US" },
                    { "CountryNameEnglish", "United States" }, { "Modified", "False" },
                };
                for (int i = 0; i < values.GetLength(0); i++)
                    key.SetValue(values[i, 0], values[i, 1]);
            }
        }
    }
}
