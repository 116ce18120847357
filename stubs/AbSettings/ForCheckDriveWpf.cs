// Stand-in for the maker's AbSettings library, the parts the older WPF generation (CheckDrive_WPF)
// calls: G, the application's shared log, settings, names and language, and the filling of a
// class's text properties from the language.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using AbFlexTrans;
using AbLog;
using AbLog.Commons.Enumerations;
using AbLog.Commons.Interfaces;
using AlbeLix.Models;
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;

namespace AbSettings
{
    /// <summary>
    /// The application's names and buy links; the names come from the program's assembly, the
    /// links are set by the program (none until then).
    /// </summary>
    public class ApplicationSettings
    {
        public string AppName { get; set; }
        public string ApplicationTitle { get; set; }
        public string BuyLink_de { get; set; }
        public string BuyLink_en { get; set; }
    }

    public static class G
    {
        private static readonly Lazy<IAbLog> _log = new Lazy<IAbLog>(() => new Log(
            new AppInformation { AppName = S.AppName }, null, AbLogLevel.Info,
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), S.AppName ?? string.Empty, S.AppName + ".log")));
        private static SettingsKeeper _sk;
        private static LanguageInfo _language;

        static G()
        {
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            var name = assembly.GetName().Name;
            S = new ApplicationSettings
            {
                AppName = name,
                ApplicationTitle = assembly.GetCustomAttribute<AssemblyTitleAttribute>()?.Title ?? name
            };
        }

        /// <summary>
        /// Raised after another language is set.
        /// </summary>
        public static event EventHandler CurrentLanguageChanged;

        public static ApplicationSettings S { get; }

        /// <summary>
        /// The application's settings; set to null, they are read anew at the next use.
        /// </summary>
        public static SettingsKeeper Sk
        {
            get => _sk ?? (_sk = new SettingsKeeper(ManagerType.Registry, S.AppName, true));
            set => _sk = value;
        }

        /// <summary>
        /// The language of the user interface: lang\&lt;language&gt;.lang beside the program, else
        /// lang\default.lang, else English without texts.
        /// </summary>
        public static LanguageInfo Language
        {
            get => _language ?? (_language = LoadLanguage(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName));
            set
            {
                _language = value;
                CurrentLanguageChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        public static string GetAppDirectory() => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Writes to the application's log file in the user's local application data, through the
        /// AbLog logger.
        /// </summary>
        public static void log(string message)
        {
            _log.Value.Info(message);
        }

        public static void log(Exception exception)
        {
            _log.Value.Error(exception);
        }

        private static LanguageInfo LoadLanguage(string culture)
        {
            foreach (var name in new[] { culture, "default" })
            {
                var path = Path.Combine(GetAppDirectory(), "lang", name + ".lang");
                if (File.Exists(path))
                {
                    return AbFlexTrans.AbFlexTrans.LoadFromFile(path);
                }
            }

            return new LanguageInfo { LanguageCultureName = "en" };
        }
    }

    public static class LanguageFactory
    {
        /// <summary>
        /// Sets each writable text property of the instance to the language's text under the
        /// prefix and the property's name, or, when the language has none, to the property's
        /// DefaultValue.
        /// </summary>
        public static void FillInstance(Type type, object instance, string prefix)
        {
            foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (property.PropertyType != typeof(string) || !property.CanWrite)
                {
                    continue;
                }

                var text = G.Language.GetEntry(prefix + property.Name);
                if (string.IsNullOrEmpty(text))
                {
                    text = property.GetCustomAttribute<DefaultValueAttribute>()?.Value as string;
                }

                property.SetValue(instance, text, null);
            }
        }
    }
}
