/*
 * Provides two WinForms editors: one for a single transport route detail (client, ordered
 * quantity, order number) and one for a transport route (ref no, name, remarks, colour) with a
 * list of its details underneath. Both follow the same cycle. ObjectToControl fills the inputs
 * from the business object. Every input change calls ObjectChanged, which copies all inputs back
 * through ControlToObject and adds a trailing asterisk to the parent form's title. That write-back
 * only happens once IsLoaded is set, so change events raised while the constructor builds the
 * controls do not touch the object.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Updater;

namespace TelreTia.Common.Editors
{
	public class TransportRouteDetEditorControl : TelreTia.Common.Editors.EditorControl
	{	        
		/// <summary>
		/// The detail being edited. It is cast from the constructor argument, so passing any other
		/// type throws InvalidCastException.
		/// </summary>
		private TransportRouteDetail m_TransportRouteDetail;
		private System.Windows.Forms.TabControl tab;
		private System.Windows.Forms.TabPage tpGeneral;
		private System.Windows.Forms.Label lblClient;
		private System.Windows.Forms.Label lblQuantity;
		private QuickSelectorControl clientQuickSelector;
		private InputTextBox txtOrderedQuantity;
		private System.Windows.Forms.Label lblOrder;
		private InputTextBox txtOrder;

		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		public TransportRouteDetEditorControl(object TransportRouteDetail) : base(TransportRouteDetail)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
			m_TransportRouteDetail = (TransportRouteDetail)TransportRouteDetail;

            
			// From here on, ObjectChanged acts on control events.
			IsLoaded = true;
		}

		public TransportRouteDetEditorControl(object TransportRouteDetail, object parent) : this(TransportRouteDetail) 
		{ 
			// Only a new detail is attached to the route passed in as parent; an existing detail
			// keeps its route.
			if (m_TransportRouteDetail.IsNew) m_TransportRouteDetail.TransportRoute = (TransportRoute)parent;
			IsLoaded = true;
		}

		public override void ObjectToControl()
		{	
			clientQuickSelector.SelectedObject = m_TransportRouteDetail.Client;
			txtOrderedQuantity.Text = m_TransportRouteDetail.Ordered.ToString();
			txtOrder.Text = m_TransportRouteDetail.Order.ToString();
		}

		public override void ControlToObject()
		{			
			// Text that EDLibrary.IsNumeric rejects is stored as zero rather than parsed, so
			// clearing a box gives 0 instead of an exception.
			m_TransportRouteDetail.Ordered = EDLibrary.IsNumeric(txtOrderedQuantity.Text) ? decimal.Parse(txtOrderedQuantity.Text) : decimal.Zero;
			m_TransportRouteDetail.Order = EDLibrary.IsNumeric(txtOrder.Text) ? int.Parse(txtOrder.Text) : 0;
		}		
		
		/// <summary>
		/// Shared handler for every input's change event. TrimEnd followed by appending keeps
		/// exactly one asterisk on the title, so "Route" becomes "Route*" and "Route*" stays
		/// "Route*".
		/// </summary>
		private void ObjectChanged(object sender, System.EventArgs e)
		{			
			if (IsLoaded)
			{
				ControlToObject();
				if (this.ParentForm != null) this.ParentForm.Text = this.ParentForm.Text.TrimEnd('*') + "*";
			}			
		}

		private void ClientChanged(object sender, System.EventArgs e)
		{			
            // The client is written here because ControlToObject does not copy it. This assignment
            // happens even before IsLoaded is set; only the write-back and title mark are guarded.
            m_TransportRouteDetail.Client = (Client)clientQuickSelector.SelectedObject;          
			ObjectChanged(null, null);			
		}
				
		public override void UpdateLanguage()
		{	
			tpGeneral.Text = TelreTia.Common.Editors.Properties.Resources.General;

			lblClient.Text = TelreTia.Common.Editors.Properties.Resources.Customer;
			lblQuantity.Text = TelreTia.Common.Editors.Properties.Resources.Ordered;
			lblOrder.Text = TelreTia.Common.Editors.Properties.Resources.OrderNo;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tab = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.lblQuantity = new System.Windows.Forms.Label();
			this.txtOrderedQuantity = new InputTextBox();
			this.clientQuickSelector = new QuickSelectorControl();
            this.lblClient = new System.Windows.Forms.Label();
			this.lblOrder = new System.Windows.Forms.Label();
			this.txtOrder = new InputTextBox();
			this.tab.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.SuspendLayout();

			// 
			// tab
			// 
			this.tab.Controls.Add(this.tpGeneral);
			this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tab.Location = new System.Drawing.Point(0, 0);
			this.tab.Name = "tab";
			this.tab.SelectedIndex = 0;
			this.tab.Size = new System.Drawing.Size(347, 103);
			this.tab.TabIndex = 0;
			this.tab.TabStop = false;
			//
			// tpGeneral
			//
			this.tpGeneral.Controls.Add(this.lblOrder);
			this.tpGeneral.Controls.Add(this.txtOrder);
			this.tpGeneral.Controls.Add(this.lblQuantity);
			this.tpGeneral.Controls.Add(this.txtOrderedQuantity);
			this.tpGeneral.Controls.Add(this.clientQuickSelector);
			this.tpGeneral.Controls.Add(this.lblClient);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneral.Size = new System.Drawing.Size(339, 77);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			// 
			// lblQuantity
			// 
			this.lblQuantity.AutoSize = true;
			this.lblQuantity.Location = new System.Drawing.Point(6, 55);
			this.lblQuantity.Name = "lblQuantity";
			this.lblQuantity.Size = new System.Drawing.Size(46, 13);
			this.lblQuantity.TabIndex = 2;
			this.lblQuantity.Text = "Quantity";
			// 
			// txtOrderedQuantity
			// 
			this.txtOrderedQuantity.BackColor = System.Drawing.SystemColors.Window;
			this.txtOrderedQuantity.DisplayMask = null;
			this.txtOrderedQuantity.ErrorIconOnLeft = false;
			this.txtOrderedQuantity.Location = new System.Drawing.Point(95, 52);
			this.txtOrderedQuantity.MaskColor = System.Drawing.Color.Yellow;
            this.txtOrderedQuantity.Masked = TelreTia.Common.UIControls.Mask.MaskedFloat;
			this.txtOrderedQuantity.MaskedDecimalDigits = 0;
			this.txtOrderedQuantity.Name = "txtOrderedQuantity";
			this.txtOrderedQuantity.Required = false;
			this.txtOrderedQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtOrderedQuantity.Size = new System.Drawing.Size(94, 20);
			this.txtOrderedQuantity.TabIndex = 2;
			this.txtOrderedQuantity.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// clientQuickSelector
			// 
			this.clientQuickSelector.AutoShowSelector = true;
			this.clientQuickSelector.BackColor = SystemColors.Info;
			this.clientQuickSelector.Criteria = "Status IN (1, 3, 5, 7)";
			this.clientQuickSelector.DisplayMask = null;
			this.clientQuickSelector.ErrorIconOnLeft = false;
			this.clientQuickSelector.Location = new System.Drawing.Point(95, 6);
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
			this.clientQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
			this.clientQuickSelector.ShowOnlyRefNo = false;
			this.clientQuickSelector.Size = new System.Drawing.Size(224, 20);
			this.clientQuickSelector.TabIndex = 0;
			this.clientQuickSelector.TextColumn = null;
			this.clientQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ClientChanged);
			// 
			// lblClient
			// 
			this.lblClient.AutoSize = true;
			this.lblClient.Location = new System.Drawing.Point(6, 9);
			this.lblClient.Name = "lblClient";
			this.lblClient.Size = new System.Drawing.Size(33, 13);
			this.lblClient.TabIndex = 0;
			this.lblClient.Text = "Client";
			// 
			// lblOrder
			// 
			this.lblOrder.AutoSize = true;
			this.lblOrder.Location = new System.Drawing.Point(6, 32);
			this.lblOrder.Name = "lblOrder";
			this.lblOrder.Size = new System.Drawing.Size(33, 13);
			this.lblOrder.TabIndex = 4;
			this.lblOrder.Text = "Order";
			// 
			// txtOrder
			// 
			this.txtOrder.BackColor = System.Drawing.SystemColors.Window;
			this.txtOrder.DisplayMask = null;
			this.txtOrder.ErrorIconOnLeft = false;
			this.txtOrder.Location = new System.Drawing.Point(95, 29);
			this.txtOrder.MaskColor = System.Drawing.Color.Yellow;
            this.txtOrder.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtOrder.MaskedDecimalDigits = 0;
			this.txtOrder.Name = "txtOrder";
			this.txtOrder.Required = false;
			this.txtOrder.Size = new System.Drawing.Size(94, 20);
			this.txtOrder.TabIndex = 1;
			this.txtOrder.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// TransportRouteDetEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tab);
			this.Name = "TransportRouteDetEditorControl";
			this.Size = new System.Drawing.Size(347, 103);
			this.tab.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}

	public class TransportRouteEditorControl : TelreTia.Common.Editors.EditorControl
	{				
		private TransportRoute m_TransportRoute;
        private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tpGeneral;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.Panel pnlColor;
		private InputTextBox txtRemarks;
		private InputTextBox txtName;
		private InputTextBox txtRefNo;
		private System.Windows.Forms.Label lblRemarks;
		private System.Windows.Forms.Label lblRefNo;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tpDetails;
		private TelreTia.Common.Editors.SelectorControl routeDetailsSelector;
		private System.ComponentModel.IContainer components = null;
		private ImageList imageList2;

		public TransportRouteEditorControl(object transportRoute) : base(transportRoute)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			m_TransportRoute = (TransportRoute)transportRoute;

			// The details list is tied to this route and loads when shown. It stays disabled for a
			// new route until ObjectSaved re-enables it after the first save.
			routeDetailsSelector.ParentObject = m_TransportRoute;
            routeDetailsSelector.LoadOnShow = true;
			routeDetailsSelector.Enabled = !m_TransportRoute.IsNew;

			IsLoaded = true;
		}
		
		public TransportRouteEditorControl(object transportRoute, object company) : this(transportRoute) 
		{ 
			if (m_TransportRoute.IsNew) m_TransportRoute.Company = (Company)company;
			IsLoaded = true;
			// With IsLoaded already set, the controls' current values are copied into a route that
			// has a name.
			if (!string.IsNullOrEmpty(m_TransportRoute.Name)) ControlToObject();
			// An existing route then has IsDirty cleared, so that copy alone does not count as an
			// unsaved edit.
			if (!m_TransportRoute.IsNew) m_TransportRoute.IsDirty = false;
		}

		public override void ObjectToControl()
		{	
			txtRefNo.Text = m_TransportRoute.RefNo.ToString();
			txtName.Text = m_TransportRoute.Name;
			txtRemarks.Text = m_TransportRoute.Remarks;
			pnlColor.BackColor = m_TransportRoute.RGB;
		}

		public override void ControlToObject()
		{			
            // A ref no that EDLibrary.IsNumeric rejects becomes 0.
            m_TransportRoute.RefNo = EDLibrary.IsNumeric(txtRefNo.Text) ? int.Parse(txtRefNo.Text) : 0;
			m_TransportRoute.Name = txtName.Text;
			m_TransportRoute.Remarks = txtRemarks.Text;
			// The colour lives only in the panel's BackColor, which this copies into RGB.
			m_TransportRoute.RGB = pnlColor.BackColor;
		}		
		
		private void ObjectChanged(object sender, System.EventArgs e)
		{			
			if (IsLoaded)
			{
				ControlToObject();
				this.ParentForm.Text = this.ParentForm.Text.TrimEnd('*') + "*";
			}			
		}

		/// <summary>
		/// Choosing OK changes the panel's BackColor, which raises BackColorChanged and so
		/// ObjectChanged; cancelling leaves both the panel and the route untouched.
		/// </summary>
		private void pnlColor_Click(object sender, System.EventArgs e)
		{			
			if (colorDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) pnlColor.BackColor = colorDialog.Color;
		}
				
		public override void UpdateLanguage()
		{	
			tpGeneral.Text = TelreTia.Common.Editors.Properties.Resources.General;
			tpDetails.Text = TelreTia.Common.Editors.Properties.Resources.Details;

			lblRefNo.Text = TelreTia.Common.Editors.Properties.Resources.RefNo;
			lblName.Text = TelreTia.Common.Editors.Properties.Resources.Name;
			lblColor.Text = TelreTia.Common.Editors.Properties.Resources.Color;
			lblRemarks.Text = TelreTia.Common.Editors.Properties.Resources.Remarks;
		}

		/// <summary>
		/// Runs after each save, so the details list becomes usable once the route is no longer
		/// new.
		/// </summary>
		private void TransportRouteEditorControl_ObjectSaved(object sender, System.EventArgs e)
		{
			routeDetailsSelector.Enabled = !m_TransportRoute.IsNew;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
					if(components != null)
					{
						components.Dispose();
					}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransportRouteEditorControl));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.lblColor = new System.Windows.Forms.Label();
			this.pnlColor = new System.Windows.Forms.Panel();
			this.txtRemarks = new InputTextBox();
			this.txtName = new InputTextBox();
			this.txtRefNo = new InputTextBox();
			this.lblRemarks = new System.Windows.Forms.Label();
			this.lblRefNo = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tpDetails = new System.Windows.Forms.TabPage();
			this.routeDetailsSelector = new TelreTia.Common.Editors.SelectorControl();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.tabControl.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tpDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpGeneral);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(390, 173);
			this.tabControl.TabIndex = 1;
			this.tabControl.TabStop = false;
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.lblColor);
			this.tpGeneral.Controls.Add(this.pnlColor);
			this.tpGeneral.Controls.Add(this.txtRemarks);
			this.tpGeneral.Controls.Add(this.txtName);
			this.tpGeneral.Controls.Add(this.txtRefNo);
			this.tpGeneral.Controls.Add(this.lblRemarks);
			this.tpGeneral.Controls.Add(this.lblRefNo);
			this.tpGeneral.Controls.Add(this.lblName);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneral.Size = new System.Drawing.Size(382, 147);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			// 
			// lblColor
			// 
			this.lblColor.AutoSize = true;
			this.lblColor.Location = new System.Drawing.Point(271, 9);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(31, 13);
			this.lblColor.TabIndex = 71;
			this.lblColor.Text = "Color";
			// 
			// pnlColor
			// 
			this.pnlColor.BackColor = System.Drawing.Color.White;
			this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlColor.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pnlColor.Location = new System.Drawing.Point(331, 6);
			this.pnlColor.Name = "pnlColor";
			this.pnlColor.Size = new System.Drawing.Size(27, 20);
			this.pnlColor.TabIndex = 1;
			this.pnlColor.Click += new System.EventHandler(this.pnlColor_Click);
			this.pnlColor.BackColorChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// txtRemarks
			// 
			this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
			this.txtRemarks.DisplayMask = null;
			this.txtRemarks.ErrorIconOnLeft = false;
			this.txtRemarks.Location = new System.Drawing.Point(84, 55);
			this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtRemarks.MaskedDecimalDigits = 0;
			this.txtRemarks.Multiline = true;
			this.txtRemarks.Name = "txtRemarks";
			this.txtRemarks.Required = false;
			this.txtRemarks.Size = new System.Drawing.Size(274, 84);
			this.txtRemarks.TabIndex = 4;
			this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// txtName
			// 
			this.txtName.BackColor = System.Drawing.Color.LightPink;
			this.txtName.DisplayMask = null;
			this.txtName.ErrorIconOnLeft = false;
			this.txtName.Location = new System.Drawing.Point(84, 29);
			this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtName.MaskedDecimalDigits = 0;
			this.txtName.Name = "txtName";
			this.txtName.Required = true;
			this.txtName.Size = new System.Drawing.Size(274, 20);
			this.txtName.TabIndex = 2;
			this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// txtRefNo
			// 
			this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
			this.txtRefNo.DisplayMask = null;
			this.txtRefNo.ErrorIconOnLeft = false;
			this.txtRefNo.Location = new System.Drawing.Point(84, 6);
			this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.MaskedInt;
			this.txtRefNo.MaskedDecimalDigits = 0;
			this.txtRefNo.Name = "txtRefNo";
			this.txtRefNo.Required = true;
			this.txtRefNo.Size = new System.Drawing.Size(124, 20);
			this.txtRefNo.TabIndex = 0;
			this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// lblRemarks
			// 
			this.lblRemarks.AutoSize = true;
			this.lblRemarks.Location = new System.Drawing.Point(6, 55);
			this.lblRemarks.Name = "lblRemarks";
			this.lblRemarks.Size = new System.Drawing.Size(49, 13);
			this.lblRemarks.TabIndex = 69;
			this.lblRemarks.Text = "Remarks";
			// 
			// lblRefNo
			// 
			this.lblRefNo.AutoSize = true;
			this.lblRefNo.Location = new System.Drawing.Point(6, 9);
			this.lblRefNo.Name = "lblRefNo";
			this.lblRefNo.Size = new System.Drawing.Size(44, 13);
			this.lblRefNo.TabIndex = 68;
			this.lblRefNo.Text = "Ref No.";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(6, 32);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(35, 13);
			this.lblName.TabIndex = 67;
			this.lblName.Text = "Name";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tpDetails);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tabControl1.Location = new System.Drawing.Point(0, 176);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(390, 265);
			this.tabControl1.TabIndex = 0;
			// 
			// tpDetails
			// 
			this.tpDetails.Controls.Add(this.routeDetailsSelector);
			this.tpDetails.Location = new System.Drawing.Point(4, 22);
			this.tpDetails.Name = "tpDetails";
			this.tpDetails.Padding = new System.Windows.Forms.Padding(3);
			this.tpDetails.Size = new System.Drawing.Size(382, 239);
			this.tpDetails.TabIndex = 0;
			this.tpDetails.Text = "Details";
			this.tpDetails.UseVisualStyleBackColor = true;
			// 
			// routeDetailsSelector
			// 
			this.routeDetailsSelector.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.routeDetailsSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.routeDetailsSelector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.routeDetailsSelector.FilterHeight = 42;
            this.routeDetailsSelector.IsSelector = false;
			this.routeDetailsSelector.LoadOnShow = false;
			this.routeDetailsSelector.Location = new System.Drawing.Point(3, 3);
			this.routeDetailsSelector.Name = "routeDetailsSelector";
			this.routeDetailsSelector.ObjectType = Editors.TransportRouteDetailsView;
			this.routeDetailsSelector.ParentObject = null;
			this.routeDetailsSelector.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.routeDetailsSelector.SelectedObjects = null;
            this.routeDetailsSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.routeDetailsSelector.ShowDeleted = false;
			this.routeDetailsSelector.Size = new System.Drawing.Size(376, 233);
			this.routeDetailsSelector.TabIndex = 69;
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "nav_down_blue.ico");
			this.imageList2.Images.SetKeyName(1, "nav_left_red.ico");
			this.imageList2.Images.SetKeyName(2, "nav_right_green.ico");
			this.imageList2.Images.SetKeyName(3, "nav_up_blue.ico");
			// 
			// TransportRouteEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.tabControl);
			this.Name = "TransportRouteEditorControl";
			this.Size = new System.Drawing.Size(390, 441);
			this.ObjectSaved += new System.EventHandler(this.TransportRouteEditorControl_ObjectSaved);
			this.tabControl.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tpDetails.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		#endregion

	}
}
