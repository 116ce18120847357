// Stand-in for the maker's AbFlexTrans library, the parts the older WPF generation
// (CheckDrive_WPF) calls: a language's texts by key, language files (here a line "key=value" per
// text, line breaks in a text written as \n; the file's name is the language's culture, default.lang
// is English), the languages found beside the program, and the attribute that carries a text's
// German wording in the code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using AbSettingsKeeper;

namespace AbFlexTrans
{
    /// <summary>
    /// The German text of the property it is put on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GermanAttribute : Attribute
    {
        public GermanAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    /// <summary>
    /// The texts of one language by key.
    /// </summary>
    public class LanguageInfo
    {
        public Dictionary<string, string> Entries { get; } = new Dictionary<string, string>();

        /// <summary>
        /// The language, e.g. "de".
        /// </summary>
        public string LanguageCultureName { get; set; }

        /// <summary>
        /// The region, e.g. "AT", or blank.
        /// </summary>
        public string LanguageSubcultureName { get; set; }

        /// <summary>
        /// Language and region as a culture name, e.g. "de-AT".
        /// </summary>
        public string LanguageCultureString =>
            string.IsNullOrWhiteSpace(LanguageSubcultureName) ? LanguageCultureName : LanguageCultureName + "-" + LanguageSubcultureName;

        public string LanguageId => LanguageCultureName;

        /// <summary>
        /// Null when the language has no text of the key.
        /// </summary>
        public string GetEntry(string key) => key != null && Entries.TryGetValue(key, out var text) ? text : null;

        /// <summary>
        /// The text with %1, %2, ... replaced by the arguments in order.
        /// </summary>
        public string GetEntry(string key, params string[] arguments)
        {
            var text = GetEntry(key);
            if (text == null || arguments == null)
            {
                return text;
            }

            // From the last, so that %1 does not take the start of %10.
            for (var i = arguments.Length; i >= 1; i--)
            {
                text = text.Replace("%" + i.ToString(CultureInfo.InvariantCulture), arguments[i - 1]);
            }

            return text;
        }
    }

    public class AbFlexTrans
    {
        public static LanguageInfo LoadFromFile(string path)
        {
            var name = Path.GetFileNameWithoutExtension(path);
            var culture = name.Equals("default", StringComparison.OrdinalIgnoreCase) ? "en" : name;
            var parts = culture.Split('-');
            var info = new LanguageInfo { LanguageCultureName = parts[0], LanguageSubcultureName = parts.Length > 1 ? parts[1] : null };

            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                var separator = line.IndexOf('=');
                if (separator > 0)
                {
                    info.Entries[line.Substring(0, separator)] = line.Substring(separator + 1).Replace("\\n", "\n");
                }
            }

            return info;
        }

        public static void WriteToFile(LanguageInfo info, string path)
        {
            File.WriteAllLines(path, info.Entries.OrderBy(x => x.Key, StringComparer.Ordinal)
                                                 .Select(x => x.Key + "=" + (x.Value ?? string.Empty).Replace("\r", string.Empty).Replace("\n", "\\n")),
                               new UTF8Encoding(false));
        }
    }

    /// <summary>
    /// The languages the program has files for, in the folder lang beside it.
    /// </summary>
    public class LanguageManager
    {
        private readonly SettingsKeeper _settingsKeeper;

        private LanguageManager(SettingsKeeper settingsKeeper)
        {
            _settingsKeeper = settingsKeeper;
        }

        public static LanguageManager Instance { get; private set; }

        public static void InitializeLanguageManager(SettingsKeeper settingsKeeper)
        {
            Instance = new LanguageManager(settingsKeeper);
        }

        public List<LanguageInfo> GetSupportedLanguages()
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lang");
            return Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.lang").Select(AbFlexTrans.LoadFromFile).ToList()
                : new List<LanguageInfo>();
        }
    }
}
