/*
 * Declares an empty class with no members.
 */
using Controller;

namespace CheckDrive_WPF.Controls
{
    public class SmartDataEntry
    {
    }
}
