using System.Collections.ObjectModel;
using System.Windows;
using AbSettings;
using CheckDrive_WPF.Controls.Dialogs.SmartData;


namespace CheckDrive_WPF.Controls.Dialogs
{
    using CheckDrive_WPF.Controls.Dialogs.SmartData;

    public partial class SmartDataDialog : ShadowedDialog
    {
        /// <summary>
        /// Stays null-free only because the constructor always assigns it; the view model itself
        /// may end up empty.
        /// </summary>
        private readonly SmartDataDialogViewModel model;

        public SmartDataDialog(Controller.LogicalDisk disk)
        {
            InitializeComponent();

            model = new SmartDataDialogViewModel(disk);
            DataContext = model;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// Rates each known SMART attribute of the disk's drive as Good, Negative or Bad for
        /// display.
        /// </summary>
        public class SmartDataDialogViewModel : ViewModelBase
        {
            private ObservableCollection<SimpleSmartDataEntry> _smartDataAttributes = new ObservableCollection<SimpleSmartDataEntry>();
            private Controller.Drive _drive;
            private Controller.LogicalDisk _disk;

            public ObservableCollection<SimpleSmartDataEntry> SmartDataAttributes
            {
                get { return _smartDataAttributes; }
                set
                {
                    _smartDataAttributes = value;
                    InvokePropertyChanged("SmartDataAttributes");
                }
            }

            public Controller.Drive Drive
            {
                get { return _drive; }
                set
                {
                    _drive = value;
                    InvokePropertyChanged("Drive");
                }
            }

            public Controller.LogicalDisk Disk
            {
                get { return _disk; }
                set
                {
                    _disk = value;
                    InvokePropertyChanged("Disk");
                }
            }

            public SmartDataDialogViewModel(Controller.LogicalDisk disk)
            {
                // A missing disk, drive or attribute list, or an empty list, leaves the list empty
                // and Drive and Disk unset; the failure is only logged.
                if (disk == null || disk.Drive == null || disk.Drive.SmartAttributes == null || disk.Drive.SmartAttributes.Count == 0)
                {
                    G.log("Could not initialize SmartDataDialog");
                    return;
                }

                Drive = disk.Drive;
                Disk = disk;

                SmartDataAttributes.Clear();
                SmartState state = SmartState.Good;
                foreach (var attribute in Drive.SmartAttributes)
                {
                    // Only these five names are listed, matched exactly and case-sensitively; any
                    // other attribute is skipped.
                    switch (attribute.Name)
                    {
                        // Listed as Good whatever its value.
                        case "ReadErrorRate":
                            state = SmartState.Good;
                            SmartDataAttributes.Add(new SimpleSmartDataEntry(disk, attribute.Name, state));
                            continue;
                        case "ThroughputPerformance":
                            // Lower is worse: below 50 is Bad, 50 to 99 is Negative, so a value of
                            // 75 rates Negative.
                            if (attribute.Value < 50)
                            {
                                state = SmartState.Bad;
                            }
                            else if (attribute.Value < 100)
                            {
                                state = SmartState.Negative;
                            }
                            SmartDataAttributes.Add(new SimpleSmartDataEntry(disk, attribute.Name, state));
                            continue;
                        case "SpinUpTime":
                            // Higher is worse: above 250 is Bad, 201 to 250 is Negative, so 220
                            // rates Negative.
                            if (attribute.Value > 250)
                            {
                                state = SmartState.Bad;
                            }
                            else if (attribute.Value > 200)
                            {
                                state = SmartState.Negative;
                            }
                            SmartDataAttributes.Add(new SimpleSmartDataEntry(disk, attribute.Name, state));
                            continue;
                        case "ReallocatedSectorsCount":
                            // Above 200 is Bad and 101 to 200 is Negative, so 150 rates Negative.
                            if (attribute.Value > 200)
                            {
                                state = SmartState.Bad;
                            }
                            else if (attribute.Value > 100)
                            {
                                state = SmartState.Negative;
                            }
                            SmartDataAttributes.Add(new SimpleSmartDataEntry(disk, attribute.Name, state));
                            continue;
                        case "SeekErrorRate":
                            // Same limits as ReallocatedSectorsCount: above 200 Bad, 101 to 200
                            // Negative.
                            if (attribute.Value > 200)
                            {
                                state = SmartState.Bad;
                            }
                            else if (attribute.Value > 100)
                            {
                                state = SmartState.Negative;
                            }
                            SmartDataAttributes.Add(new SimpleSmartDataEntry(disk, attribute.Name, state));
                            continue;
                    }
                }
            }
        }
    }
}
