/*
 * Describes one requested scan: the target partition, the scan type, the detailed and deep flags,
 * and whether this is a second attempt. ScanAlgorithm picks chkdsk switches from the flags,
 * checking detailed before deep, and chooses the console input it sends from IsSecondTry.
 */
using System;
using System.Text;
using CheckDrive.ViewModel.ViewModels;

namespace CheckDrive.Model.Scan
{
    public class ScanConfiguration
    {
        /// <summary>
        /// Each new instance gets a fresh GUID string. Events and messages carry it to tell
        /// concurrent scans apart, and the setter allows it to be replaced.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString();

        public ScanType ScanType { get; set; }

        public DrivePartitionViewModel DrivePartitionViewModel { get; }
        public bool IsDetailedScan { get; }
        public bool IsDeepScan { get; }
        public bool IsSecondTry { get; set; }

        public ScanConfiguration(DrivePartitionViewModel drivePartitionViewModel, ScanType scanType,
                                 bool isDetailedScan = false, bool isDeepScan = false)
        {
            DrivePartitionViewModel = drivePartitionViewModel;
            ScanType = scanType;
            IsDetailedScan = isDetailedScan;
            IsDeepScan = isDeepScan;
        }

        /// <summary>
        /// Multi-line summary for logging; IsSecondTry is not included.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine("ScanConfiguration " + Id);
            builder.AppendLine("Letter: " + DrivePartitionViewModel.LetterString);
            builder.AppendLine("Device ID: " + DrivePartitionViewModel.PNPDeviceID);
            builder.AppendLine($"Type: {ScanType}");
            builder.AppendLine($"Is detailed scan: {IsDetailedScan}");
            builder.AppendLine($"Is deep scan: {IsDeepScan}");
            return builder.ToString();
        }
    }
}
