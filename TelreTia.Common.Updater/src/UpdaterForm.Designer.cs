namespace TelreTia.Common.Updater
{
	partial class UpdaterForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.lblMessage = new System.Windows.Forms.Label();
			this.pbFiles = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 9);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(400, 48);
			this.lblMessage.TabIndex = 0;
			// 
			// pbFiles
			// 
			this.pbFiles.Location = new System.Drawing.Point(12, 64);
			this.pbFiles.Name = "pbFiles";
			this.pbFiles.Size = new System.Drawing.Size(400, 20);
			this.pbFiles.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(337, 94);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// UpdaterForm
			// 
			this.ClientSize = new System.Drawing.Size(424, 129);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.pbFiles);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpdaterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Updater";
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.ProgressBar pbFiles;
		private System.Windows.Forms.Button btnCancel;
	}
}
