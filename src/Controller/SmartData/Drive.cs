using System;
using System.Collections.Generic;

namespace Controller.SmartData
{
    /// <summary>
    /// A physical disk with its volumes and S.M.A.R.T. attributes.
    /// </summary>
    public class Drive : IComparable<Drive>
    {
        public string Name { get; set; }
        public string DeviceID { get; set; }
        public string PNPDeviceID { get; set; }
        public string InterfaceType { get; set; }
        public decimal Size { get; set; }
        public int PartitionCount { get; set; }
        public bool IsSSD { get; set; }

        /// <summary>
        /// Health in percent (1-100); 0 when unknown.
        /// </summary>
        public int Life { get; set; }

        public List<LogicalDisk> LogicalDisks { get; set; } = new List<LogicalDisk>();
        public List<SmartAttribute> SmartAttributes { get; set; } = new List<SmartAttribute>();

        /// <summary>
        /// Disks are the same when their device ids are.
        /// </summary>
        public int CompareTo(Drive other)
        {
            return other == null ? 1 : string.Compare(PNPDeviceID, other.PNPDeviceID, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Name and device id, stable for one disk across runs.
        /// </summary>
        public override string ToString()
        {
            return $"{Name} ({PNPDeviceID})";
        }
    }
}
