/*
 * Shows three traffic-light boxes for a drive (errors, fragmentation and garbage), rating each
 * red, yellow or green and showing it as a title, a short description, a light image and a
 * tooltip, with all text looked up in the language object. UpdateStrings must run before
 * UpdateStatus or any Update*Box call, because those read the stored language. UpdateStatus also
 * stores the settings keeper that UpdateDriveErrorsBox and SaveErrorStatus read. Each box's
 * buttons either start an installed helper program or open a download address taken from the
 * language entries.
 */
using System;
using System.Windows.Forms;
using AbSettingsKeeper;
using AbFlexTrans;
using AlbeLix.Internet;
using System.IO;
using DriveCheck;
using DriveCheck.Properties;
using log4net;
using System.Drawing;

namespace DriveCheck.Tips
{
    public partial class TipControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Fragmentation age limits in days: under 11 days is green, 11 to 24 days inclusive is
        /// yellow, and anything older stays red.
        /// </summary>
        private const int GREEN_DAYS = 11;
        private const int YELLOW_DAYS = 24;

        private SettingsKeeper abSetKeeper;
        private LanguageInfo language;

        /// <summary>
        /// Drive name handed to DriveInfo in UpdateFragmentationBox. It must be set before that
        /// call, because the DriveInfo constructor runs outside the try block.
        /// </summary>
        public string driveToCheckForFragmentation;

        public TipControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The keeper has to be stored before the three refreshes, since UpdateDriveErrorsBox reads
        /// the field rather than a parameter.
        /// </summary>
        public void UpdateStatus(SettingsKeeper abSetKeeper)
        {
            this.abSetKeeper = abSetKeeper;
            UpdateFragmentationBox();
            UpdateGarbageBox();
            UpdateDriveErrorsBox();
        }

        public TipEnum UpdateFragmentationBox()
        {
            // If JetDrive is installed, only the Start button is enabled. If not, Start is hidden
            // and Download is shown in roughly the same spot. Neither change is reversed here.
            if (StartExternPrograms.IsJetDriveInstalled())
            {
                btnStartJetDrive.Enabled = true;
            }
            else
            {
                btnBuyJetDrive.Visible = true;
                btnStartJetDrive.Visible = false;
            }
            TipEnum status = TipEnum.red;

            DriveInfo info = new DriveInfo(driveToCheckForFragmentation);
            // Drops the last character of the root name, so "C:\" becomes "C:". Together with size
            // and format, this identifies the volume to the schedule store.
            string volName = info.Name.Substring(0, info.Name.Length - 1);
            try
            {
                LoadSaveSchedule sched = new LoadSaveSchedule();
                object lastDefrag = sched.GetLastDefragOfDrive(new VolumeInfoForIdentification(volName, info.TotalSize, info.DriveFormat));
                // With no recorded defrag the status stays red. For example, a defrag 15.5 days
                // ago passes the >= 11 and <= 24 test and gives yellow, while one 30 days ago
                // stays red.
                if (lastDefrag != null)
                {
                    DateTime dt = (DateTime)lastDefrag;
                    TimeSpan timeSinceLastDefrag = DateTime.Now - dt;

                    if (timeSinceLastDefrag.TotalDays < GREEN_DAYS)
                        status = TipEnum.green;
                    else if (timeSinceLastDefrag.TotalDays >= GREEN_DAYS && timeSinceLastDefrag.TotalDays <= YELLOW_DAYS)
                        status = TipEnum.yellow;
                }
            }
            catch
            {
                // Any failure here, including a cast of the stored value, leaves the status red
                // and only logs.
                log.Error("Couldn´t load fragmentation status.");
            }
            // Keys are built from the lower-cased status, for example
            // "DriveCheck.Tip.FragmentationTitle.yellow".
            lblFragmentationTitle.Text = language.GetEntry("DriveCheck.Tip.FragmentationTitle." + status.ToString().ToLower());
            lblFragmentation.Text = language.GetEntry("DriveCheck.Tip.FragmentationShortDesc." + status.ToString().ToLower());
            tipImgFragmentation.TipImageStatus = status;
            SetToolTip(grpFragmentation, "DriveCheck.Tip.Fragmentation", status);

            return status;
        }

