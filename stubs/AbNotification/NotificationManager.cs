// Stand-in for the maker's AbNotification library: queues notification controls.
using System;
using System.Windows.Controls;
using AbNotification.Interface;
using AbNotification.Model;

namespace AbNotification.Interface
{
    public interface ICustomNotification
    {
        UserControl UserControl { get; }

        event EventHandler Close;
    }
}

namespace AbNotification.Model
{
    public class NotificationClosedEventArgs : EventArgs
    {
    }
}

namespace AbNotification
{
    public class NotificationManager
    {
        public event EventHandler<NotificationClosedEventArgs> NotificationClosed;

        public void AddNotification(ICustomNotification notification, int? duration, int messageId)
        {
            NotificationClosed?.Invoke(this, new NotificationClosedEventArgs());
        }

        public void ClearCurrentNotification()
        {
        }
    }
}
