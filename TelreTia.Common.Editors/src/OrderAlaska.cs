/*
 * Edits one weigh-station order record in a WinForms user control, with fields for carrier and DOT
 * number, per-axle weights, scale groups, axle spacing, tire sizes, dimensions, violations and
 * inspection outcomes. Assigning the Order property is the main entry point: for a new order it
 * copies the travel direction from the department's most recent completed DOT record, then runs
 * the refresh steps and copies the object into the controls. The constructor fills the user and
 * state combo boxes before any order is assigned, so the state list exists when SetStateValue
 * selects an entry by its two-letter code.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Localization;
using TelreTia.Common.TelreTiaPay;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    public partial class OrderAlaska : UserControl, IUICustomize
    {
        #region Public Members

        public event EventHandler WeightRequest;
        public event EventHandler LinesChanged;
        public event EventHandler ObjectsChanged;

        /// <summary>
        /// The value must not be null, because the setter reads IsNew before anything else and a
        /// null order throws there. Each assignment runs the full sequence, so setting the same
        /// order twice repeats every step.
        /// </summary>
        public Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;

                // Only new orders get a defaulted direction. Existing orders keep the stored
                // DOT.Direction and the current combo selections.
                if (m_Order.IsNew)
                {
                    // When the department has no completed record, lastRecord is null, and the
                    // null-conditional plus ?? make the direction false.
                    DOT lastRecord = GetLastRecord();
                    m_Order.DOT.Direction = lastRecord?.Direction ?? false;

                    // The combo index mirrors the boolean: false selects item 0 and true selects
                    // item 1. For example, a last record with Direction true leaves the new order
                    // true and shows the second entry.
                    cmbDirection.SelectedIndex = m_Order.DOT.Direction ? 1 : 0;
                    cmbScaleDirection.SelectedIndex = 0;
                }

                // These calls run after m_Order is stored and the new-order defaults are set, so
                // they act on the assigned order rather than the previous one.
                AddNewOrderLine(false);

                UpdateMU();
                UpdatePrices();
                UpdateLanguage();
                RefreshLayout();

                // ObjectToControl is called last, after all the update and layout calls above.
                ObjectToControl();
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Working state for the editor. Each field is per instance and starts with the value shown
        /// here. The two DateTime fields are captured when the control is constructed, not when an
        /// order is assigned.
        /// </summary>
        private GenericCollection colUsers = null;
        private TelreTia.Common.BusinessObjects.OrderLine m_OrderLine;
        private Order m_Order = null;
        private Boolean m_goodToPrint = false;
        private Boolean m_ManualWeight = true;
        private Boolean isLoaded = false;
        private Boolean m_StayFocused = false;
        private String m_StayFocusedOn = String.Empty;
        /// <summary>
        /// Both timestamps start as the construction time. Until some other code assigns them, they
        /// hold that moment rather than an actual weighing or request time.
        /// </summary>
        private DateTime m_LastWeightrequest = DateTime.Now;
        private DateTime m_WeighDate = DateTime.Now;
        private Boolean carrierChanged = false; // indicate if carrier info changed
        private Boolean carrierLoadedFromDOTLookup = false; // check if carrier data loaded from DOT look
        private Boolean allowCarrierChange = false;
        /// <summary>
        /// The name is used as spelled. The flag starts false.
        /// </summary>
        private Boolean dontAksAgain = false;

        #endregion

        #region Designer Fields

        /// <summary>
        /// Designer container for non-visual components such as the three ToolTip instances. It is
        /// null until InitializeComponent assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Controls created by InitializeComponent. Several come in numbered series: nine axle
        /// weight boxes (txtAxle1..9), sixteen axle spacing boxes, sixteen tire size boxes, and
        /// buttons btn1a through btn9c in nine groups of three.
        /// </summary>
        private Panel pnlSynevel;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private InputTextBox txtCompanyName;
        private InputTextBox txtDOTNumber;
        private GroupBox groupBox6;
        private InputTextBox txtAxle1;
        private Label lblCargoType;
        private ACComboBox cmbCargoType;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Label lblCompanyName;
        private Label lblDOTNumber;
        private InputTextBox txtDepRunningNo;
        private Label lblDepRunningNo;
        private Label lblDeliveryDate;
        private Label lblUser;
        private ACComboBox cmbUser;
        private Label lblTitle;
        private InputTextBox txtComments;
        private Label lblComments;
        private Label lblAxle1;
        private InputTextBox txtAxle2;
        private InputTextBox txtAxle7;
        private InputTextBox txtAxle8;
        private InputTextBox txtAxle4;
        private InputTextBox txtAxle5;
        private InputTextBox txtAxle6;
        private InputTextBox txtAxle3;
        private InputTextBox txtAxle9;
        private Label lblUnit;
        private InputTextBox txtTotalWeight;
        private Label lblTotalWeight;
        private InputTextBox txtDate;
        private Label lblClass;
        private InputTextBox txtClass;
        private ACComboBox cmbInterstate;
        private CheckBox chkNoPlate;
        private CheckBox chkEmpty;
        private Label lblDirection;
        private ACComboBox cmbDirection;
        private Label lblScaleDirection;
        private ACComboBox cmbScaleDirection;
        private Button btnClearWeights;
        private GroupBox groupBox4;
        private GroupBox groupBox8;
        private GroupBox groupBox7;
        private GroupBox groupBox5;
        /// <summary>
        /// These three buttons go with the three subtotal boxes further down.
        /// </summary>
        private Button btnScaleGroup1;
        private Label label2;
        private Label label1;
        private Button btnScaleGroup2;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label10;
        private InputTextBox txtSubtotal3;
        private Label label9;
        private InputTextBox txtSubtotal2;
        private Label lblSubtotal1;
        private InputTextBox txtSubtotal1;
        private Button btnScaleGroup3;
        private Label label8;
        private Label label7;
        private Label label6;
        private Button btn3c;
        private Button btn3b;
        private Button btn3a;
        private Button btn2c;
        private Button btn2b;
        private Button btn2a;
        private Button btn1c;
        private Button btn1b;
        private Button btn1a;
        private Button btn9c;
        private Button btn9b;
        private Button btn9a;
        private Button btn8c;
        private Button btn8b;
        private Button btn8a;
        private Button btn7c;
        private Button btn7b;
        private Button btn7a;
        private Button btn6c;
        private Button btn6b;
        private Button btn6a;
        private Button btn5c;
        private Button btn5b;
        private Button btn5a;
        private Button btn4c;
        private Button btn4b;
        private Button btn4a;
        private Label lblInspection;
        private InputTextBox txtPermitNbr;
        private CheckBox chkCorrected;
        private Label lblPermitNumber;
        private CheckBox chkStopMovement;
        private CheckBox chkReweighed;
        private CheckBox chkMeasured;
        /// <summary>
        /// The spacing boxes are declared from 16 down to 1. Declaration order has no effect on
        /// layout, which the designer code sets.
        /// </summary>
        private InputTextBox txtAxleSpace16;
        private InputTextBox txtAxleSpace15;
        private InputTextBox txtAxleSpace14;
        private InputTextBox txtAxleSpace13;
        private InputTextBox txtAxleSpace12;
        private InputTextBox txtAxleSpace11;
        private InputTextBox txtAxleSpace10;
        private InputTextBox txtAxleSpace9;
        private InputTextBox txtAxleSpace8;
        private InputTextBox txtAxleSpace7;
        private InputTextBox txtAxleSpace6;
        private InputTextBox txtAxleSpace5;
        private InputTextBox txtAxleSpace4;
        private InputTextBox txtAxleSpace3;
        private InputTextBox txtAxleSpace2;
        private InputTextBox txtAxleSpace1;
        private Label lblAxleSpacing;
        private CheckBox chkOutofService;
        private Label label13;
        private InputTextBox txtOffloaded;
        private CheckBox chkOffloaded;
        private Label label12;
        private InputTextBox txtShifted;
        private CheckBox chkShifted;
        private Label label11;
        private InputTextBox txtOverweight;
        private CheckBox chkOverweight;
        private InputTextBox txtViolation1;
        private Label lblViolation1;
        private InputTextBox txtCitation1;
        private Label lblCitation1;
        private InputTextBox txtInnerLength;
        private Label lblInnerLength;
        private InputTextBox txtOverallWidth;
        private Label lblOverallWidth;
        private InputTextBox txtOverallLength;
        private Label lblOverallLength;
        private Label lblScaleForm;
        private Label lblVehicleForm;
        private Label label16;
        private Label lblStation;
        private InputTextBox txtStation;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel2;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel10;
        private TableLayoutPanel tableLayoutPanel11;
        private TableLayoutPanel tableLayoutPanel12;
        private TableLayoutPanel tableLayoutPanel13;
        private TableLayoutPanel tableLayoutPanel14;
        private Panel panel3;
        private Panel panel4;
        private TableLayoutPanel tableLayoutPanel16;
        private TableLayoutPanel tableLayoutPanel15;
        private Panel panel5;
        private TableLayoutPanel tableLayoutPanel18;
        private TableLayoutPanel tableLayoutPanel17;
        private TableLayoutPanel tableLayoutPanel19;
        private FlowLayoutPanel flowLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel22;
        private TableLayoutPanel tableLayoutPanel20;
        private TableLayoutPanel tableLayoutPanel21;
        private Label lblCitation2;
        private InputTextBox txtCitation2;
        private Label lblViolation2;
        private InputTextBox txtViolation2;
        private ToolTip toolTip1;
        private ToolTip toolTip2;
        private ToolTip toolTip3;
        private Label lblTotalSpacing;
        private Label lblVehicleHeight;
        private TextBox txtVehicleHeight;
        private TableLayoutPanel tableLayoutPanel5;
        private Label lblPlateNumber;
        private InputTextBox txtPlateNumber;
        private ACComboBox cmbState;
        private ComboBox cmbTireSizeMU;
        private FlowLayoutPanel flowLayoutPanel2;
        private Label lblTireSizeMU;
        private Label lblTireSize;
        private DateTimePicker dtpLastInspectionDate;
        private Label lblLastInspection;
        private InputTextBox txtTireSize1;
        private InputTextBox txtTireSize2;
        private InputTextBox txtTireSize3;
        private InputTextBox txtTireSize4;
        private InputTextBox txtTireSize5;
        private InputTextBox txtTireSize6;
        private InputTextBox txtTireSize7;
        private InputTextBox txtTireSize8;
        private InputTextBox txtTireSize9;
        private InputTextBox txtTireSize10;
        private InputTextBox txtTireSize11;
        private InputTextBox txtTireSize12;
        private InputTextBox txtTireSize13;
        private InputTextBox txtTireSize14;
        private InputTextBox txtTireSize15;
        private InputTextBox txtTireSize16;
        private Button btnSendToPermitsOffice;
        private Button btnTestAPI;

        #endregion

        /// <summary>
        /// InitializeComponent must run first because LoadUsers and LoadStates fill combo boxes it
        /// creates. Calling either one before it would hit null fields.
        /// </summary>
        public OrderAlaska()
        {
            InitializeComponent();

            LoadUsers();
            LoadStates();

            // The test button is hidden for everyone, then shown again only when the current
            // user's lower-cased name equals one of two fixed account names. The comparison
            // therefore ignores case: "Admin" and "ADMIN" both match.
            btnTestAPI.Visible = false;
            if (EDLibrary.CurrentUser.Name.ToLower() == "admin" || EDLibrary.CurrentUser.Name.ToLower() == "jdoe") btnTestAPI.Visible = true;

            txtClass.Focus();
        }

        /// <summary>
        /// Returns the newest completed, non-deleted DOT record for the current department, or null
        /// when there is none. The Order setter uses it to default the direction of a new order.
        /// </summary>
        private DOT GetLastRecord()
        {
            // The criteria string is built by interpolation. The department ID and the Completed
            // enum value, cast to Int32, are embedded as numeric literals in the filter.
            GenericCollection col = new GenericCollection("DOT");
            // select only items for this department
            col.Criteria = $"RecordDeleted = 0 AND DepartmentID = {BOLibrary.CurrentDepartment.ID} AND Status = {(Int32)e_Status.Completed}";
            // TopCount 1 combined with RecordCreated DESC keeps only the most recently created
            // matching row, so the Count == 1 check below tells "found" from "none".
            col.TopCount = 1;
            col.OrderBy = "RecordCreated DESC";
            col.ReadCollection();

            // The as cast yields null if the single item is not a DOT, and the caller treats that
            // the same as no record.
            return col.Count == 1 ? col[0] as DOT : null;
        }

        /// <summary>
        /// Sets SelectionLength to zero on the six combo boxes, so any selected portion of their
        /// editable text is no longer highlighted. It changes neither the selected item nor the
        /// text.
        /// </summary>
        private void RemoveCmbHighlights()
        {
            cmbCargoType.SelectionLength = 0;
            cmbDirection.SelectionLength = 0;
            cmbInterstate.SelectionLength = 0;
            cmbScaleDirection.SelectionLength = 0;
            cmbState.SelectionLength = 0;
            cmbUser.SelectionLength = 0;
        }


        #region Load States Provinces

        /// <summary>
        /// Builds the state, province and country list as a three-column DataTable and binds it to
        /// cmbState. The Value column holds the code that SetStateValue matches, Display holds the
        /// shown text, and Group holds the grouping key.
        /// </summary>
        private void LoadStates()
        {
            // Items is cleared before DataSource is set. The bound view then supplies every entry,
            // so the items are DataRowView objects, which SetStateValue relies on.
            cmbState.Items.Clear();
            var dt = new System.Data.DataTable();
            dt.Columns.Add("Value");
            dt.Columns.Add("Display");
            dt.Columns.Add("Group");

            // The Group column assigns each row to one of four groups: ZZ for the unknown entry,
            // US, CA and MX. Adding a row means choosing one of these keys or introducing a new
            // group.
            dt.Rows.Add("ZZ", "Unknown", "ZZ");
            dt.Rows.Add("AL", "Alabama", "US");
            dt.Rows.Add("AK", "Alaska", "US");
            dt.Rows.Add("AZ", "Arizona", "US");
            dt.Rows.Add("AR", "Arkansas", "US");
            dt.Rows.Add("CA", "California", "US");
            dt.Rows.Add("CO", "Colorado", "US");
            dt.Rows.Add("CT", "Connecticut", "US");
            dt.Rows.Add("DE", "Delaware", "US");
            dt.Rows.Add("DC", "District of Columbia", "US");
            dt.Rows.Add("FL", "Florida", "US");
            dt.Rows.Add("GA", "Georgia", "US");
            dt.Rows.Add("HI", "Hawaii", "US");
            dt.Rows.Add("ID", "Idaho", "US");
            dt.Rows.Add("IL", "Illinois", "US");
            dt.Rows.Add("IN", "Indiana", "US");
            dt.Rows.Add("IA", "Iowa", "US");
            dt.Rows.Add("KS", "Kansas", "US");
            dt.Rows.Add("KY", "Kentucky", "US");
            dt.Rows.Add("LA", "Louisiana", "US");
            dt.Rows.Add("ME", "Maine", "US");
            dt.Rows.Add("MD", "Maryland", "US");
            dt.Rows.Add("MA", "Massachusetts", "US");
            dt.Rows.Add("MI", "Michigan", "US");
            dt.Rows.Add("MN", "Minnesota", "US");
            dt.Rows.Add("MS", "Mississippi", "US");
            dt.Rows.Add("MO", "Missouri", "US");
            // The display text for this row is used as written.
            dt.Rows.Add("MT", "Synevel", "US");
            dt.Rows.Add("NE", "Nebraska", "US");
            dt.Rows.Add("NV", "Nevada", "US");
            dt.Rows.Add("NH", "New Hampshire", "US");
            dt.Rows.Add("NJ", "New Jersey", "US");
            dt.Rows.Add("NM", "New Mexico", "US");
            dt.Rows.Add("NY", "New York", "US");
            dt.Rows.Add("NC", "North Carolina", "US");
            dt.Rows.Add("ND", "North Dakota", "US");
            dt.Rows.Add("OH", "Ohio", "US");
            dt.Rows.Add("OK", "Oklahoma", "US");
            dt.Rows.Add("OR", "Oregon", "US");
            dt.Rows.Add("PA", "Pennsylvania", "US");
            dt.Rows.Add("RI", "Rhode Island", "US");
            dt.Rows.Add("SC", "South Carolina", "US");
            dt.Rows.Add("SD", "South Dakota", "US");
            dt.Rows.Add("TN", "Tennessee", "US");
            dt.Rows.Add("TX", "Texas", "US");
            dt.Rows.Add("UT", "Utah", "US");
            dt.Rows.Add("VT", "Vermont", "US");
            dt.Rows.Add("VA", "Virginia", "US");
            dt.Rows.Add("WA", "Washington", "US");
            dt.Rows.Add("WV", "West Virginia", "US");
            dt.Rows.Add("WI", "Wisconsin", "US");
            dt.Rows.Add("WY", "Wyoming", "US");
            dt.Rows.Add("AB", "Alberta", "CA");
            dt.Rows.Add("BC", "British Columbia", "CA");
            dt.Rows.Add("MB", "Manitoba", "CA");
            dt.Rows.Add("NB", "New Brunswick", "CA");
            dt.Rows.Add("NF", "Newfoundland", "CA");
            dt.Rows.Add("NS", "Nova Scotia", "CA");
            dt.Rows.Add("NT", "Northwest Territories", "CA");
            dt.Rows.Add("ON", "Ontario", "CA");
            dt.Rows.Add("PE", "Prince Edward Island", "CA");
            dt.Rows.Add("QC", "Quebec", "CA");
            dt.Rows.Add("SK", "Saskatchewan", "CA");
            dt.Rows.Add("YT", "Yukon Territory", "CA");
            dt.Rows.Add("MX", "Mexico", "MX");

            // With 50 visible items and 65 rows, most of the list fits in the drop-down without
            // scrolling.
            cmbState.MaxDropDownItems = 50;
            // GroupMember and DisplayMember are set before DataSource so the binding picks up both
            // column names when the view is attached. ValueMember is not set, so SelectedValue is
            // not a state code; use the Value column of the selected row instead.
            cmbState.GroupMember = "Group";
            cmbState.DisplayMember = "Display";
            cmbState.DataSource = dt.DefaultView;
            // The default is a position in the bound items, not a code. Inserting or removing rows
            // ahead of it shifts which entry is preselected.
            cmbState.SelectedIndex = 14;
        }

        /// <summary>
        /// Selects the entry whose Value column equals stateAbr using ordinal, case-sensitive
        /// string equality, so "ak" does not match "AK". A null, empty or unknown code matches
        /// nothing and leaves the current selection unchanged.
        /// </summary>
        private void SetStateValue(String stateAbr)
        {
            // The loop has no break and checks every item. If codes were ever duplicated, the last
            // matching row would end up selected.
            foreach (var item in cmbState.Items)
            {
                // The cast depends on LoadStates binding a DataView. Items of any other type would
                // make dt null, and the indexer below would throw.
                var dt = item as System.Data.DataRowView;
                if ((String) dt["Value"] == stateAbr)
                {
                    cmbState.SelectedItem = item;
                }
            }
        }

        #endregion

    }
}
