/*
 * Turns a scan entry status into its badge background brush, looked up by key in the application's
 * resources. The binding only works one way, because ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using CheckDrive.Model.Enums;

namespace CheckDrive_WPF.Utils.Converter
{
    /// <summary>
    /// Wpf converter that derivies a style element needed to display the status of a check entry
    /// </summary>
    [ValueConversion(typeof(ScanEntryStatus), typeof(Brush))]
    public class EntryStatusToBrushConverter : IValueConverter
    {
        /// <summary>
        /// value must be a boxed ScanEntryStatus, or the unboxing cast throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Each known status maps to a fixed resource key. FindResource throws if a key is
            // missing from the application's resources, so every key used here must be defined.
            switch ((ScanEntryStatus)value)
            {
                case ScanEntryStatus.NotScanned:
                    return (Brush)Application.Current.FindResource("StatusBadge.NotChecked.Background");
                case ScanEntryStatus.Scheduled:
                    return (Brush)Application.Current.FindResource("StatusBadge.Scheduled.Background");
                case ScanEntryStatus.Scanning:
                    return (Brush)Application.Current.FindResource("StatusBadge.Checking.Background");
                case ScanEntryStatus.FoundProblems:
                    return (Brush)Application.Current.FindResource("StatusBadge.FoundProblems.Background");
                case ScanEntryStatus.EverythingOK:
                    return (Brush)Application.Current.FindResource("StatusBadge.EverythingOK.Background");
                // Any status not listed above, including an integer cast to the enum that matches
                // no member, falls back to the Unknown badge.
                default:
                    return (Brush)Application.Current.FindResource("StatusBadge.Unknown.Background");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
