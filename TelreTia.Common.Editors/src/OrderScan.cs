/*
 * Scans a paper document for the current order and stores it as an attachment. The user picks a
 * target in the combo box (vehicle, seller, customer, hauler, ticket or project) and presses the
 * Scan button. The click handler loads the scanner SDK, checks that the chosen target is filled
 * in, scans into a "Scanned Documents" folder under the media path, writes a Media record linking
 * the file to that target, shows a thumbnail and raises both change events. Order must be set
 * before a scan, because every target is read from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.AppManagement;
using System.IO;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Scanners;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors.Properties;
namespace TelreTia.Common.Editors
{
	public class OrderScan : UserControl,IUICustomize
	{
		private System.Windows.Forms.Label lblScan;
		private System.Windows.Forms.ToolStrip tsOrder;
		private System.Windows.Forms.ToolStripButton tsbStartScan;
		private System.Windows.Forms.Panel pnlProjects;
		private System.Windows.Forms.PictureBox picScan;
		private System.Windows.Forms.Label lblInit;
		public event System.EventHandler ObjectChanged;
		public event EventHandler RefreshScannedDocuments;
		private ToolStripComboBox cmbScanAttach;


		/// <summary>
		/// Set through the Order property. While it is null, DisableInputControls keeps the Scan
		/// button disabled.
		/// </summary>
		private Order m_Order = null;
		Scanner oScanner = new Scanner();
		/// <summary>
		/// Starts as the media path and is replaced by each scan's result. A non-empty result is
		/// what triggers WriteData and DisplayImage.
		/// </summary>
		private string m_ScanImagePath = "";
		private AppSetting m_MediaPath = null;
		/// <summary>
		/// Read only by picScan_DoubleClick, which opens it only when it is non-empty.
		/// </summary>
		string mediaPath = "";
		public OrderScan()
		{
			InitializeComponent();
			tsOrder.Renderer = new ToolStripProfessionalRenderer(new CustomProfessionalColors());
			// The setting key is the computer name followed by " MediaPath". The default is the
			// Media folder beside the executable, so C:\App\App.exe gives C:\App\Media\.
			m_MediaPath = DBAccess.GetAppSetting(ManagerLibrary.ComputerNameInRealEnvironment + " MediaPath", Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf("\\")) + "\\Media\\", null, null, null);
			m_ScanImagePath = m_MediaPath.Value;
			// Index 1 is "Seller" in the designer's item list, so Seller is the initial target.
			cmbScanAttach.SelectedIndex = 1;
		}
		private System.ComponentModel.IContainer components = null;
		public Order Order
		{
			get { return m_Order; }
			set
			{
				m_Order = value;
				ObjectToControl();
			}
		}

		private delegate void ObjectToControlCallback();
		private void ObjectToControl()
		{
		}

		private void ControlToObject()
		{
		}

		public event MessageEventHandler ShowMessage;

		public void UpdateLanguage()
		{
			// Uses the control's own Text as the header when it is set, otherwise the localized
			// quick-scan caption.
			lblScan.Text = string.IsNullOrEmpty(this.Text) ? Resources.QuickScan : this.Text;
			tsbStartScan.Text = Resources.Scan;

		}

		public void UpdateMU() { }
		public void UpdatePrices() { }
		public void UpdateSecurity() { }

		internal void DisableInputControls(bool disabled)
		{
			// The button is enabled only when input is not disabled and an order exists that
			// reports IsValidToClose.
			tsbStartScan.Enabled = !disabled & (m_Order != null && m_Order.IsValidToClose);
		}

		private void tsbStart_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			oScanner.LoadSDK();
			// The folder is created on demand, so the scanner always has somewhere to write.
			if (!Directory.Exists(m_MediaPath.Value + @"\Scanned Documents")) Directory.CreateDirectory(m_MediaPath.Value + @"\Scanned Documents");
			string IDSpace = m_MediaPath.Value + @"\Scanned Documents";
			// CheckOnClick toggles the button before Click fires, so Checked means this click
			// asked for a scan. It is reset below so the next click checks it again; otherwise
			// only the SDK load and unload run.
			if (tsbStartScan.Checked)
			{
				if (isValidToScan())
				{
					switch (cmbScanAttach.Text)
					{
						// The file-name prefix joins the target name and its key, e.g. supplier ID
						// 42 gives "Seller_42". Vehicles use the registration number instead of an
						// ID.
						case "Seller": m_ScanImagePath = oScanner.Scan(IDSpace, Resources.DriversLicense, false, cmbScanAttach.Text + "_" + m_Order.Supplier.ID.ToString()); break;
						case "Customer": m_ScanImagePath = oScanner.Scan(IDSpace, Resources.DriversLicense, false, cmbScanAttach.Text + "_" + m_Order.Client.ID.ToString()); break;
						case "Hauler": m_ScanImagePath = oScanner.Scan(IDSpace, Resources.DriversLicense, false, cmbScanAttach.Text + "_" + m_Order.Haulier.ID.ToString()); break;
						case "Vehicle": m_ScanImagePath = oScanner.Scan(IDSpace, Resources.DriversLicense, false, cmbScanAttach.Text + "_" + m_Order.Vehicle.RegNo); break;
						case "Ticket": m_ScanImagePath = oScanner.Scan(IDSpace, Resources.DriversLicense, false, cmbScanAttach.Text + "_" + m_Order.ID.ToString()); break;
						case "Project": m_ScanImagePath = oScanner.Scan(IDSpace, Resources.DriversLicense, false, cmbScanAttach.Text + "_" + m_Order.Project.ID.ToString()); break;
					}
					if (m_ScanImagePath != string.Empty)
					{
						WriteData(m_ScanImagePath);
						DisplayImage(m_ScanImagePath);
					}
				}
				// These lines run even when validation failed, so listeners are notified after
				// every checked click. RefreshScannedDocuments receives the target name as its
				// sender.
				EDLibrary.AttachmentsUsed = true;
				tsbStartScan.Checked = false;
				if (ObjectChanged != null) ObjectChanged(this, null);
                if (RefreshScannedDocuments != null) RefreshScannedDocuments(cmbScanAttach.Text, null);
				
			}
			// Unloads the SDK on every click, pairing with the LoadSDK call at the top.
			oScanner.UnLoadSdk();
			Cursor = Cursors.Default;
		}

		private bool isValidToScan()
		{
			bool returnVal = true;
			// Only the branch for the selected target can match. Its warning is shown and false is
			// returned; a target whose field is filled in passes.
			if (cmbScanAttach.Text == "Vehicle" && m_Order.Vehicle.RegNo == string.Empty)
			{
				MessageBox.Show("Please select a vehicle first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
				returnVal = false;
			}
			else if (cmbScanAttach.Text == "Seller" && m_Order.Supplier.Name == string.Empty)
			{
				MessageBox.Show("Please select a seller first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
				returnVal = false;
			}
			else if (cmbScanAttach.Text == "Customer" && m_Order.Client.Name == string.Empty)
			{
				MessageBox.Show("Please select a customer first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
				returnVal = false;
			}
			else if (cmbScanAttach.Text == "Hauler" && m_Order.Haulier.Name == string.Empty)
			{
				MessageBox.Show("Please select a hauler first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
				returnVal = false;
			}
			else if (cmbScanAttach.Text == "Ticket" && m_Order.ID == 0)
			{
				MessageBox.Show("This ticket does not currently have an ID number. Please try saving the ticket before scanning again.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
				returnVal = false;
			}
			else if (cmbScanAttach.Text == "Project" && m_Order.Project.ID == 0)
			{
				MessageBox.Show("Please select a project first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
				returnVal = false;
			}
			return returnVal;
		}
		private void WriteData(string imagePath)
		{
			Media oMedia = new Media();
			Cursor = Cursors.WaitCursor;
			// Takes the file name after the last backslash, so "...\Scanned
			// Documents\Seller_42.jpg" gives "Seller_42.jpg". It reads the field, which equals
			// imagePath at the call shown.
			oMedia.Media1 = m_ScanImagePath.Substring(m_ScanImagePath.LastIndexOf(@"\") + 1);
			oMedia.DeviceName = oScanner.GetScannerName();
			oMedia.DeviceType = "Scanner";
			oMedia.Path = imagePath;
			switch (cmbScanAttach.Text)
			{
				case "Seller":
					oMedia.RelateID = m_Order.Supplier.ID.ToString();
					oMedia.RelateName = m_Order.Supplier.Name;
					break;
				case "Customer":
					oMedia.RelateID = m_Order.Client.ID.ToString();
					oMedia.RelateName = m_Order.Client.Name;
					break;
				case "Hauler":
					oMedia.RelateID = m_Order.Haulier.ID.ToString();
					oMedia.RelateName = m_Order.Haulier.Name;
					break;
				case "Vehicle":
					oMedia.RelateID = m_Order.Vehicle.ID.ToString();
					oMedia.RelateName = m_Order.Vehicle.RegNo;
					break;
				case "Ticket":
					// Tickets use the order ID as both the ID and the display name.
					oMedia.RelateID = oMedia.RelateName = m_Order.ID.ToString();
					break;
				case "Project":
					oMedia.RelateID = m_Order.Project.ID.ToString();
					oMedia.RelateName = m_Order.Project.Name;
					break;
			}
			if (cmbScanAttach.Text == "Ticket")
			{
				// Ticket attachments are stored with relate type "Weighing"; every other target
				// uses its combo text.
				oMedia.RelateType = "Weighing";
			}
			else
			{
				oMedia.RelateType = cmbScanAttach.Text;
			}
			oMedia.Data1 = "No Data";
			oMedia.ScanType = "Quick_Scan";
			oMedia.Write();
			Cursor = Cursors.Default;
		}

		public void DisplayImage(string strImagePath)
		{
			if (strImagePath == "") return;
			try
			{
				Stream image = new FileStream(strImagePath, FileMode.Open, FileAccess.Read);

				// Builds a 640x326 thumbnail that the picture box stretches to fit. The thumbnail
				// is a new image, so the stream can be closed once it exists.
				picScan.Image = Image.FromStream(image).GetThumbnailImage(640, 326, null, new IntPtr());

				image.Close();
			}
			catch (Exception ex)
			{
				// Restores the cursor left by the scan and reports the failure instead of throwing
				// into the click handler.
				Cursor = Cursors.Default;
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void OrderScan_Enter(object sender, System.EventArgs e)
		{
		}

		private void cmbScanAttach_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void picScan_DoubleClick(object sender, EventArgs e)
		{
			// Process.Start opens the path with whatever application the system associates with
			// it.
			if (mediaPath != "") System.Diagnostics.Process.Start(mediaPath);
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblScan = new System.Windows.Forms.Label();
			this.tsOrder = new System.Windows.Forms.ToolStrip();
			this.tsbStartScan = new System.Windows.Forms.ToolStripButton();
			this.cmbScanAttach = new System.Windows.Forms.ToolStripComboBox();
			this.pnlProjects = new System.Windows.Forms.Panel();
			this.lblInit = new System.Windows.Forms.Label();
			this.picScan = new System.Windows.Forms.PictureBox();
			this.tsOrder.SuspendLayout();
			this.pnlProjects.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picScan)).BeginInit();
			this.SuspendLayout();
			// 
			// lblScan
			// 
			this.lblScan.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.lblScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblScan.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblScan.Location = new System.Drawing.Point(0, 0);
			this.lblScan.Name = "lblScan";
			this.lblScan.Size = new System.Drawing.Size(94, 24);
			this.lblScan.TabIndex = 1;
			this.lblScan.Text = "Quick Scan";
			this.lblScan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tsOrder
			// 
			this.tsOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.tsOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbStartScan,
            this.cmbScanAttach});
			this.tsOrder.Location = new System.Drawing.Point(0, 0);
			this.tsOrder.Name = "tsOrder";
			this.tsOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.tsOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.tsOrder.Size = new System.Drawing.Size(248, 25);
			this.tsOrder.TabIndex = 129;
			this.tsOrder.Text = "toolStrip1";
			// 
			// tsbStartScan
			// 
			this.tsbStartScan.CheckOnClick = true;
			this.tsbStartScan.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsbStartScan.ForeColor = System.Drawing.Color.White;
			this.tsbStartScan.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbStartScan.Name = "tsbStartScan";
			this.tsbStartScan.Size = new System.Drawing.Size(37, 22);
			this.tsbStartScan.Text = "Scan";
			this.tsbStartScan.Click += new System.EventHandler(this.tsbStart_Click);
			// 
			// cmbScanAttach
			// 
			this.cmbScanAttach.Items.AddRange(new object[] {
            "Vehicle",
            "Seller",
            "Customer",
            "Hauler",
            "Ticket",
            "Project"});
			this.cmbScanAttach.MaxDropDownItems = 6;
			this.cmbScanAttach.Name = "cmbScanAttach";
			this.cmbScanAttach.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmbScanAttach.Size = new System.Drawing.Size(85, 25);
			this.cmbScanAttach.SelectedIndexChanged += new System.EventHandler(this.cmbScanAttach_SelectedIndexChanged);
			// 
			// pnlProjects
			// 
			this.pnlProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlProjects.Controls.Add(this.lblInit);
			this.pnlProjects.Controls.Add(this.picScan);
			this.pnlProjects.Controls.Add(this.lblScan);
			this.pnlProjects.Controls.Add(this.tsOrder);
			this.pnlProjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlProjects.Location = new System.Drawing.Point(0, 0);
			this.pnlProjects.Margin = new System.Windows.Forms.Padding(1);
			this.pnlProjects.Name = "pnlProjects";
			this.pnlProjects.Size = new System.Drawing.Size(250, 151);
			this.pnlProjects.TabIndex = 5;
			// 
			// lblInit
			// 
			this.lblInit.BackColor = System.Drawing.Color.White;
			this.lblInit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblInit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInit.Location = new System.Drawing.Point(0, 25);
			this.lblInit.Name = "lblInit";
			this.lblInit.Size = new System.Drawing.Size(248, 124);
			this.lblInit.TabIndex = 6;
			this.lblInit.Text = "Initializing...";
			this.lblInit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblInit.Visible = false;
			// 
			// picScan
			// 
			this.picScan.BackColor = System.Drawing.Color.White;
			this.picScan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picScan.Location = new System.Drawing.Point(0, 25);
			this.picScan.Name = "picScan";
			this.picScan.Size = new System.Drawing.Size(248, 124);
			this.picScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picScan.TabIndex = 130;
			this.picScan.TabStop = false;
			this.picScan.DoubleClick += new System.EventHandler(this.picScan_DoubleClick);
			// 
			// OrderScan
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlProjects);
			this.Name = "OrderScan";
			this.Size = new System.Drawing.Size(250, 151);
			this.Enter += new System.EventHandler(this.OrderScan_Enter);
			this.tsOrder.ResumeLayout(false);
			this.tsOrder.PerformLayout();
			this.pnlProjects.ResumeLayout(false);
			this.pnlProjects.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picScan)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion



	}
}
