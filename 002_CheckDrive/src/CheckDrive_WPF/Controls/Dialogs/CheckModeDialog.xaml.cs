using System;
using System.Windows;

namespace CheckDrive_WPF.Controls.Dialogs
{
    /// <summary>
    /// Interaction logic for CheckModeDialog.xaml
    /// </summary>
    public partial class CheckModeDialog : ShadowedDialog
    {
        /// <summary>
        /// Result of dialog
        /// Is true, if YesButton was clicked
        /// Is false, if NoButton was clicked
        /// </summary>
        public Nullable<bool> CheckModeResult;

        /// <summary>
        /// CheckModeResult stays null until one of the two buttons is clicked.
        /// </summary>
        public CheckModeDialog()
        {
            InitializeComponent();
        }

        #region EventHandlers
        private void NoButton_Click(Object sender, RoutedEventArgs e)
        {
            // The answer is stored before Cancel so a caller reading CheckModeResult after the
            // dialog closes sees false, not null.
            CheckModeResult = false;
            Cancel();
        }

        private void YesButton_Click(Object sender, RoutedEventArgs e)
        {
            // Set before Accept so the stored answer is already true when the dialog closes.
            CheckModeResult = true;
            Accept();
        }
        #endregion
    }
}
