/*
 * A WPF control that shows the project README and offers buttons that exercise shared helpers:
 * notification balloons, custom message boxes, language-file generation and refitting, update
 * searches and the buy window. Its view model exposes only the README text, loaded once in the
 * constructor. Every other handler builds its popup or dialog when clicked and hands it to C.N or
 * IMessageBox. Language files go out through generate_lang_files_click and come back through
 * copy_changes_back_Click, which runs an external writer over the edited files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AbGui;
using AbGui.Commands;
using AbGui.Controls.NotifyIcon;
using AbGui.InternalMessageBox;
using AbGui.Notification;
using AbGui.NotifyIcon;
using AbSettings;
using AlbeLix.ViewModels;
using AbSettingsKeeper;
using ThreadPool = System.Threading.ThreadPool;

namespace CheckDrive_WPF.Controls
{
    public partial class Overview
    {
        private FormSwitcher m_formSwitcher;

        /// <summary>
        /// View model whose ReadMeText setter raises a change notification on every assignment,
        /// even when the value is unchanged.
        /// </summary>
        internal class OverviewModel : BaseViewModel
        {
            private string _readMeText;

            public string ReadMeText
            {
                get { return _readMeText; }
                set
                {
                    _readMeText = value;
                    InvokePropertyChanged("ReadMeText");
                }
            }
        }

        public Overview()
        {
            InitializeComponent();

            OverviewModel omodel = new OverviewModel();

            DataContext = omodel;

            // Fallback text kept if reading fails; the catch takes any exception, so a missing or
            // locked file never stops the control from loading.
            string text = "No README.txt found!";
            try
            {
                // The README is looked up two directories above the application directory, e.g. an
                // app directory C:\proj\bin\Debug gives C:\proj\README.md.
                text = File.ReadAllText(Directory.GetParent(G.GetAppDirectory()).Parent.FullName + "\\README.md", Encoding.UTF8);
            }
            catch (Exception exc) { }

            omodel.ReadMeText = text;
        }

        private void copy_changes_back_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult res = MessageBox.Show("Use the changed default.lang and de.lang to put changes into Language.cs?", "Refit Language.cs file?", MessageBoxButton.YesNo);
            if (res == MessageBoxResult.Yes)
            {
                string languageFileWriterExe = Directory.GetParent(G.GetAppDirectory()).Parent.FullName + "\\lang\\LanguageFileWriter.exe";

                // Process.Start does not wait for the writer, so the Done message can appear
                // before it has finished.
                Process.Start(languageFileWriterExe);

                MessageBox.Show("Done. \n\nReload Language.cs if Visual Studio asks you. When you have rebuilt the project the header should be different..", "Done refitting Language.cs", MessageBoxButton.OK);
            }
        }

        private void notifybutton1_Click(object sender, RoutedEventArgs e)
        {
            DefaultNotificationPopup popup = new DefaultNotificationPopup();

            C.N.Balloon(popup);
        }

        private void buttonLanguage_Click(object sender, RoutedEventArgs e)
        {
            DefaultNotificationPopup popup = new DefaultNotificationPopup();

            // Unlike notifybutton1, this balloon gets a model with the language-file image and
            // text, and its main button is hidden.
            BalloonModel model = new BalloonModel();
            model.ImageSourcePath = "pack://application:,,,/AbGui;component/Images/de.lang.png";
            model.Text = AbApi.LanguageStrings.Instance.LanguageFileUpdated;
            model.IsMainButtonVisible = false;

            popup.DataContext = model;

            C.N.Balloon(popup);
        }

        private void notifybutton2_Click(object sender, RoutedEventArgs e)
        {
            // Every setting whose key starts with the ignore prefix is collected, so a manual
            // update search clears all earlier ignores before calling the API.
            List<SettingEntry> ignoredVersion = G.Sk.GetEntriesThatStartWith("IgnoreNotification.Version");

            if (ignoredVersion.Count > 0)
            {
                MessageBox.Show("You ignored Updates before, these are now unignored as you clicked on search update");
                foreach (SettingEntry entry in ignoredVersion)
                {
                    G.Sk.RemoveEntry(entry);
                }
            }

            // The API call runs on a thread-pool thread, so the click handler returns at once
            // instead of holding the UI thread.
            ThreadPool.QueueUserWorkItem(param0 =>
            {
                new AbApi.AbApiCall().Call(false);
            });
        }

        private void OnSocialPopupClick(object sender, RoutedEventArgs e)
        {
            // Turns the running counter into a countdown shown as 4 down to 1, with 5 in place of
            // 0: counter 7 gives count 2 and "2 to go", while counter 4 gives count 4, toGo 0,
            // shown as "5 to go".
            int counter = C.IncrementDownloadCounter();
            int count = counter % 5;
            int toGo = 4 - count;
            if (toGo == 0)
            {
                toGo = 5;
            }

            this.buttonSocial.Content = toGo.ToString() + " to go";
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            G.log("Putting out a connection problem balloon");
            // The balloon's command calls C.N.CloseBalloon before tryagainpressed, so the retry
            // handler runs after the close request.
            NetworkIssuePopup popup = new NetworkIssuePopup(new BalloonModel()
            {
                UniqueIgnoreKey = "NetworkIssue",
                ButtonToolTipText = "Ensure that this program can access the internet, then click here to try again.",
                Text = AbApi.LanguageStrings.Instance.NetworkIssueText,
                ButtonCommand = new DelegateCommand(param0 =>
                {
                    C.N.CloseBalloon();
                    tryagainpressed();
                })
            });

            C.N.Balloon(popup, 20000);
        }

        private void tryagainpressed()
        {
            MessageBox.Show("Try again executed after user reports TryAgain on Popup", "YAY!");
        }

        private void generate_lang_files_click(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("Clicked Button!");

            MessageBoxResult res = MessageBox.Show("Usually, your .lang files are empty. Do you want to generate lang files in your main directory?", "Generate Lang files?", MessageBoxButton.YesNo);
            if (res == MessageBoxResult.Yes)
            {
                Language l = new Language();
                l.WriteLanguageFiles(fromApplication: true);

                MessageBox.Show("de.lang and default.lang have been generated in your main project directory. \n\nPut them in your lang folder anytime to get string from there instead of the Language.cs, which also speeds up loading.", "Generate Lang files?", MessageBoxButton.OK);
            }
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            G.log("Putting out a bug problem balloon");
            try
            {
                // The exception is thrown and caught rather than only constructed, so it carries a
                // stack trace for BugBalloonModel; its message is the header plus 20 numbered
                // lines, 0 through 19.
                StringBuilder b = new StringBuilder("Test eXception");

                for (int i = 0; i < 20; i++)
                {
                    b.AppendLine(i + ": THIS IS A PRETTY LONG STACKTRACE");
                }

                Exception exc = new Exception(b.ToString());
                throw exc;
            }
            catch (Exception exc)
            {
                BugPopup popup = new BugPopup(new BugBalloonModel(exc));

                C.N.Balloon(popup, 20000);
            }
        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {
            DefaultNotificationPopup popup = new DefaultNotificationPopup();

            BalloonModel model = new BalloonModel();
            model.Text = AbApi.LanguageStrings.Instance.RegistrationSuccessfulAppFree;
            model.UniqueIgnoreKey = "registrationsuccessful_appunlocked";
            model.IsMainButtonVisible = false;
            model.ImageSourcePath = "pack://application:,,,/AbGui;component/Images/Check-256.png";

            popup.DataContext = model;
            C.N.Balloon(popup, 60000);
        }

        private void button7_Click(object sender, RoutedEventArgs e)
        {
            // The dialogs chain through callbacks: the custom control box opens only after Yes,
            // and its result is read only inside its own callback.
            IMessageBox.Show("Do you want to see a custom MessageBox?",
                             imageType: IMessageBoxImage.Question, buttons: MessageBoxButton.YesNo, readyFunc: result =>
             {
                 if (result == MessageBoxResult.Yes)
                 {
                     IMessageBox.Show(new MessageBoxExampleControl(), MessageBoxButton.OKCancel, result2 =>
                     {
                         if (result2 == MessageBoxResult.OK)
                         {
                             // IMessageBox.Control is cast with as, so any other control type
                             // leaves control null and the fallback text is shown.
                             var control = IMessageBox.Control as MessageBoxExampleControl;
                             var text = "control is null";

                             if (control != null)
                             {
                                 // Checked is a nullable bool, so null and false both read as not
                                 // checked; a null or empty Text is shown as " empty".
                                 text = string.Format("CheckBox was {0}, Text: {1}", (control.Checked.HasValue && control.Checked.Value)
                                        ? "checked" : "not checked", !string.IsNullOrEmpty(control.Text) ? control.Text : " empty");
                             }

                             // The icon URI is built from the running assembly's name, so the Bulb
                             // icon is resolved from whichever assembly contains this code.
                             BitmapImage source = new BitmapImage(new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/Images/Icons/Bulb.ico", UriKind.Absolute));

                             IMessageBox.Show(text, source);
                         }
                     });
                 }
             });
        }

        private void textBoxReadme_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void open_byscreen(object sender, RoutedEventArgs e)
        {
            // Each click makes a new buy window; Show does not wait for it to close.
            Window v = new BuyFormViewer();
            v.Show();
        }
    }
}
