/*
 * Runs chkdsk.exe from the system directory on one drive letter, writes its output to a per-scan
 * log file and reports each line with progress and ETA to subscribers. PerformScan builds the log
 * path and awaits RunProcessAsync, whose completion source the Exited handler completes with the
 * exit code. Output arrives on thread-pool threads through DataReceived, which decodes, logs and
 * parses each line under a lock. KillProcess cancels from outside and raises Cancelled, while
 * PerformScan's cleanup kills a still-running process silently.
 */
using AbDefault;
using AbLog.Commons.Interfaces;
using CheckDrive.Helpers;
using CheckDrive.Services;
using System;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;

namespace CheckDrive.Model.Scan
{
    public class ScanAlgorithm
    {
        private readonly IAbLog _log;
        private readonly ScanConfiguration _scanConfiguration;
        /// <summary>
        /// Replaced per run and completed once, in ProcessExited, with the exit code.
        /// </summary>
        private TaskCompletionSource<int> _tcs;
        private Process _scanProcess;
        private int _progressAsPercent;
        private string _scanlogFilePath;

        public event ScanService.NewLineEventHandler NewLineReceived;
        public event ScanConfigurationEventHandler Cancelled;

        private readonly object _syncLock = new ();
        /// <summary>
        /// Stays at MaxValue until some output line yields an ETA.
        /// </summary>
        private TimeSpan _eta = TimeSpan.MaxValue;


        public ScanAlgorithm(IAbLog log, ScanConfiguration scanConfiguration)
        {
            _log = log;
            _scanConfiguration = scanConfiguration;
        }

        public void KillProcess(bool dispose)
        {
            try
            {
                _log?.Info("Attempting to kill process normally");
                // Any failure, including no process yet or one that already exited, is swallowed.
                _scanProcess.Kill();
                _log?.Info("Process killed normally");
            } catch {}

            // With dispose true the call is cleanup from PerformScan, so Cancelled is not raised.
            if (!dispose)
            {
                _log?.Info("Process killed by cancelling");
                Cancelled?.Invoke(this, _scanConfiguration);
            }
        }

        public string GetLogFileName()
        {
            return _scanlogFilePath;
        }

        /// <summary>
        /// Returns the exit code and log path, or (-1, null) if starting or running fails. A
        /// process still alive afterwards is killed without raising Cancelled, and the process
        /// object is released.
        /// </summary>
        public async Task<(int, string)> PerformScan()
        {

            try
            {
                _scanlogFilePath = ScanLogsHelper.GetScanLogFilePath(_log, _scanConfiguration.DrivePartitionViewModel.Letter);
                _log?.Info("Logging check in file " + _scanlogFilePath);

                return (await RunProcessAsync().ConfigureAwait(false), _scanlogFilePath);

            }
            catch (Exception e)
            {
                _log?.Error("Error while performing scan", e);
                return (-1, null);
            }
            finally
            {
                // HasExited throws for a process that never started; there is nothing to kill then.
                try
                {
                    // A null process makes the left side null, and null == true is false, so only
                    // a started, still-running process is killed.
                    if (!_scanProcess?.HasExited == true)
                    {
                        KillProcess(true);
                    }
                }
                catch (InvalidOperationException) {}
                _scanProcess?.Dispose();
            }
        }

