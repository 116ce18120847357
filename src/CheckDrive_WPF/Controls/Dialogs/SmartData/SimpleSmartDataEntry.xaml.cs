/*
 * Shows one SMART data entry; the parameterless constructor only loads the XAML, while the other
 * also binds a view model built from the disk, name and state.
 */
using System.Windows.Controls;
using CheckDrive_WPF.ViewModel;
using Controller.SmartData;

namespace CheckDrive_WPF.Controls.Dialogs.SmartData
{
	/// <summary>
	/// Interaction logic for SimpleSmartDataEntry.xaml
	/// </summary>
	public partial class SimpleSmartDataEntry : UserControl
	{
	    /// <summary>
	    /// Leaves DataContext unset, so bindings use an inherited or later-assigned context.
	    /// </summary>
	    public SimpleSmartDataEntry()
		{
			this.InitializeComponent();
		}

        public SimpleSmartDataEntry(LogicalDisk disk, string name, SmartState state)
		{
			this.InitializeComponent();
			this.DataContext = new SimpleSmartDataEntryViewModel(disk, name, state);
		}
	}
}
