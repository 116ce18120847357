/*
 * Starts the application in one of three modes chosen by command-line flags: background guard,
 * silent scheduled scan, or the normal interactive window. Each mode registers its own
 * single-instance name and picks its own log file. JSON settings are loaded from disk, falling
 * back to defaults. AppInitialization builds the DI container, starts the controller service and
 * blocks until a drive-initialization message arrives. ShowMainWindow then opens the window, runs
 * a scan and shuts down, or shows nothing in guard mode. The other overrides read the static mode
 * flags, so they depend on InitializeSingleInstance having set them first.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using AlbeLix;
using AlbeLix.Factories;
using AlbeLix.Helper;
using AlbeLix.Interfaces;
using AlbeLix.Models;
using AbDefault;
using AbDefault.Helper;
using AbDefault.Model;
using AbDefault.Model.TipScreen;
using AbDefault.ViewModel.Commands;
using AbLog;
using AbLog.Commons.Enumerations;
using AbLog.Commons.Interfaces;
using Autofac;
using CheckDrive.Helpers;
using CheckDrive.Model;
using CheckDrive.Services;
using CheckDrive.View.Windows;
using CheckDrive.ViewModel.ViewModels;

namespace CheckDrive
{
    public partial class App : AbstractApplication
    {
        /// <summary>
        /// Built in AppInitialization and left null when startup exits early, which is why
        /// ShowMainWindow and OnExit check it before use.
        /// </summary>
        private IContainer _diContainer;
        /// <summary>
        /// Set only by ShowSplashScreen in interactive mode and closed at the end of
        /// AppInitialization.
        /// </summary>
        private SplashScreen _splashScreen;

        /// <summary>
        /// True when the interactive instance's named wait handle already existed as a guard or
        /// scan process started; read only to skip a scheduled scan.
        /// </summary>
        private bool _isChkRunning;
        
        protected override bool IsAccessToControlledFolderEnabled => true;
        protected override bool IsSplashScreenEnabled => true;

        public static bool BackgroundGuardMode { get; private set; }
        public static bool ScheduledScanMode { get; private set; }
        /// <summary>
        /// Named auto-reset handle created only in guard or scan mode; every shutdown path shown
        /// here closes it first.
        /// </summary>
        public static EventWaitHandle ModeMutex { get; private set; }

        /// <summary>
        /// Hides the base static and casts it, so it is null if the base holds settings of another
        /// type.
        /// </summary>
        public new static AppSettings Settings => AbstractApplication.Settings as AppSettings;
        
        public void OpenTipScreen()
        {
            ShowTipScreen();
        }

        protected override AppInformation CreateAppInformation()
        {
            // Builds the information from the designer settings, then passes it through
            // EvaluateCompilerFeatureFlags, which overwrites purpose and features.
            return EvaluateCompilerFeatureFlags(AppInformationFactory.Create(CheckDrive.Properties.Settings.Default.Properties));
        }

        protected override bool InitializeSingleInstance()
        {
            // Matching is exact and case-sensitive, and both flags can be true at once. With
            // "-backgroundGuard -silentscan", guard-mode registration wins because it is checked
            // first, yet ScheduledScanMode stays true for the other overrides.
            BackgroundGuardMode = Environment.GetCommandLineArgs().Any(x => x == "-backgroundGuard");
            ScheduledScanMode = Environment.GetCommandLineArgs().Any(x => x == "-silentscan");
            return InitializeSingleInstanceInternal();
        }

        private bool InitializeSingleInstanceInternal()
        {
            if (BackgroundGuardMode)
            {
                // Checks for the interactive instance's handle before creating this mode's own
                // handle under a different name.
                _isChkRunning = EventWaitHandleService.EventWaitHandleExists("Obrotia.CheckDrive");
                ModeMutex = new EventWaitHandle(true, EventResetMode.AutoReset, "Obrotia.CheckDrive_Background");
                // Guard and scan each register under their own name with no command, so they do
                // not share the interactive registration.
                return SingleInstance.Register("Obrotia.CheckDrive_Background_1", null, true);
            }

            if (ScheduledScanMode)
            {
                _isChkRunning = EventWaitHandleService.EventWaitHandleExists("Obrotia.CheckDrive");
                ModeMutex = new EventWaitHandle(true, EventResetMode.AutoReset, "Obrotia.CheckDrive_Scan");
                return SingleInstance.Register("Obrotia.CheckDrive_Scan_1", null, true);
            }

            // Only the interactive instance passes a command to the single-instance registration.
            return SingleInstance.Register("Obrotia.CheckDrive", new ShowApplicationCommand(), true);
        }

        protected override void InitializeLogger(AppInformation appInformation)
        {
            if(BackgroundGuardMode)
            {
                // Headless modes write to their own files instead of the interactive log.
                InitializeLoggerInternal(appInformation, "bg_logfile.log");
                return;
            }

            if(ScheduledScanMode)
            {
                InitializeLoggerInternal(appInformation, "scheduled_logfile.log");
                return;
            }
            
            base.InitializeLogger(appInformation);
        }

        /// <summary>
        /// Places the file in the application's local app data folder, logs at Info level, and
        /// replaces the base's static Log.
        /// </summary>
        private static void InitializeLoggerInternal(AppInformation appInformation, string fileName)
        {
            var logFilePath = System.IO.Path.Combine(ApplicationPathHelper
                .GetApplicationLocalAppDataPath(appInformation), fileName);

            Log = new Log(appInformation, AbCoreInfo.VersionFormatted, AbLogLevel.Info, logFilePath);
            Log.Info("Logger initialized");
        }

        protected override Window CreateMainWindow()
        {
            return new MainWindow();
        }

        protected override ISettings InitializeSettings(AppInformation appInformation)
        {
            var path = ApplicationPathHelper.GetApplicationJsonSettingsPath(appInformation);

            // Defaults are the result when the file is missing or Load returns null.
            var settings = new AppSettings(path);

            try
            {
                if (System.IO.File.Exists(path))
                {
                    settings = AppSettings.Load(path) ?? settings;
                }
            }
            catch (Exception ex)
            {
                // A load failure is logged and the unreadable file backed up, and defaults are
                // still returned; Log may not exist yet, hence the null checks.
                Log?.Error("Loading settings failed!", ex);
                SettingsFileBackupHelper.BackupInvalidSettingsFile(Log, path);
            }

            return settings;
        }

        protected override void AppInitialization()
        {
            // For this purpose value both headless modes close the handle and shut down before any
            // container is built.
            if (BackgroundGuardMode || ScheduledScanMode)
            {
                // Purpose.WebsiteShareware = 0
                if (AppInformation.Purpose == AlbeLix.Models.Purpose.WebsiteShareware)
                {
                    Log?.Warn("Website version cannot run in Background guard mode or Scheduled scan mode");
                    ModeMutex?.Close();
                    Shutdown();
                    return;
                }
            }

            // A scheduled scan is dropped when the interactive instance is running and the
            // settings report a scan in progress.
            if(ScheduledScanMode && _isChkRunning && Settings.ScanActive)
            {
                Log?.Warn("CheckDrive is currently scanning, therefore we skip this scan");
                ModeMutex?.Close();
                Shutdown();
                return;
            }

            _diContainer = Bootstrapper.BuildDiContainer();

            var loading = true;
            using (var scope = _diContainer.BeginLifetimeScope())
            {
                var messageHub = scope.Resolve<Easy.MessageHub.IMessageHub>();
                // The subscription is made before the controller starts so the ready message
                // cannot be missed.
                messageHub.Subscribe<Model.Messages.DriveInitializationReady>(_ =>
                {
                    loading = false;
                });

                var controllerService = scope.Resolve<ControllerService>();

                if (BackgroundGuardMode)
                {
                    // 1800 is used when the settings or their guard section are null.
                    controllerService.SetUpdateInterval(Settings?.BackgroundGuard?.SmartDataCheckInterval ?? 1800);
                }

                controllerService.Start();
                ScanLogsHelper.CleanScanLogfolder(Log, 14);

                // Polls every 500 ms on the calling thread with no timeout; it ends only when the
                // ready message clears loading.
                while (loading)
                {
                    Thread.Sleep(500);
                }
            }

            if (_splashScreen != null)
            {
                // A zero span closes the splash at once, without a fade.
                _splashScreen?.Close(TimeSpan.Zero);
                Log.Info("HideSplashScreen called");
            }
        }

        protected override void ShowSplashScreen()
        {
            // The splash is shown only for a normal, non-minimized interactive start.
            if (!IsSplashScreenEnabled || MinimizedMode || ScheduledScanMode || BackgroundGuardMode)
            {
                return;
            }

            var splashScreenResourcePath = GetSplashScreenResourcePath();
            if (string.IsNullOrEmpty(splashScreenResourcePath))
            {
                _splashScreen = new SplashScreen(System.Reflection.Assembly.GetEntryAssembly(), "/Resources/Images/SplashScreen.png");
            }
            else
            {
                _splashScreen = new SplashScreen(System.Reflection.Assembly.GetEntryAssembly(), splashScreenResourcePath);
            }

            // Passing false stops WPF from closing it automatically when the app loads, so
            // AppInitialization decides when it goes.
            _splashScreen.Show(false);
            Log.Info("ShowSplashScreen called");
        }

        /// <summary>
        /// Empty on purpose, because AppInitialization closes the splash after drive
        /// initialization.
        /// </summary>
        protected override void HideSplashScreen()
        {
            // do nothing, see   AppInitialization
        }

        protected override void CheckForUpdate()
        {
            // Headless modes never check for updates.
            if (ScheduledScanMode || BackgroundGuardMode)
            {
                return;
            }

            base.CheckForUpdate();
        }

        protected override void ShowMainWindow()
        {
            if (ScheduledScanMode)
            {
                if (_diContainer != null)
                {
                    using (var scope = _diContainer.BeginLifetimeScope())
                    {
                        var driveViewModel = scope.Resolve<ControllerDriveViewModel>();
                        var notificationService = scope.Resolve<NotificationService>();

                        // ContinueWith runs whether the scan finishes or faults, so notifications
                        // close and the process exits either way.
                        _ = Task.Run(async () => await driveViewModel.StartScheduledScan())
                            .ContinueWith( async (_) =>
                            {
                                await notificationService.Close(true);
                                // Shutdown is marshalled to the UI thread through the dispatcher.
                                await Current.Dispatcher.BeginInvoke((ThreadStart)delegate
                                {
                                    ModeMutex?.Close();
                                    Current.Shutdown();
                                });
                            });
                    }
                }
                    // Without a container nothing is started, but the window is still not shown.
                    return;
            }

            if (BackgroundGuardMode)
            {
                return;
            }

            // The start date is recorded and saved only for interactive starts.
            Settings.LastStartDate = DateTime.Now;
            Settings.Save();

            base.ShowMainWindow();
        }

        protected override void OnExit(object sender, ExitEventArgs e)
        {
            if (_diContainer != null)
            {
                using (var scope = _diContainer.BeginLifetimeScope())
                {
                    // ControllerService is a container-wide single instance, so this scope
                    // resolves the same object started in AppInitialization.
                    scope.Resolve<ControllerService>().Stop();
                }
            }

            base.OnExit(sender, e);
        }

        protected override void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Window size and position are not stored when the close comes from a single-instance
            // shutdown.
            if (!IsShuttingDownFromSingleInstance)
            {
                StoreWindowSizeAndPosition(sender as Window);
            }
        }
        
        protected override TipScreenParameter GetTipScreenParameter()
        {
            // Keys name localized strings and icon resources for the four feature tiles.
            var screenParameter = new TipScreenParameter
            {
                AppInformation = AppInformation,
                Language = Language,

                // USPs
                Feature1Key = "CheckDrive.TipScreen.USP1.Title",
                Feature2Key = "CheckDrive.TipScreen.USP2.Title",
                Feature3Key = "CheckDrive.TipScreen.USP3.Title",
                Feature4Key = "CheckDrive.TipScreen.USP4.Title",

                // USP description
                Feature1DescriptionKey = "CheckDrive.TipScreen.USP1.Desc",
                Feature2DescriptionKey = "CheckDrive.TipScreen.USP2.Desc",
                Feature3DescriptionKey = "CheckDrive.TipScreen.USP3.Desc",
                Feature4DescriptionKey = "CheckDrive.TipScreen.USP4.Desc",

                // USP icons
                Feature1IconKey = "TaskSchedulerGraphic",
                Feature2IconKey = "BackgroundGuardGraphic",
                Feature3IconKey = "NotificationBellGraphic",
                Feature4IconKey = "InformationGraphic",

                OptionalNoThanksCaptionKey = "CheckDrive.TipScreen.NoThanks",
            };

            return screenParameter;
        }

        private static AppInformation EvaluateCompilerFeatureFlags(AppInformation appInformation)
        {
            // Sets these values unconditionally, whatever the settings supplied.
            appInformation.Purpose = AlbeLix.Models.Purpose.WebsiteShareware;
            appInformation.Features.LiteRegistration = true;
            appInformation.Features.Advertisements = true;
            appInformation.Features.TipScreen = true;
            appInformation.Features.Expires = false;

            return appInformation;
        }
    }
}
