using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TelreTia.Common.Payments
{
    public partial class EPadVisionForm : Form, ISignatureDevice
    {
        public string ConnectedDevice =>  ePadVision.ConnectedDevice;

        private eSign3.esCaptureClass ePadVision = new eSign3.esCaptureClass();

        // Button pressing - if Sign is pressed then OK otherwise Clear
        private eSign3.ButtonPressed m_bp;
        private Array m_img = null; 
        private byte[] m_ImgBytes = null;
        
        public event EventHandler SignatureChanged;
        public event EventHandler SignatureEnd;
        
        public EPadVisionForm()
        {
            InitializeComponent();
        }

        // Open the actual konnection to the device
        public void OpenConnection(string aText)
        {
            // StartSign returns the button the signer pressed. OK keeps a 250x170 WMF image as
            // bytes; any other button closes immediately without an image.
            try
            {
                if (aText != null || aText != string.Empty)
                    ePadVision.SetAffirmationText(aText);
                ePadVision.ShowSignerName = false;
                ePadVision.SignDlgCaption = "ePad Vision";
                m_bp = ePadVision.StartSign(eSign3.ButtonStyle.BS_OKCLEARCANCEL,1);

                if (m_bp ==	eSign3.ButtonPressed.OK)
                {
                    // if the operator pressed ok - save the image
                    m_img = ePadVision.GetImageBytes(250,170,eSign3.FILETYPE.WMF,256,0);
                    // The bytes stay here until CloseConnection turns them into the displayed
                    // image.
                    m_ImgBytes = (byte[])m_img;
                }
                else
                {
                    // if operator pressed clear - clear the connection and clear the 
                    // signature
                    CloseConnection();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the operator and not rethrown, so callers see no failure.
                MessageBox.Show("Siganture pad error: " + ex.Message);
            }

        }

        // Close the connection
        public void CloseConnection()
        {
            // Only an OK press has image bytes to load. Other presses skip straight to clearing
            // and closing.
            if (m_bp ==	eSign3.ButtonPressed.OK)
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream(m_ImgBytes);
                picSignature.Image = Image.FromStream(ms);
                if (SignatureChanged != null) SignatureChanged(picSignature.Image, new System.EventArgs());
          }

            // close the device and invoke the callback - either when no image is OK'd
            // or image is OK'd and saved.
            ClearSignature();
            ePadVision.CloseConnection();
        }

        public void ClearSignature()
        {
            picSignature.Image = null;
            ePadVision.ClearSign();
        }


        public bool isConnected()
        {
            // Reports connected only when the capture object names exactly this device identifier.
            if (ePadVision.ConnectedDevice == "{AC57EF90-C108-417F-A43B-E01613A93BD5}")
                return true;
            else
                return false;
        }
    }
}
