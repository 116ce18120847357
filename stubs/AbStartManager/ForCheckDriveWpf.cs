// Stand-in for the maker's AbStartManager library, the forms the older WPF generation
// (CheckDrive_WPF) calls: a task without description, a logon or weekly trigger, registering with
// the defaults (enabled, replacing a task of the same name), removing tasks and asking Windows
// whether its Task Scheduler service is switched off.
using System;
using System.Collections.Generic;
using WindowsTaskScheduler;

namespace AbStartManager
{
    public partial class Task
    {
        public Task(string name, string programPath, string arguments)
            : this(name, programPath, arguments, null)
        {
        }

        public void CreateLogonTrigger() => CreateLogonTrigger(null, true);

        /// <summary>
        /// Every weeksInterval-th week on the day, at the time of day of start, from start on.
        /// </summary>
        public void CreateWeeklyTrigger(int weeksInterval, DayOfWeek day, DateTime start)
        {
            _task.AtLogon = false;
            _task.TriggerEnabled = true;
            _task.WeeklyStart = start;
            _task.WeeksInterval = (short)weeksInterval;
            _task.DaysOfWeek = new List<DayOfWeek> { day };
        }

        public void RegisterTask() => RegisterTask(true, false, true, null, string.Empty);
    }

    public static partial class StaticTaskService
    {
        /// <summary>
        /// True when the start type of the Task Scheduler service (Schedule) is "disabled" (4).
        /// </summary>
        public static bool IsTaskSchedulerServiceDeactivatedInRegistry()
        {
            return Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\Schedule", "Start", null) is int start
                   && start == 4;
        }

        public static void UninstallTasks(string name) => TaskStore.Delete(name);
    }
}
