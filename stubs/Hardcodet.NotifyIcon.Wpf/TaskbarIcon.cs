// Stand-in for the Hardcodet.NotifyIcon.Wpf package: the tray icon.
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        public string ToolTipText { get; set; }

        public ICommand DoubleClickCommand { get; set; }

        public ImageSource IconSource { get; set; }

        public void Dispose()
        {
        }
    }
}
