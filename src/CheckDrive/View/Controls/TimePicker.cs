/*
 * Picks a time through a toggle button with a template popup, and exposes Hours, Minutes and
 * AmPmTexts as the lists to choose from. SetComponentsFromTime splits SelectedTime into
 * SelectedDisplayHour, SelectedMinute and SelectedAmPmText. OnSelectedTimeComponentChanged
 * recombines any changed component into SelectedTime, so each side feeds the other until no value
 * changes. Whether 12-hour mode applies comes from HourMode or, in Auto, from the current
 * language's culture, and it is recomputed on load, on HourMode changes and on LanguageChanged.
 * SelectableMinuteInterval thins the minute list and rounds minutes to its steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using AbDefault;
using AbLanguage;
using AbLanguage.Interface;
using AbLanguage.Model;

namespace CheckDrive.View.Controls
{
    [StyleTypedProperty(Property = nameof(TextStyle), StyleTargetType = typeof(TextBlock))]
    [TemplatePart(Name = PopupPartName, Type = typeof(Popup))]
    public class TimePicker : ToggleButton
    {
        private const string PopupPartName = "PART_Popup";
        public static readonly DependencyProperty SelectedTimeProperty =
            DependencyProperty.Register(nameof(SelectedTime), typeof(TimeSpan), typeof(TimePicker), new FrameworkPropertyMetadata(TimeSpan.Zero, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedTimeChanged));
        public static readonly DependencyProperty TextStyleProperty =
            DependencyProperty.Register(nameof(TextStyle), typeof(Style), typeof(TimePicker), new PropertyMetadata(null));
        public static readonly DependencyProperty HourModeProperty =
            DependencyProperty.Register(nameof(HourMode), typeof(HourMode), typeof(TimePicker), new PropertyMetadata(HourMode.Auto, OnHourModeChanged));
        public static readonly DependencyProperty PopupBackgroundProperty =
            DependencyProperty.Register(nameof(PopupBackground), typeof(Brush), typeof(TimePicker), new PropertyMetadata(null));
        public static readonly DependencyProperty PopupBorderProperty =
            DependencyProperty.Register(nameof(PopupBorder), typeof(Brush), typeof(TimePicker), new PropertyMetadata(null));
        public static readonly DependencyProperty SelectedRowBackgroundProperty =
            DependencyProperty.Register(nameof(SelectedRowBackground), typeof(Brush), typeof(TimePicker), new PropertyMetadata(null));
        public static readonly DependencyProperty VisibleRowCountProperty =
            DependencyProperty.Register(nameof(VisibleRowCount), typeof(uint), typeof(TimePicker), new PropertyMetadata(7U));
        public static readonly DependencyProperty SelectableMinuteIntervalProperty =
            DependencyProperty.Register(nameof(SelectableMinuteInterval), typeof(int), typeof(TimePicker), new PropertyMetadata(1, OnSelectableMinuteIntervalChanged));
        /// <summary>
        /// The default is the one AbstractApplication.Language instance, shared by every picker
        /// that does not set its own.
        /// </summary>
        public static readonly DependencyProperty LanguageInfoProperty =
           DependencyProperty.Register(nameof(LanguageInfo), typeof(ILanguage), typeof(TimePicker), new PropertyMetadata(AbstractApplication.Language, OnLanguageInfoChanged));
        public static readonly DependencyProperty SelectedDisplayHourProperty =
            DependencyProperty.Register(nameof(SelectedDisplayHour), typeof(int), typeof(TimePicker), new PropertyMetadata(0, OnSelectedTimeComponentChanged));
        public static readonly DependencyProperty SelectedMinuteProperty =
            DependencyProperty.Register(nameof(SelectedMinute), typeof(int), typeof(TimePicker), new PropertyMetadata(0, OnSelectedTimeComponentChanged));
        public static readonly DependencyProperty SelectedAmPmTextProperty =
            DependencyProperty.Register(nameof(SelectedAmPmText), typeof(string), typeof(TimePicker), new PropertyMetadata(string.Empty, OnSelectedTimeComponentChanged));

        private static readonly DependencyPropertyKey _uses12HourModePropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Uses12HourMode), typeof(bool), typeof(TimePicker), new PropertyMetadata(false));
        public static readonly DependencyProperty Uses12HourModeProperty =
            _uses12HourModePropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey _hoursPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Hours), typeof(IEnumerable<int>), typeof(TimePicker), new PropertyMetadata(Enumerable.Empty<int>()));
        public static readonly DependencyProperty HoursProperty =
            _hoursPropertyKey.DependencyProperty;

        /// <summary>
        /// Starts as 0 to 59, which matches the default interval of 1, a value that never reaches
        /// OnSelectableMinuteIntervalChanged.
        /// </summary>
        private static readonly DependencyPropertyKey _minutesPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Minutes), typeof(IEnumerable<int>), typeof(TimePicker), new PropertyMetadata(Enumerable.Range(0, 60)));
        public static readonly DependencyProperty MinutesProperty =
            _minutesPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey _amPmTextsPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(AmPmTexts), typeof(IEnumerable<string>), typeof(TimePicker), new PropertyMetadata(Enumerable.Empty<string>()));
        public static readonly DependencyProperty AmPmTextsProperty =
            _amPmTextsPropertyKey.DependencyProperty;

        private Popup _popup;
        /// <summary>
        /// The selected hour in 24-hour form (0 to 23). It is kept beside the display hour so a
        /// change to the minute or the AM/PM text can rebuild the time without converting back from
        /// the 12-hour value.
        /// </summary>
        private int _selectedHour;

        public TimeSpan SelectedTime
        {
            get => (TimeSpan)GetValue(SelectedTimeProperty);
            set => SetValue(SelectedTimeProperty, value);
        }

        public Style TextStyle
        {
            get => (Style)GetValue(TextStyleProperty);
            set => SetValue(TextStyleProperty, value);
        }

        public HourMode HourMode
        {
            get => (HourMode)GetValue(HourModeProperty);
            set => SetValue(HourModeProperty, value);
        }

        public Brush PopupBackground
        {
            get => (Brush)GetValue(PopupBackgroundProperty);
            set => SetValue(PopupBackgroundProperty, value);
        }

        public Brush PopupBorder
        {
            get => (Brush)GetValue(PopupBorderProperty);
            set => SetValue(PopupBorderProperty, value);
        }

        public Brush SelectedRowBackground
        {
            get => (Brush)GetValue(SelectedRowBackgroundProperty);
            set => SetValue(SelectedRowBackgroundProperty, value);
        }

        public uint VisibleRowCount
        {
            get => (uint)GetValue(VisibleRowCountProperty);
            set => SetValue(VisibleRowCountProperty, value);
        }

        public int SelectableMinuteInterval
        {
            get => (int)GetValue(SelectableMinuteIntervalProperty);
            set => SetValue(SelectableMinuteIntervalProperty, value);
        }

        public ILanguage LanguageInfo
        {
            get => (ILanguage)GetValue(LanguageInfoProperty);
            set => SetValue(LanguageInfoProperty, value);
        }

        public int SelectedDisplayHour
        {
            get => (int)GetValue(SelectedDisplayHourProperty);
            private set => SetValue(SelectedDisplayHourProperty, value);
        }

        public int SelectedMinute
        {
            get => (int)GetValue(SelectedMinuteProperty);
            set => SetValue(SelectedMinuteProperty, value);
        }

        public string SelectedAmPmText
        {
            get => (string)GetValue(SelectedAmPmTextProperty);
            set => SetValue(SelectedAmPmTextProperty, value);
        }

        public bool Uses12HourMode
        {
            get => (bool)GetValue(Uses12HourModeProperty);
            private set => SetValue(_uses12HourModePropertyKey, value);
        }

        public IEnumerable<int> Hours
        {
            get => (IEnumerable<int>)GetValue(HoursProperty);
            private set => SetValue(_hoursPropertyKey, value);
        }

        public IEnumerable<int> Minutes
        {
            get => (IEnumerable<int>)GetValue(MinutesProperty);
            private set => SetValue(_minutesPropertyKey, value);
        }

        public IEnumerable<string> AmPmTexts
        {
            get => (IEnumerable<string>)GetValue(AmPmTextsProperty);
            private set => SetValue(_amPmTextsPropertyKey, value);
        }

        static TimePicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimePicker), new FrameworkPropertyMetadata(typeof(TimePicker)));
        }

        public TimePicker()
        {
            Loaded += OnLoaded;
            // Subscribes to the default LanguageInfo, because OnLanguageInfoChanged only runs when
            // the value actually changes. Unloading the picker lets go of the language, and
            // loading it again subscribes again.
            LanguageInfo.LanguageChanged += OnAppLanguageChanged;
            Unloaded += (sender, e) => LanguageInfo.LanguageChanged -= OnAppLanguageChanged;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _popup = GetTemplateChild(PopupPartName) as Popup;
            _popup.PreviewMouseWheel += OnPopupMouseWheel;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription, whether the constructor's
            // handler is still attached or Unloaded has removed it.
            LanguageInfo.LanguageChanged -= OnAppLanguageChanged;
            LanguageInfo.LanguageChanged += OnAppLanguageChanged;
            SetEffectiveHourMode();
        }

        private void OnAppLanguageChanged(LanguageMeta newLanguage)
        {
            SetEffectiveHourMode();
        }

        private void OnPopupMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Keeps the popup open only while the pointer is over its content, so a wheel event
            // that reaches the popup while the pointer is elsewhere closes it.
            _popup.IsOpen = _popup.Child.IsMouseOver;
        }

        private void SetEffectiveHourMode(HourMode? hourMode = null)
        {
            var effectiveMode = hourMode ?? HourMode;
            switch (effectiveMode)
            {
                case HourMode.Auto:
                    // Auto picks 12-hour mode for cultures that define a PM designator, and a
                    // culture with an empty one gets hours 0 to 23.
                    Uses12HourMode = !string.IsNullOrEmpty(LanguageInfo.SelectedLanguage.CultureInfo.DateTimeFormat.PMDesignator);
                    break;
                default:
                    Uses12HourMode = (effectiveMode == HourMode.TwelveHours);
                    break;
            }

            if (Uses12HourMode)
            {
                Hours = Enumerable.Range(1, 12);
                var amPmSource = GetAmPmSource();
                // The PM text goes last, because IsPostMeridiem compares against the last entry.
                AmPmTexts = new[] { amPmSource.AMDesignator, amPmSource.PMDesignator };
            }
            else
            {
                Hours = Enumerable.Range(0, 24);
            }

            // The hour lists may have just changed form, so the components are rebuilt from
            // SelectedTime.
            SetComponentsFromTime();
        }

        private void SetComponentsFromTime(TimeSpan? time = null)
        {
            var currentTime = time ?? SelectedTime;
            // _selectedHour is stored before SelectedMinute because setting SelectedMinute runs
            // OnSelectedTimeComponentChanged, which reads _selectedHour to rebuild SelectedTime.
            // That callback also rounds the minute. With an interval of 15, 10:07 becomes 10:00,
            // and the nested update leaves SelectedMinute at 0.
            _selectedHour = currentTime.Hours;
            SelectedMinute = currentTime.Minutes;

            var displayHour = currentTime.Hours;
            if (Uses12HourMode)
            {
                // Hour 0 becomes 12, and hours 13 to 23 drop by 12. So 0:30 shows 12 AM, 12:15
                // shows 12 PM and 13:05 shows 1 PM.
                if (displayHour == 0)
                {
                    displayHour = 12;
                }
                else if (displayHour > 12)
                {
                    displayHour -= 12;
                }

                var amPmSource = GetAmPmSource();
                SelectedAmPmText = currentTime.Hours < 12 ? amPmSource.AMDesignator : amPmSource.PMDesignator;
            }
            else
            {
                // Its callback then recombines the same hour and minute, so SelectedTime stays the
                // same.
                SelectedAmPmText = string.Empty;
            }

            // Set last, after SelectedAmPmText, because the display-hour callback reads the AM/PM
            // text to choose between the morning and afternoon hour.
            SelectedDisplayHour = displayHour;
        }

        private System.Globalization.DateTimeFormatInfo GetAmPmSource()
        {
            var amPmSource = LanguageInfo.SelectedLanguage.CultureInfo.DateTimeFormat;
            // A culture with no AM designator falls back to the invariant culture's AM and PM, so
            // a forced TwelveHours mode still has texts to show.
            if (string.IsNullOrEmpty(amPmSource.AMDesignator))
            {
                amPmSource = System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat;
            }

            return amPmSource;
        }

        private bool IsPostMeridiem(string amPmText = null)
        {
            amPmText = amPmText ?? SelectedAmPmText;

            if (Uses12HourMode)
            {
                // Compares against the PM text, the last entry of AmPmTexts. Outside 12-hour mode
                // it goes by the stored 24-hour hour.
                return AmPmTexts.Last().Equals(amPmText);
            }
            else
            {
                return _selectedHour >= 12;
            }
        }

        private static void OnHourModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var timePicker = (TimePicker)d;
            var hourMode = (HourMode)e.NewValue;
            // Passes the new mode explicitly, whereas a null argument makes SetEffectiveHourMode
            // read the HourMode property.
            timePicker.SetEffectiveHourMode(hourMode);
        }

        private static void OnSelectedTimeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var timePicker = (TimePicker)d;
            var time = (TimeSpan)e.NewValue;
            timePicker.SetComponentsFromTime(time);
        }

        private static void OnSelectedTimeComponentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var timePicker = (TimePicker)d;
            // Starts from the current hour and minute and replaces only the component that
            // changed.
            var hour = timePicker._selectedHour;
            var minute = timePicker.SelectedMinute;

            if (e.Property == SelectedDisplayHourProperty)
            {
                if (timePicker.Uses12HourMode)
                {
                    // Maps the 12-hour value back to 24-hour form: 12 AM gives 0, 12 PM gives 12
                    // and 1 PM gives 13.
                    hour = (int)e.NewValue % 12 + (timePicker.IsPostMeridiem() ? 12 : 0);
                }
                else
                {
                    hour = (int)e.NewValue;
                }
            }
            else if (e.Property == SelectedMinuteProperty)
            {
                // Reads the stored SelectedMinute, which already holds the new value, and snaps it
                // to the interval.
                minute = RoundToInterval(minute, timePicker.SelectableMinuteInterval);
            }
            else if (timePicker.Uses12HourMode && e.Property == SelectedAmPmTextProperty)
            {
                // Moves the hour across noon only when it is on the wrong side. Switching to PM
                // turns 9:00 into 21:00 and leaves 21:00 as it is.
                if (timePicker.IsPostMeridiem((string)e.NewValue))
                {
                    if (hour < 12)
                    {
                        hour += 12;
                    }
                }
                else
                {
                    if (hour >= 12)
                    {
                        hour -= 12;
                    }
                }
            }

            // SetCurrentValue keeps any binding on SelectedTime, where a local value would replace
            // it. A minute rounded up to 60 carries into the next hour, and past 23:59 to midnight.
            timePicker.SetCurrentValue(SelectedTimeProperty, TimeSpan.FromMinutes((hour * 60 + minute) % (24 * 60)));
        }

        private static void OnSelectableMinuteIntervalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var interval = (int)e.NewValue;
            // A divisor of 60 makes the steps fill the hour evenly from 0, so 7, for example, is
            // rejected. An interval of 0 fails here with a division by zero.
            if (60 % interval != 0)
            {
                throw new InvalidOperationException("SelectableMinuteInterval must be a divisor of 60.");
            }

            var timePicker = (TimePicker)d;
            // With an interval of 15 the list becomes 0, 15, 30, 45. When rounding changes
            // SelectedMinute, the component callback also writes the result to SelectedTime.
            timePicker.Minutes = SteppedRange(0, 59, interval);
            timePicker.SelectedMinute = RoundToInterval(timePicker.SelectedMinute, timePicker.SelectableMinuteInterval);
        }

        private static void OnLanguageInfoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TimePicker)d).OnLanguageChanged(e);
        }

        private void OnLanguageChanged(DependencyPropertyChangedEventArgs e)
        {
            // Moves the LanguageChanged subscription from the old language to the new one. Before
            // the picker is loaded, OnLoaded does the recompute instead.
            if (e.OldValue is ILanguage oldLanguage)
            {
                oldLanguage.LanguageChanged -= OnAppLanguageChanged;
            }

            if (e.NewValue is ILanguage newLanguage)
            {
                newLanguage.LanguageChanged += OnAppLanguageChanged;
                // The hour mode, hours and AM/PM texts follow the new language's culture.
                if (IsLoaded)
                {
                    SetEffectiveHourMode();
                }
            }
        }

        private static int RoundToInterval(int value, int interval)
        {
            // Rounds half up to the nearest multiple. With 15, the value 52 gives 59 - 14 = 45 and
            // 53 gives 60, which the caller carries into the next hour. An interval of 1 leaves
            // the value unchanged.
            var shifted = value + interval / 2;
            return shifted - (shifted % interval);
        }

        private static IEnumerable<int> SteppedRange(int min, int max, int step)
        {
            // Yields min, min + step and so on, up to max. It runs lazily, each time Minutes is
            // enumerated.
            for (var i = min; i <= max; i += step)
            {
                yield return i;
            }
        }
    }
}
