/*
 * Sets a control's WPF Language from the current settings and sets it again on each
 * CurrentLanguageChanged. Culture and subculture names are joined, so de and AT give de-AT.
 */
using System;
using System.Windows;
using System.Windows.Markup;

namespace CheckDrive_WPF.Helper {
    public static class LanguageHelper {
        public static void BindToCurrentCultureInfo(this FrameworkElement control) {
            AbSettings.G.CurrentLanguageChanged +=
                (d, e) => {
                    SetCurrentCultureInfo(control);
                };
            // Applies the language at once, since the handler runs only on later changes.
            SetCurrentCultureInfo(control);
        }

        private static void SetCurrentCultureInfo(FrameworkElement control) {
            string cultureName = AbSettings.G.Language.LanguageCultureName;
            if (!String.IsNullOrWhiteSpace(AbSettings.G.Language.LanguageSubcultureName)) {
                cultureName += "-" + AbSettings.G.Language.LanguageSubcultureName;
            }

            control.Language = XmlLanguage.GetLanguage(cultureName);
        }
    }
}
