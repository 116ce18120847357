namespace CheckDrive.Model
{
    public static class StringConstants
    {
        /// <summary>
        /// These three names differ, so the main instance, background guard and a scan can each
        /// hold their own mutex at once.
        /// </summary>
        public const string CHK_MUTEX_NAME = @"Obrotia.CheckDrive";
        public const string CHK_BG_MUTEX_NAME = @"Obrotia.CheckDrive_Background";
        public const string CHK_SCAN_MUTEX_NAME = @"Obrotia.CheckDrive_Scan";

        /// <summary>
        /// Environment argument to start the application with that indicates a background execution
        /// </summary>
        public const string BackgroundGuardArgs = @"-backgroundGuard";

        /// <summary>
        /// Filename to save the errors that occurred during the background checks
        /// </summary>
        public const string BackgroundGuardErrorsFileName = @"bg_errors.json";

        /// <summary>
        /// Filename to create the logfile for background checks
        /// </summary>
        public const string BackgroundGuardLogfileName = @"bg_logfile.log";

        /// <summary>
        /// Filename to save the SMART data of the background checks
        /// </summary>
        public const string BackgroundGuardSmartDataFileName = @"bg_smart.json";

        /// <summary>
        /// Folder name for the individual scan logfiles
        /// </summary>
        public const string ScanLogFolder = @"scans";

        /// <summary>
        /// File name prefix for the individual scan logfiles
        /// </summary>
        public const string ScanLogFilePrefix = @"scan_";

        /// <summary>
        /// Environment argument to start the application with that indicates a scheduled execution
        /// </summary>
        public const string ScheduledScanArgs = @"-silentscan";

        /// <summary>
        /// Filename to create the logfile for scheduled scans
        /// </summary>
        public const string ScheduledScanLogfileName = @"scheduled_logfile.log";
    }
}
