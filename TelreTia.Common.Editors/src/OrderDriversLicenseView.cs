#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.UIControls;

using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using System.Windows;
using Newtonsoft.Json;
using TelreTia.Common.Scanners;
using System.Diagnostics;

#endregion

namespace TelreTia.Common.Editors
{
    public partial class OrderDriversLicenseView : UserControl, IUICustomize
    {
        #region Attributes
        // Obligatory when dealing with an MDI child screen
        public event System.EventHandler ObjectChanged;

        #region Delegates
        private delegate void ObjectToControlCallback();
        #endregion
        
        private Order m_Order = null;
        private Scanner oScanner = new Scanner();
        private string m_ScanImagePath = "";
        private AppSetting m_MediaPath = null;
        private string mediaPath = "";
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the Order user control
        /// </summary>
        public OrderDriversLicenseView()
        {
            InitializeComponent();
        }
        

        #endregion 

        #region Properties

        /// <summary>
        /// Get or sets the order set to the control
        /// </summary>
        public Order Order
        {
            get { return m_Order; }
            // Setting the order reloads the image at once.
            set { m_Order = value;
                    ObjectToControl();
                }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method sets the value of the controls
        /// the business object property values
        /// </summary>
        private void ObjectToControl()
        {
            // With no order or no supplier nothing changes, and both the previous image and the
            // previous path stay.
            if (m_Order != null && m_Order.Supplier != null)
            {

                DriversLicense DriversLicense = new DriversLicense();
                

                // A new order without its own licence shows the supplier's current licence record.
                // An order with its own licence shows that record rather than the supplier's
                // current one. Otherwise the supplier's DriversLicense value is used.
                if ((m_Order.SupplierDriversLicenseID == 0) && m_Order.Status == OrderStatuses.New && m_Order.Supplier.DriversLicenseID > 0)
                {
                    m_ScanImagePath = Engine.ExtecuteSQLReturnResult("SELECT Image FROM DriversLicenses WHERE CustomerID = " + m_Order.Supplier.ID + "AND RecordDeleted = 0");
                }
                else if ((m_Order.SupplierDriversLicenseID > 0) && m_Order.Supplier.DriversLicenseID > 0) 
                {
                    if (m_Order.SupplierDriversLicenseID == m_Order.Supplier.DriversLicenseID)
                    { 
                        DriversLicense.Read(m_Order.Supplier.DriversLicenseID);
                        m_ScanImagePath = DriversLicense.Image;
                    }
                    else 
                    {
                        DriversLicense.Read(m_Order.SupplierDriversLicenseID);
                        m_ScanImagePath = DriversLicense.Image;                            
                    }
                }
                else
                    m_ScanImagePath = m_Order.Supplier.DriversLicense;

                // A path containing the media path is used as given. Any other value is taken as a
                // file name under a year-month folder of the media path, or under the media path
                // itself if that folder is missing.
                if (m_ScanImagePath != string.Empty)
                {
                    // Needs at least 10 characters, or Substring throws. Characters 6–9 come
                    // first, then 2–3, so "DL03XX2024_1.jpg" gives "202403".
                    string yearMonth = m_ScanImagePath.Substring(6, 4) + m_ScanImagePath.Substring(2, 2);
                    System.IO.DirectoryInfo fileDirectoryInfo = new System.IO.DirectoryInfo(System.IO.Path.Combine(BOLibrary.MediaPath, yearMonth));
                    if (m_ScanImagePath.Contains(BOLibrary.MediaPath))
                        this.DisplayImage(m_ScanImagePath);
                    else
                    {
                        if (fileDirectoryInfo.Exists)
                        {
                            // The DirectoryInfo is turned back into its path, and a separator is
                            // added only if it does not already end in one.
                            this.DisplayImage(fileDirectoryInfo + (fileDirectoryInfo.FullName.EndsWith(@"\") ? string.Empty : @"\") + m_ScanImagePath);
                        }
                        else
                            this.DisplayImage(BOLibrary.MediaPath + "\\" + m_ScanImagePath);
                    }
                }
                else
                    pbDriversLicense.BackgroundImage = null;
            }
        }

        /// <summary>
        /// This method sets the properties of the business object
        /// to the value given on the controls
        /// </summary>
        private void ControlToObject()
        {
            

        }

        #endregion

        #region IUICustomize Members
        public event MessageEventHandler ShowMessage;
        /// <summary>
        /// This method updates the user control based on the activated language
        /// </summary>
        public void UpdateLanguage() {
            lblDLView.Text = Properties.Resources.DriversLicenseView;
            
        }

        /// <summary>
        /// This method updates the user control based on the current selected master unit
        /// </summary>
        public void UpdateMU() {
            
        }


        /// <summary>
        /// This method updates the user control based on the currency decimals
        /// </summary>
        public void UpdatePrices()
        {
            
        }

        /// <summary>
        /// This method updates the user control based on the clearance of the security
        /// settings on the currently logged in user
        /// </summary>
        public void UpdateSecurity() {
            
        }

        #endregion

        public void UpdateImage()
        {
            // This repeats the full lookup, including any database read.
            ObjectToControl();
        }

        #region Internal Methods
        /// <summary>
        /// This Method minimize the input controls for this form
        /// used in the wizards when the form is shown as a small section of the parent wizard
        /// </summary>
        /// <param name="disabled">if set to <c>true</c> [disabled].</param>
        internal void DisableInputControls(bool disabled)
        {
        } 
        #endregion

        public void DisplayImage(string strImagePath)
        {
            // An empty path keeps whatever image is showing.
            if (strImagePath == "")
                return;
            try
            {
                System.IO.Stream fs1 = new System.IO.FileStream(strImagePath,
                                            System.IO.FileMode.Open, System.IO.FileAccess.Read);

                // The thumbnail is a fixed 640x326 whatever the source's shape, and the picture
                // box stretches it. The thumbnail is a separate image, so the source stream can be
                // closed afterwards.
                pbDriversLicense.BackgroundImage = Image.FromStream(fs1).GetThumbnailImage(640, 326, null, IntPtr.Zero);
                fs1.Close();

               
               
            }
            catch (Exception ex)
            {
                // On any failure, such as a missing file or a file that is not an image, the error
                // is shown and the previous image stays.
                Cursor = Cursors.Default;
                System.Windows.Forms.MessageBox.Show(ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This resolves the file the same way ObjectToControl does, so the two must be kept in
        /// step. The file opens in the shell's default program for its type.
        /// </summary>
        private void pbDriversLicense_DoubleClick_1(object sender, EventArgs e)
        {
            if (m_ScanImagePath != "")
            {
                if (m_ScanImagePath.Contains(BOLibrary.MediaPath))
                    Process.Start(m_ScanImagePath);
                else
                {
                    string yearMonth = m_ScanImagePath.Substring(6, 4) + m_ScanImagePath.Substring(2, 2);
                    System.IO.DirectoryInfo fileDirectoryInfo = new System.IO.DirectoryInfo(System.IO.Path.Combine(BOLibrary.MediaPath, yearMonth));

                   
                    if (fileDirectoryInfo.Exists)
                    {
                        Process.Start(fileDirectoryInfo + (fileDirectoryInfo.FullName.EndsWith(@"\") ? string.Empty : @"\") + m_ScanImagePath);
                    }
                    else
                        System.Diagnostics.Process.Start(BOLibrary.MediaPath + "\\" + m_ScanImagePath);
                }
            }
        }
    }
}
