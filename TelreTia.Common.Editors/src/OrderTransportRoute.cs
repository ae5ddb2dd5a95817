/*
 * Lets the user pick an order's transport route through a quick selector and shows the route's
 * name and the order's route text read-only. The Order setter and the selector's change handler
 * both refresh the display through ObjectToControl, and each detaches the selector handler while
 * doing so. As a result, programmatic selection never writes back into the order or raises
 * ObjectChanged and RouteChanged.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    public class OrderTransportRoute : UserControl, IUICustomize
    {
        private TelreTia.Common.UIControls.InputTextBox txtDetails;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.Label lblRoute;
        private System.Windows.Forms.Label lblName;
        private QuickSelectorControl transportRoutesQuickSelector;
        private System.Windows.Forms.Panel pnlZone;
        private TelreTia.Common.UIControls.InputTextBox txtName;

        public event EventHandler ObjectChanged;
        public event EventHandler RouteChanged;
        private Order m_Order = null;

        private System.ComponentModel.IContainer components = null;

        public OrderTransportRoute()
        {
            InitializeComponent();
        }

        public Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;
                // Detaching before ObjectToControl stops the selector assignment from firing
                // TransportRouteChanged and marking the order changed during a plain load.
                transportRoutesQuickSelector.SelectedObjectChanged -= TransportRouteChanged;
                ObjectToControl();
                transportRoutesQuickSelector.SelectedObjectChanged += TransportRouteChanged;
            }
        }

        /// <summary>
        /// Transfer the data from business object to controls
        /// </summary>
        private void ObjectToControl()
        {
            transportRoutesQuickSelector.SelectedObject = m_Order.TransportRoute;
            // TransportRoute must be non-null here; a new, unsaved route shows a blank name.
            txtName.Text = m_Order.TransportRoute.IsNew ? string.Empty : m_Order.TransportRoute.Name;
            txtDetails.Text = m_Order.TransportRouteTxt;
        }

        /// <summary>
        /// Transfer the data from input controls into the busiess objects
        /// </summary>
        private void TransportRouteChanged(object sender, EventArgs e)
        {
            // Stays detached until the end so that ObjectToControl reassigning SelectedObject does
            // not re-enter this handler; ObjectChanged is raised before RouteChanged.
            transportRoutesQuickSelector.SelectedObjectChanged -= TransportRouteChanged;
            m_Order.TransportRoute = (TransportRoute)transportRoutesQuickSelector.SelectedObject;
            ObjectToControl();
            if (ObjectChanged != null) ObjectChanged(this, null);
            if (RouteChanged != null)
                RouteChanged(this, null);
            transportRoutesQuickSelector.SelectedObjectChanged += TransportRouteChanged;
        }

        public event MessageEventHandler ShowMessage;

        #region IUICustomize Members

        public void UpdateLanguage()
        {
            //transfer all the captions and texts in the controld on the control here
            lblRoute.Text = string.IsNullOrEmpty(this.Text) ? TelreTia.Common.Editors.Properties.Resources.Route : this.Text;
            lblName.Text = TelreTia.Common.Editors.Properties.Resources.Name;
            lblDetails.Text = TelreTia.Common.Editors.Properties.Resources.Details;
        }

        public void UpdateMU()
        {
        }

        public void UpdatePrices()
        {
        }

        public void UpdateSecurity()
        {
        }

        #endregion

        internal void DisableInputControls(bool disabled)
        {
            // Only the selector accepts input, since both text boxes are read-only; they are
            // disabled along with it.
            txtName.Enabled = txtDetails.Enabled = transportRoutesQuickSelector.Enabled = !disabled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtDetails = new TelreTia.Common.UIControls.InputTextBox();
            this.lblDetails = new System.Windows.Forms.Label();
            this.lblRoute = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.transportRoutesQuickSelector = new QuickSelectorControl();
            this.pnlZone = new System.Windows.Forms.Panel();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.pnlZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDetails
            // 
            this.txtDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetails.BackColor = System.Drawing.SystemColors.Window;
            this.txtDetails.DisplayMask = null;
            this.txtDetails.ErrorIconOnLeft = false;
            this.txtDetails.Location = new System.Drawing.Point(93, 52);
            this.txtDetails.MaskColor = System.Drawing.Color.Yellow;
            this.txtDetails.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDetails.MaskedDecimalDigits = 0;
            this.txtDetails.Multiline = true;
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.ReadOnly = true;
            this.txtDetails.Required = false;
            this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDetails.Size = new System.Drawing.Size(186, 57);
            this.txtDetails.TabIndex = 127;
            this.txtDetails.TabStop = false;
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.Location = new System.Drawing.Point(5, 55);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(39, 13);
            this.lblDetails.TabIndex = 129;
            this.lblDetails.Text = "Details";
            // 
            // lblRoute
            // 
            this.lblRoute.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblRoute.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRoute.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoute.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblRoute.Location = new System.Drawing.Point(0, 0);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.Size = new System.Drawing.Size(295, 24);
            this.lblRoute.TabIndex = 7;
            this.lblRoute.Text = "Route";
            this.lblRoute.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(5, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 128;
            this.lblName.Text = "Name";
            // 
            // transportRoutesQuickSelector
            // 
            this.transportRoutesQuickSelector.AutoShowSelector = true;
            this.transportRoutesQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.transportRoutesQuickSelector.Criteria = "";
            this.transportRoutesQuickSelector.DisplayMask = null;
            this.transportRoutesQuickSelector.ErrorIconOnLeft = true;
            this.transportRoutesQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.transportRoutesQuickSelector.KeyPressDisabled = false;
            this.transportRoutesQuickSelector.Location = new System.Drawing.Point(93, 1);
            this.transportRoutesQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.transportRoutesQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.transportRoutesQuickSelector.MaskedDecimalDigits = 0;
            this.transportRoutesQuickSelector.Name = "transportRoutesQuickSelector";
            this.transportRoutesQuickSelector.ObjectType = Editors.TransportRoutes;
            this.transportRoutesQuickSelector.ParentObject = null;
            this.transportRoutesQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.transportRoutesQuickSelector.Required = false;
            this.transportRoutesQuickSelector.SelectedObject = null;
            this.transportRoutesQuickSelector.SelectedObjects = null;
            this.transportRoutesQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.transportRoutesQuickSelector.ShowOnlyRefNo = true;
            this.transportRoutesQuickSelector.Size = new System.Drawing.Size(93, 22);
            this.transportRoutesQuickSelector.TabIndex = 130;
            this.transportRoutesQuickSelector.TextColumn = null;
            this.transportRoutesQuickSelector.SelectedObjectChanged += new System.EventHandler(this.TransportRouteChanged);
            // 
            // pnlZone
            // 
            this.pnlZone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlZone.Controls.Add(this.transportRoutesQuickSelector);
            this.pnlZone.Controls.Add(this.txtName);
            this.pnlZone.Controls.Add(this.lblName);
            this.pnlZone.Controls.Add(this.txtDetails);
            this.pnlZone.Controls.Add(this.lblDetails);
            this.pnlZone.Controls.Add(this.lblRoute);
            this.pnlZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlZone.Location = new System.Drawing.Point(0, 0);
            this.pnlZone.Margin = new System.Windows.Forms.Padding(1);
            this.pnlZone.Name = "pnlZone";
            this.pnlZone.Size = new System.Drawing.Size(297, 115);
            this.pnlZone.TabIndex = 19;
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.BackColor = System.Drawing.SystemColors.Window;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(93, 29);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Required = false;
            this.txtName.Size = new System.Drawing.Size(186, 20);
            this.txtName.TabIndex = 126;
            this.txtName.TabStop = false;
            // 
            // OrderTransportRoute
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlZone);
            this.Name = "OrderTransportRoute";
            this.Size = new System.Drawing.Size(297, 115);
            this.pnlZone.ResumeLayout(false);
            this.pnlZone.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
