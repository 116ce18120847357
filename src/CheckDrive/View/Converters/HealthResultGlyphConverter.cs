/*
 * Chooses the status icon template for a SmartDataHealthResult from application resources:
 * CheckGraphic for Good, DriveFaultGraphic for Bad, and NotApplicableGraphic for both Unavailable
 * and Unknown.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using CheckDrive.Helpers;
using CheckDrive.Model.Enums;

namespace CheckDrive.View.Converters;

[ValueConversion(typeof(SmartDataHealthResult), typeof(DataTemplate))]
public class HealthResultGlyphConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (DesignHelper.IsInDesignMode() || value == null)
        {
            return null;
        }

        // Values of other types, and enum values outside the four listed members, fall through to
        // null.
        if (value is SmartDataHealthResult result)
        {
            switch (result)
            {
                // Unavailable and Unknown share one template, so the two states look the same.
                case SmartDataHealthResult.Unavailable:
                    return Application.Current.TryFindResource("NotApplicableGraphic") as DataTemplate;
                case SmartDataHealthResult.Good:
                    return Application.Current.TryFindResource("CheckGraphic") as DataTemplate;
                case SmartDataHealthResult.Bad:
                    return Application.Current.TryFindResource("DriveFaultGraphic") as DataTemplate;
                case SmartDataHealthResult.Unknown:
                    return Application.Current.TryFindResource("NotApplicableGraphic") as DataTemplate;
            }
        }

        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
