using System.Globalization;
using CheckDrive_WPF.Properties;

namespace CheckDrive_WPF.ViewModel
{
    public class SettingsViewModel
    {
        /// <summary>
        /// The program's name and version, e.g. "CheckDrive 6.03".
        /// </summary>
        public static string VersionInfo =>
            string.Format(CultureInfo.InvariantCulture, "{0} {1}", Settings.Default.AppName, Settings.Default.AppVersion);
    }
}
