/*
 * Enumerations for badge and scan entry states, data size units, notification kinds and results,
 * scheduled task types and SMART health outcomes.
 */
namespace CheckDrive.Model.Enums
{
    /// <summary>
    /// Values are explicit, so reordering members keeps each one's number.
    /// </summary>
    public enum BadgeState
    {
        Unknown = 0,
        Ready = 1,
        Good = 2,
        Defective = 3,
        Starting = 4,
        Running = 5,
        Scheduled = 6
    }

    public enum DataSize
    {
        Byte = 0,
        KByte = 1,
        MByte = 2,
        GByte = 3,
        TByte = 4
    }

    /// <summary>
    /// Close is the only member.
    /// </summary>
    public enum NotificationResult
    {
        Close
    }

    public enum NotificationType
    {
        Default = 0,
        NoErrors = 1,
        Errors = 2,
        ErrorsFoundAndFixed = 3,
        Reminder = 4,
        SmartErrorsFound = 5
    }

    /// <summary>
    /// Values are implicit, counting from zero in declaration order, so inserting a member shifts
    /// every later value.
    /// </summary>
    public enum ScanEntryStatus
    {
        Unknown,
        NotScanned,
        Scheduled,
        Scanning,
        Starting,
        FoundProblems,
        FoundAndFixedProblems,
        EverythingOK
    }

    public enum ScheduledTaskType
    {
        ScheduledScan,
        BackgroundGuard
    }

    public enum SmartDataHealthResult
    {
        Unknown,
        Unavailable,
        Good,
        Bad
    }
}
