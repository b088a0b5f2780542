using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using WDHCPServerSvcLib;
using System.Drawing.Printing;

namespace ConnectionsInsight
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		private void UpdateThreadMain()
		{
			try
			{
				while (true)
				{
					// Sleeping before the flag check means a stop request is noticed within about
					// one second.
					Thread.Sleep(1000);
					if (keepAliveUpdateThread == false) break;
					// Invoke runs each update on the UI thread, because they touch controls; each
					// call blocks this thread until the update finishes.
					Invoke(new VoidFunctionDelegate(UpdateMonitoring));
					Invoke(new VoidFunctionDelegate(UpdateIAssist));
					Invoke(new VoidFunctionDelegate(UpdatePrinting));
				}
			}
			catch (ThreadAbortException)
			{
				// the thread had to be aborted to shut down in a timely fashion, therefore ignore
			}
			catch (Exception exception)
			{
				// Exit is also marshalled to the UI thread, since it runs from this worker thread.
				Invoke(new VoidExceptionFunctionDelegate(Exit), exception);
			}
		}

		private void KillUpdateThread()
		{
			try
			{
				keepAliveUpdateThread = false;
				// Waits at most 60 s, in 600 steps of 100 ms, before giving up on a clean stop.
				for (int milliseconds = 0; milliseconds < (60 * 1000); milliseconds += 100)
				{
					if (updateThread.IsAlive == false) break;
					// Pumping messages here matters: the update thread is blocked in Invoke until
					// the UI thread runs its delegate, so without DoEvents it could never reach
					// the flag check and exit.
					Application.DoEvents();
					Thread.Sleep(100);
				}
				if (updateThread.IsAlive == true)
				{
					updateThread.Abort(); // forcibly end the thread
					// This exception is handed to Exit below, so a forced abort still ends the
					// application.
					throw new System.ServiceProcess.TimeoutException();
				}
			}
			catch (Exception exception)
			{
				Exit(exception);
			}
		}

		private void UpdateMonitoring()
		{
			try
			{
				if (monitoringEnabled == false)
				{
					// check to see if it's time to reenable the monitoring
					if (reenableMonitoring == true && DateTime.Now > reenableMonitoringDateTime)
						EnableMonitoring();
					else
					{
						// put the state back to offline
						SetStateToOffline();

						// clear the monitored instruments list
						if (monitoredInstrumentsListView.Items.Count > 0)
							monitoredInstrumentsListView.Items.Clear();
					}
					return;
				}

				SetStateFromStateXmlFile();

				List<Instrument> instruments = null;
				GetInstruments(out instruments);

				// remove any instruments from the list that are no longer present
				for (int index = (monitoredInstrumentsListView.Items.Count - 1); index >= 0; index--)
				{
					bool instrumentIsPresent = false;
					foreach (Instrument instrument in instruments)
					{
						// An instrument is identified by name and serial number together; column 2
						// holds its system.
						if (monitoredInstrumentsListView.Items[index].SubItems[0].Text == instrument.name
						    && monitoredInstrumentsListView.Items[index].SubItems[1].Text == instrument.serialNumber)
						{
							instrumentIsPresent = true;
							break;
						}
					}
					if (instrumentIsPresent == false)
						monitoredInstrumentsListView.Items[index].Remove();
				}

				// add any new instruments to the list
				foreach (Instrument instrument in instruments)
				{
					bool instrumentIsPresent = false;
					for (int index = 0; index < monitoredInstrumentsListView.Items.Count; index++)
					{
						if (monitoredInstrumentsListView.Items[index].SubItems[0].Text == instrument.name && monitoredInstrumentsListView.Items[index].SubItems[1].Text == instrument.serialNumber)
						{
							instrumentIsPresent = true;
							// if the system changed, update it
							if (monitoredInstrumentsListView.Items[index].SubItems[2].Text != instrument.system)
								monitoredInstrumentsListView.Items[index].SubItems[2].Text = instrument.system;
							break;
						}
					}
					if (instrumentIsPresent == false)
					{
						ListViewItem item = new ListViewItem();
						item.Text = instrument.name;
						item.SubItems.Add(instrument.serialNumber);
						item.SubItems.Add(instrument.system);
						monitoredInstrumentsListView.Items.Add(item);
					}
				}
			}
			catch (Exception exception)
			{
				Exit(exception);
			}
		}

		private void UpdateIAssist()
		{
			try
			{
				if (iAssistEnabled == false) return;

				// update the iAssist session duration label
				TimeSpan sessionDuration = DateTime.Now.Subtract(iAssistSessionStartDateTime);
				// Example: 1 h 5 min 9 s shows as "01:05:09"; whole days count in the hours, so
				// 25 h 5 min shows as "25:05:00".
				sessionDurationValueLabel.Text = ((int)sessionDuration.TotalHours).ToString("00") + ":" + sessionDuration.Minutes.ToString("00") + ":" + sessionDuration.Seconds.ToString("00");

				// end the iAssist session as necessary
				if (settingsAutomaticallyEndIAssistSessions == true && DateTime.Now > iAssistSessionEndDateTime)
					iAssistButton_Click(null, null);
			}
			catch (Exception exception)
			{
				Exit(exception);
			}
		}

		private void UpdatePrinting()
		{
			try
			{
				// enable the print button if the printer has become available
				printButton.Enabled = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0;
			}
			catch (Exception exception)
			{
				Exit(exception);
			}
		}

		private void GetInstruments(out List<Instrument> instruments)
		{
			// Stays null only if creating the list fails; otherwise the caller gets whatever the
			// three steps gathered.
			instruments = null;

			try
			{
				instruments = new List<Instrument>();

				GetInstrumentsFromWatersDhcpServer(ref instruments);
				GetInstrumentSystemsFromMonitoredInstrumentsXmlFile(ref instruments);
				GetInstrumentClassIdsFromRegistry(ref instruments);
			}
			catch (Exception exception)
			{
				Exit(exception);
			}
		}

		private void GetInstrumentsFromWatersDhcpServer(ref List<Instrument> instruments)
		{
			// this call can be a little slow, so don't let it throw a fit if it fails
			try
			{
				IEthernetScan ethernetScan = new EthernetScanClass();
				string instrumentsXml = ethernetScan.GetFullInstrumentList();
				XmlDocument xmlDocument = new XmlDocument();
				// With no resolver, external DTDs and entities are not fetched.
				xmlDocument.XmlResolver = null;
				// Any failure, including a missing child element, stops the scan but keeps the
				// instruments already added.
				xmlDocument.LoadXml(instrumentsXml);
				XmlNodeList instrumentNodeList = xmlDocument.SelectNodes("//Instrument");
				foreach (XmlElement instrumentElement in instrumentNodeList)
				{
					Instrument instrument = new Instrument();
					XmlNode node;
					node = instrumentElement.SelectSingleNode("Name");
					instrument.name = node.InnerText;
					node = instrumentElement.SelectSingleNode("SerialNumber");
					instrument.serialNumber = node.InnerText;
					node = instrumentElement.SelectSingleNode("ShortName");
					instrument.shortName = node.InnerText;
					node = instrumentElement.SelectSingleNode("ID");
					instrument.configurationName = node.InnerText;
					instruments.Add(instrument);
				}
			}
			catch (Exception)
			{
				// ignore this NOT CRITICAL exception
			}
		}

		private void GetInstrumentSystemsFromMonitoredInstrumentsXmlFile(ref List<Instrument> instruments)
		{
			try
			{
				// check to see if the monitored instruments file exists
				string monitoredInstrumentsXmlFilePath = Application.StartupPath + "\\MonitoredInstruments.xml";
				// Runs on the UI thread, so a locked file can stall the form for several seconds.
				if (File.Exists(monitoredInstrumentsXmlFilePath) == false || IsFileInUse(monitoredInstrumentsXmlFilePath, 3) == true)
					return;

				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(monitoredInstrumentsXmlFilePath);
				XmlNodeList instrumentNodeList = xmlDocument.SelectNodes("//Instrument");
				foreach (XmlElement instrumentElement in instrumentNodeList)
				{
					XmlNode node;
					node = instrumentElement.SelectSingleNode("Name");
					string instrumentName = node.InnerText;
					node = instrumentElement.SelectSingleNode("SerialNumber");
					string instrumentSerialNumber = node.InnerText;
					node = instrumentElement.SelectSingleNode("System");
					string instrumentSystem = node.InnerText;
					// find this instrument and update the system on it
					foreach (Instrument instrument in instruments)
					{
						if (instrument.name == instrumentName && instrument.serialNumber == instrumentSerialNumber)
						{
							instrument.system = instrumentSystem;
							break;
						}
					}
				}
			}
			catch (System.IO.IOException)
			{
				// ignore this NOT CRITICAL exception
			}
			catch (Exception exception)
			{
				Exit(exception);
			}
		}

		private void GetInstrumentClassIdsFromRegistry(ref List<Instrument> instruments)
		{
			try
			{
				foreach (Instrument instrument in instruments)
				{
					RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(String.Format("SOFTWARE\\Waters\\Instruments\\{0}", instrument.shortName));
					if (registryKey != null)
					{
						instrument.classId = (string)registryKey.GetValue("ProxyCLSID");
						registryKey.Close();
					}
				}
			}
			catch (Exception exception)
			{
				Exit(exception);
			}
		}

		private void GetCountries()
		{
			// get a list of all cultures
			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);

			// get a list of countries from all cultures, ignoring duplicates due to multiple languages on one country
			foreach (CultureInfo cultureInfo in cultures)
			{
				// The invariant culture has no region.
				if (cultureInfo.LCID == CultureInfo.InvariantCulture.LCID) continue; // don't include cultures that don't have a LCID

				RegionInfo regionInfo = new RegionInfo(cultureInfo.LCID);

				// Countries are deduplicated by local display name, so the first culture seen for
				// a country supplies its LCID.
				bool duplicateCountry = false;
				foreach (string countryName in countryNamesLocal)
				{
					if (countryName == regionInfo.DisplayName)
					{
						duplicateCountry = true;
						break;
					}
				}

				if (duplicateCountry == false)
				{
					// These four lists stay aligned by index; the conversion methods rely on that.
					countryCodes.Add(cultureInfo.LCID.ToString());
					countryAbbreviations.Add(regionInfo.TwoLetterISORegionName);
					countryNamesEnglish.Add(regionInfo.EnglishName);
					countryNamesLocal.Add(regionInfo.DisplayName);
				}
			}
		}

		private string ConvertCountryCodeToCountryAbbreviation(string countryCode)
		{
			try
			{
				// Unknown or empty codes give "".
				if (string.IsNullOrEmpty(countryCode)) return "";

				for (int i = 0; i < countryCodes.Count; i++)
				{
					if (countryCodes[i] == countryCode)
					{
						return countryAbbreviations[i];
					}
				}
			}
			catch (Exception exception)
			{
				Exit(exception);
			}
			return "";
		}

		private string ConvertCountryCodeToCountryName(string countryCode, bool englishName)
		{
			try
			{
				if (string.IsNullOrEmpty(countryCode)) return "";

				for (int i = 0; i < countryCodes.Count; i++)
				{
					if (countryCodes[i] == countryCode)
						return (englishName ? countryNamesEnglish[i] : countryNamesLocal[i]);
				}
			}
			catch (Exception exception)
			{
				Exit(exception);
			}
			return "";
		}

		private string ConvertCountryNameToCountryCode(string countryName)
		{
			try
			{
				// Only names in the current display language match, because the lookup uses the
				// local names.
				if (string.IsNullOrEmpty(countryName)) return "";

				for (int i = 0; i < countryNamesLocal.Count; i++)
				{
					if (countryNamesLocal[i] == countryName) return countryCodes[i];
				}
			}
			catch (Exception exception)
			{
				Exit(exception);
			}
			return "";
		}

		private void GetCulture()
		{
			culture = "en"; // default to English, change to the proper culture as necessary

			// open the Empower registry key
			RegistryKey empowerKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Empower");
			if (empowerKey != null)
			{
				string setupVersion = (string)empowerKey.GetValue("SetupVersion");
				if (setupVersion != null)
				{
					// Only these suffixes change the culture; a missing key or value keeps "en".
					if (setupVersion.EndsWith("-C"))
						culture = "zh-CHS";
					else if (setupVersion.EndsWith("-J"))
						culture = "ja";
					else if (setupVersion.EndsWith("-K"))
						culture = "ko";
					else if (setupVersion.EndsWith("-X"))
						culture = "en-US";
				}
				empowerKey.Close();
			}
		}

		private void AddExceptionToTraceLogFile(Exception exception)
		{
			try
			{
				// NOTE: calling Exit() from this method would cause a deadlock
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US", true);
				StreamWriter streamWriter = new StreamWriter(Application.StartupPath + "\\Trace.log", true);
				streamWriter.WriteLine(DateTime.Now.ToString(new CultureInfo("en-US", false).DateTimeFormat));
				streamWriter.WriteLine(exception.ToString());
				streamWriter.Close();
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture, true);
			}
			catch (Exception)
			{
			}
		}

		private bool AreContentsOfFilesEqual(string fileName1, string fileName2)
		{
			try
			{
				if (File.Exists(fileName1) == false || File.Exists(fileName2) == false)
					return false;
				// The same path string counts as equal without reading either file.
				if (fileName1 == fileName2)
					return true;
				// Both files are only read, and another process may have them open.
				FileStream fileStream1 = new FileStream(fileName1, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				FileStream fileStream2;
				try
				{
					fileStream2 = new FileStream(fileName2, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				}
				catch
				{
					fileStream1.Close();
					throw;
				}
				// don't bother comparing the contents if there lengths differ
				if (fileStream1.Length != fileStream2.Length)
				{
					fileStream1.Close();
					fileStream2.Close();
					return false;
				}
				// compare the contents of the files byte by byte
				int byte1 = 0;
				int byte2 = 0;
				do
				{
					byte1 = fileStream1.ReadByte();
					byte2 = fileStream2.ReadByte();
				}
				while(byte1 == byte2 && byte1 != -1);
				fileStream1.Close();
				fileStream2.Close();
				return (byte1 == byte2);
			}
			catch (Exception exception)
			{
				Exit(exception);
			}
			return false;
		}

		private bool IsFileInUse(string fileName, int secondsToWait)
		{
			FileStream fileStream = null;
			// With secondsToWait = 3 this makes up to 4 attempts with a 1 s sleep after each
			// failure, so about 4 s when the file stays locked; 0 means one attempt and no sleep.
			for (int seconds = 0; seconds <= secondsToWait; seconds++)
			{
				// check every second to see if the file is in use
				try
				{
					// Read access with no sharing is enough to see whether another process has the
					// file open, also for a file that this user may read but not write.
					fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read);
					// found it! break out of the for
					break;
				}
				catch(System.IO.IOException)
				{
					// the function failed, only sleep if we're waiting for a second length of time
					if (secondsToWait > 0) Thread.Sleep(1000);
				}
			}
			// if we got the file, close it and return false
			if (fileStream != null)
			{
				fileStream.Close();
				return false;
			}
			// since no file was found, it must be unavailable
			return true;
		}

		private void SaveXmlDocumentToAxedaAgentCompatibleXmlFile(XmlDocument xmlDocument, string xmlFilePath)
		{
			try
			{
				// create the writer settings object
				XmlWriterSettings xmlSettings = new XmlWriterSettings();
				// Written without a byte-order mark or XML declaration, tab-indented; an existing
				// file at this path is replaced.
				xmlSettings.Encoding = new UTF8Encoding(false);
				xmlSettings.Indent = true;
				xmlSettings.IndentChars = "\t";
				xmlSettings.OmitXmlDeclaration = true;
				// create the xml writer that will write our settings xml file
				XmlWriter xmlFileWriter = XmlWriter.Create(xmlFilePath, xmlSettings);
				// write the contents
				xmlDocument.WriteTo(xmlFileWriter);
				// flush the contents
				xmlFileWriter.Flush();
				// close the xml file
				xmlFileWriter.Close();
			}
			catch (Exception exception)
			{
				Exit(exception);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
