// Stand-in for the maker's AlbeLix library: builds the application information from the
// program's settings defaults.
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using AlbeLix.Models;

namespace AlbeLix.Factories
{
    public static class AppInformationFactory
    {
        public static AppInformation Create(SettingsPropertyCollection properties)
        {
            string Value(string name) => properties[name]?.DefaultValue as string;

            return new AppInformation
            {
                AppName = Value("AppName"),
                Title = Value("Title"),
                CompanyName = Value("CompanyName"),
                Version = Value("Version"),
                // A debug build of the program carries a debuggable attribute with JIT tracking.
                DebugMode = Assembly.GetEntryAssembly()?.GetCustomAttribute<DebuggableAttribute>()?.IsJITTrackingEnabled == true
            };
        }
    }
}
