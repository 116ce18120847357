using System.IO;
using System.Security;
using AbSettingsKeeper;
using AbStartManager;

namespace Controller
{
    public class AutostartManager
    {
        /// <summary>
        /// Settings key under which the created task's name is kept.
        /// </summary>
        private const string BACKGROUND_GUARD_TASK_NAME = "BACKGROUND_GUARD_TASK_NAME";

        private readonly string applicationName;
        private readonly string executionDirectory;
        private readonly SettingsKeeper settingsKeeper;

        public AutostartManager(string appName, string executionPath, SettingsKeeper settingsKeeper)
        {
            this.applicationName = appName;
            // Only the directory is kept; the task's program path is rebuilt from it as directory
            // plus applicationName plus ".exe".
            this.executionDirectory = Path.GetDirectoryName(executionPath);
            this.settingsKeeper = settingsKeeper;
        }

        /// <summary>
        /// Check if Autostart exists
        /// </summary>
        /// <returns>true if exists, false otherwise</returns>
        public bool AutostartEnabled
        {
            get
            {
                SettingEntry entry = settingsKeeper.GetEntry(BACKGROUND_GUARD_TASK_NAME);

                // the task name is in the settings file
                if (entry != null && !string.IsNullOrEmpty(entry.Value))
                {
                    // A stored non-empty name takes precedence; applicationName is checked only
                    // when none was saved.
                    return StaticTaskService.IsTaskScheduled(entry.Value);
                }

                return StaticTaskService.IsTaskScheduled(applicationName);
            }
        }

        /// <summary>
        /// Synchronize autostart value in request with autostart feature in
        /// operating system.
        /// </summary>
        /// <returns>true if synchronized, false otherwise</returns>
        public bool SyncAutostart(bool autostart)
        {
            // Swallowed exceptions still reach the final comparison, which queries the scheduler
            // again, so a failed change returns false.
            try
            {
                // Acts only when the request and the current state differ, so repeated calls with
                // the same value change nothing.
                if (autostart && !AutostartEnabled)
                {
                    try
                    {
                        Task task = new Task(applicationName, Path.Combine(this.executionDirectory, applicationName + ".exe"), "-m", "");
                        task.CreateLogonTrigger(null, true);
                        task.RegisterTask(true, false, true, null, "");
                        // Stores the name reported by the registered task, so later checks and
                        // deletion use that name.
                        settingsKeeper.SetEntry(BACKGROUND_GUARD_TASK_NAME, task.GetTaskName());
                    }
                    catch (TaskNotRunningException) { /* ignored */ }
                }
                else if (!autostart && AutostartEnabled)
                {
                    SettingEntry entry = settingsKeeper.GetEntry(BACKGROUND_GUARD_TASK_NAME);

                    // the task name is not in the settings file
                    if (entry == null || string.IsNullOrEmpty(entry.Value))
                    {
                        StaticTaskService.DeleteTask(applicationName);
                    }
                    else
                    {
                        StaticTaskService.DeleteTask(entry.Value);
                    }
                }
            }
            catch (SecurityException)
            {
            }

            // we return true if the state of autostart is as the user wanted
            // otherwise we return false
            return AutostartEnabled == autostart;
        }
    }
}
