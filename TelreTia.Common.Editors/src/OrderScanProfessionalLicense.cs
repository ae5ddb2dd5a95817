/*
 * Shows and captures the scanned professional license image of an order's supplier. Setting Order,
 * or calling UpdateImage, runs ObjectToControl, which turns the supplier's stored image name into
 * a file path under BOLibrary.MediaPath and shows it through DisplayImage. Clicking the checkable
 * Scan button loads the scanner SDK and scans into a year-month folder. It then saves the bare
 * file name on the supplier's Client record via WriteData, shows the new image and raises
 * ObjectChanged. Double-clicking the picture opens the same resolved file with the shell, and
 * m_ScanImagePath is shared by all of these paths.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.DDL;
using TelreTia.Common.Scanners;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Provides a User Interface for obtaining the data from the <see cref="Order"/>'s <see cref="Supplier"/> P.Lic.
    /// </summary>
    public partial class OrderScanProfessionalLicense : UserControl,IUICustomize
    {
        #region " *** Script Section *** "

        #region " *** Variables *** "

        private Order m_Order = null;
        /// <summary>
        /// One scanner instance is reused for every scan; tsbStart_Click loads its SDK before each
        /// click and unloads it afterwards.
        /// </summary>
        private Scanner oScanner = new Scanner();

        /// <summary>
        /// Holds whichever path was resolved or scanned last; the constructor, ObjectToControl,
        /// tsbStart_Click and picScan_DoubleClick each overwrite it.
        /// </summary>
        private string m_ScanImagePath = "";
        private AppSetting m_MediaPath = null;
        string mediaPath = "";
        #endregion

        public event EventHandler ObjectChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderScanProfessionalLicense"/> class.
        /// </summary>
        public OrderScanProfessionalLicense()
        {
            InitializeComponent();
            #region " *** Toolstrip Renderer *** "

            tsOrder.Renderer = new ToolStripProfessionalRenderer(
                new CustomProfessionalColors());

            // The folder is named by a six-digit year and month, so scans from the same month
            // share one folder, and it is created on first use.
            string month = DateTime.Now.ToString("yyyyMM");

            DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, month));
            if (!di.Exists) di.Create();

            m_ScanImagePath = di.FullName;

            #endregion
        }


        /// <summary>
        /// Specifies the <see cref="Order"/> whose seller's professional license image
        /// is shown and scanned using this control.
        /// </summary>
        public Order Order
        {
            get
            {
                return m_Order;
            }
            set
            {
                // ObjectToControl dereferences m_Order.Supplier at once, so the assigned order and
                // its Supplier must be non-null.
                m_Order = value;
                ObjectToControl();
            }
        }

        private delegate void ObjectToControlCallback();
        private void ObjectToControl()
        {
            // A supplier with ID 0 or no stored image name clears the picture instead of leaving a
            // previous supplier's image on screen.
            if (m_Order.Supplier.ID != 0 && m_Order.Supplier.ProfessionalLicenseImage != string.Empty)
            {
                m_ScanImagePath = m_Order.Supplier.ProfessionalLicenseImage;
                if (m_ScanImagePath != string.Empty)
                {
                    // Six characters starting at index 26 of the stored name are taken as a
                    // subfolder name; a stored name shorter than 32 characters makes Substring
                    // throw.
                    string directory = m_ScanImagePath.Substring(26, 6);
                    DirectoryInfo SingleDI = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, directory));
                    // A stored value that already contains the media path is used as is; a bare
                    // file name, as WriteData saves, is looked up in the subfolder and otherwise
                    // in the media root.
                    if (m_ScanImagePath.Contains(BOLibrary.MediaPath)) DisplayImage(m_ScanImagePath);
                    else
                    {
                        if (SingleDI.Exists)
                            DisplayImage(SingleDI + (SingleDI.FullName.EndsWith("\\") ? String.Empty : "\\") + m_ScanImagePath);
                        else
                            DisplayImage(BOLibrary.MediaPath + "\\" + m_ScanImagePath);
                    }
                }
                else picScan.Image = null;
            }
            else picScan.Image = null;
        }

        private void ControlToObject()
        {
        }
        #endregion

        #region " *** Implementation of IUICustomize *** "

        public event MessageEventHandler ShowMessage;

        public void UpdateLanguage()
        {
            lblScan.Text = String.IsNullOrEmpty(Text) ? "Professional License" : Text;
            tsbStartScan.Text = Resources.Scan;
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
        /// The Scan button stays enabled only when input is not disabled, an order is set and that
        /// order reports IsValidToClose.
        /// </summary>
        internal void DisableInputControls(bool disabled) { tsbStartScan.Enabled = !disabled && m_Order != null && m_Order.IsValidToClose; }

        public void UpdateImage() { ObjectToControl(); }

        private void tsbStart_Click(object sender, EventArgs e) {
            this.Cursor = Cursors.WaitCursor;
            oScanner.LoadSDK();
            // CheckOnClick makes the click toggle Checked first, so a scan runs only on a click
            // that checks the button, and the button is unchecked again below.
            if (tsbStartScan.Checked) {
                if (isValidToScan()) {
                    string month = DateTime.Now.ToString("yyyyMM");

                    DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, month));
                    if (!di.Exists) di.Create();

                    m_ScanImagePath = di.FullName;

                    // The file name combines a timestamp and the supplier ID; an empty result from
                    // Scan means nothing was saved, and the record and picture are then left
                    // unchanged.
                    m_ScanImagePath = oScanner.Scan(m_ScanImagePath, Resources.DriversLicense, false, "ProfessionalLicense_Image_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + m_Order.Supplier.ID.ToString());
                    if (m_ScanImagePath != string.Empty) {
                        WriteData(m_ScanImagePath);
                        DisplayImage(m_ScanImagePath);
                    }
                }
                // These steps run even when isValidToScan refused the scan, so ObjectChanged is
                // raised without any new image.
                EDLibrary.AttachmentsUsed = true;
                tsbStartScan.Checked = false;
                if (ObjectChanged != null) ObjectChanged(this, null);
            }
            oScanner.UnLoadSdk();
            this.Cursor = Cursors.Default;
        }

        private bool isValidToScan() {
            bool isValid = true;

            if (m_Order.Supplier.Name == string.Empty) {
                MessageBox.Show("Please select a seller first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                isValid = false;
            }
            return isValid;
        }

        private void WriteData(string imagePath) {
            Client tempClient = new Client();
            tempClient.Read(m_Order.Supplier.ID);
            // Only the text after the last backslash is stored: a path ending in \name.jpg stores
            // name.jpg, which ObjectToControl later resolves against the media folders.
            tempClient.ProfessionalLicenseImage = m_ScanImagePath.Substring(m_ScanImagePath.LastIndexOf("\\") + 1);
            tempClient.Write();
        }

        public void DisplayImage(string strImagePath) {
            if (strImagePath == "")
                return;

            try {
                Stream imageStreamSource = new FileStream(strImagePath, FileMode.Open, FileAccess.Read);
                // The image is scaled to a 640 by 326 thumbnail before the stream is closed; any
                // failure resets the cursor and shows the exception message.
                picScan.Image = System.Drawing.Image.FromStream(imageStreamSource).GetThumbnailImage(640, 326, null, new IntPtr());
                imageStreamSource.Close();
            } catch (Exception ex) {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This resolves the path the same way ObjectToControl does but hands it to Process.Start,
        /// which opens the file with its associated program.
        /// </summary>
        private void picScan_DoubleClick(object sender, EventArgs e) {
            if (m_Order.Supplier.ID != 0 && m_Order.Supplier.ProfessionalLicenseImage != string.Empty) {
                m_ScanImagePath = m_Order.Supplier.ProfessionalLicenseImage;
                if (m_ScanImagePath != string.Empty) {
                    string directory = m_ScanImagePath.Substring(26, 6);
                    DirectoryInfo SingleDI = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, directory));
                    if (m_ScanImagePath.Contains(BOLibrary.MediaPath))
                        System.Diagnostics.Process.Start(m_ScanImagePath);
                    else {
                        if (SingleDI.Exists)
                            System.Diagnostics.Process.Start(SingleDI + (SingleDI.FullName.EndsWith("\\") ? String.Empty : "\\") + m_ScanImagePath);
                        else
                            System.Diagnostics.Process.Start(BOLibrary.MediaPath + "\\" + m_ScanImagePath);
                    }
                }
            }
        }
    }
}
