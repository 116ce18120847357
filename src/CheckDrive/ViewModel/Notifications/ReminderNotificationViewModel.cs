using AlbeLix.Commands;
using AbLog.Commons.Interfaces;
using CheckDrive.Model;
using Easy.MessageHub;
using System.Windows.Input;

namespace CheckDrive.ViewModel.Notifications
{
    /// <summary>
    /// Reminder notification with only a remind-me-later action besides the base buttons.
    /// </summary>
    public class ReminderNotificationViewModel : NotificationViewModel
    {
        public ICommand RemindMeLaterCommand { get; }

        public ReminderNotificationViewModel(IAbLog log, IMessageHub messageHub, NotificationModel notificationModel)
            : base(log, messageHub, notificationModel)
        {
            ShowCloseButton = false;
            ShowOpenButton = false;
            RemindMeLaterCommand = new RelayCommand(RemindMeLater);
        }

        private void RemindMeLater(object obj)
        {
            CloseNotification(obj);
            _log?.Info("Showing reminder notification later");
            // Moves the last start date forward one day to delay the next reminder. With no start
            // date yet (the reminder is then due at once) it counts from 30 days ago, the
            // reminder threshold.
            App.Settings.LastStartDate = (App.Settings.LastStartDate ?? DateTime.Now.AddDays(-30)).AddDays(1);
            App.Settings.Save();
        }
    }
}
