/*
 * Settings dialog whose nested view model reads and writes BackgroundGuard options through G.Sk.
 * Each setter stores the value, raises PropertyChanged and then notifies the guard. Most call
 * ReloadFromConfig, while StartWithWindows updates the scheduled task and sends "Settings" through
 * the guard. The view model also listens on BackgroundGuard.Channel and rereads StartWithWindows
 * when a "Settings" message arrives.
 */
using System;
using System.Windows;
using AbMessages;
using AbMessages.Service;
using AbSettings;
using AlbeLix.ViewModels;
using AbSettingsKeeper;
using CheckDrive_WPF.Guard;
using CheckDrive_WPF.Helper;

namespace CheckDrive_WPF.Controls.Dialogs
{
    public partial class SettingsDialog : ShadowedDialog
    {
        internal class SettingsDialogViewModel : BaseViewModel
        {
            /// <summary>
            /// Cached copy, refreshed only in the constructor and when a "Settings" message
            /// arrives; the other options are read from G.Sk on every get.
            /// </summary>
            private bool _startWithWindows;
            /// <summary>
            /// Minutes; 0 means not yet loaded, so the getter reads the setting again.
            /// </summary>
            private double _checkingIntervall;
            private MessageReceiver m_messageReceiver;

            public SettingsDialogViewModel()
            {
                // Read once at construction; later changes to the task scheduler are not
                // reflected.
                TaskSchedulerEnabled = TaskHelper.IsTaskSchedulerEnabled();

                // If the receiver cannot be created or started, the error is swallowed and the
                // dialog works without live updates from other senders.
                try
                {
                    m_messageReceiver = new MessageReceiver(BackgroundGuard.Channel);
                    m_messageReceiver.StartListening(this.MessageReceivedHandler);
                }
                catch { }

                _startWithWindows = G.Sk.GetValue("StartBackgroundguardWithWindows", true);
            }

            public bool TaskSchedulerEnabled { get; set; }

            private void MessageReceivedHandler(string message)
            {
                // Matching ignores case; any other message is ignored.
                if (!string.IsNullOrEmpty(message) && message.Equals("Settings", StringComparison.OrdinalIgnoreCase))
                {
                    // The read on the next line depends on G.Sk supplying a usable settings store
                    // after being set to null; the value is reread from settings, not taken from
                    // the message.
                    G.Sk = null;
                    _startWithWindows = G.Sk.GetValue("StartBackgroundguardWithWindows", true);
                    InvokePropertyChanged("StartWithWindows");
                }
            }

            public bool StartWithWindows
            {
                get
                {
                    return _startWithWindows;
                }
                set
                {
                    // An unchanged value does nothing, so the task update and the "Settings"
                    // broadcast happen only on a real change.
                    if (value != _startWithWindows)
                    {
                        _startWithWindows = value;
                        G.Sk.SetEntry("StartBackgroundguardWithWindows", value);
                        InvokePropertyChanged("StartWithWindows");
                        TaskHelper.UpdateBackgroundGuardTask();
                        BackgroundGuard.Instance.SendMessage("Settings");
                    }
                }
            }

            /// <summary>
            /// This setter and the two below write and reload even when the value is unchanged;
            /// each getter defaults to true when the entry is missing.
            /// </summary>
            public bool IsCheckDriveNotUsedWarningEnabled
            {
                get
                {
                    return G.Sk.GetValue("IsCheckDriveNotUsedWarningEnabled", true);
                }
                set
                {
                    G.Sk.SetEntry("IsCheckDriveNotUsedWarningEnabled", value);
                    InvokePropertyChanged("IsCheckDriveNotUsedWarningEnabled");
                    BackgroundGuard.Instance.ReloadFromConfig();
                }
            }

            public bool IsSmartDataWarningEnabled
            {
                get
                {
                    return G.Sk.GetValue("IsSmartDataWarningEnabled", true);
                }
                set
                {
                    G.Sk.SetEntry("IsSmartDataWarningEnabled", value);
                    InvokePropertyChanged("IsSmartDataWarningEnabled");
                    BackgroundGuard.Instance.ReloadFromConfig();
                }
            }

            /// <summary>
            /// Stored in milliseconds and shown in minutes. The default 1800000 ms reads as 30
            /// minutes; setting 15 stores 900000 ms.
            /// </summary>
            public double CheckingIntervall
            {
                get
                {
                    if (_checkingIntervall == 0)
                    {
                        _checkingIntervall = TimeSpan.FromMilliseconds(G.Sk.GetValue("SmartDataCheckIntervall", 1800000)).TotalMinutes;
                    }
                    return _checkingIntervall;
                }
                set
                {
                    double milliseconds = TimeSpan.FromMinutes(value).TotalMilliseconds;
                    G.Sk.SetEntry("SmartDataCheckIntervall", milliseconds);
                    _checkingIntervall = value;
                    InvokePropertyChanged("CheckingIntervall");
                    BackgroundGuard.Instance.ReloadFromConfig();
                }
            }
        }

        /// <summary>
        /// Each dialog creates its own view model and, with it, a new message receiver.
        /// </summary>
        public SettingsDialog()
        {
            InitializeComponent();

            DataContext = new SettingsDialogViewModel();
        }

        private void CloseLink_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            Accept();
        }
    }
}
