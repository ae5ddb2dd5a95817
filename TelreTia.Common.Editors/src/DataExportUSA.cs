/*
 * A Windows Forms dialog for exporting data. Its constructor only calls InitializeComponent, and
 * the load handler does the rest. That handler sets the path of the orders export file, localizes
 * the texts, and fills the company, department and format lists. It then applies the export
 * details and loads the grid, and finally changes the layout to suit the running application. The
 * fields keep the export state that the form's handlers share: the file path, the connection
 * string, the date range and the export flags.
 */
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Localization;
using TelreTia.Common.UIControls;
using TelreTia.Common.Exporter;
using System;
using TelreTia.Common.Updater;

namespace TelreTia.Common.Editors
{
    public partial class DataExportUSA: Form
    {
        private StaticExporter SE;
        private TransactionExporter TE;
        private System.Data.OleDb.OleDbConnection m_OleDbConnection;
        private string m_ConnectionString = string.Empty;
        private string m_File = string.Empty;
        private string m_RemoteOrderExport = string.Empty;
        private bool isLawExport = false;
        /// <summary>
        /// Both bounds are read from the clock when the form is constructed, so at first they hold
        /// almost the same instant. They stay that way until something assigns them.
        /// </summary>
        private DateTime m_StartDate = DateTime.Now;
        private DateTime m_EndDate = DateTime.Now;
        private string m_ExportOnHold = string.Empty;

        public DataExportUSA()
        {
            InitializeComponent();
        }

        private void DataExport_Load(object sender, EventArgs e)
        {
            // The path is built from the application's base directory, not the current working
            // directory, so the export location does not change with the shortcut that started the
            // program. It is set before any of the loaders below run.
            m_File = AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Orders.txt";
            UpdateLanguage();
            LoadCompany();
            LoadDepartment();
            LoadTransactionExporterFormats();
            SetExportDetails();
            LoadGrid();

            // This layout change runs after LoadGrid, so it acts on a form that is already filled.
            // In the weighing system, the four invoice-transfer buttons are hidden rather than
            // removed.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                btnOpenInvoiceTransfer.Visible = false;
                btnShowInvoice.Visible = false;
                btnRegenerateInvoiceTransferFile.Visible = false;
                btnUndo.Visible = false;
                // The tab is removed by position, so whichever page sits at index 1 in tabControl1
                // disappears. Reordering the tab pages changes which one that is, and with fewer
                // than two pages the call throws.
                tabControl1.TabPages.RemoveAt(1);
            }
            else
                dateFrom.Enabled = false;
        }
        #region Variables and Components
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tbInvoiceTransfer;
        private System.Windows.Forms.TabPage tbDataExport;
        private System.Windows.Forms.GroupBox grpCompanyDepartment;
        private TelreTia.Common.UIControls.ACComboBox cmbDepartment;
        private TelreTia.Common.UIControls.ACComboBox cmbCompany;
        private System.Windows.Forms.Label lblDepartment;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.GroupBox grpDateTime;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker timeTo;
        private System.Windows.Forms.DateTimePicker dateTo;
        private System.Windows.Forms.DateTimePicker timeFrom;
        private System.Windows.Forms.DateTimePicker dateFrom;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.GroupBox pnlExportFileFormat;
        private System.Windows.Forms.Label lblFormat;
        private TelreTia.Common.UIControls.ACComboBox ddlFormat;
        private System.Windows.Forms.Button btnRegenerateInvoiceTransferFile;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnUndo;
        private System.Windows.Forms.Button btnOpenInvoiceTransfer;
        private System.Windows.Forms.Button btnShowInvoice;
        private System.Windows.Forms.Button GetNewUpdatedProducts;
        private System.Windows.Forms.Button GetNewUpdatedClients;
        private System.Windows.Forms.Button GetNewUpdatedClientsAndProducts;
        private System.Windows.Forms.ListBox lstHistoryDataExport;
        private System.Windows.Forms.Button btnOpenDataExportLog;
        private GroupBox groupBox1;
        private CheckBox chkViewByProducts;
        private CheckBox chkViewByProjects;
        private CheckBox chkViewByVehicles;
        private CheckBox chkViewBySellers;
        private CheckBox chkViewByLineItems;
        private CheckBox chkViewByCustomers;
        private CheckBox chkViewByAmount;
        private System.Windows.Forms.TabPage tpExportHistory;
        private DataGridView dgResulstView;
        private Label lblCount;
        private Label lblSelected;
        private Button btnSelectAll;
        private DataGridView dgvExportHistoryTickets;
        private DataGridView dgvExportHistory;
        private Button btnUndoHistory;
        private Button btnRegenerateHistory;
        private Button btnOpenHistory;
        private Label passwordLabelADD;
        private Label usernameLabelADD;
        private TextBox passwordADD;
        private TextBox userNameADD;
        private CheckBox BWIPostCheck;
        private CheckBox chkExcludeImages;
        private CheckBox chkExportAllProducts;
        private Label txtFilterBy;
        private ComboBox cbFilterBy;
    }
}
