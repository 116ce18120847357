/*
 * Code-behind for the check mode dialog, which only loads its XAML.
 */
using System.Windows.Controls;

namespace CheckDrive.View.Dialogs
{
    public partial class CheckModeDialog : UserControl
    {
        public CheckModeDialog()
        {
            InitializeComponent();
        }
    }
}
