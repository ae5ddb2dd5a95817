/*
 * Shows and edits one order line in a WinForms user control. Assigning the OrderLine property
 * stores the line and runs OrderLineToControl, which builds a PriceManager over it, fills the
 * product selector, and then calls RefreshLayout, the optional unit chooser, price and weighing
 * refreshes, RefreshTotals and the inventory status, in that order. RefreshLayout shows, hides and
 * places the fields from global EDLibrary and BOLibrary settings, the line's category, the
 * department type and the product's calc formula id. RefreshTotals writes net weight, a
 * recipe-derived quantity and the net price into the text boxes, and keeps
 * m_DontTriggerChangeEvents true while it does so.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;

using DBEngine = TelreTia.Common.DBEngine;
using BusinessObjects = TelreTia.Common.BusinessObjects;
using UIControls = TelreTia.Common.UIControls;
using Tools = TelreTia.Common.Tools;

#endregion

namespace TelreTia.Common.Editors
{
	/// <summary>
	/// Summary description for OrderLineControl.
	/// </summary>
	public partial class OrderLineControl : System.Windows.Forms.UserControl, IUICustomize
	{
        #region Private Fields

        /// <summary>
        /// The line being edited. It is assigned only through the OrderLine property, which also
        /// redraws the control, and is handed by ref to each new PriceManager.
        /// </summary>
        private BusinessObjects.OrderLine m_OrderLine;
        /// <summary>
        /// Created anew in OrderLineToControl for each assigned line. RefreshTotals calls GetPrice
        /// on it in the weighing system, so a line must have been assigned before that path runs.
        /// </summary>
        private TelreTia.Common.Editors.PriceManager PriceManager;

        private bool m_ManualWeight = true;
        /// <summary>
        /// OrderLineToControl only ever sets this to true, when the line has Manual_UP, and never
        /// back to false.
        /// </summary>
        private bool m_ManualUnitPrice = false;
        private bool m_ManualDiscount = false;
        private bool m_ManualCorrection = false;

        /// <summary>
        /// Set to true only for the duration of RefreshTotals, while that method writes into the
        /// text boxes.
        /// </summary>
        private bool m_DontTriggerChangeEvents = false;

        private System.Collections.Generic.List<String> m_RequiredList = new List<string>();

        private Dictionary<Int32, ToolTip> ToolTips;

        int m_Counter = 0;
        BusinessObjects.Unit previousChosenUnit;
        bool m_AskForPassword = false;

        Boolean m_goodToPrint = false;
        Boolean m_goodToSave = false;
        int m_Chk = 0;

        bool m_SplitWeighing = false;

        /// <summary>
        /// The inventory label and its tooltip are created only when EDLibrary.UseInventory is on;
        /// otherwise both stay null.
        /// </summary>
        private Label m_InventoryLabel = null;
        private ToolTip ttInventory = null;

        bool wholesaleUsed = false;
        bool cmb_DoNotRun = false;

        OrderLinesList m_EDT_OrderLinesList = null;

        DateTime m_LastWeightrequest = DateTime.Now;
        DateTime m_ControlEnter = DateTime.MinValue;

        private System.ComponentModel.IContainer components = null;

        private QuickSelectorControl productQuickSelector;
        private TelreTia.Common.UIControls.InputTextBox txtUnitPrice;
        private TelreTia.Common.UIControls.InputTextBox txtDiscount;
        private System.Windows.Forms.Label lblDiscountType;
        private TelreTia.Common.UIControls.InputTextBox txtWh1;
        private TelreTia.Common.UIControls.InputTextBox txtWh2;
        private TelreTia.Common.UIControls.InputTextBox txtCorr;
        private TelreTia.Common.UIControls.InputTextBox txtNet;
        private System.Windows.Forms.Label lblUnit;
        private TelreTia.Common.UIControls.InputTextBox txtNetPrice;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnDelete;
        private TelreTia.Common.UIControls.InputTextBox txtHumidityPercent;
        private TelreTia.Common.UIControls.InputTextBox txtRejectedPercent;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.PictureBox pbScan;
        private TelreTia.Common.UIControls.InputTextBox txtNotes;
        private TelreTia.Common.UIControls.InputTextBox txtNotes1;
        private TelreTia.Common.UIControls.InputTextBox txtCostPrice;
        private TelreTia.Common.UIControls.InputTextBox txtCostUnitPrice;
        private System.Windows.Forms.Label lblCostPrice;
        private System.Windows.Forms.CheckBox chkIncludeTransport;
        private System.Windows.Forms.PictureBox pbVIN;
        private System.Windows.Forms.Label OrderLineNumber;
        private System.Windows.Forms.Label unitSymbol;
        public System.Windows.Forms.ComboBox cmbChooseUnit;

        #endregion

        #region Construction & Destruction

        /// <summary>
        /// Builds the designer controls, then adjusts them once from global settings that are read
        /// here at construction time.
        /// </summary>
        public OrderLineControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();            
            // Double buffering lets the control draw off-screen first, which reduces flicker when
            // its many fields are moved and repainted.
            this.DoubleBuffered = true;

            // Prilagodi izgled rezervnih polja u slucaju da se ne prikazuju cijene
            if (!EDLibrary.ShowPrices & !EDLibrary.ShowPricesOverrideOnOrder)
            {
                // With prices hidden, the four weight fields move 122 px to the right, into the
                // room the price columns would take.
                txtWh1.Left += 122;
                txtWh2.Left += 122;
                txtCorr.Left += 122;
                txtNet.Left += 122;

                // postavi unit za 120 px u lijevo
                lblUnit.Left -= 120;
                lblUnit.TextAlign = ContentAlignment.MiddleRight;
            }

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem &&
                BusinessObjects.BOLibrary.CurrentDepartment.BusinessType == BusinessObjects.BusinessTypes.Wholesaler) // temporary solution
            {
                if (EDLibrary.PrintFDLEReport) EDLibrary.UseCorrectionAsPiecesCount = true;
                txtNotes1.Visible = true;
            }

            if (EDLibrary.UseInventory)
            {
                #region Inventory
                // A fixed 60x20 bordered label is built in code. BringToFront keeps it above the
                // designer controls it is added among.
                this.m_InventoryLabel = new Label();
                this.m_InventoryLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.m_InventoryLabel.AutoSize = false;
                this.m_InventoryLabel.Size = new Size(60, 20);
                this.m_InventoryLabel.Text = "Inventory";
                this.m_InventoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.m_InventoryLabel.BackColor = System.Drawing.Color.White;
                this.m_InventoryLabel.Cursor = System.Windows.Forms.Cursors.Hand;
                this.m_InventoryLabel.BackColor = Color.PaleGreen;
                this.Controls.Add(this.m_InventoryLabel);
                this.m_InventoryLabel.BringToFront();
                // Removing the handler before adding it means Click is wired exactly once.
                this.m_InventoryLabel.Click -= m_InventoryLabel_Click;
                this.m_InventoryLabel.Click += m_InventoryLabel_Click;

                this.ttInventory = new ToolTip();
                // This runs before any order line is assigned. OrderLineToControl calls
                // SetInventoryStatus again once a line is present.
                this.SetInventoryStatus();
                #endregion Inventory
            }
        }
        #endregion Construction & Destruction

        #region Events

        public event EventHandler LineChanged;
		public event EventHandler NewLineRequest;
		public event EventHandler DeleteLineRequest;
		public event EventHandler FinishRequest;
        public event EventHandler WeightRequest;
        public event EventHandler DepartmentChanged;
        public event EventHandler LineProductChanged;

		#endregion

		#region Properties

        /// <summary>
        /// OrderLine to/from the control
        /// </summary>
        public BusinessObjects.OrderLine OrderLine
		{
            get { return m_OrderLine; }
            // A non-null value triggers a full redraw. Assigning null only clears the field and
            // leaves the fields showing the previous line.
            set
            {
                m_OrderLine = value;
                if (m_OrderLine != null) OrderLineToControl();
            }
        }

        public Boolean PricesShown
        {
            // This follows the unit price box's visibility, which RefreshLayout sets from
            // ShowPrices or ShowPricesOverrideOnOrder.
            get { return txtUnitPrice.Visible; }
        }

        public Boolean GoodToSave
        {
            get { return m_goodToSave; }
            set { m_goodToSave = value; }
        }
        #endregion

		#region Methods

        /// <summary>
        /// Displays order line into the control
        /// </summary>
        private void OrderLineToControl()
		{
            if (m_OrderLine.Manual_UP) m_ManualUnitPrice = true;

            // The price manager receives the line by ref, so it works on the same line object this
            // control holds.
            PriceManager = new PriceManager(ref m_OrderLine);

            UpdateMU();
            UpdatePrices();
			
            UpdateLanguage();

            // In agriculture departments the selector lists product-supplier pairs. The order's
            // client is used as the supplier, and the IDs are concatenated into the criteria as
            // integers. A pair is selected only when exactly one row matches. With zero or several
            // matches the selection is left as it was.
            if (m_OrderLine.Order.Department.SpecialType == BusinessObjects.SpecialTypes.Agriculture)
            {
                productQuickSelector.ObjectType = Editors.ProductSuppliersView;
                productQuickSelector.QuickFilterColumns = "Code:string,ProductName:string";


                BusinessObjects.GenericCollection coll = new BusinessObjects.GenericCollection("ProductSuppliers");
                coll.Criteria = "RecordDeleted = 0 AND ProductID = " + m_OrderLine.Product.ID.ToString() + " AND SupplierID = " + m_OrderLine.Order.Client.ID.ToString();
                coll.ReadCollection();

                if (coll.Count == 1)
                    productQuickSelector.SelectedObject = coll[0] as BusinessObjects.ProductSupplier;
            }
            else
                productQuickSelector.SelectedObject = m_OrderLine.Product;

            // Outside agriculture, and for a product that is not new, the selector text becomes
            // "RefNo - Name". The line's ProductName is used when it is non-empty, otherwise the
            // product's name. For example, ref no 12 with an empty ProductName and a product named
            // Oak gives "12 - Oak".
            if (m_OrderLine.Order.Department.SpecialType != BusinessObjects.SpecialTypes.Agriculture)
            {
                if (!m_OrderLine.Product.IsNew)
                    productQuickSelector.Text = m_OrderLine.ProductRefNo.ToString() + " - " +
                        (string.IsNullOrEmpty(m_OrderLine.ProductName) ? m_OrderLine.Product.Name : m_OrderLine.ProductName);
            }
            
            // Layout runs before the unit chooser and totals. RefreshTotals later reads
            // cmbChooseUnit.SelectedValue, which InitializeChooseUnit fills only when ChooseUnit
            // is on.
            RefreshLayout();
            if (BusinessObjects.BOLibrary.ChooseUnit) InitializeChooseUnit();

            RefreshPrices();

            RefreshWeighingData();

            RefreshTotals(false);


            SetInventoryStatus();
		}

        /// <summary>
        /// RefreshLayout sets btnDelete.Enabled again by its own rule, so a value set here holds
        /// only until the next RefreshLayout call.
        /// </summary>
        public void SetDeleteAction(Boolean enabled)
        {
            btnDelete.Enabled = enabled;
        }

        /// <summary>
        /// Requires m_OrderLine and its Order, Department, Client and Product to be set. Later
        /// steps override earlier ones, so statement order decides what ends up visible and where.
        /// </summary>
        public void RefreshLayout()
		{
            // Weight fields and the unit label start out visible only for Fixed-category lines.
            // Later steps change some of these.
            lblUnit.Visible = txtCorr.Visible = txtWh2.Visible = txtWh1.Visible = m_OrderLine.Category == BusinessObjects.ProductCategory.Fixed;


            // The | operators bind tighter than &&, so this reads as "not Fixed, and formula 103,
            // 203 or 104". For such lines the correction box is shown as well.
            if (m_OrderLine.Category != BusinessObjects.ProductCategory.Fixed && m_OrderLine.Product.CalcFormulaId == 103 | m_OrderLine.Product.CalcFormulaId == 203 | m_OrderLine.Product.CalcFormulaId == 104)
                txtCorr.Visible = true;
            
            // With the unit chooser on, a chosen unit of category 1 or 2 hides both weight fields.
            // Otherwise, for Fixed lines, they are shown only when the product's unit has no
            // category (NotSelected).
            if (BusinessObjects.BOLibrary.ChooseUnit && (m_OrderLine.ChosenUnit.Category == 1 || m_OrderLine.ChosenUnit.Category == 2)) //Stuk or NTEP
            {
                txtWh2.Visible = false;
                txtWh1.Visible = false;
            }
            // Ako nije varirajuca jedinica mjere ...
            else if (m_OrderLine.Category == BusinessObjects.ProductCategory.Fixed)
            {
                txtWh2.Visible = m_OrderLine.Product.Unit.Category == (int)BusinessObjects.UnitCategory.NotSelected;
                txtWh1.Visible = m_OrderLine.Product.Unit.Category == (int)BusinessObjects.UnitCategory.NotSelected;
            }
                       

            // Net is typed in only for non-Fixed lines. TabStop follows ReadOnly, so tabbing skips
            // the box when it is read-only.
            txtNet.ReadOnly = m_OrderLine.Category == BusinessObjects.ProductCategory.Fixed;
            txtNet.TabStop = !txtNet.ReadOnly;

            // Delete is enabled only while the order has more than one non-deleted line, so the
            // last remaining line cannot be removed from here.
            btnDelete.Enabled = m_OrderLine.Order.Lines.CountNotDeleted>1;
			
            
			// Ako se trebaju prikazivati cijene 
			txtNetPrice.Visible = txtDiscount.Visible = txtUnitPrice.Visible = EDLibrary.ShowPrices | EDLibrary.ShowPricesOverrideOnOrder;

            // In the weighing application the weight and net boxes get bold 9.25 pt text, and
            // three of them become 82 px wide.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {

                txtNotes1.Size = new Size(110, 20);

                txtWh1.Font = new Font(txtWh1.Font.Name, 9.25F, FontStyle.Bold);
                txtWh1.Size = new Size(82, 20);

                txtWh2.Font = new Font(txtWh2.Font.Name, 9.25F, FontStyle.Bold);
                txtWh2.Size = new Size(82, 20);

                txtCorr.Font = new Font(txtWh2.Font.Name, 9.25F, FontStyle.Bold);

                txtNet.Font = new Font(txtWh2.Font.Name, 9.25F, FontStyle.Bold);
                txtNet.Size = new Size(82, 20);
            }

            // The positions are worked out right to left. txtCorr is placed from txtNet's current
            // Left before txtNet itself moves, and lblDiscountType from txtDiscount's Right before
            // txtDiscount moves, so results depend on where those boxes were before the call. For
            // example, net price at 600 and net at 475 gives unit 561, corr 425, wh2 340, wh1 255,
            // discount 170 and unit price 20.
            if (EDLibrary.ShowPrices | EDLibrary.ShowPricesOverrideOnOrder)
            {
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                {
                    if (BusinessObjects.BOLibrary.ChooseUnit) // this condition must come first
                    {
                        unitSymbol.Visible = false;
                        lblUnit.TextAlign = ContentAlignment.MiddleLeft;
                        lblUnit.Left = txtNetPrice.Left - 39;

                        txtCorr.Left = txtNet.Left - 50;
                        txtWh2.Left = txtCorr.Left - 85;
                        txtWh1.Left = txtWh2.Left - 85;
                        txtNet.Left = txtNetPrice.Left - 125;
                        lblDiscountType.Left = txtDiscount.Right + 4;
                        txtDiscount.Left = txtWh1.Left - 85;

                        txtUnitPrice.Left = txtDiscount.Left - 150;

                        // postavljanje mjesta za FDLE iscrpak
                        txtNotes1.Left = BusinessObjects.BOLibrary.CurrentDepartment.BusinessType == BusinessObjects.BusinessTypes.Wholesaler /*VELEPRODAJA*/ ? txtWh1.Left - 350 : txtWh1.Left - 285;
                    }
                    else if (!BusinessObjects.BOLibrary.UseProductUnitPriceUnit)
                    {
                        unitSymbol.Visible = false;
                        lblUnit.TextAlign = ContentAlignment.MiddleLeft;
                        lblUnit.Left = txtNetPrice.Left - 39;

                        txtCorr.Left = txtNet.Left - 50;
                        txtWh2.Left = txtCorr.Left - 85;
                        txtWh1.Left = txtWh2.Left - 85;
                        txtNet.Left = txtNetPrice.Left - 125;
                        lblDiscountType.Left = txtDiscount.Right + 4;
                        txtDiscount.Left = txtWh1.Left - 85;

                        txtUnitPrice.Left = txtDiscount.Left - 70;

                        // postavljanje mjesta za FDLE iscrpak
                        txtNotes1.Left = txtWh1.Left - 285;
                    }
                    else
                    {
                        // Unlike the two branches above, this one keeps unitSymbol visible. It is
                        // placed as a 30x20 label 1 px to the right of the unit price box.
                        lblUnit.TextAlign = ContentAlignment.MiddleLeft;
                        lblUnit.Left = txtNetPrice.Left - 39;

                        txtCorr.Left = txtNet.Left - 50;
                        txtWh2.Left = txtCorr.Left - 85;
                        txtWh1.Left = txtWh2.Left - 85;
                        txtNet.Left = txtNetPrice.Left - 125;
                        lblDiscountType.Left = txtDiscount.Right + 4;
                        txtDiscount.Left = txtWh1.Left - 85;

                        txtUnitPrice.Left = txtDiscount.Left - 95;

                        unitSymbol.Size = new Size(30, 20);
                        unitSymbol.Left = txtUnitPrice.Left + txtUnitPrice.Width + 1;
                        unitSymbol.Visible = true;
                        txtNotes1.Left = txtWh1.Left - 300;
                    }
                }
                else
                {
                    // Outside the weighing application the weight fields sit 50 px apart, with net
                    // 96 px left of the net price.
                    txtNet.Left = txtNetPrice.Left - 96;
                    txtCorr.Left = txtNet.Left - 50;
                    txtWh2.Left = txtCorr.Left - 50;
                    txtWh1.Left = txtWh2.Left - 50;
                    lblUnit.Left = txtNetPrice.Left - 39;
                    lblUnit.TextAlign = ContentAlignment.MiddleLeft;
                }
            }
			else
			{
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                {
                    // With prices hidden in the weighing application, the net price is pinned 4 px
                    // from the control's right edge before the other fields are placed relative to
                    // it.
                    txtNetPrice.Left = this.Width - txtNetPrice.Width - 4;
                    lblUnit.TextAlign = ContentAlignment.MiddleLeft;
                    lblUnit.Left = txtNetPrice.Left - 39;

                    txtCorr.Left = txtNet.Left - 50;
                    txtWh2.Left = txtCorr.Left - 85;
                    txtWh1.Left = txtWh2.Left - 85;
                    txtNet.Left = txtNetPrice.Left - 125;
                    lblDiscountType.Left = txtDiscount.Right + 4;
                    txtDiscount.Left = txtWh1.Left - 85;

                    txtUnitPrice.Left = txtDiscount.Left - 70;

                    // postavljanje mjesta za FDLE iscrpak
                    txtNotes1.Left = txtWh1.Left - 285;
                }
                else
                {
                    // Right-aligns net to 2 px inside the net price box's right edge, and puts the
                    // unit label just after the product selector.
                    txtNet.Left = txtNetPrice.Left + txtNetPrice.Width - 2 - txtNet.Width;
                    txtCorr.Left = txtNet.Left - 50;
                    txtWh2.Left = txtCorr.Left - 50;
                    txtWh1.Left = txtWh2.Left - 50;
                    
                    lblUnit.Left = productQuickSelector.Left + productQuickSelector.Width + 2;
                    lblUnit.TextAlign = ContentAlignment.MiddleRight;
                }
			}

			// Jedinstveni centralni dio - zbog izvaganog procenta			

            txtRejectedPercent.Visible = txtHumidityPercent.Visible = m_OrderLine.Order.Department.SpecialType == BusinessObjects.SpecialTypes.Agriculture;
            
			lblDiscountType.Visible = EDLibrary.ShowPrices | EDLibrary.ShowPricesOverrideOnOrder;
			
			// The percent label appears for agriculture departments, or for formula 103, 203 or
			// 104 in any department.
			lblPercent.Visible = m_OrderLine.Order.Department.SpecialType == BusinessObjects.SpecialTypes.Agriculture || (m_OrderLine.Product.CalcFormulaId == 103 | m_OrderLine.Product.CalcFormulaId == 203 | m_OrderLine.Product.CalcFormulaId == 104);

            // These two branches test ShowPrices alone, without the order override. With prices,
            // the unit price and discount are placed relative to the rejected-percent box.
            if (m_OrderLine.Order.Department.SpecialType == BusinessObjects.SpecialTypes.Agriculture && !EDLibrary.ShowPrices)
            {
                txtRejectedPercent.Left = txtWh1.Left - 171;
                txtHumidityPercent.Left = txtWh1.Left - 120;
            }
            else if (m_OrderLine.Order.Department.SpecialType == BusinessObjects.SpecialTypes.Agriculture && EDLibrary.ShowPrices)
            {
                txtUnitPrice.Left = txtRejectedPercent.Left - 154;
                txtDiscount.Left = txtRejectedPercent.Left - 88;
            }

            // Agriculture only: a new client disables product selection. An existing client on an
            // order that is not completed enables it. A completed order leaves the current state
            // unchanged.
            if (m_OrderLine.Order.Department.SpecialType == BusinessObjects.SpecialTypes.Agriculture && m_OrderLine.Order.Client.IsNew)
                productQuickSelector.Enabled = false;
            else if (m_OrderLine.Order.Department.SpecialType == BusinessObjects.SpecialTypes.Agriculture && !m_OrderLine.Order.Client.IsNew && m_OrderLine.Order.Status != BusinessObjects.OrderStatuses.Completed)
                productQuickSelector.Enabled = true;

            // Formulas 103 and 203 label the correction box "km:" and 104 labels it "pct:". Any
            // other formula puts the label after the humidity box.
            if (m_OrderLine.Product.CalcFormulaId == 103 | m_OrderLine.Product.CalcFormulaId == 203)
            {
                lblPercent.Left = txtCorr.Left - 30;
                lblPercent.Text = "km:";
            }
            else if (m_OrderLine.Product.CalcFormulaId == 104)
            {
                lblPercent.Left = txtCorr.Left - 30;
                lblPercent.Text = "pct:";
            }
            else lblPercent.Left = txtHumidityPercent.Left + txtHumidityPercent.Width + 2;
            
            
            pbScan.Visible = MediaEnabled;

            ShowHideNotes();

            // This decides lblUnit's final visibility for every line. It overrides the category
            // check at the start, so the label is hidden only under NTEP.
            if (EDLibrary.UseNTEP)
            {
                txtCorr.Visible = false;
                lblUnit.Visible = false;
            }
            else
                lblUnit.Visible = true;

            // paint product with the productType color
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                if (m_OrderLine.Product.ProductType.RGB.Name != "ffffffff")
                    productQuickSelector.ForeColor = m_OrderLine.Product.ProductType.RGB;

            // Either branch reduces to "right edge of a box minus txtNotes.Left". For example,
            // notes at 10 with a net price box at 600, 80 px wide, gives a width of 670. Non-Fixed
            // lines under advanced transport stop at the discount box instead.
            txtNotes.Width = !EDLibrary.UseAdvancedTransport || m_OrderLine.Product.Category == BusinessObjects.ProductCategory.Fixed ?
                this.Width - txtNotes.Left - (this.Width - txtNetPrice.Left - txtNetPrice.Width): 
                this.Width - txtNotes.Left - (this.Width - txtDiscount.Left - txtDiscount.Width);

            // Cost fields and the transport checkbox appear only with both advanced transport and
            // cost price enabled, and only for non-Fixed products.
            lblCostPrice.Visible = txtCostPrice.Visible = txtCostUnitPrice.Visible = chkIncludeTransport.Visible = EDLibrary.UseAdvancedTransport && EDLibrary.UseCostPrice
                && m_OrderLine.Product.Category != BusinessObjects.ProductCategory.Fixed;

            // The correction box is disabled only when the setting is on, the product's unit has
            // no category, and it has no second unit (Unit2.ID of 0).
            if (EDLibrary.DisableCorrectionField && m_OrderLine.Product.Unit.Category == 
                (int)BusinessObjects.UnitCategory.NotSelected && OrderLine.Product.Unit2.ID == 0)
            {
                txtCorr.Enabled = false;
            }
            else
            {
                txtCorr.Enabled = true;
            }

            // VEHICLE IDENTIFICATION NUMBER
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // The VIN icon turns green once the line has a VIN_ID. It is disabled for orders
                // with a non-zero LawExportedID.
                if (m_OrderLine.Product.EnableVIN)
                {
                    pbVIN.Visible = true;
                    if (m_OrderLine.VIN_ID != String.Empty)
                        pbVIN.BackgroundImage = TelreTia.Common.Editors.Properties.Resources.car_icon_green;
                    else
                        pbVIN.BackgroundImage = TelreTia.Common.Editors.Properties.Resources.car_icon;
                    if (m_OrderLine.Order.LawExportedID != 0)
                        pbVIN.Enabled = false;
                }
                else
                    pbVIN.Visible = false;
            }
            // set the price & discount enabled or disabled depends of the current user setting

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // Price and discount editing follow the current user's permission.
                // DisableDiscountField then turns the discount off even for permitted users.
                if (EDLibrary.CurrentUser.AllowManualPriceAdjustments)
                {
                    txtUnitPrice.Enabled = true;
                    txtDiscount.Enabled = true;
                }
                else
                {
                    txtUnitPrice.Enabled = false;
                    txtDiscount.Enabled = false;
                }

                if (BusinessObjects.BOLibrary.DisableDiscountField)
                    txtDiscount.Enabled = false;
            }

            // For Tanklager lines with formula 204 or 104, discount, net and correction are
            // hidden, and the percent label moves to just right of the unit price showing "%". Any
            // other line gets net back.
            if (BusinessObjects.BOLibrary.CurrentApplication == BusinessObjects.TelreTiaApps.Tanklager && // Only for tanklag
               (m_OrderLine.Product.CalcFormulaId == 204 || m_OrderLine.Product.CalcFormulaId == 104)) // ciste vage se ne mogu ispravljati, vazu se
            {
                txtDiscount.Visible = lblDiscountType.Visible = txtNet.Visible = txtCorr.Visible = false;
                lblPercent.Left = txtUnitPrice.Left + txtUnitPrice.Width;
                lblPercent.Text = "%";
            }
            else
            {
                txtNet.Visible = true;
            }

            // The resize handler is called directly with null sender and args, so its
            // size-dependent layout is reapplied after the changes above.
            OrderLineControl_Resize(null, null);
        }

		/// <summary>
		/// Writes totals into the fields for the current line. It requires an assigned line and, in
		/// the weighing system, a PriceManager from OrderLineToControl.
		/// </summary>
		public void RefreshTotals(bool refreshTotals)
		{
			m_DontTriggerChangeEvents = true;

            if (m_OrderLine.Category == BusinessObjects.ProductCategory.Fixed)
            {
                // For Fixed lines, net is shown after converting the stored net out of the default
                // measure unit.
                txtNet.Text = BusinessObjects.BOLibrary.WeightFromDefaultMU(m_OrderLine.Net).ToString();

                // Every "U1" in the recipe is replaced by the net, written in invariant culture so
                // the decimal separator is a dot. For example, "U1*0.5" with net 12.5 becomes
                // "12.5*0.5". The result is rounded to the correction box's decimal digits and
                // stored in M3stk. A zero net leaves M3stk and the correction text untouched.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && m_OrderLine.Product.Recipe != string.Empty)
                {
                    if (m_OrderLine.Net != 0)
                    {
                        string[] postfix = Tools.Calculator.InFixToPostFix(m_OrderLine.Product.Recipe.Replace("U1", m_OrderLine.Net.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                        m_OrderLine.M3stk = Math.Round((decimal) Tools.Calculator.CalculatePostFixExpression(postfix),
                            txtCorr.MaskedDecimalDigits);

                        txtCorr.Text = m_OrderLine.M3stk.ToString();
                    }
                }
                // The negation reads as unit 6 or 10. So this runs when the product has its own
                // unit or the unit chosen in the combo is unit 6, 10 or 11. In that case a numeric
                // correction replaces the net text written above.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && 
                    (m_OrderLine.Product.Unit.Category != (int)BusinessObjects.UnitCategory.NotSelected 
                    || !(Convert.ToInt32(cmbChooseUnit.SelectedValue) != 6 && Convert.ToInt32(cmbChooseUnit.SelectedValue) != 10)
                    || Convert.ToInt32(cmbChooseUnit.SelectedValue) == 11))
                {
                    // A null SelectedValue converts to 0, so with nothing chosen only a product
                    // unit that has a category gets here. Net is then replaced only when the
                    // correction text passes EDLibrary.IsNumeric.
                    if (EDLibrary.IsNumeric(txtCorr.Text))
                    txtNet.Text = txtCorr.Text;
                }

            }
            else
            {
                // For non-Fixed lines, net is forced to "0" only with formula 104. Other formulas
                // leave the box as it was.
                if (m_OrderLine.Product.CalcFormulaId == 104)
                {
                    txtNet.Text = "0";
                }
            }
			

			// The wholesale calculation runs only in the weighing application, for threshold
			// products, in retail or wholesale departments.
			if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && m_OrderLine.Product.UseThreshold
                && (BusinessObjects.BOLibrary.CurrentDepartment.BusinessType == BusinessObjects.BusinessTypes.Retailer || //MALOPRODAJA
				BusinessObjects.BOLibrary.CurrentDepartment.BusinessType == BusinessObjects.BusinessTypes.Wholesaler)  //VELEPRODAJA
				) CalculateWholeSale();

            // The deposit fee is computed only for EOP departments, on orders that have a product
            // limit and are not completed, when the product's unit ID is not 6.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && 
                BusinessObjects.BOLibrary.CurrentDepartment.BusinessType == BusinessObjects.BusinessTypes.EOP && // EOP
                m_OrderLine.Order.ProductLimit.ID != 0 && m_OrderLine.Order.Status != BusinessObjects.OrderStatuses.Completed && 
                m_OrderLine.Product.Unit.ID != 6)
            {
                CalculateDepositFee();
            }

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // In the weighing application the line's BaseAmount is overwritten from the price
                // manager before it is shown. Other applications show the stored BaseAmount
                // unchanged.
                m_OrderLine.BaseAmount = this.PriceManager.GetPrice();
                txtNetPrice.Text = m_OrderLine.BaseAmount.ToString();
            }
            else
                txtNetPrice.Text = m_OrderLine.BaseAmount.ToString();

            m_DontTriggerChangeEvents = false;
		}

		#endregion		

	}
}
