/*
 * Shows a drive check using a passed-in view model, bound to the current culture.
 */
using CheckDrive_WPF.ViewModel;

namespace CheckDrive_WPF.Controls.DriveCheck;

public partial class Check
{
	public Check(CheckViewModel checkViewModel)
	{
		InitializeComponent();

		DataContext = checkViewModel;
		Helper.LanguageHelper.BindToCurrentCultureInfo(this);
	}
}
