namespace Controller.SmartData
{
    /// <summary>
    /// A volume on a physical disk, e.g. "C:".
    /// </summary>
    public class LogicalDisk
    {
        public string Name { get; set; }
        public string DeviceID { get; set; }
        public string PNPDeviceID { get; set; }
        public string Label { get; set; }
        public string FileSystem { get; set; }
        public decimal Size { get; set; }
        public decimal FreeSpace { get; set; }

        /// <summary>
        /// Win32_LogicalDisk.DriveType: 2 removable, 3 fixed, 4 network, 5 optical.
        /// </summary>
        public int DriveType { get; set; }

        public int MediaType { get; set; }
    }
}
