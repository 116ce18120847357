// Stand-in for the disk devices behind WMI off Windows: the disks, their partitions and logical
// disks and their S.M.A.R.T. data come from a disk description file (JSON) named by the
// environment variable WMI_DISKS_FILE, read again at each query, so that a change to the file is
// seen by the next query. Without the variable or the file the machine has no disks. Example:
//
// { "disks": [ { "model": "Disk 1", "pnpDeviceId": "IDE\\DISK1\\0", "interfaceType": "IDE",
//                "mediaType": "Fixed hard disk media", "size": 500107862016, "ssd": false,
//                "partitions": [ { "size": 104857600 },
//                                { "size": 499000000000, "logicalDisk": { "name": "C:", "label": "System",
//                                  "fileSystem": "NTFS", "size": 499000000000, "freeSpace": 120000000000 } } ],
//                "smart": [ { "id": 5, "flags": 51, "value": 100, "worst": 100, "threshold": 10, "raw": 0 },
//                           { "id": 194, "flags": 34, "value": 64, "worst": 50, "threshold": 0, "raw": 36 } ] } ] }
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace System.Management
{
    internal static class DiskDescription
    {
        internal const string EnvironmentVariable = "WMI_DISKS_FILE";

        /// <summary>
        /// The classes this file answers, with the WMI namespace each one lives in.
        /// </summary>
        internal static readonly Dictionary<string, string> Namespaces = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Win32_DiskDrive"] = @"root\cimv2",
            ["Win32_DiskPartition"] = @"root\cimv2",
            ["Win32_LogicalDisk"] = @"root\cimv2",
            ["MSFT_PhysicalDisk"] = @"root\microsoft\windows\storage",
            ["MSStorageDriver_FailurePredictData"] = @"root\wmi",
            ["MSStorageDriver_FailurePredictThresholds"] = @"root\wmi"
        };

        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        /// <summary>
        /// The instances of every disk class, by class name.
        /// </summary>
        internal static Dictionary<string, List<ManagementObject>> Read()
        {
            var classes = new Dictionary<string, List<ManagementObject>>(StringComparer.OrdinalIgnoreCase);
            foreach (var name in Namespaces.Keys)
            {
                classes[name] = new List<ManagementObject>();
            }

            var path = Environment.GetEnvironmentVariable(EnvironmentVariable);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return classes;
            }

            DiskFile file;
            try
            {
                file = JsonSerializer.Deserialize<DiskFile>(File.ReadAllText(path), _options);
            }
            catch (Exception e)
            {
                throw new ManagementException("The disk description cannot be read: " + path, e);
            }

            for (var index = 0; index < file.Disks.Count; index++)
            {
                var entry = file.Disks[index];
                var disk = new ManagementObject("Win32_DiskDrive", new Dictionary<string, object>
                {
                    ["Index"] = (uint)index,
                    ["DeviceID"] = @"\\.\PHYSICALDRIVE" + index,
                    ["Model"] = entry.Model,
                    ["Caption"] = entry.Model,
                    ["PNPDeviceID"] = entry.PnpDeviceId,
                    ["InterfaceType"] = entry.InterfaceType,
                    ["MediaType"] = entry.MediaType,
                    ["Size"] = entry.Size,
                    ["Partitions"] = (uint)entry.Partitions.Count
                });
                classes["Win32_DiskDrive"].Add(disk);

                for (var number = 0; number < entry.Partitions.Count; number++)
                {
                    var partition = new ManagementObject("Win32_DiskPartition", new Dictionary<string, object>
                    {
                        ["DeviceID"] = $"Disk #{index}, Partition #{number}",
                        ["DiskIndex"] = (uint)index,
                        ["Index"] = (uint)number,
                        ["Size"] = entry.Partitions[number].Size
                    });
                    Relate(disk, partition);
                    classes["Win32_DiskPartition"].Add(partition);

                    var volume = entry.Partitions[number].LogicalDisk;
                    if (volume != null)
                    {
                        var logicalDisk = new ManagementObject("Win32_LogicalDisk", new Dictionary<string, object>
                        {
                            ["DeviceID"] = volume.Name,
                            ["Name"] = volume.Name,
                            ["VolumeName"] = volume.Label,
                            ["FileSystem"] = volume.FileSystem,
                            ["Size"] = volume.Size,
                            ["FreeSpace"] = volume.FreeSpace,
                            ["DriveType"] = volume.DriveType,
                            ["MediaType"] = volume.MediaType
                        });
                        Relate(partition, logicalDisk);
                        classes["Win32_LogicalDisk"].Add(logicalDisk);
                    }
                }

                // Storage media types: 3 hard disk, 4 solid state.
                classes["MSFT_PhysicalDisk"].Add(new ManagementObject("MSFT_PhysicalDisk", new Dictionary<string, object>
                {
                    ["DeviceId"] = index.ToString(),
                    ["FriendlyName"] = entry.Model,
                    ["MediaType"] = (ushort)(entry.Ssd ? 4 : 3)
                }));

                if (entry.Smart.Count > 0)
                {
                    // The storage driver names its instance after the disk's device id.
                    var instanceName = entry.PnpDeviceId + "_0";
                    classes["MSStorageDriver_FailurePredictData"].Add(new ManagementObject("MSStorageDriver_FailurePredictData", new Dictionary<string, object>
                    {
                        ["InstanceName"] = instanceName,
                        ["Active"] = true,
                        ["VendorSpecific"] = SmartData(entry.Smart, false)
                    }));
                    classes["MSStorageDriver_FailurePredictThresholds"].Add(new ManagementObject("MSStorageDriver_FailurePredictThresholds", new Dictionary<string, object>
                    {
                        ["InstanceName"] = instanceName,
                        ["Active"] = true,
                        ["VendorSpecific"] = SmartData(entry.Smart, true)
                    }));
                }
            }

            return classes;
        }

        private static void Relate(ManagementObject a, ManagementObject b)
        {
            a.Related.Add(b);
            b.Related.Add(a);
        }

        /// <summary>
        /// The ATA S.M.A.R.T. data block as the storage driver hands it on: a two byte revision,
        /// then 30 entries of 12 bytes. A data entry is id, flags (2 bytes), value, worst and the
        /// raw value (6 bytes, least significant first); a threshold entry is id and threshold.
        /// </summary>
        private static byte[] SmartData(List<SmartEntry> attributes, bool thresholds)
        {
            var data = new byte[362];
            data[0] = 0x10;

            for (var i = 0; i < attributes.Count && i < 30; i++)
            {
                var attribute = attributes[i];
                var offset = 2 + i * 12;
                data[offset] = attribute.Id;

                if (thresholds)
                {
                    data[offset + 1] = attribute.Threshold;
                    continue;
                }

                data[offset + 1] = (byte)attribute.Flags;
                data[offset + 2] = (byte)(attribute.Flags >> 8);
                data[offset + 3] = attribute.Value;
                data[offset + 4] = attribute.Worst;
                for (var b = 0; b < 6; b++)
                {
                    data[offset + 5 + b] = (byte)(attribute.Raw >> (8 * b));
                }
            }

            return data;
        }

        private class DiskFile
        {
            public List<DiskEntry> Disks { get; set; } = new List<DiskEntry>();
        }

        private class DiskEntry
        {
            public string Model { get; set; }
            public string PnpDeviceId { get; set; }
            public string InterfaceType { get; set; }
            public string MediaType { get; set; }
            public ulong? Size { get; set; }
            public bool Ssd { get; set; }
            public List<PartitionEntry> Partitions { get; set; } = new List<PartitionEntry>();
            public List<SmartEntry> Smart { get; set; } = new List<SmartEntry>();
        }

        private class PartitionEntry
        {
            public ulong? Size { get; set; }
            public VolumeEntry LogicalDisk { get; set; }
        }

        private class VolumeEntry
        {
            public string Name { get; set; }
            public string Label { get; set; }
            public string FileSystem { get; set; }
            public ulong? Size { get; set; }
            public ulong? FreeSpace { get; set; }

            /// <summary>
            /// 3 a fixed disk, 2 a removable one.
            /// </summary>
            public uint DriveType { get; set; } = 3;

            /// <summary>
            /// 12 fixed hard disk media, 11 removable media.
            /// </summary>
            public uint MediaType { get; set; } = 12;
        }

        private class SmartEntry
        {
            public byte Id { get; set; }
            public ushort Flags { get; set; }
            public byte Value { get; set; }
            public byte Worst { get; set; }
            public byte Threshold { get; set; }
            public long Raw { get; set; }
        }
    }
}
