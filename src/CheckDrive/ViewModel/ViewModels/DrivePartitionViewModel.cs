/*
 * Represents one logical partition and runs its check from start to result. The disk values are
 * copied in through UpdateDisk; their setters ignore zero or blank values once a real value is
 * known. A check goes from Scan, either straight to a deep second try or through the mode dialog,
 * into StartScan. StartScan subscribes to the shared scan service's events and queues a
 * configuration, and the event handlers act only on events whose Id matches it. When the scan
 * finishes, the handlers are removed, the exit code is turned into EntryStatus and dialogs, and
 * the results of batch scans are kept in the status until ShowBatchScanResult shows them.
 * Last-scan dates are stored in App.Settings under a key built from PNPDeviceID and Letter.
 */
using AlbeLix.Commands;
using AlbeLix.ViewModels;
using AbGui.Controls.Dialogs.AbMessageBox;
using AbLanguage;
using AbLanguage.Interface;
using AbLanguage.Model;
using AbLog.Commons.Interfaces;
using CheckDrive.Helpers;
using CheckDrive.Interfaces;
using CheckDrive.Model.Enums;
using CheckDrive.Model.Messages;
using CheckDrive.Model.Scan;
using CheckDrive.Services;
using CheckDrive.View.Dialogs;
using CheckDrive.ViewModel.Dialogs;
using Controller.SmartData;
using Easy.MessageHub;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using AbDefault;

namespace CheckDrive.ViewModel.ViewModels
{
    public class DrivePartitionViewModel : BaseViewModel
    {
        #region Fields

        private readonly IAbLog _log;
        private readonly ILanguage _language;
        private readonly IMessageHub _messageHub;
        private readonly IScanService _scanService;
        private readonly Dispatcher _dispatcher;
        private LogicalDisk _logicalDisk;
        private decimal _capacity;
        private decimal _freeCapacity;
        private string _fileSystem;
        private string _label;
        private int _progress;
        /// <summary>
        /// Configuration of the scan this partition started. Its Id is what filters the shared
        /// service events. It is set to null in ResetProperties and then assigned in StartScan, and
        /// ShowBatchScanResult reads it after the scan has finished.
        /// </summary>
        private ScanConfiguration _currentScanConfiguration;

        #endregion

        #region Properties

        private ScanEntryStatus _entryStatus = ScanEntryStatus.NotScanned;
        public ScanEntryStatus EntryStatus
        {
            get => _entryStatus;
            private set
            {
                // The last-scan displays are refreshed only when the status changes into one of
                // the three result states, because that is when a new check date may have been
                // stored.
                if (SetProperty(ref _entryStatus, value))
                {
                    if (_entryStatus == ScanEntryStatus.EverythingOK || _entryStatus == ScanEntryStatus.FoundProblems || _entryStatus == ScanEntryStatus.FoundAndFixedProblems)
                    {
                        InvokePropertyChanged(nameof(LastScan));
                        InvokePropertyChanged(nameof(LastScanString));
                        InvokePropertyChanged(nameof(LastScanTooltip));
                    }
                }
            }
        }

        /// <summary>
        /// Contains the estimated time of arrival
        /// </summary>
        private TimeSpan _eta = TimeSpan.MaxValue;
        /// <summary>
        /// TimeSpan.MaxValue means the time is unknown; ETAString then shows an empty string.
        /// </summary>
        public TimeSpan ETA
        {
            get => _eta;
            private set
            {
                if (SetProperty(ref _eta, value))
                {
                    InvokePropertyChanged(nameof(ETAString));
                }
            }
        }

        public int Progress
        {
            get => _progress;
            private set => SetProperty(ref _progress, value);
        }

