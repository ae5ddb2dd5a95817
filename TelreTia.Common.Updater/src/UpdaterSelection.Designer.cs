namespace TelreTia.Common.Updater
{
	partial class UpdaterSelection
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
			this.lblFiles = new System.Windows.Forms.Label();
			this.clbFiles = new System.Windows.Forms.CheckedListBox();
			this.lblUpdatePath = new System.Windows.Forms.Label();
			this.txtUpdatePath = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFiles
			// 
			this.lblFiles.AutoSize = true;
			this.lblFiles.Location = new System.Drawing.Point(12, 9);
			this.lblFiles.Name = "lblFiles";
			this.lblFiles.Text = "Files to include in the update:";
			// 
			// clbFiles
			// 
			this.clbFiles.CheckOnClick = true;
			this.clbFiles.Location = new System.Drawing.Point(12, 28);
			this.clbFiles.Name = "clbFiles";
			this.clbFiles.Size = new System.Drawing.Size(520, 304);
			this.clbFiles.TabIndex = 0;
			// 
			// lblUpdatePath
			// 
			this.lblUpdatePath.AutoSize = true;
			this.lblUpdatePath.Location = new System.Drawing.Point(12, 343);
			this.lblUpdatePath.Name = "lblUpdatePath";
			this.lblUpdatePath.Text = "Update folder:";
			// 
			// txtUpdatePath
			// 
			this.txtUpdatePath.Location = new System.Drawing.Point(12, 362);
			this.txtUpdatePath.Name = "txtUpdatePath";
			this.txtUpdatePath.Size = new System.Drawing.Size(520, 20);
			this.txtUpdatePath.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(376, 394);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(457, 394);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// UpdaterSelection
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(544, 429);
			this.Controls.Add(this.lblFiles);
			this.Controls.Add(this.clbFiles);
			this.Controls.Add(this.lblUpdatePath);
			this.Controls.Add(this.txtUpdatePath);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpdaterSelection";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Create update";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblFiles;
		private System.Windows.Forms.CheckedListBox clbFiles;
		private System.Windows.Forms.Label lblUpdatePath;
		private System.Windows.Forms.TextBox txtUpdatePath;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