        public TipEnum UpdateGarbageBox()
        {
            // When WashAndGo is installed, the Purgatio start button is relabelled and enabled to
            // start it instead, and Purgatio's install state is never checked.
            bool washAndGoInstalled = StartExternPrograms.IsWashAndGoInstalled();
            if (!washAndGoInstalled)
            {
                if (StartExternPrograms.IsPurgatioInstalled())
                {
                    btnStartPurgatio.Enabled = true;
                }
                else
                {
                    btnBuyPurgatio.Visible = true;
                    btnStartPurgatio.Visible = false;
                }
            }
            else
            {
                btnStartPurgatio.Text = language.GetEntry("DriveCheck.StartWashAndGoshort");
                btnStartPurgatio.Enabled = true;
            }
            TipEnum status = TipEnum.red;
            try
            {
                // If the analyzer throws, the garbage box falls back to red.
                status = ConvertWashAndGoStatusToTipEnum(WashAndGoAnalyzer.getStatus());
            }
            catch
            {
                log.Error("Couldn´t load Garbage Status.");
            }
            lblGarbageTitle.Text = language.GetEntry("DriveCheck.Tip.GarbageTitle." + status.ToString().ToLower());
            lblGarbage.Text = language.GetEntry("DriveCheck.Tip.GarbageShortDesc." + status.ToString().ToLower());
            tipImgGarbage.TipImageStatus = status;
            SetToolTip(grpGarbageStatus, "DriveCheck.Tip.Garbage", status);
            return status;
        }

        public TipEnum UpdateDriveErrorsBox()
        {
            TipEnum status = TipEnum.red;
            // Reads the result last written by SaveErrorStatus. A missing entry or a missing date
            // leaves red.
            AbSettingsKeeper.SettingEntry entry = abSetKeeper.GetEntry("DriveCheck.DriveErrorStatus");
            if (entry != null)
            {
                if (entry.DateValue != null)
                {
                    DateTime lastupdate = entry.DateValue.Value;
                    TimeSpan timeSinceLastUpdate = DateTime.Now - lastupdate;
                    // A result saved within 10 days is green unless its value is "yellow". A
                    // "yellow" result up to 30 days old, or any result aged 10 to 30 days, is
                    // yellow. Anything older is red. For example, "green" saved 12 days ago gives
                    // yellow.
                    if (timeSinceLastUpdate.TotalDays <= 10 && entry.Value != "yellow")
                        status = TipEnum.green;
                    else if (timeSinceLastUpdate.TotalDays <= 30)
                        status = TipEnum.yellow;
                }
            }
            lblErrorsTitle.Text = language.GetEntry("DriveCheck.Tip.DriveErrorTitle." + status.ToString().ToLower());
            lblErrors.Text = language.GetEntry("DriveCheck.Tip.DriveError." + status.ToString().ToLower());
            tipImgErrors.TipImageStatus = status;
            SetToolTip(grpDriveStatus, "DriveCheck.Tip.DriveError", status);
            return status;
        }

