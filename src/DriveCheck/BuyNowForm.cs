/*
 * Shows a modal dialog that asks the user for a tip and, on the yes choice, opens a shop page in
 * the browser. ShowIfNecessary builds the form, has InitLanguage pick the language, link, price
 * text and tip image, and then shows the dialog. InitLanguage runs before the dialog opens, so any
 * setting it finds missing throws out of ShowIfNecessary and the dialog never appears. The yes
 * handler reads the buyURL that InitLanguage stored.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using AlbeLix.Internet;
using DriveCheck.Properties;
using Vista_Api;

namespace DriveCheck
{
    public partial class BuyNowForm : Form
    {
        private string buyURL_de = "http://www.shop.example/buy/go.php?t=50";
        private string buyURL_en = "http://www.shop.example/buy/go.php?t=51";
        /// <summary>
        /// Stays empty until InitLanguage sets it from the settings. The yes handler treats empty
        /// as "use buyURL_en".
        /// </summary>
        private string buyURL = "";
        /// <summary>
        /// Kontruktor
        /// </summary>
        public BuyNowForm()
        {
            InitializeComponent();
            // Replaces the title set in InitializeComponent.
            Text = VersionManager.ProgrammTitle;
        }


        /// <summary>
        /// Zeigt das Bittekaufmich-Form an
        /// </summary>
        public static bool ShowIfNecessary()
        {
            // Whatever the settings say, the dialog is shown and true is returned. The call order
            // matters: InitLanguage sets the texts before ShowDialog blocks.
            BuyNowForm form = new BuyNowForm();
            form.InitLanguage();
            form.ShowDialog();
            return true;
        }


        /// <summary>
        /// Kein Trinkgeld, schließen
        /// </summary>
        private void commandLink2_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// OK, Trinkgeld geben 
        /// </summary>
        private void commandLink1_Click(object sender, System.EventArgs e)
        {
            // Empty only if InitLanguage never stored a link. In that case the fixed English link
            // is used.
            if (String.IsNullOrEmpty(buyURL))
            {
                // If InternetTools.OpenURL throws any exception, the same URL is handed to
                // Process.Start. Both branches close the dialog afterwards.
                try
                {
                    InternetTools.OpenURL(buyURL_en);
                }
                catch (Exception)
                {
                    Process.Start(buyURL_en);
                }
            }
            else
            {
                try
                {
                    InternetTools.OpenURL(buyURL);
                }
                catch (Exception)
                {
                    Process.Start(buyURL);
                }
            }
            Close();
        }

        /// <summary>
        /// Lokalisierung des Formulars
        /// </summary>
        private void InitLanguage()
        {
            // Anhand der installierten Sprache werden alle sichtbaren Elemente gesetzt
            if (Program.language.LanguageCultureName.Equals("DE", StringComparison.OrdinalIgnoreCase))
            {
                // The German branch accepts only TipType 0 or 1. Null or any other value throws
                // before any text is set.
                if (VersionManager.TipType == null || (VersionManager.TipType != 0 && VersionManager.TipType != 1))
                {
                    throw new ApplicationException("TipType not set");
                }
                if (VersionManager.TipType == 0)
                {
                    if (!String.IsNullOrEmpty(Settings.Default.BuyLink_de1))
                    {
                        buyURL = Settings.Default.BuyLink_de1;
                        // The price text fills the {0} placeholder of "buy.yes.desc": "10,-" for
                        // TipType 0 and "9,90" for TipType 1.
                        commandLink1.Description = String.Format(Program.language.GetEntry("buy.yes.desc"), "10,-");
                    }
                    else
                    
                        throw new ApplicationException("BuyLink_de1 misses in Settings!");
                }
                else 
                {
                    if (!String.IsNullOrEmpty(Settings.Default.BuyLink_de2))
                    {
                        buyURL = Settings.Default.BuyLink_de2;
                        commandLink1.Description = String.Format(Program.language.GetEntry("buy.yes.desc"), "9,90");
                    }
                    else
                        throw new ApplicationException("BuyLink_de2 misses in Settings!");
                }
                
                tipImage_EN.Visible = false;
                tipImage_DE.Visible = true;
            }
            else
            {
                // Every culture name other than "DE" takes the English link and the price "10,00".
                // An empty BuyLink_en throws.
                if (!String.IsNullOrEmpty(Settings.Default.BuyLink_en))
                {
                    buyURL = Settings.Default.BuyLink_en;
                    commandLink1.Description = String.Format(Program.language.GetEntry("buy.yes.desc"), "10,00");
                }
                else
                    throw new ApplicationException("BuyLink_en misses in Settings!");
                
                tipImage_EN.Visible = true;
                tipImage_DE.Visible = false;
            }
            lblMain.Text = Program.language.GetEntry("buy.main");
            commandLink1.Text = Program.language.GetEntry("buy.yes");
            commandLink2.Text = Program.language.GetEntry("buy.no");
        }
    }
}
