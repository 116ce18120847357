// Stand-in for the maker's AbSettingsKeeper library: named settings (a text and a date), kept in a
// JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace AbSettingsKeeper
{
    public class SettingEntry
    {
        public SettingEntry()
        {
        }

        public SettingEntry(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }
        public string Value { get; set; }
        public DateTime? DateValue { get; set; }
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
            return Read().TryGetValue(key, out var entry) ? entry : null;
        }

        public void SetEntry(string key, string value)
        {
            SetEntry(new SettingEntry(key, value));
        }

        public void SetEntry(SettingEntry entry)
        {
            var entries = Read();
            entries[entry.Key] = entry;
            Write(entries);
        }

        private void Write(Dictionary<string, SettingEntry> entries)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_filePath)));
            File.WriteAllText(_filePath, JsonSerializer.Serialize(entries));
        }

        private Dictionary<string, SettingEntry> Read()
        {
            return File.Exists(_filePath)
                ? JsonSerializer.Deserialize<Dictionary<string, SettingEntry>>(File.ReadAllText(_filePath))
                : new Dictionary<string, SettingEntry>();
        }
    }
}
