/*
 * Watches drive messages from the hub and compares each fixed drive's SMART readings against a
 * baseline saved in bg_smart.json, publishing a notification when a watched attribute worsens.
 * Drive messages go to CheckDrives, which acts only after Start has set the started flag in
 * background-guard mode; it reloads settings and runs CheckForSmartAlerts. That method makes sure
 * a baseline exists and then compares. On an alert it notifies, and IgnoreValue copies the new
 * reading into the baseline, saves it, marks the error handled and runs the check again. The
 * baseline (_driveContainer) and the error counts (_errorContainer) are shared by all these steps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AbLog.Commons.Interfaces;
using CheckDrive.Interfaces;
using CheckDrive.Model;
using CheckDrive.Model.Enums;
using CheckDrive.Model.Messages;
using Controller.SmartData;
using AlbeLix.Helper;
using AlbeLix.Models;
using Autofac;
using Easy.MessageHub;
using Drive = Controller.SmartData.Drive;

namespace CheckDrive.Services;

public class BackgroundGuardService : IBackgroundGuardService, IStartable
{
    private readonly IAbLog _log;
    private readonly IMessageHub _messageHub;

    private readonly string _smartDataFilePath;
    private readonly ErrorContainer? _errorContainer;
    private AppSettings _appSettings;

    /// <summary>
    /// Baseline readings. It is null until the first check loads or builds it; after that it stays
    /// in memory and is not read from disk again.
    /// </summary>
    private DriveContainer? _driveContainer;
    private bool _serviceStarted;

    public BackgroundGuardService(IAbLog log, IMessageHub messageHub, AppInformation appInformation, AppSettings appSettings)
    {
        _log = log;
        _messageHub = messageHub;
        _appSettings = appSettings;

        try
        {
            var dataPath = ApplicationPathHelper.GetApplicationLocalAppDataPath(appInformation);

            // When the path is empty or its lookup throws, both fields stay null: _errorContainer
            // calls are skipped through ?., and File.Exists returns false for the null path, so no
            // stored baseline is loaded.
            if (!string.IsNullOrEmpty(dataPath))
            {
                _smartDataFilePath = Path.Combine(dataPath, "bg_smart.json");
                _errorContainer = new ErrorContainer(Path.Combine(dataPath, "bg_errors.json"));
            }
        }
        catch (Exception e)
        {
            _log?.Error("Error while initializing BackgroundGuard service", e);
        }

        // Messages arrive from construction on, but CheckDrives ignores them until Start has set
        // the flag.
        SubscribeToMessages();
    }

    /// <summary>
    /// Autofac calls this through IStartable. Outside background-guard mode the flag stays false
    /// and every drive message is ignored.
    /// </summary>
    public void Start()
    {
        if (App.BackgroundGuardMode)
        {
            _serviceStarted = true;
            _log?.Info("BackgroundGuard service started");
        }
    }

    public void Stop()
    {
        _serviceStarted = false;
        _log?.Info("BackgroundGuard service stopped");
    }

    private void SubscribeToMessages()
    {
        // Initialization and update messages both go through the same check.
        _messageHub.Subscribe<DriveInitializationReady>(x => CheckDrives(x.Drives));
        _messageHub.Subscribe<DriveUpdateReady>(x => CheckDrives(x.Drives));
    }

    private void CheckDrives(List<Drive> drives)
    {
        if (_serviceStarted)
        {
            // Settings are read from disk again on every update, so guard options saved since the
            // last check apply. The current guard configuration is then published.
            _appSettings = _appSettings.Load();
            _messageHub.Publish(new BackgroundGuardConfigurationChanged(_appSettings.BackgroundGuard));
            // The arguments mean no popup, only errors and no force. Because onlyError is true,
            // the NoErrors notification is never published from this path.
            CheckForSmartAlerts(drives, false, true, false);
        }
    }

    /// <summary>
    /// Runs one pass. It returns without comparing when the baseline was just created, notifies on
    /// the first worsened attribute it finds, and otherwise may show the reminder.
    /// </summary>
    private void CheckForSmartAlerts(List<Drive> drives, bool openPopup, bool onlyError, bool force)
    {
        _log?.Info($"Start BackgroundGuard check ({openPopup},{onlyError},{force});");
        // first check
        if (!InitializeDriveContainer(drives))
        {
            // A freshly built baseline equals the current readings, so comparing on this pass
            // would find nothing.
            return;
        }

        // second check
        if (!CheckDrivesForSmartDataAlerts(drives, out string valueName, out bool critical, out byte valueId, out Drive? drive))
        {
            // 3rd check
            if (!string.IsNullOrEmpty(valueName))
            {
                // The drive returned here is the baseline entry, not the live reading. IgnoreValue
                // matches it back to the live list.
                if (!string.IsNullOrEmpty(drive?.Name))
                {
                    // With this option off, the baseline is left unchanged. The same difference is
                    // then found again, and counted again by IncreaseValue, on every later update.
                    if (_appSettings.BackgroundGuard.ShowSmartDataWarning)
                    {
                        _messageHub.Publish(new ShowNotification(NotificationType.SmartErrorsFound, drive.Name));
                        // IgnoreValue calls back into this method, so each further differing
                        // attribute or drive gets its own notification in turn.
                        IgnoreValue(drives, drive, valueId, openPopup);
                    }
                }
            }
        }
        else
        {
            if (_appSettings.BackgroundGuard.ShowReminderNotification)
            {
                // When shown, the reminder takes the place of any no-errors notification for this
                // pass.
                if (CheckForReminderNotification())
                {
                    _log?.Info("Showing reminder notification");
                    _messageHub.Publish(new ShowNotification(NotificationType.Reminder));
                    return;
                }
            }

            // NoErrors needs onlyError to be false and openPopup to be true.
            if (!onlyError & openPopup)
            {
                _messageHub.Publish(new ShowNotification(NotificationType.NoErrors));
            }
        }
    }

    /// <summary>
    /// Returns true when a baseline is available to compare against, either the one in memory or
    /// one loaded from disk. Otherwise it builds and saves a baseline from the current drives and
    /// returns false.
    /// </summary>
    private bool InitializeDriveContainer(List<Drive> drives)
    {
        if (_driveContainer is not null)
        {
            return true;
        }

        if (!DeserializeDrives())
        {
            SetupDriveContainer(drives);
            return false;
        }
        return true;
    }

    /// <summary>
    /// A true result means no alert. That includes an empty baseline and any exception, which is
    /// logged. It returns false at the first known drive whose readings worsened, and the drives
    /// after it are not checked on this pass.
    /// </summary>
    private bool CheckDrivesForSmartDataAlerts(List<Drive> drives, out string valueName, out bool critical, out byte valueId, out Drive? drive)
    {
        drive = null;
        valueName = "";
        critical = false;
        valueId = 0;
        try
        {
            if (_driveContainer?.Drives == null || _driveContainer.Drives.Count == 0)
            {
                _log?.Debug("DriveContainer empty. Should not happen!");
                return true;
            }


            foreach (Drive currentDrive in drives)
            {
                // Only drives whose first logical disk has DriveType 3 and that have SMART
                // attributes are compared; a drive without a logical disk is passed over.
                if (currentDrive.LogicalDisks.FirstOrDefault()?.DriveType == 3 && currentDrive.SmartAttributes != null && currentDrive.SmartAttributes.Count > 0)
                {
                    // Drives are matched to baseline entries by CompareTo, not by reference.
                    Drive? driveFromContainer = _driveContainer.GetDrive(currentDrive);
                    if (driveFromContainer is not null)
                    {
                        if (!CheckSingleDriveForSmartDataAlerts(driveFromContainer, currentDrive, ref valueName, ref critical, ref valueId))
                        {
                            drive = driveFromContainer;
                            return false;
                        }
                        continue;
                    }

                    // A drive seen for the first time becomes its own baseline and is saved at
                    // once. It is only compared on later updates.
                    _driveContainer.Drives.Add(currentDrive);
                    SerializeDrives();
                }
            }
            return true;
        }
        catch (Exception e)
        {
            _log?.Error($"Error while checking smart data", e);
            return true;
        }
    }

    /// <summary>
    /// Checks three attributes in a fixed order, the ones reported with ids 5, 198 and 197, and
    /// stops at the first difference. A drop in the normalized Value is critical, and a rise in
    /// RawValue1 is not. For example, stored Value 100 with raw 0 against current Value 100 with
    /// raw 8 is a non-critical alert, while a current Value of 97 is critical whatever the raw
    /// count. An attribute missing from either list is skipped, and true means nothing differed.
    /// </summary>
    private bool CheckSingleDriveForSmartDataAlerts(Drive driveFromContainer, Drive currentDrive, ref string valueName, ref bool critical, ref byte valueId)
    {
        if (driveFromContainer.SmartAttributes != null && currentDrive.SmartAttributes != null && driveFromContainer.SmartAttributes.Count > 0 && currentDrive.SmartAttributes.Count > 0)
        {
            List<SmartAttribute>? storedAttributes = driveFromContainer.SmartAttributes;
            List<SmartAttribute>? currentAttributes = currentDrive.SmartAttributes;

            SmartAttribute? storedAttribute = storedAttributes.Find(p => p.Id == (byte)SmartAttributeType.ReallocatedSectorsCount);
            SmartAttribute? currentAttribute = currentAttributes.Find(p => p.Id == (byte)SmartAttributeType.ReallocatedSectorsCount);
            if (storedAttribute is not null && currentAttribute is not null)
            {
                if (currentAttribute.Value < storedAttribute.Value)
                {
                    valueName = "ReallocatedSectorCount";
                    critical = true;
                    valueId = 5;
                    // Counted in the error container under the live drive's ToString and the id as
                    // text.
                    IncreaseValue(currentDrive.ToString(), "5");
                    return false;
                }
                if (currentAttribute.RawValue1 > storedAttribute.RawValue1)
                {
                    valueName = "ReallocatedSectorCount";
                    valueId = 5;
                    critical = false;
                    IncreaseValue(currentDrive.ToString(), "5");
                    return false;
                }
            }

            storedAttribute = storedAttributes.Find(p => p.Id == (byte)SmartAttributeType.UncorrectableSectorCount);
            currentAttribute = currentAttributes.Find(p => p.Id == (byte)SmartAttributeType.UncorrectableSectorCount);
            if (storedAttribute is not null && currentAttribute is not null)
            {
                if (currentAttribute.Value < storedAttribute.Value)
                {
                    valueName = "ReportedUncorrectableErrors";
                    valueId = 198;
                    critical = true;
                    IncreaseValue(currentDrive.ToString(), "198");
                    return false;
                }
                if (currentAttribute.RawValue1 > storedAttribute.RawValue1)
                {
                    valueName = "ReportedUncorrectableErrors";
                    valueId = 198;
                    critical = false;
                    IncreaseValue(currentDrive.ToString(), "198");
                    return false;
                }
            }

            storedAttribute = storedAttributes.Find(p => p.Id == (byte)SmartAttributeType.CurrentPendingSectorCount);
            currentAttribute = currentAttributes.Find(p => p.Id == (byte)SmartAttributeType.CurrentPendingSectorCount);
            if (storedAttribute is not null && currentAttribute is not null)
            {
                if (currentAttribute.Value < storedAttribute.Value)
                {
                    valueName = "CurrentPendingSectorCount";
                    valueId = 197;
                    critical = true;
                    IncreaseValue(currentDrive.ToString(), "197");
                    return false;
                }
                if (currentAttribute.RawValue1 > storedAttribute.RawValue1)
                {
                    valueName = "CurrentPendingSectorCount";
                    valueId = 197;
                    critical = false;
                    IncreaseValue(currentDrive.ToString(), "197");
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Does nothing when the error container could not be created.
    /// </summary>
    private void IncreaseValue(string drive, string valueName)
    {
        _errorContainer?.IncreaseError(drive, valueName);
    }

    /// <summary>
    /// Accepts the alerted reading as the new baseline. It replaces the stored attribute with the
    /// live one at the same index, saves, and marks the error handled with the id as invariant text
    /// (for example 198 becomes "198"), which matches the strings IncreaseValue receives. Any
    /// exception is swallowed, and the check runs again either way.
    /// </summary>
    private void IgnoreValue(List<Drive> drives, Drive drive, byte valueId, bool openPopup)
    {
        try
        {
            if (_driveContainer?.Drives is not null)
            {
                // This looks up the current reading in the live list and the baseline entry by the
                // same key (CompareTo) that found the alert, so two disks with one model name
                // cannot swap and the alert cannot repeat.
                Drive? currentDrive = drives.FirstOrDefault(x => x.CompareTo(drive) == 0);
                if (currentDrive is not null)
                {
                    Drive? storedDrive = _driveContainer.GetDrive(drive);
                    if (currentDrive.SmartAttributes is not null)
                    {
                        if (storedDrive?.SmartAttributes is not null && currentDrive.SmartAttributes.Count > 0 && storedDrive.SmartAttributes.Count > 0)
                        {
                            SmartAttribute? currentAttribute = currentDrive.SmartAttributes.Find(p => p.Id == valueId);
                            int index = storedDrive.SmartAttributes.FindIndex(p => p.Id == valueId);
                            if (currentAttribute is not null && index >= 0)
                            {
                                // Replacing the whole attribute object means the next comparison
                                // of this id starts from the current Value and RawValue1.
                                storedDrive.SmartAttributes[index] = currentAttribute;
                                // serialize drives
                                SerializeDrives();
                                _errorContainer?.Handled(drive.ToString(), valueId.ToString(CultureInfo.InvariantCulture));
                            }
                        }
                    }
                }
            }
        }
        catch
        {
            // silence is golden
        }
        // Checks again with onlyError set to true, keeping the caller's openPopup.
        CheckForSmartAlerts(drives, openPopup, true, false);
    }

    /// <summary>
    /// True when LastStartDate is unset or at least 30 days old; for example 31.2 days gives true
    /// and 29.9 gives false. Nothing here updates LastStartDate, so once this is true it stays true
    /// on every check until something else sets it.
    /// </summary>
    private bool CheckForReminderNotification()
    {
        int reminderDays = 30;
        if (_appSettings.LastStartDate.HasValue)
        {
            return (DateTime.Now - _appSettings.LastStartDate.Value).TotalDays >= reminderDays;
        }
        return true;
    }
    /// <summary>
    /// Builds a baseline from fixed drives with SMART data, using the same filter as the comparison
    /// and skipping any drive List.Contains already finds, then saves it.
    /// </summary>
    private void SetupDriveContainer(List<Drive> drives)
    {
        _driveContainer = new DriveContainer();
        foreach (Drive drive in drives)
        {
            if (drive.LogicalDisks.FirstOrDefault()?.DriveType == 3 && drive.SmartAttributes is not null && drive.SmartAttributes.Count > 0 && !_driveContainer.Drives.Contains(drive))
            {
                _driveContainer.Drives.Add(drive);
            }
        }
        // SerializeDrives writes nothing for an empty list, so with no qualifying drives no file
        // is created.
        SerializeDrives();
    }

    /// <summary>
    /// True only when the file exists and yields a non-null container. A read error is logged and
    /// gives false, which makes the caller rebuild the baseline.
    /// </summary>
    private bool DeserializeDrives()
    {
        if (File.Exists(_smartDataFilePath))
        {
            try
            {
                _driveContainer = SerializationHelper.JsonDeserializeFromFile<DriveContainer>(_smartDataFilePath);
                return _driveContainer != null;
            }
            catch (Exception e)
            {
                _log?.Error("Error while deserializing DriveContainer", e);
            }
        }
        return false;
    }

    /// <summary>
    /// Skips writing when there is nothing to store. Write errors are logged and the in-memory
    /// baseline is kept.
    /// </summary>
    private void SerializeDrives()
    {
        if (_driveContainer?.Drives is null || _driveContainer.Drives.Count == 0)
        {
            return;
        }
        try
        {
            SerializationHelper.JsonSerializeToFile(_driveContainer, _smartDataFilePath);
        }
        catch (Exception e)
        {
            _log?.Error("Error while serializing DriveContainer", e);
        }
    }
}
