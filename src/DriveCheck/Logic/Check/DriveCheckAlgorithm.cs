/*
 * Runs chkdsk.exe on one drive as a hidden child process and turns its output into progress
 * updates. PerformCheck resets state, builds the command line from the check options, starts the
 * process and begins asynchronous output reading. Each output line then arrives on another thread
 * in DataReceived, which stores it, parses a percentage through MatchLine and raises
 * NewLineReceived. On exit, ProcessExited records the exit code, forces progress to 100 and raises
 * CheckFinished; KillProcess ends a run early and raises Cancelled when not disposing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using AbSettings;
using DriveCheck.Helper;

namespace DriveCheck.Logic.Check
{
    class DriveCheckAlgorithm
    {
        public delegate void CheckFinishedEventHandler();
        public event NewLineReceivedEventHandler NewLineReceived;
        public event CheckFinishedEventHandler CheckFinished;
        public event CheckFinishedEventHandler Cancelled;

        private Process scanProcess;
        private string phaseOfChkDsk;
        private int progressAsPercent;
        private int phaseOfChkDskNumber;
        private readonly object syncLock = new object();

        /// <summary>
        /// Major and minor version times ten, e.g. "6.3" becomes 63; shared by all instances and
        /// set once in the static constructor.
        /// </summary>
        private static int _windowsVersion;
        private int _driveType;
        private readonly List<string> processOutput;

        public DriveCheckEventArgs checkEventArgs;
        public string CurrentDrive
        {
            get { return checkEventArgs.DriveLetter; }
        }

        public short ExitCode
        {
            get; set;
        }

        public bool Scheduled
        {
            get; private set;
        }

        public string[] ProcessOutput
        {
            get
            {
                // Taken under the lock, as lines arrive on another thread.
                lock (this.syncLock)
                {
                    string[] output = new string[processOutput.Count];
                    processOutput.CopyTo(output);
                    return output;
                }
            }
        }

        public DriveCheckAlgorithm()
        {
            this.progressAsPercent = 0;
            this.processOutput = new List<string>();
        }

        static DriveCheckAlgorithm()
        {
            try
            {
                // Tries a key path without the space first and falls back to the "Windows NT"
                // path; if both are missing the version stays 0.
                RegistryKey rkWindowsVersion = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\WindowsNT\\CurrentVersion") ??
                                  Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");

                if (rkWindowsVersion != null)
                {
                    // Parsing with the invariant culture makes "6.3" convert the same under any
                    // locale, and Math.Round keeps a product just under a whole number from being
                    // cut down by the int cast.
                    _windowsVersion = (int)Math.Round(Convert.ToDouble(rkWindowsVersion.GetValue("CurrentVersion"), CultureInfo.InvariantCulture) * 10);
                }

                G.log("Windows Version: " + _windowsVersion.ToString(CultureInfo.InvariantCulture));
            }
            catch (FormatException e)
            {
                G.log(e);
                // Any failure falls back to 63, which selects the newer progress patterns in
                // MatchLine.
                _windowsVersion = 63;
            }
            catch (Exception e)
            {
                G.log(e);
                _windowsVersion = 63;
            }
        }

        public bool PerformCheck(DriveCheckEventArgs driveCheckArgs)
        {
            this.Reset();
            _driveType = driveCheckArgs.driveType;
            this.checkEventArgs = driveCheckArgs;

            // The previous check's process is released before the next one is made.
            scanProcess?.Dispose();
            scanProcess = new Process
            {
                StartInfo =
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true,
                    CreateNoWindow = true,
                    Arguments = driveCheckArgs.DriveLetter,
                    FileName = Environment.SystemDirectory + "\\chkdsk.exe",
                    StandardOutputEncoding = Encoding.GetEncoding(850)
                },
                EnableRaisingEvents = true
            };

            if (driveCheckArgs.detailCheck)
            {
                // Options append rather than replace, so a check that is both detailed and deep
                // gets e.g. "C: /X /R /X /F".
                scanProcess.StartInfo.Arguments += " /X /R";
            }

            if (driveCheckArgs.deepCheck)
            {
                scanProcess.StartInfo.Arguments += " /X /F";
            }

            // Handlers are attached before Start so no output or exit event is missed;
            // EnableRaisingEvents above is what lets Exited fire at all.
            scanProcess.OutputDataReceived += DataReceived;
            scanProcess.Exited += ProcessExited;

            try
            {
                scanProcess.Start();
            }
            catch (Exception)
            {
                return false;
            }

            scanProcess.BeginOutputReadLine();
            // A first try always writes 0 to standard input; a second try writes 1 only for a deep
            // check and marks the run Scheduled, and otherwise writes nothing.
            if (!driveCheckArgs.secondTry) scanProcess.StandardInput.WriteLine("0");
            else if (driveCheckArgs.deepCheck && driveCheckArgs.secondTry)
            {
                scanProcess.StandardInput.WriteLine("1");
                Scheduled = true;
            }

            return true;
        }

        private void DataReceived(object sender, DataReceivedEventArgs dataReceivedArgs)
        {
            // Runs on the output-reading thread; the lock keeps storing, parsing and raising the
            // event for one line together, so lines are handled one at a time.
            string line = Encode.ToUnicode(dataReceivedArgs.Data);
            lock (this.syncLock)
            {
                this.processOutput.Add(line);
                this.MatchLine(line);
                NewLineReceived(new NewLineReceivedEventArgs(line, phaseOfChkDsk, progressAsPercent));
            }
        }

        private void MatchLine(string outputLine)
        {
            if (outputLine == null)
            {
                return;
            }

            // Below version 62, and for drive type 2 on any version, progress is the first two
            // characters read as a number, e.g. " 7" or "42"; from 62 on, other drive types match
            // text like "42%; ETA".
            Regex progressRegex = new Regex(@"^(\s[0-9]|[0-9]{2})");
            if (_windowsVersion >= 62 && _driveType != 2)
            {
                progressRegex = new Regex(@"(\d+)%; ETA");
            }
            else if (_windowsVersion >= 62 && _driveType == 2)
            {
                progressRegex = new Regex(@"^(\s[0-9]|[0-9]{2})");
            }
            
            G.log(progressRegex.ToString());
            MatchCollection matches = progressRegex.Matches(outputLine);

            if (matches.Count != 0)
            {
                int percent = 0;
                try
                {
                    G.log("raw: " + matches[0].Value);                    
                    if (_windowsVersion >= 62 && _driveType != 2)
                    {
                        // The match includes the trailing "%; ETA", so the last six characters are
                        // removed: "42%; ETA" becomes "42".
                        percent = int.Parse(matches[0].Value.Remove(matches[0].Length - 6));
                    }
                    else
                    {
                        percent = int.Parse(matches[0].Value);
                    }

                    G.log("Val: " + percent);
                }
                catch (Exception exc)
                {
                    G.log(exc);
                }

                // If parsing throws, percent is still 0, so progress drops to 0 rather than
                // keeping its last value.
                progressAsPercent = percent;
            }
            else
            {
                G.log("found nothing");
            }
        }

        /// <summary>
        /// Kill errors, such as the process having already exited, are ignored; only dispose false
        /// raises Cancelled, and it is raised even when Kill failed.
        /// </summary>
        public void KillProcess(bool dispose)
        {
            try
            {
                G.log("Process killed normally");
                scanProcess.Kill();
            }
            catch
            {
                // ignored
            }

            if (!dispose)
            {
                G.log("Process killed by cancelling");
                Cancelled();
            }
        }

        private void ProcessExited(object sender, EventArgs e)
        {
            try
            {
                // With redirected output, this wait lets the asynchronous output lines drain
                // before the finish line is sent.
                scanProcess.WaitForExit();
            }
            catch
            {
                // ignored
            }

            ExitCode = (short)scanProcess.ExitCode;
            progressAsPercent = 100;
            NewLineReceived(new NewLineReceivedEventArgs(G.Language.GetEntry("DriveCheck.Algorithm.Finished"), G.Language.GetEntry("DriveCheck.Algorithm.Finished"), progressAsPercent));
            CheckFinished?.Invoke();
        }

        /// <summary>
        /// Clears per-run state so a reused instance starts at 0 percent with no stored output;
        /// PerformCheck calls it first.
        /// </summary>
        private void Reset()
        {
            this.progressAsPercent = 0;
            this.phaseOfChkDsk = null;
            this.phaseOfChkDskNumber = 0;
            this.processOutput.Clear();
            Scheduled = false;
            checkEventArgs = null;
        }
    }
}
