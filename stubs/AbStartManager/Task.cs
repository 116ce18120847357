// Stand-in for the maker's AbStartManager library: registers tasks that start a program at logon
// with the Windows Task Scheduler (its stand-in WindowsTaskScheduler), looks them up and deletes
// them.
using System;
using System.IO;
using WindowsTaskScheduler;

namespace AbStartManager
{
    /// <summary>
    /// The Task Scheduler could not be reached, so the task was not registered.
    /// </summary>
    public class TaskNotRunningException : Exception
    {
        public TaskNotRunningException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public partial class Task
    {
        private readonly ScheduledTask _task;

        public Task(string name, string programPath, string arguments, string description)
        {
            _task = new ScheduledTask { Name = name, ProgramPath = programPath, Arguments = arguments, Description = description };
        }

        public void CreateLogonTrigger(string userId, bool enabled)
        {
            _task.AtLogon = true;
            _task.TriggerEnabled = enabled;
            _task.UserId = userId;
        }

        /// <summary>
        /// Without replaceExisting, a task of the same name stays and this one is refused.
        /// </summary>
        public void RegisterTask(bool enabled, bool highestPrivileges, bool replaceExisting, string userId, string password)
        {
            _task.Enabled = enabled;
            _task.HighestPrivileges = highestPrivileges;
            _task.UserId = userId ?? _task.UserId;

            if (!replaceExisting && TaskStore.Find(_task.Name) != null)
            {
                throw new InvalidOperationException($"A task named '{_task.Name}' exists.");
            }

            try
            {
                TaskStore.Register(_task);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new TaskNotRunningException("The Task Scheduler could not keep the task.", e);
            }
        }

        public string GetTaskName()
        {
            return _task.Name;
        }
    }

    public static partial class StaticTaskService
    {
        public static bool IsTaskScheduled(string name)
        {
            return TaskStore.Find(name)?.Enabled == true;
        }

        public static void DeleteTask(string name)
        {
            TaskStore.Delete(name);
        }
    }
}
