/*
 * Code-behind for the dashboard that turns vertical mouse-wheel movement over the drive list into
 * horizontal scrolling.
 */
using System.Windows.Controls;
using System.Windows.Input;
using AlbeLix.Helper;

namespace CheckDrive.View.Views
{
    /// <summary>
    /// Interaktionslogik für DashboardView.xaml
    /// </summary>
    public partial class DashboardView : UserControl
    {
        public DashboardView()
        {
            InitializeComponent();
        }

        private void DriveListView_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scroll = ViewHelper.FindChild<ScrollViewer>((ListView)sender);
            // Subtracting the delta scrolls left on wheel-up, so a delta of 120 moves the offset
            // 120 units left. Handled stops the list's own vertical scroll.
            scroll.ScrollToHorizontalOffset(scroll.HorizontalOffset - e.Delta);
            e.Handled = true;
        }
    }
}
