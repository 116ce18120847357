/*
 * Shows a drive's SMART attributes, each with a rating. The constructor builds a view model from
 * the disk and drive and binds it. The view model turns each attribute of five recognized types
 * into a SimpleSmartDataEntry with a SmartState, and other types are left out. Closing cancels the
 * dialog.
 */
using System.Collections.ObjectModel;
using System.Windows;
using AlbeLix.ViewModels;
using AbSettings;
using CheckDrive_WPF.Controls.Dialogs.SmartData;


namespace CheckDrive_WPF.Controls.Dialogs
{
    using CheckDrive_WPF.Controls.Dialogs.SmartData;

    public partial class SmartDataDialog : ShadowedDialog
    {
        private readonly SmartDataDialogViewModel model;

        public SmartDataDialog(Controller.SmartData.LogicalDisk disk, Controller.SmartData.Drive drive)
        {
            InitializeComponent();

            model = new SmartDataDialogViewModel(disk, drive);
            DataContext = model;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Cancel();
        }

        public class SmartDataDialogViewModel : BaseViewModel
        {
            /// <summary>
            /// Created non-null, so bindings see an empty list even when the constructor gives up
            /// early.
            /// </summary>
            private ObservableCollection<SimpleSmartDataEntry> _smartDataAttributes = new ObservableCollection<SimpleSmartDataEntry>();
            private Controller.SmartData.Drive _drive;
            private Controller.SmartData.LogicalDisk _disk;

            public ObservableCollection<SimpleSmartDataEntry> SmartDataAttributes
            {
                get { return _smartDataAttributes; }
                set
                {
                    _smartDataAttributes = value;
                    InvokePropertyChanged("SmartDataAttributes");
                }
            }

            public Controller.SmartData.Drive Drive
            {
                get { return _drive; }
                set
                {
                    _drive = value;
                    InvokePropertyChanged("Drive");
                }
            }

            public Controller.SmartData.LogicalDisk Disk
            {
                get { return _disk; }
                set
                {
                    _disk = value;
                    InvokePropertyChanged("Disk");
                }
            }

            /// <summary>
            /// Missing disk or drive, or a drive without attributes, is logged and leaves Drive and
            /// Disk null and the list empty; the dialog still opens.
            /// </summary>
            public SmartDataDialogViewModel(Controller.SmartData.LogicalDisk disk, Controller.SmartData.Drive drive)
            {
                if (disk == null || drive == null || drive.SmartAttributes == null || drive.SmartAttributes.Count == 0)
                {
                    G.log("Could not initialize SmartDataDialog");
                    return;
                }

                Drive = drive;
                Disk = disk;

                SmartDataAttributes.Clear();
                foreach (var attribute in Drive.SmartAttributes)
                {
                    // Starts at Good; each case can only lower it to Negative or Bad.
                    SmartState state = SmartState.Good;
                    // Types are matched by their enum name; a type not listed falls out of the
                    // switch and adds no entry. Each entry is built from the logical disk, not the
                    // drive.
                    switch (attribute.Type.ToString())
                    {
                        // ReadErrorRate is always rated Good, whatever its value.
                        case "ReadErrorRate":
                            state = SmartState.Good;
                            SmartDataAttributes.Add(new SimpleSmartDataEntry(disk, attribute.Type.ToString(), state));
                            continue;
                        case "ThroughputPerformance":
                            // Lower is worse here: below 50 is Bad, from 50 up to below 100 is
                            // Negative, and 100 or more is Good; a value of 75 gives Negative.
                            if (attribute.Value < 50)
                            {
                                state = SmartState.Bad;
                            }
                            else if (attribute.Value < 100)
                            {
                                state = SmartState.Negative;
                            }
                            SmartDataAttributes.Add(new SimpleSmartDataEntry(disk, attribute.Type.ToString(), state));
                            continue;
                        case "SpinUpTime":
                            // Higher is worse: above 250 is Bad, above 200 up to 250 is Negative,
                            // and 200 or less is Good.
                            if (attribute.Value > 250)
                            {
                                state = SmartState.Bad;
                            }
                            else if (attribute.Value > 200)
                            {
                                state = SmartState.Negative;
                            }
                            SmartDataAttributes.Add(new SimpleSmartDataEntry(disk, attribute.Type.ToString(), state));
                            continue;
                        case "ReallocatedSectorsCount":
                            // Above 200 is Bad and above 100 up to 200 is Negative; 150 gives
                            // Negative. SeekErrorRate below uses the same limits.
                            if (attribute.Value > 200)
                            {
                                state = SmartState.Bad;
                            }
                            else if (attribute.Value > 100)
                            {
                                state = SmartState.Negative;
                            }
                            SmartDataAttributes.Add(new SimpleSmartDataEntry(disk, attribute.Type.ToString(), state));
                            continue;
                        case "SeekErrorRate":
                            if (attribute.Value > 200)
                            {
                                state = SmartState.Bad;
                            }
                            else if (attribute.Value > 100)
                            {
                                state = SmartState.Negative;
                            }
                            SmartDataAttributes.Add(new SimpleSmartDataEntry(disk, attribute.Type.ToString(), state));
                            continue;
                    }
                }
            }
        }
    }
}
