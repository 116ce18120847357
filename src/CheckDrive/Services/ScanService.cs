/*
 * Runs disk scans one at a time on a long-running background task fed by a queue, and tracks
 * whether a scan is active or a scheduled scan is running. QueueScan enqueues a configuration and
 * releases the semaphore. ProcessQueue waits on the semaphore, dequeues, raises OnScanStarted,
 * sets the persisted ScanActive flag and runs ScanAlgorithm through Scan; it then raises
 * OnScanFinished and publishes ScanFinished. A one-second DispatcherTimer polls for a named wait
 * handle to update ScheduledScanRunning.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Threading;
using System.Threading;
using System.Threading.Tasks;
using AbLog.Commons.Interfaces;
using CheckDrive.Interfaces;
using CheckDrive.Model;
using CheckDrive.Model.Messages;
using CheckDrive.Model.Scan;
using CheckDrive.ViewModel.ViewModels;
using Easy.MessageHub;

namespace CheckDrive.Services;

public class ScanService : EventWaitHandleService, IScanService
{
    public delegate void NewLineEventHandler(NewLineReceivedEventArgs args);

    public delegate void ScanResultEventHandler(ScanConfiguration scan, (int exitCode, string scanLogPath) result);

    private readonly IAbLog _log;
    private readonly IMessageHub _messageHub;
    private readonly AppSettings _appSettings;
    private readonly ConcurrentQueue<ScanConfiguration> _queue;
    /// <summary>
    /// Starts at zero so the worker waits, and each release matches one enqueued item.
    /// </summary>
    private readonly SemaphoreSlim _semaphore = new(0);
    private DispatcherTimer _timer;
    private bool _scheduledScanRunning;
    public bool ScheduledScanRunning
    {
        get => _scheduledScanRunning;
        // Publishes only on a change, so the once-a-second poll sends one message per transition
        // rather than one per tick.
        private set
        {
            if (_scheduledScanRunning != value)
            {
                _scheduledScanRunning = value;
                _messageHub.Publish(new ScheduledScanRunningChanged(value));
            }
        }
    }

    public bool ScanActive
    {
        // Kept in App.Settings rather than the injected settings, and saved on each change.
        get => App.Settings.ScanActive;
        private set
        {
            if (App.Settings.ScanActive != value)
            {
                App.Settings.ScanActive = value;
                App.Settings.Save();
            }
        }
    }

    public event NewLineEventHandler? OnScanProgressUpdated;
    public event ScanConfigurationEventHandler? OnScanStarted;
    public event ScanResultEventHandler? OnScanFinished;

    public ScanService(IAbLog log, IMessageHub messageHub, AppSettings appSettings)
    {
        this._log = log;
        this._messageHub = messageHub;
        this._appSettings = appSettings;

        this._queue = new ConcurrentQueue<ScanConfiguration>();
        // Clears a true value that may have been saved earlier.
        ScanActive = false;

        CheckForScanIsRunning();

        _ = Task.Factory.StartNew(ProcessQueue, TaskCreationOptions.LongRunning);
    }

    public void CheckForScanIsRunning()
    {
        // DispatcherTimer ticks run on the dispatcher of the thread that created the timer, here
        // the thread running the constructor.
        _timer = new DispatcherTimer();
        _timer.Interval = new TimeSpan(0, 0, 1);
        _timer.Tick += ScheduledScanRunningCheck;
        _timer.Start();
    }

    public void QueueScan(ScanConfiguration sc)
    {
        _queue.Enqueue(sc);
        _semaphore.Release();
    }

    public async Task<(int, string)> Scan(ScanConfiguration sc)
    {
        _log?.Info($"Starting scan based on configuration: {sc}");
        _messageHub.Publish(new ScanStarted(sc));
        var algorithm = new ScanAlgorithm(this._log, sc);
        if (sc.ScanType != ScanType.Scheduled)
        {
            // Attaches whatever handlers OnScanProgressUpdated holds right now, so handlers added
            // later don't get this scan's lines. Scheduled scans get no progress handlers.
            algorithm.NewLineReceived += OnScanProgressUpdated;
        }
        return await algorithm.PerformScan();
    }

    private async Task ProcessQueue()
    {
        while (true)
        {
            // One wait per queued item. If TryDequeue fails, the loop simply waits again.
            await _semaphore.WaitAsync();

            if (_queue.TryDequeue(out var sc))
            {
                try
                {
                    OnScanStarted?.Invoke(this, sc);
                    ScanActive = true;
                    (int exitCode, string scanLogPath) result = await Scan(sc);
                    // The partition sets its final status first, so ScanFinished subscribers (the
                    // drive's badge) no longer see it scanning.
                    OnScanFinished?.Invoke(sc, result);
                    _messageHub.Publish(new ScanFinished(sc));
                    ScanActive = false;
                }
                catch (Exception ex)
                {
                    // After logging, the loop goes on to the next queued scan.
                    _log?.Error($"Error executing task: {ex.Message}");
                }
            }
        }
    }


    private void ScheduledScanRunningCheck(object? sender, EventArgs e)
    {
        ScheduledScanRunning = EventWaitHandleExists("Obrotia.CheckDrive_Scan");
    }

    public void SetLastScannedDateTime(DrivePartitionViewModel vm)
    {
        // The key is the device id and drive letter joined by an underscore. Remove then Add
        // replaces any earlier date, and the settings are saved at once.
        string key = vm.PNPDeviceID + "_" + vm.Letter;
        if (_appSettings.LastScanDictionary.ContainsKey(key))
        {
            _appSettings.LastScanDictionary.Remove(key);
        }
        _appSettings.LastScanDictionary.Add(key, DateTime.Now);
        _appSettings.Save();
    }
}
