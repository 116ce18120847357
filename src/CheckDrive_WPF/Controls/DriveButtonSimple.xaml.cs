/*
 * WPF user control code-behind whose constructor just loads the XAML-defined layout.
 */
#region Usings

using System.Windows.Controls;

#endregion

namespace CheckDrive_WPF.Controls {
    public partial class DriveButtonSimple : UserControl {
        public DriveButtonSimple() {
            // Builds the visual tree from the XAML so named elements exist before use.
            InitializeComponent();
        }
    }
}
