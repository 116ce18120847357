/*
 * Presents one NotificationModel as a notification. Title and description come from translation
 * keys built from the notification type, and the icon and title brush come from application
 * resources chosen by that type. The button flags all start false and are set by derived classes,
 * which also use the protected log and hub. Each command first raises Result with Close through
 * CloseNotification. After that, Open starts the app and RepairOnRestart marks the partition, so
 * the host can dismiss the notification before the follow-up work runs.
 */
using AlbeLix.Commands;
using AlbeLix.ViewModels;
using AbDefault;
using AbLog.Commons.Interfaces;
using CheckDrive.Helpers;
using CheckDrive.Model;
using CheckDrive.Model.Enums;
using Easy.MessageHub;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace CheckDrive.ViewModel.Notifications
{
    public class NotificationViewModel : BaseViewModel
    {
        public delegate void NotificationEventHandler(NotificationResult result);
        /// <summary>
        /// Raised with the user's choice; every command in this class reports
        /// NotificationResult.Close.
        /// </summary>
        public event NotificationEventHandler Result;

        public readonly NotificationModel NotificationModel;
        protected readonly IAbLog _log;
        protected readonly IMessageHub _messageHub;
        protected readonly string _translationBaseName;
        public NotificationType NotificationType => NotificationModel.NotificationType;
        public DateTime DateTime => NotificationModel.DateTime;
        public Guid Guid => NotificationModel.Guid;

        public string Title => AbstractApplication.Language.GetTranslation($"{_translationBaseName}.Title");
        /// <summary>
        /// The translated description gets the drive letter as placeholder {0}; with no partition
        /// it gets the drive name (a S.M.A.R.T. alert names the disk), else null.
        /// </summary>
        public string Description => string.Format(AbstractApplication.Language.GetTranslation($"{_translationBaseName}.Description"),
                                                    NotificationModel.DrivePartitionViewModel?.Letter ?? NotificationModel.DriveName);
        #region Buttons
        private bool _showCloseButton;
        public bool ShowCloseButton
        {
            get => _showCloseButton;
            set => SetProperty(ref _showCloseButton, value);
        }
        private bool _showIgnoreButton;
        public bool ShowIgnoreButton
        {
            get => _showIgnoreButton;
            set => SetProperty(ref _showIgnoreButton, value);
        }
        private bool _showOpenButton;
        public bool ShowOpenButton
        {
            get => _showOpenButton;
            set => SetProperty(ref _showOpenButton, value);
        }
        private bool _showRepairOnRestartButton;
        public bool ShowRepairOnRestartButton
        {
            get => _showRepairOnRestartButton;
            set => SetProperty(ref _showRepairOnRestartButton, value);
        }
        /// <summary>
        /// True when any of the four flags is set; it is recomputed on each read and has no change
        /// notification of its own.
        /// </summary>
        public bool ShowButtons => ShowCloseButton || ShowOpenButton || ShowIgnoreButton || ShowRepairOnRestartButton;
        #endregion
        /// <summary>
        /// Icon and TitleForeground are not cached. Each read does a fresh resource lookup, which
        /// gives null if the key is missing or holds another type.
        /// </summary>
        public DataTemplate Icon => GetIconBasedOnNotificationType();
        public Brush TitleForeground => GetBrushBasedOnNotificationType();

        #region Commands
        public ICommand CloseNotificationCommand { get; }
        public ICommand OpenCommand { get; }
        public ICommand RepairOnRestartCommand { get; }
        #endregion

        private static readonly string _translationPrefix = "CheckDrive.Notification.";

        public NotificationViewModel(IAbLog log, IMessageHub messageHub, NotificationModel notificationModel)
        {
            _log = log;
            _messageHub = messageHub;
            NotificationModel = notificationModel;

            // Builds the key base from the enum name: NotificationType.Errors gives
            // "CheckDrive.Notification.Errors", so Title reads
            // "CheckDrive.Notification.Errors.Title".
            _translationBaseName = _translationPrefix + Enum.GetName(typeof(NotificationType), NotificationModel.NotificationType);

            CloseNotificationCommand = new RelayCommand(CloseNotification);
            OpenCommand = new RelayCommand(Open);
            RepairOnRestartCommand = new RelayCommand(RepairOnRestart);
        }

        public override string ToString() => $"{typeof(NotificationViewModel)}: {NotificationType}";

        /// <summary>
        /// Re-raises Title and Description so bindings fetch the translations again; derived
        /// classes can add their own properties.
        /// </summary>
        protected virtual void LanguageChanged()
        {
            InvokePropertyChanged(nameof(Title));
            InvokePropertyChanged(nameof(Description));
        }

        protected virtual void CloseNotification(object obj) => Result?.Invoke(NotificationResult.Close);

        /// <summary>
        /// Closes first, so the notification is dismissed before the app process is started.
        /// </summary>
        protected virtual void Open(object obj)
        {
            CloseNotification(obj);
            _log?.Info("Starting CheckDrive from Notification");
            CheckDriveProcessHelper.StartCheckDrive();
        }

        /// <summary>
        /// Needs NotificationModel.DrivePartitionViewModel to be set; Description allows it to be
        /// null, but this method does not.
        /// </summary>
        protected virtual void RepairOnRestart(object obj)
        {
            CloseNotification(obj);
            _log?.Info("Set repair on restart");
            NotificationModel.DrivePartitionViewModel.SetDirtyBit();
        }

        /// <summary>
        /// Errors and SmartErrorsFound share the negative text brush; Reminder and every other type
        /// get the highlight brush.
        /// </summary>
        private Brush GetBrushBasedOnNotificationType()
        {
            switch (NotificationType)
            {
                case NotificationType.Errors:
                case NotificationType.SmartErrorsFound:
                    return Application.Current.TryFindResource("CheckDrive.TextBrush.Negative") as Brush;
                default:
                    return Application.Current.TryFindResource("CheckDrive.TextBrush.Highlight") as Brush;
            }
        }

        /// <summary>
        /// Reminder shows the scanning graphic, both error types show the error graphic, and all
        /// other types show the drive check graphic.
        /// </summary>
        private DataTemplate GetIconBasedOnNotificationType()
        {
            switch (NotificationType)
            {
                case NotificationType.Reminder:
                    return Application.Current.TryFindResource("DriveScanningGraphic") as DataTemplate;
                case NotificationType.Errors:
                case NotificationType.SmartErrorsFound:
                    return Application.Current.TryFindResource("ErrorGraphic") as DataTemplate;
                default:
                    return Application.Current.TryFindResource("DriveCheckGraphic") as DataTemplate;
            }
        }
    }
}
