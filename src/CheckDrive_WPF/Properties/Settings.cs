/*
 * Serves fixed, read-only values through the settings base class. Each property looks itself up by
 * name and falls back to the default in its attribute when the configuration gives none. Default
 * is one synchronized instance built on first use.
 */
namespace CheckDrive_WPF.Properties
{
    /// <summary>
    /// The application's fixed settings; the values are those of the program's own settings
    /// (CheckDrive/Properties/Settings.Designer.cs), Hudson's build number being Jenkins's.
    /// </summary>
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("13")]
        public string AppId => (string)this["AppId"];

        /// <summary>
        /// The base class converts the text default to a double, so VersionInfo formats it with the
        /// invariant culture as "6.03".
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("6.03")]
        public double AppVersion => (double)this["AppVersion"];

        /// <summary>
        /// Empty by default, so readers get an empty string, not null.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string OverrideAffiliate => (string)this["OverrideAffiliate"];

        /// <summary>
        /// Both build values share one default but are separate settings, so changing one leaves
        /// the other as it is.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("59145")]
        public string HudsonBuildNumber => (string)this["HudsonBuildNumber"];

        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("59145")]
        public string HudsonBuildID => (string)this["HudsonBuildID"];

        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("CheckDrive")]
        public string AppName => (string)this["AppName"];
    }
}