        public DateTime? LastScan
        {
            get
            {
                // The key joins the device id and the letter with an underscore, so each partition
                // of the same device keeps its own date.
                var key = PNPDeviceID + "_" + Letter;
                if (App.Settings.LastScanDictionary.TryGetValue(key, out DateTime dateTime))
                {
                    return dateTime;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                var key = PNPDeviceID + "_" + Letter;
                // The stored time is DateTime.Now at the moment of assignment, and the settings
                // are saved to storage at once.
                App.Settings.LastScanDictionary[key] = DateTime.Now;
                App.Settings.Save();

                InvokePropertyChanged(nameof(LastScanString));
                InvokePropertyChanged(nameof(ShowLastScan));
                InvokePropertyChanged(nameof(LastScanTooltip));
            }
        }

        public decimal Capacity
        {
            get => _capacity;
            private set
            {
                // Reset values defaults to zero on scan
                if (value == 0 && _capacity > 0)
                {
                    return;
                }

                if (SetProperty(ref _capacity, value))
                {
                    InvokePropertyChanged(nameof(CapacityString));
                }
            }
        }

        public decimal FreeCapacity
        {
            get => _freeCapacity;
            private set
            {
                // Reset values defaults to zero on scan
                if (value == 0 && _freeCapacity > 0)
                {
                    return;
                }
                SetProperty(ref _freeCapacity, value);
            }
        }

        public string FileSystem
        {
            get => _fileSystem;
            private set
            {
                // Blank text keeps the previous value. Before any non-blank value arrives, the
                // field stays null.
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                SetProperty(ref _fileSystem, value);
            }
        }

        public string Label
        {
            get => _label;
            private set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                SetProperty(ref _label, value);
            }
        }

        public string Letter
        {
            // Letter, DriveType and PNPDeviceID read the current disk directly, so they only
            // refresh in the view when UpdateDisk is called with invokeProperties set.
            get => _logicalDisk.Name;
        }

        public int DriveType
        {
            get => _logicalDisk.DriveType;
        }

        public string PNPDeviceID
        {
            get => _logicalDisk.PNPDeviceID;
        }

        public bool ShowLastScan
        {
            get => LastScan.HasValue;
        }

        public string CapacityString
        {
            get => GetCapacityString();
        }

        public double FreePercentage
        {
            get
            {
                // Gives a fraction, not a percent: 200 free out of 500 gives 0.4. A capacity of
                // zero returns 0 instead of dividing, because decimal division by zero throws.
                if (Capacity > 0)
                {
                    return (double)(FreeCapacity / Capacity);
                }
                else
                {
                    return 0;
                }
            }
        }

        public string LastScanString
        {
            get => GetScanString(LastScan);
        }

        public string LastScanTooltip
        {
            get => GetScanTooltip(LastScan);
        }

        public string LetterString
        {
            get => string.Format(AbstractApplication.Language.GetTranslation("CheckDrive.Drive.Name"), Letter.ToUpper());
        }

        public string ETAString
        {
            // Empty while the ETA is unknown, and otherwise the default TimeSpan text.
            get => _eta == TimeSpan.MaxValue ? "" : _eta.ToString();
        }

        public ICommand ScanCommand { get; }
        public ICommand ShowBatchScanResultCommand { get; }

        public bool ScheduledScanRunning
        {
            // Read live from the service. Its change notice comes through the
            // ScheduledScanRunningChanged message.
            get => _scanService.ScheduledScanRunning;
        }

        #endregion

        #region Constructor

