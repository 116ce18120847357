/*
 * Code-behind for the drive list view: it scrolls a newly selected item into view and pushes the
 * ListView's actual width to the DriveInfoViewModel whenever the list resizes.
 */
using System.Windows;
using System.Windows.Controls;
using CheckDrive.ViewModel.ViewModels;

namespace CheckDrive.View.Views;

/// <summary>
/// Interaction logic for DriveInfoView.xaml
/// </summary>
public partial class DriveInfoView : UserControl
{
	public DriveInfoView()
	{
		InitializeComponent();

		ListView.SizeChanged      += ListView_SizeChanged;
		ListView.SelectionChanged += ListView_SelectionChanged;
	}

	private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		if (sender is ListView listView && e.AddedItems.Count > 0)
		{
			listView.ScrollIntoView(e.AddedItems[0]);
		}
	}

	private void ListView_SizeChanged(object sender, SizeChangedEventArgs e)
	{
		// Skipped while the DataContext is not a DriveInfoViewModel, so no width is stored until
		// it is.
		if (DataContext is DriveInfoViewModel viewModel)
		{
			viewModel.ListViewActualWidth = ListView.ActualWidth;
		}
	}
}
