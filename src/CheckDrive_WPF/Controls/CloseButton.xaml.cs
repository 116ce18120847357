using System.Windows;
using System.Windows.Controls;

namespace CheckDrive_WPF.Controls
{
    /// <summary>
    /// Interaction logic for CloseButton.xaml
    /// </summary>
    public partial class CloseButton : UserControl
    {
        /// <summary>
        /// The content is the Path declared in the markup, and the control holds no click logic of
        /// its own.
        /// </summary>
        public CloseButton()
        {
            this.InitializeComponent();
        }
    }
}
