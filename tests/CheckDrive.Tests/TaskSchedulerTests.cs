/*
 * Drives TaskSchedulerViewModel against a TaskSchedulerService whose tasks TaskStore keeps in
 * tasks.json, with the settings in settings.json, both in a temp folder made for each test
 * instance. xUnit creates a new instance for every test, so the constructor points the static
 * TaskStore.FilePath at that folder and Dispose deletes it. Schedule changes reach the MessageHub
 * as TaskScheduleChanged and are collected in _changes. The tests check when the configured page
 * shows, the task's arguments and next run, the summary in a given culture, and that removal
 * clears the task, the stored schedule and the published next run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AbLanguage;
using AlbeLix.Models;
using CheckDrive.Interfaces;
using CheckDrive.Model;
using CheckDrive.Model.Messages;
using CheckDrive.Services;
using CheckDrive.ViewModel.ViewModels;
using Easy.MessageHub;
using WindowsTaskScheduler;
using Xunit;

namespace CheckDrive.Tests
{
    /// <summary>
    /// The scheduled scan task, kept by the Task Scheduler stand-in in a file of each test.
    /// </summary>
    public class TaskSchedulerTests : IDisposable
    {
        /// <summary>
        /// A new folder name for each instance; the directory is created in the constructor.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly AppSettings _settings;
        private readonly MessageHub _hub = new MessageHub();
        private readonly List<TaskScheduleChanged> _changes = new List<TaskScheduleChanged>();
        private readonly TaskSchedulerService _service = new TaskSchedulerService(null, new AppInformation());

        public TaskSchedulerTests()
        {
            // Set before any view model is built, so every store read and write goes to this
            // test's file.
            TaskStore.FilePath = Path.Combine(_folder, "tasks.json");
            Directory.CreateDirectory(_folder);
            _settings = new AppSettings(Path.Combine(_folder, "settings.json"));
            // Records every TaskScheduleChanged message in order; the tests read the only one or
            // the last one.
            _hub.Subscribe<TaskScheduleChanged>(_changes.Add);
        }

        /// <summary>
        /// Deletes the folder recursively, with tasks.json and settings.json in it.
        /// </summary>
        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// The culture sets the week start and the time format of the summary; the texts always
        /// come from en.json.
        /// </summary>
        private TaskSchedulerViewModel CreateViewModel(string culture = "en-US") =>
            new TaskSchedulerViewModel(_service, _settings,
                new Language(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", "en.json"), new CultureInfo(culture)),
                _hub);

        [Fact]
        public void SavedScheduleBecomesTheSilentScanTaskAndRemovingItDeletesIt()
        {
            var viewModel = CreateViewModel();
            // Nothing is stored yet, so the page for no task is shown.
            Assert.Equal("NoTask", viewModel.ActivePageName);

            // Every 2 weeks on today's week day at midnight, which has passed today: next week is
            // left out, so the next run is in two weeks.
            viewModel.AddTaskCommand.Execute(null);
            viewModel.WeekInterval = 2;
            viewModel.DaysOfWeek = new[] { DateTime.Today.DayOfWeek };
            viewModel.TimeOfDay = TimeSpan.Zero;
            // Saving writes the task named CheckDriveScanSchedule and the schedule in the
            // settings, and publishes one change.
            viewModel.SaveTaskCommand.Execute(null);

            Assert.Equal("Configured", viewModel.ActivePageName);
            var task = TaskStore.Find("CheckDriveScanSchedule");
            Assert.Equal("-silentscan", task.Arguments);
            Assert.True(task.Enabled);
            Assert.Equal(DateTime.Today.AddDays(14), viewModel.NextCheck);
            // NextCheck is a date at midnight, so it equals DateTime.Today plus 14 days; Single
            // also proves exactly one change message was sent.
            Assert.Equal(viewModel.NextCheck, _changes.Single().NextRun);

            // The next start reads the schedule back from the task and the settings file.
            var reloaded = new TaskSchedulerViewModel(_service, AppSettings.Load(_settings.SettingsPath),
                new Language(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", "en.json"), new CultureInfo("en-US")), _hub);
            Assert.Equal("Configured", reloaded.ActivePageName);
            Assert.Equal(DateTime.Today.AddDays(14), reloaded.NextCheck);
            // The time is written in the selected language, as the days are.
            Assert.Equal($"Every 2 weeks on {DateTime.Today.DayOfWeek} at 12:00 AM", reloaded.ScheduleSummary);

            // Removal deletes the task, clears the schedule in the settings file and publishes a
            // change with a null NextRun.
            viewModel.RemoveTaskCommand.Execute(null);

            Assert.Equal("NoTask", viewModel.ActivePageName);
            Assert.Null(TaskStore.Find("CheckDriveScanSchedule"));
            Assert.Null(AppSettings.Load(_settings.SettingsPath).ScheduledScan);
            Assert.Null(_changes.Last().NextRun);
        }

        [Fact]
        public void ScheduleCountsOnlyWithBothTaskAndStoredConfiguration()
        {
            // Weekly at 9:00 on three days, given with Sunday first.
            var configuration = new ScheduledScanConfiguration(1, new[] { DayOfWeek.Sunday, DayOfWeek.Wednesday, DayOfWeek.Saturday }, new TimeSpan(9, 0, 0));

            _settings.ScheduledScan = configuration;
            // Stored settings without a task do not count as a schedule.
            Assert.Equal("NoTask", CreateViewModel().ActivePageName);

            _settings.ScheduledScan = null;
            Assert.True(_service.CreateScheduledScanTask(configuration));
            // A task without stored settings does not count either.
            Assert.Equal("NoTask", CreateViewModel().ActivePageName);

            // With both, a week that starts on Monday puts Sunday last.
            _settings.ScheduledScan = configuration;
            var viewModel = CreateViewModel("en-GB");
            Assert.Equal("Configured", viewModel.ActivePageName);
            Assert.NotNull(viewModel.NextCheck);
            // en-GB writes the time in 24-hour form, 09:00, and the days are joined by commas with
            // "and" before the last.
            Assert.Equal("Every week on Wednesday, Saturday and Sunday at 09:00", viewModel.ScheduleSummary);
        }
    }
}
