using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using AbLog.Commons.Interfaces;
using AlbeLix.Helper;
using AlbeLix.Models;
using CheckDrive.Model;
using CheckDrive.Model.Enums;
using CheckDrive.Model.Messages;
using CheckDrive.Services;
using Controller.SmartData;
using Easy.MessageHub;
using Xunit;

namespace CheckDrive.Tests
{
    /// <summary>
    /// The guard process's check as the program joins it: drive messages on the hub in, notification
    /// messages and the bg_smart.json / bg_errors.json files out.
    /// </summary>
    public class BackgroundGuardTests : IDisposable
    {
        private readonly AppInformation _appInformation = new AppInformation { CompanyName = "CheckDrive.Tests", AppName = Guid.NewGuid().ToString() };
        private readonly MessageHub _hub = new MessageHub();
        private readonly List<ShowNotification> _notifications = new List<ShowNotification>();
        private readonly AppSettings _settings;
        private readonly string _dataPath;

        public BackgroundGuardTests()
        {
            _dataPath = ApplicationPathHelper.GetApplicationLocalAppDataPath(_appInformation);
            // The guard reads its settings from the file at every check.
            _settings = new AppSettings(Path.Combine(_dataPath, "settings.json")) { LastStartDate = DateTime.Now };
            _settings.Save();

            var guard = new BackgroundGuardService(null, _hub, _appInformation, _settings);
            // Start sets this in background guard mode; it reads App, which does not load here.
            typeof(BackgroundGuardService).GetField("_serviceStarted", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(guard, true);

            _hub.Subscribe<ShowNotification>(n =>
            {
                _notifications.Add(n);
                // An alert that comes back without end fails here instead of overflowing the stack.
                Assert.True(_notifications.Count < 10, "The same alert repeats");
            });
        }

        public void Dispose() => Directory.Delete(_dataPath, true);

        /// <summary>
        /// Two disks of one model; the second one's attributes carry the given change.
        /// </summary>
        private static List<Drive> Disks(byte id = 0, byte valueDrop = 0, long rawRise = 0)
        {
            return new[] { "A", "B" }.Select(pnp => new Drive
            {
                Name = "Samsung SSD 860",
                PNPDeviceID = pnp,
                LogicalDisks = { new LogicalDisk { Name = "C:", DriveType = 3 } },
                SmartAttributes = new byte[] { 5, 197, 198 }.Select(x => new SmartAttribute
                {
                    Id = x,
                    Value = (byte)(100 - (pnp == "B" && x == id ? valueDrop : 0)),
                    RawValue1 = 2 + (pnp == "B" && x == id ? rawRise : 0)
                }).ToList()
            }).ToList();
        }

        private SmartAttribute Baseline(string pnp, byte id)
        {
            var container = SerializationHelper.JsonDeserializeFromFile<DriveContainer>(Path.Combine(_dataPath, "bg_smart.json"));
            return container.Drives.Single(d => d.PNPDeviceID == pnp).SmartAttributes.Single(a => a.Id == id);
        }

        [Theory]
        [InlineData(5, 1, 0)]
        [InlineData(5, 0, 1)]
        [InlineData(198, 3, 0)]
        [InlineData(198, 0, 4)]
        [InlineData(197, 1, 0)]
        [InlineData(197, 0, 1)]
        public void AWorseAttributeAlertsOnceWithTheDriveNameAndBecomesTheBaseline(byte id, byte valueDrop, long rawRise)
        {
            // The first reading only records the baseline, an equal one raises nothing.
            _hub.Publish(new DriveInitializationReady(Disks()));
            _hub.Publish(new DriveUpdateReady(Disks()));
            Assert.Empty(_notifications);

            _hub.Publish(new DriveUpdateReady(Disks(id, valueDrop, rawRise)));

            var alert = Assert.Single(_notifications);
            Assert.Equal(NotificationType.SmartErrorsFound, alert.NotificationType);
            Assert.Equal("Samsung SSD 860", alert.DriveName);
            Assert.Equal(100 - valueDrop, Baseline("B", id).Value);
            Assert.Equal(2 + rawRise, Baseline("B", id).RawValue1);
            Assert.Equal(2, Baseline("A", id).RawValue1);

            // The same reading again equals the new baseline.
            _hub.Publish(new DriveUpdateReady(Disks(id, valueDrop, rawRise)));
            Assert.Single(_notifications);
        }

        [Fact]
        public void ADiskWithoutAVolumeIsPassedOverWhenTheBaselineIsMadeAndCompared()
        {
            // Listed first, so the disks after it are still reached.
            List<Drive> WithCardReader(List<Drive> disks) => disks.Prepend(new Drive { Name = "Card reader", PNPDeviceID = "R" }).ToList();

            _hub.Publish(new DriveInitializationReady(WithCardReader(Disks())));
            _hub.Publish(new DriveUpdateReady(WithCardReader(Disks(5, 1, 0))));

            Assert.Equal(NotificationType.SmartErrorsFound, Assert.Single(_notifications).NotificationType);
        }

        [Fact]
        public void AlertsAreCountedPerDiskAndAttributeInTheErrorsFile()
        {
            _hub.Publish(new DriveInitializationReady(Disks()));
            _hub.Publish(new DriveUpdateReady(Disks(197, 0, 1)));
            _hub.Publish(new DriveUpdateReady(Disks(197, 0, 2)));
            _hub.Publish(new DriveUpdateReady(Disks(5, 0, 1)));

            // A new container reads the counts the guard wrote.
            var errors = new ErrorContainer(Path.Combine(_dataPath, "bg_errors.json"));
            var pending = errors.GetError("Samsung SSD 860 (B)", "197");
            Assert.Equal(2, pending.Number);
            Assert.True(pending.Handled);
            Assert.Equal(1, errors.GetError("Samsung SSD 860 (B)", "5").Number);
            Assert.Null(errors.GetError("Samsung SSD 860 (A)", "197"));

            // An error still open is not counted again until it is handled.
            Assert.True(errors.IncreaseError("Samsung SSD 860 (A)", "198"));
            Assert.False(errors.IncreaseError("Samsung SSD 860 (A)", "198"));
            errors.Handled("Samsung SSD 860 (A)", "198");
            Assert.True(errors.IncreaseError("Samsung SSD 860 (A)", "198"));
            Assert.Equal(2, new ErrorContainer(Path.Combine(_dataPath, "bg_errors.json")).GetError("Samsung SSD 860 (A)", "198").Number);
        }

        [Theory]
        [InlineData(null, true, true)]
        [InlineData(30, true, true)]
        [InlineData(29, true, false)]
        [InlineData(null, false, false)]
        public void TheReminderComesThirtyDaysAfterTheLastInteractiveStart(int? daysAgo, bool showReminder, bool reminded)
        {
            _hub.Publish(new DriveInitializationReady(Disks()));

            _settings.LastStartDate = daysAgo.HasValue ? DateTime.Now.AddDays(-daysAgo.Value) : null;
            _settings.BackgroundGuard.ShowReminderNotification = showReminder;
            _settings.Save();
            _hub.Publish(new DriveUpdateReady(Disks()));

            Assert.Equal(reminded, _notifications.Any(n => n.NotificationType == NotificationType.Reminder));
        }

        [Fact]
        public void TheGuardIsFoundAndStoppedByTheBackgroundGuardArgumentOfAProcessOfThisName()
        {
            var helper = typeof(BackgroundGuardService).Assembly.GetType("CheckDrive.Helpers.BackgroundGuardHelper");
            object Call(string method) => helper.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { (IAbLog)null });
            bool IsRunning() => (bool)Call("IsBackgroundGuardProcessRunning");

            // A shell under this process's name stands for a second instance of the program.
            var name = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), Process.GetCurrentProcess().ProcessName);
            Directory.CreateDirectory(Path.GetDirectoryName(name));
            File.Copy("/bin/sh", name);
            Process Start(string argument)
            {
                var process = Process.Start(new ProcessStartInfo(name, "-c \"sleep 30; :\" " + argument) { UseShellExecute = false });
                // Until the shell has replaced the forked copy of this process, it has its command line.
                SpinWait.SpinUntil(() => File.ReadAllText($"/proc/{process.Id}/cmdline").Contains(argument), 5000);
                return process;
            }

            var other = Start("-m");
            try
            {
                Assert.False(IsRunning());

                var guard = Start("-backgroundGuard");
                try
                {
                    Assert.True(IsRunning());

                    // Stopping the guard leaves the other instance, e.g. a scheduled scan, running.
                    Assert.Equal(true, Call("StopBackgroundGuardProcess"));
                    Assert.True(guard.WaitForExit(5000));
                    Assert.False(other.HasExited);
                }
                finally
                {
                    if (!guard.HasExited)
                    {
                        guard.Kill();
                    }
                }
            }
            finally
            {
                other.Kill();
            }
        }
    }
}
