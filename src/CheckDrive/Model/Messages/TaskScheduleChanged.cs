/*
 * Message giving a scheduled task type and an optional next run time, which is null when not
 * supplied.
 */
using CheckDrive.Model.Enums;
using System;

namespace CheckDrive.Model.Messages
{
    public class TaskScheduleChanged
    {
        public ScheduledTaskType TaskType { get; }

        public DateTime? NextRun { get; }


        public TaskScheduleChanged(ScheduledTaskType taskType, DateTime? nextRun = null)
        {
            TaskType = taskType;
            NextRun = nextRun;
        }
    }
}
