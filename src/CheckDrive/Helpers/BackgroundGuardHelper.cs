/*
 * Detects, starts and stops a second copy of the current executable that was launched with the
 * -backgroundGuard argument. Candidates are every process sharing the current process name.
 * IsBackgroundGuard is the shared test: it asks WMI (Win32_Process) for each candidate's command
 * line. Starting launches the running executable in debug mode and the launcher path from
 * ApplicationPathHelper otherwise, passing -backgroundGuard. Each of the three internal methods
 * catches every exception, logs it through the optional log and returns a failure value instead of
 * throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using AlbeLix.Helper;
using AlbeLix.Models;
using AbLog.Commons.Interfaces;

namespace CheckDrive.Helpers
{
    internal static class BackgroundGuardHelper
    {
        #region Methods

        internal static bool IsBackgroundGuardProcessRunning(IAbLog log)
        {
            try
            {
                // Matching by process name limits the search to copies of this program. The
                // current process is among the results, so a call made from inside a guard
                // instance also finds itself.
                var processName = Process.GetCurrentProcess().ProcessName;
                var processes = Process.GetProcessesByName(processName);

                var isRunning = false;

                foreach (var process in processes)
                {
                    if (!IsBackgroundGuard(process))
                    {
                        continue;
                    }

                    isRunning = true;
                    break;
                }

                return isRunning;
            }
            catch (Exception e)
            {
                // Any failure, including a failing WMI query, is reported as "not running".
                log?.Error("Error while checking for BackgroundGuard process", e);
                return false;
            }
        }

        private static bool IsBackgroundGuard(Process process)
        {
            // Process does not expose another process's command line, so WMI is queried by process
            // id.
            using var searcher = new System.Management.ManagementObjectSearcher("SELECT CommandLine FROM Win32_Process WHERE ProcessId = " + process.Id);
            using var objects = searcher.Get();
            var commandLine = objects.Cast<System.Management.ManagementBaseObject>().SingleOrDefault()?["CommandLine"]?.ToString();

            // The test is a case-insensitive substring match, so "-BackgroundGuard" anywhere in
            // the command line also counts.
            return commandLine.Contains("-backgroundGuard", StringComparison.OrdinalIgnoreCase);
        }

        internal static bool StartBackgroundGuardProcess(IAbLog log, AppInformation appInformation)
        {
            try
            {
                string path;

                // In debug mode the guard is the running executable itself, so it can be tested
                // without an installed launcher.
                if (appInformation.DebugMode)
                {
                    path = Process.GetCurrentProcess().MainModule.FileName;
                }
                else
                {
                    path = ApplicationPathHelper.GetAbLauncherPath(appInformation, true, log);
                }

                // A missing executable returns false without writing a log entry.
                if (!File.Exists(path))
                {
                    return false;
                }

                // Process.Start does not wait for the guard, so true means only that the launch
                // was requested.
                Process.Start(new ProcessStartInfo
                              {
                                  FileName = path,
                                  Arguments = "-backgroundGuard"
                              });

                return true;
            }
            catch (Exception e)
            {
                log?.Error("Error while starting BackgroundGuard", e);
                return false;
            }
        }

        /// <summary>
        /// Returns null when no other instance runs, true after killing the other instance that
        /// runs with -backgroundGuard (or finding none), and false on error.
        /// </summary>
        internal static bool? StopBackgroundGuardProcess(IAbLog log)
        {
            try
            {
                log?.Info("Attempting to stop BackgroundGuard");

                var currentProcess = Process.GetCurrentProcess();
                var processes = Process.GetProcessesByName(currentProcess.ProcessName);
                // The list includes the current process, so a length of 1 means no other copy is
                // running.
                if (processes.Length == 1)
                {
                    log?.Info("No running BackgroundGuard process found.");
                    return null;
                }

                // Excluding the current id keeps a guard that calls this from killing itself. Only
                // the first matching process is killed.
                var backgroundGuardProcess = processes.FirstOrDefault(x => x.Id != currentProcess.Id && IsBackgroundGuard(x));

                backgroundGuardProcess?.Kill();

                log?.Info("BackgroundGuard stopped normally");
                return true;
            } catch (Exception e)
            {
                log?.Error("Error while stopping BackgroundGuard", e);
                return false;
            }
        }

        #endregion
    }
}
