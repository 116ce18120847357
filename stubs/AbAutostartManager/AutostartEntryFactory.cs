// Stand-in for the maker's AbAutostartManager library: scheduled task entries.
using System;
using AbAutostartManager.Enum;
using AbAutostartManager.Model;
using AbAutostartManager.Model.TimeTriggers;
using AlbeLix.Models;

namespace AbAutostartManager.Enum
{
    public enum StartTrigger
    {
        Logon,
        TimeTrigger
    }

    [Flags]
    public enum WeekDay
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }
}

namespace AbAutostartManager.Model.TimeTriggers
{
    public class WeeklyTimeTrigger
    {
        public WeeklyTimeTrigger(DateTime start, short weeksInterval, WeekDay days, bool enabled)
        {
            Start = start;
            WeeksInterval = weeksInterval;
            Days = days;
            Enabled = enabled;
        }

        public DateTime Start { get; }
        public short WeeksInterval { get; }
        public WeekDay Days { get; }
        public bool Enabled { get; }
    }
}

namespace AbAutostartManager.Model
{
    public class AutostartTaskSchedulerEntry
    {
        public bool IsAutostartEnabled { get; private set; }

        public DateTime? GetNextRun() => null;

        public void CreateEntry() => IsAutostartEnabled = true;

        public void DeleteEntry() => IsAutostartEnabled = false;
    }
}

namespace AbAutostartManager
{
    public static class AutostartEntryFactory
    {
        public static AutostartTaskSchedulerEntry GetAutostartTaskSchedulerEntry(AppInformation appInformation, string name,
            string executablePath, string arguments, string workingDirectory, string description, StartTrigger trigger,
            bool highestPrivileges, bool enabled, string user, WeeklyTimeTrigger weeklyTimeTrigger)
        {
            return new AutostartTaskSchedulerEntry();
        }
    }
}
