using System.Windows.Controls;

namespace CheckDrive.View.Dialogs
{
    public partial class ScanAtStartupDialog : UserControl
    {
        public ScanAtStartupDialog()
        {
            InitializeComponent();
        }
    }
}
