/*
 * Backs the scheduled-scan page, moving between the NoTask, Editing and Configured pages. The
 * schedule lives in two places, a task in the scheduler service and ScheduledScan in the app
 * settings, and LoadScheduledScan treats it as configured only when both exist. Saving and
 * removing change the service first, and touch the settings, the summary and the hub message only
 * after the service call succeeds. The summary text is rebuilt from the edited fields in the
 * selected language whenever the schedule loads or saves, or the language changes.
 */
using AlbeLix.Commands;
using AlbeLix.ViewModels;
using AbLanguage.Interface;
using CheckDrive.Helpers;
using CheckDrive.Interfaces;
using CheckDrive.Model;
using CheckDrive.Model.Enums;
using CheckDrive.Model.Messages;
using Easy.MessageHub;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace CheckDrive.ViewModel.ViewModels
{
    public class TaskSchedulerViewModel : BaseViewModel
    {
        private readonly ITaskSchedulerService _taskSchedulerService;
        private readonly AppSettings _appSettings;
        private readonly ILanguage _language;
        private readonly IMessageHub _messageHub;
        private TaskSchedulerPage _activePage;
        private string _scheduleSummary;
        private bool _isConfigured;
        private byte _weekInterval;
        private IEnumerable<DayOfWeek> _daysOfWeek;
        private TimeSpan _timeOfDay;
        private DateTime? _nextCheck;

        /// <summary>
        /// The key switches on IsConfigured: "CheckDrive.TaskScheduler.Edit.Title" when configured,
        /// the Create key otherwise. This is why IsConfigured re-announces EditTitle.
        /// </summary>
        public string EditTitle => _language.GetTranslation($"CheckDrive.TaskScheduler.{(IsConfigured ? "Edit" : "Create")}.Title");
        public bool IsConfigured
        {
            get => _isConfigured;
            private set
            {
                if (SetProperty(ref _isConfigured, value))
                {
                    InvokePropertyChanged(nameof(EditTitle));
                }
            }
        }
        public string ScheduleSummary
        {
            get => _scheduleSummary;
            private set => SetProperty(ref _scheduleSummary, value);
        }
        public TaskSchedulerPage ActivePage
        {
            get => _activePage;
            private set
            {
                if (SetProperty(ref _activePage, value))
                {
                    InvokePropertyChanged(nameof(ActivePageName));
                }
            }
        }
        public string ActivePageName => ActivePage.ToString();
        public byte WeekInterval
        {
            get => _weekInterval;
            set => SetProperty(ref _weekInterval, value, nameof(WeekInterval));
        }
        public IEnumerable<DayOfWeek> DaysOfWeek
        {
            get => _daysOfWeek;
            set => SetProperty(ref _daysOfWeek, value);
        }
        public TimeSpan TimeOfDay
        {
            get => _timeOfDay;
            set => SetProperty(ref _timeOfDay, value);
        }
        public DateTime? NextCheck
        {
            get => _nextCheck;
            private set
            {
                if (SetProperty(ref _nextCheck, value))
                {
                    InvokePropertyChanged(nameof(NextCheckText));
                }
            }
        }
        /// <summary>
        /// "f" is the culture's long date with short time; the text is null while no next run is
        /// known.
        /// </summary>
        public string NextCheckText => NextCheck?.ToString("f", _language.SelectedLanguage.CultureInfo);
        public DayOfWeek FirstDayOfWeek => _language.SelectedLanguage.CultureInfo.DateTimeFormat.FirstDayOfWeek;
        public ICommand AddTaskCommand { get; }
        public ICommand SaveTaskCommand { get; }
        public ICommand EditTaskCommand { get; }
        public ICommand CancelEditCommand { get; }
        public ICommand RemoveTaskCommand { get; }
        /// <summary>
        /// Loading runs before the page is chosen and before the commands exist.
        /// </summary>
        public TaskSchedulerViewModel(ITaskSchedulerService taskSchedulerService, AppSettings appSettings, ILanguage language, IMessageHub messageHub)
        {
            _taskSchedulerService = taskSchedulerService;
            _appSettings = appSettings;
            _language = language;
            _messageHub = messageHub;

            LoadScheduledScan();
            // The starting page follows what LoadScheduledScan found.
            ActivePage = IsConfigured ? TaskSchedulerPage.Configured : TaskSchedulerPage.NoTask;

            AddTaskCommand = new RelayCommand(AddTask);
            SaveTaskCommand = new RelayCommand(SaveTask, CanSaveTask);
            EditTaskCommand = new RelayCommand(EditTask);
            CancelEditCommand = new RelayCommand(CancelEdit);
            RemoveTaskCommand = new RelayCommand(RemoveTask, CanRemoveTask);

            _language.LanguageChanged += OnLanguageChanged;
        }

        /// <summary>
        /// With reset true, the &amp;&amp; stops before the service call, so nextCheck stays null
        /// and the fields get defaults: every week, today's weekday and the current time.
        /// </summary>
        private void LoadScheduledScan(bool reset = false)
        {
            DateTime? nextCheck = null;
            IsConfigured = !reset
                           && _taskSchedulerService.IsTaskScheduled(out nextCheck, ScheduledTaskType.ScheduledScan)
                           && _appSettings.ScheduledScan.HasValue;

            if (IsConfigured)
            {
                WeekInterval = _appSettings.ScheduledScan.Value.WeekInterval;
                DaysOfWeek = _appSettings.ScheduledScan.Value.DaysOfWeek;
                TimeOfDay = _appSettings.ScheduledScan.Value.TimeOfDay;
            }
            else
            {
                WeekInterval = 1;
                DaysOfWeek = new DayOfWeek[] { DateTime.Today.DayOfWeek };
                TimeOfDay = DateTime.Now.TimeOfDay;
            }

            // Copied after the branch so a reset or an unscheduled task clears any earlier next
            // run.
            NextCheck = nextCheck;

            UpdateSummary();
        }

        private bool SaveScheduledScan()
        {
            var scanConfiguration = new ScheduledScanConfiguration(WeekInterval, DaysOfWeek, TimeOfDay);
            var success = false;

            // A null from RemoveTask counts as success; only false stops here. The old task is
            // removed before the new one is made. If creation then fails, the settings, NextCheck
            // and the summary keep their old values.
            if (_taskSchedulerService.RemoveTask(ScheduledTaskType.ScheduledScan) != false
                && _taskSchedulerService.CreateScheduledScanTask(scanConfiguration, out DateTime? nextCheck))
            {
                _appSettings.ScheduledScan = scanConfiguration;
                _appSettings.Save();

                NextCheck = nextCheck;
                UpdateSummary();
                success = true;
                // Published only after the settings are saved, carrying the next run the service
                // reported.
                _messageHub.Publish(new TaskScheduleChanged(ScheduledTaskType.ScheduledScan, NextCheck));
            }

            return success;
        }

        private bool RemoveScheduledScan()
        {
            if (_taskSchedulerService.RemoveTask(ScheduledTaskType.ScheduledScan) != false)
            {
                _appSettings.ScheduledScan = null;
                _appSettings.Save();

                IsConfigured = false;
                _messageHub.Publish(new TaskScheduleChanged(ScheduledTaskType.ScheduledScan, null));
            }

            // False only when the removal failed while a schedule was configured.
            return !IsConfigured;
        }

        private void UpdateSummary()
        {
            // With an interval of 0 the previous summary is left as it was.
            if (WeekInterval == 0)
            {
                return;
            }

            // Key from the interval, e.g. 2 gives "CheckDrive.TaskScheduler.Summary.Every2Weeks".
            var weekIntervalText = _language.GetTranslation($"CheckDrive.TaskScheduler.Summary.Every{WeekInterval}Weeks");
            var andText = _language.GetTranslation("CheckDrive.TaskScheduler.Summary.DaysOfWeek.And");
            var sortedDaysOfWeek = DaysOfWeek;
            // When the culture's week does not start on Sunday, the first day is dropped and
            // Sunday appended: {Sunday, Monday, Wednesday} becomes Monday, Wednesday, Sunday.
            if (sortedDaysOfWeek.Contains(DayOfWeek.Sunday)
                && _language.SelectedLanguage.CultureInfo.DateTimeFormat.FirstDayOfWeek != DayOfWeek.Sunday)
            {
                sortedDaysOfWeek = sortedDaysOfWeek.Skip(1).Append(DayOfWeek.Sunday);
            }

            // Day names come from the selected culture and are joined with ", "; ReplaceLast is
            // then given that separator and the translated And text.
            var daysOfWeekText = string.Join(", ", sortedDaysOfWeek.Select((day) => _language.SelectedLanguage.CultureInfo.DateTimeFormat.GetDayName(day)))
                                       .ReplaceLast(", ", $" {andText} ", StringComparison.Ordinal);
            // Today's midnight plus TimeOfDay, formatted as the culture's short time.
            var timeOfDayText = new DateTime(DateTime.Today.Ticks).Add(TimeOfDay).ToString("t", _language.SelectedLanguage.CultureInfo);

            ScheduleSummary = _language.GetTranslation("CheckDrive.TaskScheduler.Summary.Template")
                                       .Format(weekInterval => weekIntervalText,
                                               daysOfWeek => daysOfWeekText,
                                               timeOfDay => timeOfDayText);
        }

        private void OnLanguageChanged(AbLanguage.Model.LanguageMeta newLanguage)
        {
            InvokePropertyChanged(nameof(EditTitle));
            InvokePropertyChanged(nameof(ScheduleSummary));
            InvokePropertyChanged(nameof(FirstDayOfWeek));
            InvokePropertyChanged(nameof(NextCheckText));
            // UpdateSummary rebuilds the text itself in the new language; the notices above cover
            // the properties that are read live.
            UpdateSummary();
        }

        #region Commands
        private void AddTask(object obj)
        {
            // Resets the fields to defaults instead of reusing the saved schedule, and
            // IsConfigured becomes false.
            LoadScheduledScan(true);
            ActivePage = TaskSchedulerPage.Editing;
        }
        /// <summary>
        /// Saving needs at least one weekday; null counts as none.
        /// </summary>
        private bool CanSaveTask(object obj) => DaysOfWeek?.Any() ?? false;
        private void SaveTask(object obj)
        {
            if (SaveScheduledScan())
            {
                IsConfigured = true;
                ActivePage = TaskSchedulerPage.Configured;
            }
        }
        private void EditTask(object obj)
        {
            // Keeps the current field values, so editing starts from the loaded schedule.
            ActivePage = TaskSchedulerPage.Editing;
        }
        private void CancelEdit(object obj)
        {
            // Reloads from the service and settings, discarding unsaved edits.
            LoadScheduledScan();
            ActivePage = IsConfigured ? TaskSchedulerPage.Configured : TaskSchedulerPage.NoTask;
        }
        private bool CanRemoveTask(object obj) => IsConfigured;
        private void RemoveTask(object obj)
        {
            if (RemoveScheduledScan())
            {
                ActivePage = TaskSchedulerPage.NoTask;
            }
        }
        #endregion
    }
}
