using AlbeLix.ViewModels;
using Controller.SmartData;

namespace CheckDrive_WPF.ViewModel
{
    /// <summary>
    /// The disk whose S.M.A.R.T. details the dialog shows.
    /// </summary>
    public class SmartDataDetailDialogViewModel : BaseViewModel
    {
        public SmartDataDetailDialogViewModel(LogicalDisk disk)
        {
            Disk = disk;
        }

        public LogicalDisk Disk { get; }
    }
}
