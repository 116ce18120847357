/*
 * Returns true when the bound value matches the converter parameter, and writes the parameter back
 * when true is set, so a checked state selects that value.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using CheckDrive.Helpers;

namespace CheckDrive.View.Converters;

[ValueConversion(typeof(object), typeof(bool), ParameterType = typeof(object))]
public class EqualsToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (DesignHelper.IsInDesignMode() || value == DependencyProperty.UnsetValue)
        {
            return true;
        }

        if (value == null)
        {
            return parameter == null || string.IsNullOrEmpty(parameter.ToString());
        }

        // Falls back to text comparison, so an int 2 matches the XAML string parameter "2".
        return value.Equals(parameter) || (parameter != null && value.ToString().Equals(parameter.ToString()));
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Only accepts true value as selection.
        return value.Equals(true) ? parameter : Binding.DoNothing;
    }
}
