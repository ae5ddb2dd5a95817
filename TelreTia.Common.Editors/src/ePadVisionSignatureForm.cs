/*
 * Captures a handwritten signature from an eSign3 capture device as an Image. OpenConnection runs
 * the device's signing dialog and, when OK is pressed, reads the image as JPEG bytes before
 * calling CloseConnection. CloseConnection turns those bytes into SignatureImage and closes the
 * device, while goodSig records whether a signature was taken.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace TelreTia.Common.Editors
{
    public class ePadVisionSignatureForm : Form
    {
        private Image m_Signature_Vision = null;
        private eSign3.esCaptureClass ePadVision = null;

        public Image SignatureImage
        {
            get
            {
                return m_Signature_Vision;
            }
            set
            {
                m_Signature_Vision = value;
            }
        }
        public string ConnectedDevice
        {
            get
            {
                return ePadVision.ConnectedDevice;
            }
        }
        private eSign3.ButtonPressed m_bp = eSign3.ButtonPressed.btnNone;
        private System.Array m_img = null;
        private byte[] m_ImgBytes = null;
        public bool goodSig = false;
        private System.ComponentModel.IContainer components = null;

        public ePadVisionSignatureForm()
        {
            InitializeComponent();
            ControlBox = false;
            if (ePadVision == null)
                ePadVision = new eSign3.esCaptureClass();
        }

        /// <summary>
        /// True only when ConnectedDevice equals one of two fixed identifiers.
        /// </summary>
        public bool isConnected()
        {
            if (ePadVision.ConnectedDevice == "{AC57EF90-C108-417F-A43B-E01613A93BD5}" || ePadVision.ConnectedDevice == "{7FCD9512-8763-436E-8747-40972EE28EFD}")
                return true;
            else
                return false;
        }

        private void TopazSigLite43Form_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Affirmation text is sent only when non-empty. Any exception clears goodSig and shows a
        /// message box, and CloseConnection is then not called.
        /// </summary>
        public void OpenConnection(string aText)
        {
            try
            {
                if (aText != null && aText != String.Empty)
                    ePadVision.SetAffirmationText(aText);
                ePadVision.ShowSignerName = false;
                ePadVision.SignDlgCaption = "ePad Vision";
                m_bp = ePadVision.StartSign(eSign3.ButtonStyle.btnStyleOkClear, 1);
                if (m_bp == eSign3.ButtonPressed.btnOk)
                {
                    // Requests a 250 by 170 image; the returned array is cast to bytes for
                    // CloseConnection.
                    m_img = ePadVision.GetImageBytes(250, 170, eSign3.FILETYPE.SJPEG, 256, 0);
                    m_ImgBytes = (byte[])m_img;
                    goodSig = true;
                }
                else
                    goodSig = false;

                CloseConnection();
            }
            catch (Exception ex)
            {
                goodSig = false;
                MessageBox.Show("Siganture pad error: " + ex.Message);
            }
        }

        private void ePadVisionSignatureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Builds the image only when the last button was OK, so after a clear or failed capture
        /// SignatureImage keeps its previous value.
        /// </summary>
        public void CloseConnection()
        {
            if (m_bp == eSign3.ButtonPressed.btnOk)
            {
                MemoryStream ms = new MemoryStream(m_ImgBytes);
                m_Signature_Vision = Image.FromStream(ms);
            }

            ePadVision.CloseConnection();
        }

        /// <summary>
        /// Drops the stored image and clears the device's signature.
        /// </summary>
        public void ClearSignature()
        {
            m_Signature_Vision = null;
            ePadVision.ClearSign();
        }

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
            this.SuspendLayout();
            // 
            // ePadVisionSignatureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(323, 202);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "ePadVisionSignatureForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aquire Signature";
            this.ResumeLayout(false);
        }
    }
}
