/*
 * View model for the all-clear dialog; OK and Cancel each raise ButtonClicked with their
 * MessageBoxResult.
 */
using System.Windows;
using System.Windows.Input;
using AlbeLix.Commands;
using AlbeLix.Helper;
using AlbeLix.ViewModels;
using AbGui.Controls.Dialogs.AbMessageBox.Interfaces;

namespace CheckDrive.ViewModel.Dialogs
{
    public class EverythingAllRightDialogViewModel : BaseViewModel, IAbMessageBoxResultCommand
    {
        public ICommand OkCommand { get; }
        public ICommand CancelCommand { get; }

        public event ButtonClicked ButtonClicked;

        public EverythingAllRightDialogViewModel()
        {
            // Both commands ignore their parameter and have no effect beyond raising the event.
            OkCommand = new RelayCommand(o => { ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.OK)); });
            CancelCommand = new RelayCommand(o => { ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.Cancel)); });
        }
    }
}
