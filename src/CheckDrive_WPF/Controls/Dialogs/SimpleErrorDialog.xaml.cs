/*
 * Error dialog about one SMART value on a drive. Setting ErrorValueName fills the title and a
 * localized explanation, ErrorDrive fills the header, and IsErrorCritical is only stored and
 * announced. Ignoring returns Accept. Closing, or starting CheckDrive by relaunching the running
 * executable, returns Cancel.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using Controller.SmartData;
using AbSettings;

namespace CheckDrive_WPF.Controls.Dialogs
{
    public partial class SimpleErrorDialog : ShadowedDialog, INotifyPropertyChanged
    {
        private Drive _errorDrive;
        private string _errorValueName;
        private bool _isErrorCritical;

        /// <summary>
        /// The setter writes straight into named controls, so it only works after
        /// InitializeComponent, which the constructor runs. Names other than the four listed get
        /// the unknown-error text, while the title still shows the raw name.
        /// </summary>
        public string ErrorValueName
        {
            get { return _errorValueName; }
            set {
                _errorValueName = value;
                ErrorTitle.Text = _errorValueName;
                switch (_errorValueName){
                    case "ReallocatedSectorCount" :
                        ErrorSubText.Text = C.L.Guard_Error_ReallocatedSectorCount;
                        break;
                    case "ReportedUncorrectableErrors":
                        ErrorSubText.Text = C.L.Guard_Error_ReportedUncorrectableErrors;
                        break;
                    case "CurrentPendingSectorCount":
                        ErrorSubText.Text = C.L.Guard_Error_CurrentPendingSectorCount;
                        break;
                    case "ReadErrorRate":
                        ErrorSubText.Text = C.L.Guard_Error_ReadErrorRate;
                        break;
                    default :
                        ErrorSubText.Text = C.L.Guard_Error_UnknownError;
                        break;
                }
                OnPropertyChanged("ErrorValueName");
            }
        }

        public bool IsErrorCritical
        {
            get { return _isErrorCritical; }
            set { 
                _isErrorCritical = value;
                OnPropertyChanged("IsErrorCritical");
            }
        }

        public Drive ErrorDrive
        {
            get { return _errorDrive; }
            set
            {
                _errorDrive = value;
                // A null drive gives the generic error title; otherwise the drive name is
                // formatted into the localized text.
                DialogHeader.Title = value != null ? string.Format(C.L.ErrorOnDrive, ErrorDrive.Name) : C.L.Error;
                OnPropertyChanged("ErrorDrive");
            }
        }

        public SimpleErrorDialog()
        {
            InitializeComponent();
        }

        private void CloseLink_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            Cancel();
        }

        /// <summary>
        /// The dialog is cancelled whether or not the launch succeeds, so the caller cannot tell
        /// this choice from closing.
        /// </summary>
        private void StartCheckDriveLink_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            G.log("Starting CheckDrive from BackgroundGuard");
            try
            {
                Process.Start(Process.GetCurrentProcess().MainModule.FileName);
            }
            catch (System.Exception){
                Cancel();
            }
            Cancel();
        }

        /// <summary>
        /// Accept is the only result that signals the user chose to ignore the error.
        /// </summary>
        private void IgnoreErrorLink_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            Accept();
        }

        /// <summary>
        /// Raised by this class itself, since the dialog is not a BaseViewModel.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only when a handler is attached; bindings on this dialog rely on these
        /// notifications.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
