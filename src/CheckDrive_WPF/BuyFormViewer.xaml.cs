/*
 * Shows a localized prompt offering to buy the program: the constructor fills titles and text from
 * the language strings, and the two mouse handlers either open the purchase link for the current
 * language or just close the window.
 */
using System;
using AbGui;
using AbSettings;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace CheckDrive_WPF
{
    /// <summary>
    /// Interaktionslogik für BuyFormViewer.xaml
    /// </summary>
    public partial class BuyFormViewer : AbGui.ShadowedWindow
    {
        public BuyFormViewer()
        {
            this.InitializeComponent();
            
            m_yes.Title = C.L.Buy_YesTitle;
            m_infoText.Text = C.L.Buy_InfoText;

            m_no.Title = C.L.Buy_NoTitle;

            m_header.MainWindow = this;

            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            if (CheckDrive_WPF.Language.IsGermanStatic())
            {
                // Changing Image if Language is German.
                BitmapImage personImage = new BitmapImage();
                // BeginInit and EndInit bracket the UriSource assignment so the bitmap loads with
                // that source already set.
                personImage.BeginInit();
                personImage.UriSource = new Uri("pack://application:,,,/AbGui;component/Images/max_v2.png");
                personImage.EndInit();
                imagePerson.Source = personImage;
            }
        }


        /// <summary>
        /// Picks the German or English link from settings, starts it, then closes the window either
        /// way.
        /// </summary>
        private void m_yes_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (C.L.IsGerman())
            {
                AbGui.Helper.CreateProcess(G.S.BuyLink_de);
            }
            else
            {
                AbGui.Helper.CreateProcess(G.S.BuyLink_en);
            }

            this.Close();
        }

        private void m_no_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }


    }
}
