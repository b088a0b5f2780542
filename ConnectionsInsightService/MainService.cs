using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Timers;
using System.Xml;
using WDHCPServerSvcLib;

namespace ConnectionsInsight
{
    /// <summary>
    /// The service name and shutdown flag are set in InitializeComponent; after start, all work
    /// runs from the timer's Elapsed callbacks.
    /// </summary>
    public class MainService : ServiceBase
    {
        /// <summary>
        /// One instrument, keyed by the module, system and serial number taken from its file names.
        /// The two file paths come from the HTML folder, isOnline, longName and configurationName
        /// are set only when the scan lists the same serial number, and alarms are set only from
        /// the alarm log. A fresh set is built each pass, so nothing carries over between passes.
        /// </summary>
        private class Instrument
        {
            public bool isOnline;
            public string moduleName;
            public string systemName;
            public string serialNumber;
            public string statusDetailFilePath;
            public string configFilePath;
            public string longName;
            /// <summary>
            /// Only the scan sets this, and alarm lines are matched on system name plus this value,
            /// so an instrument the scan did not report keeps "" and cannot match a log line with a
            /// non-empty configuration name.
            /// </summary>
            public string configurationName;
            public List<string> alarms;

            public Instrument()
            {
                isOnline = false;
                moduleName = "";
                systemName = "";
                serialNumber = "";
                statusDetailFilePath = "";
                configFilePath = "";
                longName = "";
                configurationName = "";
                alarms = new List<string>();
            }
        }

        /// <summary>
        /// These strings serve both as the second dash-separated token of an instrument file name
        /// and as the element names that wrap the file contents inside the status file.
        /// </summary>
        private const string StatusDetail = "StatusDetail";
        private const string Config = "Config";

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The interval is 60,000 ms, one minute. Main stops the timer for the length of a pass and
        /// then restarts it, so the next pass begins a minute after the previous one finished.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer(60 * 1000);
        private EventLog eventLog = new EventLog();
        /// <summary>
        /// Named machine-wide so that other processes using the same names are excluded while this
        /// service reads, copies or deletes the shared files. Every wait on either mutex is bounded
        /// at ten seconds, and a timeout skips that step rather than failing the pass.
        /// </summary>
        private Mutex statusDetailAndConfigFilesMutex;
        private Mutex alarmTxtFileMutex;
        private string instrumentsHtmlFolderPath = "";
        private string instrumentsTempFolderPath = "";
        /// <summary>
        /// Cleared and refilled at the start of each pass; the copy step later rewrites the file
        /// paths of its entries in place.
        /// </summary>
        private List<Instrument> instruments = new List<Instrument>();
        private string alarmTxtFilePath = "";
        /// <summary>
        /// Alarm lines whose system and configuration names match no listed instrument; they are
        /// written under the final CDS entry of the status file.
        /// </summary>
        private List<string> misfitAlarms = new List<string>();
        // The length of the alarm file when the pass looked at it, which DeleteAlarmTxtFile removes.
        private long alarmTxtFileLength = 0;
        /// <summary>
        /// Starts at construction time, so when no alarms arrive the first status file is written
        /// about twelve hours after the service starts.
        /// </summary>
        private DateTime instrumentStatusXmlFileUpdateDateTime = DateTime.Now;
        private string temporaryInstrumentStatusXmlFilePath = "";
        private string instrumentStatusXmlFilePath = "";
        private string temporaryMonitoredInstrumentsXmlFilePath = "";
        private string monitoredInstrumentsXmlFilePath = "";
        /// <summary>
        /// Read from the Modified registry value and also set by SetModifiedSetting. OnStart checks
        /// it after configuring the agent, so a change made during configuration still causes the
        /// agent to be restarted.
        /// </summary>
        private bool settingsModified;
        private bool settingsUseProxyServer;
        private string settingsId = "";
        private string settingsCompany = "";
        private string settingsAddress1 = "";
        private string settingsAddress2 = "";
        private string settingsCity = "";
        private string settingsState = "";
        private string settingsPostalCode = "";
        private string settingsCountryAbbreviation = "";
        private string settingsCountryNameEnglish = "";
        private string settingsRoom = "";
        private string settingsPrimaryContactFirstName = "";
        private string settingsPrimaryContactLastName = "";
        private string settingsPrimaryContactTitle = "";
        private string settingsPrimaryContactPhoneNumber = "";
        private string settingsPrimaryContactEmailAddress = "";
        private string settingsSecondaryContactFirstName = "";
        private string settingsSecondaryContactLastName = "";
        private string settingsSecondaryContactTitle = "";
        private string settingsSecondaryContactPhoneNumber = "";
        private string settingsSecondaryContactEmailAddress = "";
        private string settingsServiceContactFirstName = "";
        private string settingsServiceContactLastName = "";
        private string settingsServiceContactTitle = "";
        private string settingsServiceContactPhoneNumber = "";
        private string settingsServiceContactEmailAddress = "";
        private string settingsIpAddress = "";
        private string settingsPort = "";
        private string settingsUsername = "";
        private string settingsPassword = "";
        private string settingsNotes = "";
        private string axedaAgentSerialNumberXmlFilePath = "";
        private string axedaAgentLocationContactSettingsXmlFilePath = "";
        private string axedaAgentConnectionSettingsXmlFilePath = "";
        /// <summary>
        /// Used only to pick localized event log messages. It is chosen in GetCulture,
        /// independently of the thread's UI culture.
        /// </summary>
        private CultureInfo cultureInfo;

