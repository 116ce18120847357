/*
 * View model for a drive error dialog; it carries the affected partition for binding and reports
 * the user's choice through ButtonClicked.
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
    public class ErrorDialogViewModel : BaseViewModel, IAbMessageBoxResultCommand
    {
        public DrivePartitionViewModel DrivePartitionViewModel { get; }
        public ICommand RepairOnRestartCommand { get; }
        public ICommand CancelCommand { get; }

        public event ButtonClicked ButtonClicked;

        public ErrorDialogViewModel(DrivePartitionViewModel drivePartitionViewModel)
        {
            DrivePartitionViewModel = drivePartitionViewModel;

            // Repair on restart is reported as MessageBoxResult.Yes, so a handler reads Yes as
            // consent to repair; Cancel is the only other result.
            RepairOnRestartCommand = new RelayCommand(c => { ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.Yes)); });
            CancelCommand = new RelayCommand(c => { ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.Cancel)); });
        }
    }
}
