using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using AbLog.Commons.Interfaces;
using Controller.SmartData;

namespace Controller
{
    public delegate void ControlEventHandler();

    /// <summary>
    /// Finds the machine's physical disks and keeps their data current. The disks, their
    /// partitions and logical disks come from WMI (root\cimv2), the S.M.A.R.T. data from the
    /// storage driver (root\WMI) and the media type from the storage service.
    /// </summary>
    public class Control
    {
        private const int SmartEntryCount = 30;
        private const int SmartEntrySize = 12;

        private IAbLog _log;
        private volatile bool _stopped;

        public List<Drive> Drives { get; private set; } = new List<Drive>();

        public event ControlEventHandler InitializationFinished;
        public event ControlEventHandler DrivesUpdated;

        /// <summary>
        /// Reads the drives and raises InitializationFinished on the calling thread before it
        /// returns, so that a caller waiting on its own thread sees the drives at once.
        /// </summary>
        public void Initialize(IAbLog log)
        {
            _log = log;
            Drives = ReadDrives();
            InitializationFinished?.Invoke();
        }

        /// <summary>
        /// Reads the drives again on the calling thread and raises DrivesUpdated when done. The
        /// list is replaced as a whole, so a reader holding the old one keeps a consistent list.
        /// </summary>
        public void UpdateDrives()
        {
            if (_stopped)
            {
                return;
            }

            var drives = ReadDrives();

            if (_stopped)
            {
                return;
            }

            Drives = drives;
            DrivesUpdated?.Invoke();
        }

        /// <summary>
        /// An update that is running finishes without raising DrivesUpdated; later ones do nothing.
        /// </summary>
        public void Stop()
        {
            _stopped = true;
        }

        private List<Drive> ReadDrives()
        {
            var drives = new List<Drive>();

            // Reading S.M.A.R.T. data needs administrator rights; without them the disks are
            // listed with no attributes.
            var smartData = ReadVendorSpecific("MSStorageDriver_FailurePredictData");
            var smartThresholds = ReadVendorSpecific("MSStorageDriver_FailurePredictThresholds");
            var solidStateDisks = ReadSolidStateDiskIndexes();

            try
            {
                using var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
                using var disks = searcher.Get();

                foreach (ManagementObject disk in disks)
                {
                    var drive = new Drive
                    {
                        Name = disk["Model"]?.ToString(),
                        DeviceID = disk["DeviceID"]?.ToString(),
                        PNPDeviceID = disk["PNPDeviceID"]?.ToString(),
                        InterfaceType = disk["InterfaceType"]?.ToString(),
                        // No size without media, e.g. a card reader without a card.
                        Size = Convert.ToDecimal(disk["Size"] ?? 0UL),
                        PartitionCount = Convert.ToInt32(disk["Partitions"] ?? 0U),
                        IsSSD = solidStateDisks.Contains(Convert.ToUInt32(disk["Index"]))
                    };

                    foreach (ManagementObject partition in disk.GetRelated("Win32_DiskPartition"))
                    {
                        foreach (ManagementObject logicalDisk in partition.GetRelated("Win32_LogicalDisk"))
                        {
                            drive.LogicalDisks.Add(new LogicalDisk
                            {
                                Name = logicalDisk["Name"]?.ToString(),
                                DeviceID = logicalDisk["DeviceID"]?.ToString(),
                                // A volume has no device id of its own; it is the disk's.
                                PNPDeviceID = drive.PNPDeviceID,
                                Label = logicalDisk["VolumeName"]?.ToString(),
                                FileSystem = logicalDisk["FileSystem"]?.ToString(),
                                Size = Convert.ToDecimal(logicalDisk["Size"] ?? 0UL),
                                FreeSpace = Convert.ToDecimal(logicalDisk["FreeSpace"] ?? 0UL),
                                DriveType = Convert.ToInt32(logicalDisk["DriveType"] ?? 0U),
                                MediaType = Convert.ToInt32(logicalDisk["MediaType"] ?? 0U)
                            });
                        }
                    }

                    // Only disks that carry a logical disk are listed; a card reader without a card has none.
                    if (drive.LogicalDisks.Count == 0)
                    {
                        continue;
                    }

                    drive.SmartAttributes = ReadSmartAttributes(Find(smartData, drive.PNPDeviceID), Find(smartThresholds, drive.PNPDeviceID));
                    drive.Life = GetLife(drive.SmartAttributes);

                    drives.Add(drive);
                }
            }
            catch (Exception e)
            {
                _log?.Error("Reading the drives failed", e);
            }

            return drives;
        }

        /// <summary>
        /// The storage driver's S.M.A.R.T. blocks by instance name.
        /// </summary>
        private Dictionary<string, byte[]> ReadVendorSpecific(string className)
        {
            var blocks = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

            try
            {
                using var searcher = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM " + className);
                using var objects = searcher.Get();

                foreach (ManagementObject data in objects)
                {
                    if (data["InstanceName"] is string instanceName && data["VendorSpecific"] is byte[] block)
                    {
                        blocks[instanceName] = block;
                    }
                }
            }
            catch (Exception e)
            {
                _log?.Warn($"No S.M.A.R.T. data ({className}): {e.Message}");
            }

            return blocks;
        }

