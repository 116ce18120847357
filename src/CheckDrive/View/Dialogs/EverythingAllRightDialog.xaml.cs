/*
 * Code-behind of this dialog; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace CheckDrive.View.Dialogs
{
    public partial class EverythingAllRightDialog : UserControl
    {
        public EverythingAllRightDialog()
        {
            InitializeComponent();
        }
    }
}
