/*
 * Formats a SMART attribute's value for display by attribute type: translated templates from
 * App.Language for hours, counts and zero, a unit suffix for temperature, and a data-size helper
 * for read and written totals; other types show the value string as is.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using CheckDrive.Helpers;
using CheckDrive.Model.Enums;
using CheckDrive.ViewModel.ViewModels;

namespace CheckDrive.View.Converters;

[ValueConversion(typeof(SmartAttributeViewModel), typeof(string))]
public class SmartAttributeValueConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (DesignHelper.IsInDesignMode() || value == null || value == DependencyProperty.UnsetValue)
        {
            return null;
        }

        try
        {
            var attributeViewModel = (SmartAttributeViewModel)value;
            // A value string of exactly "0" is checked before the type, so every attribute,
            // temperature included, shows the translated none text for zero.
            if (attributeViewModel.ValueString.Equals("0"))
            {
                return App.Language.GetTranslation("CheckDrive.SmartAttribute.Values.None");
            }

            switch (attributeViewModel.Type)
            {
                // Hours
                case Controller.SmartData.SmartAttributeType.PowerOnHoursCount:
                    // The translated text serves as a composite format string, with the value
                    // string filling placeholder {0}.
                    return string.Format(App.Language.GetTranslation("CheckDrive.SmartAttribute.Values.Hours"), attributeViewModel.ValueString);

                // Count
                case Controller.SmartData.SmartAttributeType.PowerCycleCount:
                    return string.Format(App.Language.GetTranslation("CheckDrive.SmartAttribute.Values.Times"), attributeViewModel.ValueString);

                // Temperature
                case Controller.SmartData.SmartAttributeType.Temperature:
                    // Only the unit label follows App.Settings.ShowFahrenheit; the number is shown
                    // as given, with no conversion here.
                    return App.Settings.ShowFahrenheit ? $"{attributeViewModel.ValueString} °F" : $"{attributeViewModel.ValueString} °C";

                // Raw value
                case Controller.SmartData.SmartAttributeType.UncorrectableErrorCount:
                    return attributeViewModel.RawValue;

                // GB
                case Controller.SmartData.SmartAttributeType.TotalLbasWritten:
                case Controller.SmartData.SmartAttributeType.TotalLbasRead:
                    return DataSizeStringHelper.GetStringForDataSize(double.Parse(attributeViewModel.ValueString), DataSize.GByte);
            }

            return attributeViewModel.ValueString;
        }
        catch
        {
            return "";
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
