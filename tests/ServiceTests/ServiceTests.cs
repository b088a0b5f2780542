/*
 * Tests MainService under Mono, with a static constructor pointing Mono's registry and event log
 * at folders under one temporary run folder. Each test lays a fresh try setup in its own subfolder
 * and invokes the service's non-public handlers, such as OnStart, Main and OnStop, by reflection.
 * Results are read back from XML files in the laid bin folder, from the HTML and Log folders, the
 * registry, the Application event log and service statuses. Dispose calls OnStop whenever a test
 * created a service. Tests run one at a time because they share these environment variables, the
 * registry and the event log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConnectionsInsight.Tests
{
    /// <summary>
    /// Each test lays the try setup in a fresh folder, with the registry and the event log kept in
    /// this run's own folders, and drives MainService's own handlers.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// One folder per run; the "N" format gives 32 hex digits without hyphens, so the name
        /// needs no escaping.
        /// </summary>
        static readonly string RunFolder = Path.Combine(Path.GetTempPath(), "ServiceTests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The static constructor runs before any instance constructor, so the variables are set
        /// before the first setup or service touches the registry or event log.
        /// </summary>
        static ServiceTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(RunFolder, "registry"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(RunFolder, "eventlog"));
        }

        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own root under the
        /// run folder.
        /// </summary>
        readonly string root = Path.Combine(RunFolder, Guid.NewGuid().ToString("N"));
        readonly string bin;
        MainService service;

        public ServiceTests()
        {
            // Lay returns the bin folder; tests that need no settings lay again over the same root
            // with false.
            bin = TrySetup.Lay(root, true);
        }

        public void Dispose()
        {
            // This also covers a service created without OnStart, as in the file name test.
            if (service != null)
                Call("OnStop");
        }

        object Call(string method, params object[] args)
        {
            // Only non-public instance methods are found, and exceptions thrown inside the handler
            // reach the test wrapped in a TargetInvocationException.
            return typeof(MainService).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
        }

        void Start()
        {
            service = new MainService();
            // The string array is wrapped because a bare string[] would convert to the params
            // object[] itself and pass no arguments at all.
            Call("OnStart", new object[] { new string[0] });
        }

        static string LastEvent()
        {
            return LastEvents(1)[0];
        }

        static string[] LastEvents(int count)
        {
            EventLogEntry[] entries = new EventLog("Application").Entries.Cast<EventLogEntry>().ToArray();
            // Skip keeps the last count entries in log order; with fewer entries than count, a
            // negative skip returns them all.
            return entries.Skip(entries.Length - count).Select(e => e.Message).ToArray();
        }

        static ServiceControllerStatus Status(string name)
        {
            return new ServiceController(name).Status;
        }

        XmlDocument LoadBin(string name)
        {
            XmlDocument document = new XmlDocument();
            document.Load(Path.Combine(bin, name));
            return document;
        }

        static XmlNode Entry(XmlDocument status, string serialNumber)
        {
            // Returns null when no instrument has that serial number.
            return status.SelectSingleNode("/Log/GenericInstrument[Common/SerialNumber='" + serialNumber + "']");
        }

        string Html(string name)
        {
            return Path.Combine(root, "HTML", "LC-System-1", name);
        }

        [Fact]
        public void StartConfiguresTheAgentAndItsServices()
        {
            Start();

            // Start fills the empty agent serial that Lay(root, true) leaves, which the registry
            // check below also relies on.
            Assert.Equal("5A1E0000-0000-4000-8000-000000000001", LoadBin("xGateDynamic.xml").SelectSingleNode("//ServiceAgent/@serial").Value);
            XmlDocument configuration = LoadBin("ConnectionsInsightConfiguration.xml");
            Assert.Equal("Example Labs", configuration.SelectSingleNode("//Customer").InnerText);
            Assert.Equal("United States", configuration.SelectSingleNode("//Location/Region").InnerText);
            Assert.Equal("Pat", configuration.SelectSingleNode("//PrimaryContact/FirstName").InnerText);
            Assert.Equal("false", LoadBin("WatersRuntimeConfig.xml").SelectSingleNode("//HTTP/@enabled").Value);
            Assert.Equal(ServiceControllerStatus.Running, Status("AxedaGatewayDynamic"));
            // The gateway service is expected to run after Start while AcquityLog stays stopped.
            Assert.Equal(ServiceControllerStatus.Stopped, Status("AcquityLog"));
            Assert.Equal("The Connections INSIGHT service started.", LastEvent());
            // An empty agent serial marks the settings as modified.
            Assert.Equal("True", Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Connections INSIGHT\Settings").GetValue("Modified"));
        }

        [Fact]
        public void TheSavedProxyPasswordReachesTheAgentDecrypted()
        {
            // The settings are written before Start, protected with machine scope and no entropy
            // and stored as Base64, so the service has to reverse both steps to reach the plain
            // text.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Connections INSIGHT\Settings", true))
            {
                key.SetValue("UseProxyServer", "True");
                key.SetValue("Password", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes("Proxy-Secret-7"), null, DataProtectionScope.LocalMachine)));
            }
            Start();

            Assert.Equal("Proxy-Secret-7", LoadBin("WatersRuntimeConfig.xml").SelectSingleNode("//HTTP/Authentication/@password").Value);
        }

        [Fact]
        public void StartWithoutSettingsLeavesTheAgentAlone()
        {
            // Laying again with false over the same root replaces the settings used by the other
            // tests.
            TrySetup.Lay(root, false);
            Start();

            Assert.Equal("", LoadBin("xGateDynamic.xml").SelectSingleNode("//ServiceAgent/@serial").Value);
            Assert.Equal(ServiceControllerStatus.Stopped, Status("AxedaGatewayDynamic"));
            Assert.Equal("The Connections INSIGHT service started.", LastEvent());
        }

        [Fact]
        public void StopAndShutdownAreLogged()
        {
            Start();
            Call("OnStop");
            // OnShutdown logs the same stopped message as OnStop, so the last three events hold it
            // twice.
            Call("OnShutdown");
            Assert.Equal(new[] { "The Connections INSIGHT service started.", "The Connections INSIGHT service stopped.", "The Connections INSIGHT service stopped." },
                LastEvents(3));
        }

        [Fact]
        public void APassWritesBothStatusFilesAndRemovesWhatItConsumed()
        {
            Start();
            // Main runs one pass over the laid Log and HTML folders.
            Call("Main");

            XmlDocument status = LoadBin("InstrumentStatus.xml");
            // The instruments come in the order of a directory listing.
            Assert.Equal(new[] { "5A1E0000-0000-4000-8000-000000000001", "B12345", "S67890" },
                status.SelectNodes("/Log/GenericInstrument/Common/SerialNumber").Cast<XmlNode>().Select(n => n.InnerText).OrderBy(s => s));
            XmlNode b12345 = Entry(status, "B12345");
            Assert.Equal("1.50", b12345.SelectSingleNode("Config/FirmwareVersion").InnerText);
            Assert.Equal("Idle", b12345.SelectSingleNode("StatusDetail/State").InnerText);
            Assert.Equal("10:15 [Error] [Service] Pump pressure above limit", b12345.SelectSingleNode("MessageStrings/Message").InnerText);
            Assert.Empty(Entry(status, "S67890").SelectNodes("MessageStrings/Message"));
            // The site-wide CDSMessages entry comes after every instrument entry.
            XmlNode site = status.SelectSingleNode("/Log/GenericInstrument[last()]");
            Assert.Equal("CDSMessages", site.SelectSingleNode("Common/ModuleName").InnerText);
            Assert.Equal("10:17 [Error] [Service] Oven over temperature", site.SelectSingleNode("MessageStrings/Message").InnerText);

            XmlDocument monitored = LoadBin("MonitoredInstruments.xml");
            Assert.Equal(new[] { "Binary Solvent Manager", "Sample Manager" },
                monitored.SelectNodes("//Instrument/Name").Cast<XmlNode>().Select(n => n.InnerText).OrderBy(n => n));

            // Everything the pass consumed is gone: alarm.txt, both T11111 files, the LC-System-0
            // duplicate and the Temp copies, while the kept LC-System-1 Config file stays.
            Assert.False(File.Exists(Path.Combine(root, "Log", "alarm.txt")));
            Assert.False(File.Exists(Html("TUV-StatusDetail-LC-System-1-T11111.xml")));
            Assert.False(File.Exists(Html("TUV-Config-LC-System-1-T11111.xml")));
            Assert.False(File.Exists(Html("BSM-Config-LC-System-0-B12345.xml")));
            Assert.True(File.Exists(Html("BSM-Config-LC-System-1-B12345.xml")));
            Assert.Empty(Directory.GetFiles(Path.Combine(root, "Temp")));
        }

        [Fact]
        public void AFailedCopyKeepsTheOriginalsAndAFailedStatusFileKeepsTheAlarms()
        {
            // A temp copy held open by another process makes the copy over it fail; a control
            // character in an alarm makes the status file fail.
            File.AppendAllText(Path.Combine(root, "Log", "alarm.txt"), "10:18 (LC-System-1) (LC1) [Error] Bad \u0001 value\n");
            // FileShare.None holds the lock until the using block ends, covering both Start and
            // Main.
            using (new FileStream(Path.Combine(root, "Temp", "BSM-Config-LC-System-1-B12345.xml"), FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                Start();
                Call("Main");
            }

            // With the copy failing, the original Config file under HTML must still exist.
            Assert.True(File.Exists(Html("BSM-Config-LC-System-1-B12345.xml")));
            // The failed status file leaves alarm.txt in place, still holding the bad line.
            Assert.Contains("Bad", File.ReadAllText(Path.Combine(root, "Log", "alarm.txt")));
        }

        [Fact]
        public void AlarmsAppendedDuringAPassAreKeptForTheNext()
        {
            string alarmTxt = Path.Combine(root, "Log", "alarm.txt");
            Start();
            // Reading the alarms first, then appending, then deleting checks that only the lines
            // already read are removed.
            Call("UpdateInstrumentsListFromAlarmTxtFile");
            File.AppendAllText(alarmTxt, "10:19 (LC-System-1) (LC1) [Error] Late alarm\n");
            Call("DeleteAlarmTxtFile");

            Assert.Equal(new[] { "10:19 (LC-System-1) (LC1) [Error] Late alarm" }, File.ReadAllLines(alarmTxt));
        }

        [Fact]
        public void APassWithoutSettingsStopsTheService()
        {
            TrySetup.Lay(root, false);
            Start();
            // The handler is given null for both its sender and its event arguments.
            Call("Timer_Elapsed", null, null);

            Assert.Equal("The Connections INSIGHT service stopped.", LastEvent());
            // No MonitoredInstruments.xml is written once the pass finds no settings.
            Assert.False(File.Exists(Path.Combine(bin, "MonitoredInstruments.xml")));
        }

        /// <summary>
        /// Kind must match Config or StatusDetail exactly, while the extension is matched without
        /// regard to case; a hyphen in the system name stays in the system, so the serial is the
        /// last segment; names with a leading tilde, a missing part or another extension are
        /// rejected.
        /// </summary>
        [Theory]
        [InlineData("Pump-Config-Lab-A-12345.xml", true, "Pump", "Config", "Lab-A", "12345")]
        [InlineData("Pump-StatusDetail-Lab-1.XML", true, "Pump", "StatusDetail", "Lab", "1")]
        [InlineData("Pump-config-Lab-1.xml", false, "", "", "", "")]
        [InlineData("Pump-Config-1.xml", false, "", "", "", "")]
        [InlineData("~Pump-Config-Lab-1.xml", false, "", "", "", "")]
        [InlineData("Pump-Config-Lab-1.txt", false, "", "", "", "")]
        [InlineData("a", false, "", "", "", "")]
        public void FileNamesAreParsedAsModuleKindSystemSerial(string fileName, bool parsed, string module, string kind, string system, string serial)
        {
            service = new MainService();
            // Invoke writes the four out values back into args, which is how the parsed parts are
            // read after the call.
            object[] args = { fileName, null, null, null, null };
            Assert.Equal(parsed, Call("ParseStatusDetailOrConfigFileName", args));
            if (parsed)
                Assert.Equal(new object[] { module, kind, system, serial }, args.Skip(1));
        }

        [Fact]
        public void AlarmLinesKeepOnlyErrorsOfParenthesisedNames()
        {
            // Only the lines with both names parenthesised, an error or no tag, and a message are
            // kept; the empty, unparenthesised, Info and message-less lines are dropped.
            File.WriteAllLines(Path.Combine(root, "Log", "alarm.txt"), new[]
            {
                "",
                "08:00 (LC-System-1) (LC1) Leak detected",
                "08:01 (Other Lab System) (Gas Chromatograph 2) [error] Door open",
                "08:02 LC-System-1 (LC1) [Error] Not parenthesised",
                "08:03 (LC-System-1) (LC1) [Info] Not an error",
                "08:04 (LC-System-1) (LC1) [Error] [service] Lamp failed",
                "08:05 (LC-System-1) (LC1)",
            });
            Start();
            Call("Main");

            XmlDocument status = LoadBin("InstrumentStatus.xml");
            // Lines for LC-System-1 and LC1 land on the B12345 entry: the untagged line gains
            // [ERROR], and every kept line gets [Service] with that spelling.
            Assert.Equal(new[] { "08:00 [ERROR] [Service] Leak detected", "08:04 [Error] [Service] Lamp failed" },
                Entry(status, "B12345").SelectNodes("MessageStrings/Message").Cast<XmlNode>().Select(n => n.InnerText));
            // The line naming another system goes to the last, site-wide entry and keeps its own
            // lowercase [error].
            Assert.Equal(new[] { "08:01 [error] [Service] Door open" },
                status.SelectNodes("/Log/GenericInstrument[last()]/MessageStrings/Message").Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Fact]
        public void OldAndDuplicateFilesAreRemovedKindByKind()
        {
            // Only the StatusDetail file of this instrument is past 30 days; the duplicate under
            // LC-System-0 has the newer Config but the older StatusDetail.
            File.SetLastWriteTime(Html("SM-StatusDetail-LC-System-1-S67890.xml"), DateTime.Now.AddDays(-31));
            // A minute in the future makes this Config newer than the LC-System-1 copy.
            File.SetLastWriteTime(Html("BSM-Config-LC-System-0-B12345.xml"), DateTime.Now.AddMinutes(1));
            Start();
            Call("Main");

            Assert.False(File.Exists(Html("SM-StatusDetail-LC-System-1-S67890.xml")));
            Assert.True(File.Exists(Html("SM-Config-LC-System-1-S67890.xml")));
            Assert.False(File.Exists(Html("BSM-StatusDetail-LC-System-0-B12345.xml")));
            Assert.True(File.Exists(Html("BSM-Config-LC-System-0-B12345.xml")));
            Assert.False(File.Exists(Html("BSM-Config-LC-System-1-B12345.xml")));
            // Neither B12345 entry keeps both files, and S67890 lost one: no instrument is left.
            Assert.Empty(LoadBin("MonitoredInstruments.xml").SelectNodes("//Instrument"));
        }

        [Fact]
        public void InstallUtilRegistersAndRemovesTheService()
        {
            // Mono's installutil takes every argument that starts with a slash for an option.
            string exe = "ConnectionsInsightService.exe";
            // The executable is found in the test output folder, which is the working directory
            // set below.
            RunInstallUtil(exe);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\ConnectionsInsight"))
            {
                Assert.Equal("Connections INSIGHT", key.GetValue("DisplayName"));
                Assert.StartsWith("Monitors the instruments", (string)key.GetValue("Description"));
                Assert.Equal("LocalSystem", key.GetValue("ObjectName"));
                // The start mode is stored as an integer, so the enum is cast for the comparison.
                Assert.Equal((int)ServiceStartMode.Automatic, key.GetValue("Start"));
            }
            RunInstallUtil("/u", exe);
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\ConnectionsInsight"));
        }

        static void RunInstallUtil(params string[] args)
        {
            // Each argument is quoted so names with spaces reach installutil as one argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.RedirectStandardOutput = true;
            // The child process gets the same registry path, so it registers the service in this
            // run's registry.
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            using (Process process = Process.Start(start))
            {
                // Standard output is read to its end before waiting, so a full output pipe cannot
                // stall the child, and it becomes the failure message on a nonzero exit code.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, output);
            }
        }
    }
}
