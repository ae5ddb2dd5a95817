/*
 * A WinForms user control that shows and edits the supplier of an Order, or the client for remote
 * ArtisanScales departments. Setting the Order property loads the order into the controls through
 * ObjectToControl. Picking a different client in the quick selector runs ClientChanged, which
 * validates the pick, writes it to the order, reloads the controls and raises ObjectChanged.
 * Typing in the name and address boxes copies the text back through EditableChanged. In
 * WeighingSystem scrap dealer mode the control also scans a driver's license and parses the OCR
 * text into a Client, then matches, updates or creates a client, a DriversLicenses record and a
 * Media row. Menu items and the media icon attach, scan and list documents stored against the
 * supplier.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.Scanners;
using TelreTia.Common.AppManagement;

using System.Net;
using System.IO;
using Newtonsoft.Json;
using System.Security.Policy;

namespace TelreTia.Common.Editors
{
    public partial class OrderSupplier : UserControl, IUICustomize
    {
        #region fields
        /// <summary>
        /// Loaded in ObjectToControl only in scrap dealer mode when the LawExportType setting is
        /// 800; btnCTC_Click prints from it, so it stays null until then.
        /// </summary>
        private CTC_Applications m_CTCApplication;
        /// <summary>
        /// The order being edited. Almost every method dereferences it and its Supplier, so the
        /// Order property must be set before the control is used.
        /// </summary>
        private Order m_Order = null;
        /// <summary>
        /// Client built from the last OCR scan by WriteData; WriteOCRDataToExistingClient copies
        /// its license, address and personal fields onto the stored supplier.
        /// </summary>
        private Client newSeller = new Client();
        /// <summary>
        /// Shared license record: WriteOCRData sets its IssueDate, then WriteData or
        /// WriteOCRDataToExistingClient links it to a client, writes it and stores its ID on that
        /// client.
        /// </summary>
        private DriversLicense m_DriversLicense = new DriversLicense();
        /// <summary>
        /// Media folder setting, read again on each scan.
        /// </summary>
        private AppSetting m_MediaPath = null;
        /// <summary>
        /// Full path of the last scanned image; empty when the scan returned nothing.
        /// </summary>
        private string m_ScanImagePath = "";
        /// <summary>
        /// Comma-separated OCR text of the last scan, which WriteOCRData splits and reads by field
        /// position.
        /// </summary>
        private string m_OCRData = "";
        /// <summary>
        /// Cleared when a new scan matches another client's license number outside rescan mode. No
        /// shown code sets it back to true, so every later scan in this control skips the
        /// sync-folder copy.
        /// </summary>
        private bool copyID = true;
        /// <summary>
        /// Raised after the supplier or its editable fields change, and after each license scan.
        /// </summary>
        public event EventHandler ObjectChanged;
        #endregion

        #region Constructor
        public OrderSupplier()
        {
            InitializeComponent();

            // Limits the selector to clients whose Status is one of these four values.
            clientQuickSelector.Criteria = "Status IN (2, 3, 6, 7)";

            // The scan button applies only to the WeighingSystem application in a scrap dealer
            // department.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.SrapDealer)
                btnScan.Visible = true;
            else
                btnScan.Visible = false;

            //Ohio
            if (int.Parse(DBAccess.GetAppSetting("LawExportType", 0, null, BOLibrary.CurrentDepartment).Value) != 800)
            {
                // btnCTC stays hidden unless the department's LawExportType setting is 800, and
                // ObjectToControl may show it again. int.Parse throws if the setting is not a
                // number.
                btnCTC.Visible = false;
            }

            // The quick-filter columns are assigned in sequence, so each later matching condition
            // replaces the value set by an earlier one.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string,AccountId:string";
            }

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.SrapDealer)
            {
                clientQuickSelector.ObjectType = Editors.Clients;
                // In scrap dealer mode the filter searches by license number.
                clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string,DriversLicenseNbr:string";

                //Ohio
                if (int.Parse(DBAccess.GetAppSetting("LawExportType", 0, null, BOLibrary.CurrentDepartment).Value) == 800)
                {
                    // With LawExportType 800, or with an ID card printer available, CTCNumber
                    // becomes the first filter column.
                    clientQuickSelector.QuickFilterColumns = "CTCNumber:string,RefNo:int,Name:string,DriversLicenseNbr:string";
                }
                else if (EDLibrary.IDCardPrinterStatus)
                {
                    clientQuickSelector.QuickFilterColumns = "CTCNumber:string,RefNo:int,Name:string,DriversLicenseNbr:string";
                }
            }

            // This check runs last, so it overrides every earlier choice. For example, a scrap
            // dealer with LawExportType 800 still ends up filtering on RefNo:int only.
            if (BOLibrary.LimitSearchToRefNo)
            {
                clientQuickSelector.QuickFilterColumns = "RefNo:int";
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Order
        /// </summary>
        public Order Order
        {
            get { return m_Order; }
            set
            {
                // The value is dereferenced straight away, so null is not accepted.
                m_Order = value;
                // ClientChanged is detached while the controls load, so putting the order's
                // current supplier into the selector does not run the change handler and write
                // back into the order. Removing it first also keeps it from being attached twice
                // when Order is set again.
                clientQuickSelector.SelectedObjectChanged -= new EventHandler(ClientChanged);
                clientQuickSelector.ParentObject = m_Order.Department.Company;
                AddRestrictionsOnDepartment();
                ObjectToControl();
                clientQuickSelector.SelectedObjectChanged += new EventHandler(ClientChanged);
                //Disable buying if Loaded Tail or RemoteOrder Tail
                Enabled = !m_Order.ProjectType.DisableSupplier;
                // The rules run in order and each may overwrite Enabled. With a current
                // RemoteOrderBrise the last rule wins: the control is enabled only while the
                // external order is new or its SupplierRefNo is 0.
                if (EDLibrary.UseWeighingType && m_Order.ProjectType.IsNew)
                    Enabled = false;
                if (EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is RemoteOrderBrise)
                    Enabled = m_Order.ExternalOrder.IsNew || (!m_Order.ExternalOrder.IsNew && m_Order.ExternalOrder.SupplierRefNo == 0);
                
            }
        }
        #endregion

        #region Methods
        private void AddRestrictionsOnDepartment()
        {
        }

        private void ObjectToControl()
        {
            // EditableChanged is detached while the boxes are filled, so loading does not copy
            // text back into the order or raise ObjectChanged; it is reattached near the end.
            txtClientName.TextChanged -= new EventHandler(EditableChanged);
            txtClientAddress1.TextChanged -= new EventHandler(EditableChanged);
            txtClientAddress2.TextChanged -= new EventHandler(EditableChanged);
            // Remote ArtisanScales departments show the order's Client and its address fields
            // instead of the Supplier.
            if (m_Order.Department.BusinessType == BusinessTypes.ArtisanScales && m_Order.Department.SpecialType == SpecialTypes.Remote)
            {
                clientQuickSelector.SelectedObject = m_Order.Client;
                txtClientName.Text = m_Order.ClientName;
                txtClientAddress1.Text = m_Order.ClientAddress1;
                txtClientAddress2.Text = m_Order.ClientAddress2;
                txtPostNo.Text = m_Order.Client.PostCode.Code;
                txtPostOffice.Text = m_Order.Client.PostOffice;
                txtClientGroup.Text = m_Order.ClientGroup.Name;
                picClientGroup.Image = EDLibrary.ItemIcon(Properties.Resources.ICOClientGroup.ToBitmap(), m_Order.Client.ClientGroup.RGB);
            }
            else if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && m_Order.Department.BusinessType == BusinessTypes.SrapDealer)
            {
                // In scrap dealer mode the Address 1 box holds the driver's license number and the
                // Address 2 box holds the supplier's first address line, matching the labels set
                // in UpdateLanguage.
                clientQuickSelector.SelectedObject = m_Order.Supplier;
                txtClientName.Text = m_Order.SupplierName;

                DriversLicense supplierDl = new DriversLicense();
                // Three cases pick the license number. A closed order with no license of its own
                // shows the supplier's current record, found by CustomerID. When both IDs are set,
                // the order's own license is read, which is the same record when the IDs match.
                // Otherwise the supplier's DriversLicenseNbr is shown.
                if (m_Order.SupplierDriversLicenseID == 0 && m_Order.Status == OrderStatuses.Closed && m_Order.Supplier.DriversLicenseID > 0)
                {
                    txtClientAddress1.Text = Engine.ExtecuteSQLReturnResult("SELECT Number FROM DriversLicenses WHERE CustomerID = " + m_Order.Supplier.ID + " AND RecordDeleted = 0");
                }
                else if (m_Order.SupplierDriversLicenseID > 0 && m_Order.Supplier.DriversLicenseID > 0)
                {
                    if (m_Order.SupplierDriversLicenseID == m_Order.Supplier.DriversLicenseID)
                    {
                        supplierDl.Read(m_Order.Supplier.DriversLicenseID);
                        txtClientAddress1.Text = supplierDl.Number;
                    }
                    else
                    {
                        supplierDl.Read(m_Order.SupplierDriversLicenseID);
                        txtClientAddress1.Text = supplierDl.Number;
                    }
                }
                else
                    txtClientAddress1.Text = m_Order.Supplier.DriversLicenseNbr;
                txtClientAddress2.Text = m_Order.SupplierAddress1;
                txtPostNo.Text = m_Order.Supplier.PostCode.Code;
                txtPostOffice.Text = m_Order.Supplier.PostOffice;
                txtClientGroup.Text = m_Order.Supplier.ClientGroup.Name;
                picClientGroup.Image = EDLibrary.ItemIcon(Properties.Resources.ICOClientGroup.ToBitmap(), m_Order.Supplier.ClientGroup.RGB);
                // A non-empty DriversLicense (the stored image name) switches the button to rescan
                // mode and shows the license icon. WriteData checks this button text to decide how
                // to store a new scan.
                if (m_Order.Supplier.DriversLicense != string.Empty)
                {
                    btnScan.Text = "Rescan License";
                    pbLicense.Visible = true;
                }
                else
                {
                    btnScan.Text = "Scan License";
                    pbLicense.Visible = false;
                }
                // An ID of 0 from ClientHasCTC skips the read. The CTC button is shown only when
                // the application has a card number.
                if (int.Parse(DBAccess.GetAppSetting("LawExportType", 0, null, BOLibrary.CurrentDepartment).Value) == 800)
                {
                    m_CTCApplication = new CTC_Applications();
                    int ID = m_CTCApplication.ClientHasCTC(m_Order.Supplier.ID);
                    if (ID != 0)
                        m_CTCApplication.Read(ID);

                    if (m_CTCApplication.CardNumber == string.Empty)
                        btnCTC.Visible = false;
                    else
                        btnCTC.Visible = true;
                }
            }
            else
            {
                clientQuickSelector.SelectedObject = m_Order.Supplier;
                txtClientName.Text = m_Order.SupplierName;
                txtClientAddress1.Text = m_Order.SupplierAddress1;
                txtClientAddress2.Text = m_Order.SupplierAddress2;
                txtPostNo.Text = m_Order.Supplier.PostCode.Code;
                txtPostOffice.Text = m_Order.Supplier.PostOffice;
                txtClientGroup.Text = m_Order.Supplier.ClientGroup.Name;
                picClientGroup.Image = EDLibrary.ItemIcon(Properties.Resources.ICOClientGroup.ToBitmap(), m_Order.Supplier.ClientGroup.RGB);
            }
            // The three free-text boxes follow the supplier's Editable flag for both typing and
            // tab order.
            txtClientName.ReadOnly = txtClientAddress1.ReadOnly = txtClientAddress2.ReadOnly = !m_Order.Supplier.Editable;
            txtClientName.TabStop = txtClientAddress1.TabStop = txtClientAddress2.TabStop = m_Order.Supplier.Editable;
            txtClientName.TextChanged += new EventHandler(EditableChanged);
            txtClientAddress1.TextChanged += new EventHandler(EditableChanged);
            txtClientAddress2.TextChanged += new EventHandler(EditableChanged);

            // Warns on open orders when the supplier's ID expired before today, but only when a
            // valid license is required. The default DateTime(1,1,1) counts as no date and never
            // warns.
            if (m_Order.Status != OrderStatuses.Closed && (m_Order.Supplier.IDExpiration < DateTime.Now.Date && m_Order.Supplier.IDExpiration != new DateTime(1, 1, 1)) && BOLibrary.SellerValidDriversLicenseRequired)
                MessageBox.Show("Warning: Expired ID!", "Telretia W8", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // The Do Not Buy check runs on every load of a supplier with both a first and a last
            // name. Otherwise the header colours are reset, which also undoes a red marking from
            // an earlier match.
            if (EDLibrary.DoNotBuyCheck && m_Order.Supplier.FirstName != string.Empty && m_Order.Supplier.LastName != string.Empty)
            {
                OhioDPSDoNotBuyCheck();
            }
            else
            {
                lblClient.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                pbLicense.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                btnCTC.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
                btnScan.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            }

            // MediaEnabled runs a database query, so the icon reflects the media stored at load
            // time.
            pbScan.Visible = MediaEnabled;
        }

        public void OhioDPSDoNotBuyCheck()
        {
            Cursor.Current = Cursors.WaitCursor;
            var httpWebRequest = (HttpWebRequest)WebRequest.Create("https://services.dps.ohio.gov/ScrapDealerServices.API/v1/DoNotBuy/Search");
            httpWebRequest = (HttpWebRequest)WebRequest.Create("https://servicesq.dps.ohio.gov/ScrapDealerServices.API/v1/DoNotBuy/Search");

            // The body is sent as JSON with POST.
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";

            // Credentials go in lowercased Username and Password headers.
            httpWebRequest.Headers.Add("Username", BOLibrary.LawExportUserName.ToLower());
            httpWebRequest.Headers.Add("Password", BOLibrary.LawExportPassword.ToLower());

            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                // The JSON is built by string concatenation from the department's OrgNo and the
                // supplier's first and last name, birth date as yyyy-MM-dd, license number and
                // state.
                string json = "{" +
                 "\"FacilityRegNumber\":" + "\"" + BOLibrary.CurrentDepartment.OrgNo + "\"," +
                 "\"FirstName\":" + "\"" + m_Order.Supplier.FirstName + "\"," +
                 "\"LastName\":" + "\"" + m_Order.Supplier.LastName + "\"," +
                 "\"DOB\":" + "\"" + m_Order.Supplier.DateOfBirth.ToString("yyyy-MM-dd") + "\"," +
                 "\"DLNumber\":" + "\"" + m_Order.Supplier.DriversLicenseNbr + "\"," +
                 "\"DLState\":" + "\"" + m_Order.Supplier.State + "\"" +
                 "}";

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();

            }

            // There is no try/catch, so a failed request or an error status throws out of this
            // method and out of ObjectToControl.
            var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
            {
                var result = streamReader.ReadToEnd();

                // An empty JSON array means no match. Otherwise the text is flattened for display:
                // [{"A":"x","B":"y"}] becomes "A - x" and "B - y" on separate lines. Any comma
                // inside a value also becomes a line break.
                if (result.ToString() != "[]")
                {
                    string resultString = result.ToString().Replace("[{", "");
                    resultString = resultString.Replace("\":\"", " - ");
                    resultString = resultString.Replace(",", System.Environment.NewLine);
                    resultString = resultString.Replace("\"", "");
                    resultString = resultString.Replace("}]", "");

                    MessageBox.Show("DO NOT BUY" + System.Environment.NewLine + System.Environment.NewLine + resultString, "", MessageBoxButtons.OK);

                    // Red marks the header, license icon and buttons until a later load without a
                    // match resets them in ObjectToControl.
                    lblClient.BackColor = System.Drawing.Color.Red;
                    pbLicense.BackColor = System.Drawing.Color.Red;
                    btnCTC.BackColor = System.Drawing.Color.Red;
                    btnScan.BackColor = System.Drawing.Color.Red;

                    Cursor.Current = Cursors.Default;
                    return;
                }

                Cursor.Current = Cursors.Default;
            }

        }

        void ClientChanged(object sender, EventArgs e)
        {
            // Detached so that clearing or changing the selector inside this handler does not
            // re-enter it; every branch reattaches it at the end.
            clientQuickSelector.SelectedObjectChanged -= new EventHandler(ClientChanged);
            // Remote ArtisanScales departments store the pick as the order's Client, and all other
            // departments store it as the Supplier.
            if (m_Order.Department.BusinessType == BusinessTypes.ArtisanScales && m_Order.Department.SpecialType == SpecialTypes.Remote)
                m_Order.Client = (Client)clientQuickSelector.SelectedObject;
            else
                m_Order.Supplier = (Client)clientQuickSelector.SelectedObject;
            // New, unsaved suppliers skip both checks. A saved supplier must be valid for the
            // order's department and for today's date; otherwise the order and selector are
            // cleared and focus returns to the selector. A rejected pick neither reloads the other
            // boxes nor raises ObjectChanged.
            if (!m_Order.Supplier.IsNew && !m_Order.Supplier.IsValidOnDepartment(m_Order.Department))
            {
                MessageBox.Show(m_Order.Supplier + " - " + Properties.Resources.InvalidSelectionOnDepartment, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_Order.Supplier = null;
                clientQuickSelector.SelectedObject = null;
                clientQuickSelector.Focus();
                clientQuickSelector.SelectedObjectChanged += new EventHandler(ClientChanged);
            }
            else if (!m_Order.Supplier.IsNew && !m_Order.Supplier.IsValidOnDate(DateTime.Now))
            {
                m_Order.Supplier = null;
                clientQuickSelector.SelectedObject = null;
                MessageBox.Show(Properties.Resources.InvalidSelectionCheckSchedule, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                clientQuickSelector.Focus();
                clientQuickSelector.SelectedObjectChanged += new EventHandler(ClientChanged);
            }
            else
            {
                // In WeighingSystem the order keeps the supplier only if IsValidBalanceSupplier
                // accepts it. ObjectToControl then puts the order's supplier back into the
                // selector.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                {
                    if (!EDLibrary.IsValidBalanceSupplier(m_Order, true))
                        m_Order.Supplier = null;
                    clientQuickSelector.SelectedObject = null;
                }
                ObjectToControl();
                // Listeners are notified only after the controls show the new supplier.
                if (ObjectChanged != null)
                    ObjectChanged(this, new EventArgs());
                clientQuickSelector.SelectedObjectChanged += new EventHandler(ClientChanged);
            }
        }
        #endregion

        #region IUICustomize Members
        public event MessageEventHandler ShowMessage;
        public void UpdateLanguage()
        {
            // A Text set on the control becomes the header. Otherwise PublicWeighing selects
            // FromCustomer, and the fallback is Seller in WeighingSystem or Supplier elsewhere.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                lblClient.Text = string.IsNullOrEmpty(Text) ? EDLibrary.PublicWeighing ? Properties.Resources.FromCustomer : Properties.Resources.Seller : Text;
            else
                lblClient.Text = string.IsNullOrEmpty(Text) ? EDLibrary.PublicWeighing ? Properties.Resources.FromCustomer : Properties.Resources.Supplier : Text;
            lblClientName.Text = Properties.Resources.Name;
            // The scrap dealer labels match ObjectToControl, where the first address box shows the
            // license number.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.SrapDealer)
            {
                lblClientAddress1.Text = Properties.Resources.DriversLicense;
                lblClientAddress2.Text = "Address";
            }
            else
            {
                lblClientAddress1.Text = Properties.Resources.Address1;
                lblClientAddress2.Text = Properties.Resources.Address2;
            }
            // WeighingSystem uses ZIP code and city wording for the postal fields.
            lblClientPostNo.Text = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? Properties.Resources.ZIPCode : Properties.Resources.PostNo;
            lblClientPostOffice.Text = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? Properties.Resources.City : Properties.Resources.PostOffice;
            lblClientGroup.Text = Properties.Resources.ClientGroup;
            tsmiSelect.Text = Properties.Resources.Select;
            tsmiAdd.Text = Properties.Resources.Add;
            tsmiEdit.Text = Properties.Resources.Modify;
            tsmiClearSupplier.Text = Properties.Resources.Clear;
            tsmiClearAll.Text = Properties.Resources.NewWeighing;
            tsmiMediaAdd.Text = Properties.Resources.AddAttachment;
            tsmiMediaScan.Text = Properties.Resources.AddScannedDocument;
            tsmiMediaView.Text = Properties.Resources.ViewAttachments;
        }

        public void UpdateMU() { }

        public void UpdatePrices() { }

        public void UpdateSecurity() { }
        #endregion

        #region Methods
        /// <summary>
        /// Disabling locks the selector, the scan button and the text boxes. Enabling leaves the
        /// text boxes read-only while the supplier is not Editable. Needs Order to be set.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            clientQuickSelector.Enabled = !disabled;
            txtClientName.ReadOnly = txtClientAddress1.ReadOnly = txtClientAddress2.ReadOnly = disabled || !m_Order.Supplier.Editable;
            btnScan.Enabled = !disabled;
        }

        /// <summary>
        /// A change in any of the three boxes copies all three back into the order, so the order
        /// holds their current text after every edit.
        /// </summary>
        void EditableChanged(object sender, EventArgs e)
        {
            m_Order.SupplierName = txtClientName.Text;
            m_Order.SupplierAddress1 = txtClientAddress1.Text;
            m_Order.SupplierAddress2 = txtClientAddress2.Text;

            if (ObjectChanged != null)
                ObjectChanged(this, new EventArgs());
        }

        void pbScan_Click(object sender, EventArgs e)
        {
            // Lists Media rows whose RelateType is Supplier or Seller and whose RelateID is the
            // supplier's ID, then recomputes the icon's visibility.
            Selector.ShowSelector(Editors.Media, null, null, true, false, true,
                "RelateType in ('Supplier', 'Seller') AND RelateID = " + m_Order.Supplier.ID);
            pbScan.Visible = MediaEnabled;
        }
        private void clientQuickSelector_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change of the selector, and each run issues the MediaEnabled
            // query.
            pbScan.Visible = MediaEnabled;
        }

        private void tsmiSelect_Click(object sender, EventArgs e)
        {
            clientQuickSelector.SelectFromContextMenu();
            pbScan.Visible = MediaEnabled;
        }

        private void tsmiAdd_Click(object sender, EventArgs e)
        {
            clientQuickSelector.AddFromContextMenu();
        }

        private void tsmiEdit_Click(object sender, EventArgs e)
        {
            clientQuickSelector.EditFromContectMenu();
        }

        private void tsmiClearSupplier_Click(object sender, EventArgs e)
        {
            clientQuickSelector.ClearData();
        }

        /// <summary>
        /// Starts a new order in the edited-orders collection; any exception is shown as a warning
        /// and goes no further.
        /// </summary>
        private void tsmiClearAll_Click(object sender, EventArgs e)
        {
            try
            {
                EDLibrary.EditedOrdersCollections.AddNewOrder();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tsmiMediaAdd_Click(object sender, EventArgs e)
        {
            // FileSaver attaches a file to the order and supplier. On OK, attachments are flagged
            // as used, which MediaEnabled requires before it shows the icon.
            FileSaver f = new FileSaver(m_Order, m_Order.Supplier);
            DialogResult r = f.ShowDialog();
            if (r == DialogResult.OK)
            {
                EDLibrary.AttachmentsUsed = true;
                pbScan.Visible = MediaEnabled;
            }
        }

        private void tsmiMediaScan_Click(object sender, EventArgs e)
        {
            // The SDK is unloaded and then loaded again; if loading fails the method returns
            // without a message.
            Scanner scanner = new Scanner();
            scanner.UnLoadSdk();

            if (scanner.LoadSDK())
            {
                // An empty scanner name is treated as no device and reported as an error.
                if (scanner.GetScannerName() != String.Empty)
                {
                    var scannerForm = new ScannerForm("Supplier", Order.Supplier.Name);
                    // The scanner window opens at a fixed screen position and size.
                    Point p = new Point(500, 100);
                    scannerForm.BoundsEx = new Rectangle(p, new Size(465, 282));

                    DialogResult r = scannerForm.ShowDialog(this);
                    if (r == DialogResult.OK)
                    {
                        EDLibrary.AttachmentsUsed = true;
                        pbScan.Visible = MediaEnabled;
                    }
                }
                else
                {
                    MessageBox.Show("Scanner not found!", "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void tsmiMediaView_Click(object sender, EventArgs e)
        {
            // Uses the same filter as pbScan_Click but does not recompute the icon.
            Selector.ShowSelector(Editors.Media, null, null, true, false, true,
                "RelateType in ('Supplier', 'Seller') AND RelateID = " + m_Order.Supplier.ID);
        }

        /// <summary>
        /// The designer wires this to both the panel and the header label.
        /// </summary>
        private void pnlClient_MouseClick(object sender, MouseEventArgs e)
        {
            // Each click re-enables the menu items from the order's state. Closed orders block
            // select, add, edit and clear, and the media actions need a saved supplier. The menu
            // never opens before an Order is set, and it opens only on a right-click.
            if (m_Order != null)
            {
                tsmiSelect.Enabled = tsmiAdd.Enabled = m_Order.Status != OrderStatuses.Closed;
                tsmiEdit.Enabled = tsmiClearSupplier.Enabled = m_Order.Status != OrderStatuses.Closed && !m_Order.Supplier.IsNew;
                tsmiMediaAdd.Enabled = tsmiMediaScan.Enabled = !m_Order.Supplier.IsNew;
                tsmiMediaView.Enabled = MediaEnabled;

                if (e.Button == MouseButtons.Right)
                    cmSupplier.Show(this, e.X, e.Y);
            }
        }

        bool MediaEnabled
        {
            get
            {
                // True only when attachments are in use, the supplier is saved, and a non-deleted
                // Media row relates to it. The && short-circuits, so the database is queried only
                // when the first two conditions hold.
                return EDLibrary.AttachmentsUsed && !m_Order.Supplier.IsNew &&
                    Engine.Exists("Media", "RecordDeleted = 0 AND RelateType in ('Supplier', 'Seller') AND RelateID = " + m_Order.Supplier.ID);
            }
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            Scanner scanner = new Scanner();
            Cursor = Cursors.WaitCursor;
            // Scans go into a month folder named yyyyMM under the media path, and the folder is
            // created if missing.
            string sFolder = DateTime.Now.ToString("yyyyMM");

            scanner.LoadSDK();

            // The setting key is the machine name followed by " MediaPath"; the default is the
            // Media folder beside the executable.
            m_MediaPath = DBAccess.GetAppSetting(ManagerLibrary.ComputerNameInRealEnvironment + " MediaPath",
                Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(@"\"))
                            + "\\Media\\");
            DirectoryInfo di = new DirectoryInfo(Path.Combine(m_MediaPath.Value, sFolder));
            if (!di.Exists)
            {
                di.Create();
            }

            // An empty path means nothing was scanned. Then no OCR, client or media work happens,
            // but attachments are still flagged and ObjectChanged still fires.
            m_ScanImagePath = scanner.Scan(di.FullName, Properties.Resources.DriversLicense, false, "DL");

            if (m_ScanImagePath != string.Empty)
            {
                m_OCRData = scanner.ExtractOCRData(m_ScanImagePath, true);
                // WriteData runs before the sync copy because it may clear copyID and delete the
                // scanned file.
                WriteData(m_ScanImagePath, scanner.GetScannerName());

                //copy file to the FileSync folder for synchronization
                if (EDLibrary.TelretiaFileSyncEnabled && copyID)
                    File.Copy(m_ScanImagePath, m_ScanImagePath.Replace(di.FullName, BOLibrary.MediaPath + "\\IW8_Images\\"), true);
            }
            EDLibrary.AttachmentsUsed = true;
            if (ObjectChanged != null)
                ObjectChanged(this, null);
            scanner.UnLoadSdk();
            Cursor = Cursors.Default;
        }

        private void WriteData(string imagePath, string scannerName)
        {
            Media media = new Media();
            Cursor = Cursors.WaitCursor;
            // Parses the last scan's OCR text into an unsaved Client held in newSeller.
            newSeller = WriteOCRData(m_OCRData, m_ScanImagePath);
            // Clients are matched on DriversLicenseNbr, ignoring case, with single quotes doubled
            // inside the SQL literal.
            if (newSeller != null)
            {
                //Check if there is a client with the same DriversLicenseNbr
                if (Engine.Exists("Clients", "RecordDeleted = 0 AND UPPER(DriversLicenseNbr) = '" + newSeller.DriversLicenseNbr.ToUpper().Replace("'", "''") + "'"))
                {
                    // Rescan mode, where the loaded supplier already has a license image. The scan
                    // becomes a Seller Media row for the loaded supplier, with fields cut to the
                    // column limits (50 for names, 255 for path and OCR data), and
                    // WriteOCRDataToExistingClient updates that supplier.
                    if (btnScan.Text == "Rescan License")
                    {
                        media.Media1 = m_ScanImagePath.Substring(m_ScanImagePath.LastIndexOf(@"\") + 1);
                        if (scannerName.Length > 50)
                            media.DeviceName = scannerName.Substring(0, 50);
                        else
                            media.DeviceName = scannerName;
                        media.DeviceType = "Scanner";
                        if (imagePath.Length > 255)
                            media.Path = imagePath.Substring(0, 255);
                        else
                            media.Path = imagePath;
                        media.RelateID = Convert.ToString(m_Order.Supplier.ID);
                        if (m_Order.Supplier.Name.Length > 50)
                            media.RelateName = m_Order.Supplier.Name.Substring(0, 50);
                        else
                            media.RelateName = m_Order.Supplier.Name;
                        media.RelateType = "Seller";
                        if (m_OCRData.Length > 255)
                            media.Data1 = m_OCRData.Substring(0, 255);
                        else
                            media.Data1 = m_OCRData;
                        WriteOCRDataToExistingClient(media);
                    }
                    else
                    {
                        // Otherwise the matching client is loaded, saved and selected. It takes
                        // the new image name only if it has none; if it already has one, the new
                        // scan file is deleted. copyID is cleared so btnScan_Click does not try to
                        // copy that file.
                        string clientID = Engine.ExtecuteSQLReturnResult("Select Id FROM Clients WHERE RecordDeleted = 0 AND UPPER(DriversLicenseNbr) = '" + newSeller.DriversLicenseNbr.ToUpper().Replace("'", "''") + "'");
                        if (clientID != string.Empty)
                        {
                            Client findClient = new Client();
                            findClient.Read(Convert.ToInt32(clientID));
                            if (findClient.DriversLicense == string.Empty)
                                findClient.DriversLicense = m_ScanImagePath.Substring(m_ScanImagePath.LastIndexOf(@"\") + 1);
                            else
                            {
                                if (File.Exists(m_ScanImagePath))
                                    File.Delete(m_ScanImagePath);
                            }
                            findClient.Write();
                            clientQuickSelector.SelectedObject = findClient;
                            copyID = false;
                        }

                    }
                }
                else
                {
                    // No client has this license number. If a supplier is loaded, the user may
                    // attach the scan and its data to it, which also switches the button to rescan
                    // mode.
                    if (m_Order.Supplier.Name != string.Empty)
                    {
                        DialogResult r = MessageBox.Show("Would you like to assign the driver license information to the selected seller?", "DL Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (r == DialogResult.Yes)
                        {
                            media.Media1 = m_ScanImagePath.Substring(m_ScanImagePath.LastIndexOf(@"\") + 1);
                            if (scannerName.Length > 50)
                                media.DeviceName = scannerName.Substring(0, 50);
                            else
                                media.DeviceName = scannerName;
                            media.DeviceType = "Scanner";
                            media.Path = imagePath;
                            media.RelateID = Convert.ToString(m_Order.Supplier.ID);
                            if (m_Order.Supplier.Name.Length > 50)
                                media.RelateName = m_Order.Supplier.Name.Substring(0, 50);
                            else
                                media.RelateName = m_Order.Supplier.Name;
                            media.RelateType = "Seller";
                            if (m_OCRData.Length > 255)
                                media.Data1 = m_OCRData.Substring(0, 255);
                            else
                                media.Data1 = m_OCRData;
                            WriteOCRDataToExistingClient(media);
                            btnScan.Text = "Rescan License";
                            pbLicense.Visible = true;
                        }
                    }
                    else
                    {
                        // With no supplier loaded, the parsed client opens in the object editor.
                        // On OK the shared license record is written first, so its ID can be
                        // stored on the client before the client and the Media row are saved.
                        ObjectEditorForm editClientForm = new ObjectEditorForm(newSeller, BOLibrary.CurrentCompany);
                        editClientForm.ShowDialog();
                        if (editClientForm.DialogResult == DialogResult.OK)
                        {//Save whole object in DL table.
                            m_DriversLicense.Supplier = newSeller;
                            m_DriversLicense.Write();
                            newSeller.DriversLicenseID = m_DriversLicense.ID;
                            clientQuickSelector.SelectedObject = editClientForm.EditedObject;
                            if (newSeller.Name.Length > 50)
                                media.RelateName = newSeller.Name.Substring(0, 50);
                            else
                                media.RelateName = newSeller.Name;
                            media.RelateID = Convert.ToString(newSeller.ID);
                            media.ScanType = Properties.Resources.DriversLicense;
                            newSeller.Write();
                            media.Write();
                            EDLibrary.AttachmentsUsed = true;
                        }
                    }
                }
            }
            Cursor = Cursors.Default;
        }

        private void WriteOCRDataToExistingClient(Media media)
        {
            Cursor = Cursors.WaitCursor;
            // Works on a fresh read of the supplier from the database, not on the order's
            // instance.
            Client client = new Client();
            client.Read(m_Order.Supplier.ID);

            // A supplier with no license row gets a new one linked to it; the shared
            // m_DriversLicense is written further down in every case.
            string dlID = Engine.ExtecuteSQLReturnResult("Select Id FROM DriversLicenses WHERE RecordDeleted = 0 AND CustomerID = '" + m_Order.Supplier.ID + "'");

            if (dlID == string.Empty)
            {
                DriversLicense dl = new DriversLicense();
                dl.Supplier = client;
                dl.Write();
            }

            // Copied fields are cut to their limits: 255 for the image name, 150 for the address
            // and 50 for the city. The license number is uppercased.
            if (newSeller.DriversLicense.Length > 255)
                client.DriversLicense = newSeller.DriversLicense.Substring(0, 255);
            else
                client.DriversLicense = newSeller.DriversLicense;
            client.DriversLicenseNbr = newSeller.DriversLicenseNbr.ToUpper();
            if (newSeller.Address1.Length > 150)
                client.Address1 = newSeller.Address1.Substring(0, 150);
            else
                client.Address1 = newSeller.Address1;
            // The post code is copied only when parsing found one (ID not 0). A failed assignment
            // shows a ZIP code message and the method carries on.
            if (newSeller.PostCode.ID != 0)
            {
                try
                {
                    client.PostCode = newSeller.PostCode;
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("Please check ZIP Code");
                }
            }

            if (newSeller.PostOffice.Length > 50)
                client.PostOffice = newSeller.PostOffice.Substring(0, 50);
            else
                client.PostOffice = newSeller.PostOffice;
            // Only the first two characters of the state are kept; a state of one character or
            // fewer is not copied.
            if (newSeller.State.Length > 1)
                client.State = newSeller.State.Substring(0, 2);
            client.DateOfBirth = newSeller.DateOfBirth;
            client.IDExpiration = newSeller.IDExpiration;
            client.Height = newSeller.Height;
            client.Sex = newSeller.Sex;
            // The license record is written before the client so that its ID can be stored on the
            // client.
            m_DriversLicense.Supplier = client;
            m_DriversLicense.Write();
            client.DriversLicenseID = m_DriversLicense.ID;
            client.Write();

            // The saved client goes into the selector, and the Media row is related to it by ID
            // and name.
            clientQuickSelector.SelectedObject = client;
            if (client.Name.Length > 50)
                media.RelateName = client.Name.Substring(0, 50);
            else
                media.RelateName = client.Name;
            media.RelateID = Convert.ToString(client.ID);
            media.ScanType = Properties.Resources.DriversLicense;
            media.Write();
            Cursor = Cursors.Default;
        }

        private Client WriteOCRData(string data, string path)
        {
            Client client = new Client();
            PostCode postNo = new PostCode();

            // The OCR text is read by position after splitting on commas. A non-empty string needs
            // at least 43 fields, since index 42 is the highest one read; with fewer, an
            // IndexOutOfRangeException is thrown.
            string[] splitData = data.Split(',');

            string sFolder = DateTime.Now.ToString("yyyyMM");
            DirectoryInfo fromDirectory = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, sFolder));
            // DriversLicense keeps only the file name when the image is in the current yyyyMM
            // folder under BOLibrary.MediaPath; otherwise the full path stays.
            client.DriversLicense = path.Replace(String.Concat(fromDirectory.FullName, @"\"), "");
            client.Company = BOLibrary.CurrentCompany;
            client.Editable = true;
            client.ClientType = ClientType.Supplier;
            client.PrintPrice = true;
            client.Exportable = true;

            client.Employeer = string.Empty;
            client.EmployeerPhone = string.Empty;
            client.EyeColor = string.Empty;
            client.HairColor = string.Empty;
            client.Marks = string.Empty;

            // Empty OCR text leaves a client that holds only the defaults set above.
            if (data != string.Empty)
            {
                // Field positions used: 30 name, 24 license number, 0 address, 7 city, 36 state,
                // 42 ZIP, 13 birth date, 18 expiration, 26 issue date, 23 height, 41 weight, 33
                // sex, and 21, 29 and 27 for first, middle and last name.
                client.Name = splitData[30];
                client.DriversLicenseNbr = splitData[24].ToUpper();
                client.Address1 = splitData[0];
                client.PostOffice = splitData[7];

                // A state value longer than two characters is dropped.
                if (splitData[36].Length <= 2)
                    client.State = splitData[36];

                // Looks up the post code ID from the ZIP, city and state; an empty result leaves
                // PostCode unset.
                string id = postNo.GetIDFromZipCode(splitData[42], splitData[7], splitData[36]);
                if (id != string.Empty)
                {
                    postNo.ID = Convert.ToInt32(id);
                    client.PostCode = postNo;
                }
                if (client.PostCode == null)
                {
                    id = postNo.GetIDFromZipCode(splitData[36], splitData[7], splitData[36]);
                    if (id != string.Empty)
                    {
                        postNo.ID = Convert.ToInt32(id);
                        client.PostCode = postNo;
                    }
                }

                DateTime dateOfBirth;
                // Dates that fail DateTime.TryParse keep their defaults. The issue date goes to
                // the shared license record, not to the client.
                if (DateTime.TryParse(splitData[13], out dateOfBirth))
                    client.DateOfBirth = dateOfBirth;
                DateTime idExpiration;
                if (DateTime.TryParse(splitData[18], out idExpiration))
                    client.IDExpiration = idExpiration;
                DateTime issueDate;
                if (DateTime.TryParse(splitData[26], out issueDate))
                    m_DriversLicense.IssueDate = issueDate;

                // A height such as 5-11 (more than three characters, with a dash second) becomes
                // 5' 11 followed by a double quote; any other form is kept as read.
                if (splitData[23].Length > 3 && splitData[23].Substring(1, 1) == "-")
                {
                    splitData[23] = splitData[23].Replace("-", @"' ");
                    splitData[23] += "\"";
                }
                client.Height = splitData[23];
                client.Weight = splitData[41];
                client.Sex = splitData[33];

                // Name parts are used only when UseFirstMiddleLastName is on and all three fields
                // are non-empty.
                if (EDLibrary.UseFirstMiddleLastName && splitData[21] != string.Empty && splitData[29] != string.Empty && splitData[27] != string.Empty)
                {
                    client.FirstName = splitData[21];
                    client.MiddleName = splitData[29];
                    client.LastName = splitData[27];
                }
            }
            return client;
        }

        private void pbLicense_Click(object sender, EventArgs e)
        {
            if (pbLicense.Visible)
            {
                // The image name comes from the order's own license record; when that query
                // returns nothing, the supplier's DriversLicense is used.
                string path = Engine.ExtecuteSQLReturnResult("SELECT Image FROM DriversLicenses WHERE ID = " + m_Order.SupplierDriversLicenseID);
                if (path == string.Empty)
                {
                    path = m_Order.Supplier.DriversLicense;
                }
                try
                {
                    // The month folder is rebuilt from the name itself: characters 6 to 9, then
                    // characters 2 and 3, which gives a yyyyMM-style folder when the name follows
                    // that layout. A name shorter than ten characters throws and falls through to
                    // the catch.
                    string sFolder = (path.Substring(6, 4) + path.Substring(2, 2));
                    DirectoryInfo fromDirectory = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, sFolder));
                    if (fromDirectory.Exists)
                    {
                        // Opens the file with its associated program from the month folder, adding
                        // a backslash if needed; when that folder does not exist, the file is
                        // opened directly under MediaPath.
                        System.Diagnostics.Process.Start(fromDirectory + (fromDirectory.FullName.EndsWith(@"\") ? string.Empty : @"\") + path);
                    }
                    else
                        System.Diagnostics.Process.Start(BOLibrary.MediaPath + "\\" + path);
                }
                catch
                {
                    // If building or opening the path throws, the stored value is opened as given,
                    // which works for full paths; a second failure shows a message.
                    try
                    {
                        System.Diagnostics.Process.Start(path);
                    }
                    catch
                    {
                        MessageBox.Show("File does not exist!");
                    }
                }
            }
        }

        private void pbLicense_MouseHover(object sender, EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Hand;
            // Hover highlights the license icon, and leaving restores the header colour.
            pbLicense.BackColor = SystemColors.MenuHighlight;
        }

        private void pbLicense_MouseLeave(object sender, EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Default;
            pbLicense.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        }

        private void lblClient_Click(object sender, EventArgs e)
        {

        }

        private void btnCTC_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Department currentDepartment = BOLibrary.CurrentDepartment;
                BOLibrary.CurrentDepartment = currentDepartment;
                // The CTC application loaded in ObjectToControl is printed with an
                // OrderTicketViewer using the CTC_Application template: one copy, no e-mail,
                // marked for printing. The viewer is shown in the main dock manager and closed
                // straight away.
                OrderTicketViewer ticketReport = new OrderTicketViewer();
                ticketReport.Registered = true;
                ticketReport.CTCApplication = this.m_CTCApplication;
                ticketReport.Printer = "NO PRINTER";
                ticketReport.ShiftPressed = false;
                ticketReport.MustSendEmails = false;
                ticketReport.MustPrint = true;
                ticketReport.IsMediaReport = false;
                ticketReport.IsCTCReport = true;
                ticketReport.TicketTemplatePath = "Recipts\\CTC_Application.mrt";
                ticketReport.Copies = 1;
                // The tab title is the card number in square brackets.
                ticketReport.Text = ticketReport.TabText = "[" + this.m_CTCApplication.CardNumber + "] ";
                ticketReport.Show(EDLibrary.MainDockManager);
                ticketReport.Close();
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box, and finally always restores the cursor.
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
