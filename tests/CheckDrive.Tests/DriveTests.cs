using System;
using System.IO;
using System.Linq;
using System.Threading;
using AlbeLix.Helper;
using CheckDrive.Helpers;
using CheckDrive.Model;
using Controller;
using Controller.SmartData;
using Xunit;

namespace CheckDrive.Tests
{
    /// <summary>
    /// The Controller reads the disks through WMI; here the WMI stand-in answers from a disk
    /// description file named by WMI_DISKS_FILE.
    /// </summary>
    public class DriveTests : IDisposable
    {
        /// <summary>
        /// Three partitions, the first with no logical disk: PartitionCount is 3, but only D: and
        /// C: are listed. Attribute 200 has no flags; the test expects it as Undefined with
        /// threshold 51.
        /// </summary>
        private const string Hdd =
            @"{ ""model"": ""HDD 500"", ""pnpDeviceId"": ""IDE\\DISKHDD500\\5&1&0"", ""interfaceType"": ""IDE"", ""size"": 500107862016,
                ""partitions"": [ { ""size"": 104857600 },
                                  { ""logicalDisk"": { ""name"": ""D:"", ""label"": ""Data"", ""fileSystem"": ""NTFS"", ""size"": 300000000000, ""freeSpace"": 100000000000 } },
                                  { ""logicalDisk"": { ""name"": ""C:"", ""label"": ""System"", ""fileSystem"": ""NTFS"", ""size"": 199000000000, ""freeSpace"": 50000000000 } } ],
                ""smart"": [ { ""id"": 5, ""flags"": 51, ""value"": 100, ""worst"": 99, ""threshold"": 10, ""raw"": RAW5 },
                             { ""id"": 194, ""flags"": 34, ""value"": 64, ""worst"": 50, ""raw"": 193274708004 },
                             { ""id"": 200, ""value"": 200, ""worst"": 200, ""threshold"": 51, ""raw"": 7 } ] }";