        /// <summary>
        /// The culture for event log messages is read before the UI culture is set to "en". Nothing
        /// here catches exceptions, so a missing registry key or value ends construction with an
        /// exception.
        /// </summary>
        public MainService()
        {
            InitializeComponent();

            GetCulture();
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en");

            // With AutoLog off, the base class writes no start or stop entries of its own; OnStart
            // and OnStop write their own localized entries instead.
            AutoLog = false;

            timer.Elapsed += new ElapsedEventHandler(this.Timer_Elapsed);

            // Creating an event source throws without administrative rights, so the first start
            // with no existing source must run with them.
            if (!EventLog.SourceExists("Connections INSIGHT"))
            {
                EventLog.CreateEventSource("Connections INSIGHT", "Application");
            }
            eventLog.Log = "Application";
            eventLog.Source = "Connections INSIGHT";

            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Instruments");
            instrumentsHtmlFolderPath = (string)registryKey.GetValue("HTMLDirectory");
            instrumentsTempFolderPath = (string)registryKey.GetValue("Temp");
            registryKey.Close();

            // Each path is built from the parent of the Temp folder, which is everything up to and
            // including its last backslash. For a Temp value of D:\Inst\Temp this gives
            // D:\Inst\Log\alarm.txt here, and the Bin files lie under a sibling folder. A Temp
            // value with no backslash gives an empty prefix, so all these paths become relative.
            alarmTxtFilePath = instrumentsTempFolderPath.Substring(0, instrumentsTempFolderPath.LastIndexOf('\\') + 1) + @"Log\alarm.txt";
            temporaryInstrumentStatusXmlFilePath = instrumentsTempFolderPath.Substring(0, instrumentsTempFolderPath.LastIndexOf('\\') + 1) + @"Connections INSIGHT\Bin\TemporaryInstrumentStatus.xml";
            instrumentStatusXmlFilePath = instrumentsTempFolderPath.Substring(0, instrumentsTempFolderPath.LastIndexOf('\\') + 1) + @"Connections INSIGHT\Bin\InstrumentStatus.xml";
            temporaryMonitoredInstrumentsXmlFilePath = instrumentsTempFolderPath.Substring(0, instrumentsTempFolderPath.LastIndexOf('\\') + 1) + @"Connections INSIGHT\Bin\TemporaryMonitoredInstruments.xml";
            monitoredInstrumentsXmlFilePath = instrumentsTempFolderPath.Substring(0, instrumentsTempFolderPath.LastIndexOf('\\') + 1) + @"Connections INSIGHT\Bin\MonitoredInstruments.xml";
            axedaAgentSerialNumberXmlFilePath = instrumentsTempFolderPath.Substring(0, instrumentsTempFolderPath.LastIndexOf('\\') + 1) + @"Connections INSIGHT\Bin\xGateDynamic.xml";
            axedaAgentLocationContactSettingsXmlFilePath = instrumentsTempFolderPath.Substring(0, instrumentsTempFolderPath.LastIndexOf('\\') + 1) + @"Connections INSIGHT\Bin\ConnectionsInsightConfiguration.xml";
            axedaAgentConnectionSettingsXmlFilePath = instrumentsTempFolderPath.Substring(0, instrumentsTempFolderPath.LastIndexOf('\\') + 1) + @"Connections INSIGHT\Bin\WatersRuntimeConfig.xml";


            // Everyone (the world SID) gets full control of each mutex, so processes running under
            // other accounts can open and wait on the same named object.
            SecurityIdentifier securityIdentifier = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            MutexAccessRule mutexAccessRule = new MutexAccessRule(securityIdentifier, MutexRights.FullControl, AccessControlType.Allow);
            MutexSecurity mutexSecurity = new MutexSecurity();
            mutexSecurity.AddAccessRule(mutexAccessRule);
            // Because initiallyOwned is false, the mutex is created, or opened if another process
            // already made it, without being taken here.
            statusDetailAndConfigFilesMutex = new Mutex(false, @"WATERSINSIGHTCONFIG_STATUS");
            statusDetailAndConfigFilesMutex.SetAccessControl(mutexSecurity);

            securityIdentifier = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            mutexAccessRule = new MutexAccessRule(securityIdentifier, MutexRights.FullControl, AccessControlType.Allow);
            mutexSecurity = new MutexSecurity();
            mutexSecurity.AddAccessRule(mutexAccessRule);
            alarmTxtFileMutex = new Mutex(false, @"WATERSINSIGHTALARMLOG");
            alarmTxtFileMutex.SetAccessControl(mutexSecurity);
        }

        /// <summary>
        /// Agent setup runs only when the settings key exists and reads without error. The timer
        /// starts either way, and if no ID was read the first tick stops the service.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                base.OnStart(args);

                if (ReadSettingsFromRegistry())
                {
                    // Configuring first lets this step raise the Modified flag when the agent had
                    // no serial yet, and the check just below then sees it.
                    ConfigureAxedaAgent();
                    // When the flag is set, the agent is stopped, with a wait of up to two
                    // minutes, and then started again. Otherwise an agent that is already running
                    // is left running.
                    if (settingsModified)
                        StopAxedaAgentService();
                    StartAxedaAgentService();
                }

                // Called on every start, whether or not settings were read. Errors there are
                // swallowed and never logged.
                StopAcquityLogService();

                // The first pass runs one interval after start, not immediately.
                timer.Start();

                eventLog.WriteEntry(ConnectionsInsight.Properties.Resources.ResourceManager.GetString("EventServiceStarted", cultureInfo));
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// The timer is stopped first so that no new pass begins while the service winds down.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                timer.Stop();

                base.OnStop();

