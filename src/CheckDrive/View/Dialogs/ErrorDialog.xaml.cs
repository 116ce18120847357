/*
 * Code-behind of the error dialog; it only loads its XAML.
 */
using System.Windows.Controls;

namespace CheckDrive.View.Dialogs
{
    public partial class ErrorDialog : UserControl
    {
        public ErrorDialog()
        {
            InitializeComponent();
        }
    }
}
