/*
 * A Windows Forms panel that edits the first line of an order: its product, both weighings with
 * their times, the moisture and impurities percentages, the resulting deduction and net, and, when
 * those features are on, the ticket direction and the storage. Setting the Order property makes
 * sure a line exists, builds the price manager and then reloads every box from the line with
 * change events muted. After that, each TextChanged of an input box runs ObjectChanged, which
 * reads all boxes back into the line, recomputes the deduction, net and price, and raises
 * LinesChanged. The panel takes no scale or moisture readings itself. It only raises WeightRequest
 * or MoistureRequest, and KeyPress handlers set the manual-entry flags before the resulting text
 * arrives. State shared between handlers lives in m_OrderLine and the three boolean flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using System.Drawing;
using TelreTia.Common.Cryptography;
using TelreTia.Common.Scanners;
using System.Drawing.Printing;
using TelreTia.Common.Exporter;
using TelreTia.Common.DBEngine;


namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Editor for the single line of a weighing ticket: product, both weighings, moisture and
    /// impurities deduction, direction, storage and product documents.
    /// </summary>
    public class OrderLinesListEx : UserControl, IUICustomize
    {
        /// <summary>
        /// Holds the line by reference. In the weighing system its GetPrice result is written into
        /// the line's BaseAmount. It is rebuilt when an order or direction is applied, and created
        /// on demand by ProductChanged if still null.
        /// </summary>
        private PriceManager priceManager;
        #region Fields
        /// <summary>
        /// The line being edited. It is always Lines[0] of m_Order, set by RefreshOrderLines, the
        /// Order setter or AddNewOrderLine, and it stays null until an order is assigned.
        /// </summary>
        OrderLine m_OrderLine;
        private Label lblProduct;
        private Label lblDetails;
        private Label lblWh1;
        private Label lblWh2;
        /// <summary>
        /// Shows the first weighing in the current display unit. ObjectChanged converts it back to
        /// the default unit, in which the line stores weights.
        /// </summary>
        private InputTextBox txtWh1;
        private InputTextBox txtWh2;
        private QuickSelectorControl productQuickSelector;
        /// <summary>
        /// Read-only. It is refilled from the line's Net after every change and only reacts to
        /// Enter, through txtNet_KeyPress.
        /// </summary>
        private InputTextBox txtNet;
        private Label lblNet;
        private Label lblS1Date;
        private Label lblS2Date;
        private Label lblWh1M;
        private Label lblWh2M;
        /// <summary>
        /// Read-only deduction box, filled from AdjustmentWeight and left empty when that is zero.
        /// </summary>
        private InputTextBox txtCorrection;
        private InputTextBox txtMoistureContent;
        private Label lblCorrection;
        private Label lblMoistureContent;
        /// <summary>
        /// Attachment icon. Its visibility is recalculated from MediaEnabled after each media
        /// action and each product text change.
        /// </summary>
        private PictureBox pbScan;
        private ContextMenuStrip cmProduct;
        private ToolStripMenuItem tsmiSelect;
        private ToolStripMenuItem tsmiAddNew;
        private ToolStripMenuItem tsmiEdit;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiClearProduct;
        private ToolStripMenuItem tsmiClearWeighing;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsmiMediaAdd;
        private ToolStripMenuItem tsmiMediaScan;
        private ToolStripMenuItem tsmiMediaView;
        private InputTextBox txtImpuritiesContent;
        private Label lblImpuritiesContent;
        private InputTextBox txtTestWeight;
        private Label lblTestWeight;
        private Button btnStartMoisture;
        private Label lblMoisture;
        private Label lblMoistureM;
        private InputTextBox txtTemperature;
        private Label lblTemp;
        private Button btnInOut;
        /// <summary>
        /// Set by RequestWeight on each key press, before TextChanged fires. It is true for a typed
        /// key and false when a scale reading is requested or a tare is applied. ObjectChanged
        /// reads it to set Manuel_S1 and Manuel_S2.
        /// </summary>
        bool m_ManualWeight = true;
        /// <summary>
        /// Becomes true when any key other than Enter is typed in the moisture, test weight or
        /// temperature boxes. A reader request or an emptied moisture box clears it. While true,
        /// Enter does not ask for a reading and the moisture M mark can show.
        /// </summary>
        bool m_ManualMoisture = false;
        /// <summary>
        /// Raised only while RefreshOrderLines writes the boxes from the line, so ObjectChanged
        /// ignores the TextChanged events those writes cause.
        /// </summary>
        bool m_DontTriggerChangeEvents = false;
        /// <summary>
        /// The order whose first line this panel edits. Most methods need it set, as they read its
        /// status and lines.
        /// </summary>
        Order m_Order = null;
        
        // Inventory Elements
        ToolTip ttInventory = null;
        /// <summary>
        /// Created only when inventory is used, so code outside the inventory methods must check it
        /// for null, as RefreshLayout does.
        /// </summary>
        Label m_InventoryLabel = null;

        /// <summary>
        /// Designer container. Dispose releases it, along with the context menu created with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Events
        /// <summary>
        /// Raised after the line changes: a new line, any edit handled by ObjectChanged, a product
        /// choice on an order that is not historic, or a typed product name that differs from the
        /// product's own name.
        /// </summary>
        public event EventHandler LinesChanged;
        /// <summary>
        /// Raised on Enter in the net box, and only when this panel is last in its parent's tab
        /// order.
        /// </summary>
        public event EventHandler FinishRequest;
        /// <summary>
        /// Raised with the weight text box as sender, after the manual flag has been cleared for
        /// the value to come.
        /// </summary>
        public event EventHandler WeightRequest;
        /// <summary>
        /// Raised with btnStartMoisture as sender. The button turns yellow while handlers run and
        /// turns lime again afterwards.
        /// </summary>
        public event EventHandler MoistureRequest;
        /// <summary>
        /// Raised after ProductChanged has moved the order to another department that is valid for
        /// the chosen product.
        /// </summary>
        public event EventHandler DepartmentChanged;
        #endregion

        #region Constructors
        /// <summary>
        /// Shows or hides the optional fields from library settings once, at construction.
        /// RefreshLayout refines the deduction fields later, when an order is set.
        /// </summary>
        public OrderLinesListEx()
        {
            InitializeComponent();
            // The round start button for the moisture reader appears only when a reader is
            // configured.
            if (EDLibrary.UseMoistureReader)
                btnStartMoisture.Visible = true;
            else
                btnStartMoisture.Visible = false;

            // The weighing system adds test weight, temperature and the direction button. The
            // plain product label is hidden because the button carries the direction text in its
            // place.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                lblTestWeight.Visible = true;
                txtTestWeight.Visible = true;
                lblTemp.Visible = true;
                txtTemperature.Visible = true;
                btnInOut.Visible = true;
                lblProduct.Visible = false;
            }
            else
            {

                lblTestWeight.Visible = false;
                txtTestWeight.Visible = false;
                lblTemp.Visible = false;
                txtTemperature.Visible = false;
                btnInOut.Visible = false;
            }

            // Setup inventory display
            if (EDLibrary.UseInventory)
            {
                // A small fixed-size box laid over the right end of the product selector. It shows
                // the line's storage and opens the storage picker when clicked.
                m_InventoryLabel = new Label();
                m_InventoryLabel.BorderStyle = BorderStyle.FixedSingle;
                m_InventoryLabel.AutoSize = false;
                m_InventoryLabel.Size = new Size(60, 18);
                m_InventoryLabel.Text = "Inventory";
                m_InventoryLabel.TextAlign = ContentAlignment.MiddleCenter;
                m_InventoryLabel.BackColor = Color.White;
                m_InventoryLabel.Cursor = Cursors.Hand;
                m_InventoryLabel.BackColor = Color.PaleGreen;
                this.Controls.Add(m_InventoryLabel);
                m_InventoryLabel.BringToFront();
                // Removing the handler before adding it keeps a single subscription.
                m_InventoryLabel.Click -= new EventHandler(m_InventoryLabel_Click);
                m_InventoryLabel.Click += new EventHandler(m_InventoryLabel_Click);
                // Keeps the label pinned to the selector's right edge whenever the selector is
                // resized.
                productQuickSelector.SizeChanged += new EventHandler(productQuickSelector_SizeChanged);
                ttInventory = new ToolTip();
                // At construction m_OrderLine is still null, so this call only does something once
                // an order is assigned later.
                SetInventoryStatus();
            }
        }
        #endregion
        #region UI
        public event MessageEventHandler ShowMessage;

        public void UpdateLanguage()
        {
            // The title uses the control's own Text when one is set, otherwise the localized
            // caption.
            lblDetails.Text = string.IsNullOrEmpty(this.Text) ? Properties.Resources.WeighingDetails : this.Text;
            // In the weighing system the product label and direction button get a bold font
            // instead of a caption, because ObjectToControl writes their text.
            if(BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
                btnInOut.Font=lblProduct.Font=new Font("Microsoft Sans Serif", 9f, FontStyle.Bold);
            else
                lblProduct.Text = Properties.Resources.Product;
            // Suffix shared by the weight captions. For example, a unit symbol of kg gives " [kg]"
            // after each caption.
            string localMUMask = " [" + BOLibrary.CurrentMU.Symbol + "]";
            lblWh1.Text = Properties.Resources.Wh1 + localMUMask;
            lblWh2.Text = Properties.Resources.Wh2 + localMUMask;
            lblNet.Text = Properties.Resources.Net + localMUMask;
            lblMoistureContent.Text = Properties.Resources.Humidity + " [%]";
            lblImpuritiesContent.Text = Properties.Resources.Impurities + " [%]";
            lblCorrection.Text = Properties.Resources.Corr + localMUMask;
            // The test weight caption is always in bushels, whatever the current unit.
            lblTestWeight.Text = Properties.Resources.Test + " " + Properties.Resources.Wh + " [bu]";
            tsmiSelect.Text = Properties.Resources.Select;
            tsmiAddNew.Text = Properties.Resources.Add;
            tsmiEdit.Text = Properties.Resources.Modify;
            tsmiClearProduct.Text = Properties.Resources.Clear;
            tsmiClearWeighing.Text = Properties.Resources.NewWeighing;
            tsmiMediaAdd.Text = Properties.Resources.AddAttachment;
            tsmiMediaScan.Text = Properties.Resources.AddScannedDocument;
            tsmiMediaView.Text = Properties.Resources.ViewAttachments;
            // Bolds only direct child text boxes. Controls nested inside other containers are left
            // as they are.
            if (EDLibrary.LegalForTrade)
            {
                foreach (Control c in this.Controls)
                {
                    if(c is TextBox)
                        (c as TextBox).Font = new Font((c as TextBox).Font, FontStyle.Bold);;
                };
            }
        }

         /// <summary>
         /// Applies the default unit's decimals to the four weight boxes before reloading them, so
         /// values show at that precision. It reads m_Order, so it must only run after an order is
         /// assigned.
         /// </summary>
         public void UpdateMU()
         {
             txtWh2.MaskedDecimalDigits = txtWh1.MaskedDecimalDigits = txtNet.MaskedDecimalDigits = txtCorrection.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;

             // Refreshing the display can change the line (single-weight mode, an automatic
             // storage choice). The dirty flag is saved and restored so that showing the order
             // alone does not mark it as modified.
             bool dirty = m_Order.IsDirty;
             RefreshOrderLines();
             m_Order.IsDirty = dirty;
         }

        public void UpdatePrices()
        {
        }

        public void UpdateSecurity()
        {
        }

        /// <summary>
        /// The inventory label stays inside the right edge of the product selector as the selector stretches with
        /// the panel, and above it: Mono maps the selector raised again when it grows from zero width.
        /// </summary>
        private void productQuickSelector_SizeChanged(object sender, EventArgs e)
        {
            // Example: with the selector's right edge at 300 and the label 60 wide, the label's
            // left becomes 300 - 60 - 1 = 239.
            m_InventoryLabel.Left = productQuickSelector.Right - m_InventoryLabel.Width - 1;
            m_InventoryLabel.SendToBack();
            m_InventoryLabel.BringToFront();
        }

        /// <summary>
        /// Opens the storage picker over the same filtered list that SetInventoryStatus2 picks from
        /// automatically. Cancelling leaves the line's storage as it was.
        /// </summary>
        private void m_InventoryLabel_Click(object sender, EventArgs e)
        {
            string filter = "RecordDeleted = 0" +
                               " AND ProductID = " + m_OrderLine.Product.ID.ToString() +
                               " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() +                                                                                       
                               " AND ID NOT IN (SELECT StorageID FROM DepartmentStorageRestrictions " +
                                                " WHERE RecordDeleted = 0" +
                                                " AND DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString() + ")";
            // The picker is scoped to the current company and receives the filter that leaves out
            // storages restricted for the current department.
            Storage stg =  Selector.ShowSelector( Editors.StoragesView, this, BOLibrary.CurrentCompany, true, false, true, filter) as Storage;
            if (stg == null) return;
             m_OrderLine.Storage=stg;
            // The chosen storage is no longer new, so SetInventoryStatus2 keeps it and only
            // redraws the label and tooltip.
            SetInventoryStatus2();
        }

        /// <summary>
        /// Keeps a storage the line already has and only auto-picks the first match when the line's
        /// storage is new. SetInventoryStatus, by contrast, always replaces it.
        /// </summary>
        private void SetInventoryStatus2()
        {
            if (EDLibrary.UseInventory && m_OrderLine != null)
            {
                // The label shows only for a saved product marked as an inventory product. For any
                // other product, the else branch clears the line's storage.
                bool validToShow = (m_OrderLine.Product.IsNew == false) && m_OrderLine.Product.InventoryProduct;
                m_InventoryLabel.Visible = validToShow;
                if (validToShow)
                {
                    GenericCollection gc = new GenericCollection("Storages");
                    if (m_OrderLine.Storage.IsNew)
                    {
                        // Lists this product's storages in the current company, leaving out any
                        // storage restricted for the current department.
                        gc.Criteria = "RecordDeleted = 0" +
                                        " AND ProductID = " + m_OrderLine.Product.ID.ToString() +
                                        " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() +
                                        " AND ID NOT IN (SELECT StorageID FROM DepartmentStorageRestrictions " +
                                            " WHERE RecordDeleted = 0" +
                                            " AND DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString() + ")";; 
                        gc.ReadCollection();
                        if (gc.Count > 0)
                            m_OrderLine.Storage = gc[0] as Storage;
                    }
                    // Example: with 2 default decimals the mask is "###,###,##0.00", so a stock of
                    // 12345.6 shows as "12,345.60".
                    string mask = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals);
                    // The text is the storage RefNo, with "*" added when more than one storage
                    // matched, so the user can tell another choice exists. While the storage is
                    // still new, the text is "N/A".
                    m_InventoryLabel.Text = m_OrderLine.Storage.IsNew ? "N/A" :
                        m_OrderLine.Storage.RefNo.ToString() + (gc.Count>1 ? "*" : string.Empty);
                    // The tooltip shows the storage followed by its available stock, converted
                    // from the default unit and formatted with the mask, then the product unit
                    // symbol.
                    ttInventory.SetToolTip(m_InventoryLabel,
                        m_OrderLine.Storage.IsNew ? string.Empty :
                            m_OrderLine.Storage.ToString() + " (" + 
                            BOLibrary.WeightFromDefaultMU(m_OrderLine.Storage.AvailableStock).ToString(mask) + " " + 
                            m_OrderLine.Product.Unit.Symbol + ")");
                    // Pink means no storage is assigned yet and green means one is.
                    m_InventoryLabel.BackColor = m_OrderLine.Storage.IsNew ? Color.MistyRose : Color.PaleGreen;
                }
                else
                    m_OrderLine.Storage = null;
            }
        }

        /// <summary>
        /// Unlike SetInventoryStatus2, this reads the storages every time and replaces the line's
        /// storage with the first match, even when one was already chosen.
        /// </summary>
        private void SetInventoryStatus()
        {
            if (EDLibrary.UseInventory && m_OrderLine != null)
            {
                bool validToShow =  (m_OrderLine.Product.IsNew == false) && m_OrderLine.Product.InventoryProduct;
                m_InventoryLabel.Visible = validToShow;
                if (validToShow)
                {
                    GenericCollection gc = new GenericCollection("Storages");
                    gc.Criteria = "RecordDeleted = 0" +
                                    " AND ProductID = " + m_OrderLine.Product.ID.ToString() +
                                    " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() +
                                    " AND ID NOT IN (SELECT StorageID FROM DepartmentStorageRestrictions " +
                                        " WHERE RecordDeleted = 0" +
                                        " AND DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString() + ")";; 
                    gc.ReadCollection();
                    // The first row the collection returns becomes the line's storage, so row
                    // order decides the automatic choice.
                    if (gc.Count > 0)
                        m_OrderLine.Storage = gc[0] as Storage;
                    else
                        m_OrderLine.Storage = null;

                    string mask = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals);
                    m_InventoryLabel.Text = m_OrderLine.Storage.IsNew ? "N/A" :
                        m_OrderLine.Storage.RefNo.ToString() + (gc.Count > 1 ? "*" : string.Empty);

                    ttInventory.SetToolTip(m_InventoryLabel,
                        m_OrderLine.Storage.IsNew? string.Empty :
                            m_OrderLine.Storage.ToString() + " (" +
                            BOLibrary.WeightFromDefaultMU(m_OrderLine.Storage.AvailableStock).ToString(mask) + " " +
                            m_OrderLine.Product.Unit.Symbol + ")");
                    m_InventoryLabel.BackColor = m_OrderLine.Storage.IsNew ? Color.MistyRose : Color.PaleGreen;
                }
            }
        }

        /// <summary>
        /// Disables the data entry controls but leaves the context menu available.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            // The parameter is inverted once, so passing true disables every listed control and
            // false enables them.
            bool val = !disabled;
            btnInOut.Enabled =productQuickSelector.Enabled =btnStartMoisture.Enabled=   txtWh1.Enabled =txtWh2.Enabled = txtNet.Enabled = txtTestWeight.Enabled = txtTemperature.Enabled=txtImpuritiesContent.Enabled= 
                txtCorrection.Enabled=txtMoistureContent.Enabled= val;
        }
        #endregion
        #region Properties
        /// <summary>
        /// The order of steps matters here. AddNewOrderLine makes sure Lines[0] exists before
        /// UpdateMU calls RefreshOrderLines, which reads Lines[0].
        /// </summary>
        public Order Order
        {
            // Returns the order last assigned, or null before any assignment.
            get { return m_Order; }
            set
            {
                // Stored first, because AddNewOrderLine and every refresh below read m_Order.
                m_Order = value;

                AddNewOrderLine(false);
                         

                // UpdateMU already refreshes the price, so the price manager is made for the
                // order's line first.
                if (BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
                {
                    // Binds the field to the order's first line before the price manager captures
                    // it by reference.
                    m_OrderLine = m_Order.Lines[0];
                    priceManager = new PriceManager(ref m_OrderLine);
                }
                ((IUICustomize)this).UpdateMU();
                ((IUICustomize)this).UpdatePrices();
                ((IUICustomize)this).UpdateLanguage();
                // Runs after the captions are set. It lays out the deduction fields, sizes the
                // selector and recalculates the net for the new order.
                RefreshLayout();

                // For remote orders of that type, the product can be changed only when the
                // external order is new or carries no product ref.
                if(EDLibrary.CurrentRemoteOrder!=null && EDLibrary.CurrentRemoteOrder is  RemoteOrders.RemoteOrderBrise)
                    productQuickSelector.Enabled = m_Order.ExternalOrder.IsNew |
                        (!m_Order.ExternalOrder.IsNew & m_Order.ExternalOrder.ProductRefNo == 0);

                // Direction handling, the second price manager build and the inventory and media
                // refresh run only in the weighing system.
                if (BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
                    ObjectToControl();
            }
        }

        /// <summary>
        /// Direction precedence for a new order: a pending NewTicketDirection first, then
        /// CurrentTicketDirection (which is consumed), then the buy-as-default setting. A saved
        /// order always keeps its stored Direction.
        /// </summary>
        private void ObjectToControl()
        {
            string tag;
            // Example: a new order with NewTicketDirection empty and CurrentTicketDirection
            // "Outgoing" becomes outgoing and clears CurrentTicketDirection. The next new order
            // with nothing pending then falls to BuyAsDefaultTicketDirection and stores that pick.
            if(m_Order.IsNew)
            {
                if (BOLibrary.NewTicketDirection == "Incoming")
                {
                     btnInOut.Text = lblProduct.Text = tag = "Incoming Product";
                    m_Order.Direction = true;
                    // Copying the pending direction into the current direction makes the next new
                    // order take it too, once, after NewTicketDirection is cleared below.
                    BOLibrary.CurrentTicketDirection = BOLibrary.NewTicketDirection;  
                }
                else if (BOLibrary.NewTicketDirection == "Outgoing")
                {
                    btnInOut.Text = lblProduct.Text = tag = "Outgoing Product";
                    m_Order.Direction = false;
                    BOLibrary.CurrentTicketDirection = BOLibrary.NewTicketDirection;
                }
                else
                {
                    if (BOLibrary.CurrentTicketDirection == "Incoming")
                    {
                        btnInOut.Text = lblProduct.Text = tag = "Incoming Product";
                        m_Order.Direction = true;
                        BOLibrary.CurrentTicketDirection = string.Empty;
                    }
                    else if (BOLibrary.CurrentTicketDirection == "Outgoing")
                    {
                        btnInOut.Text = lblProduct.Text = tag = "Outgoing Product";
                        m_Order.Direction = false;
                        BOLibrary.CurrentTicketDirection = string.Empty;
                    }
                    else if (BOLibrary.BuyAsDefaultTicketDirection)
                    {
                        btnInOut.Text = lblProduct.Text = tag = "Incoming Product";
                        m_Order.Direction = true;
                        // The default pick is stored as the current direction, so the following
                        // new order repeats it once and clears it.
                        BOLibrary.CurrentTicketDirection = "Incoming";
                    }
                    else
                    {
                        btnInOut.Text = lblProduct.Text = tag = "Outgoing Product";
                        m_Order.Direction = false;
                        BOLibrary.CurrentTicketDirection = "Outgoing";
                    }
                }
            }
            else
            {
                // For a saved order, true means incoming and false means outgoing. The stored
                // value is only displayed, never changed here.
                if (m_Order.Direction)
                    btnInOut.Text = lblProduct.Text = tag = "Incoming Product";
                else
                    btnInOut.Text = lblProduct.Text = tag = "Outgoing Product";

                // A saved order does not pass its direction on to a later new order.
                BOLibrary.CurrentTicketDirection = string.Empty;
            }

            // Rebuilt around the current line each time a direction is applied.
            priceManager = new PriceManager(ref m_OrderLine);
            // NewTicketDirection is a one-shot request and is cleared once applied, so the next
            // order does not inherit it.
            BOLibrary.NewTicketDirection = string.Empty;

            // Keeps a storage the line already has and auto-picks one only when the line's storage
            // is still new.
            SetInventoryStatus2();

            // The attachment icon is recalculated for the order just shown.
            pbScan.Visible = MediaEnabled;
        }

        /// <summary>
        /// Shows the deduction fields that are enabled, sizes the product selector, recalculates
        /// the net and places the inventory label.
        /// </summary>
        void RefreshLayout()
        {
            // The correction box shows whenever either deduction is in use. The weighing system
            // always shows all three fields, whatever the flags.
            lblCorrection.Visible = txtCorrection.Visible = EDLibrary.CalculateNetUsingMC | EDLibrary.CalculateNetUsingImpurities;
            lblMoistureContent.Visible = txtMoistureContent.Visible = EDLibrary.CalculateNetUsingMC;
            lblImpuritiesContent.Visible = txtImpuritiesContent.Visible = EDLibrary.CalculateNetUsingImpurities;
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                txtCorrection.Visible = true;
                lblCorrection.Visible = true;
                txtMoistureContent.Visible = true;
                lblMoistureContent.Visible = true;
                txtImpuritiesContent.Visible = true;
                lblImpuritiesContent.Visible = true;
            }
            
            // Grey background marks the correction box as a computed value that cannot be typed
            // in.
            txtCorrection.BackColor = SystemColors.ControlLight;
            if(EDLibrary.CurrentApplication!=TelreTiaApplications.WeighingSystem)
            {
                // With only moisture enabled, the moisture box moves into the impurities slot next
                // to the correction box, so no empty column is left between them.
                if (EDLibrary.CalculateNetUsingMC & !EDLibrary.CalculateNetUsingImpurities)
                {
                    txtMoistureContent.Left = txtImpuritiesContent.Left;
                    lblMoistureContent.Left = lblImpuritiesContent.Left;
                }
            }

            // Sized after the visibility and position changes above, because its width depends on
            // which field is first on its right.
            SizeProductSelector();

            // Reads m_Order's status, so RefreshLayout can only run once an order is assigned.
            UpdateNetCalculation();

            if (m_InventoryLabel != null)
            {
                // The inventory label sits inside the right edge of the product selector, so it
                // must be placed after the selector's width is set.
                m_InventoryLabel.Top = productQuickSelector.Top + 1;
                m_InventoryLabel.Left = productQuickSelector.Left + productQuickSelector.Width - m_InventoryLabel.Width - 1;
            }
        }

        /// <summary>
        /// The width rule holds at the panel's real width: the layout runs it again after each resize, as the
        /// order is set while the panel is still narrow.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // The base layout runs first, so the anchored fields have moved to their new positions
            // before the selector width is measured from them.
            base.OnLayout(levent);
            SizeProductSelector();
        }

        void SizeProductSelector()
        {
            // The product selector stretches up to the first visible field on its right, leaving a
            // 6-pixel gap.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                productQuickSelector.Width = (txtTestWeight.Left) - productQuickSelector.Left - 6;
            else
            {
                if (!EDLibrary.CalculateNetUsingMC & !EDLibrary.CalculateNetUsingImpurities)
                    productQuickSelector.Width = (txtCorrection.Left + txtCorrection.Width) - productQuickSelector.Left;
                else if ((EDLibrary.CalculateNetUsingMC & !EDLibrary.CalculateNetUsingImpurities) | (!EDLibrary.CalculateNetUsingMC & EDLibrary.CalculateNetUsingImpurities))
                    productQuickSelector.Width = (txtImpuritiesContent.Left) - productQuickSelector.Left - 6;
                else if (EDLibrary.CalculateNetUsingMC & EDLibrary.CalculateNetUsingImpurities)
                    productQuickSelector.Width = (txtMoistureContent.Left) - productQuickSelector.Left - 6;
            }
        }

        /// <summary>
        /// Rebinds the panel to Lines[0] and pushes every stored value into the boxes. The order
        /// must already have at least one line.
        /// </summary>
        public void RefreshOrderLines()
        {
            m_OrderLine = m_Order.Lines[0];
            m_DontTriggerChangeEvents = true;
            productQuickSelector.SelectedObject = m_OrderLine.Product;
            // Zero values are shown as empty boxes, so an empty box and 0 mean the same to
            // ObjectChanged.
            txtMoistureContent.Text = m_OrderLine.HumidityPercent == 0M ? string.Empty : m_OrderLine.HumidityPercent.ToString();
            txtImpuritiesContent.Text = m_OrderLine.ImpuritiesPercent == 0M ? string.Empty : m_OrderLine.ImpuritiesPercent.ToString();
            txtTestWeight.Text = m_OrderLine.M3stk == 0M ? string.Empty : m_OrderLine.M3stk.ToString();
            txtTemperature.Text = m_OrderLine.Temperature == 0M ? string.Empty : m_OrderLine.Temperature.ToString();
            // Weights are stored in the default unit and shown converted to the display unit. A
            // zero weight shows as an empty box.
            txtWh1.Text = m_OrderLine.S1_Weight == 0M ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.S1_Weight).ToString();
            txtWh2.Text = m_OrderLine.S2_Weight == 0M ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.S2_Weight).ToString();
            // Called while still muted, because in single-weight mode it writes "0" into the first
            // weight box.
            RefreshWeighingData();
            m_DontTriggerChangeEvents = false;

            // Legal-for-trade stops typing in the weight boxes. Text set in code still flows
            // through ObjectChanged.
            txtWh1.ReadOnly = txtWh2.ReadOnly = EDLibrary.LegalForTrade;
            // Runs after editing is unmuted, so any storage it picks is assigned on the line
            // directly, not through a box.
            SetInventoryStatus2();
        }

        /// <summary>
        /// Writes the derived values from the line to the screen: correction, net, weighing times
        /// and the M/T marks. It changes the line only in single-weight mode.
        /// </summary>
        void RefreshWeighingData()
        {
            if (EDLibrary.SingleWeightMode)
            {
                // In single-weight mode the first weighing is fixed at zero and stamped now, so
                // the net is the second weight alone.
                m_OrderLine.S1_Weight = 0;
                m_OrderLine.S1_Datetime = System.DateTime.Now;
                txtWh1.Text = "0";
                txtWh1.Enabled = false;
            }

            // The deduction shows converted to the display unit, or as an empty box when it is
            // zero.
            txtCorrection.Text = m_OrderLine.AdjustmentWeight == 0M ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.AdjustmentWeight).ToString();
            txtNet.Text = BOLibrary.WeightFromDefaultMU(m_OrderLine.Net).ToString();

            // The label stays empty while no weighing time is recorded, that is while the time is
            // DateTime.MinValue.
            lblS1Date.Text = m_OrderLine.S1_Datetime ==System.DateTime.MinValue ? string.Empty : m_OrderLine.S1_Datetime.ToString(EDLibrary.CustomDateFormat) + "\r\n" + m_OrderLine.S1_Datetime.ToString(EDLibrary.CustomDateFormat);
            lblS2Date.Text = m_OrderLine.S2_Datetime ==System.DateTime.MinValue ? string.Empty : m_OrderLine.S2_Datetime.ToString(EDLibrary.CustomDateFormat) + "\r\n" + m_OrderLine.S2_Datetime.ToString(EDLibrary.CustomDateFormat);
            lblMoisture.Text = m_OrderLine.Moisture_DateTime ==System.DateTime.MinValue ? string.Empty : m_OrderLine.Moisture_DateTime.ToString(EDLibrary.CustomDateFormat);

            // The "M" (manual, red) mark wins over the "T" (tare, green) mark on the first weight.
            if (m_OrderLine.Manuel_S1)
            {
                lblWh1M.ForeColor = Color.Red;
                lblWh1M.Text = "M" ;
                lblWh1M.Visible = true;
            }
            else if(m_OrderLine.TareUsed)
            {
                lblWh1M.ForeColor = Color.Green;
                lblWh1M.Text = "T" ;
                lblWh1M.Visible = true;
            }
            else
                lblWh1M.Visible = false;

            // The second weight has only the manual mark. No tare mark applies to it.
            lblWh2M.Visible = m_OrderLine.Manuel_S2;
            // The moisture "M" mark appears only in the weighing system, for a value typed by hand
            // that has no reader id.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && m_ManualMoisture && (m_OrderLine.MoistureId == string.Empty || m_OrderLine.MoistureId == null))
                lblMoistureM.Visible = true;
            else
                lblMoistureM.Visible = false;

        }

        /// <summary>
        /// Replaces the order's pricing methods and rebuilds the price manager's functions from
        /// them. When refreshPrice is set, it reloads the panel from the line. It needs an existing
        /// price manager.
        /// </summary>
        public void RefreshPriceManager(PricingMethod[] array, bool refreshPrice)
        {
            // The new price structure must be set before the pricing functions are rebuilt from
            // it.
            m_Order.PriceStructure = array;
            priceManager.CreatePricingFunctions();
            if (refreshPrice)
                RefreshOrderLines();
        }
        #endregion

        #region Public methods
        internal void SetFocusOnLastLine()
        {
        }

        /// <summary>
        /// Focuses the first empty deduction field in the order impurities, then moisture, and
        /// otherwise the second weight.
        /// </summary>
        internal void SetFocusOnLastLineSecondWeighing()
        {
            if (EDLibrary.CalculateNetUsingImpurities && string.IsNullOrEmpty(txtImpuritiesContent.Text))
                txtImpuritiesContent.Focus();
            else if (EDLibrary.CalculateNetUsingMC && string.IsNullOrEmpty(txtMoistureContent.Text))
                txtMoistureContent.Focus();
            else
                txtWh2.Focus();
        }

        /// <summary>
        /// Focuses nothing when there is no line.
        /// </summary>
        internal void SetFocusOnProduct()
        {
            // With a line, focus goes to the first step still open: product, then first weighing,
            // then second weighing.
            if (m_OrderLine!=null && m_OrderLine.Product.IsNew)
                productQuickSelector.Focus();
            else if (m_OrderLine != null && m_OrderLine.S1_Weight == 0)
                txtWh1.Focus();
            else if (m_OrderLine != null && m_OrderLine.S1_Weight != 0)
                txtWh2.Focus();
        }

        internal void RefreshProducts(bool shareDataBetweenCompanies)
        {
        }

        /// <summary>
        /// The panel edits only Lines[0], so a line is created only when the order has none.
        /// </summary>
        internal void AddNewOrderLine(bool automatic)
        {
            if (m_Order.Lines.Count > 0)
                return;
            OrderLine ol = new OrderLine();
            // Reads the Order property, which returns the same m_Order this method checked above.
            ol.Order = Order;
            // Placeholders that ProductChanged replaces with the product's own category and
            // formula once a product is chosen.
            ol.Category = ProductCategory.Default;
            // The line is numbered from the order's own line list before it is added to that list.
            ol.WheighingNo = m_Order.Lines.GetNextWheighingNo();
            ol.CalcFormula = 0;
            ol.Product =null;
            m_Order.Lines.AddLine(ol);
            // A freshly added line makes the order unsaved even if nothing has been typed yet.
            m_Order.IsDirty = true;
            this.m_OrderLine = ol;
            // Listeners hear about the new line right away, before any boxes are filled.
            if ((object)LinesChanged != null) LinesChanged.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Fills the first weighing from a vehicle's tare and marks it as not typed. The text write
        /// then runs ObjectChanged, which keeps TareUsed and the tare date instead of stamping the
        /// current time.
        /// </summary>
        internal void SetVehicleTara(VehicleWeight vw)
        {
            decimal tara = vw.TaraWeight;
            // Tare is applied only when it is non-zero and the first weighing has no timestamp, so
            // it never overwrites a recorded first weight.
            if (tara != 0M && m_OrderLine.S1_Datetime == System.DateTime.MinValue)
            {
                // Both flags are set before the text, because ObjectChanged runs during the text
                // assignment and reads them.
                m_ManualWeight = false;
                m_OrderLine.TareUsed = true;
                m_OrderLine.S1_Datetime = vw.TaraDate;
                // The tare comes in the default unit and is written converted to the display unit.
                // ObjectChanged converts it back when storing.
                txtWh1.Text = BOLibrary.WeightFromDefaultMU(tara).ToString();
            }
        }

        /// <summary>
        /// Same rule as the overload above, except the tare value is passed in separately and vw
        /// supplies only the date.
        /// </summary>
        internal void SetVehicleTara(decimal tara, VehicleWeight vw)
        {
            if (tara != 0M && m_OrderLine.S1_Datetime == System.DateTime.MinValue)
            {
                m_ManualWeight = false;
                m_OrderLine.TareUsed = true;
                m_OrderLine.S1_Datetime = vw.TaraDate;
                txtWh1.Text = BOLibrary.WeightFromDefaultMU(tara).ToString();
            }
        }

        /// <summary>
        /// Drops the tare from the first weighing. Emptying the box runs ObjectChanged, which
        /// stores 0 for the first weight in place of the value just set on the line.
        /// </summary>
        internal void ClearTara()
        {
            m_OrderLine.TareUsed = false;
            m_OrderLine.S1_Datetime = DateTime.MinValue;
            m_OrderLine.S1_Weight = decimal.MinValue;
            txtWh1.Text = string.Empty;
        }

        /// <summary>
        /// For a silo department in the weighing system, this does nothing. Otherwise it reloads
        /// the panel from the line.
        /// </summary>
        internal void RefreshProducts()
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem &&
                BOLibrary.CurrentDepartment .BusinessType == BusinessTypes.Silo)
            {
            }
            else
                RefreshOrderLines();
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Runs on every TextChanged of the weight and content boxes. It always re-reads all
        /// fields, not just the sender, so the line always matches what is on screen. Text that is
        /// empty or not numeric is stored as 0.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            // RefreshOrderLines sets the text boxes in code while this flag is up. Without the
            // guard, each of those assignments would write a half-loaded set of values back into
            // the line.
            if (m_DontTriggerChangeEvents)
                return;

            // The text is in the display unit and is converted to the default unit. For example,
            // an empty box stores 0 and a numeric entry is stored converted.
            m_OrderLine.S1_Weight = !EDLibrary.IsNumeric(txtWh1.Text) ? 0 : BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtWh1.Text));
            m_OrderLine.S2_Weight = !EDLibrary.IsNumeric(txtWh2.Text) ? 0 : BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtWh2.Text));
            // Cleared before recalculating, so a stale deduction does not stay on the line when
            // neither moisture nor impurities is in use outside the weighing system.
            m_OrderLine.AdjustmentWeight = 0;
            // Test weight is kept only in the weighing system and is forced to 0 elsewhere, so a
            // hidden box never leaves a value behind.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                m_OrderLine.M3stk = !EDLibrary.IsNumeric(txtTestWeight.Text) ? 0 : Convert.ToDecimal(txtTestWeight.Text);
            else
                m_OrderLine.M3stk = 0;
            m_OrderLine.Temperature = !EDLibrary.IsNumeric(txtTemperature.Text) ? 0 : Convert.ToDecimal(txtTemperature.Text);
            
            if(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // Needs a product on the line. The product's cost price is converted to the
                // current unit, then the line total is recalculated from it.
                m_OrderLine.CostUnitPrice = BOLibrary.PriceFromDefaultMU(m_OrderLine.Product.CostPrice, BOLibrary.CurrentMU);
                m_OrderLine.CostPrice = m_OrderLine.TotalCostPrice();
            }

            // Only the box that raised the event gets its time and user updated. The other fields
            // were re-read above without touching their times.
            if (sender == txtWh1)
            {
                // Public weighing stamps the time when a value first arrives and keeps it.
                // Otherwise the time follows each edit: now, the tare date when a tare backs the
                // weight, or MinValue when the box is emptied.
                if (EDLibrary.PublicWeighing)
                {
                    if (m_OrderLine.S1_Datetime ==System.DateTime.MinValue)
                        m_OrderLine.S1_Datetime = System.DateTime.Now;
                }
                else
                    m_OrderLine.S1_Datetime = txtWh1.Text.Length > 0 ? (m_OrderLine.TareUsed ? m_OrderLine.S1_Datetime : DateTime.Now) : DateTime.MinValue;

                // A weight counts as manual only when it was typed and is not zero. Typing over a
                // tare weight drops the tare flag, so the "T" mark turns into "M".
                m_OrderLine.Manuel_S1 = m_ManualWeight && m_OrderLine.S1_Weight != 0;
                if(m_ManualWeight && m_OrderLine.TareUsed)
                    m_OrderLine.TareUsed =false;

                // A zero first weight cannot be a tare, so the tare flag is dropped and the T mark
                // disappears.
                if (m_OrderLine.S1_Weight == 0)
                    m_OrderLine.TareUsed = false;
                // Records who entered or changed the first weighing.
                m_OrderLine.S1_User = EDLibrary.CurrentUser;
            }

            if (sender == txtWh2)
            {
                // Same time rules as the first weighing, except no tare date applies to the
                // second.
                if (EDLibrary.PublicWeighing)
                {
                    if (m_OrderLine.S2_Datetime == System.DateTime.MinValue)
                        m_OrderLine.S2_Datetime = System.DateTime.Now;
                }
                else
                    m_OrderLine.S2_Datetime = txtWh2.Text.Length > 0 ? DateTime.Now : System.DateTime.MinValue;

                // Like the first weighing, a second weight counts as manual only when typed and
                // non-zero.
                m_OrderLine.Manuel_S2 = m_ManualWeight && m_OrderLine.S2_Weight != 0;
                m_OrderLine.S2_User = EDLibrary.CurrentUser;
            }

            // Any edit stamps the moisture time with the current time. Emptying the box clears the
            // time and the manual mark.
            if (sender == txtMoistureContent)
            {
                m_OrderLine.Moisture_DateTime = txtMoistureContent.Text.Length > 0 ? DateTime.Now : System.DateTime.MinValue;
                if (txtMoistureContent.Text.Length == 0)
                    m_ManualMoisture = false;

                // Outside the weighing system, an edited moisture value never keeps a reader id.
                if ((EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem))
                    m_OrderLine.MoistureId = String.Empty;
            }

            // The weighing system always re-reads and recalculates the deduction, even when
            // neither deduction flag is set.
            if (EDLibrary.CalculateNetUsingMC | EDLibrary.CalculateNetUsingImpurities|EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                m_OrderLine.HumidityPercent = !EDLibrary.IsNumeric(txtMoistureContent.Text) ? 0 : Convert.ToDecimal(txtMoistureContent.Text);
                m_OrderLine.ImpuritiesPercent = !EDLibrary.IsNumeric(txtImpuritiesContent.Text) ? 0 : Convert.ToDecimal(txtImpuritiesContent.Text);
                // A percentage outside 0–100 clears both the field and the correction, so no
                // deduction is built from it.
                if (m_OrderLine.HumidityPercent < 0 | m_OrderLine.HumidityPercent > 100)
                {
                    m_OrderLine.HumidityPercent = m_OrderLine.AdjustmentWeight = 0;
                    txtCorrection.Text = txtMoistureContent.Text = string.Empty;
                }
                if (m_OrderLine.ImpuritiesPercent < 0 | m_OrderLine.ImpuritiesPercent > 100)
                {
                    m_OrderLine.ImpuritiesPercent = m_OrderLine.AdjustmentWeight = 0;
                    txtCorrection.Text = txtImpuritiesContent.Text = string.Empty;
                }
                CalculateAdjustmentWeight();
            }
            // Written after the deduction is recalculated, so the net shown includes it.
            txtNet.Text = BOLibrary.WeightFromDefaultMU(m_OrderLine.Net).ToString();

            // Redraws times and marks from the flags just updated above.
            RefreshWeighingData();

            // The price is taken last, after weights and deduction are final.
            if (BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
                m_OrderLine.BaseAmount = priceManager.GetPrice();

            // Fired for every accepted edit, including each keystroke in a box.
            if ((object)LinesChanged != null) LinesChanged.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// KeyPress is raised before the text changes, so the manual flag is already set when
        /// ObjectChanged runs. Enter on an empty box, or '+' on a filled one, asks the host for a
        /// scale reading and marks the coming value as not manual. Any other key marks it manual.
        /// </summary>
        private void RequestWeight(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && (sender as TextBox).Text.Trim() == string.Empty)
            {
                m_ManualWeight = false;
                (sender as TextBox).Focus();
                if ((object)WeightRequest != null) WeightRequest.Invoke(sender, new EventArgs());
            }
            else if (e.KeyChar == '+' && (sender as TextBox).Text.Trim() != string.Empty)
            {
                m_ManualWeight = false;
                (sender as TextBox).Focus();
                if ((object)WeightRequest != null) WeightRequest.Invoke(sender, new EventArgs());
            }
            else
                m_ManualWeight = true;
        }
        #endregion

        /// <summary>
        /// Each time the panel gains focus, the product selector is rescoped to the order's company
        /// or client. A panel without a line skips this.
        /// </summary>
        private void OrderLinesListEx_Enter(object sender, EventArgs e)
        {
            if (m_OrderLine == null)
                return;

            // When products are not shared between companies, the selector lists only the order's
            // company's products.
            if (!EDLibrary.ShareProductsBetweenCompanies & !EDLibrary.ShareDataBetweenCompanies)
                productQuickSelector.ParentObject = m_OrderLine.Order.Department.Company;
            
            // for view on buyer with supplier products
            if (m_OrderLine!=null && m_OrderLine.Order.Department.SpecialType == SpecialTypes.ClientDepartment)
            {
                // For a client department, the selector switches to the client's supplier
                // products, filtered by the order's client id.
                productQuickSelector.ObjectType = Editors.ProductSuppliersView;
                productQuickSelector.Criteria = " SupplierID = " + m_OrderLine.Order.Client.ID.ToString();
                productQuickSelector.ParentObject = m_OrderLine.Order.Client;
            }       
        }

        /// <summary>
        /// Strips the "RefNo - " prefix to get the name as typed. Example: RefNo 42 with text "42 -
        /// Wheat" gives "Wheat". A listeners' notice goes out only when that name differs from the
        /// product's own name.
        /// </summary>
        private void productQuickSelector_Leave(object sender, EventArgs e)
        {
            m_OrderLine.ProductName = productQuickSelector.Text.Replace(m_OrderLine.Product.RefNo.ToString() + " - ", string.Empty);
            if (m_OrderLine.Product.IsNew == false && m_OrderLine.ProductName != m_OrderLine.Product.Name)
            {
                if ((object)LinesChanged != null) LinesChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Selecting a product checks it against the department and the date before copying its
        /// unit, price, VAT, category and standard percentages onto the line.
        /// </summary>
        private void ProductChanged(object sender, EventArgs e)
        {
            // Save old weight to use it on the new line
            decimal oldWight = m_OrderLine.S1_Weight;

            // Only a new line with no first weight is reset. A line that is already half weighed
            // keeps its weights when the product changes.
            if (sender!= null && m_OrderLine.IsNew && oldWight == 0)
                ResetInputControls();

            // Noted before the product is replaced. Only a line that had no product may be moved
            // to another department.
            bool newProduct = m_OrderLine.Product.IsNew;
            m_OrderLine.Product = productQuickSelector.SelectedObject as Product;

            
            // The department check applies only to active orders that have not had their second
            // weighing.
            if (m_Order.Status == OrderStatuses.Active &
                m_OrderLine.S2_Datetime == System.DateTime.MinValue &&
                !m_OrderLine.Product.IsNew &&
                !m_OrderLine.Product.IsValidOnDepartment(m_Order.Department))
            {
                if (EDLibrary.AutoChangeDepartment && BOLibrary.CurrentApplication != TelreTiaApps.WeighingSystem)
                {
                    // When data or products are shared between companies, departments from all
                    // companies count. Otherwise only departments in the order's company do.
                    GenericCollection dpts = (EDLibrary.ShareDataBetweenCompanies |EDLibrary.ShareProductsBetweenCompanies) ? m_OrderLine.Product.ValidDepartments() : m_OrderLine.Product.ValidDepartments(m_Order.Department.Company);
                    // A department switch is tried only when the line had no product before and at
                    // least one valid department exists. Otherwise the selection is refused.
                    if (!newProduct | dpts.Count == 0)
                    {
                        // Refusing the selection clears both the line's product and the selector
                        // before returning, so neither keeps the rejected product.
                        MessageBox.Show(m_OrderLine.Product.ToString() + " - " + Properties.Resources.InvalidSelectionOnDepartment, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        m_OrderLine.Product = null;
                        productQuickSelector.SelectedObject = null;
                        return;
                    }

                    bool validDepartment = false;
                    // The first valid department on which the user has any permission for orders
                    // is taken, and the host is told through DepartmentChanged.
                    foreach (Department tdpt in dpts)
                    {
                        Permissions operationPermission = EDLibrary.GetPermission(Editors.OrdersView, tdpt);
                        if (operationPermission != Permissions.None)
                        {
                            m_OrderLine.Order.Department = tdpt;
                            if ((object)DepartmentChanged != null) DepartmentChanged.Invoke(this, new EventArgs());
                            // After the department switch, focus goes to the weighing part of the
                            // active order editor and then back to this panel.
                            EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.SetFocusOnWeighing();
                            this.Focus();
                            validDepartment = true;
                            break;
                        }
                    }
                    if (!validDepartment)
                    {
                        MessageBox.Show(m_OrderLine.Product.ToString() + " - " + Properties.Resources.InvalidSelectionOnDepartment, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        m_OrderLine.Product = null;
                        productQuickSelector.SelectedObject = null;
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(m_OrderLine.Product.ToString() + " - " + Properties.Resources.InvalidSelectionOnDepartment, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_OrderLine.Product = null;
                    productQuickSelector.SelectedObject = null;
                    return;
                }
            }

            // A product outside its valid schedule for the current date is cleared after the
            // department check has passed.
            if (!m_OrderLine.Product.IsNew && !m_OrderLine.Product.IsValidOnDate(System.DateTime.Now))
            {
                m_OrderLine.Product = null;
                productQuickSelector.SelectedObject = null;
                MessageBox.Show(Properties.Resources.InvalidSelectionCheckSchedule, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The unit stays empty while no product is selected.
                m_OrderLine.Unit = m_OrderLine.Product.IsNew ? null : m_OrderLine.Product.Unit;

                if(BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
                {
                    // In the weighing system, the line price comes from the product's first unit,
                    // or from its second unit when the product is priced on that.
                    if(!m_OrderLine.Product.PriceOnSecondUnit)
                        m_OrderLine.ProdUnitPrice = BOLibrary.PriceFromDisplayMU(m_OrderLine.Product.UnitPrice, m_OrderLine.Product.Unit);
                    else
                        m_OrderLine.ProdUnitPrice =BOLibrary.PriceToDisplayMU(m_OrderLine.Product.UnitPrice, m_OrderLine.Product.Unit2);
                }
                // VAT, category and calculation formula always follow the new product, whatever
                // the line's state.
                m_OrderLine.VATPercent = m_OrderLine.Product.VATPercent;
                m_OrderLine.Category = m_OrderLine.Product.Category;
                m_OrderLine.CalcFormula = m_OrderLine.Product.CalcFormulaId;
                if (EDLibrary.CalculateNetUsingMC)
                {
                    // In exceed-standard mode the product's percentage is the threshold. Copying
                    // it onto the line would make the excess zero, so it is copied only when that
                    // mode is off, and only for new lines.
                    if(m_OrderLine.IsNew & !EDLibrary.CalculateNetWhenExceedStandard)
                        m_OrderLine.HumidityPercent = m_OrderLine.Product.HumidityPercent;
                    
                    txtMoistureContent.Text = m_OrderLine.HumidityPercent > 0 ? m_OrderLine.HumidityPercent.ToString() : string.Empty;
                }
                if (EDLibrary.CalculateNetUsingImpurities)
                {
                    if(m_OrderLine.IsNew & !EDLibrary.CalculateNetWhenExceedStandard)
                        m_OrderLine.ImpuritiesPercent = m_OrderLine.Product.ImpuritiesPercent;

                    txtImpuritiesContent.Text = m_OrderLine.ImpuritiesPercent > 0 ? m_OrderLine.ImpuritiesPercent.ToString() : string.Empty;
                }

                // Recalculates the deduction from the percentages just copied or kept.
                UpdateNetCalculation();

                // The first weight saved at the start is offered again as a tare, dated with the
                // line's current first weighing time. SetVehicleTara applies it only when it is
                // non-zero and that time is MinValue.
                VehicleWeight vw = new VehicleWeight();
                vw.TaraWeight = oldWight;
                vw.TaraDate = m_OrderLine.S1_Datetime;

                SetVehicleTara(vw);
                
                // Created here if the Order setter did not create one, for example outside the
                // weighing system.
                if (priceManager == null)
                    priceManager = new PriceManager(ref m_OrderLine);

                // Does something only in the weighing system, where the line's BaseAmount is taken
                // from the price manager.
                RefreshPrice();

                // Storage is rechecked for the new product. Products that are not inventory
                // products lose any storage.
                SetInventoryStatus2();

                // Historic orders do not raise LinesChanged.
                if ((object)LinesChanged != null && m_Order.Status!=OrderStatuses.Historic) LinesChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Only the weighing system prices lines here. Elsewhere this leaves BaseAmount untouched.
        /// </summary>
        public void RefreshPrice()
        {
            if (BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
                m_OrderLine.BaseAmount = priceManager.GetPrice();
        }

        private void UpdateNetCalculation()
        {
            // Historic orders keep their stored deduction. It is only recalculated while the order
            // can still change.
            if (m_Order.Status!=OrderStatuses.Historic && (EDLibrary.CalculateNetUsingMC |EDLibrary.CalculateNetUsingImpurities))
            {
                CalculateAdjustmentWeight();
                // The screen and price are refreshed after the deduction changes, so the
                // correction box, net and BaseAmount match it.
                RefreshWeighingData();
                RefreshPrice();
            }
        }

        /// <summary>
        /// Empties the three weight boxes and marks what comes next as not typed. Each assignment
        /// runs ObjectChanged unless editing is muted.
        /// </summary>
        private void ResetInputControls()
        {
            m_ManualWeight = false;
            txtWh2.Text = txtNet.Text = txtWh1.Text = string.Empty;
        }

        /// <summary>
        /// Works out the deduction that is subtracted from the gross weight, in the default unit,
        /// from |S1 - S2|. Taking the absolute value makes the result the same whichever weighing
        /// was heavier, so incoming and outgoing tickets are handled alike. Impurities are assigned
        /// first and moisture is added with +=, so the impurities branch must stay ahead of the
        /// moisture branch.
        /// </summary>
        private void CalculateAdjustmentWeight()
        {
            decimal adjust = 0;
            // In exceed-standard mode only the part above the product's own percentage is
            // deducted, and a reading at or below the standard adds nothing. Example: gross 18000,
            // humidity 16 against a standard of 14 gives 18000 * 2 / 100 = 360.
            if (EDLibrary.CalculateNetWhenExceedStandard)
            {
                // Only the weighing system applies the Recipe factor. Other applications use the
                // plain excess below.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                {
                    decimal bushelWeight;
                    // If the product's Recipe text parses as a decimal, it scales the excess
                    // percentage. Example: gross 18000, impurities 3 against a standard of 1,
                    // Recipe "1.5" gives 18000 * (2 * 1.5 / 100) = 540. Recipe text that does not
                    // parse falls back to the plain excess.
                    if(decimal.TryParse(m_OrderLine.Product.Recipe, out bushelWeight))
                    {
                        if (EDLibrary.CalculateNetUsingImpurities && m_OrderLine.ImpuritiesPercent > m_OrderLine.Product.ImpuritiesPercent)
                            adjust = Math.Abs(m_OrderLine.S1_Weight - m_OrderLine.S2_Weight) * ((m_OrderLine.ImpuritiesPercent - m_OrderLine.Product.ImpuritiesPercent)* bushelWeight / 100);
                        if (EDLibrary.CalculateNetUsingMC && m_OrderLine.HumidityPercent > m_OrderLine.Product.HumidityPercent)
                            adjust += Math.Abs(m_OrderLine.S1_Weight - m_OrderLine.S2_Weight) * ((m_OrderLine.HumidityPercent - m_OrderLine.Product.HumidityPercent)* bushelWeight/ 100);
                    }
                    else
                    {
                        if (EDLibrary.CalculateNetUsingImpurities && m_OrderLine.ImpuritiesPercent > m_OrderLine.Product.ImpuritiesPercent)
                            adjust = Math.Abs(m_OrderLine.S1_Weight - m_OrderLine.S2_Weight) * ((m_OrderLine.ImpuritiesPercent - m_OrderLine.Product.ImpuritiesPercent) / 100);
                        if (EDLibrary.CalculateNetUsingMC && m_OrderLine.HumidityPercent > m_OrderLine.Product.HumidityPercent)
                            adjust += Math.Abs(m_OrderLine.S1_Weight - m_OrderLine.S2_Weight) * ((m_OrderLine.HumidityPercent - m_OrderLine.Product.HumidityPercent) / 100);;
                    }
                }
                else
                {
                    // Outside the weighing system, exceed-standard mode deducts only the excess,
                    // with no factor.
                    if (EDLibrary.CalculateNetUsingImpurities && m_OrderLine.ImpuritiesPercent > m_OrderLine.Product.ImpuritiesPercent)
                        adjust = Math.Abs(m_OrderLine.S1_Weight - m_OrderLine.S2_Weight) * ((m_OrderLine.ImpuritiesPercent - m_OrderLine.Product.ImpuritiesPercent) / 100);
                    if (EDLibrary.CalculateNetUsingMC && m_OrderLine.HumidityPercent > m_OrderLine.Product.HumidityPercent)
                        adjust += Math.Abs(m_OrderLine.S1_Weight - m_OrderLine.S2_Weight) * ((m_OrderLine.HumidityPercent - m_OrderLine.Product.HumidityPercent) / 100);;
                }

            }
            else
            {
                // Without a standard, the full percentages are deducted. Example: S1 30000, S2
                // 12000, impurities 2, humidity 3 gives 18000 * 0.02 + 18000 * 0.03 = 360 + 540 =
                // 900.
                if (EDLibrary.CalculateNetUsingImpurities)
                    adjust = Math.Abs(m_OrderLine.S1_Weight - m_OrderLine.S2_Weight) * (m_OrderLine.ImpuritiesPercent / 100);
                if (EDLibrary.CalculateNetUsingMC)
                    adjust += Math.Abs(m_OrderLine.S1_Weight - m_OrderLine.S2_Weight) * (m_OrderLine.HumidityPercent / 100);
            }
            // Stored in the default unit. RefreshWeighingData shows it converted in the correction
            // box.
            m_OrderLine.AdjustmentWeight =adjust;
        }

        /// <summary>
        /// Enter on the net box asks the host to finish the ticket, but only when this panel has
        /// the last TabIndex among its parent's controls.
        /// </summary>
        private void txtNet_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Example: with 5 controls in the parent, a TabIndex of 4 or more qualifies.
            if (TabIndex >= Parent.Controls.Count - 1 && e.KeyChar == '\r')
            {
                if ((object)FinishRequest != null)
                    FinishRequest.Invoke(this, new EventArgs());
            }
        }

        private void pbScan_Click(object sender, EventArgs e)
        {
            // Opens the media list for the line's product. The icon is recalculated afterwards in
            // case attachments were added or removed.
            Selector.ShowSelector(Editors.Media, null, null, true, false, true, "RelateType = 'Product' AND RelateID = " + m_OrderLine.Product.ID.ToString());
            pbScan.Visible = MediaEnabled;
        }

        /// <summary>
        /// The attachment icon appears only for a saved line whose product has at least one
        /// undeleted Media record. It is worked out again after every media dialog, because the
        /// dialog may add or delete records.
        /// </summary>
        private bool MediaEnabled
        {
            get
            {
                // Because of the && chain, the database query runs only when attachments are used
                // and the line is saved.
                return EDLibrary.AttachmentsUsed && !m_OrderLine.IsNew && Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Product' AND RelateID = '" + m_OrderLine.Product.ID.ToString() + "'");
            }
        }

        /// <summary>
        /// Any click updates which menu items are enabled, but only a right click opens the menu,
        /// at the pointer.
        /// </summary>
        private void lblDetails_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_Order != null)
            {
                // Historic orders cannot have their product picked or added. Editing or clearing
                // also needs a product on the first line.
                tsmiSelect.Enabled = tsmiAddNew.Enabled = m_Order.Status != OrderStatuses.Historic;
                tsmiEdit.Enabled = tsmiClearProduct.Enabled = m_Order.Status != OrderStatuses.Historic &&
                    m_Order.Lines.Count > 0 && !m_Order.Lines[0] .Product.IsNew;
                // Attachments need a product on the first line, whatever the order status.
                tsmiMediaAdd.Enabled = tsmiMediaScan.Enabled = m_Order.Lines.Count > 0 && !m_Order.Lines[0] .Product.IsNew;
                tsmiMediaView.Enabled = MediaEnabled;
                if(e.Button == MouseButtons.Right)
                    cmProduct.Show(this, e.X, e.Y);
            }
        }

        private void tsmiSelect_Click(object sender, EventArgs e)
        {
            // The menu items delegate to the product selector, which runs its own dialogs. Only
            // Select recalculates the attachment icon afterwards.
            productQuickSelector.SelectFromContextMenu();
            pbScan.Visible = MediaEnabled;
        }

        private void tsmiAddNew_Click(object sender, EventArgs e)
        {
            productQuickSelector.AddFromContextMenu();
        }

        private void tsmiEdit_Click(object sender, EventArgs e)
        {
            productQuickSelector.EditFromContectMenu();
        }

        private void tsmiClearProduct_Click(object sender, EventArgs e)
        {
            productQuickSelector.ClearData();
        }

        private void tsmiClearWeighing_Click(object sender, EventArgs e)
        {
            // Starts a new order through the shared collection of edited orders. A failure shows
            // its message in a warning box instead of propagating.
            try
            {
                EDLibrary.EditedOrdersCollections.AddNewOrder();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tsmiMediaAdd_Click(object sender, EventArgs e)
        {
            // The attachment is tied to both the order and the first line's product.
            FileSaver fs = new FileSaver(m_Order, m_Order.Lines[0].Product);
            DialogResult dr = fs.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Sets the flag after the first attachment, so MediaEnabled can turn true without
                // restarting.
                EDLibrary.AttachmentsUsed = true;
                pbScan.Visible = MediaEnabled;
            }
        }

        private void tsmiMediaScan_Click(object sender, EventArgs e)
        {
            // Uses the line's product name to label the scanned document. The "Product" relation
            // matches the one MediaEnabled queries.
            Scanner scan = new Scanner();
            // An unload comes before every load, so each use of the menu starts from a fresh load.
            scan.UnLoadSdk();
            if (scan.LoadSDK())
            {
                // An empty scanner name is treated as no scanner being present.
                if (scan.GetScannerName() != string.Empty)
                {
                    ScannerForm sf = new ScannerForm("Product", m_OrderLine.Product.Name);
                    // The scan dialog opens at a fixed screen position and size.
                    Point location = new Point(500, 100);
                    sf.BoundsEx = new Rectangle(location, new Size(465, 282));
                    DialogResult dr = sf.ShowDialog(this);
                    if (dr == DialogResult.OK)
                    {
                        EDLibrary.AttachmentsUsed = true;
                        pbScan.Visible = MediaEnabled;
                    }
                }
                else
                {
                    MessageBox.Show("Scanner not found!", "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        private void tsmiMediaView_Click(object sender, EventArgs e)
        {
            Selector.ShowSelector(Editors.Media, null, null, true, false, true, "RelateType = 'Product' AND RelateID = " + m_OrderLine.Product.ID.ToString());
            pbScan.Visible = MediaEnabled;
        }

        private void productQuickSelector_TextChanged(object sender, EventArgs e)
        {
            // Recalculated as the product text changes, so the icon follows the product being
            // typed or chosen.
            pbScan.Visible = MediaEnabled;
        }

        private void btnStartMoisture_Click(object sender, EventArgs e)
        {
            // A reading needs a chosen product. Without one, the user is told to pick a product
            // first.
            if (productQuickSelector.SelectedObject != null)
            {
                // The handler runs on the UI thread, so Refresh forces the yellow colour to paint
                // before the reading and the lime colour to paint after it.
                btnStartMoisture.BackColor = Color.Yellow;
                btnStartMoisture.Refresh();
                if ((object)MoistureRequest != null) MoistureRequest.Invoke(sender, new EventArgs());
                btnStartMoisture.BackColor = Color.Lime;
                btnStartMoisture.Refresh();
                // A reading that comes from the reader is not manual.
                m_ManualMoisture = false;
            }
            else
                MessageBox.Show("Please select a Product first.", "No Product", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Enter starts a moisture reading only if nothing was typed in this field since the last
        /// reading. Any other key marks the value as manual and stops Enter from calling the
        /// reader.
        /// </summary>
        private void txtMoistureContent_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Code 13 is Enter.
            if (Convert.ToInt32(e.KeyChar) == 13)
            {
                if (!m_ManualMoisture)
                {
                    if (productQuickSelector.SelectedObject != null)
                    {
                        btnStartMoisture.BackColor = Color.Yellow;
                        btnStartMoisture.Refresh();
                        if ((object)MoistureRequest != null) MoistureRequest.Invoke(btnStartMoisture, new EventArgs());
                        btnStartMoisture.BackColor = Color.Lime;
                        btnStartMoisture.Refresh();
                        m_ManualMoisture = false;
                    }
                    else
                        MessageBox.Show("Please select a Product first.", "No Product", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                m_ManualMoisture = true;
            }
        }

        /// <summary>
        /// Same Enter rule as the moisture box, using the same shared m_ManualMoisture flag. Typing
        /// in any of the three boxes marks the moisture as manual and disables Enter readings in
        /// all of them.
        /// </summary>
        private void txtTestWeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == 13)
            {
                if (!m_ManualMoisture)
                {
                    if (productQuickSelector.SelectedObject != null)
                    {
                        btnStartMoisture.BackColor = Color.Yellow;
                        btnStartMoisture.Refresh();
                        if ((object)MoistureRequest != null) MoistureRequest.Invoke(btnStartMoisture, new EventArgs());
                        btnStartMoisture.BackColor = Color.Lime;
                        btnStartMoisture.Refresh();
                        m_ManualMoisture = false;
                    }
                    else
                        MessageBox.Show("Please select a Product first.", "No Product", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                m_ManualMoisture = true;
            }
        }

        /// <summary>
        /// Same rule again, for the temperature box.
        /// </summary>
        private void txtTemperature_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == 13)
            {
                if (!m_ManualMoisture)
                {
                    if (productQuickSelector.SelectedObject != null)
                    {
                        btnStartMoisture.BackColor = Color.Yellow;
                        btnStartMoisture.Refresh();
                        if ((object)MoistureRequest != null) MoistureRequest.Invoke(btnStartMoisture, new EventArgs());
                        btnStartMoisture.BackColor = Color.Lime;
                        btnStartMoisture.Refresh();
                        m_ManualMoisture = false;
                    }
                    else
                        MessageBox.Show("Please select a Product first.", "No Product", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                m_ManualMoisture = true;
            }
        }

        // Update inout direction
        private void btnInOut_MouseUp(object sender, MouseEventArgs e)
        {
                // Only a right click toggles the direction. The test compares against the exact
                // button text set in ObjectToControl, so those strings must stay identical.
                if (e.Button == MouseButtons.Right)
                {
                    // A left click does nothing. A right click flips the order's Direction and the
                    // button text together.
                    if (btnInOut.Text == "Incoming Product")
                    {
                        btnInOut.Text = "Outgoing Product";
                        m_Order.Direction = false;
                        // Also stored as the current direction, so ObjectToControl carries this
                        // choice on to the next new order once.
                        BOLibrary.CurrentTicketDirection = "Outgoing";
                    }
                    else
                    {
                        btnInOut.Text = "Incoming Product";
                        m_Order.Direction = true;
                          BOLibrary.CurrentTicketDirection = "Incoming";     
                    }
                }
        }

        #region Component Designer generated code
        /// <summary>
        /// Releases the designer container. The inventory label is disposed through Controls, since
        /// it was added there.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The weighing fields are anchored top-right, so the whole row follows the right edge. The
        /// product selector, anchored left and right, takes up the width change, and
        /// SizeProductSelector then corrects it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblProduct = new Label();
            this.lblDetails = new Label();
            this.lblWh1 = new Label();
            this.lblWh2 = new Label();
            this.txtWh1 = new InputTextBox();
            this.txtWh2 = new InputTextBox();
            this.txtNet = new InputTextBox();
            this.lblNet = new Label();
            this.lblS1Date = new Label();
            this.lblS2Date = new Label();
            this.lblWh1M = new Label();
            this.lblWh2M = new Label();
            this.txtCorrection = new InputTextBox();
            this.txtMoistureContent = new InputTextBox();
            this.lblCorrection = new Label();
            this.lblMoistureContent = new Label();
            this.pbScan = new PictureBox();
            this.cmProduct = new ContextMenuStrip(this.components);
            this.tsmiSelect = new ToolStripMenuItem();
            this.tsmiAddNew = new ToolStripMenuItem();
            this.tsmiEdit = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsmiClearProduct = new ToolStripMenuItem();
            this.tsmiClearWeighing = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsmiMediaAdd = new ToolStripMenuItem();
            this.tsmiMediaScan = new ToolStripMenuItem();
            this.tsmiMediaView = new ToolStripMenuItem();
            this.txtImpuritiesContent = new InputTextBox();
            this.lblImpuritiesContent = new Label();
            this.txtTestWeight = new InputTextBox();
            this.lblTestWeight = new Label();
            this.btnStartMoisture = new Button();
            this.lblMoisture = new Label();
            this.lblMoistureM = new Label();
            this.txtTemperature = new InputTextBox();
            this.lblTemp = new Label();
            this.btnInOut = new Button();
            this.productQuickSelector = new QuickSelectorControl();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).BeginInit();
            this.cmProduct.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new Point(24, 32);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new Size(44, 13);
            this.lblProduct.TabIndex = 0;
            this.lblProduct.Text = "Product";
            // 
            // lblDetails
            // 
            this.lblDetails.BackColor = SystemColors.GradientActiveCaption;
            this.lblDetails.Dock = DockStyle.Top;
            this.lblDetails.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblDetails.ForeColor = SystemColors.ActiveCaptionText;
            this.lblDetails.Location = new Point(0, 0);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new Size(744, 24);
            this.lblDetails.TabIndex = 8;
            this.lblDetails.Text = "Weighing details";
            this.lblDetails.TextAlign = ContentAlignment.MiddleLeft;
            this.lblDetails.MouseClick += new MouseEventHandler(this.lblDetails_MouseClick);
            // 
            // lblWh1
            // 
            this.lblWh1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblWh1.Location = new Point(450, 32);
            this.lblWh1.Name = "lblWh1";
            this.lblWh1.Size = new Size(89, 13);
            this.lblWh1.TabIndex = 9;
            this.lblWh1.Text = "1st Wh";
            this.lblWh1.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblWh2
            // 
            this.lblWh2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblWh2.Location = new Point(545, 32);
            this.lblWh2.Name = "lblWh2";
            this.lblWh2.Size = new Size(89, 13);
            this.lblWh2.TabIndex = 10;
            this.lblWh2.Text = "2nd Wh";
            this.lblWh2.TextAlign = ContentAlignment.TopCenter;
            // 
            // txtWh1
            // 
            this.txtWh1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtWh1.BackColor = SystemColors.Window;
            this.txtWh1.DisplayMask = null;
            this.txtWh1.ErrorIconOnLeft = false;
            this.txtWh1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtWh1.Location = new Point(450, 48);
            this.txtWh1.MaskColor = Color.Yellow;
            this.txtWh1.Masked = Mask.Decimal;
            this.txtWh1.MaskedDecimalDigits = 2;
            this.txtWh1.Name = "txtWh1";
            this.txtWh1.Required = false;
            this.txtWh1.Size = new Size(89, 26);
            this.txtWh1.TabIndex = 5;
            this.txtWh1.TextAlign = HorizontalAlignment.Right;
            this.txtWh1.TextChanged += new EventHandler(this.ObjectChanged);
            this.txtWh1.KeyPress += new KeyPressEventHandler(this.RequestWeight);
            // 
            // txtWh2
            // 
            this.txtWh2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtWh2.BackColor = SystemColors.Window;
            this.txtWh2.DisplayMask = null;
            this.txtWh2.ErrorIconOnLeft = false;
            this.txtWh2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtWh2.Location = new Point(545, 48);
            this.txtWh2.MaskColor = Color.Yellow;
            this.txtWh2.Masked = Mask.Decimal;
            this.txtWh2.MaskedDecimalDigits = 2;
            this.txtWh2.Name = "txtWh2";
            this.txtWh2.Required = false;
            this.txtWh2.Size = new Size(89, 26);
            this.txtWh2.TabIndex = 6;
            this.txtWh2.TextAlign = HorizontalAlignment.Right;
            this.txtWh2.TextChanged += new EventHandler(this.ObjectChanged);
            this.txtWh2.KeyPress += new KeyPressEventHandler(this.RequestWeight);
            // 
            // txtNet
            // 
            this.txtNet.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtNet.BackColor = SystemColors.Window;
            this.txtNet.DisplayMask = null;
            this.txtNet.ErrorIconOnLeft = false;
            this.txtNet.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNet.Location = new Point(640, 48);
            this.txtNet.MaskColor = Color.Yellow;
            this.txtNet.Masked = Mask.Decimal;
            this.txtNet.MaskedDecimalDigits = 2;
            this.txtNet.Name = "txtNet";
            this.txtNet.ReadOnly = true;
            this.txtNet.Required = false;
            this.txtNet.Size = new Size(89, 26);
            this.txtNet.TabIndex = 7;
            this.txtNet.TextAlign = HorizontalAlignment.Right;
            this.txtNet.KeyPress += new KeyPressEventHandler(this.txtNet_KeyPress);
            // 
            // lblNet
            // 
            this.lblNet.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblNet.Location = new Point(640, 32);
            this.lblNet.Name = "lblNet";
            this.lblNet.Size = new Size(89, 13);
            this.lblNet.TabIndex = 12;
            this.lblNet.Text = "Net weight";
            this.lblNet.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblS1Date
            // 
            this.lblS1Date.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblS1Date.Location = new Point(450, 77);
            this.lblS1Date.Name = "lblS1Date";
            this.lblS1Date.Size = new Size(89, 29);
            this.lblS1Date.TabIndex = 13;
            this.lblS1Date.Text = "2nd Wh date";
            this.lblS1Date.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblS2Date
            // 
            this.lblS2Date.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblS2Date.Location = new Point(545, 77);
            this.lblS2Date.Name = "lblS2Date";
            this.lblS2Date.Size = new Size(89, 29);
            this.lblS2Date.TabIndex = 14;
            this.lblS2Date.Text = "1st Wh date";
            this.lblS2Date.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblWh1M
            // 
            this.lblWh1M.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblWh1M.AutoSize = true;
            this.lblWh1M.ForeColor = Color.Red;
            this.lblWh1M.Location = new Point(447, 32);
            this.lblWh1M.Name = "lblWh1M";
            this.lblWh1M.Size = new Size(16, 13);
            this.lblWh1M.TabIndex = 15;
            this.lblWh1M.Text = "M";
            this.lblWh1M.Visible = false;
            // 
            // lblWh2M
            // 
            this.lblWh2M.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblWh2M.AutoSize = true;
            this.lblWh2M.ForeColor = Color.Red;
            this.lblWh2M.Location = new Point(542, 32);
            this.lblWh2M.Name = "lblWh2M";
            this.lblWh2M.Size = new Size(16, 13);
            this.lblWh2M.TabIndex = 16;
            this.lblWh2M.Text = "M";
            this.lblWh2M.Visible = false;
            // 
            // txtCorrection
            // 
            this.txtCorrection.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtCorrection.BackColor = SystemColors.Window;
            this.txtCorrection.DisplayMask = null;
            this.txtCorrection.ErrorIconOnLeft = false;
            this.txtCorrection.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCorrection.Location = new Point(365, 48);
            this.txtCorrection.MaskColor = Color.Yellow;
            this.txtCorrection.Masked = Mask.Decimal;
            this.txtCorrection.MaskedDecimalDigits = 2;
            this.txtCorrection.Name = "txtCorrection";
            this.txtCorrection.ReadOnly = true;
            this.txtCorrection.Required = false;
            this.txtCorrection.Size = new Size(79, 26);
            this.txtCorrection.TabIndex = 4;
            this.txtCorrection.TabStop = false;
            this.txtCorrection.TextAlign = HorizontalAlignment.Right;
            // 
            // txtMoistureContent
            // 
            this.txtMoistureContent.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtMoistureContent.BackColor = SystemColors.Window;
            this.txtMoistureContent.DisplayMask = null;
            this.txtMoistureContent.ErrorIconOnLeft = false;
            this.txtMoistureContent.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtMoistureContent.Location = new Point(232, 48);
            this.txtMoistureContent.MaskColor = Color.Yellow;
            this.txtMoistureContent.Masked = Mask.Decimal;
            this.txtMoistureContent.MaskedDecimalDigits = 2;
            this.txtMoistureContent.MaxLength = 5;
            this.txtMoistureContent.Name = "txtMoistureContent";
            this.txtMoistureContent.Required = false;
            this.txtMoistureContent.Size = new Size(60, 26);
            this.txtMoistureContent.TabIndex = 3;
            this.txtMoistureContent.TextAlign = HorizontalAlignment.Right;
            this.txtMoistureContent.TextChanged += new EventHandler(this.ObjectChanged);
            this.txtMoistureContent.KeyPress += new KeyPressEventHandler(this.txtMoistureContent_KeyPress);
            // 
            // lblCorrection
            // 
            this.lblCorrection.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblCorrection.Location = new Point(367, 32);
            this.lblCorrection.Name = "lblCorrection";
            this.lblCorrection.Size = new Size(76, 13);
            this.lblCorrection.TabIndex = 20;
            this.lblCorrection.Text = "Correction";
            this.lblCorrection.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblMoistureContent
            // 
            this.lblMoistureContent.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblMoistureContent.Location = new Point(229, 32);
            this.lblMoistureContent.Name = "lblMoistureContent";
            this.lblMoistureContent.Size = new Size(66, 13);
            this.lblMoistureContent.TabIndex = 19;
            this.lblMoistureContent.Text = "MC [%]";
            this.lblMoistureContent.TextAlign = ContentAlignment.TopCenter;
            // 
            // pbScan
            // 
            this.pbScan.Cursor = Cursors.Hand;
            this.pbScan.Image = Properties.Resources.document_icon_sm;
            this.pbScan.Location = new Point(147, 3);
            this.pbScan.Name = "pbScan";
            this.pbScan.Size = new Size(15, 17);
            this.pbScan.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbScan.TabIndex = 127;
            this.pbScan.TabStop = false;
            this.pbScan.Visible = false;
            this.pbScan.Click += new EventHandler(this.pbScan_Click);
            // 
            // cmProduct
            // 
            this.cmProduct.Items.AddRange(new ToolStripItem[] {
            this.tsmiSelect,
            this.tsmiAddNew,
            this.tsmiEdit,
            this.toolStripSeparator1,
            this.tsmiClearProduct,
            this.tsmiClearWeighing,
            this.toolStripSeparator2,
            this.tsmiMediaAdd,
            this.tsmiMediaScan,
            this.tsmiMediaView});
            this.cmProduct.Name = "cmProduct";
            this.cmProduct.Size = new Size(156, 192);
            // 
            // tsmiSelect
            // 
            this.tsmiSelect.Image = Properties.Resources.Documents_Down;
            this.tsmiSelect.Name = "tsmiSelect";
            this.tsmiSelect.Size = new Size(155, 22);
            this.tsmiSelect.Text = "Select";
            this.tsmiSelect.Click += new EventHandler(this.tsmiSelect_Click);
            // 
            // tsmiAddNew
            // 
            this.tsmiAddNew.Image = Properties.Resources.document_add;
            this.tsmiAddNew.Name = "tsmiAddNew";
            this.tsmiAddNew.Size = new Size(155, 22);
            this.tsmiAddNew.Text = "Add New";
            this.tsmiAddNew.Click += new EventHandler(this.tsmiAddNew_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Image = Properties.Resources.document_edit;
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new Size(155, 22);
            this.tsmiEdit.Text = "Edit";
            this.tsmiEdit.Click += new EventHandler(this.tsmiEdit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(152, 6);
            // 
            // tsmiClearProduct
            // 
            this.tsmiClearProduct.Image = Properties.Resources.clear1;
            this.tsmiClearProduct.Name = "tsmiClearProduct";
            this.tsmiClearProduct.Size = new Size(155, 22);
            this.tsmiClearProduct.Text = "Clear Product";
            this.tsmiClearProduct.Click += new EventHandler(this.tsmiClearProduct_Click);
            // 
            // tsmiClearWeighing
            // 
            this.tsmiClearWeighing.Image = Properties.Resources.clear_weighing;
            this.tsmiClearWeighing.Name = "tsmiClearWeighing";
            this.tsmiClearWeighing.Size = new Size(155, 22);
            this.tsmiClearWeighing.Text = "Clear Weighing";
            this.tsmiClearWeighing.Click += new EventHandler(this.tsmiClearWeighing_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(152, 6);
            // 
            // tsmiMediaAdd
            // 
            this.tsmiMediaAdd.Image = Properties.Resources.add_document;
            this.tsmiMediaAdd.Name = "tsmiMediaAdd";
            this.tsmiMediaAdd.Size = new Size(155, 22);
            this.tsmiMediaAdd.Text = "Add Document";
            this.tsmiMediaAdd.Click += new EventHandler(this.tsmiMediaAdd_Click);
            // 
            // tsmiMediaScan
            // 
            this.tsmiMediaScan.Image = Properties.Resources.add_scan;
            this.tsmiMediaScan.Name = "tsmiMediaScan";
            this.tsmiMediaScan.Size = new Size(155, 22);
            this.tsmiMediaScan.Text = "Add Scan";
            this.tsmiMediaScan.Click += new EventHandler(this.tsmiMediaScan_Click);
            // 
            // tsmiMediaView
            // 
            this.tsmiMediaView.Image = Properties.Resources.display;
            this.tsmiMediaView.Name = "tsmiMediaView";
            this.tsmiMediaView.Size = new Size(155, 22);
            this.tsmiMediaView.Text = "View Media";
            this.tsmiMediaView.Click += new EventHandler(this.tsmiMediaView_Click);
            // 
            // txtImpuritiesContent
            // 
            this.txtImpuritiesContent.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtImpuritiesContent.BackColor = SystemColors.Window;
            this.txtImpuritiesContent.DisplayMask = null;
            this.txtImpuritiesContent.ErrorIconOnLeft = false;
            this.txtImpuritiesContent.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtImpuritiesContent.Location = new Point(299, 48);
            this.txtImpuritiesContent.MaskColor = Color.Yellow;
            this.txtImpuritiesContent.Masked = Mask.Decimal;
            this.txtImpuritiesContent.MaskedDecimalDigits = 2;
            this.txtImpuritiesContent.MaxLength = 5;
            this.txtImpuritiesContent.Name = "txtImpuritiesContent";
            this.txtImpuritiesContent.Required = false;
            this.txtImpuritiesContent.Size = new Size(60, 26);
            this.txtImpuritiesContent.TabIndex = 4;
            this.txtImpuritiesContent.TextAlign = HorizontalAlignment.Right;
            this.txtImpuritiesContent.TextChanged += new EventHandler(this.ObjectChanged);
            // 
            // lblImpuritiesContent
            // 
            this.lblImpuritiesContent.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblImpuritiesContent.Location = new Point(296, 32);
            this.lblImpuritiesContent.Name = "lblImpuritiesContent";
            this.lblImpuritiesContent.Size = new Size(69, 13);
            this.lblImpuritiesContent.TabIndex = 129;
            this.lblImpuritiesContent.Text = "Imp [%]";
            this.lblImpuritiesContent.TextAlign = ContentAlignment.TopCenter;
            // 
            // txtTestWeight
            // 
            this.txtTestWeight.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtTestWeight.BackColor = SystemColors.Window;
            this.txtTestWeight.DisplayMask = null;
            this.txtTestWeight.ErrorIconOnLeft = false;
            this.txtTestWeight.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtTestWeight.Location = new Point(100, 48);
            this.txtTestWeight.MaskColor = Color.Yellow;
            this.txtTestWeight.Masked = Mask.Decimal;
            this.txtTestWeight.MaskedDecimalDigits = 2;
            this.txtTestWeight.MaxLength = 5;
            this.txtTestWeight.Name = "txtTestWeight";
            this.txtTestWeight.Required = false;
            this.txtTestWeight.Size = new Size(60, 26);
            this.txtTestWeight.TabIndex = 1;
            this.txtTestWeight.TextAlign = HorizontalAlignment.Right;
            this.txtTestWeight.Visible = false;
            this.txtTestWeight.TextChanged += new EventHandler(this.ObjectChanged);
            this.txtTestWeight.KeyPress += new KeyPressEventHandler(this.txtTestWeight_KeyPress);
            // 
            // lblTestWeight
            // 
            this.lblTestWeight.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblTestWeight.Location = new Point(97, 32);
            this.lblTestWeight.Name = "lblTestWeight";
            this.lblTestWeight.Size = new Size(66, 13);
            this.lblTestWeight.TabIndex = 131;
            this.lblTestWeight.Text = "Test Wh";
            this.lblTestWeight.TextAlign = ContentAlignment.TopCenter;
            this.lblTestWeight.Visible = false;
            // 
            // btnStartMoisture
            // 
            this.btnStartMoisture.BackColor = Color.Lime;
            this.btnStartMoisture.BackgroundImageLayout = ImageLayout.None;
            this.btnStartMoisture.Cursor = Cursors.Hand;
            this.btnStartMoisture.FlatAppearance.BorderColor = Color.Lime;
            this.btnStartMoisture.FlatAppearance.BorderSize = 0;
            this.btnStartMoisture.Location = new Point(3, 50);
            this.btnStartMoisture.Margin = new Padding(0);
            this.btnStartMoisture.Name = "btnStartMoisture";
            this.btnStartMoisture.Size = new Size(20, 20);
            this.btnStartMoisture.TabIndex = 132;
            this.btnStartMoisture.UseVisualStyleBackColor = false;
            this.btnStartMoisture.Click += new EventHandler(this.btnStartMoisture_Click);
            // 
            // lblMoisture
            // 
            this.lblMoisture.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblMoisture.Location = new Point(97, 77);
            this.lblMoisture.Name = "lblMoisture";
            this.lblMoisture.Size = new Size(195, 29);
            this.lblMoisture.TabIndex = 133;
            this.lblMoisture.Text = "Moisture Date";
            this.lblMoisture.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblMoistureM
            // 
            this.lblMoistureM.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblMoistureM.AutoSize = true;
            this.lblMoistureM.ForeColor = Color.Red;
            this.lblMoistureM.Location = new Point(98, 93);
            this.lblMoistureM.Name = "lblMoistureM";
            this.lblMoistureM.Size = new Size(16, 13);
            this.lblMoistureM.TabIndex = 134;
            this.lblMoistureM.Text = "M";
            this.lblMoistureM.Visible = false;
            // 
            // txtTemperature
            // 
            this.txtTemperature.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtTemperature.BackColor = SystemColors.Window;
            this.txtTemperature.DisplayMask = null;
            this.txtTemperature.ErrorIconOnLeft = false;
            this.txtTemperature.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtTemperature.Location = new Point(166, 48);
            this.txtTemperature.MaskColor = Color.Yellow;
            this.txtTemperature.Masked = Mask.Decimal;
            this.txtTemperature.MaskedDecimalDigits = 2;
            this.txtTemperature.MaxLength = 5;
            this.txtTemperature.Name = "txtTemperature";
            this.txtTemperature.Required = false;
            this.txtTemperature.Size = new Size(60, 26);
            this.txtTemperature.TabIndex = 2;
            this.txtTemperature.TextAlign = HorizontalAlignment.Right;
            this.txtTemperature.Visible = false;
            this.txtTemperature.TextChanged += new EventHandler(this.ObjectChanged);
            this.txtTemperature.KeyPress += new KeyPressEventHandler(this.txtTemperature_KeyPress);
            // 
            // lblTemp
            // 
            this.lblTemp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblTemp.Location = new Point(166, 32);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new Size(60, 13);
            this.lblTemp.TabIndex = 136;
            this.lblTemp.Text = "Temp";
            this.lblTemp.TextAlign = ContentAlignment.TopCenter;
            this.lblTemp.Visible = false;
            // 
            // btnInOut
            // 
            this.btnInOut.BackColor = SystemColors.Control;
            this.btnInOut.FlatAppearance.BorderSize = 0;
            this.btnInOut.FlatStyle = FlatStyle.Flat;
            this.btnInOut.Location = new Point(27, 26);
            this.btnInOut.Name = "btnInOut";
            this.btnInOut.Size = new Size(133, 23);
            this.btnInOut.TabIndex = 137;
            this.btnInOut.TabStop = false;
            this.btnInOut.Text = "Incoming Product";
            this.btnInOut.TextAlign = ContentAlignment.MiddleLeft;
            this.btnInOut.UseVisualStyleBackColor = false;
            this.btnInOut.MouseUp += new MouseEventHandler(this.btnInOut_MouseUp);
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = SystemColors.Info;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.DisplayMask = null;
            this.productQuickSelector.ErrorIconOnLeft = false;
            this.productQuickSelector.KeyPressDisabled = false;
            this.productQuickSelector.Location = new Point(27, 51);
            this.productQuickSelector.MaskColor = Color.Yellow;
            this.productQuickSelector.Masked = Mask.None;
            this.productQuickSelector.MaskedDecimalDigits = 0;
            this.productQuickSelector.Name = "productQuickSelector";
            this.productQuickSelector.ObjectType = Editors.Products;
            this.productQuickSelector.ParentObject = null;
            this.productQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.productQuickSelector.Required = false;
            this.productQuickSelector.SelectedObject = null;
            this.productQuickSelector.SelectedObjects = null;
            this.productQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.productQuickSelector.ShowOnlyRefNo = false;
            this.productQuickSelector.Size = new Size(68, 20);
            this.productQuickSelector.TabIndex = 0;
            this.productQuickSelector.TextColumn = null;
            this.productQuickSelector.SelectedObjectChanged += new EventHandler(this.ProductChanged);
            this.productQuickSelector.TextChanged += new EventHandler(this.productQuickSelector_TextChanged);
            this.productQuickSelector.Leave += new EventHandler(this.productQuickSelector_Leave);
            // 
            // OrderLinesListEx
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnInOut);
            this.Controls.Add(this.lblTemp);
            this.Controls.Add(this.txtTemperature);
            this.Controls.Add(this.lblMoistureM);
            this.Controls.Add(this.lblMoisture);
            this.Controls.Add(this.btnStartMoisture);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.productQuickSelector);
            this.Controls.Add(this.txtTestWeight);
            this.Controls.Add(this.txtImpuritiesContent);
            this.Controls.Add(this.lblTestWeight);
            this.Controls.Add(this.lblImpuritiesContent);
            this.Controls.Add(this.pbScan);
            this.Controls.Add(this.txtCorrection);
            this.Controls.Add(this.lblCorrection);
            this.Controls.Add(this.txtMoistureContent);
            this.Controls.Add(this.lblWh2M);
            this.Controls.Add(this.lblWh1M);
            this.Controls.Add(this.lblMoistureContent);
            this.Controls.Add(this.lblS2Date);
            this.Controls.Add(this.lblS1Date);
            this.Controls.Add(this.txtNet);
            this.Controls.Add(this.lblNet);
            this.Controls.Add(this.txtWh2);
            this.Controls.Add(this.txtWh1);
            this.Controls.Add(this.lblWh2);
            this.Controls.Add(this.lblWh1);
            this.Controls.Add(this.lblDetails);
            this.Name = "OrderLinesListEx";
            this.Size = new Size(744, 125);
            this.Enter += new EventHandler(this.OrderLinesListEx_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).EndInit();
            this.cmProduct.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

       }


}
