/*
 * Captures and shows a scanned CTC image for the current order's supplier. The constructor makes
 * sure a yyyyMM folder exists under BOLibrary.MediaPath. Setting Order or calling UpdateImage
 * turns the supplier's stored CTCImage value into a file path and loads a thumbnail into picScan.
 * The Scan button loads the scanner SDK, scans into the current month's folder, saves the file
 * name on the supplier's Client record, shows the image and raises ObjectChanged. Double-clicking
 * the picture opens the stored file with Process.Start. These paths all share m_ScanImagePath, and
 * each one overwrites it.
 */
#region Using

using System;
using System.IO;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Scanners;
using System.Windows.Forms;
using System.Diagnostics;

#endregion

namespace TelreTia.Common.Editors
{
    public partial class OrderScanCTC : UserControl, IUICustomize
    {
        #region Members

        public event EventHandler ObjectChanged;
        private Order m_Order = null;
        private Scanner oScanner = new Scanner();
        private string m_ScanImagePath = "";
        private AppSetting m_MediaPath = null;
        private string mediaPath = "";

        #endregion

        #region Properties

        public Order Order
        {
            get { return m_Order; }
            // Assigning an order refreshes the picture at once, so the Supplier of the order
            // assigned here is read straight away.
            set { m_Order = value; ObjectToControl(); }
        }

        public void UpdateImage()
        {
            ObjectToControl();
        }

        #endregion

        #region InitializeD

        #endregion

        #region C'Tors