                eventLog.WriteEntry(ConnectionsInsight.Properties.Resources.ResourceManager.GetString("EventServiceStopped", cultureInfo));
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// Runs at system shutdown because CanShutdown is set in InitializeComponent. It does the
        /// same as OnStop, including logging the stopped message.
        /// </summary>
        protected override void OnShutdown()
        {
            try
            {
                timer.Stop();

                base.OnShutdown();

                eventLog.WriteEntry(ConnectionsInsight.Properties.Resources.ResourceManager.GetString("EventServiceStopped", cultureInfo));
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// settingsId stays empty when the settings key is missing, and the cast yields null when
        /// the ID value is missing. In either case the service stops itself from the timer
        /// callback.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // We cannot do anything useful without the Connections INSIGHT settings.
            if (string.IsNullOrEmpty(settingsId))
            {
                Stop();
                return;
            }

            Main();
        }

        private void Main()
        {
            // With no HTML folder the pass ends before the timer is stopped, so the timer keeps
            // firing and the check repeats every minute.
            if (Directory.Exists(instrumentsHtmlFolderPath) == false)
                return;

            // The timer resets itself automatically, so stopping it for the whole pass keeps a
            // second pass from starting on another thread while copies or waits of up to about
            // thirty seconds are still running.
            timer.Stop();

            CreateInstrumentsListFromStatusDetailAndConfigFiles();
            UpdateInstrumentsListFromWatersDhcpServer();
            UpdateInstrumentsListFromAlarmTxtFile();

            // For example, if alarms were read this pass, or the last write was 12 h 1 min ago,
            // the block runs; with no alarms and 3 hours elapsed, only the monitored-instruments
            // file is rewritten. The time is reset before writing, so a failed write is not
            // retried until the next alarm or the next twelve hours.
            if (DoesInstrumentStatusXmlFileRequireUpdate() || DateTime.Now.Subtract(instrumentStatusXmlFileUpdateDateTime) >= TimeSpan.FromHours(12.0))
            {
                instrumentStatusXmlFileUpdateDateTime = DateTime.Now;
                // The order here matters. The copy step repoints each instrument's paths to the
                // temp folder, the XML is built from those stable copies, and the delete step
                // removes the copies that the instruments' paths now point to. The alarm file is
                // deleted only after its alarms have been written, so the same alarms are not sent
                // twice, and it is kept when the status file could not be written.
                CopyStatusDetailAndConfigFilesToTempFolder();
                bool instrumentStatusXmlFileCreated = CreateInstrumentStatusXmlFile();
                DeleteStatusDetailAndConfigFilesInTempFolder();
                if (instrumentStatusXmlFileCreated)
                    DeleteAlarmTxtFile();
            }

            // Written on every pass that reaches this point, from the online flags just gathered.
            CreateMonitoredInstrumentsXmlFile();

            timer.Start();
        }

        /// <summary>
        /// Each pass drops every entry and scans the direct subfolders of the HTML folder, not the
        /// folder itself or deeper levels, for XML files whose names parse. It then prunes files:
        /// any older than 30 days are deleted, and of two files of the same kind for the same
        /// module and serial, the older is deleted. Only instruments left with both files on disk
        /// stay in the list. An exception stops the scan where it is and is logged, leaving the
        /// list as built so far.
        /// </summary>
        private void CreateInstrumentsListFromStatusDetailAndConfigFiles()
        {
            try
            {
                instruments.Clear();

                string[] directories = Directory.GetDirectories(instrumentsHtmlFolderPath);
                foreach (string directory in directories)
                {
                    string[] files = Directory.GetFiles(directory, "*.xml");
                    foreach (string file in files)
                    {
                        string moduleName;
                        string statusDetailOrConfig;
                        string systemName;
                        string serialNumber;
                        // Files whose names do not parse, such as names containing '~', are
                        // ignored and left on disk.
                        if (ParseStatusDetailOrConfigFileName(Path.GetFileName(file), out moduleName, out statusDetailOrConfig, out systemName, out serialNumber) == false)
                        {
                            continue;
                        }

                        // The files for one instrument can sit in different subfolders; they are
                        // joined by the exact module, system and serial triple. A second file of
                        // the same kind for the same triple replaces the path found first.
                        bool found = false;
                        for (int i = 0; i < instruments.Count; i++)
                        {
                            if (instruments[i].moduleName == moduleName && instruments[i].systemName == systemName && instruments[i].serialNumber == serialNumber)
                            {
                                if (statusDetailOrConfig == StatusDetail)
                                    instruments[i].statusDetailFilePath = file;
                                else
                                    instruments[i].configFilePath = file;
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            Instrument instrument = new Instrument();
                            instrument.moduleName = moduleName;
                            instrument.systemName = systemName;
                            instrument.serialNumber = serialNumber;
                            if (statusDetailOrConfig == StatusDetail)
                                instrument.statusDetailFilePath = file;
                            else
                                instrument.configFilePath = file;
                            instruments.Add(instrument);
                        }
                    }
                }

                // Age is measured from the last write time: a file written 31 days ago is deleted,
                // and one written 29 days ago is kept.
                foreach(Instrument instrument in instruments)
                {
                    if (instrument.statusDetailFilePath.Length > 0 && File.Exists(instrument.statusDetailFilePath))
                    {
                        if (DateTime.Now.Subtract(File.GetLastWriteTime(instrument.statusDetailFilePath)) > TimeSpan.FromDays(30.0))
                        {
                            if (statusDetailAndConfigFilesMutex.WaitOne(10 * 1000) == false)
                                continue;
                            try
                            {
                                File.Delete(instrument.statusDetailFilePath);
                            }
                            // The file can be opened by another user.
                            catch (Exception) {}
                            statusDetailAndConfigFilesMutex.ReleaseMutex();
                            // The path is cleared even when the delete failed, so the instrument
                            // leaves this pass's list while the file stays on disk for a later
                            // pass.
                            instrument.statusDetailFilePath = "";
                        }
                    }
                    if (instrument.configFilePath.Length > 0 && File.Exists(instrument.configFilePath))
                    {
                        if (DateTime.Now.Subtract(File.GetLastWriteTime(instrument.configFilePath)) > TimeSpan.FromDays(30.0))
                        {
                            if (statusDetailAndConfigFilesMutex.WaitOne(10 * 1000))
                            {
                                try
                                {
                                    File.Delete(instrument.configFilePath);
                                }
                                // The file can be opened by another user.
                                catch (Exception) {}
                                statusDetailAndConfigFilesMutex.ReleaseMutex();
                                instrument.configFilePath = "";
                            }
                        }
                    }
                }

                if (instruments.Count > 1)
                {
                    for (int i = 0; i < instruments.Count - 1; i++)
                    {
                        for (int j = i + 1; j < instruments.Count; j++)
                        {
                            // Two entries match here on module and serial alone; their system
                            // names may differ.
                            if (instruments[i].moduleName == instruments[j].moduleName && instruments[i].serialNumber == instruments[j].serialNumber)
                            {
                                if (instruments[i].statusDetailFilePath.Length > 0 && File.Exists(instruments[i].statusDetailFilePath)
                                    && instruments[j].statusDetailFilePath.Length > 0 && File.Exists(instruments[j].statusDetailFilePath))
                                {
                                    if (statusDetailAndConfigFilesMutex.WaitOne(10 * 1000) == false)
                                        continue;
                                    try
                                    {
                                        // The file of entry i is kept only when it is strictly
                                        // newer; otherwise, ties included, it is the one deleted.
                                        // A throwing File.Delete skips the assignment, so the path
                                        // is cleared only when the delete returned.
                                        if (File.GetLastWriteTime(instruments[i].statusDetailFilePath) > File.GetLastWriteTime(instruments[j].statusDetailFilePath))
                                        {
                                            File.Delete(instruments[j].statusDetailFilePath);
                                            instruments[j].statusDetailFilePath = "";
                                        }
                                        else
                                        {
                                            File.Delete(instruments[i].statusDetailFilePath);
                                            instruments[i].statusDetailFilePath = "";
                                        }
                                    }
                                    // The file can be opened by another user.
                                    catch (Exception) {}
                                    statusDetailAndConfigFilesMutex.ReleaseMutex();
                                }
                                if (instruments[i].configFilePath.Length > 0 && File.Exists(instruments[i].configFilePath)
                                    && instruments[j].configFilePath.Length > 0 && File.Exists(instruments[j].configFilePath))
                                {
                                    if (statusDetailAndConfigFilesMutex.WaitOne(10 * 1000))
                                    {
                                        try
                                        {
                                            if (File.GetLastWriteTime(instruments[i].configFilePath) > File.GetLastWriteTime(instruments[j].configFilePath))
                                            {
                                                File.Delete(instruments[j].configFilePath);
                                                instruments[j].configFilePath = "";
                                            }
                                            else
                                            {
                                                File.Delete(instruments[i].configFilePath);
                                                instruments[i].configFilePath = "";
                                            }
                                        }
                                        // The file can be opened by another user.
                                        catch (Exception) { }
                                        statusDetailAndConfigFilesMutex.ReleaseMutex();
                                    }
                                }
                            }
                        }
                    }
                }

                // Walking backward keeps RemoveAt from shifting entries that have not been checked
                // yet. An entry left with one file, for example after its config aged out, is
                // removed here, though its other file stays on disk.
                for (int i = instruments.Count - 1; i >= 0; i-- )
                {
                    if (instruments[i].statusDetailFilePath.Length == 0 || File.Exists(instruments[i].statusDetailFilePath) == false ||
                        instruments[i].configFilePath.Length == 0 || File.Exists(instruments[i].configFilePath) == false)
                    {
                        instruments.RemoveAt(i);
                    }
                }
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// Marks instruments as online by matching the SerialNumber of each Instrument element in
        /// the scan's XML list against the list; system and module names play no part. The first
        /// instrument with that serial takes the long name from Name and the configuration name
        /// from ID. Any failure, including a missing child element, silently ends the update and
        /// leaves the remaining instruments offline, and nothing is logged.
        /// </summary>
        private void UpdateInstrumentsListFromWatersDhcpServer()
        {
            try
            {
                IEthernetScan ethernetScan = new EthernetScanClass();
                string instrumentList = ethernetScan.GetFullInstrumentList();
                XmlDocument document = new XmlDocument();
                document.LoadXml(instrumentList);
                XmlNodeList nodes = document.SelectNodes("//Instrument");
                foreach (XmlElement instrumentElement in nodes)
                {
                    XmlNode node = instrumentElement.SelectSingleNode("Name");
                    string instrumentLongName = node.InnerText;
                    node = instrumentElement.SelectSingleNode("ID");
                    string configurationName = node.InnerText;
                    node = instrumentElement.SelectSingleNode("SerialNumber");
                    string serialNumber = node.InnerText;

                    for (int i = 0; i < instruments.Count; i++)
                    {
                        if (instruments[i].serialNumber == serialNumber)
                        {
                            instruments[i].isOnline = true;
                            instruments[i].longName = instrumentLongName;
                            instruments[i].configurationName = configurationName;
                            break;
                        }
                    }
                }
            }
            catch (Exception) {}
        }

        /// <summary>
        /// Reads the shared alarm log only if it was written within the last two minutes, and only
        /// under the alarm mutex. Each kept line is rebuilt as "timestamp type [Service] message"
        /// and goes to the instrument with the same system and configuration names, or else to
        /// misfitAlarms. Example: "10:15 (Sys 1) (Cfg A) [Error] [Service] Leak found" yields
        /// system "Sys 1", configuration "Cfg A" and the alarm "10:15 [Error] [Service] Leak
        /// found". Lines with a bracketed type other than error are dropped, and lines without a
        /// type count as errors.
        /// </summary>
        private void UpdateInstrumentsListFromAlarmTxtFile()
        {
            StreamReader streamReader = null;
            try
            {
                // Reset before any early return, so a pass that skips the log carries no unmatched
                // alarms over from the previous pass.
                misfitAlarms.Clear();
                alarmTxtFileLength = 0;

                if (File.Exists(alarmTxtFilePath) == false)
                    return;
                // The length is taken before the age check. A log older than two minutes is
                // therefore not read this pass but is still counted as read, so a status write in
                // this pass removes its contents in DeleteAlarmTxtFile.
                alarmTxtFileLength = new FileInfo(alarmTxtFilePath).Length;
                if (DateTime.Now.Subtract(File.GetLastWriteTime(alarmTxtFilePath)) > TimeSpan.FromMinutes(2.0))
                    return;

                if (alarmTxtFileMutex.WaitOne(10 * 1000) == false)
                    return;

                streamReader = new StreamReader(alarmTxtFilePath);
                // Measured again under the mutex, because the writer may have appended between the
                // first measurement and acquiring the mutex. This value is the boundary after
                // which DeleteAlarmTxtFile keeps bytes.
                alarmTxtFileLength = streamReader.BaseStream.Length;
                string line;
                while ((line = streamReader.ReadLine()) != null)
                {
                    if (line.Length == 0)
                        continue;

                    // Repeated spaces give no empty tokens.
                    string[] parts = line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length < 4)
                        continue;

                    int i = 0;

                    string timeStamp = parts[i++];

                    // A name in parentheses may hold spaces, so tokens are joined with single
                    // spaces until one ends in ')', and then the outer parentheses are stripped:
                    // "(Sys" and "1)" give "Sys 1". A first token that does not start with '('
                    // drops the line, and runs of spaces inside a name become one space.
                    string systemName = parts[i++];
                    if (systemName[0] == '(')
                    {
                        while (systemName[systemName.Length - 1] != ')' && i < parts.Length)
                        {
                            systemName += " ";
                            systemName += parts[i++];
                        }
                        systemName = systemName.Substring(1, systemName.Length - 2);
                    }
                    else
                    {
                        continue;
                    }

                    string configurationName = parts[i++];
                    if (configurationName[0] == '(')
                    {
                        while (configurationName[configurationName.Length - 1] != ')' && i < parts.Length)
                        {
                            configurationName += " ";
                            configurationName += parts[i++];
                        }
                        configurationName = configurationName.Substring(1, configurationName.Length - 2);
                    }
                    else
                    {
                        continue;
                    }

                    string alarmType = "";
                    // The timestamp is a single token. A line whose two names use up all the
                    // tokens is skipped.
                    if (i >= parts.Length)
                        continue;
                    // RemoveEmptyEntries leaves no empty tokens, so indexing the first character
                    // is in range. Only a token that both starts with '[' and ends with ']' counts
                    // as the type. The comparison ignores case, but the original spelling is kept
                    // in the alarm, so "[error]" stays "[error]".
                    if (parts[i][0] == '[' && parts[i][parts[i].Length - 1] == ']')
                    {
                        alarmType = parts[i++];
                        if (alarmType.ToUpper() != "[ERROR]")
                            continue;
                    }
                    else
                    {
                        // A line with no type token is treated as an error, and the token at i
                        // becomes the start of the message.
                        alarmType = "[ERROR]";
                    }

                    // A "[Service]" tag in the source line, in any case, is dropped here because
                    // the rebuilt alarm always adds its own.
                    if (i < parts.Length && parts[i].ToUpper() == "[SERVICE]")
                        i++;

                    string alarmMessage = "";
                    for (int j = i; j < parts.Length; j++)
                    {
                        if (alarmMessage.Length > 0)
                            alarmMessage += " ";
                        alarmMessage += parts[j];
                    }

                    string alarm = "";
                    alarm += timeStamp;
                    alarm += " ";
                    alarm += alarmType;
                    alarm += " ";
                    alarm += "[Service]";
                    alarm += " ";
                    alarm += alarmMessage;

                    bool found = false;
                    foreach (Instrument instrument in instruments)
                    {
                        // The first instrument that matches both names takes the alarm.
                        if (instrument.systemName == systemName && instrument.configurationName == configurationName)
                        {
                            instrument.alarms.Add(alarm);
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        misfitAlarms.Add(alarm);
                }
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
            if (streamReader != null)
                streamReader.Close();
            alarmTxtFileMutex.ReleaseMutex();
        }

        /// <summary>
        /// True when this pass read any alarm at all, whether matched to an instrument or not.
        /// </summary>
        private bool DoesInstrumentStatusXmlFileRequireUpdate()
        {
            try
            {
                foreach (Instrument instrument in instruments)
                    if (instrument.alarms.Count > 0)
                        return true;

                if (misfitAlarms.Count > 0)
                    return true;
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }

            return false;
        }

        /// <summary>
        /// Copies each instrument's two files into the Temp folder, overwriting earlier copies of
        /// the same name, and repoints both paths at the copies, so the status file is built from
        /// copies rather than from the files other processes write. The mutex is held for one
        /// instrument's pair at a time. If the mutex times out or the first copy fails, both paths
        /// still point at the originals; if only the second copy fails, the status path points at
        /// its copy and the config path at the original.
        /// </summary>
        private void CopyStatusDetailAndConfigFilesToTempFolder()
        {
            try
            {
                foreach (Instrument instrument in instruments)
                {
                    if (statusDetailAndConfigFilesMutex.WaitOne(10 * 1000))
                    {
                        try
                        {
                            File.Copy(instrument.statusDetailFilePath, instrumentsTempFolderPath + @"\" + Path.GetFileName(instrument.statusDetailFilePath), true);
                            // Each path is repointed only after its copy succeeded, since a
                            // throwing File.Copy skips the assignment.
                            instrument.statusDetailFilePath = instrumentsTempFolderPath + @"\" + Path.GetFileName(instrument.statusDetailFilePath);
                            File.Copy(instrument.configFilePath, instrumentsTempFolderPath + @"\" + Path.GetFileName(instrument.configFilePath), true);
                            instrument.configFilePath = instrumentsTempFolderPath + @"\" + Path.GetFileName(instrument.configFilePath);
                        }
                        // The file can be opened by another user.
                        catch (Exception) { }
                        statusDetailAndConfigFilesMutex.ReleaseMutex();
                    }
                }
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// Writes the status file to a temporary path and then swaps it into place. Only online
        /// instruments are included, and each one repeats the site and contact data. The Config and
        /// StatusDetail contents are inserted as raw inner XML, without escaping, and are empty
        /// when a file cannot be read. A final CDS entry carries the alarms that matched no
        /// instrument, and it is always written, even when there are none. Returns whether the
        /// status file is now in place.
        /// </summary>
        private bool CreateInstrumentStatusXmlFile()
        {
            XmlWriter writer = null;
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                // UTF8Encoding(false) writes no byte-order mark. Unlike the monitored file, this
                // file keeps the XML declaration.
                settings.Encoding = new UTF8Encoding(false);
                settings.Indent = true;
                settings.IndentChars = "\t";

                // XmlWriter.Create overwrites any temporary file left behind by an earlier pass
                // whose swap was skipped.
                writer = XmlWriter.Create(temporaryInstrumentStatusXmlFilePath, settings);

                writer.WriteStartElement("Log");

                foreach (Instrument instrument in instruments)
                {
                    if (instrument.isOnline)
                    {
                        writer.WriteStartElement("GenericInstrument");

                        writer.WriteStartElement("Common");
                        writer.WriteElementString("SystemName", instrument.systemName);
                        writer.WriteElementString("ModuleName", instrument.moduleName);
                        writer.WriteElementString("SerialNumber", instrument.serialNumber);
                        writer.WriteElementString("InstrumentLongName", instrument.longName);
                        writer.WriteElementString("Company", settingsCompany);
                        writer.WriteElementString("Address1", settingsAddress1);
                        writer.WriteElementString("Address2", settingsAddress2);
                        writer.WriteElementString("City", settingsCity);
                        writer.WriteElementString("State", settingsState);
                        writer.WriteElementString("PostalCode", settingsPostalCode);
                        writer.WriteElementString("Country", settingsCountryAbbreviation);
                        writer.WriteElementString("Room", settingsRoom);
                        writer.WriteElementString("PrimaryContactFirstName", settingsPrimaryContactFirstName);
                        writer.WriteElementString("PrimaryContactLastName", settingsPrimaryContactLastName);
                        writer.WriteElementString("PrimaryContactTitle", settingsPrimaryContactTitle);
                        writer.WriteElementString("PrimaryContactPhoneNumber", settingsPrimaryContactPhoneNumber);
                        writer.WriteElementString("PrimaryContactEmailAddress", settingsPrimaryContactEmailAddress);
                        writer.WriteElementString("SecondaryContactFirstName", settingsSecondaryContactFirstName);
                        writer.WriteElementString("SecondaryContactLastName", settingsSecondaryContactLastName);
                        writer.WriteElementString("SecondaryContactTitle", settingsSecondaryContactTitle);
                        writer.WriteElementString("SecondaryContactPhoneNumber", settingsSecondaryContactPhoneNumber);
                        writer.WriteElementString("SecondaryContactEmailAddress", settingsSecondaryContactEmailAddress);
                        writer.WriteElementString("ServiceContactFirstName", settingsServiceContactFirstName);
                        writer.WriteElementString("ServiceContactLastName", settingsServiceContactLastName);
                        writer.WriteElementString("ServiceContactTitle", settingsServiceContactTitle);
                        writer.WriteElementString("ServiceContactPhoneNumber", settingsServiceContactPhoneNumber);
                        writer.WriteElementString("ServiceContactEmailAddress", settingsServiceContactEmailAddress);
                        writer.WriteElementString("Notes", settingsNotes);
                        writer.WriteElementString("OperatingSystem", Environment.OSVersion.ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement(Config);
                        // The inner markup of the file's root element is inserted, so the Config
                        // element takes the place of that root: a file holding
                        // <Root><A>1</A></Root> contributes <A>1</A>.
                        writer.WriteRaw(ConvertXmlFileInnerXmlToUtf8String(instrument.configFilePath));
                        writer.WriteEndElement();

                        writer.WriteStartElement(StatusDetail);
                        writer.WriteRaw(ConvertXmlFileInnerXmlToUtf8String(instrument.statusDetailFilePath));
                        writer.WriteEndElement();

                        writer.WriteStartElement("MessageStrings");
                        foreach (string alarm in instrument.alarms)
                            writer.WriteElementString("Message", alarm);
                        writer.WriteEndElement();

                        writer.WriteEndElement();
                    }
                }

                // Add CDS messages at the end

                writer.WriteStartElement("GenericInstrument");
                writer.WriteStartElement("Common");
                writer.WriteElementString("SystemName", "CDS");
                writer.WriteElementString("ModuleName", "CDSMessages");
                writer.WriteElementString("SerialNumber", settingsId);
                writer.WriteEndElement();
                writer.WriteStartElement("MessageStrings");
                foreach (string misfitAlarm in misfitAlarms)
                    writer.WriteElementString("Message", misfitAlarm);
                writer.WriteEndElement();
                writer.WriteElementString(Config, "");
                writer.WriteElementString(StatusDetail, "");
                writer.WriteEndElement();

                writer.WriteEndElement();

                writer.Flush();
                writer.Close();

                // If the current status file stays locked for about 31 seconds, the swap is
                // abandoned and the temporary file stays. Returning false then makes Main keep the
                // alarm log.
                if (File.Exists(instrumentStatusXmlFilePath))
                {
                    if (IsFileInUse(instrumentStatusXmlFilePath, 30))
                        return false;
                    File.Delete(instrumentStatusXmlFilePath);
                }
                // File.Move throws when the target exists, which is why the old file is deleted
                // first.
                File.Move(temporaryInstrumentStatusXmlFilePath, instrumentStatusXmlFilePath);
                return true;
            }
            catch (Exception exception)
            {
                // A writer left open by a failed write would keep the temporary file locked.
                if (writer != null)
                    writer.Close();
                WriteExceptionToEventLog(exception);
            }

            return false;
        }

        /// <summary>
        /// Deletes the copies that CopyStatusDetailAndConfigFilesToTempFolder repointed the
        /// instruments' paths to. A path that a failed copy left on the original file is skipped.
        /// </summary>
        private void DeleteStatusDetailAndConfigFilesInTempFolder()
        {
            try
            {
                foreach(Instrument instrument in instruments)
                {
                    // The trailing backslash in the prefix stops a path in a folder whose name
                    // merely begins with the Temp folder's name from matching. A delete that
                    // throws stops the loop, and the remaining copies stay until a later copy
                    // overwrites them.
                    if (instrument.statusDetailFilePath.StartsWith(instrumentsTempFolderPath + @"\"))
                        File.Delete(instrument.statusDetailFilePath);
                    if (instrument.configFilePath.StartsWith(instrumentsTempFolderPath + @"\"))
                        File.Delete(instrument.configFilePath);
                }
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// Under the alarm mutex, the whole log is read and deleted, and then any bytes beyond the
        /// length recorded when it was read are written back to a new file. Example: 500 bytes were
        /// read at the start of the pass and the file now holds 620, so it is recreated with bytes
        /// 500 to 619, 120 bytes in all. With 500 or fewer bytes now, no file is left.
        /// </summary>
        private void DeleteAlarmTxtFile()
        {
            try
            {
                // A timeout returns before the inner try, so the finally releases the mutex only
                // on the path where it was taken.
                if (alarmTxtFileMutex.WaitOne(10 * 1000) == false)
                    return;

                try
                {
                    if (File.Exists(alarmTxtFilePath))
                    {
                        // Only what was read is removed. Alarms appended since then are written
                        // back for the next pass.
                        byte[] alarmTxtFileBytes = File.ReadAllBytes(alarmTxtFilePath);
                        File.Delete(alarmTxtFilePath);
                        if (alarmTxtFileBytes.Length > alarmTxtFileLength)
                            using (FileStream fileStream = new FileStream(alarmTxtFilePath, FileMode.Create))
                                fileStream.Write(alarmTxtFileBytes, (int)alarmTxtFileLength, alarmTxtFileBytes.Length - (int)alarmTxtFileLength);
                    }
                }
                finally
                {
                    alarmTxtFileMutex.ReleaseMutex();
                }
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// Lists each online instrument's long name, serial number and system, written each pass
        /// through a temporary file. The existing file is replaced by an overwriting copy, so the
        /// target path is not deleted first. When the target stays locked for about six seconds,
        /// the pass leaves it as it is and keeps the temporary file for the next pass to overwrite.
        /// </summary>
        private void CreateMonitoredInstrumentsXmlFile()
        {
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = new UTF8Encoding(false);
                settings.Indent = true;
                settings.IndentChars = "\t";
                // The XML declaration is left out here, unlike in the status file.
                settings.OmitXmlDeclaration = true;

                XmlWriter writer = XmlWriter.Create(temporaryMonitoredInstrumentsXmlFilePath, settings);

                writer.WriteStartElement("MonitoredInstruments");
                foreach (Instrument instrument in instruments)
                {
                    if (instrument.isOnline == true)
                    {
                        writer.WriteStartElement("Instrument");
                        writer.WriteElementString("Name", instrument.longName);
                        writer.WriteElementString("SerialNumber", instrument.serialNumber);
                        writer.WriteElementString("System", instrument.systemName);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();

                writer.Flush();
                writer.Close();

                if (File.Exists(monitoredInstrumentsXmlFilePath) && IsFileInUse(monitoredInstrumentsXmlFilePath, 5))
                    return;
                try
                {
                    // A failed copy is ignored without logging, and the temporary file is still
                    // deleted.
                    File.Copy(temporaryMonitoredInstrumentsXmlFilePath, monitoredInstrumentsXmlFilePath, true);
                }
                catch (Exception) {}
                File.Delete(temporaryMonitoredInstrumentsXmlFilePath);
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// Splits a name such as PUMP-StatusDetail-LC-02-A123.xml into module PUMP, kind
        /// StatusDetail, system LC-02 and serial A123. The first and last dash-separated parts are
        /// the module and serial, the second must be exactly StatusDetail or Config, and all parts
        /// in between are rejoined with dashes as the system name. A dash in the module or serial
        /// therefore shifts the split. Names with fewer than four parts, a '~', or no .xml ending
        /// in any case are rejected.
        /// </summary>
        private bool ParseStatusDetailOrConfigFileName(string fileName, out string moduleName, out string statusDetailOrConfig, out string systemName, out string serialNumber)
        {
            moduleName = "";
            statusDetailOrConfig = "";
            systemName = "";
            serialNumber = "";

            try
            {
                // A name shorter than four characters makes Substring throw, and the catch turns
                // that into false.
                if (fileName.IndexOf('~') != -1 || fileName.Substring(fileName.Length - 4, 4).ToLower() != ".xml")
                    return false;
                fileName = fileName.Substring(0, fileName.Length - 4);

                string[] parts = fileName.Split("-".ToCharArray());
                if (parts.Length < 4)
                    return false;

                moduleName = parts[0];

                if (parts[1] == StatusDetail || parts[1] == Config)
                    statusDetailOrConfig = parts[1];
                else
                    return false;

                for (int i = 2; i < parts.Length - 1; i++)
                {
                    if (systemName.Length > 0)
                        systemName = systemName + "-";
                    systemName = systemName + parts[i];
                }

                serialNumber = parts[parts.Length - 1];

                return true;
            }
            catch (Exception) {}

            return false;
        }

        /// <summary>
        /// Loads every site, contact and proxy setting from the settings key, and returns false
        /// without logging when the key is missing. A missing string value becomes null, and a
        /// missing UseProxyServer or Modified value reads as false, because Convert.ToBoolean of a
        /// null string is false. Text other than True or False in those values, or a password that
        /// cannot be decoded, throws. The error is then logged and false is returned, while the
        /// fields already read keep their new values, settingsId included.
        /// </summary>
        private bool ReadSettingsFromRegistry()
        {
            try
            {
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Connections INSIGHT\Settings");
                if (registryKey == null)
                    return false;

                settingsId = (string)registryKey.GetValue("ID");
                settingsCompany = (string)registryKey.GetValue("Company");
                settingsAddress1 = (string)registryKey.GetValue("Address1");
                settingsAddress2 = (string)registryKey.GetValue("Address2");
                settingsCity = (string)registryKey.GetValue("City");
                settingsState = (string)registryKey.GetValue("State");
                settingsPostalCode = (string)registryKey.GetValue("PostalCode");
                settingsCountryAbbreviation = (string)registryKey.GetValue("CountryAbbreviation");
                settingsCountryNameEnglish = (string)registryKey.GetValue("CountryNameEnglish");
                settingsRoom = (string)registryKey.GetValue("Room");
                settingsPrimaryContactFirstName = (string)registryKey.GetValue("PrimaryContactFirstName");
                settingsPrimaryContactLastName = (string)registryKey.GetValue("PrimaryContactLastName");
                settingsPrimaryContactTitle = (string)registryKey.GetValue("PrimaryContactTitle");
                settingsPrimaryContactPhoneNumber = (string)registryKey.GetValue("PrimaryContactPhoneNumber");
                settingsPrimaryContactEmailAddress = (string)registryKey.GetValue("PrimaryContactEmailAddress");
                settingsSecondaryContactFirstName = (string)registryKey.GetValue("SecondaryContactFirstName");
                settingsSecondaryContactLastName = (string)registryKey.GetValue("SecondaryContactLastName");
                settingsSecondaryContactTitle = (string)registryKey.GetValue("SecondaryContactTitle");
                settingsSecondaryContactPhoneNumber = (string)registryKey.GetValue("SecondaryContactPhoneNumber");
                settingsSecondaryContactEmailAddress = (string)registryKey.GetValue("SecondaryContactEmailAddress");
                settingsServiceContactFirstName = (string)registryKey.GetValue("ServiceContactFirstName");
                settingsServiceContactLastName = (string)registryKey.GetValue("ServiceContactLastName");
                settingsServiceContactTitle = (string)registryKey.GetValue("ServiceContactTitle");
                settingsServiceContactPhoneNumber = (string)registryKey.GetValue("ServiceContactPhoneNumber");
                settingsServiceContactEmailAddress = (string)registryKey.GetValue("ServiceContactEmailAddress");
                settingsUseProxyServer = Convert.ToBoolean((string)registryKey.GetValue("UseProxyServer"));
                settingsIpAddress = (string)registryKey.GetValue("IPAddress");
                settingsPort = (string)registryKey.GetValue("Port");
                settingsUsername = (string)registryKey.GetValue("Username");
                // Decrypted here so that the plain text can be written into the agent's connection
                // file when a proxy is used.
                settingsPassword = UnprotectPassword((string)registryKey.GetValue("Password"));
                settingsNotes = (string)registryKey.GetValue("Notes");
                settingsModified = Convert.ToBoolean((string)registryKey.GetValue("Modified"));

                registryKey.Close();

                return true;
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }

            return false;
        }

        /// <summary>
        /// The client stores the proxy password encrypted for this computer (DPAPI), as Base64
        /// text. An empty password stays empty.
        /// </summary>
        private static string UnprotectPassword(string protectedPassword)
        {
            if (string.IsNullOrEmpty(protectedPassword))
                return protectedPassword;
            // Decryption uses no extra entropy and machine scope, so the value decrypts only on
            // the computer where it was protected, under any account there. Bad Base64, or data
            // from another computer, throws into the caller's catch.
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(protectedPassword), null, DataProtectionScope.LocalMachine));
        }

        /// <summary>
        /// Writes the flag to the field and back to the settings key. The field is set first, so
        /// OnStart sees the new value even if the registry write fails. SetValue stores a bool as
        /// the string "True" or "False", which ReadSettingsFromRegistry parses back with
        /// Convert.ToBoolean. A missing key or missing write access ends in an exception that is
        /// logged.
        /// </summary>
        private void SetModifiedSetting(bool value)
        {
            try
            {
                settingsModified = value;
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Connections INSIGHT\Settings", true);
                registryKey.SetValue("Modified", settingsModified);

                registryKey.Close();
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// Starts the agent service unless it is running or already starting, and does not wait for
        /// it to come up. A service that is not installed makes the controller throw, and the error
        /// is logged.
        /// </summary>
        private void StartAxedaAgentService()
        {
            try
            {
                ServiceController axedaAgentService = new ServiceController("AxedaGatewayDynamic");
                if (axedaAgentService.Status == ServiceControllerStatus.Running)
                    return;
                if (axedaAgentService.Status != ServiceControllerStatus.StartPending)
                    axedaAgentService.Start();
                axedaAgentService.Close();
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// Requests a stop unless the service is stopped or already stopping, and then waits up to
        /// two minutes. On timeout WaitForStatus throws and the error is logged, and OnStart still
        /// goes on to start the service.
        /// </summary>
        private void StopAxedaAgentService()
        {
            try
            {
                ServiceController axedaAgentService = new ServiceController("AxedaGatewayDynamic");
                if (axedaAgentService.Status == ServiceControllerStatus.Stopped)
                    return;
                if (axedaAgentService.Status != ServiceControllerStatus.StopPending)
                    axedaAgentService.Stop();
                axedaAgentService.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 2, 0));
                axedaAgentService.Close();
            }
            catch (Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// Writes the settings into the agent's three XML files in turn: the ID into the serial
        /// attribute, the location and contacts into the configuration file, and the proxy settings
        /// into the runtime file. modifySettings records whether the serial was empty before this
        /// call, and only then is the Modified flag raised, so OnStart restarts the agent. Each
        /// node must already exist; a missing node or attribute throws, the error is logged, and
        /// the files after it are not written.
        /// </summary>
        private void ConfigureAxedaAgent()
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(axedaAgentSerialNumberXmlFilePath);
                // The path finds a ServiceAgent element at any depth below the root xGateDynamic
                // element.
                XmlNode xmlNode = xmlDocument.SelectSingleNode("xGateDynamic//ServiceAgent");
                XmlAttribute xmlAttribute = xmlNode.Attributes["serial"];
                bool modifySettings = (xmlAttribute.InnerText.Length == 0);
                xmlAttribute.InnerText = settingsId;
                SaveXmlDocumentToAxedaAgentCompatibleXmlFile(xmlDocument, axedaAgentSerialNumberXmlFilePath);

                xmlDocument = new XmlDocument();
                xmlDocument.Load(axedaAgentLocationContactSettingsXmlFilePath);
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//Customer");
                xmlNode.InnerText = settingsCompany;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//Location//Line1");
                xmlNode.InnerText = settingsAddress1;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//Location//Line2");
                xmlNode.InnerText = settingsAddress2;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//Location//City");
                xmlNode.InnerText = settingsCity;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//Location//State");
                xmlNode.InnerText = settingsState;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//Location//Zip");
                xmlNode.InnerText = settingsPostalCode;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//Location//Country");
                xmlNode.InnerText = settingsCountryAbbreviation;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//Location//Region");
                xmlNode.InnerText = settingsCountryNameEnglish;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//Location//Name");
                xmlNode.InnerText = settingsRoom;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//PrimaryContact//FirstName");
                xmlNode.InnerText = settingsPrimaryContactFirstName;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//PrimaryContact//LastName");
                xmlNode.InnerText = settingsPrimaryContactLastName;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//PrimaryContact//Title");
                xmlNode.InnerText = settingsPrimaryContactTitle;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//PrimaryContact//PhoneNumber");
                xmlNode.InnerText = settingsPrimaryContactPhoneNumber;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//PrimaryContact//EmailAddress");
                xmlNode.InnerText = settingsPrimaryContactEmailAddress;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//SecondaryContact//FirstName");
                xmlNode.InnerText = settingsSecondaryContactFirstName;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//SecondaryContact//LastName");
                xmlNode.InnerText = settingsSecondaryContactLastName;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//SecondaryContact//Title");
                xmlNode.InnerText = settingsSecondaryContactTitle;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//SecondaryContact//PhoneNumber");
                xmlNode.InnerText = settingsSecondaryContactPhoneNumber;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//SecondaryContact//EmailAddress");
                xmlNode.InnerText = settingsSecondaryContactEmailAddress;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//ServiceContact//FirstName");
                xmlNode.InnerText = settingsServiceContactFirstName;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//ServiceContact//LastName");
                xmlNode.InnerText = settingsServiceContactLastName;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//ServiceContact//Title");
                xmlNode.InnerText = settingsServiceContactTitle;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//ServiceContact//PhoneNumber");
                xmlNode.InnerText = settingsServiceContactPhoneNumber;
                xmlNode = xmlDocument.SelectSingleNode("ConnectionsInsightConfiguration//ServiceContact//EmailAddress");
                xmlNode.InnerText = settingsServiceContactEmailAddress;
                SaveXmlDocumentToAxedaAgentCompatibleXmlFile(xmlDocument, axedaAgentLocationContactSettingsXmlFilePath);

                xmlDocument = new XmlDocument();
                xmlDocument.Load(axedaAgentConnectionSettingsXmlFilePath);
                xmlNode = xmlDocument.SelectSingleNode("WatersRuntimeConfig//ProxyServer//HTTP");
                if (settingsUseProxyServer)
                {
                    xmlNode.Attributes["enabled"].InnerText = "true";
                    xmlNode.Attributes["host"].InnerText = settingsIpAddress;
                    xmlNode.Attributes["port"].InnerText = settingsPort;
                    xmlNode = xmlDocument.SelectSingleNode("WatersRuntimeConfig//ProxyServer//HTTP//Authentication");
                    xmlNode.Attributes["user"].InnerText = settingsUsername;
                    xmlNode.Attributes["password"].InnerText = settingsPassword;
                }
                else
                {
                    // With the proxy off, the host, port, user and password attributes are
                    // blanked, so earlier values do not remain in the file.
                    xmlNode.Attributes["enabled"].InnerText = "false";
                    xmlNode.Attributes["host"].InnerText = "";
                    xmlNode.Attributes["port"].InnerText = "";
                    xmlNode = xmlDocument.SelectSingleNode("WatersRuntimeConfig//ProxyServer//HTTP//Authentication");
                    xmlNode.Attributes["user"].InnerText = "";
                    xmlNode.Attributes["password"].InnerText = "";
                }
                SaveXmlDocumentToAxedaAgentCompatibleXmlFile(xmlDocument, axedaAgentConnectionSettingsXmlFilePath);

                if (modifySettings)
                    SetModifiedSetting(true);
            }
            catch(Exception exception)
            {
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// Rewrites the file the document was loaded from, with tab indentation, no XML declaration
        /// and no byte-order mark. Errors are logged and not passed on, so the caller goes on to
        /// its next file.
        /// </summary>
        private void SaveXmlDocumentToAxedaAgentCompatibleXmlFile(XmlDocument xmlDocument, string xmlFilePath)
        {
            XmlWriter writer = null;
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = new UTF8Encoding(false);
                settings.Indent = true;
                settings.IndentChars = "\t";
                settings.OmitXmlDeclaration = true;

                writer = XmlWriter.Create(xmlFilePath, settings);

                xmlDocument.WriteTo(writer);

                writer.Flush();
                writer.Close();
            }
            catch (Exception exception)
            {
                // A setting that cannot be written must not leave the agent's file locked.
                if (writer != null)
                    writer.Close();
                WriteExceptionToEventLog(exception);
            }
        }

        /// <summary>
        /// Looks the log service up by name among all installed services, so a service that is not
        /// installed is not an error. If it is found and not stopped, a stop is requested unless
        /// one is pending, and the code waits up to 30 seconds. Every error, a timeout included, is
        /// discarded without logging.
        /// </summary>
        private void StopAcquityLogService()
        {
            try
            {
                ServiceController[] services = ServiceController.GetServices();
                foreach (ServiceController service in services)
                {
                    if (service.ServiceName == "AcquityLog")
                    {
                        if (service.Status == ServiceControllerStatus.Stopped)
                            return;
                        if (service.Status != ServiceControllerStatus.StopPending)
                            service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
                        service.Close();
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Chooses the event log culture from the suffix of the SetupVersion value: -C gives
        /// zh-CHS, -J gives ja, -K gives ko and -X gives en-US. Any other suffix, or a missing key
        /// or value, gives en. Example: a version ending in "-K" selects ko.
        /// </summary>
        private void GetCulture()
        {
            string sLocaleCulture = "en";
            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Empower");
            if (registryKey != null)
            {
                string sSetupVersion = (string)registryKey.GetValue("SetupVersion");
                if (sSetupVersion != null)
                {
                    if (sSetupVersion.EndsWith("-C"))
                        sLocaleCulture = "zh-CHS";
                    else if (sSetupVersion.EndsWith("-J"))
                        sLocaleCulture = "ja";
                    else if (sSetupVersion.EndsWith("-K"))
                        sLocaleCulture = "ko";
                    else
                    {
                        if (sSetupVersion.EndsWith("-X"))
                           sLocaleCulture = "en-US";
                    }
                }
                registryKey.Close();
            }
            // The second argument lets the user's overrides of the culture's settings apply.
            cultureInfo = new CultureInfo(sLocaleCulture, true);
        }

        /// <summary>
        /// Returns the markup inside the root element of an XML file, or "" if the file cannot be
        /// opened or parsed. The reader honours a byte-order mark and otherwise decodes with the
        /// system's default ANSI code page.
        /// </summary>
        private string ConvertXmlFileInnerXmlToUtf8String(string fileName)
        {
            try
            {
                string innerXml;
                // The file is closed also when it holds malformed XML.
                using (StreamReader streamReader = new StreamReader(fileName, Encoding.Default, true))
                {
                    XmlTextReader reader = new XmlTextReader(streamReader);
                    // MoveToContent skips the declaration, comments and whitespace to reach the
                    // root element, so ReadInnerXml returns that element's children without its
                    // own tags: <?xml version="1.0"?><Root><A>1</A></Root> gives <A>1</A>.
                    reader.MoveToContent();
                    innerXml = reader.ReadInnerXml();
                    reader.Close();
                    streamReader.Close();
                }

                byte[] bytes = Encoding.UTF8.GetBytes(innerXml);
                return Encoding.UTF8.GetString(bytes);
            }
            catch (Exception)
            {
            }
            
            return "";
        }

        /// <summary>
        /// Returns false as soon as the file can be opened, and true only if every attempt fails.
        /// There are secondsToWait + 1 attempts, with a one-second sleep after each failure: 30
        /// gives up to 31 attempts over about 31 seconds, and 0 gives a single attempt with no wait
        /// afterward.
        /// </summary>
        private bool IsFileInUse(string fileName, int secondsToWait)
        {
            FileStream fileStream = null;
            for (int i = 0; i <= secondsToWait; i++)
            {
                try
                {
                    // File.Open with only a mode opens for read and write with no sharing, so any
                    // other open handle makes it throw. A missing file throws
                    // FileNotFoundException, which is an IOException, and so also counts as in
                    // use. An access-denied error is not caught here and reaches the caller's
                    // catch.
                    fileStream = File.Open(fileName, FileMode.Open);
                }
                catch (System.IO.IOException)
                {
                    if (secondsToWait > 0)
                        Thread.Sleep(1000);
                }
                if (fileStream != null)
                    break;
            }
            if (fileStream != null)
            {
                fileStream.Close();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Puts the localized unexpected-error text in front of the full exception text, including
        /// its stack trace and inner exceptions, and writes one Error entry to the Application log.
        /// </summary>
        private void WriteExceptionToEventLog(Exception exception)
        {
            string exceptionString = ConnectionsInsight.Properties.Resources.ResourceManager.GetString("EventUnexpectedError", cultureInfo) + "\r\n" + exception.ToString();
            eventLog.WriteEntry(exceptionString, EventLogEntryType.Error);
        }

        /// <summary>
        /// components is never assigned in this class and stays null, so only the base disposal
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// CanShutdown makes the service control manager call OnShutdown at system shutdown. The
        /// service name must match the name under which the service is installed.
        /// </summary>
        private void InitializeComponent()
        {
            this.CanShutdown = true;
            this.ServiceName = "ConnectionsInsight";
        }
    }
}
