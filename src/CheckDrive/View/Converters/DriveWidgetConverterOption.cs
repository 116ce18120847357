/*
 * Options naming the disk and drive list width limits.
 */
using System.Windows;
using System.Windows.Controls;

namespace CheckDrive.View.Converters
{
    public enum DriveWidgetConverterOption
    {
        DiskMaxWidth,
        DiskMinWidth,
        DriveListMinWidth
    }
}
