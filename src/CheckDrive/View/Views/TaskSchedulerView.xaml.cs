using System.Windows.Controls;

namespace CheckDrive.View.Views;

/// <summary>
/// Interaction logic for TaskSchedulerView.xaml
/// </summary>
public partial class TaskSchedulerView : UserControl
{
	/// <summary>
	/// Code-behind only loads the XAML; all behaviour comes from bindings.
	/// </summary>
	public TaskSchedulerView() =>
		InitializeComponent();
}
