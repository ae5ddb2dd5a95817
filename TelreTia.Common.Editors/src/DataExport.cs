/*
 * Exports a department's orders as invoice transfer files and writes client and product CSV files
 * from one Windows Forms dialog. Load opens one shared OLE DB connection, fills the company,
 * department and format lists, and reads the export history. Picking a department or a format sets
 * m_RemoteOrderExport. When that name is set, Export, Regenerate and Undo go through a remote
 * order exporter; when it is empty they go through the shared TransactionExporter and XML
 * templates. After each export or undo, the ExportedData history is reloaded with the newest entry
 * at index 0, and that reload also resets the date range. Template formats that mention an invoice
 * number first get per-client and per-project invoice numbers written to the orders, and the
 * department's stored counter is re-synced afterwards.
 */
#region NameSpaces

using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.ComponentModel;

using TelreTia.Common.Exporter;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.AppManagement;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.BusinessObjects;

#endregion

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Dialog that exports a department's completed orders for a date range through either a remote
    /// order exporter or XML templates. It keeps the export history with undo and regenerate,
    /// assigns per-client invoice numbers, and writes client and product CSV files.
    /// </summary>
    public class DataExport : Form
    {
        /// <summary>
        /// SE writes the client and product CSVs, and TE writes the transaction exports. Each is
        /// one instance for the life of the dialog, so settings carry over between clicks.
        /// </summary>
        private StaticExporter SE;
        private TransactionExporter TE;

        private TabControl tabControl1;
        private TabPage tbInvoiceTransfer;
        private TabPage tbDataExport;
        private GroupBox grpCompanyDepartment;
        private ACComboBox cmbDepartment;
        private ACComboBox cmbCompany;
        private Label lblDepartment;
        private Label lblCompany;
        private GroupBox grpDateTime;
        private Label lblTo;
        /// <summary>
        /// Both time pickers show a check box and start unchecked. The history load reads that
        /// state to choose between the picked time and 00:00 or 23:59. Exports, regeneration and
        /// the selector criteria read the time value whether or not the box is checked.
        /// </summary>
        private DateTimePicker timeTo;
        private DateTimePicker dateTo;
        private DateTimePicker timeFrom;
        private DateTimePicker dateFrom;
        private Label lblFrom;
        private GroupBox pnlExportFileFormat;
        private Label lblFormat;
        /// <summary>
        /// Holds ListItem entries. In WeighingSystem, ItemValue is an exporter name and the display
        /// text is what ddlFormat_SelectedIndexChanged matches. In other applications, ItemValue is
        /// the full path of a template file and ItemText is the file name without its extension.
        /// </summary>
        private ACComboBox ddlFormat;
        /// <summary>
        /// Each entry's ItemValue is an ExportedData ID. Undo, Regenerate, Open, Invoice and PDF
        /// all act on the selected entry, and Undo also needs it to be the entry at index 0.
        /// </summary>
        private ListBox lstHistoryInvoiceTransfer;
        private Button btnRegenerateInvoiceTransferFile;
        private Button btnExport;
        private Button btnUndo;
        private Button btnOpenInvoiceTransfer;
        private Button btnShowInvoice;
        private Button GetNewUpdatedProducts;
        private Button GetNewUpdatedClients;
        private Button GetNewUpdatedClientsAndProducts;
        /// <summary>
        /// Lists every CSV in the folder named by txtExportPath. ItemValue is the file's full path,
        /// which btnOpenDataExportLog opens.
        /// </summary>
        private ListBox lstHistoryDataExport;
        private Button btnOpenDataExportLog;
        private Button btnPDF;
        private GroupBox groupBox1;
        private Label lblClient;
        /// <summary>
        /// Multi-select client pickers for the filter group. Their selections become ClientID and
        /// SupplierID conditions on template exports. Their Criteria are replaced in Load and then
        /// rebuilt by dateTo_ValueChanged.
        /// </summary>
        private QuickSelectorControl customerQuickSelector;
        /// <summary>
        /// Folder used by the product, client and combined CSV buttons and by the data export
        /// history list. Load fills it from the company's StaticExportPath setting. A path typed
        /// here is used by those buttons but is not saved.
        /// </summary>
        private TextBox txtExportPath;
        private Label lblExportPath;
        private Button btnExportPath;
        private QuickSelectorControl supplierQuickSelector;
        private Label lblSupplier;

        /// <summary>
        /// Opened in Load and kept open for the life of the dialog. Every reader in this form runs
        /// on it.
        /// </summary>
        private OleDbConnection m_OleDbConnection = new OleDbConnection();

        /// <summary>
        /// The OLE DB form of DBAccess.ConnectionString that GetConnection builds and assigns to
        /// m_OleDbConnection.
        /// </summary>
        private string m_ConnectionString = String.Empty;
        /// <summary>
        /// Output path for template exports. It may contain one contiguous run of '#' characters,
        /// which btnExport and Regenerate replace with a timestamp before writing.
        /// </summary>
        private string m_File = String.Empty;
        /// <summary>
        /// The name of a remote order exporter. Empty means the template export through TE.
        /// </summary>
        private string m_RemoteOrderExport = String.Empty;
        /// <summary>
        /// Default value of the company's StaticExportPath setting, used when no path is stored.
        /// </summary>
        private string m_StaticExportPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Export");

        /// <summary>
        /// The running invoice number. GenerateInvoiceNumbers loads it and SetInvoiceNumber
        /// advances it.
        /// </summary>
        private int m_InvoiceCurrentNumber = 0;

        private IContainer components = null;

        #region Contructor And Destructor
        /// <summary>
        /// Only builds the controls. The connection, the lists and the settings are loaded later,
        /// in the Load event.
        /// </summary>
        public DataExport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The component container is released only when disposing is true. The base form then
        /// disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Events
        /// <summary>
        /// The order of steps matters. The connection string is set before the connection opens.
        /// The format list is filled before SetExportDetails looks up the department's stored
        /// format in it. The path box is filled before LoadHistoryDataExport reads it.
        /// </summary>
        private void DataExport_Load(object sender, EventArgs e)
        {
            // A default that SetExportDetails replaces with the department's StaticExportFile when
            // one is set.
            m_File = AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Orders.txt";

            SE = new StaticExporter();
            TE = new TransactionExporter();

            // GetConnection writes the new string into the existing m_OleDbConnection and returns
            // that same object, so this assignment keeps one connection for the whole form.
            m_OleDbConnection = GetConnection();

            // SE and TE receive the connection string from GetConnection without the OLE DB
            // provider prefix that was added there.
            SE.ConnectionString = m_OleDbConnection.ConnectionString.Replace("Provider=SQLOLEDB.1;", "");
            TE.ConnectionString = SE.ConnectionString;

            // Opened only after both exporters have copied the string. It then stays open so the
            // readers in GetMinDate and the history handlers can run on it.
            if (m_OleDbConnection.State != ConnectionState.Open) m_OleDbConnection.Open();

            UpdateLanguage();
            // If there is exactly one company, LoadCompany selects it, and the company event
            // already loads its departments. LoadDepartment below then rebuilds that list once
            // more.
            LoadCompany();
            LoadDepartment();
            // Must run before SetExportDetails, which selects the department's stored format out
            // of the entries added here.
            LoadTransactionExporterFormats();
            SetExportDetails();

            // WeighingSystem removes the second tab (Data Export) and hides Open and Invoice. In
            // other applications the From date can be changed only when the user's
            // UserExportFromDate setting allows it.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                btnOpenInvoiceTransfer.Visible = false;
                btnShowInvoice.Visible = false;
                tabControl1.TabPages.RemoveAt(1);
            }
            else dateFrom.Enabled = (Convert.ToBoolean(DBAccess.GetAppSetting("UserExportFromDate", false, null, null, EDLibrary.CurrentUser).Value));


            // Criteria that match no client. The selectors offer nothing until dateTo_ValueChanged
            // builds real criteria for a department.
            customerQuickSelector.Criteria =
            supplierQuickSelector.Criteria = "ID < 0";

            // The static export path is stored per company and defaults to the Export folder under
            // the application directory.
            txtExportPath.Text = DBAccess.GetAppSetting("StaticExportPath", m_StaticExportPath, BOLibrary.CurrentCompany).Value;

            // Reads txtExportPath, so it has to come after the path is taken from the setting
            // above.
            LoadHistoryDataExport();
        }

        /// <summary>
        /// Reads the StaticExportFile and StaticExportFormat settings for the department chosen in
        /// cmbDepartment. It sets m_File and, when the stored format is in ddlFormat, selects it,
        /// which raises the format event and resets m_RemoteOrderExport. Any exception is
        /// swallowed, so m_File and the format selection stay as they were when it was thrown.
        /// </summary>
        private void SetExportDetails()
        {
            try
            {
                // StaticExportFormat is matched against ItemValue, so it must equal the stored
                // value of a format entry exactly.
                AppSetting appSetting = DBAccess.GetAppSetting("StaticExportFormat", string.Empty, null, (Department)cmbDepartment.SelectedItem, null);

                AppSetting setting = DBAccess.GetAppSetting("StaticExportFile", string.Empty, null, (Department)cmbDepartment.SelectedItem, null);

                // A department without a StaticExportFile falls back to Export\Orders.txt under
                // the application directory.
                if (!string.IsNullOrEmpty(setting.Value)) m_File = setting.Value;
                else m_File = AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Orders.txt";

                // An empty stored format leaves the current format selection unchanged.
                if (!String.IsNullOrEmpty(appSetting.Value))
                {
                    // Linear search by exact ItemValue. The first match is selected and the loop
                    // stops, so if two entries share a value the earlier one wins.
                    for (int i = 0; i < ddlFormat.Items.Count; i++)
                    {
                        if (((ListItem)ddlFormat.Items[i]).ItemValue == appSetting.Value)
                        {
                            ddlFormat.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds the OLE DB connection string from DBAccess.ConnectionString by adding a provider
        /// and a timeout and renaming two keys, then stores it on the shared connection object.
        /// </summary>
        private OleDbConnection GetConnection()
        {
            // The ConnectionString of an open OleDbConnection cannot be changed, so this must run
            // while the connection is closed; Load opens it afterwards. Both rewrites are plain
            // substring replacements, so any other occurrence of these words in the string changes
            // too.
            m_ConnectionString = "Provider=SQLOLEDB.1;" + "Connect Timeout=3600;" + DBAccess.ConnectionString.Replace("Password", "pwd");
            // Example: a string containing "Integrated Security=SSPI" ends up with "persist
            // security info=SSPI", and "Password=x" became "pwd=x" in the step above.
            m_ConnectionString = m_ConnectionString.Replace("Integrated Security", "persist security info");

            m_OleDbConnection.ConnectionString = m_ConnectionString;

            return m_OleDbConnection;
        }

        /// <summary>
        /// Fills cmbCompany with undeleted companies that have at least one department for which
        /// the current user has a ProfilePermissions row. On error a message box shows the text,
        /// and the list keeps whatever had been added before the failure.
        /// </summary>
        private void LoadCompany()
        {
            try
            {
                GenericCollection gcompany = new GenericCollection("Companies");

                gcompany.Criteria = "RecordDeleted = 0";

                //Restrict to companies user is allowed edit them
                gcompany.Criteria += "AND ID IN (SELECT CompanyID FROM Departments WHERE Departments.ID IN (SELECT DepartmentID FROM ProfilePermissions WHERE UserID = " + EDLibrary.CurrentUser.ID.ToString() + "))";

                gcompany.OrderBy = "Name";
                gcompany.ReadCollection(false);

                // Cleared before refilling, so a second call does not add duplicate companies.
                cmbCompany.Items.Clear();

                foreach (Company compny in gcompany)
                    cmbCompany.Items.Add(compny);

                // Sorted re-sorts the items alphabetically by display text, so the query's ORDER
                // BY does not decide what the user sees.
                cmbCompany.Sorted = true;

                // With several entries nothing is preselected, so the user must choose. With
                // exactly one entry it is selected, which raises SelectedIndexChanged and loads
                // the dependent list.
                if (cmbCompany.Items.Count > 0) cmbCompany.SelectedIndex = -1;
                if (cmbCompany.Items.Count == 1) cmbCompany.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Every company change rebuilds the department list for the newly selected company, and
        /// that in turn can select a department and reload the history.
        /// </summary>
        private void cmbCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadDepartment();
        }

        /// <summary>
        /// Fills cmbDepartment with the selected company's undeleted departments for which the
        /// current user has permission. With no company selected it does nothing, and the previous
        /// department list stays.
        /// </summary>
        private void LoadDepartment()
        {
            try
            {
                if (cmbCompany.SelectedIndex != -1)
                {
                    GenericCollection deps = new GenericCollection("Departments");
                    // The company ID comes from the selected Company object, so the list always
                    // follows the company shown in cmbCompany.
                    deps.Criteria = "RecordDeleted = 0 AND CompanyID = " + ((Company)cmbCompany.SelectedItem).ID.ToString();

                    //Restrict to departments user is allowed edit them
                    deps.Criteria += " AND ID IN (SELECT DepartmentID FROM ProfilePermissions WHERE UserID = " + EDLibrary.CurrentUser.ID.ToString() + ")";

                    deps.OrderBy = "Name DESC";
                    deps.ReadCollection(false);

                    cmbDepartment.Items.Clear();

                    foreach (Department dep in deps)
                        cmbDepartment.Items.Add(dep);

                    // Same as for companies: the Sorted setting decides the display order, not
                    // "Name DESC".
                    cmbDepartment.Sorted = true;

                    if (cmbDepartment.Items.Count > 0) cmbDepartment.SelectedIndex = -1;
                    // Selecting the only department raises cmbDepartment_SelectedIndexChanged,
                    // which loads the history, the date range and the department's export settings
                    // without the user choosing.
                    if (cmbDepartment.Items.Count == 1) cmbDepartment.SelectedIndex = 0;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handles a department choice. In WeighingSystem it may first choose an exporter by
        /// department name. It then reloads the export history, which also resets the date range,
        /// and then reloads the department's export file and format.
        /// </summary>
        private void cmbDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // Only these department names choose a remote order exporter here.
                // ddlFormat_SelectedIndexChanged also sets m_RemoteOrderExport, so whichever of
                // the two events ran last decides the value.
                if (cmbDepartment.Text == "Bluestone Alloys") m_RemoteOrderExport = "RemoteOrderQuickBooksZaldaRexMetals";
                else if (cmbDepartment.Text == "Bluestone Roofing") m_RemoteOrderExport = "RemoteOrderQuickBooksZaldaRexShingles";
                else if (cmbDepartment.Text == "Pinecrest Salvage") m_RemoteOrderExport = "RemoteOrderQuickBooksQuarelor";
                else if (cmbDepartment.Text == "Oakmont Salvage") m_RemoteOrderExport = "RemoteOrderQuickBooksDravoVel";
            }

            // Runs before SetExportDetails, so the history and date range are already in place
            // when a stored format is selected and the format event runs.
            LoadHistoryInvoiceTransfer();
            SetExportDetails();
        }

        /// <summary>
        /// Returns the start of the range for a new export: the latest completion time among the
        /// department's exported orders, or the default. Errors while reading are swallowed and
        /// leave the default.
        /// </summary>
        private DateTime GetMinDate()
        {
            DateTime fromDate = new DateTime(2001, 01, 01);
            // This is the latest completion time (Status=2) among exported orders of the
            // department. With no exported orders MAX returns NULL, the parse fails, and the
            // default of 2001-01-01 is returned.
            string sqlString = "SELECT MAX(S2_DateTime) AS FromDate FROM Orders WHERE Status=2 AND ExportedId>0";
            sqlString += " AND departmentid=" + ((Department)cmbDepartment.SelectedItem).ID.ToString();

            OleDbCommand myCommand = new OleDbCommand(sqlString, m_OleDbConnection);

            try
            {
                OleDbDataReader myReader = myCommand.ExecuteReader();

                // The aggregate returns a single row, so the loop body runs at most once.
                while (myReader.Read())
                {
                    // The column is turned to text and parsed back with the current culture, the
                    // same culture ToString used to write it.
                    fromDate = DateTime.Parse(myReader["FromDate"].ToString());
                }

                myReader.Close();
            }
            catch { }

            return fromDate;
        }

        /// <summary>
        /// Rebuilds the export history list for the selected department from ExportedData, resets
        /// the date range and selects the newest entry. That selection raises
        /// lstHistoryInvoiceTransfer_SelectedIndexChanged, which may overwrite the range again from
        /// the Logged times of the surrounding exports.
        /// </summary>
        private void LoadHistoryInvoiceTransfer()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                int i = 0;
                lstHistoryInvoiceTransfer.Items.Clear();

                // Loading the history also resets the range: From becomes the last exported order
                // time and To becomes now.
                dateFrom.Value = GetMinDate();
                // Setting the date pickers raises dateTo_ValueChanged, which is wired to both of
                // them, so the selector criteria are rebuilt with the new To value.
                dateTo.Value = DateTime.Now;

                DateTime fromDateTimeExport = new DateTime(dateFrom.Value.Year, dateFrom.Value.Month, dateFrom.Value.Day, (timeFrom.Checked ? timeFrom.Value.Hour : 0), (timeFrom.Checked ? timeFrom.Value.Minute : 0), 0);
                DateTime toDateTimeExport = new DateTime(dateTo.Value.Year, dateTo.Value.Month, dateTo.Value.Day, (timeTo.Checked ? timeTo.Value.Hour : 23), (timeTo.Checked ? timeTo.Value.Minute : 59), 0);

                // Rows are read oldest first and each is inserted at the top, so the finished list
                // runs from newest to oldest.
                string sqlString = "SELECT * FROM ExportedData WHERE ToId =" + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " ORDER BY ID asc";

                OleDbCommand myCommand = new OleDbCommand(sqlString, m_OleDbConnection);

                OleDbDataReader myReader = myCommand.ExecuteReader();

                // OleDbDataReader.RecordsAffected is -1 for a SELECT, so this branch is taken for
                // this query.
                if (myReader.RecordsAffected == -1)
                {
                    while (myReader.Read())
                    {
                        // A null UndoneAt gives an empty string. Regenerate, Open and Undo detect
                        // undone exports by the "Undo" text in the entry.
                        string undoDateTime = (myReader["UndoneAt"].ToString() == string.Empty ? string.Empty : " Undo at:" + ((DateTime)myReader["UndoneAt"]).ToString("dd/MM/yyyy") + " " + ((DateTime)myReader["UndoneAt"]).ToString("HH:mm"));

                        // Inserting at 0 puts the newest export first. btnUndo relies on Items[0]
                        // being the most recent export. ItemValue holds the ExportedData ID.
                        lstHistoryInvoiceTransfer.Items.Insert(0, new ListItem(myReader["Id"].ToString(), myReader["ID"].ToString() + " - Export at:" + ((DateTime)myReader["Logged"]).ToString("dd/MM/yyyy") + " " + ((DateTime)myReader["Logged"]).ToString("HH:mm") + "   to: " + ((DateTime)myReader["ToDate"]).ToString("dd/MM/yyyy") + " " + ((DateTime)myReader["ToDate"]).ToString("HH:mm") + undoDateTime));
                        i++;
                    }

                    // Selecting index 0 raises the selection handler, which takes From and To from
                    // ExportedData. An empty list selects nothing, and the range stays at
                    // GetMinDate through now.
                    if (lstHistoryInvoiceTransfer.Items.Count > 0) lstHistoryInvoiceTransfer.SelectedIndex = 0;
                    myReader.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Restored in finally, so the wait cursor is cleared even when a query throws.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets the range from the Logged time of the selected export and of the export whose ID is
        /// one lower. Errors, including the lower ID having no row for this department, are
        /// swallowed, and the pickers keep whatever was set before the failure.
        /// </summary>
        private void lstHistoryInvoiceTransfer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The previous export is taken to be the one with ID one lower. Its Logged time
                // becomes the From value, and the selected export's Logged time becomes the To
                // value.
                int prevID = Convert.ToInt32(((ListItem)lstHistoryInvoiceTransfer.SelectedItem).ItemValue) - 1;

                // Example: selecting export 57 reads row 56 for the From value and then row 57 for
                // the To value, both filtered to the selected department.
                string sqlString = "SELECT * FROM ExportedData WHERE ToId =" + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " AND ID = " + (prevID).ToString();
                OleDbCommand myCommand = new OleDbCommand(sqlString, m_OleDbConnection);

                OleDbDataReader myReader = myCommand.ExecuteReader();

                // RecordsAffected is -1 for this SELECT as well, so the else branch below is not
                // reached by this query.
                if (myReader.RecordsAffected == -1)
                {
                    // For XLedger and Tripletex exporters the dates are left alone and only the
                    // From time is reset.
                    if ((EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is RemoteOrderXLedger) || EDLibrary.CurrentRemoteOrder is RemoteOrderTripletex)
                    {
                        timeFrom.Value = new DateTime(2001, 01, 01);
                    }
                    else
                    {
                        myReader.Read();

                        dateFrom.Value = DateTime.Parse(myReader["Logged"].ToString());
                        timeFrom.Value = DateTime.Parse(myReader["Logged"].ToString());

                        myReader.Close();
                    }
                }
                else
                {
                    dateFrom.Value = new DateTime(2001, 01, 01);
                    timeFrom.Value = new DateTime(2001, 01, 01);
                    myReader.Close();
                }

                // The selected entry's own row supplies the To date and time.
                sqlString = "SELECT * FROM ExportedData WHERE ToId =" + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " AND ID = " + (((ListItem)lstHistoryInvoiceTransfer.SelectedItem).ItemValue);
                myCommand = new OleDbCommand(sqlString, m_OleDbConnection);

                myReader = myCommand.ExecuteReader();

                if (myReader.RecordsAffected == -1)
                {

                    // The same exporter types also leave the To value alone and uncheck the From
                    // time.
                    if ((EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is RemoteOrderXLedger) || EDLibrary.CurrentRemoteOrder is RemoteOrderTripletex)
                    {
                        timeFrom.Value = new DateTime(2001, 01, 01);
                        // Unchecking only changes the picker's check box. Export and Regenerate
                        // still read timeFrom.Value.
                        timeFrom.Checked = false;
                    }
                    else
                    {
                        myReader.Read();

                        dateTo.Value = DateTime.Parse(myReader["Logged"].ToString());
                        timeTo.Value = DateTime.Parse(myReader["Logged"].ToString());

                        myReader.Close();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills ddlFormat. WeighingSystem gets a fixed list of exporter entries and may preselect
        /// one from the current department's settings. Other applications get one entry for each
        /// XML template in the Transaction formats folder.
        /// </summary>
        private void LoadTransactionExporterFormats()
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // ddlFormat_SelectedIndexChanged matches the display text, not ItemValue, so any
                // display text changed here must also change in that switch.
                ddlFormat.Items.Add(new ListItem("RemoteOrderQuickBooks", "QuickBooks"));
                ddlFormat.Items.Add(new ListItem("RemoteOrderTexasDPS", "Texas DPS"));
                ddlFormat.Items.Add(new ListItem("FINDER", "FINDER Daily Upload"));
                ddlFormat.Items.Add(new ListItem("JSO", "JSO Daily Upload"));
                ddlFormat.Items.Add(new ListItem("RemoteOrderDynamicsGP", "Dynamics GP"));
                ddlFormat.Items.Add(new ListItem("RemoteOrderVAI", "VAI"));
                ddlFormat.Items.Add(new ListItem("RemoteOrderBWI", "BWI"));
                ddlFormat.Items.Add(new ListItem("RemoteOrderSpectrum", "Spectrum"));
                ddlFormat.Items.Add(new ListItem("RemoteOderLeadsOnline", "LeadsOnline"));
                ddlFormat.Items.Add(new ListItem("RemoteOderLeadsOnlineFTP", "LeadsOnline FTP"));
                ddlFormat.Items.Add(new ListItem("RemoteOderSageSoftware", "SageSoftware"));
                ddlFormat.Items.Add(new ListItem("RemoteOderQuickBooksOnline", "QuickBooksOnline"));
                ddlFormat.Items.Add(new ListItem("RemoteOrderNFPNUpload", "North Florida Pawn Network"));
                ddlFormat.Items.Add(new ListItem("RemoteOrderAlabamaStateExport", "Alabama State Export"));
                ddlFormat.Items.Add(new ListItem("RemoteOrderAccountEdge", "Account Edge"));
                ddlFormat.Items.Add(new ListItem("RemoteOrderOhioDPS", "Ohio DPS"));

                // These indexes are positions in the list just built. Reordering the Add calls
                // changes which entry each case selects. Setting SelectedIndex raises
                // ddlFormat_SelectedIndexChanged, which sets m_RemoteOrderExport.
                switch (BOLibrary.CurrentDepartment.ExportType)
                {
                    // An export type with no case here leaves nothing selected, unless the
                    // LawExportType switch below selects an entry.
                    case ExportTypes.QuickBooks: ddlFormat.SelectedIndex = 0; break;
                    case ExportTypes.DailyUploadFINDER: ddlFormat.SelectedIndex = 2; break;
                    case ExportTypes.DynamicsGP: ddlFormat.SelectedIndex = 4; break;
                    case ExportTypes.VAI: ddlFormat.SelectedIndex = 5; break;
                    case ExportTypes.BWI: ddlFormat.SelectedIndex = 6; break;
                    case ExportTypes.Spectrum: ddlFormat.SelectedIndex = 7; break;
                    case ExportTypes.SageSoftware: ddlFormat.SelectedIndex = 10; break;
                }

                // Applied after the department export type, so it wins when both match. An unset
                // LawExportType reads as 0.
                switch ((ExportTypes)int.Parse(DBAccess.GetAppSetting("LawExportType", 0, null, BOLibrary.CurrentDepartment, null).Value))
                {
                    // The stored integer is cast to ExportTypes. A value with no case keeps
                    // whatever the first switch selected.
                    case ExportTypes.QuickBooksOnline: ddlFormat.SelectedIndex = 11; break;
                    case ExportTypes.AccountEdge: ddlFormat.SelectedIndex = 14; break;
                    case ExportTypes.DailyUploadTexas: ddlFormat.SelectedIndex = 1; break;
                    case ExportTypes.DailyUploadJSO: ddlFormat.SelectedIndex = 3; break;
                    case ExportTypes.LeadsOnline: ddlFormat.SelectedIndex = 8; break;
                    case ExportTypes.LeadsOnlineFTP: ddlFormat.SelectedIndex = 9; break;
                    case ExportTypes.AlabamaStateExport: ddlFormat.SelectedIndex = 13; break;
                    case ExportTypes.NorthFloridaPawnNetwork: ddlFormat.SelectedIndex = 12; break;
                    case ExportTypes.OhioDPSDailyUpload: ddlFormat.SelectedIndex = 15; break;
                }
            }
            else
            {
                try
                {
                    // Templates are read only from this folder under the application directory. A
                    // missing folder, or one with no .xml files, leaves ddlFormat unchanged.
                    DirectoryInfo TransactionFormatDirectoryInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Transaction");

                    if (TransactionFormatDirectoryInfo.Exists)
                    {
                        DirectoryInfo Directory = new DirectoryInfo(TransactionFormatDirectoryInfo.FullName);

                        FileInfo[] Formats = Directory.GetFiles("*.xml");

                        if (Formats.Length > 0)
                        {
                            // The list is cleared only once at least one template exists, so an
                            // empty folder does not wipe earlier entries.
                            ddlFormat.Items.Clear();

                            for (int i = 0; i < Formats.Length; i++)
                            {
                                // Upper-case ".XML" is normalised so the extension is stripped
                                // from the display text. ItemValue is the full path read by
                                // ddlFormat_SelectedIndexChanged. ItemText is the name passed to
                                // TE.SetFormat and TE.Export.
                                string temp = Formats[i].Name.Replace("XML", "xml");
                                ddlFormat.Items.Add(new ListItem(Formats[i].FullName, temp.Replace(".xml", "")));
                            }

                            // Selecting the first template raises the format event, which reads
                            // that template's Interface element to set m_RemoteOrderExport.
                            if (ddlFormat.Items.Count > 0) ddlFormat.SelectedIndex = 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Starts a new export. Remote exports go to ExportUsingRemoteOrders with ID 0. Template
        /// exports set TE up for the selected department, range, output file and client or supplier
        /// filters, number invoices when the format asks for it, and then write the file and reload
        /// the history.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The client CSV is written silently before every export and regeneration. Its errors
            // are swallowed, so it never stops the transaction export.
            SilentExportClients();

            // A non-empty m_RemoteOrderExport sends the export through a remote order exporter.
            // Otherwise the XML format templates and TE are used.
            if (!string.IsNullOrEmpty(m_RemoteOrderExport)) ExportUsingRemoteOrders(0);
            else
            {
                try
                {
                    // Only the template path checks for a selected department.
                    if (cmbDepartment.SelectedIndex != -1)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        // GetFormats takes the template folder and the selected template's full
                        // path, which is the ItemValue of the entry.
                        TE.GetFormats(AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Transaction", ((ListItem)ddlFormat.SelectedItem).ItemValue);

                        TE.DptNo = ((Department)cmbDepartment.SelectedItem).ID;

                        // Unlike the history load, the time parts are taken whatever the state of
                        // the time pickers' check boxes. DateTimePicker.Value still returns a time
                        // when it is unchecked.
                        DateTime fromDateTimeExport = new DateTime(dateFrom.Value.Year, dateFrom.Value.Month, dateFrom.Value.Day, timeFrom.Value.Hour, timeFrom.Value.Minute, timeFrom.Value.Second);
                        DateTime toDateTimeExport = new DateTime(dateTo.Value.Year, dateTo.Value.Month, dateTo.Value.Day, timeTo.Value.Hour, timeTo.Value.Minute, timeTo.Value.Second);
                                 
                        // When dateFrom is disabled by the UserExportFromDate setting, Date1 is
                        // not assigned and TE keeps whatever start it already has.
                        if (dateFrom.Enabled) TE.Date1 = fromDateTimeExport;
                        TE.Date2 = toDateTimeExport;

                        // TE is one instance reused across clicks. Regenerate sets ExportedID, and
                        // the filters differ per run, so everything is reset before a new export.
                        TE.ProdRefStart = 0;
                        TE.ProdRefStop = 0;
                        TE.ClientRefStart = 0;
                        TE.ClientRefStop = 0;
                        TE.ExportedID = 0;
                        TE.UseNotDFDSet = false;
                        TE.AdditionalWhereCriteria = string.Empty;

                        if (m_File.Contains("#"))
                        {
                            int startIndex = m_File.IndexOf("#");
                            int lastIndex = m_File.LastIndexOf("#");

                            // The run of '#' from the first to the last one is replaced by
                            // MMddHHmm, eight characters. The hashes must be one contiguous run,
                            // or Replace finds no match. m_File is overwritten with the resolved
                            // name, and SetExportDetails reloads the pattern only after a
                            // successful export.
                            m_File = m_File.Replace(new String('#', lastIndex - startIndex + 1), DateTime.Now.ToString("MMddHHmm"));
                        }

                        // With no clients or suppliers selected, AdditionalWhereCriteria stays
                        // empty and every order in the range is eligible.
                        if (customerQuickSelector.SelectedObjects != null && customerQuickSelector.SelectedObjects.Count > 0)
                        {
                            string clients = "ClientID IN (";
                            foreach (PersistentObject obj in customerQuickSelector.SelectedObjects)
                                clients += obj.ID.ToString() + ",";

                            // Example: "ClientID IN (4,7)". The supplier filter below is joined
                            // with AND, giving "ClientID IN (4,7) AND SupplierID IN (9)".
                            TE.AdditionalWhereCriteria = clients.TrimEnd(',') + ")";
                        }

                        if (supplierQuickSelector.SelectedObjects != null && supplierQuickSelector.SelectedObjects.Count > 0)
                        {
                            string suppliers = "SupplierID IN (";
                            foreach (PersistentObject obj in supplierQuickSelector.SelectedObjects)
                                suppliers += obj.ID.ToString() + ",";

                            TE.AdditionalWhereCriteria += (string.IsNullOrEmpty(TE.AdditionalWhereCriteria) ? string.Empty : " AND ") + suppliers.TrimEnd(',') + ")";
                        }

                        // SetFormat and Export take the display name, the file name without its
                        // extension, while GetFormats above took the full path.
                        TE.SetFormat(((ListItem)ddlFormat.SelectedItem).ItemText);
                        // Only formats whose description contains [INVOICENUMBER], in any case,
                        // get invoice numbers. SetFormat must run first because Description comes
                        // from the selected format.
                        bool hasInvoiceNumber = TE.Description.ToUpper().Contains("[INVOICENUMBER]");

                        if(hasInvoiceNumber)
                            GenerateInvoiceNumbers(TE.WherePartOfSQL());

                        // Export runs whether or not invoice numbers were assigned. Its
                        // RecordsAffected count then decides the message and the follow-up steps.
                        TE.Export(((ListItem)ddlFormat.SelectedItem).ItemText, m_File);


                        if (TE.RecordsAffected > 0)
                        {
                            MessageBox.Show(TE.RecordsAffected.ToString() + " records affected.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            LoadHistoryInvoiceTransfer();
                            // Both selectors are cleared together after a successful export, so
                            // the next export starts unfiltered.
                            customerQuickSelector.SelectedObjects =
                            supplierQuickSelector.SelectedObjects = null;

                            // Runs after Export because the maximum is read only from orders whose
                            // ExportedID is set.
                            if(hasInvoiceNumber)
                                UpdateLastInvoiceNumber();

                            // Reloads m_File from the department setting, which restores any '#'
                            // pattern for the next run.
                            SetExportDetails();
                            this.Cursor = Cursors.Default;
                        }
                        else
                        {
                            this.Cursor = Cursors.Default;
                            MessageBox.Show("No new data.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // Rebuilds the client and supplier selector criteria so that orders just
                        // exported are no longer offered.
                        dateTo_ValueChanged(null, null);
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("Please select department.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// In WeighingSystem a new exporter instance is created on every call and replaces
        /// EDLibrary.CurrentRemoteOrder. Elsewhere the export runs only when the existing
        /// instance's type matches the chosen name. If nothing matches, nothing is exported and no
        /// message is shown. exportID 0 means a new export; any other value regenerates that
        /// history entry.
        /// </summary>
        private void ExportUsingRemoteOrders(int exportID)
        {
            // Every branch builds its exporter for BOLibrary.CurrentDepartment rather than the
            // department chosen in cmbDepartment. Export still passes the chosen department to
            // ExportTransactions.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (m_RemoteOrderExport == "RemoteOrderQuickBooksOnline")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksOnline(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooksMelbebex")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksMelbebex(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooksSelmezaEquipment")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksSelmezaEquipment(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooksZaldaRexMetals")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksZaldaRexMetals(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooksZaldaRexShingles")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksZaldaRexShingles(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooksDravadexGravel")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksDravadexGravel(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooksQuarelor")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksQuarelor(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooksNorreVan")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksNorreVan(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooksDravoVel")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksDravoVel(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooksLanbeNor")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksLanbeNor(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooks")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooks(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderTexasDPS")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderTexasDPS(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderOhioDPS")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderOhioDPS(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderNewMexico")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderNewMexico(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderFINDERUpload")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderFINDERUpload(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderJSOUpload")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderJSOUpload(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderNFPNUpload")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderNFPNUpload(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderDynamicsGP")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderDynamicsGP(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderVAI")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderVAI(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderBWI")
                {
                    // This exporter's constructor takes an extra false argument compared with the
                    // others.
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderBWI(BOLibrary.CurrentDepartment, false, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderSpectrum")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderSpectrum(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderLeadsOnline")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderLeadsOnline(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderLeadsOnlineFTP")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderLeadsOnlineFTP(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderSageSoftware")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderSageSoftware(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderAlabamaStateExport")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderAlabamaStateExport(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderAccountEdge")
                {
                    EDLibrary.CurrentRemoteOrder = new RemoteOrderAccountEdge(BOLibrary.CurrentDepartment, false);
                    Export(exportID);
                }
            }
            else
            {
                if (m_RemoteOrderExport == "RemoteOrderQuickBooksOnline" && EDLibrary.CurrentRemoteOrder is RemoteOrderQuickBooksOnline)
                {
                    Export(exportID);
                }
                if (m_RemoteOrderExport == "RemoteOrderQuickBooks" && EDLibrary.CurrentRemoteOrder is RemoteOrderQuickBooks)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooks" && EDLibrary.CurrentRemoteOrder is RemoteOrderQuickBooksMelbebex)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooks" && EDLibrary.CurrentRemoteOrder is RemoteOrderQuickBooksSelmezaEquipment)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooks" && EDLibrary.CurrentRemoteOrder is RemoteOrderQuickBooksZaldaRexMetals)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooks" && EDLibrary.CurrentRemoteOrder is RemoteOrderQuickBooksZaldaRexShingles)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooks" && EDLibrary.CurrentRemoteOrder is RemoteOrderQuickBooksDravadexGravel)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooks" && EDLibrary.CurrentRemoteOrder is RemoteOrderQuickBooksQuarelor)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooks" && EDLibrary.CurrentRemoteOrder is RemoteOrderQuickBooksNorreVan)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooks" && EDLibrary.CurrentRemoteOrder is RemoteOrderQuickBooksLanbeNor)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderQuickBooks" && EDLibrary.CurrentRemoteOrder is RemoteOrderQuickBooksDravoVel)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderTexasDPS" && EDLibrary.CurrentRemoteOrder is RemoteOrderTexasDPS)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderOhioDPS" && EDLibrary.CurrentRemoteOrder is RemoteOrderOhioDPS)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderFINDERUpload" && EDLibrary.CurrentRemoteOrder is RemoteOrderFINDERUpload)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderNewMexico" && EDLibrary.CurrentRemoteOrder is RemoteOrderNewMexico)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderJSOUpload" && EDLibrary.CurrentRemoteOrder is RemoteOrderJSOUpload)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderNFPNUpload" && EDLibrary.CurrentRemoteOrder is RemoteOrderNFPNUpload)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderDynamicsGP" && EDLibrary.CurrentRemoteOrder is RemoteOrderDynamicsGP)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderVAI" && EDLibrary.CurrentRemoteOrder is RemoteOrderVAI)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderBWI" && EDLibrary.CurrentRemoteOrder is RemoteOrderBWI)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderSpectrum" && EDLibrary.CurrentRemoteOrder is RemoteOrderSpectrum)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderAccountEdge" && EDLibrary.CurrentRemoteOrder is RemoteOrderAccountEdge)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderXLedger" && EDLibrary.CurrentRemoteOrder is RemoteOrderXLedger)
                {
                    Export(exportID);
                }
                else if (m_RemoteOrderExport == "RemoteOrderTripletex" && EDLibrary.CurrentRemoteOrder is RemoteOrderTripletex)
                {
                    Export(exportID);
                }
            }
        }
        
        /// <summary>
        /// The range is built from the date pickers plus the time pickers' hour, minute and second.
        /// id is passed through unchanged.
        /// </summary>
        private void Export(int id)
        {
            try
            { 
                this.Cursor = Cursors.WaitCursor;

                // ExportTransactions returns the count shown in the message below. A zero count
                // still shows the message and reloads the history.
                int recordsAffected = EDLibrary.CurrentRemoteOrder.ExportTransactions(
                    (Department)cmbDepartment.SelectedItem,
                    new DateTime(dateFrom.Value.Year, dateFrom.Value.Month, dateFrom.Value.Day, timeFrom.Value.Hour, timeFrom.Value.Minute, timeFrom.Value.Second),
                    new DateTime(dateTo.Value.Year, dateTo.Value.Month, dateTo.Value.Day, timeTo.Value.Hour, timeTo.Value.Minute, timeTo.Value.Second),
                    id);

                MessageBox.Show(recordsAffected.ToString() + " records affected.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reloading the history also resets the range to the last exported time through
                // now, and selects the newest entry.
                LoadHistoryInvoiceTransfer();

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rewrites the output for the selected history entry under its existing export ID, after
        /// the same silent client CSV export that btnExport runs first.
        /// </summary>
        private void btnRegenerateInvoiceTransferFile_Click(object sender, EventArgs e)
        {
            SilentExportClients();

            try
            {
                if (lstHistoryInvoiceTransfer.SelectedIndex != -1)
                {
                    this.Cursor = Cursors.WaitCursor;

                    // An undone export cannot be regenerated; this is detected by the "Undo" text
                    // added when the history was loaded.
                    if (!((ListItem)lstHistoryInvoiceTransfer.SelectedItem).ItemText.Contains("Undo"))
                    {
                        // The remote exporter receives the ExportedData ID, and Export passes it
                        // on to ExportTransactions as the entry to regenerate.
                        if (!string.IsNullOrEmpty(m_RemoteOrderExport)) ExportUsingRemoteOrders(int.Parse(((ListItem)lstHistoryInvoiceTransfer.SelectedItem).ItemValue));
                        else
                        {
                            // Regeneration reuses the existing export ID. All other TE fields keep
                            // the values from the last export in this session.
                            TE.ExportedID = int.Parse(((ListItem)lstHistoryInvoiceTransfer.SelectedItem).ItemValue);
                            TE.Date2 = new DateTime(dateTo.Value.Year, dateTo.Value.Month, dateTo.Value.Day, timeTo.Value.Hour, timeTo.Value.Minute, timeTo.Value.Second);

                            TE.GetFormats(AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Transaction", ((ListItem)ddlFormat.SelectedItem).ItemValue);

                            if (m_File.Contains("#"))
                            {
                                int startIndex = m_File.IndexOf("#");
                                int lastIndex = m_File.LastIndexOf("#");

                                m_File = m_File.Replace(new String('#', lastIndex - startIndex + 1), DateTime.Now.ToString("MMddHHmm"));
                            }

                            // No SetFormat and no invoice numbering run here, and the history is
                            // not reloaded, so regeneration reuses the invoice numbers already on
                            // the orders.
                            TE.Export(((ListItem)ddlFormat.SelectedItem).ItemText, m_File);

                            // A zero count shows no message on this path.
                            if (TE.RecordsAffected > 0)
                            {
                                this.Cursor = Cursors.Default;
                                MessageBox.Show(TE.RecordsAffected.ToString() + " records affected.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("Selected item is undone export.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Please select a item from list.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            try
            {
                // Items[0] is the newest export. Undo is allowed only for it, so exports are
                // unwound newest first. On an empty list this index throws, and the exception is
                // shown to the user.
                ListItem lastItem = (ListItem)lstHistoryInvoiceTransfer.Items[0];

                // Compared by reference, so the check passes only when the selected entry is the
                // very object at index 0.
                if (lstHistoryInvoiceTransfer.SelectedItem == lastItem)
                {
                    if (!lastItem.ItemText.Contains("Undo"))
                    {
                        DialogResult qdlgr = MessageBox.Show("Are you sure you want to undo the last export?", "Data export", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Answering No returns before the cursor or any data changes.
                        if (qdlgr == DialogResult.No) return;

                        this.Cursor = Cursors.WaitCursor;
                        
                        // A remote undo goes to the current exporter with the entry's ID. On this
                        // path the invoice counter is not re-synced.
                        if (!string.IsNullOrEmpty(m_RemoteOrderExport)) EDLibrary.CurrentRemoteOrder.UndoExportTransactions(int.Parse(lastItem.ItemValue));
                        else
                        {
                            TE.ExportedID = int.Parse(lastItem.ItemValue);

                            // UndoExport acts on the ExportedID set just above.
                            TE.UndoExport();

                            // The format is loaded again only to read its Description for the
                            // invoice-number check.
                            TE.GetFormats(AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Transaction", ((ListItem)ddlFormat.SelectedItem).ItemValue);
                            TE.SetFormat(((ListItem)ddlFormat.SelectedItem).ItemText);
                            bool hasInvoiceNumber = TE.Description.ToUpper().Contains("[INVOICENUMBER]");

                            // After an undo the stored invoice number is re-synced to the largest
                            // number still on exported orders.
                            if (hasInvoiceNumber) UpdateLastInvoiceNumber();
                        }


                        // The rebuilt list puts the previous export at Items[0], so it can be
                        // undone next.
                        LoadHistoryInvoiceTransfer();

                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("Selected item is already undone.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Please select the last export on the current department.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the output of the selected export when it is not undone: Notepad for a remote
        /// export's IIF file, or for the template file in m_File, or Explorer on the folder when
        /// that file is missing.
        /// </summary>
        private void btnOpenInvoiceTransfer_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstHistoryInvoiceTransfer.SelectedIndex != -1)
                {
                    if (!((ListItem)lstHistoryInvoiceTransfer.SelectedItem).ItemText.Contains("Undo"))
                    {
                        // Remote names containing "XLEDGER" take the file branch below, the same
                        // as template exports.
                        if (!string.IsNullOrEmpty(m_RemoteOrderExport) && !m_RemoteOrderExport.ToUpper().Contains("XLEDGER"))
                        {
                            // Remote order exports other than XLedger write ExportedData.IIF into
                            // the exporter's WorkingPath, and that file is opened here.
                            System.Diagnostics.Process.Start("notepad", EDLibrary.CurrentRemoteOrder.WorkingPath + "\\ExportedData.IIF");
                            return;
                        }
                        else
                        {
                            // If the export file is missing, its folder is opened instead.
                            if (!new FileInfo(m_File).Exists)
                            {
                                System.Diagnostics.Process.Start("explorer", new FileInfo(m_File).DirectoryName);
                                return;
                            }
                            // The path is the department's current m_File, not a path stored with
                            // the selected history entry, so every history entry opens the same
                            // file.
                            System.Diagnostics.Process.Start("notepad", m_File);
                        }
                    }
                    else MessageBox.Show("Selected item is undone export.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else MessageBox.Show("Please select a item from list.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens a non-modal ReportsViewer and hands it the current range, company, department and
        /// the selected export ID, then asks it to show the invoice.
        /// </summary>
        private void btnShowInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbDepartment.SelectedItem == null)
                {
                    MessageBox.Show("Please select department.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (lstHistoryInvoiceTransfer.SelectedItem == null)
                {
                    MessageBox.Show("Please select a item from list.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                ReportsViewer reportViewer = new ReportsViewer();
                reportViewer.Show();

                // The range and selection must be set before ShowInvoiceFromDataExport, which
                // reads them.
                reportViewer.DateFromDataExport = dateFrom.Value;
                reportViewer.TimeFromDataExport = timeFrom.Value;
                reportViewer.DateToFromDataExport = dateTo.Value;
                reportViewer.TimeToFromDataExport = timeTo.Value;
                reportViewer.CompanyFromDataExport = cmbCompany.SelectedItem;
                reportViewer.DepartmentFromDataExport = cmbDepartment.SelectedItem;
                reportViewer.ExportedIDFromDataExport = ((ListItem)lstHistoryInvoiceTransfer.SelectedItem).ItemValue;
                reportViewer.ShowInvoiceFromDataExport();

                this.Cursor = Cursors.Default;
                // Brings the viewer to the front once the invoice call has returned.
                reportViewer.Select();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes products through the static template named "VARER" into the folder in
        /// txtExportPath, so a path typed there is used even though it was not saved.
        /// </summary>
        private void GetNewUpdatedProducts_Click(object sender, EventArgs e)
        {
            // The date and time parts are zero-padded and include milliseconds, so 09:05:07.120
            // contributes "090507120" to the name.
            string fileName = DateTime.Now.ToString("ddMMyyyy-HHmmssfff") + "__Products.csv";
            string fileNameWithPath = txtExportPath.Text + "\\" + fileName;

            try
            {
                // Static templates come from Export\Formats\Static under the application
                // directory.
                SE.GetFormats(AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Static");

                // Passes 0 instead of the current company ID when data or products are shared
                // between companies.
                SE.Export("VARER", fileNameWithPath, (EDLibrary.ShareDataBetweenCompanies || EDLibrary.ShareProductsBetweenCompanies ? 0 : BOLibrary.CurrentCompany.ID));

                if (SE.RecordsAffected > 0)
                {
                    MessageBox.Show(SE.RecordsAffected.ToString() + " records affected.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Refreshes the CSV list so the new file shows up. Nothing is reloaded when no
                    // records were written.
                    LoadHistoryDataExport();
                }
                else MessageBox.Show("No new data.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes clients through the static template named "KUNDER" into the folder in
        /// txtExportPath, and then reports the count.
        /// </summary>
        private void GetNewUpdatedClients_Click(object sender, EventArgs e)
        {
            try
            {
                string fileName = DateTime.Now.ToString("ddMMyyyy-HHmmssfff") + "__Clients.csv";
                string fileNameWithPath = txtExportPath.Text + "\\" + fileName;

                SE.GetFormats(AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Static");

                // Passes 0 instead of the current company ID when data or clients are shared
                // between companies.
                SE.Export("KUNDER", fileNameWithPath, (EDLibrary.ShareDataBetweenCompanies || EDLibrary.ShareClientsBetweenCompanies ? 0 : BOLibrary.CurrentCompany.ID));

                if (SE.RecordsAffected > 0)
                {
                    MessageBox.Show(SE.RecordsAffected.ToString() + " records affected.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    LoadHistoryDataExport();
                }
                else MessageBox.Show("No new data.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes the same client CSV as the clients button without showing any message. It runs at
        /// the start of every export and regeneration.
        /// </summary>
        private void SilentExportClients()
        {
            try
            {
                // Reads the stored path, not txtExportPath, so text typed into the box but not
                // saved is not used here.
                AppSetting setting = DBAccess.GetAppSetting("StaticExportPath", m_StaticExportPath, BOLibrary.CurrentCompany);

                string fileName = DateTime.Now.ToString("ddMMyyyy-HHmmssfff") + "__Clients.csv";
                string fileNameWithPath = setting.Value + "\\" + fileName;

                SE.GetFormats(AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Static");

                SE.Export("KUNDER", fileNameWithPath, (EDLibrary.ShareDataBetweenCompanies || EDLibrary.ShareClientsBetweenCompanies ? 0 : BOLibrary.CurrentCompany.ID));

                if (SE.RecordsAffected > 0)
                {
                    // The list is still built from txtExportPath, which can differ from the stored
                    // path used for writing.
                    LoadHistoryDataExport();
                }
            }
            catch (Exception) {}
        }

        /// <summary>
        /// Writes clients and products together through the static template named "UNI" into the
        /// folder in txtExportPath.
        /// </summary>
        private void GetNewUpdatedClientsAndProducts_Click(object sender, EventArgs e)
        {
            try
            {
                string fileName = DateTime.Now.ToString("ddMMyyyy-HHmmssfff") + "__ClientsAndProducts.csv";
                string fileNameWithPath = txtExportPath.Text + "\\" + fileName;

                SE.GetFormats(AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Static");

                // Only the general sharing flag decides whether the company ID is passed.
                SE.Export("UNI", fileNameWithPath, (EDLibrary.ShareDataBetweenCompanies ? 0 : BOLibrary.CurrentCompany.ID));

                if (SE.RecordsAffected > 0)
                {
                    MessageBox.Show(SE.RecordsAffected.ToString() + " records affected.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    LoadHistoryDataExport();
                }
                else MessageBox.Show("No new data.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        private void LoadHistoryDataExport()
        {
            lstHistoryDataExport.Items.Clear();

            // Lists every .csv in the folder, including files not written by this dialog. A
            // missing folder gives an empty list.
            DirectoryInfo directoryInfo = new DirectoryInfo(txtExportPath.Text);

            if (directoryInfo.Exists)
            {
                DirectoryInfo Directory = new DirectoryInfo(directoryInfo.FullName);
                FileInfo[] Formats = Directory.GetFiles("*.csv");

                if (Formats.Length > 0)
                {
                    for (int i = 0; i < Formats.Length; i++)
                        lstHistoryDataExport.Items.Add(new ListItem(Formats[i].FullName, Formats[i].Name.Replace(".csv", "")));
                }
            }
        }

        /// <summary>
        /// Opens the selected CSV from the data export list in Notepad.
        /// </summary>
        private void btnOpenDataExportLog_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selection SelectedItem is null, and the resulting exception is shown to
                // the user.
                System.Diagnostics.Process.Start("notepad", ((ListItem)lstHistoryDataExport.SelectedItem).ItemValue);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sets captions from localized resources. The second tab keeps its designer caption. In
        /// WeighingSystem, Load removes that tab after this method runs.
        /// </summary>
        private void UpdateLanguage()
        {
            tabControl1.TabPages[0].Text = Properties.Resources.InvoiceTransfer;

            grpCompanyDepartment.Text = Properties.Resources.Company_and_department;
            lblCompany.Text = Properties.Resources.Company;
            lblDepartment.Text = Properties.Resources.Department;

            grpDateTime.Text = Properties.Resources.Date_and_time;
            lblFrom.Text = Properties.Resources.From;
            lblTo.Text = Properties.Resources.To;

            btnUndo.Text = Properties.Resources.Undo;

            lblClient.Text = Properties.Resources.Client;
            lblSupplier.Text = Properties.Resources.Supplier;

            pnlExportFileFormat.Text = Properties.Resources.ExportFileFormat;
            lblFormat.Text = Properties.Resources.Format;

            btnRegenerateInvoiceTransferFile.Text = Properties.Resources.Regenerate;
            btnOpenInvoiceTransfer.Text = Properties.Resources.Open;
            btnShowInvoice.Text = Properties.Resources.Invoice;

            btnOpenDataExportLog.Text = Properties.Resources.Open;
            GetNewUpdatedProducts.Text = Properties.Resources.GetNewUpdatedProducts;
            GetNewUpdatedClients.Text = Properties.Resources.GetNewUpdatedClients;
            GetNewUpdatedClientsAndProducts.Text = Properties.Resources.GetNewUpdatedClientsAndProducts;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // WeighingSystem shows dates month first.
                dateFrom.CustomFormat = "MM/dd/yyyy";
                dateTo.CustomFormat = "MM/dd/yyyy";
            }
        }
        #endregion

        private void ddlFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Cleared first, so a format without a mapping leaves the export on the template path.
            m_RemoteOrderExport = string.Empty;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                switch (ddlFormat.Text)
                {
                    case "QuickBooks":
                        // Checked in order and the first match wins. One test looks at the company
                        // name instead of the department name. All of them use
                        // BOLibrary.CurrentDepartment or CurrentCompany, not the department chosen
                        // in cmbDepartment.
                        if (BOLibrary.CurrentDepartment.Name == "Granite Ridge Quarry") m_RemoteOrderExport = "RemoteOrderQuickBooksMelbebex";
                        else if (BOLibrary.CurrentDepartment.Name == "Maple Salvage Co.") m_RemoteOrderExport = "RemoteOrderQuickBooksLanbeNor";
                        else if (BOLibrary.CurrentDepartment.Name == "Redwood Machinery") m_RemoteOrderExport = "RemoteOrderQuickBooksSelmezaEquipment";
                        else if (BOLibrary.CurrentDepartment.Name == "Pinecrest Salvage") m_RemoteOrderExport = "RemoteOrderQuickBooksQuarelor";
                        else if (BOLibrary.CurrentCompany.Name == "Silverbrook Aggregates Co.") m_RemoteOrderExport = "RemoteOrderQuickBooksDravadexGravel";
                        else if (BOLibrary.CurrentDepartment.Name == "Harbor Salvage Works Ltd.") m_RemoteOrderExport = "RemoteOrderQuickBooksNorreVan";
                        else if (BOLibrary.CurrentDepartment.Name == "Oakmont Salvage") m_RemoteOrderExport = "RemoteOrderQuickBooksDravoVel";
                        else m_RemoteOrderExport = "RemoteOrderQuickBooks";
                        break;
                    case "Texas DPS": m_RemoteOrderExport = "RemoteOrderTexasDPS"; break;
                    case "Ohio DPS": m_RemoteOrderExport = "RemoteOrderOhioDPS"; break;
                    case "New Mexico Daily Upload": m_RemoteOrderExport = "RemoteOrderNewMexico"; break;
                    case "FINDER Daily Upload": m_RemoteOrderExport = "RemoteOrderFINDERUpload"; break;
                    case "JSO Daily Upload": m_RemoteOrderExport = "RemoteOrderJSOUpload"; break;
                    case "North Florida Pawn Network": m_RemoteOrderExport = "RemoteOrderNFPNUpload"; break;
                    case "Dynamics GP": m_RemoteOrderExport = "RemoteOrderDynamicsGP"; break;
                    case "VAI": m_RemoteOrderExport = "RemoteOrderVAI"; break;
                    case "BWI": m_RemoteOrderExport = "RemoteOrderBWI"; break;
                    case "Spectrum": m_RemoteOrderExport = "RemoteOrderSpectrum"; break;
                    case "LeadsOnline": m_RemoteOrderExport = "RemoteOrderLeadsOnline"; break;
                    case "LeadsOnline FTP": m_RemoteOrderExport = "RemoteOrderLeadsOnlineFTP"; break;
                    case "SageSoftware": m_RemoteOrderExport = "RemoteOrderSageSoftware"; break;
                    case "QuickBooksOnline": m_RemoteOrderExport = "RemoteOrderQuickBooksOnline"; break;
                    case "Alabama State Export": m_RemoteOrderExport = "RemoteOrderAlabamaStateExport"; break;
                    case "Account Edge": m_RemoteOrderExport = "RemoteOrderAccountEdge"; break;
                }
            }
            else
            {
                try
                {
                    // The text of the <Interface> element names the remote order exporter; if
                    // several exist, the last one wins. Any read error leaves the name empty,
                    // which means a template export.
                    using (XmlReader XMLReader = XmlReader.Create(((ListItem)ddlFormat.SelectedItem).ItemValue))
                    {
                        // MoveToContent puts the reader on the root element, and the loop then
                        // walks every following node of the document.
                        XMLReader.MoveToContent();
                        while (XMLReader.Read())
                        {
                            if (XMLReader.NodeType == XmlNodeType.Element)
                            {
                                if (XMLReader.Name == "Interface")
                                {
                                    // Moves onto the element's text node, whose Value is the
                                    // content.
                                    XMLReader.Read();
                                    m_RemoteOrderExport = XMLReader.Value;                                    
                                }
                            }                               
                        }
                    }

                    // File names containing XLEDGER or TRIPLETEX.XML override whatever the
                    // Interface element said.
                    if (((ListItem)ddlFormat.SelectedItem).ItemValue.ToString().ToUpper().Contains("XLEDGER")) m_RemoteOrderExport = "RemoteOrderXLedger";
                    else if (((ListItem)ddlFormat.SelectedItem).ItemValue.ToString().ToUpper().Contains("TRIPLETEX.XML")) m_RemoteOrderExport = "RemoteOrderTripletex";
                }
                catch{}
            }
        }

        /// <summary>
        /// Opens DataExportPDF modally for the selected export and department, after the same
        /// department and entry checks as the Invoice button.
        /// </summary>
        private void btnPDF_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbDepartment.SelectedItem == null) { MessageBox.Show("Please select department.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
                if (lstHistoryInvoiceTransfer.SelectedItem == null) { MessageBox.Show("Please select a item from list.", "Data export", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }

                DataExportPDF frmDataExport = new DataExportPDF();
                // The ID is the ExportedData ID stored as ItemValue in each history entry.
                frmDataExport.ExportedIDFromDataExport = Convert.ToInt32(((ListItem)lstHistoryInvoiceTransfer.SelectedItem).ItemValue);
                frmDataExport.Department = cmbDepartment.SelectedItem as Department;
                frmDataExport.ShowDialog();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Wired to both date pickers and to the To time picker, and called directly after an
        /// export. Only the To value enters the criteria, so changing the From date rebuilds the
        /// same text.
        /// </summary>
        private void dateTo_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                Department department = cmbDepartment.SelectedItem as Department;
                DateTime fromDateTimeExport = new DateTime(dateFrom.Value.Year, dateFrom.Value.Month, dateFrom.Value.Day, timeFrom.Value.Hour, timeFrom.Value.Minute, timeFrom.Value.Second);
                DateTime toDateTimeExport = new DateTime(dateTo.Value.Year, dateTo.Value.Month, dateTo.Value.Day, timeTo.Value.Hour, timeTo.Value.Minute, timeTo.Value.Second);

                // Offers only clients and suppliers that have unexported orders in the department
                // up to the To time. With no department selected, the null reference is caught and
                // the previous criteria stay in place.
                customerQuickSelector.Criteria = 
                    " EXISTS (SELECT * FROM ViewNewOrderSum WHERE Clients.ID = ClientID AND ExportedID IS NULL AND DepartmentID = " + department.ID.ToString() + " AND S2_DateTime <= '" + toDateTimeExport.ToString("yyy-MM-dd HH:mm:ss") + "')";

                // The same test against SupplierID, since both selectors list Clients rows. The
                // "yyy" pattern prints at least three year digits, so a four-digit year appears in
                // full.
                supplierQuickSelector.Criteria = 
                    " EXISTS (SELECT * FROM ViewNewOrderSum WHERE Clients.ID = SupplierID AND ExportedID IS NULL AND DepartmentID = " + department.ID.ToString() + " AND S2_DateTime <= '" + toDateTimeExport.ToString("yyy-MM-dd HH:mm:ss") + "')";
            }
            catch(Exception){}
        }

        private void btnExportPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = AppDomain.CurrentDomain.BaseDirectory + "\\Export";
            dialog.SelectedPath = string.IsNullOrEmpty(txtExportPath.Text) ? AppDomain.CurrentDomain.BaseDirectory + "\\Export" : txtExportPath.Text;

            // Cancelling the dialog leaves the box, the setting and the list unchanged.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtExportPath.Text = dialog.SelectedPath;

                // Only a path picked here is saved for the company. Text typed into the box
                // directly is never saved.
                AppSetting setting = DBAccess.GetAppSetting("StaticExportPath", m_StaticExportPath, BOLibrary.CurrentCompany);
                // Saved for BOLibrary.CurrentCompany, the same company Load reads the path from,
                // and the CSV list is then rebuilt from the new folder.
                setting.Value = dialog.SelectedPath;
                setting.Write();
                LoadHistoryDataExport();
            }
        }

        /// <summary>
        /// Numbers the orders that match criteria. Each client gets one number for its orders
        /// without a project and one for each of its projects, counting up from the value
        /// GetLastInvoiceNumber returns.
        /// </summary>
        private void GenerateInvoiceNumbers(string criteria)
        {
            // The counter is reloaded from the database on every export, so numbers never depend
            // on an earlier run of this dialog.
            m_InvoiceCurrentNumber = GetLastInvoiceNumber();

            // Uses the same WHERE part the transaction exporter will use, so only the orders about
            // to be exported are numbered. This must run before TE.Export so the numbers exist
            // when the file is written.
            DataSet clients = Engine.ExtecuteSQLReturnDataset("SELECT OrderNo FROM ViewNewOrderSum " + criteria);
            // Example: rows 12, 15 and 19 give "(12,15,19)", which the queries below use as an IN
            // list.
            string orderNos = "(" + String.Join(",", clients.Tables[0].Rows.OfType<DataRow>().Select(r => r[0].ToString()).ToArray()) + ")";

            // No matching orders gives "()". That is not a valid SQL IN list, so no numbers are
            // assigned.
            if(orderNos == "()") return;    

            GenericCollection cusomers = new GenericCollection("Clients");
            // Only clients that own at least one of the listed orders are visited.
            cusomers.Criteria = "ID IN (SELECT ClientID FROM Orders WHERE Orders.ID IN " + orderNos+ ")";
            cusomers.ReadCollection();
            // Clients are numbered in the order the collection returns them, which decides who
            // gets the lower numbers.
            foreach (Client client in cusomers)
            {
                GenericCollection orders = new GenericCollection("Orders");
                // Orders without a project form one invoice per client. Each project of that
                // client then gets its own invoice in the loop below.
                orders.Criteria = String.Format("ClientID = {0} AND ProjectID IS NULL AND Orders.ID IN {1}", client.ID, orderNos);
                orders.ReadCollection();
                if (orders.Count > 0) SetInvoiceNumber(orders);

                GenericCollection projects = new GenericCollection("Projects");
                projects.Criteria = String.Format("ID IN (SELECT ProjectID FROM Orders WHERE ClientID = {0} AND Orders.ID IN {1})", client.ID, orderNos);
                projects.ReadCollection();
                // A client's projects are numbered right after its orders without a project, so
                // each client's numbers are consecutive.
                foreach (Project projekt in projects)
                {
                    orders = new GenericCollection("Orders");
                    orders.Criteria = String.Format("ClientID = {0} AND ProjectID = {1} AND Orders.ID IN {2}", client.ID, projekt.ID, orderNos);
                    orders.ReadCollection();
                    if (orders.Count > 0) SetInvoiceNumber(orders);
                }
            }
        }

        /// <summary>
        /// Writes the next number to every order in the given group with a single UPDATE.
        /// </summary>
        private void SetInvoiceNumber(GenericCollection orders)
        {
            // Builds the IN list from the IDs of this one group, e.g. "(12,15,19)".
            string where = "(" + String.Join(",", orders.OfType<Order>().Select(o => o.ID.ToString()).ToArray()) + ")";
              
            // Pre-increment gives each group one new number, and every order in the group shares
            // it. Example with a counter of 1200: client A's orders without a project get 1201,
            // A's project P gets 1202, and client B's orders get 1203.
            Engine.ExtecuteSQLReturnResult(String.Format("UPDATE Orders SET InvoiceNumber = {0} WHERE ID IN {1}", ++m_InvoiceCurrentNumber, where));
        }

        /// <summary>
        /// Returns the value the next pre-increment starts from. It combines the department's
        /// largest exported invoice number with the number stored in the department setting.
        /// </summary>
        private int GetLastInvoiceNumber()
        {
            Department department = cmbDepartment.SelectedItem as Department;

            // This is the largest invoice number among orders of the selected department that have
            // an ExportedID. A null or empty result is handled in the return expression.
            string result = Engine.ExtecuteSQLReturnResult(String.Format("SELECT max(InvoiceNumber) FROM Orders WHERE NOT ExportedID IS NULL AND DepartmentID = {0}", department.ID));

            // Read for the selected department, so each department keeps its own counter.
            AppSetting setting = DBAccess.GetAppSetting("WSDateFormat", string.Empty, null, department, null);

            int invoiceCurrentNumber;

            try
            {
                // The setting named "WSDateFormat" holds the invoice number store for this
                // department. One is subtracted because SetInvoiceNumber pre-increments, so the
                // first number handed out equals the stored value. An empty or non-numeric value
                // throws and falls to the ValueEx fallback.
                invoiceCurrentNumber = Convert.ToInt32(setting.Value) - 1;
                // ValueEx keeps the first value that parsed. It is the fallback when Value later
                // holds something Convert.ToInt32 rejects, for example an empty result written
                // back by UpdateLastInvoiceNumber.
                if(string.IsNullOrEmpty(setting.ValueEx)) 
                {
                    // ValueEx is written only once: the first time Value parses while ValueEx is
                    // still empty.
                    setting.ValueEx = setting.Value;
                    setting.Write();
                }
            }
            catch 
            {
                // If neither Value nor ValueEx parses, 99999 is used, so the first number would be
                // 100000 unless an exported number within 900 of it exists.
                try { invoiceCurrentNumber = Convert.ToInt32(setting.ValueEx) - 1; }
                catch { invoiceCurrentNumber = 99999; }
            }
            
            // Keeps the higher of the two sources unless the configured value is far ahead.
            // Example: if the largest exported number is 1200 and the setting is 1500, then 1499
            // <= 2100, so 1200 is kept and the next number is 1201. If the setting is 5000, then
            // 4999 > 2100, so numbering jumps to 5000. With no exported numbers, the configured
            // value minus one is used.
            return !string.IsNullOrEmpty(result) && invoiceCurrentNumber <= Convert.ToInt32(result) + 900 ? Convert.ToInt32(result) : invoiceCurrentNumber;
        }

        /// <summary>
        /// Stores the department's largest exported invoice number in the same setting
        /// GetLastInvoiceNumber reads, after an export or a template undo.
        /// </summary>
        private void UpdateLastInvoiceNumber()
        {
            Department department = cmbDepartment.SelectedItem as Department;

            // With no numbered exported orders the result is empty, and that empty value is what
            // gets stored.
            string result = Engine.ExtecuteSQLReturnResult(String.Format("SELECT max(InvoiceNumber) FROM Orders WHERE NOT ExportedID IS NULL AND DepartmentID = {0}", department.ID));

            AppSetting setting = DBAccess.GetAppSetting("WSDateFormat", string.Empty, null, department, null);

            // Stores the current maximum rather than the next number. On the next read
            // GetLastInvoiceNumber gets max - 1, which is always <= max + 900, so it resumes at
            // max + 1. After an undo the maximum drops, and the freed numbers are handed out
            // again.
            setting.Value = result;
            setting.Write();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates the controls, sets their layout and captions and wires the event handlers. Both
        /// date pickers and timeTo share dateTo_ValueChanged, and timeFrom has no handler. Load
        /// replaces the selector criteria set here, and UpdateLanguage overwrites most of the
        /// captions.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExport));
            this.tabControl1 = new TabControl();
            this.tbInvoiceTransfer = new TabPage();
            this.groupBox1 = new GroupBox();
            this.supplierQuickSelector = new QuickSelectorControl();
            this.lblSupplier = new Label();
            this.customerQuickSelector = new QuickSelectorControl();
            this.lblClient = new Label();
            this.btnPDF = new Button();
            this.btnShowInvoice = new Button();
            this.btnOpenInvoiceTransfer = new Button();
            this.btnUndo = new Button();
            this.btnRegenerateInvoiceTransferFile = new Button();
            this.btnExport = new Button();
            this.lstHistoryInvoiceTransfer = new ListBox();
            this.pnlExportFileFormat = new GroupBox();
            this.ddlFormat = new ACComboBox();
            this.lblFormat = new Label();
            this.grpDateTime = new GroupBox();
            this.lblTo = new Label();
            this.timeTo = new DateTimePicker();
            this.dateTo = new DateTimePicker();
            this.timeFrom = new DateTimePicker();
            this.dateFrom = new DateTimePicker();
            this.lblFrom = new Label();
            this.grpCompanyDepartment = new GroupBox();
            this.cmbDepartment = new ACComboBox();
            this.cmbCompany = new ACComboBox();
            this.lblDepartment = new Label();
            this.lblCompany = new Label();
            this.tbDataExport = new TabPage();
            this.btnExportPath = new Button();
            this.txtExportPath = new TextBox();
            this.lblExportPath = new Label();
            this.btnOpenDataExportLog = new Button();
            this.lstHistoryDataExport = new ListBox();
            this.GetNewUpdatedClientsAndProducts = new Button();
            this.GetNewUpdatedClients = new Button();
            this.GetNewUpdatedProducts = new Button();
            this.tabControl1.SuspendLayout();
            this.tbInvoiceTransfer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlExportFileFormat.SuspendLayout();
            this.grpDateTime.SuspendLayout();
            this.grpCompanyDepartment.SuspendLayout();
            this.tbDataExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.tabControl1.Controls.Add(this.tbInvoiceTransfer);
            this.tabControl1.Controls.Add(this.tbDataExport);
            this.tabControl1.Location = new System.Drawing.Point(1, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(432, 497);
            this.tabControl1.TabIndex = 0;
            // 
            // tbInvoiceTransfer
            // 
            this.tbInvoiceTransfer.Controls.Add(this.groupBox1);
            this.tbInvoiceTransfer.Controls.Add(this.btnPDF);
            this.tbInvoiceTransfer.Controls.Add(this.btnShowInvoice);
            this.tbInvoiceTransfer.Controls.Add(this.btnOpenInvoiceTransfer);
            this.tbInvoiceTransfer.Controls.Add(this.btnUndo);
            this.tbInvoiceTransfer.Controls.Add(this.btnRegenerateInvoiceTransferFile);
            this.tbInvoiceTransfer.Controls.Add(this.btnExport);
            this.tbInvoiceTransfer.Controls.Add(this.lstHistoryInvoiceTransfer);
            this.tbInvoiceTransfer.Controls.Add(this.pnlExportFileFormat);
            this.tbInvoiceTransfer.Controls.Add(this.grpDateTime);
            this.tbInvoiceTransfer.Controls.Add(this.grpCompanyDepartment);
            this.tbInvoiceTransfer.Location = new System.Drawing.Point(4, 22);
            this.tbInvoiceTransfer.Name = "tbInvoiceTransfer";
            this.tbInvoiceTransfer.Padding = new Padding(3);
            this.tbInvoiceTransfer.Size = new System.Drawing.Size(424, 471);
            this.tbInvoiceTransfer.TabIndex = 0;
            this.tbInvoiceTransfer.Text = "Invoice Transfer";
            this.tbInvoiceTransfer.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBox1.Controls.Add(this.supplierQuickSelector);
            this.groupBox1.Controls.Add(this.lblSupplier);
            this.groupBox1.Controls.Add(this.customerQuickSelector);
            this.groupBox1.Controls.Add(this.lblClient);
            this.groupBox1.Location = new System.Drawing.Point(13, 237);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(399, 79);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filter";
            // 
            // supplierQuickSelector
            // 
            this.supplierQuickSelector.AutoShowSelector = true;
            this.supplierQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.supplierQuickSelector.Criteria = "Status IN (2, 3, 6, 7)";
            this.supplierQuickSelector.DisplayMask = null;
            this.supplierQuickSelector.ErrorIconOnLeft = false;
            this.supplierQuickSelector.KeyPressDisabled = false;
            this.supplierQuickSelector.Location = new System.Drawing.Point(89, 46);
            this.supplierQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.supplierQuickSelector.Masked = Mask.None;
            this.supplierQuickSelector.MaskedDecimalDigits = 0;
            this.supplierQuickSelector.Name = "supplierQuickSelector";
            this.supplierQuickSelector.ObjectType = Editors.Clients;
            this.supplierQuickSelector.ParentObject = null;
            this.supplierQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.supplierQuickSelector.Required = false;
            this.supplierQuickSelector.SelectedObject = null;
            this.supplierQuickSelector.SelectedObjects = null;
            this.supplierQuickSelector.SelectionTypes = ObjectSelectionTypes.MultipleObjects;
            this.supplierQuickSelector.ShowOnlyRefNo = false;
            this.supplierQuickSelector.Size = new System.Drawing.Size(304, 20);
            this.supplierQuickSelector.TabIndex = 4;
            this.supplierQuickSelector.TextColumn = null;
            // 
            // lblSupplier
            // 
            this.lblSupplier.AutoSize = true;
            this.lblSupplier.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblSupplier.Location = new System.Drawing.Point(6, 49);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(50, 13);
            this.lblSupplier.TabIndex = 3;
            this.lblSupplier.Text = "Suppliers";
            // 
            // customerQuickSelector
            // 
            this.customerQuickSelector.AutoShowSelector = true;
            this.customerQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.customerQuickSelector.Criteria = "Status IN (1, 3, 5, 7)";
            this.customerQuickSelector.DisplayMask = null;
            this.customerQuickSelector.ErrorIconOnLeft = false;
            this.customerQuickSelector.KeyPressDisabled = false;
            this.customerQuickSelector.Location = new System.Drawing.Point(89, 20);
            this.customerQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.customerQuickSelector.Masked = Mask.None;
            this.customerQuickSelector.MaskedDecimalDigits = 0;
            this.customerQuickSelector.Name = "customerQuickSelector";
            this.customerQuickSelector.ObjectType = Editors.Clients;
            this.customerQuickSelector.ParentObject = null;
            this.customerQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.customerQuickSelector.Required = false;
            this.customerQuickSelector.SelectedObject = null;
            this.customerQuickSelector.SelectedObjects = null;
            this.customerQuickSelector.SelectionTypes = ObjectSelectionTypes.MultipleObjects;
            this.customerQuickSelector.ShowOnlyRefNo = false;
            this.customerQuickSelector.Size = new System.Drawing.Size(304, 20);
            this.customerQuickSelector.TabIndex = 2;
            this.customerQuickSelector.TextColumn = null;
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblClient.Location = new System.Drawing.Point(6, 23);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(38, 13);
            this.lblClient.TabIndex = 1;
            this.lblClient.Text = "Clients";
            // 
            // btnPDF
            // 
            this.btnPDF.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnPDF.Location = new System.Drawing.Point(354, 432);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(58, 23);
            this.btnPDF.TabIndex = 11;
            this.btnPDF.Text = "PDF";
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Click += new EventHandler(this.btnPDF_Click);
            // 
            // btnShowInvoice
            // 
            this.btnShowInvoice.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnShowInvoice.Location = new System.Drawing.Point(290, 432);
            this.btnShowInvoice.Name = "btnShowInvoice";
            this.btnShowInvoice.Size = new System.Drawing.Size(58, 23);
            this.btnShowInvoice.TabIndex = 10;
            this.btnShowInvoice.Text = "Invoice";
            this.btnShowInvoice.UseVisualStyleBackColor = true;
            this.btnShowInvoice.Click += new EventHandler(this.btnShowInvoice_Click);
            // 
            // btnOpenInvoiceTransfer
            // 
            this.btnOpenInvoiceTransfer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnOpenInvoiceTransfer.Location = new System.Drawing.Point(226, 432);
            this.btnOpenInvoiceTransfer.Name = "btnOpenInvoiceTransfer";
            this.btnOpenInvoiceTransfer.Size = new System.Drawing.Size(58, 23);
            this.btnOpenInvoiceTransfer.TabIndex = 9;
            this.btnOpenInvoiceTransfer.Text = "Open";
            this.btnOpenInvoiceTransfer.UseVisualStyleBackColor = true;
            this.btnOpenInvoiceTransfer.Click += new EventHandler(this.btnOpenInvoiceTransfer_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnUndo.Location = new System.Drawing.Point(175, 432);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(45, 23);
            this.btnUndo.TabIndex = 8;
            this.btnUndo.Text = "Undo";
            this.btnUndo.UseVisualStyleBackColor = true;
            this.btnUndo.Click += new EventHandler(this.btnUndo_Click);
            // 
            // btnRegenerateInvoiceTransferFile
            // 
            this.btnRegenerateInvoiceTransferFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnRegenerateInvoiceTransferFile.Location = new System.Drawing.Point(94, 432);
            this.btnRegenerateInvoiceTransferFile.Name = "btnRegenerateInvoiceTransferFile";
            this.btnRegenerateInvoiceTransferFile.Size = new System.Drawing.Size(75, 23);
            this.btnRegenerateInvoiceTransferFile.TabIndex = 7;
            this.btnRegenerateInvoiceTransferFile.Text = "Regenerate";
            this.btnRegenerateInvoiceTransferFile.UseVisualStyleBackColor = true;
            this.btnRegenerateInvoiceTransferFile.Click += new EventHandler(this.btnRegenerateInvoiceTransferFile_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnExport.Location = new System.Drawing.Point(13, 432);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 6;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // lstHistoryInvoiceTransfer
            // 
            this.lstHistoryInvoiceTransfer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lstHistoryInvoiceTransfer.BorderStyle = BorderStyle.FixedSingle;
            this.lstHistoryInvoiceTransfer.FormattingEnabled = true;
            this.lstHistoryInvoiceTransfer.Location = new System.Drawing.Point(13, 319);
            this.lstHistoryInvoiceTransfer.Name = "lstHistoryInvoiceTransfer";
            this.lstHistoryInvoiceTransfer.Size = new System.Drawing.Size(399, 106);
            this.lstHistoryInvoiceTransfer.TabIndex = 5;
            this.lstHistoryInvoiceTransfer.SelectedIndexChanged += new EventHandler(this.lstHistoryInvoiceTransfer_SelectedIndexChanged);
            // 
            // pnlExportFileFormat
            // 
            this.pnlExportFileFormat.Controls.Add(this.ddlFormat);
            this.pnlExportFileFormat.Controls.Add(this.lblFormat);
            this.pnlExportFileFormat.Location = new System.Drawing.Point(13, 174);
            this.pnlExportFileFormat.Name = "pnlExportFileFormat";
            this.pnlExportFileFormat.Size = new System.Drawing.Size(399, 57);
            this.pnlExportFileFormat.TabIndex = 4;
            this.pnlExportFileFormat.TabStop = false;
            this.pnlExportFileFormat.Text = "Export file fromat";
            // 
            // ddlFormat
            // 
            this.ddlFormat.AutoComplete = true;
            this.ddlFormat.BackColor = System.Drawing.SystemColors.Window;
            this.ddlFormat.DisplayMember = "ItemText";
            this.ddlFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ddlFormat.FormattingEnabled = true;
            this.ddlFormat.GroupMember = "";
            this.ddlFormat.Location = new System.Drawing.Point(89, 20);
            this.ddlFormat.MaskColor = System.Drawing.Color.Yellow;
            this.ddlFormat.MaxDropDownItems = 20;
            this.ddlFormat.Name = "ddlFormat";
            this.ddlFormat.Required = false;
            this.ddlFormat.Size = new System.Drawing.Size(304, 21);
            this.ddlFormat.TabIndex = 2;
            this.ddlFormat.ValueMember = "ItemValue";
            this.ddlFormat.SelectedIndexChanged += new EventHandler(this.ddlFormat_SelectedIndexChanged);
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblFormat.Location = new System.Drawing.Point(6, 23);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(39, 13);
            this.lblFormat.TabIndex = 1;
            this.lblFormat.Text = "Format";
            // 
            // grpDateTime
            // 
            this.grpDateTime.Controls.Add(this.lblTo);
            this.grpDateTime.Controls.Add(this.timeTo);
            this.grpDateTime.Controls.Add(this.dateTo);
            this.grpDateTime.Controls.Add(this.timeFrom);
            this.grpDateTime.Controls.Add(this.dateFrom);
            this.grpDateTime.Controls.Add(this.lblFrom);
            this.grpDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpDateTime.Location = new System.Drawing.Point(13, 90);
            this.grpDateTime.Name = "grpDateTime";
            this.grpDateTime.Size = new System.Drawing.Size(399, 78);
            this.grpDateTime.TabIndex = 3;
            this.grpDateTime.TabStop = false;
            this.grpDateTime.Text = "Date and time";
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblTo.Location = new System.Drawing.Point(6, 48);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 13);
            this.lblTo.TabIndex = 5;
            this.lblTo.Text = "To";
            // 
            // timeTo
            // 
            this.timeTo.Checked = false;
            this.timeTo.CustomFormat = "HH:mm";
            this.timeTo.Format = DateTimePickerFormat.Custom;
            this.timeTo.Location = new System.Drawing.Point(201, 44);
            this.timeTo.Name = "timeTo";
            this.timeTo.ShowCheckBox = true;
            this.timeTo.ShowUpDown = true;
            this.timeTo.Size = new System.Drawing.Size(70, 20);
            this.timeTo.TabIndex = 3;
            this.timeTo.Value = new DateTime(2008, 5, 29, 0, 0, 0, 0);
            this.timeTo.ValueChanged += new EventHandler(this.dateTo_ValueChanged);
            // 
            // dateTo
            // 
            this.dateTo.CustomFormat = "dd/MM/yyyy";
            this.dateTo.Format = DateTimePickerFormat.Custom;
            this.dateTo.Location = new System.Drawing.Point(89, 44);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(97, 20);
            this.dateTo.TabIndex = 1;
            this.dateTo.ValueChanged += new EventHandler(this.dateTo_ValueChanged);
            // 
            // timeFrom
            // 
            this.timeFrom.Checked = false;
            this.timeFrom.CustomFormat = "HH:mm";
            this.timeFrom.Format = DateTimePickerFormat.Custom;
            this.timeFrom.Location = new System.Drawing.Point(201, 18);
            this.timeFrom.Name = "timeFrom";
            this.timeFrom.ShowCheckBox = true;
            this.timeFrom.ShowUpDown = true;
            this.timeFrom.Size = new System.Drawing.Size(70, 20);
            this.timeFrom.TabIndex = 2;
            this.timeFrom.Value = new DateTime(2008, 5, 29, 0, 0, 0, 0);
            // 
            // dateFrom
            // 
            this.dateFrom.CustomFormat = "dd/MM/yyyy";
            this.dateFrom.Format = DateTimePickerFormat.Custom;
            this.dateFrom.Location = new System.Drawing.Point(89, 18);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(97, 20);
            this.dateFrom.TabIndex = 0;
            this.dateFrom.ValueChanged += new EventHandler(this.dateTo_ValueChanged);
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblFrom.Location = new System.Drawing.Point(6, 25);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(30, 13);
            this.lblFrom.TabIndex = 0;
            this.lblFrom.Text = "From";
            // 
            // grpCompanyDepartment
            // 
            this.grpCompanyDepartment.Controls.Add(this.cmbDepartment);
            this.grpCompanyDepartment.Controls.Add(this.cmbCompany);
            this.grpCompanyDepartment.Controls.Add(this.lblDepartment);
            this.grpCompanyDepartment.Controls.Add(this.lblCompany);
            this.grpCompanyDepartment.Location = new System.Drawing.Point(13, 6);
            this.grpCompanyDepartment.Name = "grpCompanyDepartment";
            this.grpCompanyDepartment.Size = new System.Drawing.Size(399, 78);
            this.grpCompanyDepartment.TabIndex = 2;
            this.grpCompanyDepartment.TabStop = false;
            this.grpCompanyDepartment.Text = "Company and department";
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.AutoComplete = true;
            this.cmbDepartment.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDepartment.DisplayMember = "ItemText";
            this.cmbDepartment.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDepartment.FormattingEnabled = true;
            this.cmbDepartment.GroupMember = "";
            this.cmbDepartment.Location = new System.Drawing.Point(89, 40);
            this.cmbDepartment.MaskColor = System.Drawing.Color.Yellow;
            this.cmbDepartment.MaxDropDownItems = 20;
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.Required = false;
            this.cmbDepartment.Size = new System.Drawing.Size(304, 21);
            this.cmbDepartment.TabIndex = 1;
            this.cmbDepartment.ValueMember = "ItemValue";
            this.cmbDepartment.SelectedIndexChanged += new EventHandler(this.cmbDepartment_SelectedIndexChanged);
            // 
            // cmbCompany
            // 
            this.cmbCompany.AutoComplete = true;
            this.cmbCompany.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCompany.DisplayMember = "ItemText";
            this.cmbCompany.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCompany.FormattingEnabled = true;
            this.cmbCompany.GroupMember = "";
            this.cmbCompany.Location = new System.Drawing.Point(89, 17);
            this.cmbCompany.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCompany.MaxDropDownItems = 20;
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Required = false;
            this.cmbCompany.Size = new System.Drawing.Size(304, 21);
            this.cmbCompany.TabIndex = 0;
            this.cmbCompany.ValueMember = "ItemValue";
            this.cmbCompany.SelectedIndexChanged += new EventHandler(this.cmbCompany_SelectedIndexChanged);
            // 
            // lblDepartment
            // 
            this.lblDepartment.AutoSize = true;
            this.lblDepartment.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblDepartment.Location = new System.Drawing.Point(6, 48);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(62, 13);
            this.lblDepartment.TabIndex = 5;
            this.lblDepartment.Text = "Department";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblCompany.Location = new System.Drawing.Point(6, 25);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(51, 13);
            this.lblCompany.TabIndex = 0;
            this.lblCompany.Text = "Company";
            // 
            // tbDataExport
            // 
            this.tbDataExport.Controls.Add(this.btnExportPath);
            this.tbDataExport.Controls.Add(this.txtExportPath);
            this.tbDataExport.Controls.Add(this.lblExportPath);
            this.tbDataExport.Controls.Add(this.btnOpenDataExportLog);
            this.tbDataExport.Controls.Add(this.lstHistoryDataExport);
            this.tbDataExport.Controls.Add(this.GetNewUpdatedClientsAndProducts);
            this.tbDataExport.Controls.Add(this.GetNewUpdatedClients);
            this.tbDataExport.Controls.Add(this.GetNewUpdatedProducts);
            this.tbDataExport.Location = new System.Drawing.Point(4, 22);
            this.tbDataExport.Name = "tbDataExport";
            this.tbDataExport.Padding = new Padding(3);
            this.tbDataExport.Size = new System.Drawing.Size(424, 471);
            this.tbDataExport.TabIndex = 1;
            this.tbDataExport.Text = "Data Export";
            this.tbDataExport.UseVisualStyleBackColor = true;
            // 
            // btnExportPath
            // 
            this.btnExportPath.Cursor = Cursors.Hand;
            this.btnExportPath.FlatStyle = FlatStyle.System;
            this.btnExportPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportPath.Location = new System.Drawing.Point(376, 103);
            this.btnExportPath.Name = "btnExportPath";
            this.btnExportPath.Size = new System.Drawing.Size(25, 24);
            this.btnExportPath.TabIndex = 7;
            this.btnExportPath.TabStop = false;
            this.btnExportPath.Text = "...";
            this.btnExportPath.Click += new EventHandler(this.btnExportPath_Click);
            // 
            // txtExportPath
            // 
            this.txtExportPath.Location = new System.Drawing.Point(83, 106);
            this.txtExportPath.Name = "txtExportPath";
            this.txtExportPath.Size = new System.Drawing.Size(287, 20);
            this.txtExportPath.TabIndex = 6;
            // 
            // lblExportPath
            // 
            this.lblExportPath.AutoSize = true;
            this.lblExportPath.Location = new System.Drawing.Point(16, 109);
            this.lblExportPath.Name = "lblExportPath";
            this.lblExportPath.Size = new System.Drawing.Size(61, 13);
            this.lblExportPath.TabIndex = 5;
            this.lblExportPath.Text = "Export path";
            // 
            // btnOpenDataExportLog
            // 
            this.btnOpenDataExportLog.Location = new System.Drawing.Point(326, 409);
            this.btnOpenDataExportLog.Name = "btnOpenDataExportLog";
            this.btnOpenDataExportLog.Size = new System.Drawing.Size(75, 23);
            this.btnOpenDataExportLog.TabIndex = 4;
            this.btnOpenDataExportLog.Text = "Open";
            this.btnOpenDataExportLog.UseVisualStyleBackColor = true;
            this.btnOpenDataExportLog.Click += new EventHandler(this.btnOpenDataExportLog_Click);
            // 
            // lstHistoryDataExport
            // 
            this.lstHistoryDataExport.BorderStyle = BorderStyle.FixedSingle;
            this.lstHistoryDataExport.FormattingEnabled = true;
            this.lstHistoryDataExport.Location = new System.Drawing.Point(19, 141);
            this.lstHistoryDataExport.Name = "lstHistoryDataExport";
            this.lstHistoryDataExport.Size = new System.Drawing.Size(382, 262);
            this.lstHistoryDataExport.TabIndex = 3;
            // 
            // GetNewUpdatedClientsAndProducts
            // 
            this.GetNewUpdatedClientsAndProducts.Location = new System.Drawing.Point(19, 73);
            this.GetNewUpdatedClientsAndProducts.Name = "GetNewUpdatedClientsAndProducts";
            this.GetNewUpdatedClientsAndProducts.Size = new System.Drawing.Size(382, 23);
            this.GetNewUpdatedClientsAndProducts.TabIndex = 2;
            this.GetNewUpdatedClientsAndProducts.Text = "Get new/updated clients and products";
            this.GetNewUpdatedClientsAndProducts.UseVisualStyleBackColor = true;
            this.GetNewUpdatedClientsAndProducts.Click += new EventHandler(this.GetNewUpdatedClientsAndProducts_Click);
            // 
            // GetNewUpdatedClients
            // 
            this.GetNewUpdatedClients.Location = new System.Drawing.Point(19, 44);
            this.GetNewUpdatedClients.Name = "GetNewUpdatedClients";
            this.GetNewUpdatedClients.Size = new System.Drawing.Size(382, 23);
            this.GetNewUpdatedClients.TabIndex = 1;
            this.GetNewUpdatedClients.Text = "Get new/updated clients";
            this.GetNewUpdatedClients.UseVisualStyleBackColor = true;
            this.GetNewUpdatedClients.Click += new EventHandler(this.GetNewUpdatedClients_Click);
            // 
            // GetNewUpdatedProducts
            // 
            this.GetNewUpdatedProducts.Location = new System.Drawing.Point(19, 15);
            this.GetNewUpdatedProducts.Name = "GetNewUpdatedProducts";
            this.GetNewUpdatedProducts.Size = new System.Drawing.Size(382, 23);
            this.GetNewUpdatedProducts.TabIndex = 0;
            this.GetNewUpdatedProducts.Text = "Get new/updated products";
            this.GetNewUpdatedProducts.UseVisualStyleBackColor = true;
            this.GetNewUpdatedProducts.Click += new EventHandler(this.GetNewUpdatedProducts_Click);
            // 
            // DataExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 489);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataExport";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Data Export";
            this.Load += new EventHandler(this.DataExport_Load);
            this.tabControl1.ResumeLayout(false);
            this.tbInvoiceTransfer.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlExportFileFormat.ResumeLayout(false);
            this.pnlExportFileFormat.PerformLayout();
            this.grpDateTime.ResumeLayout(false);
            this.grpDateTime.PerformLayout();
            this.grpCompanyDepartment.ResumeLayout(false);
            this.grpCompanyDepartment.PerformLayout();
            this.tbDataExport.ResumeLayout(false);
            this.tbDataExport.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
