/*
 * Tests how a drive partition handles scans without running a real check: parsing of chkdsk
 * progress lines, the status a finished batch scan leaves, the deep second try after found
 * problems, and the exit code when chkdsk cannot start. QueueOnlyScanService implements
 * IScanService by recording each queued ScanConfiguration, and its Run raises the started,
 * progress and finished events for the last one with a chosen exit code. NewPartition wires a
 * DrivePartitionViewModel for an NTFS disk D: to that service, so a test starts a scan, calls Run
 * and then reads the partition's state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Threading;
using AbLog.Commons.Enumerations;
using AlbeLix.Helper;
using CheckDrive.Helpers;
using CheckDrive.Interfaces;
using CheckDrive.Model.Enums;
using CheckDrive.Model.Scan;
using CheckDrive.Services;
using CheckDrive.ViewModel.ViewModels;
using Controller.SmartData;
using Easy.MessageHub;
using Xunit;

namespace CheckDrive.Tests
{
    public class ScanTests
    {
        /// <summary>
        /// Writes to a new uniquely named file in the temp folder, shared by all tests of this
        /// class.
        /// </summary>
        private static readonly AbLog.Log Log = new AbLog.Log(null, "test", AbLogLevel.Debug, Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log"));

        /// <summary>
        /// Takes the scans the partitions queue and raises the service's events for them, as the
        /// queue worker does.
        /// </summary>
        private class QueueOnlyScanService : IScanService
        {
            /// <summary>
            /// Every configuration passed to QueueScan, in call order; Run and the tests read it by
            /// index.
            /// </summary>
            public readonly List<ScanConfiguration> Queued = new();
            /// <summary>
            /// Counts SetLastScannedDateTime calls; the batch scan test expects 1 only for exit
            /// codes 0 and 1.
            /// </summary>
            public int LastScanDatesSet;

            public event ScanService.NewLineEventHandler OnScanProgressUpdated;
            public event ScanConfigurationEventHandler OnScanStarted;
            public event ScanService.ScanResultEventHandler OnScanFinished;

            public bool ScheduledScanRunning => false;

            public void SetLastScannedDateTime(DrivePartitionViewModel vm) => LastScanDatesSet++;

            public void QueueScan(ScanConfiguration sc) => Queued.Add(sc);

            /// <summary>
            /// Throws, so any path that calls Scan directly fails the test.
            /// </summary>
            public Task<(int exitCode, string scanLogPath)> Scan(ScanConfiguration sc) => throw new NotSupportedException();

            /// <summary>
            /// Needs at least one queued scan, or the index throws. Events come in this order:
            /// started, a progress line at 100 percent with zero ETA, then finished with the exit
            /// code and a null log path.
            /// </summary>
            public void Run(int exitCode)
            {
                var sc = Queued[Queued.Count - 1];
                OnScanStarted?.Invoke(this, sc);
                OnScanProgressUpdated?.Invoke(new NewLineReceivedEventArgs(sc.Id, "", 100, TimeSpan.Zero));
                OnScanFinished?.Invoke(sc, (exitCode, null));
            }
        }

        /// <summary>
        /// Every call makes its own language, MessageHub and disk, so partitions of different tests
        /// share only the log.
        /// </summary>
        private static DrivePartitionViewModel NewPartition(IScanService scanService)
        {
            var language = new AbLanguage.Language(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", "en.json"),
                                                   System.Globalization.CultureInfo.InvariantCulture);
            var disk = new LogicalDisk { Name = "D:", PNPDeviceID = "DISK_1", FileSystem = "NTFS", Size = 1000, FreeSpace = 500, DriveType = 3 };
            return new DrivePartitionViewModel(Log, language, new MessageHub(), scanService, Dispatcher.CurrentDispatcher, disk);
        }

        [Fact]
        public void ProgressAndEtaComeFromChkdskLinesOfTheRunningWindows()
        {
            // WindowsVersionHelper.Version is static and selects the line format the parser
            // expects; it is saved here and restored in finally so other tests see the value they
            // started with.
            var before = WindowsVersionHelper.Version;
            try
            {
                WindowsVersionHelper.Version = WindowsVersion.Windows10;
                // Lines pass EncodeHelper first, as the scan algorithm hands them on.
                var line = EncodeHelper.ToUnicode("  Progress: 1234 of 5678 done; Stage: 52%; Total: 28%; ETA:   0:02:40 ..");
                // In the Windows 10 format the progress is the Total percent, 28, not the Stage
                // percent, 52, and "0:02:40" is read as 2 minutes 40 seconds.
                Assert.True(ScanLogsHelper.ExtractProgress(null, null, line, out var progress));
                Assert.Equal(28, progress);
                Assert.True(ScanLogsHelper.ExtractETA(null, line, out var eta));
                Assert.Equal(new TimeSpan(0, 2, 40), eta);
                // A line not passed through EncodeHelper, with a comma after the percent, still
                // gives 7.
                Assert.True(ScanLogsHelper.ExtractProgress(null, null, "Total: 7%, ETA: 1:00:00", out progress));
                Assert.Equal(7, progress);

                var stage = EncodeHelper.ToUnicode("Stage 1: Examining basic file system structure ...");
                // A stage heading has no Total or ETA, so both extractors return false.
                Assert.False(ScanLogsHelper.ExtractProgress(null, null, stage, out progress));
                Assert.False(ScanLogsHelper.ExtractETA(null, stage, out _));

                // Before Windows 10 the percent stands at the start of the line.
                WindowsVersionHelper.Version = WindowsVersion.Windows7;
                // Here 52 is read from the leading "52 percent complete"; the "1234 of 5678"
                // counts play no part.
                Assert.True(ScanLogsHelper.ExtractProgress(null, null, EncodeHelper.ToUnicode("52 percent complete. (1234 of 5678 file records processed)"), out progress));
                Assert.Equal(52, progress);
                // A leading space before one digit, and three digits for 100, are read as well.
                Assert.True(ScanLogsHelper.ExtractProgress(null, null, EncodeHelper.ToUnicode(" 9 percent complete."), out progress));
                Assert.Equal(9, progress);
                Assert.True(ScanLogsHelper.ExtractProgress(null, null, EncodeHelper.ToUnicode("100 percent complete."), out progress));
                Assert.Equal(100, progress);
                // A stage line without "percent complete" returns false, although it contains
                // numbers.
                Assert.False(ScanLogsHelper.ExtractProgress(null, null, EncodeHelper.ToUnicode("CHKDSK is verifying files (stage 1 of 3)..."), out _));
            }
            finally
            {
                WindowsVersionHelper.Version = before;
            }
        }

        [Fact]
        public void EveryExitCodeOfABatchScanEndsTheScanWithItsStatus()
        {
            // Exit code 0 maps to OK, 1 to fixed, 2 and 3 both to found problems, and -1 and 5, a
            // code outside 0 to 3, to not scanned.
            var expected = new Dictionary<int, ScanEntryStatus>
            {
                [0] = ScanEntryStatus.EverythingOK,
                [1] = ScanEntryStatus.FoundAndFixedProblems,
                [2] = ScanEntryStatus.FoundProblems,
                [3] = ScanEntryStatus.FoundProblems,
                [-1] = ScanEntryStatus.NotScanned,
                [5] = ScanEntryStatus.NotScanned
            };

            foreach (var pair in expected)
            {
                // A new service and partition for each code, so LastScanDatesSet counts only this
                // run.
                var service = new QueueOnlyScanService();
                var partition = NewPartition(service);

                partition.StartBatchScan();
                // While a batch scan is queued the manual scan command is disabled; after the
                // finish event it must be enabled again, whatever the exit code.
                Assert.False(partition.ScanCommand.CanExecute(null));
                service.Run(pair.Key);

                Assert.Equal(pair.Value, partition.EntryStatus);
                // Progress is 100 for every code, since Run sends a 100 percent line before the
                // finish.
                Assert.Equal(100, partition.Progress);
                // Only a clean or repaired drive counts as checked.
                Assert.Equal(pair.Key == 0 || pair.Key == 1 ? 1 : 0, service.LastScanDatesSet);
                Assert.True(partition.ScanCommand.CanExecute(null));
            }
        }

        [Fact]
        public void FoundProblemsMakeTheNextCheckTheDeepSecondTry()
        {
            var service = new QueueOnlyScanService();
            var partition = NewPartition(service);
            partition.StartBatchScan();
            // The batch scan is not deep; after exit code 3, the next manual scan must be queued
            // as a deep second try without detailed scan.
            Assert.False(service.Queued[0].IsDeepScan);
            service.Run(3);

            // Execute queues a second configuration, so Queued[1] is this manual scan, and the
            // partition shows Starting at once.
            partition.ScanCommand.Execute(null);
            var deep = service.Queued[1];
            Assert.Equal(ScanType.Manual, deep.ScanType);
            Assert.True(deep.IsDeepScan && deep.IsSecondTry);
            Assert.False(deep.IsDetailedScan);
            Assert.Equal(ScanEntryStatus.Starting, partition.EntryStatus);
        }

        [Fact]
        public void AChkdskThatCannotStartEndsTheScanWithMinusOne()
        {
            // chkdsk.exe is not in this system folder.
            var sc = new ScanConfiguration(NewPartition(new QueueOnlyScanService()), ScanType.Manual);

            // .Result blocks until the task ends; the tuple holds the exit code and log path, -1
            // and null when chkdsk cannot start, which the batch test maps to not scanned.
            var result = new ScanAlgorithm(Log, sc).PerformScan().Result;

            Assert.Equal(-1, result.Item1);
            Assert.Null(result.Item2);
        }
    }
}
