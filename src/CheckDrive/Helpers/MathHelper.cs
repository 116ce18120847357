/*
 * Generic extension that limits a comparable value to [min, max]. Min is tested first, so values
 * below min return min.
 */
using System;

namespace CheckDrive.Helpers
{
    public static class MathHelper
    {
        public static T Clamp<T>(this T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0)
            {
                return min;
            }

            if (value.CompareTo(max) > 0)
            {
                return max;
            }

            return value;
        }
    }
}
