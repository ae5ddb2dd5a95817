/*
 * Builds the order-list filter string from a small Windows Forms panel holding a search box, two
 * date pickers and four check boxes. Each control change raises the inherited FilterChanged event.
 * Check boxes raise it at once, the search box only after typing pauses, and the date pickers
 * after any value change. The host then reads Filter, which turns the current control values into
 * one condition. Search-mode flags carry over from one Filter read to the next, so the result
 * depends on earlier reads as well as the current text. The date-pickers' first-change flags
 * depend on the order in which values are set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Order filter panel whose Filter text starts with optional search terms, then the department
    /// scope, status tokens and a date window.
    /// </summary>
    public class OrdersFilterUSA : DefaultFilter
    {
        #region UI objects

        /// <summary>
        /// Debounce timer for the search box; null whenever no search is pending.
        /// </summary>
        private Timer queryTimer;

        private System.Windows.Forms.CheckBox chkAllDepartments;
        private System.Windows.Forms.CheckBox chkNotFinished;
        private System.Windows.Forms.CheckBox chkOnHold;
        private System.Windows.Forms.CheckBox chkTop100;
        private InputTextBox txtSearchBox;
        private DateTimePicker dtFromDate;
        private DateTimePicker dtToDate;
        private Label lblDateRage;
        private Label lblDateBackground1;
        private Label label1;
        #endregion
        /// <summary>
        /// Search-mode flags read and updated inside Filter. Typing a trailing '-' or ',' switches
        /// on the range or list mode used by later reads of the same text.
        /// </summary>
        private bool m_SearchOnlyTickets = true;
        private bool m_SearchBetweenTickets = false;
        private bool m_SearchMultipleTickets = false;
        private bool m_UseDateSearch = false;
        /// <summary>
        /// Each date flag is 0 until that picker's first ValueChanged, so the first change counts
        /// as setup rather than a user edit.
        /// </summary>
        private int m_ToDateFlag = 0;
        private int m_FromDateFlag = 0;
        private System.ComponentModel.IContainer components = null;
        #region Constructors

        public OrdersFilterUSA()
            : base()
        {
            Init();
        }

        /// <param name="parentObject"></param>
        public OrdersFilterUSA(PersistentObject parentObject)
            :
            base(parentObject)
        {
            Init();
        }

        private void Init()
        {
            // Runs before the size is captured, so OriginalSize holds the designer size of 246 x
            // 94.
            InitializeComponent();

            m_originalSize = this.Size;

            // Setting these values raises ValueChanged. Because each picker's flag is still 0, the
            // change only sets the flag and does not mark a user edit. The window defaults to
            // midnight today through 23:59:59.999 today.
            dtToDate.Value = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 23, 59, 59, 999);
            dtFromDate.Value = System.DateTime.Now.Date;

            // Only the dates and the search box are locked; the check boxes stay usable.
            if (EDLibrary.DisableOrdersFilterForNonAdminUsers)
            {
                dtFromDate.Enabled = false;
                dtToDate.Enabled = false;
                txtSearchBox.Enabled = false;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns null only when ParentObject is null. Otherwise the department clause is always
        /// present. Every search clause ends in " AND " so the department clause can follow it
        /// directly.
        /// </summary>
        public override string Filter
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                if (ParentObject != null)
                {
                    // The raw text is compared with the placeholder before trimming, so the
                    // placeholder text never becomes a search.
                    if (txtSearchBox.Text.Trim().Length > 0 && txtSearchBox.Text != "Search...")
                    {
                        string searchText = txtSearchBox.Text.Trim();
                        string sqlText = EscapeSql(searchText);

                        // Mode is chosen from the last character plus the flags. Example: "abc"
                        // takes the general branch and clears m_SearchOnlyTickets; "abc1" on the
                        // next read lands here and sets it again. Reading "abc1" once more falls
                        // through to the general branch.
                        if (char.IsDigit(searchText[searchText.Length - 1]) && !m_SearchOnlyTickets)
                        {
                            m_SearchOnlyTickets = true;

                            sb.Append((sb.Length > 0 ? " AND " : string.Empty) +
                                "(DepRunningNo LIKE '%" + sqlText + "%' OR " +
                                "ProjectAddress2 LIKE '%" + sqlText + "%' OR " +
                                "Custom1 LIKE '%" + sqlText + "%' OR " +
                                "Custom2 LIKE '%" + sqlText + "%' OR " +
                                "Custom3 LIKE '%" + sqlText + "%' OR " +
                                "Custom4 LIKE '%" + sqlText + "%' OR " +
                                "Custom5 LIKE '%" + sqlText + "%') AND ");
                        }
                        else if (m_SearchOnlyTickets && searchText.Contains("-") &&
                            (searchText[searchText.Length - 1] == '-' ||
                             (m_SearchBetweenTickets && char.IsDigit(searchText[searchText.Length - 1]))))
                        {
                            if (m_SearchBetweenTickets &&
                                char.IsDigit(searchText[searchText.Length - 1]))
                            {
                                // Splits at the first '-'. For "100-200" this yields DepRunningNo
                                // >= '100' AND <= '200', compared as quoted text.
                                string txtBetween1 = sqlText.Substring(0, sqlText.IndexOf('-'));
                                string txtBetween2 = sqlText.Substring(sqlText.IndexOf('-') + 1);

                                sb.Append((sb.Length > 0 ? " AND " : string.Empty) +
                                    "(DepRunningNo >= '" + txtBetween1 + "' AND " +
                                    "DepRunningNo <= '" + txtBetween2 + "') AND ");
                            }
                            else if (searchText[searchText.Length - 1] == '-')
                            {
                                // A trailing '-' starts range mode. Until the second bound is
                                // typed, "100-" searches DepRunningNo LIKE '%100%'.
                                m_SearchBetweenTickets = true;
                                sb.Append((sb.Length > 0 ? " AND " : string.Empty) +
                                    "DepRunningNo LIKE '%" + sqlText.Replace("-", "") + "%' AND ");
                            }
                            else
                                m_SearchBetweenTickets = false;
                        }
                        else if (m_SearchOnlyTickets && searchText.Contains(",") &&
                            (searchText[searchText.Length - 1] == ',' ||
                             (m_SearchMultipleTickets && char.IsDigit(searchText[searchText.Length - 1]))))
                        {
                            if (m_SearchMultipleTickets &&
                                char.IsDigit(searchText[searchText.Length - 1]))
                            {
                                // ToSqlList gets the unescaped text and escapes each item itself.
                                // For example, "12, 34" becomes IN ('12','34').
                                sb.Append((sb.Length > 0 ? " AND " : string.Empty) +
                                    "DepRunningNo in (" + ToSqlList(searchText) + ") AND ");
                            }
                            else if (searchText[searchText.Length - 1] == ',')
                            {
                                // A trailing ',' starts list mode; "12," searches LIKE '%12%'
                                // until the next number is typed.
                                m_SearchMultipleTickets = true;
                                sb.Append((sb.Length > 0 ? " AND " : string.Empty) +
                                    "DepRunningNo LIKE '%" + sqlText.Replace(",", "") + "%' AND ");
                            }
                            else
                                m_SearchMultipleTickets = false;
                        }
                        else
                        {
                            // Leaves list mode as it was; only ClearFilter turns it off.
                            m_SearchOnlyTickets = false;
                            m_SearchBetweenTickets = false;

                            // The searched columns depend on the current department's business
                            // type. The first type also matches order-line product names and VIN
                            // values through subqueries. The second adds custom fields and
                            // order-line products. The default set adds ProjectName and has no
                            // subquery.
                            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.EstimaDirektAutovrek)
                            {
                                sb.Append((sb.Length > 0 ? " AND " : string.Empty) +
                                    "(ClientName LIKE '%" + sqlText + "%' OR " +
                                    "SupplierName LIKE '%" + sqlText + "%' OR " +
                                    "DriversLicense LIKE '%" + sqlText + "%' OR " +
                                    "ProductName LIKE '%" + sqlText + "%' OR " +
                                    "Notes LIKE '%" + sqlText + "%' OR " +
                                    "VehicleRegNo LIKE '%" + sqlText + "%' OR " +
                                    "VehicleDriver LIKE '%" + sqlText + "%' OR " +
                                    "DepRunningNo LIKE '%" + sqlText + "%' OR " +
                                    "ID in (SELECT OrderID FROM OrderLines WHERE ProductName LIKE '%" + sqlText + "%') OR " +
                                    "ID in (SELECT orderid from orderlines where vin_id in (select id from vindata where vin like '%" + sqlText + "%'))" +
                                    ") " +
                                    " AND ");
                            }
                            else if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.RemaliDirekt)
                                sb.Append((sb.Length > 0 ? " AND " : string.Empty) +
                                    "(ClientName LIKE '%" + sqlText + "%' OR " +
                                    "SupplierName LIKE '%" + sqlText + "%' OR " +
                                    "ProjectAddress2 LIKE '%" + sqlText + "%' OR " +
                                    "Custom1 LIKE '%" + sqlText + "%' OR " +
                                    "Custom2 LIKE '%" + sqlText + "%' OR " +
                                    "Custom3 LIKE '%" + sqlText + "%' OR " +
                                    "Custom4 LIKE '%" + sqlText + "%' OR " +
                                    "Custom5 LIKE '%" + sqlText + "%' OR " +
                                    "ProductName LIKE '%" + sqlText + "%' OR " +
                                    "VehicleRegNo LIKE '%" + sqlText + "%' OR " +
                                    "VehicleDriver LIKE '%" + sqlText + "%' OR " +
                                    "DepRunningNo LIKE '%" + sqlText + "%' OR " +
                                    "ID in (SELECT OrderID FROM OrderLines WHERE ProductName LIKE '%" + sqlText + "%')) AND ");
                            else
                                sb.Append((sb.Length > 0 ? " AND " : string.Empty) +
                                    "(ClientName LIKE '%" + sqlText + "%' OR " +
                                    "SupplierName LIKE '%" + sqlText + "%' OR " +
                                    "ProjectName LIKE '%" + sqlText + "%' OR " +
                                    "ProjectAddress2 LIKE '%" + sqlText + "%' OR " +
                                    "Custom1 LIKE '%" + sqlText + "%' OR " +
                                    "Custom2 LIKE '%" + sqlText + "%' OR " +
                                    "Custom3 LIKE '%" + sqlText + "%' OR " +
                                    "Custom4 LIKE '%" + sqlText + "%' OR " +
                                    "Custom5 LIKE '%" + sqlText + "%'OR " +
                                    "ProductName LIKE '%" + sqlText + "%' OR " +
                                    "VehicleRegNo LIKE '%" + sqlText + "%' OR " +
                                    "VehicleDriver LIKE '%" + sqlText + "%' OR " +
                                    "DepRunningNo LIKE '%" + sqlText + "%') AND ");
                        }
                    }

                    // ParentObject is read as a Department here. All departments widens the scope
                    // to every department of that department's company.
                    if (chkAllDepartments.Checked)
                        sb.Append("DepartmentID IN (SELECT ID FROM Departments WHERE CompanyID = " + (ParentObject as Department).Company.ID.ToString() + ")");
                    else
                        sb.Append("DepartmentID = " + (ParentObject as Department).ID.ToString());

                    // These tokens are appended exactly as written, with no expansion anywhere in
                    // this method.
                    if (chkNotFinished.Checked)
                        sb.Append(" AND xxx1");
                    if (chkOnHold.Checked)
                        sb.Append(" AND xxx2");

                    sb.Append(" AND xxx3");

                    // Appended with a leading space and no AND, unlike the status tokens.
                    if (chkTop100.Checked)
                        sb.Append(" TOP100");

                    // Each row is tested on its first non-null date in the order DeliveryDate,
                    // Finished_DateTime, S2_DateTime, S1_DateTime. Rows whose Status is not 2 pass
                    // regardless of date. DateTime values are put in quotes through default string
                    // conversion.
                    if (m_UseDateSearch)
                    {
                        string dtCompareExpression = "((DeliveryDate >= '" + dtFromDate.Value + "' AND DeliveryDate <= '" + dtToDate.Value + "') OR " +
                            "(Finished_DateTime >= '" + dtFromDate.Value + "' AND Finished_DateTime <= '" + dtToDate.Value + "' AND DeliveryDate IS NULL) OR " +
                            "(S2_DateTime >= '" + dtFromDate.Value + "' AND S2_DateTime <= '" + dtToDate.Value + "' AND Finished_DateTime IS NULL AND DeliveryDate IS NULL) OR " +
                            "(S1_DateTime >= '" + dtFromDate.Value + "' AND S1_DateTime <= '" + dtToDate.Value + "' AND S2_DateTime IS NULL AND Finished_DateTime IS NULL AND DeliveryDate IS NULL))";

                        sb.Append(" AND (Status <> 2 OR " + dtCompareExpression + ") ");
                    }
                    else
                    {
                        // Outside date-search mode the upper bound is the present moment rather
                        // than the To picker. Finished_DateTime gets one extra second.
                        string dtCompareExpression = "((DeliveryDate >= '" + dtFromDate.Value + "' AND DeliveryDate <= '" + System.DateTime.Now + "') OR " +
                            "(Finished_DateTime >= '" + dtFromDate.Value + "' AND Finished_DateTime <= '" + System.DateTime.Now.AddSeconds(1) + "' AND DeliveryDate IS NULL) OR " +
                            "(S2_DateTime >= '" + dtFromDate.Value + "' AND S2_DateTime <= '" + System.DateTime.Now + "' AND Finished_DateTime IS NULL AND DeliveryDate IS NULL) OR " +
                            "(S1_DateTime >= '" + dtFromDate.Value + "' AND S1_DateTime <= '" + System.DateTime.Now + "' AND S2_DateTime IS NULL AND Finished_DateTime IS NULL AND DeliveryDate IS NULL))";

                        sb.Append(" AND (Status <> 2 OR " + dtCompareExpression + ") ");
                    }
                }

                return sb.Length == 0 ? null : sb.ToString();
            }
        }

        /// <summary>
        /// Returns the size captured in Init.
        /// </summary>
        public override Size OriginalSize
        {
            get
            {
                return m_originalSize;
            }
        }
        #endregion

        #region Private helpers

        /// <summary>
        /// Doubles single quotes so the text stays inside its SQL string literal. A null value is
        /// returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        private static string ToSqlList(string values)
        {
            // Empty pieces are kept; "12,,34" yields '12','','34'.
            string[] items = values.Split(',');
            for (int i = 0; i < items.Length; i++)
                items[i] = "'" + EscapeSql(items[i].Trim()) + "'";
            return string.Join(",", items);
        }
        #endregion

        #region Public members

        public override void ClearFilter()
        {
            base.ClearFilter();

            // Each assignment below can raise CheckedChanged or TextChanged, so clearing can
            // trigger several filter refreshes.
            chkTop100.Checked = true;
            chkAllDepartments.Checked = false;
            chkNotFinished.Checked = chkOnHold.Checked = true;
            txtSearchBox.Text = null;

            // Resetting the dates raises ValueChanged with the flags already at 1, which switches
            // on date mode and red marking. The lines after this undo both, so they must stay
            // after the date assignments.
            dtToDate.Value = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 23, 59, 59, 999);
            dtFromDate.Value = System.DateTime.Now.Date;

            m_UseDateSearch = false;
            // m_SearchOnlyTickets and the two date flags are not reset here.
            m_SearchBetweenTickets = false;
            m_SearchMultipleTickets = false;

            lblDateBackground1.BackColor = System.Drawing.SystemColors.Control;
            label1.BackColor = System.Drawing.SystemColors.Control;
        }

        /// <summary>
        /// Replaces the designer's English check-box captions with localized resources before the
        /// base class updates its own texts.
        /// </summary>
        public override void UpdateLanguage()
        {
            chkTop100.Text = Properties.Resources.Top100;
            chkAllDepartments.Text = Properties.Resources.AllDepartments;

            chkNotFinished.Text = Properties.Resources.NotFinished;
            chkOnHold.Text = Properties.Resources.OnHold;

            base.UpdateLanguage();
        }
        #endregion

        #region Events

        #region Controls' events

        /// <summary>
        /// Shared by all four check boxes; any toggle refreshes the filter immediately.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e) { OnFilterChanged(this, new System.EventArgs()); }

        private void txtSearchBox_TextChanged(object sender, EventArgs e)
        {
            // Delays the refresh until typing pauses instead of rebuilding the filter on every
            // keystroke.
            RestartQueryTimer();
        }
        #endregion

        #region QueryTimer_Tick
        /// <summary>
        /// Stops the timer and detaches the handler, so each pause produces at most one tick.
        /// </summary>
        private void RevokeQueryTimer()
        {
            if (this.queryTimer != null)
            {
                this.queryTimer.Stop();
                this.queryTimer.Tick -= new EventHandler(this.queryTimer_Tick);
                this.queryTimer = null;
            }
        }

        private void RestartQueryTimer()
        {
            // The new timer starts at once because Enabled is set in the initializer.
            if (this.queryTimer == null)
            {
                this.queryTimer = new Timer() { Enabled = true, Interval = (750) };
                this.queryTimer.Tick += new EventHandler(queryTimer_Tick);
            }
            else
            {
                // Stop then Start restarts the 750 ms countdown. With keystrokes 300 ms apart,
                // FilterChanged is raised 750 ms after the last one.
                this.queryTimer.Stop();
                this.queryTimer.Start();
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void queryTimer_Tick(object sender, EventArgs e)
        {
            // Revoked first so the refresh below runs only once per pause.
            RevokeQueryTimer();

            OnFilterChanged(this, new System.EventArgs());

            // Focus is given back to the search box so typing can continue after the host
            // refreshes.
            txtSearchBox.Focus();
        }
        #endregion

        private void dtFromDate_ValueChanged(object sender, EventArgs e)
        {
            // After the first change, every From edit marks label1, the slightly larger label
            // behind this picker, in red. m_UseDateSearch stays unchanged because Filter uses the
            // From date in both modes.
            if (m_FromDateFlag == 0)
                m_FromDateFlag = 1;
            else
                label1.BackColor = System.Drawing.Color.Red;

            OnFilterChanged(this, new System.EventArgs());

            dtFromDate.Focus();
        }

        private void dtToDate_ValueChanged(object sender, EventArgs e)
        {
            // After the first change, every To edit switches Filter to the explicit window and
            // marks the label behind this picker in red.
            if (m_ToDateFlag == 0)
                m_ToDateFlag = 1;
            else
            {
                m_UseDateSearch = true;
                lblDateBackground1.BackColor = System.Drawing.Color.Red;
            }

            OnFilterChanged(this, new System.EventArgs());

            // Focus returns to the picker after FilterChanged.
            dtToDate.Focus();
        }

        private void OrdersFilterUSA_VisibleChanged(object sender, EventArgs e)
        {
            // When the panel is shown outside date mode, the To date rolls forward to the end of
            // the current day. The flag is zeroed so that ValueChanged treats this as setup: no
            // red marking and no date mode. The flag is then restored.
            if (this.Visible && !m_UseDateSearch)
            {
                m_ToDateFlag = 0;
                dtToDate.Value = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 23, 59, 59, 999);
                m_ToDateFlag = 1;
            }
        }

        private void txtSearchBox_Enter(object sender, EventArgs e)
        {
            // Removes the placeholder on the first entry and switches from the grey placeholder
            // color to normal text. The resulting TextChanged starts the debounce timer.
            if (txtSearchBox.Text == "Search...")
            {
                txtSearchBox.Text = string.Empty;
                txtSearchBox.ForeColor = System.Drawing.SystemColors.ControlText;
            }
        }
        #endregion

        #region Designer generated code - don't touch

        /// <summary>
        /// Disposes the components container, if any, only on an explicit dispose, then lets the
        /// base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Lays out the controls and wires their events. It also hides the inherited chkShowDeleted
        /// box. label1 and lblDateBackground1 are two pixels larger than the pickers and sit behind
        /// them, so their BackColor shows as a border. The SetChildIndex calls put the pickers in
        /// front of those labels.
        /// </summary>
        private void InitializeComponent()
        {
            chkAllDepartments = new CheckBox();
            chkNotFinished = new CheckBox();
            chkOnHold = new CheckBox();
            chkTop100 = new CheckBox();
            txtSearchBox = new InputTextBox();
            dtFromDate = new DateTimePicker();
            dtToDate = new DateTimePicker();
            lblDateRage = new Label();
            lblDateBackground1 = new Label();
            label1 = new Label();
            SuspendLayout();
            // 
            // chkShowDeleted
            // 
            this.chkShowDeleted.TabIndex = 0;
            this.chkShowDeleted.Visible = false;
            // 
            // chkAllDepartments
            // 
            chkAllDepartments.AutoSize = true;
            chkAllDepartments.Location = new System.Drawing.Point(3, 17);
            chkAllDepartments.Name = "chkAllDepartments";
            chkAllDepartments.Size = new System.Drawing.Size(98, 17);
            chkAllDepartments.TabIndex = 2;
            chkAllDepartments.Text = "All departments";
            chkAllDepartments.UseVisualStyleBackColor = true;
            chkAllDepartments.CheckedChanged += new EventHandler(CheckedChanged);
            // 
            // chkNotFinished
            // 
            chkNotFinished.AutoSize = true;
            chkNotFinished.Checked = true;
            chkNotFinished.CheckState = CheckState.Checked;
            chkNotFinished.Location = new System.Drawing.Point(161, 2);
            chkNotFinished.Name = "chkNotFinished";
            chkNotFinished.Size = new System.Drawing.Size(82, 17);
            chkNotFinished.TabIndex = 3;
            chkNotFinished.Text = "Not finished";
            chkNotFinished.UseVisualStyleBackColor = true;
            chkNotFinished.CheckedChanged += new EventHandler(CheckedChanged);
            // 
            // chkOnHold
            // 
            chkOnHold.AutoSize = true;
            chkOnHold.Checked = true;
            chkOnHold.CheckState = CheckState.Checked;
            chkOnHold.Location = new System.Drawing.Point(161, 17);
            chkOnHold.Name = "chkOnHold";
            chkOnHold.Size = new System.Drawing.Size(63, 17);
            chkOnHold.TabIndex = 4;
            chkOnHold.Text = "On hold";
            chkOnHold.UseVisualStyleBackColor = true;
            chkOnHold.CheckedChanged += new EventHandler(CheckedChanged);
            // 
            // chkTop100
            // 
            chkTop100.AutoSize = true;
            chkTop100.Checked = true;
            chkTop100.CheckState = CheckState.Checked;
            chkTop100.Location = new System.Drawing.Point(3, 2);
            chkTop100.Name = "chkTop100";
            chkTop100.Size = new System.Drawing.Size(66, 17);
            chkTop100.TabIndex = 1;
            chkTop100.Text = "Top 100";
            chkTop100.UseVisualStyleBackColor = true;
            chkTop100.CheckedChanged += new EventHandler(CheckedChanged);
            // 
            // txtSearchBox
            // 
            txtSearchBox.BackColor = System.Drawing.SystemColors.Window;
            txtSearchBox.DisplayMask = null;
            txtSearchBox.ErrorIconOnLeft = false;
            txtSearchBox.ForeColor = System.Drawing.SystemColors.ScrollBar;
            txtSearchBox.Location = new System.Drawing.Point(3, 66);
            txtSearchBox.MaskColor = System.Drawing.Color.Yellow;
            txtSearchBox.Masked = TelreTia.Common.UIControls.Mask.None;
            txtSearchBox.MaskedDecimalDigits = 0;
            txtSearchBox.Name = "txtSearchBox";
            txtSearchBox.Required = false;
            txtSearchBox.Size = new System.Drawing.Size(240, 20);
            txtSearchBox.TabIndex = 10;
            txtSearchBox.Text = "Search...";
            txtSearchBox.TextChanged += new EventHandler(txtSearchBox_TextChanged);
            txtSearchBox.Enter += new EventHandler(txtSearchBox_Enter);
            // 
            // dtFromDate
            // 
            dtFromDate.CustomFormat = "MM/dd/yy hh:mm tt";
            dtFromDate.Format = DateTimePickerFormat.Custom;
            dtFromDate.Location = new System.Drawing.Point(3, 40);
            dtFromDate.Name = "dtFromDate";
            dtFromDate.Size = new System.Drawing.Size(114, 20);
            dtFromDate.TabIndex = 31;
            dtFromDate.ValueChanged += new EventHandler(dtFromDate_ValueChanged);
            // 
            // dtToDate
            // 
            dtToDate.CalendarMonthBackground = System.Drawing.Color.White;
            dtToDate.CustomFormat = "MM/dd/yy hh:mm tt";
            dtToDate.Format = DateTimePickerFormat.Custom;
            dtToDate.Location = new System.Drawing.Point(129, 40);
            dtToDate.Name = "dtToDate";
            dtToDate.Size = new System.Drawing.Size(114, 20);
            dtToDate.TabIndex = 32;
            dtToDate.ValueChanged += new EventHandler(dtToDate_ValueChanged);
            // 
            // lblDateRage
            // 
            lblDateRage.AutoSize = true;
            lblDateRage.Location = new System.Drawing.Point(118, 44);
            lblDateRage.Name = "lblDateRage";
            lblDateRage.Size = new System.Drawing.Size(10, 13);
            lblDateRage.TabIndex = 33;
            lblDateRage.Text = "-";
            lblDateRage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDateBackground1
            // 
            lblDateBackground1.Location = new System.Drawing.Point(127, 38);
            lblDateBackground1.Name = "lblDateBackground1";
            lblDateBackground1.Size = new System.Drawing.Size(118, 25);
            lblDateBackground1.TabIndex = 34;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(1, 38);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(118, 25);
            label1.TabIndex = 35;
            // 
            // OrdersFilterUSA
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(dtToDate);
            Controls.Add(dtFromDate);
            Controls.Add(chkAllDepartments);
            Controls.Add(txtSearchBox);
            Controls.Add(chkTop100);
            Controls.Add(chkOnHold);
            Controls.Add(chkNotFinished);
            Controls.Add(lblDateBackground1);
            Controls.Add(label1);
            Controls.Add(lblDateRage);
            Name = "OrdersFilterUSA";
            Size = new System.Drawing.Size(246, 94);
            VisibleChanged += new EventHandler(OrdersFilterUSA_VisibleChanged);
            Controls.SetChildIndex(lblDateRage, 0);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(lblDateBackground1, 0);
            Controls.SetChildIndex(chkShowDeleted, 0);
            Controls.SetChildIndex(chkNotFinished, 0);
            Controls.SetChildIndex(chkOnHold, 0);
            Controls.SetChildIndex(chkTop100, 0);
            Controls.SetChildIndex(txtSearchBox, 0);
            Controls.SetChildIndex(chkAllDepartments, 0);
            Controls.SetChildIndex(dtFromDate, 0);
            Controls.SetChildIndex(dtToDate, 0);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }

}