        /// <summary>
        /// Replaces the box's super tooltip. Callers set TipImageStatus just before this, so
        /// whatever image TipImage exposes is read after the new status is applied.
        /// </summary>
        private void SetToolTip(Control control, String keyPrefix, TipEnum status)
        {
            // The light of the box that the tooltip belongs to.
            Image img = control == grpGarbageStatus ? tipImgGarbage.TipImg : control == grpDriveStatus ? tipImgErrors.TipImg : tipImgFragmentation.TipImg;
            DevExpress.Utils.ToolTipTitleItem titleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            titleItem1.Appearance.Image = img;
            titleItem1.Appearance.Options.UseImage = true;
            // Title key is the prefix plus "Title." plus the status, for example
            // "DriveCheck.Tip.FragmentationTitle.red". The body key uses a dot instead, as in
            // "DriveCheck.Tip.Fragmentation.red".
            titleItem1.Text = language.GetEntry(keyPrefix + "Title." + status.ToString().ToLower());

            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = language.GetEntry(keyPrefix + "." + status.ToString().ToLower());

            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            superToolTip1.Items.Add(titleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            defaultToolTipController1.SetSuperTip(control, superToolTip1);
        }

        /// <summary>
        /// Only STATUS_GREEN and STATUS_YELLOW are mapped; every other value becomes red.
        /// </summary>
        public static TipEnum ConvertWashAndGoStatusToTipEnum(WashAndGoStatus status)
        {
            TipEnum tipStatus = TipEnum.red;
            switch (status)
            {
                case WashAndGoStatus.STATUS_GREEN:
                    tipStatus = TipEnum.green;
                    break;
                case WashAndGoStatus.STATUS_YELLOW:
                    tipStatus = TipEnum.yellow;
                    break;
            }
            return tipStatus;
        }

        /// <summary>
        /// Records the error-check result with the current time, then refreshes all boxes so the
        /// errors box re-rates at once. UpdateStatus must have run earlier so the keeper is set.
        /// </summary>
        public void SaveErrorStatus(bool toGreen)
        {
            SettingEntry entry = new SettingEntry();
            entry.Key = "DriveCheck.DriveErrorStatus";
            entry.DateValue = DateTime.Now;
            if (toGreen)
                entry.Value = "green";
            else
                entry.Value = "yellow";
            abSetKeeper.SetEntry(entry);
            UpdateStatus(abSetKeeper);
        }

        /// <summary>
        /// Yellow is drawn as a darker amber rather than Color.Yellow, and any value other than
        /// green or yellow gives red.
        /// </summary>
        public static Color GetColorFromTipEnum(TipEnum tip)
        {
            switch (tip)
            {
                case TipEnum.green:
                    return Color.Green;
                case TipEnum.yellow:
                    return Color.FromArgb(255, 213, 170, 0);
                default:
                    return Color.Red;
            }
        }

        /// <summary>
        /// Stores the language used by every later lookup. It does not re-translate the status
        /// labels, so UpdateStatus has to run again to refresh them.
        /// </summary>
        public void UpdateStrings(LanguageInfo language)
        {
            this.language = language;
            btnBuyJetDrive.Text = language.GetEntry("DriveCheck.Tip.DownloadJetDrive");
            btnBuyPurgatio.Text = language.GetEntry("DriveCheck.Tip.DownloadPurgatio");
            grpDriveStatus.Text = language.GetEntry("DriveCheck.MainTab.DriveError.Title");
            grpFragmentation.Text = language.GetEntry("DriveCheck.MainTab.Fragmentation.Title");
            grpGarbageStatus.Text = language.GetEntry("DriveCheck.MainTab.Garbage.Title");
        }


        private void btnStartJetDrive_Click(object sender, EventArgs e)
        {
            StartExternPrograms.StartJetDrive();
        }

        /// <summary>
        /// WashAndGo is checked again at click time, matching the relabelling done in
        /// UpdateGarbageBox.
        /// </summary>
        private void btnStartPurgatio_Click(object sender, EventArgs e)
        {
            if (StartExternPrograms.IsWashAndGoInstalled())
                StartExternPrograms.StartWashAndGo();
            else
                StartExternPrograms.StartPurgatio();
        }

        /// <summary>
        /// The download address is a language entry, so it can differ between languages.
        /// </summary>
        private void btnBuyPurgatio_Click(object sender, EventArgs e)
        {
            InternetTools.OpenURL(language.GetEntry("DriveCheck.DownloadPurgatio"));
        }

        private void btnBuyJetDrive_Click(object sender, EventArgs e)
        {
            InternetTools.OpenURL(language.GetEntry("DriveCheck.DownloadJetDrive"));
        }
        
        /// <summary>
        /// Shared "ClientLogger" used by the catch blocks above.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("ClientLogger");
    }
}
