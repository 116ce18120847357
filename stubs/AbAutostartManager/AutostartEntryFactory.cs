// Stand-in for the maker's AbAutostartManager library: entries of the Windows Task Scheduler that
// start a program at logon or on a weekly time trigger. On Windows they go to the Task Scheduler
// through the TaskScheduler package, elsewhere to its stand-in WindowsTaskScheduler.
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using AbAutostartManager.Enum;
using AbAutostartManager.Model;
using AbAutostartManager.Model.TimeTriggers;
using AlbeLix.Models;
using Microsoft.Win32.TaskScheduler;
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
        private static readonly bool OnWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        private readonly ScheduledTask _task;

        internal AutostartTaskSchedulerEntry(ScheduledTask task)
        {
            _task = task;
        }

        public bool IsAutostartEnabled => OnWindows ? IsEnabledInWindows() : TaskStore.Find(_task.Name)?.Enabled == true;

        public DateTime? GetNextRun() => OnWindows ? GetNextRunInWindows() : TaskStore.Find(_task.Name)?.GetNextRun(DateTime.Now);

        /// <summary>
        /// Registers the task as made, replacing one of the same name.
        /// </summary>
        public void CreateEntry()
        {
            if (OnWindows)
            {
                RegisterInWindows();
            }
            else
            {
                TaskStore.Register(_task);
            }
        }

        /// <summary>
        /// A task that is not there leaves nothing to delete.
        /// </summary>
        public void DeleteEntry()
        {
            if (OnWindows)
            {
                DeleteInWindows();
            }
            else
            {
                TaskStore.Delete(_task.Name);
            }
        }

        // The methods below are the only ones that use the TaskScheduler package, so that off Windows
        // none of its types is loaded.

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsEnabledInWindows()
        {
            using var task = TaskService.Instance.GetTask(_task.Name);
            return task?.Enabled == true;
        }

        /// <summary>
        /// None for a missing task and for one without a future run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime? GetNextRunInWindows()
        {
            using var task = TaskService.Instance.GetTask(_task.Name);
            return task is null || task.NextRunTime == DateTime.MinValue ? null : task.NextRunTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterInWindows()
        {
            using var definition = TaskService.Instance.NewTask();
            definition.RegistrationInfo.Description = _task.Description;
            definition.Settings.Enabled = _task.Enabled;
            if (_task.HighestPrivileges)
            {
                definition.Principal.RunLevel = TaskRunLevel.Highest;
            }

            if (_task.UserId is not null)
            {
                definition.Principal.UserId = _task.UserId;
            }

            definition.Actions.Add(new ExecAction(_task.ProgramPath, _task.Arguments, _task.WorkingDirectory));

            // DaysOfTheWeek has one bit per day, at the position of its System.DayOfWeek value.
            Trigger trigger = _task.AtLogon
                ? new LogonTrigger { UserId = _task.UserId }
                : new WeeklyTrigger(_task.DaysOfWeek.Aggregate((DaysOfTheWeek)0, (days, day) => days | (DaysOfTheWeek)(1 << (int)day)),
                    _task.WeeksInterval) { StartBoundary = (DateTime)_task.WeeklyStart };
            trigger.Enabled = _task.TriggerEnabled;
            definition.Triggers.Add(trigger);

            using var registered = TaskService.Instance.RootFolder.RegisterTaskDefinition(_task.Name, definition);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteInWindows() => TaskService.Instance.RootFolder.DeleteTask(_task.Name, false);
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
