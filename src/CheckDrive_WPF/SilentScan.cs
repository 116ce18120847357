/*
 * Runs a disk check over each usable fixed or removable drive without the main UI, and reports
 * through a tray icon and modal dialogs. RunSilentScan handles drives one after another: for each
 * it creates a DriveCheckAlgorithm, subscribes to its events and starts it, then waits on the
 * shared _scanInProgress flag. OnNewLineReceived buffers output in ScanOutput. OnCheckFinished
 * evaluates the exit code through CheckScanOutput, clears the buffer and clears the flag so the
 * next drive can start. Waiting is done with SoftSleep, which pumps Windows Forms messages, and
 * Dispose removes the tray icon.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows;
using CheckDrive_WPF.Controls.Dialogs;
using CheckDrive_WPF.Helper;
using CheckDrive_WPF.Logic.Check;

using System.Windows.Forms;
using AlbeLix;
using AbGui;
using AbSettings;
using DriveCheck.Helper;
using DriveCheck.Logic.Check;

namespace CheckDrive_WPF
{
    /// <summary>
    /// Running a scan in silent mode
    /// </summary>
    public class SilentScan : IDisposable
    {
        #region Private members
        /// <summary>
        /// Drive roots without the trailing backslash, e.g. "C:", as produced by RefreshDrives.
        /// </summary>
        private List<string> _drives;
        /// <summary>
        /// Set before each check starts and cleared by OnCheckFinished or after a failed start;
        /// RunSilentScan polls it between drives and before returning.
        /// </summary>
        private bool _scanInProgress;
        private bool _scanError;
        /// <summary>
        /// Holds the current drive's algorithm; each drive gets a new instance, and the last one is
        /// still read by CheckScanOutput and killed at the end.
        /// </summary>
        private DriveCheckAlgorithm _checkAlgorithm;
        private readonly NotifyIcon _notifyIcon;
        #endregion

        #region Public properties
        /// <summary>
        /// Output of silent scan if errors are found
        /// </summary>
        public List<string> ScanOutput { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Create tray icon
        /// </summary>
        public SilentScan()
        {

            // Create the tray icon with the Process icon as status symbol

            _notifyIcon = new NotifyIcon
            {
                Visible = true,
                Text = @"CheckDrive",
                Icon = Icon.ExtractAssociatedIcon(Process.GetCurrentProcess().MainModule.FileName)
            };

            // The buffer starts empty and is cleared after each drive, so it only holds lines from
            // the check in progress.
            ScanOutput = new List<string>();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Refresh Drives
        /// </summary>
        /// <returns>Names of the drives to check</returns>
        private static List<string> RefreshDrives()
        {
            var drives = new List<string>();
            foreach (var drive in Environment.GetLogicalDrives())
            {
                DriveInfo driveInfo;
                try
                {
                    // DriveInfo and DriveFormat can throw, for example for a drive that is not
                    // ready; the catch skips that drive instead of aborting the whole list.
                    driveInfo = new DriveInfo(drive);
                    if (driveInfo.DriveType != DriveType.Fixed && driveInfo.DriveType != DriveType.Removable)
                        continue;
                    if (!EnvironmentHelper.IsDriveOK(driveInfo))
                        continue;
                    G.log("Drive initialized " + driveInfo.Name + " Filesystem: " + driveInfo.DriveFormat);
                }
                catch
                {
                    G.log("Testlog: One drive could not be initialized");
                    continue;
                }
                // Drops the trailing separator: the root "C:\" becomes "C:".
                drives.Add(driveInfo.Name.Substring(0, driveInfo.Name.Length - 1));
            }
            return drives;
        }

        #endregion

        /// <summary>
        /// Run scan for all drives and check result
        /// </summary>
        public bool RunSilentScan()
        {
            // Returns false, the no-error value, without scanning when the OS version check
            // matches.
            if (OSVersionInfo.CheckUglyWindowsVersion()) return false;

            _drives = RefreshDrives();

            // With no eligible drive the method returns true, the same value it returns when a
            // check failed to start.
            if (_drives.Count <= 0) return true;

            foreach (var drive in _drives)
            {

                // Waits for the previous drive's check to finish before starting the next;
                // OnCheckFinished clears the flag.
                while (_scanInProgress)
                {
                    SoftSleep();
                }

                _checkAlgorithm = new DriveCheckAlgorithm();
                _checkAlgorithm.CheckFinished += OnCheckFinished;
                _checkAlgorithm.NewLineReceived += OnNewLineReceived;
                // The flag is set before PerformCheck, so a finish event raised during that call
                // is not overwritten afterwards.
                _scanInProgress = true;

                // A false result from PerformCheck counts as a scan error; the flag is reset so
                // the wait below cannot block, and the remaining drives are skipped.
                _scanError = !_checkAlgorithm.PerformCheck(new DriveCheckEventArgs(drive, false, false, 3));

                if (_scanError)
                {
                    _scanInProgress = false;
                    break;
                }
            }

            // Waits for the last started check before its process is killed and the result
            // returned.
            while (_scanInProgress)
            {
                SoftSleep();
            }

            // Kills the process of the last algorithm created, whether its check finished or
            // failed to start.
            if (_checkAlgorithm != null)
                _checkAlgorithm.KillProcess(true);

            // Return scan error
            return _scanError;
        }

        #region Private Methods
        /// <summary>
        /// Buffer error lines from check if not empty
        /// </summary>
        /// <param name="args">Event arguments contain new line</param>
        private void OnNewLineReceived(NewLineReceivedEventArgs args)
        {
            // Lines are appended in arrival order and kept until OnCheckFinished clears them.
            ScanOutput.Add(args.NewLine);
        }

        /// <summary>
        /// Check finished -> Show results
        /// </summary>
        /// <param name="args">Event arguments contain drive name</param>
        private void OnCheckFinished(DriveCheckEventArgs args)
        {
            // Evaluation must come before Clear, because the failure dialog is handed ScanOutput
            // and shows it modally.
            CheckScanOutput();

            ScanOutput.Clear();
            _scanInProgress = false;
        }

        /// <summary>
        /// Handle and print scan output
        /// </summary>
        private void CheckScanOutput()
        {
            var args = _checkAlgorithm.CheckEventArgs;

            // 0 and any unlisted code show a "no errors" balloon, 1 and 2 show the same success
            // dialog, 3 shows the failure dialog, and -1 shows nothing.
            switch (_checkAlgorithm.ExitCode)
            { 
                // NO ERRORS
                case 0:
                    // 5000 is the balloon timeout in milliseconds.
                    _notifyIcon.ShowBalloonTip(5000, G.Language.GetEntry("Notice"),
                        G.Language.GetEntry("Check_NoErrorsFound", args.DriveLetter), ToolTipIcon.Info);
                    break;
                // ERRORS FIXED
                case 1:
                    SoftSleep();
                    var fixedMessage = new SuccessDialog
                    {
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        WindowStyle = WindowStyle.None,
                        Message = G.Language.GetEntry("Dialog_Success_MessageFixed"),
                        SubMessage = G.Language.GetEntry("Dialog_Success_SubMessageFixed", args.DriveLetter),
                        DialogHeader = {Title = G.Language.GetEntry("Dialog_Success_Title")}
                    };

                    fixedMessage.ShowDialog();
                    break;
                case 2:
                    SoftSleep();
                    var fixedWithWarningsMessage = new SuccessDialog
                    {
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        WindowStyle = WindowStyle.None,
                        Message = G.Language.GetEntry("Dialog_Success_MessageFixed"),
                        SubMessage = G.Language.GetEntry("Dialog_Success_SubMessageFixed", args.DriveLetter),
                        DialogHeader = { Title = G.Language.GetEntry("Dialog_Success_Title") }
                    };

                    fixedWithWarningsMessage.ShowDialog();
                    break;
                // CHECK FAILED
                case 3:
                    // The dialog receives the live ScanOutput list, which OnCheckFinished clears
                    // only after this modal dialog has closed.
                    var failureDialog = new CheckFailureDialog(ScanOutput, _checkAlgorithm.ExitCode) { WindowStartupLocation = WindowStartupLocation.CenterScreen, WindowStyle = WindowStyle.None };
                    failureDialog.DialogHeader.Title = G.Language.GetEntry("Dialog_CheckFailure_Title");
                    var recipient = G.Sk.GetValue("EmailWarningRecipient", (string)null);
                    // An e-mail goes out only when the setting is enabled and the recipient is
                    // neither null nor whitespace, and it is sent before the dialog appears.
                    if (G.Sk.GetValue("EmailWarningEnabled", false) && !string.IsNullOrWhiteSpace(recipient))
                    {
                        InformCustomerApi.SendEmail(recipient, Language.Instance.Email_Message);
                    }
                    failureDialog.ShowDialog();
                    break;
                case -1:
                    break;
                default:
                    _notifyIcon.ShowBalloonTip(5000, G.Language.GetEntry("Notice"),
                           G.Language.GetEntry("Check_NoErrorsFound", args.DriveLetter), ToolTipIcon.Info);
                    break;
            }

            // Adds a pause of about 2.5 seconds after every result, before OnCheckFinished clears
            // the flag.
            SoftSleep();
        }

        /// <summary>
        /// Prevents freezing of UI Thread
        /// </summary>
        private static void SoftSleep()
        {
            // 250 rounds of 10 ms make roughly 2.5 seconds per call, with queued Windows Forms
            // messages processed between rounds instead of blocking them all at once.
            for (var i = 0; i < 250; i++)
            {
                Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Dispose notify icon after finish
        /// </summary>
        public void Dispose()
        {
            // Disposing the NotifyIcon removes it from the tray.
            _notifyIcon.Dispose();
        }

        #endregion
    }
}
