// Stand-in for the maker's AbLanguage library: translations read from a language file of the
// program, a JSON object of key and text.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using AbLanguage.Interface;
using AbLanguage.Model;

namespace AbLanguage.Model
{
    public class LanguageMeta
    {
        public LanguageMeta(CultureInfo cultureInfo)
        {
            CultureInfo = cultureInfo;
        }

        public CultureInfo CultureInfo { get; }
    }
}

namespace AbLanguage.Interface
{
    public delegate void LanguageChangedEventHandler(LanguageMeta newLanguage);

    public interface ILanguage
    {
        event LanguageChangedEventHandler LanguageChanged;

        LanguageMeta SelectedLanguage { get; }

        IReadOnlyDictionary<string, string> Translations { get; }

        string GetTranslation(string key);
    }
}

namespace AbLanguage
{
    public class Language : ILanguage
    {
        public Language(string languageFilePath, CultureInfo cultureInfo)
        {
            Translations = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(languageFilePath));
            SelectedLanguage = new LanguageMeta(cultureInfo);
        }

        public event LanguageChangedEventHandler LanguageChanged;

        public LanguageMeta SelectedLanguage { get; }

        public IReadOnlyDictionary<string, string> Translations { get; }

        /// <summary>
        /// A key without a text gives the key itself, so a missing text shows where it belongs.
        /// </summary>
        public string GetTranslation(string key)
        {
            return key != null && Translations.TryGetValue(key, out var text) ? text : key;
        }
    }
}
