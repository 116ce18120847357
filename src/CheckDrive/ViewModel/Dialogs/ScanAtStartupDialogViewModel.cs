/*
 * View model for the dialog that asks whether to scan a partition at startup. It exposes the
 * partition for binding and reports Yes, No or Cancel through ButtonClicked.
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
    public class ScanAtStartupDialogViewModel : BaseViewModel, IAbMessageBoxResultCommand
    {
        public event ButtonClicked ButtonClicked;

        public DrivePartitionViewModel DrivePartitionViewModel { get; }
        public ICommand CancelCommand { get; }
        public ICommand NoCommand { get; }
        public ICommand YesCommand { get; }

        public ScanAtStartupDialogViewModel(DrivePartitionViewModel drivePartitionViewModel)
        {
            DrivePartitionViewModel = drivePartitionViewModel;

            // Each command only raises the event with its result; the ButtonClicked handler
            // decides what Yes and No do.
            CancelCommand = new RelayCommand(c => { ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.Cancel)); });
            NoCommand = new RelayCommand(c => { ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.No)); });
            YesCommand = new RelayCommand(c => { ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.Yes)); });
        }
    }
}
