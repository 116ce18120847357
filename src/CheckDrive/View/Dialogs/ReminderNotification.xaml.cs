/*
 * Code-behind for the reminder notification, which inherits the notification's title, description
 * and button flags.
 */
using CheckDrive.View.Controls;

namespace CheckDrive.View.Dialogs
{
    public partial class ReminderNotification : BaseNotification
    {
        public ReminderNotification()
        {
            InitializeComponent();
        }
    }
}
