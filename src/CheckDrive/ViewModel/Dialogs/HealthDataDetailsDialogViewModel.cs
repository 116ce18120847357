/*
 * View model for the detailed health data dialog; it exposes a DriveViewModel for binding.
 */
using System.Windows;
using System.Windows.Input;
using AlbeLix.Commands;
using AlbeLix.Helper;
using AlbeLix.ViewModels;
using AbGui.Controls.Dialogs.AbMessageBox.Interfaces;
using CheckDrive.ViewModel.ViewModels;

namespace CheckDrive.ViewModel.Dialogs
{
    public class HealthDataDetailsDialogViewModel : BaseViewModel, IAbMessageBoxResultCommand
    {
        public event ButtonClicked ButtonClicked;

        public DriveViewModel DriveViewModel { get; }
        public ICommand CloseCommand { get; }

        public HealthDataDetailsDialogViewModel(DriveViewModel driveViewModel)
        {
            DriveViewModel = driveViewModel;

            // Closing is reported as MessageBoxResult.OK, the only result this dialog raises.
            CloseCommand = new RelayCommand(c => { ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.OK)); });
        }
    }
}
