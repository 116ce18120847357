using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace CheckDrive.View.Converters;

/// <summary>
/// Returns true if the index passed first is the last index for the count passed second.
/// Commonly used with templates, if index is last 
/// </summary>
[ValueConversion(typeof(object[]), typeof(bool))]
public class LastItemConverter : IMultiValueConverter
{
    /// <summary>
    /// The index comes first and the item count second.
    /// </summary>
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (Helpers.DesignHelper.IsInDesignMode() || values == null || values.Length != 2 || values.Any(x => x == DependencyProperty.UnsetValue))
        {
            return DependencyProperty.UnsetValue;
        }

        try
        {
            var itemCount = (int)values[1];

            // A count of zero or less never marks an item as last.
            if (values != null && values.Length == 2 && itemCount > 0)
            {
                var currentIndex = (int)values[0];

                return (itemCount - 1) == currentIndex;
            }
        }
        catch
        {
            // ignore
        }

        return DependencyProperty.UnsetValue;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