        public OrderScanCTC()
        {
            InitializeComponent();
            tsOrder.Renderer = new ToolStripProfessionalRenderer(new CustomProfessionalColors());

            // This folder name is the same one tsbStart_Click builds, so scans made in the same
            // month land in this folder.
            string yearMonthDirectoryName = DateTime.Now.ToString("yyyyMM");
            DirectoryInfo yearMonthDirectory = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, yearMonthDirectoryName));
            if (!yearMonthDirectory.Exists)
                yearMonthDirectory.Create();
            m_ScanImagePath = yearMonthDirectory.FullName;
        }
        #endregion

        #region Methods 
        private void ObjectToControl()
        {
            if (m_Order.Supplier.ID != 0 && m_Order.Supplier.CTCImage != string.Empty)
            {
                m_ScanImagePath = m_Order.Supplier.CTCImage;
                if (m_ScanImagePath != string.Empty)
                {
                    // This takes the six characters at index 10. For a name built as "CTC_Image_"
                    // followed by yyyyMMddHHmmss and the supplier ID, that prefix is ten
                    // characters long, so these six characters are the scan's year and month.
                    string directoryDate = m_ScanImagePath.Substring(10, 6);
                    DirectoryInfo ScanDirectory = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, directoryDate));
                    // If the stored value already contains the media root, it is used as a full
                    // path. Otherwise the file name is looked for in its month folder, and if that
                    // folder is missing, in the media root itself.
                    if (m_ScanImagePath.Contains(BOLibrary.MediaPath))
                        DisplayImage(m_ScanImagePath);
                    else
                    {
                        if (ScanDirectory.Exists)
                            DisplayImage(ScanDirectory + (ScanDirectory.FullName.EndsWith("\\") ? string.Empty : "\\") + m_ScanImagePath);
                        else
                            DisplayImage(BOLibrary.MediaPath + "\\" + m_ScanImagePath);
                    }
                }
                else
                    picScan.Image = null;
            }
            else
                picScan.Image = null;
        }

        private void ControlToObject()
        {
        }
        #endregion

        #region IUICustomizeMembers

        public event MessageEventHandler ShowMessage;

        public void UpdateLanguage()
        {
            // Falls back to a fixed caption when the control's own Text is empty.
            lblScan.Text = string.IsNullOrEmpty(Text) ? "Scan CTC" : Text;
            tsbStartScan.Text = Properties.Resources.Scan;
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

        #region Buttons Events

        private delegate void ObjectToControlCallback();

        internal void DisableInputControls(bool disabled)
        {
            // The button stays disabled unless input is allowed, an order is set and that order
            // reports IsValidToClose.
            tsbStartScan.Enabled = !disabled && m_Order != null && m_Order.IsValidToClose;
        }

        private void tsbStart_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The SDK is loaded on every click, even when the branch below does not run; it is
            // unloaded again at the end of this handler.
            oScanner.LoadSDK();
            if (tsbStartScan.Checked)
            {
                if (isValidToScan())
                {
                    string directoryDate = DateTime.Now.ToString("yyyyMM");
                    DirectoryInfo ScanDirectory = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, directoryDate));
                    if (!ScanDirectory.Exists)
                        ScanDirectory.Create();

                    m_ScanImagePath = ScanDirectory.FullName;
                    // The file name carries a timestamp and the supplier ID, which is the layout
                    // ObjectToControl's Substring(10, 6) relies on. An empty result means nothing
                    // was saved, so the write and the display are skipped.
                    m_ScanImagePath = oScanner.Scan(m_ScanImagePath, Properties.Resources.DriversLicense, false, "CTC_Image_"+DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + m_Order.Supplier.ID.ToString());
                    if (m_ScanImagePath != string.Empty)
                    {
                        WriteData(m_ScanImagePath);
                        DisplayImage(m_ScanImagePath);
                    }
                }
                // These steps run even when validation failed or the scan returned nothing, so
                // listeners get ObjectChanged, with null event args, after every checked click.
                EDLibrary.AttachmentsUsed = true;
                tsbStartScan.Checked = false;
                if (ObjectChanged != null)
                    ObjectChanged(this, null);
            }
            oScanner.UnLoadSdk();
            this.Cursor = Cursors.Default;
        }

        private bool isValidToScan()
        {
            bool isValid = true;
            
            if (m_Order.Supplier.Name == string.Empty)
            {
                MessageBox.Show("Please select a seller first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                isValid = false;
            }

            return isValid;
        }

        private void WriteData(String imagePath)
        {
            Client c = new Client();
            c.Read(m_Order.Supplier.ID);
            // Only the text after the last backslash is stored, for example "CTC_Image_…_42.jpg",
            // so readers must rebuild the folder path from the embedded year and month.
            c.CTCImage = m_ScanImagePath.Substring(m_ScanImagePath.LastIndexOf("\\") + 1);
            c.Write();
        }

        public void DisplayImage(string strImagePath)
        {
            if (strImagePath == "") return;

            try
            {
                System.IO.Stream stream = new System.IO.FileStream(strImagePath, FileMode.Open, FileAccess.Read);
                // The image is scaled to a fixed 640 by 326 thumbnail before the stream is closed.
                // Any failure, such as a missing file, is shown to the user instead of being
                // thrown.
                picScan.Image = System.Drawing.Image.FromStream(stream).GetThumbnailImage(640, 326, null, System.IntPtr.Zero);
                stream.Close();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void picScan_DoubleClick(object sender, EventArgs e)
        {
            // This resolves the path the same way ObjectToControl does, but opens the file with
            // the shell's default program instead of loading it into the picture box.
            if (m_Order != null && m_Order.Supplier.ID != 0 && m_Order.Supplier.CTCImage != string.Empty)
            {
                m_ScanImagePath = m_Order.Supplier.CTCImage;
                if (m_ScanImagePath != string.Empty)
                {
                    string directoryDate = m_ScanImagePath.Substring(10, 6);
                    DirectoryInfo ScanDirectory = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, directoryDate));
                    if (m_ScanImagePath.Contains(BOLibrary.MediaPath))
                    {
                        Process.Start(m_ScanImagePath);
                    }
                    else
                    {
                        if (ScanDirectory.Exists)
                            Process.Start(ScanDirectory + (ScanDirectory.FullName.EndsWith("\\") ? string.Empty : "\\") + m_ScanImagePath);
                        else
                            Process.Start(BOLibrary.MediaPath + "\\" + m_ScanImagePath);
                    }
                }
            }
        }
        #endregion
    }
}
