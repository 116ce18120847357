/*
 * Keeps an observable list of drive view models in step with drive messages from a message hub,
 * and runs scheduled disk scans over their partitions. The constructor subscribes to
 * initialization and update messages. Both handlers run their work on the dispatcher, build or
 * reconcile the list by PNP device id, and then publish a finished message. Updates refresh each
 * matched drive and merge its SMART attributes, deriving a temperature from them. Scheduled scans
 * walk drives and partitions in letter order, scan one partition at a time, and map each exit code
 * to a notification and a last-scanned timestamp.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Threading;
using AbLog.Commons.Interfaces;
using AlbeLix.ViewModels;
using CheckDrive.Interfaces;
using CheckDrive.Model.Enums;
using CheckDrive.Model.Messages;
using CheckDrive.Model.Scan;
using Controller.SmartData;
using Easy.MessageHub;

namespace CheckDrive.ViewModel.ViewModels
{
    public class ControllerDriveViewModel : BaseViewModel
    {
        #region Private Properties

        private readonly IAbLog _log;
        private readonly IMessageHub _messageHub;
        private readonly IScanService _scanService;
        /// <summary>
        /// Both message handlers change DriveViewModels only through a synchronous Invoke on this
        /// dispatcher, so the publishing thread waits until the list has been changed.
        /// </summary>
        private readonly Dispatcher _dispatcher;

        /// <summary>
        /// Builds one view model per drive; both the initialization path and the add pass of the
        /// update path use it.
        /// </summary>
        private readonly Func<Drive, DriveViewModel> _driveFactory;
        private readonly Func<SmartAttribute, SmartAttributeViewModel> _smartAttributeFactory;

        #endregion

        #region Public Properties

        /// <summary>
        /// This is a public readonly field rather than a property. The reference never changes, and
        /// its contents change only inside the dispatcher callbacks below.
        /// </summary>
        public readonly ObservableCollection<DriveViewModel> DriveViewModels = new();

        #endregion

        public ControllerDriveViewModel(IAbLog log,
                                        IMessageHub messageHub, 
                                        IScanService scanService,
                                        Dispatcher dispatcher,
                                        Func<Drive, DriveViewModel> driveFactory,
                                        Func<SmartAttribute, SmartAttributeViewModel> smartAttributeFactory)
        {
            _log = log;
            _messageHub = messageHub;
            _dispatcher = dispatcher;
            _scanService = scanService;

            _driveFactory = driveFactory;
            _smartAttributeFactory = smartAttributeFactory;

            // Subscribing comes after every field is assigned, so a handler that runs at any point
            // finds the hub, dispatcher, service and factories already in place.
            SubscribeToMessages();
        }

        #region Public Funtions

        /// <summary>
        /// Scans every partition of every listed drive in sequence and reports each result through
        /// OnScheduleScanFinished.
        /// </summary>
        public async Task StartScheduledScan()
        {
            _log?.Info($"Start scheduled scan of all drives");

            // Drives are ordered by their letter string and partitions by letter, so the scans run
            // in a stable order and do not follow the order in which drives were added.
            foreach (var driveViewModel in DriveViewModels.OrderBy(x => x.DriveLetters))
            {
                foreach (var drivePartitionViewModel in driveViewModel.DrivePartitionViewModels.OrderBy(x => x.Letter))
                {
                    var tcs = new TaskCompletionSource<bool>();

                    _log?.Info($"Start scheduled batch scan for drive: {drivePartitionViewModel.Letter}");

                    var sc = new ScanConfiguration(drivePartitionViewModel, ScanType.Scheduled, false, false);
                    // Each scan is awaited before the next one starts, so only one partition is
                    // scanned at a time.
                    var result = await _scanService.Scan(sc);

                    // OnScheduleScanFinished runs synchronously here, and its result is stored
                    // before the await below. That await therefore completes at once, and the loop
                    // moves on whether the result is true or false.
                    tcs.SetResult(OnScheduleScanFinished(sc, result));
                    await tcs.Task.ConfigureAwait(false);
                }
            }
        }

        #endregion

        #region Private Functions

        private void SubscribeToMessages()
        {
            _messageHub.Subscribe<DriveInitializationReady>(DrivesInitialized);
            _messageHub.Subscribe<DriveUpdateReady>(DrivesUpdated);
        }

        /// <summary>
        /// Fills DriveViewModels from the initialization message, logging a detailed dump of each
        /// drive as it goes.
        /// </summary>
        private void DrivesInitialized(DriveInitializationReady msg)
        {
            _dispatcher.Invoke(() =>
            {
                try
                {
                    foreach (var d in msg.Drives)
                    {
                        // Null entries are skipped so that one missing drive does not stop the
                        // rest of the batch.
                        if (d is null)
                        {
                            _log?.Info("Drive is not set.");
                            continue;
                        }

                        // Zero-size drives are never shown. The update path applies the same rule
                        // when it adds new drives.
                        if(d.Size == 0)
                        {
                            _log?.Info($"Skipping drive {d.Name} (Size: {d.Size}, SSD: {d.IsSSD})");
                            continue;
                        }

                        var driveViewModel = _driveFactory(d);

                        // This inner catch only covers building the log text, so a bad property
                        // value still lets the Add call further down run and the drive is still
                        // listed.
                        try
                        {
                            var infoText = new StringBuilder();

                            infoText.AppendLine("");
                            infoText.AppendLine("----------DRIVE START----------");

                            infoText.AppendLine($"Drive {driveViewModel.ProductName}");
                            infoText.AppendLine($"Drive-PercentageFreeSpace: {driveViewModel.PercentageFreeSpace.ToString()}");
                            infoText.AppendLine($"Drive-PercentageUsedSpace: {driveViewModel.PercentageUsedSpace.ToString()}");
                            infoText.AppendLine($"Drive-IntegerFreeSpace: {driveViewModel.FreeSpace.ToString()}");
                            infoText.AppendLine("Drive-SmartDatas:");

                            if (driveViewModel.SmartAttributeViewModels.Count > 0)
                            {
                                foreach (SmartAttributeViewModel smartAttribute in driveViewModel.SmartAttributeViewModels)
                                {
                                    // Attributes named Undefined are left out of the dump, in line
                                    // with UpdateSmartAttributes, which skips the Undefined type.
                                    if (smartAttribute.Name.Equals("Undefined"))
                                        continue;

                                    infoText.AppendLine($"Name: {smartAttribute.Name}");
                                    infoText.AppendLine($"Id: {smartAttribute.Id.ToString()}");
                                    infoText.AppendLine($"Value: {smartAttribute.ValueString}");
                                    infoText.AppendLine($"RawValue: {smartAttribute.RawValue}");
                                    infoText.AppendLine($"HexId: {smartAttribute.HexId}");
                                    infoText.AppendLine($"Status: {smartAttribute.Status.ToString()}");
                                    infoText.AppendLine($"Threshold: {smartAttribute.Threshold.ToString()}");
                                }
                            }
                            else
                            {
                                infoText.AppendLine($"No smartdata for this drive available / maybe usb device.");
                            }

                            infoText.AppendLine($"Drive-FileSystems: {driveViewModel.FileSystems}");
                            infoText.AppendLine($"Drive-NumberOfPartitions: {driveViewModel.TotalPartitions.ToString()}");
                            infoText.AppendLine($"Drive-Temperature: {driveViewModel.Temperature.ToString()}");
                            infoText.AppendLine($"Drive-DriveCapacity: {driveViewModel.DriveCapacity.ToString()}");
                            infoText.AppendLine($"Drive-ProductName: {driveViewModel.ProductName}");
                            infoText.AppendLine($"Drive-DriveLetters: {driveViewModel.DriveLetters}");
                            infoText.AppendLine($"Drive-IsSsd: {driveViewModel.IsSsd.ToString()}");
                            infoText.AppendLine($"Drive-Life: {driveViewModel.Life.ToString()}");

                            // The disk details come from the raw drive's logical disks, not from
                            // the view model.
                            foreach (var logicalDisk in d.LogicalDisks)
                            {
                                infoText.AppendLine("----------DISK START----------");

                                infoText.AppendLine($"Found disk: {logicalDisk.Name}");
                                infoText.AppendLine($"Label: {logicalDisk.Label}");
                                infoText.AppendLine($"DeviceID: {logicalDisk.DeviceID}");
                                infoText.AppendLine($"FreeSpace: {logicalDisk.FreeSpace.ToString()}");
                                infoText.AppendLine($"Size: {logicalDisk.Size.ToString()}");
                                infoText.AppendLine($"DriveType: {logicalDisk.DriveType.ToString()}");
                                infoText.AppendLine($"MediaType: {logicalDisk.MediaType.ToString()}");

                                infoText.AppendLine("----------DISK END----------");
                            }

                            infoText.AppendLine("----------DRIVE END----------");
                            _log?.Info(infoText.ToString());
                        }
                        catch (Exception exception)
                        {
                            _log?.Info($"Info could not be printed, maybe one of the values is not properly set: {exception.Message}");
                        }

                        DriveViewModels.Add(driveViewModel);
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the factory or from Add ends the loop, so the remaining
                    // drives are not added. The finally block still runs.
                    _log?.Error($"Error while initializing DriveViewModels", ex);
                }
                finally
                {
                    // The finished message is published only when not in scheduled scan mode. The
                    // update handler, by contrast, always publishes its finished message.
                    if (!App.ScheduledScanMode)
                        _messageHub.Publish(new DriveInitializationFinished());
                }
            });
        }

        /// <summary>
        /// Reconciles DriveViewModels with the message in three passes, matching on PNP device id:
        /// it removes missing drives, updates the ones still present, and adds new ones.
        /// </summary>
        private void DrivesUpdated(DriveUpdateReady msg)
        {
            _dispatcher.Invoke(() =>
            {
                try
                {
                    // Removal compares each view model's PNP device id with those of the drives in
                    // the message, as the update and add passes below do; two disks of one model
                    // share a name.
                    var vmToDelete = DriveViewModels.Where(x => !msg.Drives.Any(y => y.PNPDeviceID == x.PnpDeviceId)).ToList();

                    //Remove old partitions
                    foreach (var driveViewModel in vmToDelete)
                    {
                        // Removal walks the ToList snapshot, because removing items from the
                        // collection while enumerating that same collection would throw.
                        DriveViewModels.Remove(driveViewModel);
                    }

                    foreach (var vm in DriveViewModels)
                    {
                        // If several drives in the message share an id, only the first one is used
                        // to update the view model.
                        var matchingDrive = msg.Drives.FirstOrDefault(x => x.PNPDeviceID.Equals(vm.PnpDeviceId));

                        if (matchingDrive is null)
                            continue;

                        vm.UpdateDrive(matchingDrive);

                        //Update SmartAttributes
                        UpdateSmartAttributes(matchingDrive, vm);
                    }

                    // The filter checks DriveViewModels again for each drive, as it is evaluated
                    // lazily. If a new id appears twice in one message, the first copy is added
                    // and the second is then seen as existing and skipped.
                    foreach (var drive in msg.Drives.Where(x => !DriveViewModels.Any(y => y.PnpDeviceId.Equals(x.PNPDeviceID))))
                    {
                        if (drive.Size == 0)
                        {
                            _log?.Info($"Skipping drive {drive.Name} (Size: {drive.Size}, SSD: {drive.IsSSD})");
                            continue;
                        }

                        _log?.Debug($"Creating new DriveViewModel from Drive '{drive.Name}'");

                        DriveViewModels.Add(_driveFactory(drive));
                    }
                }
                catch (Exception ex)
                {
                    _log?.Error($"Error while updating DriveViewModels", ex);
                }
                finally
                {
                    // Published even after an exception, so listeners always hear that the update
                    // ended.
                    _messageHub.Publish(new DriveUpdateFinished());
                }
            });
        }

        /// <summary>
        /// Merges the drive's SMART attributes into the view model by Id and recomputes
        /// Temperature, using int.MinValue to mean that no temperature is known.
        /// </summary>
        private void UpdateSmartAttributes(Drive drive, DriveViewModel currentDriveViewModel)
        {
            // If either collection is null, no attributes are touched and the temperature falls
            // back to the sentinel.
            if(drive.SmartAttributes != null && (currentDriveViewModel.SmartAttributeViewModels is not null))
            {
                // The reset means a temperature appears only if this pass finds a readable one. A
                // value left over from an earlier update never survives.
                currentDriveViewModel.Temperature = int.MinValue;

                // Attributes of type Undefined are never updated or added to the view model.
                foreach (var attribute in drive.SmartAttributes.Where(x => !x.Type.Equals(SmartAttributeType.Undefined)))
                {
                    // Matching is by Id. An attribute with no match is created through the factory
                    // rather than updated.
                    var currentSmartAttribute = currentDriveViewModel.SmartAttributeViewModels.FirstOrDefault(x => x.Id.Equals(attribute.Id));

                    if(currentSmartAttribute is not null)
                    {
                        _log?.Debug($"Updating smart attribute '{attribute.HexId}' for drive '{currentDriveViewModel.ProductName}'");
                        currentSmartAttribute.UpdateSmartAttribute(attribute);
                    }
                    else
                    {
                        _log?.Debug($"Creating new smart attribute '{attribute.HexId}' for drive '{currentDriveViewModel.ProductName}'");

                        currentDriveViewModel.SmartAttributeViewModels.Add(_smartAttributeFactory(attribute));
                    }

                    // Temperature always wins over airflow. With the attributes
                    // [AirflowTemperature "35", Temperature "40"], the airflow reading sets 35 and
                    // the Temperature reading then overwrites it with 40.
                    if ((SmartAttributeType)attribute.Id == SmartAttributeType.Temperature)
                    {
                        if (int.TryParse(attribute.RawValue, out var temperature))
                        {
                            currentDriveViewModel.Temperature = temperature;
                        }
                        else
                        {
                            _log?.Warn($"Could not convert raw temperature value ({attribute.RawValue})");
                        }
                    }

                    // Airflow is used only while no temperature has been set. With [Temperature
                    // "abc", AirflowTemperature "35"], the parse fails and leaves the sentinel, so
                    // the airflow reading gives 35.
                    if (currentDriveViewModel.Temperature.Equals(Int32.MinValue))
                    {
                        if ((SmartAttributeType)attribute.Id == SmartAttributeType.AirflowTemperature)
                        {
                            if (int.TryParse(attribute.RawValue, out var airflowTemperature))
                            {
                                currentDriveViewModel.Temperature = airflowTemperature;
                            }
                            else
                            {
                                _log?.Warn($"Could not convert raw airflow temperature value ({attribute.RawValue})");
                            }
                        }
                    }
                }
            }
            else
            {
                currentDriveViewModel.Temperature = int.MinValue;
            }

            // Filtering and the view source refresh run in both branches, so the displayed
            // attributes match the state just written.
            currentDriveViewModel.FilterSmartData();
            currentDriveViewModel.UpdateSmartAttributeViewSource();
        }

        /// <summary>
        /// Maps a scan's exit code to a notification and records a last-scanned time for codes 0,
        /// 1, 2 and any unlisted code. It returns false only for code 3.
        /// </summary>
        private bool OnScheduleScanFinished(ScanConfiguration sc, (int exitCode, string scanLogPath) result)
        {
            var exitCode = result.exitCode;

            _log?.Info($"Scheduled scan finished for {sc.DrivePartitionViewModel.LetterString} ({exitCode}) ({result.scanLogPath})");

            switch (exitCode)
            {
                //no problems
                case 0:
                    _messageHub.Publish(new ShowNotification(NotificationType.NoErrors, sc.DrivePartitionViewModel));
                    _scanService.SetLastScannedDateTime(sc.DrivePartitionViewModel);
                    break;

                //Problems found
                case 1:
                case 2:
                    _messageHub.Publish(new ShowNotification(NotificationType.ErrorsFoundAndFixed, sc.DrivePartitionViewModel));
                    _scanService.SetLastScannedDateTime(sc.DrivePartitionViewModel);
                    break;

                //Problems could not be fixed
                case 3:
                    _messageHub.Publish(new ShowNotification(NotificationType.Errors, sc.DrivePartitionViewModel));
                    // Code 3 publishes an error notification but does not record a scan date, so
                    // the partition still counts as not successfully scanned.
                    return false;

                //Error while scanning
                case -1:
                    // Code -1 publishes nothing, records nothing and still returns true.
                    break;

                //Default
                default:
                    // Any other code, for example 5, is treated like 0: it publishes NoErrors and
                    // records the scan date.
                    _messageHub.Publish(new ShowNotification(NotificationType.NoErrors, sc.DrivePartitionViewModel));
                    _scanService.SetLastScannedDateTime(sc.DrivePartitionViewModel);
                    break;
            }

            return true;
        }

        #endregion
    }
}
