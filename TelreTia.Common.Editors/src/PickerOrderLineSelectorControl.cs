/*
 * Shows the order lines of one order in a read-only grid and reports which lines the user has
 * selected. Assigning Order builds a query from the order ID and any SelectionCriteria, reads it
 * through a GenericCollection, and binds the resulting table to the grid. For that reason
 * SelectionCriteria has to be set before Order. Every grid selection change raises
 * SelectedObjectChanged, and SelectedObjects maps the hidden ID cell of each selected row back to
 * an item in the collection. A double-click is forwarded to the parent selector, and cell
 * formatting colours rows by the hidden flag columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.DDL;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Common control for selecting Orderlines from Picker orders.
    /// </summary>
    public class PickerOrderLineSelectorControl : System.Windows.Forms.UserControl, IUICustomize
    {
        /// <summary>
        /// Rebuilt on every Order assignment and null while no order is set; SelectedObjects looks
        /// rows up in it by ID.
        /// </summary>
        private GenericCollection _orderLines;
        private Order _order;
        /// <summary>
        /// Read only inside the Order setter, so changing it has no effect until Order is assigned
        /// again.
        /// </summary>
        private string _selectionCriteria = null;
        /// <summary>
        /// Receives double-clicks; while it is null, double-clicking does nothing.
        /// </summary>
        private SelectorControl _parentSelector = null;

        /// <summary>
        /// This event is raised when the selected orderline is changed.
        /// </summary>
        internal event System.EventHandler SelectedObjectChanged;

        #region Constructors

        public PickerOrderLineSelectorControl()
        {
            InitializeComponent();

            // Localized labels
            tpOrderLines.Text = Properties.Resources.Details;

            // With auto-generation off, only the hidden designer columns and the four added below
            // are shown, whatever else the view returns.
            dgList.AutoGenerateColumns = false;
            dgList.SuspendLayout();

            // Column names are used again by UpdateLanguage to reset headers, so they must stay in
            // step with it.
            DataGridViewColumn column = new DataGridViewColumn();
            column.Name = "colDateTime";
            column.HeaderText = Properties.Resources.Time;
            column.DataPropertyName = "S2_DateTime";
            DataGridViewTextBoxCell textCell = new DataGridViewTextBoxCell();
            // Only hour and minute of S2_DateTime are displayed, e.g. 14:05.
            textCell.Style.Format = "HH:mm";
            column.CellTemplate = textCell;
            column.Width = 75;
            // Programmatic sort mode means a header click does not sort the grid by itself.
            column.SortMode = DataGridViewColumnSortMode.Programmatic;
            column.ToolTipText = "";
            dgList.Columns.Add(column);

            column = new DataGridViewColumn();
            column.Name = "colProductName";
            column.HeaderText = Properties.Resources.ProductName;
            column.DataPropertyName = "ProductName";
            textCell = new DataGridViewTextBoxCell();
            column.CellTemplate = textCell;
            column.Width = 100;
            column.SortMode = DataGridViewColumnSortMode.Programmatic;
            // Fill gives the product name all width left over by the fixed-width columns.
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.ToolTipText = "";
            dgList.Columns.Add(column);

            column = new DataGridViewColumn();
            column.Name = "colWeight";
            column.HeaderText = Properties.Resources.Weight;
            column.DataPropertyName = "Weight";
            textCell = new DataGridViewTextBoxCell();
            // Weight is right-aligned and shown with at most three decimal places.
            textCell.Style.Format = "#####0.##0";
            textCell.Style.Alignment = DataGridViewContentAlignment.TopRight;
            column.CellTemplate = textCell;
            column.Width = 70;
            column.SortMode = DataGridViewColumnSortMode.Programmatic;
            column.ToolTipText = "";
            dgList.Columns.Add(column);

            column = new DataGridViewColumn();
            column.Name = "colItems";
            column.HeaderText = Properties.Resources.Items;
            // This cell style sets no format, so the N0 format of the designer's row template
            // still applies, giving whole numbers.
            column.DataPropertyName = "M3Stk";
            textCell = new DataGridViewTextBoxCell();
            textCell.Style.Alignment = DataGridViewContentAlignment.TopRight;
            column.CellTemplate = textCell;
            column.Width = 100;
            column.SortMode = DataGridViewColumnSortMode.Programmatic;
            column.ToolTipText = "";
            dgList.Columns.Add(column);

            dgList.ResumeLayout();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the visible order.
        /// </summary>
        public Order Order
        {
            get { return _order; }
            set
            {
                _order = value;

                // Reset data bindings
                dgList.DataBindings.Clear();
                // The old table is detached before rebinding or clearing, so the grid never shows
                // lines of the previous order.
                dgList.DataSource = null;

                if (value == null)
                {
                    _orderLines = null;
                    dgList.DataSource = null;
                }

                else
                {
                    _orderLines = new GenericCollection("PickerOrderLinesView");
                    // Criteria are joined as text; for order ID 42 and selection criteria "Weight
                    // > 0" the result is "(OrderID = 42) AND (Weight > 0)".
                    _orderLines.Criteria = "(OrderID = " + value.ID + ")";

                    if (!string.IsNullOrEmpty(this._selectionCriteria))
                        _orderLines.Criteria += " AND (" + this._selectionCriteria + ")";

                    // Sorting by S2_DateTime lists lines in the order of their time column.
                    _orderLines.OrderBy = "S2_DateTime";
                    // Each assignment runs a fresh read, even when the same order is assigned
                    // again.
                    _orderLines.ReadCollection();
                    dgList.DataSource = _orderLines.TableValue;
                }
            }
        }

        /// <summary>
        /// Gets the currently selected orderlines in the control. The value is null if no row is selected.
        /// </summary>
        public List<OrderLine> SelectedObjects
        {
            get
            {
                // Null rather than an empty list when nothing is selected, so callers must check
                // for null.
                List<OrderLine> selectedObjects = null;
                if (dgList.SelectedRows.Count > 0)
                {
                    selectedObjects = new List<OrderLine>();
                    for (int i = 0; i < dgList.SelectedRows.Count; i++)
                        selectedObjects.Add(this._orderLines[dgList.SelectedRows[i].Cells["ID"].Value] as OrderLine);
                }
                return selectedObjects;
            }
        }

        /// <summary>
        /// Gets and sets the selection criteria.
        /// </summary>
        public string SelectionCriteria
        {
            get { return _selectionCriteria; }
            // Only stored here; applied on the next Order assignment.
            set { _selectionCriteria = value; }
        }

        /// <summary>
        /// Gets and sets container selector control.
        /// </summary>
        public SelectorControl ParentSelector
        {
            get { return this._parentSelector; }
            set { this._parentSelector = value; }
        }

        #endregion

        #region Events

        private void dgList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Raises the <see cref="SelectedObjectChanged"/> event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void OnSelectedObjectChanged(EventArgs e)
        {
            // Raising is skipped when no handler is attached.
            if (this.SelectedObjectChanged != null)
                this.SelectedObjectChanged(this, e);
        }

        /// <summary>
        /// Opens the editor of the selected orderline through the parent selector.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void dgList_DoubleClick(object sender, System.EventArgs e)
        {
            if (this._parentSelector != null)
            {
                // Null sender and arguments are passed, so the parent's modify handler must act on
                // its own current selection.
                this._parentSelector.tsbModify_Click(null, null);
            }
        }

        #endregion

        /// <summary>
        /// Occurs when the data of the grid is populating.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The DataGridViewCellFormattingEventArgs that contains the event data.</param>
        private void dgList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // RecordDeleted is cast directly and must always hold a bool, while DuplicateBarCode
            // is checked for DBNull first. A deleted row stays pink even when its barcode is also
            // a duplicate.
            if ((bool)dgList.Rows[e.RowIndex].Cells["RecordDeleted"].Value)
                e.CellStyle.BackColor = Color.LightPink;
            else if (dgList.Rows[e.RowIndex].Cells["DuplicateBarCode"].Value != DBNull.Value &&
                (bool)dgList.Rows[e.RowIndex].Cells["DuplicateBarCode"].Value)
                e.CellStyle.BackColor = Color.PaleGoldenrod;
        }

        #region IUICustomize Members

        /// <summary>
        /// Occurs when a messagebox should be shown.
        /// </summary>
        public event MessageEventHandler ShowMessage;

        /// <summary>
        /// Headers are found by the names given in the constructor, and layout is suspended while
        /// all four change.
        /// </summary>
        public void UpdateLanguage()
        {
            // Update culture-sensitive resources
            dgList.SuspendLayout();

            dgList.Columns["colDateTime"].HeaderText = Properties.Resources.Time;
            dgList.Columns["colProductName"].HeaderText = Properties.Resources.ProductName;
            dgList.Columns["colWeight"].HeaderText = Properties.Resources.Weight;
            dgList.Columns["colItems"].HeaderText = Properties.Resources.Items;

            dgList.ResumeLayout(true);

            tpOrderLines.Text = Properties.Resources.Details;
        }

        public void UpdateMU()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdatePrices()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateSecurity()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
        #region Events

        /// <summary>
        /// Raised on every selection change, whether it comes from the user or from code.
        /// </summary>
        private void dgList_SelectionChanged(object sender, System.EventArgs e)
        {
            this.OnSelectedObjectChanged(new EventArgs());
        }

        #endregion

        #region Designer Generated Code
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpOrderLines;
        public System.Windows.Forms.DataGridView dgList;
        /// <summary>
        /// Hidden bound columns: ID is read by SelectedObjects, and RecordDeleted and
        /// DuplicateBarCode are read by dgList_CellFormatting.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn RecordDeleted;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DuplicateBarCode;
        private System.Windows.Forms.DataGridViewImageColumn GraphicInfo;
        private System.Windows.Forms.DataGridViewImageColumn ItemColor;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpOrderLines = new System.Windows.Forms.TabPage();
            this.dgList = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecordDeleted = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DuplicateBarCode = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GraphicInfo = new System.Windows.Forms.DataGridViewImageColumn();
            this.ItemColor = new System.Windows.Forms.DataGridViewImageColumn();
            this.tabControl1.SuspendLayout();
            this.tpOrderLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgList)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpOrderLines);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(349, 227);
            this.tabControl1.TabIndex = 0;
            // 
            // tpOrderLines
            // 
            this.tpOrderLines.Controls.Add(this.dgList);
            this.tpOrderLines.Location = new System.Drawing.Point(4, 22);
            this.tpOrderLines.Name = "tpOrderLines";
            this.tpOrderLines.Padding = new System.Windows.Forms.Padding(3);
            this.tpOrderLines.Size = new System.Drawing.Size(341, 201);
            this.tpOrderLines.TabIndex = 0;
            this.tpOrderLines.Text = "details";
            this.tpOrderLines.UseVisualStyleBackColor = true;
            // 
            // dgList
            // 
            this.dgList.AllowUserToAddRows = false;
            this.dgList.AllowUserToDeleteRows = false;
            this.dgList.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            this.dgList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.dgList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.RecordDeleted,
            this.DuplicateBarCode,
            this.GraphicInfo,
            this.ItemColor});
            this.dgList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgList.Location = new System.Drawing.Point(3, 3);
            this.dgList.Margin = new System.Windows.Forms.Padding(0);
            this.dgList.Name = "dgList";
            this.dgList.ReadOnly = true;
            this.dgList.RowHeadersVisible = false;
            this.dgList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.dgList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dgList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dgList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.dgList.RowTemplate.Height = 16;
            this.dgList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgList.ShowCellToolTips = false;
            this.dgList.Size = new System.Drawing.Size(335, 195);
            this.dgList.TabIndex = 7;
            this.dgList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgList_CellClick);
            this.dgList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgList_CellFormatting);
            this.dgList.DoubleClick += new System.EventHandler(this.dgList_DoubleClick);
            this.dgList.SelectionChanged += new System.EventHandler(this.dgList_SelectionChanged);
            // 
            // ID
            // 
            this.ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ID.DataPropertyName = "ID";
            this.ID.Frozen = true;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            this.ID.Width = 5;
            // 
            // RecordDeleted
            // 
            this.RecordDeleted.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RecordDeleted.DataPropertyName = "RecordDeleted";
            this.RecordDeleted.Frozen = true;
            this.RecordDeleted.HeaderText = "RecordDeleted";
            this.RecordDeleted.Name = "RecordDeleted";
            this.RecordDeleted.ReadOnly = true;
            this.RecordDeleted.Visible = false;
            this.RecordDeleted.Width = 5;
            // 
            // DuplicateBarCode
            // 
            this.DuplicateBarCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DuplicateBarCode.DataPropertyName = "DuplicateBarCode";
            this.DuplicateBarCode.Frozen = true;
            this.DuplicateBarCode.HeaderText = "DuplicateBarCode";
            this.DuplicateBarCode.Name = "DuplicateBarCode";
            this.DuplicateBarCode.ReadOnly = true;
            this.DuplicateBarCode.Visible = false;
            // 
            // GraphicInfo
            // 
            this.GraphicInfo.Frozen = true;
            this.GraphicInfo.HeaderText = "S";
            this.GraphicInfo.Name = "GraphicInfo";
            this.GraphicInfo.ReadOnly = true;
            this.GraphicInfo.Visible = false;
            this.GraphicInfo.Width = 18;
            // 
            // ItemColor
            // 
            this.ItemColor.Frozen = true;
            this.ItemColor.HeaderText = "C";
            this.ItemColor.Name = "ItemColor";
            this.ItemColor.ReadOnly = true;
            this.ItemColor.Visible = false;
            this.ItemColor.Width = 18;
            // 
            // PickerOrderLineSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "PickerOrderLineSelectorControl";
            this.Size = new System.Drawing.Size(349, 227);
            this.tabControl1.ResumeLayout(false);
            this.tpOrderLines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
