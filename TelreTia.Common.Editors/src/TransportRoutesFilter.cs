/*
 * Builds an SQL WHERE fragment for transport routes from a client, a vehicle, an order-number text
 * and an optional route-date range, shown as a filter panel on top of DefaultFilter. Both
 * constructors run Init, which builds the controls, records the designed size, scopes the two
 * quick selectors to the current company and resets every input through ClearFilter. Filter reads
 * the controls afresh on each get, so callers see edits without any refresh call. The date
 * checkbox both enables the pickers and decides whether a date condition is added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
  public class TransportRoutesFilter : DefaultFilter
  {
    private System.Windows.Forms.CheckBox chkRouteDate;
    /// <summary>
    /// The end picker is inclusive for the user; Filter turns it into an exclusive bound by adding
    /// one day.
    /// </summary>
    private System.Windows.Forms.DateTimePicker dtpDeliveryDateEnd;
    private System.Windows.Forms.DateTimePicker dtpDeliveryDateStart;
    private System.Windows.Forms.Label lblOrder;
    private TelreTia.Common.UIControls.InputTextBox txtOrderNo;
    private QuickSelectorControl vehicleQuickSelector;
    private System.Windows.Forms.Label lblVehicle1;
    private QuickSelectorControl clientQuickSelector;
    private System.Windows.Forms.Label lblClient;
    private System.ComponentModel.IContainer components = null;

    public TransportRoutesFilter()
    {  
      Init();
    }

    /// <summary>
    /// Passes parentObject on to DefaultFilter before Init builds the controls.
    /// </summary>
    public TransportRoutesFilter(TelreTia.Common.DBEngine.PersistentObject parentObject) : base(parentObject)
    {
      Init();
    }

    private void Init()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      // Captured after InitializeComponent, so OriginalSize reports the designed size.
      m_originalSize = this.Size;

      // Both selectors list only objects of the current company.
      clientQuickSelector.ParentObject = vehicleQuickSelector.ParentObject = TelreTia.Common.BusinessObjects.BOLibrary.CurrentCompany;
      // Set after InitializeComponent, which assigns an empty Criteria and a null ParentObject
      // that would otherwise overwrite these values.
      vehicleQuickSelector.Criteria = "Istrailer = 0";
      // Gives the pickers the current month instead of the fixed values the designer assigns.
      ClearFilter();
    }

    public override string Filter
    {
      get
      {
        System.Text.StringBuilder sbWhereClause = new System.Text.StringBuilder();

        // A route matches if any of its detail lines belongs to an order of this client.
        if (clientQuickSelector.SelectedObject != null)
          sbWhereClause.Append("EXISTS (SELECT * FROM TransportRouteDetails WHERE TransportRouteID = TransportRoutes.ID AND ExternalOrderID IN (SELECT ID FROM ExternalOrders WHERE ClientID = " + (clientQuickSelector.SelectedObject as TelreTia.Common.DBEngine.PersistentObject).ID.ToString() + "))");

        // Each later condition gets an AND prefix only when text already precedes it, so a client
        // plus a vehicle reads EXISTS (...) AND VehicleID = n.
        if (vehicleQuickSelector.SelectedObject != null)
          sbWhereClause.Append((sbWhereClause.Length > 0 ? " AND " : string.Empty) + "VehicleID = " + (vehicleQuickSelector.SelectedObject as TelreTia.Common.DBEngine.PersistentObject).ID.ToString());

        // Quotes are doubled to stay inside the literal; % and _ typed by the user still act as
        // LIKE wildcards.
        if (!string.IsNullOrEmpty(txtOrderNo.Text))
          sbWhereClause.Append((sbWhereClause.Length > 0 ? " AND " : string.Empty) + "EXISTS (SELECT * FROM TransportRouteDetails WHERE TransportRouteID = TransportRoutes.ID AND ExternalOrderID IN (SELECT ID FROM ExternalOrders WHERE OrderNo like '%" + txtOrderNo.Text.Replace("'", "''") + "%'))");

        // The end date is moved one day forward, so routes timed later on the end day still match;
        // an end of the 31st becomes the 1st of the next month.
        if (chkRouteDate.Checked)
          sbWhereClause.Append((sbWhereClause.Length > 0 ? " AND " : string.Empty) + "RouteDate >= '" +
            dtpDeliveryDateStart.Value.ToString("yyyy-MM-dd") + "' AND RouteDate < '" + dtpDeliveryDateEnd.Value.AddDays(1).ToString("yyyy-MM-dd") + "'");

        // No condition gives null; otherwise parentheses keep the joined ANDs grouped inside a
        // larger condition.
        return sbWhereClause.Length == 0 ? null : "(" + sbWhereClause.ToString() + ")";
      }
    }

    public override System.Drawing.Size OriginalSize
    {
      get
      {
        // Returns the size recorded in Init, not the current Size, so resizing the panel does not
        // change it.
        return m_originalSize;
      }
    }

    public override void ClearFilter()
    {
      // DefaultFilter clears its own inputs before the route-specific ones are reset.
      base.ClearFilter();

      clientQuickSelector.SelectedObject = null;
      vehicleQuickSelector.SelectedObject = null;
      txtOrderNo.Clear();
      // Start is midnight on the first day of the current month.
      dtpDeliveryDateStart.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
      // First of next month minus one day gives the month's last day: 28, 29, 30 or 31.
      dtpDeliveryDateEnd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddDays(-1);
      // CheckedChanged fires only when the value changes, so the pickers are disabled here too in
      // case the box was already unchecked.
      dtpDeliveryDateStart.Enabled = dtpDeliveryDateEnd.Enabled = false;
      // With the box unchecked, Filter leaves out the date condition even though the pickers keep
      // this month's range.
      chkRouteDate.Checked = false;
    }

    private void FilterDataChanged(object sender, EventArgs e)
    {
      // Forwards an input change to OnFilterChanged with this panel as sender.
      OnFilterChanged(this, new EventArgs());
    }

    public override void UpdateLanguage()
    {
      // Replaces the designer's fixed label texts with the current language's resource strings.
      this.lblClient.Text = TelreTia.Common.Editors.Properties.Resources.Client;
      this.lblVehicle1.Text = TelreTia.Common.Editors.Properties.Resources.Vehicle;
      this.lblOrder.Text = TelreTia.Common.Editors.Properties.Resources.ExternalOrder;
      this.chkRouteDate.Text = TelreTia.Common.Editors.Properties.Resources.Date;

      base.UpdateLanguage();
    }

    private void chkDeliveryDate_CheckedChanged(object sender, EventArgs e)
    {
      // Keeps the pickers editable only while the date condition is on.
      dtpDeliveryDateStart.Enabled = dtpDeliveryDateEnd.Enabled = chkRouteDate.Checked;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components stays null in the shown code, hence the check; child controls are disposed by
      // the base Dispose.
      if (disposing && components != null)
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
    private void InitializeComponent() {
      this.chkRouteDate = new System.Windows.Forms.CheckBox();
      this.dtpDeliveryDateEnd = new System.Windows.Forms.DateTimePicker();
      this.dtpDeliveryDateStart = new System.Windows.Forms.DateTimePicker();
      this.lblOrder = new System.Windows.Forms.Label();
      this.txtOrderNo = new TelreTia.Common.UIControls.InputTextBox();
      this.vehicleQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
      this.lblVehicle1 = new System.Windows.Forms.Label();
      this.clientQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
      this.lblClient = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // chkRouteDate
      // 
      this.chkRouteDate.AutoSize = true;
      this.chkRouteDate.Location = new System.Drawing.Point(386, 5);
      this.chkRouteDate.Name = "chkRouteDate";
      this.chkRouteDate.Size = new System.Drawing.Size(79, 17);
      this.chkRouteDate.TabIndex = 214;
      this.chkRouteDate.Text = "Route date";
      this.chkRouteDate.UseVisualStyleBackColor = true;
      this.chkRouteDate.CheckedChanged += new System.EventHandler(this.chkDeliveryDate_CheckedChanged);
      // 
      // dtpDeliveryDateEnd
      // 
      this.dtpDeliveryDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dtpDeliveryDateEnd.Location = new System.Drawing.Point(601, 3);
      this.dtpDeliveryDateEnd.Name = "dtpDeliveryDateEnd";
      this.dtpDeliveryDateEnd.Size = new System.Drawing.Size(99, 20);
      this.dtpDeliveryDateEnd.TabIndex = 213;
      this.dtpDeliveryDateEnd.TabStop = false;
      this.dtpDeliveryDateEnd.Value = new System.DateTime(2006, 12, 12, 0, 0, 0, 0);
      // 
      // dtpDeliveryDateStart
      // 
      this.dtpDeliveryDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dtpDeliveryDateStart.Location = new System.Drawing.Point(496, 3);
      this.dtpDeliveryDateStart.Name = "dtpDeliveryDateStart";
      this.dtpDeliveryDateStart.Size = new System.Drawing.Size(99, 20);
      this.dtpDeliveryDateStart.TabIndex = 211;
      this.dtpDeliveryDateStart.TabStop = false;
      this.dtpDeliveryDateStart.Value = new System.DateTime(2006, 12, 12, 0, 0, 0, 0);
      // 
      // lblOrder
      // 
      this.lblOrder.AutoSize = true;
      this.lblOrder.Location = new System.Drawing.Point(121, 6);
      this.lblOrder.Name = "lblOrder";
      this.lblOrder.Size = new System.Drawing.Size(33, 13);
      this.lblOrder.TabIndex = 209;
      this.lblOrder.Text = "Order";
      // 
      // txtOrderNo
      // 
      this.txtOrderNo.BackColor = System.Drawing.SystemColors.Window;
      this.txtOrderNo.DisplayMask = null;
      this.txtOrderNo.ErrorIconOnLeft = false;
      this.txtOrderNo.Location = new System.Drawing.Point(208, 3);
      this.txtOrderNo.MaskColor = System.Drawing.Color.Yellow;
      this.txtOrderNo.Masked = TelreTia.Common.UIControls.Mask.None;
      this.txtOrderNo.MaskedDecimalDigits = 0;
      this.txtOrderNo.Name = "txtOrderNo";
      this.txtOrderNo.Required = false;
      this.txtOrderNo.Size = new System.Drawing.Size(119, 20);
      this.txtOrderNo.TabIndex = 208;
      // 
      // vehicleQuickSelector
      // 
      this.vehicleQuickSelector.AutoShowSelector = true;
      this.vehicleQuickSelector.BackColor = System.Drawing.SystemColors.Info;
      this.vehicleQuickSelector.Criteria = "";
      this.vehicleQuickSelector.DisplayMask = null;
      this.vehicleQuickSelector.ErrorIconOnLeft = true;
      this.vehicleQuickSelector.KeyPressDisabled = false;
      this.vehicleQuickSelector.Location = new System.Drawing.Point(208, 26);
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
      this.vehicleQuickSelector.Size = new System.Drawing.Size(119, 20);
      this.vehicleQuickSelector.TabIndex = 204;
      this.vehicleQuickSelector.TextColumn = null;
      // 
      // lblVehicle1
      // 
      this.lblVehicle1.AutoSize = true;
      this.lblVehicle1.Location = new System.Drawing.Point(121, 29);
      this.lblVehicle1.Name = "lblVehicle1";
      this.lblVehicle1.Size = new System.Drawing.Size(42, 13);
      this.lblVehicle1.TabIndex = 205;
      this.lblVehicle1.Text = "Vehicle";
      // 
      // clientQuickSelector
      // 
      this.clientQuickSelector.AutoShowSelector = true;
      this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
      this.clientQuickSelector.Criteria = "";
      this.clientQuickSelector.DisplayMask = null;
      this.clientQuickSelector.ErrorIconOnLeft = true;
      this.clientQuickSelector.KeyPressDisabled = false;
      this.clientQuickSelector.Location = new System.Drawing.Point(496, 26);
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
      this.clientQuickSelector.Size = new System.Drawing.Size(204, 20);
      this.clientQuickSelector.TabIndex = 202;
      this.clientQuickSelector.TextColumn = null;
      // 
      // lblClient
      // 
      this.lblClient.AutoSize = true;
      this.lblClient.Location = new System.Drawing.Point(383, 29);
      this.lblClient.Name = "lblClient";
      this.lblClient.Size = new System.Drawing.Size(33, 13);
      this.lblClient.TabIndex = 203;
      this.lblClient.Text = "Client";
      // 
      // TransportRoutesFilter
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.chkRouteDate);
      this.Controls.Add(this.dtpDeliveryDateEnd);
      this.Controls.Add(this.dtpDeliveryDateStart);
      this.Controls.Add(this.lblOrder);
      this.Controls.Add(this.txtOrderNo);
      this.Controls.Add(this.vehicleQuickSelector);
      this.Controls.Add(this.lblVehicle1);
      this.Controls.Add(this.clientQuickSelector);
      this.Controls.Add(this.lblClient);
      this.Name = "TransportRoutesFilter";
      this.Size = new System.Drawing.Size(750, 56);
      this.Controls.SetChildIndex(this.chkShowDeleted, 0);
      this.Controls.SetChildIndex(this.lblClient, 0);
      this.Controls.SetChildIndex(this.clientQuickSelector, 0);
      this.Controls.SetChildIndex(this.lblVehicle1, 0);
      this.Controls.SetChildIndex(this.vehicleQuickSelector, 0);
      this.Controls.SetChildIndex(this.txtOrderNo, 0);
      this.Controls.SetChildIndex(this.lblOrder, 0);
      this.Controls.SetChildIndex(this.dtpDeliveryDateStart, 0);
      this.Controls.SetChildIndex(this.dtpDeliveryDateEnd, 0);
      this.Controls.SetChildIndex(this.chkRouteDate, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
		#endregion
  }
}