        /// <summary>
        /// The instance name is the disk's PNP device id followed by an instance number, e.g.
        /// "IDE\DiskST500...\5&amp;2dc4b3b6&amp;0&amp;0.0.0_0"; the case may differ.
        /// </summary>
        private static byte[] Find(Dictionary<string, byte[]> blocks, string pnpDeviceId)
        {
            if (string.IsNullOrEmpty(pnpDeviceId))
            {
                return null;
            }

            return blocks.FirstOrDefault(x => x.Key.StartsWith(pnpDeviceId + "_", StringComparison.OrdinalIgnoreCase)).Value;
        }

        /// <summary>
        /// The indexes of the disks that the storage service reports as solid state (media type 4).
        /// Windows before 8 has no storage service: no disk counts as solid state there.
        /// </summary>
        private HashSet<uint> ReadSolidStateDiskIndexes()
        {
            var indexes = new HashSet<uint>();

            try
            {
                using var searcher = new ManagementObjectSearcher(@"root\Microsoft\Windows\Storage", "SELECT * FROM MSFT_PhysicalDisk");
                using var objects = searcher.Get();

                foreach (ManagementObject disk in objects)
                {
                    if (Convert.ToInt32(disk["MediaType"] ?? 0) == 4 && uint.TryParse(disk["DeviceId"]?.ToString(), out var index))
                    {
                        indexes.Add(index);
                    }
                }
            }
            catch (Exception e)
            {
                _log?.Warn($"No media types: {e.Message}");
            }

            return indexes;
        }

        /// <summary>
        /// Each 12 byte entry after the two byte revision holds id, flags (2 bytes), value, worst
        /// and a 6 byte raw value, least significant byte first; the thresholds block holds id and
        /// threshold at the same place. Empty entries have id 0.
        /// </summary>
        private static List<SmartAttribute> ReadSmartAttributes(byte[] data, byte[] thresholds)
        {
            var attributes = new List<SmartAttribute>();
            if (data == null)
            {
                return attributes;
            }

            for (var i = 0; i < SmartEntryCount; i++)
            {
                var offset = 2 + i * SmartEntrySize;
                if (offset + SmartEntrySize > data.Length || data[offset] == 0)
                {
                    continue;
                }

                long raw = 0;
                for (var b = 5; b >= 0; b--)
                {
                    raw = (raw << 8) | data[offset + 5 + b];
                }

                var id = data[offset];
                var type = Enum.IsDefined(typeof(SmartAttributeType), id) ? (SmartAttributeType)id : SmartAttributeType.Undefined;

                attributes.Add(new SmartAttribute
                {
                    Id = id,
                    HexId = id.ToString("X2"),
                    Type = type,
                    Status = data[offset + 1],
                    Value = data[offset + 3],
                    Worst = data[offset + 4],
                    Threshold = FindThreshold(thresholds, id),
                    // The temperatures keep their lowest and highest reading in the upper bytes;
                    // the current one in degrees Celsius is the lowest byte.
                    RawValue = (type == SmartAttributeType.Temperature || type == SmartAttributeType.AirflowTemperature ? raw & 0xFF : raw).ToString(),
                    RawValue1 = raw,
                    OptimumSetting = GetOptimumSetting(type)
                });
            }

            return attributes;
        }

        private static byte FindThreshold(byte[] thresholds, byte id)
        {
            for (var i = 0; thresholds != null && i < SmartEntryCount; i++)
            {
                var offset = 2 + i * SmartEntrySize;
                if (offset + 1 < thresholds.Length && thresholds[offset] == id)
                {
                    return thresholds[offset + 1];
                }
            }

            return 0;
        }

        /// <summary>
        /// Life comes from the SSD life left attribute, else from the remaining life one, as the
        /// normalized value (a percentage); 0 when the disk reports neither.
        /// </summary>
        private static int GetLife(List<SmartAttribute> attributes)
        {
            var life = attributes.Find(x => x.Type == SmartAttributeType.SsdLife)
                       ?? attributes.Find(x => x.Type == SmartAttributeType.RemainingLife);

            return life == null ? 0 : Math.Min((int)life.Value, 100);
        }

        private static OptimumSetting GetOptimumSetting(SmartAttributeType type)
        {
            switch (type)
            {
                case SmartAttributeType.ThroughputPerformance:
                case SmartAttributeType.RemainingLife:
                case SmartAttributeType.SsdLife:
                    return OptimumSetting.AsHighAsPossible;
                case SmartAttributeType.ReadErrorRate:
                case SmartAttributeType.SpinUpTime:
                case SmartAttributeType.ReallocatedSectorsCount:
                case SmartAttributeType.SeekErrorRate:
                case SmartAttributeType.SpinRetryCount:
                case SmartAttributeType.UncorrectableErrorCount:
                case SmartAttributeType.CommandTimeout:
                case SmartAttributeType.AirflowTemperature:
                case SmartAttributeType.Temperature:
                case SmartAttributeType.ReallocationEventCount:
                case SmartAttributeType.CurrentPendingSectorCount:
                case SmartAttributeType.UncorrectableSectorCount:
                case SmartAttributeType.UltraDmaCrcErrorCount:
                    return OptimumSetting.AsLowAsPossible;
                default:
                    return OptimumSetting.None;
            }
        }
    }
}
