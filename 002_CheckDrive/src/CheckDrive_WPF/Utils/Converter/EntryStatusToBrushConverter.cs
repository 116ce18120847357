using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using CheckDrive_WPF.Enums;

namespace CheckDrive_WPF.Utils.Converter
{
    /// <summary>
    /// Wpf converter that derivies a style element needed to display the status of a check entry
    /// </summary>
    [ValueConversion(typeof(CheckEntryStatus), typeof(Brush))]
    public class EntryStatusToBrushConverter : IValueConverter
    {
        /// <summary>
        /// value must be a boxed CheckEntryStatus, or the unboxing cast throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch ((CheckEntryStatus)value)
            {
                case CheckEntryStatus.NotChecked:
                    // FindResource throws when the key is missing, so all six brush keys must
                    // exist in the application resources.
                    return (Brush)Application.Current.FindResource("StatusBadge.NotChecked.Background");
                case CheckEntryStatus.Scheduled:
                    return (Brush)Application.Current.FindResource("StatusBadge.Scheduled.Background");
                case CheckEntryStatus.Checking:
                    return (Brush)Application.Current.FindResource("StatusBadge.Checking.Background");
                case CheckEntryStatus.FoundProblems:
                    return (Brush)Application.Current.FindResource("StatusBadge.FoundProblems.Background");
                case CheckEntryStatus.EverythingOK:
                    return (Brush)Application.Current.FindResource("StatusBadge.EverythingOK.Background");
                // Any status not listed above gets the Unknown brush.
                default:
                    return (Brush)Application.Current.FindResource("StatusBadge.Unknown.Background");
            }
        }

        /// <summary>
        /// One-way only; a TwoWay binding would throw here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
