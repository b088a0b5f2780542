namespace ConnectionsInsight
{
    /// <summary>
    /// An instrument as the client lists it: from the DHCP server's list, its system from
    /// MonitoredInstruments.xml and its class ID from the registry.
    /// </summary>
    public class Instrument
    {
        public string name = "";
        public string serialNumber = "";
        public string shortName = "";
        public string configurationName = "";
        public string system = "";
        public string classId = "";
    }
}
