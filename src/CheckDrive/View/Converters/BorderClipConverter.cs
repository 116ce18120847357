using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using CheckDrive.Helpers;

namespace CheckDrive.View.Converters;

/* This is required to clip the contents of a corner-rounded border to only the inside of the rounded edges.
 * Otherwise, even though the border will look rounded, its content will not be.
 * 
 * Based on this:
 * https://stackoverflow.com/a/1745465
 * 
 * Example of how it should be used:
 * 
 * <Window.Resources>
 *    <viewConverters:BorderClipConverter x:Key="BorderClipConverter"/>
 * </Window.Resources>
 * 
 *  <Border Focusable="False"
 *       BorderBrush="Blue"
 *       BorderThickness="1"
 *       Background="Red"
 *       x:Name="Border"
 *       CornerRadius="5">
 *      <Border.Clip>
 *          <MultiBinding Converter="{StaticResource BorderClipConverter}">
 *              <Binding Path="ActualWidth" RelativeSource="{RelativeSource Self}" />
 *              <Binding Path="ActualHeight" RelativeSource="{RelativeSource Self}" />
 *              <Binding Path="CornerRadius" RelativeSource="{RelativeSource Self}" />
 *              <Binding Path="BorderThickness" RelativeSource="{RelativeSource Self}" />
 *          </MultiBinding>
 *      </Border.Clip>
 *  </Border>
 *
 * */

[ValueConversion(typeof(object[]), typeof(Geometry))]
public class BorderClipConverter : IMultiValueConverter
{
    /// <summary>
    /// Returns a frozen rounded-rectangle clip for a Border, from three values (width, height,
    /// radius) or four (plus border thickness).
    /// </summary>
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // The designer and a null binding get UnsetValue, so the Clip falls back to its default.
        if (DesignHelper.IsInDesignMode() || values == null)
        {
            return DependencyProperty.UnsetValue;
        }

        switch (values.Length)
        {
            case 3 when values[0] is double width && values[1] is double height && values[2] is CornerRadius cornerRadius:
            {
                // A zero or negative size yields an empty clip rather than a degenerate rectangle.
                if (width < double.Epsilon || height < double.Epsilon)
                {
                    return Geometry.Empty;
                }

                // Only the TopLeft radius is used, for both X and Y, so all corners are clipped
                // alike even if the Border's corners differ.
                var result = new RectangleGeometry(new Rect(0, 0, width, height), cornerRadius.TopLeft, cornerRadius.TopLeft);

                // Freezing makes the geometry read-only, so WPF does not need to track changes to
                // it.
                result.Freeze();
                return result;
            }
            case 4 when values[0] is double width && values[1] is double height && values[2] is CornerRadius cornerRadius && values[3] is Thickness borderThickness:
            {
                if (width < double.Epsilon || height < double.Epsilon)
                {
                    return Geometry.Empty;
                }

                // Reduces the radius to look equal.
                var innerCornerRadius = new CornerRadius(cornerRadius.TopLeft - borderThickness.Top);
                var result = new RectangleGeometry(new Rect(0, 0, width, height), innerCornerRadius.TopLeft, innerCornerRadius.TopLeft);

                result.Freeze();
                return result;
            }
            // Any other count or value types leaves the clip unset.
            default:
                return DependencyProperty.UnsetValue;
        }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();
}
