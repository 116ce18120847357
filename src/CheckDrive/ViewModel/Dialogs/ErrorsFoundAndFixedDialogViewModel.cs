/*
 * Dialog view model for a message box. The Ok and Cancel commands each raise ButtonClicked with
 * the matching MessageBoxResult, OK or Cancel, so the hosting message box learns which button was
 * pressed. Nothing is shown or closed here.
 */
using AlbeLix.Commands;
using AlbeLix.ViewModels;
using AbGui.Controls.Dialogs.AbMessageBox.Interfaces;
using System.Windows;
using System.Windows.Input;

namespace CheckDrive.ViewModel.Dialogs
{
    public class ErrorsFoundAndFixedDialogViewModel : BaseViewModel, IAbMessageBoxResultCommand
    {
        public ICommand CancelCommand { get; }
        public ICommand OkCommand { get; }
        public event ButtonClicked ButtonClicked;
        public ErrorsFoundAndFixedDialogViewModel()
        {
            CancelCommand = new RelayCommand((c) =>
            {
                ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.Cancel));
            });
            OkCommand = new RelayCommand((c) => ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.OK)));
        }
    }
}
