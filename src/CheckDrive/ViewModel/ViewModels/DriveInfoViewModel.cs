/*
 * Shows the drives held by the controller drive view model as a list sorted by drive letter, and
 * keeps the selected drive as the current item of that sorted view. Messages from the hub drive
 * the selection: a SelectDrive message switches to this view and moves to the requested drive, and
 * the two "finished" messages re-sort the list and pick the first drive if none is selected.
 * Changes to the drive collection re-raise the layout properties, which are derived from the drive
 * count. The navigation commands step the view's current position, and the health-data command
 * opens a dialog for the selected drive.
 */
using AlbeLix.Commands;
using AlbeLix.Models;
using AlbeLix.ViewModels;
using AbGui.Controls.Dialogs.AbMessageBox;
using AbLog.Commons.Interfaces;
using CheckDrive.Model.Messages;
using CheckDrive.View.Dialogs;
using CheckDrive.ViewModel.Dialogs;
using Easy.MessageHub;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace CheckDrive.ViewModel.ViewModels
{
    public class DriveInfoViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Most columns the list shows at once. With 6 drives the column count stays at 4 and the
        /// navigation buttons appear; with 3 drives there are 3 columns and no buttons.
        /// </summary>
        private const int _listViewMaxVisibleItems = 4;
        private readonly IAbLog _log;
        private readonly IMessageHub _messageHub;
        private readonly AppInformation _appInformation;
        private readonly Dispatcher _dispatcher;
        private readonly ControllerDriveViewModel _controllerDriveViewModel;
        /// <summary>
        /// The selection lives only in this view's current item and is not stored anywhere else, so
        /// each move of the current item has to be followed by raising SelectedDriveViewModel by
        /// hand.
        /// </summary>
        private readonly CollectionViewSource _sortedDriveViewModels;
        private readonly Thickness _listViewItemMargin = new Thickness(2, 0, 0, 0);
        private double _listViewActualWidth;

        #endregion

        #region Properties

        public bool DriveNavigationButtonVisible
        {
            get => _controllerDriveViewModel.DriveViewModels.Count > _listViewMaxVisibleItems;
        }

        public bool IsWebsite
        {
            // True only when Purpose holds its enum default. In that case ShowHealthData opens the
            // tip screen instead of the dialog.
            get => _appInformation.Purpose == default(Purpose);
        }

        public ICollectionView SortedDriveViewModels
        {
            get => _sortedDriveViewModels.View;
        }

        public DriveViewModel SelectedDriveViewModel
        {
            get => SortedDriveViewModels.CurrentItem as DriveViewModel;
            set {
                _sortedDriveViewModels.View.MoveCurrentTo(value);
                // Raised by hand because the getter reads the view's current item, and that
                // property gives no change notice of its own here.
                InvokePropertyChanged(nameof(SelectedDriveViewModel));
            }
        }

        public int ListViewColumnCount
        {
            get
            {
                // The count is capped at the maximum: 2 drives give 2 columns, and 7 drives give
                // 4.
                if (_controllerDriveViewModel.DriveViewModels.Count <= _listViewMaxVisibleItems)
                {
                    return _controllerDriveViewModel.DriveViewModels.Count;
                }
                else
                {
                    return _listViewMaxVisibleItems;
                }
            }
        }

        public double ListViewActualWidth
        {
            get => _listViewActualWidth;
            set
            {
                // SetProperty returns true only when the value really changed, so the item width
                // is recomputed only on a real resize.
                if (SetProperty(ref _listViewActualWidth, value))
                {
                    InvokePropertyChanged(nameof(ListViewItemWidth));
                }
            }
        }

        public double ListViewItemWidth
        {
            // The gaps between columns are taken off first. With a width of 406 and 4 columns:
            // (406 - 3*2) / 4 = 100. With no drives there is no column and the width is 0.
            get => ListViewColumnCount == 0 ? 0 : (ListViewActualWidth - ((ListViewColumnCount - 1) * ListViewItemMargin.Left)) / ListViewColumnCount;
        }

        public Thickness ListViewItemMargin
        {
            get => _listViewItemMargin;
        }

        public ICommand NavigateToNextDriveViewModelCommand { get; }
        public ICommand NavigateToPreviousDriveViewModelCommand { get; }
        public ICommand ShowHealthDataCommand { get; set; }

        #endregion

        #region Constructor

        public DriveInfoViewModel(IAbLog log, IMessageHub messageHub, AppInformation appInformation, Dispatcher dispatcher, ControllerDriveViewModel controllerDriveViewModel)
        {
            _log = log;
            _messageHub = messageHub;
            _appInformation = appInformation;
            _dispatcher = dispatcher;
            _controllerDriveViewModel = controllerDriveViewModel;

            // The source is the live drive collection, so items added to it or removed from it
            // appear in this view in sorted order.
            _sortedDriveViewModels = new CollectionViewSource()
            {
                Source = _controllerDriveViewModel.DriveViewModels
            };
            // The sort key is a property name that is resolved at runtime, so it must match a
            // property of the drive items.
            _sortedDriveViewModels.SortDescriptions.Add(new SortDescription("DriveLetters", ListSortDirection.Ascending));

            _controllerDriveViewModel.DriveViewModels.CollectionChanged += DriveViewModels_CollectionChanged;

            NavigateToNextDriveViewModelCommand = new RelayCommand(NavigateToNextDriveViewModel, CanNavigateToNextDriveViewModel);
            NavigateToPreviousDriveViewModelCommand = new RelayCommand(NavigateToPreviousDriveViewModel, CanNavigateToPreviousDriveViewModel);
            ShowHealthDataCommand = new RelayCommand(ShowHealthData, CanShowHealthData);

            // Runs last, so the commands exist before any message can arrive.
            SubscribeToMessages();
        }

        #endregion

        #region Private methods

        private void SubscribeToMessages()
        {
            _messageHub.Subscribe<SelectDrive>(SelectDrive);

            // Both "finished" messages lead to the same refresh.
            _messageHub.Subscribe((DriveInitializationFinished x) =>
            {
                DrivesUpdated();
            });

            _messageHub.Subscribe((DriveUpdateFinished x) =>
            {
                DrivesUpdated();
            });
        }

        /// <summary>
        /// Tries to select the given drive. 
        /// When the given drive is not available it selects the first available one. 
        /// </summary>
        /// <param name="msg"></param>
        private void SelectDrive(SelectDrive msg)
        {
            // The view is switched first, even when the requested drive is not found.
            _messageHub.Publish(new SetCurrentView(Model.ViewNames.DriveInfoView));

            // The drive is looked up by PnpDeviceId in the sorted view. If there is no match, the
            // first drive is selected; on an empty view there is no current item, and
            // SelectedDriveViewModel becomes null.
            var driveViewModel = _sortedDriveViewModels.View.Cast<DriveViewModel>().FirstOrDefault(x => x.PnpDeviceId == msg.PnpDeviceId);
            if (driveViewModel != null)
            {
                _sortedDriveViewModels.View.MoveCurrentTo(driveViewModel);
            }
            else
            {
                _sortedDriveViewModels.View.MoveCurrentToFirst();
            }

            InvokePropertyChanged(nameof(SelectedDriveViewModel));
        }

        private void DrivesUpdated()
        {
            // Refresh sorts the view again. This is needed when drive items changed their values
            // without the collection itself changing.
            SortedDriveViewModels.Refresh();

            // A first drive is picked only when nothing is selected and drives exist. A selection
            // that already exists is kept.
            if (_sortedDriveViewModels.View.CurrentItem == null && !_sortedDriveViewModels.View.IsEmpty)
            {
                _sortedDriveViewModels.View.MoveCurrentToFirst();
                InvokePropertyChanged(nameof(SelectedDriveViewModel));
            }
        }

        private void DriveViewModels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // All three properties depend on the drive count, so any add or remove must re-raise
            // them.
            InvokePropertyChanged(nameof(DriveNavigationButtonVisible));
            InvokePropertyChanged(nameof(ListViewColumnCount));
            InvokePropertyChanged(nameof(ListViewItemWidth));
        }

        private bool CanNavigateToNextDriveViewModel(object obj)
        {
            // The count comes from enumerating the view on each CanExecute check. With 3 drives,
            // position 2 is the last one, so the result is false there.
            return _sortedDriveViewModels.View.CurrentItem != null && _sortedDriveViewModels.View.CurrentPosition < _sortedDriveViewModels.View.Cast<object>().Count() - 1;
        }

        private void NavigateToNextDriveViewModel(object obj)
        {
            _sortedDriveViewModels.View.MoveCurrentToNext();
            InvokePropertyChanged(nameof(SelectedDriveViewModel));
        }

        private bool CanNavigateToPreviousDriveViewModel(object obj)
        {
            // False at position 0 and also at -1, when no drive is current.
            return _sortedDriveViewModels.View.CurrentPosition > 0;
        }

        private void NavigateToPreviousDriveViewModel(object obj)
        {
            _sortedDriveViewModels.View.MoveCurrentToPrevious();
            InvokePropertyChanged(nameof(SelectedDriveViewModel));
        }

        private bool CanShowHealthData(object obj)
        {
            // Requires a selected drive whose SMART attribute view exists and has at least one
            // entry.
            return SelectedDriveViewModel?.SmartAttributeViewSource?.View is ICollectionView view && !view.IsEmpty;
        }

        private void ShowHealthData(object obj)
        {
            if (IsWebsite)
            {
                ((App)Application.Current).OpenTipScreen();
                return;
            }

            // The dialog runs on the dispatcher thread. Invoke returns once the lambda reaches its
            // first await, not when the dialog closes.
            _dispatcher.Invoke(async () =>
            {
                await AbMessageBox.ShowInternalAsync(new HealthDataDialog
                {
                    DataContext = new HealthDataDialogViewModel(SelectedDriveViewModel)
                });
            });
        }

        #endregion
    }
}
