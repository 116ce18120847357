/*
 * Starts a single instance of the drive-checking application: a named mutex turns away a second
 * launch, then Main loads registry-backed settings, picks a UI language, registers skins and the
 * bug reporter, shows a splash screen and runs MainForm. Settings and language are kept in static
 * fields so the error handlers can reach them. Startup also stores values across runs: a one-off
 * language reset flag, a tip type, a start counter and the last start time. Exceptions from the UI
 * thread, from elsewhere in the domain or out of Application.Run go to one handler that reports
 * them, offers a restart and exits.
 */
#region

using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AbBugReporter;
using AbFlexTrans;
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;
using log4net;

#endregion

namespace DriveCheck
{
    static class Program
    {
        /// <summary>
        /// Chosen in Main and read by BugreportManagerCall for the error dialog's texts.
        /// </summary>
        public static LanguageInfo language;
        /// <summary>
        /// Created in Main before any setting is read; it is passed to the language lookup and the
        /// bug reporter.
        /// </summary>
        public static SettingsKeeper settingsKeeper;
        public static AbFlexTrans.AbFlexTrans abFlexTrans;
        private static readonly ILog log = LogManager.GetLogger("ClientLogger");

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(String[] args)
        {
            bool createdNew;

            // With initiallyOwned true, the first instance holds the name for the whole using
            // block, which spans Application.Run; createdNew comes back false when another process
            // already holds it.
            using (Mutex mutex = new Mutex(true, "Obrotia.CheckDrive", out createdNew))
            {
                if (!createdNew)
                {
                    // myApp is already running...

                    mutex.Close();

                    log.Debug("CheckDrive already running");
                    return;
                }

                // Registered early, so exceptions raised afterwards on the UI thread or elsewhere
                // end in BugreportManagerCall.
                Application.ThreadException += UIThreadException;
                AppDomain.CurrentDomain.UnhandledException += UnhandledException;
                
                //create shared application settings
                settingsKeeper = new SettingsKeeper(ManagerType.Registry, "DriveCheck", true);

                //fix languages changed by first beta3.1
                bool langFix = settingsKeeper.GetValue("languageFixed", false);
                // Runs once: culture and subculture are blanked, then the flag is stored so later
                // starts skip this block.
                if (!langFix)
                {
                    settingsKeeper.SetEntry("abcore.abflextrans.culture", "");
                    settingsKeeper.SetEntry("abcore.abflextrans.subculture", "");
                    settingsKeeper.SetEntry("languageFixed", true);
                }

                abFlexTrans = new AbFlexTrans.AbFlexTrans();
                // choose language
                language = abFlexTrans.GetLanguage(settingsKeeper);
                // Fallback order is the saved setting, then a guess, then the standard language.
                if (language == null)
                {
                    language = abFlexTrans.GetBestLanguageAutoGuess();
                    if (language == null)
                    {
                        language = abFlexTrans.GetStandardLanguage();
                    }
                }


                //load skin
                OfficeSkins.Register();
                BonusSkins.Register();
                SkinManager.EnableFormSkinsIfNotVista();
               
                
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //Init Bugreporter
                StaticBugReporter.InitBugReportManager(VersionManager.ProgramName, VersionManager.MajorVersion,
                                                       VersionManager.License,
                                                       language, settingsKeeper);


                //show splash screen
                CheckDrive.SplashScreen.ShowSplashScreen(language);

                string tipTypeString = settingsKeeper.GetValue("tipType", (string)null);
                // A stored "1" sets TipType to 1; text that int.Parse rejects leaves TipType null,
                // so a new value is drawn below.
                if (!String.IsNullOrEmpty(tipTypeString))
                {
                    try
                    {
                        VersionManager.TipType = int.Parse(tipTypeString);
                    }
                    catch (Exception)
                    {
                        VersionManager.TipType = null;
                    }
                }

                if (VersionManager.TipType == null)
                {
                    Random zufall = new Random();
                    // Next(0, 2) excludes its upper bound, so the value is 0 or 1; it is saved so
                    // later starts reuse it.
                    int zufallsWert = zufall.Next(0, 2);
                    VersionManager.TipType = zufallsWert;
                    settingsKeeper.SetEntry("tipType", zufallsWert);
                }

                // Counts launches: 0 on the first run is stored as 1.
                int programStarts = settingsKeeper.GetValue("CheckDrive.ProgramStarts", 0);
                settingsKeeper.SetEntry("CheckDrive.ProgramStarts", programStarts + 1);

                DateTime currentTime = DateTime.Now;
                settingsKeeper.SetEntry("LastStartDate", currentTime);

                try
                {
                    Application.Run(new MainForm());
                }
                catch (Exception ex)
                {
                    BugreportManagerCall(ex);
                }
            }
        }


        private static void BugreportManagerCall(Exception ex)
        {
            StaticBugReporter.ReportBug(ex);
            // Yes launches a fresh checkdrive.exe; with either answer this process then exits.
            DialogResult dialogResult = XtraMessageBox.Show(language.GetEntry("CheckDrive.BugExit"), language.GetEntry("CheckDrive.BugExitTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                StartCheckDrive();
            }
            Application.Exit();
        }

        private static void StartCheckDrive()
        {
            // Resolved against the startup folder so the restart does not depend on the current
            // working directory.
            String path = Path.Combine(Application.StartupPath, "checkdrive.exe");
            System.Diagnostics.Process.Start(path);
        }

        private static void UIThreadException(object sender, ThreadExceptionEventArgs e)
        {
            BugreportManagerCall(e.Exception);
        }

        private static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            BugreportManagerCall(ex);
        }
    }
}
