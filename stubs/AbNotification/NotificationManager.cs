// Stand-in for the maker's AbNotification library: a queue that shows one notification control at
// a time in a small topmost window at the bottom right of the work area.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using AbNotification.Interface;
using AbNotification.Model;

namespace AbNotification.Interface
{
    public interface ICustomNotification
    {
        UserControl UserControl { get; }

        /// <summary>
        /// Raised by the control to close itself.
        /// </summary>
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
    /// <summary>
    /// Used on the thread that owns the controls (the UI thread).
    /// </summary>
    public class NotificationManager
    {
        private const double Margin = 10;

        private readonly Queue<(ICustomNotification Notification, int? Duration)> _queue = new Queue<(ICustomNotification, int?)>();
        private ICustomNotification _current;
        private Window _window;
        private DispatcherTimer _timer;

        /// <summary>
        /// Raised once for each notification that was shown, after its window has closed.
        /// </summary>
        public event EventHandler<NotificationClosedEventArgs> NotificationClosed;

        /// <summary>
        /// Shows the notification at once when none is shown, else after the ones before it. A
        /// duration (milliseconds) closes it after that time; null keeps it until it is closed.
        /// </summary>
        public void AddNotification(ICustomNotification notification, int? duration, int messageId)
        {
            _queue.Enqueue((notification, duration));

            if (_current == null)
            {
                ShowNext();
            }
        }

        public void ClearCurrentNotification()
        {
            CloseCurrent();
        }

        private void ShowNext()
        {
            if (_queue.Count == 0)
            {
                return;
            }

            var (notification, duration) = _queue.Dequeue();
            _current = notification;
            _current.Close += OnNotificationClose;

            var workArea = SystemParameters.WorkArea;
            _window = new Window
            {
                Content = notification.UserControl,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.WidthAndHeight,
                MaxWidth = workArea.Width / 2,
                Topmost = true,
                ShowInTaskbar = false,
                ShowActivated = false,
                BorderBrush = SystemColors.ActiveBorderBrush,
                BorderThickness = new Thickness(1)
            };
            // The size is known only once the content is measured.
            _window.SizeChanged += (s, e) =>
            {
                var window = (Window)s;
                window.Left = workArea.Right - window.ActualWidth - Margin;
                window.Top = workArea.Bottom - window.ActualHeight - Margin;
            };
            // Closed by the user (Alt+F4) counts as closing the notification.
            _window.Closed += (s, e) =>
            {
                if (s == _window)
                {
                    _window = null;
                    CloseCurrent();
                }
            };
            _window.Show();

            if (duration.HasValue)
            {
                _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(duration.Value) };
                _timer.Tick += (s, e) => CloseCurrent();
                _timer.Start();
            }
        }

        private void OnNotificationClose(object sender, EventArgs e)
        {
            if (sender == _current)
            {
                CloseCurrent();
            }
        }

        private void CloseCurrent()
        {
            if (_current == null)
            {
                return;
            }

            _timer?.Stop();
            _timer = null;
            _current.Close -= OnNotificationClose;
            _current = null;

            var window = _window;
            _window = null;
            if (window != null)
            {
                // The control is let go, so that it could be shown again.
                window.Content = null;
                window.Close();
            }

            NotificationClosed?.Invoke(this, new NotificationClosedEventArgs());
            ShowNext();
        }
    }
}
