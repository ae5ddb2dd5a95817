using TelreTia.Common.BusinessObjects;
using System.Windows.Forms;
using TelreTia.Common.Editors.Properties;
using System;
using System.Drawing;
using System.Text;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.Cryptography;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Filter strip shown above the external orders list, built on DefaultFilter, which supplies
    /// ClearFilter, UpdateLanguage, OnFilterChanged and m_originalSize.
    /// </summary>
    public class ExternalOrdersFilter : DefaultFilter
    {
        /// <summary>
        /// The four state boxes map to Processed values in Filter: not processed 0, in progress 1,
        /// completed 2, exported 3.
        /// </summary>
        private CheckBox chkShowNotProcessed;
        private CheckBox chkShowCompleted;
        private CheckBox chkShowInProgress;
        private CheckBox chkShowExported;
        private QuickSelectorControl clientQuickSelector;
        private Label lblClient;
        private QuickSelectorControl vehicleQuickSelector;
        private Label lblVehicle1;
        /// <summary>
        /// Picks the return vehicle, matched against ReturnVehicleID; vehicleQuickSelector is
        /// matched against VehicleID.
        /// </summary>
        private QuickSelectorControl vehicleRQuickSelector;
        private Label lblVehicle2;
        private InputTextBox txtOrderNo;
        private Label lblOrder;
        private DateTimePicker dtpReturnDateStart;
        private DateTimePicker dtpDeliveryDateStart;
        private DateTimePicker dtpDeliveryDateEnd;
        private DateTimePicker dtpReturnDateEnd;
        private CheckBox chkReturnDate;
        private CheckBox chkDeliveryDate;
        /// <summary>
        /// Adds OrderLineNo = 1 when checked; it is hidden in basic mode.
        /// </summary>
        private CheckBox chkLineNo1;
        /// <summary>
        /// Lifts the Keystone vehicle or Briretro quarry limit when checked; Filter decides its
        /// visibility on each call.
        /// </summary>
        private CheckBox chkShowAll;
        /// <summary>
        /// Holds designer components so Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Both constructors run the same Init; this one leaves the base parent object unset.
        /// </summary>
        public ExternalOrdersFilter()
        {
            Init();
        }

        /// <summary>
        /// Passes the parent object to DefaultFilter before Init builds the controls.
        /// </summary>
        public ExternalOrdersFilter(PersistentObject parentObject)
            : base(parentObject)
        {
            Init();
        }

        /// <summary>
        /// Must run after the base constructor, because it reads BOLibrary settings and ends with
        /// ClearFilter, which calls into the base class.
        /// </summary>
        private void Init()
        {
            InitializeComponent();
            // Captured right after the designer sets the size of 1193 by 55; OriginalSize returns
            // this value.
            m_originalSize = this.Size;

            // The non-short-circuit & and | give one result per control: in advanced mode every
            // control is shown, otherwise only check boxes whose name contains "show".
            foreach (Control c in this.Controls)
                c.Visible = (c is CheckBox & c.Name.ToLower().Contains("show")) | BOLibrary.ExternalOrdersAdvanced;

            // Basic mode then sets every control again by position, keeping those left of x = 600.
            // This keeps the state boxes, client and order number and hides the date and vehicle
            // controls.
            if (!BOLibrary.ExternalOrdersAdvanced)
            {
                foreach (Control c in this.Controls)
                    c.Visible = c.Location.X < 600;
                chkLineNo1.Visible = false;
                txtOrderNo.Width = clientQuickSelector.Width;
            }

            // All three selectors list only the current company's clients and vehicles.
            vehicleQuickSelector.ParentObject = vehicleRQuickSelector.ParentObject = clientQuickSelector.ParentObject = BOLibrary.CurrentCompany;
            // Trailers are excluded from both vehicle pickers.
            vehicleQuickSelector.Criteria = vehicleRQuickSelector.Criteria = "Istrailer = 0";

            // Sets the default state boxes and dates for both constructors.
            ClearFilter();
        }

        /// <summary>
        /// For example O'Brien becomes O''Brien, so a quote in a name or order number cannot end
        /// the literal early.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps the value inside its SQL literal. Null is passed
            // through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilt from the controls on every read, so it always reflects their current values.
        /// </summary>
        public override string Filter
        {
            get
            {
                // Process filter
                StringBuilder sbFilterProcess = new StringBuilder();
                // Client, vehicle, order number, line, date and company conditions, joined with
                // AND.
                StringBuilder sbFilter = new StringBuilder();
                // Keystone vehicle or Briretro quarry limit.
                StringBuilder sbFilterV = new StringBuilder();
                // Keystone external-data check.
                StringBuilder sbFilterED = new StringBuilder();
                if (chkShowNotProcessed.Checked)
                {
                    // "OR AllowMultipleUse = 1" is added when the multiple-use setting is on, or
                    // in basic mode while In progress is checked.
                    sbFilterProcess.Append("((Processed = 0 AND RecordStatus = 'N' AND RecordInfo = '1') " +
                        ((BOLibrary.ExternalOrdersAdvanced | !chkShowInProgress.Checked) &
                        !BOLibrary.ExternalOrdersAdvancedMultipleUse ? string.Empty :
                        "OR AllowMultipleUse = 1") + ")");
                }
                if (chkShowCompleted.Checked)
                {
                    // In basic mode, completed multiple-use orders are left out here and listed
                    // under In progress instead.
                    sbFilterProcess.Append((sbFilterProcess.Length > 0 ? " OR " : string.Empty) +
                        "Processed = 2 " + (BOLibrary.ExternalOrdersAdvanced ? string.Empty :
                        " AND AllowMultipleUse = 0"));
                }
                // In basic mode with Not processed also checked, the state part becomes
                // "((Processed = 0 AND RecordStatus = 'N' AND RecordInfo = '1') OR
                // AllowMultipleUse = 1) OR Processed = 1 OR (Processed = 2 AND AllowMultipleUse =
                // 1)".
                if (chkShowInProgress.Checked)
                {
                    sbFilterProcess.Append((sbFilterProcess.Length > 0 ? " OR " : string.Empty) +
                        "Processed = 1" + (BOLibrary.ExternalOrdersAdvanced ? string.Empty :
                        " OR (Processed = 2 AND AllowMultipleUse = 1)"));
                }
                // Exported adds Processed = 3 in both modes.
                if (chkShowExported.Checked)
                {
                    sbFilterProcess.Append((sbFilterProcess.Length > 0 ? " OR " : string.Empty) + "Processed = 3");
                }

                // Filter on client
                if (clientQuickSelector.SelectedObject != null)
                    sbFilter.Append(string.Format("(ClientID = {0} OR ClientName = '{1}')",
                        (clientQuickSelector.SelectedObject as PersistentObject).ID,
                        EscapeSql((clientQuickSelector.SelectedObject as Client).Name)));

                // Filter on delivery vehicle
                if (vehicleQuickSelector.SelectedObject != null)
                    sbFilter.Append((sbFilter.Length > 0 ? " AND " : string.Empty) +
                        "VehicleID = " + (vehicleQuickSelector.SelectedObject as PersistentObject).ID.ToString());

                // Filter on return vehicle
                if (vehicleRQuickSelector.SelectedObject != null)
                    sbFilter.Append((sbFilter.Length > 0 ? " AND " : string.Empty) +
                        "ReturnVehicleID = " + (vehicleRQuickSelector.SelectedObject as PersistentObject).ID.ToString());

                // Filter on order no
                if (!string.IsNullOrEmpty(txtOrderNo.Text))
                    sbFilter.Append((sbFilter.Length > 0 ? " AND " : string.Empty) + "OrderNo LIKE '%" + EscapeSql(txtOrderNo.Text) + "%'");

                // Line 1 checked
                if (chkLineNo1.Checked)
                    sbFilter.Append((sbFilter.Length > 0 ? " AND " : string.Empty) + "OrderLineNo = 1");

                /****** Delivery Date and Return Date Filter ******/

                string filterDates = string.Empty;
                if (chkDeliveryDate.Checked)
                {
                    // The end date is moved one day forward so the range also catches rows with a
                    // time later on the last chosen day. An end on the 30th becomes the 1st of the
                    // next month.
                    filterDates = "(DeliveryDate >= '" + dtpDeliveryDateStart.Value.ToString("yyyy-MM-dd")
                        + "' AND DeliveryDate < '" + dtpDeliveryDateEnd.Value.AddDays(1).ToString("yyyy-MM-dd") + "')";
                }

                // Joined to the delivery range with OR, so a row passes when either chosen range
                // matches its date.
                if (chkReturnDate.Checked)
                {
                    filterDates = filterDates + (filterDates.Length > 0 ? " OR " : string.Empty) + "(ReturnDate >= '" +
                        dtpReturnDateStart.Value.ToString("yyyy-MM-dd") + "' AND ReturnDate < '" + dtpReturnDateEnd.Value.AddDays(1).ToString("yyyy-MM-dd") + "')";
                }

                // The date part is wrapped in parentheses so its OR cannot bind to the other AND
                // conditions.
                if (filterDates.Length > 0)
                    sbFilter.Append((sbFilter.Length > 0 ? " AND " : string.Empty) +
                       " (" + filterDates + ")");

                // If reading the remote order, editor or department throws here, the parts already
                // appended are kept and the rest of this block is skipped.
                try
                {
                    // Show all is hidden on every rebuild and shown again only when a vehicle or
                    // quarry restriction applies, so it never shows without something to lift.
                    chkShowAll.Visible = false;
                    // Keystone orders are limited to the registration number of the vehicle on the
                    // order being edited, but only when that vehicle is already saved. Spaces and
                    // hyphens are removed on both sides, so "AB-12 34" and "AB 1234" both compare
                    // as "AB1234".
                    if (EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderKeystone || EDLibrary.CurrentRemoteOrder is RemoteOrderKeystoneV2)
                        && EDLibrary.EditedOrdersCollections.GetActiveOrderEditor != null && !EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder.Vehicle.IsNew)
                    {
                        // With Show all checked no limit is added, but the box stays visible so it
                        // can be unchecked again.
                        if (!chkShowAll.Checked)
                        {
                            // The registration number of the vehicle on the order being edited in
                            // the active editor.
                            string regNo = EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder.Vehicle.RegNo;
                            sbFilterV.Append(" replace(replace(VehicleRegNo, ' ', ''), '-', '') = '" + EscapeSql(regNo.Replace(" ", "").Replace("-", "")) + "'");
                        }
                        // Shown only on this branch and the Briretro one.
                        chkShowAll.Visible = true;
                    }
                    else if (EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is RemoteOrderBriretro)
                    {
                        // Briretro lines are matched by comparing LineComments with the current
                        // department's quarry number as text.
                        if (!chkShowAll.Checked)
                        {
                            sbFilterV.Append(" LineComments = '" + EscapeSql(BOLibrary.CurrentDepartment.QuarryNo.ToString()) + "'");
                        }
                        // Visible for Briretro whether or not the limit was added.
                        chkShowAll.Visible = true;
                    }

                    // For Keystone, rows without external data always pass. The others must match
                    // the department remarks, compared after a cast to nvarchar(255).
                    if (EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderKeystone || EDLibrary.CurrentRemoteOrder is RemoteOrderKeystoneV2))
                        sbFilterED.Append(" (ExternalData IS NULL OR cast(ExternalData AS nvarchar(255)) = '" + EscapeSql(BOLibrary.CurrentDepartment.Remarks) + "')");
                }
                catch { }
               
                // Always added: rows with no CompanyID are visible to every company.
                sbFilter.Append((sbFilter.Length > 0 ? " AND " : string.Empty) + " (CompanyID IS NULL OR CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + ")");

                // With no state box checked, "1 <> 1" makes the list empty instead of unfiltered.
                if (sbFilterProcess.Length == 0)
                    sbFilterProcess.Append("1 <> 1");

                // Each non-empty part is wrapped in parentheses and joined with AND. With only
                // Exported checked, no other inputs and no remote order, the result is "(Processed
                // = 3) AND ( (CompanyID IS NULL OR CompanyID = 5))" for company 5.
                return sbFilterProcess.Length == 0 & sbFilter.Length == 0 ? null :
                    "(" + sbFilterProcess.ToString() + ")" + (sbFilter.Length == 0 ? string.Empty : " AND (" + sbFilter.ToString() + ")") +
                    (sbFilterV.Length == 0 ? string.Empty : " AND (" + sbFilterV.ToString() + ")")
                    + (sbFilterED.Length == 0 ? string.Empty : " AND (" + sbFilterED.ToString() + ")");
            }
        }

        /// <summary>
        /// Returns the designer size saved in Init, not the current size.
        /// </summary>
        public override Size OriginalSize
        {
            get
            {
                return m_originalSize;
            }
        }

        public override void ClearFilter()
        {
            // Runs the base reset first; the lines below then set this filter's own defaults.
            base.ClearFilter();
            // Default view shows not-processed and in-progress orders, with Show all reset so
            // restrictions apply again.
            chkShowInProgress.Checked = chkShowNotProcessed.Checked = true;
            chkShowCompleted.Checked = chkShowExported.Checked = chkShowAll.Checked = false;

            // Clearing the three selectors drops the client, delivery vehicle and return vehicle
            // conditions from Filter.
            clientQuickSelector.SelectedObject = null;

            vehicleQuickSelector.SelectedObject = null;
            vehicleRQuickSelector.SelectedObject = null;
            txtOrderNo.Clear();
            // Both ranges start on the first day of the current month; any day of a month gives
            // day 1 of that month.
            dtpReturnDateStart.Value = dtpDeliveryDateStart.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // First of next month minus one day gives the month's last day for any month length,
            // for example the 29th in a leap February.
            dtpReturnDateEnd.Value = dtpDeliveryDateEnd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddDays(-1);
            // The pickers stay disabled until their date box is checked.
            dtpDeliveryDateStart.Enabled = dtpDeliveryDateEnd.Enabled = dtpReturnDateStart.Enabled = dtpReturnDateEnd.Enabled = false;
            // These boxes only enable the pickers through their handlers and are not wired to
            // FilterDataChanged, so toggling them raises no filter-changed event.
            chkDeliveryDate.Checked = chkReturnDate.Checked = false;
        }

        private void FilterDataChanged(object sender, EventArgs e)
        {
            OnFilterChanged(this, new EventArgs());
        }

        /// <summary>
        /// Sets the control captions from the resources for the current language, then lets the
        /// base class update its own captions.
        /// </summary>
        public override void UpdateLanguage()
        {
            chkShowNotProcessed.Text = Resources.ShowNotProcessed;
            chkShowInProgress.Text = Resources.ShowInProgress;
            chkShowExported.Text = Resources.ShowExported;
            chkShowCompleted.Text = Resources.ShowCompleted;
            lblClient.Text = Resources.Client;
            lblVehicle1.Text = Resources.Vehicle;

            lblOrder.Text = Resources.ExternalOrder;
            chkDeliveryDate.Text = Resources.DeliveryDateExternalOrders;
            chkReturnDate.Text = Resources.ReturnDateExternalOrders;
            lblVehicle1.Text = lblVehicle2.Text = Resources.Vehicle;
            chkLineNo1.Text = Resources.Line1Only;
            chkShowAll.Text = Resources.ShowAll;

            base.UpdateLanguage();
        }

        /// <summary>
        /// Keeps both delivery pickers editable only while their date box is checked.
        /// </summary>
        private void chkDeliveryDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpDeliveryDateStart.Enabled = dtpDeliveryDateEnd.Enabled = chkDeliveryDate.Checked;
        }

        /// <summary>
        /// Same as the delivery handler, for the return pickers.
        /// </summary>
        private void chkReturnDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpReturnDateStart.Enabled = dtpReturnDateEnd.Enabled = chkReturnDate.Checked;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on an explicit dispose, then lets the base
            // class dispose the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkShowNotProcessed = new System.Windows.Forms.CheckBox();
            this.chkShowCompleted = new System.Windows.Forms.CheckBox();
            this.chkShowInProgress = new System.Windows.Forms.CheckBox();
            this.chkShowExported = new System.Windows.Forms.CheckBox();
            this.clientQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblClient = new System.Windows.Forms.Label();
            this.vehicleQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblVehicle1 = new System.Windows.Forms.Label();
            this.vehicleRQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblVehicle2 = new System.Windows.Forms.Label();
            this.txtOrderNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblOrder = new System.Windows.Forms.Label();
            this.dtpReturnDateStart = new System.Windows.Forms.DateTimePicker();
            this.dtpDeliveryDateStart = new System.Windows.Forms.DateTimePicker();
            this.dtpDeliveryDateEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpReturnDateEnd = new System.Windows.Forms.DateTimePicker();
            this.chkReturnDate = new System.Windows.Forms.CheckBox();
            this.chkDeliveryDate = new System.Windows.Forms.CheckBox();
            this.chkLineNo1 = new System.Windows.Forms.CheckBox();
            this.chkShowAll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkShowNotProcessed
            // 
            this.chkShowNotProcessed.AutoSize = true;
            this.chkShowNotProcessed.Checked = true;
            this.chkShowNotProcessed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowNotProcessed.Location = new System.Drawing.Point(108, 2);
            this.chkShowNotProcessed.Name = "chkShowNotProcessed";
            this.chkShowNotProcessed.Size = new System.Drawing.Size(123, 17);
            this.chkShowNotProcessed.TabIndex = 14;
            this.chkShowNotProcessed.Text = "Show not processed";
            this.chkShowNotProcessed.UseVisualStyleBackColor = true;
            this.chkShowNotProcessed.CheckedChanged += new System.EventHandler(this.FilterDataChanged);
            // 
            // chkShowCompleted
            // 
            this.chkShowCompleted.AutoSize = true;
            this.chkShowCompleted.Location = new System.Drawing.Point(237, 3);
            this.chkShowCompleted.Name = "chkShowCompleted";
            this.chkShowCompleted.Size = new System.Drawing.Size(105, 17);
            this.chkShowCompleted.TabIndex = 15;
            this.chkShowCompleted.Text = "Show completed";
            this.chkShowCompleted.UseVisualStyleBackColor = true;
            this.chkShowCompleted.CheckedChanged += new System.EventHandler(this.FilterDataChanged);
            // 
            // chkShowInProgress
            // 
            this.chkShowInProgress.AutoSize = true;
            this.chkShowInProgress.Checked = true;
            this.chkShowInProgress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowInProgress.Location = new System.Drawing.Point(108, 25);
            this.chkShowInProgress.Name = "chkShowInProgress";
            this.chkShowInProgress.Size = new System.Drawing.Size(107, 17);
            this.chkShowInProgress.TabIndex = 16;
            this.chkShowInProgress.Text = "Show in progress";
            this.chkShowInProgress.UseVisualStyleBackColor = true;
            this.chkShowInProgress.CheckedChanged += new System.EventHandler(this.FilterDataChanged);
            // 
            // chkShowExported
            // 
            this.chkShowExported.AutoSize = true;
            this.chkShowExported.Location = new System.Drawing.Point(237, 26);
            this.chkShowExported.Name = "chkShowExported";
            this.chkShowExported.Size = new System.Drawing.Size(97, 17);
            this.chkShowExported.TabIndex = 17;
            this.chkShowExported.Text = "Show exported";
            this.chkShowExported.UseVisualStyleBackColor = true;
            this.chkShowExported.CheckedChanged += new System.EventHandler(this.FilterDataChanged);
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientQuickSelector.Criteria = "";
            this.clientQuickSelector.DisplayMask = null;
            this.clientQuickSelector.ErrorIconOnLeft = true;
            this.clientQuickSelector.KeyPressDisabled = false;
            this.clientQuickSelector.Location = new System.Drawing.Point(409, 24);
            this.clientQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.clientQuickSelector.MaskedDecimalDigits = 0;
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = Editors.Clients;
            this.clientQuickSelector.ParentObject = null;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientQuickSelector.Required = false;
            this.clientQuickSelector.SelectedObject = null;
            this.clientQuickSelector.SelectedObjects = null;
            this.clientQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.ShowOnlyRefNo = false;
            this.clientQuickSelector.Size = new System.Drawing.Size(170, 20);
            this.clientQuickSelector.TabIndex = 99;
            this.clientQuickSelector.TextColumn = null;
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(357, 27);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(33, 13);
            this.lblClient.TabIndex = 100;
            this.lblClient.Text = "Client";
            // 
            // vehicleQuickSelector
            // 
            this.vehicleQuickSelector.AutoShowSelector = true;
            this.vehicleQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.vehicleQuickSelector.Criteria = "";
            this.vehicleQuickSelector.DisplayMask = null;
            this.vehicleQuickSelector.ErrorIconOnLeft = true;
            this.vehicleQuickSelector.KeyPressDisabled = false;
            this.vehicleQuickSelector.Location = new System.Drawing.Point(1004, 0);
            this.vehicleQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.vehicleQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.vehicleQuickSelector.MaskedDecimalDigits = 0;
            this.vehicleQuickSelector.Name = "vehicleQuickSelector";
            this.vehicleQuickSelector.ObjectType = Editors.Vehicles;
            this.vehicleQuickSelector.ParentObject = null;
            this.vehicleQuickSelector.QuickFilterColumns = "RefNo:int,RegNo:string";
            this.vehicleQuickSelector.Required = false;
            this.vehicleQuickSelector.SelectedObject = null;
            this.vehicleQuickSelector.SelectedObjects = null;
            this.vehicleQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.vehicleQuickSelector.ShowOnlyRefNo = false;
            this.vehicleQuickSelector.Size = new System.Drawing.Size(110, 20);
            this.vehicleQuickSelector.TabIndex = 101;
            this.vehicleQuickSelector.TextColumn = null;
            // 
            // lblVehicle1
            // 
            this.lblVehicle1.AutoSize = true;
            this.lblVehicle1.Location = new System.Drawing.Point(952, 3);
            this.lblVehicle1.Name = "lblVehicle1";
            this.lblVehicle1.Size = new System.Drawing.Size(42, 13);
            this.lblVehicle1.TabIndex = 102;
            this.lblVehicle1.Text = "Vehicle";
            // 
            // vehicleRQuickSelector
            // 
            this.vehicleRQuickSelector.AutoShowSelector = true;
            this.vehicleRQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.vehicleRQuickSelector.Criteria = "";
            this.vehicleRQuickSelector.DisplayMask = null;
            this.vehicleRQuickSelector.ErrorIconOnLeft = true;
            this.vehicleRQuickSelector.KeyPressDisabled = false;
            this.vehicleRQuickSelector.Location = new System.Drawing.Point(1004, 22);
            this.vehicleRQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.vehicleRQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.vehicleRQuickSelector.MaskedDecimalDigits = 0;
            this.vehicleRQuickSelector.Name = "vehicleRQuickSelector";
            this.vehicleRQuickSelector.ObjectType = Editors.Vehicles;
            this.vehicleRQuickSelector.ParentObject = null;
            this.vehicleRQuickSelector.QuickFilterColumns = "RefNo:int,RegNo:string";
            this.vehicleRQuickSelector.Required = false;
            this.vehicleRQuickSelector.SelectedObject = null;
            this.vehicleRQuickSelector.SelectedObjects = null;
            this.vehicleRQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.vehicleRQuickSelector.ShowOnlyRefNo = false;
            this.vehicleRQuickSelector.Size = new System.Drawing.Size(110, 20);
            this.vehicleRQuickSelector.TabIndex = 103;
            this.vehicleRQuickSelector.TextColumn = null;
            // 
            // lblVehicle2
            // 
            this.lblVehicle2.AutoSize = true;
            this.lblVehicle2.Location = new System.Drawing.Point(952, 25);
            this.lblVehicle2.Name = "lblVehicle2";
            this.lblVehicle2.Size = new System.Drawing.Size(42, 13);
            this.lblVehicle2.TabIndex = 104;
            this.lblVehicle2.Text = "Vehicle";
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrderNo.DisplayMask = null;
            this.txtOrderNo.ErrorIconOnLeft = false;
            this.txtOrderNo.Location = new System.Drawing.Point(409, 1);
            this.txtOrderNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtOrderNo.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtOrderNo.MaskedDecimalDigits = 0;
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Required = false;
            this.txtOrderNo.Size = new System.Drawing.Size(95, 20);
            this.txtOrderNo.TabIndex = 105;
            // 
            // lblOrder
            // 
            this.lblOrder.AutoSize = true;
            this.lblOrder.Location = new System.Drawing.Point(357, 4);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(33, 13);
            this.lblOrder.TabIndex = 106;
            this.lblOrder.Text = "Order";
            // 
            // dtpReturnDateStart
            // 
            this.dtpReturnDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReturnDateStart.Location = new System.Drawing.Point(719, 23);
            this.dtpReturnDateStart.Name = "dtpReturnDateStart";
            this.dtpReturnDateStart.Size = new System.Drawing.Size(99, 20);
            this.dtpReturnDateStart.TabIndex = 194;
            this.dtpReturnDateStart.TabStop = false;
            this.dtpReturnDateStart.Value = new System.DateTime(2006, 12, 12, 0, 0, 0, 0);
            // 
            // dtpDeliveryDateStart
            // 
            this.dtpDeliveryDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDeliveryDateStart.Location = new System.Drawing.Point(719, 0);
            this.dtpDeliveryDateStart.Name = "dtpDeliveryDateStart";
            this.dtpDeliveryDateStart.Size = new System.Drawing.Size(99, 20);
            this.dtpDeliveryDateStart.TabIndex = 196;
            this.dtpDeliveryDateStart.TabStop = false;
            this.dtpDeliveryDateStart.Value = new System.DateTime(2006, 12, 12, 0, 0, 0, 0);
            // 
            // dtpDeliveryDateEnd
            // 
            this.dtpDeliveryDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDeliveryDateEnd.Location = new System.Drawing.Point(824, 0);
            this.dtpDeliveryDateEnd.Name = "dtpDeliveryDateEnd";
            this.dtpDeliveryDateEnd.Size = new System.Drawing.Size(99, 20);
            this.dtpDeliveryDateEnd.TabIndex = 199;
            this.dtpDeliveryDateEnd.TabStop = false;
            this.dtpDeliveryDateEnd.Value = new System.DateTime(2006, 12, 12, 0, 0, 0, 0);
            // 
            // dtpReturnDateEnd
            // 
            this.dtpReturnDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReturnDateEnd.Location = new System.Drawing.Point(824, 23);
            this.dtpReturnDateEnd.Name = "dtpReturnDateEnd";
            this.dtpReturnDateEnd.Size = new System.Drawing.Size(99, 20);
            this.dtpReturnDateEnd.TabIndex = 198;
            this.dtpReturnDateEnd.TabStop = false;
            this.dtpReturnDateEnd.Value = new System.DateTime(2006, 12, 12, 0, 0, 0, 0);
            // 
            // chkReturnDate
            // 
            this.chkReturnDate.AutoSize = true;
            this.chkReturnDate.Location = new System.Drawing.Point(602, 25);
            this.chkReturnDate.Name = "chkReturnDate";
            this.chkReturnDate.Size = new System.Drawing.Size(82, 17);
            this.chkReturnDate.TabIndex = 201;
            this.chkReturnDate.Text = "Return date";
            this.chkReturnDate.UseVisualStyleBackColor = true;
            this.chkReturnDate.CheckedChanged += new System.EventHandler(this.chkReturnDate_CheckedChanged);
            // 
            // chkDeliveryDate
            // 
            this.chkDeliveryDate.AutoSize = true;
            this.chkDeliveryDate.Location = new System.Drawing.Point(602, 2);
            this.chkDeliveryDate.Name = "chkDeliveryDate";
            this.chkDeliveryDate.Size = new System.Drawing.Size(88, 17);
            this.chkDeliveryDate.TabIndex = 200;
            this.chkDeliveryDate.Text = "Delivery date";
            this.chkDeliveryDate.UseVisualStyleBackColor = true;
            this.chkDeliveryDate.CheckedChanged += new System.EventHandler(this.chkDeliveryDate_CheckedChanged);
            // 
            // chkLineNo1
            // 
            this.chkLineNo1.AutoSize = true;
            this.chkLineNo1.Location = new System.Drawing.Point(510, 3);
            this.chkLineNo1.Name = "chkLineNo1";
            this.chkLineNo1.Size = new System.Drawing.Size(77, 17);
            this.chkLineNo1.TabIndex = 202;
            this.chkLineNo1.Text = "Line 1 only";
            this.chkLineNo1.UseVisualStyleBackColor = true;
            this.chkLineNo1.CheckedChanged += new System.EventHandler(this.FilterDataChanged);
            // 
            // chkShowAll
            // 
            this.chkShowAll.AutoSize = true;
            this.chkShowAll.Location = new System.Drawing.Point(3, 23);
            this.chkShowAll.Name = "chkShowAll";
            this.chkShowAll.Size = new System.Drawing.Size(66, 17);
            this.chkShowAll.TabIndex = 203;
            this.chkShowAll.Text = "Show all";
            this.chkShowAll.UseVisualStyleBackColor = true;
            this.chkShowAll.CheckedChanged += new System.EventHandler(this.FilterDataChanged);
            // 
            // ExternalOrdersFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowAll);
            this.Controls.Add(this.chkLineNo1);
            this.Controls.Add(this.chkReturnDate);
            this.Controls.Add(this.chkDeliveryDate);
            this.Controls.Add(this.dtpDeliveryDateEnd);
            this.Controls.Add(this.dtpReturnDateEnd);
            this.Controls.Add(this.dtpDeliveryDateStart);
            this.Controls.Add(this.dtpReturnDateStart);
            this.Controls.Add(this.lblOrder);
            this.Controls.Add(this.txtOrderNo);
            this.Controls.Add(this.vehicleRQuickSelector);
            this.Controls.Add(this.lblVehicle2);
            this.Controls.Add(this.vehicleQuickSelector);
            this.Controls.Add(this.lblVehicle1);
            this.Controls.Add(this.clientQuickSelector);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.chkShowExported);
            this.Controls.Add(this.chkShowInProgress);
            this.Controls.Add(this.chkShowCompleted);
            this.Controls.Add(this.chkShowNotProcessed);
            this.Name = "ExternalOrdersFilter";
            this.Size = new System.Drawing.Size(1193, 55);
            this.Controls.SetChildIndex(this.chkShowDeleted, 0);
            this.Controls.SetChildIndex(this.chkShowNotProcessed, 0);
            this.Controls.SetChildIndex(this.chkShowCompleted, 0);
            this.Controls.SetChildIndex(this.chkShowInProgress, 0);
            this.Controls.SetChildIndex(this.chkShowExported, 0);
            this.Controls.SetChildIndex(this.lblClient, 0);
            this.Controls.SetChildIndex(this.clientQuickSelector, 0);
            this.Controls.SetChildIndex(this.lblVehicle1, 0);
            this.Controls.SetChildIndex(this.vehicleQuickSelector, 0);
            this.Controls.SetChildIndex(this.lblVehicle2, 0);
            this.Controls.SetChildIndex(this.vehicleRQuickSelector, 0);
            this.Controls.SetChildIndex(this.txtOrderNo, 0);
            this.Controls.SetChildIndex(this.lblOrder, 0);
            this.Controls.SetChildIndex(this.dtpReturnDateStart, 0);
            this.Controls.SetChildIndex(this.dtpDeliveryDateStart, 0);
            this.Controls.SetChildIndex(this.dtpReturnDateEnd, 0);
            this.Controls.SetChildIndex(this.dtpDeliveryDateEnd, 0);
            this.Controls.SetChildIndex(this.chkDeliveryDate, 0);
            this.Controls.SetChildIndex(this.chkReturnDate, 0);
            this.Controls.SetChildIndex(this.chkLineNo1, 0);
            this.Controls.SetChildIndex(this.chkShowAll, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
