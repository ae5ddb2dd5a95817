/*
 * Shows the support agreement text read-only and records acceptance in a stored "SupportAgreement"
 * app setting. On load the setting is read: when it is "1" the agree button is disabled and shows
 * when acceptance happened, otherwise the title-bar controls are removed. Clicking agree closes
 * the form and saves "1" with the current time.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelreTia.Common.Settings;
using TelreTia.Common.Editors;
using TelreTia.Common.BusinessObjects;

namespace Weighing_System
{
    public class SupportAgreementForm : System.Windows.Forms.Form
    {
        private Label label1;
        private Button btnSupportAgreement;
        private RichTextBox richTextBox1;
        private IContainer components = null;



        public SupportAgreementForm()
        {

            InitializeComponent();
        }

        private void BackupAgreementForm_Load(object sender, EventArgs e)
        {
            richTextBox1.AppendText(Weighing_System.Properties.Resources.SUPPORT);

            AppSetting setting = DBAccess.GetAppSetting("SupportAgreement", "0", null, null, EDLibrary.CurrentUser);
            if (setting.Value == "1")
            {
                btnSupportAgreement.Enabled = false;
                btnSupportAgreement.Text = "Agreed to on: " + setting.RecordEdited.ToString("MM/dd/yyyy hh:mm tt");
            }
            else
            {
                // Without the control box the window has no close button, which leaves the agree
                // button as the visible way to dismiss it.
                ControlBox = false;

            }
            
        }

        private void BackupContinueButton_Click(object sender, EventArgs e)
        {
            Close();
            // Close does not end this handler, so the setting is still re-read and written
            // afterwards; the saved time is what Load later formats as the agreement date.
            AppSetting setting = DBAccess.GetAppSetting("SupportAgreement", "0", null, null, EDLibrary.CurrentUser);
            setting.Value = "1";
            setting.RecordEdited = DateTime.Now;
            setting.Write();
            
        }

        private void BackupDisagreeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.btnSupportAgreement = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Location = new System.Drawing.Point(41, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(454, 42);
            this.label1.TabIndex = 1;
            this.label1.Text = "Northbridge Support Agreement";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSupportAgreement
            // 
            this.btnSupportAgreement.BackColor = System.Drawing.SystemColors.HotTrack;
            this.btnSupportAgreement.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSupportAgreement.Location = new System.Drawing.Point(12, 377);
            this.btnSupportAgreement.Name = "btnSupportAgreement";
            this.btnSupportAgreement.Size = new System.Drawing.Size(512, 56);
            this.btnSupportAgreement.TabIndex = 4;
            this.btnSupportAgreement.Text = "I AGREE";
            this.btnSupportAgreement.UseVisualStyleBackColor = false;
            this.btnSupportAgreement.Click += new System.EventHandler(this.BackupContinueButton_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox1.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox1.Location = new System.Drawing.Point(12, 54);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(512, 317);
            this.richTextBox1.TabIndex = 6;
            this.richTextBox1.Text = "";
            // 
            // SupportAgreementForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(536, 445);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.btnSupportAgreement);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SupportAgreementForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Support Agreement";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.BackupAgreementForm_Load);
            this.ResumeLayout(false);

		}

		#endregion
    

    }
}
