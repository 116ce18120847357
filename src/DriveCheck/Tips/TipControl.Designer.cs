namespace DriveCheck.Tips
{
    partial class TipControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.grpGarbageStatus = new DevExpress.XtraEditors.GroupControl();
            this.lblGarbage = new DevExpress.XtraEditors.LabelControl();
            this.btnBuyPurgatio = new DevExpress.XtraEditors.SimpleButton();
            this.btnStartPurgatio = new DevExpress.XtraEditors.SimpleButton();
            this.lblGarbageTitle = new DevExpress.XtraEditors.LabelControl();
            this.tipImgGarbage = new DriveCheck.Tips.TipImage();
            this.grpFragmentation = new DevExpress.XtraEditors.GroupControl();
            this.lblFragmentation = new DevExpress.XtraEditors.LabelControl();
            this.btnBuyJetDrive = new DevExpress.XtraEditors.SimpleButton();
            this.btnStartJetDrive = new DevExpress.XtraEditors.SimpleButton();
            this.lblFragmentationTitle = new DevExpress.XtraEditors.LabelControl();
            this.tipImgFragmentation = new DriveCheck.Tips.TipImage();
            this.grpDriveStatus = new DevExpress.XtraEditors.GroupControl();
            this.lblErrors = new DevExpress.XtraEditors.LabelControl();
            this.lblErrorsTitle = new DevExpress.XtraEditors.LabelControl();
            this.tipImgErrors = new DriveCheck.Tips.TipImage();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grpGarbageStatus)).BeginInit();
            this.grpGarbageStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFragmentation)).BeginInit();
            this.grpFragmentation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDriveStatus)).BeginInit();
            this.grpDriveStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpGarbageStatus
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpGarbageStatus, DevExpress.Utils.DefaultBoolean.False);
            this.grpGarbageStatus.Controls.Add(this.lblGarbage);
            this.grpGarbageStatus.Controls.Add(this.btnBuyPurgatio);
            this.grpGarbageStatus.Controls.Add(this.btnStartPurgatio);
            this.grpGarbageStatus.Controls.Add(this.lblGarbageTitle);
            this.grpGarbageStatus.Controls.Add(this.tipImgGarbage);
            this.grpGarbageStatus.Location = new System.Drawing.Point(3, 165);
            this.grpGarbageStatus.Name = "grpGarbageStatus";
            this.grpGarbageStatus.Size = new System.Drawing.Size(199, 181);
            this.grpGarbageStatus.TabIndex = 0;
            this.grpGarbageStatus.Text = "Garbage on Disk";
            // 
            // lblGarbage
            // 
            this.lblGarbage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblGarbage.Location = new System.Drawing.Point(5, 80);
            this.lblGarbage.Name = "lblGarbage";
            this.lblGarbage.Size = new System.Drawing.Size(189, 13);
            this.lblGarbage.TabIndex = 5;
            this.lblGarbage.Text = "labelControl1";
            // 
            // btnBuyPurgatio
            // 
            this.btnBuyPurgatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBuyPurgatio.Image = global::DriveCheck.Properties.Resources.Untitled;
            this.btnBuyPurgatio.Location = new System.Drawing.Point(6, 134);
            this.btnBuyPurgatio.Name = "btnBuyPurgatio";
            this.btnBuyPurgatio.Size = new System.Drawing.Size(188, 44);
            this.btnBuyPurgatio.TabIndex = 4;
            this.btnBuyPurgatio.Text = "Download Purgatio Pro";
            this.btnBuyPurgatio.Visible = false;
            this.btnBuyPurgatio.Click += new System.EventHandler(this.btnBuyPurgatio_Click);
            // 
            // btnStartPurgatio
            // 
            this.btnStartPurgatio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartPurgatio.Enabled = false;
            this.btnStartPurgatio.Image = global::DriveCheck.Properties.Resources.Untitled;
            this.btnStartPurgatio.Location = new System.Drawing.Point(20, 133);
            this.btnStartPurgatio.Name = "btnStartPurgatio";
            this.btnStartPurgatio.Size = new System.Drawing.Size(175, 44);
            this.btnStartPurgatio.TabIndex = 3;
            this.btnStartPurgatio.Text = "Start PurgatioPro";
            this.btnStartPurgatio.Click += new System.EventHandler(this.btnStartPurgatio_Click);
            // 
            // lblGarbageTitle
            // 
            this.lblGarbageTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGarbageTitle.Appearance.Options.UseFont = true;
            this.lblGarbageTitle.Location = new System.Drawing.Point(5, 63);
            this.lblGarbageTitle.Name = "lblGarbageTitle";
            this.lblGarbageTitle.Size = new System.Drawing.Size(86, 13);
            this.lblGarbageTitle.TabIndex = 1;
            this.lblGarbageTitle.Text = "lblGarbageTitle";
            // 
            // tipImgGarbage
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.tipImgGarbage, DevExpress.Utils.DefaultBoolean.False);
            this.tipImgGarbage.Location = new System.Drawing.Point(62, 20);
            this.tipImgGarbage.Name = "tipImgGarbage";
            this.tipImgGarbage.Size = new System.Drawing.Size(71, 41);
            this.tipImgGarbage.TabIndex = 0;
            this.tipImgGarbage.TipImageStatus = DriveCheck.Tips.TipEnum.red;
            // 
            // grpFragmentation
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpFragmentation, DevExpress.Utils.DefaultBoolean.False);
            this.grpFragmentation.Controls.Add(this.lblFragmentation);
            this.grpFragmentation.Controls.Add(this.btnBuyJetDrive);
            this.grpFragmentation.Controls.Add(this.btnStartJetDrive);
            this.grpFragmentation.Controls.Add(this.lblFragmentationTitle);
            this.grpFragmentation.Controls.Add(this.tipImgFragmentation);
            this.grpFragmentation.Location = new System.Drawing.Point(3, 352);
            this.grpFragmentation.Name = "grpFragmentation";
            this.grpFragmentation.Size = new System.Drawing.Size(199, 182);
            this.grpFragmentation.TabIndex = 1;
            this.grpFragmentation.Text = "Fragmentation";
            // 
            // lblFragmentation
            // 
            this.lblFragmentation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblFragmentation.Location = new System.Drawing.Point(5, 81);
            this.lblFragmentation.Name = "lblFragmentation";
            this.lblFragmentation.Size = new System.Drawing.Size(189, 13);
            this.lblFragmentation.TabIndex = 4;
            this.lblFragmentation.Text = "labelControl2";
            // 
            // btnBuyJetDrive
            // 
            this.btnBuyJetDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBuyJetDrive.Image = global::DriveCheck.Properties.Resources.Defragmentation_Application;
            this.btnBuyJetDrive.Location = new System.Drawing.Point(6, 138);
            this.btnBuyJetDrive.Name = "btnBuyJetDrive";
            this.btnBuyJetDrive.Size = new System.Drawing.Size(188, 40);
            this.btnBuyJetDrive.TabIndex = 3;
            this.btnBuyJetDrive.Text = "Buy JetDrive";
            this.btnBuyJetDrive.Visible = false;
            this.btnBuyJetDrive.Click += new System.EventHandler(this.btnBuyJetDrive_Click);
            // 
            // btnStartJetDrive
            // 
            this.btnStartJetDrive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartJetDrive.Enabled = false;
            this.btnStartJetDrive.Image = global::DriveCheck.Properties.Resources.Defragmentation_Application;
            this.btnStartJetDrive.Location = new System.Drawing.Point(20, 138);
            this.btnStartJetDrive.Name = "btnStartJetDrive";
            this.btnStartJetDrive.Size = new System.Drawing.Size(175, 40);
            this.btnStartJetDrive.TabIndex = 2;
            this.btnStartJetDrive.Text = "Start JetDrive";
            this.btnStartJetDrive.Click += new System.EventHandler(this.btnStartJetDrive_Click);
            // 
            // lblFragmentationTitle
            // 
            this.lblFragmentationTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFragmentationTitle.Appearance.Options.UseFont = true;
            this.lblFragmentationTitle.Location = new System.Drawing.Point(6, 64);
            this.lblFragmentationTitle.Name = "lblFragmentationTitle";
            this.lblFragmentationTitle.Size = new System.Drawing.Size(122, 13);
            this.lblFragmentationTitle.TabIndex = 1;
            this.lblFragmentationTitle.Text = "lblFragmentationTitle";
            // 
            // tipImgFragmentation
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.tipImgFragmentation, DevExpress.Utils.DefaultBoolean.False);
            this.tipImgFragmentation.Location = new System.Drawing.Point(62, 21);
            this.tipImgFragmentation.Name = "tipImgFragmentation";
            this.tipImgFragmentation.Size = new System.Drawing.Size(71, 41);
            this.tipImgFragmentation.TabIndex = 0;
            this.tipImgFragmentation.TipImageStatus = DriveCheck.Tips.TipEnum.red;
            // 
            // grpDriveStatus
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpDriveStatus, DevExpress.Utils.DefaultBoolean.Default);
            this.grpDriveStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpDriveStatus.Controls.Add(this.lblErrors);
            this.grpDriveStatus.Controls.Add(this.lblErrorsTitle);
            this.grpDriveStatus.Controls.Add(this.tipImgErrors);
            this.grpDriveStatus.Location = new System.Drawing.Point(3, 6);
            this.grpDriveStatus.Name = "grpDriveStatus";
            this.grpDriveStatus.Size = new System.Drawing.Size(199, 153);
            toolTipTitleItem1.Appearance.Image = global::DriveCheck.Properties.Resources.green;
            toolTipTitleItem1.Appearance.Options.UseImage = true;
            toolTipTitleItem1.Image = global::DriveCheck.Properties.Resources.green;
            toolTipTitleItem1.Text = "Title";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Content";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.OwnerAllowHtmlText = false;
            this.defaultToolTipController1.SetSuperTip(this.grpDriveStatus, superToolTip1);
            this.grpDriveStatus.TabIndex = 2;
            this.grpDriveStatus.Text = "Errors";
            // 
            // lblErrors
            // 
            this.lblErrors.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblErrors.Location = new System.Drawing.Point(6, 87);
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Size = new System.Drawing.Size(188, 13);
            this.lblErrors.TabIndex = 2;
            this.lblErrors.Text = "labelControl1";
            // 
            // lblErrorsTitle
            // 
            this.lblErrorsTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorsTitle.Appearance.Options.UseFont = true;
            this.lblErrorsTitle.Location = new System.Drawing.Point(6, 68);
            this.lblErrorsTitle.Name = "lblErrorsTitle";
            this.lblErrorsTitle.Size = new System.Drawing.Size(72, 13);
            this.lblErrorsTitle.TabIndex = 1;
            this.lblErrorsTitle.Text = "lblErrorsTitle";
            // 
            // tipImgErrors
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.tipImgErrors, DevExpress.Utils.DefaultBoolean.False);
            this.tipImgErrors.Location = new System.Drawing.Point(62, 21);
            this.tipImgErrors.Name = "tipImgErrors";
            this.tipImgErrors.Size = new System.Drawing.Size(71, 41);
            this.tipImgErrors.TabIndex = 0;
            this.tipImgErrors.TipImageStatus = DriveCheck.Tips.TipEnum.red;
            // 
            // TipControl
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.False);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpDriveStatus);
            this.Controls.Add(this.grpFragmentation);
            this.Controls.Add(this.grpGarbageStatus);
            this.Name = "TipControl";
            this.Size = new System.Drawing.Size(208, 536);
            ((System.ComponentModel.ISupportInitialize)(this.grpGarbageStatus)).EndInit();
            this.grpGarbageStatus.ResumeLayout(false);
            this.grpGarbageStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFragmentation)).EndInit();
            this.grpFragmentation.ResumeLayout(false);
            this.grpFragmentation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDriveStatus)).EndInit();
            this.grpDriveStatus.ResumeLayout(false);
            this.grpDriveStatus.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl grpGarbageStatus;
        private DevExpress.XtraEditors.GroupControl grpFragmentation;
        private DevExpress.XtraEditors.GroupControl grpDriveStatus;
        private TipImage tipImgGarbage;
        private TipImage tipImgFragmentation;
        private TipImage tipImgErrors;
        private DevExpress.XtraEditors.LabelControl lblGarbageTitle;
        private DevExpress.XtraEditors.LabelControl lblFragmentationTitle;
        private DevExpress.XtraEditors.LabelControl lblErrorsTitle;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private DevExpress.XtraEditors.SimpleButton btnStartJetDrive;
        private DevExpress.XtraEditors.LabelControl lblErrors;
        private DevExpress.XtraEditors.SimpleButton btnStartPurgatio;
        private DevExpress.XtraEditors.SimpleButton btnBuyPurgatio;
        private DevExpress.XtraEditors.SimpleButton btnBuyJetDrive;
        private DevExpress.XtraEditors.LabelControl lblGarbage;
        private DevExpress.XtraEditors.LabelControl lblFragmentation;
    }
}
