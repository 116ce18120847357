/*
 * Shows a disk's SMART data in a dialog bound to a view model built from that disk; the close
 * button cancels the dialog and the grid's context menu is kept from opening.
 */
using System.Windows;
using System.Windows.Controls;
using Controller.SmartData;
using CheckDrive_WPF.Controls;

namespace CheckDrive_WPF.Controls.Dialogs
{
    /// <summary>
    /// Interaction logic for SmartDataDetailDialog.xaml
    /// </summary>
    public partial class SmartDataDetailDialog : ShadowedDialog
    {
        public SmartDataDetailDialog(LogicalDisk disk)
        {
            InitializeComponent();

            // Binds the markup loaded just above to a view model built from the given disk.
            DataContext = new ViewModel.SmartDataDetailDialogViewModel(disk);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Cancel();
        }

        private void SmartDataGridContextMenuOpen(object sender, ContextMenuEventArgs e)
        {
            // Marking the event handled stops WPF from opening the grid's context menu.
            e.Handled = true;
        }
    }
}
