/*
 * View name constants, where each value is spelled exactly like its field name.
 */
namespace CheckDrive.Model
{
    public static class ViewNames
    {
        public const string DashboardView = @"DashboardView";
        public const string DriveInfoView = @"DriveInfoView";
        public const string TaskSchedulerView = @"TaskSchedulerView";
        public const string SettingsView = @"SettingsView";
        public const string DevView = @"DevView";
    }
}
