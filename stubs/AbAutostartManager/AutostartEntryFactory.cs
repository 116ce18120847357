// Stand-in for the maker's AbAutostartManager library: entries of the Windows Task Scheduler
// (its stand-in WindowsTaskScheduler) that start a program at logon or on a weekly time trigger.
using System;
using System.Linq;
using AbAutostartManager.Enum;
using AbAutostartManager.Model;
using AbAutostartManager.Model.TimeTriggers;
using AlbeLix.Models;
using WindowsTaskScheduler;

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
    /// <summary>
    /// A task of the given name; what it answers comes from the Task Scheduler, not from the values
    /// it was made with.
    /// </summary>
    public class AutostartTaskSchedulerEntry
    {
        private readonly ScheduledTask _task;

        internal AutostartTaskSchedulerEntry(ScheduledTask task)
        {
            _task = task;
        }

        public bool IsAutostartEnabled => TaskStore.Find(_task.Name)?.Enabled == true;

        public DateTime? GetNextRun() => TaskStore.Find(_task.Name)?.GetNextRun(DateTime.Now);

        /// <summary>
        /// Registers the task as made, replacing one of the same name.
        /// </summary>
        public void CreateEntry() => TaskStore.Register(_task);

        /// <summary>
        /// A task that is not there leaves nothing to delete.
        /// </summary>
        public void DeleteEntry() => TaskStore.Delete(_task.Name);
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
            var task = new ScheduledTask
            {
                Name = name,
                ProgramPath = executablePath,
                Arguments = arguments,
                WorkingDirectory = workingDirectory,
                Description = description,
                UserId = user,
                HighestPrivileges = highestPrivileges,
                Enabled = enabled,
                AtLogon = trigger == StartTrigger.Logon,
                TriggerEnabled = trigger == StartTrigger.Logon || weeklyTimeTrigger.Enabled
            };

            if (trigger == StartTrigger.TimeTrigger)
            {
                task.WeeklyStart = weeklyTimeTrigger.Start;
                task.WeeksInterval = weeklyTimeTrigger.WeeksInterval;
                // WeekDay has one bit per day, at the position of its System.DayOfWeek value.
                task.DaysOfWeek = System.Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>()
                                        .Where(x => weeklyTimeTrigger.Days.HasFlag((WeekDay)(1 << (int)x)))
                                        .ToList();
            }

            return new AutostartTaskSchedulerEntry(task);
        }
    }
}
