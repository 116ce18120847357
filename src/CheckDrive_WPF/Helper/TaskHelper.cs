/*
 * Keeps two Windows scheduled tasks in step with stored settings: a logon task that runs the
 * program with -backgroundGuard, and a weekly task that runs it with -silentscan. Settings are
 * read and written through G.Sk and errors are logged through G.log. A failed registration resets
 * its setting. Schedule changes raise ScanScheduleChanged, and GetNextScan reads the next run time
 * back from the Task Scheduler.
 */
using AbStartManager;
using AbSettings;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Text;
using System.Globalization;
using System.Threading.Tasks;
using AbMessages;
using AlbeLix;

namespace CheckDrive_WPF.Helper
{
    public static class TaskHelper
    {
        #region Variables

        /// <summary>
        /// This string is both the settings key and the name of the logon task, so renaming it
        /// leaves any task registered under the old name in place.
        /// </summary>
        public static readonly string BackgroundGuardSetting = "StartBackgroundguardWithWindows";
        public static readonly string ScanScheduleTaskName = "CheckDriveScanSchedule";
        public static readonly string ScanScheduleSetting = "ScanScheduleSetting";
        /// <summary>
        /// These values are compared as literals in the switch of UpdateScanScheduleTask, so
        /// changing one here without changing the case labels makes that schedule register with no
        /// trigger.
        /// </summary>
        public static readonly string ScanScheduleNever = "never";
        public static readonly string ScanScheduleWeekly = "weekly";
        public static readonly string ScanScheduleWeekly3 = "weekly3";
        public static readonly string ScanScheduleWeekly6 = "weekly6";
        public static readonly string ScanScheduleHours = "ScanScheduleHours";
        public static readonly string ScanScheduleMinutes = "ScanScheduleMinutes";
        public static readonly string ScanScheduleDay = "ScanScheduleDay";

        #endregion

        #region Events

