/*
 * xUnit tests that drive a real MainForm through ClientTestBase. Before each test, ClientTestBase
 * lays a fresh setup with sample settings, instruments and host services, and registers the
 * monitoring service stopped. Each test then sets private fields, calls handlers by reflection,
 * and checks controls, the saved registry settings, service status, the log list and files in the
 * startup folder. Modal messages are answered by an AnswerMessages timer started before the step
 * that raises them; calling the returned function stops that timer and gives the texts answered.
 * Parallel runs are disabled because all tests share the startup folder's files and the run's
 * registry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConnectionsInsight.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so the base constructor clears the startup files,
    /// lays a new root and registers the service before every test, and Dispose closes any open
    /// form after it.
    /// </summary>
    public class ClientTests : ClientTestBase
    {
        /// <summary>
        /// Checks the state right after Open on the sample settings. The status tab is selected,
        /// the company and country boxes are filled from the saved values (code 1033 shows by
        /// name), and the tray icon and its menu are set. The ID label is built from the saved ID,
        /// and the status is Offline with no AgentState.xml in the startup folder.
        /// </summary>
        [Fact]
        public void StartOpensTheStatusTabWithTheSavedSettingsAndTheTrayMenu()
        {
            Open();

            var tabs = Field<Crownwood.DotNetMagic.Controls.TabControl>("mainTabControl");
            Assert.Equal(new[] { "Status", "iHelp", "iAssist", "Settings", "Log", "About" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Same(Field<object>("statusTabPage"), tabs.SelectedTab);
            Assert.Equal("Example Labs", Field<TextBox>("companyTextBox").Text);
            Assert.Equal("United States", Field<ComboBox>("countryComboBox").Text);
            Assert.True(Field<NotifyIcon>("notifyIcon").Visible);
            Assert.Equal(new[] { "Open", "Disable monitoring", "iHelp", "iAssist", "Settings", "Exit" },
                Field<ContextMenuStrip>("notifyIconContextMenuStrip").Items.OfType<ToolStripMenuItem>().Select(i => i.Text));
            Assert.Equal("Connections INSIGHT ID: 5A1E0000-0000-4000-8000-000000000001", Field<Label>("idLabel").Text);
            Assert.StartsWith("Version ", Field<Label>("versionLabel").Text);
            Assert.Equal("Offline", Field<Label>("statusLabel").Text);
        }

        /// <summary>
        /// Runs once answering the welcome form with OK and once with Cancel: Cancel is expected to
        /// leave the form exiting, and OK to select the settings tab.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FirstRunShowsTheWelcomeFormThenTheSettingsTabOrEnds(bool ok)
        {
            // Lays the setup again with withSettings false, which deletes the Settings key and
            // writes none, so the client opens with no saved settings.
            TrySetup.Lay(root, false);
            // The timer is started before Open and stopped right after it, so it only answers a
            // welcome form shown while Open runs; every 50 ms it looks for a visible one and
            // clicks the button by its text.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                WelcomeForm welcome = Application.OpenForms.OfType<WelcomeForm>().FirstOrDefault(f => f.Visible);
                if (welcome != null)
                    welcome.Controls.OfType<Button>().Single(b => b.Text == (ok ? "OK" : "Cancel")).PerformClick();
            };
            timer.Start();
            Open();
            timer.Stop();

            Assert.Equal(!ok, Field<bool>("exiting"));
            if (ok)
                Assert.Same(Field<object>("settingsTabPage"), Field<Crownwood.DotNetMagic.Controls.TabControl>("mainTabControl").SelectedTab);
        }

        [Fact]
        public void SaveReportsAMissingFieldOrWritesTheSettingsAndRestartsMonitoring()
        {
            Open();
            // An empty company must block the save: one message, an error on the box, and the
            // saved company unchanged.
            Field<TextBox>("companyTextBox").Text = "";
            var answered = AnswerMessages();
            Click("saveButton_Click");
            Assert.Equal(new[] { "Some required settings are missing. Fill in the marked fields." }, answered());
            Assert.NotEqual("", Field<ErrorProvider>("companyErrorProvider").GetError(Field<TextBox>("companyTextBox")));
            Assert.Equal("Example Labs", Setting("Company"));

            // A valid save writes the company, derives US from the chosen country, marks Modified
            // and leaves the service running. The log list is newest first, so the expected order
            // means the save logged the change, then disabled and re-enabled monitoring.
            Field<TextBox>("companyTextBox").Text = "New Company";
            answered = AnswerMessages();
            Click("saveButton_Click");
            Assert.Equal(new[] { "The settings have been saved." }, answered());
            Assert.Equal("New Company", Setting("Company"));
            Assert.Equal("US", Setting("CountryAbbreviation"));
            Assert.Equal("True", Setting("Modified"));
            Assert.Equal(ServiceControllerStatus.Running, Status("ConnectionsInsight"));
            Assert.Equal(new[] { "Monitoring enabled", "Monitoring disabled", "Settings modified" }, LogEvents());

            // The proxy password is not kept in plain text, and is read back as typed.
            Field<CheckBox>("useProxyServerCheckBox").Checked = true;
            Field<TextBox>("ipAddressTextBox").Text = "10.0.0.8";
            Field<TextBox>("portTextBox").Text = "8080";
            Field<TextBox>("passwordTextBox").Text = "Proxy-Secret-7";
            answered = AnswerMessages();
            Click("saveButton_Click");
            Assert.Equal(new[] { "The settings have been saved." }, answered());
            // DoesNotContain only shows that the typed text is not stored as is; closing and
            // reopening the form shows that the stored value reads back as typed.
            Assert.DoesNotContain("Proxy-Secret-7", Setting("Password"));
            Close();
            Open();
            Assert.Equal("Proxy-Secret-7", Field<TextBox>("passwordTextBox").Text);
        }

        [Fact]
        public void LeavingTheSettingsTabReturnsToItWhenInvalidAndSavesWhenChanged()
        {
            Open();
            var tabs = Field<Crownwood.DotNetMagic.Controls.TabControl>("mainTabControl");
            // Setting SelectedTab goes through the stub tab control's OnSelectedIndexChanged,
            // which raises SelectionChanged with the old and new page; the form's reaction to
            // leaving the settings tab depends on that event.
            tabs.SelectedTab = Field<Crownwood.DotNetMagic.Controls.TabPage>("settingsTabPage");
            Field<TextBox>("roomTextBox").Text = "";
            var answered = AnswerMessages();
            // With the room cleared, leaving the tab must raise exactly one message and put the
            // selection back on the settings tab.
            tabs.SelectedTab = Field<Crownwood.DotNetMagic.Controls.TabPage>("logTabPage");
            Assert.Single(answered());
            Assert.Same(Field<object>("settingsTabPage"), tabs.SelectedTab);

            Field<TextBox>("roomTextBox").Text = "Lab 3";
            answered = AnswerMessages();
            // With a valid change, leaving the tab saves; the only message is the save
            // confirmation, and the log tab stays selected.
            tabs.SelectedTab = Field<Crownwood.DotNetMagic.Controls.TabPage>("logTabPage");
            Assert.Equal(new[] { "The settings have been saved." }, answered());
            Assert.Same(Field<object>("logTabPage"), tabs.SelectedTab);
            Assert.Equal("Lab 3", Setting("Room"));
        }

        [Fact]
        public void PushedSettingsAreAppliedOnceWhereTheyHoldText()
        {
            // The pushed file is read at Open and then deleted. Elements with text are saved:
            // Company, and Country by name, which gives JP. The empty City keeps the sample value.
            // Of the two boolean elements only AutomaticallyEndIAssistSessions ends up True, while
            // UseProxyServer stays False.
            File.WriteAllText(StartupFile("ConnectionsINSIGHTSettings.xml"),
                "<Settings><Company>Pushed Labs</Company><City></City><Country>Japan</Country><UseProxyServer>TRUE</UseProxyServer><AutomaticallyEndIAssistSessions>true</AutomaticallyEndIAssistSessions></Settings>");
            Open();

            Assert.False(File.Exists(StartupFile("ConnectionsINSIGHTSettings.xml")));
            Assert.Equal("Pushed Labs", Setting("Company"));
            Assert.Equal("Springfield", Setting("City"));
            Assert.Equal("JP", Setting("CountryAbbreviation"));
            Assert.Equal("False", Setting("UseProxyServer"));
            Assert.Equal("True", Setting("AutomaticallyEndIAssistSessions"));
            Assert.Equal("Pushed Labs", Field<TextBox>("companyTextBox").Text);

            Close();
            // A second file whose only element is empty must stay in place and change nothing, so
            // the company pushed before remains.
            File.WriteAllText(StartupFile("ConnectionsINSIGHTSettings.xml"), "<Settings><Company></Company></Settings>");
            Open();
            Assert.True(File.Exists(StartupFile("ConnectionsINSIGHTSettings.xml")));
            Assert.Equal("Pushed Labs", Setting("Company"));
        }

        [Fact]
        public void MonitoringFollowsTheServicesTheAgentStateAndTheInstruments()
        {
            Open();
            Click("monitoringButton_Click");
            Assert.Equal(ServiceControllerStatus.Running, Status("ConnectionsInsight"));
            Assert.Equal("Disable monitoring", Field<Button>("monitoringButton").Text);

            // Writes the agent state and instrument list directly and calls UpdateMonitoring
            // itself, so the test does not wait on the form's update thread.
            File.WriteAllText(StartupFile("AgentState.xml"), "<AgentState><State>Online</State></AgentState>");
            File.WriteAllText(StartupFile("MonitoredInstruments.xml"),
                "<MonitoredInstruments><Instrument><Name>Sample Manager</Name><SerialNumber>S67890</SerialNumber><System>LC-System-1</System></Instrument></MonitoredInstruments>");
            Call("UpdateMonitoring");
            Assert.Equal("Online", Field<Label>("statusLabel").Text);
            // The status picture must be drawn green, which one pixel at (5, 5) checks.
            Assert.Equal(Color.FromArgb(0, 160, 80), ((Bitmap)Field<PictureBox>("statusPictureBox").Image).GetPixel(5, 5));
            ListView list = Field<ListView>("monitoredInstrumentsListView");
            // Each row is read as serial|system: S67890 has the system given in the file, and
            // B12345 has an empty system column.
            Assert.Equal(new[] { "B12345|", "S67890|LC-System-1" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + "|" + i.SubItems[2].Text));
            // Clicking the serial column twice must give descending order, so S67890 comes first.
            Call("monitoredInstrumentsListView_ColumnClick", list, new ColumnClickEventArgs(1));
            Call("monitoredInstrumentsListView_ColumnClick", list, new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "S67890", "B12345" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

            // The remote agent service also has no program, so Start just records Running;
            // disabling from the tray menu must stop it as well as the monitoring service.
            new ServiceController("AxedaGatewayDynamic").Start();
            Click("enableDisableToolStripMenuItem_Click");
            Assert.Equal(ServiceControllerStatus.Stopped, Status("ConnectionsInsight"));
            Assert.Equal(ServiceControllerStatus.Stopped, Status("AxedaGatewayDynamic"));
            // With both services stopped, UpdateMonitoring must show Offline and an empty list,
            // although AgentState.xml still says Online.
            Call("UpdateMonitoring");
            Assert.Equal("Offline", Field<Label>("statusLabel").Text);
            Assert.Empty(list.Items);
            // Newest first: the button's enable came before the tray's disable.
            Assert.Equal(new[] { "Monitoring disabled", "Monitoring enabled" }, LogEvents());
        }

        [Fact]
        public void IHelpChecksTheTabThenSubmitsTheArchive()
        {
            Open();
            // The contact radio buttons switch the iHelp name box: another contact clears it and
            // makes it editable, and the primary contact fills it from the settings tab.
            Field<RadioButton>("otherContactRadioButton").Checked = true;
            Assert.Equal("", Field<TextBox>("firstNameTextBox").Text);
            Assert.False(Field<TextBox>("firstNameTextBox").ReadOnly);
            Field<RadioButton>("primaryContactRadioButton").Checked = true;
            Assert.Equal("Pat", Field<TextBox>("firstNameTextBox").Text);
            // Editing the primary contact on the settings tab and saving must carry the new first
            // name to the iHelp tab; the answered messages are not checked here.
            Field<TextBox>("primaryFirstNameTextBox").Text = "Sam";
            var answered = AnswerMessages();
            Click("saveButton_Click");
            answered();
            Assert.Equal("Sam", Field<TextBox>("firstNameTextBox").Text);

            // A file path that does not exist and an empty description must give one message,
            // errors on both boxes, and no Upload folder.
            Field<CheckBox>("includeFileCheckBox").Checked = true;
            Field<TextBox>("includeFileTextBox").Text = Path.Combine(root, "missing.txt");
            answered = AnswerMessages();
            Click("submitIHelpRequestButton_Click");
            Assert.Single(answered());
            Assert.NotEqual("", Field<ErrorProvider>("descriptionErrorProvider").GetError(Field<TextBox>("descriptionTextBox")));
            Assert.NotEqual("", Field<ErrorProvider>("includeFileErrorProvider").GetError(Field<TextBox>("includeFileTextBox")));
            Assert.False(Directory.Exists(StartupFile("Upload")));

            // A valid request: the included file exists, a description is filled in, and the
            // method is included.
            File.WriteAllText(Path.Combine(root, "notes.txt"), "seen at 10:15");
            Field<TextBox>("includeFileTextBox").Text = Path.Combine(root, "notes.txt");
            Field<TextBox>("descriptionTextBox").Text = "The pump stops.";
            Field<CheckBox>("includeMethodCheckBox").Checked = true;
            answered = AnswerMessages();
            Click("submitIHelpRequestButton_Click");
            Assert.Equal(new[] { "The iHelp request has been submitted." }, answered());

            // Exactly one archive is expected in Upload.
            string archive = Directory.GetFiles(StartupFile("Upload")).Single();
            using (ZipArchive zip = ZipFile.OpenRead(archive))
            {
                // Entries are ranked Request 0, Instruments 1, Computer and others 2, Config files
                // 3, notes.txt 4, then sorted by name. The expected Config files are those laid
                // now or two days back; the one written 40 days back must be left out.
                Assert.Equal(new[] { "Request.txt", "Instruments.txt", "Computer.txt", "Config/BSM-Config-LC-System-0-B12345.xml", "Config/BSM-Config-LC-System-1-B12345.xml", "Config/SM-Config-LC-System-1-S67890.xml", "notes.txt" },
                    zip.Entries.Select(e => e.FullName).OrderBy(n => n.StartsWith("Config/") ? 3 : n == "notes.txt" ? 4 : n == "Request.txt" ? 0 : n == "Instruments.txt" ? 1 : 2).ThenBy(n => n));
                string request = new StreamReader(zip.GetEntry("Request.txt").Open()).ReadToEnd();
                Assert.Contains("First name: Sam", request);
                Assert.EndsWith("The pump stops.", request);
                // Instruments.txt must start with the B12345 module's row, tab separated.
                Assert.StartsWith("Binary Solvent Manager\tB12345\tBSM\tLC1", new StreamReader(zip.GetEntry("Instruments.txt").Open()).ReadToEnd());
            }
            // The submission adds its event on top of the three that the save logged.
            Assert.Equal(new[] { "iHelp request submitted", "Monitoring enabled", "Monitoring disabled", "Settings modified" }, LogEvents());
        }

        [Fact]
        public void TheLogKeepsTheNewestThousandEventsAndPrintsThemOverPages()
        {
            // Writes 1005 events as pairs of lines, a time one minute apart and the text. The
            // en-US format is built with useUserOverride false, so user settings cannot change it.
            using (StreamWriter writer = new StreamWriter(StartupFile("Log.txt")))
                for (int i = 0; i < 1005; i++)
                {
                    writer.WriteLine(new DateTime(2026, 1, 1).AddMinutes(i).ToString(new System.Globalization.CultureInfo("en-US", false).DateTimeFormat));
                    writer.WriteLine("Event " + i);
                }
            Open();

            string[] events = LogEvents();
            // Only the newest 1000 events must be kept, newest first: Event 1004 down to Event 5.
            // The file is rewritten to 2000 lines, two per event.
            Assert.Equal(1000, events.Length);
            Assert.Equal("Event 1004", events[0]);
            Assert.Equal("Event 5", events[999]);
            Assert.Equal(2000, File.ReadAllLines(StartupFile("Log.txt")).Length);
            Call("UpdatePrinting");
            Assert.False(Field<Button>("printButton").Enabled);

            // Prints onto an 850 by 1100 bitmap with 650 by 900 margin bounds, calling
            // Log_PrintPage until it reports no more pages; the cap of 100 ends the loop if it
            // never does.
            int pages = 0;
            using (Bitmap bitmap = new Bitmap(850, 1100))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                PrintPageEventArgs page;
                do
                {
                    page = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), new PageSettings());
                    form.Log_PrintPage(null, page);
                    pages++;
                }
                while (page.HasMorePages && pages < 100);
            }
            // logEventPrinting must reach all 1000 events, spread over 10 to 99 pages.
            Assert.Equal(1000, Field<int>("logEventPrinting"));
            Assert.InRange(pages, 10, 99);
        }

        [Fact]
        public void ClosingHidesToTheTrayAndTheTrayExitEndsTheProgram()
        {
            Open();
            // Opens the settings tab from the tray first, so the test can see that reopening
            // returns to the status tab.
            Click("settingsToolStripMenuItem_Click");
            // Closing must only hide the form; it stays undisposed.
            form.Close();
            Assert.False(form.Visible);
            Assert.False(form.IsDisposed);
            Click("openToolStripMenuItem_Click");
            Assert.True(form.Visible);
            Assert.Same(Field<object>("statusTabPage"), Field<Crownwood.DotNetMagic.Controls.TabControl>("mainTabControl").SelectedTab);

            // Exit from the tray must set exiting, end the update thread and hide the tray icon.
            Click("exitToolStripMenuItem_Click");
            Assert.True(Field<bool>("exiting"));
            Assert.False(Field<System.Threading.Thread>("updateThread").IsAlive);
            Assert.False(Field<NotifyIcon>("notifyIcon").Visible);
        }

        [Fact]
        public void AnUnexpectedErrorIsTracedShownAndEndsTheProgramOnceWithinSeconds()
        {
            Open();
            // Monitoring is enabled first; the test then writes an instrument list with an
            // unclosed root element and expects the update thread to end within 10 seconds.
            Click("monitoringButton_Click");
            var answered = AnswerMessages();
            File.WriteAllText(StartupFile("MonitoredInstruments.xml"), "<MonitoredInstruments>");
            DateTime end = DateTime.Now.AddSeconds(10);
            // Pumps messages and raises Application.Idle until the thread ends or the deadline
            // passes; the next assert fails if the deadline was reached.
            while (Field<System.Threading.Thread>("updateThread").IsAlive && DateTime.Now < end)
            {
                Application.DoEvents();
                Application.RaiseIdle(EventArgs.Empty);
            }
            Assert.True(DateTime.Now < end);
            // A second error passed to Exit must be neither shown nor traced: exactly one message
            // is answered, and Trace.log holds the XmlException but not "second".
            Call("Exit", new InvalidOperationException("second"));
            Assert.Single(answered());
            string trace = File.ReadAllText(StartupFile("Trace.log"));
            Assert.Contains("XmlException", trace);
            Assert.DoesNotContain("second", trace);
            Assert.False(Field<NotifyIcon>("notifyIcon").Visible);
        }

        [Fact]
        public void RequiredFieldsDependOnTheContactsAndTheProxy()
        {
            Open();
            Func<bool> valid = () => (bool)Call("IsSettingsTabValid", true, false);
            // The sample settings are valid to begin with.
            Assert.True(valid());

            // A secondary phone number alone makes that contact's first name required, and only
            // that contact's: the service contact's box gets no error. Clearing the number clears
            // the error.
            Field<TextBox>("secondaryPhoneNumberTextBox").Text = "555-0101";
            Assert.False(valid());
            Assert.NotEqual("", Field<ErrorProvider>("secondaryFirstNameErrorProvider").GetError(Field<TextBox>("secondaryFirstNameTextBox")));
            Assert.Equal("", Field<ErrorProvider>("serviceFirstNameErrorProvider").GetError(Field<TextBox>("serviceFirstNameTextBox")));
            Field<TextBox>("secondaryPhoneNumberTextBox").Text = "";
            Assert.True(valid());
            Assert.Equal("", Field<ErrorProvider>("secondaryFirstNameErrorProvider").GetError(Field<TextBox>("secondaryFirstNameTextBox")));

            // With the proxy on, an address without a port is invalid; turning the proxy off drops
            // the port error although the address stays.
            Field<CheckBox>("useProxyServerCheckBox").Checked = true;
            Field<TextBox>("ipAddressTextBox").Text = "proxy.example.com";
            Assert.False(valid());
            Assert.NotEqual("", Field<ErrorProvider>("portErrorProvider").GetError(Field<TextBox>("portTextBox")));
            Field<CheckBox>("useProxyServerCheckBox").Checked = false;
            Assert.True(valid());
            Assert.Equal("", Field<ErrorProvider>("portErrorProvider").GetError(Field<TextBox>("portTextBox")));

            // No country chosen is invalid and marks the country box; the primary email is cleared
            // in the same step, but its error is not checked.
            Field<ComboBox>("countryComboBox").SelectedIndex = -1;
            Field<TextBox>("primaryEmailAddressTextBox").Text = "";
            Assert.False(valid());
            Assert.NotEqual("", Field<ErrorProvider>("countryErrorProvider").GetError(Field<ComboBox>("countryComboBox")));
        }

        [Fact]
        public void CountriesConvertBetweenCodesAbbreviationsAndNames()
        {
            Open();
            // Code 1033 maps to US and to United States, and the name maps back to the code; an
            // unknown code, an empty code or an unknown name each give an empty string.
            Assert.Equal("US", Call("ConvertCountryCodeToCountryAbbreviation", "1033"));
            Assert.Equal("United States", Call("ConvertCountryCodeToCountryName", "1033", true));
            Assert.Equal("1033", Call("ConvertCountryNameToCountryCode", "United States"));
            Assert.Equal("", Call("ConvertCountryCodeToCountryAbbreviation", "99999"));
            Assert.Equal("", Call("ConvertCountryCodeToCountryName", "", false));
            Assert.Equal("", Call("ConvertCountryNameToCountryCode", "Atlantis"));
        }
    }
}
