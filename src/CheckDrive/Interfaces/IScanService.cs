using CheckDrive.Model.Scan;
using CheckDrive.Services;
using CheckDrive.ViewModel.ViewModels;
using System.Threading.Tasks;

namespace CheckDrive.Interfaces
{
    public interface IScanService
    {
        event ScanService.NewLineEventHandler OnScanProgressUpdated;

        event ScanConfigurationEventHandler OnScanStarted;

        event ScanService.ScanResultEventHandler OnScanFinished;

        bool ScheduledScanRunning { get; }

        void SetLastScannedDateTime(DrivePartitionViewModel vm);

        void QueueScan(ScanConfiguration sc);

        /// <summary>
        /// Returns the scan's exit code together with the path of the scan log it wrote.
        /// </summary>
        Task<(int exitCode, string scanLogPath)> Scan(ScanConfiguration sc);
    }
}
