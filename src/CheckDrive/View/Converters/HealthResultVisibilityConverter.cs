/*
 * Shows an element only when the bound SmartDataHealthResult matches the converter parameter,
 * which may be a single result or an array of results; any other parameter collapses it.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using CheckDrive.Helpers;
using CheckDrive.Model.Enums;

namespace CheckDrive.View.Converters;

[ValueConversion(typeof(SmartDataHealthResult), typeof(Visibility))]
public class HealthResultVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (DesignHelper.IsInDesignMode() || value == null)
        {
            return Visibility.Collapsed;
        }

        var healthResult = (SmartDataHealthResult)value;
        switch (parameter)
        {
            case SmartDataHealthResult shownResult:
                return shownResult == healthResult ? Visibility.Visible : Visibility.Collapsed;
            // An array parameter shows the element when any entry equals the value, e.g. {Good,
            // Bad} shows it for Bad; the cast needs the array's elements to be
            // SmartDataHealthResult.
            case Array values:
                return ((SmartDataHealthResult[])values).Any(x => x == healthResult) ? Visibility.Visible : Visibility.Collapsed;
            default:
                return Visibility.Collapsed;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
