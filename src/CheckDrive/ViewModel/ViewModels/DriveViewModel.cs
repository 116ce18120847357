/*
 * Presents one physical drive to the dashboard: capacity, space use, partitions, SMART attributes,
 * temperature, life, a health verdict and a badge. The constructor builds everything from a Drive
 * object. UpdateDrive later merges a fresh Drive with the same device id into the existing
 * partition list and figures. Health is taken from Life where the helper can classify it, and
 * otherwise from thresholds on SMART attributes. The badge combines the partitions' scan status
 * with that health result and is re-evaluated when the message hub reports initialization or scan
 * events.
 */
using AlbeLix.Commands;
using AlbeLix.Models;
using AlbeLix.ViewModels;
using AbDefault;
using AbGui.Controls.Dialogs.AbMessageBox;
using AbLanguage;
using AbLanguage.Model;
using AbLog.Commons.Interfaces;
using CheckDrive.Helpers;
using CheckDrive.Model.Enums;
using CheckDrive.Model.Messages;
using CheckDrive.View.Dialogs;
using CheckDrive.ViewModel.Dialogs;
using Controller.SmartData;
using Easy.MessageHub;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace CheckDrive.ViewModel.ViewModels
{
    /// <summary>
    /// Holds the Drive it was built from; derived values live in backing fields that the private
    /// setters refresh, so bindings are notified only through those setters or explicit
    /// InvokePropertyChanged calls.
    /// </summary>
    public class DriveViewModel : BaseViewModel
    {
        #region Services
        private readonly IAbLog _log;
        private readonly IMessageHub _messageHub;
        private readonly AppInformation _appInformation;
        private readonly Func<LogicalDisk, DrivePartitionViewModel> _drivePartitionFactory;
        private readonly Func<SmartAttribute, SmartAttributeViewModel> _smartAttributeFactory;
        #endregion Services

        #region Fields
        /// <summary>
        /// Static, so one lock object is shared by every instance; it is the lock WPF takes around
        /// SmartAttributeViewModels once collection synchronization is enabled in the constructor.
        /// </summary>
        private static readonly object _smartLock = new object();
        /// <summary>
        /// int.MinValue means no temperature has been parsed yet; InitSmartAttributeViewModels
        /// tests this value to decide whether the airflow temperature may fill in.
        /// </summary>
        private int _temperature = int.MinValue;
        private Drive _drive;
        private BadgeState _badgeState;
        private SmartDataHealthResult _healthResult = SmartDataHealthResult.Unavailable;
        private string _driveLetters;
        private decimal _driveCapacity;
        private int _life;
        private string _filesystems;
        private double _freeSpace;
        private double _usedSpace;
        private int _percentageFreeSpace;
        private int _percentageUsedSpace;
        private int _visiblePartitions;
        private CollectionViewSource _smartAttributeViewSource;
        #endregion Fields

        #region Properties
        public int VisiblePartitions
        {
            get => _visiblePartitions;
            private set
            {
                // HiddenPartitions is computed from this value, so its notification is raised
                // here, and only when SetProperty reports a real change.
                if (SetProperty(ref _visiblePartitions, value))
                    InvokePropertyChanged(nameof(HiddenPartitions));
            }
        }

        public int PercentageFreeSpace
        {
            get => _percentageFreeSpace;
            private set => SetProperty(ref _percentageFreeSpace, value);
        }

        public int PercentageUsedSpace
        {
            get => _percentageUsedSpace;
            private set
            {
                // The free percentage is always stored as the complement of the used percentage,
                // e.g. 73 used gives 27 free; this setter is the only place the free percentage is
                // assigned.
                SetProperty(ref _percentageUsedSpace, value);
                PercentageFreeSpace = 100 - PercentageUsedSpace;
            }
        }

        public string UsedSpaceString => DataSizeStringHelper.GetStringForDataSize(UsedSpace, DataSize.GByte);

        public string FreeSpaceString => DataSizeStringHelper.GetStringForDataSize(FreeSpace, DataSize.GByte);


        public double FreeSpace
        {
            get => _freeSpace;
            private set
            {
                // FreeSpaceString is derived from FreeSpace, so it is re-announced on every
                // assignment, even an unchanged one.
                SetProperty(ref _freeSpace, value);
                InvokePropertyChanged(nameof(FreeSpaceString));
            }
        }

        public double UsedSpace
        {
            get => _usedSpace;
            private set
            {
                SetProperty(ref _usedSpace, value);
                InvokePropertyChanged(nameof(UsedSpaceString));
            }
        }

        public string FileSystems
        {
            get => _filesystems;
            private set => SetProperty(ref _filesystems, value);
        }

        /// <summary>
        /// Whether the user opened the drive's dashboard tile; the tile is made again with it when
        /// the list is refreshed.
        /// </summary>
        public bool IsExpanded { get; set; }

        public int Life
        {
            get => _life;
            private set
            {
                // Only a changed value is written to the persisted per-device dictionary, keyed by
                // PnpDeviceId.
                if (SetProperty(ref _life, value))
                {
                    App.Settings.DeviceLifeDictionary[PnpDeviceId] = _life;
                }
            }
        }

        public int Temperature
        {
            get => _temperature;
            set => SetProperty(ref _temperature, value);
        }

        /// <summary>
        /// Filled by InitSmartAttributeViewModels and thinned by FilterSmartData; an empty
        /// collection makes the health result Unavailable.
        /// </summary>
        public ObservableCollection<SmartAttributeViewModel> SmartAttributeViewModels { get; set; } = new();

        public string DriveCapacityString => DataSizeStringHelper.GetStringForDataSize((double)DriveCapacity, DataSize.GByte);

        public decimal DriveCapacity
        {
            get => _driveCapacity;
            private set => SetProperty(ref _driveCapacity, value);
        }

        public string DriveLetters
        {
            get => _driveLetters;
            private set => SetProperty(ref _driveLetters, value);
        }

        public SmartDataHealthResult HealthResult
        {
            get => _healthResult;
            set => SetProperty(ref _healthResult, value);
        }

        public ObservableCollection<DrivePartitionViewModel> DrivePartitionViewModels { get; private set; }

        public CollectionViewSource SmartAttributeViewSource
        {
            get => _smartAttributeViewSource;
            private set => SetProperty(ref _smartAttributeViewSource, value);
        }

        public BadgeState BadgeState
        {
            get => _badgeState;
            set => SetProperty(ref _badgeState, value);
        }

        /// <summary>
        /// These read through _drive, which UpdateDrive replaces only in debug mode, so they
        /// otherwise keep the values of the Drive passed to the constructor.
        /// </summary>
        public string PnpDeviceId => _drive.PNPDeviceID;

        public string ProductName => _drive.Name;

        public int TotalPartitions => _drive.PartitionCount;

        /// <summary>
        /// Counts partitions the drive reports but that got no view model because their name was
        /// blank, e.g. PartitionCount 3 with two named disks gives 1.
        /// </summary>
        public int HiddenPartitions => TotalPartitions - VisiblePartitions;

        public bool IsSsd => _drive.IsSSD;

        public string Interface => _drive.InterfaceType;

        public bool IsWebsite =>
            _appInformation.Purpose == Purpose.Website;
        #endregion Properties


        #region Commands
        public ICommand NavigateToDriveInfoCommand { get; }

        public ICommand ShowHealthDataCommand { get; }
        #endregion Commands

        #region Constructors

        public DriveViewModel(
            IAbLog log,
            IMessageHub messageHub,
            AppInformation appInformation,
            Func<LogicalDisk, DrivePartitionViewModel> drivePartitionFactory,
            Func<SmartAttribute, SmartAttributeViewModel> smartAttributeFactory,
            Drive drive)
        {
            _log = log;
            _messageHub = messageHub;
            _appInformation = appInformation;
            _drivePartitionFactory = drivePartitionFactory;
            _smartAttributeFactory = smartAttributeFactory;

            _drive = drive;

            // Converts bytes to GiB with the divisor 1,073,741,824 (that product still fits in an
            // int) and rounds to two places. DriveCapacity is set only here, before any binding
            // reads it.
            DriveCapacity = Math.Round(_drive.Size / (1024 * 1024 * 1024), 2);
            InvokePropertyChanged(nameof(IsSsd));
            InvokePropertyChanged(nameof(Interface));

            // The SMART view models must exist before the view source and health result are built
            // from them on the next two lines.
            InitSmartAttributeViewModels(_drive.SmartAttributes);
            FilterSmartData();
            UpdateSmartAttributeViewSource();

            InitPartitionViewModels(_drive.LogicalDisks);

            CalculateSpace(_drive);

            // Lets WPF bindings observe changes to SmartAttributeViewModels made on other threads,
            // locking on _smartLock.
            BindingOperations.EnableCollectionSynchronization(SmartAttributeViewModels, _smartLock);

            // A value persisted for this device id wins over the drive's reported life. It is
            // written to the backing field, so it raises no change notification and its entry
            // keeps the saved value; only without one does Life store the reported value.
            var hasSavedValue = App.Settings.DeviceLifeDictionary.TryGetValue(this.PnpDeviceId, out var savedValue);
            if (hasSavedValue)
            {
                _life = savedValue;
            }
            else
            {
                Life = _drive.Life;
            }

            // Re-announces Life when the UI language changes, so bindings that format it are
            // refreshed.
            AbstractApplication.Language.LanguageChanged += delegate (LanguageMeta newLanguage)
            {
                InvokePropertyChanged(nameof(Life));
            };

            SubscribeToMessages();

            // The command's string argument is ignored; NavigateToDriveInfo only publishes
            // SelectDrive with this drive's device id.
            NavigateToDriveInfoCommand = new RelayCommandGeneric<string>(NavigateToDriveInfo);
            ShowHealthDataCommand = new RelayCommand(ShowHealthData);
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Removes view models whose Type is Undefined and logs each one by HexId. Public so the
        /// list can be filtered again after construction.
        /// </summary>
        public void FilterSmartData()
        {
            if (SmartAttributeViewModels == null)
                return;

            var toRemove = SmartAttributeViewModels.Where(x => x.Type == SmartAttributeType.Undefined).ToList();
            if (toRemove.Count > 0)
            {
                foreach (var item in toRemove)
                {
                    SmartAttributeViewModels.Remove(item);
                    _log?.Debug($"Removed smart attribute '{item.HexId}' as type is 'undefined' from drive '{ProductName}'");
                }
            }
            else
            {
                _log?.Debug($"Nothing to remove from drive '{ProductName}'");
            }
        }

        /// <summary>
        /// Each call creates a new CollectionViewSource, so bindings receive a new view through
        /// SetProperty, and the filter is attached to that new instance. The health result is
        /// recomputed at the end.
        /// </summary>
        public void UpdateSmartAttributeViewSource()
        {
            SmartAttributeViewSource = new CollectionViewSource { Source = SmartAttributeViewModels };
            SmartAttributeViewSource.Filter += SmartAttributeViewSource_Filter;

            UpdateSmartHealthDataResult(_drive);
        }

        public void UpdateDrive(Drive drive)
        {
            // An update for another device is logged and ignored, so one view model never takes on
            // a different drive's data.
            if (drive.PNPDeviceID != PnpDeviceId)
            {
                _log?.Warn($"Skipping updating drive {PnpDeviceId} with drive {drive.PNPDeviceID}");
                return;
            }

            // Outside debug mode the original Drive is kept; only its partitions, space and life
            // are refreshed from the argument.
            if (AbstractApplication.AppInformation.DebugMode)
            {
                _drive = drive;
                InvokePropertyChanged(nameof(IsSsd));
                InvokePropertyChanged(nameof(Interface));
            }

            // Partitions are refreshed before the badge because UpdateBadgeStatus reads each
            // partition's EntryStatus.
            UpdatePartitionViewModels(drive.LogicalDisks);

            UpdateBadgeStatus();

            CalculateSpace(drive);

            // Assigning through the property persists the new life to settings when it differs
            // from the current value.
            Life = drive.Life;
        }
        #endregion Methods

        private void SubscribeToMessages()
        {
            _messageHub.Subscribe<DriveInitializationFinished>(_ =>
            {
                // Health is recomputed before the badge because UpdateBadgeStatus reads
                // HealthResult.
                UpdateSmartHealthDataResult(_drive);
                UpdateBadgeStatus();
            });

            _messageHub.Subscribe<ScanStarted>(_ =>
            {
                UpdateBadgeStatus();
            });

            _messageHub.Subscribe<ScanFinished>(_ =>
            {
                UpdateBadgeStatus();
            });
        }

        private void NavigateToDriveInfo(string view)
        {
            _messageHub.Publish(new SelectDrive(PnpDeviceId));
        }

        /// <summary>
        /// For the Website purpose the tip screen is opened instead of the dialog.
        /// </summary>
        private void ShowHealthData(object obj)
        {
            if (IsWebsite)
            {
                (Application.Current as App).OpenTipScreen();
                return;
            }

            // The task returned by the async lambda is not awaited, so this method returns without
            // waiting for the dialog to close.
            Application.Current.Dispatcher.Invoke(async () =>
            {
                await AbMessageBox.ShowInternalAsync(new HealthDataDialog
                {
                    DataContext = new HealthDataDialogViewModel(this)
                });
            });
        }

        /// <summary>
        /// A null list is logged and leaves the collection empty, which later yields an Unavailable
        /// health result.
        /// </summary>
        private void InitSmartAttributeViewModels(System.Collections.Generic.List<SmartAttribute> smartAttributes)
        {
            if (smartAttributes == null)
            {
                _log?.Error("disk.Drive.SmartAttributes is null");

                return;
            }

            foreach (var smartAttribute in smartAttributes.Where(x => x.Type != SmartAttributeType.Undefined))
            {
                SmartAttributeViewModels.Add(_smartAttributeFactory.Invoke(smartAttribute));

                // The attribute Id is cast to SmartAttributeType for these checks, while the Where
                // filter above tests Type. A raw value that int.TryParse rejects only logs a
                // warning and leaves Temperature unchanged.
                if ((SmartAttributeType)smartAttribute.Id == SmartAttributeType.Temperature && int.TryParse(smartAttribute.RawValue, out var temperature))
                    Temperature = temperature;
                else if ((SmartAttributeType)smartAttribute.Id == SmartAttributeType.Temperature)
                    _log?.Warn($"Could not convert raw temperature value ({smartAttribute.RawValue})");
                // The airflow reading is used only while no temperature has been parsed, so list
                // order matters. With airflow "38" first and temperature "41" later, the result is
                // 41; with temperature "41" first, the airflow value is never used.
                if (Temperature == int.MinValue)
                {
                    if ((SmartAttributeType)smartAttribute.Id == SmartAttributeType.AirflowTemperature && int.TryParse(smartAttribute.RawValue, out var airflowTemperature))
                        Temperature = airflowTemperature;
                    else if ((SmartAttributeType)smartAttribute.Id == SmartAttributeType.AirflowTemperature)
                        _log?.Warn($"Could not convert raw airflow temperature value ({smartAttribute.RawValue})");
                }
            }
        }

        private void InitPartitionViewModels(System.Collections.Generic.IEnumerable<LogicalDisk> logicalDisks)
        {
            // Disks with a blank name get no view model and count as hidden partitions. The
            // remaining view models are sorted by Letter only here; UpdatePartitionViewModels
            // appends new ones at the end.
            var partitionViewModels = logicalDisks
                .Where(x => !string.IsNullOrWhiteSpace(x.Name))
                .Select(x => _drivePartitionFactory.Invoke(x))
                .OrderBy(x => x.Letter)
                .ToList();
            DrivePartitionViewModels = new ObservableCollection<DrivePartitionViewModel>(partitionViewModels);
            // DrivePartitionViewModels is an auto-property, so its change must be raised by hand.
            this.InvokePropertyChanged(nameof(DrivePartitionViewModels));

            // Joined in list order with ", ", e.g. two partitions lettered A and B give "A, B".
            DriveLetters = string.Join(", ", DrivePartitionViewModels.Select(e => e.Letter));
            FileSystems = string.Join(", ", DrivePartitionViewModels.Select(e => e.FileSystem));
            VisiblePartitions = DrivePartitionViewModels.Count;
        }

        /// <summary>
        /// Merges in place rather than rebuilding, so existing partition view models and their scan
        /// status survive an update. A view model is matched to a disk by comparing Letter with the
        /// disk's Name using ordinal, case-sensitive Equals.
        /// </summary>
        private void UpdatePartitionViewModels(System.Collections.Generic.IEnumerable<LogicalDisk> logicalDisks)
        {
            var namedLogicalDisks = logicalDisks
                .Where(x => !string.IsNullOrWhiteSpace(x.Name))
                .ToList();

            // First removes view models whose letter no longer matches any named disk.
            var toRemove = DrivePartitionViewModels.Where(x => !namedLogicalDisks.Any(y => y.Name.Equals(x.Letter))).ToList();
            foreach (var item in toRemove)
            {
                DrivePartitionViewModels.Remove(item);
            }

            foreach (var vm in DrivePartitionViewModels)
            {
                // Every view model left here has a matching disk, because unmatched ones were
                // removed above, so FirstOrDefault finds a disk.
                vm.Update(namedLogicalDisks.FirstOrDefault(x => x.Name.Equals(vm.Letter)), true);
            }

            // The query is lazy, so Any runs against the collection as it grows. A disk name that
            // appears twice is therefore added only once.
            var toAdd = namedLogicalDisks.Where(x => !DrivePartitionViewModels.Any(y => y.Letter.Equals(x.Name)));
            foreach (var item in toAdd)
            {
                _log?.Debug($"Creating new {nameof(DrivePartitionViewModel)} from Logical Disk '{item.Name}'");
                DrivePartitionViewModels.Add(_drivePartitionFactory.Invoke(item));
            }
            // Raised even though the collection instance is unchanged, matching the notification
            // sent after initialization.
            this.InvokePropertyChanged(nameof(DrivePartitionViewModels));

            DriveLetters = string.Join(", ", DrivePartitionViewModels.Select(e => e.Letter));
            FileSystems = string.Join(", ", DrivePartitionViewModels.Select(e => e.FileSystem));
            VisiblePartitions = DrivePartitionViewModels.Count;
        }

        /// <summary>
        /// Sums free space over all logical disks, including unnamed ones that have no view model.
        /// Used space is the drive size minus that sum, and both are converted to GiB.
        /// </summary>
        private void CalculateSpace(Drive drive)
        {
            decimal totalSizeRemaining = 0;
            foreach (var disk in drive.LogicalDisks)
            {
                totalSizeRemaining += disk.FreeSpace;
            }

            FreeSpace = (double)(totalSizeRemaining / (1024 * 1024 * 1024));
            UsedSpace = (double)((drive.Size - totalSizeRemaining) / (1024 * 1024 * 1024));
            // The decimal ratio is truncated by the int cast: size 1000 with 245 free gives 75.5,
            // stored as 75 used and 25 free. A size of 0 gives 0 used and 100 free instead of
            // dividing by zero.
            PercentageUsedSpace = drive.Size == 0 ? 0 : (int)((drive.Size - totalSizeRemaining) / drive.Size * 100);
        }

        /// <summary>
        /// Checks in priority order: any partition Scanning, then any Starting, then a Bad health
        /// result, then Unknown. Unavailable and Good both fall through to Ready.
        /// </summary>
        private void UpdateBadgeStatus()
        {
            if (DrivePartitionViewModels.Any(x => x.EntryStatus == ScanEntryStatus.Scanning))
            {
                BadgeState = BadgeState.Running;
            }
            else if (DrivePartitionViewModels.Any(x => x.EntryStatus == ScanEntryStatus.Starting))
            {
                BadgeState = BadgeState.Starting;
            }
            else if (HealthResult == SmartDataHealthResult.Bad)
            {
                BadgeState = BadgeState.Defective;
            }
            else if (HealthResult == SmartDataHealthResult.Unknown)
            {
                BadgeState = BadgeState.Unknown;
            }
            else
            {
                BadgeState = BadgeState.Ready;
            }
        }

        private void UpdateSmartHealthDataResult(Drive drive)
        {
            // With no attributes the result is Unavailable, and Life is not consulted.
            if (!SmartAttributeViewModels.Any())
            {
                HealthResult = SmartDataHealthResult.Unavailable;
                return;
            }

            State healthState;
            // Life is tried first; the attribute thresholds are used only when the helper returns
            // Unknown for it.
            healthState = HealthStateHelper.GetState(Life);
            if (healthState == State.Unknown && SmartAttributeViewModels.Any())
            {
                healthState = CalculateDriveStateUsingAttributes(SmartAttributeViewModels.ToList());
            }

            switch (healthState)
            {
                // Medium is grouped with the good states, so a drive that only passes the warning
                // thresholds still reports Good.
                case State.Medium:
                case State.Good:
                case State.Excellent:
                case State.Optimum:
                case State.Ok:
                    HealthResult = SmartDataHealthResult.Good;
                    break;
                case State.Critical:
                case State.Bad:
                case State.NotOk:
                    HealthResult = SmartDataHealthResult.Bad;
                    break;
                default:
                    HealthResult = SmartDataHealthResult.Unknown;
                    break;
            }
        }

        /// <summary>
        /// Only the seven attribute types listed below are shown in the view; any item that is not
        /// a SmartAttributeViewModel is rejected.
        /// </summary>
        private void SmartAttributeViewSource_Filter(object sender, FilterEventArgs e)
        {
            if (e.Item is not SmartAttributeViewModel currentSmartAttribute)
            {
                e.Accepted = false;
                return;
            }

            switch ((SmartAttributeType)currentSmartAttribute.Id)
            {
                case SmartAttributeType.PowerOnHoursCount:
                case SmartAttributeType.PowerCycleCount:
                case SmartAttributeType.SsdLife:
                case SmartAttributeType.Temperature:
                case SmartAttributeType.RemainingLife:
                case SmartAttributeType.TotalLbasWritten:
                case SmartAttributeType.TotalLbasRead:
                    e.Accepted = true;
                    break;
                default:
                    e.Accepted = false;
                    break;
            }
        }
        /// <summary>
        /// Each nested check returns true when an attribute of that type is out of range. Bad:
        /// remaining life below 50, LBAs written above 250, uncorrectable error count above 200, or
        /// uncorrectable sector count above 200. Failing that, Medium uses the limits 100, 200, 100
        /// and 100. Otherwise the result is Unknown.
        /// </summary>
        private State CalculateDriveStateUsingAttributes(System.Collections.Generic.List<SmartAttributeViewModel> smartAttributeViewModels)
        {
            State state;
            if (smartAttributeViewModels.Exists(
                    delegate (SmartAttributeViewModel attribute)
                    {
                        if (attribute.Type != SmartAttributeType.RemainingLife || attribute.Value >= 50)
                        {
                            if (attribute.Type != SmartAttributeType.TotalLbasWritten || attribute.Value <= 250)
                            {
                                if (attribute.Type != SmartAttributeType.UncorrectableErrorCount || attribute.Value <= 200)
                                {
                                    return attribute.Type == SmartAttributeType.UncorrectableSectorCount && attribute.Value > 200;
                                }
                            }
                        }
                        return true;
                    }))
            {
                state = State.Bad;
            }
            else
            {
                // Example: remaining life 80 with the other values within limits is not Bad (80 ≥
                // 50) but is Medium (80 < 100). Remaining life 100 with no high counts returns
                // Unknown, which becomes an Unknown health result and an Unknown badge.
                state = smartAttributeViewModels.Exists(delegate (SmartAttributeViewModel attribute)
                      {
                          if (attribute.Type != SmartAttributeType.RemainingLife || attribute.Value >= 100)
                          {
                              if (attribute.Type != SmartAttributeType.TotalLbasWritten || attribute.Value <= 200)
                              {
                                  if (attribute.Type != SmartAttributeType.UncorrectableErrorCount || attribute.Value <= 100)
                                  {
                                      return attribute.Type == SmartAttributeType.UncorrectableSectorCount && attribute.Value > 100;
                                  }
                              }
                          }
                          return true;
                      })
                    ? State.Medium
                    : State.Unknown;
            }
            return state;
        }
    }
}
