/*
 * Polls the drive library's Control on a dispatcher timer and relays the results over the message
 * hub. Start initialises Control, and if drives are found it publishes DriveInitializationReady.
 * The DriveInitializationFinished reply hooks DrivesUpdated and starts the timer. Each tick runs
 * UpdateDrives on a new thread unless an update is still in flight. The tick interval, in seconds,
 * comes from the background guard settings in that mode and is ten otherwise.
 */
using System;
using System.Windows;
using Easy.MessageHub;
using AbLog.Commons.Interfaces;
using Controller;
using Controller.SmartData;
using DispatcherTimer = System.Windows.Threading.DispatcherTimer;
using System.Collections.Generic;
using CheckDrive.ViewModel.ViewModels;
using CheckDrive.Model.Messages;
using CheckDrive.Model.Enums;
using CheckDrive.Model;
using System.Threading;

namespace CheckDrive.Services
{
    public class ControllerService
    {
        private readonly IAbLog _log;
        private readonly IMessageHub _messageHub;
        private readonly AppSettings _appSettings;
        private readonly DispatcherTimer _timer;
        private readonly Control _control;
        /// <summary>
        /// True from the tick that starts an update until DriveUpdateFinished arrives or the update
        /// yields no drives; it keeps updates from overlapping.
        /// </summary>
        private bool _isUpdating;

        public ControllerService(IAbLog log, IMessageHub messageHub, AppSettings appSettings)
        {
            _log = log;
            _messageHub = messageHub;
            _appSettings = appSettings;
            _timer = new DispatcherTimer();

            if (App.BackgroundGuardMode)
            {
                // TimeSpan normalises seconds past 59, so a setting of 90 gives an interval of
                // 1:30.
                _timer.Interval = new TimeSpan(0, 0, _appSettings.BackgroundGuard.SmartDataCheckInterval);
            }
            else
            {
                _timer.Interval = new TimeSpan(0, 0, 10);
            }

            _timer.Tick += TriggerDriveUpdate;

            _control = new Control();

            SubscribeToMessages();
        }

        public List<Drive> Drives => _control.Drives;

        public void Start()
        {
            _control.InitializationFinished += InitializationFinished;
            _control.Initialize(_log);
        }

        public void Stop()
        {
            _control.Stop();
            _control.DrivesUpdated -= OnDrivesUpdated;
            _timer.Stop();
        }

        public void SetUpdateInterval(int seconds)
        {
            // The timer's running state is recorded first, so setting a new interval never starts
            // a stopped timer.
            bool isTimerRunning = _timer.IsEnabled;

            if (isTimerRunning)
            {
                _timer.Stop();
            }

            _timer.Interval = new TimeSpan(0, 0, seconds);

            if (isTimerRunning)
            {
                _timer.Start();
            }
        }

        private void InitializationFinished()
        {
            // With no drives, nothing is published from here, so this path never leads to the
            // timer being started.
            if (_control.Drives != null && _control.Drives.Count > 0)
            {
                _messageHub.Publish(new DriveInitializationReady(_control.Drives));
            }
            else
            {
                _log?.Info("No logical disks found");
            }
        }

        private void SubscribeToMessages()
        {
            _messageHub.Subscribe<DriveInitializationFinished>(DriveInitializationFinished);
            _messageHub.Subscribe<DriveUpdateFinished>(DriveUpdateFinished);

            // The configuration message is handled only in guard mode, the only mode whose
            // interval comes from settings.
            if (App.BackgroundGuardMode)
            {
                _messageHub.Subscribe<BackgroundGuardConfigurationChanged>(BackgroundGuardConfigurationChanged);
            }
        }

        private void BackgroundGuardConfigurationChanged(BackgroundGuardConfigurationChanged msg)
        {
            // The interval is changed directly here, without the stop and restart that
            // SetUpdateInterval performs.
            _timer.Interval = new TimeSpan(0, 0, msg.Configuration.SmartDataCheckInterval);
        }

        private void DriveInitializationFinished(DriveInitializationFinished msg)
        {
            // Hooked only after initialization is confirmed, so update events are not relayed
            // before then; Stop unhooks it.
            _control.DrivesUpdated += OnDrivesUpdated;

            _timer.Start();
        }

        private void DriveUpdateFinished(DriveUpdateFinished msg)
        {
            _isUpdating = false;
        }

        private void TriggerDriveUpdate(object sender, EventArgs e)
        {
            // A tick that arrives while an update is in flight is dropped, not queued.
            if (_isUpdating)
            {
                return;
            }

            _isUpdating = true;

            Thread t = new Thread(() =>
            {
                _control.UpdateDrives();
            });
            // The apartment state must be set before Start. The update runs off the dispatcher
            // thread, so the UI is not held while it runs.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        private void OnDrivesUpdated()
        {
            if (_control.Drives != null && _control.Drives.Count > 0)
            {
                _messageHub.Publish(new DriveUpdateReady(_control.Drives));
            }
            else
            {
                _log?.Info("No drives found. Skipping update");
                // No DriveUpdateReady is published in this case, so the flag is cleared here
                // instead of waiting for DriveUpdateFinished.
                _isUpdating = false;
            }
        }
    }
}
