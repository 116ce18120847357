/*
 * Turns a bound SMART attribute type into an icon DataTemplate by looking up a fixed resource key
 * for each type in the application's resources. Conversion runs one way only, and each failure
 * path yields null rather than an exception.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CheckDrive.View.Converters;

/// <summary>
/// Picks the icon template for a SMART attribute type; the bound value is cast to
/// SmartAttributeType.
/// </summary>
[ValueConversion(typeof(int), typeof(DataTemplate))]
public class SmartAttributeToIconConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // UnsetValue arrives while a binding has no value yet, so it is handled like null.
        if (Helpers.DesignHelper.IsInDesignMode() || value == null || value == DependencyProperty.UnsetValue)
        {
            return null;
        }

        // Types not listed below fall through to null and get no icon.
        switch ((Controller.SmartData.SmartAttributeType)value)
        {
            case Controller.SmartData.SmartAttributeType.PowerOnHoursCount:
                // TryFindResource returns null for a missing key, and the as-cast returns null for
                // a resource that is not a DataTemplate, so either case shows no icon instead of
                // throwing.
                return Application.Current.TryFindResource("ClockGraphic") as DataTemplate;

            case Controller.SmartData.SmartAttributeType.TotalLbasWritten:
                return Application.Current.TryFindResource("PenGraphic") as DataTemplate;

            case Controller.SmartData.SmartAttributeType.TotalLbasRead:
                return Application.Current.TryFindResource("EyeGraphic") as DataTemplate;

            case Controller.SmartData.SmartAttributeType.UncorrectableErrorCount:
                return Application.Current.TryFindResource("LightningGraphic") as DataTemplate;

            case Controller.SmartData.SmartAttributeType.PowerCycleCount:
                return Application.Current.TryFindResource("HddStartGraphic") as DataTemplate;

            case Controller.SmartData.SmartAttributeType.Temperature:
                return Application.Current.TryFindResource("TemperatureGraphic") as DataTemplate;
        }

        return null;
    }

    /// <summary>
    /// Converting an icon back to an attribute type is not supported.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
