/*
 * Detects and launches four external programs by looking up their uninstall entries in the
 * local-machine registry. Each check opens the same-named key under the native and the 32-bit
 * uninstall paths, prefers the native one, and closes whatever it opened. Each start method
 * repeats that lookup to read InstallLocation, builds the executable path from it and starts the
 * process without the shell, either ignoring or logging a failed start. Only the first program
 * also falls back to a fixed per-user location under local application data. Nothing is cached, so
 * every call reads the registry afresh.
 */
using DriveCheck.Tips;
using log4net;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace DriveCheck.Tips
{
    static class StartExternPrograms
    {

        /// <summary>
        /// Launch failures of the last two programs are written to the logger named ClientLogger;
        /// launch failures of the other two leave no trace.
        /// </summary>
        static readonly ILog log = LogManager.GetLogger("ClientLogger");
        /// <summary>
        /// Base path of the uninstall entries; these fields are public and not readonly, so
        /// changing them redirects every lookup in the class.
        /// </summary>
        public static string REG_UNINSTALL = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        /// <summary>
        /// Path where 32-bit programs register their uninstall entries on 64-bit Windows; it is
        /// consulted only when the key under the native path is missing.
        /// </summary>
        public static string REG_UNINSTALL2 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";

        /// <summary>
        /// Returns true if the program's uninstall key exists under either path, or, failing that,
        /// if its executable is present in the fixed per-user folder, since a per-user install has
        /// no machine-wide key.
        /// </summary>
        public static bool IsFolderVisualizerInstalled()
        {
            bool isInstalled = false;

            // All local machine installs
            RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(
                StartExternPrograms.REG_UNINSTALL + "\\" + "FolderVisualizer_is1");
            RegistryKey hklmKey2 = Registry.LocalMachine.OpenSubKey(
                StartExternPrograms.REG_UNINSTALL2 + "\\" + "FolderVisualizer_is1");

            // Both keys may have been opened, so both are closed here; the key's existence is
            // enough and none of its values are read.
            if (hklmKey != null)
            {
                hklmKey.Close();
                hklmKey2?.Close();
                isInstalled = true;
            }
            else if (hklmKey2 != null)
            {
                hklmKey2.Close();
                isInstalled = true;
            }
            else
            {
                // Second chance, only current user install
                string executablePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // A per-user install is recognised only at this one fixed location under local
                // application data.
                executablePath = Path.Combine(executablePath, @"Obrotia\WashAndGo\FolderVisualizer\FolderVisualizer.exe");

                if (!string.IsNullOrEmpty(executablePath) && File.Exists(executablePath))
                {
                    isInstalled = true;
                }
            }

            return isInstalled;
        }

        /// <summary>
        /// Start FolderVisualizer if it is installed
        /// </summary>
        public static void StartFolderVisualizer()
        {
            // All local machine installs
            RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(
                StartExternPrograms.REG_UNINSTALL + "\\" + "FolderVisualizer_is1");
            RegistryKey hklmKey2 = Registry.LocalMachine.OpenSubKey(
                StartExternPrograms.REG_UNINSTALL2 + "\\" + "FolderVisualizer_is1");

            // Stays null when no key is found, when the found key has no InstallLocation value, or
            // when the per-user executable is absent; each of these ends the method without a
            // launch.
            string installLocation = null;

            // Unlike the other start methods, this one does not call its check first but repeats
            // the lookup inline; a native key without InstallLocation is not backed up by the
            // 32-bit key.
            if (hklmKey != null)
            {
                installLocation = (string)hklmKey.GetValue("InstallLocation");
                hklmKey.Close();
                hklmKey2?.Close();
            }
            else if (hklmKey2 != null)
            {
                installLocation = (string)hklmKey2.GetValue("InstallLocation");
                hklmKey2.Close();
            }
            else
            {
                // Second chance, only current user install
                string executablePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                executablePath = Path.Combine(executablePath, @"Obrotia\WashAndGo\FolderVisualizer\FolderVisualizer.exe");

                if (!string.IsNullOrEmpty(executablePath) && File.Exists(executablePath))
                {
                    // Storing the folder rather than the file lets the per-user case share the
                    // path building and existence check below with the registry case.
                    installLocation = Path.GetDirectoryName(executablePath);
                }
            }

            if (installLocation == null)
            {
                return;
            }

            // Path.Combine inserts the separator, so InstallLocation may or may not end in a
            // backslash: C:\Tools\A and C:\Tools\A\ both yield C:\Tools\A\ followed by the
            // executable name.
            string exePath = Path.Combine(installLocation, "FolderVisualizer.exe");

            if (File.Exists(exePath))
            {
                // Launch the program
                using Process process = new System.Diagnostics.Process();
                // Without the shell the file is started directly as an executable; disposing the
                // Process object at the end of the block only releases its handle, and the started
                // program keeps running.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = exePath;

                // A Win32Exception, such as a file that cannot be run or access being denied, is
                // swallowed silently; other exceptions still reach the caller.
                try
                {
                    process.Start();
                }
                catch (Win32Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns true if the uninstall key exists under either path; unlike the first check,
        /// there is no per-user fallback.
        /// </summary>
        public static bool IsJetDriveInstalled()
        {
            bool isInstalled = false;

            // All local machine installs
            RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(
                StartExternPrograms.REG_UNINSTALL + "\\" + "JetDrive_is1");
            RegistryKey hklmKey2 = Registry.LocalMachine.OpenSubKey(
                StartExternPrograms.REG_UNINSTALL2 + "\\" + "JetDrive_is1");

            if (hklmKey != null)
            {
                hklmKey.Close();
                hklmKey2?.Close();
                isInstalled = true;
            }
            else if (hklmKey2 != null)
            {
                hklmKey2.Close();
                isInstalled = true;
            }

            return isInstalled;
        }

        /// <summary>
        /// Start JetDrive if it is installed
        /// </summary>
        public static void StartJetDrive()
        {
            // The check opens and closes the keys, and they are opened again right after to read
            // InstallLocation; if the program is uninstalled between the two steps, the location
            // stays null and nothing starts.
            if (IsJetDriveInstalled())
            {
                // All local machine installs
                RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(
                    StartExternPrograms.REG_UNINSTALL + "\\" + "JetDrive_is1");
                RegistryKey hklmKey2 = Registry.LocalMachine.OpenSubKey(
                    StartExternPrograms.REG_UNINSTALL2 + "\\" + "JetDrive_is1");

                string installLocation = null;

                if (hklmKey != null)
                {
                    installLocation = (string)hklmKey.GetValue("InstallLocation");
                    hklmKey.Close();
                    hklmKey2?.Close();
                }
                else if (hklmKey2 != null)
                {
                    installLocation = (string)hklmKey2.GetValue("InstallLocation");
                    hklmKey2.Close();
                }

                if (installLocation == null)
                {
                    return;
                }

                // Launch the program

                using Process process = new System.Diagnostics.Process();
                process.StartInfo.UseShellExecute = false;
                // Plain concatenation with no separator, so the stored InstallLocation must end in
                // a backslash: C:\Tools\A\ yields C:\Tools\A\ plus the name, whereas C:\Tools\A
                // yields the name glued straight onto the folder name, which is a different file.
                process.StartInfo.FileName = installLocation + @"JetDrive.exe";

                // No existence check comes before this start, so a missing executable shows up as
                // a Win32Exception, which is dropped.
                try
                {
                    process.Start();
                }
                catch (Win32Exception)
                {
                }
            }
        }

        /// <summary>
        /// Uses the same two-path key test as the other checks, for this program's entry, with no
        /// per-user fallback.
        /// </summary>
        public static bool IsWashAndGoInstalled()
        {
            bool isInstalled = false;

            // All local machine installs
            RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(
                StartExternPrograms.REG_UNINSTALL + "\\" + "WashAndGo_is1");
            RegistryKey hklmKey2 = Registry.LocalMachine.OpenSubKey(
                StartExternPrograms.REG_UNINSTALL2 + "\\" + "WashAndGo_is1");

            if (hklmKey != null)
            {
                hklmKey.Close();
                hklmKey2?.Close();
                isInstalled = true;
            }
            else if (hklmKey2 != null)
            {
                hklmKey2.Close();
                isInstalled = true;
            }

            return isInstalled;
        }

        /// <summary>
        /// Start WashAndGo if it is installed
        /// </summary>
        public static void StartWashAndGo()
        {
            if (IsWashAndGoInstalled())
            {
                // All local machine installs
                RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(
                    StartExternPrograms.REG_UNINSTALL + "\\" + "WashAndGo_is1");
                RegistryKey hklmKey2 = Registry.LocalMachine.OpenSubKey(
                    StartExternPrograms.REG_UNINSTALL2 + "\\" + "WashAndGo_is1");

                string installLocation = null;

                if (hklmKey != null)
                {
                    installLocation = (string)hklmKey.GetValue("InstallLocation");
                    hklmKey.Close();
                    hklmKey2?.Close();
                }
                else if (hklmKey2 != null)
                {
                    installLocation = (string)hklmKey2.GetValue("InstallLocation");
                    hklmKey2.Close();
                }

                if (installLocation == null)
                {
                    return;
                }

                // Launch the program

                using Process process = new System.Diagnostics.Process();
                process.StartInfo.UseShellExecute = false;
                // Has the same trailing-separator requirement as the previous launch; with no
                // existence check, a missing file surfaces only through the catch below.
                process.StartInfo.FileName = installLocation + @"WashAndGo.exe";

                try
                {
                    process.Start();
                }
                catch (Win32Exception win32e)
                {
                    // Only the stack trace is appended to the fixed text, with no separator and
                    // without the exception message.
                    log.Error("Could not start WashAndGo" + win32e.StackTrace);
                }
            }
        }

        public static bool IsPurgatioInstalled()
        {
            // The uninstall key name contains a space and an extra word, so it differs from the
            // executable name used by the start method below.
            bool isInstalled = false;

            // All local machine installs
            RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(
                StartExternPrograms.REG_UNINSTALL + "\\" + "Purgatio Pro_is1");
            RegistryKey hklmKey2 = Registry.LocalMachine.OpenSubKey(
                StartExternPrograms.REG_UNINSTALL2 + "\\" + "Purgatio Pro_is1");

            if (hklmKey != null)
            {
                hklmKey.Close();
                hklmKey2?.Close();
                isInstalled = true;
            }
            else if (hklmKey2 != null)
            {
                hklmKey2.Close();
                isInstalled = true;
            }

            return isInstalled;
        }

        public static void StartPurgatio()
        {
            // Follows the same flow as the previous start method: check, reopen the keys, read
            // InstallLocation, concatenate, start, and log a Win32Exception.
            if (IsPurgatioInstalled())
            {
                // All local machine installs
                RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(
                    StartExternPrograms.REG_UNINSTALL + "\\" + "Purgatio Pro_is1");
                RegistryKey hklmKey2 = Registry.LocalMachine.OpenSubKey(
                    StartExternPrograms.REG_UNINSTALL2 + "\\" + "Purgatio Pro_is1");

                string installLocation = null;

                if (hklmKey != null)
                {
                    installLocation = (string)hklmKey.GetValue("InstallLocation");
                    hklmKey.Close();
                    hklmKey2?.Close();
                }
                else if (hklmKey2 != null)
                {
                    installLocation = (string)hklmKey2.GetValue("InstallLocation");
                    hklmKey2.Close();
                }

                if (installLocation == null)
                {
                    return;
                }

                // Launch the program
                using Process process = new System.Diagnostics.Process();
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = installLocation + @"Purgatio.exe";

                try
                {
                    process.Start();
                }
                catch (Win32Exception win32e)
                {
                    // Logged like the previous launch failure, with the stack trace only.
                    log.Error("Could not start Purgatio" + win32e.StackTrace);
                }
            }
        }
    }
}
