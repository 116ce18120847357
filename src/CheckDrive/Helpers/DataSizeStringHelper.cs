/*
 * Formats a size as text with a 1024-based unit and at most two decimals. It steps from the given
 * unit to larger units until the value no longer exceeds 1024, or until terabytes are reached.
 */
using CheckDrive.Model.Enums;
using System;

namespace CheckDrive.Helpers
{
    public static class DataSizeStringHelper
    {
        private const int _factor = 1024;

        public static string GetStringForDataSize(double dataSize, DataSize size = DataSize.MByte)
        {
            var (scaledSize, unit) = ScaleToUnit(dataSize, size);

            // This whole-number template applies only to a unit outside the five listed cases.
            var template = "{0:#0}";
            switch (unit)
            {
                case DataSize.Byte:
                    template = "{0:0.##} B";
                    break;
                case DataSize.KByte:
                    template = "{0:0.##} KB";
                    break;
                case DataSize.MByte:
                    template = "{0:0.##} MB";
                    break;
                case DataSize.GByte:
                    template = "{0:0.##} GB";
                    break;
                case DataSize.TByte:
                    template = "{0:0.##} TB";
                    break;
            }

            return string.Format(template, scaledSize);
        }

        private static (double, DataSize) ScaleToUnit(double dataSize, DataSize size)
        {
            // Example with the default MByte: 5,000,000 becomes 4882.8 GB, then 4.77 TB, and stops
            // at TByte. A value of exactly 1024 stays "1024 MB", because 1024 / 1024 is not
            // greater than 1.
            if (size != DataSize.TByte && dataSize / _factor > 1)
            {
                // Incrementing the enum relies on the DataSize members following one another in
                // ascending unit order.
                var newSize = size + 1;
                return ScaleToUnit(dataSize / _factor, newSize);
            }

            return (dataSize, size);
        }
    }
}
