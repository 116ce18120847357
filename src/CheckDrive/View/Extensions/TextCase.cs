/*
 * Casing modes: original, all lower, all upper or title case.
 */
using System.Windows;
using System.Windows.Controls;

namespace CheckDrive.View.Extensions
{
    public enum TextCase
    {
        Original, AllLower, AllUpper, Title
    }
}
