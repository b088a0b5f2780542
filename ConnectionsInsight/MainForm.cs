/*
 * Drives the main window's iAssist remote-access sessions, the iHelp report and the settings tab.
 * Starting a session creates an eight-digit password and runs vncpwd.exe to turn it into the value
 * written into AxedaDesktop.ini. It then starts the Windows service on a worker thread while the
 * UI thread polls that thread and drives a progress form. Ending a session writes a fresh password
 * into the ini and stops the service the same way. Settings are checked field by field, saved when
 * the Save button is pressed or the settings tab is left, and loaded from the registry.
 * Worker-thread failures are passed to Exit on the UI thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using WDHCPServerSvcLib;
using System.Security.Cryptography.X509Certificates;

namespace ConnectionsInsight
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Lets worker threads pass an exception to Exit through Invoke, so Exit runs on the UI
		/// thread.
		/// </summary>
		private delegate void VoidExceptionFunctionDelegate(Exception ex);
		
		/// <summary>
		/// Worker-thread body that turns the iHelp form fields into plain text and hands it, with
		/// the instrument list and the include options, to the zip generator. An abort ends it
		/// quietly; any other failure is marshalled to Exit.
		/// </summary>
		private void SaveIHelpDataThreadMain()
		{
			try
			{
				String iHelpContents;
				List<Instrument> instruments;

				// Each contact line is "label value" plus CRLF, so an empty field still leaves its
				// label; a blank line then separates the description, which gets no trailing
				// newline.
				iHelpContents = "";
				iHelpContents += firstNameLabel.Text + " " + firstNameTextBox.Text + "\r\n";
				iHelpContents += lastNameLabel.Text + " " + lastNameTextBox.Text + "\r\n";
				iHelpContents += titleLabel.Text + " " + titleTextBox.Text + "\r\n";
				iHelpContents += phoneNumberLabel.Text + " " + phoneNumberTextBox.Text + "\r\n";
				iHelpContents += emailAddressLabel.Text + " " + emailAddressTextBox.Text + "\r\n";
				iHelpContents += includeFileCheckBox.Text + " " + includeFileTextBox.Text + "\r\n";
				iHelpContents += "\r\n";
				iHelpContents += descriptionLabel.Text + "\r\n";
				iHelpContents += descriptionTextBox.Text;

				GetInstruments(out instruments);
				
				iHelpZipFileGenerator.GenerateIHelpZipFile(iHelpContents, instruments, includeComputerCheckBox.Checked, includeMethodCheckBox.Checked, includeFileCheckBox.Checked, includeFileTextBox.Text, iHelpZipFilePath);
				// Clears the generator's status once the zip has been written.
				iHelpZipFileGenerator.SetStatus("");
			}
			catch (ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
				Invoke(new VoidExceptionFunctionDelegate(Exit), new object[] { ex });
			}
		}
		
		/// <summary>
		/// Toggles the iAssist session: iAssistEnabled picks whether a session is started or ended,
		/// and every branch updates the button, explanation and session labels to match.
		/// </summary>
		private void iAssistButton_Click(Object sender, EventArgs e)
		{
			try
			{
				if (!iAssistEnabled)
				{
					// Order matters: the password must be created and written into the ini before
					// the service starts, so the service reads the new value.
					GenerateAxedaDesktopPassword();
					SetAxedaDesktopPassword();
					StartAxedaDesktopService();

					iAssistSessionStartDateTime = DateTime.Now;
					
					if (settingsAutomaticallyEndIAssistSessions)
					{
						// The saved timeout is compared with the localized resource strings, so it
						// must match one exactly; any other value, including null, falls through
						// to seven days.
						if (settingsIAssistSessionsTimeout == Properties.Resources.ResourceManager.GetString("OneHour"))
							iAssistSessionEndDateTime = DateTime.Now.AddHours(1);
						else if (settingsIAssistSessionsTimeout == Properties.Resources.ResourceManager.GetString("TwoHours"))
							iAssistSessionEndDateTime = DateTime.Now.AddHours(2);
						else if (settingsIAssistSessionsTimeout == Properties.Resources.ResourceManager.GetString("ThreeHours"))
							iAssistSessionEndDateTime = DateTime.Now.AddHours(3);
						else if (settingsIAssistSessionsTimeout == Properties.Resources.ResourceManager.GetString("SixHours"))
							iAssistSessionEndDateTime = DateTime.Now.AddHours(6);
						else if (settingsIAssistSessionsTimeout == Properties.Resources.ResourceManager.GetString("TwelveHours"))
							iAssistSessionEndDateTime = DateTime.Now.AddHours(12);
						else if (settingsIAssistSessionsTimeout == Properties.Resources.ResourceManager.GetString("OneDay"))
							iAssistSessionEndDateTime = DateTime.Now.AddDays(1);
						else if (settingsIAssistSessionsTimeout == Properties.Resources.ResourceManager.GetString("TwoDays"))
							iAssistSessionEndDateTime = DateTime.Now.AddDays(2);
						else if (settingsIAssistSessionsTimeout == Properties.Resources.ResourceManager.GetString("ThreeDays"))
							iAssistSessionEndDateTime = DateTime.Now.AddDays(3);
						else
							iAssistSessionEndDateTime = DateTime.Now.AddDays(7);
					}
					else
						iAssistSessionEndDateTime = DateTime.Now;

					iAssistButton.Text = Properties.Resources.ResourceManager.GetString("DisableIAssist");
					// With automatic ending on, the explanation is formatted with the end time and
					// then the end date.
					if (settingsAutomaticallyEndIAssistSessions)
						iAssistExplanationLabel.Text = String.Format(Properties.Resources.ResourceManager.GetString("DisableIAssistExplanationWithDisableDateTime"), iAssistSessionEndDateTime.ToShortTimeString(), iAssistSessionEndDateTime.ToShortDateString());
					else
						iAssistExplanationLabel.Text = Properties.Resources.ResourceManager.GetString("DisableIAssistExplanation");
					sessionStartValueLabel.Text = iAssistSessionStartDateTime.ToShortDateString() + " " + iAssistSessionStartDateTime.ToLongTimeString();
					// Duration starts empty.
					sessionDurationValueLabel.Text = "";
					sessionPasswordValueLabel.Text = axedaDesktopPassword;
					sessionPasswordValueLabel.Show();

					// Set only after the service start and the UI updates have run without an
					// exception.
					iAssistEnabled = true;

					// A second password is created at once and kept in memory, so the ini write
					// made when the session ends replaces the password shown to the user.
					GenerateAxedaDesktopPassword();
				}
				else
				{
					// Cleared before stopping, so the form is back in the not-enabled state even
					// while the service is still stopping.
					iAssistEnabled = false;

					// Stopping first rewrites the ini with the password made just after the
					// session started.
					StopAxedaDesktopService();

					iAssistButton.Text = Properties.Resources.ResourceManager.GetString("EnableIAssist");
					iAssistExplanationLabel.Text = Properties.Resources.ResourceManager.GetString("EnableIAssistExplanation");
					sessionStartValueLabel.Text = "";
					sessionDurationValueLabel.Text = "";
					sessionPasswordValueLabel.Hide();
					sessionPasswordValueLabel.Text = "";
				}
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}
		
		/// <summary>
		/// Builds an eight-digit password and gets its encoded form from vncpwd.exe through a
		/// temporary file. Both fields are reset to empty first, so a failure part way leaves them
		/// empty before Exit runs.
		/// </summary>
		private void GenerateAxedaDesktopPassword()
		{
			try
			{
				axedaDesktopPassword = "";
				using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
				{
					byte[] randomByte = new byte[1];
					// Each digit is 1 to 8, taken from one random byte.
					for (int i = 0; i < 8; i++)
					{
						// Bytes 248 to 255 are redrawn; 248 is 31 times 8, so the kept range 0 to
						// 247 makes each of the eight digits equally likely. Example: byte 250 is
						// redrawn, byte 13 gives 13 % 8 + 1 = 6.
						do
							rng.GetBytes(randomByte);
						while (randomByte[0] >= 248);
						axedaDesktopPassword += (randomByte[0] % 8 + 1).ToString();
					}
				}
				
				encryptedAxedaDesktopPassword = "";
				// An existing temp.tmp in the start-up folder is deleted and an empty one created,
				// so the reader below only sees what vncpwd.exe writes during this run.
				String temporaryFile = Application.StartupPath + "\\temp.tmp";
				if (File.Exists(temporaryFile))
					File.Delete(temporaryFile);
				File.Create(temporaryFile).Close();
				Process p = new Process();
				p.StartInfo.FileName = Application.StartupPath + "\\vncpwd.exe";
				// The plain password goes in /v: and the output file path, quoted for spaces, in
				// /f:.
				p.StartInfo.Arguments = "/v:" + axedaDesktopPassword + " /f:\"" + temporaryFile + "\"";
				p.StartInfo.CreateNoWindow = true;
				p.StartInfo.RedirectStandardOutput = true;
				p.StartInfo.UseShellExecute = false;
				p.Start();
				for (int i = 0; i < 30; i++)
				{
					if (p.HasExited)
						break;
					else
						Thread.Sleep(100);
				}
				// vncpwd.exe gets 30 polls of 100 ms, about three seconds, to finish before this
				// is treated as a timeout.
				// A helper that is still running then is ended before the timeout is reported.
				if (!p.HasExited)
				{
					p.Kill();
					p.Close();
					throw new System.ServiceProcess.TimeoutException();
				}
				p.Close();
				// The reader is closed also when the output below cannot be read.
				using (StreamReader reader = new StreamReader(temporaryFile))
				{
					// The first line is read and dropped; the encoded value comes from the second
					// line.
					String line = reader.ReadLine();
					line = reader.ReadLine();
					// Keeps the text after the ninth character, upper-cases it and appends "00". A
					// second line shorter than nine characters, or a missing one, throws and
					// reaches Exit.
					encryptedAxedaDesktopPassword = line.Substring(9, line.Length - 9).ToUpper() + "00";
					reader.Close();
				}
				// The temporary file is removed only after a successful read.
				File.Delete(temporaryFile);
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}
		
		/// <summary>
		/// Rewrites AxedaDesktop.ini with every line starting "passwd=" replaced by the encoded
		/// password and all other lines kept in order. If no such line exists the file is rewritten
		/// unchanged; no line is added.
		/// </summary>
		private void SetAxedaDesktopPassword()
		{
			try
			{
				String axedaDesktopIniFilePath = Application.StartupPath + "\\AxedaDesktop.ini";
				StreamReader reader = new StreamReader(axedaDesktopIniFilePath);
				List<String> axedaDesktopIniFileLines = new List<String>();
				while (true)
				{
					String line = reader.ReadLine();
					if (line == null)
						break;
					if (line.StartsWith("passwd="))
						line = "passwd=" + encryptedAxedaDesktopPassword;
					axedaDesktopIniFileLines.Add(line);
				}
				// The whole file is read and the reader closed before the writer reopens the same
				// path, because the writer truncates it.
				reader.Close();
				StreamWriter writer = new StreamWriter(axedaDesktopIniFilePath);
				for (int i = 0; i < axedaDesktopIniFileLines.Count; i++)
					writer.WriteLine(axedaDesktopIniFileLines[i]);
				writer.Close();
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}
		
		/// <summary>
		/// Starts the service on a worker thread while the modal-looking progress form is shown,
		/// and waits for the thread here with a polling loop instead of blocking the UI.
		/// </summary>
		private void StartAxedaDesktopService()
		{
			try
			{
				Thread startAxedaDesktopServiceThread = new Thread(StartAxedaDesktopServiceThreadMain);
				// The worker gets the form's UI culture so any localized text it produces matches
				// the rest of the form.
				startAxedaDesktopServiceThread.CurrentUICulture = new CultureInfo(culture, true);
				startAxedaDesktopServiceThread.Start();
				progressForm.SetLabelText(Properties.Resources.ResourceManager.GetString("ProgressStartingIAssistSession"));
				progressForm.SetProgressBarValue(0);
				progressForm.SetCancelButtonVisibility(false);
				progressForm.ShowCentered(this);
				// 600 polls of 100 ms give the worker up to about 60 seconds; the progress bar
				// moves one step per poll.
				for (int i = 0; i < 60 * 10; i++)
				{
					if (!startAxedaDesktopServiceThread.IsAlive)
						break;
					progressForm.IncrementProgressBarValue(1);
					progressForm.Refresh();                    
                    // DoEvents keeps the progress form painted and the window responsive while
                    // this loop runs on the UI thread.
                    Application.DoEvents();

					Thread.Sleep(100);
				}
				progressForm.Hide();
				// A worker still alive after the loop is aborted, and its ThreadAbortException
				// handler ends it without calling Exit; the timeout thrown here then goes to Exit.
				if (startAxedaDesktopServiceThread.IsAlive)
				{
					startAxedaDesktopServiceThread.Abort();
					throw new System.ServiceProcess.TimeoutException();
				}

				// The start is logged only when the worker finished within the time limit.
				AddEventToLog(Properties.Resources.ResourceManager.GetString("EventIAssistSessionStarted"));
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}
		
		/// <summary>
		/// Starts the named service unless it is already running, and waits up to 30 seconds for
		/// the Running state. A service already starting is not started again, only waited for.
		/// </summary>
		private void StartAxedaDesktopServiceThreadMain()
		{
			try
			{
				ServiceController sc = new ServiceController(axedaDesktopServiceName);
				// An already running service is left untouched.
				if (sc.Status == ServiceControllerStatus.Running)
				{
					sc.Close();
					return;
				}
				else
				{
					if (sc.Status != ServiceControllerStatus.StartPending)
						sc.Start();
					// WaitForStatus throws a timeout if Running is not reached in 30 seconds; that
					// exception is passed to Exit on the UI thread.
					sc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));
					sc.Close();
				}
			}
			catch (ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
				Invoke(new VoidExceptionFunctionDelegate(Exit), new object[] { ex });
			}
		}
		
		/// <summary>
		/// Writes the fresh password into the ini, then stops the service on a worker thread with
		/// the same 60-second polled wait and progress form as the start path.
		/// </summary>
		private void StopAxedaDesktopService()
		{
			try
			{
				SetAxedaDesktopPassword();
				
				ServiceController sc = new ServiceController(axedaDesktopServiceName);
				// Captured before stopping; any state other than Stopped, pending states included,
				// counts as running, so the end-of-session event is logged only when there was
				// something to stop.
				Boolean serviceIsRunning = sc.Status != ServiceControllerStatus.Stopped;
				sc.Close();
				
				Thread stopAxedaDesktopServiceThread = new Thread(StopAxedaDesktopServiceThreadMain);
				stopAxedaDesktopServiceThread.CurrentUICulture = new CultureInfo(culture, true);
				stopAxedaDesktopServiceThread.Start();
				progressForm.SetLabelText(Properties.Resources.ResourceManager.GetString("ProgressEndingIAssistSession"));
				progressForm.SetProgressBarValue(0);
				progressForm.SetCancelButtonVisibility(false);
				progressForm.ShowCentered(this);
				for (int i = 0; i < 60 * 10; i++)
				{
					if (!stopAxedaDesktopServiceThread.IsAlive)
						break;
					progressForm.IncrementProgressBarValue(1);
					progressForm.Refresh();                    
                    Application.DoEvents();
					
					Thread.Sleep(100);
				}
				progressForm.Hide();
				if (stopAxedaDesktopServiceThread.IsAlive)
				{
					stopAxedaDesktopServiceThread.Abort();
					throw new System.ServiceProcess.TimeoutException();
				}

				if (serviceIsRunning)
					AddEventToLog(Properties.Resources.ResourceManager.GetString("EventIAssistSessionEnded"));
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}
		
		/// <summary>
		/// Stops the named service unless it is already stopped; a stop already in progress is not
		/// requested again.
		/// </summary>
		private void StopAxedaDesktopServiceThreadMain()
		{
			try
			{
				ServiceController sc = new ServiceController(axedaDesktopServiceName);
				if (sc.Status == ServiceControllerStatus.Stopped)
				{
					sc.Close();
					return;
				}
				else
				{
					if (sc.Status != ServiceControllerStatus.StopPending)
						sc.Stop();
					// With waitForServicesToStop false, the worker returns right after the stop
					// request and the UI loop ends at once.
					if (waitForServicesToStop)
						sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
					sc.Close();
				}
			}
			catch (ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
				Invoke(new VoidExceptionFunctionDelegate(Exit), new object[] { ex });
			}
		}
		
		/// <summary>
		/// Shared by all six settings radio buttons; only the one that became checked acts, so the
		/// uncheck event of the previous button does nothing.
		/// </summary>
		private void SettingsRadioButton_CheckedChanged(Object sender, EventArgs e)
		{
			try
			{
				RadioButton radioButton = (RadioButton)sender;
				if (radioButton.Checked)
					ShowSettingsGroup(radioButton);
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}
		
		/// <summary>
		/// Restyles the six settings buttons and shows only the group box paired with the given
		/// button.
		/// </summary>
		private void ShowSettingsGroup(RadioButton radioButton)
		{
			try
			{
				// The two arrays are index-aligned: button i selects group box i, so their orders
				// must stay matched.
				RadioButton[] radioButtons = new RadioButton[] { locationSettingsRadioButton, primaryContactSettingsRadioButton, secondaryContactSettingsRadioButton, serviceContactSettingsRadioButton, connectionSettingsRadioButton, miscellaneousSettingsRadioButton };
				GroupBox[] groupBoxes = new GroupBox[] { locationSettingsGroupBox, primaryContactSettingsGroupBox, secondaryContactSettingsGroupBox, serviceContactSettingsGroupBox, connectionSettingsGroupBox, miscellaneousSettingsGroupBox };
				for (int i = 0; i < radioButtons.Length; i++)
				{
					if (radioButtons[i] == radioButton)
					{
						// Checked is changed only when it differs, so setting it does not raise
						// CheckedChanged and call back in here needlessly.
						if (!radioButtons[i].Checked)
							radioButtons[i].Checked = true;
						radioButtons[i].FlatAppearance.BorderColor = Color.FromArgb(206, 230, 231);
						// The selected button is bold and set to the selected width; the others go
						// back to the normal font and the unselected width.
						radioButtons[i].Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
						radioButtons[i].Size = new Size(settingsRadioButtonsSelectedWidth, radioButtons[i].Height);
						groupBoxes[i].Show();
					}
					else
					{
						if (radioButtons[i].Checked)
							radioButtons[i].Checked = false;
						radioButtons[i].FlatAppearance.BorderColor = Color.FromArgb(180, 220, 220);
						radioButtons[i].Font = new Font("Tahoma", 8.25f);
						radioButtons[i].Size = new Size(settingsRadioButtonsUnselectedWidth, radioButtons[i].Height);
						groupBoxes[i].Hide();
					}
				}
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}
		
		private void automaticallyEndIAssistSessionsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// The timeout combo box can be used only while automatic ending is checked.
				automaticallyEndIAssistSessionsComboBox.Enabled = automaticallyEndIAssistSessionsCheckBox.Checked;
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}
		
		/// <summary>
		/// Enables the proxy fields only when a proxy is used.
		/// </summary>
		private void useProxyServerCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (useProxyServerCheckBox.Checked)
				{
					ipAddressTextBox.Enabled = true;
					portTextBox.Enabled = true;
					usernameTextBox.Enabled = true;
					passwordTextBox.Enabled = true;
				}
				else 
				{
					ipAddressTextBox.Enabled = false;
					portTextBox.Enabled = false;
					usernameTextBox.Enabled = false;
					passwordTextBox.Enabled = false;
					// Error marks are cleared on disable because validation skips the proxy fields
					// when no proxy is used, so old marks would otherwise stay.
					passwordErrorProvider.SetError(passwordTextBox, "");
					usernameErrorProvider.SetError(usernameTextBox, "");
					portErrorProvider.SetError(portTextBox, "");
					ipAddressErrorProvider.SetError(ipAddressTextBox, "");
				}
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		private void saveButton_Click(Object sender, EventArgs e)
		{
			try
			{
				// Invalid settings flag the fields, switch to the bad group and show a message;
				// nothing is saved.
				if (!IsSettingsTabValid(true, true))
					return;

				// true makes the "saved" message appear even when nothing changed.
				SaveSettings(true);
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		/// <summary>
		/// Runs as focus leaves the settings page; checking and a silent save happen only once
		/// another tab is selected.
		/// </summary>
		private void settingsTabPage_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				if (mainTabControl.SelectedTab == settingsTabPage)
					return;

				if (!IsSettingsTabValid(true, true))
				{
					// Cancelling keeps focus on the settings page, which the failed check has
					// already selected again.
					e.Cancel = true;
					return;
				}

				SaveSettings(false);
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}
		
		/// <summary>
		/// Returns false when any required setting is empty, optionally marking each empty field
		/// and showing the first one to the user.
		/// </summary>
		private Boolean IsSettingsTabValid(Boolean flagErrors, Boolean notifyUserOfErrors)
		{
			try
			{
				// Checks run from the bottom of the form to the top and each empty field
				// overwrites this, so the one kept is the topmost. Example: with Port and Company
				// both empty, Company wins and the location group is shown.
				Control firstControlWithErrorOnSettingsTab = null;
				
				// Proxy address and port are required only while a proxy is used.
				if (useProxyServerCheckBox.Checked)
				{
					if (IsTextBoxEmpty(portTextBox, flagErrors, portErrorProvider))
						firstControlWithErrorOnSettingsTab = portTextBox;
					if (IsTextBoxEmpty(ipAddressTextBox, flagErrors, ipAddressErrorProvider))
						firstControlWithErrorOnSettingsTab = ipAddressTextBox;
				}
				// Service and secondary contacts are optional, but typing in any of their five
				// fields makes all five required.
				if (serviceEmailAddressTextBox.Text.Length > 0 || servicePhoneNumberTextBox.Text.Length > 0 || serviceTitleTextBox.Text.Length > 0 || serviceLastNameTextBox.Text.Length > 0 || serviceFirstNameTextBox.Text.Length > 0)
				{
					if (IsTextBoxEmpty(serviceEmailAddressTextBox, flagErrors, serviceEmailAddressErrorProvider))
						firstControlWithErrorOnSettingsTab = serviceEmailAddressTextBox;
					if (IsTextBoxEmpty(servicePhoneNumberTextBox, flagErrors, servicePhoneNumberErrorProvider))
						firstControlWithErrorOnSettingsTab = servicePhoneNumberTextBox;
					if (IsTextBoxEmpty(serviceTitleTextBox, flagErrors, serviceTitleErrorProvider))
						firstControlWithErrorOnSettingsTab = serviceTitleTextBox;
					if (IsTextBoxEmpty(serviceLastNameTextBox, flagErrors, serviceLastNameErrorProvider))
						firstControlWithErrorOnSettingsTab = serviceLastNameTextBox;
					if (IsTextBoxEmpty(serviceFirstNameTextBox, flagErrors, serviceFirstNameErrorProvider))
						firstControlWithErrorOnSettingsTab = serviceFirstNameTextBox;
				}
				else
				{
					// An untouched optional contact has its error marks cleared, since none of its
					// fields are required.
					serviceEmailAddressErrorProvider.SetError(serviceEmailAddressTextBox, "");
					servicePhoneNumberErrorProvider.SetError(servicePhoneNumberTextBox, "");
					serviceTitleErrorProvider.SetError(serviceTitleTextBox, "");
					serviceLastNameErrorProvider.SetError(serviceLastNameTextBox, "");
					serviceFirstNameErrorProvider.SetError(serviceFirstNameTextBox, "");
				}
				if (secondaryEmailAddressTextBox.Text.Length > 0 || secondaryPhoneNumberTextBox.Text.Length > 0 || secondaryTitleTextBox.Text.Length > 0 || secondaryLastNameTextBox.Text.Length > 0 || secondaryFirstNameTextBox.Text.Length > 0)
				{
					if (IsTextBoxEmpty(secondaryEmailAddressTextBox, flagErrors, secondaryEmailAddressErrorProvider))
						firstControlWithErrorOnSettingsTab = secondaryEmailAddressTextBox;
					if (IsTextBoxEmpty(secondaryPhoneNumberTextBox, flagErrors, secondaryPhoneNumberErrorProvider))
						firstControlWithErrorOnSettingsTab = secondaryPhoneNumberTextBox;
					if (IsTextBoxEmpty(secondaryTitleTextBox, flagErrors, secondaryTitleErrorProvider))
						firstControlWithErrorOnSettingsTab = secondaryTitleTextBox;
					if (IsTextBoxEmpty(secondaryLastNameTextBox, flagErrors, secondaryLastNameErrorProvider))
						firstControlWithErrorOnSettingsTab = secondaryLastNameTextBox;
					if (IsTextBoxEmpty(secondaryFirstNameTextBox, flagErrors, secondaryFirstNameErrorProvider))
						firstControlWithErrorOnSettingsTab = secondaryFirstNameTextBox;
				}
				else
				{
					secondaryEmailAddressErrorProvider.SetError(secondaryEmailAddressTextBox, "");
					secondaryPhoneNumberErrorProvider.SetError(secondaryPhoneNumberTextBox, "");
					secondaryTitleErrorProvider.SetError(secondaryTitleTextBox, "");
					secondaryLastNameErrorProvider.SetError(secondaryLastNameTextBox, "");
					secondaryFirstNameErrorProvider.SetError(secondaryFirstNameTextBox, "");
				}
				// The primary contact and the location fields are always required.
				if (IsTextBoxEmpty(primaryEmailAddressTextBox, flagErrors, primaryEmailAddressErrorProvider))
					firstControlWithErrorOnSettingsTab = primaryEmailAddressTextBox;
				if (IsTextBoxEmpty(primaryPhoneNumberTextBox, flagErrors, primaryPhoneNumberErrorProvider))
					firstControlWithErrorOnSettingsTab = primaryPhoneNumberTextBox;
				if (IsTextBoxEmpty(primaryTitleTextBox, flagErrors, primaryTitleErrorProvider))
					firstControlWithErrorOnSettingsTab = primaryTitleTextBox;
				if (IsTextBoxEmpty(primaryLastNameTextBox, flagErrors, primaryLastNameErrorProvider))
					firstControlWithErrorOnSettingsTab = primaryLastNameTextBox;
				if (IsTextBoxEmpty(primaryFirstNameTextBox, flagErrors, primaryFirstNameErrorProvider))
					firstControlWithErrorOnSettingsTab = primaryFirstNameTextBox;
				if (IsTextBoxEmpty(roomTextBox, flagErrors, roomErrorProvider))
					firstControlWithErrorOnSettingsTab = roomTextBox;
				if (IsComboBoxEmpty(countryComboBox, flagErrors, countryErrorProvider))
					firstControlWithErrorOnSettingsTab = countryComboBox;
				if (IsTextBoxEmpty(postalCodeTextBox, flagErrors, postalCodeErrorProvider))
					firstControlWithErrorOnSettingsTab = postalCodeTextBox;
				if (IsTextBoxEmpty(stateTextBox, flagErrors, stateErrorProvider))
					firstControlWithErrorOnSettingsTab = stateTextBox;
				if (IsTextBoxEmpty(cityTextBox, flagErrors, cityErrorProvider))
					firstControlWithErrorOnSettingsTab = cityTextBox;
				if (IsTextBoxEmpty(address1TextBox, flagErrors, address1ErrorProvider))
					firstControlWithErrorOnSettingsTab = address1TextBox;
				if (IsTextBoxEmpty(companyTextBox, flagErrors, companyErrorProvider))
					firstControlWithErrorOnSettingsTab = companyTextBox;
				
				if (firstControlWithErrorOnSettingsTab != null)
				{
					if (notifyUserOfErrors)
					{
						mainTabControl.SelectedTab = settingsTabPage;
						
						// Shows the settings group holding the first bad control, so the focus
						// call below reaches a visible field.
						if (firstControlWithErrorOnSettingsTab == companyTextBox || firstControlWithErrorOnSettingsTab == address1TextBox || firstControlWithErrorOnSettingsTab == address2TextBox || firstControlWithErrorOnSettingsTab == cityTextBox || firstControlWithErrorOnSettingsTab == stateTextBox || firstControlWithErrorOnSettingsTab == postalCodeTextBox || firstControlWithErrorOnSettingsTab == countryComboBox || firstControlWithErrorOnSettingsTab == roomTextBox)
							ShowSettingsGroup(locationSettingsRadioButton);
						else if (firstControlWithErrorOnSettingsTab == primaryFirstNameTextBox || firstControlWithErrorOnSettingsTab == primaryLastNameTextBox || firstControlWithErrorOnSettingsTab == primaryTitleTextBox || firstControlWithErrorOnSettingsTab == primaryPhoneNumberTextBox || firstControlWithErrorOnSettingsTab == primaryEmailAddressTextBox)
							ShowSettingsGroup(primaryContactSettingsRadioButton);
						else if (firstControlWithErrorOnSettingsTab == secondaryFirstNameTextBox || firstControlWithErrorOnSettingsTab == secondaryLastNameTextBox || firstControlWithErrorOnSettingsTab == secondaryTitleTextBox || firstControlWithErrorOnSettingsTab == secondaryPhoneNumberTextBox || firstControlWithErrorOnSettingsTab == secondaryEmailAddressTextBox)
							ShowSettingsGroup(secondaryContactSettingsRadioButton);
						else if (firstControlWithErrorOnSettingsTab == serviceFirstNameTextBox || firstControlWithErrorOnSettingsTab == serviceLastNameTextBox || firstControlWithErrorOnSettingsTab == serviceTitleTextBox || firstControlWithErrorOnSettingsTab == servicePhoneNumberTextBox || firstControlWithErrorOnSettingsTab == serviceEmailAddressTextBox)
							ShowSettingsGroup(serviceContactSettingsRadioButton);
						else if (firstControlWithErrorOnSettingsTab == ipAddressTextBox || firstControlWithErrorOnSettingsTab == portTextBox || firstControlWithErrorOnSettingsTab == usernameTextBox || firstControlWithErrorOnSettingsTab == passwordTextBox)
							ShowSettingsGroup(connectionSettingsRadioButton);
						else if (firstControlWithErrorOnSettingsTab == notesTextBox)
							ShowSettingsGroup(miscellaneousSettingsRadioButton);
						
						firstControlWithErrorOnSettingsTab.Focus();
						
						messageForm.Configure(MessageBoxIcon.Hand, Properties.Resources.ResourceManager.GetString("ErrorSettings"), null, MessageBoxButtons.OK);
						messageForm.ShowCentered(this);
					}
					// False is returned whether or not the user was told.
					return false;
				}
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
			return true;
		}

		/// <summary>
		/// Saves the settings tab only when it differs from the stored settings, then refreshes the
		/// iHelp contact view, logs the change and restarts monitoring.
		/// </summary>
		private void SaveSettings(Boolean alwaysShowConfirmation)
		{
			try
			{
				Boolean settingsHaveChanged = HaveSettingsChanged();
				if (settingsHaveChanged)
				{
					// Field values are copied from the tab before the registry write, which stores
					// those copied values.
					CopySettingsFromSettingsTab();
					SaveSettingsToRegistry();
					// The iHelp tab shows the chosen saved contact as it now stands.
					primaryContactRadioButton_CheckedChanged(null, null);
					secondaryContactRadioButton_CheckedChanged(null, null);
					serviceContactRadioButton_CheckedChanged(null, null);
					AddEventToLog(Properties.Resources.ResourceManager.GetString("EventSettingsModified"));
				}
				
				// From the tab-leave path the message appears only when something was saved; the
				// Save button passes true to always show it.
				if (settingsHaveChanged || alwaysShowConfirmation)
				{
					messageForm.Configure(MessageBoxIcon.Information, Properties.Resources.ResourceManager.GetString("SettingsSaved"), null, MessageBoxButtons.OK);
					messageForm.ShowCentered(this);
				}
				
				if (settingsHaveChanged)
				{
					// Monitoring is stopped and started again so the new settings take effect.
					DisableMonitoring(false, DateTime.Now);
					EnableMonitoring();
					// The first successful save after a first run moves the user to the status tab
					// once.
					if (isFirstRun)
					{
						isFirstRun = false;
						ShowStatusTab();
					}
				}
			}								
			catch (Exception ex)
			{
				Exit(ex);
			}
		}

		/// <summary>
		/// Loads the saved settings from HKLM into the settings fields. A missing key leaves every
		/// field unchanged.
		/// </summary>
		private void ReadSettingsFromRegistry()
		{
			try
			{
				RegistryKey settingsKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Connections INSIGHT\Settings");
				if (settingsKey == null)
					return;
				
				// GetValue returns null for a missing value, so such a setting becomes null.
				settingsId = (String)settingsKey.GetValue("ID");
				settingsCompany = (String)settingsKey.GetValue("Company");
				settingsAddress1 = (String)settingsKey.GetValue("Address1");
				settingsAddress2 = (String)settingsKey.GetValue("Address2");
				settingsCity = (String)settingsKey.GetValue("City");
				settingsState = (String)settingsKey.GetValue("State");
				settingsPostalCode = (String)settingsKey.GetValue("PostalCode");
				settingsCountry = (String)settingsKey.GetValue("Country");
				settingsRoom = (String)settingsKey.GetValue("Room");
				settingsPrimaryContactFirstName = (String)settingsKey.GetValue("PrimaryContactFirstName");
				settingsPrimaryContactLastName = (String)settingsKey.GetValue("PrimaryContactLastName");
				settingsPrimaryContactTitle = (String)settingsKey.GetValue("PrimaryContactTitle");
				settingsPrimaryContactPhoneNumber = (String)settingsKey.GetValue("PrimaryContactPhoneNumber");
				settingsPrimaryContactEmailAddress = (String)settingsKey.GetValue("PrimaryContactEmailAddress");
				settingsSecondaryContactFirstName = (String)settingsKey.GetValue("SecondaryContactFirstName");
				settingsSecondaryContactLastName = (String)settingsKey.GetValue("SecondaryContactLastName");
				settingsSecondaryContactTitle = (String)settingsKey.GetValue("SecondaryContactTitle");
				settingsSecondaryContactPhoneNumber = (String)settingsKey.GetValue("SecondaryContactPhoneNumber");
				settingsSecondaryContactEmailAddress = (String)settingsKey.GetValue("SecondaryContactEmailAddress");
				settingsServiceContactFirstName = (String)settingsKey.GetValue("ServiceContactFirstName");
				settingsServiceContactLastName = (String)settingsKey.GetValue("ServiceContactLastName");
				settingsServiceContactTitle = (String)settingsKey.GetValue("ServiceContactTitle");
				settingsServiceContactPhoneNumber = (String)settingsKey.GetValue("ServiceContactPhoneNumber");
				settingsServiceContactEmailAddress = (String)settingsKey.GetValue("ServiceContactEmailAddress");
				// Convert.ToBoolean turns a null string into false, so a missing flag reads as
				// off; any text other than "True" or "False" throws and reaches Exit.
				settingsAutomaticallyEndIAssistSessions = Convert.ToBoolean((String)settingsKey.GetValue("AutomaticallyEndIAssistSessions"));
				settingsIAssistSessionsTimeout = (String)settingsKey.GetValue("IAssistSessionsTimeout");
				settingsUseProxyServer = Convert.ToBoolean((String)settingsKey.GetValue("UseProxyServer"));
				settingsIpAddress = (String)settingsKey.GetValue("IPAddress");
				settingsPort = (String)settingsKey.GetValue("Port");
				settingsUsername = (String)settingsKey.GetValue("Username");
				// The stored password goes through UnprotectPassword before it is kept.
				settingsPassword = UnprotectPassword((String)settingsKey.GetValue("Password"));
				settingsNotes = (String)settingsKey.GetValue("Notes");
				settingsKey.Close();
			}
			catch (Exception ex)
			{
				Exit(ex);
			}
		}
	}
}
