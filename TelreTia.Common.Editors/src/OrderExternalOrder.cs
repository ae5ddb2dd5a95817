/*
 * Shows the external order linked to an Order in read-only boxes and lets the user pick another
 * one through a quick selector. The selector's SQL criteria and filter columns depend on the
 * current remote-order type and department. Setting Order detaches the selector's change handler,
 * copies the linked order into the boxes, reattaches the handler and then appends criteria to the
 * selector. ExternalOrderChanged writes the new selection back to the Order, refreshes the boxes
 * and raises ObjectChanged. SetWeighingType and SetFilterByVehicle replace the criteria outright
 * and read m_Order, so they need Order set first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.RemoteOrders;

namespace TelreTia.Common.Editors
{
  /// <summary>
  /// Subform for editing External Order object under qualifying conditions. 
  /// Includes controls for all the important ExternalOrder object properties.
  /// </summary>
  public class OrderExternalOrder : UserControl, IUICustomize
  {
    private InputTextBox             txtGroup;
    private Label                    lblGroup;
    private Label                    lblLineNo;
    private InputTextBox             txtOrderNo;
    private InputTextBox             txtLineNo;
    private Label                    lblOrderNo;
    private InputTextBox             txtQuantity;
    private Label                    lblOrder;
    private System.Windows.Forms.ToolStrip tsOrder;
    private System.Windows.Forms.Panel pnlProjects;
    private QuickSelectorControl externalOrderQuickSelector;
    private Label lblQuantity;

    /// <summary>
    /// Dereferenced without null checks by ObjectToControl, ExternalOrderChanged and both filter
    /// setters.
    /// </summary>
    private Order m_Order = null;

    public OrderExternalOrder()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The Order object whose defining property values are edited within this control.
    /// </summary>
    public Order Order
    {
      get { return m_Order; }
      set
      {
        m_Order = value;

        // Remove the event handler for the time copying the data
        externalOrderQuickSelector.SelectedObjectChanged -= new EventHandler(ExternalOrderChanged);
        
        ObjectToControl();

        // Removing before adding keeps exactly one subscription, because removing a handler that
        // is not attached does nothing.
        externalOrderQuickSelector.SelectedObjectChanged -= new EventHandler(ExternalOrderChanged);
        externalOrderQuickSelector.SelectedObjectChanged += new EventHandler(ExternalOrderChanged);

        // Restricts the list to rows whose GroupOrderComments equal the company, with quotes
        // doubled, so O'Brien becomes 'O''Brien'.
        if (EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is RemoteOrderAxaptaWaste)
          externalOrderQuickSelector.Criteria += " AND GroupOrderComments = '" + EscapeSqlValue(((RemoteOrderAxaptaWaste)EDLibrary.CurrentRemoteOrder).WSCompany) + "'";

        // Keystone replaces the designer's filter columns. After the two appends below, the
        // columns are
        // "OrderNo:string,OrderLineNo:string,ClientName:string,ClientProjectRefNo:int". Other
        // types get "GroupOrderNo:string,OrderLineNo:string,ClientName:string".
        if (EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderKeystone || EDLibrary.CurrentRemoteOrder is RemoteOrderKeystoneV2))
          externalOrderQuickSelector.QuickFilterColumns = "OrderNo:string,OrderLineNo:string";

        // Appended on every set, so each assignment of Order adds the clause to whatever criteria
        // the selector already holds.
        externalOrderQuickSelector.Criteria += " AND (CompanyID IS NULL OR CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + ")";
        externalOrderQuickSelector.QuickFilterColumns += ",ClientName:string";

        if (EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderKeystone || EDLibrary.CurrentRemoteOrder is RemoteOrderKeystoneV2))
          externalOrderQuickSelector.QuickFilterColumns += ",ClientProjectRefNo:int";

      }
    }

    /// <summary>
    /// Initializes the user interface of the control after copying the data from the Order to the controls.
    /// </summary>
    private void ObjectToControl()
    {
      // If assigning the selection throws, the order's link is cleared and the message is shown.
      try
      {
        externalOrderQuickSelector.SelectedObject = m_Order.ExternalOrder;
      }
      catch (Exception e)
      {
        m_Order.ExternalOrder = null;
        MessageBox.Show(e.Message, TelreTia.Common.Editors.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      // Group shows GroupOrderNo by default; the Briretro and IFlow branches overwrite it.
      txtGroup.Text    = m_Order.ExternalOrder.GroupOrderNo;

      if (EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderKeystone || EDLibrary.CurrentRemoteOrder is RemoteOrderKeystoneV2))
      {
        txtOrderNo.Text  = m_Order.ExternalOrder.Client.ToString();
        txtLineNo.Text   = m_Order.ExternalOrder.ClientProjectRefNo.ToString() + " - " + m_Order.ExternalOrder.ClientProjectName;
      }
      else if (EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is RemoteOrderBriretro)
      {
        string[] info = m_Order.ExternalOrder.GroupOrderComments.Split(';');

        // Upper bound above 7 means at least nine fields, so index 8 exists. For example,
        // "a;b;c;d;e;F;G;H;I" shows as "F G  H I". With fewer fields Group is left empty.
        txtGroup.Text    = info.GetUpperBound(0) > 7 ? info[5] + " " + info[6] + "  " + info[7] + " " + info[8] : string.Empty;
        txtOrderNo.Text  = m_Order.ExternalOrder.Client.ToString();
        txtLineNo.Text   = m_Order.ExternalOrder.OrderComments;
      }
      else if (EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is RemoteOrderIFlow)
      {
        // IFlow shows OrderNo in both the Group and Order no. boxes.
        txtOrderNo.Text  = txtGroup.Text = m_Order.ExternalOrder.OrderNo;
        txtLineNo.Text   = m_Order.ExternalOrder.LineNo;
      }
      else
      {
        txtOrderNo.Text  = m_Order.ExternalOrder.OrderNo;
        txtLineNo.Text   = m_Order.ExternalOrder.LineNo;
      }

      txtQuantity.Text = m_Order.ExternalOrder.OrderedQuantity.ToString();
    }

    private void ControlToObject()
    {
    }

    /// <summary>
    /// Generates the data updates in the data model according to the control changes.
    /// </summary>
    private void ExternalOrderChanged(object sender, EventArgs e)
    {
      // Detached while handling, so the reassignment of SelectedObject inside ObjectToControl
      // cannot re-enter this handler.
      externalOrderQuickSelector.SelectedObjectChanged -= new EventHandler(ExternalOrderChanged);

      ExternalOrder eo = ((ExternalOrder)externalOrderQuickSelector.SelectedObject);

      // Check if it's an Advanced External Order
      if (BOLibrary.ExternalOrdersAdvanced && eo != null && eo.RecordType == "1")
      {
        // With advanced external orders enabled, a record of type "1" is rejected: the link is
        // cleared and a warning shown. Any other selection, null included, is stored.
        m_Order.ExternalOrder = null;

        // Invalid Input
        MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.InvalidInput, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      else
        m_Order.ExternalOrder = eo;

      ObjectToControl();

      // Raised with null args after the refresh, also when the selection was rejected.
      if (ObjectChanged != null)
        ObjectChanged(this, null);

      externalOrderQuickSelector.SelectedObjectChanged -= new EventHandler(ExternalOrderChanged);
      externalOrderQuickSelector.SelectedObjectChanged += new EventHandler(ExternalOrderChanged);
    }

    /// <summary>
    /// Tells about a happened object modification.
    /// </summary>
    public event EventHandler           ObjectChanged;

    #region IUICustomize Members

    /// <summary>
    /// Used for exchanging UI termin status messages.
    /// </summary>
    public event MessageEventHandler    ShowMessage;

    /// <summary>
    /// Sets language for a form. Also sets language in all user's controls contained by the form.
    /// </summary>
    public void UpdateLanguage()
    {
      // Uses the control's own Text when it is non-empty, otherwise the ExternalOrder resource;
      // both nested branches come down to that.
      lblOrder.Text    = string.IsNullOrEmpty(this.Text) ? string.IsNullOrEmpty(this.Text) ? TelreTia.Common.Editors.Properties.Resources.ExternalOrder : this.Text : this.Text;
      lblGroup.Text    = TelreTia.Common.Editors.Properties.Resources.Group;

      // Mirrors the branches in ObjectToControl, except IFlow, which falls through to the Order
      // no. and Line no. labels.
      if (EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderKeystone || EDLibrary.CurrentRemoteOrder is RemoteOrderKeystoneV2))
      {
        lblGroup.Text   = TelreTia.Common.Editors.Properties.Resources.Info;
        lblOrderNo.Text = TelreTia.Common.Editors.Properties.Resources.Customer;
        lblLineNo.Text  = TelreTia.Common.Editors.Properties.Resources.Project;
      }
      else if (EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is RemoteOrderBriretro)
      {
        lblGroup.Text   = TelreTia.Common.Editors.Properties.Resources.Info;
        lblOrderNo.Text = TelreTia.Common.Editors.Properties.Resources.EndCustomer;
        lblLineNo.Text  = TelreTia.Common.Editors.Properties.Resources.Workplace;
      }
      else
      {
        lblOrderNo.Text = TelreTia.Common.Editors.Properties.Resources.OrderNo;
        lblLineNo.Text  = TelreTia.Common.Editors.Properties.Resources.LineNo;
      }

      lblQuantity.Text = TelreTia.Common.Editors.Properties.Resources.Ordered;
    }
    /// <summary>
    /// Sets metric units in all controls contained by form.
    /// </summary>
    public void UpdateMU()
    {
    }

    /// <summary>
    /// Apply object pricing to all the prices displayed in a form.
    /// </summary>
    public void UpdatePrices()
    {

    }
    /// <summary>
    /// Checks and sets if control is accessible to user.
    /// </summary>
    public void UpdateSecurity()
    {
    }

    #endregion

    /// <summary>
    /// Extra clause built by SetWeighingType. It is only reassigned for Brise, so for other types
    /// it keeps its last value.
    /// </summary>
    private string m_ExternalOrderCriteria = string.Empty;

    /// <summary>
    /// Doubles single quotes so the value fits inside a quoted SQL literal; null yields an empty
    /// string.
    /// </summary>
    private static string EscapeSqlValue(string value)
    {
      return value == null ? string.Empty : value.Replace("'", "''");
    }

    /// <summary>
    /// Only the selector is toggled, because the text boxes are always read-only.
    /// </summary>
    internal void DisableInputControls(bool disabled)
    {
      externalOrderQuickSelector.Enabled = !disabled;
    }

    internal void SetWeighingType()
    {
      // A new project type adds no clause. Otherwise, RefNo 12 would give " AND GroupOrderComments
      // = '12'".
      if (EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is RemoteOrderBrise)
        m_ExternalOrderCriteria = m_Order.ProjectType.IsNew ? string.Empty : " AND GroupOrderComments = '" + EscapeSqlValue(m_Order.ProjectType.RefNo.ToString()) + "'";

      // Replaces all criteria, dropping the designer's AllowMultipleUse alternative and the
      // clauses the Order setter appended.
      externalOrderQuickSelector.Criteria = "RecordDeleted = 0 AND Processed < 2 AND RecordStatus = 'N' AND RecordInfo = '1'" + m_ExternalOrderCriteria;
    }

    internal void SetFilterByVehicle()
    {
      // Allows Processed up to 2 and requires ExternalData to be null or equal to the department's
      // Remarks; the cast lets that column be compared as text. For a registered vehicle, spaces
      // are stripped from both sides, so "AB 123" matches any VehicleRegNo containing "AB123".
      externalOrderQuickSelector.Criteria = "RecordDeleted = 0 AND Processed < 3 AND RecordInfo = '1' AND (ExternalData IS NULL OR cast(ExternalData as nvarchar(255)) = '" + EscapeSqlValue(BOLibrary.CurrentDepartment.Remarks) + "')" + 
        (m_Order.Vehicle.IsNew ? string.Empty : " AND (VehicleRegNo IS NULL OR replace(VehicleRegNo, ' ', '') like '%" + EscapeSqlValue(m_Order.VehicleRegNo.Replace(" ", "")) + "%')");
    }

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Disposes the designer container only when called from Dispose, not from the finalizer.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Every control sits in a panel docked to fill the control. The text boxes are read-only and
    /// out of the tab order, which leaves the selector as the only input. Its criteria and filter
    /// columns set here are the defaults the Order setter appends to.
    /// </summary>
    private void InitializeComponent()
    {
        this.txtGroup = new TelreTia.Common.UIControls.InputTextBox();
        this.lblGroup = new System.Windows.Forms.Label();
        this.lblLineNo = new System.Windows.Forms.Label();
        this.txtOrderNo = new TelreTia.Common.UIControls.InputTextBox();
        this.txtLineNo = new TelreTia.Common.UIControls.InputTextBox();
        this.lblOrderNo = new System.Windows.Forms.Label();
        this.txtQuantity = new TelreTia.Common.UIControls.InputTextBox();
        this.lblOrder = new System.Windows.Forms.Label();
        this.tsOrder = new System.Windows.Forms.ToolStrip();
        this.pnlProjects = new System.Windows.Forms.Panel();
        this.externalOrderQuickSelector = new QuickSelectorControl();
        this.lblQuantity = new System.Windows.Forms.Label();
        this.pnlProjects.SuspendLayout();
        this.SuspendLayout();
        // 
        // txtGroup
        // 
        this.txtGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.txtGroup.BackColor = System.Drawing.SystemColors.Window;
        this.txtGroup.DisplayMask = null;
        this.txtGroup.ErrorIconOnLeft = false;
        this.txtGroup.Location = new System.Drawing.Point(93, 28);
        this.txtGroup.MaskColor = System.Drawing.Color.Yellow;
        this.txtGroup.Masked = TelreTia.Common.UIControls.Mask.None;
        this.txtGroup.MaskedDecimalDigits = 0;
        this.txtGroup.Name = "txtGroup";
        this.txtGroup.ReadOnly = true;
        this.txtGroup.Required = false;
        this.txtGroup.Size = new System.Drawing.Size(130, 20);
        this.txtGroup.TabIndex = 1;
        this.txtGroup.TabStop = false;
        // 
        // lblGroup
        // 
        this.lblGroup.AutoSize = true;
        this.lblGroup.Location = new System.Drawing.Point(5, 31);
        this.lblGroup.Name = "lblGroup";
        this.lblGroup.Size = new System.Drawing.Size(36, 13);
        this.lblGroup.TabIndex = 86;
        this.lblGroup.Text = "Group";
        // 
        // lblLineNo
        // 
        this.lblLineNo.AutoSize = true;
        this.lblLineNo.Location = new System.Drawing.Point(5, 77);
        this.lblLineNo.Name = "lblLineNo";
        this.lblLineNo.Size = new System.Drawing.Size(45, 13);
        this.lblLineNo.TabIndex = 126;
        this.lblLineNo.Text = "Line no.";
        // 
        // txtOrderNo
        // 
        this.txtOrderNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.txtOrderNo.BackColor = System.Drawing.SystemColors.Window;
        this.txtOrderNo.DisplayMask = null;
        this.txtOrderNo.ErrorIconOnLeft = false;
        this.txtOrderNo.Location = new System.Drawing.Point(93, 51);
        this.txtOrderNo.MaskColor = System.Drawing.Color.Yellow;
        this.txtOrderNo.Masked = TelreTia.Common.UIControls.Mask.None;
        this.txtOrderNo.MaskedDecimalDigits = 0;
        this.txtOrderNo.Name = "txtOrderNo";
        this.txtOrderNo.ReadOnly = true;
        this.txtOrderNo.Required = false;
        this.txtOrderNo.Size = new System.Drawing.Size(130, 20);
        this.txtOrderNo.TabIndex = 2;
        this.txtOrderNo.TabStop = false;
        // 
        // txtLineNo
        // 
        this.txtLineNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.txtLineNo.BackColor = System.Drawing.SystemColors.Window;
        this.txtLineNo.DisplayMask = null;
        this.txtLineNo.ErrorIconOnLeft = false;
        this.txtLineNo.Location = new System.Drawing.Point(93, 74);
        this.txtLineNo.MaskColor = System.Drawing.Color.Yellow;
        this.txtLineNo.Masked = TelreTia.Common.UIControls.Mask.None;
        this.txtLineNo.MaskedDecimalDigits = 0;
        this.txtLineNo.Name = "txtLineNo";
        this.txtLineNo.ReadOnly = true;
        this.txtLineNo.Required = false;
        this.txtLineNo.Size = new System.Drawing.Size(130, 20);
        this.txtLineNo.TabIndex = 3;
        this.txtLineNo.TabStop = false;
        // 
        // lblOrderNo
        // 
        this.lblOrderNo.AutoSize = true;
        this.lblOrderNo.Location = new System.Drawing.Point(5, 54);
        this.lblOrderNo.Name = "lblOrderNo";
        this.lblOrderNo.Size = new System.Drawing.Size(51, 13);
        this.lblOrderNo.TabIndex = 125;
        this.lblOrderNo.Text = "Order no.";
        // 
        // txtQuantity
        // 
        this.txtQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.txtQuantity.BackColor = System.Drawing.SystemColors.Window;
        this.txtQuantity.DisplayMask = null;
        this.txtQuantity.ErrorIconOnLeft = false;
        this.txtQuantity.Location = new System.Drawing.Point(93, 97);
        this.txtQuantity.MaskColor = System.Drawing.Color.Yellow;
        this.txtQuantity.Masked = TelreTia.Common.UIControls.Mask.Decimal;
        this.txtQuantity.MaskedDecimalDigits = 2;
        this.txtQuantity.Name = "txtQuantity";
        this.txtQuantity.ReadOnly = true;
        this.txtQuantity.Required = false;
        this.txtQuantity.Size = new System.Drawing.Size(130, 20);
        this.txtQuantity.TabIndex = 1;
        this.txtQuantity.TabStop = false;
        this.txtQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // lblOrder
        // 
        this.lblOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.lblOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblOrder.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.lblOrder.Location = new System.Drawing.Point(0, 0);
        this.lblOrder.Name = "lblOrder";
        this.lblOrder.Size = new System.Drawing.Size(120, 24);
        this.lblOrder.TabIndex = 1;
        this.lblOrder.Text = "Order";
        this.lblOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // tsOrder
        // 
        this.tsOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.tsOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.tsOrder.Location = new System.Drawing.Point(0, 0);
        this.tsOrder.Name = "tsOrder";
        this.tsOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.tsOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.tsOrder.Size = new System.Drawing.Size(239, 25);
        this.tsOrder.TabIndex = 129;
        this.tsOrder.Text = "toolStrip1";
        // 
        // pnlProjects
        // 
        this.pnlProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlProjects.Controls.Add(this.externalOrderQuickSelector);
        this.pnlProjects.Controls.Add(this.lblOrder);
        this.pnlProjects.Controls.Add(this.tsOrder);
        this.pnlProjects.Controls.Add(this.lblQuantity);
        this.pnlProjects.Controls.Add(this.txtQuantity);
        this.pnlProjects.Controls.Add(this.txtGroup);
        this.pnlProjects.Controls.Add(this.lblGroup);
        this.pnlProjects.Controls.Add(this.lblLineNo);
        this.pnlProjects.Controls.Add(this.txtOrderNo);
        this.pnlProjects.Controls.Add(this.txtLineNo);
        this.pnlProjects.Controls.Add(this.lblOrderNo);
        this.pnlProjects.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlProjects.Location = new System.Drawing.Point(0, 0);
        this.pnlProjects.Margin = new System.Windows.Forms.Padding(1);
        this.pnlProjects.Name = "pnlProjects";
        this.pnlProjects.Size = new System.Drawing.Size(241, 128);
        this.pnlProjects.TabIndex = 5;
        // 
        // externalOrderQuickSelector
        // 
        this.externalOrderQuickSelector.AutoShowSelector = true;
        this.externalOrderQuickSelector.BackColor = System.Drawing.SystemColors.Info;
        this.externalOrderQuickSelector.Criteria = "RecordDeleted = 0 AND ((Processed < 2 AND RecordStatus = \'N\') OR AllowMultipleUse" +
            " = 1) AND RecordInfo = \'1\'";
        this.externalOrderQuickSelector.DisplayMask = null;
        this.externalOrderQuickSelector.ErrorIconOnLeft = true;
        this.externalOrderQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.externalOrderQuickSelector.Location = new System.Drawing.Point(93, 1);
        this.externalOrderQuickSelector.MaskColor = System.Drawing.Color.Yellow;
        this.externalOrderQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
        this.externalOrderQuickSelector.MaskedDecimalDigits = 0;
        this.externalOrderQuickSelector.Name = "externalOrderQuickSelector";
        this.externalOrderQuickSelector.ObjectType = Editors.ExternalOrders;
        this.externalOrderQuickSelector.ParentObject = null;
        this.externalOrderQuickSelector.QuickFilterColumns = "GroupOrderNo:string,OrderLineNo:string";
        this.externalOrderQuickSelector.Required = false;
        this.externalOrderQuickSelector.SelectedObject = null;
        this.externalOrderQuickSelector.SelectedObjects = null;
        this.externalOrderQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
        this.externalOrderQuickSelector.ShowOnlyRefNo = false;
        this.externalOrderQuickSelector.Size = new System.Drawing.Size(93, 22);
        this.externalOrderQuickSelector.TabIndex = 0;
        this.externalOrderQuickSelector.TextColumn = null;
        // 
        // lblQuantity
        // 
        this.lblQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.lblQuantity.AutoSize = true;
        this.lblQuantity.Location = new System.Drawing.Point(5, 99);
        this.lblQuantity.Name = "lblQuantity";
        this.lblQuantity.Size = new System.Drawing.Size(46, 13);
        this.lblQuantity.TabIndex = 128;
        this.lblQuantity.Text = "Quantity";
        // 
        // OrderExternalOrder
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlProjects);
        this.Name = "OrderExternalOrder";
        this.Size = new System.Drawing.Size(241, 128);
        this.pnlProjects.ResumeLayout(false);
        this.pnlProjects.PerformLayout();
        this.ResumeLayout(false);
    }
  }
}
