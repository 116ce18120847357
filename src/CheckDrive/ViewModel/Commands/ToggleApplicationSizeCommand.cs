/*
 * Command that switches the main window between maximized and normal size.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace CheckDrive.ViewModel.Commands
{
    public class ToggleApplicationSizeCommand : ICommand
    {
        #region Methods

        public void Execute(object parameter)
        {
            // Only Maximized goes to Normal; Normal and Minimized both go to Maximized.
            Application.Current.MainWindow.WindowState = Application.Current.MainWindow.WindowState == WindowState.Maximized
                ? WindowState.Normal : WindowState.Maximized;

            // Raised after each toggle so bound controls requery, even though CanExecute is always
            // true.
            if (this.CanExecuteChanged != null) {
                this.CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        #endregion
    }
}
