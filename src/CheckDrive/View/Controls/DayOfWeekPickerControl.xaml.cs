using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using AlbeLix.Helper;
using AlbeLix.ViewModels;
using AbDefault;
using AbLanguage;
using AbLanguage.Model;

namespace CheckDrive.View.Controls
{
    public partial class DayOfWeekPickerControl
    {
        /// <summary>
        /// Identifies the <see cref="FirstDayOfWeek"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FirstDayOfWeekProperty =
            DependencyProperty.Register("FirstDayOfWeek",
                typeof(DayOfWeek),
                typeof(DayOfWeekPickerControl),
                new FrameworkPropertyMetadata(DayOfWeek.Monday, OnFirstDayOfWeekChanged));

        /// <summary>
        /// Identifies the <see cref="SelectedDays"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedDaysProperty =
            DependencyProperty.Register("SelectedDays",
                typeof(IEnumerable<DayOfWeek>), typeof(DayOfWeekPickerControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    OnSelectedDaysChanged));

        /// <summary>
        /// Shared by every instance and indexed by (int)DayOfWeek, so Sunday is at index 0; the
        /// array is replaced whenever the language changes.
        /// </summary>
        private static string[] _abbreviatedDayNames;

        public DayOfWeekPickerControl()
        {
            if (DebugHelper.IsDesignTime()) 
                return;
            
            // Must run before InitializeComponent so that DayOfWeekViewModels and
            // DayOfWeekViewModelsSource are set when the XAML bindings first read them.
            InitializeWeekDays();

            InitializeComponent();
            
            // Detached while the control is unloaded, so the language service does not keep it
            // alive; loading it again attaches it and takes the current day names.
            AbstractApplication.Language.LanguageChanged += LanguageChanged;
            Loaded += (sender, e) =>
            {
                AbstractApplication.Language.LanguageChanged -= LanguageChanged;
                AbstractApplication.Language.LanguageChanged += LanguageChanged;
                LanguageChanged(null);
            };
            Unloaded += (sender, e) => AbstractApplication.Language.LanguageChanged -= LanguageChanged;
        }

        /// <summary>
        /// Gets or sets the first day of the week.
        /// </summary>
        public DayOfWeek FirstDayOfWeek
        {
            get => (DayOfWeek) GetValue(FirstDayOfWeekProperty);
            set => SetValue(FirstDayOfWeekProperty, value);
        }

        /// <summary>
        /// Gets or sets the selected days.
        /// </summary>
        public IEnumerable<DayOfWeek> SelectedDays
        {
            get => (IEnumerable<DayOfWeek>) GetValue(SelectedDaysProperty);
            set => SetValue(SelectedDaysProperty, value);
        }

        /// <summary>
        /// Gets the view models of all week days.
        /// </summary>
        public List<DayOfWeekViewModel> DayOfWeekViewModels { get; private set; }

        /// <summary>
        /// Gets a <see cref="CollectionViewSource"/> on the <see cref="DayOfWeekViewModels"/> sorted by
        /// ascending order of <see cref="DayOfWeekViewModel.Order"/>.
        /// </summary>
        public CollectionViewSource DayOfWeekViewModelsSource { get; private set; }

        /// <summary>
        /// Gets an abbreviated week day name.
        /// </summary>
        /// <param name="dayOfWeek">The week day to which the name is requested.</param>
        public static string GetAbbreviatedDayName(DayOfWeek dayOfWeek)
        {
            // Throws if called before any instance has filled the names, for example when the view
            // model is constructed on its own.
            return _abbreviatedDayNames[(int) dayOfWeek];
        }

