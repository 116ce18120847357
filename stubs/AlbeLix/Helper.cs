// Stand-in for the maker's AlbeLix library: paths, JSON files, GUI thread and Windows version
// helpers.
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Media;
using AbLog.Commons.Interfaces;
using AlbeLix.Models;

namespace AlbeLix.Helper
{
    public static class ApplicationPathHelper
    {
        /// <summary>
        /// The per-user data folder of the application (company\application), created on demand.
        /// </summary>
        public static string GetApplicationLocalAppDataPath(AppInformation appInformation)
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                    appInformation.CompanyName ?? "", appInformation.AppName ?? "");
            Directory.CreateDirectory(path);
            return path;
        }

        public static string GetApplicationJsonSettingsPath(AppInformation appInformation)
        {
            return Path.Combine(GetApplicationLocalAppDataPath(appInformation), "settings.json");
        }

        /// <summary>
        /// The maker's launcher is not part of this build: the program's own executable starts in
        /// its place.
        /// </summary>
        public static string GetAbLauncherPath(AppInformation appInformation, bool x64, IAbLog log)
        {
            return Assembly.GetEntryAssembly()?.Location;
        }
    }

    public static class SerializationHelper
    {
        // Get-only collections (DriveContainer.Drives, ErrorContainer.Errors) are filled in place.
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions
        {
            WriteIndented = true,
            PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate
        };

        public static void JsonSerializeToFile(object value, string path)
        {
            File.WriteAllText(path, JsonSerializer.Serialize(value, value.GetType(), _options));
        }

        public static T JsonDeserializeFromFile<T>(string path)
        {
            return JsonSerializer.Deserialize<T>(File.ReadAllText(path), _options);
        }
    }

    public static class ViewHelper
    {
        public static void ExecuteOnGuiThread(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }

        /// <summary>
        /// The first descendant of the given type in the visual tree, or null.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? FindChild<T>(child);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }

    public static class DebugHelper
    {
        public static bool IsDesignTime()
        {
            return DesignerProperties.GetIsInDesignMode(new DependencyObject());
        }
    }

    public enum WindowsVersion
    {
        Unknown,
        Windows7,
        Windows8,
        Windows81,
        Windows10
    }

    public static class WindowsVersionHelper
    {
        public static WindowsVersion Version { get; set; } = Detect();

        private static WindowsVersion Detect()
        {
            var os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT)
            {
                return WindowsVersion.Unknown;
            }

            // Without a manifest the framework reports Windows 10 and later as 6.2; the registry
            // holds the real major version from Windows 10 on.
            if (Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion",
                                                  "CurrentMajorVersionNumber", null) is int major && major >= 10)
            {
                return WindowsVersion.Windows10;
            }

            var version = os.Version;
            return version.Major == 6 && version.Minor >= 3 ? WindowsVersion.Windows81
                 : version.Major == 6 && version.Minor == 2 ? WindowsVersion.Windows8
                 : WindowsVersion.Windows7;
        }
    }
}
