/*
 * A Windows Forms control that shows, captures and stores the fingerprint image of an Order. The
 * capture button's text holds the mode: "Capture" means frames are still arriving, and "Live Feed"
 * means the picture is frozen. When FingerprintReader is 2, each click builds an AxSigIDp1 control
 * and takes one picture from it. Otherwise a 250 ms timer copies FingerprintLibrary.GetImage into
 * the picture box until the user freezes it. A kept image is saved as FP plus a yyyyMMddHHmmss
 * stamp and .jpg in a yyyyMM folder under MediaPath, its name goes into Order.FingerPrintPath, and
 * ObjectChanged is raised.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;
using AxSigIDp;
using TelreTia.Common.Payments;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Helpers;

namespace TelreTia.Common.Editors
{
	/// <summary>
	/// Of the IUICustomize members below, only the ShowMessage event is declared and the update
	/// methods have empty bodies.
	/// </summary>
	public class OrderFingerprint : System.Windows.Forms.UserControl, TelreTia.Common.Editors.IUICustomize
	{
		#region Control members

		private System.Windows.Forms.ToolStripButton tsbCapture;
        private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblFingerprint;
		private System.Windows.Forms.ToolStrip tsOrder;

		/// <summary>
		/// Raised with null event args after a capture attempt, so the host can mark the order as
		/// changed.
		/// </summary>
		public event System.EventHandler ObjectChanged;

		#endregion Control members

		#region Local Members

		/// <summary>
		/// Set only through the Order property, and the capture handlers write FingerPrintPath back
		/// into it.
		/// </summary>
		private Order m_Order = null;

        Stopwatch st = new Stopwatch();
        /// <summary>
        /// This resolves to the Windows Forms timer, so timer_Tick runs on the UI thread and may
        /// set BackgroundImage directly.
        /// </summary>
        Timer timer = new Timer();

		/// <summary>
		/// Requered designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion Local Members

		#region Constructors / destructor

		public OrderFingerprint()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();

            // With reader 2 the button starts as "Live Feed", so the first click takes the
            // one-shot ActiveX capture branch.
            if (BOLibrary.FingerprintReader == 2)
            {
                tsbCapture.Text = "Live Feed";
            }
            else
            {
                // Otherwise polling starts at once and the button keeps its designer text
                // "Capture". If no reader is connected, the timer never starts and capture is
                // disabled.
                if (FingerprintLibrary.IsConnected())
                {
                    // At 250 ms the picture refreshes about four times a second.
                    timer.Interval = 250;
                    timer.Tick += new EventHandler(timer_Tick);
                    timer.Enabled = true;
                }
                else
                    tsbCapture.Enabled = false;
            }

		}

        void timer_Tick(object sender, EventArgs e)
        {
           Bitmap bmp = FingerprintLibrary.GetImage();
            pictureBox1.BackgroundImage = bmp;
        }

		public Order Order
		{
			get { return m_Order; }
			set 
			{
				m_Order = value;
				ObjectToControl();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // These calls run whether or not disposing is true, so the feed and the library
            // connection end on either path.
            timer.Stop();
            timer.Dispose();

            FingerprintLibrary.Disconect();

            if (BOLibrary.FingerprintReader == 2)
            {
                GC.Collect();
            }

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}		

		#endregion Constructors / destructor

		#region Private Methods

		/// <summary>
		/// An in-memory Fingerprint takes priority over a stored file name. Either case stops the
		/// live feed and sets "Live Feed", and with neither, the picture and timer are left as they
		/// are.
		/// </summary>
		private void ObjectToControl()
		{

			if (m_Order.Fingerprint != null)
			{
                timer.Enabled = false;
                tsbCapture.Text = "Live Feed";
                pictureBox1.BackgroundImage = m_Order.Fingerprint;

			}
			else if ((m_Order.FingerPrintPath != string.Empty))
			{
                tsbCapture.Text = "Live Feed";
                timer.Enabled = false;
				try
				{
					// For a name saved by this control, FPyyyyMMddHHmmss.jpg, characters 2 to 7
					// are yyyyMM, the month folder the capture created. Older files are then
					// looked for directly in MediaPath. A name shorter than 8 characters throws,
					// and the catch leaves the picture unchanged.
					string directory=m_Order.FingerPrintPath.Substring(2,6);

					DirectoryInfo dr=new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, directory));

					if (dr.Exists)
					{
						pictureBox1.BackgroundImage =  ImageHelper.GetImageFromFile(dr+@"\"+m_Order.FingerPrintPath);
					}
					else
						pictureBox1.BackgroundImage =  ImageHelper.GetImageFromFile(BOLibrary.MediaPath+@"\"+m_Order.FingerPrintPath);


				}
				catch (Exception){}

			}
        }
        
		private void ControlToObject()
		{

		}

		#endregion Private Methods

		#region IUICustomize

		public event TelreTia.Common.Editors.MessageEventHandler ShowMessage;

		public void UpdateLanguage()
		{
		}

        public void UpdateMU()
        { }

		public void UpdatePrices()
		{ }

		public void UpdateSecurity()
		{ }

        /// <summary>
        /// Only the button is affected, and a running timer keeps updating the picture.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            tsbCapture.Enabled = !disabled;
        }
        #endregion IUICustomize

        private void tsbCapture_Click(object sender, EventArgs e)
        {
	       
            // Name and folder come from separate DateTime.Now reads in local time.
            string filename = "FP" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg";
            string folder = DateTime.Now.ToString("yyyyMM");

            // The month folder is created on every click, before the mode is checked. With an
            // empty MediaPath, Path.Combine gives just the folder name, resolved against the
            // current directory.
            DirectoryInfo dr = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, folder));

            if (!dr.Exists)
                dr.Create();

			// "Capture" means the feed is live, so this click freezes the current frame and saves
			// it.
			if (tsbCapture.Text == "Capture")
			{
                tsbCapture.Text = "Live Feed";
                timer.Enabled = false;

				if (BOLibrary.MediaPath!=string.Empty)
				{
					try
					{
						// Save errors are swallowed, and FingerPrintPath changes only if the save
						// succeeds.
						pictureBox1.BackgroundImage.Save(dr+(dr.FullName.EndsWith("\\") ? string.Empty : @"\")+filename);
						m_Order.FingerPrintPath=filename;
					}
					catch{}
				}
				else
					System.Windows.Forms.MessageBox.Show("Please setup Media Path is Settings->Parameters before taking any pictures.","Invalid Media Path", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Raised even when the save failed or no MediaPath was set.
                if (ObjectChanged != null)
                    ObjectChanged(this, null);
            }
			else
			{
                if (BOLibrary.FingerprintReader == 2)
                {
                        // The OcxState is loaded from ClientEditorControl's resources under the
                        // key "axSigIDp12.OcxState", and BeginInit/EndInit bracket the setup.
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientEditorControl));
                        AxSigIDp1 axSigIDp1 = new AxSigIDp1();
                        ((System.ComponentModel.ISupportInitialize)(axSigIDp1)).BeginInit();
                        axSigIDp1.Enabled = true;
                        axSigIDp1.Location = new System.Drawing.Point(0, 0);
                        axSigIDp1.Name = "axSigIDp12";
                        axSigIDp1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axSigIDp12.OcxState")));
                        axSigIDp1.Size = new System.Drawing.Size(49, 48);
                        axSigIDp1.TabIndex = 1;

                        try
                        {
                            // Adding the control creates its ActiveX host, and a failure here is
                            // ignored.
                            this.Controls.Add(axSigIDp1);
                        }
                        catch (Exception)
                        {
                            
                        }

                        ((System.ComponentModel.ISupportInitialize)(axSigIDp1)).EndInit();

                        String TmpFile;     //Variable for strong a filename to store in
                        Int32 TmpRes;       //Variable for holding the return from capture


                        //Set up all the default values prior to capture
                        TmpFile = System.Windows.Forms.Application.StartupPath + "\\tempSig.jpg";  //Store the file in the same location as the executable
                        dr = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, folder));

                        if (!dr.Exists)
                            dr.Create();

                        pictureBox1.BackgroundImage = null;
                        // A return value of 0 is treated as success, and anything else shows
                        // "Invalid Fingerprint".
                        TmpRes = axSigIDp1.CreateJpg(ref TmpFile);
                        if (TmpRes == 0)
                        {
                            // Loading from a copy of the bytes keeps the temp file from being held
                            // open by the Image, so the next capture can overwrite it.
                            Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(TmpFile)));
                            pictureBox1.BackgroundImage = img;
                            try
                            {
                                pictureBox1.BackgroundImage.Save(dr + (dr.FullName.EndsWith("\\") ? string.Empty : @"\") + filename);
                                m_Order.FingerPrintPath = filename;
                            }
                            catch { }
                            if (ObjectChanged != null)
                                ObjectChanged(this, null);
                           
                        }
                        else
                            System.Windows.Forms.MessageBox.Show("Invalid Fingerprint");
                    
                }
                else
                {
                    // Switches back to live mode, so the next click freezes a frame. The GetImage
                    // result here is discarded, and the timer supplies the pictures.
                    tsbCapture.Text = "Capture";

                    timer.Enabled = true;

                    FingerprintLibrary.GetImage();
                    
                }
			}



		}

        /// <summary>
        /// Opens the stored file in the shell's default program, but only while the picture is
        /// frozen and a path is set. The folder is found as in ObjectToControl, and any failure
        /// reports "File does not exist."
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            if (tsbCapture.Text == "Live Feed" && m_Order!=null &&  m_Order.FingerPrintPath != string.Empty)
            {
                try
                {
                    string folder = m_Order.FingerPrintPath.Substring(2, 6);

                    DirectoryInfo dr = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, folder));

                    if (dr.Exists)
                        Process.Start(dr.FullName+@"\"+m_Order.FingerPrintPath);
                    else
                        Process.Start(BOLibrary.MediaPath + @"\" + m_Order.FingerPrintPath);
                }
                catch 
                {
                    System.Windows.Forms.MessageBox.Show("File does not exist.");
                }
            }
        }

        /// <summary>
        /// Designer layout: CheckOnClick toggles the button's Checked state, which nothing here
        /// reads, and RightToLeft puts the button at the strip's right edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsbCapture = new System.Windows.Forms.ToolStripButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblFingerprint = new System.Windows.Forms.Label();
            this.tsOrder = new System.Windows.Forms.ToolStrip();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tsOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsbCapture
            // 
            this.tsbCapture.CheckOnClick = true;
            this.tsbCapture.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsbCapture.ForeColor = System.Drawing.Color.White;
            this.tsbCapture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCapture.Name = "tsbCapture";
            this.tsbCapture.Size = new System.Drawing.Size(55, 22);
            this.tsbCapture.Text = "Capture";
            this.tsbCapture.Click += new System.EventHandler(this.tsbCapture_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(148, 173);
            this.pictureBox1.TabIndex = 137;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // lblFingerprint
            // 
            this.lblFingerprint.AutoSize = true;
            this.lblFingerprint.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblFingerprint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFingerprint.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblFingerprint.Location = new System.Drawing.Point(0, 4);
            this.lblFingerprint.Name = "lblFingerprint";
            this.lblFingerprint.Size = new System.Drawing.Size(82, 16);
            this.lblFingerprint.TabIndex = 135;
            this.lblFingerprint.Text = "Fingerprint";
            this.lblFingerprint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsOrder
            // 
            this.tsOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.tsOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCapture});
            this.tsOrder.Location = new System.Drawing.Point(0, 0);
            this.tsOrder.Name = "tsOrder";
            this.tsOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsOrder.Size = new System.Drawing.Size(148, 25);
            this.tsOrder.TabIndex = 136;
            this.tsOrder.Text = "toolStrip1";
            // 
            // OrderFingerprint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblFingerprint);
            this.Controls.Add(this.tsOrder);
            this.Name = "OrderFingerprint";
            this.Size = new System.Drawing.Size(148, 198);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tsOrder.ResumeLayout(false);
            this.tsOrder.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private delegate void ObjectToControlCallback();

	}
}
