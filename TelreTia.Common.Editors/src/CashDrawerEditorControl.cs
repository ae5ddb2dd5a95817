/*
 * Shows one cash drawer's ref number, name, balance, warning level and remarks in text boxes,
 * above a read-only grid of its log rows read from CashDrawerDetails joined to Users. Once
 * IsLoaded is set, each text change is copied back into the drawer by ControlToObject, and the
 * parent form's title gets one trailing asterisk. When ObjectSaved is raised, the handler compares
 * the text boxes with the snapshot taken at construction or at the previous save. It writes one
 * log row for each difference and then takes the snapshot again from the drawer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Edits one CashDrawer and, after each save, writes a CashDrawerDetails log row for each
    /// changed name, balance or warning level.
    /// </summary>
    public class CashDrawerEditorControl : EditorControl
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, and LoadGrid then shows only the
        /// column headers.
        /// </summary>
        private CashDrawer m_CashDrawer = null;
        private Panel panel1;
        private TabControl tabControl1;
        private TabPage tpLog;
        private InputTextBox txtRemakrs;
        private Label lblRemarks;
        private Label lblWarningLevel;
        private Label lblBalance;
        private Label lblName;
        private InputTextBox txtWarning;
        private InputTextBox txtBalance;
        private InputTextBox txtName;
        private InputTextBox txtRefNo;
        private Label lblRefNo;
        private DataGridView dgLog;
        /// <summary>
        /// Holds the values from construction or from the last save. The ObjectSaved handler
        /// compares the text boxes against these three fields to decide which log rows to write.
        /// </summary>
        private decimal oldBalance = 0;
        private decimal oldWarningLevel = 0;
        private string oldName = string.Empty;
        private IContainer components = null;

        /// <summary>
        /// With no drawer, LoadGrid returns after adding the columns, so the log grid stays empty.
        /// IsLoaded is not set here.
        /// </summary>
        public CashDrawerEditorControl()
        {
            InitializeComponent();
            LoadGrid();

        }

        public CashDrawerEditorControl(object cashdrawer)
            : base(cashdrawer)
        {
            InitializeComponent();
            m_CashDrawer = cashdrawer as CashDrawer;
            // Snapshot taken before IsLoaded is set. Each save takes a new one, so the next save
            // compares against the values that save stored.
            oldWarningLevel = m_CashDrawer.WarningLevel;
            oldName = m_CashDrawer.Name;
            oldBalance = m_CashDrawer.Balance;
            // Must come after m_CashDrawer is assigned, because LoadGrid filters the log by the
            // drawer's ID.
            LoadGrid();
            // ObjectChanged ignores text changes until this is true, so nothing is copied back
            // into the drawer while the control is being built.
            IsLoaded = true;
        }


        #region overwritten methods

        /// <summary>
        /// Balance and warning level are shown with two decimals, so 12.5 appears as "12.50". Each
        /// assignment raises TextChanged, and ObjectChanged copies the values back only when
        /// IsLoaded is true.
        /// </summary>
        public override void ObjectToControl()
        {
            txtRefNo.Text = m_CashDrawer.RefNo.ToString();
            txtName.Text = m_CashDrawer.Name;
            txtRemakrs.Text = m_CashDrawer.Remarks;
            txtBalance.Text = m_CashDrawer.Balance.ToString("0.00");
            txtWarning.Text = m_CashDrawer.WarningLevel.ToString("0.00");
        }

        /// <summary>
        /// Runs from ObjectChanged on every text change, so all five fields are written back each
        /// time, not only the one that changed.
        /// </summary>
        public override void ControlToObject()
        {
            m_CashDrawer.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            m_CashDrawer.Name = txtName.Text;
            m_CashDrawer.Remarks = txtRemakrs.Text;
            // An empty Ref. No., balance or warning field is stored as 0 rather than parsed.
            if (txtBalance.Text != string.Empty)
                m_CashDrawer.Balance = Convert.ToDecimal(txtBalance.Text);
            else
                m_CashDrawer.Balance = 0m;
            if (txtWarning.Text != string.Empty)
                m_CashDrawer.WarningLevel = Convert.ToDecimal(txtWarning.Text);
            else
                m_CashDrawer.WarningLevel = 0m;

        }

        #endregion

        #region helper methods

        /// <summary>
        /// Shared TextChanged handler for all five text boxes. TrimEnd followed by the append keeps
        /// exactly one trailing asterisk, so a title of "Drawer*" stays "Drawer*" and does not grow
        /// to "Drawer**".
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            if (IsLoaded)
            {
                ControlToObject();
                if (ParentForm != null)
                    ParentForm.Text = ParentForm.Text.TrimEnd('*') + "*";
            }
        }

        public override void UpdateLanguage()
        {

        }
        #endregion

        /// <summary>
        /// Unbinds the old table before SetupColumns rebuilds the columns, so each call replaces
        /// both the columns and the rows.
        /// </summary>
        private void LoadGrid()
        {
            dgLog.DataSource = null;
            SetupColumns();
            if (m_CashDrawer == null)
                return;

            // The filter is built by appending the drawer's numeric ID to the query text.
            GenericCollection Details = new GenericCollection("CashDrawerDetails");
            // The outer join keeps log rows whose UserID has no matching user; their User cell is
            // blank. Users.Name arrives as "Name", which colUser binds to.
            Details.SelectCommandText = @"SELECT CashDrawerDetails.*, Users.Name FROM CashDrawerDetails LEFT OUTER JOIN dbo.Users ON dbo.CashDrawerDetails.UserID = dbo.Users.ID " +
                        " WHERE CashDrawerID = " + this.m_CashDrawer.ID.ToString();
            Details.OrderBy = "CashDrawerDetails.RefNo DESC";
            Details.ReadCollection();

            dgLog.DataSource = Details.TableValue;
        }

        /// <summary>
        /// Builds five fixed columns: creation time, remarks, amount, balance and user. Each is
        /// bound through DataPropertyName to a column of the query result in LoadGrid.
        /// </summary>
        private void SetupColumns()
        {
            dgLog.Columns.Clear();
            // Without this, every column returned by the SELECT would also be shown.
            dgLog.AutoGenerateColumns = false;
            DataGridViewColumn col = new DataGridViewColumn();

            col.Name = "colRecodCreated";
            col.HeaderText = Properties.Resources.RecordCreated;
            col.DataPropertyName = "RecordCreated";
            DataGridViewTextBoxCell cellTemplate = new DataGridViewTextBoxCell();
            col.CellTemplate = cellTemplate;
            col.Width = 120;
            // Programmatic sort mode stops a click on a header from sorting the grid
            // automatically.
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgLog.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colRemarks";
            col.HeaderText = Properties.Resources.Note;
            col.DataPropertyName = "Remarks";
            cellTemplate = new DataGridViewTextBoxCell();
            col.CellTemplate = cellTemplate;
            // Remarks, amount and balance share the remaining width, while the creation-time and
            // user columns keep fixed widths of 120 and 100.
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgLog.Columns.Add(col);


            col = new DataGridViewColumn();
            col.Name = "colAmount";
            col.HeaderText = Properties.Resources.Amount;
            col.DataPropertyName = "Amount";
            cellTemplate = new DataGridViewTextBoxCell();
            // Two decimals are always shown, but there is no required integer digit: 12.5 shows as
            // "12.50" and 0.5 as ".50".
            cellTemplate.Style.Format = "#######.#0";
            col.CellTemplate = cellTemplate;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgLog.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colBalance";
            col.HeaderText = Properties.Resources.Balance;
            col.DataPropertyName = "Balance";
            cellTemplate = new DataGridViewTextBoxCell();
            cellTemplate.Style.Format = "#######.#0";
            col.CellTemplate = cellTemplate;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgLog.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colUser";
            col.HeaderText = Properties.Resources.User;
            col.DataPropertyName = "Name";
            cellTemplate = new DataGridViewTextBoxCell();
            col.CellTemplate = cellTemplate;
            col.Width = 100;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgLog.Columns.Add(col);

            dgLog.ResumeLayout(true);
            dgLog.Refresh();
        }

        /// <summary>
        /// Compares the text boxes, not the drawer, against the snapshot. The drawer's own values
        /// are read only at the end, to take the next snapshot.
        /// </summary>
        private void CashDrawerEditorControl_ObjectSaved(object sender, EventArgs e)
        {
            // This is an ordinal, case-sensitive comparison, so a change in letter case alone is
            // logged.
            if (txtName.Text!=oldName)
            {
                CashDrawerDetails d = new CashDrawerDetails();
                // Changing the name from "Main" to "Front" gives the remark "NAME CHANGE - FROM
                // 'Main' TO 'Front'.".
                d.Remarks = "NAME CHANGE - FROM '" + oldName.ToString() + "' TO '" + txtName.Text + "'.";
                // The grid's outer join on UserID turns this ID into the User column.
                d.UserID = EDLibrary.CurrentUser.ID;
                d.CashDrawerID = m_CashDrawer.ID;
                d.Write();
            }

            // The empty check runs first so Convert.ToDecimal never sees an empty string. The
            // comparison is numeric, so "10" against an old 10.00 is not logged.
            if (txtBalance.Text != string.Empty && Convert.ToDecimal(txtBalance.Text)!=oldBalance)
            {
                CashDrawerDetails d = new CashDrawerDetails();
                d.Remarks = "BALANCE CHANGE";
                // Only balance rows carry the new amount in Balance. Name and warning rows record
                // the change in Remarks alone.
                d.Balance = Convert.ToDecimal(txtBalance.Text);
                d.UserID = EDLibrary.CurrentUser.ID;
                d.CashDrawerID = m_CashDrawer.ID;
                d.Write();
            }
            else if (txtBalance.Text==string.Empty && oldBalance!=0)
            {
                CashDrawerDetails d = new CashDrawerDetails();
                d.Remarks = "BALANCE CHANGE";
                d.Balance = 0m;
                d.UserID = EDLibrary.CurrentUser.ID;
                d.CashDrawerID = m_CashDrawer.ID;
                d.Write();
            }

            if (txtWarning.Text != string.Empty && Convert.ToDecimal(txtWarning.Text) != oldWarningLevel)
            {
                CashDrawerDetails d = new CashDrawerDetails();
                // The new value is written exactly as typed, e.g. "FROM 10.00 TO 15." when the
                // user enters 15.
                d.Remarks = "WARNING LEVEL CHANGE - FROM " + oldWarningLevel.ToString("0.00") + " TO " + txtWarning.Text + ".";
                d.UserID = EDLibrary.CurrentUser.ID;
                d.CashDrawerID = m_CashDrawer.ID;
                d.Write();
            }
            else if (txtWarning.Text == string.Empty && oldWarningLevel != 0)
            {
                CashDrawerDetails d = new CashDrawerDetails();
                d.Remarks = "WARNING LEVEL CHANGE - FROM " + oldWarningLevel.ToString("0.00") + " to 0.00.";
                d.UserID = EDLibrary.CurrentUser.ID;
                d.CashDrawerID = m_CashDrawer.ID;
                d.Write();
            }
            // ControlToObject has already copied the text boxes into the drawer, so taking the
            // snapshot from it means an unchanged field logs nothing on the next save.
            oldWarningLevel = m_CashDrawer.WarningLevel;
            oldName = m_CashDrawer.Name;
            oldBalance = m_CashDrawer.Balance;
        }

        /// <summary>
        /// The components container is disposed only when disposing is true and it was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every child control, so both constructors call it before anything touches dgLog
        /// or the text boxes. Layout is suspended while the children are added and resumed at the
        /// end, and BeginInit/EndInit groups the grid's property changes. The ObjectSaved event is
        /// wired to the log-writing handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.tabControl1 = new TabControl();
            this.tpLog = new TabPage();
            this.dgLog = new DataGridView();
            this.txtRemakrs = new InputTextBox();
            this.lblRemarks = new Label();
            this.lblWarningLevel = new Label();
            this.lblBalance = new Label();
            this.lblName = new Label();
            this.txtWarning = new InputTextBox();
            this.txtBalance = new InputTextBox();
            this.txtName = new InputTextBox();
            this.txtRefNo = new InputTextBox();
            this.lblRefNo = new Label();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpLog.SuspendLayout();
            ((ISupportInitialize)(this.dgLog)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Controls.Add(this.txtRemakrs);
            this.panel1.Controls.Add(this.lblRemarks);
            this.panel1.Controls.Add(this.lblWarningLevel);
            this.panel1.Controls.Add(this.lblBalance);
            this.panel1.Controls.Add(this.lblName);
            this.panel1.Controls.Add(this.txtWarning);
            this.panel1.Controls.Add(this.txtBalance);
            this.panel1.Controls.Add(this.txtName);
            this.panel1.Controls.Add(this.txtRefNo);
            this.panel1.Controls.Add(this.lblRefNo);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(703, 367);
            this.panel1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpLog);
            this.tabControl1.Location = new Point(6, 115);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(694, 249);
            this.tabControl1.TabIndex = 136;
            // 
            // tpLog
            // 
            this.tpLog.Controls.Add(this.dgLog);
            this.tpLog.Location = new Point(4, 22);
            this.tpLog.Name = "tpLog";
            this.tpLog.Padding = new Padding(3);
            this.tpLog.Size = new Size(686, 223);
            this.tpLog.TabIndex = 0;
            this.tpLog.Text = "Log";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // dgLog
            // 
            this.dgLog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgLog.Dock = DockStyle.Fill;
            this.dgLog.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgLog.Location = new Point(3, 3);
            this.dgLog.Name = "dgLog";
            this.dgLog.ReadOnly = true;
            this.dgLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgLog.ShowEditingIcon = false;
            this.dgLog.Size = new Size(680, 217);
            this.dgLog.TabIndex = 0;
            // 
            // txtRemakrs
            // 
            this.txtRemakrs.BackColor = SystemColors.Window;
            this.txtRemakrs.DisplayMask = null;
            this.txtRemakrs.ErrorIconOnLeft = false;
            this.txtRemakrs.Location = new Point(350, 11);
            this.txtRemakrs.MaskColor = Color.Yellow;
            this.txtRemakrs.Masked = Mask.None;
            this.txtRemakrs.MaskedDecimalDigits = 0;
            this.txtRemakrs.Multiline = true;
            this.txtRemakrs.Name = "txtRemakrs";
            this.txtRemakrs.Required = false;
            this.txtRemakrs.Size = new Size(346, 97);
            this.txtRemakrs.TabIndex = 5;
            this.txtRemakrs.TextChanged += new EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new Point(295, 14);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new Size(49, 13);
            this.lblRemarks.TabIndex = 135;
            this.lblRemarks.Text = "Remarks";
            // 
            // lblWarningLevel
            // 
            this.lblWarningLevel.AutoSize = true;
            this.lblWarningLevel.Location = new Point(3, 92);
            this.lblWarningLevel.Name = "lblWarningLevel";
            this.lblWarningLevel.Size = new Size(76, 13);
            this.lblWarningLevel.TabIndex = 134;
            this.lblWarningLevel.Text = "Warning Level";
            // 
            // lblBalance
            // 
            this.lblBalance.AutoSize = true;
            this.lblBalance.Location = new Point(4, 66);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Size = new Size(46, 13);
            this.lblBalance.TabIndex = 133;
            this.lblBalance.Text = "Balance";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(3, 40);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(35, 13);
            this.lblName.TabIndex = 132;
            this.lblName.Text = "Name";
            // 
            // txtWarning
            // 
            this.txtWarning.BackColor = SystemColors.Window;
            this.txtWarning.DisplayMask = null;
            this.txtWarning.ErrorIconOnLeft = false;
            this.txtWarning.Location = new Point(115, 89);
            this.txtWarning.MaskColor = Color.Yellow;
            this.txtWarning.Masked = Mask.Decimal;
            this.txtWarning.MaskedDecimalDigits = 2;
            this.txtWarning.Name = "txtWarning";
            this.txtWarning.Required = false;
            this.txtWarning.Size = new Size(154, 20);
            this.txtWarning.TabIndex = 4;
            this.txtWarning.TextAlign = HorizontalAlignment.Right;
            this.txtWarning.TextChanged += new EventHandler(this.ObjectChanged);
            // 
            // txtBalance
            // 
            this.txtBalance.BackColor = Color.LightPink;
            this.txtBalance.DisplayMask = null;
            this.txtBalance.ErrorIconOnLeft = false;
            this.txtBalance.Location = new Point(115, 63);
            this.txtBalance.MaskColor = Color.Yellow;
            this.txtBalance.Masked = Mask.Decimal;
            this.txtBalance.MaskedDecimalDigits = 2;
            this.txtBalance.Name = "txtBalance";
            this.txtBalance.Required = true;
            this.txtBalance.Size = new Size(154, 20);
            this.txtBalance.TabIndex = 3;
            this.txtBalance.TextAlign = HorizontalAlignment.Right;
            this.txtBalance.TextChanged += new EventHandler(this.ObjectChanged);
            // 
            // txtName
            // 
            this.txtName.BackColor = Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new Point(115, 37);
            this.txtName.MaskColor = Color.Yellow;
            this.txtName.Masked = Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new Size(154, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextAlign = HorizontalAlignment.Right;
            this.txtName.TextChanged += new EventHandler(this.ObjectChanged);
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new Point(115, 11);
            this.txtRefNo.MaskColor = Color.Yellow;
            this.txtRefNo.Masked = Mask.Digit;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new Size(154, 20);
            this.txtRefNo.TabIndex = 1;
            this.txtRefNo.TextAlign = HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new EventHandler(this.ObjectChanged);
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new Point(3, 14);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new Size(47, 13);
            this.lblRefNo.TabIndex = 130;
            this.lblRefNo.Text = "Ref. No.";
            // 
            // CashDrawerEditorControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "CashDrawerEditorControl";
            this.Size = new Size(703, 367);
            this.ObjectSaved += new EventHandler(this.CashDrawerEditorControl_ObjectSaved);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpLog.ResumeLayout(false);
            ((ISupportInitialize)(this.dgLog)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
