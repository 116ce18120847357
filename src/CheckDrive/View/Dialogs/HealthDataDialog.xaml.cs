/*
 * Code-behind of the health data dialog; it loads its XAML.
 */
using System.Windows.Controls;

namespace CheckDrive.View.Dialogs
{
    public partial class HealthDataDialog : UserControl
    {
        public HealthDataDialog()
        {
            InitializeComponent();
        }
    }
}
