/*
 * Manages per-drive scan log files in a "scans" folder under the application's local app-data
 * path, and parses console lines for progress and remaining time. ScanAlgorithm gets a path from
 * GetScanLogFilePath, appends each output line with WriteScanLogFile, and feeds lines to
 * ExtractProgress and ExtractETA. GetScanLogFolder creates the folder on demand for every method
 * that uses it. File errors are logged and swallowed.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using AlbeLix.Helper;
using AbDefault;
using AbLog.Commons.Interfaces;
using CheckDrive.Model;
using CheckDrive.Model.Scan;

namespace CheckDrive.Helpers
{
    public static class ScanLogsHelper
    {
        #region Methods

        public static void WriteScanLogFile(IAbLog log, string fullFilePath, string content)
        {
            try
            {
                // Each call opens, appends to and closes the file, creating it if needed. A null
                // path, as returned when path building failed, ends as a logged error.
                File.AppendAllText(fullFilePath, content);
            }
            catch (Exception e)
            {
                log.Error("Error while writing to scan log file (" + fullFilePath + ")", e);
            }
        }

        public static string GetScanLogFilePath(IAbLog log, string driveLetter)
        {
            try
            {
                var scanLogsFolder = GetScanLogFolder();

                // The drive letter usually carries a colon (e.g. "C:"), which is removed next
                // along with spaces, so the name is valid on the file system and unique per
                // second.
                var filename = $"{StringConstants.ScanLogFilePrefix}{driveLetter}_{DateTime.Now:yyyy-M-dd_HH-mm-ss}.log";

                filename = filename.Replace(":", "");
                filename = filename.Replace(" ", "_");

                return Path.Combine(scanLogsFolder, filename);
            }
            catch (Exception e)
            {
                log.Error("Error while getting scan log file path (" + driveLetter + ")", e);
                return null;
            }
        }

        public static void CleanScanLogfolder(IAbLog log, int daysToKeep)
        {
            try
            {
                var logFolder = new DirectoryInfo(GetScanLogFolder());
                
                // Age is judged by UTC creation time. A file goes once its creation time plus
                // daysToKeep lies before now, so daysToKeep 0 removes every file.
                if (logFolder.Exists)
                {
                    //ToList to release the files.
                    var filesToDelete = logFolder.GetFiles("*.*").Where(x => x.CreationTimeUtc.AddDays(daysToKeep) < DateTime.UtcNow).ToList();

                    // One failing delete ends the loop through the outer catch. The remaining old
                    // files stay until the next call.
                    foreach (var fileToDelete in filesToDelete)
                    {
                        fileToDelete.Delete();
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("Error while deleting scan log files.", e);
            }
        }

        public static string GetScanLogFolder()
        {
            var scanLogsFolder = Path.Combine(ApplicationPathHelper.GetApplicationLocalAppDataPath(AbstractApplication.AppInformation), "scans");

            if (!Directory.Exists(scanLogsFolder))
            {
                Directory.CreateDirectory(scanLogsFolder);
            }

            return scanLogsFolder;
        }

        /// <summary>
        /// Extracts the percantage of the process by a given regex
        /// </summary>
        /// <param name="log"></param>
        /// <param name="sc"></param>
        /// <param name="line">The console line of the process, containing the percentage</param>
        /// <param name="progress">The integer representation of the percentage</param>
        /// <returns>True, if the parsing of the percentage succeded, false if not</returns>
        public static bool ExtractProgress(IAbLog log, ScanConfiguration sc, string line, out int progress)
        {
            // Windows 10 and later, as reported by WindowsVersionHelper, print progress as "NN%;
            // ETA", while older versions print the number at the start of the line.
            var newerThanWin81 = (WindowsVersionHelper.Version >= WindowsVersion.Windows10);

            var regex = newerThanWin81 ? 
                        new System.Text.RegularExpressions.Regex(@"(\d+)%[;|,] ETA") : 
                        new System.Text.RegularExpressions.Regex(@"^(\s[0-9]|1?[0-9][0-9])");

            var matches = regex.Matches(line);

            if (matches.Count != 0)
            {
                var value = 0;

                try
                {
                    log?.Debug("Raw: " + matches[0].Value);

                    if (newerThanWin81)
                    {
                        // Removing the last six characters strips "%; ETA" or "%, ETA" from the
                        // match. For example, "42%; ETA" (length 8) keeps "42".
                        value = int.Parse(matches[0].Value.Remove(matches[0].Length - 6));
                    }
                    else
                    {
                        // The older pattern matches " 7", "42" or "100"; int.Parse accepts the
                        // leading space, so " 7" gives 7.
                        value = int.Parse(matches[0].Value);
                    }

                    log?.Debug("Val: " + value);
                }
                catch (Exception e)
                {
                    // If parsing throws, the error is logged and progress is reported as 0 while
                    // the method still returns true.
                    log?.Error(e);
                }
                        

                progress = value;

                return true;
            }

            log?.Debug("No progress found");
            log?.Debug(regex + ":" + line);

            progress = 0;

            return false;
        }

        /// <summary>
        /// Extracts the eta value of the scan process
        /// </summary>
        /// <param name="log"></param>
        /// <param name="line">The console line of the scan process</param>
        /// <param name="eta">The time span representation of the eta value</param>
        /// <returns>Returns true or false, depending on extraction success</returns>
        public static bool ExtractETA(IAbLog log, string line, out TimeSpan eta)
        {
            // Matches "ETA:" followed by h:mm:ss. In "ETA: 0:05:12", removing the first four
            // characters and trimming leaves "0:05:12", which parses to 5 minutes 12 seconds.
            var regex = new System.Text.RegularExpressions.Regex(@"ETA:\s*[0-9]+(:[0-9]{2}){2}");

            var m = regex.Match(line);

            if (m.Success)
            {
                var etaAsString = m.Value.Remove(0, 4).Trim();

                try
                {
                    // TimeSpan.Parse throws for hours above 23. That case is logged at debug level
                    // and ends as a failed extraction.
                    eta = TimeSpan.Parse(etaAsString);
                    return true;
                } catch (Exception e)
                {
                    log?.Debug("Error while extracting ETA. Line: " + line, e); 
                }
            }

            // MinValue marks "no ETA" for callers that ignore the return value.
            eta = TimeSpan.MinValue;

            return false;
        }
        #endregion
    }
}
