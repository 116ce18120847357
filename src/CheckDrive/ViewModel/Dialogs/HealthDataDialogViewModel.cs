/*
 * View model for the health data summary dialog of one drive. Close raises ButtonClicked with OK,
 * and ShowMoreData opens the detailed dialog for the same drive.
 */
using System.Windows;
using System.Windows.Input;
using AlbeLix.Commands;
using AlbeLix.Helper;
using AlbeLix.ViewModels;
using AbGui.Controls.Dialogs.AbMessageBox;
using AbGui.Controls.Dialogs.AbMessageBox.Interfaces;
using CheckDrive.View.Dialogs;
using CheckDrive.ViewModel.ViewModels;

namespace CheckDrive.ViewModel.Dialogs
{
    public class HealthDataDialogViewModel : BaseViewModel, IAbMessageBoxResultCommand
    {
        public event ButtonClicked ButtonClicked;

        public DriveViewModel DriveViewModel { get;  }
        public ICommand CloseCommand { get; }
        public ICommand ShowMoreDataCommand { get; }

        public HealthDataDialogViewModel(DriveViewModel driveViewModel)
        {
            DriveViewModel = driveViewModel;

            CloseCommand = new RelayCommand(c => { ButtonClicked?.Invoke(this, new MessageBoxResultArgs(MessageBoxResult.OK)); });
            ShowMoreDataCommand = new RelayCommand(ShowMoreData);
        }

        private void ShowMoreData(object obj)
        {
            // The details dialog gets its own view model but shares this DriveViewModel, so both
            // dialogs show the same drive. Nothing here awaits ShowInternalAsync, and opening the
            // details raises no result from this dialog.
            HealthDataDetailsDialogViewModel vm = new HealthDataDetailsDialogViewModel(DriveViewModel);
            HealthDataDetailsDialog dlg = new HealthDataDetailsDialog { DataContext = vm };

            AbMessageBox.ShowInternalAsync(dlg);
        }
    }
}
