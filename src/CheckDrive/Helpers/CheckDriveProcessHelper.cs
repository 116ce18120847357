/*
 * Starts a new instance of the currently running executable and silently ignores any failure to do
 * so.
 */
using System.Diagnostics;

namespace CheckDrive.Helpers
{
    internal static class CheckDriveProcessHelper
    {
        internal static void StartCheckDrive()
        {
            try
            {
                Process.Start(Process.GetCurrentProcess().MainModule.FileName);
            }
            catch{ }
        }
    }
}
