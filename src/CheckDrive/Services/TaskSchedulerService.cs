/*
 * Creates, queries and removes two Windows Task Scheduler entries through AbAutostartManager. Both
 * start the launcher whose path is resolved once in the constructor. The scheduled-scan entry runs
 * the launcher with -silentscan on a weekly time trigger, and the guard entry runs it with
 * -backgroundGuard at logon. Each task type maps to a fixed task name in _taskNames, and every
 * query or removal goes through GetTaskSchedulerEntry, which obtains the entry by that name.
 */
using System;
using System.Collections.Generic;
using AbAutostartManager.Enum;
using AbLog.Commons.Interfaces;
using CheckDrive.Interfaces;
using AlbeLix.Helper;
using AlbeLix.Models;
using AbAutostartManager;
using AbAutostartManager.Model;
using AbAutostartManager.Model.TimeTriggers;
using CheckDrive.Model.Enums;

namespace CheckDrive.Services;

public class TaskSchedulerService : ITaskSchedulerService
{
    /// <summary>
    /// Covers both task types; any type not listed makes the dictionary lookups throw
    /// KeyNotFoundException outside their try blocks.
    /// </summary>
    private static readonly IReadOnlyDictionary<ScheduledTaskType, string> _taskNames = new Dictionary<ScheduledTaskType, string>
        {
            { ScheduledTaskType.ScheduledScan, "CheckDriveScanSchedule" },
            { ScheduledTaskType.BackgroundGuard, "StartBackgroundGuardWithWindows" }
        };

    private readonly IAbLog _log;
    private readonly AppInformation _appInformation;

    private readonly string _exePath;

    public TaskSchedulerService(IAbLog log, AppInformation appInformation)
    {
        _log = log;
        _appInformation = appInformation;
        _exePath = ApplicationPathHelper.GetAbLauncherPath(this._appInformation, true, this._log);
    }

    public bool IsTaskScheduled(ScheduledTaskType taskType = ScheduledTaskType.ScheduledScan)
    {
        // True only when the entry was obtained and reports autostart enabled.
        return GetTaskSchedulerEntry(taskType, out var entry) && entry!.IsAutostartEnabled;
    }

    public bool IsTaskScheduled(out DateTime? nextRun, ScheduledTaskType taskType = ScheduledTaskType.ScheduledScan)
    {
        if (GetTaskSchedulerEntry(taskType, out var entry) && entry!.IsAutostartEnabled)
        {
            nextRun = entry.GetNextRun();
            return true;
        }

        nextRun = null;
        return false;
    }

    public bool CreateScheduledScanTask(ScheduledScanConfiguration config)
    {
        return CreateScheduledScanTask(config, out _);
    }

    public bool CreateScheduledScanTask(ScheduledScanConfiguration config, out DateTime? nextRun)
    {
        var taskName = _taskNames[ScheduledTaskType.ScheduledScan];
        nextRun = null;
        try
        {
            _log?.Info($"Creating scheduled task '{taskName}', {_exePath}");

            // The first trigger is today at the configured time of day.
            var trigger = new WeeklyTimeTrigger(DateTime.Today.Add(config.TimeOfDay),
                (short)config.WeekInterval,
                GetTriggerDays(config.DaysOfWeek),
                true);
            // With a TimeOfDay of 18:30, the trigger starts today at 18:30, on the days combined
            // by GetTriggerDays.
            var entry = AutostartEntryFactory.GetAutostartTaskSchedulerEntry(_appInformation,
                taskName,
                _exePath,
                "-silentscan",
                null,
                null,
                StartTrigger.TimeTrigger,
                false,
                true,
                null,
                trigger);

            // An entry that is already enabled is kept as it is, so a changed configuration only
            // takes effect after RemoveTask has deleted the old one.
            if (!entry.IsAutostartEnabled)
            {
                entry.CreateEntry();
            }
            else
            {
                _log?.Info("Entry already existed.");
            }

            // Read in both branches, so an existing entry reports its own next run rather than one
            // computed from config.
            nextRun = entry.GetNextRun();

            return true;
        }
        catch (Exception e)
        {
            _log?.Error($"Error creating scheduled task for {taskName}, {_exePath}", e);
        }

        // Reached only after an exception, with nextRun still null.
        return false;
    }

    public bool CreateBackgroundGuardTask()
    {
        var taskName = _taskNames[ScheduledTaskType.BackgroundGuard];
        try
        {
            _log?.Info($"Creating scheduled task '{taskName}', {_exePath}");
            var entry = AutostartEntryFactory.GetAutostartTaskSchedulerEntry(_appInformation,
                taskName,
                _exePath,
                "-backgroundGuard",
                null,
                null,
                StartTrigger.Logon,
                false,
                true,
                null,
                null);

            if (!entry.IsAutostartEnabled)
            {
                entry.CreateEntry();
            }
            else
            {
                _log?.Info("Entry already existed.");
            }

            return true;
        }
        catch (Exception e)
        {
            _log?.Error($"Error creating scheduled task for {taskName}, {_exePath}", e);
        }

        return false;
    }

    /// <summary>
    /// Has three outcomes: null when no entry could be obtained, true after deletion, and false
    /// when deletion threw (which is logged). Deletion does not check IsAutostartEnabled.
    /// </summary>
    public bool? RemoveTask(ScheduledTaskType taskType = ScheduledTaskType.ScheduledScan)
    {
        if (GetTaskSchedulerEntry(taskType, out var entry))
        {
            try
            {
                entry!.DeleteEntry();
                return true;
            }
            catch (Exception e)
            {
                _log?.Error($"Error while removing {taskType}", e);
                return false;
            }
        }

        return null;
    }

    private bool GetTaskSchedulerEntry(ScheduledTaskType taskType, out AutostartTaskSchedulerEntry? entry)
    {
        var taskName = _taskNames[taskType];
        entry = null;
        try
        {
            // Passes only the name and launcher path, with no arguments or time trigger. Callers
            // here use the result only for IsAutostartEnabled, GetNextRun and DeleteEntry.
            entry = AutostartEntryFactory.GetAutostartTaskSchedulerEntry(_appInformation,
                taskName,
                _exePath,
                null,
                null,
                null,
                StartTrigger.Logon,
                false,
                false,
                null,
                null);
        }
        catch (Exception e)
        {
            _log?.Error($"Error while checking scheduled entry for {taskName}, {_exePath}", e);
        }

        // False only when the factory threw or returned null.
        return entry is not null;
    }

    /// <summary>
    /// Combines the days as flags by name; for example, Monday and Friday give WeekDay.Monday |
    /// WeekDay.Friday, and an empty set gives None. A name missing from WeekDay makes Enum.Parse
    /// throw, which CreateScheduledScanTask catches and turns into false.
    /// </summary>
    private static WeekDay GetTriggerDays(IEnumerable<DayOfWeek> daysOfWeek)
    {
        var days = WeekDay.None;

        foreach (var day in daysOfWeek)
        {
            days |= (WeekDay)Enum.Parse(typeof(WeekDay), day.ToString());
        }

        return days;
    }
}
