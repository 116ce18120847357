/*
 * Reminder dialog whose start button logs and launches a new copy of the running executable, found
 * through the main module path. Any exception from the launch is discarded. Starting leaves this
 * dialog open; only the close button cancels it.
 */
using System.Diagnostics;
using System.Windows;
using Microsoft.Win32.TaskScheduler;
using AbSettings;
using CheckDrive_WPF.Helper;

namespace CheckDrive_WPF.Controls.Dialogs
{
    using Microsoft.Win32.TaskScheduler;

    public partial class DriveCheckReminderDialog : ShadowedDialog
    {
        public DriveCheckReminderDialog()
        {
            InitializeComponent();
            
        }

        private void StartCheckDriveButton_Click(object sender, RoutedEventArgs e)
        {
            G.log("Starting CheckDrive from BackgroundGuard");
            try
            {
                // MainModule or Process.Start can throw; the exception is swallowed, so a failed
                // launch gives no feedback beyond the log line written before it.
                Process.Start(Process.GetCurrentProcess().MainModule.FileName);
            }
            catch (System.Exception)
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Cancel();
        }
    }
}
