/*
 * Lets a user pick the storage for an order and shows that storage's name and product. The Order
 * setter builds a criteria string for the selector from the first order line's product and, unless
 * storages are shared between companies, from the department's company. It then shows the order's
 * current storage. A pick in the selector is written into the order, refreshes the boxes and
 * raises ObjectChanged. SetStorage uses the same criteria to read the matching storages, then
 * takes one automatically, opens a selector dialog or clears the storage. Every write to
 * SelectedObject happens with StorageChanged detached, so programmatic refreshes do not re-enter
 * the handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Panel that picks the storage for an order's product and shows the chosen storage's name and
    /// product.
    /// </summary>
    public class OrderStorage : UserControl, IUICustomize
    {
        private InputTextBox txtName;
        private Label lblName;
        private Panel pnlStorage;
        private InputTextBox txtProduct;
        private Label lblProduct;
        private QuickSelectorControl storageQuickSelector;
        private Label lblStorage;

        public event EventHandler ObjectChanged;

        /// <summary>
        /// Null until Order is set; SetStorage is the only method here that checks it for null.
        /// </summary>
        private Order m_Order = null; 

        private IContainer components = null;

        public OrderStorage()
        {
            InitializeComponent();
        }

        public Order Order
        {
            get
            {
                return m_Order;
            }
            set
            {
                // The filter follows the first order line's product, and a new product adds no
                // product filter. Companies are filtered only when storages are not shared between
                // them.
                m_Order = value;
                // Be sure the events are unhooked
                storageQuickSelector.SelectedObjectChanged -= new EventHandler(this.StorageChanged);
                //Fill Selector criteria
                storageQuickSelector.Criteria = "RecordDeleted = 0" +
                    (m_Order.Lines[0].Product.IsNew ? string.Empty : " AND (ProductID IS NULL OR ProductID = " + m_Order.Lines[0].Product.ID + ")");
                // For product 7 and company 3 with sharing off, the criteria reads "RecordDeleted
                // = 0 AND (ProductID IS NULL OR ProductID = 7) AND CompanyID = 3", so storages
                // with no product also match.
                if (!EDLibrary.ShareStoragesBetweenCompanies)
                    storageQuickSelector.Criteria += " AND CompanyID = " + m_Order.Department.Company.ID;

               
                // The handler is off here, so loading an order shows its storage without writing
                // back or raising ObjectChanged.
                ObjectToControl();
                // Setup the events
                storageQuickSelector.SelectedObjectChanged += new EventHandler(this.StorageChanged);
                
            } // set

        }

        /// <summary>
        /// The product box shows the storage product's ToString, not a fixed field.
        /// </summary>
        private void ObjectToControl()
        {
            storageQuickSelector.SelectedObject = m_Order.Storage;
            txtName.Text = m_Order.Storage.Name;            
            txtProduct.Text = m_Order.Storage.Product.ToString();
        }

        private void ControlToObject()
        {
            
        }

        
        #region Events

        /// <summary>
        /// Handles a pick in the selector by casting the selected object to Storage and storing it
        /// on the order, then redisplaying it from the order.
        /// </summary>
        private void StorageChanged(object sender, EventArgs e)
        {
            // Unhooked so that setting SelectedObject in ObjectToControl does not re-enter this
            // handler.
            storageQuickSelector.SelectedObjectChanged -= new EventHandler(this.StorageChanged);
            m_Order.Storage = (Storage)storageQuickSelector.SelectedObject;            
            ObjectToControl();
            // Raised with null EventArgs, so subscribers must not read e.
            if (ObjectChanged != null)
                ObjectChanged(this, null);

            storageQuickSelector.SelectedObjectChanged += new EventHandler(this.StorageChanged);
        }
        #endregion
        
        #region IUICustomize Members

        public event MessageEventHandler ShowMessage;

        public void UpdateLanguage()
        {
            // A Text set on the control overrides the resource caption.
            lblStorage.Text = string.IsNullOrEmpty(this.Text) ? Resources.Storage : this.Text;
            lblName.Text = Resources.Name;
            lblProduct.Text = Resources.Product;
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
          // Only the selector is switched, because the name and product boxes are read-only.
          storageQuickSelector.Enabled =  !disabled;

        }

        /// <summary>
        /// Acts only when the first line's product is new or differs from the current storage's
        /// product. The checks run in this order: a saved storage with a new product is kept; a
        /// single match is taken automatically; several matches open the selector, but only when no
        /// storage anywhere lacks a product; any other case clears the storage.
        /// </summary>
        internal void SetStorage()
        {
            // The single | evaluates both sides, so the current storage's product ID is read even
            // when the line's product is new.
            if (m_Order != null && (m_Order.Lines[0].Product.IsNew |
                !m_Order.Lines[0].Product.ID.Equals(m_Order.Storage.Product.ID)))
            {
                System.Diagnostics.Debug.WriteLine("Set storage");
                //Fill Selector criteria
                storageQuickSelector.Criteria = "RecordDeleted = 0" +
                    (m_Order.Lines[0].Product.IsNew ? string.Empty : " AND (ProductID IS NULL OR ProductID = " + m_Order.Lines[0].Product.ID + ")");

                if (!EDLibrary.ShareStoragesBetweenCompanies)
                    storageQuickSelector.Criteria += " AND CompanyID = " + m_Order.Department.Company.ID;

               

                // Reads the matching storages so that their count decides the choice below.
                GenericCollection c = new GenericCollection("Storages");
                // Copying the selector's criteria makes the count reflect the same storages the
                // selector would list.
                c.Criteria = storageQuickSelector.Criteria;
                c.ReadCollection(false);

                // Detached before any assignment so that ObjectToControl's write to SelectedObject
                // does not fire StorageChanged; it is attached again after the refresh.
                storageQuickSelector.SelectedObjectChanged -= new EventHandler(this.StorageChanged);

                // Some traces: a saved storage whose product is new is left as is; one match with
                // a saved product is taken directly; three matches with no product-less storage
                // open the dialog, whose result passes through "as Storage", so anything other
                // than a Storage becomes null; three matches when some storage lacks a product
                // fall to the last branch and clear the storage.
                if (!m_Order.Storage.IsNew && m_Order.Storage.Product.IsNew)
                {
                    //Do nothig in this case because this means that the storage container wasn't opened yet
                }
                else if (c.Count == 1 & !m_Order.Lines[0].Product.IsNew)
                    m_Order.Storage = c[0] as Storage;
                else if (c.Count > 1 && !m_Order.Lines[0].Product.IsNew && !DBAccess.Exists("Storages", "RecordDeleted = 0 AND ProductID IS NULL"))
                    m_Order.Storage = Selector.ShowSelector(Editors.StoragesView, ParentForm, null, true, true, true, storageQuickSelector.Criteria) as Storage;
                else
                    m_Order.Storage = null;

                ObjectToControl();
                storageQuickSelector.SelectedObjectChanged += new EventHandler(this.StorageChanged);
            }
        }

        /// <summary>
        /// InitializeComponent never creates components here, so it stays null and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds one bordered panel holding a caption docked at the top, a selector that shows
        /// only RefNo and filters on it, and read-only name and product boxes that Tab skips.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtName = new InputTextBox();
            this.lblName = new Label();
            this.pnlStorage = new Panel();
            this.txtProduct = new InputTextBox();
            this.lblProduct = new Label();
            this.storageQuickSelector = new QuickSelectorControl();
            this.lblStorage = new Label();
            this.pnlStorage.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtName.BackColor = SystemColors.Window;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new Point(93, 29);
            this.txtName.MaskColor = Color.Yellow;
            this.txtName.Masked = Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Required = false;
            this.txtName.Size = new Size(156, 20);
            this.txtName.TabIndex = 126;
            this.txtName.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(5, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(35, 13);
            this.lblName.TabIndex = 128;
            this.lblName.Text = "Name";
            // 
            // pnlStorage
            // 
            this.pnlStorage.BorderStyle = BorderStyle.FixedSingle;
            this.pnlStorage.Controls.Add(this.txtName);
            this.pnlStorage.Controls.Add(this.lblName);
            this.pnlStorage.Controls.Add(this.txtProduct);
            this.pnlStorage.Controls.Add(this.lblProduct);
            this.pnlStorage.Controls.Add(this.storageQuickSelector);
            this.pnlStorage.Controls.Add(this.lblStorage);
            this.pnlStorage.Dock = DockStyle.Fill;
            this.pnlStorage.Location = new Point(0, 0);
            this.pnlStorage.Margin = new Padding(1);
            this.pnlStorage.Name = "pnlStorage";
            this.pnlStorage.Size = new Size(267, 92);
            this.pnlStorage.TabIndex = 18;
            // 
            // txtProduct
            // 
            this.txtProduct.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtProduct.BackColor = SystemColors.Window;
            this.txtProduct.DisplayMask = null;
            this.txtProduct.ErrorIconOnLeft = false;
            this.txtProduct.Location = new Point(93, 52);
            this.txtProduct.MaskColor = Color.Yellow;
            this.txtProduct.Masked = Mask.None;
            this.txtProduct.MaskedDecimalDigits = 0;
            this.txtProduct.Name = "txtProduct";
            this.txtProduct.ReadOnly = true;
            this.txtProduct.Required = false;
            this.txtProduct.Size = new Size(156, 20);
            this.txtProduct.TabIndex = 127;
            this.txtProduct.TabStop = false;
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new Point(5, 55);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new Size(44, 13);
            this.lblProduct.TabIndex = 129;
            this.lblProduct.Text = "Product";
            // 
            // storageQuickSelector
            // 
            this.storageQuickSelector.AutoShowSelector = true;
            this.storageQuickSelector.BackColor = SystemColors.Info;
            this.storageQuickSelector.DisplayMask = null;
            this.storageQuickSelector.ErrorIconOnLeft = true;
            this.storageQuickSelector.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.storageQuickSelector.KeyPressDisabled = false;
            this.storageQuickSelector.Location = new Point(93, 1);
            this.storageQuickSelector.MaskColor = Color.Yellow;
            this.storageQuickSelector.Masked = Mask.None;
            this.storageQuickSelector.MaskedDecimalDigits = 0;
            this.storageQuickSelector.Name = "storageQuickSelector";
            this.storageQuickSelector.ObjectType = Editors.StoragesView;
            this.storageQuickSelector.ParentObject = null;
            this.storageQuickSelector.QuickFilterColumns = "RefNo:int";
            this.storageQuickSelector.Required = false;
            this.storageQuickSelector.SelectedObject = null;
            this.storageQuickSelector.SelectedObjects = null;
            this.storageQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.storageQuickSelector.ShowOnlyRefNo = true;
            this.storageQuickSelector.Size = new Size(93, 22);
            this.storageQuickSelector.TabIndex = 125;
            this.storageQuickSelector.TextColumn = "";
            // 
            // lblStorage
            // 
            this.lblStorage.BackColor = SystemColors.GradientActiveCaption;
            this.lblStorage.Dock = DockStyle.Top;
            this.lblStorage.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblStorage.ForeColor = SystemColors.ActiveCaptionText;
            this.lblStorage.Location = new Point(0, 0);
            this.lblStorage.Name = "lblStorage";
            this.lblStorage.Size = new Size(265, 24);
            this.lblStorage.TabIndex = 7;
            this.lblStorage.Text = "Storage";
            this.lblStorage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // OrderStorage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlStorage);
            this.Name = "OrderStorage";
            this.Size = new Size(267, 92);
            this.pnlStorage.ResumeLayout(false);
            this.pnlStorage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
