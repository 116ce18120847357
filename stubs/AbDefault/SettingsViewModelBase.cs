// Stand-in for the maker's AbDefault library: the base of the settings page, with the
// collection of system information into a zip archive.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Input;
using AbLanguage.Interface;
using AbLog.Commons.Interfaces;
using AlbeLix.Commands;
using AlbeLix.Helper;
using AlbeLix.Interfaces;
using AlbeLix.Models;
using AlbeLix.ViewModels;

namespace AbDefault.ViewModel.ViewModels.Settings
{
    public abstract class SettingsViewModelBase : BaseViewModel
    {
        private readonly AppInformation _appInformation;

        protected SettingsViewModelBase(AppInformation appInformation, ISettings settings, IAbLog log, ILanguage language, string email)
        {
            _appInformation = appInformation;
            Logger = log;
            CollectSystemInformationCommand = new RelayCommand(p => CollectSystemInformation());
        }

        public IAbLog Logger { get; }

        /// <summary>
        /// Files added to the archive beside the application's own log and settings files.
        /// </summary>
        public List<string> AdditionalLogFiles { get; } = new List<string>();

        public ICommand CollectSystemInformationCommand { get; }

        /// <summary>
        /// Path of the archive that CollectSystemInformationCommand writes: SystemInformation.zip on
        /// the desktop, the name the settings page reports.
        /// </summary>
        private static string SystemInformationPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                                                                    "SystemInformation.zip");

        /// <summary>
        /// Writes the log and settings files of the application folder, the additional files and
        /// a text with the machine's facts into the archive.
        /// </summary>
        private void CollectSystemInformation()
        {
            try
            {
                var dataFolder = ApplicationPathHelper.GetApplicationLocalAppDataPath(_appInformation);
                Directory.CreateDirectory(Path.GetDirectoryName(SystemInformationPath));
                File.Delete(SystemInformationPath);

                using (var archive = ZipFile.Open(SystemInformationPath, ZipArchiveMode.Create))
                {
                    foreach (var file in Directory.GetFiles(dataFolder))
                    {
                        AddFile(archive, file, Path.GetFileName(file));
                    }

                    foreach (var file in AdditionalLogFiles)
                    {
                        AddFile(archive, file, Path.Combine("additional", Path.GetFileName(file)));
                    }

                    using (var writer = new StreamWriter(archive.CreateEntry("system.txt").Open()))
                    {
                        writer.WriteLine($"{_appInformation.AppName} {_appInformation.Version}");
                        writer.WriteLine($"OS: {Environment.OSVersion}");
                        writer.WriteLine($"64 bit: {Environment.Is64BitOperatingSystem}");
                        writer.WriteLine($"CLR: {Environment.Version}");
                    }
                }

                Logger?.Info($"System information written to {SystemInformationPath}");
            }
            catch (Exception e)
            {
                Logger?.Error("Collecting system information failed", e);
            }
        }

        private void AddFile(ZipArchive archive, string file, string entryName)
        {
            // Log files may be held open by the logger, so they are read with shared access.
            using (var source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var target = archive.CreateEntry(entryName.Replace('\\', '/')).Open())
            {
                source.CopyTo(target);
            }
        }
    }
}
