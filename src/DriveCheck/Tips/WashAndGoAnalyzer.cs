/*
 * Works out a freshness status for Wash and Go from how long ago its last scan was recorded,
 * without starting that program. getStatus first asks GetNewStatus, which reads the last scan time
 * from SettingsKeeper in user scope and then in machine scope. Only when neither yields a date
 * does it fall back to GetOldStatus, which reads a lastScan= line from an ini file under the local
 * application data folder. Both paths turn the age into a colour through GetStatusFromTimeSpan,
 * and exceptions are caught inside the helpers and turned into STATUS_UNKNOWN.
 */
using System;
using Microsoft.Win32;
using System.IO;
using log4net;
using AbSettingsKeeper;

namespace DriveCheck.Tips
{
    public enum WashAndGoStatus
    {
        STATUS_UNKNOWN,
        STATUS_NOT_INSTALLED,
        STATUS_GREEN,
        STATUS_YELLOW,
        STATUS_RED
    }
  
    class WashAndGoAnalyzer
    {
        /// <summary>
        /// Reads the "Local AppData" value from the current user's Shell Folders registry key and
        /// appends a trailing backslash so callers can concatenate subpaths; any failure here
        /// surfaces as an exception, which GetOldStatus catches.
        /// </summary>
        private static String GetAppDataFolder()
        {
            //Register key for Appdata Path
            RegistryKey folders_key;
            folders_key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders");
            //Path to app data
            string app_data = (string)folders_key.GetValue("Local AppData");
            //Close registry key
            folders_key.Close();
            //if we didn't find the path to appdata we need to throw an exception
            if (app_data == null)
            {
                throw new Exception("Cannot find settings folder.");
            }
            //If path doesn't end with a seperator we need to add it
            if (!app_data.EndsWith("\\"))
                app_data += "\\";
            return app_data;
        }

        /// <summary>
        /// A missing folder gives NOT_INSTALLED; a present folder with no ini file, no lastScan
        /// line or an unparsable date gives UNKNOWN.
        /// </summary>
        private static WashAndGoStatus GetOldStatus()
        {
            try
            {
                String folder = GetAppDataFolder() + "Obrotia\\WashAndGo\\";
                String iniFile = folder + "WashAndGo.ini";
                if (Directory.Exists(folder))
                {
                    try
                    {
                        if (File.Exists(iniFile))
                        {
                            String dateLine = getDateLine(iniFile);
                            // getDateLine returns null when no lastScan line exists, so Parse
                            // throws here and the inner catch yields UNKNOWN; parsing uses the
                            // current culture.
                            DateTime lastScannedTime = DateTime.Parse(dateLine);
                            TimeSpan diff = DateTime.Now - lastScannedTime;
                            return GetStatusFromTimeSpan(diff);
                        }
                    }
                    catch (Exception)
                    {
                        
                    }
                    return WashAndGoStatus.STATUS_UNKNOWN;
                }
                else
                {
                    return WashAndGoStatus.STATUS_NOT_INSTALLED;
                }
            }
            catch (Exception)
            {
                
            }
            return WashAndGoStatus.STATUS_UNKNOWN;
        }

        /// <summary>
        /// NOT_INSTALLED here only means no date was found in either settings scope, which makes
        /// getStatus try the ini file next.
        /// </summary>
        private static WashAndGoStatus GetNewStatus()
        {
            try
            {
                DateTime? dateFromSettingsKeeper = GetDateTimeFromSettingsKeeper();
                if (!dateFromSettingsKeeper.HasValue)
                {
                    return WashAndGoStatus.STATUS_NOT_INSTALLED;
                }
                
                // A recorded date in the future gives a negative span, which GetStatusFromTimeSpan
                // maps to green.
                TimeSpan diff = DateTime.Now - dateFromSettingsKeeper.Value;
                return GetStatusFromTimeSpan(diff);
            }
            catch (Exception)
            {

            }
            return WashAndGoStatus.STATUS_UNKNOWN;
        }

        /// <summary>
        /// Under 7 days is green, 7 up to but not including 20 days is yellow, 20 days or more is
        /// red; for example 10 days gives yellow, and exactly 7 days already gives yellow.
        /// </summary>
        private static WashAndGoStatus GetStatusFromTimeSpan(TimeSpan age)
        {
            if (age < TimeSpan.FromDays(7))
            {
                return WashAndGoStatus.STATUS_GREEN;
            }
            else if (age < TimeSpan.FromDays(20))
            {
                return WashAndGoStatus.STATUS_YELLOW;
            }
            else
            {
                return WashAndGoStatus.STATUS_RED;
            }
        }

        /// <summary>
        /// Each scope has its own try block, so an exception or missing value in the user store
        /// still lets the machine store be tried; null means neither held a date.
        /// </summary>
        private static DateTime? GetDateTimeFromSettingsKeeper()
        {
            try
            {
                SettingsKeeper keeper = new SettingsKeeper(AbSettingsKeeper.Managers.ManagerType.User, "WashAndGo", true);
                DateTime? ret = keeper.GetEntry("EasyClean.LastScannedTime").DateValue;

                if (ret.HasValue)
                {
                    return ret;
                }
            }
            catch (Exception)
            {
                
            }

            try
            {
                SettingsKeeper keeper = new SettingsKeeper(AbSettingsKeeper.Managers.ManagerType.Machine, "WashAndGo", true);
                DateTime? ret = keeper.GetEntry("EasyClean.LastScannedTime").DateValue;

                if (ret.HasValue)
                {
                    return ret;
                }
            }
            catch (Exception)
            {
                
            }

            return null;
        }

        /// <summary>
        /// Returns the status of Wash and Go without starting the process.
        /// </summary>
        public static WashAndGoStatus getStatus()
        {
            // The settings store takes priority; the ini file is consulted only when no settings
            // date exists.
            WashAndGoStatus status = GetNewStatus();
            if(status == WashAndGoStatus.STATUS_NOT_INSTALLED)
            {
                return GetOldStatus();
            }

            return status;
        }

        /// <summary>
        /// Returns the text after lastScan= on its line
        /// </summary>
        private static String getDateLine(string filename)
        {
            String result = null;
            // The match is case-sensitive, and since the loop never breaks, the last matching line
            // in the file wins.
            String lookFor = "lastScan=";

            StreamReader sr = new StreamReader(filename);

            while (!sr.EndOfStream)
            {
                String line = sr.ReadLine();

                // Trimming first lets indented lines match and strips trailing spaces, so "
                // lastScan=X " yields "X".
                line = line.Trim();
                if(line != null && line.StartsWith(lookFor))
                {
                    result = line.Substring(lookFor.Length);
                }
            }

            sr.Close();

            return result;
        }
    }
}
