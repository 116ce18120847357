/*
 * Shows a tip window centred on its owner: the Yes button opens a web link and then closes the
 * window, while the No button only closes it.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using AbGui;

namespace CheckDrive_WPF
{
    public partial class TipScreen
    {
        public TipScreen()
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // For a German UI, the person image is replaced by a bitmap loaded from the AbGui
            // assembly's resources.
            if(CheckDrive_WPF.Language.IsGermanStatic())
            {
                BitmapImage src = new BitmapImage();
                src.BeginInit();

                src.UriSource = new Uri("pack://application:,,,/AbGui;component/Images/tomas_v2.png", UriKind.Absolute);
                src.EndInit();

                ImagePerson.Source = src;
            }
        }

        private void m_yes_MouseDown(object sender, RoutedEventArgs e)
        {
            AbGui.Helper.CreateProcess("https://go.vendor.example/windows-in-app-buy-donation-generic-chk-w");
            Close();
        }

        private void m_no_MouseDown(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
