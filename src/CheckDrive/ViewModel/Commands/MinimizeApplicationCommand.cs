/*
 * Command that minimizes the main window; it is disabled while the window is already minimized.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace CheckDrive.ViewModel.Commands
{
    public class MinimizeApplicationCommand : ICommand
    {
        #region Methods

        public void Execute(object parameter)
        {
            Application.Current.MainWindow.WindowState = WindowState.Minimized;

            // Raised after minimizing, so bound controls requery CanExecute and disable
            // themselves.
            if (this.CanExecuteChanged != null) {
                this.CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public bool CanExecute(object parameter)
        {
            return Application.Current.MainWindow.WindowState != WindowState.Minimized;
        }

        public event EventHandler CanExecuteChanged;

        #endregion
    }
}
