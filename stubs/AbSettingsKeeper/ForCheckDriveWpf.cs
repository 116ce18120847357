// Stand-in for the maker's AbSettingsKeeper library, the parts the older WPF generation
// (CheckDrive_WPF) calls: a keeper named after the application (the library keeps it in the
// registry; here it is a JSON file in the user's local application data), values read and written
// as text, entries found by the start of their key and removed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AbSettingsKeeper.Managers;

namespace AbSettingsKeeper.Managers
{
    /// <summary>
    /// Where the library keeps a store: the registry, the user's or the machine's files. Here each is
    /// a JSON file of its own.
    /// </summary>
    public enum ManagerType
    {
        Registry,
        User,
        Machine
    }
}

namespace AbSettingsKeeper
{
    public partial class SettingsKeeper
    {
        /// <summary>
        /// The settings of the named application. The third argument's meaning is not known from
        /// its callers; the file is made at the first write either way.
        /// </summary>
        public SettingsKeeper(ManagerType managerType, string applicationName, bool create)
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                applicationName ?? string.Empty, managerType + ".json"))
        {
        }

        /// <summary>
        /// The value kept under the key, or the default when none is kept or it is no number.
        /// </summary>
        public string GetValue(string key, string defaultValue) => GetEntry(key)?.Value ?? defaultValue;

        public bool GetValue(string key, bool defaultValue) =>
            bool.TryParse(GetEntry(key)?.Value, out var value) ? value : defaultValue;

        public int GetValue(string key, int defaultValue) =>
            int.TryParse(GetEntry(key)?.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

        public void SetEntry(string key, bool value) => SetEntry(key, value.ToString());

        public void SetEntry(string key, int value) => SetEntry(key, value.ToString(CultureInfo.InvariantCulture));

        public void SetEntry(string key, double value) => SetEntry(key, value.ToString(CultureInfo.InvariantCulture));

        /// <summary>
        /// Keeps the value's text.
        /// </summary>
        public void Set(string key, object value) => SetEntry(key, Convert.ToString(value, CultureInfo.InvariantCulture));

        public List<SettingEntry> GetEntriesThatStartWith(string prefix) =>
            Read().Where(x => x.Key.StartsWith(prefix, StringComparison.Ordinal)).Select(x => x.Value).ToList();

        public void RemoveEntry(SettingEntry entry)
        {
            var entries = Read();
            if (entry != null && entries.Remove(entry.Key))
            {
                Write(entries);
            }
        }
    }
}
