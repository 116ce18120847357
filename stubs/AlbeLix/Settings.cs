// Stand-in for the maker's AlbeLix library: settings kept as a JSON file.
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using AlbeLix.Interfaces;

namespace AlbeLix.Interfaces
{
    public interface ISettings
    {
        double? WindowLeft { get; set; }
        double? WindowTop { get; set; }
        double? WindowWidth { get; set; }
        double? WindowHeight { get; set; }
        bool WindowMaximized { get; set; }

        void Save();
    }
}

namespace AlbeLix.Models
{
    /// <summary>
    /// Settings that load from and save to one JSON file. Subclasses add their own properties.
    /// </summary>
    public class BaseSettings : ISettings
    {
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { WriteIndented = true };

        [JsonIgnore]
        public string SettingsPath { get; private set; }

        public double? WindowLeft { get; set; }
        public double? WindowTop { get; set; }
        public double? WindowWidth { get; set; }
        public double? WindowHeight { get; set; }
        public bool WindowMaximized { get; set; }

        public BaseSettings()
        {
        }

        public BaseSettings(string path)
        {
            SettingsPath = path;
        }

        /// <summary>
        /// Reads the file at the path; a missing file gives null.
        /// </summary>
        public static T Load<T>(string path) where T : BaseSettings
        {
            if (!File.Exists(path))
            {
                return null;
            }

            var settings = JsonSerializer.Deserialize<T>(File.ReadAllText(path), _options);
            if (settings != null)
            {
                settings.SettingsPath = path;
            }

            return settings;
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(SettingsPath)));
            File.WriteAllText(SettingsPath, JsonSerializer.Serialize(this, GetType(), _options));
        }
    }
}
