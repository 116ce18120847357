/*
 * Holds process-wide application identity and configuration: version strings and title from the
 * application settings, an affiliate tag, the licence type, an error grace period and a settable
 * tip type. Helpers compute install age from a SettingsKeeper entry. The static constructor sets
 * the licence to Lite, published to "chk" unless the OverrideAffiliate setting is non-empty, and
 * the grace period to 3 days; these are readonly afterwards. Two enums name success-form and
 * wait-form variants.
 */
using System;
using System.Globalization;
using AbFlexTrans;
using AbSettingsKeeper;
using AlbeLix.Enums;

namespace DriveCheck
{
    class VersionManager
    {
        /// <summary>
        /// One and a half seconds: 0 days, 0 hours, 0 minutes, 1 second, 500 milliseconds.
        /// </summary>
        private static readonly TimeSpan defaultWaitFormMinLength = new TimeSpan(0,0,0,1,500); 
		private static readonly string published;
		private static readonly int ignoreErrorsForXDays;
        private static readonly LicenseTypeEnum license;
        
        /// <summary>
        /// The only mutable static; it starts null and changes only through the TipType setter.
        /// </summary>
        private static int? tipType = null;

        public static int? TipType
        {   
            get { return tipType; }
            set { tipType = value; }
        }

        public static TimeSpan DefaultWaitFormMinLength
        {
            get { return VersionManager.defaultWaitFormMinLength; }
        }

        public static string Version
        {
            get
            {
				// An empty setting throws instead of returning an empty version.
				if (String.IsNullOrEmpty(Properties.Settings.Default.AppVersion))
				{
					throw new ApplicationException("Settings.AppVersion may not be empty");
				}
				return Properties.Settings.Default.AppVersion;
            }
        }

        public static float MajorVersion
        {
            get
            {
				if (String.IsNullOrEmpty(Properties.Settings.Default.AppVersion))
				{
					throw new ApplicationException("Settings.AppVersion may not be empty");
				}
				// Invariant culture makes "2.5" parse the same under any locale, while a value
				// such as "2.5.1" throws FormatException.
				return float.Parse(Properties.Settings.Default.AppVersion, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            }
        }

        public static string ProgramName
        {
            get
            {
                return "CheckDrive";
            }
        }

        public static string UpdateAppName
        {
            get
            {
				if (String.IsNullOrEmpty(Properties.Settings.Default.UpdateAppName))
				{
					throw new ApplicationException("Settings.UpdateAppName may not be empty");
				}
				return Properties.Settings.Default.UpdateAppName;
            }
        }

        public static string ProgrammTitle
        {
            get 
            {
                if (!String.IsNullOrEmpty(Properties.Settings.Default.ApplicationTitle))
                {
                    // The appender is added with a single space only for a Pro licence and a
                    // non-empty appender; an empty title falls back to ProgramName.
                    if( license == LicenseTypeEnum.Pro && !String.IsNullOrEmpty(Properties.Settings.Default.ProVersionAppender)) 
                    {
                        return Properties.Settings.Default.ApplicationTitle + " " + Properties.Settings.Default.ProVersionAppender;
                    }
                    else
                    {
                        return Properties.Settings.Default.ApplicationTitle;
                    }
                }
                return ProgramName;
            }
        }

		public static string Published
		{
			get { return published; }
		}

        public static int IgnoreErrorsForXDays
        {
            get { return ignoreErrorsForXDays; }
        }

        public static LicenseTypeEnum License
        {
            get { return license; }
        }

        static VersionManager()
        {
            tipType = null;
            license = LicenseTypeEnum.Lite;
			published = "chk";
			// An empty or missing override keeps the "chk" default.
			if (!String.IsNullOrEmpty(Properties.Settings.Default.OverrideAffiliate))
			{
				published = Properties.Settings.Default.OverrideAffiliate;
			}
			ignoreErrorsForXDays = 3;
        }

         /// <summary>
         /// Elapsed time must strictly exceed the span; for example, an install 10 days ago checked
         /// against 7 days gives true. With no install entry the date is now, so elapsed is about
         /// zero and any non-negative span gives false.
         /// </summary>
         public static bool ProgramIsInstalledFor(TimeSpan specifiedTime, SettingsKeeper settingsKeeper)
        {
            DateTime installDate = ProgramIsInstalledOn(settingsKeeper);
            if (DateTime.Now.Subtract(installDate).Ticks > specifiedTime.Ticks)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Looks up "CheckDrive.IsInstalled"; a missing entry or one without a date falls back to
        /// the current time.
        /// </summary>
        public static DateTime ProgramIsInstalledOn(SettingsKeeper settingsKeeper)
        {
            DateTime result = DateTime.Now;
            SettingEntry entryIsInstalled = settingsKeeper.GetEntry(ProgramName + ".IsInstalled");
            if (entryIsInstalled != null && entryIsInstalled.DateValue != null)
            {
                result = entryIsInstalled.DateValue.Value;
            }
            return result;
        }

        public static bool IsGerman(LanguageInfo language)
        {
            // Only an exact "de" after lowercasing matches, so a culture name such as "de-DE"
            // returns false.
            if (language.LanguageCultureName.ToLower() == "de")
            {
                return true;
            }
            return false;
        }
    }

    public enum SuccessFormEnum
    {
        Analyze,
        Defrag,
        Check,
        PreciseDefrag,
        DefragSystemfiles,
		TempCleaner
    }

    public enum WaitEnum
    {
        Pausing,
        Stopping,
		TempCleaning,
		PreciseDefrag,
		FolderVisualizer,
        RegDefrag
    }
}
