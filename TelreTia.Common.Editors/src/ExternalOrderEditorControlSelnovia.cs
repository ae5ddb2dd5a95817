/*
 * Edits the lines of one external order, one line at a time, in a WinForms editor control.
 * ObjectToControl draws the current line, and ControlToObject copies edits back whenever a wired
 * change event fires; IsLoaded and m_DontTriggerChanges hold that off while code itself fills the
 * form. Lines that share an OrderNo are paged with hScroll. Each move saves the shown line, reads
 * the next ID from m_ExtOrders into the same ExternalOrder object and reloads its product grid.
 * Grid rows are priced from price lists, and SaveObject writes them before the order itself.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using TelreTia.Common.Exporter;
using TelreTia.Common.Updater;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
	/// <summary>
	/// Edits one line of an external order at a time. hScroll steps through the live lines that
	/// share the OrderNo, and m_ExternalOrder is re-read in place when the line changes.
	/// </summary>
	public class ExternalOrderEditorControlSelnovia : EditorControl
	{
		#region Variables
		
		/// <summary>
		/// Products that can be picked in the grid's product column. Both pricing handlers also
		/// look products up here by the key "k" plus the ID. A product missing from this collection
		/// therefore comes back null, and the pricing code that follows throws.
		/// </summary>
		private GenericCollection m_TransportProducts = null;
		/// <summary>
		/// Product lines of the current order line. Its TableValue is the grid's DataSource. Each
		/// LoadProjectProducts call replaces the whole collection, so a reference taken before a
		/// line switch points at the old line's rows.
		/// </summary>
		private GenericCollection m_ProjectTransportProducts = null;
		/// <summary>
		/// Container types behind cmbProjectTypes. LoadTransportData picks the table from the
		/// current application.
		/// </summary>
		private GenericCollection m_ProjectTypes = null;
		/// <summary>
		/// The single order object being edited. Scrolling and adding a line overwrite its fields
		/// in place, and btnContinue_Click replaces it with another object. Handlers therefore read
		/// this field each time instead of keeping their own copy.
		/// </summary>
		private ExternalOrder m_ExternalOrder;
		/// <summary>
		/// Set while code fills the controls, so that change handlers do not write back into the
		/// order.
		/// </summary>
		private bool m_DontTriggerChanges = false;
		
		/// <summary>
		/// IDs of the order's live lines; scroll position N maps to index N - 1.
		/// </summary>
		private System.Collections.Generic.List<int> m_ExtOrders = new System.Collections.Generic.List<int>();
		
		#endregion
		
		#region Constructor
		
		/// <summary>
		/// Setup order matters. LoadTransportData fills m_TransportProducts before PrepareGrid
		/// binds the product column to it. Columns are built before LoadProjectProducts sets the
		/// DataSource, because AutoGenerateColumns is off. Prices are refreshed only once the rows
		/// exist.
		/// </summary>
		public ExternalOrderEditorControlSelnovia(object externalOrder) : base(externalOrder)
		{
			// The designer wires many controls to ObjectChanged, and those events fire while the
			// steps below set values. IsLoaded is still false here, so none of these early events
			// writes back into the order.
			InitializeComponent();
			
			// The argument must be an ExternalOrder; any other type throws InvalidCastException
			// here, before any control is filled.
			m_ExternalOrder = (ExternalOrder)externalOrder;

            // Defaults for a brand-new order: it becomes line "1" of type "1". ObjectToControl
            // treats type "1" as a delivery line and shows the delivery block.
            if (m_ExternalOrder.IsNew)
            {
                m_ExternalOrder.RecordInfo = "1";
                m_ExternalOrder.AllowMultipleUse = false;
                m_ExternalOrder.RecordStatus = "N";

                m_ExternalOrder.LineNo = "1";
                m_ExternalOrder.RecordType = "1";
            }

            // Both vehicle pickers list only rows where Istrailer is 0.
            vehicleQuickSelector.Criteria = "Istrailer = 0";
            vehicleRQuickSelector.Criteria = "Istrailer = 0";

            // A saved order gets the AppWorkspace background on the product grid and a new order
            // gets Control. The ObjectSaved handler applies the same rule again after the first
            // save.
            projectProductsTransportList.BackgroundColor = !m_ExternalOrder.IsNew ? SystemColors.AppWorkspace : SystemColors.Control;

            LoadTransportData();
			PrepareGrid();
			LoadProjectProducts();
			
			// With a handler attached, the grid does not show its own error dialog for a value it
			// cannot display, such as a ProductID that is not in the combo list.
			projectProductsTransportList.DataError += new DataGridViewDataErrorEventHandler(projectProductsTransportList_DataError);
			// The grid's product combo gets its pricing handler through this event, each time a
			// combo cell starts editing.
			projectProductsTransportList.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(projectProductsTransportList_EditingControlShowing);
			LoadProjectProducts();
			// Reprices every existing row against today's price lists before the form is shown.
			// Closed orders are skipped inside the method.
			UpdatePricesFromPriceLists();

            // DisableControls runs again inside SetScroll, once hScroll.Maximum reflects the real
            // line count.
            DisableControls();
            SetScroll();
            // Set last so that ObjectChanged ignores the events raised while the form is filled.
            IsLoaded = true;
		}

        /// <summary>
        /// Sets the enabled and read-only state from two inputs: the order's closed or deleted
        /// state, and the line count held in hScroll.Maximum. That is why it must run after
        /// SetScroll has set Maximum.
        /// </summary>
        private void DisableControls()
        {
            foreach (Control ctrl in this.Controls)
            {
                // & binds tighter than |, so the "created" name exclusion applies only to
                // DateTimePicker controls; text boxes, grids and combo boxes are locked whatever
                // their name. Only direct children of this control are visited.
                if (ctrl is TextBox | ctrl is DataGridView | ctrl is DateTimePicker & !(ctrl.Name.ToLower().Contains("created")) | ctrl is ComboBox)
                    ctrl.Enabled = !(m_ExternalOrder.Processed == ProcessStates.Closed | m_ExternalOrder.IsDeleted);
            }

            // The three add buttons follow the closed-or-deleted rule here. For a saved order, the
            // RecordType 3 check further down overrides them.
            btnAddReturn.Enabled = btnAddLine.Enabled = btnAddChange.Enabled = !(m_ExternalOrder.Processed == ProcessStates.Closed | m_ExternalOrder.IsDeleted);
            btnDeleteLine.Enabled = !(m_ExternalOrder.Processed == ProcessStates.Closed | m_ExternalOrder.IsDeleted) & Convert.ToInt32(m_ExternalOrder.LineNo) > 1;
            // Both vehicle selectors are switched off whatever the order state, and nothing in
            // this control turns them on again. They only show the vehicles the line already has.
            vehicleQuickSelector.Enabled = vehicleRQuickSelector.Enabled = false;
            // Client and project may be changed only while the order has a single line. With more
            // lines the order number is also read-only, because every line shares it.
            projectQuickSelector.Enabled = clientQuickSelector.Enabled = hScroll.Maximum == 1;
            txtRefNo.ReadOnly = hScroll.Maximum > 1;

            if (!m_ExternalOrder.IsNew)
            {
                // A saved order whose number already has a live line of RecordType 3 can take no
                // more lines. Continue is offered in that case instead.
                btnAddReturn.Enabled = btnAddLine.Enabled = btnAddChange.Enabled = !Engine.Exists("ExternalOrders", "RecordDeleted = 0 AND RecordType = 3 AND OrderNo = '" + SqlQuote(m_ExternalOrder.OrderNo) + "'");

                // Continue is visible exactly when the check above disabled the add buttons. For a
                // new order its visibility is left as it was.
                btnContinue.Visible = !btnAddReturn.Enabled;
            }
        }
		
		#endregion
		
		#region Public methods

		/// <summary>
		/// Every control assignment here can raise ObjectChanged or QuickSelectorValueChanged.
		/// Callers that load a different line set m_DontTriggerChanges first, so the half-filled
		/// form is not copied back into the order.
		/// </summary>
		public override void ObjectToControl()
		{
			// Set only for a new order. It holds the highest order number found, before the
			// increment.
			int startNo;

			if (m_ExternalOrder.IsNew)
			{
				startNo = 0;
				try
				{
					// The next order number is the highest numeric OrderNo in the current company
					// plus one, so 1041 gives 1042. If the query throws, startNo stays 0 and the
					// number becomes 1.
					startNo = Convert.ToInt32(Engine.ExtecuteSQLReturnResult(string.Format("SELECT max(cast(OrderNo as int)) FROM ExternalOrders WHERE CompanyID = {0}", BOLibrary.CurrentCompany.ID)));
				}
				catch { ; }

				// The prefix increment stores and returns the new value, so a maximum of 1041
				// gives OrderNo "1042".
				m_ExternalOrder.OrderNo = (startNo += 1).ToString();
				
				// Assigning the number is not a user edit, so the order is not marked as changed.
				m_ExternalOrder.IsDirty = false;
			}

            // Printing, SMS and order printing are switched off while the order is new and on once
            // it has been saved.
            btnPrintLine.Enabled = btnSMS1.Enabled = btnSMS2.Enabled = btnPrintOrder.Enabled = !m_ExternalOrder.IsNew;
            // The same line-number rule as DisableControls, but checking only the closed state. A
            // later DisableControls call sets the button again.
            btnDeleteLine.Enabled = Convert.ToInt32(m_ExternalOrder.LineNo) > 1 && !(m_ExternalOrder.Processed == ProcessStates.Closed);

			txtRefNo.Text = m_ExternalOrder.OrderNo;

            vehicleQuickSelector.ParentObject = BOLibrary.CurrentCompany;
            vehicleRQuickSelector.ParentObject = BOLibrary.CurrentCompany;

			clientQuickSelector.ParentObject = BOLibrary.CurrentCompany;
			productQuickSelector.ParentObject = BOLibrary.CurrentCompany;

            // A client that IsNew counts as no client, so the project picker is left without a
            // parent object.
            if (m_ExternalOrder.Client.IsNew)
                projectQuickSelector.ParentObject = null;
            else
                projectQuickSelector.ParentObject = m_ExternalOrder.Client;

            // Clients are limited to the Status values 1, 3, 5 and 7, and products to Category 0.
            // These filters are set again on every redraw.
            clientQuickSelector.Criteria = "Status IN (1, 3, 5, 7)";
            productQuickSelector.Criteria = "Category = 0";

			txtRefNo.Text = m_ExternalOrder.OrderNo.ToString();
			txtLineRefNo.Text = m_ExternalOrder.LineNo.ToString();
			txtRemarks.Text = m_ExternalOrder.OrderComments;
			txtNotes.Text = m_ExternalOrder.LineComments;

			
			// DateTime.MinValue means "no date". A DateTimePicker cannot hold that value, so the
			// picker shows now with its check box cleared. ControlToObject maps an unchecked
			// picker back to MinValue.
			if (m_ExternalOrder.DeliveryDate != DateTime.MinValue)
			{
				dtpDeliveryDate.Checked = true;
                dtpDeliveryDate.Value = m_ExternalOrder.DeliveryDate;
            }
			else
			{
				dtpDeliveryDate.Value = DateTime.Now;
				dtpDeliveryDate.Checked = false;
			}

            if (m_ExternalOrder.ReturnDate != DateTime.MinValue)
            {
                dtpReturnDate.Checked = true;
                dtpReturnDate.Value = m_ExternalOrder.ReturnDate;
            }
            else
            {
                dtpReturnDate.Value = DateTime.Now;
                dtpReturnDate.Checked = false;
            }

            // The elapsed-time label is based on m_ExtOrders[0], the first line in the scroll
            // list, not the line shown. An empty list throws inside the method and leaves the
            // label blank.
            ShowTotalIntervals();

            vehicleQuickSelector.SelectedObject = m_ExternalOrder.Vehicle;
            vehicleRQuickSelector.SelectedObject = m_ExternalOrder.ReturnVehicle;

            txtDriverPhone.Text = m_ExternalOrder.Vehicle.TelSMS;
            txtDriverRPhone.Text = m_ExternalOrder.ReturnVehicle.TelSMS;

            txtDriverEmail.Text = m_ExternalOrder.Vehicle.Email;
            txtDriverREmail.Text = m_ExternalOrder.ReturnVehicle.Email;

			clientQuickSelector.SelectedObject = m_ExternalOrder.Client;

			// The client and project address boxes are read-only in the designer; they only mirror
			// the selected client and project.
			txtClientAddress1.Text = m_ExternalOrder.Client.Address1;
			txtClientAddress2.Text = m_ExternalOrder.Client.Address2;
			txtClientPostNo.Text = m_ExternalOrder.Client.PostCode.Code;
			txtClientPostOffice.Text = m_ExternalOrder.Client.PostOffice;

			projectQuickSelector.SelectedObject = m_ExternalOrder.Project;

			txtProjectAddress1.Text = m_ExternalOrder.Project.Address1;
			txtProjectAddress2.Text = m_ExternalOrder.Project.Address2;
			txtProjectPostNo.Text = m_ExternalOrder.Project.PostCode.Code;
			txtProjectPostOffice.Text = m_ExternalOrder.Project.PostOffice;

			productQuickSelector.SelectedObject = m_ExternalOrder.Product;
            // Shows the header product's own UnitPrice. Grid rows are priced separately from price
            // lists.
            txtUnitPrice.Text = m_ExternalOrder.Product.UnitPrice.ToString();

            // Transport is stored as the text of a numeric ID. Text that is not numeric makes
            // Convert.ToInt32 throw.
            if (!String.IsNullOrEmpty(m_ExternalOrder.Transport))
                cmbProjectTypes.SelectedValue = Convert.ToInt32(m_ExternalOrder.Transport);

            // Shows the name of a transport route that contains this line in TransportRouteDetails
            // and uses the delivery vehicle. The next line does the same with the return vehicle.
            // The query result goes straight into the label.
            lblDeliveryRoute.Text = Engine.ExtecuteSQLReturnResult("SELECT Name FROM TransportRoutes WHERE ID IN (SELECT TransportRouteID FROM TransportRouteDetails WHERE ExternalOrderID = " + m_ExternalOrder.ID.ToString() + ") AND VehicleID = " + m_ExternalOrder.Vehicle.ID.ToString());
            lblReturnRoute.Text = Engine.ExtecuteSQLReturnResult("SELECT Name FROM TransportRoutes WHERE ID IN (SELECT TransportRouteID FROM TransportRouteDetails WHERE ExternalOrderID = " + m_ExternalOrder.ID.ToString() + ") AND VehicleID = " + m_ExternalOrder.ReturnVehicle.ID.ToString());

            // RecordType "1" shows the delivery block and hides the return block; every other type
            // does the opposite. lblReturn then takes the title that matches the type.
            lblDelivery.Visible = lblVehicle.Visible = lblDeliveryDate.Visible = lblPhone.Visible = vehicleQuickSelector.Visible = lblEmail.Visible = txtDriverEmail.Visible = btnEmail1.Visible = grpDelivery.Visible = dtpDeliveryDate.Visible = txtDriverPhone.Visible = btnSMS1.Visible = m_ExternalOrder.RecordType == "1";
            lblReturn.Visible = lblVehicle1.Visible = lblReturnDate.Visible = lblPhone1.Visible = vehicleRQuickSelector.Visible = lblEmail1.Visible = txtDriverREmail.Visible = btnEmail2.Visible = grpReturn.Visible = dtpReturnDate.Visible = txtDriverRPhone.Visible = btnSMS2.Visible = m_ExternalOrder.RecordType != "1";

            switch (m_ExternalOrder.RecordType)
            {
                case "2":
                    lblReturn.Text = Properties.Resources.Emptying;
                    break;
                case "4":
                    lblReturn.Text = Properties.Resources.Changing;
                    break;
                case "3":
                    lblReturn.Text = Properties.Resources.Return;
                    break;
            }

            // The status caption is looked up in the resources by the name of the Processed value.
            txtStatus.Text = Properties.Resources.ResourceManager.GetString(m_ExternalOrder.Processed.ToString());
            // For a new order, or one without RecordCreated, the created picker keeps whatever
            // value it showed before.
            if (!m_ExternalOrder.IsNew && m_ExternalOrder.RecordCreated > DateTime.MinValue)
                dtpCreated.Value = m_ExternalOrder.RecordCreated;

            chkAllowMultipleUse.Checked = m_ExternalOrder.AllowMultipleUse;
            // Only shown for lines after the first, and only when the multiple-use option is
            // switched on.
            chkAllowMultipleUse.Visible = BOLibrary.ExternalOrdersAdvancedMultipleUse && m_ExternalOrder.LineNo != "1";
		}
		
		/// <summary>
		/// Copies the editable fields back into the order. ObjectChanged calls it on every wired
		/// text, date, combo and check-box change, so each keystroke rewrites all of these fields
		/// and reruns ShowTotalIntervals, which reads the first line again.
		/// </summary>
		public override void ControlToObject()
		{
            // GroupOrderNo is always kept equal to OrderNo.
            m_ExternalOrder.OrderNo = m_ExternalOrder.GroupOrderNo = txtRefNo.Text.ToString();
			// The line number comes from a read-only text box, so it only round-trips the value
			// ObjectToControl put there.
			m_ExternalOrder.LineNo = txtLineRefNo.Text;
			m_ExternalOrder.OrderComments = txtRemarks.Text;
			m_ExternalOrder.LineComments = txtNotes.Text;
            // Mirrors ObjectToControl: an unchecked picker stores DateTime.MinValue, and a checked
            // one stores its date and time.
            m_ExternalOrder.DeliveryDate = dtpDeliveryDate.Checked ? dtpDeliveryDate.Value : DateTime.MinValue;
            m_ExternalOrder.ReturnDate = dtpReturnDate.Checked ? dtpReturnDate.Value : DateTime.MinValue;
			// Transport holds the selected container-type ID as text, or an empty string when none
			// is selected.
			m_ExternalOrder.Transport = cmbProjectTypes.SelectedValue != null ? cmbProjectTypes.SelectedValue.ToString() : string.Empty;

            m_ExternalOrder.AllowMultipleUse = chkAllowMultipleUse.Checked;
            
            ShowTotalIntervals();
		}
		
		/// <summary>
		/// The shared change handler for text boxes, date pickers, the container-type combo and the
		/// multiple-use check box, as wired in InitializeComponent. m_DontTriggerChanges blocks it
		/// during programmatic reloads, and IsLoaded blocks it during construction.
		/// </summary>
		private void ObjectChanged(object sender, EventArgs e)
		{
			if (m_DontTriggerChanges) return;

			if (IsLoaded)
			{
				ControlToObject();
				// TrimEnd followed by one '*' keeps exactly one change marker on the form title,
				// however many edits follow.
				if (ParentForm != null) ParentForm.Text = ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
			}
		}
		
        /// <summary>
        /// Shared by the product selector and both vehicle selectors, so all three are re-read
        /// whichever one fired. DriverName follows the delivery vehicle only.
        /// </summary>
        private void QuickSelectorValueChanged(object sender, EventArgs e)
        {
            if (m_DontTriggerChanges) return;

            // Both selectors are read whichever one fired. Their SelectedObject must be a Vehicle
            // or null, or the cast throws.
            m_ExternalOrder.Vehicle = (Vehicle)vehicleQuickSelector.SelectedObject;
            m_ExternalOrder.ReturnVehicle = (Vehicle)vehicleRQuickSelector.SelectedObject;
            
            // DriverName is refreshed from the delivery vehicle on every selector change,
            // including a change to the product or the return vehicle.
            m_ExternalOrder.DriverName = m_ExternalOrder.Vehicle.Name;
            m_ExternalOrder.Product = (Product)productQuickSelector.SelectedObject;

            txtDriverPhone.Text = m_ExternalOrder.Vehicle.TelSMS;
            txtDriverRPhone.Text = m_ExternalOrder.ReturnVehicle.TelSMS;

            txtDriverEmail.Text = m_ExternalOrder.Vehicle.Email;
            txtDriverREmail.Text = m_ExternalOrder.ReturnVehicle.Email;

            // The unit price box follows the newly selected header product.
            txtUnitPrice.Text = m_ExternalOrder.Product.UnitPrice.ToString();
            
            ObjectChanged(null, null);
        }
		
		/// <summary>
		/// Stores the selected client and points the project picker at it. It then narrows or
		/// clears the project and redraws the whole form from the order.
		/// </summary>
		private void ClientSelectorValueChanged(object sender, EventArgs e)
		{
			// Both handlers are detached because ObjectToControl assigns SelectedObject on both
			// selectors, which would re-enter this handler and the project handler.
			projectQuickSelector.SelectedObjectChanged -= new EventHandler(ClientProjectSelectorValueChanged);
			clientQuickSelector.SelectedObjectChanged -= new EventHandler(ClientSelectorValueChanged);
			
			// The previous client ID is kept so that picking the same client again can be told
			// apart from a real change.
			int oldClientID = m_ExternalOrder.Client.ID;
			m_ExternalOrder.Client = (Client)clientQuickSelector.SelectedObject;
			projectQuickSelector.ParentObject = m_ExternalOrder.Client;

            // A client that IsNew counts as no client. The project is then cleared, and the
            // project picker lists projects that have no client, or projects whose ProjectID is
            // null.
            if (!m_ExternalOrder.Client.IsNew)
            {
                // Picking the same client again keeps the order's project. The selector is cleared
                // on the next line, but ObjectToControl then selects m_ExternalOrder.Project
                // again, so the project reappears. A different client ID drops the project, and it
                // stays blank.
                if (m_ExternalOrder.Client.ID != oldClientID) m_ExternalOrder.Project = null;
                projectQuickSelector.SelectedObject = null; //Setting project selector to null in case client is changed after project has been selected                
                // Lists projects that belong to neither a client nor a supplier, plus this
                // client's own projects. A project picked earlier is cleared because it may belong
                // to the old client.
                projectQuickSelector.Criteria = "((ClientID IS NULL AND ProjectSupplierID IS NULL) OR ClientID = " + m_ExternalOrder.Client.ID.ToString() + ")";
            }
            else
            {
                m_ExternalOrder.Project = null;
                projectQuickSelector.SelectedObject = null;
                projectQuickSelector.Criteria = "(ClientID IS NULL OR ProjectID IS NULL)";
            }

			// Only the two selector handlers are detached, so the text box, date picker and combo
			// handlers still run while the form is redrawn here.
			ObjectToControl();
			
			projectQuickSelector.SelectedObjectChanged += new EventHandler(ClientProjectSelectorValueChanged);
			clientQuickSelector.SelectedObjectChanged += new EventHandler(ClientSelectorValueChanged);
		}
		
		private void ClientProjectSelectorValueChanged(object sender, EventArgs e)
		{
			projectQuickSelector.SelectedObjectChanged -= new EventHandler(ClientProjectSelectorValueChanged);
			clientQuickSelector.SelectedObjectChanged -= new EventHandler(ClientSelectorValueChanged);
			
			// The as-cast yields null when nothing is selected. The order's project is then
			// cleared.
			Project prj = (projectQuickSelector.SelectedObject as Project);
			
			m_ExternalOrder.Project = prj;
			// Picking a project while no client is set takes the client from the project.
			if (m_ExternalOrder.Client.IsNew && prj != null) m_ExternalOrder.Client = prj.Client;

			ObjectToControl();
			
			projectQuickSelector.SelectedObjectChanged += new EventHandler(ClientProjectSelectorValueChanged);
			clientQuickSelector.SelectedObjectChanged += new EventHandler(ClientSelectorValueChanged);
		}
		#endregion

		#region UI methods

		/// <summary>
		/// Sets captions from the resources. The grid headers are found by column name, so
		/// PrepareGrid must already have created the colProduct, colUnitPrice and colFixedPrice
		/// columns, or the indexer returns null and the assignment throws.
		/// </summary>
		public override void UpdateLanguage()
		{
			lblRefNo.Text = Properties.Resources.OrderNo;
			lblLineRefNo.Text = Properties.Resources.LineNo;
			lblClient.Text = Properties.Resources.Client;
			lblProject.Text = Properties.Resources.ClientProject;
			lblProduct.Text = Properties.Resources.Product;
            lblClientAddress.Text = lblProjectAddress.Text = Properties.Resources.Address;
            lblClientPostNo.Text = lblProjectPostCode.Text = Properties.Resources.PostCode;
            lblClientPostOffice.Text = lblProjectPostOffice.Text = Properties.Resources.PostOffice;
			lblRemarks.Text = Properties.Resources.Notes;
			lblNotes.Text = Properties.Resources.Notes2;
			lblVehicle.Text = lblVehicle1.Text = Properties.Resources.Vehicle;
			lblPhone.Text = lblPhone1.Text = Properties.Resources.Mobile;
			lblEmail.Text = lblEmail1.Text = btnEmail1.Text = btnEmail2.Text = Properties.Resources.Email;			
			
			lblDeliveryDate.Text = Properties.Resources.Date;
            lblUnitPrice.Text = Properties.Resources.UnitPrice;
            lblTotalPrice.Text = Properties.Resources.Total;
            btnPrintLine.Text = btnPrintOrder.Text = Properties.Resources.Print;
			btnAddLine.Text = Properties.Resources.AddExternalOrders;
			btnAddReturn.Text = Properties.Resources.Return;
            btnDeleteLine.Text = Properties.Resources.Delete;
            btnContinue.Text = Properties.Resources.Open;
			
			lblOrderDetails.Text = Properties.Resources.OrderDetails;
			lblClientInformation.Text = Properties.Resources.ClientInformation;
			lblProjectInformation.Text = Properties.Resources.ProjectInformation;
            lblAdditionalInformation.Text = Properties.Resources.AdditionalInformation;
            lblDelivery.Text = Properties.Resources.Delivery2;			
			lblReturnDate.Text = Properties.Resources.ReturnDateExternalOrders;
			lblProductDetails.Text = Properties.Resources.ProductDetails;
			lblTransportServices.Text = Properties.Resources.Transport + " / " + Properties.Resources.Services;
            lblContainer.Text = Properties.Resources.Container;
			lblContainerType.Text = Properties.Resources.Type;
            // Both currency labels show the default currency symbol, whatever the designer text
            // says.
            lblCurrency1.Text = lblCurrency2.Text = EDLibrary.DefaultCurrencySymbol;
			
			projectProductsTransportList.Columns["colProduct"].HeaderText = Properties.Resources.Product;
			projectProductsTransportList.Columns["colUnitPrice"].HeaderText = Properties.Resources.UnitPrice;
            projectProductsTransportList.Columns["colFixedPrice"].HeaderText = Properties.Resources.FixedPrice;

            chkAllowMultipleUse.Text = Properties.Resources.AllowMultipleUse;
		}
		
		/// <summary>
		/// Builds the grid columns by hand. Each DataPropertyName ties a column to a field of the
		/// ProjectsTransportProducts table that LoadProjectProducts later sets as DataSource, and
		/// fields without a column here are not shown.
		/// </summary>
		private void PrepareGrid()
		{
			projectProductsTransportList.AutoGenerateColumns = false;
			projectProductsTransportList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// Overrides the designer's false so the grid shows a row for entering a new product.
			projectProductsTransportList.AllowUserToAddRows = true;			
			DataGridViewColumn dgvc;
			DataGridViewComboBoxCell dgvcb;
			
			// The delete column: UseColumnTextForButtonValue makes every cell show the column's
			// "X" text instead of any bound value. CellClick handles column 0.
			DataGridViewButtonColumn dgb = new DataGridViewButtonColumn();
			dgb.Name = "colDelete";
			dgb.HeaderText = " ";
			dgb.Width = 22;
			dgb.Text = "X";
			dgb.UseColumnTextForButtonValue = true;
			projectProductsTransportList.Columns.Add(dgb);
			
			// The product column stores ProductID. Its combo matches that value against ItemValue
			// in the GetBinding list and shows the matching ItemText.
			dgvc = new DataGridViewColumn();
			dgvc.Name = "colProduct";
			dgvc.HeaderText = "Product";
			dgvc.DataPropertyName = "ProductID";
			dgvcb = new DataGridViewComboBoxCell();
			// GetBinding builds a new list from the rows present now, so products read into
			// m_TransportProducts later do not appear in the combo.
			dgvcb.DataSource = GetBinding(m_TransportProducts);
			dgvcb.ValueMember = "ItemValue";
			dgvcb.DisplayMember = "ItemText";
			dgvcb.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
			dgvc.CellTemplate = dgvcb;
			dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			projectProductsTransportList.Columns.Add(dgvc);

			dgvc = new DataGridViewColumn();
			dgvc.Name = "colUnitPrice";
			dgvc.HeaderText = "Price";
			dgvc.DataPropertyName = "UnitPrice";
			dgvc.Width = 74;
			DataGridViewTextBoxCell dgvtc = new DataGridViewTextBoxCell();
			// Two decimals with group separators: 1234.5 shows as 1,234.50, using the current
			// culture's separators.
			dgvtc.Style.Format = "###,##0.00";
			dgvc.CellTemplate = dgvtc;
			dgvtc.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			projectProductsTransportList.Columns.Add(dgvc);
			
			dgvc = new DataGridViewColumn();
			dgvc.Name = "colAmount";
            dgvc.HeaderText = Properties.Resources.Count;
			dgvc.DataPropertyName = "Amount";
			dgvc.Width = 50;
			dgvtc = new DataGridViewTextBoxCell();
			// One decimal: an amount of 3 shows as 3.0 and 2.5 as 2.5.
			dgvtc.Style.Format = "###,##0.0";
			dgvc.CellTemplate = dgvtc;
			dgvtc.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			projectProductsTransportList.Columns.Add(dgvc);
			
			DataGridViewCheckBoxColumn ch = new DataGridViewCheckBoxColumn();
			ch.Name = "colFixedPrice";
			ch.HeaderText = "FixedPrice";
			ch.DataPropertyName = "IncludeTransport";
			ch.Width = 60;
			// Hidden, but still bound to IncludeTransport so the pricing code can set the flag.
			ch.Visible = false;
			DataGridViewCheckBoxCell chc = new DataGridViewCheckBoxCell();
			ch.CellTemplate = chc;
			projectProductsTransportList.Columns.Add(ch);
			
			// A hidden, read-only column for the row's database ID. CellClick and RowValidated
			// read the ID from the table rows instead.
			dgvc = new DataGridViewColumn();
			dgvc.Name = "colID";
			dgvc.HeaderText = "ID";
			dgvc.DataPropertyName = "ID";
			dgvtc = new DataGridViewTextBoxCell();
			dgvc.CellTemplate = dgvtc;
			// Hidden columns are as narrow as they may be: Mono refuses a width under MinimumWidth, where .NET
			// takes MinimumWidth for it.
			dgvc.Width = dgvc.MinimumWidth;
			dgvc.ReadOnly = true;
			dgvc.SortMode = DataGridViewColumnSortMode.Programmatic;
			dgvc.Visible = false;
			projectProductsTransportList.Columns.Add(dgvc);
			
			dgvc = new DataGridViewColumn();
			dgvc.Name = "colDepartmentIDID";
			dgvc.HeaderText = "departmentID";
			dgvc.DataPropertyName = "ID";
			dgvtc = new DataGridViewTextBoxCell();
			dgvc.CellTemplate = dgvtc;
			dgvc.Width = dgvc.MinimumWidth;
			dgvc.ReadOnly = true;
			dgvc.SortMode = DataGridViewColumnSortMode.Programmatic;
			dgvc.Visible = false;
			projectProductsTransportList.Columns.Add(dgvc);
		}
		
		/// <summary>
		/// Builds the combo list for the grid's product column. Each item pairs the product ID with
		/// a padded "RefNo - Name" caption, after a blank first item.
		/// </summary>
		private ArrayList GetBinding(GenericCollection m_Coll)
		{
			ArrayList alItems = new ArrayList();
			// Leading blank entry with ID int.MinValue. The selection handler skips it because
			// only positive IDs are priced. An empty collection yields only this entry.
			alItems.Add(new ACComboBoxItem(int.MinValue, string.Empty));
			
			// The first pass finds the longest RefNo, so the second pass can pad every shorter one
			// against it.
			int maxLen = 0;
			
			foreach (DataRow drw in m_Coll.TableValue.Rows)
			{
				if (drw["RefNo"].ToString().Length > maxLen) maxLen = drw["RefNo"].ToString().Length;
			}
			
			foreach (DataRow drw in m_Coll.TableValue.Rows)
			{
				// Pads each RefNo so the " - Name" parts line up. Each missing character counts as
				// two spaces plus two. With a longest RefNo of 4 characters, "12" gets a width of
				// (4-2)*2+2 = 6 and "1234" gets 4, which adds nothing.
				int dif = drw["RefNo"].ToString().Length < maxLen ? (maxLen - drw["RefNo"].ToString().Length) * 2 + 2 : maxLen;
				alItems.Add(new ACComboBoxItem(Convert.ToInt32(drw["ID"]), drw["RefNo"].ToString().PadRight(dif, ' ') + " - " + drw["Name"].ToString()));
			}
			
			return alItems;
		}

		
		#endregion

		#region Product methods

		/// <summary>
		/// Loads the live product lines for the current order and the current department. The
		/// column defaults give rows added in the grid their owner IDs. RowValidated and SaveObject
		/// overwrite ExternalOrderID with the current ID later.
		/// </summary>
		private void LoadProjectProducts()
		{
			m_ProjectTransportProducts = new GenericCollection("ProjectsTransportProducts");
			// Only live rows of this order line and of the current department are loaded. Rows of
			// other departments stay out of the grid and out of the total.
			m_ProjectTransportProducts.Criteria = "RecordDeleted = 0 AND ExternalOrderID = " + m_ExternalOrder.ID.ToString() + 
                " AND DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString();
			m_ProjectTransportProducts.ReadCollection();
			// Assigning a new DataSource replaces the previous line's rows. The hand-built columns
			// stay because AutoGenerateColumns is off.
			projectProductsTransportList.DataSource = m_ProjectTransportProducts.TableValue;
			
			m_ProjectTransportProducts.TableValue.Columns["IncludeTransport"].DefaultValue = false;
			m_ProjectTransportProducts.TableValue.Columns["ExternalOrderID"].DefaultValue = m_ExternalOrder.ID;
			m_ProjectTransportProducts.TableValue.Columns["DepartmentID"].DefaultValue = BOLibrary.CurrentDepartment.ID;
			m_ProjectTransportProducts.TableValue.Columns["UnitPrice"].DefaultValue = 0;
			m_ProjectTransportProducts.TableValue.Columns["RecordDeleted"].DefaultValue = 0;
			
			// BeginLoadData switches off notifications, index upkeep and constraint checks on the
			// DataTable until EndLoadData is called on it.
			m_ProjectTransportProducts.TableValue.BeginLoadData();
		}
		
		private void LoadTransportData()
		{
			// Reads the products offered in the grid, ordered by RefNo, then the container types
			// for cmbProjectTypes.
			m_TransportProducts = new GenericCollection("Products");
			// Only products with a calculation formula that are not added automatically can be
			// picked as transport or services.
			m_TransportProducts.Criteria = "RecordDeleted = 0 AND AutoAddProduct = 0 AND CalcFormulaID > 0";
			// & evaluates both flags. The list is limited to the current company only when neither
			// sharing option is on; if either one is on, products of all companies are listed.
			if (!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareProductsBetweenCompanies)
				m_TransportProducts.Criteria += " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
			m_TransportProducts.OrderBy = "RefNo";
			m_TransportProducts.ReadCollection(false);
			
			// The Transport application takes its container types from VehicleTypes; the other
			// applications use ProjectTypes.
			m_ProjectTypes = new GenericCollection(BOLibrary.CurrentApplication == TelreTiaApps.Transport ? "VehicleTypes" : "ProjectTypes");
			m_ProjectTypes.Criteria = "RecordDeleted = 0";
			m_ProjectTypes.OrderBy = "RefNo";
			m_ProjectTypes.ReadCollection();
			
			cmbProjectTypes.DataSource = m_ProjectTypes.TableValue;
			// These settings replace the designer's ItemValue and ItemText members, so
			// SelectedValue is the type's ID, and that ID is what ControlToObject stores in
			// Transport.
			cmbProjectTypes.ValueMember = "ID";
			cmbProjectTypes.DisplayMember = "Name";
			// No type is preselected. ObjectToControl selects one when the order has a Transport
			// value.
			cmbProjectTypes.SelectedIndex = -1;
		}
		
		
		/// <summary>
		/// Leaving Cancel false lets the grid go on after the error. Because a handler exists, no
		/// default dialog appears and nothing is shown to the user.
		/// </summary>
		private void projectProductsTransportList_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.Cancel = false;
		}

		private void projectProductsTransportList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			ComboBox comboBoxControl = e.Control as ComboBox;
			
			if (comboBoxControl != null)
			{
				// The grid reuses its editing combo box, so the handler is removed before it is
				// added. Otherwise it would run once for every edit.
				comboBoxControl.SelectedIndexChanged -= new EventHandler(ComboBox_SelectedIndexChanged);
				comboBoxControl.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);	
			}	
		}

		/// <summary>
		/// Prices the grid row when a product is picked in the editing combo. It writes the unit
		/// price, a default amount and the fixed-price flag into the current row, then refreshes
		/// the total.
		/// </summary>
		private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{	
				object selectedValue = (sender as ComboBox).SelectedValue;
				
				// Skips null, text that is not numeric, and the blank first item whose ID is
				// int.MinValue. Only positive IDs go on to pricing.
				if (selectedValue != null && EDLibrary.IsNumeric(selectedValue.ToString()) && Convert.ToInt32(selectedValue.ToString()) > 0)
				{
					// Collections are keyed by "k" followed by the record ID.
					Product pr = (m_TransportProducts["k" + selectedValue?.ToString()] as Product);
                    // Base price for this client, project and department at the current time,
                    // passed through PriceToDefaultMU together with the product's Unit.
                    decimal price = BOLibrary.PriceToDefaultMU(pr.ProductBasePrice(m_ExternalOrder.Client, m_ExternalOrder.Project, BOLibrary.CurrentDepartment, DateTime.Now), pr.Unit);
                    PriceListDetail pld = pr.ProductPriceList(m_ExternalOrder.Client, m_ExternalOrder.Project, BOLibrary.CurrentDepartment, DateTime.Now);
                    decimal price2 = 0;

                    // Percentage lists take a share off the base price; every other type subtracts
                    // the value. Base 500 with 10 percent gives 450; base 500 with value 40 gives
                    // 460.
                    if (pld.Type == DiscountType.Percentage)
                        price2 = price - (price * pld.Value / 100);
                    else if (pld.Type == DiscountType.UnitPrice)
                        price2 = price - pld.Value;
                    else
                        price2 = price - pld.Value;
					// Cells are addressed by offset from the product column, so the grid must keep
					// the order built in PrepareGrid: +1 unit price, +2 amount, +3 fixed-price
					// flag.
					projectProductsTransportList[projectProductsTransportList.CurrentCell.ColumnIndex + 1, projectProductsTransportList.CurrentCell.RowIndex].Value = price2;
					
					// The amount defaults to 1 only when it is empty; an amount already entered is
					// kept.
					if (projectProductsTransportList[projectProductsTransportList.CurrentCell.ColumnIndex + 2, projectProductsTransportList.CurrentCell.RowIndex].Value == DBNull.Value)
						projectProductsTransportList[projectProductsTransportList.CurrentCell.ColumnIndex + 2, projectProductsTransportList.CurrentCell.RowIndex].Value = 1;
					
					// The fixed-price flag is set when the last two digits of CalcFormulaId are 02
					// or 05. 105 gives 5 and sets it; 203 gives 3 and clears it. The two tests are
					// joined with |, so both are always evaluated.
					projectProductsTransportList[projectProductsTransportList.CurrentCell.ColumnIndex + 3, projectProductsTransportList.CurrentCell.RowIndex].Value = 
						pr.CalcFormulaId % 100 == 2 | pr.CalcFormulaId % 100 == 5;

					ShowTotalPrice();
				}
			}
			catch (Exception ex)
			{
				// Any failure, including a product key that is not found, shows the full exception
				// text with its stack trace.
				MessageBox.Show(ex.ToString());
			}
		}
		
		/// <summary>
		/// Reprices every grid row from the current price lists and refreshes the total. The
		/// constructor calls it, and so does each line switch.
		/// </summary>
		private void UpdatePricesFromPriceLists()
		{
			// Closed orders keep the prices they were saved with. This relies on the ProcessStates
			// values being ordered.
			if ((int)m_ExternalOrder.Processed >= (int)ProcessStates.Closed)
				return;

			// Every row is priced against today's date. A failure stops the loop silently and
			// keeps the prices already written; the total is still refreshed.
			try
			{
				foreach (DataGridViewRow dgvr in projectProductsTransportList.Rows)
				{
					// Rows without a product are skipped, so a row with no product picked yet
					// keeps its price.
					if ((dgvr.Cells[1] as DataGridViewComboBoxCell).Value == null)
						continue;
					
					// Column 1 is the product combo, as built in PrepareGrid.
					int prCode = Convert.ToInt32((dgvr.Cells[1] as DataGridViewComboBoxCell).Value);
					
					Product pr = (m_TransportProducts["k" + prCode.ToString()] as Product);
                    decimal price = BOLibrary.PriceToDefaultMU(pr.ProductBasePrice(m_ExternalOrder.Client, m_ExternalOrder.Project, BOLibrary.CurrentDepartment, DateTime.Now), pr.Unit);
                    PriceListDetail pld = pr.ProductPriceList(m_ExternalOrder.Client, m_ExternalOrder.Project, BOLibrary.CurrentDepartment, DateTime.Now);
                    decimal price2 = 0;

                    if (pld.Type == DiscountType.Percentage)
                        price2 = price - (price * pld.Value / 100);
                    else if (pld.Type == DiscountType.UnitPrice)
                        price2 = price - pld.Value;
                    else
                        price2 = price - pld.Value;
					// Fixed indexes into the PrepareGrid layout: 0 delete button, 1 product, 2
					// unit price, 3 amount, 4 fixed-price flag. Reordering or inserting a column
					// there changes what is written here.
					projectProductsTransportList[2, dgvr.Index].Value = price2;
					projectProductsTransportList[4, dgvr.Index].Value = pr.CalcFormulaId % 100 == 2 | pr.CalcFormulaId % 100 == 5;
				}
			}
			catch { ; }
			
			ShowTotalPrice();
		}

		/// <summary>
		/// Handles the delete button in column 0. It asks first, then removes the row and refreshes
		/// the total.
		/// </summary>
		private void projectProductsTransportList_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Column 0 is the delete button. The row-count check leaves out the grid's new-row
				// placeholder.
				if (e.ColumnIndex == 0 && e.RowIndex < m_ProjectTransportProducts.TableValue.Rows.Count &&
				    MessageBox.Show(Properties.Resources.DoYouWantToDeleteThisLine, Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Marking the order dirty lets the normal save run, and that save is what
					// deletes the row's stored record.
					m_ExternalOrder.IsDirty = true;
					// A row that was never saved is simply dropped. A saved row is flagged
					// IsDeleted on its business object before it leaves the table, so that
					// SaveObject deletes it.
					if (m_ProjectTransportProducts.TableValue.Rows[e.RowIndex]["ID"] == DBNull.Value)
						m_ProjectTransportProducts.TableValue.Rows.RemoveAt(e.RowIndex);
					else
					{
						// Rows.RemoveAt takes the row out of the table entirely rather than
						// marking it deleted. The business object's IsDeleted flag is therefore
						// what carries the deletion to SaveObject.
						m_ProjectTransportProducts.TableValue.Rows[e.RowIndex]["RecordDeleted"] = true;
						// The business object is looked up by "k" plus the row ID. If it is not
						// found, ppr is null, the next line throws, and the error box appears
						// without the row being removed.
						ProjectTransportProduct ppr = m_ProjectTransportProducts["k"+m_ProjectTransportProducts.TableValue.Rows[e.RowIndex]["ID"]?.ToString()] as ProjectTransportProduct;
						ppr.IsDeleted = true;
						m_ProjectTransportProducts.TableValue.Rows.RemoveAt(e.RowIndex);
					}
					ShowTotalPrice();
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Runs when the user leaves a grid row. It stamps the row with the current order and
		/// department and updates the total.
		/// </summary>
		private void projectProductsTransportList_RowValidated(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// DefaultView.Count leaves out the new-row placeholder, so leaving that
				// placeholder does not stamp a row.
				if (e.RowIndex < m_ProjectTransportProducts.TableValue.DefaultView.Count)
				{
					m_ProjectTransportProducts.TableValue.Rows[e.RowIndex]["ExternalOrderID"] = m_ExternalOrder.ID;
					m_ProjectTransportProducts.TableValue.Rows[e.RowIndex]["DepartmentID"] = BOLibrary.CurrentDepartment.ID;
				}
				
				// A row without an ID is a new product line, so the order is marked dirty and the
				// line gets saved.
				if (m_ProjectTransportProducts.TableValue.Rows[e.RowIndex]["ID"] == DBNull.Value)
					m_ExternalOrder.IsDirty = true;
				
				ShowTotalPrice();
			}
			catch (Exception){}
		}

		/// <summary>
		/// Recomputes the total from the table rows rather than from the grid cells. A row whose
		/// UnitPrice or Amount is DBNull makes Convert.ToDecimal throw. UnitPrice has a default of
		/// 0 for new rows; Amount has none.
		/// </summary>
		private void ShowTotalPrice()
		{
			decimal priceProduct = 0;
			
			// Total of unit price times amount over all rows: 450 × 1 + 100 × 2.5 gives 700.
			foreach (DataRow drw in m_ProjectTransportProducts.TableValue.Rows)
				priceProduct += Convert.ToDecimal(drw["UnitPrice"]) * Convert.ToDecimal(drw["Amount"]);
			
			// The total is formatted with the current culture and no fixed number of decimals.
			txtPrice.Text = (priceProduct).ToString();
		}
		
		#endregion
		
		#region Save methods

		/// <summary>
		/// Doubles single quotes so that a value can sit inside a SQL string literal, so O'Neil
		/// becomes O''Neil. Null stays null.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Checks the order and line numbers typed on the form for a conflict, then writes the
		/// product lines, sets the order's Processed state and hands over to the base save. It
		/// returns false, showing a warning, when a conflicting line exists.
		/// </summary>
		public override bool SaveObject()
		{
            // Blocks the save when another live line with the same order and line number exists
            // and its Processed value is below 2.
            if (!Engine.Exists("ExternalOrders", "RecordDeleted = 0 AND ID <> " + m_ExternalOrder.ID.ToString() + " AND OrderNo = '" + SqlQuote(txtRefNo.Text) + "' AND OrderLineNo = '" + SqlQuote(txtLineRefNo.Text) + "' AND Processed < 2"))
            {
                //Removing products set as deleted before general save
                m_ProjectTransportProducts.RefreshFromDataTable();
                // Product lines are written before the order itself, each stamped with the current
                // order ID.
                foreach (PersistentObject ppr in m_ProjectTransportProducts)
                {
                    ppr["ExternalOrderID"].Value = m_ExternalOrder.ID;
                    // Rows flagged deleted are removed from the database only if they were ever
                    // stored. A new row that was deleted is simply not written.
                    if (ppr.IsDeleted)
                    {
                        if (!ppr.IsNew) ppr.Delete(true);
                    }
                    else
                        ppr.Write();
                }

                // Unless the order is closed, it counts as running once either vehicle is set, and
                // as not started otherwise.
                if (m_ExternalOrder.Processed != ProcessStates.Closed) m_ExternalOrder.Processed = !m_ExternalOrder.Vehicle.IsNew | !m_ExternalOrder.ReturnVehicle.IsNew ? ProcessStates.Running : ProcessStates.NotStarted;

                // The product lines above are already written when the base save runs, whatever
                // that save returns.
                return base.SaveObject();
            }
            else
            {
                MessageBox.Show(Properties.Resources.ReferenceNumberDuplicated, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
		}
		#endregion
		
		#region Show total intervals
		/// <summary>
		/// Total elapsed time since the delivery date of the order's first line
		/// </summary>
		private void ShowTotalIntervals()
		{
			try
			{
				// A separate ExternalOrder object is read, so the order being edited is not
				// changed by this lookup.
				ExternalOrder extOrder = new ExternalOrder();
                extOrder.Read(m_ExtOrders[0]);
                DateTime sd = extOrder.DeliveryDate;
				
				// A first line without a delivery date, or a closed one, leaves the label blank.
				if (sd > DateTime.MinValue & (extOrder.Processed != ProcessStates.Closed))
				{
                    DateTime ed = DateTime.Now;
		
					int years = 0;
					int totalMonths = 0;
    				int days = 0;
					int remDays = 0;
					
					int xMonth = 0;
					
					// Months are counted by stepping AddMonths from the delivery date until the
					// step passes now, so a 31st falls back to shorter month ends. Delivery on 10
					// Jan and now 25 Mar counts 10 Feb and 10 Mar, giving 2 months.
					while(sd.AddMonths(xMonth += 1) <= ed)
						totalMonths ++;

					// totalMonths / 12 is integer division, so 27 months becomes 2 years and 3
					// months.
					years = Convert.ToInt32(Math.Floor(Convert.ToDecimal(totalMonths / 12)));
					totalMonths-=years * 12;
					
                    // Days left after the whole months, including the fraction of the current day.
                    // 10 Mar to 25 Mar at noon is about 15.5 days, so 2 weeks and a remainder of
                    // about 1.5. Convert.ToInt32 rounds that to the nearest whole number, so a
                    // remainder can show one day more than has fully passed.
                    double tDays = Math.Round((ed - sd.AddYears(years).AddMonths(totalMonths)).TotalDays, 4);
					days = Convert.ToInt32(Math.Floor(tDays / 7));
					remDays = Convert.ToInt32(tDays % 7);
					
					// The years part is left out when it is zero. 2 months with about 15.5 days
					// left gives 2 weeks and a remainder of 1.5, which Convert.ToInt32 rounds to
					// 2, so the label reads "2 m / 2 w / 2 d".
					lblTotal.Text =  (years > 0 ? years.ToString() + " y / " : string.Empty) + totalMonths.ToString() + " m / " + days.ToString() + " w / " + remDays.ToString() + " d";
				}
				else
					lblTotal.Text = string.Empty;
			}
			catch
			{
				lblTotal.Text = string.Empty;
			}
		}
		#endregion

		/// <summary>
		/// Wired to ObjectSaved in InitializeComponent. It enables the product grid once the order
		/// has an ID.
		/// </summary>
		private void ExternalOrderEditorControlSelnovia_ObjectSaved(object sender, EventArgs e)
        {
            // Products can be edited only once the order has been saved.
            projectProductsTransportList.Enabled = !m_ExternalOrder.IsNew;
            projectProductsTransportList.BackgroundColor = !m_ExternalOrder.IsNew ? SystemColors.AppWorkspace : SystemColors.Control;
        }

        /// <summary>
        /// Opens a new report window for the current line on each click. The wait cursor is
        /// restored in the finally block, even when opening fails.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ReportsViewer newWindow = new ReportsViewer();
                newWindow.Show();
                newWindow.ShowExternalOrder(m_ExternalOrder.ID, false, string.Empty);
                newWindow.Select();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnPrintOrder_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ReportsViewer newWindow = new ReportsViewer();
                newWindow.Show();
                // Differs from the line print only in the second argument to ShowExternalOrder.
                newWindow.ShowExternalOrder(m_ExternalOrder.ID, true, string.Empty);
                newWindow.Select();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shared by the three add buttons and told apart by name: btnAddLine sets type "2",
        /// btnAddChange "4" and btnAddReturn "3".
        /// </summary>
        private void bntAddLine_Click(object sender, System.EventArgs e)
        {
			// On a brand-new first line with no client, only the type of the current line is
			// changed; no extra line is created.
			if (m_ExternalOrder.IsNew & m_ExternalOrder.LineNo == "1" & m_ExternalOrder.Client.IsNew)
			{
                switch ((sender as Button).Name)
                {
                    case "btnAddLine":
                        m_ExternalOrder.RecordType = "2";
                        break;
                    case "btnAddChange":
                        m_ExternalOrder.RecordType = "4";
                        break;
                    case "btnAddReturn":
                        m_ExternalOrder.RecordType = "3";
                        break;
                }

                // The redraw shows the block that matches the new type. IsDirty is then reset,
                // because changing the type of an unsaved first line is not treated as an edit.
                ObjectToControl();
                m_ExternalOrder.IsDirty = false;
			}
			else
			{
				// No is the default button, so pressing Enter does not add a line.
				if (MessageBox.Show(Properties.Resources.DoYouWantToAddNewLine, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

                if ((sender as Button).Name == "btnAddReturn")
                    Engine.ExtecuteSQLReturnResult("UPDATE ExternalOrders SET ReturnVehicleID = null, ReturnDate = null WHERE RecordDeleted = 0 AND OrderLineNo = 1 AND OrderNo = '" + SqlQuote(m_ExternalOrder.OrderNo) + "'");
				
                // A refused save stops here, before the object changes. For a return line, the
                // UPDATE above has already run by then.
                if (!SaveObject()) return;
				
				// The current line has just been saved, so the same object becomes the next line.
				// Client, project, product, container type and comments carry over; vehicles,
				// dates and status are reset below.
				m_ExternalOrder.ID = 0;
				int cl = 1;
                try
                {
                    cl = Convert.ToInt32(Engine.ExtecuteSQLReturnResult("SELECT max(cast(OrderLineNo as int)) FROM ExternalOrders WHERE OrderNo = '" + SqlQuote(m_ExternalOrder.OrderNo) + "'"));
                }
                catch {}
				m_ExternalOrder.LineNo = (cl + 1).ToString();
				m_ExternalOrder.RecordEdited = DateTime.Now;
				
				m_ExternalOrder.Vehicle = null;
                m_ExternalOrder.ReturnVehicle = null;
                m_ExternalOrder.ReturnDate = m_ExternalOrder.DeliveryDate =  DateTime.MinValue;
                m_ExternalOrder.Processed = ProcessStates.NotStarted;
                m_ExternalOrder.TimeIn = m_ExternalOrder.TimeOut = DateTime.MinValue;
                m_ExternalOrder.RecordStatus = "N";

                switch ((sender as Button).Name)
                {
                    case "btnAddLine":
                        m_ExternalOrder.RecordType = "2";
                        break;
                    case "btnAddChange":
                        m_ExternalOrder.RecordType = "4";
                        break;
                    case "btnAddReturn":
                        m_ExternalOrder.RecordType = "3";
                        break;
                }

                // Suppresses change events while the selectors and pickers are reset and the new
                // line is written.
                m_DontTriggerChanges = true;
                vehicleQuickSelector.SelectedObject = vehicleRQuickSelector.SelectedObject = null;
                dtpDeliveryDate.Checked = dtpReturnDate.Checked = false;
                // The new line is written while change events are suppressed, then redrawn from
                // the object.
                m_ExternalOrder.Write();
                ObjectToControl();
                m_DontTriggerChanges = false;

				// The product grid is reloaded for the new line and the total recomputed.
				LoadProjectProducts();
				ShowTotalPrice();

                // SetScroll counts the lines again and moves the bar to the new line without
                // raising ValueChanged.
                SetScroll();
            }
        }

        private void btnDeleteLine_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.DoYouWantToDeleteThisLine, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            // Removal runs through the scroll handler. Moving back one raises ValueChanged, which
            // saves this line with IsDeleted set and then loads the line before it.
            m_ExternalOrder.IsDeleted = true;
            // The line's IsDeleted flag is set before the scroll moves, so the save inside
            // hScroll_ValueChanged stores the deletion.
            hScroll.Value -= 1;
        }

        /// <summary>
        /// Rebuilds m_ExtOrders from the live lines of the order, sets hScroll.Maximum and Value,
        /// updates the "N / total" label and reruns DisableControls.
        /// </summary>
        private void SetScroll()
        {
            // Detached so that setting Maximum and Value does not save and reload a line.
            hScroll.ValueChanged -= hScroll_ValueChanged;
            m_ExtOrders.Clear();
            // An empty OrderNo is replaced by "-1", so a new order without a number finds no rows
            // and gets Maximum 1.
            DataSet ds = Engine.ExtecuteSQLReturnDataset("SELECT ID, OrderLineNo FROM ExternalOrders WHERE RecordDeleted = 0 AND OrderNo = '" + SqlQuote(String.IsNullOrEmpty(m_ExternalOrder.OrderNo) ? "-1" : m_ExternalOrder.OrderNo) + "'");

            // Kept at 1 or more because the scroll bar's Minimum is 1.
            hScroll.Maximum = ds.Tables[0].Rows.Count == 0 ? 1 : ds.Tables[0].Rows.Count;

            // cl is the 1-based position of the current line among the returned rows. For lines
            // "1", "2", "3" and current LineNo "2", cl ends at 2. m_ExtOrders is filled in the
            // same row order, so position N and m_ExtOrders[N - 1] are the same line.
            int cl = 1;
            foreach (DataRow drw in ds.Tables[0].Rows)
                m_ExtOrders.Add(Convert.ToInt32(drw["ID"]));

            foreach (DataRow drw in ds.Tables[0].Rows)
            {
                if (drw["OrderLineNo"].ToString() == m_ExternalOrder.LineNo)
                {
                    break;
                }
                cl++;
            }

            hScroll.Value = cl;
            hScroll.ValueChanged += hScroll_ValueChanged;
            // With three lines and the second shown, the label reads "2 / 3".
            lblTotalLines.Text = hScroll.Value.ToString() + " / " + hScroll.Maximum.ToString();
            DisableControls();
        }

        /// <summary>
        /// The current line is saved before the line at the new position (Value - 1 in m_ExtOrders)
        /// is read into the same object. Products and prices are then reloaded, and SetScroll
        /// refreshes the count and the enabled state.
        /// </summary>
        private void hScroll_ValueChanged(object sender, System.EventArgs e)
        {
            // The result of the save is ignored. On a duplicate number the warning still appears,
            // and the switch to the other line goes ahead.
            SaveObject();
            m_ExternalOrder.Vehicle = null;
            m_ExternalOrder.ReturnVehicle = null;
            // The bar's position is 1-based and the list is 0-based, so position 3 reads
            // m_ExtOrders[2].
            m_ExternalOrder.Read(m_ExtOrders[hScroll.Value - 1]);
            m_DontTriggerChanges = true;
            vehicleQuickSelector.SelectedObject = vehicleRQuickSelector.SelectedObject = null;
            dtpDeliveryDate.Checked = dtpReturnDate.Checked = false;
            ObjectToControl();
            m_DontTriggerChanges = false;

            LoadProjectProducts();
            // Prices are refreshed for the newly loaded line, unless that line is closed.
            UpdatePricesFromPriceLists();
            ShowTotalPrice();
            SetScroll();
        }

        /// <summary>
        /// Opens the line report with the delivery driver's e-mail as its third argument. The
        /// cursor handling is the same as in the print buttons.
        /// </summary>
        private void btnEmail1_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ReportsViewer newWindow = new ReportsViewer();
                newWindow.Show();
                string address = !string.IsNullOrEmpty(txtDriverEmail.Text) ? txtDriverEmail.Text : string.Empty;
                // The third argument carries the delivery driver's e-mail; the print buttons pass
                // an empty string.
                newWindow.ShowExternalOrder(m_ExternalOrder.ID, false, address);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnEmail2_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ReportsViewer newWindow = new ReportsViewer();
                newWindow.Show();
                string address = !string.IsNullOrEmpty(txtDriverREmail.Text) ? txtDriverREmail.Text : string.Empty;
                // Same as btnEmail1, with the return driver's address.
                newWindow.ShowExternalOrder(m_ExternalOrder.ID, false, address);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the mouse entering the product grid while a new order has unsaved edits: it
        /// writes and reloads the order, enables the grid, redraws the form and enables adding
        /// lines.
        /// </summary>
        private void projectProductsTransportList_MouseEnter(object sender, EventArgs e)
        {
            // Entering the grid while a new order has unsaved changes writes the order first, so
            // that product rows get a real ExternalOrderID. IsDirty is set again afterwards so
            // that the normal save still runs.
            if (m_ExternalOrder.IsNew & m_ExternalOrder.IsDirty)
            {
                m_ExternalOrder.Write();
                m_ExternalOrder.Reload();
                ExternalOrderEditorControlSelnovia_ObjectSaved(null, null);
                ObjectToControl();
                // Adding a line becomes possible as soon as the order has been written once.
                btnAddLine.Enabled = true;
                m_ExternalOrder.IsDirty = true;
            }
        }

        private string GetSMSTemplate()
        {
            string message = Properties.Resources.OrderTxt + ": " + m_ExternalOrder.OrderNo + "." + m_ExternalOrder.LineNo + " / ";
            // The return date wins when it is set. In a custom format "/" becomes the culture's
            // date separator.
            message += Properties.Resources.Date + ": " + (m_ExternalOrder.ReturnDate > DateTime.MinValue ? m_ExternalOrder.ReturnDate : m_ExternalOrder.DeliveryDate).ToString("dd/MM/yyyy") + " / ";
            message += Convert.ToInt32(m_ExternalOrder.LineNo) > 1 ? Properties.Resources.Emptying : (m_ExternalOrder.ReturnDate > DateTime.MinValue ? Properties.Resources.Return : Properties.Resources.Delivery2) + " / ";
            message += m_ExternalOrder.Client.ToString() + " / ";
            message += m_ExternalOrder.Project.ToString() + " / ";
            if (!String.IsNullOrEmpty(m_ExternalOrder.Project.Address1)) message += m_ExternalOrder.Project.Address1 + " / ";
            if (!m_ExternalOrder.Project.PostCode.IsNew) message += m_ExternalOrder.Project.PostCode.Code + " " + m_ExternalOrder.Project.PostCode.PostOffice + " / ";
            if (!String.IsNullOrEmpty(m_ExternalOrder.OrderComments)) message += m_ExternalOrder.OrderComments + " / ";
            // Transport holds a numeric type ID, so it is placed in the query unquoted.
            if (!String.IsNullOrEmpty(m_ExternalOrder.Transport)) message += Engine.ExtecuteSQLReturnResult("Select Name FROM ProjectTypes WHERE ID = " + m_ExternalOrder.Transport) + " / ";
            message += m_ExternalOrder.Product.Name;

            return message;
        }

        /// <summary>
        /// Saves, then sends the message to the number in the delivery phone box. The result of the
        /// save is ignored, so the SMS is sent even when the save was refused.
        /// </summary>
        private void btnSMS1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Saves first, so the message and the stored line match. SMS1 goes to the delivery
                // driver and SMS2 to the return driver, both with the same text.
                SaveObject();
                // Sends the text built by GetSMSTemplate through SendSMSViaNett to the number in
                // the phone box. Any exception lands in the catch below and shows its message
                // instead of the success box.
                EDLibrary.SendSMSViaNett(GetSMSTemplate(), txtDriverPhone.Text);
                MessageBox.Show("SMS sent", Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSMS2_Click(object sender, System.EventArgs e)
        {
            try
            {
                SaveObject();
                EDLibrary.SendSMSViaNett(GetSMSTemplate(), txtDriverRPhone.Text);
                MessageBox.Show("SMS sent", Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnContinue_Click(object sender, System.EventArgs e)
        {
            // GetMax returns the highest line number for this order. If the collection read below
            // finds no line, gcl[0] throws.
            int cl = Convert.ToInt32(Engine.GetMax("ExternalOrders", "OrderLineNo", "OrderNo = '" + SqlQuote(m_ExternalOrder.OrderNo) + "'"));
            GenericCollection gcl = new GenericCollection("ExternalOrders");
            gcl.Criteria = string.Format("OrderNo = '{0}' AND OrderLineNo = {1}", SqlQuote(m_ExternalOrder.OrderNo), cl);
            gcl.ReadCollection();
            // From here on the editor works on the last line of the order, not on the line that
            // was shown before the click.
            m_ExternalOrder = (gcl[0] as ExternalOrder);
            m_ExternalOrder.RecordType = "4";
            m_ExternalOrder.Write();
            Engine.ExtecuteSQLReturnResult("UPDATE ExternalOrders SET TimOut = null, Processed = 0 WHERE RecordDeleted = 0 AND OrderLineNo = 1 AND OrderNo = '" + SqlQuote(m_ExternalOrder.OrderNo) + "'");
            ObjectToControl();
            // DisableControls reruns the RecordType 3 check, which decides again whether the add
            // buttons or Continue are offered.
            DisableControls();
        }

        #region Designer

        private System.Windows.Forms.Label lblDeliveryDate;
        private System.Windows.Forms.DateTimePicker dtpDeliveryDate;
        private TelreTia.Common.UIControls.InputTextBox txtLineRefNo;
        private QuickSelectorControl productQuickSelector;
        private QuickSelectorControl projectQuickSelector;
        private QuickSelectorControl clientQuickSelector;
        private QuickSelectorControl vehicleQuickSelector;
        private TelreTia.Common.UIControls.InputTextBox txtRemarks;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblVehicle;
        private TelreTia.Common.UIControls.InputTextBox txtRefNo;
        private System.Windows.Forms.Label lblRefNo;
        private System.Windows.Forms.Label lblOrderDetails;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblClientInformation;
        private System.Windows.Forms.GroupBox groupBox2;
        private TelreTia.Common.UIControls.InputTextBox txtClientAddress1;
        private System.Windows.Forms.Label lblClientAddress;
        private TelreTia.Common.UIControls.InputTextBox txtClientAddress2;
        private TelreTia.Common.UIControls.InputTextBox txtClientPostNo;
        private TelreTia.Common.UIControls.InputTextBox txtClientPostOffice;
        private System.Windows.Forms.Label lblClientPostOffice;
        private System.Windows.Forms.Label lblClientPostNo;
        private System.Windows.Forms.Label lblProjectInformation;
        private System.Windows.Forms.GroupBox groupBox3;
        private TelreTia.Common.UIControls.InputTextBox txtProjectPostNo;
        private TelreTia.Common.UIControls.InputTextBox txtProjectPostOffice;
        private System.Windows.Forms.Label lblProjectPostOffice;
        private System.Windows.Forms.Label lblProjectPostCode;
        private TelreTia.Common.UIControls.InputTextBox txtProjectAddress2;
        private System.Windows.Forms.Label lblProjectAddress;
        private TelreTia.Common.UIControls.InputTextBox txtProjectAddress1;
        private System.Windows.Forms.Label lblAdditionalInformation;
        private System.Windows.Forms.GroupBox groupBox4;
        private TelreTia.Common.UIControls.InputTextBox txtNotes;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.Label lblDelivery;
        private System.Windows.Forms.GroupBox grpDelivery;
        private TelreTia.Common.UIControls.InputTextBox txtDriverPhone;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Button btnPrintLine;
        private System.Windows.Forms.Button btnSMS1;
        private System.Windows.Forms.Button btnSMS2;
        private TelreTia.Common.UIControls.InputTextBox txtDriverRPhone;
        private System.Windows.Forms.Label lblPhone1;
        private System.Windows.Forms.Label lblReturn;
        private System.Windows.Forms.GroupBox grpReturn;
        private System.Windows.Forms.Label lblReturnDate;
        private System.Windows.Forms.DateTimePicker dtpReturnDate;
        private QuickSelectorControl vehicleRQuickSelector;
        private System.Windows.Forms.Label lblVehicle1;
        private System.Windows.Forms.Label lblProductDetails;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.GroupBox groupBox7;
        /// <summary>
        /// Protected, so derived editors can reach the product grid. The column indexes used in
        /// this class assume the layout built by PrepareGrid.
        /// </summary>
        protected System.Windows.Forms.DataGridView projectProductsTransportList;
        private System.Windows.Forms.Label lblTransportServices;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label lblTotal;
        private TelreTia.Common.UIControls.InputTextBox txtPrice;
        private System.Windows.Forms.Label lblTotalPrice;
        private System.Windows.Forms.Label lblCurrency2;
        private System.Windows.Forms.Label lblCurrency1;
        private TelreTia.Common.UIControls.InputTextBox txtUnitPrice;
        private System.Windows.Forms.Label lblUnitPrice;
        private System.Windows.Forms.Label lblDeliveryRoute;
        private System.Windows.Forms.Label lblReturnRoute;
        /// <summary>
        /// The line pager. Minimum and Value start at 1 in InitializeComponent, so positions count
        /// from 1. SetScroll keeps Maximum at 1 or more.
        /// </summary>
        private System.Windows.Forms.HScrollBar hScroll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label lblLineRefNo;
        private System.Windows.Forms.Button btnAddLine;
        private System.Windows.Forms.Button btnDeleteLine;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpCreated;
        private System.Windows.Forms.Label lblContainer;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Label lblContainerType;
        /// <summary>
        /// Its designer ValueMember and DisplayMember are replaced in LoadTransportData.
        /// </summary>
        private TelreTia.Common.UIControls.ACComboBox cmbProjectTypes;
        private System.Windows.Forms.Button btnPrintOrder;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label txtStatus;
        private System.Windows.Forms.Button btnEmail1;
        private TelreTia.Common.UIControls.InputTextBox txtDriverEmail;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Button btnEmail2;
        private TelreTia.Common.UIControls.InputTextBox txtDriverREmail;
        private System.Windows.Forms.Label lblEmail1;
        private System.Windows.Forms.Label lblTotalLines;
        private System.Windows.Forms.Button btnAddReturn;
        private System.Windows.Forms.Button btnAddChange;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.CheckBox chkAllowMultipleUse;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer's component container is disposed here. The collections and data
            // tables held in fields are left alone.
            if( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Lays out the controls and wires their events. The edit fields go to ObjectChanged, the
        /// selectors to their own handlers, and all three add buttons to bntAddLine_Click.
        /// hScroll.ValueChanged goes to hScroll_ValueChanged, which SetScroll detaches and attaches
        /// again, and ObjectSaved goes to the grid-enabling handler. The grid's own
        /// AllowUserToAddRows value here is overridden by PrepareGrid.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblDeliveryDate = new System.Windows.Forms.Label();
            this.dtpDeliveryDate = new System.Windows.Forms.DateTimePicker();
            this.txtLineRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.productQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.projectQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.clientQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.vehicleQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblProject = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblVehicle = new System.Windows.Forms.Label();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblOrderDetails = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblClientInformation = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtClientAddress1 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblClientAddress = new System.Windows.Forms.Label();
            this.txtClientAddress2 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtClientPostNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtClientPostOffice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblClientPostOffice = new System.Windows.Forms.Label();
            this.lblClientPostNo = new System.Windows.Forms.Label();
            this.lblProjectInformation = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtProjectPostNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtProjectPostOffice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblProjectPostOffice = new System.Windows.Forms.Label();
            this.lblProjectPostCode = new System.Windows.Forms.Label();
            this.txtProjectAddress2 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblProjectAddress = new System.Windows.Forms.Label();
            this.txtProjectAddress1 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblAdditionalInformation = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtNotes = new TelreTia.Common.UIControls.InputTextBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.lblDelivery = new System.Windows.Forms.Label();
            this.grpDelivery = new System.Windows.Forms.GroupBox();
            this.txtDriverPhone = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.btnPrintLine = new System.Windows.Forms.Button();
            this.btnSMS1 = new System.Windows.Forms.Button();
            this.btnSMS2 = new System.Windows.Forms.Button();
            this.txtDriverRPhone = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPhone1 = new System.Windows.Forms.Label();
            this.lblReturn = new System.Windows.Forms.Label();
            this.grpReturn = new System.Windows.Forms.GroupBox();
            this.lblReturnDate = new System.Windows.Forms.Label();
            this.dtpReturnDate = new System.Windows.Forms.DateTimePicker();
            this.vehicleRQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblVehicle1 = new System.Windows.Forms.Label();
            this.lblProductDetails = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.projectProductsTransportList = new System.Windows.Forms.DataGridView();
            this.lblTransportServices = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtPrice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblTotalPrice = new System.Windows.Forms.Label();
            this.lblCurrency2 = new System.Windows.Forms.Label();
            this.lblCurrency1 = new System.Windows.Forms.Label();
            this.txtUnitPrice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblUnitPrice = new System.Windows.Forms.Label();
            this.lblDeliveryRoute = new System.Windows.Forms.Label();
            this.lblReturnRoute = new System.Windows.Forms.Label();
            this.hScroll = new System.Windows.Forms.HScrollBar();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.lblLineRefNo = new System.Windows.Forms.Label();
            this.btnAddLine = new System.Windows.Forms.Button();
            this.btnDeleteLine = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpCreated = new System.Windows.Forms.DateTimePicker();
            this.lblContainer = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.lblContainerType = new System.Windows.Forms.Label();
            this.cmbProjectTypes = new TelreTia.Common.UIControls.ACComboBox();
            this.btnPrintOrder = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.Label();
            this.btnEmail1 = new System.Windows.Forms.Button();
            this.txtDriverEmail = new TelreTia.Common.UIControls.InputTextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.btnEmail2 = new System.Windows.Forms.Button();
            this.txtDriverREmail = new TelreTia.Common.UIControls.InputTextBox();
            this.lblEmail1 = new System.Windows.Forms.Label();
            this.lblTotalLines = new System.Windows.Forms.Label();
            this.btnAddReturn = new System.Windows.Forms.Button();
            this.btnAddChange = new System.Windows.Forms.Button();
            this.btnContinue = new System.Windows.Forms.Button();
            this.chkAllowMultipleUse = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.projectProductsTransportList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDeliveryDate
            // 
            this.lblDeliveryDate.AutoSize = true;
            this.lblDeliveryDate.Location = new System.Drawing.Point(53, 324);
            this.lblDeliveryDate.Name = "lblDeliveryDate";
            this.lblDeliveryDate.Size = new System.Drawing.Size(69, 13);
            this.lblDeliveryDate.TabIndex = 144;
            this.lblDeliveryDate.Text = "Delivery date";
            // 
            // dtpDeliveryDate
            // 
            this.dtpDeliveryDate.Checked = false;
            this.dtpDeliveryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDeliveryDate.Location = new System.Drawing.Point(160, 322);
            this.dtpDeliveryDate.Name = "dtpDeliveryDate";
            this.dtpDeliveryDate.ShowCheckBox = true;
            this.dtpDeliveryDate.Size = new System.Drawing.Size(109, 20);
            this.dtpDeliveryDate.TabIndex = 15;
            this.dtpDeliveryDate.TabStop = false;
            this.dtpDeliveryDate.Value = new System.DateTime(2006, 12, 12, 0, 0, 0, 0);
            this.dtpDeliveryDate.ValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtLineRefNo
            // 
            this.txtLineRefNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtLineRefNo.DisplayMask = null;
            this.txtLineRefNo.ErrorIconOnLeft = false;
            this.txtLineRefNo.Location = new System.Drawing.Point(359, 33);
            this.txtLineRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtLineRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtLineRefNo.MaskedDecimalDigits = 0;
            this.txtLineRefNo.Name = "txtLineRefNo";
            this.txtLineRefNo.ReadOnly = true;
            this.txtLineRefNo.Required = false;
            this.txtLineRefNo.Size = new System.Drawing.Size(30, 20);
            this.txtLineRefNo.TabIndex = 10;
            this.txtLineRefNo.TabStop = false;
            this.txtLineRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLineRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.DisplayMask = null;
            this.productQuickSelector.ErrorIconOnLeft = false;
            this.productQuickSelector.KeyPressDisabled = false;
            this.productQuickSelector.Location = new System.Drawing.Point(690, 376);
            this.productQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.productQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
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
            this.productQuickSelector.Size = new System.Drawing.Size(294, 20);
            this.productQuickSelector.TabIndex = 18;
            this.productQuickSelector.TextColumn = null;
            this.productQuickSelector.SelectedObjectChanged += new System.EventHandler(this.QuickSelectorValueChanged);
            // 
            // projectQuickSelector
            // 
            this.projectQuickSelector.AutoShowSelector = true;
            this.projectQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.projectQuickSelector.Criteria = "";
            this.projectQuickSelector.DisplayMask = null;
            this.projectQuickSelector.ErrorIconOnLeft = false;
            this.projectQuickSelector.KeyPressDisabled = false;
            this.projectQuickSelector.Location = new System.Drawing.Point(690, 90);
            this.projectQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.projectQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.projectQuickSelector.MaskedDecimalDigits = 0;
            this.projectQuickSelector.Name = "projectQuickSelector";
            this.projectQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Projects;
            this.projectQuickSelector.ParentObject = null;
            this.projectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.projectQuickSelector.Required = false;
            this.projectQuickSelector.SelectedObject = null;
            this.projectQuickSelector.SelectedObjects = null;
            this.projectQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.projectQuickSelector.ShowOnlyRefNo = false;
            this.projectQuickSelector.Size = new System.Drawing.Size(294, 20);
            this.projectQuickSelector.TabIndex = 5;
            this.projectQuickSelector.TextColumn = null;
            this.projectQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ClientProjectSelectorValueChanged);
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientQuickSelector.Criteria = "";
            this.clientQuickSelector.DisplayMask = null;
            this.clientQuickSelector.ErrorIconOnLeft = false;
            this.clientQuickSelector.KeyPressDisabled = false;
            this.clientQuickSelector.Location = new System.Drawing.Point(160, 90);
            this.clientQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.clientQuickSelector.MaskedDecimalDigits = 0;
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.clientQuickSelector.ParentObject = null;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientQuickSelector.Required = false;
            this.clientQuickSelector.SelectedObject = null;
            this.clientQuickSelector.SelectedObjects = null;
            this.clientQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.ShowOnlyRefNo = false;
            this.clientQuickSelector.Size = new System.Drawing.Size(294, 20);
            this.clientQuickSelector.TabIndex = 0;
            this.clientQuickSelector.TextColumn = null;
            this.clientQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ClientSelectorValueChanged);
            // 
            // vehicleQuickSelector
            // 
            this.vehicleQuickSelector.AutoShowSelector = true;
            this.vehicleQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.vehicleQuickSelector.Criteria = "";
            this.vehicleQuickSelector.DisplayMask = null;
            this.vehicleQuickSelector.Enabled = false;
            this.vehicleQuickSelector.ErrorIconOnLeft = false;
            this.vehicleQuickSelector.KeyPressDisabled = false;
            this.vehicleQuickSelector.Location = new System.Drawing.Point(160, 299);
            this.vehicleQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.vehicleQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.vehicleQuickSelector.MaskedDecimalDigits = 0;
            this.vehicleQuickSelector.Name = "vehicleQuickSelector";
            this.vehicleQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Vehicles;
            this.vehicleQuickSelector.ParentObject = null;
            this.vehicleQuickSelector.QuickFilterColumns = "RefNo:int,RegNo:string";
            this.vehicleQuickSelector.Required = false;
            this.vehicleQuickSelector.SelectedObject = null;
            this.vehicleQuickSelector.SelectedObjects = null;
            this.vehicleQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.vehicleQuickSelector.ShowOnlyRefNo = false;
            this.vehicleQuickSelector.Size = new System.Drawing.Size(109, 20);
            this.vehicleQuickSelector.TabIndex = 14;
            this.vehicleQuickSelector.TextColumn = null;
            this.vehicleQuickSelector.SelectedObjectChanged += new System.EventHandler(this.QuickSelectorValueChanged);
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(160, 449);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(294, 43);
            this.txtRemarks.TabIndex = 12;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(53, 458);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(35, 13);
            this.lblRemarks.TabIndex = 137;
            this.lblRemarks.Text = "Notes";
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(583, 379);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 13);
            this.lblProduct.TabIndex = 136;
            this.lblProduct.Text = "Product";
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Location = new System.Drawing.Point(583, 93);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(40, 13);
            this.lblProject.TabIndex = 135;
            this.lblProject.Text = "Project";
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(53, 93);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(33, 13);
            this.lblClient.TabIndex = 134;
            this.lblClient.Text = "Client";
            // 
            // lblVehicle
            // 
            this.lblVehicle.AutoSize = true;
            this.lblVehicle.Location = new System.Drawing.Point(53, 302);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.Size = new System.Drawing.Size(42, 13);
            this.lblVehicle.TabIndex = 133;
            this.lblVehicle.Text = "Vehicle";
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(160, 33);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(80, 20);
            this.txtRefNo.TabIndex = 555;
            this.txtRefNo.TabStop = false;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(53, 36);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(71, 13);
            this.lblRefNo.TabIndex = 132;
            this.lblRefNo.Text = "Order number";
            // 
            // lblOrderDetails
            // 
            this.lblOrderDetails.AutoSize = true;
            this.lblOrderDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrderDetails.Location = new System.Drawing.Point(3, 5);
            this.lblOrderDetails.Name = "lblOrderDetails";
            this.lblOrderDetails.Size = new System.Drawing.Size(97, 16);
            this.lblOrderDetails.TabIndex = 147;
            this.lblOrderDetails.Text = "Order details";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(130, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(899, 7);
            this.groupBox1.TabIndex = 146;
            this.groupBox1.TabStop = false;
            // 
            // lblClientInformation
            // 
            this.lblClientInformation.AutoSize = true;
            this.lblClientInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientInformation.Location = new System.Drawing.Point(3, 62);
            this.lblClientInformation.Name = "lblClientInformation";
            this.lblClientInformation.Size = new System.Drawing.Size(126, 16);
            this.lblClientInformation.TabIndex = 149;
            this.lblClientInformation.Text = "Client information";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(130, 67);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(369, 7);
            this.groupBox2.TabIndex = 148;
            this.groupBox2.TabStop = false;
            // 
            // txtClientAddress1
            // 
            this.txtClientAddress1.BackColor = System.Drawing.SystemColors.Window;
            this.txtClientAddress1.DisplayMask = null;
            this.txtClientAddress1.ErrorIconOnLeft = false;
            this.txtClientAddress1.Location = new System.Drawing.Point(160, 113);
            this.txtClientAddress1.MaskColor = System.Drawing.Color.Yellow;
            this.txtClientAddress1.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtClientAddress1.MaskedDecimalDigits = 0;
            this.txtClientAddress1.Name = "txtClientAddress1";
            this.txtClientAddress1.ReadOnly = true;
            this.txtClientAddress1.Required = false;
            this.txtClientAddress1.Size = new System.Drawing.Size(294, 20);
            this.txtClientAddress1.TabIndex = 1;
            this.txtClientAddress1.TabStop = false;
            // 
            // lblClientAddress
            // 
            this.lblClientAddress.AutoSize = true;
            this.lblClientAddress.Location = new System.Drawing.Point(53, 116);
            this.lblClientAddress.Name = "lblClientAddress";
            this.lblClientAddress.Size = new System.Drawing.Size(45, 13);
            this.lblClientAddress.TabIndex = 151;
            this.lblClientAddress.Text = "Address";
            // 
            // txtClientAddress2
            // 
            this.txtClientAddress2.BackColor = System.Drawing.SystemColors.Window;
            this.txtClientAddress2.DisplayMask = null;
            this.txtClientAddress2.ErrorIconOnLeft = false;
            this.txtClientAddress2.Location = new System.Drawing.Point(160, 136);
            this.txtClientAddress2.MaskColor = System.Drawing.Color.Yellow;
            this.txtClientAddress2.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtClientAddress2.MaskedDecimalDigits = 0;
            this.txtClientAddress2.Name = "txtClientAddress2";
            this.txtClientAddress2.ReadOnly = true;
            this.txtClientAddress2.Required = false;
            this.txtClientAddress2.Size = new System.Drawing.Size(294, 20);
            this.txtClientAddress2.TabIndex = 2;
            this.txtClientAddress2.TabStop = false;
            // 
            // txtClientPostNo
            // 
            this.txtClientPostNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtClientPostNo.DisplayMask = null;
            this.txtClientPostNo.ErrorIconOnLeft = false;
            this.txtClientPostNo.Location = new System.Drawing.Point(160, 159);
            this.txtClientPostNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtClientPostNo.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtClientPostNo.MaskedDecimalDigits = 0;
            this.txtClientPostNo.Name = "txtClientPostNo";
            this.txtClientPostNo.ReadOnly = true;
            this.txtClientPostNo.Required = false;
            this.txtClientPostNo.Size = new System.Drawing.Size(80, 20);
            this.txtClientPostNo.TabIndex = 3;
            this.txtClientPostNo.TabStop = false;
            // 
            // txtClientPostOffice
            // 
            this.txtClientPostOffice.BackColor = System.Drawing.SystemColors.Window;
            this.txtClientPostOffice.DisplayMask = null;
            this.txtClientPostOffice.ErrorIconOnLeft = false;
            this.txtClientPostOffice.Location = new System.Drawing.Point(337, 159);
            this.txtClientPostOffice.MaskColor = System.Drawing.Color.Yellow;
            this.txtClientPostOffice.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtClientPostOffice.MaskedDecimalDigits = 0;
            this.txtClientPostOffice.Name = "txtClientPostOffice";
            this.txtClientPostOffice.ReadOnly = true;
            this.txtClientPostOffice.Required = false;
            this.txtClientPostOffice.Size = new System.Drawing.Size(117, 20);
            this.txtClientPostOffice.TabIndex = 4;
            this.txtClientPostOffice.TabStop = false;
            // 
            // lblClientPostOffice
            // 
            this.lblClientPostOffice.Location = new System.Drawing.Point(258, 162);
            this.lblClientPostOffice.Name = "lblClientPostOffice";
            this.lblClientPostOffice.Size = new System.Drawing.Size(73, 13);
            this.lblClientPostOffice.TabIndex = 156;
            this.lblClientPostOffice.Text = "Post office";
            this.lblClientPostOffice.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblClientPostNo
            // 
            this.lblClientPostNo.AutoSize = true;
            this.lblClientPostNo.Location = new System.Drawing.Point(53, 162);
            this.lblClientPostNo.Name = "lblClientPostNo";
            this.lblClientPostNo.Size = new System.Drawing.Size(45, 13);
            this.lblClientPostNo.TabIndex = 155;
            this.lblClientPostNo.Text = "Post No";
            // 
            // lblProjectInformation
            // 
            this.lblProjectInformation.AutoSize = true;
            this.lblProjectInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProjectInformation.Location = new System.Drawing.Point(533, 62);
            this.lblProjectInformation.Name = "lblProjectInformation";
            this.lblProjectInformation.Size = new System.Drawing.Size(136, 16);
            this.lblProjectInformation.TabIndex = 158;
            this.lblProjectInformation.Text = "Project information";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(660, 67);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(369, 7);
            this.groupBox3.TabIndex = 157;
            this.groupBox3.TabStop = false;
            // 
            // txtProjectPostNo
            // 
            this.txtProjectPostNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtProjectPostNo.DisplayMask = null;
            this.txtProjectPostNo.ErrorIconOnLeft = false;
            this.txtProjectPostNo.Location = new System.Drawing.Point(690, 159);
            this.txtProjectPostNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtProjectPostNo.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtProjectPostNo.MaskedDecimalDigits = 0;
            this.txtProjectPostNo.Name = "txtProjectPostNo";
            this.txtProjectPostNo.ReadOnly = true;
            this.txtProjectPostNo.Required = false;
            this.txtProjectPostNo.Size = new System.Drawing.Size(80, 20);
            this.txtProjectPostNo.TabIndex = 8;
            this.txtProjectPostNo.TabStop = false;
            // 
            // txtProjectPostOffice
            // 
            this.txtProjectPostOffice.BackColor = System.Drawing.SystemColors.Window;
            this.txtProjectPostOffice.DisplayMask = null;
            this.txtProjectPostOffice.ErrorIconOnLeft = false;
            this.txtProjectPostOffice.Location = new System.Drawing.Point(867, 159);
            this.txtProjectPostOffice.MaskColor = System.Drawing.Color.Yellow;
            this.txtProjectPostOffice.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtProjectPostOffice.MaskedDecimalDigits = 0;
            this.txtProjectPostOffice.Name = "txtProjectPostOffice";
            this.txtProjectPostOffice.ReadOnly = true;
            this.txtProjectPostOffice.Required = false;
            this.txtProjectPostOffice.Size = new System.Drawing.Size(117, 20);
            this.txtProjectPostOffice.TabIndex = 9;
            this.txtProjectPostOffice.TabStop = false;
            // 
            // lblProjectPostOffice
            // 
            this.lblProjectPostOffice.Location = new System.Drawing.Point(788, 162);
            this.lblProjectPostOffice.Name = "lblProjectPostOffice";
            this.lblProjectPostOffice.Size = new System.Drawing.Size(73, 13);
            this.lblProjectPostOffice.TabIndex = 165;
            this.lblProjectPostOffice.Text = "Post office";
            this.lblProjectPostOffice.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblProjectPostCode
            // 
            this.lblProjectPostCode.AutoSize = true;
            this.lblProjectPostCode.Location = new System.Drawing.Point(583, 162);
            this.lblProjectPostCode.Name = "lblProjectPostCode";
            this.lblProjectPostCode.Size = new System.Drawing.Size(45, 13);
            this.lblProjectPostCode.TabIndex = 164;
            this.lblProjectPostCode.Text = "Post No";
            // 
            // txtProjectAddress2
            // 
            this.txtProjectAddress2.BackColor = System.Drawing.SystemColors.Window;
            this.txtProjectAddress2.DisplayMask = null;
            this.txtProjectAddress2.ErrorIconOnLeft = false;
            this.txtProjectAddress2.Location = new System.Drawing.Point(690, 136);
            this.txtProjectAddress2.MaskColor = System.Drawing.Color.Yellow;
            this.txtProjectAddress2.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtProjectAddress2.MaskedDecimalDigits = 0;
            this.txtProjectAddress2.Name = "txtProjectAddress2";
            this.txtProjectAddress2.ReadOnly = true;
            this.txtProjectAddress2.Required = false;
            this.txtProjectAddress2.Size = new System.Drawing.Size(294, 20);
            this.txtProjectAddress2.TabIndex = 7;
            this.txtProjectAddress2.TabStop = false;
            // 
            // lblProjectAddress
            // 
            this.lblProjectAddress.AutoSize = true;
            this.lblProjectAddress.Location = new System.Drawing.Point(583, 116);
            this.lblProjectAddress.Name = "lblProjectAddress";
            this.lblProjectAddress.Size = new System.Drawing.Size(45, 13);
            this.lblProjectAddress.TabIndex = 160;
            this.lblProjectAddress.Text = "Address";
            // 
            // txtProjectAddress1
            // 
            this.txtProjectAddress1.BackColor = System.Drawing.SystemColors.Window;
            this.txtProjectAddress1.DisplayMask = null;
            this.txtProjectAddress1.ErrorIconOnLeft = false;
            this.txtProjectAddress1.Location = new System.Drawing.Point(690, 113);
            this.txtProjectAddress1.MaskColor = System.Drawing.Color.Yellow;
            this.txtProjectAddress1.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtProjectAddress1.MaskedDecimalDigits = 0;
            this.txtProjectAddress1.Name = "txtProjectAddress1";
            this.txtProjectAddress1.ReadOnly = true;
            this.txtProjectAddress1.Required = false;
            this.txtProjectAddress1.Size = new System.Drawing.Size(294, 20);
            this.txtProjectAddress1.TabIndex = 6;
            this.txtProjectAddress1.TabStop = false;
            // 
            // lblAdditionalInformation
            // 
            this.lblAdditionalInformation.AutoSize = true;
            this.lblAdditionalInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdditionalInformation.Location = new System.Drawing.Point(3, 421);
            this.lblAdditionalInformation.Name = "lblAdditionalInformation";
            this.lblAdditionalInformation.Size = new System.Drawing.Size(157, 16);
            this.lblAdditionalInformation.TabIndex = 167;
            this.lblAdditionalInformation.Text = "Additional information";
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(130, 430);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(369, 7);
            this.groupBox4.TabIndex = 166;
            this.groupBox4.TabStop = false;
            // 
            // txtNotes
            // 
            this.txtNotes.BackColor = System.Drawing.SystemColors.Window;
            this.txtNotes.DisplayMask = null;
            this.txtNotes.ErrorIconOnLeft = false;
            this.txtNotes.Location = new System.Drawing.Point(160, 495);
            this.txtNotes.MaskColor = System.Drawing.Color.Yellow;
            this.txtNotes.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtNotes.MaskedDecimalDigits = 0;
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Required = false;
            this.txtNotes.Size = new System.Drawing.Size(294, 54);
            this.txtNotes.TabIndex = 13;
            this.txtNotes.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(53, 498);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(44, 13);
            this.lblNotes.TabIndex = 169;
            this.lblNotes.Text = "Notes 2";
            // 
            // lblDelivery
            // 
            this.lblDelivery.AutoSize = true;
            this.lblDelivery.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDelivery.Location = new System.Drawing.Point(3, 271);
            this.lblDelivery.Name = "lblDelivery";
            this.lblDelivery.Size = new System.Drawing.Size(65, 16);
            this.lblDelivery.TabIndex = 171;
            this.lblDelivery.Text = "Delivery";
            // 
            // grpDelivery
            // 
            this.grpDelivery.Location = new System.Drawing.Point(130, 280);
            this.grpDelivery.Name = "grpDelivery";
            this.grpDelivery.Size = new System.Drawing.Size(369, 7);
            this.grpDelivery.TabIndex = 170;
            this.grpDelivery.TabStop = false;
            // 
            // txtDriverPhone
            // 
            this.txtDriverPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtDriverPhone.DisplayMask = null;
            this.txtDriverPhone.ErrorIconOnLeft = false;
            this.txtDriverPhone.Location = new System.Drawing.Point(337, 299);
            this.txtDriverPhone.MaskColor = System.Drawing.Color.Yellow;
            this.txtDriverPhone.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDriverPhone.MaskedDecimalDigits = 0;
            this.txtDriverPhone.Name = "txtDriverPhone";
            this.txtDriverPhone.ReadOnly = true;
            this.txtDriverPhone.Required = false;
            this.txtDriverPhone.Size = new System.Drawing.Size(106, 20);
            this.txtDriverPhone.TabIndex = 20;
            this.txtDriverPhone.TabStop = false;
            this.txtDriverPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(283, 302);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(38, 13);
            this.lblPhone.TabIndex = 186;
            this.lblPhone.Text = "Phone";
            // 
            // btnPrintLine
            // 
            this.btnPrintLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintLine.Location = new System.Drawing.Point(395, 32);
            this.btnPrintLine.Name = "btnPrintLine";
            this.btnPrintLine.Size = new System.Drawing.Size(60, 22);
            this.btnPrintLine.TabIndex = 187;
            this.btnPrintLine.TabStop = false;
            this.btnPrintLine.Text = "Print";
            this.btnPrintLine.UseVisualStyleBackColor = true;
            this.btnPrintLine.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSMS1
            // 
            this.btnSMS1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSMS1.Location = new System.Drawing.Point(449, 298);
            this.btnSMS1.Name = "btnSMS1";
            this.btnSMS1.Size = new System.Drawing.Size(50, 22);
            this.btnSMS1.TabIndex = 188;
            this.btnSMS1.TabStop = false;
            this.btnSMS1.Text = "SMS";
            this.btnSMS1.UseVisualStyleBackColor = true;
            this.btnSMS1.Click += new System.EventHandler(this.btnSMS1_Click);
            // 
            // btnSMS2
            // 
            this.btnSMS2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSMS2.Location = new System.Drawing.Point(979, 298);
            this.btnSMS2.Name = "btnSMS2";
            this.btnSMS2.Size = new System.Drawing.Size(50, 22);
            this.btnSMS2.TabIndex = 198;
            this.btnSMS2.TabStop = false;
            this.btnSMS2.Text = "SMS";
            this.btnSMS2.UseVisualStyleBackColor = true;
            this.btnSMS2.Click += new System.EventHandler(this.btnSMS2_Click);
            // 
            // txtDriverRPhone
            // 
            this.txtDriverRPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtDriverRPhone.DisplayMask = null;
            this.txtDriverRPhone.ErrorIconOnLeft = false;
            this.txtDriverRPhone.Location = new System.Drawing.Point(867, 299);
            this.txtDriverRPhone.MaskColor = System.Drawing.Color.Yellow;
            this.txtDriverRPhone.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDriverRPhone.MaskedDecimalDigits = 0;
            this.txtDriverRPhone.Name = "txtDriverRPhone";
            this.txtDriverRPhone.ReadOnly = true;
            this.txtDriverRPhone.Required = false;
            this.txtDriverRPhone.Size = new System.Drawing.Size(106, 20);
            this.txtDriverRPhone.TabIndex = 21;
            this.txtDriverRPhone.TabStop = false;
            this.txtDriverRPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPhone1
            // 
            this.lblPhone1.AutoSize = true;
            this.lblPhone1.Location = new System.Drawing.Point(813, 302);
            this.lblPhone1.Name = "lblPhone1";
            this.lblPhone1.Size = new System.Drawing.Size(38, 13);
            this.lblPhone1.TabIndex = 197;
            this.lblPhone1.Text = "Phone";
            // 
            // lblReturn
            // 
            this.lblReturn.AutoSize = true;
            this.lblReturn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReturn.Location = new System.Drawing.Point(533, 271);
            this.lblReturn.Name = "lblReturn";
            this.lblReturn.Size = new System.Drawing.Size(52, 16);
            this.lblReturn.TabIndex = 195;
            this.lblReturn.Text = "Return";
            // 
            // grpReturn
            // 
            this.grpReturn.Location = new System.Drawing.Point(660, 280);
            this.grpReturn.Name = "grpReturn";
            this.grpReturn.Size = new System.Drawing.Size(369, 7);
            this.grpReturn.TabIndex = 194;
            this.grpReturn.TabStop = false;
            // 
            // lblReturnDate
            // 
            this.lblReturnDate.AutoSize = true;
            this.lblReturnDate.Location = new System.Drawing.Point(583, 324);
            this.lblReturnDate.Name = "lblReturnDate";
            this.lblReturnDate.Size = new System.Drawing.Size(63, 13);
            this.lblReturnDate.TabIndex = 193;
            this.lblReturnDate.Text = "Return date";
            // 
            // dtpReturnDate
            // 
            this.dtpReturnDate.Checked = false;
            this.dtpReturnDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReturnDate.Location = new System.Drawing.Point(690, 322);
            this.dtpReturnDate.Name = "dtpReturnDate";
            this.dtpReturnDate.ShowCheckBox = true;
            this.dtpReturnDate.Size = new System.Drawing.Size(109, 20);
            this.dtpReturnDate.TabIndex = 17;
            this.dtpReturnDate.TabStop = false;
            this.dtpReturnDate.Value = new System.DateTime(2006, 12, 12, 0, 0, 0, 0);
            this.dtpReturnDate.ValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // vehicleRQuickSelector
            // 
            this.vehicleRQuickSelector.AutoShowSelector = true;
            this.vehicleRQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.vehicleRQuickSelector.Criteria = "";
            this.vehicleRQuickSelector.DisplayMask = null;
            this.vehicleRQuickSelector.Enabled = false;
            this.vehicleRQuickSelector.ErrorIconOnLeft = false;
            this.vehicleRQuickSelector.KeyPressDisabled = false;
            this.vehicleRQuickSelector.Location = new System.Drawing.Point(690, 299);
            this.vehicleRQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.vehicleRQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.vehicleRQuickSelector.MaskedDecimalDigits = 0;
            this.vehicleRQuickSelector.Name = "vehicleRQuickSelector";
            this.vehicleRQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Vehicles;
            this.vehicleRQuickSelector.ParentObject = null;
            this.vehicleRQuickSelector.QuickFilterColumns = "RefNo:int,RegNo:string";
            this.vehicleRQuickSelector.Required = false;
            this.vehicleRQuickSelector.SelectedObject = null;
            this.vehicleRQuickSelector.SelectedObjects = null;
            this.vehicleRQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.vehicleRQuickSelector.ShowOnlyRefNo = false;
            this.vehicleRQuickSelector.Size = new System.Drawing.Size(109, 20);
            this.vehicleRQuickSelector.TabIndex = 16;
            this.vehicleRQuickSelector.TextColumn = null;
            this.vehicleRQuickSelector.SelectedObjectChanged += new System.EventHandler(this.QuickSelectorValueChanged);
            // 
            // lblVehicle1
            // 
            this.lblVehicle1.AutoSize = true;
            this.lblVehicle1.Location = new System.Drawing.Point(583, 302);
            this.lblVehicle1.Name = "lblVehicle1";
            this.lblVehicle1.Size = new System.Drawing.Size(42, 13);
            this.lblVehicle1.TabIndex = 192;
            this.lblVehicle1.Text = "Vehicle";
            // 
            // lblProductDetails
            // 
            this.lblProductDetails.AutoSize = true;
            this.lblProductDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductDetails.Location = new System.Drawing.Point(533, 348);
            this.lblProductDetails.Name = "lblProductDetails";
            this.lblProductDetails.Size = new System.Drawing.Size(111, 16);
            this.lblProductDetails.TabIndex = 200;
            this.lblProductDetails.Text = "Product details";
            // 
            // groupBox9
            // 
            this.groupBox9.Location = new System.Drawing.Point(660, 357);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(369, 7);
            this.groupBox9.TabIndex = 199;
            this.groupBox9.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.groupBox7.Location = new System.Drawing.Point(19, 579);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(1014, 7);
            this.groupBox7.TabIndex = 184;
            this.groupBox7.TabStop = false;
            this.groupBox7.Visible = false;
            // 
            // projectProductsTransportList
            // 
            this.projectProductsTransportList.AllowUserToAddRows = false;
            this.projectProductsTransportList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.projectProductsTransportList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.projectProductsTransportList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.projectProductsTransportList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.projectProductsTransportList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.projectProductsTransportList.DefaultCellStyle = dataGridViewCellStyle2;
            this.projectProductsTransportList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.projectProductsTransportList.Location = new System.Drawing.Point(586, 449);
            this.projectProductsTransportList.MultiSelect = false;
            this.projectProductsTransportList.Name = "projectProductsTransportList";
            this.projectProductsTransportList.RowHeadersVisible = false;
            this.projectProductsTransportList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.projectProductsTransportList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.projectProductsTransportList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.projectProductsTransportList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.projectProductsTransportList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.projectProductsTransportList.RowTemplate.Height = 18;
            this.projectProductsTransportList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.projectProductsTransportList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.projectProductsTransportList.Size = new System.Drawing.Size(443, 100);
            this.projectProductsTransportList.TabIndex = 14;
            this.projectProductsTransportList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.projectProductsTransportList_CellClick);
            this.projectProductsTransportList.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.projectProductsTransportList_RowValidated);
            this.projectProductsTransportList.MouseEnter += new System.EventHandler(this.projectProductsTransportList_MouseEnter);
            // 
            // lblTransportServices
            // 
            this.lblTransportServices.AutoSize = true;
            this.lblTransportServices.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTransportServices.Location = new System.Drawing.Point(533, 421);
            this.lblTransportServices.Name = "lblTransportServices";
            this.lblTransportServices.Size = new System.Drawing.Size(146, 16);
            this.lblTransportServices.TabIndex = 206;
            this.lblTransportServices.Text = "Transport / services";
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(660, 430);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(369, 7);
            this.groupBox6.TabIndex = 205;
            this.groupBox6.TabStop = false;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(687, 345);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(34, 13);
            this.lblTotal.TabIndex = 207;
            this.lblTotal.Text = "Total:";
            // 
            // txtPrice
            // 
            this.txtPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrice.DisplayMask = null;
            this.txtPrice.ErrorIconOnLeft = false;
            this.txtPrice.Location = new System.Drawing.Point(876, 555);
            this.txtPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtPrice.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtPrice.MaskedDecimalDigits = 2;
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.ReadOnly = true;
            this.txtPrice.Required = false;
            this.txtPrice.Size = new System.Drawing.Size(108, 20);
            this.txtPrice.TabIndex = 21;
            this.txtPrice.TabStop = false;
            this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalPrice
            // 
            this.lblTotalPrice.AutoSize = true;
            this.lblTotalPrice.Location = new System.Drawing.Point(813, 558);
            this.lblTotalPrice.Name = "lblTotalPrice";
            this.lblTotalPrice.Size = new System.Drawing.Size(57, 13);
            this.lblTotalPrice.TabIndex = 209;
            this.lblTotalPrice.Text = "Total price";
            // 
            // lblCurrency2
            // 
            this.lblCurrency2.AutoSize = true;
            this.lblCurrency2.Location = new System.Drawing.Point(987, 558);
            this.lblCurrency2.Name = "lblCurrency2";
            this.lblCurrency2.Size = new System.Drawing.Size(36, 13);
            this.lblCurrency2.TabIndex = 210;
            this.lblCurrency2.Text = "[NOK]";
            // 
            // lblCurrency1
            // 
            this.lblCurrency1.AutoSize = true;
            this.lblCurrency1.Location = new System.Drawing.Point(801, 402);
            this.lblCurrency1.Name = "lblCurrency1";
            this.lblCurrency1.Size = new System.Drawing.Size(36, 13);
            this.lblCurrency1.TabIndex = 213;
            this.lblCurrency1.Text = "[NOK]";
            // 
            // txtUnitPrice
            // 
            this.txtUnitPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtUnitPrice.DisplayMask = null;
            this.txtUnitPrice.ErrorIconOnLeft = false;
            this.txtUnitPrice.Location = new System.Drawing.Point(690, 399);
            this.txtUnitPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtUnitPrice.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtUnitPrice.MaskedDecimalDigits = 2;
            this.txtUnitPrice.Name = "txtUnitPrice";
            this.txtUnitPrice.ReadOnly = true;
            this.txtUnitPrice.Required = false;
            this.txtUnitPrice.Size = new System.Drawing.Size(109, 20);
            this.txtUnitPrice.TabIndex = 19;
            this.txtUnitPrice.TabStop = false;
            this.txtUnitPrice.Text = "0.00";
            this.txtUnitPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUnitPrice
            // 
            this.lblUnitPrice.AutoSize = true;
            this.lblUnitPrice.Location = new System.Drawing.Point(583, 402);
            this.lblUnitPrice.Name = "lblUnitPrice";
            this.lblUnitPrice.Size = new System.Drawing.Size(52, 13);
            this.lblUnitPrice.TabIndex = 212;
            this.lblUnitPrice.Text = "Unit price";
            // 
            // lblDeliveryRoute
            // 
            this.lblDeliveryRoute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeliveryRoute.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblDeliveryRoute.Location = new System.Drawing.Point(133, 267);
            this.lblDeliveryRoute.Name = "lblDeliveryRoute";
            this.lblDeliveryRoute.Size = new System.Drawing.Size(360, 13);
            this.lblDeliveryRoute.TabIndex = 214;
            this.lblDeliveryRoute.Text = "Delivery route";
            this.lblDeliveryRoute.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblReturnRoute
            // 
            this.lblReturnRoute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReturnRoute.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblReturnRoute.Location = new System.Drawing.Point(660, 268);
            this.lblReturnRoute.Name = "lblReturnRoute";
            this.lblReturnRoute.Size = new System.Drawing.Size(363, 13);
            this.lblReturnRoute.TabIndex = 215;
            this.lblReturnRoute.Text = "Return route";
            this.lblReturnRoute.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // hScroll
            // 
            this.hScroll.LargeChange = 1;
            this.hScroll.Location = new System.Drawing.Point(6, 234);
            this.hScroll.Maximum = 1;
            this.hScroll.Minimum = 1;
            this.hScroll.Name = "hScroll";
            this.hScroll.Size = new System.Drawing.Size(1023, 25);
            this.hScroll.TabIndex = 216;
            this.hScroll.Value = 1;
            this.hScroll.ValueChanged += new System.EventHandler(this.hScroll_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 178);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 16);
            this.label1.TabIndex = 222;
            this.label1.Text = "Order line details";
            this.label1.Visible = false;
            // 
            // groupBox10
            // 
            this.groupBox10.Location = new System.Drawing.Point(130, 187);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(899, 7);
            this.groupBox10.TabIndex = 221;
            this.groupBox10.TabStop = false;
            // 
            // lblLineRefNo
            // 
            this.lblLineRefNo.AutoSize = true;
            this.lblLineRefNo.Location = new System.Drawing.Point(252, 36);
            this.lblLineRefNo.Name = "lblLineRefNo";
            this.lblLineRefNo.Size = new System.Drawing.Size(90, 13);
            this.lblLineRefNo.TabIndex = 219;
            this.lblLineRefNo.Text = "Order line number";
            // 
            // btnAddLine
            // 
            this.btnAddLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddLine.Location = new System.Drawing.Point(461, 32);
            this.btnAddLine.Name = "btnAddLine";
            this.btnAddLine.Size = new System.Drawing.Size(60, 22);
            this.btnAddLine.TabIndex = 223;
            this.btnAddLine.TabStop = false;
            this.btnAddLine.Text = "Tømming";
            this.btnAddLine.UseVisualStyleBackColor = true;
            this.btnAddLine.Click += new System.EventHandler(this.bntAddLine_Click);
            // 
            // btnDeleteLine
            // 
            this.btnDeleteLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteLine.Location = new System.Drawing.Point(659, 32);
            this.btnDeleteLine.Name = "btnDeleteLine";
            this.btnDeleteLine.Size = new System.Drawing.Size(60, 22);
            this.btnDeleteLine.TabIndex = 224;
            this.btnDeleteLine.TabStop = false;
            this.btnDeleteLine.Text = "Delete";
            this.btnDeleteLine.UseVisualStyleBackColor = true;
            this.btnDeleteLine.Click += new System.EventHandler(this.btnDeleteLine_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(791, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 226;
            this.label2.Text = "Date";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dtpCreated
            // 
            this.dtpCreated.Enabled = false;
            this.dtpCreated.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCreated.Location = new System.Drawing.Point(830, 33);
            this.dtpCreated.Name = "dtpCreated";
            this.dtpCreated.Size = new System.Drawing.Size(98, 20);
            this.dtpCreated.TabIndex = 227;
            this.dtpCreated.TabStop = false;
            this.dtpCreated.Value = new System.DateTime(2006, 12, 12, 0, 0, 0, 0);
            // 
            // lblContainer
            // 
            this.lblContainer.AutoSize = true;
            this.lblContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContainer.Location = new System.Drawing.Point(3, 348);
            this.lblContainer.Name = "lblContainer";
            this.lblContainer.Size = new System.Drawing.Size(73, 16);
            this.lblContainer.TabIndex = 231;
            this.lblContainer.Text = "Container";
            // 
            // groupBox11
            // 
            this.groupBox11.Location = new System.Drawing.Point(130, 357);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(369, 7);
            this.groupBox11.TabIndex = 230;
            this.groupBox11.TabStop = false;
            // 
            // lblContainerType
            // 
            this.lblContainerType.AutoSize = true;
            this.lblContainerType.Location = new System.Drawing.Point(53, 379);
            this.lblContainerType.Name = "lblContainerType";
            this.lblContainerType.Size = new System.Drawing.Size(75, 13);
            this.lblContainerType.TabIndex = 229;
            this.lblContainerType.Text = "Container type";
            // 
            // cmbProjectTypes
            // 
            this.cmbProjectTypes.AutoComplete = true;
            this.cmbProjectTypes.BackColor = System.Drawing.Color.LightPink;
            this.cmbProjectTypes.DisplayMember = "ItemText";
            this.cmbProjectTypes.FormattingEnabled = true;
            this.cmbProjectTypes.GroupMember = "";
            this.cmbProjectTypes.Location = new System.Drawing.Point(160, 376);
            this.cmbProjectTypes.MaskColor = System.Drawing.Color.Yellow;
            this.cmbProjectTypes.MaxDropDownItems = 20;
            this.cmbProjectTypes.Name = "cmbProjectTypes";
            this.cmbProjectTypes.Required = true;
            this.cmbProjectTypes.Size = new System.Drawing.Size(294, 21);
            this.cmbProjectTypes.TabIndex = 11;
            this.cmbProjectTypes.ValueMember = "ItemValue";
            this.cmbProjectTypes.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // btnPrintOrder
            // 
            this.btnPrintOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintOrder.Location = new System.Drawing.Point(934, 27);
            this.btnPrintOrder.Name = "btnPrintOrder";
            this.btnPrintOrder.Size = new System.Drawing.Size(50, 33);
            this.btnPrintOrder.TabIndex = 233;
            this.btnPrintOrder.Text = "Print";
            this.btnPrintOrder.UseVisualStyleBackColor = true;
            this.btnPrintOrder.Visible = false;
            this.btnPrintOrder.Click += new System.EventHandler(this.btnPrintOrder_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(583, 205);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(37, 13);
            this.lblStatus.TabIndex = 235;
            this.lblStatus.Text = "Status";
            // 
            // txtStatus
            // 
            this.txtStatus.AutoSize = true;
            this.txtStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.Location = new System.Drawing.Point(687, 203);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(50, 16);
            this.txtStatus.TabIndex = 236;
            this.txtStatus.Text = "Status";
            // 
            // btnEmail1
            // 
            this.btnEmail1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmail1.Location = new System.Drawing.Point(449, 321);
            this.btnEmail1.Name = "btnEmail1";
            this.btnEmail1.Size = new System.Drawing.Size(50, 22);
            this.btnEmail1.TabIndex = 239;
            this.btnEmail1.TabStop = false;
            this.btnEmail1.Text = "Email";
            this.btnEmail1.UseVisualStyleBackColor = true;
            this.btnEmail1.Click += new System.EventHandler(this.btnEmail1_Click);
            // 
            // txtDriverEmail
            // 
            this.txtDriverEmail.BackColor = System.Drawing.SystemColors.Window;
            this.txtDriverEmail.DisplayMask = null;
            this.txtDriverEmail.ErrorIconOnLeft = false;
            this.txtDriverEmail.Location = new System.Drawing.Point(337, 321);
            this.txtDriverEmail.MaskColor = System.Drawing.Color.Yellow;
            this.txtDriverEmail.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDriverEmail.MaskedDecimalDigits = 0;
            this.txtDriverEmail.Name = "txtDriverEmail";
            this.txtDriverEmail.ReadOnly = true;
            this.txtDriverEmail.Required = false;
            this.txtDriverEmail.Size = new System.Drawing.Size(106, 20);
            this.txtDriverEmail.TabIndex = 237;
            this.txtDriverEmail.TabStop = false;
            this.txtDriverEmail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(283, 324);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(32, 13);
            this.lblEmail.TabIndex = 238;
            this.lblEmail.Text = "Email";
            // 
            // btnEmail2
            // 
            this.btnEmail2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmail2.Location = new System.Drawing.Point(979, 322);
            this.btnEmail2.Name = "btnEmail2";
            this.btnEmail2.Size = new System.Drawing.Size(50, 22);
            this.btnEmail2.TabIndex = 242;
            this.btnEmail2.TabStop = false;
            this.btnEmail2.Text = "Email";
            this.btnEmail2.UseVisualStyleBackColor = true;
            this.btnEmail2.Click += new System.EventHandler(this.btnEmail2_Click);
            // 
            // txtDriverREmail
            // 
            this.txtDriverREmail.BackColor = System.Drawing.SystemColors.Window;
            this.txtDriverREmail.DisplayMask = null;
            this.txtDriverREmail.ErrorIconOnLeft = false;
            this.txtDriverREmail.Location = new System.Drawing.Point(867, 322);
            this.txtDriverREmail.MaskColor = System.Drawing.Color.Yellow;
            this.txtDriverREmail.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDriverREmail.MaskedDecimalDigits = 0;
            this.txtDriverREmail.Name = "txtDriverREmail";
            this.txtDriverREmail.ReadOnly = true;
            this.txtDriverREmail.Required = false;
            this.txtDriverREmail.Size = new System.Drawing.Size(106, 20);
            this.txtDriverREmail.TabIndex = 240;
            this.txtDriverREmail.TabStop = false;
            this.txtDriverREmail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblEmail1
            // 
            this.lblEmail1.AutoSize = true;
            this.lblEmail1.Location = new System.Drawing.Point(813, 325);
            this.lblEmail1.Name = "lblEmail1";
            this.lblEmail1.Size = new System.Drawing.Size(32, 13);
            this.lblEmail1.TabIndex = 241;
            this.lblEmail1.Text = "Email";
            // 
            // lblTotalLines
            // 
            this.lblTotalLines.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalLines.Location = new System.Drawing.Point(867, 203);
            this.lblTotalLines.Name = "lblTotalLines";
            this.lblTotalLines.Size = new System.Drawing.Size(117, 16);
            this.lblTotalLines.TabIndex = 243;
            this.lblTotalLines.Text = "1 / 1";
            this.lblTotalLines.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnAddReturn
            // 
            this.btnAddReturn.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddReturn.Location = new System.Drawing.Point(593, 32);
            this.btnAddReturn.Name = "btnAddReturn";
            this.btnAddReturn.Size = new System.Drawing.Size(60, 22);
            this.btnAddReturn.TabIndex = 556;
            this.btnAddReturn.TabStop = false;
            this.btnAddReturn.Text = "Innhenting";
            this.btnAddReturn.UseVisualStyleBackColor = true;
            this.btnAddReturn.Click += new System.EventHandler(this.bntAddLine_Click);
            // 
            // btnAddChange
            // 
            this.btnAddChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddChange.Location = new System.Drawing.Point(527, 32);
            this.btnAddChange.Name = "btnAddChange";
            this.btnAddChange.Size = new System.Drawing.Size(60, 22);
            this.btnAddChange.TabIndex = 557;
            this.btnAddChange.TabStop = false;
            this.btnAddChange.Text = "Bytting";
            this.btnAddChange.UseVisualStyleBackColor = true;
            this.btnAddChange.Click += new System.EventHandler(this.bntAddLine_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnContinue.Location = new System.Drawing.Point(725, 32);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(60, 22);
            this.btnContinue.TabIndex = 558;
            this.btnContinue.TabStop = false;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // chkAllowMultipleUse
            // 
            this.chkAllowMultipleUse.AutoSize = true;
            this.chkAllowMultipleUse.Location = new System.Drawing.Point(586, 558);
            this.chkAllowMultipleUse.Name = "chkAllowMultipleUse";
            this.chkAllowMultipleUse.Size = new System.Drawing.Size(109, 17);
            this.chkAllowMultipleUse.TabIndex = 559;
            this.chkAllowMultipleUse.Text = "Allow multiple use";
            this.chkAllowMultipleUse.UseVisualStyleBackColor = true;
            this.chkAllowMultipleUse.Visible = false;
            this.chkAllowMultipleUse.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // ExternalOrderEditorControlSelnovia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkAllowMultipleUse);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnAddChange);
            this.Controls.Add(this.btnAddReturn);
            this.Controls.Add(this.lblTotalLines);
            this.Controls.Add(this.btnEmail2);
            this.Controls.Add(this.txtDriverREmail);
            this.Controls.Add(this.lblEmail1);
            this.Controls.Add(this.btnEmail1);
            this.Controls.Add(this.txtDriverEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnPrintOrder);
            this.Controls.Add(this.cmbProjectTypes);
            this.Controls.Add(this.lblContainer);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.lblContainerType);
            this.Controls.Add(this.dtpCreated);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnDeleteLine);
            this.Controls.Add(this.btnAddLine);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.lblLineRefNo);
            this.Controls.Add(this.hScroll);
            this.Controls.Add(this.lblReturnRoute);
            this.Controls.Add(this.lblDeliveryRoute);
            this.Controls.Add(this.lblCurrency1);
            this.Controls.Add(this.txtUnitPrice);
            this.Controls.Add(this.lblUnitPrice);
            this.Controls.Add(this.lblCurrency2);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.lblTotalPrice);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lblTransportServices);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.projectProductsTransportList);
            this.Controls.Add(this.lblProductDetails);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.btnSMS2);
            this.Controls.Add(this.txtDriverRPhone);
            this.Controls.Add(this.lblPhone1);
            this.Controls.Add(this.lblReturn);
            this.Controls.Add(this.grpReturn);
            this.Controls.Add(this.lblReturnDate);
            this.Controls.Add(this.dtpReturnDate);
            this.Controls.Add(this.vehicleRQuickSelector);
            this.Controls.Add(this.lblVehicle1);
            this.Controls.Add(this.btnSMS1);
            this.Controls.Add(this.btnPrintLine);
            this.Controls.Add(this.txtDriverPhone);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.lblDelivery);
            this.Controls.Add(this.grpDelivery);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.lblAdditionalInformation);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.txtProjectPostNo);
            this.Controls.Add(this.txtProjectPostOffice);
            this.Controls.Add(this.lblProjectPostOffice);
            this.Controls.Add(this.lblProjectPostCode);
            this.Controls.Add(this.txtProjectAddress2);
            this.Controls.Add(this.lblProjectAddress);
            this.Controls.Add(this.txtProjectAddress1);
            this.Controls.Add(this.lblProjectInformation);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.txtClientPostNo);
            this.Controls.Add(this.txtClientPostOffice);
            this.Controls.Add(this.lblClientPostOffice);
            this.Controls.Add(this.lblClientPostNo);
            this.Controls.Add(this.txtClientAddress2);
            this.Controls.Add(this.lblClientAddress);
            this.Controls.Add(this.txtClientAddress1);
            this.Controls.Add(this.lblClientInformation);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblOrderDetails);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblDeliveryDate);
            this.Controls.Add(this.dtpDeliveryDate);
            this.Controls.Add(this.txtLineRefNo);
            this.Controls.Add(this.productQuickSelector);
            this.Controls.Add(this.projectQuickSelector);
            this.Controls.Add(this.clientQuickSelector);
            this.Controls.Add(this.vehicleQuickSelector);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblProject);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.lblVehicle);
            this.Controls.Add(this.txtRefNo);
            this.Controls.Add(this.lblRefNo);
            this.Name = "ExternalOrderEditorControlSelnovia";
            this.Size = new System.Drawing.Size(1046, 586);
            this.ObjectSaved += new System.EventHandler(this.ExternalOrderEditorControlSelnovia_ObjectSaved);
            ((System.ComponentModel.ISupportInitialize)(this.projectProductsTransportList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
