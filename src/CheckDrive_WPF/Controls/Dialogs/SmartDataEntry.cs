/*
 * Holds one SMART attribute together with a display name and description.
 */
using Controller.SmartData;

namespace CheckDrive_WPF.Controls.Dialogs
{
    public class SmartDataEntry
    {
        public SmartAttribute SmartAttribute { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