        /// <summary>
        /// Also runs for a value set from XAML or a binding; order values are recomputed for every
        /// day, and the view is then refreshed because the sort does not re-evaluate when Order
        /// changes.
        /// </summary>
        private static void OnFirstDayOfWeekChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is DayOfWeekPickerControl c)) return;

            foreach (var dayViewModel in c.DayOfWeekViewModels)
            {
                dayViewModel.UpdateFirstDayOfTheWeek(c.FirstDayOfWeek);
            }

            c.DayOfWeekViewModelsSource.View.Refresh();
        }

        private static void OnSelectedDaysChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is DayOfWeekPickerControl c)) return;

            // A null value leaves the current selection untouched; it does not clear the checked
            // days.
            if (!(e.NewValue is IEnumerable<DayOfWeek> selectedDays)) return;

            foreach (var dayViewModel in c.DayOfWeekViewModels)
            {
                // Setting IsSelected raises PropertyChanged, which rewrites SelectedDays with a
                // new list and re-enters this callback; the values then already match, so the loop
                // settles.
                dayViewModel.IsSelected = selectedDays.Contains(dayViewModel.DayOfWeek);
            }
        }

        private void UpdateSelectedDays()
        {
            // A fresh list is assigned each time so the two-way binding sees a new value and
            // pushes it to the source.
            SelectedDays = DayOfWeekViewModels.Where(x => x.IsSelected)
                .Select(y => y.DayOfWeek)
                .ToList();
        }

        private void LanguageChanged(LanguageMeta newLanguage)
        {
            _abbreviatedDayNames =
                AbstractApplication.Language.SelectedLanguage.CultureInfo.DateTimeFormat.AbbreviatedDayNames;
            foreach (var dayViewModel in DayOfWeekViewModels)
            {
                dayViewModel.RefreshLanguage();
            }
        }
        
        /// <summary>
        /// With no argument, all seven days are created unselected, in enum order from Sunday to
        /// Saturday.
        /// </summary>
        private void InitializeWeekDays(Dictionary<DayOfWeek, bool> dayOfWeeks = null)
        {
            // The names must be loaded before the view models are built, since their constructors
            // read them.
            _abbreviatedDayNames =
                AbstractApplication.Language.SelectedLanguage.CultureInfo.DateTimeFormat.AbbreviatedDayNames;
            var dayOfWeekViewModels = new List<DayOfWeekViewModel>();

            if (dayOfWeeks == null)
            {
                dayOfWeeks = new Dictionary<DayOfWeek, bool>();
                foreach (DayOfWeek dow in Enum.GetValues(typeof(DayOfWeek)))
                {
                    dayOfWeeks.Add(dow, false);
                }
            }

            foreach (var dow in dayOfWeeks.Keys)
            {
                var vm = new DayOfWeekViewModel(dow, false);
                // At this point FirstDayOfWeek still holds its default of Monday, because bound
                // values are applied later and then go through OnFirstDayOfWeekChanged.
                vm.UpdateFirstDayOfTheWeek(FirstDayOfWeek);
                vm.PropertyChanged += OnWeekDayViewModelChanged;
                dayOfWeekViewModels.Add(vm);
            }

            DayOfWeekViewModels = dayOfWeekViewModels;

            DayOfWeekViewModelsSource = new CollectionViewSource
            {
                Source = DayOfWeekViewModels,
                SortDescriptions =
                {
                    new SortDescription(nameof(DayOfWeekViewModel.Order),
                        ListSortDirection.Ascending)
                }
            };
        }

        private void OnWeekDayViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only selection changes are written back; changes to Order and the day name are
            // ignored here.
            if (e.PropertyName.Equals(nameof(DayOfWeekViewModel.IsSelected)))
            {
                UpdateSelectedDays();
            }
        }
    }

    public class DayOfWeekViewModel : BaseViewModel
    {
        private DayOfWeek _dayOfWeek;
        private int _order;
        private bool _isSelected;
        private string _abbreviatedDayName;

        /// <summary>
        /// Gets or sets the represented week day.
        /// </summary>
        public DayOfWeek DayOfWeek
        {
            get => _dayOfWeek;
            private set => SetProperty(ref _dayOfWeek, value);
        }

        /// <summary>
        /// Gets or sets if the day is selected.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// Gets or sets the abbreviated day name. The name is retrieved based on the current culture info.
        /// See also <see cref="System.Globalization.DateTimeFormatInfo.AbbreviatedDayNames"/>.
        /// </summary>
        public string AbbreviatedDayName
        {
            get => _abbreviatedDayName;
            private set => SetProperty(ref _abbreviatedDayName, value);
        }

        /// <summary>
        /// Gets the order of this week day according to the current <see cref="DayOfWeekPickerControl.FirstDayOfWeek"/>.
        /// </summary>
        /// <example>
        /// If <see cref="DayOfWeekPickerControl.FirstDayOfWeek"/> is <see cref="DayOfWeek.Monday"/>, the orders will be:
        ///<br></br> Monday: 0; Tuesday: 1; Wednesday: 2; Thursday: 3; Friday: 4; Saturday: 5; Sunday: 6. 
        /// </example>
        public int Order
        {
            get => _order;
            private set => SetProperty(ref _order, value);
        }

        /// <summary>
        /// Initializes a new Instance of class <see cref="DayOfWeekViewModel"/>.
        /// </summary>
        public DayOfWeekViewModel(DayOfWeek dayOfWeek, bool isSelected)
        {
            DayOfWeek = dayOfWeek;
            IsSelected = isSelected;
            AbbreviatedDayName = DayOfWeekPickerControl.GetAbbreviatedDayName(DayOfWeek);
        }

        public override string ToString()
        {
            return $"{DayOfWeek} IsSelected: {IsSelected}";
        }

        public void RefreshLanguage()
        {
            AbbreviatedDayName = DayOfWeekPickerControl.GetAbbreviatedDayName(DayOfWeek);
        }

        /// <summary>
        /// Updates the <see cref="Order"/> of the week day according to the given
        /// <see cref="DayOfWeekPickerControl.FirstDayOfWeek"/>.
        /// </summary>
        /// <param name="firstDayOfWeek">The new <see cref="DayOfWeekPickerControl.FirstDayOfWeek"/>.</param>
        public void UpdateFirstDayOfTheWeek(DayOfWeek firstDayOfWeek)
        {
            // Wraps the enum difference into the range 0..6. For example, with Monday (1) as the
            // first day, Sunday (0) gives 0 - 1 = -1, which becomes 6.
            var order = DayOfWeek - firstDayOfWeek;
            Order = order < 0
                ? order + 7
                : order;
        }
    }
}
