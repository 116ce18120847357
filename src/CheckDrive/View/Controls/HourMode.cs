/*
 * Selects twelve-hour, twenty-four-hour, or automatic hour display.
 */
namespace CheckDrive.View.Controls {
    public enum HourMode {
        Auto,
        TwelveHours,
        TwentyFourHours
    }
}
