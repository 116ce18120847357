/*
 * Code-behind for a dialog whose close button calls the inherited Cancel method.
 */
using System.Windows;

namespace CheckDrive_WPF.Controls.Dialogs;

public partial class WrongWindowsVersionDialog
{
	public WrongWindowsVersionDialog()
	{
		InitializeComponent();
	}

	private void CloseButton_Click(object sender, RoutedEventArgs e)
	{
		Cancel();
	}
}
