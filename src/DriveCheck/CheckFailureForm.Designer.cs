namespace DriveCheck
{
    partial class CheckFailureForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckFailureForm));
            this.lblExplanation = new DevExpress.XtraEditors.LabelControl();
            this.lblMain = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listBoxErrors = new System.Windows.Forms.ListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.commandLinkErros = new Vista_Api.CommandLink();
            this.commandLinkInternet = new Vista_Api.CommandLink();
            this.commandLinkIgnore = new Vista_Api.CommandLink();
            this.commandLinkRestart = new Vista_Api.CommandLink();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblExplanation
            // 
            this.lblExplanation.Appearance.BackColor = System.Drawing.Color.White;
            this.lblExplanation.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExplanation.Appearance.Options.UseBackColor = true;
            this.lblExplanation.Appearance.Options.UseFont = true;
            this.lblExplanation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblExplanation.Location = new System.Drawing.Point(300, 46);
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.Size = new System.Drawing.Size(420, 15);
            this.lblExplanation.TabIndex = 7;
            this.lblExplanation.Text = "Errors found on your disk, click Try Repair to fix them";
            // 
            // lblMain
            // 
            this.lblMain.Appearance.BackColor = System.Drawing.Color.White;
            this.lblMain.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMain.Appearance.Options.UseBackColor = true;
            this.lblMain.Appearance.Options.UseFont = true;
            this.lblMain.Location = new System.Drawing.Point(300, 19);
            this.lblMain.Name = "lblMain";
            this.lblMain.Size = new System.Drawing.Size(94, 21);
            this.lblMain.TabIndex = 1;
            this.lblMain.Text = "Errors found";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.groupControl1);
            this.panel1.Controls.Add(this.commandLinkErros);
            this.panel1.Controls.Add(this.commandLinkInternet);
            this.panel1.Controls.Add(this.commandLinkIgnore);
            this.panel1.Controls.Add(this.commandLinkRestart);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.lblExplanation);
            this.panel1.Controls.Add(this.lblMain);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(786, 590);
            this.panel1.TabIndex = 9;
            // 
            // listBoxErrors
            // 
            this.listBoxErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxErrors.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxErrors.FormattingEnabled = true;
            this.listBoxErrors.ItemHeight = 16;
            this.listBoxErrors.Location = new System.Drawing.Point(2, 20);
            this.listBoxErrors.Name = "listBoxErrors";
            this.listBoxErrors.Size = new System.Drawing.Size(776, 132);
            this.listBoxErrors.TabIndex = 9;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 38);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(256, 340);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // commandLinkErros
            // 
            this.commandLinkErros.BackColor = System.Drawing.Color.White;
            this.commandLinkErros.Description = "";
            this.commandLinkErros.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.commandLinkErros.Location = new System.Drawing.Point(300, 341);
            this.commandLinkErros.Name = "commandLinkErros";
            this.commandLinkErros.Padding = new System.Windows.Forms.Padding(0, 30, 0, 30);
            this.commandLinkErros.Size = new System.Drawing.Size(315, 46);
            this.commandLinkErros.TabIndex = 15;
            this.commandLinkErros.TabStop = false;
            this.commandLinkErros.Tag = "";
            this.commandLinkErros.Text = "ErrorMessages";
            this.commandLinkErros.UseVisualStyleBackColor = true;
            this.commandLinkErros.Click += new System.EventHandler(this.btnViewErrors_Click);
            // 
            // commandLinkInternet
            // 
            this.commandLinkInternet.BackColor = System.Drawing.Color.White;
            this.commandLinkInternet.Description = "Gehen Sie im Internet auf die Suche nach der Ursache der aufgetretenen Fehler.";
            this.commandLinkInternet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.commandLinkInternet.Location = new System.Drawing.Point(300, 252);
            this.commandLinkInternet.Name = "commandLinkInternet";
            this.commandLinkInternet.Padding = new System.Windows.Forms.Padding(0, 30, 0, 30);
            this.commandLinkInternet.Size = new System.Drawing.Size(315, 72);
            this.commandLinkInternet.TabIndex = 12;
            this.commandLinkInternet.TabStop = false;
            this.commandLinkInternet.Tag = "";
            this.commandLinkInternet.Text = "Internet befragen";
            this.commandLinkInternet.UseVisualStyleBackColor = true;
            this.commandLinkInternet.Click += new System.EventHandler(this.commandLinkInternet_Click);
            // 
            // commandLinkIgnore
            // 
            this.commandLinkIgnore.BackColor = System.Drawing.Color.White;
            this.commandLinkIgnore.Description = "Lassen Sie CheckDrive nicht behebbare Fehler ignorieren.";
            this.commandLinkIgnore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.commandLinkIgnore.Location = new System.Drawing.Point(300, 174);
            this.commandLinkIgnore.Name = "commandLinkIgnore";
            this.commandLinkIgnore.Padding = new System.Windows.Forms.Padding(0, 30, 0, 30);
            this.commandLinkIgnore.Size = new System.Drawing.Size(315, 72);
            this.commandLinkIgnore.TabIndex = 11;
            this.commandLinkIgnore.TabStop = false;
            this.commandLinkIgnore.Tag = "";
            this.commandLinkIgnore.Text = "Fehler Ignorieren";
            this.commandLinkIgnore.UseVisualStyleBackColor = true;
            this.commandLinkIgnore.Click += new System.EventHandler(this.commandLinkIgnore_Click);
            // 
            // commandLinkRestart
            // 
            this.commandLinkRestart.BackColor = System.Drawing.Color.White;
            this.commandLinkRestart.Description = "Lassen sie die aufgetretenen Fehler beim nächsten Start von Windows beheben.";
            this.commandLinkRestart.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.commandLinkRestart.Location = new System.Drawing.Point(300, 96);
            this.commandLinkRestart.Name = "commandLinkRestart";
            this.commandLinkRestart.Padding = new System.Windows.Forms.Padding(0, 30, 0, 30);
            this.commandLinkRestart.Size = new System.Drawing.Size(315, 72);
            this.commandLinkRestart.TabIndex = 10;
            this.commandLinkRestart.TabStop = false;
            this.commandLinkRestart.Tag = "";
            this.commandLinkRestart.Text = "Fehler bei Systemstart beheben";
            this.commandLinkRestart.UseVisualStyleBackColor = true;
            this.commandLinkRestart.Click += new System.EventHandler(this.commandLinkRestart_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.listBoxErrors);
            this.groupControl1.Location = new System.Drawing.Point(3, 430);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(780, 154);
            this.groupControl1.TabIndex = 16;
            // 
            // CheckFailureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(786, 590);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckFailureForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CheckFailureForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl lblMain;
        private DevExpress.XtraEditors.LabelControl lblExplanation;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ListBox listBoxErrors;
        private Vista_Api.CommandLink commandLinkRestart;
        private Vista_Api.CommandLink commandLinkInternet;
        private Vista_Api.CommandLink commandLinkIgnore;
        private Vista_Api.CommandLink commandLinkErros;
        private DevExpress.XtraEditors.GroupControl groupControl1;
    }
}
