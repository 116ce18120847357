/*
 * Drives the main window. SelectedView holds the name of the shown view and changes through
 * ShowView, whether the request comes from ShowViewCommand or a SetCurrentView message on the hub.
 * Close and Minimize act on the window passed as the command parameter. HasOwnedWindows is
 * re-announced whenever a modal dialog starts or ends on the thread.
 */
using AlbeLix.Commands;
using AlbeLix.ViewModels;
using AbDefault;
using AbLog.Commons.Interfaces;
using CheckDrive.Model.Messages;
using Easy.MessageHub;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace CheckDrive.ViewModel.ViewModels
{
    public class MainWindowViewModel : BaseViewModel
    {
        private readonly IAbLog _log;
        private readonly IMessageHub _messageHub;
        private string _selectedView = "DashboardView";
        public string SelectedView
        {
            get => _selectedView;
            set
            {
                // SetProperty returns true only when the value differs, so re-selecting the
                // current view logs nothing.
                if (SetProperty(ref _selectedView, value))
                {
                    _log?.Info($"[NAVIGATION] SelectedView: {value}");
                }
            }
        }
        public bool HasOwnedWindows => Application.Current.MainWindow.OwnedWindows.Count > 0;
        public bool IsDebug => AbstractApplication.AppInformation.DebugMode;
        public bool IsWebsite => AbstractApplication.AppInformation.Purpose == AlbeLix.Models.Purpose.Website;
        #region Commands
        public ICommand CloseCommand { get; }
        public ICommand MinimizeCommand { get; }
        public ICommand ShowViewCommand { get; }
        #endregion
        public MainWindowViewModel(IAbLog log, IMessageHub messageHub)
        {
            _log = log;
            _messageHub = messageHub;

            SubscribeToMessages();

            // Commands
            CloseCommand = new RelayCommand(Close);
            MinimizeCommand = new RelayCommand(Minimize);
            ShowViewCommand = new RelayCommand(ShowView);

            // HasOwnedWindows is read live and has no backing field, so these events are what tell
            // bindings to read it again when a modal dialog starts or ends.
            ComponentDispatcher.EnterThreadModal += UpdateHasOwnedWindows;
            ComponentDispatcher.LeaveThreadModal += UpdateHasOwnedWindows;
        }

        private void UpdateHasOwnedWindows(object sender, EventArgs e) => InvokePropertyChanged(nameof(HasOwnedWindows));

        private static void Minimize(object obj)
        {
            // Any parameter that is not a Window is ignored; Close below follows the same rule.
            if (obj is not Window window)
            {
                return;
            }

            window.WindowState = WindowState.Minimized;
        }

        private static void Close(object obj)
        {
            if (obj is not Window window)
            {
                return;
            }

            window.Close();
        }

        private void ShowView(object obj)
        {
            var view = obj as string;

            // In the website build the task scheduler opens the tip screen instead and leaves
            // SelectedView unchanged. A non-string parameter becomes null and is assigned as is.
            if (IsWebsite && view == "TaskSchedulerView")
            {
                ((App)Application.Current).OpenTipScreen();
                return;
            }
            SelectedView = view;
        }

        private void SubscribeToMessages()
        {
            // Hub messages take the same route as the command, website rule included.
            _messageHub.Subscribe<SetCurrentView>((msg) => ShowView(msg.View));
        }
    }
}
