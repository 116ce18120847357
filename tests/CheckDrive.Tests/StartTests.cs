using System;
using System.IO;
using CheckDrive.Interfaces;
using CheckDrive.Model;
using Xunit;

namespace CheckDrive.Tests
{
    public class StartTests
    {
        [Fact]
        public void SettingsComeBackAsSaved()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            var settings = new AppSettings(path)
            {
                ScheduledScan = new ScheduledScanConfiguration(2, new[] { DayOfWeek.Monday, DayOfWeek.Friday }, new TimeSpan(18, 30, 0)),
                LastStartDate = new DateTime(2026, 1, 2, 3, 4, 5)
            };
            settings.Save();

            var loaded = AppSettings.Load(path);

            Assert.Equal(2, loaded.ScheduledScan.Value.WeekInterval);
            Assert.Equal("Monday,Friday", string.Join(",", loaded.ScheduledScan.Value.DaysOfWeek));
            Assert.Equal(new TimeSpan(18, 30, 0), loaded.ScheduledScan.Value.TimeOfDay);
            Assert.Equal(settings.LastStartDate, loaded.LastStartDate);
            Assert.Equal(path, loaded.SettingsPath);
        }
    }
}
