// Stand-in for the maker's AbDefault library: single instance per key and the backup of an
// unreadable settings file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using AbLog.Commons.Interfaces;

namespace AbDefault.Helper
{
    public static class SingleInstance
    {
        // The handles live as long as the process, so other processes can find them by name.
        private static readonly List<EventWaitHandle> _handles = new List<EventWaitHandle>();

        /// <summary>
        /// Creates the named event of the key. Returns false when it already exists: the running
        /// instance is signalled and runs its command on its own UI thread.
        /// </summary>
        public static bool Register(string key, ICommand command, bool keepHandle)
        {
            var handle = new EventWaitHandle(false, EventResetMode.AutoReset, key, out var createdNew);
            if (!createdNew)
            {
                handle.Set();
                handle.Close();
                return false;
            }

            _handles.Add(handle);
            var dispatcher = Application.Current?.Dispatcher;
            ThreadPool.RegisterWaitForSingleObject(handle, (state, timedOut) =>
            {
                dispatcher?.BeginInvoke(new Action(() => command?.Execute(null)));
            }, null, Timeout.Infinite, false);

            return true;
        }
    }

    public static class SettingsFileBackupHelper
    {
        /// <summary>
        /// Moves the unreadable file aside, so the defaults are saved in its place.
        /// </summary>
        public static void BackupInvalidSettingsFile(IAbLog log, string path)
        {
            try
            {
                var backupPath = $"{path}.{DateTime.Now:yyyyMMddHHmmss}.invalid";
                File.Move(path, backupPath);
                log?.Warn($"Invalid settings file moved to {backupPath}");
            }
            catch (Exception e)
            {
                log?.Error("Backing up the invalid settings file failed", e);
            }
        }
    }
}
