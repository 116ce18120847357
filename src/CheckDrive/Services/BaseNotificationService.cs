/*
 * Shows custom popup notifications through a NotificationManager and, in background guard or
 * scheduled scan mode, a tray icon. ShowNotification raises a running count, and
 * OnNotificationClosed lowers it when the manager reports a close. Close can poll that count
 * before it removes the tray icon. Subclasses supply the tray context menu and the double-click
 * action by overriding CreateContextMenu and DoubleClick, which ShowNotificationIcon reads. The
 * icon and its image dictionary are rebuilt on each ShowNotificationIcon call, and CloseNotifyIcon
 * tears them down on the GUI thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using AlbeLix.Commands;
using AlbeLix.Helper;
using AbLanguage.Interface;
using AbLog.Commons.Interfaces;
using AbNotification;
using AbNotification.Interface;
using AbNotification.Model;
using Easy.MessageHub;
using Hardcodet.Wpf.TaskbarNotification;
using CheckDrive.Helpers;
using CheckDrive.Model;
using CheckDrive.Model.Enums;
using CheckDrive.Model.Messages;
using CheckDrive.ViewModel.Notifications;
using CheckDrive.ViewModel.ViewModels;

namespace CheckDrive.Services
{
    public class BaseNotificationService
    {
        /// <summary>
        /// Default popup lifetime in milliseconds, used when ShowNotification is called without a
        /// duration.
        /// </summary>
        private const int _defaultNotificationDuration = 5000;
        protected readonly string _appName = "CheckDrive";
        protected readonly IAbLog _log;
        protected readonly ILanguage _language;
        protected readonly NotificationManager _notificationManager;
        protected readonly Dictionary<string, string> _translationKeys;
        protected readonly int _notificationDuration;
        private TaskbarIcon _taskbarIcon;
        private Dictionary<string, ImageSource> _iconHandles;
        /// <summary>
        /// Count of notifications handed to the manager and not yet reported closed; Close waits on
        /// it.
        /// </summary>
        private int _notificationsRunning;

        public event Action<NotificationClosedEventArgs> NotificationClosed;

        /// <summary>
        /// The manager's close event is hooked here, so the running count falls for every close the
        /// manager reports.
        /// </summary>
        public BaseNotificationService(IAbLog log, ILanguage language, NotificationManager notificationManager, Dictionary<string, string> translationKeys)
        {
            _log = log;
            _language = language;
            _translationKeys = translationKeys;

            _notificationManager = notificationManager;
            _notificationManager.NotificationClosed += OnNotificationClosed;
        }

        public void ShowNotification(ICustomNotification customControl, int? duration = _defaultNotificationDuration, int messageId = 0)
        {
            // The count is raised before the popup is handed over, so a close reported during
            // AddNotification still finds it raised.
            _notificationsRunning++;
            _notificationManager.AddNotification(customControl, duration, messageId);
        }

        public void ClearCurrentNotification()
        {
            _notificationManager.ClearCurrentNotification();
        }

        public virtual async Task Close(bool waitForNotifications = false)
        {
            if (waitForNotifications)
            {
                // Polls once a second until the count reaches zero; when nothing is running the
                // wait is skipped.
                while (_notificationsRunning > 0)
                {
                    await Task.Delay(1000);
                }
            }

            CloseNotifyIcon();
        }

        protected virtual void OnStart()
        {
            // In other modes no tray icon is created, and Close then finds nothing to dispose.
            if (App.BackgroundGuardMode || App.ScheduledScanMode)
            {
                ShowNotificationIcon();
            }
        }

        protected void OnNotificationClosed(object sender, NotificationClosedEventArgs e)
        {
            _notificationsRunning--;
            NotificationClosed?.Invoke(e);
        }

        protected void ShowNotificationIcon()
        {
            InitIcons();

            _taskbarIcon = new TaskbarIcon();
            var contextMenu = CreateContextMenu();

            // The base CreateContextMenu returns null, so the icon has no menu unless a subclass
            // builds one.
            if (contextMenu != null)
            {
                _taskbarIcon.ContextMenu = contextMenu;
            }

            _taskbarIcon.ToolTipText = _appName;

            // Guard mode appends to the app name, giving "CheckDrive" plus a space plus the
            // translated label. Scheduled scan mode replaces the whole tooltip with its own
            // translation.
            if (App.BackgroundGuardMode)
            {
                _taskbarIcon.ToolTipText += " " + _language.GetTranslation("CheckDrive.Dashboard.BackgroundGuard");
            }
            else if (App.ScheduledScanMode)
            {
                _taskbarIcon.ToolTipText = _language.GetTranslation("CheckDrive.TaskScheduler.TrayIcon.ToolTip");
            }

            _taskbarIcon.DoubleClickCommand = new RelayCommand(DoubleClick);
            // The "default" key is filled by InitIcons above, which builds a fresh dictionary on
            // every call, so repeated calls never hit a duplicate-key Add.
            _taskbarIcon.IconSource = _iconHandles["default"];

            _taskbarIcon.Visibility = Visibility.Visible;
        }

        protected virtual ContextMenu CreateContextMenu()
        {
            return null;
        }

        protected virtual void DoubleClick(object obj)
        {
        }

        protected void CloseNotifyIcon()
        {
            try
            {
                if (_taskbarIcon != null)
                {
                    // TaskbarIcon is a WPF element, so hiding and disposing run on the GUI thread;
                    // clearing the field makes a later call skip.
                    ViewHelper.ExecuteOnGuiThread(() =>
                    {
                        _taskbarIcon.Visibility = Visibility.Hidden;
                        _taskbarIcon.Dispose();
                        _taskbarIcon = null;
                    });
                }
            }
            catch (Exception e)
            {
                // Failures are logged at Info level and swallowed, so Close still completes.
                _log?.Info("Error while disposing taskbar icon", e);
            }
        }

        private void InitIcons()
        {
            _iconHandles = new Dictionary<string, ImageSource>();

            AddIconFromResourceUri("default", "pack://application:,,,/CheckDrive;component/Resources/Images/icon.ico");
        }

        private void AddIconFromResourceUri(string key, string uri)
        {
            _iconHandles.Add(key, new BitmapImage(new Uri(uri)));
        }
    }
}
