/*
 * Code-behind for the developer view that passes mouse-wheel events from its list to the outer
 * scroll viewer, so the page keeps scrolling while the pointer is over the list.
 */
using System.Windows.Controls;
using System.Windows.Input;
using AlbeLix.Helper;

namespace CheckDrive.View.Views
{
    /// <summary>
    ///     Interaction logic for DevView.xaml
    /// </summary>
    public partial class DevView : UserControl
    {
        public DevView()
        {
            InitializeComponent();
        }

        private void ListView_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Marking the original handled stops the list from consuming it. A fresh event is
            // raised because a handled one would not reach the outer viewer.
            e.Handled = true;
            var eventArg =
                new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = MouseWheelEvent
                };
            ScrollViewer.RaiseEvent(eventArg);
        }
    }
}
