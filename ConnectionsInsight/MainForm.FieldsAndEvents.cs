/*
 * Part of the main window: the fields holding its state and saved settings, and the handlers for
 * its life cycle, the status display, monitoring, contact choice and iHelp requests. Blocking
 * work, such as starting or stopping Windows services and writing the iHelp archive, runs on a
 * worker thread while the UI thread shows the progress form and pumps messages with
 * Application.DoEvents every 100 ms. Most handlers catch any exception and pass it to Exit, which
 * reports it and ends the program once the message loop is idle; the exiting flag keeps that from
 * happening twice. Leaving the settings tab runs its validation and, when it fails, returns the
 * user to that tab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace ConnectionsInsight
{
	public partial class MainForm : Form
	{
		/// <summary>The group boxes of the iHelp, iAssist and settings tabs.</summary>
		public class CustomGroupBox : GroupBox
		{
		}

		private delegate void VoidFunctionDelegate();

		/// <summary>
		/// Culture name for the UI. GetCulture sets it before the form is built, and each worker
		/// thread is given it as well, so resource strings there load in the same language.
		/// </summary>
		private string culture = "en";
		/// <summary>
		/// True while no settings ID has been saved; MainForm_Activated keeps the window on the
		/// settings tab until then.
		/// </summary>
		private bool isFirstRun;
		/// <summary>
		/// Set once shutdown begins: it makes a second Exit do nothing, lets FormClosing really
		/// close, and ends the iHelp wait loop.
		/// </summary>
		private bool exiting;
		private bool monitoringEnabled;
		/// <summary>
		/// When set, the update thread turns monitoring back on once reenableMonitoringDateTime has
		/// passed.
		/// </summary>
		private bool reenableMonitoring;
		private DateTime reenableMonitoringDateTime;
		/// <summary>
		/// Cleared only during EndProgram, so the service stops done while ending the program are
		/// requested without waiting up to 30 seconds each.
		/// </summary>
		private bool waitForServicesToStop = true;
		private string logFilePath;
		private Font logPrintFont = new Font("Courier New", 10);
		private int logPagePrinting;
		private int logEventPrinting;
		private Thread updateThread;
		private volatile bool keepAliveUpdateThread = true;
		private WelcomeForm welcomeForm;
		private MessageForm messageForm;
		private ProgressForm progressForm;
		/// <summary>
		/// Shared with the iHelp worker thread; SaveIHelpData reads its Status while the worker
		/// sets it.
		/// </summary>
		private IHelpZipFileGenerator iHelpZipFileGenerator;
		/// <summary>
		/// Target of the archive being written; set before SaveIHelpData, which deletes it on
		/// cancel or shutdown.
		/// </summary>
		private string iHelpZipFilePath;
		private bool iAssistEnabled;
		private DateTime iAssistSessionStartDateTime;
		private DateTime iAssistSessionEndDateTime;
		private string axedaDesktopPassword;
		private string encryptedAxedaDesktopPassword;
		private string axedaDesktopServiceName = "AxedaDesktop";
		private int settingsRadioButtonsSelectedWidth = 140;
		private int settingsRadioButtonsUnselectedWidth = 130;
		private List<string> countryCodes = new List<string>();
		private List<string> countryAbbreviations = new List<string>();
		private List<string> countryNamesEnglish = new List<string>();
		private List<string> countryNamesLocal = new List<string>();
		/// <summary>
		/// Settings as last read from the registry; an empty settingsId marks the first run.
		/// </summary>
		private string settingsId = "";
		private string settingsCompany = "";
		private string settingsAddress1 = "";
		private string settingsAddress2 = "";
		private string settingsCity = "";
		private string settingsState = "";
		private string settingsPostalCode = "";
		private string settingsCountry = "";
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
		private bool settingsAutomaticallyEndIAssistSessions;
		private string settingsIAssistSessionsTimeout = "";
		private bool settingsUseProxyServer;
		private string settingsIpAddress = "";
		private string settingsPort = "";
		private string settingsUsername = "";
		private string settingsPassword = "";
		private string settingsNotes = "";

		/// <summary>
		/// GetCulture and the culture assignment must come before InitializeComponent, because the
		/// designer code loads localised text for the current UI culture; later, the controls would
		/// keep the default language.
		/// </summary>
		public MainForm()
		{
			GetCulture();
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture, true);
			InitializeComponent();

			welcomeForm = new WelcomeForm();
			messageForm = new MessageForm();
			progressForm = new ProgressForm();
			iHelpZipFileGenerator = new IHelpZipFileGenerator();
			logFilePath = Application.StartupPath + "\\Log.txt";

			GetCountries();
			// Sorting is switched on before the items are added, so the local country names are
			// listed alphabetically.
			countryComboBox.Sorted = true;
			countryComboBox.Items.AddRange(countryNamesLocal.ToArray());
			// The items are the localised texts of these resource keys, kept in this order from
			// one hour up to three days.
			foreach (string timeout in new string[] { "OneHour", "TwoHours", "ThreeHours", "SixHours", "TwelveHours", "OneDay", "TwoDays", "ThreeDays" })
				automaticallyEndIAssistSessionsComboBox.Items.Add(Properties.Resources.ResourceManager.GetString(timeout));
		}

		/// <summary>
		/// Loads the settings and log, reads whether the monitoring service is running, puts the
		/// dependent controls in their first state, and starts the update thread only once the form
		/// is set up.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			try
			{
				ReadSettingsFromRegistry();
				ApplyPushSettings();
				// An empty ID means settings were never saved, so this counts as the first run.
				isFirstRun = string.IsNullOrEmpty(settingsId);
				CopySettingsToSettingsTab();
				CopyLogFileToLogTab();
				idLabel.Text = string.Format(Properties.Resources.ResourceManager.GetString("ConnectionsInsightID"), settingsId);
				versionLabel.Text = string.Format(Properties.Resources.ResourceManager.GetString("Version"), Application.ProductVersion);

				// ServiceController.Status throws InvalidOperationException when the service is
				// not installed; the catch below then ends the program through Exit.
				monitoringEnabled = new ServiceController("ConnectionsInsight").Status == ServiceControllerStatus.Running;
				monitoringButton.Text = Properties.Resources.ResourceManager.GetString(monitoringEnabled ? "DisableMonitoring" : "EnableMonitoring");
				iAssistButton.Text = Properties.Resources.ResourceManager.GetString("EnableIAssist");
				iAssistExplanationLabel.Text = Properties.Resources.ResourceManager.GetString("EnableIAssistExplanation");
				sessionPasswordValueLabel.Hide();
				// These handlers are called with null arguments only to bring the dependent
				// controls into line with the check boxes.
				includeFileCheckBox_CheckedChanged(null, null);
				useProxyServerCheckBox_CheckedChanged(null, null);
				primaryContactRadioButton.Checked = true;
				ShowSettingsGroup(locationSettingsRadioButton);
				// SetState compares the new state with statusPictureBox.Tag, so this first call
				// also sets that tag.
				SetStateToOffline();

				CreateUpdateThread();
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		/// <summary>
		/// The first run shows the welcome form, whose Cancel ends the program, and then the
		/// settings tab; later runs open on the status tab.
		/// </summary>
		private void MainForm_Shown(object sender, EventArgs e)
		{
			try
			{
				if (!isFirstRun)
				{
					ShowStatusTab();
					return;
				}
				if (welcomeForm.ShowDialog(this) != DialogResult.OK)
				{
					ExitDueToUserRequest();
					return;
				}
				ShowSettingsTab();
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		/// <summary>Until the first save, the window stays on the settings tab.</summary>
		private void MainForm_Activated(object sender, EventArgs e)
		{
			try
			{
				if (isFirstRun && !welcomeForm.Visible && mainTabControl.SelectedTab != settingsTabPage)
					mainTabControl.SelectedTab = settingsTabPage;
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		/// <summary>Closing the window hides it to the tray; only Exit ends the program.</summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closes caused by Windows shutdown, Application.Exit or other reasons still go
			// through; only a user close made while not exiting becomes a hide.
			if (!exiting && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}

		private void MainForm_Resize(object sender, EventArgs e)
		{
			// Minimizing hides the window to the tray and restores its state, so the next Show
			// opens it as a normal window.
			if (WindowState == FormWindowState.Minimized)
			{
				Hide();
				WindowState = FormWindowState.Normal;
			}
		}

		/// <summary>
		/// Writes the error to Trace.log, shows it and ends the program. A second call while the
		/// program is ending does nothing.
		/// </summary>
		private void Exit(Exception exception)
		{
			// The iHelp worker thread can get here too; the form is used on the UI thread only.
			if (InvokeRequired)
			{
				// Invoke blocks the worker until Exit has run on the UI thread, which includes the
				// modal message, so the worker waits for the user's OK.
				Invoke(new VoidExceptionFunctionDelegate(Exit), exception);
				return;
			}
			if (exiting)
				return;
			// Set before the dialog, whose own message loop can run other handlers that fail and
			// call Exit again.
			exiting = true;
			AddExceptionToTraceLogFile(exception);
			// Hides a progress form that a failing worker loop may have left on screen.
			progressForm.Hide();
			messageForm.Configure(MessageBoxIcon.Hand, Properties.Resources.ResourceManager.GetString("ErrorUnexpected"), exception.Message, MessageBoxButtons.OK);
			messageForm.ShowCentered(this);
			// The program ends once the main message loop is idle again, outside the update that
			// the update thread may be waiting for (EndProgram waits for that thread) and outside
			// any loop that pumps messages, which would swallow the request to quit.
			Application.Idle += EndProgramWhenIdle;
		}

		private void EndProgramWhenIdle(object sender, EventArgs e)
		{
			// Unsubscribes first, so later Idle events do not call EndProgram again.
			Application.Idle -= EndProgramWhenIdle;
			EndProgram();
		}

		private void ExitDueToUserRequest()
		{
			if (exiting)
				return;
			exiting = true;
			// A user-requested end skips the trace log and the error message.
			EndProgram();
		}

		private void EndProgram()
		{
			// An active iAssist session is ended through its toggle button handler;
			// waitForServicesToStop is cleared first, so the service stops are only requested and
			// not waited on.
			if (iAssistEnabled)
			{
				waitForServicesToStop = false;
				iAssistButton_Click(null, null);
			}
			if (updateThread != null)
				KillUpdateThread();
			// Hiding the icon before Application.Exit takes it out of the tray at once.
			notifyIcon.Visible = false;
			Application.Exit();
		}

		private void ShowStatusTab()
		{
			ShowTab(statusTabPage);
		}

		private void ShowIHelpTab()
		{
			ShowTab(iHelpTabPage);
		}

		private void ShowIAssistTab()
		{
			ShowTab(iAssistTabPage);
		}

		private void ShowSettingsTab()
		{
			ShowTab(settingsTabPage);
		}

		private void ShowTab(Crownwood.DotNetMagic.Controls.TabPage tabPage)
		{
			// The window may be hidden in the tray, so it is shown, restored and activated before
			// the tab is selected.
			Show();
			WindowState = FormWindowState.Normal;
			Activate();
			mainTabControl.SelectedTab = tabPage;
		}

		/// <summary>
		/// Leaving the settings tab validates it: invalid settings bring it back, valid changed ones
		/// are saved (settingsTabPage_Validating).
		/// </summary>
		private void mainTabControl_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
			try
			{
				// Only leaving the settings tab triggers validation; moving between other tabs
				// does nothing.
				if (oldPage != settingsTabPage)
					return;
				CancelEventArgs cancelEventArgs = new CancelEventArgs();
				settingsTabPage_Validating(settingsTabPage, cancelEventArgs);
				// Reselecting raises SelectionChanged again with the settings tab as the new page;
				// that call returns at once, because its oldPage is not the settings tab.
				if (cancelEventArgs.Cancel)
					mainTabControl.SelectedTab = settingsTabPage;
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		private void monitoringButton_Click(object sender, EventArgs e)
		{
			try
			{
				// A click passes reenable as false, so no automatic re-enable is set and the time
				// passed is only stored.
				if (monitoringEnabled)
					DisableMonitoring(false, DateTime.Now);
				else
					EnableMonitoring();
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		private void EnableMonitoring()
		{
			try
			{
				// The flags and the button text change only after the service has reached Running;
				// a timeout or failure is thrown out of RunServiceThread into the catch and ends
				// the program.
				RunServiceThread("ProgressEnablingMonitoring", delegate { StartService("ConnectionsInsight"); });
				monitoringEnabled = true;
				reenableMonitoring = false;
				monitoringButton.Text = Properties.Resources.ResourceManager.GetString("DisableMonitoring");
				AddEventToLog(Properties.Resources.ResourceManager.GetString("EventMonitoringEnabled"));
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		/// <summary>
		/// Stops the monitoring service and the agent it starts. With reenable set, the update
		/// thread enables monitoring again after reenableAt.
		/// </summary>
		private void DisableMonitoring(bool reenable, DateTime reenableAt)
		{
			try
			{
				RunServiceThread("ProgressDisablingMonitoring", delegate
				{
					// Both services are stopped in turn on one worker and share its one-minute
					// limit.
					StopService("ConnectionsInsight");
					StopService("AxedaGatewayDynamic");
				});
				monitoringEnabled = false;
				reenableMonitoring = reenable;
				reenableMonitoringDateTime = reenableAt;
				monitoringButton.Text = Properties.Resources.ResourceManager.GetString("EnableMonitoring");
				AddEventToLog(Properties.Resources.ResourceManager.GetString("EventMonitoringDisabled"));
				// With the agent stopped, the status shows offline at once instead of waiting for
				// AgentState.xml.
				SetStateToOffline();
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		private static void StartService(string name)
		{
			ServiceController sc = new ServiceController(name);
			// A running service needs nothing; a service that is already starting is only waited
			// for, rather than started a second time.
			if (sc.Status == ServiceControllerStatus.Running)
				return;
			if (sc.Status != ServiceControllerStatus.StartPending)
				sc.Start();
			// WaitForStatus throws System.ServiceProcess.TimeoutException after 30 seconds;
			// RunServiceThread captures it and throws it again on the UI thread.
			sc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));
			sc.Close();
		}

		private void StopService(string name)
		{
			ServiceController sc = new ServiceController(name);
			if (sc.Status == ServiceControllerStatus.Stopped)
				return;
			if (sc.Status != ServiceControllerStatus.StopPending)
				sc.Stop();
			// Without waiting, the stop is only requested, and the service may still be stopping
			// when this returns.
			if (waitForServicesToStop)
				sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
			sc.Close();
		}

		/// <summary>
		/// Runs the service work on a worker thread while the progress form shows, for at most a
		/// minute; an error on the worker is thrown again here.
		/// </summary>
		private void RunServiceThread(string progressText, ThreadStart work)
		{
			// Written by the worker, and thrown again on the UI thread after the worker has
			// finished.
			Exception error = null;
			Thread thread = new Thread(delegate()
			{
				// The abort used on timeout is caught here, so it is not recorded in error; the
				// timeout is reported on the UI thread instead.
				try
				{
					work();
				}
				catch (ThreadAbortException)
				{
				}
				catch (Exception ex)
				{
					error = ex;
				}
			});
			// Gives the worker the chosen culture, so any resource text it loads matches the UI.
			thread.CurrentUICulture = new CultureInfo(culture, true);
			thread.Start();
			progressForm.SetLabelText(Properties.Resources.ResourceManager.GetString(progressText));
			progressForm.SetProgressBarValue(0);
			progressForm.SetCancelButtonVisibility(false);
			progressForm.ShowCentered(this);
			// 600 steps of 100 ms make the one-minute limit; the bar moves one step per pass
			// against its Maximum of 600, so a full bar means time ran out.
			for (int i = 0; i < 60 * 10 && thread.IsAlive; i++)
			{
				progressForm.IncrementProgressBarValue(1);
				progressForm.Refresh();
				// DoEvents keeps the windows painting and responding, which also lets other
				// handlers run during the wait.
				Application.DoEvents();
				Thread.Sleep(100);
			}
			progressForm.Hide();
			if (thread.IsAlive)
			{
				// The stuck worker is aborted and a timeout is thrown; the caller's catch passes
				// it to Exit.
				thread.Abort();
				throw new System.ServiceProcess.TimeoutException();
			}
			if (error != null)
				throw error;
		}

		private void SetStateToOffline()
		{
			SetState("Offline");
		}

		/// <summary>
		/// The agent writes its state into AgentState.xml in the program's folder as
		/// &lt;AgentState&gt;&lt;State&gt;Online&lt;/State&gt;&lt;/AgentState&gt;, the state being
		/// Online, Connecting or Offline. A missing file or another state reads as offline.
		/// </summary>
		private void SetStateFromStateXmlFile()
		{
			try
			{
				string state = "Offline";
				string stateXmlFilePath = Application.StartupPath + "\\AgentState.xml";
				// If IsFileInUse reports the file as busy, this pass shows Offline.
				if (File.Exists(stateXmlFilePath) && !IsFileInUse(stateXmlFilePath, 0))
				{
					XmlDocument xmlDocument = new XmlDocument();
					// With no resolver, XmlDocument does not fetch any DTD or external entity the
					// file refers to.
					xmlDocument.XmlResolver = null;
					xmlDocument.Load(stateXmlFilePath);
					XmlNode stateNode = xmlDocument.SelectSingleNode("AgentState/State");
					// A missing State element or any other text, such as Unknown, leaves the state
					// as Offline.
					if (stateNode != null && (stateNode.InnerText == "Online" || stateNode.InnerText == "Connecting"))
						state = stateNode.InnerText;
				}
				SetState(state);
			}
			catch (XmlException)
			{
				// A half-written or malformed file reads as offline rather than ending the
				// program.
				SetStateToOffline();
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		private void SetState(string state)
		{
			// The current state is kept in the picture box's Tag; an unchanged state returns
			// early, so repeated calls do not reload the labels and image.
			if ((string)statusPictureBox.Tag == state)
				return;
			statusPictureBox.Tag = state;
			// The resource keys come from the state name: Online gives StateOnline,
			// StateOnlineExplanation and the image StatusOnline.
			statusLabel.Text = Properties.Resources.ResourceManager.GetString("State" + state);
			statusExplanationLabel.Text = Properties.Resources.ResourceManager.GetString("State" + state + "Explanation");
			statusPictureBox.Image = (Image)Properties.Resources.ResourceManager.GetObject("Status" + state);
		}

		private void monitoredInstrumentsListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			try
			{
				ListViewColumnComparer comparer = monitoredInstrumentsListView.ListViewItemSorter as ListViewColumnComparer;
				// A click on the column that is already sorted ascending gives descending; any
				// other click, or the first sort, gives ascending. Column 2 ascending, click 2:
				// descending; click 2 again: ascending.
				bool descending = comparer != null && comparer.column == e.Column && !comparer.descending;
				monitoredInstrumentsListView.ListViewItemSorter = new ListViewColumnComparer(e.Column, descending);
				monitoredInstrumentsListView.Sort();
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		/// <summary>Orders list items by the text of one column; a second click reverses it.</summary>
		private class ListViewColumnComparer : IComparer
		{
			public readonly int column;
			public readonly bool descending;

			public ListViewColumnComparer(int column, bool descending)
			{
				this.column = column;
				this.descending = descending;
			}

			public int Compare(object x, object y)
			{
				// Compares sub-item text with current-culture rules, so numbers sort as text: "10"
				// comes before "9".
				int result = string.Compare(((ListViewItem)x).SubItems[column].Text, ((ListViewItem)y).SubItems[column].Text, StringComparison.CurrentCulture);
				return descending ? -result : result;
			}
		}

		private void primaryContactRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires both for the button being checked and for the one being
			// cleared; only the newly checked one fills the boxes.
			if (primaryContactRadioButton.Checked)
				FillContactTextBoxes(settingsPrimaryContactFirstName, settingsPrimaryContactLastName, settingsPrimaryContactTitle, settingsPrimaryContactPhoneNumber, settingsPrimaryContactEmailAddress, true);
		}

		private void secondaryContactRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (secondaryContactRadioButton.Checked)
				FillContactTextBoxes(settingsSecondaryContactFirstName, settingsSecondaryContactLastName, settingsSecondaryContactTitle, settingsSecondaryContactPhoneNumber, settingsSecondaryContactEmailAddress, true);
		}

		private void serviceContactRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (serviceContactRadioButton.Checked)
				FillContactTextBoxes(settingsServiceContactFirstName, settingsServiceContactLastName, settingsServiceContactTitle, settingsServiceContactPhoneNumber, settingsServiceContactEmailAddress, true);
		}

		private void otherContactRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (otherContactRadioButton.Checked)
				FillContactTextBoxes("", "", "", "", "", false);
		}

		/// <summary>A saved contact is shown read-only; Other leaves the boxes empty for typing.</summary>
		private void FillContactTextBoxes(string firstName, string lastName, string title, string phoneNumber, string emailAddress, bool readOnly)
		{
			TextBox[] textBoxes = new TextBox[] { firstNameTextBox, lastNameTextBox, titleTextBox, phoneNumberTextBox, emailAddressTextBox };
			string[] values = new string[] { firstName, lastName, title, phoneNumber, emailAddress };
			for (int i = 0; i < textBoxes.Length; i++)
			{
				textBoxes[i].Text = values[i];
				textBoxes[i].ReadOnly = readOnly;
			}
		}

		private void includeFileCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			includeFileTextBox.Enabled = includeFileCheckBox.Checked;
			browseButton.Enabled = includeFileCheckBox.Checked;
			// Clears an error mark that would otherwise stay beside a disabled box.
			if (!includeFileCheckBox.Checked)
				includeFileErrorProvider.SetError(includeFileTextBox, "");
		}

		private void browseButton_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
					includeFileTextBox.Text = openFileDialog.FileName;
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		private void saveIHelpDataButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Validation runs before the save dialog, so the user is not asked for a path for
				// an incomplete request.
				if (!IsIHelpTabValid())
					return;
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
				saveFileDialog.FileName = Properties.Resources.ResourceManager.GetString("IHelpZipFileName");
				saveFileDialog.Filter = Properties.Resources.ResourceManager.GetString("ZipFilesFilter");
				if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
					return;
				iHelpZipFilePath = saveFileDialog.FileName;
				// The result is not needed here: on cancel, SaveIHelpData has already removed the
				// partial file.
				SaveIHelpData();
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		/// <summary>
		/// Writes the archive into the Upload folder beside the program, from which the agent
		/// uploads it.
		/// </summary>
		private void submitIHelpRequestButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (!IsIHelpTabValid())
					return;
				string uploadFolderPath = Application.StartupPath + "\\Upload";
				Directory.CreateDirectory(uploadFolderPath);
				// The 24-hour time stamp, down to the second, gives each archive its own name and
				// makes the names sort in time order.
				iHelpZipFilePath = uploadFolderPath + "\\iHelp_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";
				// After a cancel or a shutdown, no event is logged and no confirmation is shown.
				if (!SaveIHelpData())
					return;
				AddEventToLog(Properties.Resources.ResourceManager.GetString("EventIHelpRequestSubmitted"));
				messageForm.Configure(MessageBoxIcon.Information, Properties.Resources.ResourceManager.GetString("IHelpRequestSubmitted"), null, MessageBoxButtons.OK);
				messageForm.ShowCentered(this);
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		/// <summary>
		/// Runs SaveIHelpDataThreadMain with the progress form; Cancel, or an error that ends the
		/// program, stops it and removes the partial archive. Returns whether the archive was written.
		/// </summary>
		private bool SaveIHelpData()
		{
			// Clears the way for the new archive, because the generator's Create mode will not
			// open a path that already exists.
			if (File.Exists(iHelpZipFilePath))
				File.Delete(iHelpZipFilePath);
			// Shown until the worker sets the status for its first entry.
			iHelpZipFileGenerator.SetStatus(Properties.Resources.ResourceManager.GetString("ProgressSavingIHelpData"));
			Thread thread = new Thread(SaveIHelpDataThreadMain);
			thread.CurrentUICulture = new CultureInfo(culture, true);
			thread.Start();
			progressForm.SetProgressBarValue(0);
			progressForm.SetCancelButtonVisibility(true);
			progressForm.ShowCentered(this);
			// The loop ends when the worker finishes, when the user presses Cancel, or when an
			// Exit during DoEvents starts the shutdown. The bar stops at 600, a minute, but the
			// loop itself has no time limit.
			while (thread.IsAlive && !progressForm.CancelRequested && !exiting)
			{
				progressForm.SetLabelText(iHelpZipFileGenerator.Status);
				progressForm.IncrementProgressBarValue(1);
				progressForm.Refresh();
				Application.DoEvents();
				Thread.Sleep(100);
			}
			progressForm.Hide();
			// Only a finished worker with no shutdown under way counts as success.
			if (!thread.IsAlive && !exiting)
				return true;
			// Abort raises ThreadAbortException in the worker, whose using block then disposes the
			// archive; Join waits for that, so the file is released before it is deleted.
			thread.Abort();
			thread.Join();
			File.Delete(iHelpZipFilePath);
			return false;
		}

		/// <summary>
		/// The description, the five contact fields and, when ticked, an existing file are
		/// required; the first missing one is marked, focused and reported.
		/// </summary>
		private bool IsIHelpTabValid()
		{
			// The checks run from the bottom field upwards and each hit overwrites the last, so
			// the highest failing field gets focus; with the title and the description both empty,
			// the description is focused.
			Control firstControlWithError = null;
			if (includeFileCheckBox.Checked && IsTextBoxFilePathInvalid(includeFileTextBox, true, includeFileErrorProvider))
				firstControlWithError = includeFileTextBox;
			if (IsTextBoxEmpty(emailAddressTextBox, true, emailAddressErrorProvider))
				firstControlWithError = emailAddressTextBox;
			if (IsTextBoxEmpty(phoneNumberTextBox, true, phoneNumberErrorProvider))
				firstControlWithError = phoneNumberTextBox;
			if (IsTextBoxEmpty(titleTextBox, true, titleErrorProvider))
				firstControlWithError = titleTextBox;
			if (IsTextBoxEmpty(lastNameTextBox, true, lastNameErrorProvider))
				firstControlWithError = lastNameTextBox;
			if (IsTextBoxEmpty(firstNameTextBox, true, firstNameErrorProvider))
				firstControlWithError = firstNameTextBox;
			if (IsTextBoxEmpty(descriptionTextBox, true, descriptionErrorProvider))
				firstControlWithError = descriptionTextBox;
			if (firstControlWithError == null)
				return true;
			firstControlWithError.Focus();
			messageForm.Configure(MessageBoxIcon.Hand, Properties.Resources.ResourceManager.GetString("ErrorIHelp"), null, MessageBoxButtons.OK);
			messageForm.ShowCentered(this);
			return false;
		}
	}
}
