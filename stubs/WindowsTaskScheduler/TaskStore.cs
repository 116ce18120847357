// Stand-in for the Windows Task Scheduler (the system service behind AbAutostartManager and
// AbStartManager): keeps the tasks it is given in a JSON file in the user's local application
// data, so that they outlive the process, and answers from them: enabled, next run, delete.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace WindowsTaskScheduler
{
    /// <summary>
    /// A registered task: the program it starts and its trigger, either at logon or weekly.
    /// </summary>
    public class ScheduledTask
    {
        public string Name { get; set; }
        public string ProgramPath { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
        public string Description { get; set; }
        public string UserId { get; set; }
        public bool HighestPrivileges { get; set; }
        public bool Enabled { get; set; }

        public bool AtLogon { get; set; }
        public bool TriggerEnabled { get; set; }
        public DateTime? WeeklyStart { get; set; }
        public short WeeksInterval { get; set; }
        public List<DayOfWeek> DaysOfWeek { get; set; } = new List<DayOfWeek>();

        /// <summary>
        /// The first run after the given time, at the start's time of day, on one of the days, in
        /// every WeeksInterval-th week counted from the week of the start (weeks begin on Sunday).
        /// None for a disabled task or trigger and for a logon trigger.
        /// </summary>
        public DateTime? GetNextRun(DateTime after)
        {
            if (!Enabled || !TriggerEnabled || WeeklyStart is not DateTime start || WeeksInterval < 1 || DaysOfWeek.Count == 0)
            {
                return null;
            }

            var firstWeek = start.Date.AddDays(-(int)start.DayOfWeek);
            var day = after > start ? after.Date : start.Date;
            for (var i = 0; i < 7 * (WeeksInterval + 1); i++, day = day.AddDays(1))
            {
                var run = day + start.TimeOfDay;
                if (run >= start && run > after && DaysOfWeek.Contains(day.DayOfWeek)
                    && (day - firstWeek).Days / 7 % WeeksInterval == 0)
                {
                    return run;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// The registered tasks by name (case does not matter, as in Windows).
    /// </summary>
    public static class TaskStore
    {
        private static readonly object _lock = new object();

        public static string FilePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WindowsTaskScheduler", "tasks.json");

        /// <summary>
        /// Adds the task or replaces the one of the same name.
        /// </summary>
        public static void Register(ScheduledTask task)
        {
            lock (_lock)
            {
                var tasks = Read();
                tasks.RemoveAll(x => Matches(x, task.Name));
                tasks.Add(task);
                Write(tasks);
            }
        }

        public static ScheduledTask Find(string name)
        {
            lock (_lock)
            {
                return Read().FirstOrDefault(x => Matches(x, name));
            }
        }

        /// <summary>
        /// Returns false when no task has the name.
        /// </summary>
        public static bool Delete(string name)
        {
            lock (_lock)
            {
                var tasks = Read();
                if (tasks.RemoveAll(x => Matches(x, name)) == 0)
                {
                    return false;
                }

                Write(tasks);
                return true;
            }
        }

        private static bool Matches(ScheduledTask task, string name) =>
            string.Equals(task.Name, name, StringComparison.OrdinalIgnoreCase);

        private static List<ScheduledTask> Read()
        {
            return File.Exists(FilePath)
                ? JsonSerializer.Deserialize<List<ScheduledTask>>(File.ReadAllText(FilePath)) ?? new List<ScheduledTask>()
                : new List<ScheduledTask>();
        }

        private static void Write(List<ScheduledTask> tasks)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(tasks, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
