/*
 * Computes drive widget widths from a multi-binding whose first value is a partition count and
 * second the ListView holding the drives, with the converter parameter choosing which width is
 * wanted. Min widths grow with the partition count; max widths are used only while the max widths
 * of all drives together fit the ListView's current width.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CheckDrive.Helpers;
using CheckDrive.ViewModel.ViewModels;

namespace CheckDrive.View.Converters;

[ValueConversion(typeof(object[]), typeof(double))]
public class WidthForDriveWidgetConverter : IMultiValueConverter
{
    /// <summary>
    /// Added per partition beyond the second in GetMinWidthForDriveViewModel.
    /// </summary>
    private const double _extraPartitionMinWidth = 155;
    /// <summary>
    /// Multiplied by the partition count for DriveListMinWidth, e.g. 3 partitions give 300.
    /// </summary>
    private const double _partitionMinWidth = 100;

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if(DesignHelper.IsInDesignMode())
        {
            return DependencyProperty.UnsetValue;
        }

        var option = (DriveWidgetConverterOption)parameter;
        
        switch(values[0])
        {
            case int partitionCount:
                if(values[1] is ListView listView)
                {
                    switch(option)
                    {
                        case DriveWidgetConverterOption.DriveListMinWidth:
                            return _partitionMinWidth * partitionCount;

                        case DriveWidgetConverterOption.DiskMaxWidth:
                            // Size of their MaxWidth cannot exceed the total ListView width
                            double totalWidth = listView.ActualWidth;
                            // Every item in ItemsSource is cast to DriveViewModel and its
                            // partition count mapped to a max width, so one drive with five or
                            // more partitions pushes the sum past any width and forces min widths.
                            double totalMaxWidth = listView.ItemsSource.Cast<DriveViewModel>().ToList().Sum(x => GetMaxWidthForDriveViewModel(x.DrivePartitionViewModels.Count));

                            if (totalMaxWidth > totalWidth)
                            {
                                // No space, use the min instead
                                return GetMinWidthForDriveViewModel(partitionCount);
                            }

                            return GetMaxWidthForDriveViewModel(partitionCount);

                        case DriveWidgetConverterOption.DiskMinWidth:
                            return GetMinWidthForDriveViewModel(partitionCount);
                    }
                }

                break;
        }

        // Anything but an int first value with a ListView second value gives UnsetValue.
        return DependencyProperty.UnsetValue;
    }

    private static double GetMinWidthForDriveViewModel(int count)
    {
        switch (count)
        {
            case 1:
                return 200;
            case 2:
                return 300;
            default:
                // E.g. 4 partitions give 300 + 2 × 155 = 610.
                return 300 + ((count-2) * _extraPartitionMinWidth);
        }
    }

    private static double GetMaxWidthForDriveViewModel(int count)
    {
        switch (count)
        {
            case 1:
            case 2:
                return 300;
            case 3:
                return 500;
            case 4:
                return 792;
            default:
                // Five or more partitions have no cap.
                return double.MaxValue;
        }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
