using AbMessages;
using AbSettings;

namespace CheckDrive_WPF.Guard
{
    /// <summary>
    /// The background guard's settings and its message channel, on which a "Settings" message
    /// tells every listener to read the settings anew.
    /// </summary>
    public class BackgroundGuard
    {
        public const string Channel = "CheckDriveBackgrondGuard";

        private BackgroundGuard()
        {
            ReloadFromConfig();
        }

        public static BackgroundGuard Instance { get; } = new BackgroundGuard();

        public bool IsCheckDriveNotUsedWarningEnabled { get; private set; }

        public bool IsSmartDataWarningEnabled { get; private set; }

        /// <summary>
        /// Milliseconds between two S.M.A.R.T. checks.
        /// </summary>
        public int SmartDataCheckIntervall { get; private set; }

        public void SendMessage(string message)
        {
            MessageSender.Send(Channel, message);
        }

        /// <summary>
        /// Reads the guard's settings with the defaults of the settings dialog.
        /// </summary>
        public void ReloadFromConfig()
        {
            IsCheckDriveNotUsedWarningEnabled = G.Sk.GetValue("IsCheckDriveNotUsedWarningEnabled", true);
            IsSmartDataWarningEnabled = G.Sk.GetValue("IsSmartDataWarningEnabled", true);
            SmartDataCheckIntervall = G.Sk.GetValue("SmartDataCheckIntervall", 1800000);
        }
    }
}