        public static event EventHandler ScanScheduleChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Probes the scheduler by asking whether the guard task exists. The answer is discarded
        /// and only a thrown exception matters, so a present task and an absent task both give
        /// true.
        /// </summary>
        public static bool IsTaskSchedulerEnabled()
        {
            if (StaticTaskService.IsTaskSchedulerServiceDeactivatedInRegistry())
            {
                return false;
            }

            try
            {
                StaticTaskService.IsTaskScheduled(BackgroundGuardSetting);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Acts only when the service is disabled in the registry: it then switches off both
        /// features in settings before notifying. Otherwise it leaves settings and tasks alone.
        /// </summary>
        public static void UpdateTaskSchedule()
        {
            if (StaticTaskService.IsTaskSchedulerServiceDeactivatedInRegistry())
            {
                G.Sk.Set(BackgroundGuardSetting, false);
                G.Sk.Set(ScanScheduleSetting, ScanScheduleNever);
                G.log("Task Scheduler service not running");
                NotifyScanScheduleChanged();
            }
        }

        public static void UpdateBackgroundGuardTask()
        {
            // A missing setting counts as true, so when nothing is stored yet the logon task is
            // registered.
            if (G.Sk.GetValue(BackgroundGuardSetting, true))
            {
                G.log("StartBackgroundGuardWithWindows true");
                // Registration is skipped when the task already exists, so repeated calls add no
                // duplicates and do not refresh the command line of an existing task.
                if (!StaticTaskService.IsTaskScheduled(BackgroundGuardSetting))
                {
                    var tsk = new AbStartManager.Task(BackgroundGuardSetting,
                        System.Windows.Forms.Application.ExecutablePath, "-backgroundGuard");

                    try
                    {
                        tsk.CreateLogonTrigger();
                        tsk.RegisterTask();
                    }
                    catch (Exception ex)
                    {
                        G.log(ex);
                        // With the setting off, the next call removes any leftover task instead of
                        // retrying the registration.
                        G.Sk.Set(BackgroundGuardSetting, false);
                    }
                }
            }
            else
            {
                if (StaticTaskService.IsTaskScheduled(BackgroundGuardSetting))
                {
                    StaticTaskService.UninstallTasks(BackgroundGuardSetting);
                }
            }
        }

        /// <summary>
        /// Replaces the task rather than editing it: any existing scan task is removed first, so a
        /// new setting never adds a second task. The finally block raises ScanScheduleChanged on
        /// every exit, including the early returns and thrown exceptions.
        /// </summary>
        public static void UpdateScanScheduleTask(string setting, DayOfWeek day, int hours, int minutes)
        {
            try
            {
                if (StaticTaskService.IsTaskScheduled(ScanScheduleTaskName))
                {
                    StaticTaskService.UninstallTasks(ScanScheduleTaskName);
                }

                // A null setting throws here after the old task has already been removed; the
                // exception leaves the method, though the event still fires.
                if (setting.Equals(ScanScheduleNever))
                {
                    return;
                }

                var scheduler = new TaskScheduler.ScheduledTasks();
                TaskScheduler.Task task;
                try
                {
                    // This object is only tested for null below; the task that gets registered is
                    // built separately with AbStartManager.Task.
                    task = scheduler.CreateTask(ScanScheduleTaskName);
                }
                catch (Exception ex)
                {
                    G.log(ex);
                    return;
                }

                if (task == null)
                {
                    G.log("Could not set up task!");
                    return;
                }

                // Builds a time string from the parts: for example, hours 7 and minutes 5 give
                // "7:5:00", which is parsed as 07:05 today with the current culture. An hour above
                // 23 or a minute above 59 makes Parse throw out of the method.
                var starttime = DateTime.Parse(hours + ":" + minutes + ":00");

                var tsk = new AbStartManager.Task(ScanScheduleTaskName, System.Windows.Forms.Application.ExecutablePath, "-silentscan");
                // A setting that matches none of the cases leaves the task with no trigger, yet it
                // is still registered.
                switch (setting)
                {
                    case "weekly": tsk.CreateWeeklyTrigger(1, day, starttime); break;
                    case "weekly3": tsk.CreateWeeklyTrigger(3, day, starttime); break;
                    case "weekly6": tsk.CreateWeeklyTrigger(6, day, starttime); break;
                }
                try
                {
                    tsk.RegisterTask();
                }
                catch (Exception ex)
                {
                    G.log(ex);
                    G.Sk.Set(ScanScheduleSetting, ScanScheduleNever);
                }
            }
            finally
            {
                NotifyScanScheduleChanged();
            }
        }
        public static string GetNextScan()
        {
            var nextRun = GetNextRun();
            if (!nextRun.HasValue)
            {
                return null;
            }

            // This CultureInfo throws if the culture name of the language is not recognised; the
            // "f" pattern then gives that culture's long date with a short time.
            var culture = new CultureInfo(G.Language.LanguageCultureName);

            var str = new StringBuilder();
            str.Append(G.Language.GetEntry("Tasks_NextScan"));
            str.Append(" " + nextRun.Value.ToString("f", culture) + " ");
            str.Append(G.Language.GetEntry("Tasks_NextScan_Postfix"));

            return str.ToString();
        }

        /// <summary>
        /// Looks up the task by name, ignoring case, inside one fixed Task Scheduler folder and
        /// returns its next run time. A missing or unreadable folder, or no matching task, gives
        /// null.
        /// </summary>
        public static DateTime? GetNextRun()
        {
            using var ts = new Microsoft.Win32.TaskScheduler.TaskService();
            Microsoft.Win32.TaskScheduler.TaskFolder folder;
            try
            {
                folder = ts.GetFolder("Obrotia");
            }
            catch
            {
                return null;
            }

            if (folder == null)
            {
                return null;
            }

            using (folder)
            foreach (var t in folder.GetTasks())
            {
                if (t.Name.Equals(ScanScheduleTaskName, StringComparison.OrdinalIgnoreCase))
                {
                    return t.NextRunTime;
                }
            }

            return null;
        }
        #endregion
        #region Event Notifiers

        private static void NotifyScanScheduleChanged()
        {
            // Checked for null because raising an event with no subscribers would throw; the
            // sender is null because the class is static.
            if (ScanScheduleChanged != null)
            {
                ScanScheduleChanged(null, EventArgs.Empty);
            }
        }

        #endregion
    }
}
