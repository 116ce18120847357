/*
 * Shows check status from a passed-in view model, which DriveCheckEntry also gives to Check, bound
 * to the current culture.
 */
using CheckDrive_WPF.ViewModel;

namespace CheckDrive_WPF.Controls.DriveCheck;

public partial class Status
{
	public Status(CheckViewModel checkViewModel)
	{
		InitializeComponent();

		DataContext = checkViewModel;
		Helper.LanguageHelper.BindToCurrentCultureInfo(this);
	}
}
