/*
 * Edits one transport route and lets the user choose which external orders the route carries, from
 * the orders whose delivery or return date falls on the route day. Construction reloads the route,
 * sets a date on new routes, reads the matching orders into a collection bound to a grid, and
 * builds the grid's columns. Filling the controls then ticks the rows whose orders already have a
 * live detail on the route. Ticking or unticking a row adds a detail to the route's in-memory list
 * or flags one as deleted, and nothing reaches the database until SaveObject, which also sets each
 * order's vehicle and progress state. A second result set, holding orders kept by other routes
 * that day, drives row colouring and locking, and the print, email and SMS actions save before
 * they build their output.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
	/// <summary>
	/// This editor is for one TransportRoute. The grid lists the day's ExternalOrders, and ticking
	/// a row adds a TransportRouteDetail. Saving writes the details and sets each order's vehicle
	/// and Processed state.
	/// </summary>
	public class TransportRouteSelnoviaEditorControl : EditorControl
	{
		/// <summary>
		/// The route being edited; it is the same object the base constructor receives, cast once
		/// and kept for every handler.
		/// </summary>
		private TransportRoute m_TransportRoute ;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.Panel pnlColor;
		private TelreTia.Common.UIControls.InputTextBox txtRemarks;
		private TelreTia.Common.UIControls.InputTextBox txtName;
		private TelreTia.Common.UIControls.InputTextBox txtRefNo;
		private System.Windows.Forms.Label lblRemarks;
		private System.Windows.Forms.Label lblRefNo;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblRouteInformation;
		private System.Windows.Forms.GroupBox groupBox1;
		private TelreTia.Common.UIControls.InputTextBox txtDriverPhone;
		private System.Windows.Forms.Label lblPhone;
		private QuickSelectorControl vehicleQuickSelector;
		private System.Windows.Forms.Label lblVehicle;		
		private System.Windows.Forms.Label lblDeliveryDate;
		private System.Windows.Forms.DateTimePicker dtpDeliveryDate;
		private System.Windows.Forms.Label lblAdditionalInformation;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblRouteDetails;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
        protected System.Windows.Forms.DataGridView routeDetailsList;
        /// <summary>
        /// Its TableValue is the grid's data source, LoadExternalOrders rebuilds its criteria
        /// before each read, and CellFormatting looks its items up by a "k" + ID key.
        /// </summary>
        private GenericCollection m_ColExternalOrders = new GenericCollection("ExternalOrders");
        private ColorDialog colorDialog;
        private System.Windows.Forms.CheckBox chkShowAll;
        private System.Windows.Forms.CheckBox chkShowAssigned;
        /// <summary>
        /// Replaced on each LoadExternalOrders and ObjectToControl call; CellFormatting reads its
        /// first table to find orders held by another route that day.
        /// </summary>
        private DataSet m_AssignedExternalOrders = new DataSet();
        private System.Windows.Forms.Button btnSMS1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnEmail1;
        private TelreTia.Common.UIControls.InputTextBox txtDriverEmail;
        private System.Windows.Forms.Label lblEmail;
        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public TransportRouteSelnoviaEditorControl(object transportRoute) : base(transportRoute)
		{
			// InitializeComponent comes first because every following line uses controls it
			// creates, and because it wires the change handlers that check IsLoaded.
			InitializeComponent();
			// The cast throws InvalidCastException when the object is not a TransportRoute.
			m_TransportRoute = (TransportRoute)transportRoute ;
            // Reload runs before any field is read, so controls show stored values.
            m_TransportRoute.Reload();
			// The vehicle selector offers only rows with Istrailer = 0.
			vehicleQuickSelector.Criteria = "Istrailer = 0";
			// The grid stays disabled until the route is saved; the ObjectSaved handler enables
			// it.
			routeDetailsList.Enabled=!m_TransportRoute.IsNew;			
		    // The background shows the enabled state: Control grey while the route is new,
		    // AppWorkspace once it is saved; the ObjectSaved handler applies the same rule.
		    routeDetailsList.BackgroundColor = (m_TransportRoute.IsNew ? SystemColors.Control : SystemColors.AppWorkspace);
            // RouteDate must be set before LoadExternalOrders, because every query filters on it.
            if (m_TransportRoute.IsNew) m_TransportRoute.RouteDate = DateTime.Now;
            // Orders are loaded before PrepareGrid binds the collection's TableValue.
            LoadExternalOrders()  ;
            PrepareGrid();		
			// IsLoaded is set last so ObjectChanged ignores events raised during setup.
			IsLoaded = true;
		}

        /// <summary>
        /// The single-argument constructor runs to completion first, so the route is already
        /// reloaded and the grid built before Company is set, and only a new route takes the given
        /// company.
        /// </summary>
        public TransportRouteSelnoviaEditorControl(object transportRoute, object company) : this(transportRoute)
        {
            if (m_TransportRoute.IsNew)
                m_TransportRoute.Company = (Company)company;

            IsLoaded = true;
            
            // A non-empty Name copies the control values back to the route.
            if( ! string.IsNullOrEmpty(m_TransportRoute.Name)) ControlToObject();
            
            // Opening an existing route must not count as an edit.
            if (!m_TransportRoute.IsNew) m_TransportRoute.IsDirty = false;
        }

		/// <summary>
		/// Handles the three text boxes' TextChanged and the date picker's ValueChanged, and is
		/// also called directly with null arguments after a colour pick. Events raised while
		/// IsLoaded is false, as during construction, change nothing.
		/// </summary>
		private void ObjectChanged(object sender, EventArgs e)
		{
			if (IsLoaded)
			{
				// Every control is copied back on each change, not just the one that raised the
				// event.
				ControlToObject();
				// TrimEnd keeps a single "*" on the title however many changes occur.
				this.ParentForm.Text = this.ParentForm.Text.TrimEnd('*') + "*";
                
                // pnlColor_Click passes a null sender, so the null check comes first. A date
                // change reloads the orders because the list depends on the date.
                if (sender != null && (sender as Control).Name == "dtpDeliveryDate")
                    LoadExternalOrders();                
			}
		}

        private void pnlColor_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves both the panel and the route colour unchanged.
            if (colorDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // The panel's back colour is the only place the chosen colour is held until
                // ControlToObject copies it into RGB.
                pnlColor.BackColor = colorDialog.Color;
                ObjectChanged(null, null);
            }
        }

        /// <summary>
        /// Assigning text and date values here raises the wired change events; once IsLoaded is
        /// true they copy values straight back to the route and, for the date picker, reload the
        /// order list.
        /// </summary>
        public override void ObjectToControl()
        {            
            // RefNo is shown through its plain ToString, so a route with RefNo 0 shows "0" rather
            // than an empty box.
            txtRefNo.Text = m_TransportRoute.RefNo.ToString();
            txtName.Text = m_TransportRoute.Name;
            txtRemarks.Text = m_TransportRoute.Remarks;
            pnlColor.BackColor = m_TransportRoute.RGB;
            vehicleQuickSelector.SelectedObject = m_TransportRoute.Vehicle;

            // Phone and email come from the route's vehicle, not from the route itself, and both
            // boxes are read-only.
            txtDriverPhone.Text = m_TransportRoute.Vehicle.TelSMS;
            txtDriverEmail.Text = m_TransportRoute.Vehicle.Email;
            dtpDeliveryDate.Value = m_TransportRoute.RouteDate;
            // New routes start with Show all ticked. Changing the box raises chk_CheckedChanged,
            // which reloads the orders.
            chkShowAll.Checked = m_TransportRoute.IsNew;


            // The fixed year-month-day pattern produces the same text under any regional setting
            // of the client.
            string deliveryDate = m_TransportRoute.RouteDate.ToString("yyyy-MM-dd");
            // These are orders for this date that are not on this route but are on another route
            // of the same day. Null delivery or return dates are replaced by a fixed fallback date
            // before comparing. CellFormatting uses this set to mark and lock rows.
            m_AssignedExternalOrders = Engine.ExtecuteSQLReturnDataset(
            @"SELECT * FROM ExternalOrders WHERE Processed < 2 AND (datediff(d, isnull(DeliveryDate, '2001-1-1'), '" + deliveryDate + @"') = 0  OR datediff(d, isnull(ReturnDate, '2001-1-1'), '" + deliveryDate + @"') = 0) AND ID NOT IN (SELECT ExternalOrderID FROM TransportRouteDetails WHERE TransportRouteID = " + m_TransportRoute.ID.ToString() + @") AND ID IN (SELECT ExternalOrderID FROM TransportRouteDetails WHERE TransportRouteID IN (SELECT ID FROM TransportRoutes WHERE datediff(d, RouteDate, '" + deliveryDate + "') = 0))");

            // The three output buttons stay off while the route is new.
            btnPrint.Enabled = btnSMS1.Enabled = btnEmail1.Enabled = !m_TransportRoute.IsNew;
            // This also runs at the end of LoadExternalOrders, so rows reread because of the check
            // box change above are ticked as well.
            MapOrdersToRoute();
        }

		/// <summary>
		/// The vehicle is not read here, because the selector's change handler writes it to the
		/// route directly.
		/// </summary>
		public override void ControlToObject()
		{
			// The box is masked to unsigned integers and required; an emptied box is 0, which the
			// required-field check refuses on OK.
			m_TransportRoute.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
			m_TransportRoute.Name = txtName.Text;
			m_TransportRoute.Remarks = txtRemarks.Text;			
			m_TransportRoute.RGB = pnlColor.BackColor;
            // The picker's time of day is kept; every date comparison here uses only the day.
            m_TransportRoute.RouteDate = dtpDeliveryDate.Value;                        
		}
             
		/// <summary>
		/// Grid column headers take their resource text when PrepareGrid builds them, so they are
		/// not refreshed here, and the SMS button keeps its designer text.
		/// </summary>
		public override void UpdateLanguage() 
		{
			lblRefNo.Text = Properties.Resources.RefNo ;
			lblName.Text = Properties.Resources.Name ;
			lblColor.Text = Properties.Resources.Color ;			
			lblRemarks.Text = Properties.Resources.Remarks ;
			lblVehicle.Text = Properties.Resources.Vehicle;            
            lblPhone.Text = Properties.Resources.Mobile;
            lblDeliveryDate.Text = Properties.Resources.Date;				
            btnPrint.Text = Properties.Resources.Print;            
            lblRouteInformation.Text = Properties.Resources.RouteInformation;
            lblRouteDetails.Text = Properties.Resources.RouteDetails;
            lblAdditionalInformation.Text = Properties.Resources.AdditionalInformation;
            chkShowAll.Text = Properties.Resources.ShowAll;
            chkShowAssigned.Text = Properties.Resources.ShowAssigned;
            lblEmail.Text = btnEmail1.Text = Properties.Resources.Email ;
		}
		
		/// <summary>
		/// Runs on the ObjectSaved event wired in InitializeComponent; after the first save IsNew
		/// is false, so the grid becomes usable and takes the darker background.
		/// </summary>
		private void TransportRouteEditorControl_ObjectSaved(object sender, EventArgs e)
		{		
			btnPrint.Enabled =btnSMS1.Enabled = !m_TransportRoute.IsNew ;
			routeDetailsList.Enabled = !m_TransportRoute.IsNew ;
			routeDetailsList.BackgroundColor = (m_TransportRoute.IsNew ? SystemColors.Control : SystemColors.AppWorkspace);					
		}

		private void vehicleQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
		{
			// The selection is written to the route at once and does not pass through
			// ObjectChanged.
			m_TransportRoute.Vehicle = (Vehicle)vehicleQuickSelector.SelectedObject ;
            txtDriverPhone.Text = m_TransportRoute.Vehicle.TelSMS;
            txtDriverEmail.Text = m_TransportRoute.Vehicle.Email;
		}

		private void PrepareGrid()
		{
            // With AutoGenerateColumns off, the table's other columns stay out, and the grid holds
            // only the ten columns added below, two of them hidden.
            routeDetailsList.AutoGenerateColumns = false ;
            // This overrides the designer's FullRowSelect; with row headers hidden, clicks select
            // single cells rather than whole rows.
            routeDetailsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.RowHeaderSelect;
			routeDetailsList.AllowUserToAddRows = false;			

			routeDetailsList.DataSource = m_ColExternalOrders.TableValue; 

			// Columns must stay in this order: other code reads the checkbox as cell 0, and
			// CellFormatting rewrites the values of columns 1, 7 and 8 by index (order no.,
			// transport, type).
			DataGridViewCheckBoxColumn dgvCSSelected = new DataGridViewCheckBoxColumn();
            dgvCSSelected.Name = "colSelect";
            dgvCSSelected.HeaderText = " " ;
            // The tick box is bound to the order's RecordDeleted column as a selection flag. The
            // collection criteria require RecordDeleted = 0, so every row loads unticked, and
            // MapOrdersToRoute then ticks the orders already on this route.
            dgvCSSelected.DataPropertyName = "RecordDeleted";
            dgvCSSelected.Width = 22;

			DataGridViewCheckBoxCell dgvCCSSelected = new DataGridViewCheckBoxCell();
			dgvCSSelected.CellTemplate = dgvCCSSelected;
			routeDetailsList.Columns.Add(dgvCSSelected);


            // Programmatic sort mode stops header clicks from sorting, so rows stay in the order
            // the collection reads them.
            DataGridViewColumn dgvcOrderNo = new DataGridViewColumn();
            dgvcOrderNo.Name = "colOrderNo";
            dgvcOrderNo.HeaderText = Properties.Resources.ExternalOrder;
            dgvcOrderNo.DataPropertyName = "OrderNo";
            DataGridViewTextBoxCell dtcOrderNo = new DataGridViewTextBoxCell();
            dgvcOrderNo.CellTemplate = dtcOrderNo;
            dgvcOrderNo.Width = 80;
            dgvcOrderNo.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvcOrderNo.ReadOnly = true;
            routeDetailsList.Columns.Add(dgvcOrderNo);

            DataGridViewColumn dgvcClientName = new DataGridViewColumn();
            dgvcClientName.Name = "colClientName";
            dgvcClientName.HeaderText = Properties.Resources.ClientName;
            dgvcClientName.DataPropertyName = "ClientName";
            DataGridViewTextBoxCell dtcClientName = new DataGridViewTextBoxCell();
            dgvcClientName.CellTemplate = dtcClientName;
            dgvcClientName.Width = 120;
            dgvcClientName.SortMode = DataGridViewColumnSortMode.Programmatic;
            // A Fill column takes a share of the width left after the fixed columns, so the Width
            // set above is only where it starts.
            dgvcClientName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvcClientName.ReadOnly = true;
            routeDetailsList.Columns.Add(dgvcClientName);

            DataGridViewColumn dgvcClientProjectName = new DataGridViewColumn();
            dgvcClientProjectName.Name = "colClientProjectName";
            dgvcClientProjectName.HeaderText = Properties.Resources.Project;
            dgvcClientProjectName.DataPropertyName = "ClientProjectName";
            DataGridViewTextBoxCell dtcClientProjectName = new DataGridViewTextBoxCell();
            dgvcClientProjectName.CellTemplate = dtcClientProjectName;
            dgvcClientProjectName.Width = 120;
            dgvcClientProjectName.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvcClientProjectName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvcClientProjectName.ReadOnly = true;
            routeDetailsList.Columns.Add(dgvcClientProjectName);

            DataGridViewColumn dgvcClientProjectAddress1 = new DataGridViewColumn();
            dgvcClientProjectAddress1.Name = "colClientProjectAddress";
            dgvcClientProjectAddress1.HeaderText = Properties.Resources.Address;
            dgvcClientProjectAddress1.DataPropertyName = "ClientProjectAddress1";
            DataGridViewTextBoxCell dtcClientProjectAddress1 = new DataGridViewTextBoxCell();
            dgvcClientProjectAddress1.CellTemplate = dtcClientProjectAddress1;
            dgvcClientProjectAddress1.Width = 120;
            dgvcClientProjectAddress1.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvcClientProjectAddress1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvcClientProjectAddress1.ReadOnly = true;
            routeDetailsList.Columns.Add(dgvcClientProjectAddress1);

            DataGridViewColumn dgvcProductName = new DataGridViewColumn();
            dgvcProductName.Name = "colProductName";
            dgvcProductName.HeaderText = Properties.Resources.ProductName;
            dgvcProductName.DataPropertyName = "ProductName";
            DataGridViewTextBoxCell dtcProductName = new DataGridViewTextBoxCell();
            dgvcProductName.CellTemplate = dtcProductName;
            dgvcProductName.Width = 170;
            dgvcProductName.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvcProductName.ReadOnly = true;
            routeDetailsList.Columns.Add(dgvcProductName);

            DataGridViewColumn dgvcProcessed = new DataGridViewColumn();
            dgvcProcessed.Name = "colProcessed";
            // This column is hidden, but click handling and formatting read it.
            dgvcProcessed.HeaderText = "Processed";
            dgvcProcessed.DataPropertyName = "Processed";
            DataGridViewTextBoxCell dtcProcessed = new DataGridViewTextBoxCell();
            dgvcProcessed.CellTemplate = dtcProcessed;
            dgvcProcessed.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvcProcessed.Visible = false;
            routeDetailsList.Columns.Add(dgvcProcessed);

            DataGridViewColumn dgvcTransport = new DataGridViewColumn();
            dgvcTransport.Name = "colTransport";
            dgvcTransport.HeaderText = Properties.Resources.ContainerType;
            // Holds a vehicle type ID; CellFormatting replaces the shown text with that type's
            // name and runs one query each time a cell of this column is formatted.
            dgvcTransport.DataPropertyName = "Transport";
            DataGridViewTextBoxCell dtcTransport = new DataGridViewTextBoxCell();
            dgvcTransport.CellTemplate = dtcTransport;
            dgvcTransport.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvcTransport.Width = 130;
            dgvcTransport.Visible = true;
            routeDetailsList.Columns.Add(dgvcTransport);

            DataGridViewColumn dgvcType = new DataGridViewColumn();
            dgvcType.Name = "colType";
            dgvcType.HeaderText = Properties.Resources.Type;
            // The bound Type value is not what is shown: CellFormatting puts the text from
            // GetOrderType in its place.
            dgvcType.DataPropertyName = "Type";
            DataGridViewTextBoxCell dtcType = new DataGridViewTextBoxCell();
            dgvcType.CellTemplate = dtcType;
            dgvcType.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvcType.Width = 65;
            routeDetailsList.Columns.Add(dgvcType);

            // This column is hidden, but it is used to match rows to details and to key into the
            // collection.
            DataGridViewColumn dgvcID = new DataGridViewColumn();
            dgvcID.Name = "colID";
            dgvcID.HeaderText = "ID";
            dgvcID.DataPropertyName = "ID";
            DataGridViewTextBoxCell dtcID = new DataGridViewTextBoxCell();
            dgvcID.CellTemplate = dtcID;
            // As narrow as it may be: Mono refuses a width under MinimumWidth, where .NET takes
            // MinimumWidth for it.
            dgvcID.Width = dgvcID.MinimumWidth;
            dgvcID.ReadOnly = true;
            dgvcID.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvcID.Visible = false;
            routeDetailsList.Columns.Add(dgvcID);            		
		}

        /// <summary>
        /// Rebuilds both the assigned-order set and the collection's criteria from the route's
        /// current date and ID, then rereads the collection. It runs on construction, on a date
        /// change and on each check box change.
        /// </summary>
        private void LoadExternalOrders()
        {
            // chDate is used only by the assigned-order query; the criteria below format the same
            // date again with the same pattern.
            string chDate = m_TransportRoute.RouteDate.ToString("yyyy-MM-dd");
            // This is the same query ObjectToControl runs, and refreshing it here keeps row
            // colouring in step with the date the orders are read for.
            m_AssignedExternalOrders = Engine.ExtecuteSQLReturnDataset(
            @"SELECT * FROM ExternalOrders WHERE Processed < 2 AND (datediff(d, isnull(DeliveryDate, '2001-1-1'), '" + chDate + @"') = 0  OR datediff(d, isnull(ReturnDate, '2001-1-1'), '" + chDate + @"') = 0) AND ID NOT IN (SELECT ExternalOrderID FROM TransportRouteDetails WHERE TransportRouteID = " + m_TransportRoute.ID.ToString() + @") AND ID IN (SELECT ExternalOrderID FROM TransportRouteDetails WHERE TransportRouteID IN (SELECT ID FROM TransportRoutes WHERE datediff(d, RouteDate, '" + chDate + "') = 0))");

            // Orders with Processed 2 are listed only while this route holds them. Either the
            // delivery date or the return date must fall on the route date.
            m_ColExternalOrders.Criteria = @"RecordDeleted = 0 AND (Processed < 2 OR (Processed = 2 " +
                " AND ID IN (SELECT ExternalOrderID FROM TransportRouteDetails WHERE RecordDeleted = 0" + 
                " AND TransportRouteID = " + m_TransportRoute.ID.ToString() + ")))" +
                " AND (datediff(d,DeliveryDate,'" + m_TransportRoute.RouteDate.ToString("yyyy-MM-dd") + @"') = 0 OR datediff(d,ReturnDate,'" + m_TransportRoute.RouteDate.ToString("yyyy-MM-dd") + "') = 0)";

            // Each unticked box appends one more AND clause. With both unticked, an order must
            // pass both clauses, and ticked boxes add nothing, so ticking widens the list.
            if (!chkShowAll.Checked)
            {
                // Without Show all, only orders already on this route are listed.
                m_ColExternalOrders.Criteria += @" AND ID IN (SELECT ExternalOrderID FROM TransportRouteDetails WHERE RecordDeleted = 0" +
                    " AND TransportRouteID = " + m_TransportRoute.ID.ToString() + ")";
            }
            
            if (!chkShowAssigned.Checked)
            {
                // This hides orders already on another route of the same day. Orders on routes of
                // other days stay visible, because such routes are kept out of the subquery. For
                // example, an order delivered on one day and returned on another can be planned
                // for its return even though a delivery route holds it.
                m_ColExternalOrders.Criteria += @" AND ID NOT IN (SELECT ExternalOrderID FROM TransportRouteDetails WHERE RecordDeleted = 0" + 
                    " AND TransportRouteID <> " + m_TransportRoute.ID.ToString() +
                    " AND TransportRouteID NOT IN (SELECT ID FROM TransportRoutes WHERE datediff(d,RouteDate, '" + m_TransportRoute.RouteDate.ToString("yyyy-MM-dd") + "') <> 0))";
            }

            m_ColExternalOrders.ReadCollection(false);

            // Reloading rebuilds the rows, so orders on the route are ticked again.
            MapOrdersToRoute();
        }

        /// <summary>
        /// Handling this event stops the grid's default error dialog; the value that failed is
        /// dropped.
        /// </summary>
        private void routeDetailsList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Mirrors one tick change into the route's detail list, then works out whether the route
        /// date may change. For example, with two details of which one is flagged deleted, the flag
        /// starts true, stays true after the deleted one and turns false after the live one, so the
        /// picker is disabled.
        /// </summary>
        private void SynchronizeRouteDetails(int externalOrderID, bool added)
        {
            if (added)
            {
                TransportRouteDetail rd = new TransportRouteDetail();
                rd.TransportRoute = m_TransportRoute;
                // Only the order ID is set, through the field indexer; the detail's ExternalOrder
                // object is not assigned here.
                rd["ExternalOrderID"].Value = externalOrderID;
                // The new detail takes the next position. For example, with 3 elements counted,
                // Order becomes 4.
                rd.Order = m_TransportRoute.RouteDetails.CountElements + 1;
                // The detail joins the route's list only in memory; SaveObject writes it.
                m_TransportRoute.RouteDetails.Add(rd);
            }
            else
            {
                // A detail that is added and then unticked before saving is also only flagged.
                // SaveObject skips flagged details that were never saved, so no row is written for
                // it.
                foreach (TransportRouteDetail rd in m_TransportRoute.RouteDetails)
                {
                    if (rd.ExternalOrder.ID == externalOrderID)
                    {
                        // Removal only flags the first matching detail; SaveObject does the
                        // delete.
                        rd.IsDeleted = true;
                        break;
                    }
                }
            }

            // The date picker is enabled only when every detail is deleted, or there are none.
            // Route details tie orders to the route date, so the date must not change while any
            // remain.
            bool disableChangeDt = true;
            foreach (TransportRouteDetail rd in m_TransportRoute.RouteDetails)
            {
                disableChangeDt &= rd.IsDeleted;
            }
            dtpDeliveryDate.Enabled = disableChangeDt;
        }

        /// <summary>
        /// For each detail every grid row is checked, so the work grows with details times rows. It
        /// only ticks boxes and disables the picker; it never unticks a box or re-enables the
        /// picker, and relies on freshly read rows starting unticked.
        /// </summary>
        private void MapOrdersToRoute()
        {
            foreach (TransportRouteDetail rd in m_TransportRoute.RouteDetails)
            {
                foreach (DataGridViewRow dr in routeDetailsList.Rows)
                {
                    // Details unticked since the route was read (flagged deleted) stay unticked.
                    if (!rd.IsDeleted && rd.ExternalOrder.ID == Convert.ToInt32(dr.Cells["colID"].Value))
                    {
                        ((dr.Cells[0] as DataGridViewCheckBoxCell).Value) = true;
                        // A ticked order locks the route date.
                        dtpDeliveryDate.Enabled = false;
                    }
                }
            }
        }
  
		private void routeDetailsList_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{			
			try
			{
                // Only clicks on the tick column of a data row count; RowIndex -1 is the header.
                // Orders with Processed 2 or higher cannot be toggled.
                if (e.ColumnIndex == 0 && e.RowIndex > -1 && Convert.ToInt32(routeDetailsList["colProcessed" , e.RowIndex].Value) < 2)
                {
                    // With EditOnEnter the click only changes the editing value. CommitEdit pushes
                    // it into the cell so the value read below is the new tick state.
                    routeDetailsList.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    m_TransportRoute.IsDirty = true;
                    // The ID comes from the hidden colID cell of the clicked row, and the
                    // committed tick state decides the action: true adds a detail, false flags
                    // one.
                    SynchronizeRouteDetails(Convert.ToInt32(routeDetailsList["colID", e.RowIndex].Value),
                            Convert.ToBoolean((routeDetailsList[0, e.RowIndex] as DataGridViewCheckBoxCell).Value));
                }              
			}
			catch (Exception ex)
			{
				// Errors from the grid or the detail list are shown to the user and not rethrown.
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error) ;
			}
		}

        /// <summary>
        /// Details are written before base.SaveObject. Details only exist for routes that are
        /// already saved, because the grid stays disabled while the route is new.
        /// </summary>
        public override bool SaveObject()
        {
            foreach (TransportRouteDetail rd in m_TransportRoute.RouteDetails)
            {
                if ( rd.IsDeleted)
                {
                    // Flagged details that were never saved are passed over without any database
                    // call.
                    if (!rd.IsNew)
                    {
                        // The detail row is deleted first; the order's vehicle and state are then
                        // adjusted in memory and written below.
                        rd.Delete(true);
                        // When delivery and return fall on the route date, only the delivery
                        // vehicle is cleared, because the delivery check comes first.
                        if (rd.ExternalOrder.DeliveryDate.Date == m_TransportRoute.RouteDate.Date)
                            rd.ExternalOrder.Vehicle = null;
                        else if (rd.ExternalOrder.ReturnDate.Date == m_TransportRoute.RouteDate.Date)
                            rd.ExternalOrder.ReturnVehicle = null ;
                        
                        // An order already in the Processed state is not written by this branch.
                        if (rd.ExternalOrder.Processed != ProcessStates.Processed)
                        {
                            // The order goes back to NotProcessed only when neither vehicle is set
                            // any more, so it stays BeingProcessed while another route still
                            // carries it.
                            if (rd.ExternalOrder.Vehicle.IsNew & rd.ExternalOrder.ReturnVehicle.IsNew)
                                rd.ExternalOrder.Processed = ProcessStates.NotProcessed;
                            
                            rd.ExternalOrder.Write();
                        }
                    }
                }
                else
                {
                    // Every remaining detail is written, changed or not. Order vehicles and status
                    // are only touched when the route has a vehicle.
                    rd.Write();
                    // A route without a vehicle still has its details written, but its orders keep
                    // their vehicles and state.
                    if (!m_TransportRoute.Vehicle.IsNew)
                    {
                        // For example, an order delivered on the route day gets the route vehicle
                        // as Vehicle. One whose only matching date is the return gets it as
                        // ReturnVehicle. An order that matches neither gets no vehicle, yet is
                        // still set to BeingProcessed below.
                        if (rd.ExternalOrder.DeliveryDate.Date == m_TransportRoute.RouteDate.Date)
                            rd.ExternalOrder.Vehicle = m_TransportRoute.Vehicle;
                        else if ( rd.ExternalOrder.ReturnDate.Date == m_TransportRoute.RouteDate.Date )
                            rd.ExternalOrder.ReturnVehicle = m_TransportRoute.Vehicle;

                        if (rd.ExternalOrder.Processed != ProcessStates.Processed)
                        {
                            rd.ExternalOrder.Processed = ProcessStates.BeingProcessed;
                            rd.ExternalOrder.Write();
                        }
                    }                   
                }
            }            
            // The base save runs after every detail and order write above, and its result is what
            // the caller receives.
            return base.SaveObject();
        }

        /// <summary>
        /// Show assigned needs Show all. Changing Show all while Show assigned is ticked unticks
        /// Show assigned. Ticking Show assigned forces Show all on, with the handler detached so it
        /// does not run again.
        /// </summary>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            // For example, unticking Show all while Show assigned is ticked unticks Show assigned.
            // That runs this handler again with Show assigned as sender, and it reloads; the outer
            // call then reloads too, so the orders are read twice.
            if (chkShowAssigned.Checked)
            {
                 if ((sender as Control).Name == "chkShowAll")
                chkShowAssigned.Checked = false;
                
                if ((sender as Control).Name == "chkShowAssigned")
                {
                    // The handler is detached so forcing Show all on does not run it a second
                    // time.
                    chkShowAll.CheckedChanged -= new System.EventHandler(this.chk_CheckedChanged);
                    chkShowAll.Checked = true;
                    chkShowAll.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
                }
            }
            LoadExternalOrders();
        }

        /// <summary>
        /// For example, an order held by this route and by one other route counts 1 and gives
        /// false; held by two other routes, it counts 2 and gives true.
        /// </summary>
        private bool AssignedToOtherTwoRoutes(int extOrderID)
        {
            // This counts routes other than this one that hold a detail for the order, deleted or
            // not. The result is true at two or more.
            return Engine.GetCount("TransportRoutes", "ID <> " + m_TransportRoute.ID.ToString() + 
                " AND EXISTS (SELECT * FROM TransportRouteDetails WHERE TransportRoutes.ID = TransportRouteID AND ExternalOrderID = " +
                extOrderID.ToString() + ")") >= 2;
        }

        /// <summary>
        /// Styles every cell of a row to colour and lock the whole row, and replaces the shown text
        /// of three columns using the matching ExternalOrder object.
        /// </summary>
        private void routeDetailsList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            routeDetailsList.SuspendLayout();

            // CellFormatting runs for every painted cell, so the key and lookups repeat each time.
            // Rows.Find needs a primary key, which is taken to be the first column of SELECT *.
            m_AssignedExternalOrders.Tables[0].PrimaryKey = new DataColumn[] { m_AssignedExternalOrders.Tables[0].Columns[0] };
            // Orders already on another route of the same day are shown pink and italic, and their
            // tick box is locked.
            if (m_AssignedExternalOrders.Tables[0].Rows.Find(routeDetailsList.Rows[e.RowIndex].Cells["colID"].Value) != null)
            {
                e.CellStyle.ForeColor = Color.White;
                e.CellStyle.BackColor = Color.LightPink;
                e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                routeDetailsList.Rows[e.RowIndex].Cells[0].ReadOnly = true; 
            }

            // A row that is both in the assigned set and at Processed 2 gets both styles in turn.
            // The later BackColor and ForeColor win, and the italic font from the first block
            // stays.
            if (Convert.ToInt32(routeDetailsList.Rows[e.RowIndex].Cells["colProcessed"].Value) == 2)
            {
                e.CellStyle.BackColor = Color.AntiqueWhite;
                e.CellStyle.ForeColor = Color.LimeGreen;
                routeDetailsList.Rows[e.RowIndex].Cells[0].ReadOnly = true;
            }

            // The Count check keeps the keyed lookup off an empty collection.
            if (e.RowIndex > -1 && m_ColExternalOrders.Count > 0)
            {
                // Collection items are keyed "k" + ID; for example, ID 57 is looked up as "k57".
                var eo = (m_ColExternalOrders["k" + ((int)routeDetailsList.Rows[e.RowIndex].Cells["colID"].Value).ToString()] as ExternalOrder);
                if (e.ColumnIndex == 1)
                    e.Value = eo.OrderNo + "." + eo.LineNo;

                if (e.ColumnIndex == 8)
                    e.Value = GetOrderType(eo);

                if (e.ColumnIndex == 7)
                    e.Value = GetVehicleTypeName(routeDetailsList.Rows[e.RowIndex].Cells["colTransport"].Value);
            }

            routeDetailsList.ResumeLayout();           
        }
        
        /// <summary>
        /// Shared by the Print and Email buttons. The route is saved first, the viewer shown, and
        /// the report requested for the route ID together with either the driver's address or an
        /// empty string.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
			    // Saving first lets the report read the current details.
			    SaveObject();
                Cursor = Cursors.WaitCursor;

				ReportsViewer rv = new ReportsViewer();
			    // The viewer is shown before the report is loaded into it.
			    rv.Show();
                // Print and Email share this handler. Email is chosen when the sender's name
                // contains "email" in any case, as "btnEmail1" does, and the driver has an
                // address. Otherwise the report is only shown, and brought to front for printing.
                string email = ((sender as Control).Name.ToLower().Contains("email") && !string.IsNullOrEmpty(txtDriverEmail.Text)) ? txtDriverEmail.Text : string.Empty;
			    rv.ShowTransportRoute(m_TransportRoute.ID, email);

                // An empty address means the report is printed rather than mailed, so the viewer
                // is brought to front.
                if (string.IsNullOrEmpty(email))
                    rv.Select();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error) ;
			}
            finally
            {
                // The cursor is reset even when printing fails.
                Cursor = Cursors.Default;
            }        
        }

        private void routeDetailsList_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            
        }

        /// <summary>
        /// Builds the SMS text as a header line with the route name and date, then one line per
        /// route detail. For example, an order with no address, post code, comments or transport
        /// reads: order label and number.line, type, client, project, product, joined by " / ".
        /// </summary>
        private string GetSMSTemplate()
        {
            string sms = Properties.Resources.Route + ": " + m_TransportRoute.Name + " / ";
            // In a .NET custom format "/" is replaced by the current culture's date separator.
            sms += Properties.Resources.Date + ": " + m_TransportRoute.RouteDate.ToString("dd/MM/yyyy") + "\r\n";
            // Each order goes on its own line, with a blank line after the header. Empty optional
            // parts are left out, and parts are joined by " / ".
            foreach (TransportRouteDetail rd in m_TransportRoute.RouteDetails)
            {
                ExternalOrder eo = rd.ExternalOrder;
                sms += "\r\n" + Properties.Resources.OrderTxt + ": " + eo.OrderNo + "." + eo.LineNo + " / ";
                sms += GetOrderType(eo) + " / ";
                // Client and Project are appended as objects, so their string form is what appears
                // in the text.
                sms += eo.Client + " / ";
                sms += eo.Project + " / ";
                if (!string.IsNullOrEmpty(eo.Project.Address1))
                    sms += eo.Project.Address1 + " / ";

                // The post code part is added only when the project's PostCode is not a new
                // object, and its code and post office are joined by a space.
                if (!eo.Project.PostCode.IsNew)
                    sms += eo.Project.PostCode.Code + " " + eo.Project.PostCode.PostOffice + " / ";

                if (!string.IsNullOrEmpty(eo.OrderComments))
                    sms += eo.OrderComments + " / ";

                if( !string.IsNullOrEmpty(eo.Transport))
                    sms += GetVehicleTypeName(eo.Transport) + " / ";

                // The product name ends the line with no separator after it.
                sms += eo.Product.Name;
            }
            return sms;
        }

        /// <summary>
        /// Saves first, then builds the text from the route's details and sends it to the number
        /// shown in the read-only phone box.
        /// </summary>
        private void btnSMS1_Click(object sender, EventArgs e)
        {
            try
            {
                SaveObject();
                // The driver number comes from the selected vehicle. "SMS sent" is shown whenever
                // the call returns without an exception.
                EDLibrary.SendSMSViaNett(GetSMSTemplate(), txtDriverPhone.Text);
                MessageBox.Show("SMS sent", Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns whatever the query yields, as an object, and CellFormatting shows it as the cell
        /// value. For example, type ID 5 runs the query for ID 5.
        /// </summary>
        private object GetVehicleTypeName(object vehicleTypeID)
        {
            // Convert.ToInt32 turns null into 0 and throws on DBNull.
            int id = Convert.ToInt32(vehicleTypeID, CultureInfo.InvariantCulture);
            // Invariant culture keeps the ID as plain digits in the SQL text.
            return Engine.ExtecuteSQLReturnResult("Select Name FROM VehicleTypes WHERE ID = " + id.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// RecordType "1" is a return when a ReturnDate is set and a delivery otherwise. "3" is a
        /// return, "4" is a change, and any other value, null included, is emptying.
        /// </summary>
        private string GetOrderType(ExternalOrder extOrder)
        {
            // A ReturnDate later than DateTime.MinValue counts as set, so RecordType "1" with a
            // return date gives the return text.
            if (extOrder.RecordType == "1")
                return extOrder.ReturnDate > DateTime.MinValue ? Properties.Resources.Return : Properties.Resources.Delivery2;
            else if (extOrder.RecordType == "3")
                return Properties.Resources.Return;
            else if (extOrder.RecordType == "4")
                return Properties.Resources.Changing;
            else
                return Properties.Resources.Emptying;
        }

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null here, because InitializeComponent never assigns it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates and places the controls, and wires the handlers. The three text boxes'
		/// TextChanged and the date picker's ValueChanged go to ObjectChanged, both check boxes go
		/// to chk_CheckedChanged, Print and Email go to btnPrint_Click, and the ObjectSaved event
		/// goes to the save handler.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblColor = new System.Windows.Forms.Label();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblRouteInformation = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDriverPhone = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.vehicleQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblVehicle = new System.Windows.Forms.Label();
            this.lblDeliveryDate = new System.Windows.Forms.Label();
            this.dtpDeliveryDate = new System.Windows.Forms.DateTimePicker();
            this.lblAdditionalInformation = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblRouteDetails = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.routeDetailsList = new System.Windows.Forms.DataGridView();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.chkShowAll = new System.Windows.Forms.CheckBox();
            this.chkShowAssigned = new System.Windows.Forms.CheckBox();
            this.btnSMS1 = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnEmail1 = new System.Windows.Forms.Button();
            this.txtDriverEmail = new TelreTia.Common.UIControls.InputTextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.routeDetailsList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(375, 33);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(31, 13);
            this.lblColor.TabIndex = 79;
            this.lblColor.Text = "Color";
            // 
            // pnlColor
            // 
            this.pnlColor.BackColor = System.Drawing.Color.White;
            this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColor.Location = new System.Drawing.Point(435, 30);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(27, 20);
            this.pnlColor.TabIndex = 73;
            this.pnlColor.Click += new System.EventHandler(this.pnlColor_Click);
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(690, 30);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(294, 89);
            this.txtRemarks.TabIndex = 75;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(168, 53);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(294, 20);
            this.txtName.TabIndex = 74;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(168, 30);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.UnsingedInteger;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(124, 20);
            this.txtRefNo.TabIndex = 72;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(585, 33);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 78;
            this.lblRemarks.Text = "Remarks";
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(63, 33);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 77;
            this.lblRefNo.Text = "Ref No.";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(63, 56);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 76;
            this.lblName.Text = "Name";
            // 
            // lblRouteInformation
            // 
            this.lblRouteInformation.AutoSize = true;
            this.lblRouteInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRouteInformation.Location = new System.Drawing.Point(5, 2);
            this.lblRouteInformation.Name = "lblRouteInformation";
            this.lblRouteInformation.Size = new System.Drawing.Size(129, 16);
            this.lblRouteInformation.TabIndex = 149;
            this.lblRouteInformation.Text = "Route information";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(141, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(377, 7);
            this.groupBox1.TabIndex = 148;
            this.groupBox1.TabStop = false;
            // 
            // txtDriverPhone
            // 
            this.txtDriverPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtDriverPhone.DisplayMask = null;
            this.txtDriverPhone.ErrorIconOnLeft = false;
            this.txtDriverPhone.Location = new System.Drawing.Point(346, 76);
            this.txtDriverPhone.MaskColor = System.Drawing.Color.Yellow;
            this.txtDriverPhone.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDriverPhone.MaskedDecimalDigits = 0;
            this.txtDriverPhone.Name = "txtDriverPhone";
            this.txtDriverPhone.ReadOnly = true;
            this.txtDriverPhone.Required = false;
            this.txtDriverPhone.Size = new System.Drawing.Size(116, 20);
            this.txtDriverPhone.TabIndex = 190;
            this.txtDriverPhone.TabStop = false;
            this.txtDriverPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(291, 79);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(38, 13);
            this.lblPhone.TabIndex = 192;
            this.lblPhone.Text = "Phone";
            // 
            // vehicleQuickSelector
            // 
            this.vehicleQuickSelector.AutoShowSelector = true;
            this.vehicleQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.vehicleQuickSelector.Criteria = "";
            this.vehicleQuickSelector.DisplayMask = null;
            this.vehicleQuickSelector.ErrorIconOnLeft = false;
            this.vehicleQuickSelector.KeyPressDisabled = false;
            this.vehicleQuickSelector.Location = new System.Drawing.Point(168, 76);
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
            this.vehicleQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.vehicleQuickSelector.ShowOnlyRefNo = false;
            this.vehicleQuickSelector.Size = new System.Drawing.Size(109, 20);
            this.vehicleQuickSelector.TabIndex = 189;
            this.vehicleQuickSelector.TextColumn = null;
            this.vehicleQuickSelector.SelectedObjectChanged += new System.EventHandler(this.vehicleQuickSelector_SelectedObjectChanged);
            // 
            // lblVehicle
            // 
            this.lblVehicle.AutoSize = true;
            this.lblVehicle.Location = new System.Drawing.Point(63, 79);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.Size = new System.Drawing.Size(42, 13);
            this.lblVehicle.TabIndex = 191;
            this.lblVehicle.Text = "Vehicle";
            // 
            // lblDeliveryDate
            // 
            this.lblDeliveryDate.AutoSize = true;
            this.lblDeliveryDate.Location = new System.Drawing.Point(63, 105);
            this.lblDeliveryDate.Name = "lblDeliveryDate";
            this.lblDeliveryDate.Size = new System.Drawing.Size(60, 13);
            this.lblDeliveryDate.TabIndex = 194;
            this.lblDeliveryDate.Text = "Route date";
            // 
            // dtpDeliveryDate
            // 
            this.dtpDeliveryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDeliveryDate.Location = new System.Drawing.Point(168, 99);
            this.dtpDeliveryDate.Name = "dtpDeliveryDate";
            this.dtpDeliveryDate.Size = new System.Drawing.Size(109, 20);
            this.dtpDeliveryDate.TabIndex = 193;
            this.dtpDeliveryDate.TabStop = false;
            this.dtpDeliveryDate.Value = new System.DateTime(2006, 12, 12, 0, 0, 0, 0);
            this.dtpDeliveryDate.ValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblAdditionalInformation
            // 
            this.lblAdditionalInformation.AutoSize = true;
            this.lblAdditionalInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdditionalInformation.Location = new System.Drawing.Point(528, 2);
            this.lblAdditionalInformation.Name = "lblAdditionalInformation";
            this.lblAdditionalInformation.Size = new System.Drawing.Size(158, 16);
            this.lblAdditionalInformation.TabIndex = 196;
            this.lblAdditionalInformation.Text = "Additional information";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(664, 11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(349, 7);
            this.groupBox2.TabIndex = 195;
            this.groupBox2.TabStop = false;
            // 
            // lblRouteDetails
            // 
            this.lblRouteDetails.AutoSize = true;
            this.lblRouteDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRouteDetails.Location = new System.Drawing.Point(5, 124);
            this.lblRouteDetails.Name = "lblRouteDetails";
            this.lblRouteDetails.Size = new System.Drawing.Size(100, 16);
            this.lblRouteDetails.TabIndex = 198;
            this.lblRouteDetails.Text = "Route details";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(141, 133);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(872, 7);
            this.groupBox3.TabIndex = 197;
            this.groupBox3.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox4.Location = new System.Drawing.Point(21, 548);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(992, 7);
            this.groupBox4.TabIndex = 199;
            this.groupBox4.TabStop = false;
            this.groupBox4.Visible = false;
            // 
            // routeDetailsList
            // 
            this.routeDetailsList.AllowUserToAddRows = false;
            this.routeDetailsList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
            this.routeDetailsList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            this.routeDetailsList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.routeDetailsList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.routeDetailsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.routeDetailsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.routeDetailsList.DefaultCellStyle = dataGridViewCellStyle12;
            this.routeDetailsList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.routeDetailsList.Location = new System.Drawing.Point(168, 152);
            this.routeDetailsList.MultiSelect = false;
            this.routeDetailsList.Name = "routeDetailsList";
            this.routeDetailsList.RowHeadersVisible = false;
            this.routeDetailsList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.routeDetailsList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.routeDetailsList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.routeDetailsList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.routeDetailsList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.routeDetailsList.RowTemplate.Height = 18;
            this.routeDetailsList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.routeDetailsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.routeDetailsList.Size = new System.Drawing.Size(816, 387);
            this.routeDetailsList.TabIndex = 200;
            this.routeDetailsList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.routeDetailsList_CellFormatting);
            this.routeDetailsList.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.routeDetailsList_CellMouseUp);
            this.routeDetailsList.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.routeDetailsList_DataBindingComplete);
            this.routeDetailsList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.routeDetailsList_DataError);
            // 
            // chkShowAll
            // 
            this.chkShowAll.AutoSize = true;
            this.chkShowAll.Location = new System.Drawing.Point(66, 170);
            this.chkShowAll.Name = "chkShowAll";
            this.chkShowAll.Size = new System.Drawing.Size(66, 17);
            this.chkShowAll.TabIndex = 201;
            this.chkShowAll.Text = "Show all";
            this.chkShowAll.UseVisualStyleBackColor = true;
            this.chkShowAll.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkShowAssigned
            // 
            this.chkShowAssigned.AutoSize = true;
            this.chkShowAssigned.Location = new System.Drawing.Point(66, 193);
            this.chkShowAssigned.Name = "chkShowAssigned";
            this.chkShowAssigned.Size = new System.Drawing.Size(93, 17);
            this.chkShowAssigned.TabIndex = 202;
            this.chkShowAssigned.Text = "Show asigned";
            this.chkShowAssigned.UseVisualStyleBackColor = true;
            this.chkShowAssigned.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // btnSMS1
            // 
            this.btnSMS1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSMS1.Location = new System.Drawing.Point(468, 75);
            this.btnSMS1.Name = "btnSMS1";
            this.btnSMS1.Size = new System.Drawing.Size(50, 22);
            this.btnSMS1.TabIndex = 203;
            this.btnSMS1.Text = "SMS";
            this.btnSMS1.UseVisualStyleBackColor = true;
            this.btnSMS1.Click += new System.EventHandler(this.btnSMS1_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(468, 23);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(50, 33);
            this.btnPrint.TabIndex = 204;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnEmail1
            // 
            this.btnEmail1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmail1.Location = new System.Drawing.Point(468, 99);
            this.btnEmail1.Name = "btnEmail1";
            this.btnEmail1.Size = new System.Drawing.Size(50, 22);
            this.btnEmail1.TabIndex = 242;
            this.btnEmail1.Text = "Email";
            this.btnEmail1.UseVisualStyleBackColor = true;
            this.btnEmail1.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // txtDriverEmail
            // 
            this.txtDriverEmail.BackColor = System.Drawing.SystemColors.Window;
            this.txtDriverEmail.DisplayMask = null;
            this.txtDriverEmail.ErrorIconOnLeft = false;
            this.txtDriverEmail.Location = new System.Drawing.Point(346, 99);
            this.txtDriverEmail.MaskColor = System.Drawing.Color.Yellow;
            this.txtDriverEmail.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDriverEmail.MaskedDecimalDigits = 0;
            this.txtDriverEmail.Name = "txtDriverEmail";
            this.txtDriverEmail.ReadOnly = true;
            this.txtDriverEmail.Required = false;
            this.txtDriverEmail.Size = new System.Drawing.Size(116, 20);
            this.txtDriverEmail.TabIndex = 240;
            this.txtDriverEmail.TabStop = false;
            this.txtDriverEmail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(291, 102);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(32, 13);
            this.lblEmail.TabIndex = 241;
            this.lblEmail.Text = "Email";
            // 
            // TransportRouteSelnoviaEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnEmail1);
            this.Controls.Add(this.txtDriverEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnSMS1);
            this.Controls.Add(this.chkShowAssigned);
            this.Controls.Add(this.chkShowAll);
            this.Controls.Add(this.routeDetailsList);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.lblRouteDetails);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.lblAdditionalInformation);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblDeliveryDate);
            this.Controls.Add(this.dtpDeliveryDate);
            this.Controls.Add(this.txtDriverPhone);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.vehicleQuickSelector);
            this.Controls.Add(this.lblVehicle);
            this.Controls.Add(this.lblRouteInformation);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.pnlColor);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtRefNo);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.lblRefNo);
            this.Controls.Add(this.lblName);
            this.Name = "TransportRouteSelnoviaEditorControl";
            this.Size = new System.Drawing.Size(1039, 558);
            this.ObjectSaved += new System.EventHandler(this.TransportRouteEditorControl_ObjectSaved);
            ((System.ComponentModel.ISupportInitialize)(this.routeDetailsList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
