/*
 * Edits a ProductSupplier, the link between a product and a client, through a code box, one quick
 * selector and a remarks box. The single selector picks either side of the link. When the editor
 * is opened from a client it picks products; otherwise it picks clients. m_ParentObject records
 * which case applies, and ObjectToControl, ControlToObject, SupplierChanged and UpdateLanguage all
 * branch on it. IsLoaded gates ObjectChanged, so edits are copied into the object and the form
 * title gains a trailing asterisk only after construction.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using TelreTia.Common.BusinessObjects;

#region The Application Editors

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Represents a UserControl providing user interface elements
    ///  that allow editing of ProductSupplier objects.
    /// </summary>
    public class ProductSupplierEditorControl : EditorControl
    {
        #region Private Data members
        /// <summary>
        /// The object being edited; ControlToObject writes straight into it.
        /// </summary>
        private ProductSupplier m_ProductSupplier;
        /// <summary>
        /// Decides which side of the link the selector edits; the first constructor sets it to the
        /// product.
        /// </summary>
        private object m_ParentObject = null;
        #endregion
        #region Template Data members (declaration)
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpGeneral;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a strongly typed UserControl instance to provide editing of a specific ProductSupplier object.
        /// </summary>
        /// <param name="productSupplier">The ProductSupplier object for editing.</param>
        public ProductSupplierEditorControl(object productSupplier): base(productSupplier)
        {
            InitializeComponent();

            m_ProductSupplier = (ProductSupplier)productSupplier;

            // Restricts the selector to clients with status 2, 3, 6 or 7, within the current
            // company.
            this.clientQuickSelector.Criteria = "Status IN (2, 3, 6, 7)";
            this.clientQuickSelector.ParentObject = BOLibrary.CurrentCompany;
            // Others
            m_ParentObject = m_ProductSupplier.Product;

            // Set last so that change handlers fired while the control is being built do not copy
            // field contents into the object.
            IsLoaded = true;
        }

        /// <summary>
        /// Creates a strongly typed UserControl instance to provide editing of a specific ProductSupplier object.
        /// </summary>
        /// <param name="productSupplier">The ProductSupplier object for editing.</param>
        /// <param name="parent">The parent object.</param>
        public ProductSupplierEditorControl(object productSupplier, object parent): this(productSupplier)
        {
            // Only a new object takes the parent. An existing one keeps its links, and the product
            // stays the parent set by the chained constructor.
            if (m_ProductSupplier.IsNew)
            {
                // For example, a new link opened from a Client stores that client, switches the
                // selector to Products and drops the client status filter.
                if (parent is Product)
                {
                    m_ProductSupplier.Product = (Product)parent;
                    this.clientQuickSelector.Criteria = "Status IN (2, 3, 6, 7)";
                    this.clientQuickSelector.ParentObject = BOLibrary.CurrentCompany;
                    this.clientQuickSelector.ObjectType = Editors.Clients;

                    m_ParentObject = m_ProductSupplier.Product;
                }
                else if (parent is Client)
                {
                    m_ProductSupplier.Client = (Client)parent;
                    // The status filter is cleared because it applies only to clients.
                    this.clientQuickSelector.Criteria = string.Empty;
                    this.clientQuickSelector.ParentObject = BOLibrary.CurrentCompany;
                    this.clientQuickSelector.ObjectType = Editors.Products;

                    m_ParentObject = m_ProductSupplier.Client;
                }
            }

            IsLoaded = true;
        }

        #endregion

        #region Methods

        #region Template methods - Loading/Saving
        public override void ObjectToControl()
        {
            txtCode.Text = m_ProductSupplier.Code;
            // The selector always shows the side opposite the parent.
            if (m_ParentObject is Client)
                this.clientQuickSelector.SelectedObject = m_ProductSupplier.Product;
            else
                this.clientQuickSelector.SelectedObject = m_ProductSupplier.Client;
            txtRemarks.Text = m_ProductSupplier.Remarks;
        }

        public override void ControlToObject()
        {
            m_ProductSupplier.Code = txtCode.Text;
            if (m_ParentObject is Client)
                m_ProductSupplier.Product = this.clientQuickSelector.SelectedObject as Product;
            else
                m_ProductSupplier.Client = this.clientQuickSelector.SelectedObject as Client;
            m_ProductSupplier.Remarks = txtRemarks.Text;
        }
        #endregion
        #region EventHandlers
        private void ObjectChanged(object sender, EventArgs e)
        {
            if (IsLoaded)
            {
                this.ControlToObject();
                // TrimEnd followed by one "*" keeps exactly one marker: "Edit" becomes "Edit*",
                // and "Edit*" stays "Edit*".
                this.ParentForm.Text = this.ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
            }
        }
        #endregion

        #endregion
        #region Template Data members (data population)
        #region IUICustomize implementations

        public override void UpdateLanguage()
        {
            this.lblCode.Text = Properties.Resources.Code;
            // The label follows the selector's role: Product when the parent is a client,
            // otherwise Seller for the WeighingSystem application and Supplier for all others.
            if (m_ParentObject is Client)
                this.lblSupplier.Text = Properties.Resources.Product;
            else
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    this.lblSupplier.Text = Properties.Resources.Seller;
                else
                    this.lblSupplier.Text = Properties.Resources.Supplier;
            this.lblRemaks.Text = Properties.Resources.Remarks;
        }
        #endregion
        #endregion

        #region Event Handlers
        private void SupplierChanged(object sender, EventArgs e)
        {
            // Stores the new selection on the side opposite the parent. ObjectChanged then copies
            // all fields again and marks the form changed, once loading is complete.
            if (m_ParentObject is Client)
                m_ProductSupplier.Product = (Product)this.clientQuickSelector.SelectedObject;
            else
                m_ProductSupplier.Client = (Client)this.clientQuickSelector.SelectedObject;
            ObjectChanged(null, null);
        }
        #endregion

        #region Designer Generated Code
        private System.Windows.Forms.Label lblCode;
        private TelreTia.Common.UIControls.InputTextBox txtCode;
        /// <summary>
        /// The only selector, used for clients or products as set by the constructors. Its
        /// SelectedObjectChanged event goes to SupplierChanged, while both text boxes send
        /// TextChanged to ObjectChanged.
        /// </summary>
        private QuickSelectorControl clientQuickSelector;
        private System.Windows.Forms.Label lblSupplier;
        private System.Windows.Forms.Label lblRemaks;
        private TelreTia.Common.UIControls.InputTextBox txtRemarks;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.clientQuickSelector = new QuickSelectorControl();
            this.txtCode = new TelreTia.Common.UIControls.InputTextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemaks = new System.Windows.Forms.Label();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(405, 175);
            this.tabControl.TabIndex = 2;
            this.tabControl.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.clientQuickSelector);
            this.tpGeneral.Controls.Add(this.txtCode);
            this.tpGeneral.Controls.Add(this.lblCode);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.lblRemaks);
            this.tpGeneral.Controls.Add(this.lblSupplier);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(397, 149);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.Color.LightPink;
            this.clientQuickSelector.Criteria = "";
            this.clientQuickSelector.ErrorIconOnLeft = false;
            this.clientQuickSelector.Location = new System.Drawing.Point(98, 32);
            this.clientQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.clientQuickSelector.MaskedDecimalDigits = 0;
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = Editors.Clients;
            this.clientQuickSelector.ParentObject = null;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientQuickSelector.Required = true;
            this.clientQuickSelector.SelectedObject = null;
            this.clientQuickSelector.ShowOnlyRefNo = false;
            this.clientQuickSelector.Size = new System.Drawing.Size(276, 20);
            this.clientQuickSelector.TabIndex = 1;
            this.clientQuickSelector.SelectedObjectChanged += new System.EventHandler(this.SupplierChanged);
            // 
            // txtCode
            // 
            this.txtCode.BackColor = System.Drawing.Color.LightPink;
            this.txtCode.ErrorIconOnLeft = false;
            this.txtCode.Location = new System.Drawing.Point(98, 9);
            this.txtCode.MaskColor = System.Drawing.Color.Yellow;
            this.txtCode.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCode.MaskedDecimalDigits = 0;
            this.txtCode.MaxLength = 10;
            this.txtCode.Name = "txtCode";
            this.txtCode.Required = true;
            this.txtCode.Size = new System.Drawing.Size(276, 20);
            this.txtCode.TabIndex = 0;
            this.txtCode.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(6, 12);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(32, 13);
            this.lblCode.TabIndex = 84;
            this.lblCode.Text = "Code";
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(98, 56);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(276, 84);
            this.txtRemarks.TabIndex = 2;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemaks
            // 
            this.lblRemaks.AutoSize = true;
            this.lblRemaks.Location = new System.Drawing.Point(6, 59);
            this.lblRemaks.Name = "lblRemaks";
            this.lblRemaks.Size = new System.Drawing.Size(49, 13);
            this.lblRemaks.TabIndex = 82;
            this.lblRemaks.Text = "Remarks";
            // 
            // lblSupplier
            // 
            this.lblSupplier.AutoSize = true;
            this.lblSupplier.Location = new System.Drawing.Point(6, 35);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(45, 13);
            this.lblSupplier.TabIndex = 67;
            this.lblSupplier.Text = "Supplier";
            // 
            // ProductSupplierEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "ProductSupplierEditorControl";
            this.Size = new System.Drawing.Size(405, 175);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}

#endregion
