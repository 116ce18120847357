/*
 * Contract for creating, querying and removing scheduled tasks, with overloads that also report
 * the next run time.
 */
using CheckDrive.Model.Enums;
using System;

namespace CheckDrive.Interfaces
{
    public interface ITaskSchedulerService
    {
        bool CreateScheduledScanTask(ScheduledScanConfiguration config);
        bool CreateScheduledScanTask(ScheduledScanConfiguration config, out DateTime? nextRun);

        bool CreateBackgroundGuardTask();

        /// <summary>
        /// Omitting the task type checks the scheduled scan.
        /// </summary>
        bool IsTaskScheduled(ScheduledTaskType taskType = ScheduledTaskType.ScheduledScan);
        bool IsTaskScheduled(out DateTime? nextRun,
            ScheduledTaskType taskType = ScheduledTaskType.ScheduledScan);

        /// <summary>
        /// The nullable return allows a third outcome besides true and false.
        /// </summary>
        bool? RemoveTask(ScheduledTaskType taskType = ScheduledTaskType.ScheduledScan);
    }
}
