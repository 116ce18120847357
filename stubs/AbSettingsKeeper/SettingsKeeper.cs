// Stand-in for the maker's AbSettingsKeeper library: named text settings, kept in a JSON file.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace AbSettingsKeeper
{
    public class SettingEntry
    {
        public SettingEntry(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }
        public string Value { get; }
    }

    public partial class SettingsKeeper
    {
        private readonly string _filePath;

        public SettingsKeeper(string filePath)
        {
            _filePath = filePath;
        }

        /// <summary>
        /// Null when nothing is kept under the key.
        /// </summary>
        public SettingEntry GetEntry(string key)
        {
            return Read().TryGetValue(key, out var value) ? new SettingEntry(key, value) : null;
        }

        public void SetEntry(string key, string value)
        {
            var entries = Read();
            entries[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_filePath)));
            File.WriteAllText(_filePath, JsonSerializer.Serialize(entries));
        }

        private Dictionary<string, string> Read()
        {
            return File.Exists(_filePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(_filePath))
                : new Dictionary<string, string>();
        }
    }
}
