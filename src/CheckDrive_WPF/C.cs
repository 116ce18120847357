using System;
using System.Windows.Controls;
using AbNotification;
using AbNotification.Interface;
using AbSettings;

namespace CheckDrive_WPF
{
    /// <summary>
    /// Short ways to the application's texts (L), settings (S) and balloons (N).
    /// </summary>
    public static class C
    {
        private static BalloonNotifier _n;

        public static Language L => Language.Instance;

        public static Properties.Settings S => Properties.Settings.Default;

        public static BalloonNotifier N => _n ?? (_n = new BalloonNotifier());

        /// <summary>
        /// Counts one more download recommendation and returns the count.
        /// </summary>
        public static int IncrementDownloadCounter()
        {
            var count = G.Sk.GetValue("DownloadCounter", 0) + 1;
            G.Sk.SetEntry("DownloadCounter", count);
            return count;
        }

        /// <summary>
        /// Writes the error to the log.
        /// </summary>
        public static void ReportBug(Exception exception)
        {
            G.log(exception);
        }
    }

    /// <summary>
    /// Shows balloons one at a time at the bottom right of the screen.
    /// </summary>
    public class BalloonNotifier
    {
        private readonly NotificationManager _manager = new NotificationManager();

        /// <summary>
        /// Without a duration (milliseconds) the balloon stays until it is closed.
        /// </summary>
        public void Balloon(UserControl popup, int? milliseconds = null)
        {
            _manager.AddNotification(new BalloonNotification(popup), milliseconds, 0);
        }

        public void CloseBalloon()
        {
            _manager.ClearCurrentNotification();
        }

        private class BalloonNotification : ICustomNotification
        {
            public BalloonNotification(UserControl userControl)
            {
                UserControl = userControl;
            }

            public UserControl UserControl { get; }

            // The balloons do not close themselves.
            public event EventHandler Close
            {
                add { }
                remove { }
            }
        }
    }
}
