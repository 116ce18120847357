/*
 * Wraps a DayOfWeek with its day name in the current application language and keeps that name
 * current. The constructor fills the name once and subscribes to
 * AbSettings.G.CurrentLanguageChanged, and the handler refills it and raises PropertyChanged so
 * bindings refresh.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace CheckDrive_WPF.Helper {
    public class CustomDayOfWeek : INotifyPropertyChanged {
        public CustomDayOfWeek(DayOfWeek day) {
            Day = day;
            UpdateTranslatedName();
            AbSettings.G.CurrentLanguageChanged += G_CurrentLanguageChanged;
        }

        private void UpdateTranslatedName() {
            var cultureInfo = new CultureInfo(AbSettings.G.Language.LanguageCultureString);
            DateTimeFormatInfo dateTimeFormatInfo = cultureInfo.DateTimeFormat;
            // GetDayName returns the full day name for the culture built from
            // LanguageCultureString.
            TranslatedName = dateTimeFormatInfo.GetDayName(Day);
        }

        private void G_CurrentLanguageChanged(object sender, EventArgs e) {
            // The name is refreshed before notifying, so listeners that read TranslatedName get
            // the new value.
            UpdateTranslatedName();
            InvokePropertyChanged("TranslatedName");
        }
        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;
        public void InvokePropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Overrides of Object
        /// <summary>
        /// Lets controls that show the object directly display the translated name.
        /// </summary>
        public override string ToString() {
            return TranslatedName;
        }
        #endregion

        #region Properties

        public DayOfWeek Day { get; private set; }
        public string TranslatedName { get; set; }

        #endregion
    }
}
