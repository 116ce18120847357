/*
 * Picks the drive icon template for a two-value multi-binding whose first value is a solid-state
 * flag and second a media type string. A "USB" media type takes precedence over the flag;
 * otherwise the flag chooses between the SSD and hard-drive templates from application resources.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using CheckDrive.Helpers;

namespace CheckDrive.View.Converters;

[ValueConversion(typeof(object[]), typeof(DataTemplate))]
public class DriveGlyphConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Returns null while either binding is still unset or the count is not exactly two.
        if (Helpers.DesignHelper.IsInDesignMode() || values == null || values.Count() != 2 || values.Any(x => x == DependencyProperty.UnsetValue))
        {
            return null;
        }

        try
        {
            var isSolidState = (bool)values[0];
            var  mediaType   = values[1] as string;

            if (mediaType.Equals("USB"))
            {
                return Application.Current.TryFindResource("UsbDriveGraphic") as DataTemplate;
            }

            return Application.Current.TryFindResource(isSolidState ? "SsdDriveGraphic" : "HardDriveGraphic") as DataTemplate;
        }
        catch
        {
            return null;
        }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
