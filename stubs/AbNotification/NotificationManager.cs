// Stand-in for the maker's AbNotification library: a queue that shows one notification control at
// a time in a small topmost popup at the bottom right of the work area.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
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
        private const double ScreenMargin = 10;

        private readonly Queue<(ICustomNotification Notification, int? Duration)> _queue = new Queue<(ICustomNotification, int?)>();
        private ICustomNotification _current;
        private Popup _popup;
        private DispatcherTimer _timer;

        /// <summary>
        /// Raised once for each notification that was shown, after it has closed.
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

            // A popup, not a window: closing it never ends a program that has no other window
            // (the background guard, the scheduled scan).
            var frame = new Border
            {
                Child = notification.UserControl,
                BorderBrush = SystemColors.ActiveBorderBrush,
                BorderThickness = new Thickness(1),
                MaxWidth = SystemParameters.WorkArea.Width / 2
            };
            frame.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            _popup = new Popup
            {
                Child = frame,
                Placement = PlacementMode.Absolute,
                HorizontalOffset = SystemParameters.WorkArea.Right - frame.DesiredSize.Width - ScreenMargin,
                VerticalOffset = SystemParameters.WorkArea.Bottom - frame.DesiredSize.Height - ScreenMargin,
                StaysOpen = true
            };
            _popup.IsOpen = true;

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

            // The control is let go, so that it could be shown again.
            ((Border)_popup.Child).Child = null;
            _popup.IsOpen = false;
            _popup = null;

            NotificationClosed?.Invoke(this, new NotificationClosedEventArgs());
            ShowNext();
        }
    }
}
