/*
 * Moves the settings between the settings* fields, the Settings tab controls and the registry,
 * applies a one-time XML settings file, keeps and shows the event log, and runs the tray icon
 * menu. CopySettingsToSettingsTab fills the controls from the fields, HaveSettingsChanged compares
 * the two, and CopySettingsFromSettingsTab copies the controls back. SaveSettingsToRegistry writes
 * only the fields, so edits on the tab reach the registry only after that copy. The log is a text
 * file of timestamp and description line pairs: AddEventToLog appends to it, and
 * CopyLogFileToLogTab trims it and loads it into logListView, which printing and export then read.
 * Most methods pass any exception to Exit.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;
using System.Xml;
using System.ServiceProcess;
using System.Security.Cryptography;

namespace ConnectionsInsight
{
public partial class MainForm : Form
{
private void CopySettingsToSettingsTab()
{
    try
    {
        // Each control takes its value from the matching field, so the tab shows the settings as
        // last loaded, applied or saved.
        companyTextBox.Text = settingsCompany;
        address1TextBox.Text = settingsAddress1;
        address2TextBox.Text = settingsAddress2;
        cityTextBox.Text = settingsCity;
        stateTextBox.Text = settingsState;
        postalCodeTextBox.Text = settingsPostalCode;
        // The stored value is a country code, shown as a name. FindStringExact returns -1 when no
        // item matches, and setting SelectedIndex to -1 leaves the combo box with no selection.
        countryComboBox.SelectedIndex = countryComboBox.FindStringExact(ConvertCountryCodeToCountryName(settingsCountry, false));
        roomTextBox.Text = settingsRoom;
        primaryFirstNameTextBox.Text = settingsPrimaryContactFirstName;
        primaryLastNameTextBox.Text = settingsPrimaryContactLastName;
        primaryTitleTextBox.Text = settingsPrimaryContactTitle;
        primaryPhoneNumberTextBox.Text = settingsPrimaryContactPhoneNumber;
        primaryEmailAddressTextBox.Text = settingsPrimaryContactEmailAddress;
        secondaryFirstNameTextBox.Text = settingsSecondaryContactFirstName;
        secondaryLastNameTextBox.Text = settingsSecondaryContactLastName;
        secondaryTitleTextBox.Text = settingsSecondaryContactTitle;
        secondaryPhoneNumberTextBox.Text = settingsSecondaryContactPhoneNumber;
        secondaryEmailAddressTextBox.Text = settingsSecondaryContactEmailAddress;
        serviceFirstNameTextBox.Text = settingsServiceContactFirstName;
        serviceLastNameTextBox.Text = settingsServiceContactLastName;
        serviceTitleTextBox.Text = settingsServiceContactTitle;
        servicePhoneNumberTextBox.Text = settingsServiceContactPhoneNumber;
        serviceEmailAddressTextBox.Text = settingsServiceContactEmailAddress;
        automaticallyEndIAssistSessionsCheckBox.Checked = settingsAutomaticallyEndIAssistSessions;
        // The timeout is kept as the item's display text, so a stored value that no item matches
        // also leaves no selection.
        automaticallyEndIAssistSessionsComboBox.SelectedIndex = automaticallyEndIAssistSessionsComboBox.FindStringExact(settingsIAssistSessionsTimeout);
        useProxyServerCheckBox.Checked = settingsUseProxyServer;
        ipAddressTextBox.Text = settingsIpAddress;
        portTextBox.Text = settingsPort;
        usernameTextBox.Text = settingsUsername;
        passwordTextBox.Text = settingsPassword;
        notesTextBox.Text = settingsNotes;
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

/// <summary>
/// Returns true at the first field that differs from its control. If nothing differs, or Exit is
/// called after an exception, it falls through to false.
/// </summary>
private bool HaveSettingsChanged()
{
    try
    {
        if (settingsCompany != companyTextBox.Text) { return true; }
        if (settingsAddress1 != address1TextBox.Text) { return true; }
        if (settingsAddress2 != address2TextBox.Text) { return true; }
        if (settingsCity != cityTextBox.Text) { return true; }
        if (settingsState != stateTextBox.Text) { return true; }
        if (settingsPostalCode != postalCodeTextBox.Text) { return true; }
        // The combo box holds a country name, so it is converted back to a code before the
        // comparison. A blank combo box differs from any stored code that the conversion does not
        // produce from blank text.
        if (settingsCountry != ConvertCountryNameToCountryCode(countryComboBox.Text)) { return true; }
        if (settingsRoom != roomTextBox.Text) { return true; }
        if (settingsPrimaryContactFirstName != primaryFirstNameTextBox.Text) { return true; }
        if (settingsPrimaryContactLastName != primaryLastNameTextBox.Text) { return true; }
        if (settingsPrimaryContactTitle != primaryTitleTextBox.Text) { return true; }
        if (settingsPrimaryContactPhoneNumber != primaryPhoneNumberTextBox.Text) { return true; }
        if (settingsPrimaryContactEmailAddress != primaryEmailAddressTextBox.Text) { return true; }
        if (settingsSecondaryContactFirstName != secondaryFirstNameTextBox.Text) { return true; }
        if (settingsSecondaryContactLastName != secondaryLastNameTextBox.Text) { return true; }
        if (settingsSecondaryContactTitle != secondaryTitleTextBox.Text) { return true; }
        if (settingsSecondaryContactPhoneNumber != secondaryPhoneNumberTextBox.Text) { return true; }
        if (settingsSecondaryContactEmailAddress != secondaryEmailAddressTextBox.Text) { return true; }
        if (settingsServiceContactFirstName != serviceFirstNameTextBox.Text) { return true; }
        if (settingsServiceContactLastName != serviceLastNameTextBox.Text) { return true; }
        if (settingsServiceContactTitle != serviceTitleTextBox.Text) { return true; }
        if (settingsServiceContactPhoneNumber != servicePhoneNumberTextBox.Text) { return true; }
        if (settingsServiceContactEmailAddress != serviceEmailAddressTextBox.Text) { return true; }
        // The check box and the proxy flag are compared as bools. Every other field is compared as
        // a string with ordinal, case-sensitive equality.
        if (settingsAutomaticallyEndIAssistSessions != automaticallyEndIAssistSessionsCheckBox.Checked) { return true; }
        if (settingsIAssistSessionsTimeout != automaticallyEndIAssistSessionsComboBox.Text) { return true; }
        if (settingsUseProxyServer != useProxyServerCheckBox.Checked) { return true; }
        if (settingsIpAddress != ipAddressTextBox.Text) { return true; }
        if (settingsPort != portTextBox.Text) { return true; }
        if (settingsUsername != usernameTextBox.Text) { return true; }
        if (settingsPassword != passwordTextBox.Text) { return true; }
        if (settingsNotes != notesTextBox.Text) { return true; }
    }
    catch (Exception ex)
    {
    Exit(ex);
    }

    return false;
}

/// <summary>
/// This is the reverse of CopySettingsToSettingsTab, using the same pairing of fields and controls.
/// HaveSettingsChanged should report false right after it runs, as long as the country name
/// converts back to the same code.
/// </summary>
private void CopySettingsFromSettingsTab()
{
    try
    {
        settingsCompany = companyTextBox.Text;
        settingsAddress1 = address1TextBox.Text;
        settingsAddress2 = address2TextBox.Text;
        settingsCity = cityTextBox.Text;
        settingsState = stateTextBox.Text;
        settingsPostalCode = postalCodeTextBox.Text;
        // The code that ConvertCountryNameToCountryCode gives for the name is stored, not the text
        // the combo box shows.
        settingsCountry = ConvertCountryNameToCountryCode(countryComboBox.Text);
        settingsRoom = roomTextBox.Text;
        settingsPrimaryContactFirstName = primaryFirstNameTextBox.Text;
        settingsPrimaryContactLastName = primaryLastNameTextBox.Text;
        settingsPrimaryContactTitle = primaryTitleTextBox.Text;
        settingsPrimaryContactPhoneNumber = primaryPhoneNumberTextBox.Text;
        settingsPrimaryContactEmailAddress = primaryEmailAddressTextBox.Text;
        settingsSecondaryContactFirstName = secondaryFirstNameTextBox.Text;
        settingsSecondaryContactLastName = secondaryLastNameTextBox.Text;
        settingsSecondaryContactTitle = secondaryTitleTextBox.Text;
        settingsSecondaryContactPhoneNumber = secondaryPhoneNumberTextBox.Text;
        settingsSecondaryContactEmailAddress = secondaryEmailAddressTextBox.Text;
        settingsServiceContactFirstName = serviceFirstNameTextBox.Text;
        settingsServiceContactLastName = serviceLastNameTextBox.Text;
        settingsServiceContactTitle = serviceTitleTextBox.Text;
        settingsServiceContactPhoneNumber = servicePhoneNumberTextBox.Text;
        settingsServiceContactEmailAddress = serviceEmailAddressTextBox.Text;
        settingsAutomaticallyEndIAssistSessions = automaticallyEndIAssistSessionsCheckBox.Checked;
        settingsIAssistSessionsTimeout = automaticallyEndIAssistSessionsComboBox.Text;
        settingsUseProxyServer = useProxyServerCheckBox.Checked;
        settingsIpAddress = ipAddressTextBox.Text;
        settingsPort = portTextBox.Text;
        settingsUsername = usernameTextBox.Text;
        settingsPassword = passwordTextBox.Text;
        settingsNotes = notesTextBox.Text;
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

/// <summary>
/// Writes every settings field under the Settings key in HKEY_LOCAL_MACHINE, which needs write
/// access to that hive. The ID is kept unless the key does not exist yet.
/// </summary>
private void SaveSettingsToRegistry()
{
    try
    {
        // OpenSubKey opens the key read-only and returns null when it is missing. Here it only
        // tests whether settings were saved before.
        RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Connections INSIGHT\Settings");
        if (registryKey == null)
        {
            // On the first save a new GUID in uppercase becomes the ID and is shown at once
            // through the formatted resource string. Later saves reuse whatever settingsId already
            // holds.
            settingsId = Guid.NewGuid().ToString().ToUpper();
            idLabel.Text = string.Format(ConnectionsInsight.Properties.Resources.ResourceManager.GetString("ConnectionsInsightID"), settingsId);
        }
        else
        {
            registryKey.Close();
        }

        // CreateSubKey opens the key for writing, or creates it first if it is missing.
        registryKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Waters\Connections INSIGHT\Settings");
        registryKey.SetValue("ID", settingsId);
        registryKey.SetValue("Company", settingsCompany);
        registryKey.SetValue("Address1", settingsAddress1);
        registryKey.SetValue("Address2", settingsAddress2);
        registryKey.SetValue("City", settingsCity);
        registryKey.SetValue("State", settingsState);
        registryKey.SetValue("PostalCode", settingsPostalCode);
        registryKey.SetValue("Country", settingsCountry);
        registryKey.SetValue("Room", settingsRoom);
        registryKey.SetValue("PrimaryContactFirstName", settingsPrimaryContactFirstName);
        registryKey.SetValue("PrimaryContactLastName", settingsPrimaryContactLastName);
        registryKey.SetValue("PrimaryContactTitle", settingsPrimaryContactTitle);
        registryKey.SetValue("PrimaryContactPhoneNumber", settingsPrimaryContactPhoneNumber);
        registryKey.SetValue("PrimaryContactEmailAddress", settingsPrimaryContactEmailAddress);
        registryKey.SetValue("SecondaryContactFirstName", settingsSecondaryContactFirstName);
        registryKey.SetValue("SecondaryContactLastName", settingsSecondaryContactLastName);
        registryKey.SetValue("SecondaryContactTitle", settingsSecondaryContactTitle);
        registryKey.SetValue("SecondaryContactPhoneNumber", settingsSecondaryContactPhoneNumber);
        registryKey.SetValue("SecondaryContactEmailAddress", settingsSecondaryContactEmailAddress);
        registryKey.SetValue("ServiceContactFirstName", settingsServiceContactFirstName);
        registryKey.SetValue("ServiceContactLastName", settingsServiceContactLastName);
        registryKey.SetValue("ServiceContactTitle", settingsServiceContactTitle);
        registryKey.SetValue("ServiceContactPhoneNumber", settingsServiceContactPhoneNumber);
        registryKey.SetValue("ServiceContactEmailAddress", settingsServiceContactEmailAddress);
        // A bool passed to SetValue is stored as its string form, "True" or "False", not as a
        // number.
        registryKey.SetValue("AutomaticallyEndIAssistSessions", settingsAutomaticallyEndIAssistSessions);
        registryKey.SetValue("IAssistSessionsTimeout", settingsIAssistSessionsTimeout);
        registryKey.SetValue("UseProxyServer", settingsUseProxyServer);
        registryKey.SetValue("IPAddress", settingsIpAddress);
        registryKey.SetValue("Port", settingsPort);
        registryKey.SetValue("Username", settingsUsername);
        // Only the password is transformed before it is stored. An empty password is stored empty.
        registryKey.SetValue("Password", ProtectPassword(settingsPassword));
        registryKey.SetValue("Notes", settingsNotes);
        // Two values derived from the country code are written beside it, an abbreviation and the
        // name with the true flag, so other readers of the key do not have to convert the code.
        registryKey.SetValue("CountryAbbreviation", ConvertCountryCodeToCountryAbbreviation(settingsCountry));
        registryKey.SetValue("CountryNameEnglish", ConvertCountryCodeToCountryName(settingsCountry, true));
        // Every save sets Modified to true. Nothing in this file ever sets it back to false.
        registryKey.SetValue("Modified", true);
        registryKey.Close();
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

/// <summary>
/// The proxy password is stored encrypted for this computer (DPAPI), as Base64 text, so that the
/// registry does not show it in plain text. An empty password stays empty.
/// </summary>
private static string ProtectPassword(string password)
{
    if (string.IsNullOrEmpty(password)) { return password; }
    // The UTF-8 bytes are protected with no extra entropy and machine scope, so UnprotectPassword
    // can recover them under any account on this computer but not on another one.
    return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.LocalMachine));
}

/// <summary>
/// Reverses ProtectPassword: Base64 text goes to bytes, is unprotected, then decoded as UTF-8. Null
/// or empty input is returned unchanged. Text that ProtectPassword did not produce throws a
/// FormatException or a CryptographicException.
/// </summary>
private static string UnprotectPassword(string protectedPassword)
{
    if (string.IsNullOrEmpty(protectedPassword)) { return protectedPassword; }
    return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(protectedPassword), null, DataProtectionScope.LocalMachine));
}

/// <summary>
/// If a settings XML file sits beside the executable, its non-empty values overwrite the matching
/// fields. The result is saved to the registry and the file is deleted, so it takes effect only
/// once.
/// </summary>
private void ApplyPushSettings()
{
    try
    {
        string pushSettingsFilePath = Application.StartupPath + @"\ConnectionsINSIGHTSettings.xml";
        if (!System.IO.File.Exists(pushSettingsFilePath)) { return; }

        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver, the document's external references such as a DTD are not fetched
        // during Load.
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(pushSettingsFilePath);

        bool nonEmptyNodesFound = false;
        // Checks for any element with text. The root element's InnerText includes all of its
        // descendants, so any text anywhere is enough. A file with no text at all returns here and
        // stays on disk.
        XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//*");
        foreach (XmlElement xmlElement in xmlNodeList)
        {
            if (xmlElement.InnerText.Length > 0)
            {
                nonEmptyNodesFound = true;
                break;
            }
        }

        if (!nonEmptyNodesFound) { return; }

        XmlNode xmlNode;

        // The path "Settings//Company" means a Company element at any depth below a root element
        // named Settings. Only the first match is used. A missing or empty element keeps the
        // current field value, so a file can change just some settings.
        xmlNode = xmlDocument.SelectSingleNode(@"Settings//Company");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsCompany = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//Address1");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsAddress1 = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//Address2");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsAddress2 = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//City");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsCity = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//State");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsState = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//PostalCode");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsPostalCode = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//Country");
        // The file gives a country name, which is converted to the code that the field holds.
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsCountry = ConvertCountryNameToCountryCode(xmlNode.InnerText); };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//Room");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsRoom = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//PrimaryContactFirstName");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsPrimaryContactFirstName = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//PrimaryContactLastName");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsPrimaryContactLastName = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//PrimaryContactTitle");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsPrimaryContactTitle = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//PrimaryContactPhoneNumber");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsPrimaryContactPhoneNumber = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//PrimaryContactEmailAddress");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsPrimaryContactEmailAddress = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//SecondaryContactFirstName");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsSecondaryContactFirstName = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//SecondaryContactLastName");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsSecondaryContactLastName = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//SecondaryContactTitle");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsSecondaryContactTitle = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//SecondaryContactPhoneNumber");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsSecondaryContactPhoneNumber = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//SecondaryContactEmailAddress");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsSecondaryContactEmailAddress = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//ServiceContactFirstName");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsServiceContactFirstName = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//ServiceContactLastName");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsServiceContactLastName = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//ServiceContactTitle");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsServiceContactTitle = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//ServiceContactPhoneNumber");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsServiceContactPhoneNumber = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//ServiceContactEmailAddress");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsServiceContactEmailAddress = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//AutomaticallyEndIAssistSessions");
        // Only the exact lowercase text "true" turns the flag on. Any other non-empty text,
        // including "True" or "1", turns it off.
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsAutomaticallyEndIAssistSessions = (xmlNode.InnerText == "true"); };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//IAssistSessionsTimeout");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsIAssistSessionsTimeout = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//UseProxyServer");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsUseProxyServer = (xmlNode.InnerText == "true"); };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//IPAddress");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsIpAddress = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//Port");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsPort = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//Username");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsUsername = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//Password");
        // The password is taken as plain text here. SaveSettingsToRegistry protects it when it
        // writes it.
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsPassword = xmlNode.InnerText; };

        xmlNode = xmlDocument.SelectSingleNode(@"Settings//Notes");
        if ((xmlNode != null) && (xmlNode.InnerText.Length > 0)) { settingsNotes = xmlNode.InnerText; };

        // The registry is written before the file is deleted, so the file is removed only after a
        // save that did not throw.
        SaveSettingsToRegistry();

        // Resetting the attributes clears read-only, which would otherwise make File.Delete throw.
        System.IO.File.SetAttributes(pushSettingsFilePath, System.IO.FileAttributes.Normal);
        System.IO.File.Delete(pushSettingsFilePath);
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

/// <summary>
/// Both print counters are reset before each job because Log_PrintPage picks up from them on every
/// page.
/// </summary>
private void printButton_Click(object sender, EventArgs e)
{
    try
    {
        logPagePrinting = 0;
        logEventPrinting = 0;
    
        System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
        printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Log_PrintPage);
    
        PrintDialog printDialog = new PrintDialog();
        // Only real printers can be chosen in the dialog.
        printDialog.AllowPrintToFile = false;
        printDialog.Document = printDocument;
        if (printDialog.ShowDialog() == DialogResult.OK)
        {
            try
            {
                printDocument.Print();
            }
            catch (Exception)
            {
                // A failed print shows an error message and does not reach Exit, so the
                // application keeps running.
                messageForm.Configure(MessageBoxIcon.Error, ConnectionsInsight.Properties.Resources.ResourceManager.GetString("ErrorPrintingFailed"), null, MessageBoxButtons.OK);
                messageForm.ShowCentered(this);
            }
        }
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

/// <summary>
/// Called once for each page. logEventPrinting holds the index of the next log row across calls,
/// and logPagePrinting holds the number of pages already printed. The first page starts with the ID
/// label and a blank line.
/// </summary>
public void Log_PrintPage(Object sender, System.Drawing.Printing.PrintPageEventArgs e)
{
    try
    {
        int linesPerPage = 0;
    
        if (logPagePrinting == 0)
        {
            e.Graphics.DrawString(idLabel.Text, logPrintFont, Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top + (linesPerPage++ * logPrintFont.GetHeight(e.Graphics)), new StringFormat());
            // The extra increment leaves a blank line under the ID label.
            linesPerPage++;
        }

        // HasMorePages stays true unless the rows run out on this page.
        e.HasMorePages = true;
        // The number of lines that fit is the margin height divided by the font's line height,
        // rounded down. For example, a height of 900 and a line height of 15 give 60 lines: 58 log
        // rows on page one after the header and blank line, and 60 on each later page.
        int linesLeftPerPage = (int)(e.MarginBounds.Height / logPrintFont.GetHeight(e.Graphics));
        while (linesPerPage < linesLeftPerPage)
        {
            if (logEventPrinting >= logListView.Items.Count)
            {
                e.HasMorePages = false;
                break;
            }
        
            // The displayed timestamp is left-aligned and padded to 30 characters, with the
            // description after it. Export uses the same layout.
            string logEvent = string.Format("{0,-30} {1}", logListView.Items[logEventPrinting].Text, logListView.Items[logEventPrinting].SubItems[1].Text);
            e.Graphics.DrawString(logEvent, logPrintFont, Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top + (linesPerPage++ * logPrintFont.GetHeight(e.Graphics)), new StringFormat());
            logEventPrinting++;
        }

        logPagePrinting++;
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

/// <summary>
/// Writes the ID label, a blank line, then one line per log row in the list's order, newest first.
/// A file that already exists is overwritten.
/// </summary>
private void exportButton_Click(object sender, EventArgs e)
{
    try
    {   
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        saveFileDialog.FileName = ConnectionsInsight.Properties.Resources.ResourceManager.GetString("LogTxt");
        saveFileDialog.Filter = ConnectionsInsight.Properties.Resources.ResourceManager.GetString("TextFilesFilter");
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(saveFileDialog.FileName, false);
            streamWriter.WriteLine(idLabel.Text);
            streamWriter.WriteLine("");
            for (int i = 0; i < logListView.Items.Count; i++)
            {
                streamWriter.WriteLine(string.Format("{0,-30} {1}", logListView.Items[i].Text, logListView.Items[i].SubItems[1].Text));
            }
            streamWriter.Close();
        }   
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

/// <summary>
/// Loads the log file into logListView with the newest entry at the top. If the file holds more
/// than 1000 entries, the oldest are dropped and the file is rewritten first.
/// </summary>
private void CopyLogFileToLogTab()
{
    try
    {
        logListView.Items.Clear();
        if (!System.IO.File.Exists(logFilePath)) { return; }

        List<string> timestampList = new List<string>();
        List<string> descriptionList = new List<string>();
    
        System.IO.StreamReader streamReader = new System.IO.StreamReader(logFilePath);
        while (true)
        {
            // Entries are read as pairs of a timestamp line then a description line. A timestamp
            // at the very end with no description after it is ignored.
            string timestampString = streamReader.ReadLine();
            if (timestampString == null) { break; }
        
            string descriptionString = streamReader.ReadLine();
            if (descriptionString == null) { break; }
        
            timestampList.Add(timestampString);
            descriptionList.Add(descriptionString);
        }
        streamReader.Close();

        if (timestampList.Count > 1000)
        {
            // The loop runs Count - 1000 times and removes the oldest entry at index 0 each time.
            // For example, 1003 entries give i = 1002, 1001, 1000, three removals, leaving 1000.
            for (int i = timestampList.Count - 1; i >= 1000; i--)
            {
                timestampList.RemoveAt(0);
                descriptionList.RemoveAt(0);
            }

            System.IO.File.Delete(logFilePath);
        
            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(logFilePath);
            for (int i = 0; i < timestampList.Count; i++)
            {
                streamWriter.WriteLine(timestampList[i]);
                streamWriter.WriteLine(descriptionList[i]);
            }
            streamWriter.Close();
        }
    
        for (int i = 0; i < timestampList.Count; i++)
        {
            // The file keeps timestamps in en-US format, the same format AddEventToLog writes them
            // in. They are parsed with that format, then shown as the current culture's short date
            // and long time.
            DateTime timestampDateTime = Convert.ToDateTime(timestampList[i], new CultureInfo("en-US", false).DateTimeFormat);
            ListViewItem listViewItem = new ListViewItem();
            listViewItem.Text = timestampDateTime.ToShortDateString() + " " + timestampDateTime.ToLongTimeString();
            listViewItem.SubItems.Add(descriptionList[i]);
            // Each entry is inserted at the top, which reverses the file's oldest-first order in
            // the view.
            logListView.Items.Insert(0, listViewItem);
        }
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

/// <summary>
/// Appends the event to the log file as a timestamp line and a description line, then puts it at
/// the top of logListView. The file is not trimmed here; CopyLogFileToLogTab does that when it
/// loads.
/// </summary>
private void AddEventToLog(string eventDescription)
{
    try
    {
        System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(logFilePath, true);
        // The timestamp is written with the fixed en-US format so that CopyLogFileToLogTab can
        // parse it whatever the current culture is.
        streamWriter.WriteLine(System.DateTime.Now.ToString(new CultureInfo("en-US", false).DateTimeFormat));
        streamWriter.WriteLine(eventDescription);
        streamWriter.Close();
    
        ListViewItem listViewItem = new ListViewItem();
        listViewItem.Text = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString();
        listViewItem.SubItems.Add(eventDescription);
        logListView.Items.Insert(0, listViewItem);
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

private void HelpButton_Click(object sender, EventArgs e)
{
    try
    {
        // The help file is looked up in a Help folder beside the startup folder's parent, under a
        // subfolder named by culture.
        string helpFilePath = Application.StartupPath + @"\..\Help\" + culture + @"\ConnectionsINSIGHT.chm";
            
        // The sender decides which topic opens. A sender that matches none of the six buttons
        // opens nothing.
        if (sender == statusTabHelpButton)
        {
            Help.ShowHelp(statusTabHelpButton, helpFilePath, HelpNavigator.Topic, "Connections_INSIGHT/Monitoring_Connections_INSIGHT_status.htm");
        }
        else if (sender == iHelpTabHelpButton)
        {
            Help.ShowHelp(iHelpTabHelpButton, helpFilePath, HelpNavigator.Topic, "Connections_INSIGHT/Requesting_assistance_using_iHelp.htm");
        }
        else if (sender == iAssistTabHelpButton)
        {
            Help.ShowHelp(iAssistTabHelpButton, helpFilePath, HelpNavigator.Topic, "Connections_INSIGHT/Requesting_real-time_assistance_using_iAssist.htm");
        }
        else if (sender == settingsTabHelpButton)
        {
            Help.ShowHelp(settingsTabHelpButton, helpFilePath, HelpNavigator.Topic, "Connections_INSIGHT/Changing_Connections_INSIGHT_settings.htm");
        }
        else if (sender == logTabHelpButton)
        {
            Help.ShowHelp(logTabHelpButton, helpFilePath, HelpNavigator.Topic, "Connections_INSIGHT/Reviewing_Connections_INSIGHT_software_events.htm");
        }
        else if (sender == aboutTabHelpButton)
        {
            Help.ShowHelp(aboutTabHelpButton, helpFilePath, HelpNavigator.Topic, "Connections_INSIGHT/Identifying_the_software_version.htm");
        }
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

/// <summary>
/// Setting Handled drops the typed character, so none of the five characters that
/// IsReservedXmlCharacter lists can be typed into a text box wired to this handler.
/// </summary>
private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
{
    try
    {
        if (IsReservedXmlCharacter(e.KeyChar)) { e.Handled = true; }
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

private bool IsReservedXmlCharacter(char c)
{
    // These are the five characters that XML defines predefined entities for.
    return (c == '\'')
        || (c == '\"')
        || (c == '<')
        || (c == '>')
        || (c == '&');
}

/// <summary>
/// Returns true when the text is null or empty. flagError only controls whether the error is shown.
/// A non-empty box clears any earlier error, and a null errorProvider is skipped. Text made only of
/// spaces counts as filled.
/// </summary>
private bool IsTextBoxEmpty(TextBox textBox, bool flagError, ErrorProvider errorProvider)
{
    try
    {
        if (string.IsNullOrEmpty(textBox.Text))
        {
            if (flagError && (errorProvider != null)) { errorProvider.SetError(textBox, ConnectionsInsight.Properties.Resources.ResourceManager.GetString("ErrorValueRequired")); }
            return true;
        }
        else
        {
            if (errorProvider != null) { errorProvider.SetError(textBox, ""); }
        }
    }
    catch (Exception ex)
    {
    Exit(ex);
    }

    return false;
}

private bool IsComboBoxEmpty(ComboBox comboBox, bool flagError, ErrorProvider errorProvider)
{
    try
    {
        // SelectedIndex is -1 when no list item is chosen, so text typed in that matches no item
        // still counts as empty.
        if (comboBox.SelectedIndex == -1)
        {
            if (flagError && (errorProvider != null)) { errorProvider.SetError(comboBox, ConnectionsInsight.Properties.Resources.ResourceManager.GetString("ErrorValueRequired")); }
            return true;
        }
        else
        {
            if (errorProvider != null) { errorProvider.SetError(comboBox, ""); }
        }
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
    
    return false;
}

private bool IsTextBoxFilePathInvalid(TextBox textBox, bool flagError, ErrorProvider errorProvider)
{
    try
    {
        // File.Exists returns false, and does not throw, for empty, invalid or directory paths, so
        // all of these are flagged as missing.
        if (!System.IO.File.Exists(textBox.Text))
        {
            if (flagError && (errorProvider != null)) { errorProvider.SetError(textBox, ConnectionsInsight.Properties.Resources.ResourceManager.GetString("ErrorFileDoesNotExist")); }
            return true;
        }
        else
        {
            if (errorProvider != null) { errorProvider.SetError(textBox, ""); }
        }
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
    
    return false;
}

private void notifyIcon_DoubleClick(object sender, EventArgs e)
{
    try
    {
        ShowStatusTab();
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

/// <summary>
/// Stops the tray menu from opening while the welcome, message or progress form is showing.
/// Otherwise it sets the text of the monitoring item and fixes the menu's width to fit its text.
/// </summary>
private void notifyIconContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
{
    try
    {
        if (welcomeForm.Visible || messageForm.Visible || progressForm.Visible)
        {
            e.Cancel = true;
            return;
        }
        
        if (monitoringEnabled)
        {
            enableDisableToolStripMenuItem.Text = ConnectionsInsight.Properties.Resources.ResourceManager.GetString("DisableMonitoring");
        }
        else
        {
            enableDisableToolStripMenuItem.Text = ConnectionsInsight.Properties.Resources.ResourceManager.GetString("EnableMonitoring");
        }
        
        // The enable/disable item cannot be used during the first run.
        enableDisableToolStripMenuItem.Enabled = !isFirstRun;
        
        Graphics graphics = notifyIconContextMenuStrip.CreateGraphics();
        float maxWidth = 0.0f;
        for (int i = 0; i < notifyIconContextMenuStrip.Items.Count; i++)
        {
            ToolStripItem toolStripItem = notifyIconContextMenuStrip.Items[i];
            SizeF stringSizeF = graphics.MeasureString(toolStripItem.Text, toolStripItem.Font);
            
            // The width is the widest item text as drawn in that item's font. For example, a
            // widest text of 134.6 becomes 134 after the cast, plus 20 gives 154.
            if (stringSizeF.Width > maxWidth) { maxWidth = stringSizeF.Width; }
        }
        graphics.Dispose();

        // AutoSize is turned off so the strip keeps the width set on the next line.
        notifyIconContextMenuStrip.AutoSize = false;
        notifyIconContextMenuStrip.Width = ((int)maxWidth + 20);
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

private void openToolStripMenuItem_Click(object sender, EventArgs e)
{
    try
    {
        ShowStatusTab();
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

private void enableDisableToolStripMenuItem_Click(object sender, EventArgs e)
{
    try
    {
        // Reuses the status tab's button handler with null arguments, so that handler must not
        // depend on sender or e.
        monitoringButton_Click(null, null);
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

private void iHelpToolStripMenuItem_Click(object sender, EventArgs e)
{
    try
    {
        ShowIHelpTab();
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

private void iAssistToolStripMenuItem_Click(object sender, EventArgs e)
{
    try
    {
        ShowIAssistTab();
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
{
    try
    {
        ShowSettingsTab();
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

private void exitToolStripMenuItem_Click(object sender, EventArgs e)
{
    try
    {
        ExitDueToUserRequest();
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}

private void CreateUpdateThread()
{
    try
    {
        // The thread's UI culture is set before Start so that resource lookups on the thread use
        // the same culture as the form. The thread is not marked as background, so it can keep the
        // process alive until UpdateThreadMain returns.
        updateThread = new Thread(UpdateThreadMain);
        updateThread.CurrentUICulture = new CultureInfo(culture, true);
        updateThread.Start();
    }
    catch (Exception ex)
    {
    Exit(ex);
    }
}
}
}
