// Stand-in for the maker's AlbeLix library: the value converters that the program's XAML uses.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace AlbeLix.Converter
{
    /// <summary>
    /// true gives TrueValue and false FalseValue; Inverted negates the input first.
    /// </summary>
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public Visibility TrueValue { get; set; } = Visibility.Visible;
        public Visibility FalseValue { get; set; } = Visibility.Collapsed;
        public bool Inverted { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is true) ^ Inverted ? TrueValue : FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (Equals(value, TrueValue)) ^ Inverted;
        }
    }

    /// <summary>
    /// Like BooleanToVisibilityConverter, for values of any type, converted to the target type.
    /// </summary>
    public class UniversalValueConverter : IValueConverter
    {
        public object TrueValue { get; set; }
        public object FalseValue { get; set; }
        public bool Inverted { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = (value is true) ^ Inverted ? TrueValue : FalseValue;
            if (result is string text && targetType != typeof(object) && targetType != typeof(string))
            {
                return TypeDescriptor.GetConverter(targetType).ConvertFromInvariantString(text);
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Formats the value with the format string given as converter parameter, e.g. "{0} h".
    /// </summary>
    public class StringFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return parameter is string format ? string.Format(culture, format, value) : value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Picks a brush by number: the first argument is the brush below every threshold, then
    /// pairs of (threshold, brush) follow in rising order; the last threshold that the value
    /// reaches gives the brush. A pair whose threshold does not rise ends the list.
    /// </summary>
    public class FloatBrushConverter : MarkupExtension, IValueConverter
    {
        private readonly object[] _arguments;

        public FloatBrushConverter(object a0, object a1, object a2, object a3, object a4, object a5, object a6,
                                   object a7, object a8, object a9, object a10, object a11, object a12)
        {
            _arguments = new[] { a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 };
        }

        public override object ProvideValue(IServiceProvider serviceProvider) => this;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var number = System.Convert.ToDouble(value ?? 0, culture);
            var brush = _arguments[0];
            var last = double.MinValue;
            for (var i = 1; i + 1 < _arguments.Length; i += 2)
            {
                var threshold = System.Convert.ToDouble(_arguments[i], CultureInfo.InvariantCulture);
                if (threshold <= last)
                {
                    break;
                }

                last = threshold;
                if (number >= threshold)
                {
                    brush = _arguments[i + 1];
                }
            }

            return ToBrush(brush);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        internal static Brush ToBrush(object value)
        {
            var text = value?.ToString() ?? "Transparent";
            if (text.Length == 8 && !text.StartsWith("#"))
            {
                text = "#" + text;
            }

            return (Brush)new BrushConverter().ConvertFromInvariantString(text);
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
