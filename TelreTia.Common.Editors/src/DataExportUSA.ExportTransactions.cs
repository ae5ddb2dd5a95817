/*
 * Builds the export-history ticket grid, fills the export format list and runs transaction exports
 * for the data export form. LoadTransactionExporterFormats fills ddlFormat either with a fixed
 * list of named formats or with XML format files found on disk. The selected item then drives the
 * JSO/BWI check in AutoExportDaily and the format passed on in btnExport_Click. AutoExportDaily
 * creates the controls, loads company, department, formats and grid in sequence, and then exports
 * every loaded row without user input, sending two formats in batches through ExportCheck.
 * btnExport_Click picks its path from m_RemoteOrderExport: when it is set, selected ticket IDs go
 * to ExportUsingRemoteOrders; when it is empty, the format, department, end time and m_File go to
 * TE.Export.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.RemoteOrders;
using System.Data.SqlClient;

namespace TelreTia.Common.Editors
{
    public partial class DataExportUSA : Form
    {
        /// <summary>
        /// Rebuilds the history grid's columns from scratch on each call, so calling it again after
        /// the department changes swaps the column set instead of adding to it. AutoGenerateColumns
        /// is off, so only the columns added here appear, each bound by DataPropertyName to a field
        /// of the bound source. A source field with no matching column is not shown. A department
        /// must be selected in cmbDepartment: casting a null SelectedItem gives null, and reading
        /// BusinessType on it then throws.
        /// </summary>
        private void SetupExportHistoryTicketColumns()
        {
            dgvExportHistoryTickets.Columns.Clear();
            dgvExportHistoryTickets.AutoGenerateColumns = false;


            DataGridViewColumn colTicketNumber = new DataGridViewColumn();
            colTicketNumber.Name = "colTicketNumber";
            colTicketNumber.HeaderText = Properties.Resources.TicketNo;
            colTicketNumber.DataPropertyName = "DepRunningNo";
            DataGridViewTextBoxCell tbTicketNumber = new DataGridViewTextBoxCell();
            // "########0" prints a number without group separators and with at least one digit, so
            // 0 shows as "0". The format applies only to numeric values; string values are shown
            // as they are.
            tbTicketNumber.Style.Format = "########0";
            colTicketNumber.CellTemplate = tbTicketNumber;
            colTicketNumber.Width = 6;
            // Programmatic sort mode means a header click does not sort the grid; any sorting has
            // to be done in code.
            colTicketNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dgvExportHistoryTickets.Columns.Add(colTicketNumber);

            DataGridViewColumn colIDNumber = new DataGridViewColumn();
            colIDNumber.Name = "colID";
            colIDNumber.HeaderText = "ID";
            colIDNumber.DataPropertyName = "ID";
            colIDNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DataGridViewTextBoxCell tbIDNumber = new DataGridViewTextBoxCell();
            colIDNumber.CellTemplate = tbIDNumber;
            colIDNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // ID and ClientID stay bound to every row but are hidden, so code can read them from
            // the row while the user never sees them.
            colIDNumber.Visible = false;
            dgvExportHistoryTickets.Columns.Add(colIDNumber);

            DataGridViewColumn colClientID = new DataGridViewColumn();
            colClientID.Name = "colClientID";
            colClientID.HeaderText = "Client ID";
            colClientID.DataPropertyName = "ClientID";
            colClientID.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DataGridViewTextBoxCell tbClientID = new DataGridViewTextBoxCell();
            colClientID.CellTemplate = tbClientID;
            colClientID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colClientID.Visible = false;
            dgvExportHistoryTickets.Columns.Add(colClientID);

            DataGridViewColumn colTicketDate = new DataGridViewColumn();
            colTicketDate.Name = "colTicketDate";
            colTicketDate.HeaderText = Properties.Resources.Date;
            colTicketDate.DataPropertyName = "S2_DateTime";
            DataGridViewTextBoxCell tbTicketDate = new DataGridViewTextBoxCell();
            // Shows a 12-hour clock with an AM/PM marker and two spaces between the date and the
            // time.
            tbTicketDate.Style.Format = "MM/dd/yyyy  hh:mm tt";
            colTicketDate.CellTemplate = tbTicketDate;
            colTicketDate.Width = 18;
            colTicketDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            tbTicketDate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvExportHistoryTickets.Columns.Add(colTicketDate);

            // Outgoing weighing shows the seller, taken from SupplierName; every other business
            // type shows client and project names instead. Both branches name the column
            // "colClientName", so a lookup by that name finds it either way.
            if (((Department)cmbDepartment.SelectedItem).BusinessType == BusinessTypes.OutgoingWeighing)
            {
                DataGridViewColumn colClientName = new DataGridViewColumn();
                colClientName.Name = "colClientName";
                colClientName.HeaderText = "Seller Name";
                colClientName.DataPropertyName = "SupplierName";
                colClientName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                DataGridViewTextBoxCell tbClientName = new DataGridViewTextBoxCell();
                colClientName.CellTemplate = tbClientName;
                colClientName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                dgvExportHistoryTickets.Columns.Add(colClientName);
            }
            else
            {
                DataGridViewColumn colClientName = new DataGridViewColumn();
                colClientName.Name = "colClientName";
                colClientName.HeaderText = "Client Name";
                colClientName.DataPropertyName = "ClientName";
                colClientName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                DataGridViewTextBoxCell tbClientName = new DataGridViewTextBoxCell();
                colClientName.CellTemplate = tbClientName;
                colClientName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                dgvExportHistoryTickets.Columns.Add(colClientName);

                DataGridViewColumn colProjectName = new DataGridViewColumn();
                colProjectName.Name = "colProjectName";
                colProjectName.HeaderText = "Project Name";
                colProjectName.DataPropertyName = "ProjectName";
                colProjectName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                DataGridViewTextBoxCell tbProjectName = new DataGridViewTextBoxCell();
                colProjectName.CellTemplate = tbProjectName;
                colProjectName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                dgvExportHistoryTickets.Columns.Add(colProjectName);
            }

            DataGridViewColumn colVehicleRegNo = new DataGridViewColumn();
            colVehicleRegNo.Name = "colVehicleRegNo";
            colVehicleRegNo.HeaderText = "Vehicle Reg.No.";
            colVehicleRegNo.DataPropertyName = "VehicleRegNo";
            colVehicleRegNo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DataGridViewTextBoxCell tbVehicleRegNo = new DataGridViewTextBoxCell();
            tbVehicleRegNo.Style.Format = "########0";
            colVehicleRegNo.CellTemplate = tbVehicleRegNo;
            colVehicleRegNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dgvExportHistoryTickets.Columns.Add(colVehicleRegNo);

            DataGridViewColumn colProductName = new DataGridViewColumn();
            colProductName.Name = "colProductName";
            colProductName.HeaderText = "Product Name";
            colProductName.DataPropertyName = "ProductName";
            colProductName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DataGridViewTextBoxCell tbProductName = new DataGridViewTextBoxCell();
            colProductName.CellTemplate = tbProductName;
            colProductName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dgvExportHistoryTickets.Columns.Add(colProductName);

            // Both branches end with a column named "colAmount" bound to TicketAmount. Only
            // outgoing weighing puts the cash and check split in front of it.
            if (((Department)cmbDepartment.SelectedItem).BusinessType == BusinessTypes.OutgoingWeighing)
            {
                DataGridViewColumn colCashAmount = new DataGridViewColumn();
                colCashAmount.Name = "colCashAmount";
                colCashAmount.HeaderText = "Cash Amount";
                colCashAmount.DataPropertyName = "AmountPaidCash";
                DataGridViewTextBoxCell tbCashAmount = new DataGridViewTextBoxCell();
                // "#######.#0" gives two decimals with no separators. For example, 12.5 shows as
                // "12.50", and 0.5 shows as ".50" because a '#' before the point drops a lone
                // leading zero.
                tbCashAmount.Style.Format = "#######.#0";
                colCashAmount.CellTemplate = tbCashAmount;
                colCashAmount.Width = 70;
                colCashAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                dgvExportHistoryTickets.Columns.Add(colCashAmount);

                DataGridViewColumn colCheckAmount = new DataGridViewColumn();
                colCheckAmount.Name = "colCheckAmount";
                colCheckAmount.HeaderText = "Check Amount";
                colCheckAmount.DataPropertyName = "AmountPaidCheck";
                DataGridViewTextBoxCell tbCheckAmount = new DataGridViewTextBoxCell();
                tbCheckAmount.Style.Format = "#######.#0";
                colCheckAmount.CellTemplate = tbCheckAmount;
                colCheckAmount.Width = 70;
                colCheckAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                dgvExportHistoryTickets.Columns.Add(colCheckAmount);


                DataGridViewColumn colAmount = new DataGridViewColumn();
                colAmount.Name = "colAmount";
                colAmount.HeaderText = "Amount";
                colAmount.DataPropertyName = "TicketAmount";
                DataGridViewTextBoxCell tbAmount = new DataGridViewTextBoxCell();
                tbAmount.Style.Format = "#######.#0";
                colAmount.CellTemplate = tbAmount;
                colAmount.Width = 70;
                colAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                dgvExportHistoryTickets.Columns.Add(colAmount);
            }
            else
            {
                DataGridViewColumn colAmount = new DataGridViewColumn();
                colAmount.Name = "colAmount";
                colAmount.HeaderText = "Amount";
                colAmount.DataPropertyName = "TicketAmount";
                DataGridViewTextBoxCell tbAmount = new DataGridViewTextBoxCell();
                tbAmount.Style.Format = "#######.#0";
                colAmount.CellTemplate = tbAmount;
                colAmount.Width = 70;
                colAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                dgvExportHistoryTickets.Columns.Add(colAmount);
            }

                // Applies layout with the columns just added, so the Refresh that follows paints
                // the new set.
                dgvExportHistoryTickets.ResumeLayout(true);
                dgvExportHistoryTickets.Refresh();
            }
            
        /// <summary>
        /// Fills ddlFormat in one of two ways. For the weighing system, it appends a fixed list of
        /// named formats and then selects one twice: first from the department's ExportType, then
        /// from the LawExportType setting. The second switch runs last, so when both match, its
        /// choice wins; a setting value it has no case for keeps the first choice. For other
        /// applications, it lists the XML files in the Transaction formats folder instead.
        /// </summary>
        private void LoadTransactionExporterFormats()
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // Both switches below, and the check in AutoExportDaily, find their entry in
                // this list by its display text, which ddlFormat_SelectedIndexChanged also reads.
                // An export type with no entry here selects nothing.
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderQuickBooks", "QuickBooks"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderTexasDPS", "Texas DPS"));
                ddlFormat.Items.Add(new ListItemNew("FINDER", "FINDER Daily Upload"));
                ddlFormat.Items.Add(new ListItemNew("JSO", "JSO Daily Upload"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderDynamicsGP", "Dynamics GP"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderVAI", "VAI"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderBWI", "BWI"));

                ddlFormat.Items.Add(new ListItemNew("RemoteOrderADD123", "Auto Data Direct"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderSpectrum", "Spectrum"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOderLeadsOnline", "LeadsOnline"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOderSageSoftware", "SageSoftware"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOderQuickBooksOnline", "QuickBooksOnline"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderNFPNUpload", "North Florida Pawn Network"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderAlabamaStateExport", "Alabama State Export"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderAccountEdge", "Account Edge"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOderLeadsOnlineFTP", "LeadsOnline FTP"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOderDrataTraFTP", "DrataTra"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOderComputerEase", "ComputerEase"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOderFoundations", "Foundations"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOderSalesForce", "Salesforce"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOderXero", "Xero"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderSageERPAccpac500", "SageERPAccpac500"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderOhioDPS", "Ohio DPS"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderTranswide", "Transwide"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderNewMexico", "New Mexico Daily Upload"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderSage100ERP", "Sage 100 ERP"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderQuickBooksOnlineZedAxis", "QuickBooksOnlineZedAxis"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderVista", "Vista"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderCaselle", "Caselle"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderSage100VI", "Sage 100 VI"));

                ddlFormat.Items.Add(new ListItemNew("RemoteOrderKeystoneAccounting", "Keystone Accounting"));
                ddlFormat.Items.Add(new ListItemNew("RemoteOrderQuickBooksAPIInvoice", "QuickBooksAPI"));

                // FindStringExact matches the whole display text without regard to case and
                // returns -1 when no entry matches, which leaves no format selected. An ExportType
                // with no case here leaves the selection as it was.
                switch (BOLibrary.CurrentDepartment.ExportType)
                {
                    case ExportTypes.QuickBooks:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("QuickBooks");
                        break;
                    case ExportTypes.FinderDaily:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("FINDER Daily Upload");
                        break;
                    case ExportTypes.DleDaily:
                        // These export types deliberately start with no format chosen, so a file
                        // export run now would have no selected item to read.
                        ddlFormat.SelectedIndex = -1;
                        break;
                    case ExportTypes.JsoDaily:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("JSO Daily Upload");
                        break;
                    case ExportTypes.TexasDPS:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("Texas DPS");
                        break;
                    case ExportTypes.TexasDMS:
                        ddlFormat.SelectedIndex = -1;
                        break;
                    case ExportTypes.BWI:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("BWI");
                        break;
                    case ExportTypes.Spectrum:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("Spectrum");
                        break;
                    case ExportTypes.LeadsOnline:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("LeadsOnline");
                        break;
                    case ExportTypes.SageSoftware:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("SageSoftware");
                        break;
                    case ExportTypes.QuickBooksOnline:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("QuickBooksOnline");
                        break;
                    case ExportTypes.NFPN:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("North Florida Pawn Network");
                        break;
                    case ExportTypes.CRDCOnline:
                        ddlFormat.SelectedIndex = -1;
                        break;
                    case ExportTypes.Keystone:
                        ddlFormat.SelectedIndex = -1;
                        break;
                    case ExportTypes.Exigo:
                        ddlFormat.SelectedIndex = -1;
                        break;
                    case ExportTypes.AccountEdge:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("Account Edge");
                        break;
                    case ExportTypes.LeadsOlineFTP:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("LeadsOnline FTP");
                        break;
                    case ExportTypes.DrataTraFTP:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("DrataTra");
                        break;
                    case ExportTypes.ComputerEase:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("ComputerEase");
                        break;
                    case ExportTypes.Foundations:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("Foundations");
                        break;
                }

                // The setting is read for the current department, and its Value must be integer
                // text. int.Parse throws on anything else, and this branch has no catch, so the
                // exception leaves the method. The cast to ExportTypes accepts any integer; a
                // value with no case below keeps the selection from the first switch.
                switch ((ExportTypes)int.Parse(TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("LawExportType", 0, null, TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment, null).Value))
                {
                    case ExportTypes.LawTexasDPS:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("Texas DPS");
                        break;
                    case ExportTypes.LawTexasDMS:
                        ddlFormat.SelectedIndex = -1;
                        break;
                    case ExportTypes.LawDleDaily:
                        ddlFormat.SelectedIndex = -1;
                        break;
                    case ExportTypes.LawJsoDaily:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("JSO Daily Upload");
                        break;
                    case ExportTypes.LawBWI:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("BWI");
                        break;
                    case ExportTypes.TexasDMS123:
                        ddlFormat.SelectedIndex = -1;
                        break;
                    case ExportTypes.LawSpectrum:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("Spectrum");
                        break;
                    case ExportTypes.NMDaily:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("New Mexico Daily Upload");
                        break;
                    case ExportTypes.Transwide:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("Transwide");
                        break;
                    case ExportTypes.OhioDPS:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("Ohio DPS");
                        break;
                    case ExportTypes.Sage100ERP:
                        ddlFormat.SelectedIndex = ddlFormat.FindStringExact("Sage 100 ERP");
                        break;
                }

            }
            else
            {
                
                try
                {
                    // The folder sits under the application's base directory. When it does not
                    // exist, the list is left exactly as it was.
                    System.IO.DirectoryInfo dri = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Transaction");
                    if (dri.Exists)
                    {
                        System.IO.FileInfo[] fi = new System.IO.DirectoryInfo(dri.FullName).GetFiles("*.xml");
                        if (fi.Length > 0)
                        {
                            // The list is cleared only once at least one XML file is found, so an
                            // empty folder keeps any earlier items.
                            ddlFormat.Items.Clear();
                            for (int i = 0; i < fi.Length; i++)
                            {
                                // Trace: "Daily.XML" becomes "Daily.xml" and then "Daily". Replace
                                // acts on every occurrence, so "XMLOut.xml" is listed as "xmlOut".
                                // The item's value is the file's full path, which btnExport_Click
                                // passes on as ItemValue.
                                string sName = fi[i].Name.Replace("XML", "xml");
                                ddlFormat.Items.Add(new ListItemNew(fi[i].FullName, sName.Replace(".xml","")));

                            }
                            if (ddlFormat.Items.Count > 0) ddlFormat.SelectedIndex = 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any error while reading the folder is shown as a message, and the method
                    // returns normally.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs an export with no user input. It creates the controls first, then fills company,
        /// department, formats and grid in that order, and exports whatever LoadGrid returned. The
        /// format list must be filled before the check below, because that check compares
        /// ddlFormat.Text with the display texts added in LoadTransactionExporterFormats. For the
        /// weighing system, that text comes from the department's export settings; otherwise it is
        /// the first XML file found.
        /// </summary>
        public void AutoExportDaily()
        {
            InitializeComponent();
            UpdateLanguage();

            LoadCompany();
            LoadDepartment();

            LoadTransactionExporterFormats();
          

            SetExportDetails();
            LoadGrid();
            // When the grid loads no rows, nothing is exported and no message appears.
            if (dgResulstView.Rows.Count > 0)
            {
                // The JSO and BWI formats go out in small batches through ExportCheck. All other
                // formats export every row at once through the normal button path.
                if (ddlFormat.Text == "JSO Daily Upload" || ddlFormat.Text == "BWI")//JSOdaily
                {
                    ExportCheck();
                    
                }
                else
                {
                    // SelectAll marks every row before the click, so the remote-order path in
                    // btnExport_Click reads them all through GetSelectedTicketIDs. The file path
                    // does not use the selection.
                    dgResulstView.SelectAll();
                    btnExport.PerformClick();
                }
            }

            
        }
              /// <summary>
              /// Exports the grid through remote orders in batches of about ten rows, reloading the
              /// grid after each batch. The loop ends when a reload returns ten rows or fewer, or
              /// when a batch comes back after its export (it failed or marked no ticket); the rows
              /// left then go out in the final call.
              /// </summary>
              private void ExportCheck()
              {
                 string strTicketIDs = string.Empty;
                 // Holds the previous batch's ID string. It starts as null, so the first batch is
                 // compared with null before anything has been sent.
                 string strLastTicketIDs = null;
                    // With exactly ten rows, the while condition (more than ten) fails at once,
                    // and all ten go in the final call below. Fewer than ten go straight to the
                    // else branch.
                    if (dgResulstView.Rows.Count >= 10)
                    {
                        while (dgResulstView.Rows.Count > 10)
                        {
                        // The loop selects rows 1 through 9. Row 0 joins the batch only if it is
                        // already selected, so a batch holds nine or ten rows.
                        for (int i = 1; i < 10; i++)
                        {
                            dgResulstView.Rows[i].Selected = true;
                        }

                            strTicketIDs = GetSelectedTicketIDs();
                            // If a reload brings back the same rows, the ID string repeats and the
                            // same batch would be sent again on every pass. Leaving the loop hands
                            // those rows to the final call instead.
                            if (strTicketIDs == strLastTicketIDs)
                                break;
                            strLastTicketIDs = strTicketIDs;
                            ExportUsingRemoteOrders(0, strTicketIDs);
                        
                        LoadGrid();
                        strTicketIDs = string.Empty;
                        }
                        // If each reload drops the ten rows just exported, 25 rows go 25 to 15 to
                        // 5. The loop then stops, and this call sends the last 5.
                        dgResulstView.SelectAll();
                        strTicketIDs = GetSelectedTicketIDs();
                        ExportUsingRemoteOrders(0, strTicketIDs);
                       
                        LoadGrid();
                        strTicketIDs = string.Empty;
                    }
                    else
                    {
                        // Under ten rows, every row goes out in a single remote-order call.
                        dgResulstView.SelectAll();
                        strTicketIDs = GetSelectedTicketIDs();
                        ExportUsingRemoteOrders(0, strTicketIDs);
                    LoadGrid();

                }


              }
    
        #region Export Transactions
        /// <summary>
        /// Exports by one of two paths, chosen by m_RemoteOrderExport. When it is set, the selected
        /// rows' ticket IDs go to ExportUsingRemoteOrders and the grid reloads whatever the
        /// outcome. When it is empty, the selected format, department and end time are passed on
        /// with m_File. Any error on that path is shown as a message, with the cursor restored.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            #region RemoteOrder
            if (!string.IsNullOrEmpty(m_RemoteOrderExport))
            {


                string strTicketIDs = GetSelectedTicketIDs();
                // An empty ID string skips the export and shows the user a message instead.
                if (strTicketIDs != string.Empty)
                    ExportUsingRemoteOrders(0, strTicketIDs);
                else
                    MessageBox.Show("No Tickets to export. Please make sure these tickets have not been exported before.",
                        "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The grid reloads on both outcomes, so it reflects what the export changed.
                LoadGrid();
                strTicketIDs = string.Empty;
            }
            #endregion
            #region End
            else
            {
                try
                {
                    
                    // With no department chosen, nothing is exported and the user is told to pick
                    // one.
                    if (cmbDepartment.SelectedIndex != -1)
                    {

                        this.Cursor = Cursors.WaitCursor;
                        // With no format selected, the cast gives null and reading ItemValue
                        // throws; the catch below shows that message. When formats come from
                        // files, ItemValue is the XML file's full path.
                        TE.GetFormats(AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Transaction",
                            ((ListItemNew)ddlFormat.SelectedItem).ItemValue);
                        TE.DptNo = ((Department)cmbDepartment.SelectedItem).ID;
                        // Joins the day from dateTo with the time of day from timeTo. For example,
                        // a timeTo of 17:30:45 gives the chosen day at 17:30:45, with milliseconds
                        // dropped.
                        DateTime cDateTo = new DateTime(dateTo.Value.Year, dateTo.Value.Month, dateTo.Value.Day,
                            timeTo.Value.Hour, timeTo.Value.Minute, timeTo.Value.Second);
                        TE.Date2 = cDateTo;
                        TE.ProdRefStart = 0;
                        TE.ProdRefStop = 0;
                        TE.ClientRefStart = 0;
                        TE.ClientRefStop = 0;
                        TE.ExportedID = 0;
                        TE.UseNotDFDSet = false;
              
                        // Replaces the run of '#' characters with the current month, day, hour and
                        // minute as eight digits. In "EXP####.TXT", the first '#' is at index 3
                        // and the last at 6, so "####" is replaced. If the '#' signs are not
                        // contiguous, as in "A#B#", the built string "####" is not found and the
                        // name stays unchanged. m_File itself is overwritten, so later exports
                        // from this form reuse the stamped name.
                        if (m_File.Contains("#"))
                        {
                            int IndexOfStart = m_File.IndexOf("#");
                            int IndexOfEnd = m_File.LastIndexOf("#");
                            m_File = m_File.Replace(new string('#', IndexOfEnd - IndexOfStart + 1), DateTime.Now.ToString("MMddHHmm"));
                        }

                        TE.Export(((ListItemNew)ddlFormat.SelectedItem).ItemText, m_File);
                        // A count of zero is reported to the user as "No new data." instead.
                        if (TE.RecordsAffected > 0)
                        {
                            // When SendExport is set, the count message is suppressed, but the
                            // history reload still runs.
                            if (!EDLibrary.SendExport)                        
                              MessageBox.Show(TE.RecordsAffected.ToString() + " records affected.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);                       
                            LoadHistoryInvoiceTransfer();
                            this.Cursor = Cursors.Default;
                        }
                        else
                        {
                            // There is no finally block, so each branch and the catch reset the
                            // cursor themselves.
                            this.Cursor = Cursors.Default;
                            MessageBox.Show("No new data.", "Data export",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("Please select department.", "Data export", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }
                catch (Exception Ex)
                {
                    this.Cursor = Cursors.Default;
                    // This catch covers everything from the format load through the history
                    // reload, and shows only the exception's message.
                    MessageBox.Show(Ex.Message);
                }
            }
        }
        #endregion
        #endregion
    }
}
