/*
 * Shows a fixed-size dialog reporting that a drive check succeeded, with every visible text looked
 * up by key in a LanguageInfo. The constructor builds the controls, then replaces the placeholder
 * texts.
 */
using AbFlexTrans;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace DriveCheck
{
	public class SuccessForm : XtraForm
	{
		private IContainer components = null;
		private PanelControl panelControl1;
		private SimpleButton btnAccept;
		private PictureBox pictureBox1;
		private LabelControl lblMain;
		private LabelControl lblExplanation;
		private Panel panel1;
		private CheckEdit editViewReport;
		public SuccessForm(LanguageInfo language, string driveLetter, bool errorsCorrected)
		{
			// Must run first, because the labels it creates are null until then.
			this.InitializeComponent();
			this.lblMain.Text = language.GetEntry("DriveCheck.CheckSuccess.Success", new string[]
			{
				driveLetter
			});
			this.Text = language.GetEntry("DriveCheck.CheckSuccess.Title");
			if (errorsCorrected)
			{
				this.lblExplanation.Text = language.GetEntry("DriveCheck.CheckSuccess.ErrorsCorrected");
			}
			else
			{
				this.lblExplanation.Text = language.GetEntry("DriveCheck.Success.SuccessExplanation");
			}
			// The designer leaves this box checked, so it is unchecked and hidden here.
			this.editViewReport.Visible = false;
			this.editViewReport.Checked = false;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The OK button's DialogResult closes the dialog with OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelControl1 = new PanelControl();
			this.pictureBox1 = new PictureBox();
			this.lblExplanation = new LabelControl();
			this.lblMain = new LabelControl();
			this.panel1 = new Panel();
			this.btnAccept = new SimpleButton();
			this.editViewReport = new CheckEdit();
			((ISupportInitialize)this.panelControl1).BeginInit();
			this.panelControl1.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			this.panel1.SuspendLayout();
			((ISupportInitialize)this.editViewReport.Properties).BeginInit();
			base.SuspendLayout();
			this.panelControl1.Controls.Add(this.pictureBox1);
			this.panelControl1.Location = new Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new Size(123, 120);
			this.panelControl1.TabIndex = 0;
			this.pictureBox1.BackColor = Color.Transparent;
			this.pictureBox1.Image = global::DriveCheck.Properties.Resources.success;
			this.pictureBox1.Location = new Point(48, 29);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(52, 65);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.lblExplanation.Appearance.Font = new Font("Tahoma", 9f, FontStyle.Bold);
			this.lblExplanation.Appearance.Options.UseFont = true;
			this.lblExplanation.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.lblExplanation.Location = new Point(24, 54);
			this.lblExplanation.Name = "lblExplanation";
			this.lblExplanation.Size = new Size(420, 28);
			this.lblExplanation.TabIndex = 7;
			this.lblExplanation.Text = "success explanation success explanation success explanation success explanation success explanation ";
			this.lblMain.Appearance.Font = new Font("Tahoma", 12f, FontStyle.Bold);
			this.lblMain.Appearance.Options.UseFont = true;
			this.lblMain.Location = new Point(19, 29);
			this.lblMain.Name = "lblMain";
			this.lblMain.Size = new Size(100, 19);
			this.lblMain.TabIndex = 1;
			this.lblMain.Text = "SuccessTitle";
			this.panel1.BackColor = Color.White;
			this.panel1.Controls.Add(this.lblExplanation);
			this.panel1.Controls.Add(this.lblMain);
			this.panel1.Location = new Point(121, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(457, 120);
			this.panel1.TabIndex = 8;
			this.btnAccept.DialogResult = DialogResult.OK;
			this.btnAccept.Location = new Point(490, 126);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new Size(75, 23);
			this.btnAccept.TabIndex = 1;
			this.btnAccept.Text = "OK";
			this.editViewReport.EditValue = true;
			this.editViewReport.Location = new Point(12, 131);
			this.editViewReport.Name = "editViewReport";
			this.editViewReport.Properties.Caption = "View Report";
			this.editViewReport.Size = new Size(146, 18);
			this.editViewReport.TabIndex = 9;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(577, 155);
			base.Controls.Add(this.editViewReport);
			base.Controls.Add(this.btnAccept);
			base.Controls.Add(this.panelControl1);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SuccessForm";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "SuccessForm";
			((ISupportInitialize)this.panelControl1).EndInit();
			this.panelControl1.ResumeLayout(false);
			((ISupportInitialize)this.pictureBox1).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((ISupportInitialize)this.editViewReport.Properties).EndInit();
			base.ResumeLayout(false);
		}
	}
}
