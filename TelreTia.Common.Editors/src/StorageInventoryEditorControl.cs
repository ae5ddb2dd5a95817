/*
 * Edits one Storage record in a WinForms control. The top tab holds ref no, name, type, product
 * and scale, and a grid below lists the company's departments, each with a Restricted tick. Text
 * and type edits reach the storage through ObjectChanged and ControlToObject, while product and
 * scale choices are written straight to the storage by their own handlers. MapRestrictions turns
 * the ticks into restriction records in colRestrictions. SaveObject validates, checks the ref no
 * for duplicates, then writes restrictions and storage in one transaction, adding more records and
 * an opening entry when a product is newly linked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Properties;
using System.ComponentModel;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Editor for a storage location: type, product, scale and the departments barred from using
    /// it.
    /// </summary>
    public class StorageInventoryEditorControl : TelreTia.Common.Editors.EditorControl
    {
        private InputTextBox txtRefNo;
        private Label lblRefNo;
        /// <summary>
        /// The storage being edited, cast from the constructor argument; every handler reads and
        /// writes this same instance.
        /// </summary>
        private Storage m_Storage;
        /// <summary>
        /// Top tab whose height is set per storage type; tabControl1 is docked to fill the space
        /// below it, so the grid gains room when this tab shrinks.
        /// </summary>
        private TabControl tab;
        private TabPage tpGeneral; 
        /// <summary>
        /// Departments of the storage's company, bound to the grid and also looked up by key when
        /// MapRestrictions needs a Department for a new record.
        /// </summary>
        private GenericCollection colDepartments;
        /// <summary>
        /// Restriction records of this storage; replaced by each LoadRestrictions call, edited by
        /// MapRestrictions and written by SaveObject.
        /// </summary>
        private GenericCollection colRestrictions;
        private TabControl tabControl1;
        private TabPage tpRestrictions;
        /// <summary>
        /// One row per department; the hidden IDR column carries the department ID that links a row
        /// to its restriction record.
        /// </summary>
        protected DataGridView departementStorageRestrictionsList;
        private DataGridViewTextBoxColumn IDR;
        private DataGridViewCheckBoxColumn RecordDeletedR;
        private QuickSelectorControl productQuickSelector;
        private Label lblProduct;
        private ACComboBox cmbStorageType;
        private Label lblType;
        private InputTextBox txtName;
        private Label lblName;
        /// <summary>
        /// Scale device list, shown and required only for Bucket locations; its value is the device
        /// RefID.
        /// </summary>
        private ACComboBox cmbControllers;
        private Label lblScale;
        private System.ComponentModel.IContainer components = null;

        public StorageInventoryEditorControl(object storage, object parent)
            : base(storage)
        {
            this.InitializeComponent();          
            // The cast throws if the object passed in is not a Storage.
            this.m_Storage = (Storage)storage;
            // The parent is linked only when it has already been saved.
            if (parent != null && !(parent as PersistentObject).IsNew) m_Storage.ParentStorage = parent as Storage;
            // Product choices are limited to the current company.
            this.productQuickSelector.ParentObject = BOLibrary.CurrentCompany;
            // Order matters: PrepareGrid must add the columns before LoadDepartments binds the
            // table, and LoadRestrictions walks the grid rows that binding creates.
            this.LoadCombo();
            this.LoadScales();
            this.PrepareGrid();
            this.LoadDepartments();
            this.LoadRestrictions();
            // From here on every tracked change copies the controls into the storage and marks the
            // form title dirty.
            this.IsLoaded = true;
        }

        /// <summary>
        /// Copies the storage into the controls, then decides whether the type and product fields
        /// may still be changed.
        /// </summary>
        public override void ObjectToControl()
        {
            this.txtRefNo.Text = this.m_Storage.RefNo.ToString();
            this.txtName.Text = this.m_Storage.Name;            
            // When the value differs, this raises the type handler, which sets the visible rows
            // and tab height for the loaded type.
            this.cmbStorageType.SelectedValue = (int) this.m_Storage.StorageType;
            this.productQuickSelector.SelectedObject = this.m_Storage.Product;
            this.cmbControllers.SelectedValue = m_Storage.Controller;

            // Rule to change the storage type
            StorageInformation si = new StorageInformation(this.m_Storage, DateTime.Now);
            // Calculate fills Total, which both locks below depend on.
            si.Calculate();
            // The type stays fixed once the calculated stock is nonzero or another live storage of
            // this company points to this one through StorageID.
            this.cmbStorageType.Enabled = si.Total == 0 && !DBAccess.Exists("Storages", "RecordDeleted = 0 AND StorageID = " 
                + this.m_Storage.ID + " AND CompanyID = " + BOLibrary.CurrentCompany.ID);
            // The product is locked as soon as the calculated stock is nonzero.
            this.productQuickSelector.Enabled = si.Total == 0;
        }

        /// <summary>
        /// Copies the text and type fields into the storage and refreshes restriction records from
        /// the grid. Product and scale are not copied here because their own change handlers write
        /// them to the storage directly.
        /// </summary>
        public override void ControlToObject()
        {
            // Empty text maps to ref no 0.
            this.m_Storage.RefNo = this.txtRefNo.Text.Length == 0 ? 0 : int.Parse(this.txtRefNo.Text);            
            this.m_Storage.Name = this.txtName.Text;            
            this.m_Storage.StorageType = (StorageTypes) this.cmbStorageType.SelectedValue;
            this.m_Storage.Company = BOLibrary.CurrentCompany;
            // ControlToObject runs on every tracked edit through ObjectChanged, so the restriction
            // records follow the current ticks without writing anything yet.
            this.MapRestrictions();
        }

        private void ObjectChanged(object sender, EventArgs e)
        {
            // IsLoaded turns true only at the end of the constructor, so the change events raised
            // while combos and texts are first filled do not copy half-loaded controls into the
            // storage.
            if (this.IsLoaded)
            {
                this.ControlToObject();
                // The trailing asterisk is trimmed before one is appended, so "Storage*" stays
                // "Storage*" instead of growing.
                this.ParentForm.Text = this.ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
            }
        }

        private void LoadCombo()
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            // Each combo item pairs the enum's int value with its name; SelectedValue is cast back
            // to StorageTypes.
            foreach (object o in Enum.GetNames(typeof(StorageTypes)))
                list.Add(new TelreTia.Common.UIControls.ACComboBoxItem((int)Enum.Parse(typeof(StorageTypes), o.ToString()), o.ToString()));
            // Binding the list can select the first item and raise the type handler; IsLoaded is
            // still false then, so nothing is copied into the storage.
            this.cmbStorageType.DataSource = list;
            this.cmbStorageType.SelectedValueChanged += new EventHandler(cmbStorageType_SelectedValueChanged);
        }

        private void cmbStorageType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Money hides the product row, only Bucket shows the scale row, and the tab height
            // shrinks to fit: 106, 128 or 155 pixels.
            this.productQuickSelector.Visible = this.lblProduct.Visible = (StorageTypes)cmbStorageType.SelectedValue != StorageTypes.Money;
            this.cmbControllers.Visible = this.lblScale.Visible = (StorageTypes)cmbStorageType.SelectedValue == StorageTypes.Bucket;
            // Any StorageTypes value other than these three keeps the current tab height. Example:
            // switching to Item shows the product row, hides the scale row and sets the height to
            // 128.
            switch ((StorageTypes)cmbStorageType.SelectedValue)
            {                           
                case StorageTypes.Money: tab.Height = 106; break;
                case StorageTypes.Item: tab.Height = 128; break;
                case StorageTypes.Bucket: tab.Height = 155; break;
            }
            // A scale is mandatory only for Bucket locations.
            this.cmbControllers.Required = (StorageTypes)this.cmbStorageType.SelectedValue == StorageTypes.Bucket;
            // Every type change ends here, which marks the editor dirty once IsLoaded is true.
            this.ObjectChanged(null, null);
        }

        /// <summary>
        /// Reapplies resource texts; the column lookups by name need PrepareGrid to have run first,
        /// as the constructor ensures.
        /// </summary>
        public override void UpdateLanguage()
        {
            this.tpGeneral.Text = Resources.General;
            this.lblRefNo.Text = Resources.RefNo;            
            this.lblName.Text = Resources.Name;
            this.lblType.Text = Resources.Type;
            this.lblProduct.Text = Resources.Product;
            this.tpRestrictions.Text = Resources.Restrictions;
            // This is the only place the handler is attached, so removing it before adding keeps
            // exactly one subscription however often UpdateLanguage runs.
            this.departementStorageRestrictionsList.CellValueChanged -= new DataGridViewCellEventHandler(departementStorageRestrictionsList_CellValueChanged);
            this.departementStorageRestrictionsList.Columns["colRestricted"].HeaderText = Resources.Restricted;
            this.departementStorageRestrictionsList.Columns["colDepartmentRefNo"].HeaderText = Resources.DepartmentRefNo;
            this.departementStorageRestrictionsList.Columns["colDepartmentName"].HeaderText = Resources.DepartmentName;
            this.departementStorageRestrictionsList.CellValueChanged += new DataGridViewCellEventHandler(departementStorageRestrictionsList_CellValueChanged);
        }

        private void QuickSelectorValueChanged(object sender, EventArgs e)
        {
            this.m_Storage.Product = (Product)this.productQuickSelector.SelectedObject;
        }

        public override bool SaveObject()
        {
            // The non-short-circuit | runs both checks, so each can report its own problem.
            if (!ValidateInput() | !ValidRestrictions()) return false;
            // DuplicatedRefNo returning true skips the whole save and falls through to the warning
            // below.
            if (!EDLibrary.DuplicatedRefNo(Editors.StoragesView, this.m_Storage, this.txtRefNo.Text, true))
            {
                try
                {
                    // Restrictions, the storage row and any opening entry are written in one
                    // transaction.
                    DBAccess.BeginTransaction();
                    this.colRestrictions.WriteCollection();

                    // Worked out before base.SaveObject so the stored row still holds the previous
                    // ProductID; true for a new storage with an existing product, or when the
                    // product on an existing storage was changed.
                    bool hasProduct = this.m_Storage.IsNew & !this.m_Storage.Product.IsNew
                        | (!this.m_Storage.Product.IsNew & Engine.Exists("Storages", "ID = " + m_Storage.ID + " AND ProductID <> " + m_Storage.Product.ID));
                    // Writes the storage row before the restriction and history records below that
                    // reference m_Storage.
                    base.SaveObject();
                    if (hasProduct)
                    {
                        // Every department except the current one is restricted, and the grid is
                        // then reloaded to show those new records.
                        RestrictOtherDepartments();
                        LoadRestrictions();

                        if (this.m_Storage.StorageType == StorageTypes.Item)
                        {
                            // Opening history entry for this storage, with RelatedID holding the
                            // product ID.
                            StorageHistory sh = new StorageHistory();
                            sh.DocumentDate = System.DateTime.Now.AddSeconds(1);
                            sh.DocumentType = MovementType.Opening;
                            sh.Storage = m_Storage;                            
                            sh.RelatedID = m_Storage.Product.ID;                            
                            sh.RefNo = sh.RefNo;
                            sh.User = EDLibrary.CurrentUser;
                            // The opening entry for an item location moves no stock; in and out
                            // are both zero.
                            sh.AmountOut = sh.AmountIn = 0;
                            sh.Write();
                        }
                    }
                    DBAccess.CommitTransaction();
                }
                catch (Exception)
                {
                    DBAccess.RollbackTransaction();
                    return false;
                }
                return true;
            }            
            MessageBox.Show(Resources.ReferenceNumberDuplicated, Resources.Warning, 
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Refuses to save an existing storage whose every department row is ticked. Example: ticks
        /// true, true, false give true &amp; true &amp; false = false, so saving goes on.
        /// </summary>
        private bool ValidRestrictions()
        {
            // A new storage skips this check; its restrictions are set by RestrictOtherDepartments
            // during save.
            if (this.m_Storage.IsNew) return true;
            bool restrictedToAll = true;
            foreach (DataGridViewRow dg in this.departementStorageRestrictionsList.Rows)
            {
                // A null cell converts to false, so an unset row counts as allowed; with no rows
                // at all the flag stays true and saving is refused.
                restrictedToAll &= Convert.ToBoolean(dg.Cells["colRestricted"].Value);
            }
            if (restrictedToAll)
            {
                MessageBox.Show("Cannot restrict this item on all departments!", Resources.Warning 
                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the company's live departments, ordered by ref no, into a fresh colDepartments and
        /// binds its table to the grid, whose columns take their values by DataPropertyName.
        /// </summary>
        private void LoadDepartments()
        {
            this.colDepartments = new GenericCollection("DepartmentRestrictionsView");
            this.colDepartments.Criteria = "RecordDeleted = 0";
            this.colDepartments.Criteria += " AND CompanyID = " + this.m_Storage.Company.ID;
            this.colDepartments.OrderBy = "CompanyID, RefNo";
            this.colDepartments.ReadCollection();
            // Rebinding replaces all rows and their ticks, so LoadRestrictions must run after it,
            // as the constructor and the ObjectSaved handler do.
            this.departementStorageRestrictionsList.DataSource = this.colDepartments.TableValue;
        }

        /// <summary>
        /// Reads every restriction record of this storage into a fresh colRestrictions and ticks
        /// each row whose department has a live record. Rows are only set to true here, never
        /// cleared, and each row scans the whole collection.
        /// </summary>
        private void LoadRestrictions()
        {            
            this.colRestrictions = new GenericCollection("DepartmentStorageRestrictions");
            this.colRestrictions.Criteria = "StorageID = " + this.m_Storage.ID;
            this.colRestrictions.ReadCollection();
            foreach (DataGridViewRow dg in this.departementStorageRestrictionsList.Rows)
            {
                // IDR holds the department ID from the bound view; the cast needs it to be an int.
                int id = (int)dg.Cells["IDR"].Value;
                foreach (DepartmentStorageRestriction dsr in colRestrictions)
                {
                    // Deleted restriction records are ignored, so their rows keep the value bound
                    // from the view.
                    if (dsr.Department.ID == id && !dsr.IsDeleted)
                    {
                        dg.Cells["colRestricted"].Value = true;
                    }
                }
            }                        
        }

        private void departementStorageRestrictionsList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 is colRestricted: the designer adds IDR (0) and RecordDeletedR (1) before
            // PrepareGrid appends it, so only ticking the Restricted box marks the editor dirty.
            if (e.ColumnIndex == 2) this.ObjectChanged(null, null);
        }

        /// <summary>
        /// Brings colRestrictions in line with the ticks without writing to the database;
        /// SaveObject writes the collection. Example: a ticked row for department 12 with no record
        /// adds one; an unticked row with a record sets its IsDeleted.
        /// </summary>
        private void MapRestrictions()
        {            
            foreach (DataGridViewRow dg in this.departementStorageRestrictionsList.Rows)
            {
                int id = (int)dg.Cells["IDR"].Value;
                bool restricted = (bool)dg.Cells["colRestricted"].Value;
                bool found = false;
                foreach(DepartmentStorageRestriction dsr in colRestrictions)
                {
                    if (dsr.Department.ID == id)
                    {
                        // An existing record is soft-deleted when unticked and revived when ticked
                        // again; a new record is added only for a ticked row that has none.
                        dsr.IsDeleted = !restricted;
                        found = true;
                        break;
                    }
                }
                if (!found & restricted)
                {
                    DepartmentStorageRestriction i = new DepartmentStorageRestriction();
                    // colDepartments is keyed by "k" plus the department ID, e.g. "k12".
                    i.Department = (Department)colDepartments["k" + id];
                    i.Storage = this.m_Storage;
                    this.colRestrictions.Add(i);
                }
            }
        }

        /// <summary>
        /// Appends three bound columns after the designer's hidden IDR and RecordDeletedR, which
        /// puts colRestricted at index 2 as the cell handler expects. With AutoGenerateColumns off,
        /// binding adds no column per table field.
        /// </summary>
        private void PrepareGrid()
        {
            this.departementStorageRestrictionsList.AutoGenerateColumns = false;
            
            DataGridViewColumn dc;
            DataGridViewTextBoxCell dcl;
            DataGridViewCheckBoxColumn dcc = new DataGridViewCheckBoxColumn();
            dcc.Name = "colRestricted";
            dcc.HeaderText = "Restricted";
            dcc.DataPropertyName = "Restricted";
            DataGridViewCheckBoxCell dcb = new DataGridViewCheckBoxCell();
            dcc.CellTemplate = dcb;            
            this.departementStorageRestrictionsList.Columns.Add(dcc);
            
            dc = new DataGridViewColumn();
            dc.Name = "colDepartmentRefNo";
            dc.HeaderText = "Department ref no";
            dc.DataPropertyName = "RefNo";
            dc.Width = 110;
            dcl = new DataGridViewTextBoxCell();
            // Digit placeholders with no comma show the ref no without group separators, e.g. 1234
            // as 1234.
            dcl.Style.Format = "########0";
            dc.CellTemplate = dcl;
            // Ref no and name are read-only, so the Restricted box is the only editable cell.
            dc.ReadOnly = true;
            this.departementStorageRestrictionsList.Columns.Add(dc);

            dc = new DataGridViewColumn();
            dc.Name = "colDepartmentName";
            dc.HeaderText = "Department name";
            dc.DataPropertyName = "Name";
            dcl = new DataGridViewTextBoxCell();
            dc.CellTemplate = dcl;
            dc.ReadOnly = true;
            dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;         
            this.departementStorageRestrictionsList.Columns.Add(dc);
        }

        /// <summary>
        /// Handles ObjectSaved, wired in InitializeComponent; the cast expects the DataTable that
        /// LoadDepartments binds.
        /// </summary>
        private void StorageInventoryEditorControl_ObjectSaved(object sender, EventArgs e)
        {
            // Departments and restrictions are reloaded only when the grid came back empty.
            if ((this.departementStorageRestrictionsList.DataSource as System.Data.DataTable).Rows.Count == 0)
            {
                this.LoadDepartments();
                this.LoadRestrictions();
            }
        }

        /// <summary>
        /// Writes a restriction record at once, inside SaveObject's open transaction, for each
        /// department in colDepartments except the current one. Example: departments 5, 7 and 9
        /// with current department 7 give records for 5 and 9.
        /// </summary>
        private void RestrictOtherDepartments()
        {
            foreach (Department dep in this.colDepartments)
			{
                if (dep.ID != BOLibrary.CurrentDepartment.ID)
                {
                    DepartmentStorageRestriction dsr = new DepartmentStorageRestriction();
                    dsr.Department = dep;
                    dsr.Storage = this.m_Storage;
                    dsr.Write();
                }                
			}
        }

        /// <summary>
        /// Binds the scale combo to the ScaleReader devices, showing Name and storing RefID; these
        /// members replace the designer's ItemText and ItemValue.
        /// </summary>
        private void LoadScales()
        {
            try
            {
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                foreach (ScaleReader value in EDLibrary.Devices.Values)
                {
                    // Devices whose weight reads decimal.MinValue are left out of the list.
                    if (value.Weight != decimal.MinValue)
                        list.Add(value);
                }
                this.cmbControllers.DisplayMember = "Name";
                this.cmbControllers.ValueMember = "RefID";
                this.cmbControllers.DataSource = list;
                this.cmbControllers.SelectedValueChanged += new EventHandler(cmbControllers_SelectedValueChanged);
            }
            catch
            {
                MessageBox.Show("There was an error when trying to load the scale devices.");
            }
        }

        private void cmbControllers_SelectedValueChanged(object sender, EventArgs e)
        {
            // The chosen device's RefID is stored as a string; no selection stores an empty
            // string.
            this.m_Storage.Controller = this.cmbControllers.SelectedValue == null ? string.Empty :
                this.cmbControllers.SelectedValue.ToString();
        }
        
        /// <summary>
        /// Disposes the designer container when called with disposing true, then lets the base
        /// class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the General tab on top holds the fields, a second tab control fills the
        /// rest with the grid, and the ref no, name, type and product edits plus ObjectSaved are
        /// wired to their handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.productQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblProduct = new System.Windows.Forms.Label();
            this.cmbStorageType = new TelreTia.Common.UIControls.ACComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpRestrictions = new System.Windows.Forms.TabPage();
            this.departementStorageRestrictionsList = new System.Windows.Forms.DataGridView();
            this.IDR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecordDeletedR = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cmbControllers = new TelreTia.Common.UIControls.ACComboBox();
            this.lblScale = new System.Windows.Forms.Label();
            this.tab.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpRestrictions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.departementStorageRestrictionsList)).BeginInit();
            this.SuspendLayout();
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(106, 6);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(83, 20);
            this.txtRefNo.TabIndex = 0;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(14, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 109;
            this.lblRefNo.Text = "Ref No.";
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.DisplayMask = null;
            this.productQuickSelector.ErrorIconOnLeft = false;
            this.productQuickSelector.KeyPressDisabled = false;
            this.productQuickSelector.Location = new System.Drawing.Point(106, 76);
            this.productQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.productQuickSelector.Masked = TelreTia.Common.UIControls.Mask.No;
            this.productQuickSelector.MaskedDecimalDigits = 0;
            this.productQuickSelector.Name = "productQuickSelector";
            this.productQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Products;
            this.productQuickSelector.ParentObject = null;
            this.productQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.productQuickSelector.Required = false;
            this.productQuickSelector.SelectedObject = null;
            this.productQuickSelector.SelectedObjects = null;
            this.productQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.productQuickSelector.ShowOnlyRefNo = false;
            this.productQuickSelector.Size = new System.Drawing.Size(252, 20);
            this.productQuickSelector.TabIndex = 3;
            this.productQuickSelector.TextColumn = null;
            this.productQuickSelector.SelectedObjectChanged += new System.EventHandler(this.QuickSelectorValueChanged);
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(14, 79);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 13);
            this.lblProduct.TabIndex = 101;
            this.lblProduct.Text = "Product";
            // 
            // cmbStorageType
            // 
            this.cmbStorageType.AutoComplete = true;
            this.cmbStorageType.BackColor = System.Drawing.Color.LightPink;
            this.cmbStorageType.DisplayMember = "ItemText";
            this.cmbStorageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStorageType.FormattingEnabled = true;
            this.cmbStorageType.GroupMember = "";
            this.cmbStorageType.Location = new System.Drawing.Point(106, 52);
            this.cmbStorageType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbStorageType.MaxDropDownItems = 20;
            this.cmbStorageType.Name = "cmbStorageType";
            this.cmbStorageType.Required = true;
            this.cmbStorageType.Size = new System.Drawing.Size(252, 21);
            this.cmbStorageType.TabIndex = 2;
            this.cmbStorageType.ValueMember = "ItemValue";
            this.cmbStorageType.SelectedValueChanged += new System.EventHandler(this.cmbStorageType_SelectedValueChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(14, 55);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(31, 13);
            this.lblType.TabIndex = 12;
            this.lblType.Text = "Type";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(106, 29);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.No;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(252, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(14, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 6;
            this.lblName.Text = "Name";
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tpGeneral);
            this.tab.Dock = System.Windows.Forms.DockStyle.Top;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(386, 155);
            this.tab.TabIndex = 2;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.cmbControllers);
            this.tpGeneral.Controls.Add(this.lblScale);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.productQuickSelector);
            this.tpGeneral.Controls.Add(this.lblProduct);
            this.tpGeneral.Controls.Add(this.cmbStorageType);
            this.tpGeneral.Controls.Add(this.lblType);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(378, 129);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpRestrictions);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 155);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(386, 195);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // tpRestrictions
            // 
            this.tpRestrictions.Controls.Add(this.departementStorageRestrictionsList);
            this.tpRestrictions.Location = new System.Drawing.Point(4, 22);
            this.tpRestrictions.Name = "tpRestrictions";
            this.tpRestrictions.Padding = new System.Windows.Forms.Padding(3);
            this.tpRestrictions.Size = new System.Drawing.Size(378, 169);
            this.tpRestrictions.TabIndex = 0;
            this.tpRestrictions.Text = "Restrictions";
            this.tpRestrictions.UseVisualStyleBackColor = true;
            // 
            // departementStorageRestrictionsList
            // 
            this.departementStorageRestrictionsList.AllowUserToAddRows = false;
            this.departementStorageRestrictionsList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.GhostWhite;
            this.departementStorageRestrictionsList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.departementStorageRestrictionsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.departementStorageRestrictionsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.departementStorageRestrictionsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IDR,
            this.RecordDeletedR});
            this.departementStorageRestrictionsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.departementStorageRestrictionsList.Location = new System.Drawing.Point(3, 3);
            this.departementStorageRestrictionsList.MultiSelect = false;
            this.departementStorageRestrictionsList.Name = "departementStorageRestrictionsList";
            this.departementStorageRestrictionsList.RowHeadersVisible = false;
            this.departementStorageRestrictionsList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.departementStorageRestrictionsList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.departementStorageRestrictionsList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.departementStorageRestrictionsList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.departementStorageRestrictionsList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.departementStorageRestrictionsList.RowTemplate.Height = 18;
            this.departementStorageRestrictionsList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.departementStorageRestrictionsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.departementStorageRestrictionsList.Size = new System.Drawing.Size(372, 163);
            this.departementStorageRestrictionsList.TabIndex = 10;
            // 
            // IDR
            // 
            this.IDR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IDR.DataPropertyName = "ID";
            this.IDR.Frozen = true;
            this.IDR.HeaderText = "ID";
            this.IDR.Name = "IDR";
            this.IDR.Visible = false;
            this.IDR.Width = 5;
            // 
            // RecordDeletedR
            // 
            this.RecordDeletedR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RecordDeletedR.DataPropertyName = "RecordDeleted";
            this.RecordDeletedR.Frozen = true;
            this.RecordDeletedR.HeaderText = "RecordDeleted";
            this.RecordDeletedR.Name = "RecordDeletedR";
            this.RecordDeletedR.Visible = false;
            this.RecordDeletedR.Width = 5;
            // 
            // cmbControllers
            // 
            this.cmbControllers.AutoComplete = true;
            this.cmbControllers.BackColor = System.Drawing.Color.LightPink;
            this.cmbControllers.DisplayMember = "ItemText";
            this.cmbControllers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbControllers.FormattingEnabled = true;
            this.cmbControllers.GroupMember = "";
            this.cmbControllers.Location = new System.Drawing.Point(106, 100);
            this.cmbControllers.MaskColor = System.Drawing.Color.Yellow;
            this.cmbControllers.MaxDropDownItems = 20;
            this.cmbControllers.Name = "cmbControllers";
            this.cmbControllers.Required = true;
            this.cmbControllers.Size = new System.Drawing.Size(252, 21);
            this.cmbControllers.TabIndex = 110;
            this.cmbControllers.ValueMember = "ItemValue";
            // 
            // lblScale
            // 
            this.lblScale.AutoSize = true;
            this.lblScale.Location = new System.Drawing.Point(14, 103);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(34, 13);
            this.lblScale.TabIndex = 111;
            this.lblScale.Text = "Scale";
            // 
            // StorageInventoryEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.tab);
            this.Name = "StorageInventoryEditorControl";
            this.Size = new System.Drawing.Size(386, 350);
            this.ObjectSaved += new System.EventHandler(this.StorageInventoryEditorControl_ObjectSaved);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpRestrictions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.departementStorageRestrictionsList)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
