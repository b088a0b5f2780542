/*
 * Builds the iHelp zip archive on a worker thread while the UI thread polls Status to fill its
 * progress form. GenerateIHelpZipFile creates the archive at zipPath and writes the request and
 * instrument text entries through AddText. It then adds a computer summary, the matching
 * instrument configuration files found by GetConfigFiles, and one chosen file, each only when its
 * flag is set. Before each entry it updates the shared status string, which statusLock guards
 * because the worker writes it while the UI thread reads it. The archive is finished only when the
 * using block disposes it, so a worker stopped midway leaves a partial file behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Microsoft.Win32;

namespace ConnectionsInsight
{
    /// <summary>
    /// Writes the iHelp archive on the worker thread; the UI thread shows Status meanwhile.
    /// </summary>
    public class IHelpZipFileGenerator
    {
        /// <summary>
        /// Guards status: SetStatus runs on the archive worker thread while the Status getter is
        /// read from the UI thread every 100 ms.
        /// </summary>
        private readonly object statusLock = new object();
        private string status = "";

        public string Status
        {
            get { lock (statusLock) return status; }
        }

        public void SetStatus(string text)
        {
            lock (statusLock) status = text;
        }

        /// <summary>
        /// The archive holds Request.txt, Instruments.txt, Computer.txt when includeComputer, each
        /// listed instrument's Config file when includeMethod (from the instruments' data folder,
        /// files named Module-Config-System-Serial.xml) and the chosen file when includeFile.
        /// </summary>
        public void GenerateIHelpZipFile(string contents, List<Instrument> instruments, bool includeComputer, bool includeMethod, bool includeFile, string filePath, string zipPath)
        {
            // Create mode opens the path with FileMode.CreateNew, so an existing file at zipPath
            // makes this throw.
            using (ZipArchive archive = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                AddText(archive, "Request.txt", contents);

                StringBuilder text = new StringBuilder();
                // One tab-separated line per instrument, in the order name, serial, short name,
                // configuration, system, class ID; an empty list still gives an empty
                // Instruments.txt entry.
                foreach (Instrument instrument in instruments)
                    text.AppendLine(string.Join("\t", instrument.name, instrument.serialNumber, instrument.shortName, instrument.configurationName, instrument.system, instrument.classId));
                AddText(archive, "Instruments.txt", text.ToString());

                if (includeComputer)
                {
                    // A new builder, so Computer.txt does not repeat the instrument lines.
                    text = new StringBuilder();
                    text.AppendLine("Computer: " + Environment.MachineName);
                    text.AppendLine("Operating system: " + Environment.OSVersion);
                    text.AppendLine("64-bit: " + Environment.Is64BitOperatingSystem);
                    text.AppendLine("Processors: " + Environment.ProcessorCount);
                    text.AppendLine("Runtime: " + Environment.Version);
                    AddText(archive, "Computer.txt", text.ToString());
                }

                if (includeMethod)
                {
                    // The status is set before each copy, so the progress form names the file
                    // being read, which can take the longest.
                    foreach (string configFile in GetConfigFiles(instruments))
                    {
                        SetStatus(string.Format(Properties.Resources.ResourceManager.GetString("ProgressAdding"), Path.GetFileName(configFile)));
                        archive.CreateEntryFromFile(configFile, "Config/" + Path.GetFileName(configFile));
                    }
                }

                if (includeFile)
                {
                    SetStatus(string.Format(Properties.Resources.ResourceManager.GetString("ProgressAdding"), Path.GetFileName(filePath)));
                    // The chosen file goes at the archive root under its own file name, beside the
                    // text entries.
                    archive.CreateEntryFromFile(filePath, Path.GetFileName(filePath));
                }
            }
        }

        /// <summary>
        /// Creates one text entry and writes it through a StreamWriter, which defaults to UTF-8
        /// without a byte order mark; disposing the writer closes the entry stream before the next
        /// entry is created, since a Create-mode archive allows only one open entry at a time.
        /// </summary>
        private void AddText(ZipArchive archive, string name, string text)
        {
            SetStatus(string.Format(Properties.Resources.ResourceManager.GetString("ProgressAdding"), name));
            using (StreamWriter writer = new StreamWriter(archive.CreateEntry(name).Open()))
                writer.Write(text);
        }

        /// <summary>
        /// Reads the data folder path from the HTMLDirectory registry value, searches each of its
        /// direct subfolders for files matching *-Config-*.xml, and keeps the files that belong to
        /// a listed instrument.
        /// </summary>
        private static List<string> GetConfigFiles(List<Instrument> instruments)
        {
            List<string> configFiles = new List<string>();
            string htmlDirectory;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Instruments"))
                htmlDirectory = (string)key.GetValue("HTMLDirectory");
            foreach (string directory in Directory.GetDirectories(htmlDirectory))
            {
                foreach (string file in Directory.GetFiles(directory, "*-Config-*.xml"))
                {
                    // For GCA-Config-MY-SYS-1234.xml, parts is GCA, Config, MY, SYS, 1234, so
                    // system joins parts[2] and parts[3] into MY-SYS and the serial is the last
                    // part, 1234; a three-part name gives an empty system.
                    string[] parts = Path.GetFileNameWithoutExtension(file).Split('-');
                    string system = string.Join("-", parts, 2, parts.Length - 3);
                    foreach (Instrument instrument in instruments)
                    {
                        // An instrument with an empty system matches on serial alone; otherwise
                        // both must agree. The break adds a file only once, even when several
                        // instruments match it.
                        if (instrument.serialNumber == parts[parts.Length - 1] && (instrument.system.Length == 0 || instrument.system == system))
                        {
                            configFiles.Add(file);
                            break;
                        }
                    }
                }
            }
            return configFiles;
        }
    }
}
