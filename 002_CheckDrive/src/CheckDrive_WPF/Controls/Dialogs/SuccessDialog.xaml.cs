using System.Windows;
using CheckDrive_WPF.ViewModel;

namespace CheckDrive_WPF.Controls.Dialogs
{
    public partial class SuccessDialog : ShadowedDialog
    {
        public string DriveLetter { get; set; }

        public string Message { get; set; }
        public string SubMessage { get; set; }

        public SuccessDialog()
        {
            this.InitializeComponent();
            // The dialog is its own binding source, so XAML bindings read these properties
            // directly.
            this.DataContext = this;
        }

        private void CloseLink_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            this.Cancel();
        }
    }
}
