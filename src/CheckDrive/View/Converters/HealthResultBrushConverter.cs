/*
 * Maps a SmartDataHealthResult to a brush from application resources, using a key built from a
 * fixed prefix, a section chosen by the parameter, and the enum member's name.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using CheckDrive.Helpers;
using CheckDrive.Model.Enums;

namespace CheckDrive.View.Converters;

[ValueConversion(typeof(SmartDataHealthResult), typeof(Brush))]
public class HealthResultBrushConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (DesignHelper.IsInDesignMode() || value == null)
        {
            return Brushes.Transparent;
        }

        try
        {
            string resourceKeyPrefix = "CheckDrive.Dashboard.Drive.";
            bool   isHeader          = "header".Equals(parameter as string);
            bool   isBorder          = "border".Equals(parameter as string);

            // Parameter "header" selects the Header section, "border" the Border section, and
            // anything else, null included, the Status section.
            if (isHeader)
            {
                resourceKeyPrefix += "Header.";
            }
            else if (isBorder)
            {
                resourceKeyPrefix += "Border.";
            }
            else
            {
                resourceKeyPrefix += "Status.";
            }

            var healthResult = (SmartDataHealthResult)value;

            // For example, Bad with parameter "border" gives the key
            // CheckDrive.Dashboard.Drive.Border.Bad.
            string resourceKey = resourceKeyPrefix + healthResult.ToString();

            // A missing resource yields null rather than the transparent fallback.
            return Application.Current.TryFindResource(resourceKey) as Brush;
        }
        catch
        {
            return Brushes.Transparent;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
