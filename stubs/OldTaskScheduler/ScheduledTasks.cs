// Stand-in for the old TaskScheduler library (namespace TaskScheduler, a wrapper of the Windows
// Task Scheduler): the scheduled tasks of the machine (the stand-in WindowsTaskScheduler) and a
// new task made in it, which the Task Scheduler keeps only once it is saved.
using System;
using WindowsTaskScheduler;

namespace TaskScheduler
{
    public class ScheduledTasks
    {
        /// <summary>
        /// A new task of the name, not yet saved; a task of that name must not exist.
        /// </summary>
        public Task CreateTask(string name)
        {
            if (TaskStore.Find(name) != null)
            {
                throw new ArgumentException($"A task named '{name}' exists.", nameof(name));
            }

            return new Task();
        }
    }

    public class Task
    {
        internal Task()
        {
        }
    }
}
