/*
 * Holds one attribute's disk, name and rating, set once in the constructor. No property has a
 * setter, so none of them ever raises PropertyChanged.
 */
using AlbeLix.ViewModels;
using CheckDrive_WPF.Controls.Dialogs.SmartData;
using Controller.SmartData;

namespace CheckDrive_WPF.ViewModel
{
    /// <summary>
    /// One rated S.M.A.R.T. attribute of a disk.
    /// </summary>
    public class SimpleSmartDataEntryViewModel : BaseViewModel
    {
        public SimpleSmartDataEntryViewModel(LogicalDisk disk, string name, SmartState state)
        {
            Disk = disk;
            Name = name;
            State = state;
        }

        public LogicalDisk Disk { get; }

        public string Name { get; }

        public SmartState State { get; }
    }
}
