/*
 * Command that shuts down the WPF application; it can always run.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace CheckDrive.ViewModel.Commands
{
    public class CloseApplicationCommand : ICommand
    {
        #region Methods

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// CanExecute never changes, so handlers are neither stored nor raised.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        #endregion
    }
}
