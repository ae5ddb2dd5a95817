/*
 * Edits a transport zone: ref no, name, unit price, remarks, a fixed-price flag, and optionally a
 * price per vehicle type held in a grid. The constructor builds the grid columns, binds all
 * non-deleted vehicle types (with an added UnitPrice column) as the grid's data source, then fills
 * in the prices this zone already has. Each edit runs ControlToObject, which also rebuilds the
 * zone's vehicle-type price links from the grid. SaveObject writes the zone through the base class
 * first and only then writes or deletes each link.
 */
using System.Runtime.CompilerServices;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
	public class TransportZoneEditorControl : EditorControl
	{
		// Methods
		public TransportZoneEditorControl(object transportZone) : base(transportZone)
		{
			InitializeComponent();
			this.m_TransportZone = (TransportZone)transportZone;
			// Order matters: columns must exist before the table is bound, because
			// AutoGenerateColumns is off. The rows must exist before the zone's prices can be
			// copied into them.
			this.PrepareGrid();
			this.LoadVehicleTypes();
			this.LoadTransportZonesVehicleTypes();
			base.IsLoaded = true;
		}

		public TransportZoneEditorControl(object transportZone, object company) : this(transportZone)
		{
			// A new zone gets the given company, and also the current department when
			// BOLibrary.RestrictedTransportZones is set.
			if (this.m_TransportZone.IsNew)
			{
				this.m_TransportZone.Company = (Company)company;
				if (BOLibrary.RestrictedTransportZones)
				{
					this.m_TransportZone.Department = BOLibrary.CurrentDepartment;
				}
			}
			base.IsLoaded = true;
		}

		public override void ObjectToControl()
		{
			this.txtRefNo.Text = this.m_TransportZone.RefNo.ToString();
			this.txtName.Text = this.m_TransportZone.Name;
			this.txtUnitPrice.Text = this.m_TransportZone.UnitPrice.ToString();
			this.txtRemarks.Text = this.m_TransportZone.Remarks;
			this.chkFixedPrice.Checked = this.m_TransportZone.FixedPrice;
			// The grid is only shown when BOLibrary.UseVehicleType is set. It is sized to its
			// header plus every row, so it needs no scrollbar; with a 20-pixel header and three
			// 18-pixel rows it is 74 pixels high. Remarks move 4 pixels below it, and the control
			// grows to 30 pixels past the remarks.
			if (BOLibrary.UseVehicleType)
			{
				this.vehicleTypesList.Visible = true;
				this.lblRemarks.Top = this.txtRemarks.Top = (this.vehicleTypesList.Top + this.vehicleTypesList.Height) + 4;
				this.vehicleTypesList.BorderStyle = BorderStyle.Fixed3D;
				int gridHeight = this.vehicleTypesList.ColumnHeadersHeight;
				foreach (DataGridViewRow row in (IEnumerable)this.vehicleTypesList.Rows)
				{
					gridHeight += row.Height;
				}
				this.vehicleTypesList.Height = gridHeight;
				this.Height = ((this.txtRemarks.Top + this.txtRemarks.Height) + 30);
			}
		}

		public override void ControlToObject()
		{
			// Empty text gives 0; any other text goes to int.Parse, which throws FormatException
			// for text that is not an integer.
			int refNo = (this.txtRefNo.Text.Length == 0) ? 0 : int.Parse(this.txtRefNo.Text);
			this.m_TransportZone.RefNo = refNo;
			this.m_TransportZone.Name = this.txtName.Text;
			this.m_TransportZone.UnitPrice = this.txtUnitPrice.Text.Length == 0 ? (decimal)0 : decimal.Parse(this.txtUnitPrice.Text);
			this.m_TransportZone.Remarks = this.txtRemarks.Text;
            this.m_TransportZone.FixedPrice = this.chkFixedPrice.Checked;
			// The price links are re-synced from the grid on every change, not only when saving.
			this.MapVehicleTypesToZone();
		}

		private void ObjectChanged(object sender, EventArgs e)
		{
			if (base.IsLoaded)
			{
				this.ControlToObject();
				this.ParentForm.Text = this.ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
			}
		}

		/// <summary>
		/// Column order is relied on elsewhere: index 1 must be colUnitPrice, because
		/// CellValueChanged and DataError test for that index. The hidden colID carries the vehicle
		/// type ID used to match rows to links.
		/// </summary>
		private void PrepareGrid()
		{
			this.vehicleTypesList.AutoGenerateColumns = false;
			DataGridViewColumn column;
            column = new DataGridViewColumn();
			column.Name = "colVehicleTypeName";
			column.HeaderText = "VehicleType";
			column.DataPropertyName = "Name";
			DataGridViewTextBoxCell cell;
            cell = new DataGridViewTextBoxCell();
			column.CellTemplate = cell;
			column.Width = 100;
			column.ReadOnly = true;
			column.SortMode = DataGridViewColumnSortMode.Programmatic;
			column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.vehicleTypesList.Columns.Add(column);
			column = new DataGridViewColumn();
			column.Name = "colUnitPrice";
			column.HeaderText = "Price";
			column.DataPropertyName = "UnitPrice";
			column.Width = 70;
            cell = new DataGridViewTextBoxCell();
			// The style is set on the same cell object used as the template, so it still applies
			// after the template is assigned; 1234.5 shows as 1,234.50 under comma grouping.
			cell.Style.Format = "###,##0.00";
			column.CellTemplate = cell;
			cell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			this.vehicleTypesList.Columns.Add(column);
			column = new DataGridViewColumn();
			column.Name = "colID";
			column.HeaderText = "ID";
			column.DataPropertyName = "ID";
            cell = new DataGridViewTextBoxCell();
			column.CellTemplate = cell;
			column.Width = 50;
			column.ReadOnly = true;
			column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			column.Visible = false;
			this.vehicleTypesList.Columns.Add(column);
			column = new DataGridViewColumn();
			column.Name = "colVehicleTypeID";
			column.HeaderText = "colVehicleTypeID";
			column.DataPropertyName = "VehicleTypeID";
            cell = new DataGridViewTextBoxCell();
			column.CellTemplate = cell;
			// The hidden column is as narrow as it may be: Mono refuses a width under MinimumWidth, where .NET
			// takes MinimumWidth for it.
			column.Width = column.MinimumWidth;
			column.SortMode = DataGridViewColumnSortMode.Programmatic;
			column.Visible = false;
			this.vehicleTypesList.Columns.Add(column);
		}

		private void LoadVehicleTypes()
		{
            // The extra UnitPrice column starts empty (DBNull) for every vehicle type and is the
            // only editable grid column.
            this.m_colVehicleWeights = new GenericCollection("VehicleTypes");
			this.m_colVehicleWeights.Criteria = "RecordDeleted = 0";
			this.m_colVehicleWeights.OrderBy = "RefNo";
			this.m_colVehicleWeights.ReadCollection();
			this.m_colVehicleWeights.TableValue.Columns.Add(new DataColumn("UnitPrice", Type.GetType("System.Decimal")));
			this.vehicleTypesList.DataSource = this.m_colVehicleWeights.TableValue;
		}

		private void LoadTransportZonesVehicleTypes()
		{
			this.m_colTransportZonesVehicleTypes = new GenericCollection("TransportZonesVehicleTypes");
			this.m_colTransportZonesVehicleTypes.Criteria = "TransportZoneID = " + this.m_TransportZone.ID.ToString();
			this.m_colTransportZonesVehicleTypes.ReadCollection();
			// Copies into each row the price of the zone's non-deleted link for the same vehicle
			// type; if several match, the last one wins.
			foreach (DataGridViewRow row in (IEnumerable)this.vehicleTypesList.Rows)
			{
				int id = (int)row.Cells["colID"].Value;
				foreach (TransportZoneVehicleType type in this.m_colTransportZonesVehicleTypes)
				{
					if ((type.VehicleType.ID == id) && !type.IsDeleted)
					{
						row.Cells["colUnitPrice"].Value = type.UnitPrice;
					}
				}
			}
		}

		/// <summary>
		/// Matches each row to the first link with the same vehicle type, whether deleted or not.
		/// An empty price marks the link deleted; a value revives the link and sets its price. A
		/// row with no link and a price gets a new link, whose vehicle type is looked up under "k"
		/// plus the ID (ID 7 gives "k7"). A row with no link and no price is skipped.
		/// </summary>
		private void MapVehicleTypesToZone()
		{
			foreach (DataGridViewRow row in (IEnumerable)this.vehicleTypesList.Rows)
			{
				int id = (int)row.Cells["colID"].Value;
				bool found = false;
				foreach (TransportZoneVehicleType type in this.m_colTransportZonesVehicleTypes)
				{
					if (type.VehicleType.ID == id)
					{
						if (row.Cells["colUnitPrice"].Value == DBNull.Value)
						{
							type.IsDeleted = true;
						}
						else
						{
							type.IsDeleted = false;
							type.UnitPrice = Convert.ToDecimal(row.Cells["colUnitPrice"].Value);
						}
						found = true;
						break;
					}
				}
				if (!found) if (row.Cells["colUnitPrice"].Value != DBNull.Value)
                    {
						TransportZoneVehicleType newType = new TransportZoneVehicleType();
						newType.VehicleType = (VehicleType)this.m_colVehicleWeights["k" + id.ToString()];
						newType.TransportZone = this.m_TransportZone;
						newType.UnitPrice = Convert.ToDecimal(row.Cells["colUnitPrice"].Value);
						this.m_colTransportZonesVehicleTypes.Add(newType);
					}
			}
		}

		private void vehicleTypesList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Only edits to the price column count as changes to the zone.
			if (e.ColumnIndex == 1)
			{
				this.ObjectChanged(null, null); ;
			}
		}

		public override void UpdatePrices()
		{
			// The zone price's decimal places follow EDLibrary.DefaultCurrencyDecimals.
			this.txtUnitPrice.MaskedDecimalDigits = EDLibrary.DefaultCurrencyDecimals;
		}

		public override void UpdateLanguage()
		{
			this.tpGeneral.Text = Properties.Resources.General;
			this.lblRefNo.Text = Properties.Resources.RefNo;
			this.lblName.Text = Properties.Resources.Name;
			this.lblPrice.Text = Properties.Resources.Price;
			this.lblRemarks.Text = Properties.Resources.Remarks;
            this.vehicleTypesList.Columns["colVehicleTypeName"].HeaderText = Properties.Resources.VehicleType;
			this.vehicleTypesList.Columns["colUnitPrice"].HeaderText = Properties.Resources.UnitPrice;
			this.chkFixedPrice.Text = Properties.Resources.FixedPrice;
		}

		public override bool SaveObject()
		{
			// If the zone itself fails to save, no price links are written.
			if (!base.SaveObject()) return false;
			foreach (TransportZoneVehicleType type in this.m_colTransportZonesVehicleTypes)
			{
				// A link that is marked deleted or priced at 0 is deleted only if it was already
				// stored; a new one is dropped without being written.
				if (type.IsDeleted || (type.UnitPrice == 0M))
				{
					if (!type.IsNew)
					{
						type.Delete(true);
					}
				}
				else
				{
					// The zone is reassigned after the base save before each link is written.
					type.TransportZone = this.m_TransportZone;
					type.Write();
				}
			}
			return true;
		}

		private void vehicleTypesList_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Bad input in the price column is replaced by an empty value, which
			// MapVehicleTypesToZone treats as no price for that vehicle type.
			if (e.ColumnIndex == 1)
			{
				this.vehicleTypesList[e.ColumnIndex, e.RowIndex].Value = DBNull.Value;
				e.Cancel = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
        {
			DataGridViewCellStyle uie1;
			DataGridViewCellStyle uie2;
            this.tab = new TabControl();
            this.tpGeneral = new TabPage();
            this.txtUnitPrice = new InputTextBox();
            this.lblPrice = new Label();
            this.txtRemarks = new InputTextBox();
            this.txtName = new InputTextBox();
            this.txtRefNo = new InputTextBox();
            this.lblRemarks = new Label();
            this.lblRefNo = new Label();
            this.lblName = new Label();
            this.vehicleTypesList = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.chkFixedPrice = new System.Windows.Forms.CheckBox();
			uie1 = new DataGridViewCellStyle();
			uie1.BackColor = Color.GhostWhite;
			uie1.SelectionForeColor = Color.Black;
			uie2 = new DataGridViewCellStyle();
			uie2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			uie2.BackColor = SystemColors.Window;
			uie2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			uie2.ForeColor = SystemColors.ControlText;
			uie2.SelectionBackColor = Color.DodgerBlue;
			uie2.SelectionForeColor = Color.Black;
			uie2.WrapMode = DataGridViewTriState.False;
            this.tab.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((ISupportInitialize)this.vehicleTypesList).BeginInit();
            this.SuspendLayout();
            this.tab.Controls.Add(this.tpGeneral);
            this.tab.Dock = DockStyle.Fill;
            this.tab.Location = new Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new Size(0x184, 0xbf);
            this.tab.TabIndex = 0;
            this.tab.TabStop = false;
            this.tpGeneral.Controls.Add(this.chkFixedPrice);
            this.tpGeneral.Controls.Add(this.txtUnitPrice);
            this.tpGeneral.Controls.Add(this.lblPrice);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Controls.Add(this.vehicleTypesList);
            this.tpGeneral.Location = new Point(4, 0x16);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new Size(380, 165);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            this.txtUnitPrice.BackColor = Color.LightPink;
            this.txtUnitPrice.DisplayMask = null;
            this.txtUnitPrice.ErrorIconOnLeft = false;
            this.txtUnitPrice.Location = new Point(0x57, 0x34);
            this.txtUnitPrice.MaskColor = Color.Yellow;
            this.txtUnitPrice.Masked = Mask.Decimal;
            this.txtUnitPrice.MaskedDecimalDigits = 2;
            this.txtUnitPrice.Name = "txtUnitPrice";
            this.txtUnitPrice.Required = true;
            this.txtUnitPrice.Size = new Size(0x7c, 20);
            this.txtUnitPrice.TabIndex = 2;
            this.txtUnitPrice.TextAlign = HorizontalAlignment.Right;
            this.txtUnitPrice.TextChanged += new EventHandler(this.ObjectChanged);
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new Point(6, 0x37);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new Size(0x1f, 13);
            this.lblPrice.TabIndex = 0x4e;
            this.lblPrice.Text = "Price";
            this.txtRemarks.BackColor = SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new Point(0x57, 0x4b);
            this.txtRemarks.MaskColor = Color.Yellow;
            this.txtRemarks.Masked = Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new Size(0x112, 0x54);
            this.txtRemarks.TabIndex = 4;
            this.txtRemarks.TextChanged += new EventHandler(this.ObjectChanged);
            this.txtName.BackColor = Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new Point(0x57, 0x1d);
            this.txtName.MaskColor = Color.Yellow;
            this.txtName.Masked = Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new Size(0x112, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new EventHandler(this.ObjectChanged);
            this.txtRefNo.BackColor = Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new Point(0x57, 6);
            this.txtRefNo.MaskColor = Color.Yellow;
            this.txtRefNo.Masked = Mask.Integer;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new Size(0x7c, 20);
            this.txtRefNo.TabIndex = 0;
            this.txtRefNo.TextAlign = HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new EventHandler(this.ObjectChanged);
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new Point(6, 0x4e);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new Size(0x31, 13);
            this.lblRemarks.TabIndex = 0x45;
            this.lblRemarks.Text = "Remarks";
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new Point(6, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new Size(0x2c, 13);
            this.lblRefNo.TabIndex = 0x44;
            this.lblRefNo.Text = "Ref No.";
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(6, 0x20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(0x23, 13);
            this.lblName.TabIndex = 0x43;
            this.lblName.Text = "Name";
            this.vehicleTypesList.AllowUserToAddRows = false;
            this.vehicleTypesList.AllowUserToDeleteRows = false;
            this.vehicleTypesList.AlternatingRowsDefaultCellStyle = uie1;
            this.vehicleTypesList.CellBorderStyle = DataGridViewCellBorderStyle.SunkenVertical;
            this.vehicleTypesList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.vehicleTypesList.DefaultCellStyle = uie2;
            this.vehicleTypesList.EditMode = DataGridViewEditMode.EditOnEnter;
            this.vehicleTypesList.Location = new Point(0x57, 0x4b);
            this.vehicleTypesList.MultiSelect = false;
            this.vehicleTypesList.Name = "vehicleTypesList";
            this.vehicleTypesList.RowHeadersVisible = false;
            this.vehicleTypesList.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.vehicleTypesList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.vehicleTypesList.RowTemplate.DefaultCellStyle.NullValue = null;
			DataGridViewDataErrorEventHandler handler1 = new DataGridViewDataErrorEventHandler(this.vehicleTypesList_DataError);
            this.vehicleTypesList.RowTemplate.DefaultCellStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
            this.vehicleTypesList.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.vehicleTypesList.RowTemplate.Height = 0x12;
            this.vehicleTypesList.RowTemplate.Resizable = DataGridViewTriState.False;
            this.vehicleTypesList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.vehicleTypesList.Size = new Size(0x112, 0x5e);
            this.vehicleTypesList.TabIndex = 3;
            this.vehicleTypesList.Visible = false;
            DataGridViewCellEventHandler handler = new DataGridViewCellEventHandler(this.vehicleTypesList_CellValueChanged);
            this.vehicleTypesList.CellValueChanged += handler;
            this.vehicleTypesList.DataError += handler1;
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 5;
            this.chkFixedPrice.AutoSize = true;
            this.chkFixedPrice.Location = new Point(0xe9, 0x36);
            this.chkFixedPrice.Name = "chkFixedPrice";
            this.chkFixedPrice.Size = new Size(0x4d, 0x11);
            this.chkFixedPrice.TabIndex = 0x4f;
            this.chkFixedPrice.Text = "Fixed price";
            this.chkFixedPrice.UseVisualStyleBackColor = true;
            this.chkFixedPrice.CheckedChanged += new EventHandler(this.ObjectChanged);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            base.Controls.Add(this.tab);
            base.Name = "TransportZoneEditorControl";
            base.Size = new Size(0x184, 0xbf);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((ISupportInitialize)this.vehicleTypesList).EndInit();
            this.ResumeLayout(false);
        }

		// Fields

		private TransportZone m_TransportZone;
		/// <summary>
		/// Price links for this zone, including ones marked deleted and new ones not yet written.
		/// </summary>
		private GenericCollection m_colTransportZonesVehicleTypes;
		/// <summary>
		/// Vehicle types whose TableValue is the grid's data source, keyed by "k" plus the vehicle
		/// type ID.
		/// </summary>
		private GenericCollection m_colVehicleWeights;
		private TabControl tab;
		private TabPage tpGeneral;
		private InputTextBox txtRemarks;
		private InputTextBox txtName;
		private InputTextBox txtRefNo;
		private Label lblRemarks;
		private Label lblRefNo;
		private Label lblName;
		private InputTextBox txtUnitPrice;
		private Label lblPrice;
		protected DataGridView vehicleTypesList;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private CheckBox chkFixedPrice;
		private IContainer components = null;
	}
}
