/*
 * Backs the dashboard: a sorted view of the controller's drive view models, a localized summary of
 * found and defective drives, the next scheduled scan time, and a toggle for the background guard
 * process. State arrives through message hub subscriptions and the language change event, each of
 * which refreshes the matching bound properties. The guard toggle starts or stops the process and
 * its scheduled task. While the toggle is on, a ten-second dispatcher timer polls the process and
 * switches the toggle off once the process is gone. The check-all command starts a batch scan on
 * every partition unless a scan is already in progress.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using AlbeLix.Commands;
using AlbeLix.Models;
using AlbeLix.ViewModels;
using AbLanguage;
using AbLanguage.Interface;
using AbLanguage.Model;
using CheckDrive.Helpers;
using CheckDrive.Interfaces;
using CheckDrive.Model;
using CheckDrive.Model.Enums;
using CheckDrive.Model.Messages;
using Easy.MessageHub;
using AbLog.Commons.Interfaces;

namespace CheckDrive.ViewModel.ViewModels
{
    public class DashboardViewModel : BaseViewModel
    {
        private readonly IAbLog                              _log;
        private readonly ILanguage                           _language;
        private readonly IMessageHub                         _messageHub;
        private readonly AppInformation                      _appInformation;
        private readonly AppSettings                         _appSettings;
        private readonly IScanService                        _scanService;
        private readonly ITaskSchedulerService               _taskSchedulerService;
        private readonly ControllerDriveViewModel            _controllerDriveViewModel;
        /// <summary>
        /// Polls the guard process only while the toggle is on. The constructor or the setter
        /// starts it, and the setter or the tick handler stops it.
        /// </summary>
        private readonly DispatcherTimer                     _timer;
        private readonly CollectionViewSource                _sortedDriveViewModels;
        private          string?                             _summaryText;
        private          DateTime?                           _nextCheck;
        private          bool                                _isBackgroundGuardActive;

        /// <summary>
        /// Only ever turns the flag off. It writes the field and raises the change itself instead
        /// of going through the setter, whose stop path would also try to stop the process and
        /// remove the task. The timer is stopped, so polling resumes only when the setter turns the
        /// guard on again.
        /// </summary>
        private          void CheckBackgroundGuardState(object? sender, EventArgs e)
        {
            if (!BackgroundGuardHelper.IsBackgroundGuardProcessRunning(_log))
            {
                _isBackgroundGuardActive = false;
                InvokePropertyChanged(nameof(IsBackgroundGuardActive));
                _timer.Stop();
            }
        }
        

        public string? SummaryText
        {
            get => _summaryText;
            private set => SetProperty(ref _summaryText, value);
        }

        public DateTime? NextCheck
        {
            get => _nextCheck;
            private set
            {
                // NextCheckText is derived from this value, so it is re-announced only when the
                // value actually changed.
                if (SetProperty(ref _nextCheck, value))
                    InvokePropertyChanged(nameof(NextCheckText));
            }
        }

        public bool IsBackgroundGuardActive
        {
            get => _isBackgroundGuardActive;
            set
            {
                // In the website build the setter only opens the tip screen and returns, so the
                // field stays as it was and no change is raised.
                if (IsWebsite)
                {
                    ((App)Application.Current).OpenTipScreen();
                    return;
                }
                    
                // Setting the current value again does nothing, so the process is not restarted or
                // stopped twice.
                if (_isBackgroundGuardActive != value)
                {
                    bool isOk = SetBackgroundGuardActive(value);
                    
                    if (isOk)
                    {
                        // The timer runs only after a successful start, and it is stopped after a
                        // successful stop.
                        if (value)
                            _timer.Start();
                        else
                            _timer.Stop();
                    }
                    
                    // A failed start leaves the toggle off, a failed stop leaves it on.
                    SetProperty(ref _isBackgroundGuardActive, isOk ? value : _isBackgroundGuardActive);
                }
            }
        }
        
        /// <summary>
        /// Formats with the full date and short time pattern of the selected language's culture. It
        /// is null when no scan is scheduled.
        /// </summary>
        public string? NextCheckText => NextCheck?.ToString("f", _language.SelectedLanguage.CultureInfo);

        public bool                   IsWebsite           => _appInformation.Purpose == Purpose.Website;
        public bool                   ScheduledScanRunning => _scanService.ScheduledScanRunning;
        /// <summary>
        /// Sorted ascending by DriveLetters. The sort is reapplied only when UpdateUIElements calls
        /// Refresh.
        /// </summary>
        public ICollectionView        SortedDriveViewModels => _sortedDriveViewModels.View;
        public ICommand               CheckAllDrivesCommand { get; }

        public DashboardViewModel(IAbLog                              log, ILanguage language, IMessageHub messageHub, AppInformation                      appInformation,
                                  AppSettings                         appSettings, IScanService scanService, ITaskSchedulerService taskSchedulerService,
                                  ControllerDriveViewModel            controllerDriveViewModel)
        {
            _log                      = log;
            _language                 = language;
            _messageHub               = messageHub;
            _appInformation           = appInformation;
            _appSettings              = appSettings;
            _scanService              = scanService;
            _taskSchedulerService     = taskSchedulerService;
            _controllerDriveViewModel = controllerDriveViewModel;

            _timer           = new DispatcherTimer { Interval = TimeSpan.FromSeconds(10) };
            _timer.Tick     += CheckBackgroundGuardState;

            _sortedDriveViewModels = new CollectionViewSource { Source = _controllerDriveViewModel.DriveViewModels };
            // The sort names its property by string, so it must match the drive view model's
            // DriveLetters property exactly.
            _sortedDriveViewModels.SortDescriptions.Add(new System.ComponentModel.SortDescription("DriveLetters", System.ComponentModel.ListSortDirection.Ascending));

            _language.LanguageChanged += OnLanguageChanged;
            // The returned flag is ignored; only the out value is used to seed NextCheck.
            _taskSchedulerService.IsTaskScheduled(out DateTime? next, ScheduledTaskType.ScheduledScan);

            // Reads the running state straight into the field, because the setter would try to
            // start or stop the process.
            _isBackgroundGuardActive = BackgroundGuardHelper.IsBackgroundGuardProcessRunning(_log);

            if (_isBackgroundGuardActive)
                _timer.Start();
            
            // Assigned through the setter so that NextCheckText is announced as well.
            NextCheck = next;

            CheckAllDrivesCommand =  new RelayCommand(CheckAllDrives, CanCheckAllDrives);
            
            SubscribeToMessages();

            // The drives are read before the dashboard is first shown, so their finished message
            // has gone out before this subscribes.
            UpdateSummaryText();
        }

        private void SubscribeToMessages()
        {
            _messageHub.Subscribe<DriveInitializationFinished>( _ => { UpdateUIElements();})   ;
            _messageHub.Subscribe<DriveUpdateFinished>( _ => { UpdateUIElements(); });
            _messageHub.Subscribe<TaskScheduleChanged>(OnTaskScheduleChanged);
            // The message content is not read, because the getter always asks the scan service.
            _messageHub.Subscribe<ScheduledScanRunningChanged>(_ => InvokePropertyChanged(nameof(ScheduledScanRunning)));
        }

        private void OnTaskScheduleChanged(TaskScheduleChanged msg)
        {
            // Schedule changes for other task types, such as the background guard task, leave
            // NextCheck as it is.
            if (msg.TaskType == ScheduledTaskType.ScheduledScan)
                NextCheck = msg.NextRun;
        }

        private void OnLanguageChanged(LanguageMeta newLanguage)
        {
            InvokePropertyChanged(nameof(NextCheckText));
            UpdateSummaryText();
        }
        
        private void UpdateSummaryText()
        {
            var driveCount = _controllerDriveViewModel.DriveViewModels.Count;
            var defectiveCount = _controllerDriveViewModel.DriveViewModels.Count(d => d.BadgeState == BadgeState.Defective);

            // Plural is chosen only for counts above one, so zero drives uses the Singular key.
            // For example, 3 drives with 1 defective gives DevicesFound.Plural and
            // Errors.Singular.
            var driveKey = $"CheckDrive.Dashboard.Summary.DevicesFound.{(driveCount > 1 ? "Plural" : "Singular")}";
            var baseText = _language.GetTranslation(driveKey);

            string errorText;
            if (defectiveCount == 0)
            {
                var key = $"CheckDrive.Dashboard.Summary.NoErrors.{(driveCount > 1 ? "Plural" : "Singular")}";
                errorText = _language.GetTranslation(key);
            }
            else
            {
                var key = $"CheckDrive.Dashboard.Summary.Errors.{(defectiveCount > 1 ? "Plural" : "Singular")}";
                errorText = _language.GetTranslation(key);
            }

            // The two translations are joined with a space before formatting, so any index
            // placeholders in either are filled from driveCount and defectiveCount.
            SummaryText = string.Format($"{baseText} {errorText}", driveCount, defectiveCount);
        }
        
        private bool CanCheckAllDrives(object obj)
        {
            // Disabled while any partition of any drive is in the Scanning state or while the
            // scheduled scan runs.
            return !(
                _controllerDriveViewModel.DriveViewModels.Any(x => x.DrivePartitionViewModels.Any(y => y.EntryStatus == ScanEntryStatus.Scanning)) 
                || ScheduledScanRunning);
        } 
        
        private void CheckAllDrives(object? obj)
        {
            _log?.Info("Start scanning all drives");
            // Drives are ordered by DriveLetters and partitions by Letter, so batch scans are
            // started in letter order.
            foreach (var driveViewModel in _controllerDriveViewModel.DriveViewModels.OrderBy(x => x.DriveLetters))
            {
                foreach (var partition in driveViewModel.DrivePartitionViewModels.OrderBy(x =>x.Letter))
                {
                    partition.StartBatchScan();
                }
            }
        }
        
        private bool SetBackgroundGuardActive(bool value)
        {
            if (value)
            {
                bool started = BackgroundGuardHelper.StartBackgroundGuardProcess(_log, _appInformation);
                // When StartWithWindows is set, the task is still created even if the process
                // failed to start. The result is true only if both the start and the task creation
                // succeeded.
                return _appSettings.BackgroundGuard.StartWithWindows
                    ? _taskSchedulerService.CreateBackgroundGuardTask() && started
                    : started;
            }

            // A null result from stopping the process or removing the task is counted as success.
            // Like starting, stopping returns whether it succeeded, not the new state.
            bool stopped = BackgroundGuardHelper.StopBackgroundGuardProcess(_log) ?? true;
            // Task removal is attempted even when stopping the process failed, because both
            // results are computed before they are combined.
            bool taskRemoved = _taskSchedulerService.RemoveTask(ScheduledTaskType.BackgroundGuard) ?? true;
            return stopped && taskRemoved;
        }
        
        private void UpdateUIElements()
        { 
            // Reapplies the sort to the current drive collection, then rebuilds the summary from
            // its counts.
            SortedDriveViewModels.Refresh();
            UpdateSummaryText();
        }
    }
}
