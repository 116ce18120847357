/*
 * Shows one logical disk through a new view model wrapping that disk, set as its data context.
 */
using System.Windows.Controls;
using Controller;
using CheckDrive_WPF.ViewModel;

namespace CheckDrive_WPF.Controls.DriveCheck;

public partial class Drive : UserControl
{
	public Drive(LogicalDisk drive)
	{
		InitializeComponent();

		DataContext = new DriveViewModel(drive);
	}
}
