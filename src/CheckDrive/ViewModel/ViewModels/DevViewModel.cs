/*
 * Builds a mutable dummy Drive, wraps it in one DriveViewModel, and lets picker properties rewrite
 * that drive or its view model so other views can be tried against made-up disk data. Picker
 * setters act only when the value changes, then either set a field on SelectedDummyDrive or edit
 * the shared _drive and pass it back through UpdateDrive. The constructor fills in the dummy drive
 * before any setter can run, because the setters use SelectedDummyDrive without a null check.
 * Commands open dialogs through AbMessageBox or publish view and notification messages on the
 * message hub, using the dispatcher.
 */
using AlbeLix.Commands;
using AlbeLix.ViewModels;
using AbGui.Controls.Dialogs.AbMessageBox;
using AbLog.Commons.Interfaces;
using CheckDrive.Model.Enums;
using CheckDrive.Model.Messages;
using CheckDrive.View.Dialogs;
using CheckDrive.ViewModel.Dialogs;
using Controller.SmartData;
using Easy.MessageHub;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace CheckDrive.ViewModel.ViewModels
{
    internal class DevViewModel : BaseViewModel
    {
        #region fields
        private readonly IAbLog _log;
        private readonly IMessageHub _messageHub;
        private readonly Dispatcher _dispatcher;
        /// <summary>
        /// Turns a Drive into its view model. It is used for the dummy drive built in the
        /// constructor, and callers pass it to the static CreateDummyDriveViewModel.
        /// </summary>
        private readonly Func<Drive, DriveViewModel> _driveFactory;

        /// <summary>
        /// Target of every picker setter; it is assigned during construction, so bindings never see
        /// it as null.
        /// </summary>
        private DriveViewModel _selectedDummyDrive;
        /// <summary>
        /// Starts as Tuesday and Thursday, so SelectedDaysString starts as "Selected days: Tuesday,
        /// Thursday".
        /// </summary>
        private List<DayOfWeek> _selectedDays = new List<DayOfWeek>() { DayOfWeek.Tuesday, DayOfWeek.Thursday };
        /// <summary>
        /// The one Drive object the drive-type and partition pickers edit; after each edit it is
        /// passed back to SelectedDummyDrive through UpdateDrive.
        /// </summary>
        private Drive _drive;
        private bool _isLastCheckExisting = false;
        private string _selectedDriveType;
        private int _selectedPartitionCount;
        private BadgeState _selectedBadgeState;
        private SmartDataHealthResult _selectedDriveHealthResult = SmartDataHealthResult.Good;
        private DateTime? _lastCheck;

        #endregion

        #region ctor
        public DevViewModel(IAbLog log,
            IMessageHub messageHub,
            Dispatcher dispatcher,
            Func<Drive, DriveViewModel> driveFactory)
        {
            _log = log;
            _messageHub = messageHub;
            _dispatcher = dispatcher;
            _driveFactory = driveFactory;

            // call methods
            InitDummyDriveViewModels();

            // commands
            SelectViewCommand = new RelayCommandGeneric<string>(SelectView);
            ShowEverythingOkDialogCommand = new RelayCommand(ShowEverythingOkDialog);
            ShowCheckModeDialogCommand = new RelayCommand(ShowCheckModeDialog);
            ShowErrorDialogCommand = new RelayCommand(ShowErrorDialog);
            ShowErrorsFoundAndFixedDialogCommand = new RelayCommand(ShowErrorsFoundAndFixedDialog);
            ShowHealthDataDialogCommand = new RelayCommand(ShowHealthDataDialog);
            ShowScanAtStartupDialogCommand = new RelayCommand(ShowScanAtStartupDialog);
            ShowBuyScreenCommand = new RelayCommand(ShowBuyScreen);
            ShowDefaultNotificationCommand = new RelayCommand(ShowDefaultNotification);
            ShowErrorsFoundAndFixedNotificationCommand = new RelayCommand(ShowErrorsFoundAndFixedNotification);
            ShowNoErrorsNotificationCommand = new RelayCommand(ShowNoErrorsNotification);
            ShowReminderNotificationCommand = new RelayCommand(ShowReminderNotification);
            ShowErrorsNotificationCommand = new RelayCommand(ShowErrorsNotification);
            ShowSmartErrorsNotificationCommand = new RelayCommand(ShowSmartErrorsNotification);
        }
        #endregion

        #region properties
        public List<DayOfWeek> SelectedDays
        {
            get => _selectedDays;
            set
            {
                // SelectedDaysString is computed from _selectedDays, so the extra notification is
                // what refreshes its binding. It is raised even when SetProperty found no change.
                SetProperty(ref _selectedDays, value);
                InvokePropertyChanged(nameof(SelectedDaysString));
            }
        }

        public string SelectedDaysString => $"Selected days: {string.Join(", ", _selectedDays)}";

        public List<string> DriveTypes { get; } = new List<string>() { "SSD", "USB", "HDD" };

        public List<int> PartitionCounts { get; } = new List<int>() { 1, 2, 3, 4, 5, 6 };

        /// <summary>
        /// Enum.GetValues lists the values sorted by their underlying numbers. The constructor
        /// picks index 1 of this list as the starting badge picker value.
        /// </summary>
        public List<BadgeState> BadgeStates { get; set; } = Enum.GetValues(typeof(BadgeState)).OfType<BadgeState>().ToList();

        public List<SmartDataHealthResult> DriveHealthResults { get; set; } = Enum.GetValues(typeof(SmartDataHealthResult)).OfType<SmartDataHealthResult>().ToList();

        /// <summary>
        /// Substring(10) removes the ten-character "TextBlock." prefix, so
        /// "TextBlock.Paragraph.Bold" shows as "Paragraph.Bold". Select is deferred, so
        /// FindResource runs each time the sequence is enumerated. A key that is missing from the
        /// application resources makes FindResource throw at that moment.
        /// </summary>
        public IEnumerable<StyleInfo> TextStyles { get; } = new List<string>() {
            "TextBlock.Headline1",
            "TextBlock.Headline2",
            "TextBlock.Title",
            "TextBlock.Menu",
            "TextBlock.Menu.Active",
            "TextBlock.Menu.Default",
            "TextBlock.Button.Primary",
            "TextBlock.Button.Secondary",
            "TextBlock.Table.Header",
            "TextBlock.Paragraph",
            "TextBlock.Paragraph.Bold",
            "TextBlock.Paragraph.Small",
            "TextBlock.Paragraph.Tiny",
            "TextBlock.Link",
            "TextBlock.Date",
        }.Select(s => new StyleInfo(s.Substring(10), Application.Current.FindResource(s) as Style));

        public ObservableCollection<DriveViewModel> DummyDriveViewModels { get; set; } = new ObservableCollection<DriveViewModel>();

        public DriveViewModel SelectedDummyDrive
        {
            get => _selectedDummyDrive;
            set => SetProperty(ref _selectedDummyDrive, value);
        }

        /// <summary>
        /// Each change is copied to the first partition's LastScan. This works because every
        /// partition count on offer is at least 1.
        /// </summary>
        public DateTime? LastCheck 
        { 
            get => _lastCheck;
            set
            {
                if (SetProperty(ref _lastCheck, value))
                {
                    SelectedDummyDrive.DrivePartitionViewModels[0].LastScan = value;
                }
            }
        }

        public bool LastCheckExisting
        {
            get => _isLastCheckExisting;
            set
            {
                if (SetProperty(ref _isLastCheckExisting, value))
                {
                    // Turning the flag on sets LastCheck to one day and one hour ago; at 10:00
                    // today that gives 09:00 yesterday. Turning it off clears it to null. Either
                    // way the LastCheck setter passes the value on to the first partition.
                    LastCheck = !_isLastCheckExisting ? (DateTime?)null : DateTime.Now.AddDays(-1.0).AddHours(-1.0);
                }
            }
        }

        public BadgeState SelectedBadgeState
        {
            get => _selectedBadgeState;
            set
            {
                if (SetProperty(ref _selectedBadgeState, value))
                {
                    // The badge picker writes straight to the view model and does not touch
                    // _drive.
                    SelectedDummyDrive.BadgeState = _selectedBadgeState;
                }
            }
        }

        public SmartDataHealthResult SelectedDriveHealthResult
        {
            get => _selectedDriveHealthResult;
            set
            {
                if (SetProperty(ref _selectedDriveHealthResult, value))
                {
                    // Like the badge, the health result goes only to the view model. Its starting
                    // value Good is also the value the constructor assigns to the dummy drive.
                    SelectedDummyDrive.HealthResult = _selectedDriveHealthResult;
                }
            }
        }

        public string SelectedDriveType
        {
            get => _selectedDriveType;
            set
            {
                if (SetProperty(ref _selectedDriveType, value))
                {
                    // The same _drive instance is edited first and then handed to UpdateDrive, so
                    // the view model picks up the new IsSSD and InterfaceType.
                    UpdateDriveType(ref _drive, _selectedDriveType);
                    SelectedDummyDrive.UpdateDrive(_drive);
                }
            }
        }

        public int SelectedPartitionCount
        {
            get => _selectedPartitionCount;
            set
            {
                if (SetProperty(ref _selectedPartitionCount, value))
                {
                    // Disks are added or removed on _drive before UpdateDrive, so the view model's
                    // partitions are rebuilt from the changed LogicalDisks list.
                    UpdatePartitionCount(ref _drive, _selectedPartitionCount);
                    SelectedDummyDrive.UpdateDrive(_drive);
                }
            }
        }

        // commands
        public ICommand SelectViewCommand { get; }
        public ICommand ShowEverythingOkDialogCommand { get; }
        public ICommand ShowCheckModeDialogCommand { get; }
        public ICommand ShowErrorDialogCommand { get; }
        public ICommand ShowErrorsFoundAndFixedDialogCommand { get; }
        public ICommand ShowHealthDataDialogCommand { get; }
        public ICommand ShowScanAtStartupDialogCommand { get; }
        public ICommand ShowBuyScreenCommand { get; }
        public ICommand ShowDefaultNotificationCommand { get; }
        public ICommand ShowErrorsFoundAndFixedNotificationCommand { get; }
        public ICommand ShowNoErrorsNotificationCommand { get; }
        public ICommand ShowReminderNotificationCommand { get; }
        public ICommand ShowErrorsNotificationCommand { get; set; }
        public ICommand ShowSmartErrorsNotificationCommand { get; set; }
        #endregion

        #region methods
        /// <summary>
        /// Builds a standalone drive view model from sizes given in megabytes, each multiplied by
        /// 1024 * 1024 to get bytes; 500 MB becomes 524,288,000 bytes. Size and free space are
        /// split evenly across the partitions. With 1000 MB and 2 partitions, each disk gets
        /// 524,288,000 bytes. Unless the caller overrides them, the health result defaults to Bad
        /// and the badge to Defective.
        /// </summary>
        public static DriveViewModel CreateDummyDriveViewModel(Func<Drive, DriveViewModel> driveFactory, string name, char firstDriveLetter, int partitionCount, decimal sizeMB, decimal freeSpaceMB, bool isSSD, SmartDataHealthResult healthResult = SmartDataHealthResult.Bad, BadgeState badgeState = BadgeState.Defective)
        {
            var drive = new Drive()
            {
                Name = name,
                PartitionCount = partitionCount,
                DeviceID = $"{firstDriveLetter}:",
                Size = sizeMB * 1024 * 1024,
                PNPDeviceID = name.Replace(" ", ""),
                IsSSD = isSSD,
                InterfaceType = ""
            };


            // Drive letters go up by one character per partition. With 'D' and 3 partitions the
            // disks are D:, E: and F:, labelled "<name> 0", "<name> 1" and "<name> 2".
            var letter = firstDriveLetter;
            for (int i = 0; i < partitionCount; i++)
            {
                drive.LogicalDisks.Add(new LogicalDisk()
                {
                    Name = $"{letter}:",
                    DeviceID = $"{letter}:",
                    Label = $"{name} {i}",
                    Size = (sizeMB * 1024 * 1024) / partitionCount,
                    FreeSpace = (freeSpaceMB * 1024 * 1024) / partitionCount,
                    FileSystem = "NTFS",
                    DriveType = 3
                });
                letter++;
            }

            var driveViewModel = driveFactory(drive);
            driveViewModel.HealthResult = healthResult;
            driveViewModel.BadgeState = badgeState;
            return driveViewModel;
        }

        /// <summary>
        /// Sets the backing fields directly and does not use the picker setters. Those setters
        /// dereference SelectedDummyDrive, which is still null at this point.
        /// </summary>
        private void InitDummyDriveViewModels()
        {
            _selectedDriveType = DriveTypes[0];
            _selectedPartitionCount = PartitionCounts[0];
            _selectedBadgeState = BadgeStates[1];
            // The drive starts as "Some disk" on C:. Its disks and type are filled in by the two
            // update calls that follow.
            _drive = new Drive()
            {
                Name = "Some disk",
                PartitionCount = SelectedPartitionCount,
                DeviceID = "C:",
                Size = 1024203640320,
                PNPDeviceID = "DummyDevice"
            };
            // With the defaults "SSD" and 1, the drive becomes an SSD with an empty interface
            // type, and one disk C: is added because the list starts empty.
            UpdateDriveType(ref _drive, SelectedDriveType);
            UpdatePartitionCount(ref _drive, SelectedPartitionCount);

            var driveViewModel = _driveFactory(_drive);

            DummyDriveViewModels.Add(driveViewModel);
            driveViewModel.HealthResult = SelectedDriveHealthResult;
            driveViewModel.BadgeState = BadgeState.Ready;
            // Assigned last, after the view model is in the collection and its health and badge
            // are set. Every later picker change goes through this reference.
            SelectedDummyDrive = driveViewModel;
        }

        /// <summary>
        /// Any string other than "HDD", "USB" or "SSD" leaves the drive unchanged. "USB" is the
        /// only case that sets a non-empty InterfaceType.
        /// </summary>
        private static void UpdateDriveType(ref Drive drive, string type)
        {
            if (type == "HDD")
            {
                drive.IsSSD = false;
                drive.InterfaceType = "";
            }
            else if (type == "USB")
            {
                drive.IsSSD = false;
                drive.InterfaceType = "USB";
            }
            else if (type == "SSD")
            {
                drive.IsSSD = true;
                drive.InterfaceType = "";
            }
        }

        /// <summary>
        /// Trims disks from the end, or appends new ones, until LogicalDisks.Count equals count.
        /// Going from C:, D:, E: to a count of 1 removes E: and then D:. Going from C: to a count
        /// of 3 appends D: and then E:. Each added disk has the same fixed label, size, free space
        /// and file system.
        /// </summary>
        private static void UpdatePartitionCount(ref Drive drive, int count)
        {
            drive.PartitionCount = count;
            if (drive.LogicalDisks.Count > count)
            {
                // The loop goes down from the current count, so RemoveAt(i - 1) always removes the
                // current last disk.
                for (int i = drive.LogicalDisks.Count; i > count; i--)
                    drive.LogicalDisks.RemoveAt(i - 1);
            }
            else if (drive.LogicalDisks.Count < count)
            {
                var diff = count - drive.LogicalDisks.Count;

                for (int i = 0; i < diff; i++)
                {
                    // The list of letters is rebuilt on every pass, so each new letter takes into
                    // account the disk added on the pass before.
                    var nextLetter = GetNextPartitionLetter(drive.LogicalDisks.Select(x => x.Name.Replace(":", "").ToUpper()).ToList());
                    drive.LogicalDisks.Add(new LogicalDisk()
                    {
                        Name = $"{nextLetter}:",
                        DeviceID = $"{nextLetter}:",
                        Label = $"OS",
                        Size = 1001974132736,
                        FreeSpace = 366279942144,
                        FileSystem = "NTFS",
                        DriveType = 3
                    });
                }
            }
        }

        /// <summary>
        /// Returns 'C' for an empty list. Otherwise it takes the highest existing letter and
        /// returns the letter after it, so ["C", "D"] gives 'E'. 'Z' goes back round to 'A', and a
        /// first character that is not a letter gives '\0'.
        /// </summary>
        private static char GetNextPartitionLetter(List<string> letters)
        {
            if (letters.Count == 0)
                return 'C';

            // Max compares whole strings and only the first character of the highest one is used.
            // The caller passes names with the colon removed and converted to upper case.
            var max = letters.Max();
            char lastLetter = max.ToCharArray()[0];
            if (char.IsLetter(lastLetter))
            {
                if (lastLetter == 'Z')
                    return 'A';
                else 
                    return ++lastLetter;
            }

            return '\0';
        }

        private void SelectView(string view)
        {
            // The command parameter string is published as is; whatever subscribes to
            // SetCurrentView decides which view it names.
            _messageHub.Publish(new SetCurrentView(view));
        }

        private void ShowEverythingOkDialog(object obj)
        {
            // Dispatcher.Invoke takes the async lambda as an Action, so Invoke returns at the
            // first await and does not wait for the dialog. The result message box appears only
            // after the dialog finishes. The other dialog commands work the same way.
            _dispatcher.Invoke(async () =>
            {
                var result = await AbMessageBox.ShowInternalAsync(new EverythingAllRightDialog() { DataContext = new EverythingAllRightDialogViewModel() });
                MessageBox.Show($"Result = {result}");
            });
        }

        private void ShowCheckModeDialog(object obj)
        {
            _dispatcher.Invoke(async () =>
            {
                var result = await AbMessageBox.ShowInternalAsync(new CheckModeDialog() { DataContext = new CheckModeDialogViewModel() });
                MessageBox.Show($"Check Mode: {result}");
            });
        }

        private void ShowHealthDataDialog(object obj)
        {
            _dispatcher.Invoke(async () =>
            {
                // This dialog gets the whole dummy drive view model. The scan-at-startup and error
                // dialogs get only its first partition.
                var result = await AbMessageBox.ShowInternalAsync(new HealthDataDialog() { DataContext = new HealthDataDialogViewModel(SelectedDummyDrive) });
                MessageBox.Show($"Health data result: {result}");
            });
        }

        private void ShowScanAtStartupDialog(object obj)
        {
            _dispatcher.Invoke(async () =>
            {
                var result = await AbMessageBox.ShowInternalAsync(new ScanAtStartupDialog() { DataContext = new ScanAtStartupDialogViewModel(SelectedDummyDrive.DrivePartitionViewModels[0]) });
                MessageBox.Show($"Scan at startup result: {result}");
            });
        }

        private void ShowErrorDialog(object obj)
        {
            _dispatcher.Invoke(async () =>
            {
                var result = await AbMessageBox.ShowInternalAsync(new ErrorDialog() { DataContext = new ErrorDialogViewModel(SelectedDummyDrive.DrivePartitionViewModels[0]) });
                MessageBox.Show($"Error result: {result}");
            });
        }

        private void ShowErrorsFoundAndFixedDialog(object obj)
        {
            _dispatcher.Invoke(async () =>
            {
                var result = await AbMessageBox.ShowInternalAsync(new ErrorsFoundAndFixedDialog() { DataContext = new ErrorsFoundAndFixedDialogViewModel() });
                MessageBox.Show($"Errors found and fixed result: {result}");
            });
        }

        private void ShowBuyScreen(object obj)
        {
            // The cast throws if the running application is not an App.
            var app = (App)Application.Current;
            app.OpenTipScreen();
        }

        private void ShowDefaultNotification(object obj)
        {
            // The publish runs synchronously on the dispatcher thread, so handlers that run during
            // Publish execute on that thread. The notification commands below follow the same
            // pattern.
            _dispatcher.Invoke(() =>
            {
                _messageHub.Publish(new ShowNotification(NotificationType.Default));
            });
        }

        private void ShowErrorsFoundAndFixedNotification(object obj)
        {
            _dispatcher.Invoke(() =>
            {
                // Sends the first partition of the dummy drive along with the notification type.
                // The no-errors and errors notifications do the same.
                _messageHub.Publish(new ShowNotification(NotificationType.ErrorsFoundAndFixed, SelectedDummyDrive.DrivePartitionViewModels[0]));
            });
        }

        private void ShowNoErrorsNotification(object obj)
        {
            _dispatcher.Invoke(() =>
            {
                _messageHub.Publish(new ShowNotification(NotificationType.NoErrors, SelectedDummyDrive.DrivePartitionViewModels[0]));
            });
        }

        private void ShowReminderNotification(object obj)
        {
            _dispatcher.Invoke(() =>
            {
                _messageHub.Publish(new ShowNotification(NotificationType.Reminder));
            });
        }

        private void ShowErrorsNotification(object obj)
        {
            _dispatcher.Invoke(() =>
            {
                _messageHub.Publish(new ShowNotification(NotificationType.Errors, SelectedDummyDrive.DrivePartitionViewModels[0]));
            });
        }

        private void ShowSmartErrorsNotification(object obj)
        {
            _dispatcher.Invoke(() =>
            {
                // Unlike the partition-based notifications, this one sends the dummy drive's
                // ProductName.
                _messageHub.Publish(new ShowNotification(NotificationType.SmartErrorsFound, SelectedDummyDrive.ProductName));
            });
        }

        #endregion

        #region types

        /// <summary>
        /// Pairs a short display name with the resolved resource. Style is null when the resource
        /// found is not a Style, because of the as cast.
        /// </summary>
        public struct StyleInfo
        {
            public string Name { get; set; }
            public Style Style { get; set; }

            public StyleInfo(string name, Style style) { Name = name; Style = style; }
        }

        #endregion
    }
}
