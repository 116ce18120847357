/*
 * Background guard settings. Both notifications default to on, and the SMART data check interval
 * defaults to 1800.
 */
namespace CheckDrive.Interfaces
{
    public class BackgroundGuardConfiguration
    {
        public bool StartWithWindows { get; set; }
        public bool ShowReminderNotification { get; set; } = true;
        public bool ShowSmartDataWarning { get; set; } = true;
        public int SmartDataCheckInterval { get; set; } = 1800;
    }
}
