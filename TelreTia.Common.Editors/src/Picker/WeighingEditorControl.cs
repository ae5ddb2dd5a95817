/*
 * Edits one picking order line in a form. The line can be new or already stored. The form holds a
 * picker, a field, a product and a case, plus tare, gross and net weights, a barcode, a count and
 * remarks. The constructor wires the selectors and boxes to display refreshers and to
 * ObjectChanged, fills defaults on a new line, and sets IsLoaded last. ObjectToControl fills the
 * controls, and the Display methods refresh the read-only boxes as the selectors change, while
 * BalanceWeights keeps net equal to the gross and tare gap. SaveObject finds or builds the order
 * for the same field, picker and day, copies the controls onto the line, and writes the order and
 * the line in one transaction. Scale readings arrive through the WeightRequest event and
 * TakeWeight.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Exporter;
using TelreTia.Common.DBEngine;


using TelreTia.Common;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors.Picker
{
	/// <summary>
	/// Shared state is the edited line m_OrderLine plus the settings read at construction. Handlers
	/// write straight onto the line, for example CardNo during key presses, before SaveObject runs.
	/// </summary>
	public class WeighingEditorControl : EditorControl, IUICustomize
    {
        /// <summary>
        /// Stamped as RecordSource on lines saved by this editor.
        /// </summary>
        private const string _recordSource = "TelreTia Picker Desktop";
        /// <summary>
        /// The line being edited, cast from the constructor argument. Handlers and SaveObject
        /// change it in place. The order reached through it is the one that ObjectToControl reads
        /// and that new lines get defaults written into.
        /// </summary>
        private OrderLine m_OrderLine;
		/// <summary>
		/// True after any key other than Enter on an empty weight box.
		/// </summary>
		private bool   m_ManualWeight = false;
        /// <summary>
        /// A string of '0' characters, one per barcode digit. Its length minus one is the width
        /// that DisplayPickerData pads CardNo to before it adds the check digit.
        /// </summary>
        private string _formatBarcode;
        /// <summary>
        /// Read once in the constructor. Its Value is parsed again each time it is used: for
        /// MaxLength, in ValidateBarcode, and to cut the card number off a barcode. The mask length
        /// comes from a separate Engine.GetDBSettings call for the same name.
        /// </summary>
        private AppSetting _barcodeLength;
        /// <summary>
        /// Read again from AppSettings on every leave of the picker selector, so changes to the
        /// setting take effect without reopening the editor.
        /// </summary>
        private AppSetting m_UniqueBarcodesPerDay;
        /// <summary>
        /// Read again on every TakeWeight call. It stays null until the first reading arrives.
        /// </summary>
        private AppSetting m_ScaleOverloadValue;
        /// <summary>
        /// The client of the edited line's order, captured at construction before any edit. It
        /// stays null for new lines. SaveObject compares it with the client of a matched existing
        /// order.
        /// </summary>
        private Client     m_OldPicker = null;

        /// <summary>
        /// Raised by ObjectChanged with EditedObject as the sender, after the line has been marked
        /// dirty.
        /// </summary>
        public event EventHandler OrderLineChanged;
        public event EventHandler OrderLineFinished;
        /// <summary>
        /// Raised by RequestWeight with the requesting weight box as the sender. TakeWeight takes a
        /// requesting control back as its second argument.
        /// </summary>
        public event EventHandler WeightRequest;

        /// <summary>
        /// Set by each TakeWeight call to the box that receives the reading. It stays null when the
        /// passed control is not an InputTextBox.
        /// </summary>
        public InputTextBox m_WeightRequestControl = null;

        #region Designer Controls

        private System.Windows.Forms.Panel pnlField;
		private QuickSelectorControl fieldQuickSelector;
		private System.Windows.Forms.TextBox txtFieldRemarks;
		private System.Windows.Forms.Label lblFieldRemarks;
		private System.Windows.Forms.TextBox txtFieldName;
		private System.Windows.Forms.Label lblFieldName;
		private System.Windows.Forms.Label lblFieldRefNo;
		private System.Windows.Forms.Label lblFieldTitle;
		private System.Windows.Forms.Label lblPickerTitle;
		private System.Windows.Forms.Panel pnlProduct;
		private QuickSelectorControl productQuickSelector;
		private System.Windows.Forms.TextBox txtProductRemarks;
		private System.Windows.Forms.Label lblProductRemarks;
		private System.Windows.Forms.TextBox txtProductName;
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.Label lblProductRefNo;
		private System.Windows.Forms.Label lblProductTitle;
		private System.Windows.Forms.Panel pnlPicker;
		private QuickSelectorControl pickerQuickSelector;
		private System.Windows.Forms.TextBox txtPickerRemarks;
		private System.Windows.Forms.Label lblPickerRemarks;
		private System.Windows.Forms.TextBox txtPickerPassport;
		private System.Windows.Forms.Label lblPickerPassport;
		private System.Windows.Forms.TextBox txtPickerCountry;
		private System.Windows.Forms.Label lblPickerCountry;
		private System.Windows.Forms.TextBox txtPickerName;
		private System.Windows.Forms.Label lblPickerName;
		private System.Windows.Forms.Label lblPickerRefNo;
		private System.Windows.Forms.Panel pnlWeights;
		/// <summary>
		/// Selects a Vehicle record. DisplayTareData reads tare and gross from the first
		/// VehicleWeight of that record.
		/// </summary>
		private QuickSelectorControl caseQuickSelector;
		private InputTextBox txtNetWeight;
		private InputTextBox txtGrossWeight;
		private InputTextBox txtTareWeight;
		private System.Windows.Forms.Label lblNet;
		private System.Windows.Forms.Label lblGross;
		private System.Windows.Forms.Label lblTare;
		private System.Windows.Forms.TextBox txtCaseName;
		private System.Windows.Forms.Label lblCaseName;
		private System.Windows.Forms.Label lblCaseRefNo;
		private System.Windows.Forms.Label lblWeightTitle;
		private System.Windows.Forms.Panel pnlRemarks;
		private InputTextBox txtRemarks;
		private System.Windows.Forms.Label lblRemarksTitle;
		private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Splitter splitter3;
        /// <summary>
        /// The three unit boxes sit beside the weights: txtMU2 beside tare, txtMU3 beside gross and
        /// txtMU4 beside net. All three show the same current unit symbol.
        /// </summary>
        private TextBox txtMU4;
        private TextBox txtMU3;
        private TextBox txtMU2;
        private Label lblBarcode;
        /// <summary>
        /// The count is stored in M3stk. A value of 0 is shown and stored as 1.
        /// </summary>
        private InputTextBox txtNoOfProducts;
        /// <summary>
        /// The barcode box uses an integer mask and starts disabled. DisplayPickerData enables it
        /// only for lines flagged DuplicateBarCode.
        /// </summary>
        private InputTextBox txtBarcode;
        #endregion


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
     
        /// <summary>
        /// IsLoaded is set only at the end, so ObjectChanged ignores every change event raised
        /// while the constructor runs. ObjectToControl is not called here.
        /// </summary>
        public WeighingEditorControl(object orderLine)
			: base(orderLine)
		{
			// Must run first, because every handler attached below needs a control that
			// InitializeComponent creates.
			InitializeComponent();
			// Each selector gets a display refresher and then ObjectChanged. Handlers run in the
			// order they are added, so the detail boxes are updated before OrderLineChanged is
			// raised.
			this.pickerQuickSelector.SelectedObjectChanged += new EventHandler(this.pickerQuickSelector_SelectedObjectChanged);
            this.pickerQuickSelector.SelectedObjectChanged += new EventHandler(this.ObjectChanged);
            this.fieldQuickSelector.SelectedObjectChanged += new EventHandler(this.fieldQuickSelector_SelectedObjectChanged);
			this.fieldQuickSelector.SelectedObjectChanged += new EventHandler(this.ObjectChanged);
			this.productQuickSelector.SelectedObjectChanged += new EventHandler(this.productQuickSelector_SelectedObjectChanged);
			this.productQuickSelector.SelectedObjectChanged += new EventHandler(this.ObjectChanged);
			this.caseQuickSelector.SelectedObjectChanged += new EventHandler(this.caseQuickSelector_SelectedObjectChanged);
			this.caseQuickSelector.SelectedObjectChanged += new EventHandler(this.ObjectChanged);
            // Catches card numbers typed into the picker selector. See
            // pickerQuickSelector_KeyPress.
            this.pickerQuickSelector.KeyPress += new KeyPressEventHandler(pickerQuickSelector_KeyPress);
            // Changes to the count, the weights and the barcode mark the line dirty. The remarks
            // box is wired to ObjectChanged in InitializeComponent.
            this.txtNoOfProducts.TextChanged += new EventHandler(this.ObjectChanged);
			this.txtNetWeight.TextChanged  += new EventHandler(this.ObjectChanged);
			this.txtGrossWeight.TextChanged  += new EventHandler(this.ObjectChanged);
			this.txtTareWeight.TextChanged  += new EventHandler(this.ObjectChanged);
			this.txtBarcode.TextChanged += new EventHandler(this.ObjectChanged);

            // The display mask has one '0' per barcode digit, taken from the PickerBarcodeLength
            // setting and defaulting to 10. A length of 10 gives "0000000000".
            int barcodeLength = Int32.Parse(Engine.GetDBSettings(0, "PickerBarcodeLength", "10"));
            // The mask is built up one '0' at a time. A non-numeric PickerBarcodeLength makes
            // Int32.Parse above throw, and the control is not built.
            _formatBarcode = "";
            for (int i = 0; i < barcodeLength; i++)
                _formatBarcode += "0";
            txtBarcode.DisplayMask = _formatBarcode;

            // An argument that is not an OrderLine fails this cast. A null argument passes the
            // cast but fails on IsNew below.
            this.m_OrderLine = (OrderLine)orderLine;

            // A new line starts with fixed defaults: count 1, both weighings marked manual, tare
            // used, and truck-net weighing.
            if (this.m_OrderLine.IsNew)
            {
                m_OrderLine.AdjustmentWeight  = 0;
                m_OrderLine.BaseAmount = 0;
                m_OrderLine.CalcFormula = 0;
                m_OrderLine.CardNo = 0;
                m_OrderLine.CarRef = 0;
                m_OrderLine.DepositFee = 0;

                m_OrderLine.DeviceName = string.Empty;
                m_OrderLine.Direction = 0;
                m_OrderLine.DiscountType = DiscountType.NoDiscount;
                m_OrderLine.DiscountValue = 0;
				m_OrderLine.FakeID = 0;
                m_OrderLine.IncludeTransport = false;

                m_OrderLine.IsDeleted = false;
                // The count starts at 1, which is also what ObjectToControl shows for a stored
                // count of 0.
                m_OrderLine.M3stk = 1;
                m_OrderLine.Manuel_S1 = true;
                m_OrderLine.Manuel_S2 = true;

                m_OrderLine.Order_MaxWeight = 0;
                m_OrderLine.ProductDirection = 0;
                m_OrderLine.RoundUpBaseAmount = 0;
                m_OrderLine.TareUsed = true;

                m_OrderLine.TypeOfWeighing = WeighingType.ByTruckNet;
                m_OrderLine.VATPercent = 0;
            }
            else
                this.m_OldPicker = this.m_OrderLine.Order.Client;

            // New lines use the current company, and edited lines use their order's department's
            // company. Every selector is limited to that company.
            SetCurrentCompany(this.m_OrderLine.IsNew ? BOLibrary.CurrentCompany : this.m_OrderLine.Order.Department.Company); 
            // MaxLength follows the AppSettings value, so typed barcodes cannot exceed the length
            // that ValidateBarcode requires.
            _barcodeLength = GetAppSetting("PickerBarcodeLength", "10");
            // The value must parse as an integer, or the constructor throws here.
            txtBarcode.MaxLength = Int32.Parse(_barcodeLength.Value);
            // From this point ObjectChanged counts control changes as edits.
            this.IsLoaded = true;
        }

        /// <summary>
        /// A nine-character numeric entry in the picker selector is taken as a card number. The whole nine
        /// characters become CardNo, and only the first five stay as selector text. For example,
        /// "123450007" stores CardNo 123450007 and leaves "12345". At eight characters further key
        /// handling is switched off, and at nine it is switched back on.
        /// </summary>
        void pickerQuickSelector_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (pickerQuickSelector.Text.Length == 8)
                pickerQuickSelector.KeyPressDisabled = true ;
            if(pickerQuickSelector.Text.Length == 9)
            {
                pickerQuickSelector.KeyPressDisabled = false;
                int cardNo;
                // At length nine the substring is the whole text. Nine digits always fit in Int32,
                // because 999999999 is below 2147483647. Text that does not parse leaves CardNo
                // and the text unchanged, but key handling has already been switched back on.
                if (Int32.TryParse(pickerQuickSelector.Text.Substring(0,9), out cardNo))
                {
                    // Marks the key as handled, so it is not processed further as input.
                    e.Handled = true;
                    m_OrderLine.CardNo = cardNo;
                    pickerQuickSelector.Text = pickerQuickSelector.Text.Substring(0, 5);
                }
            }
        }

        /// <summary>
        /// Delegates to the single-argument constructor, so all event wiring and new-line defaults
        /// happen there first.
        /// </summary>
        public WeighingEditorControl(object orderLine, object department)
			: this(orderLine)
		{
            if(this.m_OrderLine.IsNew)
            {
                this.IsLoaded = true;
            }
		}

        /// <summary>
        /// All four selectors get the same company as ParentObject, so no selector can offer
        /// records from another company.
        /// </summary>
        private void SetCurrentCompany(Company company)
        {
            this.caseQuickSelector.ParentObject = company;
            this.pickerQuickSelector.ParentObject = company;
            this.fieldQuickSelector.ParentObject = company; 
            this.productQuickSelector.ParentObject = company;
        }


        #region IBOEditorControl Members

		/// <summary>
		/// Values are copied from the controls only in SaveObject, so this stays empty even though
		/// ObjectChanged calls it.
		/// </summary>
		public override void ControlToObject()
		{
            //Nothing 
        }

        /// <summary>
        /// A stored line is read from itself and its order. A new line is filled from the
        /// DefaultField, DefaultProduct and DefaultCase settings. The count and remarks are set the
        /// same way for both.
        /// </summary>
        public override void ObjectToControl()
		{
            if(!this.m_OrderLine.IsNew)
            {
                // The case is assigned before the stored weights are written. If selecting it
                // fills tare and gross from the case, the stored S1 and S2 values written next
                // still take effect.
                this.caseQuickSelector.SelectedObject   = this.m_OrderLine.Order.Vehicle;
                this.txtMU2.Text = this.txtMU3.Text = this.txtMU4.Text = BOLibrary.CurrentMU.Symbol;
				// S1_Weight holds tare and S2_Weight holds gross, or the typed net for products
				// that are not Real (see SaveObject). Both are kept in the default unit and
				// converted for display.
				this.txtTareWeight.Text                 = BOLibrary.WeightFromDefaultMU(m_OrderLine.S1_Weight).ToString();
                this.txtGrossWeight.Text                = BOLibrary.WeightFromDefaultMU(m_OrderLine.S2_Weight).ToString();
                // Net is recomputed from the two boxes just filled.
                BalanceWeights();                      
                this.fieldQuickSelector.SelectedObject  = this.m_OrderLine.Order.Department;
                this.productQuickSelector.SelectedObject = this.m_OrderLine.Product;
                this.pickerQuickSelector.SelectedObject = this.m_OrderLine.Order.Client;

                // DisplayPickerData also rebuilds the barcode from CardNo and sets whether the
                // barcode box is enabled.
                this.DisplayFieldData();
                this.DisplayPickerData();
                this.DisplayProductData();
                if (caseQuickSelector.SelectedObject != null)
                {
                    Vehicle vc = (Vehicle)caseQuickSelector.SelectedObject;
                    if (vc != null)
                        txtCaseName.Text = vc.Name;
                }
            }
            else
            {
                // New lines are prefilled from the DefaultField, DefaultProduct and DefaultCase
                // settings when they are not empty. Each value is read as a record ID.
                AppSetting lastUsedDepartment = DBAccess.GetAppSetting("DefaultField", string.Empty, null, null, null);
                if (!string.IsNullOrEmpty(lastUsedDepartment.Value))
                {
                    Department d = new Department();
                    // Convert.ToInt32 throws on a value that is not a number, and the exception
                    // leaves ObjectToControl.
                    d.Read(Convert.ToInt32(lastUsedDepartment.Value));
                    m_OrderLine.Order.Department = d;
                    fieldQuickSelector.SelectedObject = d;
                }
                AppSetting lastUsedProduct = DBAccess.GetAppSetting("DefaultProduct", string.Empty, null, null, null);
                if (!string.IsNullOrEmpty(lastUsedProduct.Value))
                {
                    Product d = new Product();
                    d.Read(Convert.ToInt32(lastUsedProduct.Value));
                    m_OrderLine.Product = d;
                    productQuickSelector.SelectedObject = d;
                }
                AppSetting lastUsedVehicle = DBAccess.GetAppSetting("DefaultCase", string.Empty, null, null, null);
                if (!string.IsNullOrEmpty(lastUsedVehicle.Value))
                {
                    Vehicle v = new Vehicle();
                    v.Read(Convert.ToInt32(lastUsedVehicle.Value));
                    m_OrderLine.Order.Vehicle = v;
                    caseQuickSelector.SelectedObject = v;
                }
                
                DisplayFieldData();
                DisplayProductData();
                // DisplayTareData is called directly so that tare and gross come from the default
                // case. The picker is not refreshed for new lines, so the barcode box keeps its
                // starting state.
                DisplayTareData();
            }
            // Both branches end here, so remarks and count always come from the line.
            txtRemarks.Text         = m_OrderLine.Remarks;
            // A stored count of 0 is shown as 1.
            txtNoOfProducts.Text    = m_OrderLine.M3stk == 0 ? "1" : m_OrderLine.M3stk.ToString();
        }

		private void ObjectChanged (object sender, EventArgs e)
		{
			// Changes count only after construction has set IsLoaded. This keeps setup from
			// marking the line dirty.
			if(this.IsLoaded)
			{
				// Currently a no-op, because values are copied only in SaveObject.
				this.ControlToObject();
				this.m_OrderLine.IsDirty = true;
                if (OrderLineChanged != null)
                    OrderLineChanged(this.EditedObject, new EventArgs());
				// TrimEnd before adding '*' keeps exactly one marker. "Line" becomes "Line*", and
				// "Line*" stays "Line*".
				if (this.ParentForm != null)
					this.ParentForm.Text = this.ParentForm.Text.TrimEnd('*') + '*';
			}
		}
        #region Vehicle Quick Selector
        /// <summary>
        /// Each case change refills the name and weights, replacing any tare or gross typed
        /// earlier.
        /// </summary>
        private void caseQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            this.DisplayTareData();
        }

		private void DisplayTareData()
		{
			// With no case, every weight and unit box is emptied, including net.
			if(this.caseQuickSelector.SelectedObject == null)
			{
				this.txtCaseName.Clear();
                this.txtGrossWeight.Clear();
                this.txtTareWeight.Clear();
                this.txtNetWeight.Clear();
                txtMU2.Clear();
                txtMU3.Clear();
                txtMU4.Clear();
			}
			else
			{
				Vehicle vc				= (Vehicle)this.caseQuickSelector.SelectedObject;
				this.txtCaseName.Text = vc.Name;

                // Only the first VehicleWeight of the case is used. Gross is left empty when its
                // MaxWeight is 0. A case with no weights shows tare and gross as "0". Nothing is
                // filled when no current unit is set.
                if (vc.VehicleWeights.Count > 0)
                {
                    // Only index 0 is read. Any further weights on the case are ignored here.
                    VehicleWeight vw = (VehicleWeight)vc.VehicleWeights[0];

                    if (BOLibrary.CurrentMU != null)
                    {
                        this.txtMU2.Text = this.txtMU3.Text = this.txtMU4.Text = BOLibrary.CurrentMU.Symbol;
                        this.txtTareWeight.Text = BOLibrary.WeightFromDefaultMU(vw.TaraWeight).ToString();
                        this.txtGrossWeight.Text = vw.MaxWeight != 0 ? BOLibrary.WeightFromDefaultMU(vw.MaxWeight).ToString() : string.Empty;
                        BalanceWeights();
                    }
                }
                else
                {
                    this.txtGrossWeight.Text = this.txtTareWeight.Text = "0";
                    BalanceWeights();
                }                                    
			}
		}
        #endregion

        #region Product Quick Selector
        private void productQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            this.DisplayProductData();
        }

		/// <summary>
		/// The product's category decides which weight boxes can be edited. SaveObject uses the
		/// same category to choose what goes into S2.
		/// </summary>
		private void DisplayProductData()
		{
			Product product		= (Product)this.productQuickSelector.SelectedObject;
			if(product == null)
			{
				this.txtProductName.Clear();
				this.txtProductRemarks.Clear();
			}
			else
			{
				// Real products need a case and tare and gross, with net computed and read-only.
				// Other products drop the case and weights and take net typed directly.
				if (product.Category == ProductCategory.Real)
				{
                    // Each chained assignment sets Required first and then Enabled to the same
                    // value.
                    this.caseQuickSelector.Enabled = caseQuickSelector.Required = true;
                    this.txtTareWeight.Enabled = this.txtGrossWeight.Enabled = true;
                    // Net is read-only here because BalanceWeights writes it from gross and tare.
                    this.txtNetWeight.ReadOnly = true;
                    this.txtNetWeight.BackColor = SystemColors.Control;
                    this.txtTareWeight.BackColor = this.txtGrossWeight.BackColor = Color.White;
				}
                else
                {
                    // The case is dropped for these products, so SaveObject writes a null Vehicle
                    // onto the order.
                    this.caseQuickSelector.SelectedObject = null;
                    this.txtGrossWeight.Clear();
                    this.txtTareWeight.Clear();
                    this.caseQuickSelector.Enabled = this.caseQuickSelector.Required = false;
                    this.txtTareWeight.Enabled = this.txtGrossWeight.Enabled = false;
                    // Net is typed by hand here, and SaveObject stores it as S2_Weight.
                    this.txtNetWeight.ReadOnly = false;
                    this.txtNetWeight.BackColor = Color.White;
                    this.txtTareWeight.BackColor = this.txtGrossWeight.BackColor = Color.LightGray;
				}
                txtProductName.Text = product.Name;
                txtProductRemarks.Text = product.Remarks;
            }
		}
        #endregion            

        #region Field Quick Selector
        private void fieldQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            DisplayFieldData();
        }

        /// <summary>
        /// The field's name and remarks are shown, or both boxes are cleared when no field is
        /// chosen.
        /// </summary>
        private void DisplayFieldData()
        {
            Department department = (Department)this.fieldQuickSelector.SelectedObject;
            if (department == null)
            {
                txtFieldName.Clear();
                txtFieldRemarks.Clear();
            }
            else
            {
                txtFieldName.Text = department.Name;
                txtFieldRemarks.Text = department.Remarks;
            }
        }
        #endregion

        #region Picker Quick Selector
        private void pickerQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            DisplayPickerData();
        }

        /// <summary>
        /// Fills the picker detail boxes and sets the barcode box's state. The barcode is rebuilt
        /// only when the line carries a non-zero CardNo.
        /// </summary>
        private void DisplayPickerData()
        {
            Client picker = (Client)this.pickerQuickSelector.SelectedObject;
            if (picker == null)
            {
                txtPickerCountry.Clear();
                txtPickerName.Clear();
                txtPickerPassport.Clear();
                txtPickerRemarks.Clear();

                txtBarcode.Clear();
                txtBarcode.Enabled = false;
                txtBarcode.BackColor = SystemColors.Control;
            }
            else
            {
                // The country box shows Address2, and the passport box shows OrgNo.
                txtPickerCountry.Text = picker.Address2;
                txtPickerName.Text = picker.Name;
                txtPickerPassport.Text = picker.OrgNo.ToString();
                txtPickerRemarks.Text = picker.Remarks;

                // The box is disabled on every refresh first, so it is enabled only when the flag
                // below is set.
                txtBarcode.Enabled = false;
                txtBarcode.BackColor = SystemColors.Control;

                // The barcode box is enabled only for a line flagged DuplicateBarCode, so that the
                // number can be corrected.
                if (m_OrderLine != null)
                {
                    if (m_OrderLine.DuplicateBarCode)
                    {
                        txtBarcode.Enabled = true;
                        txtBarcode.BackColor = SystemColors.Window;
                    }                    
                    if (m_OrderLine.CardNo != 0)
                    {
                        // The barcode is rebuilt from CardNo: pad to the mask length minus one,
                        // then append the interleaved 2 of 5 check digit. With a length of 10 and
                        // CardNo 12345, the result is "000012345" followed by one check digit, ten
                        // characters in all.
                        string barcode = m_OrderLine.CardNo.ToString().PadLeft(_formatBarcode.Length-1, '0');
                        // A CardNo already as wide as the pad width is not padded. With a length
                        // of 10, CardNo 123450007 stays "123450007" and ends as ten characters.
                        int checkSum = BOLibrary.CalculateCheckSumInterleaved25(barcode);
                        barcode += checkSum.ToString();
                        this.txtBarcode.Text = barcode;
                    }
                }
            }
        }
        #endregion   
     
		/// <summary>
		/// Sets every caption from the resources. One resource string is shared across the matching
		/// labels of all four panels.
		/// </summary>
		public override void UpdateLanguage()
		{
			this.lblFieldTitle.Text		= Resources.Field;
			this.lblPickerTitle.Text	= Resources.Person;
            this.lblProductTitle.Text	= Resources.Product;
            this.lblWeightTitle.Text    = Resources.Weight;

            this.lblCaseName.Text		= this.lblFieldName.Text 
				= this.lblProductName.Text = this.lblPickerName.Text		= Resources.Name;

            this.lblCaseRefNo.Text		= this.lblFieldRefNo.Text 
									= this.lblProductRefNo.Text = this.lblPickerRefNo.Text	= Resources.RefNo;

            this.lblFieldRemarks.Text = this.lblProductRemarks.Text = this.lblPickerRemarks.Text    = Resources.Remarks;
            this.lblGross.Text = Resources.GrossWeight;
            this.lblNet.Text = Resources.NetWeight;
            this.lblTare.Text = Resources.TareWeight;

			this.lblPickerCountry.Text	= Resources.Country;
			this.lblPickerPassport.Text	= Resources.Passport;
		}

        /// <summary>
        /// "0" is accepted as "no barcode". Otherwise the trimmed text must be exactly
        /// PickerBarcodeLength long, and its last digit must be the check digit of the rest.
        /// </summary>
        private bool ValidateBarcode()
        {
            bool valid = false;
            // This is compared before trimming, so " 0" does not count as "no barcode".
            if (txtBarcode.Text == "0")
                valid = true;
            else if (!(this.txtBarcode.Text.Trim().Length == int.Parse(_barcodeLength.Value)))
                valid = false;
            else if (!string.IsNullOrEmpty(this.txtBarcode.Text))
            {
                string chcksum = this.txtBarcode.Text.Substring(this.txtBarcode.Text.Length - 1, 1);
                string barcode = this.txtBarcode.Text.Substring(0, this.txtBarcode.Text.Length - 1);

                valid = BOLibrary.CheckBarcodeInterleaved25(barcode, chcksum);                    
            }
            return valid;
        }

		/// <summary>
		/// Returns true only when input validation passes, the barcode is accepted, no exception is
		/// thrown, and base.SaveObject succeeds. Every failure shows a message box and returns
		/// false.
		/// </summary>
		public override bool SaveObject()
		{
			// This starts true and can be set to false by barcode validation, by the duplicate
			// check, by the exceptions or by base.SaveObject.
			bool success = true;

			// When ValidateInput fails, nothing is read or written and the method returns false.
			if(this.ValidateInput())
			{
				Order order			= null;
                // This is set only by the first catch. It keeps the write block below from running
                // after an exception while the order was being built.
                bool error          = false;
                bool pickerChanged  = false;
                
				try
				{ 
                    // New lines are dated now. Edited lines keep their own S2 date, so they are
                    // matched against the order of their original day.
                    DateTime orderDate = this.m_OrderLine.IsNew ? DateTime.Now : this.m_OrderLine.S2_Datetime;
                    // The search runs on Orders each time. No order is cached between saves.
                    GenericCollection collection  = new GenericCollection("Orders");
                    
                    // An existing order is reused when it has the same field and picker, the same
                    // case if one is chosen, and an S2 date on the same calendar day. Otherwise a
                    // new posted order is built. With no case chosen, the case is not part of the
                    // match.
                    if (this.caseQuickSelector.SelectedObject != null)
                        collection.Criteria   = "(RecordDeleted = 0) AND (DepartmentID = " + ((Department)this.fieldQuickSelector.SelectedObject).ID.ToString() + ") AND (ClientID = " + ((Client)this.pickerQuickSelector.SelectedObject).ID.ToString() + ") AND (VehicleID = " + ((Vehicle)this.caseQuickSelector.SelectedObject).ID.ToString() + ") AND " + "(DATEDIFF(d, S2_DateTime, '" + orderDate.ToString("yyyy-MM-dd") + "') = 0)";
                    else
                        collection.Criteria = "(RecordDeleted = 0) AND (DepartmentID = " + ((Department)this.fieldQuickSelector.SelectedObject).ID.ToString() + ") AND (ClientID = " + ((Client)this.pickerQuickSelector.SelectedObject).ID.ToString() + ") AND " + "(DATEDIFF(d, S2_DateTime, '" + orderDate.ToString("yyyy-MM-dd") + "') = 0)";
					// The criteria cast the field and picker selections directly, so both must be
					// chosen. An empty selection throws, and the catch below handles it.
					collection.ReadCollection();

					if(collection.Count == 0)
					{
						#region Generate New Order
						
						order						= new Order();
						// A new Order's dates are replaced only when still unset, and then both
						// take orderDate.
						if(order.S1_Datetime	== DateTime.MinValue)
							order.S1_Datetime	= orderDate;
						if(order.S2_Datetime	== DateTime.MinValue)
							order.S2_Datetime	= orderDate;
						order.Client			= (Client)this.pickerQuickSelector.SelectedObject;
						order.Department		= (Department)this.fieldQuickSelector.SelectedObject;
						// Orders built here are always marked Posted.
						order.Status			= OrderStatuses.Posted;
						#endregion
					}
					else
                    {
                        // When several orders match, only the first one read is used.
                        order                       = (Order)collection[0];
                        pickerChanged               = !order.Client.Equals(this.m_OldPicker);
                    }

                    // An empty barcode is not validated. A non-empty one that fails stops the save
                    // with the invalid-barcode message.
                    if (!string.IsNullOrEmpty(this.txtBarcode.Text))
                        success = ValidateBarcode();

                    if (success)
                    {
                        // The order's case is overwritten with the current selection on every
                        // save, even when an existing order is reused.
                        order.Vehicle = (Vehicle)this.caseQuickSelector.SelectedObject;
                        Product product = (Product)this.productQuickSelector.SelectedObject;

                        // Empty text is stored as 0. Text that does not parse makes decimal.Parse
                        // throw, and the save stops in the catch below.
                        this.m_OrderLine.S1_Weight = string.IsNullOrEmpty(this.txtTareWeight.Text) ? 0 : BOLibrary.WeightToDefaultMU(decimal.Parse(this.txtTareWeight.Text));
                        // Real products store gross converted to the default unit as S2. Other
                        // products store the typed net weight as S2, converted the same way.
                        if (product.Category == ProductCategory.Real)
                            this.m_OrderLine.S2_Weight = string.IsNullOrEmpty(this.txtGrossWeight.Text) ? 0 : BOLibrary.WeightToDefaultMU(decimal.Parse(this.txtGrossWeight.Text));
                        else
                            this.m_OrderLine.S2_Weight = string.IsNullOrEmpty(this.txtNetWeight.Text) ? 0 : BOLibrary.WeightToDefaultMU(decimal.Parse(this.txtNetWeight.Text));
                        this.m_OrderLine.Product = product;
                        this.m_OrderLine.Remarks = txtRemarks.Text;
                        // A count of "0" is stored as 1, matching the display rule above.
                        this.m_OrderLine.M3stk = txtNoOfProducts.Text == "0" ? 1 : decimal.Parse(txtNoOfProducts.Text);

                        if (this.m_OrderLine.IsNew)
                        {
                            // New lines, and edited lines whose barcode is cleared, are stamped
                            // with this source. Other edited lines keep their stored RecordSource.
                            this.m_OrderLine.RecordSource = _recordSource;
                            // New lines take the order's next weighing number and share one date
                            // for both weighings.
                            this.m_OrderLine.WheighingNo = order.Lines.GetNextWheighingNo();
                            this.m_OrderLine.S1_Datetime = this.m_OrderLine.S2_Datetime = orderDate;
                            // New lines get no duplicate card-number check here. That check runs
                            // in pickerQuickSelector_Leave when UniqueBarcodesPerDay is set.
                            order.Lines.AddLine(this.m_OrderLine);
                        }
                        else
                        {                                
                            // An empty or "0" barcode on an edited line clears its card number.
                            if (string.IsNullOrEmpty(this.txtBarcode.Text) || this.txtBarcode.Text == "0")
                            {
                                this.m_OrderLine.RecordSource   = _recordSource;                                   
                                // Zero means "no card" in the rest of this control.
                                // DisplayPickerData skips rebuilding the barcode when CardNo is 0.
                                this.m_OrderLine.CardNo         = 0;
                            }
                            else
                            {
                                // The card number is the barcode without its last (check) digit.
                                // With a length of 10, "0000123457" gives "000012345", which is
                                // 12345.
                                Int32 cardno = Convert.ToInt32(this.txtBarcode.Text.Substring(0, Convert.ToInt32(_barcodeLength.Value) - 1));
                               GenericCollection _cls = new GenericCollection("OrderLines");
                               _cls.Criteria = "(RecordDeleted = 0) AND (CardNo = " + cardno.ToString() + ")";
                               // The search covers all non-deleted lines on every date, not just
                               // the lines on this order.
                               _cls.ReadCollection();

                                // Any non-deleted line already carrying this card number blocks
                                // the save unless that line is this one. Only the first match is
                                // compared. A line still flagged DuplicateBarCode is rejected even
                                // when the match is itself.
                                if (_cls.Count > 0)
                                {
                                    if (this.m_OrderLine.DuplicateBarCode || (((OrderLine)_cls[0]).ID != this.m_OrderLine.ID))
                                    {
                                        success = false;
                                        // The save stops here. CardNo keeps its old value, and the
                                        // line is not put back into the order.
                                        MessageBox.Show(Resources.msg_Duplicate_barcode);
                                    }
                                }
                                if (success)
                                    this.m_OrderLine.CardNo = cardno;
                            }

                            if (success)
                            {
                                // The duplicate flag is cleared only once the barcode has passed,
                                // which disables the barcode box on the next picker refresh.
                                this.m_OrderLine.DuplicateBarCode   = false;
                                // Order lines are keyed by "k" plus the line ID. The line replaces
                                // its entry or is added when absent.
                                if (!order.Lines.ContainsKey("k" + this.m_OrderLine.ID.ToString()))
                                    order.Lines.AddLine(this.m_OrderLine);
                                else
                                    order.Lines["k" + this.m_OrderLine.ID.ToString()] = m_OrderLine;
                            }
                        }
                    }
                    else
                        MessageBox.Show(Resources.msg_Invalid_barcode);
				}
				catch(Exception exc)
				{
					// Any exception from the search, the parsing or the building of the order
					// lands here. Nothing has been written at this point.
					error = true;
					success = false;
					MessageBox.Show(exc.Message);
				}
				finally { }
				
				// The save runs only when validation passed and no exception occurred while
				// building the order. The order is written before the line so the line saved by
				// base.SaveObject has a stored order. Both writes share one transaction, and any
				// exception rolls both back.
				if(success)
				{
					try
					{
                        // Both flags are checked because an exception sets them together. This
                        // keeps a failed build from reaching the writes.
                        if (!error)
						{
							DBAccess.BeginTransaction();
							
							order.Write();									//Save Order
							// If base.SaveObject returns false without throwing, the commit below
							// still runs. The order write stays, and the method returns false.
							success &= base.SaveObject();					//Save OrderLine
							
                            DBAccess.CommitTransaction();

                        }
					}
					catch(Exception exc)
					{
						// The rollback covers both the order write and the line write when either
						// throws.
						DBAccess.RollbackTransaction();
						MessageBox.Show(exc.Message);
						success = false;
					}
				}
			}
			else
				success = false;
			// False is also returned when ValidateInput fails, without any message from this
			// method.
			return success;
		}

        #region Balance Weights
        /// <summary>
        /// Net is the absolute difference of gross and tare, so it is never negative. Text that
        /// does not parse counts as 0. For example, tare 2 and gross 12.5 give 10.5, and tare 12.5
        /// with gross 2 also gives 10.5.
        /// </summary>
        private void BalanceWeights()
        {
            decimal tare;
            try
            {
                // Convert.ToDecimal throws FormatException for empty or non-numeric text, so a
                // cleared box counts as 0.
                tare = Convert.ToDecimal(this.txtTareWeight.Text);
            }
            catch
            {
                tare = 0;
            }

            decimal gross;
            try
            {
                gross = Convert.ToDecimal(this.txtGrossWeight.Text);
            }
            catch
            {
                gross = 0;
            }

            // The result uses the current culture's number format, the same format that SaveObject
            // parses back.
            this.txtNetWeight.Text = Math.Abs(gross - tare).ToString();
        }

        #endregion

        /// <summary>
        /// This is attached to the TextChanged of the tare and gross boxes only. Net is not wired
        /// here, so writing net cannot start another recompute.
        /// </summary>
        private void txtWeight_TextChanged(object sender, EventArgs e)
        {
            BalanceWeights();
        }

		/// <summary>
		/// Enter in an empty weight box asks the scale for a weight through WeightRequest. Any
		/// other key marks the weight as typed by hand.
		/// </summary>
		private void RequestWeight (object sender, KeyPressEventArgs e)
		{
			// '\r' is the Enter key. Text that is only whitespace counts as empty. Only the gross
			// box is wired to this handler in InitializeComponent.
			if (e.KeyChar == '\r' && ((InputTextBox)sender).Text.Trim() == string.Empty)
			{
				m_ManualWeight = false;
				((InputTextBox)sender).Focus();
				// The event is raised directly with the requesting box as the sender. No handler
				// means no weight is requested.
				if (WeightRequest != null) WeightRequest(sender, new EventArgs());
			}
			else
				m_ManualWeight = true;
		}

		/// <summary>
		/// Takes a scale reading into the requesting box. A reading above ScaleOverloadValue is
		/// capped to that value. If the setting is missing or unparsable, the exception is
		/// swallowed and the reading is kept as is. A zero reading leaves the box empty and clears
		/// the scale IDs.
		/// </summary>
		public void TakeWeight(ScaleAquiredData aquiredData, object weightRequestControl)
		{
            // A control that is not an InputTextBox makes the method return without changing
            // anything.
            m_WeightRequestControl = weightRequestControl as InputTextBox;
            if (m_WeightRequestControl == null) return;
			try
			{
                m_ScaleOverloadValue = GetAppSetting("ScaleOverloadValue", null);
                // With an overload value of 600, a reading of 612.5 is stored as 600. A null
                // setting makes decimal.Parse throw, and the catch below keeps the reading.
                if (aquiredData.Weight > decimal.Parse(m_ScaleOverloadValue.Value))
                    aquiredData.Weight = decimal.Parse(m_ScaleOverloadValue.Value);
			}
			catch{}
            // A zero reading leaves the box empty, which also lets Enter request a new reading.
            m_WeightRequestControl.Text = aquiredData.Weight == 0 ? string.Empty : aquiredData.Weight.ToString();

            // Only boxes named txtWh1 or txtWh2 write scale IDs. They write to the line of their
            // parent OrderLineControl, not to this editor's line.
            if (m_WeightRequestControl.Name == "txtWh1")
            {
                (m_WeightRequestControl.Parent as OrderLineControl).OrderLine.S1_ScaleID  = aquiredData.Weight == 0 ? string.Empty : aquiredData.ScaleID;
                (m_WeightRequestControl.Parent as OrderLineControl).OrderLine.S1_ScaleWeighingID = aquiredData.Weight == 0 ? string.Empty : aquiredData.ScaleWeighingID;
            }
            else if (m_WeightRequestControl.Name == "txtWh2")
            {
                (m_WeightRequestControl.Parent as OrderLineControl).OrderLine.S2_ScaleID  = aquiredData.Weight == 0 ? string.Empty : aquiredData.ScaleID;
                (m_WeightRequestControl.Parent as OrderLineControl).OrderLine.S2_ScaleWeighingID = aquiredData.Weight == 0 ? string.Empty : aquiredData.ScaleWeighingID;
            }
            // Focus moves to remarks only after a non-zero weight, so Enter there can save next.
            if (m_WeightRequestControl.Text.Length > 0)
            {
                // The control takes focus first, so that focus can move into its remarks box.
                this.Focus();
                this.txtRemarks.Focus();
            }
        }

        #region Focus
        public void SetFocus()
        {
        }

        #endregion                 

        /// <summary>
        /// The barcode box is highlighted while it has focus, but only when it is enabled.
        /// </summary>
        private void txtBarcode_Enter(object sender, EventArgs e)
        {
            if(txtBarcode.Enabled)
                txtBarcode.BackColor = Color.Yellow;
        }

        private void txtBarcode_Leave(object sender, EventArgs e)
        {
            if(txtBarcode.Enabled)
                txtBarcode.BackColor = SystemColors.Window;
        }

        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((Char.IsDigit(e.KeyChar) == true) || (e.KeyChar == 8))
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Returns the first non-deleted setting with this name. If there is none, it returns an
        /// unsaved setting holding the default, which may be null.
        /// </summary>
        private static AppSetting GetAppSetting(string name, string defaultValue)
        {
            AppSetting setting = null;
            GenericCollection settings = new GenericCollection("AppSettings");
            // The name is placed inside single quotes in the criteria text.
            settings.Criteria = "RecordDeleted = 0 AND Name = '" + name + "'";
            settings.ReadCollection();

            if (settings.Count > 0)
                setting = settings[0] as AppSetting;
            else
            {
                setting = new AppSetting();
                setting.Name = name;
                setting.Value = defaultValue;
            }
            return setting;
        }

        /// <summary>
        /// Enter in remarks saves. Only a successful save closes the form and starts a new line.
        /// </summary>
        private void txtRemarks_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (SaveObject())
                {
                    // The form is closed before a new line is added to
                    // EDLibrary.PickerEditedOrderLinesCollection.
                    this.FindForm().Close();
                    EDLibrary.PickerEditedOrderLinesCollection.AddNewOrderLine();
                }
            }
        }

        /// <summary>
        /// For a new line with a card number, UniqueBarcodesPerDay decides whether the number must
        /// be unused. Convert.ToBoolean of a null value gives false, so a missing setting skips the
        /// check.
        /// </summary>
        private void pickerQuickSelector_Leave(object sender, EventArgs e)
        {
            bool valid = true;
            // The check applies only to new lines that carry a card number and show a barcode.
            if (m_OrderLine.CardNo != 0 && m_OrderLine.IsNew && !string.IsNullOrEmpty(this.txtBarcode.Text))
            {
                // The card number is cut from the shown barcode, which is the text without its
                // final check digit. Text shorter than the setting's length minus one makes
                // Substring throw.
                Int32 cardno = Convert.ToInt32(this.txtBarcode.Text.Substring(0, Convert.ToInt32(_barcodeLength.Value) - 1));
                m_UniqueBarcodesPerDay = GetAppSetting("UniqueBarcodesPerDay", null);
                // The setting must read True or False, in any case. Text such as "1" makes
                // Convert.ToBoolean throw.
                if (Convert.ToBoolean(m_UniqueBarcodesPerDay.Value))
                {
                    GenericCollection genCollection = new GenericCollection("OrderLines");
                    genCollection.Criteria = "(RecordDeleted = 0) AND (CardNo = " + cardno.ToString() + ")";
                    genCollection.ReadCollection();

                    if (genCollection.Count > 0)
                    {
                        // This uses the same rule as SaveObject: only the first match is compared,
                        // and a line still flagged DuplicateBarCode is rejected even when it
                        // matches itself.
                        if (this.m_OrderLine.DuplicateBarCode || (((OrderLine)genCollection[0]).ID != this.m_OrderLine.ID))
                        {
                            valid = false;
                            MessageBox.Show(Resources.msg_Duplicate_barcode, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                // On rejection the picker is cleared and focus returned to it. CardNo is set to
                // int.MinValue, not 0.
                if (!valid)
                {
                    this.m_OrderLine.CardNo = int.MinValue;
                    pickerQuickSelector.SelectedObject = null;
                    m_OrderLine.Order.Client = null;
                    this.DisplayPickerData();
                    pickerQuickSelector.Focus();
                }
            }
            // Focus jumps to the product count only when field, case and product are all already
            // stored records.
            if (valid && !this.m_OrderLine.Order.Department.IsNew && !this.m_OrderLine.Order.Vehicle.IsNew && !this.m_OrderLine.Product.IsNew)
                this.txtNoOfProducts.Focus();
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Definations

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.pnlField = new System.Windows.Forms.Panel();
            this.fieldQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.txtFieldRemarks = new System.Windows.Forms.TextBox();
            this.lblFieldRemarks = new System.Windows.Forms.Label();
            this.txtFieldName = new System.Windows.Forms.TextBox();
            this.lblFieldName = new System.Windows.Forms.Label();
            this.lblFieldRefNo = new System.Windows.Forms.Label();
            this.lblFieldTitle = new System.Windows.Forms.Label();
            this.pnlProduct = new System.Windows.Forms.Panel();
            this.productQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.txtProductRemarks = new System.Windows.Forms.TextBox();
            this.lblProductRemarks = new System.Windows.Forms.Label();
            this.txtProductName = new System.Windows.Forms.TextBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblProductRefNo = new System.Windows.Forms.Label();
            this.lblProductTitle = new System.Windows.Forms.Label();
            this.pnlPicker = new System.Windows.Forms.Panel();
            this.txtBarcode = new TelreTia.Common.UIControls.InputTextBox();
            this.lblBarcode = new System.Windows.Forms.Label();
            this.pickerQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.txtPickerRemarks = new System.Windows.Forms.TextBox();
            this.lblPickerRemarks = new System.Windows.Forms.Label();
            this.txtPickerPassport = new System.Windows.Forms.TextBox();
            this.lblPickerPassport = new System.Windows.Forms.Label();
            this.txtPickerCountry = new System.Windows.Forms.TextBox();
            this.lblPickerCountry = new System.Windows.Forms.Label();
            this.txtPickerName = new System.Windows.Forms.TextBox();
            this.lblPickerName = new System.Windows.Forms.Label();
            this.lblPickerRefNo = new System.Windows.Forms.Label();
            this.lblPickerTitle = new System.Windows.Forms.Label();
            this.pnlWeights = new System.Windows.Forms.Panel();
            this.txtNoOfProducts = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMU4 = new System.Windows.Forms.TextBox();
            this.txtMU3 = new System.Windows.Forms.TextBox();
            this.txtMU2 = new System.Windows.Forms.TextBox();
            this.caseQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.txtNetWeight = new TelreTia.Common.UIControls.InputTextBox();
            this.txtGrossWeight = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTareWeight = new TelreTia.Common.UIControls.InputTextBox();
            this.lblNet = new System.Windows.Forms.Label();
            this.lblGross = new System.Windows.Forms.Label();
            this.lblTare = new System.Windows.Forms.Label();
            this.txtCaseName = new System.Windows.Forms.TextBox();
            this.lblCaseName = new System.Windows.Forms.Label();
            this.lblCaseRefNo = new System.Windows.Forms.Label();
            this.lblWeightTitle = new System.Windows.Forms.Label();
            this.pnlRemarks = new System.Windows.Forms.Panel();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarksTitle = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.pnlField.SuspendLayout();
            this.pnlProduct.SuspendLayout();
            this.pnlPicker.SuspendLayout();
            this.pnlWeights.SuspendLayout();
            this.pnlRemarks.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlField
            // 
            this.pnlField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlField.Controls.Add(this.fieldQuickSelector);
            this.pnlField.Controls.Add(this.txtFieldRemarks);
            this.pnlField.Controls.Add(this.lblFieldRemarks);
            this.pnlField.Controls.Add(this.txtFieldName);
            this.pnlField.Controls.Add(this.lblFieldName);
            this.pnlField.Controls.Add(this.lblFieldRefNo);
            this.pnlField.Controls.Add(this.lblFieldTitle);
            this.pnlField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlField.Font = new System.Drawing.Font("Tahoma", 9F);
            this.pnlField.Location = new System.Drawing.Point(0, 0);
            this.pnlField.Name = "pnlField";
            this.pnlField.Size = new System.Drawing.Size(273, 165);
            this.pnlField.TabIndex = 1;
            // 
            // fieldQuickSelector
            // 
            this.fieldQuickSelector.AutoShowSelector = true;
            this.fieldQuickSelector.BackColor = System.Drawing.Color.LightPink;
            this.fieldQuickSelector.Criteria = "";
            this.fieldQuickSelector.DisplayMask = null;
            this.fieldQuickSelector.ErrorIconOnLeft = false;
            this.fieldQuickSelector.KeyPressDisabled = false;
            this.fieldQuickSelector.Location = new System.Drawing.Point(90, 17);
            this.fieldQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.fieldQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.fieldQuickSelector.MaskedDecimalDigits = 0;
            this.fieldQuickSelector.MaxLength = 10;
            this.fieldQuickSelector.Name = "fieldQuickSelector";
            this.fieldQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Departments;
            this.fieldQuickSelector.ParentObject = null;
            this.fieldQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.fieldQuickSelector.Required = true;
            this.fieldQuickSelector.SelectedObject = null;
            this.fieldQuickSelector.SelectedObjects = null;
            this.fieldQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.fieldQuickSelector.ShowOnlyRefNo = false;
            this.fieldQuickSelector.Size = new System.Drawing.Size(84, 22);
            this.fieldQuickSelector.TabIndex = 2;
            this.fieldQuickSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.fieldQuickSelector.TextColumn = "RefNo";
            // 
            // txtFieldRemarks
            // 
            this.txtFieldRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFieldRemarks.Location = new System.Drawing.Point(90, 65);
            this.txtFieldRemarks.Multiline = true;
            this.txtFieldRemarks.Name = "txtFieldRemarks";
            this.txtFieldRemarks.ReadOnly = true;
            this.txtFieldRemarks.Size = new System.Drawing.Size(165, 88);
            this.txtFieldRemarks.TabIndex = 6;
            this.txtFieldRemarks.TabStop = false;
            // 
            // lblFieldRemarks
            // 
            this.lblFieldRemarks.AutoSize = true;
            this.lblFieldRemarks.Location = new System.Drawing.Point(3, 64);
            this.lblFieldRemarks.Name = "lblFieldRemarks";
            this.lblFieldRemarks.Size = new System.Drawing.Size(56, 14);
            this.lblFieldRemarks.TabIndex = 5;
            this.lblFieldRemarks.Text = "Remarks:";
            // 
            // txtFieldName
            // 
            this.txtFieldName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFieldName.Location = new System.Drawing.Point(90, 41);
            this.txtFieldName.Name = "txtFieldName";
            this.txtFieldName.ReadOnly = true;
            this.txtFieldName.Size = new System.Drawing.Size(165, 22);
            this.txtFieldName.TabIndex = 4;
            this.txtFieldName.TabStop = false;
            // 
            // lblFieldName
            // 
            this.lblFieldName.AutoSize = true;
            this.lblFieldName.Location = new System.Drawing.Point(3, 43);
            this.lblFieldName.Name = "lblFieldName";
            this.lblFieldName.Size = new System.Drawing.Size(42, 14);
            this.lblFieldName.TabIndex = 3;
            this.lblFieldName.Text = "Name:";
            // 
            // lblFieldRefNo
            // 
            this.lblFieldRefNo.AutoSize = true;
            this.lblFieldRefNo.Location = new System.Drawing.Point(3, 19);
            this.lblFieldRefNo.Name = "lblFieldRefNo";
            this.lblFieldRefNo.Size = new System.Drawing.Size(56, 14);
            this.lblFieldRefNo.TabIndex = 1;
            this.lblFieldRefNo.Text = "Ref. No.:";
            // 
            // lblFieldTitle
            // 
            this.lblFieldTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblFieldTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFieldTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblFieldTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblFieldTitle.Location = new System.Drawing.Point(0, 0);
            this.lblFieldTitle.Name = "lblFieldTitle";
            this.lblFieldTitle.Size = new System.Drawing.Size(271, 14);
            this.lblFieldTitle.TabIndex = 0;
            this.lblFieldTitle.Text = "Field";
            // 
            // pnlProduct
            // 
            this.pnlProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProduct.Controls.Add(this.productQuickSelector);
            this.pnlProduct.Controls.Add(this.txtProductRemarks);
            this.pnlProduct.Controls.Add(this.lblProductRemarks);
            this.pnlProduct.Controls.Add(this.txtProductName);
            this.pnlProduct.Controls.Add(this.lblProductName);
            this.pnlProduct.Controls.Add(this.lblProductRefNo);
            this.pnlProduct.Controls.Add(this.lblProductTitle);
            this.pnlProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProduct.Font = new System.Drawing.Font("Tahoma", 9F);
            this.pnlProduct.Location = new System.Drawing.Point(0, 0);
            this.pnlProduct.Name = "pnlProduct";
            this.pnlProduct.Size = new System.Drawing.Size(284, 149);
            this.pnlProduct.TabIndex = 2;
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = System.Drawing.Color.LightPink;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.DisplayMask = null;
            this.productQuickSelector.ErrorIconOnLeft = false;
            this.productQuickSelector.KeyPressDisabled = false;
            this.productQuickSelector.Location = new System.Drawing.Point(93, 16);
            this.productQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.productQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.productQuickSelector.MaskedDecimalDigits = 0;
            this.productQuickSelector.MaxLength = 10;
            this.productQuickSelector.Name = "productQuickSelector";
            this.productQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Products;
            this.productQuickSelector.ParentObject = null;
            this.productQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.productQuickSelector.Required = true;
            this.productQuickSelector.SelectedObject = null;
            this.productQuickSelector.SelectedObjects = null;
            this.productQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.productQuickSelector.ShowOnlyRefNo = false;
            this.productQuickSelector.Size = new System.Drawing.Size(82, 22);
            this.productQuickSelector.TabIndex = 2;
            this.productQuickSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.productQuickSelector.TextColumn = "RefNo";
            // 
            // txtProductRemarks
            // 
            this.txtProductRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProductRemarks.Location = new System.Drawing.Point(93, 67);
            this.txtProductRemarks.Multiline = true;
            this.txtProductRemarks.Name = "txtProductRemarks";
            this.txtProductRemarks.ReadOnly = true;
            this.txtProductRemarks.Size = new System.Drawing.Size(176, 71);
            this.txtProductRemarks.TabIndex = 7;
            this.txtProductRemarks.TabStop = false;
            // 
            // lblProductRemarks
            // 
            this.lblProductRemarks.AutoSize = true;
            this.lblProductRemarks.Location = new System.Drawing.Point(4, 70);
            this.lblProductRemarks.Name = "lblProductRemarks";
            this.lblProductRemarks.Size = new System.Drawing.Size(56, 14);
            this.lblProductRemarks.TabIndex = 6;
            this.lblProductRemarks.Text = "Remarks:";
            // 
            // txtProductName
            // 
            this.txtProductName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProductName.Location = new System.Drawing.Point(93, 42);
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.ReadOnly = true;
            this.txtProductName.Size = new System.Drawing.Size(176, 22);
            this.txtProductName.TabIndex = 5;
            this.txtProductName.TabStop = false;
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new System.Drawing.Point(4, 45);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(42, 14);
            this.lblProductName.TabIndex = 4;
            this.lblProductName.Text = "Name:";
            // 
            // lblProductRefNo
            // 
            this.lblProductRefNo.AutoSize = true;
            this.lblProductRefNo.Location = new System.Drawing.Point(4, 19);
            this.lblProductRefNo.Name = "lblProductRefNo";
            this.lblProductRefNo.Size = new System.Drawing.Size(56, 14);
            this.lblProductRefNo.TabIndex = 1;
            this.lblProductRefNo.Text = "Ref. No.:";
            // 
            // lblProductTitle
            // 
            this.lblProductTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblProductTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProductTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblProductTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblProductTitle.Location = new System.Drawing.Point(0, 0);
            this.lblProductTitle.Name = "lblProductTitle";
            this.lblProductTitle.Size = new System.Drawing.Size(282, 14);
            this.lblProductTitle.TabIndex = 0;
            this.lblProductTitle.Text = "Product";
            // 
            // pnlPicker
            // 
            this.pnlPicker.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPicker.Controls.Add(this.txtBarcode);
            this.pnlPicker.Controls.Add(this.lblBarcode);
            this.pnlPicker.Controls.Add(this.pickerQuickSelector);
            this.pnlPicker.Controls.Add(this.txtPickerRemarks);
            this.pnlPicker.Controls.Add(this.lblPickerRemarks);
            this.pnlPicker.Controls.Add(this.txtPickerPassport);
            this.pnlPicker.Controls.Add(this.lblPickerPassport);
            this.pnlPicker.Controls.Add(this.txtPickerCountry);
            this.pnlPicker.Controls.Add(this.lblPickerCountry);
            this.pnlPicker.Controls.Add(this.txtPickerName);
            this.pnlPicker.Controls.Add(this.lblPickerName);
            this.pnlPicker.Controls.Add(this.lblPickerRefNo);
            this.pnlPicker.Controls.Add(this.lblPickerTitle);
            this.pnlPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPicker.Font = new System.Drawing.Font("Tahoma", 9F);
            this.pnlPicker.Location = new System.Drawing.Point(0, 0);
            this.pnlPicker.Name = "pnlPicker";
            this.pnlPicker.Size = new System.Drawing.Size(284, 165);
            this.pnlPicker.TabIndex = 0;
            // 
            // txtBarcode
            // 
            this.txtBarcode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBarcode.BackColor = System.Drawing.SystemColors.Window;
            this.txtBarcode.DisplayMask = null;
            this.txtBarcode.Enabled = false;
            this.txtBarcode.ErrorIconOnLeft = false;
            this.txtBarcode.Location = new System.Drawing.Point(93, 41);
            this.txtBarcode.MaskColor = System.Drawing.Color.Yellow;
            this.txtBarcode.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtBarcode.MaskedDecimalDigits = 0;
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Required = false;
            this.txtBarcode.Size = new System.Drawing.Size(172, 22);
            this.txtBarcode.TabIndex = 4;
            this.txtBarcode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBarcode
            // 
            this.lblBarcode.AutoSize = true;
            this.lblBarcode.Location = new System.Drawing.Point(3, 44);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(55, 14);
            this.lblBarcode.TabIndex = 3;
            this.lblBarcode.Text = "Barcode:";
            // 
            // pickerQuickSelector
            // 
            this.pickerQuickSelector.AutoShowSelector = true;
            this.pickerQuickSelector.BackColor = System.Drawing.Color.LightPink;
            this.pickerQuickSelector.Criteria = "DisabledForThisSeason IS NULL OR DisabledForThisSeason = 0";
            this.pickerQuickSelector.DisplayMask = null;
            this.pickerQuickSelector.ErrorIconOnLeft = false;
            this.pickerQuickSelector.KeyPressDisabled = false;
            this.pickerQuickSelector.Location = new System.Drawing.Point(93, 17);
            this.pickerQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.pickerQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.pickerQuickSelector.MaskedDecimalDigits = 0;
            this.pickerQuickSelector.MaxLength = 10;
            this.pickerQuickSelector.Name = "pickerQuickSelector";
            this.pickerQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.pickerQuickSelector.ParentObject = null;
            this.pickerQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.pickerQuickSelector.Required = true;
            this.pickerQuickSelector.SelectedObject = null;
            this.pickerQuickSelector.SelectedObjects = null;
            this.pickerQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.pickerQuickSelector.ShowOnlyRefNo = false;
            this.pickerQuickSelector.Size = new System.Drawing.Size(81, 22);
            this.pickerQuickSelector.TabIndex = 2;
            this.pickerQuickSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.pickerQuickSelector.TextColumn = "RefNo";
            this.pickerQuickSelector.Leave += new System.EventHandler(this.pickerQuickSelector_Leave);
            // 
            // txtPickerRemarks
            // 
            this.txtPickerRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPickerRemarks.Location = new System.Drawing.Point(93, 138);
            this.txtPickerRemarks.Multiline = true;
            this.txtPickerRemarks.Name = "txtPickerRemarks";
            this.txtPickerRemarks.ReadOnly = true;
            this.txtPickerRemarks.Size = new System.Drawing.Size(172, 22);
            this.txtPickerRemarks.TabIndex = 12;
            this.txtPickerRemarks.TabStop = false;
            // 
            // lblPickerRemarks
            // 
            this.lblPickerRemarks.AutoSize = true;
            this.lblPickerRemarks.Location = new System.Drawing.Point(3, 138);
            this.lblPickerRemarks.Name = "lblPickerRemarks";
            this.lblPickerRemarks.Size = new System.Drawing.Size(56, 14);
            this.lblPickerRemarks.TabIndex = 11;
            this.lblPickerRemarks.Text = "Remarks:";
            // 
            // txtPickerPassport
            // 
            this.txtPickerPassport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPickerPassport.Location = new System.Drawing.Point(93, 113);
            this.txtPickerPassport.Name = "txtPickerPassport";
            this.txtPickerPassport.ReadOnly = true;
            this.txtPickerPassport.Size = new System.Drawing.Size(172, 22);
            this.txtPickerPassport.TabIndex = 10;
            this.txtPickerPassport.TabStop = false;
            // 
            // lblPickerPassport
            // 
            this.lblPickerPassport.AutoSize = true;
            this.lblPickerPassport.Location = new System.Drawing.Point(3, 116);
            this.lblPickerPassport.Name = "lblPickerPassport";
            this.lblPickerPassport.Size = new System.Drawing.Size(57, 14);
            this.lblPickerPassport.TabIndex = 9;
            this.lblPickerPassport.Text = "Passport:";
            // 
            // txtPickerCountry
            // 
            this.txtPickerCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPickerCountry.Location = new System.Drawing.Point(93, 89);
            this.txtPickerCountry.Name = "txtPickerCountry";
            this.txtPickerCountry.ReadOnly = true;
            this.txtPickerCountry.Size = new System.Drawing.Size(172, 22);
            this.txtPickerCountry.TabIndex = 8;
            this.txtPickerCountry.TabStop = false;
            // 
            // lblPickerCountry
            // 
            this.lblPickerCountry.AutoSize = true;
            this.lblPickerCountry.Location = new System.Drawing.Point(3, 92);
            this.lblPickerCountry.Name = "lblPickerCountry";
            this.lblPickerCountry.Size = new System.Drawing.Size(54, 14);
            this.lblPickerCountry.TabIndex = 7;
            this.lblPickerCountry.Text = "Country:";
            // 
            // txtPickerName
            // 
            this.txtPickerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPickerName.Location = new System.Drawing.Point(93, 65);
            this.txtPickerName.Name = "txtPickerName";
            this.txtPickerName.ReadOnly = true;
            this.txtPickerName.Size = new System.Drawing.Size(172, 22);
            this.txtPickerName.TabIndex = 6;
            this.txtPickerName.TabStop = false;
            // 
            // lblPickerName
            // 
            this.lblPickerName.AutoSize = true;
            this.lblPickerName.Location = new System.Drawing.Point(3, 68);
            this.lblPickerName.Name = "lblPickerName";
            this.lblPickerName.Size = new System.Drawing.Size(42, 14);
            this.lblPickerName.TabIndex = 5;
            this.lblPickerName.Text = "Name:";
            // 
            // lblPickerRefNo
            // 
            this.lblPickerRefNo.AutoSize = true;
            this.lblPickerRefNo.Location = new System.Drawing.Point(3, 19);
            this.lblPickerRefNo.Name = "lblPickerRefNo";
            this.lblPickerRefNo.Size = new System.Drawing.Size(56, 14);
            this.lblPickerRefNo.TabIndex = 1;
            this.lblPickerRefNo.Text = "Ref. No.:";
            // 
            // lblPickerTitle
            // 
            this.lblPickerTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblPickerTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPickerTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPickerTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblPickerTitle.Location = new System.Drawing.Point(0, 0);
            this.lblPickerTitle.Name = "lblPickerTitle";
            this.lblPickerTitle.Size = new System.Drawing.Size(282, 14);
            this.lblPickerTitle.TabIndex = 0;
            this.lblPickerTitle.Text = "Picker";
            // 
            // pnlWeights
            // 
            this.pnlWeights.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWeights.Controls.Add(this.txtNoOfProducts);
            this.pnlWeights.Controls.Add(this.txtMU4);
            this.pnlWeights.Controls.Add(this.txtMU3);
            this.pnlWeights.Controls.Add(this.txtMU2);
            this.pnlWeights.Controls.Add(this.caseQuickSelector);
            this.pnlWeights.Controls.Add(this.txtNetWeight);
            this.pnlWeights.Controls.Add(this.txtGrossWeight);
            this.pnlWeights.Controls.Add(this.txtTareWeight);
            this.pnlWeights.Controls.Add(this.lblNet);
            this.pnlWeights.Controls.Add(this.lblGross);
            this.pnlWeights.Controls.Add(this.lblTare);
            this.pnlWeights.Controls.Add(this.txtCaseName);
            this.pnlWeights.Controls.Add(this.lblCaseName);
            this.pnlWeights.Controls.Add(this.lblCaseRefNo);
            this.pnlWeights.Controls.Add(this.lblWeightTitle);
            this.pnlWeights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWeights.Font = new System.Drawing.Font("Tahoma", 9F);
            this.pnlWeights.Location = new System.Drawing.Point(0, 0);
            this.pnlWeights.Name = "pnlWeights";
            this.pnlWeights.Size = new System.Drawing.Size(273, 149);
            this.pnlWeights.TabIndex = 3;
            // 
            // txtNoOfProducts
            // 
            this.txtNoOfProducts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNoOfProducts.BackColor = System.Drawing.Color.LightPink;
            this.txtNoOfProducts.DisplayMask = null;
            this.txtNoOfProducts.ErrorIconOnLeft = false;
            this.txtNoOfProducts.Location = new System.Drawing.Point(185, 16);
            this.txtNoOfProducts.MaskColor = System.Drawing.Color.Yellow;
            this.txtNoOfProducts.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtNoOfProducts.MaskedDecimalDigits = 0;
            this.txtNoOfProducts.MaxLength = 4;
            this.txtNoOfProducts.Name = "txtNoOfProducts";
            this.txtNoOfProducts.Required = true;
            this.txtNoOfProducts.Size = new System.Drawing.Size(70, 22);
            this.txtNoOfProducts.TabIndex = 3;
            this.txtNoOfProducts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMU4
            // 
            this.txtMU4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMU4.BackColor = System.Drawing.SystemColors.Control;
            this.txtMU4.Location = new System.Drawing.Point(231, 116);
            this.txtMU4.Name = "txtMU4";
            this.txtMU4.ReadOnly = true;
            this.txtMU4.Size = new System.Drawing.Size(24, 22);
            this.txtMU4.TabIndex = 14;
            this.txtMU4.TabStop = false;
            // 
            // txtMU3
            // 
            this.txtMU3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMU3.BackColor = System.Drawing.SystemColors.Control;
            this.txtMU3.Location = new System.Drawing.Point(231, 91);
            this.txtMU3.Name = "txtMU3";
            this.txtMU3.ReadOnly = true;
            this.txtMU3.Size = new System.Drawing.Size(24, 22);
            this.txtMU3.TabIndex = 13;
            this.txtMU3.TabStop = false;
            // 
            // txtMU2
            // 
            this.txtMU2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMU2.BackColor = System.Drawing.SystemColors.Control;
            this.txtMU2.Location = new System.Drawing.Point(231, 66);
            this.txtMU2.Name = "txtMU2";
            this.txtMU2.ReadOnly = true;
            this.txtMU2.Size = new System.Drawing.Size(24, 22);
            this.txtMU2.TabIndex = 12;
            this.txtMU2.TabStop = false;
            // 
            // caseQuickSelector
            // 
            this.caseQuickSelector.AutoShowSelector = true;
            this.caseQuickSelector.BackColor = System.Drawing.Color.LightPink;
            this.caseQuickSelector.Criteria = "";
            this.caseQuickSelector.DisplayMask = null;
            this.caseQuickSelector.ErrorIconOnLeft = false;
            this.caseQuickSelector.KeyPressDisabled = false;
            this.caseQuickSelector.Location = new System.Drawing.Point(90, 16);
            this.caseQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.caseQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.caseQuickSelector.MaskedDecimalDigits = 0;
            this.caseQuickSelector.MaxLength = 10;
            this.caseQuickSelector.Name = "caseQuickSelector";
            this.caseQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Vehicles;
            this.caseQuickSelector.ParentObject = null;
            this.caseQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.caseQuickSelector.Required = true;
            this.caseQuickSelector.SelectedObject = null;
            this.caseQuickSelector.SelectedObjects = null;
            this.caseQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.caseQuickSelector.ShowOnlyRefNo = false;
            this.caseQuickSelector.Size = new System.Drawing.Size(84, 22);
            this.caseQuickSelector.TabIndex = 2;
            this.caseQuickSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.caseQuickSelector.TextColumn = "RefNo";
            // 
            // txtNetWeight
            // 
            this.txtNetWeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNetWeight.BackColor = System.Drawing.SystemColors.Window;
            this.txtNetWeight.DisplayMask = null;
            this.txtNetWeight.ErrorIconOnLeft = false;
            this.txtNetWeight.Location = new System.Drawing.Point(90, 116);
            this.txtNetWeight.MaskColor = System.Drawing.Color.Yellow;
            this.txtNetWeight.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtNetWeight.MaskedDecimalDigits = 3;
            this.txtNetWeight.MaxLength = 10;
            this.txtNetWeight.Name = "txtNetWeight";
            this.txtNetWeight.Required = false;
            this.txtNetWeight.Size = new System.Drawing.Size(135, 22);
            this.txtNetWeight.TabIndex = 11;
            this.txtNetWeight.TabStop = false;
            this.txtNetWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtGrossWeight
            // 
            this.txtGrossWeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGrossWeight.BackColor = System.Drawing.SystemColors.Window;
            this.txtGrossWeight.DisplayMask = null;
            this.txtGrossWeight.ErrorIconOnLeft = false;
            this.txtGrossWeight.Location = new System.Drawing.Point(90, 91);
            this.txtGrossWeight.MaskColor = System.Drawing.Color.Yellow;
            this.txtGrossWeight.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtGrossWeight.MaskedDecimalDigits = 3;
            this.txtGrossWeight.MaxLength = 10;
            this.txtGrossWeight.Name = "txtGrossWeight";
            this.txtGrossWeight.Required = false;
            this.txtGrossWeight.Size = new System.Drawing.Size(135, 22);
            this.txtGrossWeight.TabIndex = 9;
            this.txtGrossWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtGrossWeight.TextChanged += new System.EventHandler(this.txtWeight_TextChanged);
            this.txtGrossWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            // 
            // txtTareWeight
            // 
            this.txtTareWeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTareWeight.BackColor = System.Drawing.SystemColors.Window;
            this.txtTareWeight.DisplayMask = null;
            this.txtTareWeight.ErrorIconOnLeft = false;
            this.txtTareWeight.Location = new System.Drawing.Point(90, 66);
            this.txtTareWeight.MaskColor = System.Drawing.Color.Yellow;
            this.txtTareWeight.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTareWeight.MaskedDecimalDigits = 3;
            this.txtTareWeight.MaxLength = 10;
            this.txtTareWeight.Name = "txtTareWeight";
            this.txtTareWeight.Required = false;
            this.txtTareWeight.Size = new System.Drawing.Size(135, 22);
            this.txtTareWeight.TabIndex = 7;
            this.txtTareWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTareWeight.TextChanged += new System.EventHandler(this.txtWeight_TextChanged);
            // 
            // lblNet
            // 
            this.lblNet.AutoSize = true;
            this.lblNet.Location = new System.Drawing.Point(3, 118);
            this.lblNet.Name = "lblNet";
            this.lblNet.Size = new System.Drawing.Size(31, 14);
            this.lblNet.TabIndex = 10;
            this.lblNet.Text = "Net:";
            // 
            // lblGross
            // 
            this.lblGross.AutoSize = true;
            this.lblGross.Location = new System.Drawing.Point(3, 94);
            this.lblGross.Name = "lblGross";
            this.lblGross.Size = new System.Drawing.Size(40, 14);
            this.lblGross.TabIndex = 8;
            this.lblGross.Text = "Gross:";
            // 
            // lblTare
            // 
            this.lblTare.AutoSize = true;
            this.lblTare.Location = new System.Drawing.Point(3, 69);
            this.lblTare.Name = "lblTare";
            this.lblTare.Size = new System.Drawing.Size(36, 14);
            this.lblTare.TabIndex = 6;
            this.lblTare.Text = "Tare:";
            // 
            // txtCaseName
            // 
            this.txtCaseName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCaseName.BackColor = System.Drawing.SystemColors.Control;
            this.txtCaseName.Location = new System.Drawing.Point(90, 41);
            this.txtCaseName.Name = "txtCaseName";
            this.txtCaseName.ReadOnly = true;
            this.txtCaseName.Size = new System.Drawing.Size(165, 22);
            this.txtCaseName.TabIndex = 5;
            this.txtCaseName.TabStop = false;
            // 
            // lblCaseName
            // 
            this.lblCaseName.AutoSize = true;
            this.lblCaseName.Location = new System.Drawing.Point(3, 44);
            this.lblCaseName.Name = "lblCaseName";
            this.lblCaseName.Size = new System.Drawing.Size(42, 14);
            this.lblCaseName.TabIndex = 4;
            this.lblCaseName.Text = "Name:";
            // 
            // lblCaseRefNo
            // 
            this.lblCaseRefNo.AutoSize = true;
            this.lblCaseRefNo.Location = new System.Drawing.Point(3, 19);
            this.lblCaseRefNo.Name = "lblCaseRefNo";
            this.lblCaseRefNo.Size = new System.Drawing.Size(56, 14);
            this.lblCaseRefNo.TabIndex = 1;
            this.lblCaseRefNo.Text = "Ref. No.:";
            // 
            // lblWeightTitle
            // 
            this.lblWeightTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblWeightTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblWeightTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblWeightTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblWeightTitle.Location = new System.Drawing.Point(0, 0);
            this.lblWeightTitle.Name = "lblWeightTitle";
            this.lblWeightTitle.Size = new System.Drawing.Size(271, 14);
            this.lblWeightTitle.TabIndex = 0;
            this.lblWeightTitle.Text = "Weight";
            // 
            // pnlRemarks
            // 
            this.pnlRemarks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRemarks.Controls.Add(this.txtRemarks);
            this.pnlRemarks.Controls.Add(this.lblRemarksTitle);
            this.pnlRemarks.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRemarks.Font = new System.Drawing.Font("Tahoma", 9F);
            this.pnlRemarks.Location = new System.Drawing.Point(0, 320);
            this.pnlRemarks.Name = "pnlRemarks";
            this.pnlRemarks.Size = new System.Drawing.Size(561, 62);
            this.pnlRemarks.TabIndex = 17;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(1, 17);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(555, 40);
            this.txtRemarks.TabIndex = 0;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtRemarks.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRemarks_KeyPress);
            // 
            // lblRemarksTitle
            // 
            this.lblRemarksTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblRemarksTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRemarksTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblRemarksTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblRemarksTitle.Location = new System.Drawing.Point(0, 0);
            this.lblRemarksTitle.Name = "lblRemarksTitle";
            this.lblRemarksTitle.Size = new System.Drawing.Size(559, 14);
            this.lblRemarksTitle.TabIndex = 0;
            this.lblRemarksTitle.Text = "Notes";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlPicker);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlField);
            this.splitContainer1.Size = new System.Drawing.Size(561, 165);
            this.splitContainer1.SplitterDistance = 284;
            this.splitContainer1.TabIndex = 14;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 165);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(561, 3);
            this.splitter2.TabIndex = 15;
            this.splitter2.TabStop = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer2.Location = new System.Drawing.Point(0, 168);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.pnlProduct);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.pnlWeights);
            this.splitContainer2.Size = new System.Drawing.Size(561, 149);
            this.splitContainer2.SplitterDistance = 284;
            this.splitContainer2.TabIndex = 16;
            // 
            // splitter3
            // 
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(0, 317);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(561, 3);
            this.splitter3.TabIndex = 17;
            this.splitter3.TabStop = false;
            // 
            // WeighingEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pnlRemarks);
            this.Controls.Add(this.splitter3);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.splitContainer1);
            this.Name = "WeighingEditorControl";
            this.Size = new System.Drawing.Size(561, 386);
            this.pnlField.ResumeLayout(false);
            this.pnlField.PerformLayout();
            this.pnlProduct.ResumeLayout(false);
            this.pnlProduct.PerformLayout();
            this.pnlPicker.ResumeLayout(false);
            this.pnlPicker.PerformLayout();
            this.pnlWeights.ResumeLayout(false);
            this.pnlWeights.PerformLayout();
            this.pnlRemarks.ResumeLayout(false);
            this.pnlRemarks.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        #endregion
	}
}