        public DrivePartitionViewModel(IAbLog log, ILanguage language, IMessageHub messageHub, IScanService scanService, Dispatcher dispatcher, LogicalDisk disk)
        {
            _log = log;
            _language = language;
            _messageHub = messageHub;
            _scanService = scanService;
            _dispatcher = dispatcher;

            // Runs before the commands and subscriptions exist, so only the setters' own notices
            // fire here.
            UpdateDisk(disk);

            _language.LanguageChanged += LanguageChanged;

            ScanCommand = new RelayCommand(Scan, CanScan);
            ShowBatchScanResultCommand = new RelayCommand(ShowBatchScanResult);

            SubscribeToMessages();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Runs fsutil to mark the volume as dirty, which makes Windows check it at the next start.
        /// The process is started without waiting for it to end, and its output is logged as it
        /// arrives through OutputHandler.
        /// </summary>
        public void SetDirtyBit()
        {
            _log?.Info("Setting dirty bit for partition '" + LetterString + "'");

            try
            {
                Process p = new Process();
                // The full path under the system directory is used rather than a lookup on PATH.
                p.StartInfo.FileName = Environment.SystemDirectory + @"\fsutil.exe";
                p.StartInfo.Arguments = "dirty set " + Letter;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardOutput = true;
                // Shell execution has to be off so that output and error can be redirected.
                p.StartInfo.UseShellExecute = false;
                p.OutputDataReceived += new DataReceivedEventHandler(OutputHandler);
                p.ErrorDataReceived += new DataReceivedEventHandler(OutputHandler);

                p.Start();
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();

                // Only a started fsutil records the last check date and the OK state.
                _scanService.SetLastScannedDateTime(this);
                EntryStatus = ScanEntryStatus.EverythingOK;
            }
            catch (Exception ex)
            {
                _log?.Error("Exception while setting dirty bit.", ex);
            }
        }

        public void StartBatchScan()
        {
            _log?.Info($"Start manual batch scan for drive: {Letter}");

            EntryStatus = ScanEntryStatus.NotScanned;
            // A batch scan without repair that is not deep; its result waits in EntryStatus until
            // ShowBatchScanResult runs.
            StartScan(new ScanConfiguration(this, ScanType.Batch, false, false));
        }

        public void Update(LogicalDisk disk, bool invokeProperties = false)
        {
            if (disk == null)
            {
                _log?.Warn("Update skipped due to missing logical disk");
                return;
            }

            UpdateDisk(disk, invokeProperties);
        }

        #endregion

        #region Private methods

        private void SubscribeToMessages()
        {
            _messageHub.Subscribe((ScheduledScanRunningChanged x) =>
            {
                InvokePropertyChanged(nameof(ScheduledScanRunning));
            });
        }

        private void UpdateDisk(LogicalDisk disk, bool invokeProperties = false)
        {
            _log?.Debug($"Updating DrivePartitionViewModel '{disk.Name}'");
            _logicalDisk = disk;

            // These values pass through the setters' guards, so zero or blank values never
            // overwrite known ones.
            Capacity = _logicalDisk.Size;
            FreeCapacity = _logicalDisk.FreeSpace;
            FileSystem = _logicalDisk.FileSystem;
            Label = _logicalDisk.Label;

            // The three identity properties have no setters that raise notices, so callers pass
            // true when the disk behind this item may have changed.
            if (invokeProperties)
            {
                InvokePropertyChanged(nameof(FreePercentage));
                InvokePropertyChanged(nameof(Letter));
                InvokePropertyChanged(nameof(DriveType));
                InvokePropertyChanged(nameof(PNPDeviceID));
            }
        }

        private void LanguageChanged(LanguageMeta newLanguage)
        {
            InvokePropertyChanged(nameof(CapacityString));
            InvokePropertyChanged(nameof(LetterString));
            InvokePropertyChanged(nameof(LastScanString));
            InvokePropertyChanged(nameof(LastScanTooltip));
        }

        private bool CanScan(object obj)
        {
            // Blocks a new check while this partition is starting or scanning, and while any
            // scheduled scan runs.
            return EntryStatus != ScanEntryStatus.Scanning && EntryStatus != ScanEntryStatus.Starting && !ScheduledScanRunning;
        }

        private void Scan(object obj)
        {
            // The check is refused while the status equals the enum's default value.
            if (EntryStatus == default(ScanEntryStatus))
            {
                _log?.Error($"Check cannot be started: {EntryStatus}");
                return;
            }

            // After a reported problem, a new check starts a deep scan at once, without the mode
            // dialog, as the second try.
            if (EntryStatus == ScanEntryStatus.FoundProblems)
            {
                StartScan(new ScanConfiguration(this, ScanType.Manual, false, true) { IsSecondTry = true });
                return;
            }

            // Scanning cannot reach here through the command, because CanScan blocks it, but a
            // direct call is still guarded.
            if (EntryStatus != ScanEntryStatus.Scanning)
            {
                ScanWithDetailedDialog();
            }
        }

        private void ScanWithDetailedDialog()
        {
            _dispatcher.Invoke(async () =>
            {
                var result = await AbMessageBox.ShowInternalAsync(new CheckModeDialog()
                {
                    DataContext = new CheckModeDialogViewModel()
                });

                // Cancel stops the check. Yes means repair, and any other result scans without
                // repair.
                if (result == MessageBoxResult.Cancel)
                {
                    _log?.Info("Scanning single drive cancelled by user");
                    return;
                }

                var doRepair = result == MessageBoxResult.Yes;

                StartScan(new ScanConfiguration(this, ScanType.Manual, doRepair, false));
            });
        }

        private void StartScan(ScanConfiguration sc)
        {
            // ETA, progress and status are cleared before the status moves to Starting.
            ResetProperties();
            EntryStatus = ScanEntryStatus.Starting;

            _currentScanConfiguration = sc;
            // Every scan adds these handlers again; they are removed when the scan ends.
            _scanService.OnScanProgressUpdated += OnScanProgressUpdated;
            _scanService.OnScanStarted += OnScanStarted;
            _scanService.OnScanFinished += OnScanFinished;
            // The service may run the scan later. The status stays Starting until OnScanStarted
            // receives the matching Id.
            _scanService.QueueScan(_currentScanConfiguration);
        }

        private void OnScanStarted(object sender, ScanConfiguration args)
        {
            // The service's events are shared by every partition that subscribed, so only this
            // scan's Id is acted on.
            if (args.Id == _currentScanConfiguration.Id)
            {
                EntryStatus = ScanEntryStatus.Scanning;
            }
        }

        private void OnScanProgressUpdated(NewLineReceivedEventArgs args)
        {
            if (args.Id == _currentScanConfiguration.Id)
            {
                _log?.Info(args.NewLine);

                // Progress only ever rises: a report of 35 after 40 keeps 40.
                if (Progress < args.ProgressAsPercent)
                {
                    Progress = args.ProgressAsPercent;
                }

                ETA = args.ETA;
            }
        }

        private void OnScanFinished(ScanConfiguration sc, (int exitCode, string scanLogPath) result)
        {
            if (sc.Id != _currentScanConfiguration.Id)
            {
                // Events from other scans are ignored, and the handlers stay subscribed for this
                // scan.
                return;
            }

            // The handlers are removed only when this partition's own scan finishes.
            _scanService.OnScanProgressUpdated -= OnScanProgressUpdated;
            _scanService.OnScanStarted -= OnScanStarted;
            _scanService.OnScanFinished -= OnScanFinished;

            int exitCode = result.exitCode;
            string scanLogFile = result.scanLogPath;

            _log?.Info($"Check finished. ({exitCode})");

            switch (exitCode)
            {
                // Only codes 0 and 1 record a check date and set a final status here. The other
                // codes get theirs below: from ShowManualScanResult for manual scans.
                case 0:
                    // no errors were found
                    // => all good
                    _scanService.SetLastScannedDateTime(sc.DrivePartitionViewModel);
                    EntryStatus = ScanEntryStatus.EverythingOK;
                    break;

                case 1:
                    // file system errors were found and repaired
                    // => all good
                    _scanService.SetLastScannedDateTime(sc.DrivePartitionViewModel);
                    EntryStatus = ScanEntryStatus.FoundAndFixedProblems;
                    break;

                case -1:
                    // check failed
                    break;

                case 2:
                    // some problems were found, no action was taken 
                    break;

                case 3:
                    // some problems were found and not fixed
                    break;
                default:
                    _log?.Info($"Unknown exit code received. See scan log: {Path.GetFileName(scanLogFile)}");
                    break;
            }

            // A manual result is handled right away. A batch result is kept in EntryStatus: codes
            // 0 and 1 keep the status set in the switch, codes 2 and 3 become FoundProblems, and
            // anything else, such as -1, resets to NotScanned.
            if (sc.ScanType == ScanType.Manual)
            {
                ShowManualScanResult(sc, exitCode);
            }
            else if (exitCode == 2 || exitCode == 3)
            {
                // A batch scan keeps the problems until its result is shown (ShowBatchScanResult).
                EntryStatus = ScanEntryStatus.FoundProblems;
            }
            else if (exitCode != 0 && exitCode != 1)
            {
                EntryStatus = ScanEntryStatus.NotScanned;
            }
        }

        private void ShowManualScanResult(ScanConfiguration sc, int exitCode)
        {
            switch (exitCode)
            {
                // no errors were found
                case 0:
                    _dispatcher.Invoke(async () =>
                    {
                        await AbMessageBox.ShowInternalAsync(new EverythingAllRightDialog()
                        {
                            DataContext = new EverythingAllRightDialogViewModel()
                        });
                    });
                    break;

                // file system errors were found and repaired
                case 1:
                    _dispatcher.Invoke(async () =>
                    {
                        await AbMessageBox.ShowInternalAsync(new ErrorsFoundAndFixedDialog()
                        {
                            DataContext = new ErrorsFoundAndFixedDialogViewModel()
                        });
                    });
                    break;

                // some problems were found, no action was taken
                // some problems were found and not fixed
                case 2:
                case 3:

                    // A deep scan that still finds problems records a date and keeps
                    // FoundProblems. A scan that is not deep offers the startup check instead.
                    if (sc.IsDeepScan)
                    {
                        _scanService.SetLastScannedDateTime(sc.DrivePartitionViewModel);
                        EntryStatus = ScanEntryStatus.FoundProblems;
                    }
                    else
                    {
                        ShowDirtyDialog(sc);
                    }

                    break;
            }

            // Set after the switch, so the status ends as NotScanned once the result is shown;
            // FoundProblems stays, so the next check starts the deep scan.
            if (EntryStatus != ScanEntryStatus.FoundProblems)
            {
                EntryStatus = ScanEntryStatus.NotScanned;
            }
        }

        private void ShowBatchScanResult(object obj)
        {
            // The stored batch status chooses which dialog to show; any other status shows
            // nothing.
            switch (EntryStatus)
            {
                // no errors were found
                case ScanEntryStatus.EverythingOK:
                    _dispatcher.Invoke(async () =>
                    {
                        await AbMessageBox.ShowInternalAsync(new EverythingAllRightDialog()
                        {
                            DataContext = new EverythingAllRightDialogViewModel()
                        });
                    });
                    break;

                // file system errors were found and repaired
                case ScanEntryStatus.FoundAndFixedProblems:
                    _dispatcher.Invoke(async () =>
                    {
                        await AbMessageBox.ShowInternalAsync(new ErrorsFoundAndFixedDialog()
                        {
                            DataContext = new ErrorsFoundAndFixedDialogViewModel()
                        });
                    });

                    break;

                // some problems were found, not fixed
                case ScanEntryStatus.FoundProblems:

                    // After a deep scan, the error dialog offers the startup check, and a Yes
                    // marks the volume as dirty.
                    if (_currentScanConfiguration.IsDeepScan)
                    {
                        _dispatcher.Invoke(async () =>
                        {
                            var result = await AbMessageBox.ShowInternalAsync(new ErrorDialog
                            {
                                DataContext = new ErrorDialogViewModel(_currentScanConfiguration.DrivePartitionViewModel)
                            });

                            if (result == MessageBoxResult.Yes)
                            {
                                SetDirtyBit();
                            }
                        });
                    }
                    else
                    {
                        ShowDirtyDialog(_currentScanConfiguration);
                    }

                    break;
            }

            // Runs as soon as the dialogs are dispatched, not after they close. A later Yes can
            // still set EverythingOK through SetDirtyBit.
            EntryStatus = ScanEntryStatus.NotScanned;
        }

        private void ShowDirtyDialog(ScanConfiguration sc)
        {
            _dispatcher.Invoke(async () =>
            {
                // A Yes marks the volume as dirty; any other answer resets the status to
                // NotScanned.
                var result = await AbMessageBox.ShowInternalAsync(new ScanAtStartupDialog
                {
                    DataContext = new ScanAtStartupDialogViewModel(sc.DrivePartitionViewModel)
                });

                if (result == MessageBoxResult.Yes)
                {
                    SetDirtyBit();
                }
                else
                {
                    EntryStatus = ScanEntryStatus.NotScanned;
                }
            });
        }

        private void OutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            // Called on background threads for each line of fsutil output. Data is null once the
            // stream ends.
            _log?.Info($"FSUtilOut: {outLine.Data}");
        }

