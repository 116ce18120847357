// Stand-in for the maker's AlbeLix library: the value converters that the program's XAML uses.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace AlbeLix.Converter
{
    /// <summary>
    /// true gives Visible, anything else Collapsed.
    /// </summary>
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is true ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, Visibility.Visible);
        }
    }

    /// <summary>
    /// Formats a number with the given format string. The second argument, a colour in the
    /// program's XAML, takes no part in the text.
    /// </summary>
    public class FloatFormat : MarkupExtension, IValueConverter
    {
        private readonly string _format;

        public FloatFormat(object format, object colour)
        {
            _format = format?.ToString();
        }

        public override object ProvideValue(IServiceProvider serviceProvider) => this;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is IFormattable formattable ? formattable.ToString(_format, culture) : value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
