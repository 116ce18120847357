using System.Windows;

namespace CheckDrive_WPF.Controls.Dialogs;

public partial class ScanAtStartupDialog
{
	public ScanAtStartupDialog(string driveName)
	{
		InitializeComponent();

		// The localized title is joined with one space before the drive name.
		m_title.Title = AbSettings.G.Language.GetEntry("Dialog_ScanAtStart_Title") + " " + driveName;
	}

	private void CloseButton_Click(object sender, RoutedEventArgs e)
	{
		Cancel();
	}

	/// <summary>
	/// Only the Yes button accepts; No and close both cancel.
	/// </summary>
	private void YesButton_Click(object sender, RoutedEventArgs e)
	{
		Accept();
	}
}
