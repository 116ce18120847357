/*
 * Holds read-only, application-scoped strings for the DriveCheck forms through one shared,
 * synchronized instance. Each getter looks its value up by name. When the configuration file has
 * no entry, the default in its attribute applies. Since no property has a setter and all are
 * application scoped, nothing is written back.
 */
namespace DriveCheck.Properties {
    
    /// <summary>
    /// The application's settings. Version, names and edition appender are the program's
    /// (CheckDrive.Properties.Settings); the buy links are the shop links of BuyNowForm.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so that access to its store from several threads is
        /// serialized; it is built once, when the class is first used.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Unlike the WPF settings, the version is kept as text, so it reads exactly as written,
        /// with no number formatting.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6.03")]
        public string AppVersion {
            get {
                return ((string)(this["AppVersion"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CheckDrive")]
        public string UpdateAppName {
            get {
                // Same default as ApplicationTitle but a separate setting, so changing the title
                // leaves this value untouched.
                return ((string)(this["UpdateAppName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CheckDrive")]
        public string ApplicationTitle {
            get {
                return ((string)(this["ApplicationTitle"]));
            }
        }
        
        /// <summary>
        /// Empty by default, like OverrideAffiliate below; readers get an empty string, not null,
        /// when the configuration is silent.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProVersionAppender {
            get {
                return ((string)(this["ProVersionAppender"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OverrideAffiliate {
            get {
                return ((string)(this["OverrideAffiliate"]));
            }
        }
        
        /// <summary>
        /// The two _de links default to the same address and the _en link to a different one; each
        /// can be changed on its own in the configuration.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.shop.example/buy/go.php?t=50")]
        public string BuyLink_de1 {
            get {
                return ((string)(this["BuyLink_de1"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.shop.example/buy/go.php?t=50")]
        public string BuyLink_de2 {
            get {
                return ((string)(this["BuyLink_de2"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.shop.example/buy/go.php?t=51")]
        public string BuyLink_en {
            get {
                return ((string)(this["BuyLink_en"]));
            }
        }
    }
}
