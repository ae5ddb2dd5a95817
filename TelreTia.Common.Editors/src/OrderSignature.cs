/*
 * Shows an order's signature and captures a new one from whichever signature pad responds at
 * construction: an ePad device first, then a Topaz device, otherwise the static SignatureLibrary.
 * The toolbar toggle button drives capture. Checking it starts a session, and unchecking it (by
 * the user or through the library's end event) stops it. The Topaz and ePad paths save the
 * captured image as a file in a month folder under the media path and record only its file name in
 * SignaturePath. The SignatureLibrary path keeps the bitmap in the order's Signature.
 * ObjectToControl reads whichever of the two is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Payments;
using System.Threading;
using System.Drawing;

namespace TelreTia.Common.Editors
{
    public class OrderSignature : UserControl, IUICustomize
    {
        private System.Windows.Forms.Label lblSignature;
        private ToolStrip tsOrder;
        private System.Windows.Forms.ToolStripButton tsbStartSignature;
        private System.Windows.Forms.Panel pnlProjects;
        private System.Windows.Forms.PictureBox picSignature;
        private Label lblInit;

        public event EventHandler ObjectChanged;
        private Order m_Order = null;
        /// <summary>
        /// At most one of useTopaz and useEpad ends up true, since the Topaz pad is probed only
        /// when the ePad check fails; when neither is true, tsbStart_Click falls through to the
        /// static SignatureLibrary.
        /// </summary>
        TopazSigLite43Form tPaz = null;
        ePadVisionSignatureForm ePad = null;
        bool useTopaz = false;
        bool useEpad = false;

        private System.ComponentModel.IContainer components = null;

        private delegate void ObjectToControlCallback();

        public OrderSignature()
        {
            // Any exception from creating or probing the ePad form is swallowed, leaving useEpad
            // false so that the Topaz probe runs next.
            try
            {
                ePad = new ePadVisionSignatureForm();
                if (ePad.isConnected())
                    useEpad = true;
            }
            catch (Exception) { }
            //initialize only if Epad is not available
            if (!useEpad)
            {
                try
                {
                    tPaz = new TopazSigLite43Form();
                    if (tPaz.isConnected())
                        useTopaz = true;
                }
                catch (Exception) { }
            }

            InitializeComponent();

            tsOrder.Renderer = new ToolStripProfessionalRenderer(new CustomProfessionalColors());
        }

        public Order Order
        {
            get { return m_Order; }
            // The setter refreshes the picture at once through ObjectToControl, which reads
            // m_Order.SignaturePath, so assigning null throws here.
            set
            {
                m_Order = value;
                ObjectToControl();
            }
        }

        /// <summary>
        /// Transfer the data from business object to controls
        /// </summary>
        private void ObjectToControl()
        {
            // An empty SignaturePath means the signature exists only as the order's in-memory
            // Signature bitmap, which is set by the stop branch of tsbStart_Click; otherwise the
            // image is loaded from a file under the media path.
            if (m_Order.SignaturePath == string.Empty)
                picSignature.Image = m_Order.Signature;
            else
            {
                // A SignaturePath shorter than nine characters makes Substring throw, as does an
                // unreadable file; the empty catch then leaves the previously shown image in
                // place.
                try
                {
                    // File names built by tsbStart_Click are SIG followed by a yyyyMMddHHmmss
                    // stamp, so the six characters from index 3 are the yyyyMM month folder the
                    // file was saved into.
                    var folder = m_Order.SignaturePath.Substring(3, 6);
                    var folderPath = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, folder));
                    if (folderPath.Exists)
                    {
                        var signaturePath = folderPath + "\\" + m_Order.SignaturePath;
                        picSignature.Image = Helpers.ImageHelper.GetImageFromFile(signaturePath);
                        if (signaturePath.Contains("\\\\"))
                        {
                            signaturePath = signaturePath.Replace("\\\\", "\\");
                        }
                    }
                    else
                    {
                        // When the month folder does not exist, the file is looked for directly in
                        // the media root instead.
                        var signaturePath = BOLibrary.MediaPath + "\\" + m_Order.SignaturePath;
                        picSignature.Image = Helpers.ImageHelper.GetImageFromFile(signaturePath);
                        if (signaturePath.Contains("\\\\"))
                        {
                            signaturePath = signaturePath.Replace("\\\\", "\\");
                        }
                    }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Transfer the data from input controls into the busiess objects
        /// </summary>
        private void ControlToObject()
        {
        }

        public event MessageEventHandler ShowMessage;

        #region IUICustomize Members

        /// <summary>
        /// A caption set through the control's Text replaces the default Signature title.
        /// </summary>
        public void UpdateLanguage()
        {
            //transfer all the captions and texts in the controld on the control here

            lblSignature.Text = string.IsNullOrEmpty(this.Text) ? Properties.Resources.Signature : this.Text;
            tsbStartSignature.Text = Properties.Resources.StartSigning;
        }

        public void UpdateMU()
        {
        }

        public void UpdatePrices()
        {
        }

        public void UpdateSecurity()
        {
        }

        #endregion

        /// <summary>
        /// Only the start button is disabled, because the picture box accepts no input.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            tsbStartSignature.Enabled = !disabled;
        }

        /// <summary>
        /// Handles both start and stop. Because the button has CheckOnClick, Checked already holds
        /// its new state when this runs, so true means start and false means stop. A boolean true
        /// passed as sender forces the start branch, and SignatureLibrary_SignatureEnd calls this
        /// with null senders to reach the stop branch.
        /// </summary>
        public void tsbStart_Click(object sender, EventArgs e)
        {
            int returnCode = 0;
            // The month folder name matches characters 3 to 8 of the file name, which is how
            // ObjectToControl locates the file later; the stamp has one-second resolution.
            var mediaDateFolder = DateTime.Now.ToString("yyyyMM");
            var fileName = "SIG" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg";

            // The month folder is created on every call, stop included, before any device is
            // touched.
            var directory = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, mediaDateFolder));
            if (!directory.Exists)
                directory.Create();
            if (tsbStartSignature.Checked)
            {
                // Confirms before replacing an existing in-memory signature, with No as the
                // default button; answering No unchecks the button and abandons the start.
                if (m_Order.Signature != null && MessageBox.Show(Properties.Resources.TheSignatureWillBeCleared, Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    tsbStartSignature.Checked = false;
                    return;
                }
            }
            bool startSignature = false;
            if (sender is bool)
                startSignature = (bool)sender;
            if (tsbStartSignature.Checked || startSignature)
            {
                try
                {
                    // Topaz path: a modal dialog captures the signature. On OK the image is shown
                    // and saved under the new file name, and SignaturePath is updated while
                    // Signature is left as it was.
                    if (useTopaz)
                    {
                        picSignature.Image = null;
                        tPaz.m_Order = m_Order;
                        DialogResult dr = tPaz.ShowDialog();
                        if (dr == System.Windows.Forms.DialogResult.OK)
                        {
                            picSignature.Image = tPaz.SignatureImage;
                            tsbStartSignature.Text = Properties.Resources.StartSigning;
                            // With no media path configured, the image is shown but not stored,
                            // and SignaturePath keeps its old value.
                            if (BOLibrary.MediaPath != string.Empty)
                            {
                                picSignature.Image.Save(directory + (directory.FullName.EndsWith(@"\") ? string.Empty : @"\") + fileName);
                                m_Order.SignaturePath = fileName;
                            }
                            else MessageBox.Show("Please setup Media Path is Settings->Parameters" +
                                    " before taking any pictures.", "Invalid Media Path", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);

                            tsbStartSignature.Checked = false;
                            if (ObjectChanged != null) ObjectChanged(this, null);
                            this.Refresh();
                        }
                        else
                        {
                            // Any result other than OK just unchecks the button; the picture was
                            // already cleared above.
                            tsbStartSignature.Checked = false;
                        }
                    }
                    else if (useEpad)
                    {
                        // ePad path: goodSig is read after OpenConnection returns with the
                        // affirmation text; the save and notification steps mirror the Topaz
                        // branch.
                        picSignature.Image = null;
                        ePad.OpenConnection(EDLibrary.AffirmationText);
                        if (ePad.goodSig)
                        {
                            picSignature.Image = ePad.SignatureImage;
                            tsbStartSignature.Text = Properties.Resources.StartSigning;
                            if (BOLibrary.MediaPath != string.Empty)
                            {
                                picSignature.Image.Save(directory + (directory.FullName.EndsWith(@"\") ? string.Empty : @"\") + fileName);
                                m_Order.SignaturePath = fileName;
                            }
                            else MessageBox.Show("Please setup Media Path is Settings->Parameters" +
                                    " before taking any pictures.", "Invalid Media Path", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);

                            tsbStartSignature.Checked = false;
                            if (ObjectChanged != null) ObjectChanged(this, null);
                            this.Refresh();
                        }
                        else
                        {
                            tsbStartSignature.Checked = false;
                        }
                    }
                    else
                    {
                        // Event-driven path: handlers are attached before StartSigning so that
                        // live strokes reach SignatureLibrary_SignatureChanged. The button shows
                        // the stop caption while signing continues after this method returns.
                        lblInit.Text = Properties.Resources.InitailizingDevice;
                        lblInit.Visible = true;
                        Refresh();
                        //start signing
                        SignatureLibrary.Initialize();
                        SignatureLibrary.SignatureChanged += SignatureLibrary_SignatureChanged;
                        SignatureLibrary.SignatureEnd += SignatureLibrary_SignatureEnd;
                        returnCode = SignatureLibrary.StartSigning(EDLibrary.AffirmationText);
                        picSignature.Image = null;
                        tsbStartSignature.Text = Properties.Resources.StopSigning;
                        lblInit.Text = Properties.Resources.InitailizationComplete;
                        Refresh();
                        Thread.Sleep(500);
                        lblInit.Visible = false;
                        // A return code of 1 ends the session at once, through the same handler
                        // the library's end event uses.
                        if (returnCode == 1)
                            SignatureLibrary_SignatureEnd(null, null);
                    }
                }
                catch
                {
                    // A failure in any of the three device branches shows the failure text for
                    // three seconds, then unchecks the button and hides the label.
                    lblInit.Text = Properties.Resources.InitailizationFailed;
                    Refresh();
                    Thread.Sleep(3000);
                    tsbStartSignature.Checked = false;
                    lblInit.Visible = false;

                }
            }
            else
            {
                // Stop branch: detaches the handlers added on start and copies the displayed image
                // into the order's Signature; a null or non-Bitmap picture stores null.
                try
                {
                    tsbStartSignature.Text = Properties.Resources.StartSigning;
                    SignatureLibrary.StopSigning();
                    SignatureLibrary.SignatureChanged -= SignatureLibrary_SignatureChanged;
                    SignatureLibrary.SignatureEnd -= SignatureLibrary_SignatureEnd;
                    m_Order.Signature = picSignature.Image as System.Drawing.Bitmap;
                    if (ObjectChanged != null) ObjectChanged(this, null);
                }
                catch
                {

                }
            }
        }


        /// <summary>
        /// The library passes the current image as sender; anything that is not an Image clears the
        /// picture.
        /// </summary>
        private void SignatureLibrary_SignatureChanged(object sender, EventArgs e)
        {
            picSignature.Image = sender as Image;
        }

        /// <summary>
        /// Unchecking first makes the following tsbStart_Click call take its stop branch.
        /// </summary>
        private void SignatureLibrary_SignatureEnd(object sender, EventArgs e)
        {
            tsbStartSignature.Checked = false;
            tsbStart_Click(null, null);
        }

        /// <summary>
        /// Entering this control sends a Tab keystroke, so focus passes straight on to the next
        /// control.
        /// </summary>
        private void OrderSignature_Enter(object sender, EventArgs e)
        {
            System.Windows.Forms.SendKeys.Send(@"{tab}");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lblInit and picSignature fill the same area, with lblInit added first and therefore
        /// drawn on top; it stays hidden except while SignatureLibrary initialization reports
        /// progress.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSignature = new System.Windows.Forms.Label();
            this.tsOrder = new System.Windows.Forms.ToolStrip();
            this.tsbStartSignature = new System.Windows.Forms.ToolStripButton();
            this.pnlProjects = new System.Windows.Forms.Panel();
            this.lblInit = new System.Windows.Forms.Label();
            this.picSignature = new System.Windows.Forms.PictureBox();
            this.tsOrder.SuspendLayout();
            this.pnlProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSignature)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSignature
            // 
            this.lblSignature.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblSignature.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignature.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblSignature.Location = new System.Drawing.Point(0, 0);
            this.lblSignature.Name = "lblSignature";
            this.lblSignature.Size = new System.Drawing.Size(100, 24);
            this.lblSignature.TabIndex = 1;
            this.lblSignature.Text = "Signature";
            this.lblSignature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsOrder
            // 
            this.tsOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.tsOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbStartSignature});
            this.tsOrder.Location = new System.Drawing.Point(0, 0);
            this.tsOrder.Name = "tsOrder";
            this.tsOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsOrder.Size = new System.Drawing.Size(248, 25);
            this.tsOrder.TabIndex = 129;
            this.tsOrder.Text = "toolStrip1";
            // 
            // tsbStartSignature
            // 
            this.tsbStartSignature.CheckOnClick = true;
            this.tsbStartSignature.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsbStartSignature.ForeColor = System.Drawing.Color.White;
            this.tsbStartSignature.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStartSignature.Name = "tsbStartSignature";
            this.tsbStartSignature.Size = new System.Drawing.Size(83, 22);
            this.tsbStartSignature.Text = "Start Signing";
            this.tsbStartSignature.Click += new System.EventHandler(this.tsbStart_Click);
            // 
            // pnlProjects
            // 
            this.pnlProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProjects.Controls.Add(this.lblInit);
            this.pnlProjects.Controls.Add(this.picSignature);
            this.pnlProjects.Controls.Add(this.lblSignature);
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
            // picSignature
            // 
            this.picSignature.BackColor = System.Drawing.Color.White;
            this.picSignature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picSignature.Location = new System.Drawing.Point(0, 25);
            this.picSignature.Name = "picSignature";
            this.picSignature.Size = new System.Drawing.Size(248, 124);
            this.picSignature.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSignature.TabIndex = 130;
            this.picSignature.TabStop = false;
            // 
            // OrderSignature
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProjects);
            this.Name = "OrderSignature";
            this.Size = new System.Drawing.Size(250, 151);
            this.Enter += new System.EventHandler(this.OrderSignature_Enter);
            this.tsOrder.ResumeLayout(false);
            this.tsOrder.PerformLayout();
            this.pnlProjects.ResumeLayout(false);
            this.pnlProjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSignature)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
