/*
 * Shows and edits the vehicle part of a weighing order: the vehicle or card, the driver, the
 * weighing type and, in waste-management departments, painted and clean tares, supplier weights
 * and impurities. Setting Order is the entry point. It detaches the change handlers, loads the
 * weighing types, fills the controls through ObjectToControl and then reattaches the handlers, so
 * that only later edits flow back into the order. The handlers write edits straight into the
 * shared Order and raise ObjectChanged, WeighingTypeChanged, WeightsChanged or WeightRequest for
 * the host form. Plate reading builds a camera list once from config files, keeps the cameras
 * whose scale carries weight, and puts the read plate into the vehicle selector.
 */
namespace TelreTia.Common.Editors
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Threading;
	using System.Data;
	using System.Data.OleDb;
	using System.Windows.Forms;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Text;
	using System.Diagnostics.CodeAnalysis;

    using TelreTia.Common.BusinessObjects;
    using TelreTia.Common.DBEngine;
    using TelreTia.Common.UIControls;
    using TelreTia.Common.RemoteOrders;


	/// <summary>
	/// Most members read m_Order without a null check, so Order must be set before the control
	/// takes input. Of the shown handlers, only pnlVehicle_MouseClick tests it for null.
	/// </summary>
	public class OrderVehicle : UserControl, IUICustomize
	{
		#region Declarations

		/// <summary>
		/// Holds the weighing types read by LoadProjectTypes. It stays null until LoadProjectTypes
		/// runs with UseWeighingType on, and ProjectTypeValueChanged reads from it.
		/// </summary>
		private GenericCollection		colProjectTypes;
		private Panel pnlVehicle;
		private PictureBox picVehicleGroup;
		private TelreTia.Common.UIControls.InputTextBox txtVehicleGroup;
		private Label lblVehicleGroup;
		private TelreTia.Common.UIControls.InputTextBox txtRegNo;
		private Label lblVehicleRegNo;
		private TelreTia.Common.UIControls.InputTextBox txtName;
		private Label lblVehicleName;
		/// <summary>
		/// Picks a vehicle or a card. vehicleQuickSelector_TextChanged switches its object type,
		/// filter columns and criteria as the operator types.
		/// </summary>
		private QuickSelectorControl vehicleQuickSelector;
		private Label lblVehicle;
		private TelreTia.Common.UIControls.ACComboBox cmbDriver;
		private Label lblCard;
		private TelreTia.Common.UIControls.ACComboBox cmbProjectType;
		private Label lblType;
		private ContextMenuStrip cmVehicle;
		private ToolStripMenuItem tsmiAdd;
		private ToolStripMenuItem tsmiEdit;
		private ToolStripMenuItem tsmiSelect;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem clearAllToolStripMenuItem;
		private ToolStripMenuItem clearVehicleToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem tsmiMediaScan;
		private ToolStripMenuItem tsmiMediaView;
		private ToolStripMenuItem tsmiMediaAdd;
		private Label lblTaraPaintedMU;
		/// <summary>
		/// In waste management this box holds the painted tare as a weight. In other departments
		/// ObjectToControl turns it into a read-only text box that shows the vehicle owner.
		/// </summary>
		private TelreTia.Common.UIControls.InputTextBox txtTaraPainted;
		private Label lblTaraPainted;
		/// <summary>
		/// Holds the net supplier weight in waste management. For remote orders read by
		/// ObjectToControl it is reused as a read-only text box labelled Mobile.
		/// </summary>
		private TelreTia.Common.UIControls.InputTextBox txtNetSupplier;
		private Label lblNetSupplier;
		/// <summary>
		/// Holds the derived gross supplier weight and has no handler of its own. For remote orders
		/// it is reused as a read-only text box labelled Email.
		/// </summary>
		private TelreTia.Common.UIControls.InputTextBox txtGrossSupplier;
		private Label lblGrossSupplier;
		private Label lblNetSupplierMU;
		private Label lblGrossSupplierMU;
		private PictureBox pbScan;
		private Label lblImpuritiesQuantityMU;
		private TelreTia.Common.UIControls.InputTextBox txtImpuritiesQuantity;
		private Label lblImpuritiesPercentMU;
		private TelreTia.Common.UIControls.InputTextBox txtImpuritiesPercent;
		private Label lblImpuritiesPercent;
		private Label lblTareCleanMU;
		private TelreTia.Common.UIControls.InputTextBox txtTareClean;
		private Label lblTareClean;
		/// <summary>
		/// Lists the scales when more than one camera matches. GetNumberPlateANPR rebuilds its
		/// items on each such read.
		/// </summary>
		private ContextMenuStrip cmScales;

		#endregion

		#region Public Interface

        /// <summary>
        /// Raised after a vehicle change is shown, and on Shift+Enter for a vehicle that uses fast
        /// tare on this department.
        /// </summary>
        public event EventHandler ObjectChanged;
		/// <summary>
		/// Raised with null event arguments when the weighing type changes, or when leaving the
		/// type box clears the tare.
		/// </summary>
		public event EventHandler WeighingTypeChanged;
		/// <summary>
		/// Raised after each painted tare, clean tare or net supplier edit, including edits whose
		/// text failed to parse.
		/// </summary>
		public event EventHandler WeightsChanged;
		/// <summary>
		/// Raised from an Enter in the empty clean tare box. Its sender is that text box, not this
		/// control.
		/// </summary>
		public event EventHandler WeightRequest;
				
		/// <summary>
		/// InitializeComponent sets the selector to exclude trailers. The Order setter resets that
		/// criteria from EDLibrary.UseContainers.
		/// </summary>
		public OrderVehicle()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Null until Order is first set. Each set replaces it completely.
		/// </summary>
		private Order m_Order = null;
		public Order Order
		{
			get { return m_Order; }
			// Event handlers are detached before the controls are filled and reattached
			// afterwards. Without this, setting the selector, the type combo and the driver from
			// the order would write back into the order and raise VehicleChanged and
			// WeighingTypeChanged. UpdateMU runs first so the decimal digits are in place before
			// any weight is written as text.
			set
			{
				m_Order = value;
				UpdateMU();
				cmbDriver.SelectedIndexChanged -= new EventHandler(cmbDriver_SelectedIndexChanged);
				vehicleQuickSelector.SelectedObjectChanged -= new EventHandler(VehicleChanged);
				cmbProjectType.SelectedValueChanged -= new EventHandler(ProjectTypeValueChanged);
				vehicleQuickSelector.ParentObject = m_Order.Department.Company;
				// On an open order, a vehicle that is not valid for the order's department is
				// dropped with a warning before any control is filled. Closed orders keep their
				// vehicle.
				if (m_Order.Status == OrderStatuses.Open && !m_Order.Vehicle.IsValidOnDepartment(m_Order.Department))
				{
					MessageBox.Show(m_Order.Vehicle.ToString() + " - " + Properties.Resources.InvalidSelectionOnDepartment, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					m_Order.Vehicle = null;
					vehicleQuickSelector.SelectedObject = null;
				}
				LoadProjectTypes();
				ObjectToControl();
				vehicleQuickSelector.SelectedObjectChanged += new EventHandler(VehicleChanged);
				cmbProjectType.SelectedValueChanged += new EventHandler(ProjectTypeValueChanged);
				cmbDriver.SelectedIndexChanged += new EventHandler(cmbDriver_SelectedIndexChanged);
                // Trailers are excluded from the lookup unless containers are in use.
                vehicleQuickSelector.Criteria = EDLibrary.UseContainers ? string.Empty : "IsTrailer = 0";
				// Failures while reading camera files are ignored. The camera list has already
				// been created by then, so cameras added before the failure stay, and the files
				// are not read again.
				try { InitializeANPR(); }
				catch { }
			}
		}

		/// <summary>
		/// Set only when the selector returns a Card. VehicleChanged clears it when a vehicle or
		/// nothing is picked.
		/// </summary>
		private Card m_Card = null;
		public Card Card { get { return m_Card; } }

		/// <summary>
		/// Removing and then adding the handler leaves exactly one subscription before ClearData.
		/// If clearing raises SelectedObjectChanged, VehicleChanged runs and resets the order.
		/// </summary>
		public void ClearForm()
		{
			vehicleQuickSelector.SelectedObjectChanged -= new EventHandler(VehicleChanged);
			vehicleQuickSelector.SelectedObjectChanged += new EventHandler(VehicleChanged);
			vehicleQuickSelector.ClearData();
		}

		/// <summary>
		/// Copies the order into the controls. It runs from the Order setter and at the end of
		/// VehicleChanged, and in both places the selector handler is detached, so setting
		/// SelectedObject here does not re-enter. LoadDrivers, called first, can itself write the
		/// driver into the order.
		/// </summary>
		private void ObjectToControl()
		{
			LoadDrivers();
			vehicleQuickSelector.SelectedObject = m_Order.Vehicle;
			// The order's stored registration number comes first, and the vehicle details are
			// appended after it.
			txtRegNo.Text = m_Order.VehicleRegNo;
			// Example text: "AB12CD - 2015 - RED - MAKE - MODEL". A year of "0" or empty is left
			// out.
			if (m_Order.Vehicle.Year != "0" && m_Order.Vehicle.Year != "") txtRegNo.Text += " - " + m_Order.Vehicle.Year;
			if (m_Order.Vehicle.Color != string.Empty) txtRegNo.Text += " - " + m_Order.Vehicle.Color;
			if (m_Order.Vehicle.Make != string.Empty) txtRegNo.Text += " - " + m_Order.Vehicle.Make;
			if (m_Order.Vehicle.Model != string.Empty) txtRegNo.Text += " - " + m_Order.Vehicle.Model;
			// The card number is shown only for positive values. int.MinValue, set when no card is
			// chosen, hides it.
			lblCard.Text = (m_Order.CardRefNo > 0) ? m_Order.CardRefNo.ToString() + (m_Order.ANPR ? " ANPR" : string.Empty) : string.Empty;
			// LoadDrivers has just cleared the list, so the order's own driver is added back when
			// the vehicle no longer lists it.
			if (!cmbDriver.Items.Contains(m_Order.VehicleDriver) && !string.IsNullOrEmpty(m_Order.VehicleDriver)) cmbDriver.Items.Add(m_Order.VehicleDriver);
			// With an InvoiceRef, the driver text is left to the remote order branch below.
			if (String.IsNullOrEmpty(m_Order.InvoiceRef)) cmbDriver.Text = (m_Order.VehicleDriver.Length > 0) ? m_Order.VehicleDriver : "";
			// The group name is followed by the vehicle type in parentheses, but only when the
			// order's weight record holds a saved type.
			txtVehicleGroup.Text = m_Order.Vehicle.VehicleGroup.Name;
			if (!m_Order.VehicleWeight.VehicleType.IsNew) txtVehicleGroup.Text += "   (" + m_Order.VehicleWeight.VehicleType.ToString() + ")";
			picVehicleGroup.Image = EDLibrary.ItemIcon(Properties.Resources.ICOVehicleGroup.ToBitmap(), m_Order.Vehicle.VehicleGroup.RGB);
			// Outside the Order setter the type handler is attached. A different value set here
			// therefore writes the type back to the order and raises WeighingTypeChanged.
			cmbProjectType.SelectedValue = m_Order.ProjectType.ID;
			lblVehicle.BackColor = lblType.BackColor = (m_Order.ProjectType.RGB == Color.FromArgb(0)) ? SystemColors.GradientActiveCaption : m_Order.ProjectType.RGB;
			// The type label and combo are shown only when weighing types are in use.
			lblType.Visible = cmbProjectType.Visible = EDLibrary.UseWeighingType;
			// These supplier and impurity fields are shown, and painted tare is required, only
			// when the current department is waste management. The branch below tests the order's
			// department instead.
			lblTaraPaintedMU.Visible = 
			lblGrossSupplierMU.Visible = lblGrossSupplier.Visible = txtGrossSupplier.Visible =
			lblNetSupplierMU.Visible = lblNetSupplier.Visible = txtNetSupplier.Visible =
			lblTareCleanMU.Visible = lblTareClean.Visible = txtTareClean.Visible = 
			lblImpuritiesPercent.Visible = lblImpuritiesPercentMU.Visible = txtImpuritiesPercent.Visible =
			lblImpuritiesQuantityMU.Visible = txtImpuritiesQuantity.Visible = 
				txtTaraPainted.Required = BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.WasteManagement;
			if (m_Order.Department.SpecialType == SpecialTypes.WasteManagement)
			{
				// A zero tare on the order is filled from the vehicle. The box stays blank when
				// the vehicle has no tare either.
				if (m_Order.TarePainted == decimal.Zero)
				{
					// Setting this text runs txtTaraPainted_TextChanged. That handler parses the
					// shown value back into the default unit and stores it in both the order and
					// the vehicle.
					txtTaraPainted.Text = (m_Order.Vehicle.TarePainted > decimal.Zero) ? BOLibrary.WeightFromDefaultMU(m_Order.Vehicle.TarePainted).ToString() : string.Empty;
					// The order's tare is kept equal to the vehicle's, so that the net supplier
					// value below is computed against the same tare.
					m_Order.TarePainted = m_Order.Vehicle.TarePainted;
				}
				else txtTaraPainted.Text = BOLibrary.WeightFromDefaultMU(m_Order.TarePainted).ToString();
				// This flag stops the supplier and clean tare TextChanged handlers from stamping
				// the current time and user while values are only being loaded. It is cleared
				// again below. Setting txtTaraPainted above is outside the flag, and its handler
				// still writes the tare back to the order and vehicle.
				m_DontTriggerChangeEvents = true;
				if (m_Order.GrossSupplier != decimal.Zero)
				{
					txtGrossSupplier.Text = BOLibrary.WeightFromDefaultMU(m_Order.GrossSupplier).ToString();
					// Net supplier is derived rather than stored: gross 25000 minus painted tare
					// 8000 shows 17000.
					txtNetSupplier.Text = BOLibrary.WeightFromDefaultMU(m_Order.GrossSupplier - m_Order.TarePainted).ToString();
				}
				else txtGrossSupplier.Text = txtNetSupplier.Text = string.Empty;
				if (m_Order.TareClean != decimal.Zero) txtTareClean.Text = BOLibrary.WeightFromDefaultMU(m_Order.TareClean).ToString();
				m_DontTriggerChangeEvents = false;
				// The tare, clean tare and net supplier boxes accept input only for a saved
				// vehicle.
				txtTareClean.Enabled = 
				txtTaraPainted.Enabled = 
				txtNetSupplier.Enabled = !m_Order.Vehicle.IsNew;
				// In legal-for-trade mode the clean tare box is read-only.
				txtTareClean.ReadOnly = EDLibrary.LegalForTrade;
				// The weighing type is locked once the first line has its first weight. Lines must
				// hold at least one line here.
				cmbProjectType.Enabled = m_Order.Lines[0].S1_Weight == decimal.Zero;
				// The selector is widened to 120 in waste management.
				vehicleQuickSelector.Width = 120;
			}
			else
			{
				// Outside waste management the tare box is reused to show the owner as read-only
				// uppercase text, and it is skipped by Tab.
				txtTaraPainted.Masked = Mask.UpperCase;
				txtTaraPainted.TextAlign = HorizontalAlignment.Left;
				txtTaraPainted.ReadOnly = true;
				txtTaraPainted.TabStop = false;
				// This assignment still runs txtTaraPainted_TextChanged. An owner name that does
				// not parse as a decimal leaves the order's tare unchanged, and WeightsChanged is
				// still raised.
				txtTaraPainted.Text = m_Order.Vehicle.Owner.ToString();
				txtTaraPainted.Width = txtRegNo.Width;
				// For this remote order type, InvoiceRef is split on ';'. Field 0 is the driver,
				// field 1 goes to the box labelled Mobile and field 2 to the one labelled Email
				// (see UpdateLanguage). A missing field 1 or 2 leaves its box empty.
				if (EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is RemoteOrderCallerenXML && !String.IsNullOrEmpty(m_Order.InvoiceRef))
				{
					string[] words = m_Order.InvoiceRef.Split(';');
					if (words.Length > 0)
					{
						cmbDriver.Text = words[0];
						// With the driver taken from the remote order, the combo becomes a plain
						// disabled box so that the driver cannot be changed here.
						cmbDriver.DropDownStyle = ComboBoxStyle.Simple;
						cmbDriver.Enabled = false;
						lblNetSupplier.Visible = txtNetSupplier.Visible = true;
						txtNetSupplier.Masked = Mask.UpperCase;
						txtNetSupplier.TextAlign = HorizontalAlignment.Left;
						txtNetSupplier.ReadOnly = true;
						txtNetSupplier.TabStop = false;
						txtNetSupplier.Width = txtRegNo.Width;
						// Setting this text runs txtNetSupplier_TextChanged with the loading flag
						// off. That stamps the gross supplier time and user, and an empty field
						// also zeroes GrossSupplier.
						txtNetSupplier.Text = (words.Length > 1) ? words[1] : string.Empty;
						lblGrossSupplier.Visible = txtGrossSupplier.Visible = true;
						txtGrossSupplier.Masked = Mask.UpperCase;
						txtGrossSupplier.TextAlign = HorizontalAlignment.Left;
						txtGrossSupplier.ReadOnly = true;
						txtGrossSupplier.TabStop = false;
						txtGrossSupplier.Width = txtRegNo.Width;
						txtGrossSupplier.Text = (words.Length > 2) ? words[2] : string.Empty;
					}
				}
			}
			// MediaEnabled queries the database, so this refresh costs one lookup each time the
			// form is filled.
			pbScan.Visible = MediaEnabled;
		}

		/// <summary>
		/// Runs when the selector picks a Vehicle, a Card, or nothing. The handler detaches itself
		/// first, so setting SelectedObject inside it does not re-enter. Choosing a vehicle or
		/// clearing resets CardRefNo to int.MinValue, which hides the card label, and sets
		/// TarePainted to zero, so ObjectToControl takes the tare again from the new vehicle.
		/// </summary>
		private void VehicleChanged(object sender, EventArgs e)
		{
			vehicleQuickSelector.SelectedObjectChanged -= new EventHandler(VehicleChanged);
			try
			{
				if (vehicleQuickSelector.SelectedObject == null | vehicleQuickSelector.SelectedObject is Vehicle)
				{
					m_Card = null;
					// A null selection leaves the order with no vehicle.
					m_Order.Vehicle = (Vehicle) vehicleQuickSelector.SelectedObject;
					m_Order.CardRefNo = int.MinValue;
					m_Order.TarePainted = decimal.Zero;
				}
				else
				{
					m_Card = (Card) vehicleQuickSelector.SelectedObject;
					// The card supplies both the vehicle and the reference number, and
					// ObjectToControl shows that number in the card label.
					m_Order.Vehicle = m_Card.Vehicle;
					m_Order.CardRefNo = m_Card.RefNo;
					// Card remarks are appended to Notes2, with a line break only when Notes2
					// already has text.
					if (EDLibrary.UseRemarksFromCards) m_Order.Notes2 += (String.IsNullOrEmpty(m_Order.Notes2) ? string.Empty : "\r\n") + m_Card.Remarks;
				}
				// A new, empty vehicle is not checked against the department.
				if (m_Order.Status == OrderStatuses.Open && !m_Order.Vehicle.IsNew && !m_Order.Vehicle.IsValidOnDepartment(m_Order.Department))
				{
					MessageBox.Show(m_Order.Vehicle.ToString() + " - " + Properties.Resources.InvalidSelectionOnDepartment, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					m_Order.Vehicle = null;
					vehicleQuickSelector.SelectedObject = null;
					// The early return skips the reattach at the end of the method, so the handler
					// is reattached here. ObjectToControl and ObjectChanged are not run on this
					// path.
					vehicleQuickSelector.SelectedObjectChanged += new EventHandler(VehicleChanged);
					return;
				}
				// Clearing the driver selection fires the attached SelectedIndexChanged handler,
				// which copies the now-empty combo text into VehicleDriver.
				if (m_Order.Vehicle.IsNew) cmbDriver.SelectedIndex = -1;
				if (EDLibrary.PopupClientRemarks)
				{
					// The popup is first cleared with null. In the weighing system it then shows
					// the client remarks only. Elsewhere it shows the vehicle remarks followed by
					// a blank line, then the client remarks.
					EDLibrary.DisplayInfoPopup(null);
					if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
						EDLibrary.DisplayInfoPopup(String.IsNullOrEmpty(m_Order.Client.Remarks) ? string.Empty : m_Order.Client.Remarks);
					else
						EDLibrary.DisplayInfoPopup((string.IsNullOrEmpty(m_Order.Vehicle.Remarks) ? string.Empty : m_Order.Vehicle.Remarks + "\r\n\r\n") + m_Order.Client.Remarks);
				}
				// With VehicleOwnerAsHauler on, the haulier follows the vehicle owner and is
				// cleared when nothing is selected. With the option off, the haulier is left
				// alone.
				if (BOLibrary.VehicleOwnerAsHauler && vehicleQuickSelector.SelectedObject != null)
					m_Order.Haulier = m_Order.Vehicle.Owner;
				else if (BOLibrary.VehicleOwnerAsHauler && vehicleQuickSelector.SelectedObject == null)
					m_Order.Haulier = null;
			}
			catch (ArgumentOutOfRangeException) 
			{
				// An ArgumentOutOfRangeException from any step above clears the selection and
				// warns the user. The method then carries on to refresh the controls.
				vehicleQuickSelector.SelectedObject = null;
				MessageBox.Show(Properties.Resources.InvalidSelectionCheckSchedule, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			ObjectToControl();
			if (ObjectChanged != null) ObjectChanged(this, new EventArgs());
			// Removing a delegate that is not subscribed does nothing, so remove-then-add leaves
			// exactly one subscription whichever path ran above.
			vehicleQuickSelector.SelectedObjectChanged -= new System.EventHandler(this.VehicleChanged);
			vehicleQuickSelector.SelectedObjectChanged += new EventHandler(VehicleChanged);
		}

		/// <summary>
		/// Attached only after the Order setter has loaded the types, so only later changes reach
		/// it.
		/// </summary>
		private void ProjectTypeValueChanged(object sender, EventArgs e)
		{
			// The collection is keyed "k" plus the ID. For example, ID 7 is looked up as "k7".
			m_Order.ProjectType = cmbProjectType.SelectedValue == null ? null : colProjectTypes["k" + cmbProjectType.SelectedValue.ToString()] as ProjectType;
			// An RGB of ARGB 0 means no colour, and the default caption colour is used.
			lblVehicle.BackColor = lblType.BackColor = (m_Order.ProjectType.RGB == Color.FromArgb(0)) ? SystemColors.GradientActiveCaption : m_Order.ProjectType.RGB;
			// Clearing the tare text runs txtTaraPainted_TextChanged, which stores a zero tare in
			// the order and the vehicle and raises WeightsChanged.
			if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.WasteManagement && m_Order.ProjectType.IgnoreTare) txtTaraPainted.Text = string.Empty;
			// In waste management with IgnoreTare, the tare, gross and clean tare boxes are left
			// out of the tab order.
			txtTaraPainted.TabStop = txtGrossSupplier.TabStop = txtTareClean.TabStop = BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.WasteManagement || !m_Order.ProjectType.IgnoreTare;
			if (WeighingTypeChanged != null) WeighingTypeChanged(this, null);
		}

		private void cmbProjectType_Leave(object sender, EventArgs e)
		{
			// Leaving the combo applies the IgnoreTare rule again: the tare is cleared,
			// WeighingTypeChanged is raised, and the tab stops are set as in
			// ProjectTypeValueChanged.
			if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.WasteManagement && m_Order.ProjectType.IgnoreTare)
			{
				txtTaraPainted.Text = string.Empty;
				if (WeighingTypeChanged != null) WeighingTypeChanged(this, null);
			}
			txtTaraPainted.TabStop = txtGrossSupplier.TabStop = txtTareClean.TabStop = BOLibrary.CurrentDepartment.SpecialType != SpecialTypes.WasteManagement || !m_Order.ProjectType.IgnoreTare;
		}

		public event MessageEventHandler ShowMessage;

		/// <summary>
		/// Sets every caption from resources, picking some of them by application and department so
		/// that they match how ObjectToControl uses the reused boxes.
		/// </summary>
		public void UpdateLanguage()
		{
			// A Text set on the control overrides the default caption.
			lblVehicle.Text= string.IsNullOrEmpty(Text) ? Properties.Resources.Vehicle : Text;
			// In the weighing system, distribution departments get the plate caption and other
			// departments the vehicle number caption. Other applications get the registration
			// caption.
			if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
			{
				if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Distribution)
					lblVehicleRegNo.Text = Properties.Resources.LicensePlateNo;
				else
					lblVehicleRegNo.Text = Properties.Resources.VehicleNo;
			}
			else
				lblVehicleRegNo.Text = Properties.Resources.RegNo;
			lblVehicleName.Text = Properties.Resources.DriverName;
			lblVehicleGroup.Text = Properties.Resources.VehicleGroup;
			lblType.Text = Properties.Resources.Type;
			// Outside waste management the tare box shows the owner, so its label says Owner.
			lblTaraPainted.Text = (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.WasteManagement) ? Properties.Resources.TarePainted : Properties.Resources.Owner;
			if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.WasteManagement)
			{
				lblGrossSupplier.Text = Properties.Resources.GrossSupplier;
				lblNetSupplier.Text = Properties.Resources.NetSupplier;
				lblTareClean.Text = Properties.Resources.TareClean;
				lblImpuritiesPercent.Text = Properties.Resources.Impurities;
			}
			else
			{
				// These captions match the remote order fields that ObjectToControl writes into
				// the net and gross boxes.
				lblNetSupplier.Text = Properties.Resources.Mobile;
				lblGrossSupplier.Text = Properties.Resources.Email;
			}
			tsmiSelect.Text = Properties.Resources.Select;
			tsmiAdd.Text = Properties.Resources.Add;
			tsmiEdit.Text = Properties.Resources.Modify;
			clearVehicleToolStripMenuItem.Text = Properties.Resources.Clear;
			clearAllToolStripMenuItem.Text = Properties.Resources.NewWeighing;
			tsmiMediaAdd.Text = Properties.Resources.AddAttachment;
			tsmiMediaScan.Text = Properties.Resources.AddScannedDocument;
			tsmiMediaView.Text = Properties.Resources.ViewAttachments;
		}

		/// <summary>
		/// Sets the decimal digits of every weight box from the default unit and labels each one
		/// with the current unit symbol. For example, a symbol of "kg" shows "[kg]". The impurities
		/// percent label keeps its "[%]".
		/// </summary>
		public void UpdateMU()
		{
			txtTaraPainted.MaskedDecimalDigits = txtGrossSupplier.MaskedDecimalDigits = txtNetSupplier.MaskedDecimalDigits =
				txtTareClean.MaskedDecimalDigits = txtImpuritiesQuantity.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
			lblTaraPaintedMU.Text = lblGrossSupplierMU.Text = lblNetSupplierMU.Text =
				lblTareCleanMU.Text = lblImpuritiesQuantityMU.Text = "[" + BOLibrary.CurrentMU.Symbol + "]";
		}

		public void UpdatePrices()
		{
		}
		
		public void UpdateSecurity()
		{
		}

		/// <summary>
		/// Passing true disables the selector, driver, type, tare, net supplier and clean tare
		/// boxes, and false enables them. The gross supplier box is not touched, and a later
		/// ObjectToControl sets some of these Enabled flags again.
		/// </summary>
		internal void DisableInputControls(bool disabled)
		{
			vehicleQuickSelector.Enabled = cmbDriver.Enabled = cmbProjectType.Enabled =
				txtTaraPainted.Enabled = txtNetSupplier.Enabled = txtTareClean.Enabled = !disabled;
		}

		private void LoadDrivers()
		{
			// Vehicle.Name holds the drivers separated by commas. For example "A, B" gives two
			// trimmed entries, and empty entries are skipped. A single driver is selected and
			// written to the order, except on closed orders.
			string[] driversArray = m_Order.Vehicle.Name.Split(',');
			cmbDriver.SelectedIndex = -1;
			cmbDriver.Items.Clear();
			foreach (string driver in driversArray)
				if (driver.Length > 0)
				{
					cmbDriver.Items.Add(driver.Trim());
				}
			if (m_Order.Status != OrderStatuses.Closed && cmbDriver.Items.Count == 1)
			{
				cmbDriver.SelectedIndex = 0;
				// The driver is written to the order directly, because the SelectedIndexChanged
				// handler is detached while the Order setter runs.
				m_Order.VehicleDriver = cmbDriver.Items[0].ToString();
			}
		}

		private void cmbDriver_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Text is used, which after a selection equals the chosen item.
			m_Order.VehicleDriver = cmbDriver.Text;
		}

		private void cmbDriver_AddNewItem(object sender, EventArgs e)
		{
			// Only a saved vehicle can be opened in the vehicle editor. Afterwards the drivers are
			// reloaded from its possibly changed Name.
			if (!m_Order.Vehicle.IsNew)
			{
				Editor.EditObject(Editors.Vehicles, m_Order.Vehicle, ParentForm);
				LoadDrivers();
			}
		}

		private void vehicleQuickSelector_TextChanged(object sender, EventArgs e)
		{
			// With cameras configured, KeyPressDisabled follows whether the selector is empty. An
			// Enter on the empty box then reaches ProcessCmdKey and starts a plate read.
			if (EDLibrary.ANPRCameras != null && EDLibrary.ANPRCameras.Count > 0)
				vehicleQuickSelector.KeyPressDisabled = (vehicleQuickSelector.Text.Length == 0);
			// The branches are checked in order, so waste management wins over a leading dot. Text
			// such as ".15" switches the selector to cards searched by reference number. Otherwise
			// vehicles are searched by reference number only, or by reference number, registration
			// and name with the trailer criteria.
			if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.WasteManagement)
			{
				vehicleQuickSelector.ObjectType = Editors.Vehicles;
				vehicleQuickSelector.QuickFilterColumns = "RegNo:string";
				vehicleQuickSelector.Criteria = string.Empty;
			}
			else if (vehicleQuickSelector.Text.StartsWith("."))
            {
                vehicleQuickSelector.ObjectType = Editors.CardsView;
                vehicleQuickSelector.QuickFilterColumns = "RefNo:int";
                vehicleQuickSelector.Criteria = string.Empty;
            }
            else if (BOLibrary.LimitSearchToRefNo)
            {
                vehicleQuickSelector.ObjectType = Editors.Vehicles;
                vehicleQuickSelector.QuickFilterColumns = "RefNo:int";
                vehicleQuickSelector.Criteria = string.Empty;
            }
			else
            {
				vehicleQuickSelector.ObjectType = Editors.Vehicles;
                vehicleQuickSelector.QuickFilterColumns = "RefNo:int,RegNo:string,Name:string";
                vehicleQuickSelector.Criteria = EDLibrary.UseContainers ? string.Empty : "IsTrailer = 0";
			}
			pbScan.Visible = MediaEnabled;
		}

		private void vehicleQuickSelector_Validated(object sender, EventArgs e)
		{
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Reads the non-deleted weighing types again each time Order is set. Binding runs while
		/// ProjectTypeValueChanged is detached, so the binding's own selection does not overwrite
		/// the order's type. With weighing types off, nothing is read or bound.
		/// </summary>
		private void LoadProjectTypes()
		{
			if (!EDLibrary.UseWeighingType) return;
			this.colProjectTypes = new GenericCollection("QuickProjectTypes"); 
			colProjectTypes.Criteria = "RecordDeleted = 0";
			colProjectTypes.ReadCollection();
			cmbProjectType.DataSource = colProjectTypes.TableValue;
			cmbProjectType.DisplayMember = "QuickDescription";
			cmbProjectType.ValueMember = "ID";
		}

        internal void ShowProjectTypes()
        {
            // The list is opened with nothing selected, but only when the combo is shown and has
            // items.
            if (cmbProjectType.Visible && cmbProjectType.Items.Count > 0)
            {
                cmbProjectType.DroppedDown = true;
                cmbProjectType.SelectedIndex = -1;
            }
        }

		#endregion

		private void pbScan_Click(object sender, EventArgs e)
		{
			// After the media selector closes, the icon is shown or hidden again to reflect
			// attachments added or removed in it.
			Selector.ShowSelector(Editors.Media, null, null, true, false, true, "RelateType = 'Vehicle' AND RelateID = " + m_Order.Vehicle.ID);
			pbScan.Visible = MediaEnabled;
		}

		private void pnlVehicle_MouseClick(object sender, MouseEventArgs e)
		{
			// Both the panel and the caption label are wired here. Both sit at 0,0 in this
			// control, so the click coordinates can be used as they are. Any click updates which
			// items are enabled, but only a right click opens the menu.
			if (m_Order != null)
			{
				// Select and Add are blocked on closed orders. Edit and Clear also need a saved
				// vehicle, and adding media needs a saved vehicle whatever the status.
				tsmiSelect.Enabled = tsmiAdd.Enabled = m_Order.Status != OrderStatuses.Closed;
				tsmiEdit.Enabled = clearVehicleToolStripMenuItem.Enabled = m_Order.Status != OrderStatuses.Closed && !m_Order.Vehicle.IsNew;
				tsmiMediaAdd.Enabled = tsmiMediaScan.Enabled = !m_Order.Vehicle.IsNew;
				tsmiMediaView.Enabled = MediaEnabled;
				if (e.Button == MouseButtons.Right) cmVehicle.Show(this, e.X, e.Y);
			}
		}

        private void tsmiAdd_Click(object sender, EventArgs e)
        {
            vehicleQuickSelector.AddFromContextMenu();
        }

        private void tsmiEdit_Click(object sender, EventArgs e)
        {
			vehicleQuickSelector.EditFromContectMenu();
        }

		private void addToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A confirmed save marks attachments as in use, which lets MediaEnabled run its query
			// and show the icon.
			FileSaver fs = new FileSaver(m_Order, m_Order.Vehicle);
			DialogResult dr = fs.ShowDialog();
			if (dr == DialogResult.OK)
			{
				EDLibrary.AttachmentsUsed = true;
				pbScan.Visible = MediaEnabled;
			}
		}

		private void addScanToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TelreTia.Common.Scanners.Scanner scanner = new TelreTia.Common.Scanners.Scanner();
			// The SDK is unloaded before it is loaded, so each click starts from an unloaded
			// state. If loading fails, nothing is shown.
			scanner.UnLoadSdk();
			if (scanner.LoadSDK())
			{
				if (scanner.GetScannerName() != string.Empty)
				{
					// The scan is tied to the vehicle through the order's registration number, and
					// the form opens at fixed bounds.
					TelreTia.Common.Scanners.ScannerForm f = new TelreTia.Common.Scanners.ScannerForm("Vehicle", Order.VehicleRegNo);
					Point p = new Point(500, 100);
					f.BoundsEx = new Rectangle(p, new Size(465, 282));
					DialogResult dr = f.ShowDialog(this);
					if (dr == DialogResult.OK)
					{
						EDLibrary.AttachmentsUsed = true;
						pbScan.Visible = MediaEnabled;
					}
				}
				else
				{
					MessageBox.Show("Scanner not found!", "Scanner", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
				}
			}
		}

		private void viewMediaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Uses the same vehicle filter as the scan icon but does not refresh the icon
			// afterwards.
			Selector.ShowSelector(Editors.Media, null, null, true, false, true, "RelateType = 'Vehicle' AND RelateID = " + m_Order.Vehicle.ID);
		}

		private void tsmiSelect_Click(object sender, EventArgs e)
		{
			vehicleQuickSelector.SelectFromContextMenu();
			pbScan.Visible = MediaEnabled;
		}

		private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Starts a new order in the edited orders collection. Any failure is shown as a
				// warning and the current order stays.
				EDLibrary.EditedOrdersCollections.AddNewOrder();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void cmbDriver_Enter(object sender, EventArgs e)
		{
			// Any exception from SendKeys is ignored, which leaves focus on the driver box.
			try
			{
				// With a vehicle chosen and at most one driver, focus moves straight past the
				// driver box.
				if (vehicleQuickSelector.SelectedObject != null && cmbDriver.Items.Count < 2)
					SendKeys.Send("{tab}");
			}
			catch { }
		}

		private void clearVehicleToolStripMenuItem_Click(object sender, EventArgs e)
		{
			vehicleQuickSelector.ClearData();
		}

		/// <summary>
		/// Also runs when ObjectToControl or ProjectTypeValueChanged set the text, not only when
		/// the user types.
		/// </summary>
		private void txtTaraPainted_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// The typed tare is written to both the order and the vehicle. Parsing uses the
				// current culture, and on failure the previous values stay, but WeightsChanged is
				// still raised.
				m_Order.Vehicle.TarePainted = m_Order.TarePainted = (txtTaraPainted.Text.Length == 0) ? decimal.Zero : BOLibrary.WeightToDefaultMU(decimal.Parse(txtTaraPainted.Text));
			}
			catch { }
			if (WeightsChanged != null) WeightsChanged(this, null);
		}

		private void txtNetSupplier_TextChanged(object sender, EventArgs e)
		{
			// Clearing net also clears gross. The time and user stamps are set only for edits made
			// outside the loading phase.
			if (txtNetSupplier.Text.Length == 0)
			{
				m_Order.GrossSupplier = decimal.Zero;
				// The gross box has no handler, so clearing it changes nothing further.
				txtGrossSupplier.Text = string.Empty;
			}
			if (!m_DontTriggerChangeEvents) m_Order.GrossSupplier_DateTime = DateTime.Now;
			if (!m_DontTriggerChangeEvents) m_Order.GrossSupplierUser = EDLibrary.CurrentUser;
		}

		private void txtNetSupplier_Leave(object sender, EventArgs e)
		{
			try
			{
				// Gross supplier is stored as net plus painted tare, in the default unit. Example:
				// net 17000 with tare 8000 stores 25000. Both boxes are then rewritten from the
				// stored gross, so a value that fails to parse leaves the previous gross in place.
				m_Order.GrossSupplier = (txtNetSupplier.Text.Length == 0) ? decimal.Zero : BOLibrary.WeightToDefaultMU(decimal.Parse(txtNetSupplier.Text)) + m_Order.TarePainted;
			}
			catch { }
			// After a zero or empty net, both boxes are blanked instead of showing 0.
			if (m_Order.GrossSupplier != decimal.Zero)
			{
				txtGrossSupplier.Text = BOLibrary.WeightFromDefaultMU(m_Order.GrossSupplier).ToString();
				txtNetSupplier.Text = BOLibrary.WeightFromDefaultMU(m_Order.GrossSupplier - m_Order.TarePainted).ToString();
			}
			else txtGrossSupplier.Text = txtNetSupplier.Text = string.Empty;
			if (WeightsChanged != null) WeightsChanged(this, null);
		}

		/// <summary>
		/// Set to true only inside ObjectToControl, around loading the supplier and clean tare
		/// boxes, so that their handlers skip the time and user stamps.
		/// </summary>
		private bool m_DontTriggerChangeEvents = false;

		private void txtTareClean_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// Enter in an empty clean tare box, on an order that can be closed, asks the host
				// for a weight and swallows the key.
				if (e.KeyChar == '\r' && string.IsNullOrEmpty(txtTareClean.Text) && m_Order.IsValidToClose)
				{
					if (WeightRequest != null) WeightRequest(sender, new EventArgs());
					e.Handled = true;
				}
			}
			catch (Exception) { }
		}
		
		/// <summary>
		/// ShowImpurities sits inside the try block. A clean tare that fails to parse leaves the
		/// stored value and the impurity boxes unchanged, while WeightsChanged is still raised.
		/// </summary>
		private void txtTareClean_TextChanged(object sender, EventArgs e)
		{
			try
			{
                m_Order.TareClean = (txtTareClean.Text.Length == 0) ? decimal.Zero : BOLibrary.WeightToDefaultMU(decimal.Parse(txtTareClean.Text));
				// The time and user stamps are set only for user edits, not while values are
				// loaded.
				if (!m_DontTriggerChangeEvents) m_Order.TareClean_DateTime = DateTime.Now;
				if (!m_DontTriggerChangeEvents) m_Order.TareCleanUser = EDLibrary.CurrentUser;
				ShowImpurities();
			}
			catch { }
			if (WeightsChanged != null) WeightsChanged(this, null);
		}

		private void txtTareClean_Leave(object sender, EventArgs e)
		{
			// The impurity boxes are computed again on leaving, for the case where the lines
			// changed while the text stayed the same.
			ShowImpurities();
		}

		private void ShowImpurities()
		{
			decimal decValue;
			// Weighing types that ignore tare show no impurities.
			if (m_Order.ProjectType.IgnoreTare)
			{
				txtImpuritiesQuantity.Text = txtImpuritiesPercent.Text = string.Empty;
			}
			else
			{
				// Impurities quantity is brut minus net minus clean tare. Percent is that quantity
				// over net plus quantity. Example: brut 30000, net 20000, clean tare 9500 gives
				// 500 kg and 500 / 20500 * 100 ≈ 2.44 %. Both boxes stay blank while clean tare is
				// zero, and the percent also stays blank while net is zero.
				decValue = m_Order.Lines.TotalBrut() - m_Order.Lines.TotalNet() - m_Order.TareClean;
				txtImpuritiesQuantity.Text = (m_Order.TareClean == decimal.Zero) ? string.Empty : BOLibrary.WeightFromDefaultMU(decValue).ToString();
				txtImpuritiesPercent.Text = (m_Order.TareClean == decimal.Zero || m_Order.Lines.TotalNet() == decimal.Zero) ? string.Empty : (decValue / (m_Order.Lines.TotalNet() + decValue) * 100).ToString();
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// When the vehicle uses fast tare on this department and has several weights,
			// Shift+Enter raises ObjectChanged and consumes the key. A plain Enter on an empty
			// selector first asks the cameras for a plate, and the key is still passed on.
			if (!m_Order.Vehicle.IsNew && m_Order.Vehicle.UseFastTaraOnDepartment(m_Order.Department.ID) && m_Order.Vehicle.VehicleWeights.Count > 1)
			{
				// Only Shift+Return is consumed here. Every other key falls through to the plate
				// check and to base processing.
				switch (keyData)
				{
					case (Keys.Return | Keys.Shift):
						if (ObjectChanged != null) ObjectChanged(this, new EventArgs());
						return true;
				}
			}
			// The plate reader sends its own Enter only after it has filled the selector, so that
			// Enter does not start another read.
			if (keyData == Keys.Return && string.IsNullOrEmpty(vehicleQuickSelector.Text)) GetNumberPlateANPR();
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private bool MediaEnabled
		{
			get
			{
				// This runs a database query each time it is read. It is true only when
				// attachments are in use and the vehicle is saved.
				return EDLibrary.AttachmentsUsed && !m_Order.Vehicle.IsNew && Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Vehicle' AND RelateID = '" + 
					m_Order.Vehicle.ID.ToString() + "'");
			}
		}

		#region ANPR

		/// <summary>
		/// The camera list lives on EDLibrary and is built only once. Null means not yet read, and
		/// an empty list means read but no cameras. When the folder is missing the list stays
		/// empty, so it is not searched again. Each *.config whose Device description contains
		/// ANPRWS adds one camera. Its scale is the first non-empty of Scale1 to Scale4, with
		/// ".config" removed. CameraClass "3" selects AXIS and any other value HIKVISION.
		/// </summary>
		private void InitializeANPR()
		{
			if (EDLibrary.ANPRCameras == null)
			{
				EDLibrary.ANPRCameras = new List<ANPRCamera>();
				// Two specific machine names read a fixed local folder. Every other machine reads
				// the Camera folder under Device Manager in the parent of the application's base
				// folder.
				string path = string.Empty;
				if (Environment.MachineName.ToLower() == "devlaptop" | Environment.MachineName.ToLower() == "devdesktop")
					path = @"D:\Work\TelreTia\Device Manager\bin\Debug\Camera";
				else
					path = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName + @"\Device Manager\Camera";
				if (!new System.IO.DirectoryInfo(path).Exists) return;
				// Only the first row of the Device and Camera tables is read from each file.
				System.IO.FileInfo[] files = new System.IO.DirectoryInfo(path).GetFiles("*.config");
				foreach (System.IO.FileInfo file in files)
				{
					DataSet ds = new DataSet();
					ds.ReadXml(file.FullName);
					// The description is uppercased, so ANPRWS matches in any letter case.
					string description = ds.Tables["Device"].Rows[0]["Description"].ToString().ToUpper();
					if (description.Contains("ANPRWS"))
					{
						string scale = string.Empty;
						if (!string.IsNullOrEmpty(ds.Tables["Camera"].Rows[0]["Scale1"].ToString())) scale = ds.Tables["Camera"].Rows[0]["Scale1"].ToString();
						else if (!string.IsNullOrEmpty(ds.Tables["Camera"].Rows[0]["Scale2"].ToString())) scale = ds.Tables["Camera"].Rows[0]["Scale2"].ToString();
						else if (!string.IsNullOrEmpty(ds.Tables["Camera"].Rows[0]["Scale3"].ToString())) scale = ds.Tables["Camera"].Rows[0]["Scale3"].ToString();
						else if (!string.IsNullOrEmpty(ds.Tables["Camera"].Rows[0]["Scale4"].ToString())) scale = ds.Tables["Camera"].Rows[0]["Scale4"].ToString();
						EDLibrary.ANPRCameras.Add(
							new ANPRCamera()
							{
								ANPRCameraIPAddress = ds.Tables["Camera"].Rows[0]["IPAddress"].ToString(),
								ANPRCameraUserName = ds.Tables["Camera"].Rows[0]["UserName"].ToString(),
								ANPRCameraPassword = ds.Tables["Camera"].Rows[0]["Password"].ToString(),
								Scale = scale.Replace(".config", string.Empty),
								ANPRClass = (ds.Tables["Camera"].Rows[0]["CameraClass"].ToString() == "3") ? "AXIS" : "HIKVISION"
							}
						);
					}
				}
			}
			// With cameras present the selector starts with key presses disabled.
			// vehicleQuickSelector_TextChanged then switches this according to whether the
			// selector is empty.
			if (EDLibrary.ANPRCameras != null && EDLibrary.ANPRCameras.Count > 0)
				vehicleQuickSelector.KeyPressDisabled = true;
		}

		/// <summary>
		/// Only cameras tied to a scale that currently reads a weight above zero count. One match
		/// is read at once. Several matches open a menu of scale names so the operator picks one.
		/// </summary>
		private void GetNumberPlateANPR()
		{
			// With no cameras the Enter key just goes on to normal processing.
			if (EDLibrary.ANPRCameras.Count == 0) return;
			List<ANPRCamera> camerasOnScales = new List<ANPRCamera>();
			foreach (ANPRCamera camera in EDLibrary.ANPRCameras)
			{
				// Each camera is checked against every device. A camera whose scale matches
				// several loaded devices adds one entry per device. For example, a camera on scale
				// S1 is kept when the device with RefID S1 reads 12000, and its copy carries that
				// device's Name as the menu text.
				foreach (DictionaryEntry device in EDLibrary.Devices)
				{
					if ((device.Value as ScaleReader).RefID == camera.Scale && (device.Value as ScaleReader).Weight > decimal.Zero)
						camerasOnScales.Add(new ANPRCamera()
						{
							ANPRCameraIPAddress = camera.ANPRCameraIPAddress,
							ANPRCameraUserName = camera.ANPRCameraUserName,
							ANPRCameraPassword = camera.ANPRCameraPassword,
							Scale=(device.Value as ScaleReader).Name,
							ANPRClass = camera.ANPRClass
						});
				}
			}
			if (camerasOnScales.Count == 1) 
				ReadPlateNmuber(camerasOnScales[0]);
			else if (camerasOnScales.Count > 1)
			{
				// Old item handlers are removed before the menu is rebuilt. Every item added below
				// is a ToolStripMenuItem, so the cast in this loop holds.
				foreach (ToolStripMenuItem item in cmScales.Items)
					item.Click -= new EventHandler(Item_Click);
				cmScales.Items.Clear();
				foreach (ANPRCamera camera in camerasOnScales)
				{
					ToolStripMenuItem newItem = 
						new ToolStripMenuItem()
						{ 
							Text=camera.Scale, 
							Tag=camera, 
							Font=new Font(this.Font.Name, 12F) 
						};
					newItem.Click += new EventHandler(Item_Click);
					cmScales.Items.Add(newItem);
				}
				// The menu opens at offset 10,10 inside the selector. Its first item is selected
				// so that Enter picks it.
				cmScales.Show(this.vehicleQuickSelector, 10, 10);
				cmScales.Items[0].Select();
			}
		}

		private void Item_Click(object sender, EventArgs e)
		{
			// Each menu item's Tag holds the camera copy built for it in GetNumberPlateANPR.
			ReadPlateNmuber((sender as ToolStripMenuItem).Tag as ANPRCamera);
		}

		private void ReadPlateNmuber(ANPRCamera camera)
		{
			// The class string comes from InitializeANPR. The value made for CameraClass "3" uses
			// the synchronous reader, and any other value uses the asynchronous one.
			if (camera.ANPRClass == "AXIS")
				ReadPlateNmuberAxis(camera);
			else
				ReadPlateNmuberHikvision(camera);
		}

		private void ReadPlateNmuberHikvision(ANPRCamera camera)
		{
			// This reader works asynchronously, and the result is applied later through the
			// completion handler below.
			System.Net.WebClient myWebClient = new System.Net.WebClient();
			myWebClient.Headers[System.Net.HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;Charset:utf-8";
			// Standard HTTP Basic authentication: the user and password are joined by ':' and
			// Base64-encoded from ASCII.
			string authInfo = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(camera.ANPRCameraUserName + ":" + camera.ANPRCameraPassword));
			myWebClient.Headers[System.Net.HttpRequestHeader.Authorization] = "Basic " + authInfo;
			myWebClient.Encoding = System.Text.Encoding.UTF8;
			// The request body asks for plates seen after five minutes ago. For example, a current
			// time of 14:30:00 gives a picTime ending in 142500.
			string data = "<AfterTime version=\"2.0\" xmlns=\"http://www.isapi.org/ver20/XMLSchema\"><picTime>" + DateTime.Now.AddMinutes(-5.0).ToString("yyyyMMddHHmmss") + "</picTime></AfterTime>";
			// The base URL is the configured address cut just before "ISAPI", so that text must be
			// present in the address. The request asks for plates seen in the last five minutes,
			// and the last returned row is used.
			myWebClient.UploadStringAsync(new Uri(camera.ANPRCameraIPAddress.Substring(0, camera.ANPRCameraIPAddress.ToUpper().IndexOf("ISAPI")) + "ISAPI/Traffic/channels/1/vehicleDetect/plates"), data);
			myWebClient.UploadStringCompleted += (s, e) =>
			{
				// A failed request is ignored and the selector keeps its text.
				if (e.Error != null) return;
				DataSet ds = new DataSet();
				ds.ReadXml(new System.IO.StringReader(e.Result));
				// A reply without a Plate table changes nothing.
				if (ds.Tables.Contains("Plate"))
				{
					// The result arrives off the UI thread, so controls are changed through
					// BeginInvoke. Refresh paints the green ANPR caption before the 300 ms pause,
					// which blocks the UI thread. The Enter key then confirms the plate in the
					// selector.
					this.BeginInvoke(new MethodInvoker(() =>
					{
						this.vehicleQuickSelector.Text = ds.Tables["Plate"].Rows[ds.Tables["Plate"].Rows.Count - 1]["plateNumber"].ToString();
						this.lblVehicle.BackColor = Color.LightGreen;
						this.lblVehicle.Text = "ANPR";
						this.Refresh();
						Thread.Sleep(300);
						this.lblVehicle.BackColor = SystemColors.GradientActiveCaption;
						this.lblVehicle.Text = Properties.Resources.Vehicle;
						SendKeys.Send("{ENTER}");
					}));
				}
			};
		}

		private void ReadPlateNmuberAxis(ANPRCamera camera)
		{
			// The client is disposed on every exit, including the early return when no Event table
			// comes back.
			using (System.Net.WebClient myWebClient = new System.Net.WebClient())
			{
				string platenumber = string.Empty;
				myWebClient.Credentials = new System.Net.NetworkCredential(camera.ANPRCameraUserName, camera.ANPRCameraPassword);
				try
				{
					// This call is synchronous and runs on the UI thread. Any failure, including
					// an empty or unparsable reply, is swallowed and leaves the selector
					// unchanged.
					string outString = myWebClient.DownloadString("http://" + camera.ANPRCameraIPAddress + "/local/fflprapp/search.cgi?limit=3");
					DataSet ds = new DataSet();
					ds.ReadXml(new System.IO.StringReader(outString));
					if (!ds.Tables.Contains("Event")) return;
					DataRow dr = ds.Tables["Event"].Rows.Cast<DataRow>().FirstOrDefault();
					if (dr != null)
					{
						// MOD_TS is split on spaces, and only its first two parts, date and time,
						// are parsed. The first event is used only if it is less than 180 seconds
						// old. Unlike the other camera type, no Enter is sent, so the operator
						// confirms the plate.
						string[] datetimes = dr.Field<string>("MOD_TS").Split(' ');
						DateTime lastscan = DateTime.ParseExact(datetimes[0] + " " + datetimes[1], "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
						if (DateTime.Now.Subtract(lastscan).TotalSeconds < 180)
						{
							platenumber = dr.Field<string>("LPR");
							// Debug.WriteLine is compiled only into debug builds.
							System.Diagnostics.Debug.WriteLine(string.Format("{0:HH:mm:ss} ANPR AXIS - plate number: {1} at {2:HH:mm:ss}",
								DateTime.Now,
								platenumber,
								lastscan));
							// Even though this already runs on the UI thread, BeginInvoke queues
							// the update until the current key handling has finished.
							this.BeginInvoke(new MethodInvoker(() =>
							{
								this.vehicleQuickSelector.Text = platenumber;
								this.lblVehicle.BackColor = Color.LightGreen;
								this.lblVehicle.Text = "ANPR";
								this.Refresh();
								Thread.Sleep(300);
								this.lblVehicle.BackColor = SystemColors.GradientActiveCaption;
								this.lblVehicle.Text = Properties.Resources.Vehicle;
							}));
						}
					}
				}
				catch (Exception) { }
			}
		}



		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing components also disposes the two context menus, which were created with it
			// as their container.
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region InitializeComponent

		/// <summary>
		/// Builds the fixed layout. It wires every handler except the vehicle selector's
		/// SelectedObjectChanged and the type combo's SelectedValueChanged, which the Order setter
		/// attaches. txtName is created hidden and is not used by the shown code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlVehicle = new System.Windows.Forms.Panel();
			this.lblImpuritiesQuantityMU = new System.Windows.Forms.Label();
			this.txtImpuritiesQuantity = new TelreTia.Common.UIControls.InputTextBox();
			this.lblImpuritiesPercentMU = new System.Windows.Forms.Label();
			this.txtImpuritiesPercent = new TelreTia.Common.UIControls.InputTextBox();
			this.lblImpuritiesPercent = new System.Windows.Forms.Label();
			this.lblTareCleanMU = new System.Windows.Forms.Label();
			this.txtTareClean = new TelreTia.Common.UIControls.InputTextBox();
			this.lblTareClean = new System.Windows.Forms.Label();
			this.lblNetSupplierMU = new System.Windows.Forms.Label();
			this.txtNetSupplier = new TelreTia.Common.UIControls.InputTextBox();
			this.lblNetSupplier = new System.Windows.Forms.Label();
			this.lblGrossSupplierMU = new System.Windows.Forms.Label();
			this.txtGrossSupplier = new TelreTia.Common.UIControls.InputTextBox();
			this.lblGrossSupplier = new System.Windows.Forms.Label();
			this.lblTaraPaintedMU = new System.Windows.Forms.Label();
			this.txtTaraPainted = new TelreTia.Common.UIControls.InputTextBox();
			this.lblTaraPainted = new System.Windows.Forms.Label();
			this.pbScan = new System.Windows.Forms.PictureBox();
			this.lblType = new System.Windows.Forms.Label();
			this.cmbProjectType = new TelreTia.Common.UIControls.ACComboBox();
			this.lblCard = new System.Windows.Forms.Label();
			this.cmbDriver = new TelreTia.Common.UIControls.ACComboBox();
			this.picVehicleGroup = new System.Windows.Forms.PictureBox();
			this.txtVehicleGroup = new TelreTia.Common.UIControls.InputTextBox();
			this.lblVehicleGroup = new System.Windows.Forms.Label();
			this.txtRegNo = new TelreTia.Common.UIControls.InputTextBox();
			this.lblVehicleRegNo = new System.Windows.Forms.Label();
			this.txtName = new TelreTia.Common.UIControls.InputTextBox();
			this.lblVehicleName = new System.Windows.Forms.Label();
			this.vehicleQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
			this.lblVehicle = new System.Windows.Forms.Label();
			this.cmVehicle = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiSelect = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.clearVehicleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiMediaAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiMediaScan = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiMediaView = new System.Windows.Forms.ToolStripMenuItem();
			this.cmScales = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.pnlVehicle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbScan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picVehicleGroup)).BeginInit();
			this.cmVehicle.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlVehicle
			// 
			this.pnlVehicle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlVehicle.Controls.Add(this.lblImpuritiesQuantityMU);
			this.pnlVehicle.Controls.Add(this.txtImpuritiesQuantity);
			this.pnlVehicle.Controls.Add(this.lblImpuritiesPercentMU);
			this.pnlVehicle.Controls.Add(this.txtImpuritiesPercent);
			this.pnlVehicle.Controls.Add(this.lblImpuritiesPercent);
			this.pnlVehicle.Controls.Add(this.lblTareCleanMU);
			this.pnlVehicle.Controls.Add(this.txtTareClean);
			this.pnlVehicle.Controls.Add(this.lblTareClean);
			this.pnlVehicle.Controls.Add(this.lblNetSupplierMU);
			this.pnlVehicle.Controls.Add(this.txtNetSupplier);
			this.pnlVehicle.Controls.Add(this.lblNetSupplier);
			this.pnlVehicle.Controls.Add(this.lblGrossSupplierMU);
			this.pnlVehicle.Controls.Add(this.txtGrossSupplier);
			this.pnlVehicle.Controls.Add(this.lblGrossSupplier);
			this.pnlVehicle.Controls.Add(this.lblTaraPaintedMU);
			this.pnlVehicle.Controls.Add(this.txtTaraPainted);
			this.pnlVehicle.Controls.Add(this.lblTaraPainted);
			this.pnlVehicle.Controls.Add(this.pbScan);
			this.pnlVehicle.Controls.Add(this.lblType);
			this.pnlVehicle.Controls.Add(this.cmbProjectType);
			this.pnlVehicle.Controls.Add(this.lblCard);
			this.pnlVehicle.Controls.Add(this.cmbDriver);
			this.pnlVehicle.Controls.Add(this.picVehicleGroup);
			this.pnlVehicle.Controls.Add(this.txtVehicleGroup);
			this.pnlVehicle.Controls.Add(this.lblVehicleGroup);
			this.pnlVehicle.Controls.Add(this.txtRegNo);
			this.pnlVehicle.Controls.Add(this.lblVehicleRegNo);
			this.pnlVehicle.Controls.Add(this.txtName);
			this.pnlVehicle.Controls.Add(this.lblVehicleName);
			this.pnlVehicle.Controls.Add(this.vehicleQuickSelector);
			this.pnlVehicle.Controls.Add(this.lblVehicle);
			this.pnlVehicle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlVehicle.Location = new System.Drawing.Point(0, 0);
			this.pnlVehicle.Margin = new System.Windows.Forms.Padding(1);
			this.pnlVehicle.Name = "pnlVehicle";
			this.pnlVehicle.Size = new System.Drawing.Size(446, 172);
			this.pnlVehicle.TabIndex = 4;
			this.pnlVehicle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlVehicle_MouseClick);
			// 
			// lblImpuritiesQuantityMU
			// 
			this.lblImpuritiesQuantityMU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblImpuritiesQuantityMU.AutoSize = true;
			this.lblImpuritiesQuantityMU.Location = new System.Drawing.Point(412, 147);
			this.lblImpuritiesQuantityMU.Name = "lblImpuritiesQuantityMU";
			this.lblImpuritiesQuantityMU.Size = new System.Drawing.Size(21, 13);
			this.lblImpuritiesQuantityMU.TabIndex = 144;
			this.lblImpuritiesQuantityMU.Text = "mu";
			// 
			// txtImpuritiesQuantity
			// 
			this.txtImpuritiesQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtImpuritiesQuantity.BackColor = System.Drawing.SystemColors.Window;
			this.txtImpuritiesQuantity.DisplayMask = null;
			this.txtImpuritiesQuantity.Enabled = false;
			this.txtImpuritiesQuantity.ErrorIconOnLeft = false;
			this.txtImpuritiesQuantity.Location = new System.Drawing.Point(312, 144);
			this.txtImpuritiesQuantity.MaskColor = System.Drawing.Color.Yellow;
			this.txtImpuritiesQuantity.Masked = TelreTia.Common.UIControls.Mask.Decimal;
			this.txtImpuritiesQuantity.MaskedDecimalDigits = 2;
			this.txtImpuritiesQuantity.Name = "txtImpuritiesQuantity";
			this.txtImpuritiesQuantity.Required = false;
			this.txtImpuritiesQuantity.Size = new System.Drawing.Size(93, 20);
			this.txtImpuritiesQuantity.TabIndex = 142;
			this.txtImpuritiesQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblImpuritiesPercentMU
			// 
			this.lblImpuritiesPercentMU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblImpuritiesPercentMU.AutoSize = true;
			this.lblImpuritiesPercentMU.Location = new System.Drawing.Point(412, 124);
			this.lblImpuritiesPercentMU.Name = "lblImpuritiesPercentMU";
			this.lblImpuritiesPercentMU.Size = new System.Drawing.Size(21, 13);
			this.lblImpuritiesPercentMU.TabIndex = 141;
			this.lblImpuritiesPercentMU.Text = "[%]";
			// 
			// txtImpuritiesPercent
			// 
			this.txtImpuritiesPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtImpuritiesPercent.BackColor = System.Drawing.SystemColors.Window;
			this.txtImpuritiesPercent.DisplayMask = null;
			this.txtImpuritiesPercent.Enabled = false;
			this.txtImpuritiesPercent.ErrorIconOnLeft = false;
			this.txtImpuritiesPercent.Location = new System.Drawing.Point(312, 121);
			this.txtImpuritiesPercent.MaskColor = System.Drawing.Color.Yellow;
			this.txtImpuritiesPercent.Masked = TelreTia.Common.UIControls.Mask.Decimal;
			this.txtImpuritiesPercent.MaskedDecimalDigits = 2;
			this.txtImpuritiesPercent.Name = "txtImpuritiesPercent";
			this.txtImpuritiesPercent.Required = false;
			this.txtImpuritiesPercent.Size = new System.Drawing.Size(93, 20);
			this.txtImpuritiesPercent.TabIndex = 139;
			this.txtImpuritiesPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblImpuritiesPercent
			// 
			this.lblImpuritiesPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblImpuritiesPercent.AutoSize = true;
			this.lblImpuritiesPercent.Location = new System.Drawing.Point(224, 124);
			this.lblImpuritiesPercent.Name = "lblImpuritiesPercent";
			this.lblImpuritiesPercent.Size = new System.Drawing.Size(49, 13);
			this.lblImpuritiesPercent.TabIndex = 140;
			this.lblImpuritiesPercent.Text = "Impuritati";
			// 
			// lblTareCleanMU
			// 
			this.lblTareCleanMU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTareCleanMU.AutoSize = true;
			this.lblTareCleanMU.Location = new System.Drawing.Point(412, 101);
			this.lblTareCleanMU.Name = "lblTareCleanMU";
			this.lblTareCleanMU.Size = new System.Drawing.Size(21, 13);
			this.lblTareCleanMU.TabIndex = 138;
			this.lblTareCleanMU.Text = "mu";
			// 
			// txtTareClean
			// 
			this.txtTareClean.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTareClean.BackColor = System.Drawing.SystemColors.Window;
			this.txtTareClean.DisplayMask = null;
			this.txtTareClean.ErrorIconOnLeft = false;
			this.txtTareClean.Location = new System.Drawing.Point(312, 98);
			this.txtTareClean.MaskColor = System.Drawing.Color.Yellow;
			this.txtTareClean.Masked = TelreTia.Common.UIControls.Mask.Decimal;
			this.txtTareClean.MaskedDecimalDigits = 2;
			this.txtTareClean.Name = "txtTareClean";
			this.txtTareClean.Required = false;
			this.txtTareClean.Size = new System.Drawing.Size(93, 20);
			this.txtTareClean.TabIndex = 136;
			this.txtTareClean.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTareClean.TextChanged += new System.EventHandler(this.txtTareClean_TextChanged);
			this.txtTareClean.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTareClean_KeyPress);
			this.txtTareClean.Leave += new System.EventHandler(this.txtTareClean_Leave);
			// 
			// lblTareClean
			// 
			this.lblTareClean.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTareClean.AutoSize = true;
			this.lblTareClean.Location = new System.Drawing.Point(224, 101);
			this.lblTareClean.Name = "lblTareClean";
			this.lblTareClean.Size = new System.Drawing.Size(56, 13);
			this.lblTareClean.TabIndex = 137;
			this.lblTareClean.Text = "Tara curat";
			// 
			// lblNetSupplierMU
			// 
			this.lblNetSupplierMU.AutoSize = true;
			this.lblNetSupplierMU.Location = new System.Drawing.Point(193, 147);
			this.lblNetSupplierMU.Name = "lblNetSupplierMU";
			this.lblNetSupplierMU.Size = new System.Drawing.Size(21, 13);
			this.lblNetSupplierMU.TabIndex = 135;
			this.lblNetSupplierMU.Text = "mu";
			// 
			// txtNetSupplier
			// 
			this.txtNetSupplier.BackColor = System.Drawing.SystemColors.Window;
			this.txtNetSupplier.DisplayMask = null;
			this.txtNetSupplier.ErrorIconOnLeft = false;
			this.txtNetSupplier.Location = new System.Drawing.Point(93, 121);
			this.txtNetSupplier.MaskColor = System.Drawing.Color.Yellow;
			this.txtNetSupplier.Masked = TelreTia.Common.UIControls.Mask.Decimal;
			this.txtNetSupplier.MaskedDecimalDigits = 2;
			this.txtNetSupplier.Name = "txtNetSupplier";
			this.txtNetSupplier.Required = false;
			this.txtNetSupplier.Size = new System.Drawing.Size(93, 20);
			this.txtNetSupplier.TabIndex = 133;
			this.txtNetSupplier.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtNetSupplier.TextChanged += new System.EventHandler(this.txtNetSupplier_TextChanged);
			this.txtNetSupplier.Leave += new System.EventHandler(this.txtNetSupplier_Leave);
			// 
			// lblNetSupplier
			// 
			this.lblNetSupplier.AutoSize = true;
			this.lblNetSupplier.Location = new System.Drawing.Point(5, 124);
			this.lblNetSupplier.Name = "lblNetSupplier";
			this.lblNetSupplier.Size = new System.Drawing.Size(63, 13);
			this.lblNetSupplier.TabIndex = 134;
			this.lblNetSupplier.Text = "Net supplier";
			// 
			// lblGrossSupplierMU
			// 
			this.lblGrossSupplierMU.AutoSize = true;
			this.lblGrossSupplierMU.Location = new System.Drawing.Point(193, 124);
			this.lblGrossSupplierMU.Name = "lblGrossSupplierMU";
			this.lblGrossSupplierMU.Size = new System.Drawing.Size(21, 13);
			this.lblGrossSupplierMU.TabIndex = 132;
			this.lblGrossSupplierMU.Text = "mu";
			// 
			// txtGrossSupplier
			// 
			this.txtGrossSupplier.BackColor = System.Drawing.SystemColors.Window;
			this.txtGrossSupplier.DisplayMask = null;
			this.txtGrossSupplier.Enabled = false;
			this.txtGrossSupplier.ErrorIconOnLeft = false;
			this.txtGrossSupplier.Location = new System.Drawing.Point(93, 144);
			this.txtGrossSupplier.MaskColor = System.Drawing.Color.Yellow;
			this.txtGrossSupplier.Masked = TelreTia.Common.UIControls.Mask.Decimal;
			this.txtGrossSupplier.MaskedDecimalDigits = 2;
			this.txtGrossSupplier.Name = "txtGrossSupplier";
			this.txtGrossSupplier.Required = false;
			this.txtGrossSupplier.Size = new System.Drawing.Size(93, 20);
			this.txtGrossSupplier.TabIndex = 130;
			this.txtGrossSupplier.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblGrossSupplier
            // 
			this.lblGrossSupplier.AutoSize = true;
			this.lblGrossSupplier.Location = new System.Drawing.Point(5, 147);
			this.lblGrossSupplier.Name = "lblGrossSupplier";
			this.lblGrossSupplier.Size = new System.Drawing.Size(73, 13);
			this.lblGrossSupplier.TabIndex = 131;
			this.lblGrossSupplier.Text = "Gross supplier";
			// 
			// lblTaraPaintedMU
			// 
			this.lblTaraPaintedMU.AutoSize = true;
			this.lblTaraPaintedMU.Location = new System.Drawing.Point(193, 101);
			this.lblTaraPaintedMU.Name = "lblTaraPaintedMU";
			this.lblTaraPaintedMU.Size = new System.Drawing.Size(21, 13);
			this.lblTaraPaintedMU.TabIndex = 129;
			this.lblTaraPaintedMU.Text = "mu";
			// 
			// txtTaraPainted
			// 
			this.txtTaraPainted.BackColor = System.Drawing.SystemColors.Window;
			this.txtTaraPainted.DisplayMask = null;
			this.txtTaraPainted.ErrorIconOnLeft = false;
			this.txtTaraPainted.Location = new System.Drawing.Point(93, 98);
			this.txtTaraPainted.MaskColor = System.Drawing.Color.Yellow;
			this.txtTaraPainted.Masked = TelreTia.Common.UIControls.Mask.Decimal;
			this.txtTaraPainted.MaskedDecimalDigits = 2;
			this.txtTaraPainted.Name = "txtTaraPainted";
			this.txtTaraPainted.Required = false;
			this.txtTaraPainted.Size = new System.Drawing.Size(93, 20);
			this.txtTaraPainted.TabIndex = 127;
			this.txtTaraPainted.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTaraPainted.TextChanged += new System.EventHandler(this.txtTaraPainted_TextChanged);
			// 
			// lblTaraPainted
			// 
			this.lblTaraPainted.AutoSize = true;
			this.lblTaraPainted.Location = new System.Drawing.Point(5, 101);
			this.lblTaraPainted.Name = "lblTaraPainted";
			this.lblTaraPainted.Size = new System.Drawing.Size(67, 13);
			this.lblTaraPainted.TabIndex = 128;
			this.lblTaraPainted.Text = "Tare painted";
			// 
			// pbScan
			// 
			this.pbScan.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbScan.Image = global::TelreTia.Common.Editors.Properties.Resources.document_icon_sm;
			this.pbScan.Location = new System.Drawing.Point(73, 3);
			this.pbScan.Name = "pbScan";
			this.pbScan.Size = new System.Drawing.Size(15, 17);
			this.pbScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbScan.TabIndex = 126;
			this.pbScan.TabStop = false;
			this.pbScan.Visible = false;
			this.pbScan.Click += new System.EventHandler(this.pbScan_Click);
			// 
			// lblType
			// 
			this.lblType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblType.AutoSize = true;
			this.lblType.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.lblType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblType.Location = new System.Drawing.Point(261, 4);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(43, 16);
			this.lblType.TabIndex = 85;
			this.lblType.Text = "Type";
			// 
			// cmbProjectType
			// 
			this.cmbProjectType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbProjectType.AutoComplete = true;
			this.cmbProjectType.BackColor = System.Drawing.SystemColors.Window;
			this.cmbProjectType.DisplayMember = "ItemText";
			this.cmbProjectType.FormattingEnabled = true;
			this.cmbProjectType.GroupMember = "";
			this.cmbProjectType.Location = new System.Drawing.Point(311, 2);
			this.cmbProjectType.MaskColor = System.Drawing.Color.Yellow;
			this.cmbProjectType.MaxDropDownItems = 20;
			this.cmbProjectType.Name = "cmbProjectType";
			this.cmbProjectType.Required = false;
			this.cmbProjectType.Size = new System.Drawing.Size(117, 21);
			this.cmbProjectType.TabIndex = 1;
			this.cmbProjectType.ValueMember = "ItemValue";
			this.cmbProjectType.Leave += new System.EventHandler(this.cmbProjectType_Leave);
			// 
			// lblCard
			// 
			this.lblCard.AutoSize = true;
			this.lblCard.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.lblCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCard.ForeColor = System.Drawing.Color.Black;
			this.lblCard.Location = new System.Drawing.Point(193, 6);
			this.lblCard.Name = "lblCard";
			this.lblCard.Size = new System.Drawing.Size(42, 13);
			this.lblCard.TabIndex = 84;
			this.lblCard.Text = "12345";
			// 
			// cmbDriver
			// 
			this.cmbDriver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbDriver.AutoComplete = true;
			this.cmbDriver.BackColor = System.Drawing.SystemColors.Window;
			this.cmbDriver.DisplayMember = "ItemText";
			this.cmbDriver.FormattingEnabled = true;
			this.cmbDriver.GroupMember = "";
			this.cmbDriver.Location = new System.Drawing.Point(93, 51);
			this.cmbDriver.MaskColor = System.Drawing.Color.Yellow;
			this.cmbDriver.MaxDropDownItems = 20;
			this.cmbDriver.Name = "cmbDriver";
			this.cmbDriver.Required = false;
			this.cmbDriver.Size = new System.Drawing.Size(335, 21);
			this.cmbDriver.TabIndex = 3;
			this.cmbDriver.ValueMember = "ItemValue";
			this.cmbDriver.AddNewItem += new System.EventHandler(this.cmbDriver_AddNewItem);
			this.cmbDriver.SelectedIndexChanged += new System.EventHandler(this.cmbDriver_SelectedIndexChanged);
			this.cmbDriver.Enter += new System.EventHandler(this.cmbDriver_Enter);
			// 
			// picVehicleGroup
			// 
			this.picVehicleGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picVehicleGroup.BackColor = System.Drawing.Color.WhiteSmoke;
			this.picVehicleGroup.Location = new System.Drawing.Point(412, 77);
			this.picVehicleGroup.Name = "picVehicleGroup";
			this.picVehicleGroup.Size = new System.Drawing.Size(16, 16);
			this.picVehicleGroup.TabIndex = 82;
			this.picVehicleGroup.TabStop = false;
			// 
			// txtVehicleGroup
			// 
			this.txtVehicleGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtVehicleGroup.BackColor = System.Drawing.SystemColors.Window;
			this.txtVehicleGroup.DisplayMask = null;
			this.txtVehicleGroup.ErrorIconOnLeft = false;
			this.txtVehicleGroup.Location = new System.Drawing.Point(93, 75);
			this.txtVehicleGroup.MaskColor = System.Drawing.Color.Yellow;
			this.txtVehicleGroup.Masked = TelreTia.Common.UIControls.Mask.UpperCase;
			this.txtVehicleGroup.MaskedDecimalDigits = 0;
			this.txtVehicleGroup.Name = "txtVehicleGroup";
			this.txtVehicleGroup.ReadOnly = true;
			this.txtVehicleGroup.Required = false;
			this.txtVehicleGroup.Size = new System.Drawing.Size(313, 20);
			this.txtVehicleGroup.TabIndex = 4;
			this.txtVehicleGroup.TabStop = false;
			// 
			// lblVehicleGroup
			// 
			this.lblVehicleGroup.AutoSize = true;
			this.lblVehicleGroup.Location = new System.Drawing.Point(5, 78);
			this.lblVehicleGroup.Name = "lblVehicleGroup";
			this.lblVehicleGroup.Size = new System.Drawing.Size(72, 13);
			this.lblVehicleGroup.TabIndex = 80;
			this.lblVehicleGroup.Text = "Vehicle group";
			// 
			// txtRegNo
			// 
			this.txtRegNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtRegNo.BackColor = System.Drawing.SystemColors.Window;
			this.txtRegNo.DisplayMask = null;
			this.txtRegNo.ErrorIconOnLeft = false;
			this.txtRegNo.Location = new System.Drawing.Point(93, 28);
			this.txtRegNo.MaskColor = System.Drawing.Color.Yellow;
			this.txtRegNo.Masked = TelreTia.Common.UIControls.Mask.UpperCase;
			this.txtRegNo.MaskedDecimalDigits = 0;
			this.txtRegNo.Name = "txtRegNo";
			this.txtRegNo.ReadOnly = true;
			this.txtRegNo.Required = false;
			this.txtRegNo.Size = new System.Drawing.Size(335, 20);
			this.txtRegNo.TabIndex = 2;
			this.txtRegNo.TabStop = false;
			// 
			// lblVehicleRegNo
			// 
			this.lblVehicleRegNo.AutoSize = true;
			this.lblVehicleRegNo.Location = new System.Drawing.Point(5, 31);
			this.lblVehicleRegNo.Name = "lblVehicleRegNo";
			this.lblVehicleRegNo.Size = new System.Drawing.Size(47, 13);
			this.lblVehicleRegNo.TabIndex = 79;
			this.lblVehicleRegNo.Text = "Reg No.";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.BackColor = System.Drawing.SystemColors.Window;
			this.txtName.DisplayMask = null;
			this.txtName.ErrorIconOnLeft = false;
			this.txtName.Location = new System.Drawing.Point(93, 215);
			this.txtName.MaskColor = System.Drawing.Color.Yellow;
			this.txtName.Masked = TelreTia.Common.UIControls.Mask.UpperCase;
			this.txtName.MaskedDecimalDigits = 0;
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Required = false;
			this.txtName.Size = new System.Drawing.Size(335, 20);
			this.txtName.TabIndex = 2;
			this.txtName.TabStop = false;
			this.txtName.Visible = false;
			// 
			// lblVehicleName
			// 
			this.lblVehicleName.AutoSize = true;
			this.lblVehicleName.Location = new System.Drawing.Point(5, 54);
			this.lblVehicleName.Name = "lblVehicleName";
			this.lblVehicleName.Size = new System.Drawing.Size(35, 13);
			this.lblVehicleName.TabIndex = 78;
			this.lblVehicleName.Text = "Name";
			// 
			// vehicleQuickSelector
			// 
			this.vehicleQuickSelector.AutoShowSelector = true;
			this.vehicleQuickSelector.BackColor = System.Drawing.SystemColors.Info;
			this.vehicleQuickSelector.Criteria = "IsTrailer = 0";
			this.vehicleQuickSelector.DisplayMask = null;
			this.vehicleQuickSelector.ErrorIconOnLeft = false;
			this.vehicleQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.vehicleQuickSelector.KeyPressDisabled = false;
			this.vehicleQuickSelector.Location = new System.Drawing.Point(93, 1);
			this.vehicleQuickSelector.MaskColor = System.Drawing.Color.Yellow;
			this.vehicleQuickSelector.Masked = TelreTia.Common.UIControls.Mask.UpperCase;
			this.vehicleQuickSelector.MaskedDecimalDigits = 0;
			this.vehicleQuickSelector.Name = "vehicleQuickSelector";
			this.vehicleQuickSelector.ObjectType = Editors.Vehicles;
			this.vehicleQuickSelector.ParentObject = null;
			this.vehicleQuickSelector.QuickFilterColumns = "RefNo:int,RegNo:string";
			this.vehicleQuickSelector.Required = false;
			this.vehicleQuickSelector.SelectedObject = null;
			this.vehicleQuickSelector.SelectedObjects = null;
			this.vehicleQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
			this.vehicleQuickSelector.ShowOnlyRefNo = true;
			this.vehicleQuickSelector.Size = new System.Drawing.Size(93, 22);
			this.vehicleQuickSelector.TabIndex = 0;
			this.vehicleQuickSelector.TextColumn = null;
			this.vehicleQuickSelector.TextChanged += new System.EventHandler(this.vehicleQuickSelector_TextChanged);
			this.vehicleQuickSelector.Validated += new System.EventHandler(this.vehicleQuickSelector_Validated);
			// 
			// lblVehicle
			// 
			this.lblVehicle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.lblVehicle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblVehicle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVehicle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblVehicle.Location = new System.Drawing.Point(0, 0);
			this.lblVehicle.Name = "lblVehicle";
			this.lblVehicle.Size = new System.Drawing.Size(444, 24);
			this.lblVehicle.TabIndex = 0;
			this.lblVehicle.Text = "Vehicle";
			this.lblVehicle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblVehicle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlVehicle_MouseClick);
			// 
			// cmVehicle
			// 
			this.cmVehicle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSelect,
            this.tsmiAdd,
            this.tsmiEdit,
            this.toolStripSeparator1,
            this.clearVehicleToolStripMenuItem,
            this.clearAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.tsmiMediaAdd,
            this.tsmiMediaScan,
            this.tsmiMediaView});
			this.cmVehicle.Name = "cmVehicle";
			this.cmVehicle.Size = new System.Drawing.Size(156, 192);
			// 
			// tsmiSelect
			// 
			this.tsmiSelect.Image = global::TelreTia.Common.Editors.Properties.Resources.Documents_Down;
			this.tsmiSelect.Name = "tsmiSelect";
			this.tsmiSelect.Size = new System.Drawing.Size(155, 22);
			this.tsmiSelect.Text = "Select";
			this.tsmiSelect.Click += new System.EventHandler(this.tsmiSelect_Click);
			// 
			// tsmiAdd
			// 
			this.tsmiAdd.Image = global::TelreTia.Common.Editors.Properties.Resources.document_add;
			this.tsmiAdd.Name = "tsmiAdd";
			this.tsmiAdd.Size = new System.Drawing.Size(155, 22);
			this.tsmiAdd.Text = "Add New";
			this.tsmiAdd.Click += new System.EventHandler(this.tsmiAdd_Click);
			// 
			// tsmiEdit
			// 
			this.tsmiEdit.Image = global::TelreTia.Common.Editors.Properties.Resources.document_edit;
			this.tsmiEdit.Name = "tsmiEdit";
			this.tsmiEdit.Size = new System.Drawing.Size(155, 22);
			this.tsmiEdit.Text = "Edit";
			this.tsmiEdit.Click += new System.EventHandler(this.tsmiEdit_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(152, 6);
			// 
			// clearVehicleToolStripMenuItem
			// 
			this.clearVehicleToolStripMenuItem.Image = global::TelreTia.Common.Editors.Properties.Resources.clear1;
			this.clearVehicleToolStripMenuItem.Name = "clearVehicleToolStripMenuItem";
			this.clearVehicleToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			this.clearVehicleToolStripMenuItem.Text = "Clear Vehicle";
			this.clearVehicleToolStripMenuItem.Click += new System.EventHandler(this.clearVehicleToolStripMenuItem_Click);
			// 
			// clearAllToolStripMenuItem
			// 
			this.clearAllToolStripMenuItem.Image = global::TelreTia.Common.Editors.Properties.Resources.clear_weighing;
			this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
			this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			this.clearAllToolStripMenuItem.Text = "Clear Weighing";
			this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(152, 6);
			// 
			// tsmiMediaAdd
			// 
			this.tsmiMediaAdd.Image = global::TelreTia.Common.Editors.Properties.Resources.add_document;
			this.tsmiMediaAdd.Name = "tsmiMediaAdd";
			this.tsmiMediaAdd.Size = new System.Drawing.Size(155, 22);
			this.tsmiMediaAdd.Text = "Add Document";
			this.tsmiMediaAdd.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
			// 
			// tsmiMediaScan
			// 
			this.tsmiMediaScan.Image = global::TelreTia.Common.Editors.Properties.Resources.add_scan;
			this.tsmiMediaScan.Name = "tsmiMediaScan";
			this.tsmiMediaScan.Size = new System.Drawing.Size(155, 22);
			this.tsmiMediaScan.Text = "Add Scan";
			this.tsmiMediaScan.Click += new System.EventHandler(this.addScanToolStripMenuItem_Click);
			// 
			// tsmiMediaView
			// 
			this.tsmiMediaView.Image = global::TelreTia.Common.Editors.Properties.Resources.display;
			this.tsmiMediaView.Name = "tsmiMediaView";
			this.tsmiMediaView.Size = new System.Drawing.Size(155, 22);
			this.tsmiMediaView.Text = "View Media";
			this.tsmiMediaView.Click += new System.EventHandler(this.viewMediaToolStripMenuItem_Click);
			// 
			// cmScales
			// 
			this.cmScales.Name = "mnuDeclarations";
			this.cmScales.Size = new System.Drawing.Size(61, 4);
			// 
			// OrderVehicle
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlVehicle);
			this.Name = "OrderVehicle";
			this.Size = new System.Drawing.Size(446, 172);
			this.pnlVehicle.ResumeLayout(false);
			this.pnlVehicle.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbScan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picVehicleGroup)).EndInit();
			this.cmVehicle.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#endregion

	}
}