        private void ResetProperties()
        {
            _currentScanConfiguration = null;
            ETA = TimeSpan.MaxValue;
            Progress = 0;
            EntryStatus = ScanEntryStatus.NotScanned;
        }

        private string GetScanTooltip(DateTime? scanDate)
        {
            if (!scanDate.HasValue)
            {
                return string.Empty;
            }

            // The format receives the long date ("D") and the short time ("t"), both in the
            // culture of the selected language.
            return string.Format(_language.GetTranslation("CheckDrive.DriveCheck.LastCheck.Tooltip"), scanDate.Value.ToString("D", AbstractApplication.Language.SelectedLanguage.CultureInfo), scanDate.Value.ToString("t", AbstractApplication.Language.SelectedLanguage.CultureInfo));
        }

        private string GetScanString(DateTime? scanDate)
        {
            if (!scanDate.HasValue)
            {
                return string.Empty;
            }

            // A short month and day, followed by the short time, in the culture of the selected
            // language.
            return scanDate.Value.ToString("MMM dd", AbstractApplication.Language.SelectedLanguage.CultureInfo) + " " + scanDate.Value.ToString("t", AbstractApplication.Language.SelectedLanguage.CultureInfo);
        }

        private string GetCapacityString()
        {
            // A capacity of zero shows a translated "not available" text instead of a size.
            if (Capacity == 0)
            {
                return _language.GetTranslation("CheckDrive.DriveInfo.Capacity.NotAvailable");
            }

            // The byte count is passed as a double and formatted by the helper from bytes upward.
            return DataSizeStringHelper.GetStringForDataSize((double)Capacity, DataSize.Byte);
        }

        #endregion
    }
}
