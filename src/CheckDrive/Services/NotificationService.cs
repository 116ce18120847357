/*
 * Turns ShowNotification messages from the hub into popups and gives the base class its tray menu
 * and double-click action. Autofac calls Start for this IStartable when the container is built.
 * Start runs the base start logic, which shows the tray icon in guard or scheduled scan mode, and
 * then subscribes. Each message picks a view model and sets its buttons by notification type, then
 * builds the control on the dispatcher captured at construction. A button result from the view
 * model clears the current popup through that same dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Security.RightsManagement;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Autofac;
using AbLanguage.Interface;
using AbLog.Commons.Interfaces;
using AbNotification;
using Easy.MessageHub;
using CheckDrive.Helpers;
using CheckDrive.Model;
using CheckDrive.Model.Enums;
using CheckDrive.Model.Messages;
using CheckDrive.View.Dialogs;
using CheckDrive.ViewModel.Dialogs;
using CheckDrive.ViewModel.Notifications;
using AbNotification.Model;
using CheckDrive.View.Notifications;
using CheckDrive.ViewModel.ViewModels;
using AlbeLix.Commands;
using AlbeLix.Helper;
using Hardcodet.Wpf.TaskbarNotification;
using AbNotification.Interface;

namespace CheckDrive.Services
{
    public class NotificationService : BaseNotificationService, IStartable
    {
        private readonly IMessageHub _messageHub;
        private readonly AppSettings _appSettings;
        /// <summary>
        /// Dispatcher of the thread that constructs the service. Popup controls are created and
        /// cleared through it because hub messages can be handled on other threads.
        /// </summary>
        private readonly Dispatcher _dispatcher;

        /// <summary>
        /// Keys that CreateContextMenu looks up; the open entry's translation is used as a format
        /// string with the app name as its argument.
        /// </summary>
        private static readonly Dictionary<string, string> _notificationTranslationKeys = new Dictionary<string, string>
        {
            { "ShowMenuItemString", "CheckDrive.Notification.Open" },
            { "ExitMenuItemString", "CheckDrive.Notification.Close" },
            { "StartNotificationString", null },
        };

        public NotificationService(IAbLog log, IMessageHub messageHub, AppSettings appSettings, NotificationManager notificationManager, ILanguage language)
        : base(log, language, notificationManager, _notificationTranslationKeys)
        {
            _messageHub = messageHub;
            _appSettings = appSettings;
            _dispatcher = Dispatcher.CurrentDispatcher;
        }

        public void Start()
        {
            // Calling base.OnStart directly bypasses the empty override below, so the base tray
            // icon logic still runs.
            base.OnStart();

            SubscribeToMessages();

            _log?.Info($"NotificationService started");
        }

        protected override System.Windows.Controls.ContextMenu CreateContextMenu()
        {
            ContextMenu contextMenu = new ContextMenu();

            // For a translation such as "Open {0}", the header becomes "Open CheckDrive".
            MenuItem showMenuItem = new MenuItem { Header = string.Format(_language.GetTranslation(_translationKeys["ShowMenuItemString"]), _appName) };

            showMenuItem.Click += (s, e) =>
            {
                _log?.Info("Starting CheckDrive from tray icon");
                CheckDriveProcessHelper.StartCheckDrive();
            };

            MenuItem exitMenuItem = new MenuItem { Header = _language.GetTranslation(_translationKeys["ExitMenuItemString"]) };

            // Shutdown is queued with BeginInvoke on the application dispatcher, so the click
            // handler returns before the application begins to shut down.
            exitMenuItem.Click += (s, e) =>
            {
                // ReSharper disable once UnusedVariable
                Application.Current.Dispatcher.BeginInvoke(new ThreadStart(() => {
                    Application.Current.Shutdown();
                }));
            };

            contextMenu.Items.Add(showMenuItem);
            contextMenu.Items.Add(exitMenuItem);

            return contextMenu;
        }

        protected override void DoubleClick(object obj)
        {
            _log?.Info("Starting CheckDrive from BackgroundGuard");
            CheckDriveProcessHelper.StartCheckDrive();
        }

        /// <summary>
        /// Left empty, so a call through the virtual method does nothing; Start calls the base
        /// version explicitly instead.
        /// </summary>
        protected override void OnStart()
        {
        }

        private void SubscribeToMessages()
        {
            _messageHub.Subscribe<ShowNotification>(ShowNotification);
        }

        private void ShowNotification(ShowNotification message)
        {
            switch (message.NotificationType)
            {
                // These five types share the generic popup, and ShowNotificationInternal decides
                // which buttons it shows.
                case NotificationType.Default:
                case NotificationType.NoErrors:
                case NotificationType.Errors:
                case NotificationType.ErrorsFoundAndFixed:
                case NotificationType.SmartErrorsFound:
                    ShowNotificationInternal(new NotificationModel(message.NotificationType) { DriveName = message.DriveName }, message.DrivePartitionViewModel);
                    break;
                
                case NotificationType.Reminder:
                    ShowReminderNotification();
                    break;
                
                // Any other type, including values outside the enum, throws NotSupportedException.
                default:
                    throw new NotSupportedException("Unsupported NotificationType provided");
            }
        }

        private void ShowNotificationInternal(NotificationModel notificationModel, DrivePartitionViewModel drivePartitionViewModel, int duration = 5000)
        {
            // The timestamp is in UTC, and each popup gets a fresh Guid.
            notificationModel.DateTime = DateTime.UtcNow;
            notificationModel.Guid = Guid.NewGuid();
            notificationModel.DrivePartitionViewModel = drivePartitionViewModel;

            NotificationViewModel viewModel = new NotificationViewModel(_log, _messageHub, notificationModel);

            // Default and ErrorsFoundAndFixed get close and open, NoErrors gets close only, Errors
            // gets ignore and repair on restart, and SmartErrorsFound gets open only. Reminder is
            // handled elsewhere and would throw here.
            switch (notificationModel.NotificationType)
            {
                case NotificationType.Default:
                    viewModel.ShowCloseButton = true;
                    viewModel.ShowOpenButton = true;
                    break;
                case NotificationType.NoErrors:
                    viewModel.ShowCloseButton = true;
                    break;
                case NotificationType.ErrorsFoundAndFixed:
                    viewModel.ShowCloseButton = true;
                    viewModel.ShowOpenButton = true;
                    break;
                case NotificationType.Errors:
                    viewModel.ShowIgnoreButton = true;
                    viewModel.ShowRepairOnRestartButton = true;
                    break;
                case NotificationType.SmartErrorsFound:
                    viewModel.ShowOpenButton = true;
                    break;

                default:
                    throw new NotSupportedException("Unsupported NotificationType provided");
            }

            // Any button result dismisses the popup; Invoke moves the clear onto the captured
            // dispatcher.
            viewModel.Result += (result) =>
            {
                _dispatcher.Invoke(() =>
                {
                    ClearCurrentNotification();
                });
            };

            // ReSharper disable once UnusedVariable
            _dispatcher.Invoke(() =>
            {
                // Invoke blocks the caller until the control is built and handed over. The call
                // below resolves to the base ShowNotification overload that takes an
                // ICustomNotification.
                DefaultNotification control = new DefaultNotification { DataContext = viewModel };

                ShowNotification(control, duration);
            });
        }

        /// <summary>
        /// Reminders stay ten seconds by default, against five for the other popups, and use their
        /// own view model and view with no drive partition.
        /// </summary>
        private void ShowReminderNotification(int duration = 10000)
        {
            NotificationModel notificationModel = new NotificationModel(NotificationType.Reminder);
            notificationModel.DateTime = DateTime.UtcNow;
            notificationModel.Guid = Guid.NewGuid();

            ReminderNotificationViewModel viewModel = new ReminderNotificationViewModel(_log, _messageHub, notificationModel);

            viewModel.Result += (result) =>
            {
                _dispatcher.Invoke(() =>
                {
                    ClearCurrentNotification();
                });
            };

            // ReSharper disable once UnusedVariable
            _dispatcher.Invoke(() =>
            {
                View.Dialogs.ReminderNotification control = new View.Dialogs.ReminderNotification { DataContext = viewModel };

                ShowNotification(control, duration);
            });
        }
    }
}
