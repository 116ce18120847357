namespace DriveCheck
{
    partial class BuyNowForm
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
            this.commandLink1 = new Vista_Api.CommandLink();
            this.commandLink2 = new Vista_Api.CommandLink();
            this.lblMain = new System.Windows.Forms.Label();
            this.tipImage_DE = new System.Windows.Forms.PictureBox();
            this.tipImage_EN = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.tipImage_DE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipImage_EN)).BeginInit();
            this.SuspendLayout();
            // 
            // commandLink1
            // 
            this.commandLink1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.commandLink1.BackColor = System.Drawing.Color.White;
            this.commandLink1.Description = "Mit einem kleinen Trinkgeld von 10,- € sichern Sie die Weiterentwicklung und erhalten von uns \"Schirmfoto Plus\"";
            this.commandLink1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.commandLink1.Location = new System.Drawing.Point(190, 158);
            this.commandLink1.Name = "commandLink1";
            this.commandLink1.Size = new System.Drawing.Size(400, 86);
            this.commandLink1.TabIndex = 0;
            this.commandLink1.TabStop = false;
            this.commandLink1.Text = "Ja, ich gebe ein kleines Trinkgeld";
            this.commandLink1.UseVisualStyleBackColor = true;
            this.commandLink1.Click += new System.EventHandler(this.commandLink1_Click);
            // 
            // commandLink2
            // 
            this.commandLink2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.commandLink2.BackColor = System.Drawing.Color.White;
            this.commandLink2.Description = null;
            this.commandLink2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.commandLink2.Location = new System.Drawing.Point(190, 253);
            this.commandLink2.Name = "commandLink2";
            this.commandLink2.Size = new System.Drawing.Size(400, 52);
            this.commandLink2.TabIndex = 1;
            this.commandLink2.TabStop = false;
            this.commandLink2.Text = "Nein, ich möchte kein Trinkgeld geben";
            this.commandLink2.UseVisualStyleBackColor = true;
            this.commandLink2.Click += new System.EventHandler(this.commandLink2_Click);
            // 
            // lblMain
            // 
            this.lblMain.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblMain.Location = new System.Drawing.Point(190, 3);
            this.lblMain.Name = "lblMain";
            this.lblMain.Size = new System.Drawing.Size(400, 145);
            this.lblMain.TabIndex = 4;
            // 
            // tipImage_DE
            // 
            this.tipImage_DE.Image = global::DriveCheck.Properties.Resources.photo_tip;
            this.tipImage_DE.Location = new System.Drawing.Point(3, 3);
            this.tipImage_DE.Name = "tipImage_DE";
            this.tipImage_DE.Size = new System.Drawing.Size(174, 291);
            this.tipImage_DE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.tipImage_DE.TabIndex = 5;
            this.tipImage_DE.TabStop = false;
            this.tipImage_DE.Visible = false;
            // 
            // tipImage_EN
            // 
            this.tipImage_EN.Image = global::DriveCheck.Properties.Resources.photo_tip_en;
            this.tipImage_EN.Location = new System.Drawing.Point(3, 3);
            this.tipImage_EN.Name = "tipImage_EN";
            this.tipImage_EN.Size = new System.Drawing.Size(174, 291);
            this.tipImage_EN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.tipImage_EN.TabIndex = 6;
            this.tipImage_EN.TabStop = false;
            this.tipImage_EN.Visible = false;
            // 
            // BuyNowForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(594, 322);
            this.Controls.Add(this.tipImage_EN);
            this.Controls.Add(this.tipImage_DE);
            this.Controls.Add(this.lblMain);
            this.Controls.Add(this.commandLink2);
            this.Controls.Add(this.commandLink1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuyNowForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CheckDrive";
            ((System.ComponentModel.ISupportInitialize)(this.tipImage_DE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipImage_EN)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Vista_Api.CommandLink commandLink1;
        private Vista_Api.CommandLink commandLink2;
        private System.Windows.Forms.Label lblMain;
        private System.Windows.Forms.PictureBox tipImage_DE;
        private System.Windows.Forms.PictureBox tipImage_EN;
    }
}