        /// <summary>
        /// The "ssd" flag and attribute 231 make this disk an SSD whose Life is the attribute's
        /// value, 35, which HealthStateHelper rates Bad.
        /// </summary>
        private const string Ssd =
            @"{ ""model"": ""SSD 250"", ""pnpDeviceId"": ""SCSI\\DISK&VEN_SSD\\4&2&0"", ""interfaceType"": ""SCSI"", ""size"": 250059350016, ""ssd"": true,
                ""partitions"": [ { ""logicalDisk"": { ""name"": ""E:"", ""fileSystem"": ""NTFS"", ""size"": 250000000000, ""freeSpace"": 1 } } ],
                ""smart"": [ { ""id"": 231, ""value"": 35, ""worst"": 35, ""threshold"": 10, ""raw"": 0 } ] }";

        /// <summary>
        /// Has no partitions, so it has no logical disk, and Control leaves it out of Drives.
        /// </summary>
        private const string CardReader = @"{ ""model"": ""Card reader"", ""pnpDeviceId"": ""USBSTOR\\DISK&VEN_CARD\\1"", ""interfaceType"": ""USB"" }";

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own description file.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

        public DriveTests()
        {
            Environment.SetEnvironmentVariable("WMI_DISKS_FILE", _path);
        }

        public void Dispose()
        {
            // Clearing the variable and deleting the file keeps one test's disks away from the
            // next.
            Environment.SetEnvironmentVariable("WMI_DISKS_FILE", null);
            File.Delete(_path);
        }

        private void WriteDisks(params string[] disks)
        {
            // For example, WriteDisks(Ssd, CardReader) writes { "disks": [ssd,card reader] }, and
            // no arguments gives an empty array.
            File.WriteAllText(_path, "{ \"disks\": [" + string.Join(",", disks) + "] }");
        }

        private static Control Initialize(out bool finishedBeforeReturn)
        {
            var control = new Control();
            var finished = false;
            var thread = Thread.CurrentThread;
            // finished is true only when the event runs on the calling thread. If it runs on
            // another thread, or not at all, finishedBeforeReturn stays false.
            control.InitializationFinished += () => finished = Thread.CurrentThread == thread;
            control.Initialize(null);
            finishedBeforeReturn = finished;
            return control;
        }

        [Fact]
        public void ControlReadsDisksPartitionsAndSmartData()
        {
            // Attribute 5's raw value becomes 3, which is checked below both as the text "3" and
            // as RawValue1.
            WriteDisks(Hdd.Replace("RAW5", "3"), Ssd, CardReader);

            var control = Initialize(out var finishedBeforeReturn);

            Assert.True(finishedBeforeReturn);
            // The card reader has no card, so no logical disk: it is not listed.
            Assert.Equal(new[] { "HDD 500", "SSD 250" }, control.Drives.Select(x => x.Name));

            var hdd = control.Drives[0];
            // The HDD is listed first in the description and gets PHYSICALDRIVE0.
            Assert.Equal(@"\\.\PHYSICALDRIVE0", hdd.DeviceID);
            // The doubled backslashes of the JSON text read back as single ones.
            Assert.Equal(@"IDE\DISKHDD500\5&1&0", hdd.PNPDeviceID);
            Assert.Equal("IDE", hdd.InterfaceType);
            Assert.Equal(500107862016m, hdd.Size);
            Assert.Equal(3, hdd.PartitionCount);
            Assert.False(hdd.IsSSD);
            Assert.Equal(new[] { "D:", "C:" }, hdd.LogicalDisks.Select(x => x.Name));
            var c = hdd.LogicalDisks[1];
            // Each logical disk carries DriveType 3 and the PNPDeviceID of its drive.
            Assert.Equal(("System", "NTFS", 199000000000m, 50000000000m, 3, hdd.PNPDeviceID), (c.Label, c.FileSystem, c.Size, c.FreeSpace, c.DriveType, c.PNPDeviceID));

            var reallocated = hdd.SmartAttributes[0];
            Assert.Equal((SmartAttributeType.ReallocatedSectorsCount, "05", (byte)51, (byte)100, (byte)99, (byte)10, "3", 3L, OptimumSetting.AsLowAsPossible),
                         (reallocated.Type, reallocated.HexId, reallocated.Status, reallocated.Value, reallocated.Worst, reallocated.Threshold, reallocated.RawValue, reallocated.RawValue1, reallocated.OptimumSetting));
            // 0x2D_0012_0024: highest 45, lowest 18, current 36 degrees.
            var temperature = hdd.SmartAttributes[1];
            Assert.Equal((SmartAttributeType.Temperature, "C2", "36", 193274708004L), (temperature.Type, temperature.HexId, temperature.RawValue, temperature.RawValue1));
            Assert.Equal((SmartAttributeType.Undefined, "C8", (byte)51), (hdd.SmartAttributes[2].Type, hdd.SmartAttributes[2].HexId, hdd.SmartAttributes[2].Threshold));
            // The HDD has no life attribute, so Life is 0 and the state is Unknown.
            Assert.Equal(0, hdd.Life);
            Assert.Equal(State.Unknown, HealthStateHelper.GetState(hdd.Life));

            var ssd = control.Drives[1];
            Assert.True(ssd.IsSSD);
            Assert.Equal(SmartAttributeType.SsdLife, ssd.SmartAttributes.Single().Type);
            Assert.Equal(35, ssd.Life);
            Assert.Equal(State.Bad, HealthStateHelper.GetState(ssd.Life));
        }

        [Fact]
        public void RefreshPicksUpChangedDataUntilStopped()
        {
            WriteDisks(Hdd.Replace("RAW5", "3"), Ssd);
            var control = Initialize(out _);
            var updates = 0;
            control.DrivesUpdated += () => updates++;

            // The new description drops the SSD and raises attribute 5's raw value from 3 to 8.
            WriteDisks(Hdd.Replace("RAW5", "8"));
            // The update runs on its own STA thread. It is joined before the asserts, so Drives
            // and the update count are final.
            var thread = new Thread(control.UpdateDrives);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            Assert.Equal(1, updates);
            Assert.Equal("HDD 500", control.Drives.Single().Name);
            Assert.Equal(8L, control.Drives[0].SmartAttributes[0].RawValue1);

            // After Stop, UpdateDrives leaves Drives unchanged and raises no DrivesUpdated, even
            // though the file now lists only the SSD.
            control.Stop();
            WriteDisks(Ssd);
            control.UpdateDrives();

            Assert.Equal(1, updates);
            Assert.Equal("HDD 500", control.Drives.Single().Name);
        }

        [Fact]
        public void UnreadableDescriptionGivesNoDrivesButFinishes()
        {
            // The JSON is cut off, so the description cannot be parsed.
            File.WriteAllText(_path, "{ \"disks\": [");

            var control = Initialize(out var finishedBeforeReturn);

            Assert.True(finishedBeforeReturn);
            Assert.Empty(control.Drives);
        }

        [Fact]
        public void DriveBaselineSurvivesItsFile()
        {
            WriteDisks(Hdd.Replace("RAW5", "3"), Ssd);
            // The drives read from the file are saved as a baseline and loaded again, as the
            // background guard does with its baseline.
            var baseline = new DriveContainer();
            baseline.Drives.AddRange(Initialize(out _).Drives);
            SerializationHelper.JsonSerializeToFile(baseline, _path + ".baseline");

            var loaded = SerializationHelper.JsonDeserializeFromFile<DriveContainer>(_path + ".baseline");
            File.Delete(_path + ".baseline");
            // A fresh Control's SSD, at index 1, is looked up in the loaded container through
            // GetDrive.
            var current = Initialize(out _).Drives[1];

            var stored = loaded.GetDrive(current);
            Assert.Equal(current.ToString(), stored.ToString());
            Assert.Equal((current.IsSSD, current.Life, current.LogicalDisks[0].Name), (stored.IsSSD, stored.Life, stored.LogicalDisks[0].Name));
            Assert.Equal(current.SmartAttributes.Select(x => (x.Id, x.Value, x.RawValue1, x.Threshold)), stored.SmartAttributes.Select(x => (x.Id, x.Value, x.RawValue1, x.Threshold)));
        }
    }
}
