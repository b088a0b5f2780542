// Stand-in for the COM library of the instrument network's DHCP server, a server of the
// instruments' host that cannot be had here. It reports the instruments that the file
// EthernetInstruments.xml in the instruments' data folder (registry value
// HKLM\SOFTWARE\Waters\Instruments HTMLDirectory) lists, as <Instrument> elements with Name,
// SerialNumber, ShortName and ID.
using System.IO;
using Microsoft.Win32;

namespace WDHCPServerSvcLib
{
    public interface IEthernetScan
    {
        string GetFullInstrumentList();
    }

    public class EthernetScanClass : IEthernetScan
    {
        public string GetFullInstrumentList()
        {
            string folder;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Instruments"))
                folder = (string)key.GetValue("HTMLDirectory");
            return File.ReadAllText(Path.Combine(folder, "EthernetInstruments.xml"));
        }
    }
}
