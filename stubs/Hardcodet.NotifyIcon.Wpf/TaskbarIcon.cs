// Stand-in for the Hardcodet.NotifyIcon.Wpf package: the tray icon, shown through the framework's
// Windows Forms NotifyIcon.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Forms = System.Windows.Forms;

namespace Hardcodet.Wpf.TaskbarNotification
{
    /// <summary>
    /// Shown in the notification area while Visibility is Visible and an icon is set. A right click
    /// opens the items of ContextMenu, a double click runs DoubleClickCommand.
    /// </summary>
    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        private readonly Forms.NotifyIcon _notifyIcon = new Forms.NotifyIcon();
        private ImageSource _iconSource;

        public TaskbarIcon()
        {
            _notifyIcon.MouseDoubleClick += (s, e) =>
            {
                if (e.Button == Forms.MouseButtons.Left && DoubleClickCommand?.CanExecute(null) == true)
                {
                    DoubleClickCommand.Execute(null);
                }
            };
            // Left behind, the icon would stay in the tray after the program has ended.
            Dispatcher.ShutdownStarted += (s, e) => Dispose();
        }

        /// <summary>
        /// The tray holds at most 63 characters; a longer text is cut.
        /// </summary>
        public string ToolTipText
        {
            get => _notifyIcon.Text;
            set => _notifyIcon.Text = value == null || value.Length <= 63 ? value : value.Substring(0, 63);
        }

        public ICommand DoubleClickCommand { get; set; }

        public ImageSource IconSource
        {
            get => _iconSource;
            set
            {
                _iconSource = value;
                _notifyIcon.Icon = ToIcon(value);
                UpdateVisible();
            }
        }

        public void Dispose()
        {
            _notifyIcon.Visible = false;
            _notifyIcon.Dispose();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == VisibilityProperty)
            {
                UpdateVisible();
            }
            else if (e.Property == ContextMenuProperty)
            {
                _notifyIcon.ContextMenuStrip = ToContextMenuStrip(ContextMenu);
            }
        }

        private void UpdateVisible()
        {
            _notifyIcon.Visible = Visibility == Visibility.Visible && _notifyIcon.Icon != null;
        }

        /// <summary>
        /// The tray menu of the menu items: a click raises the item's Click event.
        /// </summary>
        private static Forms.ContextMenuStrip ToContextMenuStrip(ContextMenu contextMenu)
        {
            if (contextMenu == null)
            {
                return null;
            }

            var strip = new Forms.ContextMenuStrip();
            foreach (var item in contextMenu.Items)
            {
                if (item is MenuItem menuItem)
                {
                    strip.Items.Add(menuItem.Header?.ToString(), null, (s, e) => menuItem.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent, menuItem)));
                }
            }

            return strip;
        }

        private static System.Drawing.Icon ToIcon(ImageSource source)
        {
            // An .ico in the program's resources is read as it is.
            if (source is BitmapImage { UriSource: { IsAbsoluteUri: true } uri } && Application.GetResourceStream(uri) is { } resource)
            {
                using (resource.Stream)
                {
                    return new System.Drawing.Icon(resource.Stream);
                }
            }

            if (source is BitmapSource bitmapSource)
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                using var stream = new MemoryStream();
                encoder.Save(stream);
                using var bitmap = new System.Drawing.Bitmap(stream);
                return System.Drawing.Icon.FromHandle(bitmap.GetHicon());
            }

            return null;
        }
    }
}
