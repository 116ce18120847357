/*
 * Adds the app's own settings to the shared settings page. Each property reads and writes
 * App.Settings, saves at once and raises its change notice. StartWithWindows also keeps the
 * background guard's scheduled task in step when that process is running. The system information
 * command wraps the base command so the scan log files are attached before it runs.
 */
using AlbeLix.Commands;
using AlbeLix.ViewModels;
using AbDefault.ViewModel.ViewModels.Settings;
using AbLog.Commons.Interfaces;
using CheckDrive.Helpers;
using PrinoTia;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using CheckDrive.Interfaces;
using CheckDrive.Model.Enums;
using System.IO;
using AbDefault;

namespace CheckDrive.ViewModel.ViewModels
{
    public class SettingsViewModel : SettingsViewModelBase
    {
        private readonly ITaskSchedulerService _taskSchedulerService;
        public ObservableCollection<int> RefreshIntervals { get; }
        public bool StartWithWindows
        {
            get => App.Settings.BackgroundGuard.StartWithWindows;
            set
            {
                // With the guard running, turning the option off removes the task (a null result
                // counts as success) and turning it on creates the task; the setting is saved only
                // when that succeeds. Without the guard, only the setting is stored.
                if (BackgroundGuardHelper.IsBackgroundGuardProcessRunning(Logger))
                {
                    var success = !value
                                ? _taskSchedulerService.RemoveTask(ScheduledTaskType.BackgroundGuard) ?? true
                                : _taskSchedulerService.CreateBackgroundGuardTask();

                    if (success)
                    {
                        App.Settings.BackgroundGuard.StartWithWindows = value;
                        App.Settings.Save();
                        InvokePropertyChanged();
                    }
                }
                else
                {
                    App.Settings.BackgroundGuard.StartWithWindows = value;
                    App.Settings.Save();
                    InvokePropertyChanged();
                }
            }
        }
        public bool ShowReminderNotification
        {
            get => App.Settings.BackgroundGuard.ShowReminderNotification;
            set
            {
                App.Settings.BackgroundGuard.ShowReminderNotification = value;
                App.Settings.Save();
                InvokePropertyChanged();
            }
        }
        public bool ShowSmartDataWarning
        {
            get => App.Settings.BackgroundGuard.ShowSmartDataWarning;
            set
            {
                App.Settings.BackgroundGuard.ShowSmartDataWarning = value;
                App.Settings.Save();
                InvokePropertyChanged();
            }
        }
        public int SelectedRefreshInterval
        {
            // The setting holds seconds and the list offers minutes: 30 minutes is stored as 1800,
            // and a stored 1830 reads back as 30 through integer division.
            get => App.Settings.BackgroundGuard.SmartDataCheckInterval / 60;
            set
            {
                App.Settings.BackgroundGuard.SmartDataCheckInterval = value * 60;
                App.Settings.Save();
                InvokePropertyChanged();
            }
        }
        public bool ShowFahrenheit
        {
            get => App.Settings.ShowFahrenheit;
            set
            {
                App.Settings.ShowFahrenheit = value;
                App.Settings.Save();
                InvokePropertyChanged();
            }
        }

        public ICommand CollectSystemInformationCommand { get; }

        public SettingsViewModel(IAbLog log, ITaskSchedulerService taskSchedulerService)
            : base(AbDefault.AbstractApplication.AppInformation,
                   App.Settings,
                   log,
                   AbDefault.AbstractApplication.Language,
                   PrinoTiaFacade.GetUserEmail())
        {
            _taskSchedulerService = taskSchedulerService;

            // The intervals offered, in minutes.
            RefreshIntervals = new ObservableCollection<int>(new List<int>
            {
                15,
                30,
                45,
                60,
                120
            });

            // Hides the base command of the same name. Its CanExecute is the base command's, and
            // its Execute adds the log files first.
            CollectSystemInformationCommand = new RelayCommand((p) => CollectSystemInformation(), CanCollectSystemInformation);
        }

        private bool CanCollectSystemInformation(object obj) => base.CollectSystemInformationCommand.CanExecute(null);

        /// <summary>
        /// Order matters: the files must be in AdditionalLogFiles before the base command runs.
        /// </summary>
        private void CollectSystemInformation()
        {
            SetAdditionalLogfiles();
            base.CollectSystemInformationCommand.Execute(null);
        }

        /// <summary>
        /// Clears the list first so files from an earlier run are not repeated. A failure is logged
        /// and swallowed, so collection still goes on with whatever the list holds.
        /// </summary>
        private void SetAdditionalLogfiles()
        {
            try
            {
                AdditionalLogFiles.Clear();
                AdditionalLogFiles.AddRange(GatherScanLogFiles());
            }
            catch (Exception ex)
            {
                Logger.Error("Error while adding additional files to SystemInformation.zip", ex);
            }
        }

        private List<string> GatherScanLogFiles()
        {
            var path = ScanLogsHelper.GetScanLogFolder();
            var directoryInfo = new DirectoryInfo(path);

            // A missing folder gives an empty list; GetFiles returns only the folder's top-level
            // files, as full paths.
            return (directoryInfo.Exists ? directoryInfo.GetFiles() : Array.Empty<FileInfo>())
                .Select((fi) => fi.FullName).ToList();
        }
    }
}
