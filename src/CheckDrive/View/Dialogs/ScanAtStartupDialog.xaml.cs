/*
 * Code-behind for a dialog control that only loads its XAML content.
 */
using System.Windows.Controls;

namespace CheckDrive.View.Dialogs;

public partial class ScanAtStartupDialog : UserControl
{
	public ScanAtStartupDialog()
	{
		InitializeComponent();
	}
}
