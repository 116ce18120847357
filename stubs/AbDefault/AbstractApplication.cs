// Stand-in for the maker's AbDefault library: the application base that runs the start
// sequence which the program overrides step by step.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using AbDefault.Model.TipScreen;
using AbLanguage;
using AbLanguage.Interface;
using AbLog;
using AbLog.Commons.Enumerations;
using AbLog.Commons.Interfaces;
using AlbeLix.Helper;
using AlbeLix.Interfaces;
using AlbeLix.Models;

namespace AbDefault
{
    public abstract class AbstractApplication : Application
    {
        public static AppInformation AppInformation { get; protected set; }
        public static IAbLog Log { get; protected set; }
        public static ISettings Settings { get; protected set; }
        public static ILanguage Language { get; protected set; }

        /// <summary>
        /// Set by the argument -m, e.g. when the program starts with Windows.
        /// </summary>
        public static bool MinimizedMode { get; private set; }

        protected bool IsShuttingDownFromSingleInstance { get; private set; }

        protected virtual bool IsAccessToControlledFolderEnabled => false;
        protected virtual bool IsSplashScreenEnabled => false;

        protected AbstractApplication()
        {
            Exit += OnExit;
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            MinimizedMode = e.Args.Contains("-m");
            AppInformation = CreateAppInformation();

            // A repeated start hands over to the running instance and ends here.
            if (!InitializeSingleInstance())
            {
                IsShuttingDownFromSingleInstance = true;
                Shutdown();
                return;
            }

            InitializeLogger(AppInformation);
            Settings = InitializeSettings(AppInformation);
            InitializeLanguage();
            ShowSplashScreen();
            AppInitialization();
            HideSplashScreen();
            CheckForUpdate();
            ShowMainWindow();
        }

        protected abstract AppInformation CreateAppInformation();

        protected abstract bool InitializeSingleInstance();

        protected abstract ISettings InitializeSettings(AppInformation appInformation);

        protected abstract void AppInitialization();

        protected abstract Window CreateMainWindow();

        protected abstract void ShowSplashScreen();

        protected abstract void HideSplashScreen();

        protected abstract TipScreenParameter GetTipScreenParameter();

        protected virtual void InitializeLogger(AppInformation appInformation)
        {
            var path = Path.Combine(ApplicationPathHelper.GetApplicationLocalAppDataPath(appInformation), "logfile.log");
            Log = new Log(appInformation, AbCoreInfo.VersionFormatted,
                          appInformation.DebugMode ? AbLogLevel.Debug : AbLogLevel.Info, path);
        }

        /// <summary>
        /// Reads the English language file that ships beside the program and offers every text
        /// as an application resource too, for DynamicResource in XAML.
        /// </summary>
        private void InitializeLanguage()
        {
            Language = new Language(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", "en.json"),
                                    CultureInfo.GetCultureInfo("en"));

            foreach (var translation in Language.Translations)
            {
                Resources[translation.Key] = translation.Value;
            }
        }

        /// <summary>
        /// The splash image of the application template, a resource of the entry assembly.
        /// </summary>
        protected virtual string GetSplashScreenResourcePath()
        {
            return "Resources/Images/SplashScreen.png";
        }

        /// <summary>
        /// The maker's update service is not part of this build: no update is ever offered.
        /// </summary>
        protected virtual void CheckForUpdate()
        {
            Log?.Info("Update check: no update service in this build");
        }

        protected virtual void ShowMainWindow()
        {
            var window = CreateMainWindow();
            MainWindow = window;

            if (Settings?.WindowWidth > 0 && Settings.WindowHeight > 0)
            {
                window.WindowStartupLocation = WindowStartupLocation.Manual;
                window.Left = Settings.WindowLeft ?? window.Left;
                window.Top = Settings.WindowTop ?? window.Top;
                window.Width = Settings.WindowWidth.Value;
                window.Height = Settings.WindowHeight.Value;
            }

            if (Settings?.WindowMaximized == true)
            {
                window.WindowState = WindowState.Maximized;
            }

            if (MinimizedMode)
            {
                window.WindowState = WindowState.Minimized;
            }

            window.Closing += MainWindow_Closing;
            window.Show();
        }

        protected virtual void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            StoreWindowSizeAndPosition(sender as Window);
        }

        protected void StoreWindowSizeAndPosition(Window window)
        {
            if (window == null || Settings == null)
            {
                return;
            }

            var bounds = window.WindowState == WindowState.Normal
                ? new Rect(window.Left, window.Top, window.ActualWidth, window.ActualHeight)
                : window.RestoreBounds;
            Settings.WindowLeft = bounds.Left;
            Settings.WindowTop = bounds.Top;
            Settings.WindowWidth = bounds.Width;
            Settings.WindowHeight = bounds.Height;
            Settings.WindowMaximized = window.WindowState == WindowState.Maximized;
            Settings.Save();
        }

        protected virtual void OnExit(object sender, ExitEventArgs e)
        {
            Log?.Info("Application exit");
        }

        /// <summary>
        /// Opens the tip screen with the parameters of the program.
        /// </summary>
        protected void ShowTipScreen()
        {
            new TipScreenWindow(GetTipScreenParameter()) { Owner = MainWindow }.ShowDialog();
        }
    }

    public static class AbCoreInfo
    {
        public static string VersionFormatted => AbstractApplication.AppInformation?.Version;
    }
}
