/*
 * Round-trips AppSettings through a JSON file in the temp folder and checks the defaults for keys
 * the file leaves out. The first test sets the values offered on the settings page, saves them,
 * checks that the interval is written as seconds, then reads the file back through
 * AppSettings.Load and the loaded instance's Load. The second writes a file holding only
 * StartWithWindows and checks what the other settings fall back to.
 */
using System;
using System.IO;
using CheckDrive.Interfaces;
using CheckDrive.Model;
using Xunit;

namespace CheckDrive.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// A unique file name per call, so the tests never share a settings file.
        /// </summary>
        private static string NewPath() => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

        [Fact]
        public void SettingsPageValuesComeBackWithTheIntervalInSeconds()
        {
            var path = NewPath();
            // The arguments are week interval, days and time of day, as the asserts on
            // WeekInterval, DaysOfWeek and TimeOfDay read them back.
            var settings = new AppSettings(path)
            {
                ShowFahrenheit = true,
                ScheduledScan = new ScheduledScanConfiguration(2, new[] { DayOfWeek.Monday, DayOfWeek.Friday }, new TimeSpan(18, 30, 0))
            };
            settings.BackgroundGuard.StartWithWindows = true;
            settings.BackgroundGuard.ShowReminderNotification = false;
            settings.BackgroundGuard.ShowSmartDataWarning = false;
            // 45 minutes chosen on the page.
            settings.BackgroundGuard.SmartDataCheckInterval = 45 * 60;
            settings.Save();

            // 45 * 60 = 2700 must appear as a plain JSON number after the key, so the interval is
            // stored in seconds and not as a time span.
            Assert.Contains("\"SmartDataCheckInterval\": 2700", File.ReadAllText(path));

            // The guard process reads the file again through the loaded instance's Load().
            var loaded = AppSettings.Load(path).Load();

            Assert.True(loaded.ShowFahrenheit);
            Assert.True(loaded.BackgroundGuard.StartWithWindows);
            Assert.False(loaded.BackgroundGuard.ShowReminderNotification);
            Assert.False(loaded.BackgroundGuard.ShowSmartDataWarning);
            Assert.Equal(2700, loaded.BackgroundGuard.SmartDataCheckInterval);
            Assert.Equal(2, loaded.ScheduledScan.Value.WeekInterval);
            // The days come back in the order saved, Monday then Friday.
            Assert.Equal("Monday,Friday", string.Join(",", loaded.ScheduledScan.Value.DaysOfWeek));
            Assert.Equal(new TimeSpan(18, 30, 0), loaded.ScheduledScan.Value.TimeOfDay);
        }

        [Fact]
        public void SettingsMissingFromTheFileTakeTheirDefaults()
        {
            var path = NewPath();
            File.WriteAllText(path, "{ \"BackgroundGuard\": { \"StartWithWindows\": true } }");

            var loaded = AppSettings.Load(path);

            Assert.True(loaded.BackgroundGuard.StartWithWindows);
            Assert.True(loaded.BackgroundGuard.ShowReminderNotification);
            Assert.True(loaded.BackgroundGuard.ShowSmartDataWarning);
            // An absent interval defaults to 30 minutes, 1800 seconds; both notification flags
            // default to true and ShowFahrenheit to false.
            Assert.Equal(30 * 60, loaded.BackgroundGuard.SmartDataCheckInterval);
            Assert.False(loaded.ShowFahrenheit);
        }
    }
}