        private Task<int> RunProcessAsync()
        {
            // Each run gets a new completion source and process, replacing those of any earlier
            // run on this instance.
            _tcs = new TaskCompletionSource<int>();
            _scanProcess = new Process
                           {
                               StartInfo =
                               {
                                   UseShellExecute = false,
                                   RedirectStandardOutput = true,
                                   RedirectStandardInput = true,
                                   CreateNoWindow = true,
                                   Arguments = _scanConfiguration.DrivePartitionViewModel.Letter,
                                   FileName = Environment.SystemDirectory + @"\" + "chkdsk.exe",
                                   StandardOutputEncoding = Encoding.GetEncoding(850)
                               },
                               EnableRaisingEvents = true
                           };

            // Detailed is checked first and wins if both flags are set. /X forces a dismount; /R
            // locates bad sectors and /F fixes errors.
            if (_scanConfiguration.IsDetailedScan)
            {
                _log?.Info("Start detailed check");
                _scanProcess.StartInfo.Arguments += " /X /R";
            }
            else if (_scanConfiguration.IsDeepScan)
            {
                _log?.Info("Start deep check");
                _scanProcess.StartInfo.Arguments += " /X /F";
            }
            else
            {
                _log?.Info("Start default check");
            }

            // Handlers are attached before Start so no early output or exit is missed.
            _scanProcess.OutputDataReceived += DataReceived;
            // Exited fires only because EnableRaisingEvents is set above.
            _scanProcess.Exited += ProcessExited;

            if (!_scanProcess.Start())
            {
                throw new InvalidOperationException("Could not start process: " + _scanProcess);
            }

            // Starts asynchronous line reading, which drives DataReceived.
            _scanProcess.BeginOutputReadLine();

            // A first try sends "0" and a deep second try sends "1". Any other second try sends
            // nothing.
            if (!_scanConfiguration.IsSecondTry)
            {
                _scanProcess.StandardInput.WriteLine("0");
            }
            else if (_scanConfiguration.IsDeepScan && _scanConfiguration.IsSecondTry)
            {
                _scanProcess.StandardInput.WriteLine("1");
            }

            return _tcs.Task;
        }

        private void DataReceived(object sender, DataReceivedEventArgs dataReceivedArgs)
        {
            // At end of stream Data is null, so line is null. That null line is still passed to
            // subscribers unless the file system is FAT32. Non-null lines end with a newline
            // appended by ToUnicode.
            var line = EncodeHelper.ToUnicode(dataReceivedArgs.Data);

            lock (_syncLock)
            {
                if (line != null)
                {
                    ScanLogsHelper.WriteScanLogFile(_log, _scanlogFilePath, line);
                    MatchLine(line);
                }

                //no progress for FAT32

                if (_scanConfiguration.DrivePartitionViewModel.FileSystem.Equals("FAT32"))
                {
                    return;
                }

                // Raised inside the lock, so subscribers never run concurrently for this scan.
                NewLineReceived?.Invoke(new NewLineReceivedEventArgs(_scanConfiguration.Id, line, _progressAsPercent, _eta));
                
            }
        }

        private void MatchLine(string outputLine)
        {
            if (string.IsNullOrWhiteSpace(outputLine))
            {
                return;
            }

            //extract the progress
            if (ScanLogsHelper.ExtractProgress(_log, _scanConfiguration, outputLine, out var progress))
            {
                // Progress and ETA change only when a line matches, so the last known values carry
                // forward to later lines.
                _progressAsPercent = progress;
            }

            if (ScanLogsHelper.ExtractETA(_log, outputLine, out var eta))
            {
                _eta = eta;
            }
        }

        private void ProcessExited(object sender, EventArgs e)
        {
            try
            {
                // The parameterless WaitForExit also waits for the redirected output handlers to
                // finish, so the final line below follows all chkdsk output.
                _scanProcess.WaitForExit();
            } catch {}

            // Forced to 100 whatever the exit code is.
            _progressAsPercent = 100;

            var line = AbstractApplication.Language.GetTranslation("CheckDrive.ScanAlgorithm.Finished");

            NewLineReceived?.Invoke(new NewLineReceivedEventArgs(_scanConfiguration.Id, line, _progressAsPercent, _eta));

            _tcs.SetResult(_scanProcess.ExitCode);
        }
    }

    /// <summary>
    /// Snapshot of one output event: scan id, line text, and the progress and ETA current when it
    /// was raised.
    /// </summary>
    public class NewLineReceivedEventArgs
    {
        public string Id { get; }
        public int ProgressAsPercent { get; }
        public string NewLine { get; }

        public TimeSpan ETA { get; }

        public NewLineReceivedEventArgs(string id, string newLine, int progressAsPercent, TimeSpan eta)
        {
            Id = id;
            NewLine = newLine;

            ProgressAsPercent = progressAsPercent;
            ETA = eta;
        }
    }
}
