/*
 * View model for a three-button choice dialog. Each command raises ButtonClicked with the matching
 * MessageBoxResult (Yes, No or Cancel) and does nothing else. The ButtonClicked handler decides
 * what each result means.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlbeLix.Commands;
using AlbeLix.Helper;
using AlbeLix.ViewModels;
using AbGui.Controls.Dialogs.AbMessageBox.Interfaces;

namespace CheckDrive.ViewModel.Dialogs
{
    public class CheckModeDialogViewModel : BaseViewModel, IAbMessageBoxResultCommand
    {
        public ICommand YesCommand { get; }
        public ICommand CancelCommand { get; }
        public ICommand NoCommand { get; }

        public event ButtonClicked ButtonClicked;

        public CheckModeDialogViewModel()
        {
            // With no subscriber, the null-conditional invoke makes a click do nothing.
            YesCommand = new RelayCommand(c => { ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.Yes)); });
            CancelCommand = new RelayCommand(c => { ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.Cancel)); });
            NoCommand = new RelayCommand(c => { ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.No)); });
        }
    }
}
