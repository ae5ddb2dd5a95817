using System;
using System.Linq;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// One weighing (or counted/priced line) of an order, a row of OrderLines. Gross and tare follow
    /// from the two weighings the same way as in OrderLineAssay. Amounts: BaseAmount is the line
    /// amount without VAT, VAT is BaseAmount * VATPercent / 100.
    /// </summary>
    public class OrderLine : PersistentObject
    {
        #region Private Variables

        private const string m_TableName = "OrderLines";

        private const string m_OrderID_ColumnName = "OrderID";
        private const string m_ProductID_ColumnName = "ProductID";
        private const string m_UnitID_ColumnName = "UnitID";
        private const string m_ChosenUnitID_ColumnName = "ChosenUnitID";
        private const string m_CustomerID_ColumnName = "CustomerID";
        private const string m_VehicleID_ColumnName = "VehicleID";
        private const string m_StorageID_ColumnName = "StorageID";
        private const string m_S1_UserID_ColumnName = "S1_UserID";
        private const string m_S2_UserID_ColumnName = "S2_UserID";

        private Order m_Order;
        private Product m_Product;
        private Unit m_Unit;
        private Unit m_ChosenUnit;
        private Client m_Client;
        private Vehicle m_Vehicle;
        private Storage m_Storage;
        private User m_S1_User;
        private User m_S2_User;
        private OrderMedias m_Media;
        private bool m_MediaOfNewLine;
        private GenericCollection m_LinesAssay;
        private int m_FakeID = 0;
        #endregion

        #region Construction

        public OrderLine() : base(m_TableName) {}
        #endregion

        #region Linked objects

        // Linked records load lazily, only while the cached object is still new and a positive ID
        // is stored (the rule of the other business objects). Null clears the ID column.
        private T GetLinked<T>(ref T field, string column) where T : PersistentObject, new()
        {
            if (field == null) field = new T();
            if (field.IsNew && this[column].ValueAsInt32() > 0)
                field.Read(this[column].ValueAsInt32());
            return field;
        }

        private void SetLinked<T>(ref T field, string column, T value) where T : PersistentObject, new()
        {
            if (value == null)
            {
                field = new T();
                this[column].Value = DBNull.Value;
            }
            else
            {
                field = value;
                this[column].Value = value.ID;
            }
        }

        public Order Order
        {
            get { return GetLinked(ref m_Order, m_OrderID_ColumnName); }
            set { SetLinked(ref m_Order, m_OrderID_ColumnName, value); }
        }

        /// <summary>
        /// Used by Order when it reads its lines, so the lines point at the order that holds them
        /// without reading it again and without marking the line dirty.
        /// </summary>
        internal void SetOrder(Order order)
        {
            m_Order = order;
        }

        /// <summary>
        /// Setting a product also copies its name, ref no and code into the line.
        /// </summary>
        public Product Product
        {
            get { return GetLinked(ref m_Product, m_ProductID_ColumnName); }
            set
            {
                SetLinked(ref m_Product, m_ProductID_ColumnName, value);
                this.ProductName = value == null ? string.Empty : value.Name;
                this["ProductRefNo"].Value = value == null ? 0 : value.RefNo;
                this.ProductCode = value == null ? string.Empty : value.Code;
            }
        }

        public Unit Unit
        {
            get { return GetLinked(ref m_Unit, m_UnitID_ColumnName); }
            set { SetLinked(ref m_Unit, m_UnitID_ColumnName, value); }
        }

        public Unit ChosenUnit
        {
            get { return GetLinked(ref m_ChosenUnit, m_ChosenUnitID_ColumnName); }
            set { SetLinked(ref m_ChosenUnit, m_ChosenUnitID_ColumnName, value); }
        }

        public Client Client
        {
            get { return GetLinked(ref m_Client, m_CustomerID_ColumnName); }
            set { SetLinked(ref m_Client, m_CustomerID_ColumnName, value); }
        }

        public Vehicle Vehicle
        {
            get { return GetLinked(ref m_Vehicle, m_VehicleID_ColumnName); }
            set { SetLinked(ref m_Vehicle, m_VehicleID_ColumnName, value); }
        }

        public Storage Storage
        {
            get { return GetLinked(ref m_Storage, m_StorageID_ColumnName); }
            set { SetLinked(ref m_Storage, m_StorageID_ColumnName, value); }
        }

        public User S1_User
        {
            get { return GetLinked(ref m_S1_User, m_S1_UserID_ColumnName); }
            set { SetLinked(ref m_S1_User, m_S1_UserID_ColumnName, value); }
        }

        public User S2_User
        {
            get { return GetLinked(ref m_S2_User, m_S2_UserID_ColumnName); }
            set { SetLinked(ref m_S2_User, m_S2_UserID_ColumnName, value); }
        }

        /// <summary>
        /// Media of a saved line, read once. A new line has an empty collection, read again once
        /// the line is saved (the pictures added to it are written with it).
        /// </summary>
        public OrderMedias Media
        {
            get
            {
                if (m_Media == null || (m_MediaOfNewLine && this.ID > 0))
                {
                    m_Media = new OrderMedias();
                    m_MediaOfNewLine = this.ID == 0;
                    if (this.ID > 0) m_Media.ReadByOrderLine(this.ID);
                }
                return m_Media;
            }
        }

        /// <summary>
        /// The sample-tray weighings of this line (OrderLineAssay), read once, ordered by AssayNo.
        /// </summary>
        public GenericCollection LinesAssay
        {
            get
            {
                if (m_LinesAssay == null)
                {
                    m_LinesAssay = this.ID > 0
                        ? Order.ReadWhere("OrderLineAssay", "RecordDeleted = 0 AND OrderLineID = @p0", "AssayNo", this.ID)
                        : new GenericCollection("OrderLineAssay");
                }
                return m_LinesAssay;
            }
        }

        public GenericCollection GetLinesAssay(int assayNo)
        {
            return Order.ReadWhere("OrderLineAssay", "RecordDeleted = 0 AND OrderLineID = @p0 AND AssayNo = @p1", "ID", this.ID, assayNo);
        }

        /// <summary>
        /// In-memory key of a line not yet saved; OrderLines.AddLine hands out negative values.
        /// </summary>
        public int FakeID
        {
            get { return m_FakeID; }
            set { m_FakeID = value; }
        }
        #endregion

        #region Column properties

        public string ProductName { get { return this["ProductName"].ValueAsString(); } set { this["ProductName"].Value = value; } }
        public long ProductRefNo { get { return this["ProductRefNo"].ValueAsInt64(); } }
        public string ProductCode { get { return this["ProductCode"].ValueAsString(); } set { this["ProductCode"].Value = value; } }

        public decimal S1_Weight { get { return this["S1_Weight"].ValueAsDecimal(); } set { this["S1_Weight"].Value = value; } }
        public decimal S2_Weight { get { return this["S2_Weight"].ValueAsDecimal(); } set { this["S2_Weight"].Value = value; } }
        public DateTime S1_Datetime { get { return this["S1_DateTime"].ValueAsDate(); } set { this["S1_DateTime"].Value = value; } }
        public DateTime S2_Datetime { get { return this["S2_DateTime"].ValueAsDate(); } set { this["S2_DateTime"].Value = value; } }
        public string S1_ScaleID { get { return this["S1_ScaleID"].ValueAsString(); } set { this["S1_ScaleID"].Value = value; } }
        public string S2_ScaleID { get { return this["S2_ScaleID"].ValueAsString(); } set { this["S2_ScaleID"].Value = value; } }
        public string S1_ScaleWeighingID { get { return this["S1_ScaleWeighingID"].ValueAsString(); } set { this["S1_ScaleWeighingID"].Value = value; } }
        public string S2_ScaleWeighingID { get { return this["S2_ScaleWeighingID"].ValueAsString(); } set { this["S2_ScaleWeighingID"].Value = value; } }
        /// <summary>
        /// Partial weighings of a split scale, each value followed by "|".
        /// </summary>
        public string S1_Splits { get { return this["S1_Splits"].ValueAsString(); } set { this["S1_Splits"].Value = value; } }
        public string S2_Splits { get { return this["S2_Splits"].ValueAsString(); } set { this["S2_Splits"].Value = value; } }
        public bool Manuel_S1 { get { return this["Manuel_S1"].ValueAsBoolean(); } set { this["Manuel_S1"].Value = value; } }
        public bool Manuel_S2 { get { return this["Manuel_S2"].ValueAsBoolean(); } set { this["Manuel_S2"].Value = value; } }
        public decimal AdjustmentWeight { get { return this["AdjustmentWeight"].ValueAsDecimal(); } set { this["AdjustmentWeight"].Value = value; } }
        public decimal M3stk { get { return this["M3Stk"].ValueAsDecimal(); } set { this["M3Stk"].Value = value; } }
        public decimal SupplyWeight { get { return this["SupplyWeight"].ValueAsDecimal(); } set { this["SupplyWeight"].Value = value; } }
        public decimal Deviation { get { return this["Deviation"].ValueAsDecimal(); } set { this["Deviation"].Value = value; } }
        public decimal Order_MaxWeight { get { return this["Order_MaxWeight"].ValueAsDecimal(); } set { this["Order_MaxWeight"].Value = value; } }
        public bool TareUsed { get { return this["TareUsed"].ValueAsBoolean(); } set { this["TareUsed"].Value = value; } }
        public int WheighingNo { get { return this["WheighingNo"].ValueAsInt32(); } set { this["WheighingNo"].Value = value; } }
        public WeighingType TypeOfWeighing { get { return (WeighingType)this["TypeOfWeighing"].ValueAsInt32(); } set { this["TypeOfWeighing"].Value = (int)value; } }
        public int Direction { get { return this["Direction"].ValueAsInt32(); } set { this["Direction"].Value = value; } }
        public int ProductDirection { get { return this["ProductDirection"].ValueAsInt32(); } set { this["ProductDirection"].Value = value; } }
        public int CardNo { get { return this["CardNo"].ValueAsInt32(); } set { this["CardNo"].Value = value; } }
        public int CarRef { get { return this["CarRef"].ValueAsInt32(); } set { this["CarRef"].Value = value; } }
        public string DeviceName { get { return this["DeviceName"].ValueAsString(); } set { this["DeviceName"].Value = value; } }
        public string RecordSource { get { return this["RecordSource"].ValueAsString(); } set { this["RecordSource"].Value = value; } }
        public string VIN_ID { get { return this["VIN_ID"].ValueAsString(); } }

        public decimal BaseAmount { get { return this["BaseAmount"].ValueAsDecimal(); } set { this["BaseAmount"].Value = value; } }
        public decimal BaseAmount2 { get { return this["BaseAmount2"].ValueAsDecimal(); } }
        public decimal ProdUnitPrice { get { return this["ProdUnitPrice"].ValueAsDecimal(); } set { this["ProdUnitPrice"].Value = value; } }
        public bool Manual_UP { get { return this["Manual_UP"].ValueAsBoolean(); } set { this["Manual_UP"].Value = value; } }
        public decimal VATPercent { get { return this["VATPercent"].ValueAsDecimal(); } set { this["VATPercent"].Value = value; } }
        public decimal DiscountValue { get { return this["DiscountValue"].ValueAsDecimal(); } set { this["DiscountValue"].Value = value; } }
        public DiscountType DiscountType { get { return (DiscountType)this["DiscountType"].ValueAsInt32(); } set { this["DiscountType"].Value = (int)value; } }
        public decimal DiscountCorrection { get { return this["DiscountCorrection"].ValueAsDecimal(); } set { this["DiscountCorrection"].Value = value; } }
        public PricingMethod PricingMethod { get { return (PricingMethod)this["PricingMethod"].ValueAsInt32(); } set { this["PricingMethod"].Value = (int)value; } }
        public int CalcFormula { get { return this["CalcFormula"].ValueAsInt32(); } set { this["CalcFormula"].Value = value; } }
        public ProductCategory Category { get { return (ProductCategory)this["Category"].ValueAsInt32(); } set { this["Category"].Value = (int)value; } }
        public decimal CostPrice { get { return this["CostPrice"].ValueAsDecimal(); } set { this["CostPrice"].Value = value; } }
        public decimal CostUnitPrice { get { return this["CostUnitPrice"].ValueAsDecimal(); } set { this["CostUnitPrice"].Value = value; } }
        public decimal DepositFee { get { return this["DepositFee"].ValueAsDecimal(); } set { this["DepositFee"].Value = value; } }
        public decimal RoundUpBaseAmount { get { return this["RoundUpBaseAmount"].ValueAsDecimal(); } set { this["RoundUpBaseAmount"].Value = value; } }
        public bool UseCampaignPrices { get { return this["UseCampaignPrices"].ValueAsBoolean(); } }
        public bool AddProduct { get { return this["AddProduct"].ValueAsBoolean(); } set { this["AddProduct"].Value = value; } }
        public bool IncludeProduct { get { return this["IncludeProduct"].ValueAsBoolean(); } set { this["IncludeProduct"].Value = value; } }
        public bool IncludeTransport { get { return this["IncludeTransport"].ValueAsBoolean(); } set { this["IncludeTransport"].Value = value; } }
        public bool FreeDelivery { get { return this["FreeDelivery"].ValueAsBoolean(); } set { this["FreeDelivery"].Value = value; } }
        public bool DuplicateBarCode { get { return this["DuplicateBarCode"].ValueAsBoolean(); } set { this["DuplicateBarCode"].Value = value; } }

        public decimal HumidityPercent { get { return this["HumidityPercent"].ValueAsDecimal(); } set { this["HumidityPercent"].Value = value; } }
        public decimal ImpuritiesPercent { get { return this["ImpuritiesPercent"].ValueAsDecimal(); } set { this["ImpuritiesPercent"].Value = value; } }
        public decimal RejectedPercent { get { return this["RejectedPercent"].ValueAsDecimal(); } set { this["RejectedPercent"].Value = value; } }
        public decimal Temperature { get { return this["Temperature"].ValueAsDecimal(); } set { this["Temperature"].Value = value; } }
        public DateTime Moisture_DateTime { get { return this["Moisture_DateTime"].ValueAsDate(); } set { this["Moisture_DateTime"].Value = value; } }
        public string MoistureId { get { return this["MoistureId"].ValueAsString(); } set { this["MoistureId"].Value = value; } }

        /// <summary>
        /// Time the line was exported; MinValue while not exported.
        /// </summary>
        public DateTime ExportedID { get { return this["ExportedID"].ValueAsDate(); } set { this["ExportedID"].Value = value; } }
        public string Remarks { get { return this["Remarks"].ValueAsString(); } set { this["Remarks"].Value = value; } }
        public string Notes { get { return this["Notes"].ValueAsString(); } set { this["Notes"].Value = value; } }
        public string Notes2 { get { return this["Notes2"].ValueAsString(); } set { this["Notes2"].Value = value; } }
        #endregion

        #region Weights

        /// <summary>
        /// The higher of the two weighings is gross and the lower is tare, whatever their order.
        /// </summary>
        public decimal Brut => (S1_Weight > S2_Weight ? S1_Weight : S2_Weight);

        public decimal Tara => (S1_Weight > S2_Weight ? S2_Weight : S1_Weight);

        public DateTime BrutDateTime => (S1_Weight > S2_Weight ? S1_Datetime : S2_Datetime);

        public DateTime TaraDateTime => (S1_Weight > S2_Weight ? S2_Datetime : S1_Datetime);

        public bool ManualBrut => (S1_Weight > S2_Weight ? Manuel_S1 : Manuel_S2);

        public bool ManualTare => (S1_Weight > S2_Weight ? Manuel_S2 : Manuel_S1);

        public string BrutWeighingID => (S1_Weight > S2_Weight ? S1_ScaleWeighingID : S2_ScaleWeighingID);

        public string TareWeighingID => (S1_Weight > S2_Weight ? S2_ScaleWeighingID : S1_ScaleWeighingID);

        /// <summary>
        /// |S1 - S2| minus AdjustmentWeight minus the rejected share, the same formula the
        /// delivered-quantity SQL of Project uses. 30000 and 10000 with adjustment 200 and 5 %
        /// rejected gives 20000 - 200 - 1000 = 18800. A correction larger than the weighed
        /// difference gives a negative net.
        /// </summary>
        public decimal Net
        {
            get
            {
                decimal weighed = Brut - Tara;
                return weighed - AdjustmentWeight - weighed * RejectedPercent / 100;
            }
        }
        #endregion

        #region Prices

        /// <summary>
        /// Unit price after the line discount: a Percent discount takes that share off
        /// ProdUnitPrice, any other type subtracts DiscountValue as an amount per unit (new prices
        /// from price lists are already in ProdUnitPrice).
        /// </summary>
        public decimal ProductDiscountedPrice()
        {
            if (DiscountType == DiscountType.Percent)
                return ProdUnitPrice * (100 - DiscountValue) / 100;
            return ProdUnitPrice - DiscountValue;
        }

        /// <summary>
        /// Quantity the price applies to: net weight when the unit (chosen unit, else the product's
        /// second unit when it prices on it, else its main unit) is a weight unit, otherwise M3stk.
        /// </summary>
        private decimal PricedQuantity()
        {
            Unit unit = ChosenUnit.ID != 0 ? ChosenUnit : (Product.PriceOnSecondUnit ? Product.Unit2 : Product.Unit);
            return unit.Category == (int)UnitCategory.Weight ? Net : M3stk;
        }

        /// <summary>
        /// Standard pricing of the line: BaseAmount = priced quantity * discounted unit price.
        /// </summary>
        public void CalculateLinePrices()
        {
            BaseAmount = PricedQuantity() * ProductDiscountedPrice();
            PricingMethod = PricingMethod.Normal;
        }

        public decimal TotalNetPrice()
        {
            return BaseAmount;
        }

        public decimal RoundedTotalNetPrice()
        {
            return Math.Round(BaseAmount, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// VAT of the unrounded amount, not rounded.
        /// </summary>
        public decimal TotalVAT()
        {
            return BaseAmount * VATPercent / 100;
        }

        /// <summary>
        /// With document-level rounding the lines' VAT is summed unrounded and rounded once by
        /// OrderLines, so the line gives its unrounded VAT.
        /// </summary>
        public decimal DocumentRoundedTotalVAT()
        {
            return TotalVAT();
        }

        /// <summary>
        /// Line-level rounding: VAT of the rounded net amount, rounded to 2 decimals.
        /// </summary>
        public decimal LineRoundedTotalVAT()
        {
            return Math.Round(RoundedTotalNetPrice() * VATPercent / 100, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Amount including VAT. With document-level rounding it is unrounded (OrderLines.TotalOrder
        /// rounds the sum once); otherwise it is the rounded net plus the line-rounded VAT.
        /// </summary>
        public decimal TotalPrice()
        {
            if (BOLibrary.UseDocumentLevelRounding)
                return TotalNetPrice() + DocumentRoundedTotalVAT();
            return RoundedTotalNetPrice() + LineRoundedTotalVAT();
        }

        /// <summary>
        /// Amount including VAT rounded to cents, as the payment terminal takes it.
        /// </summary>
        public decimal TotalPricePointPay()
        {
            return Math.Round(TotalPrice(), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Cost of the line: cost unit price times the priced quantity.
        /// </summary>
        public decimal TotalCostPrice()
        {
            return CostUnitPrice * PricedQuantity();
        }

        /// <summary>
        /// Cost unit price: the project's vehicle-type cost when one is set, else the product's.
        /// </summary>
        public decimal GetCostPrice()
        {
            ProjectVehicleType vehicleType = GetTransportPriceFromProjectVehicleTypes();
            if (vehicleType != null && vehicleType.CostPrice != 0)
                return vehicleType.CostPrice;
            return Product.CostPrice;
        }

        /// <summary>
        /// Minimum total of the price list that applies to the line's product, client and project;
        /// 0 when there is none.
        /// </summary>
        public decimal ProductPriceListMinTotal()
        {
            PriceListDetail detail = Product.ProductPriceList(Order.Client, Order.Project, Order.Department, DateTime.Now);
            return detail == null ? 0 : detail.Minimum;
        }

        /// <summary>
        /// Transport price row of the order's project for the vehicle type of the order's tare, or
        /// null when the order has no project or none is set for that type.
        /// </summary>
        public ProjectVehicleType GetTransportPriceFromProjectVehicleTypes()
        {
            if (Order.Project.IsNew || Order.VehicleWeight.VehicleType.IsNew)
                return null;
            GenericCollection vehicleTypes = Order.ReadWhere("ProjectsVehicleTypes", "RecordDeleted = 0 AND ProjectID = @p0 AND VehicleTypeID = @p1", "ID",
                Order.Project.ID, Order.VehicleWeight.VehicleType.ID);
            return vehicleTypes.Count == 0 ? null : vehicleTypes[0] as ProjectVehicleType;
        }

        /// <summary>
        /// Position of this line in a transport route (TransportRouteDetails.RouteOrder), or an
        /// empty string when the line is on no route.
        /// </summary>
        public string OrderNumberFromRoute()
        {
            if (this.ID == 0) return string.Empty;
            GenericCollection details = Order.ReadWhere("TransportRouteDetails", "RecordDeleted = 0 AND RouteOrderLine = @p0", "ID", this.ID);
            return details.Count == 0 ? string.Empty : (details[0] as TransportRouteDetail).Order.ToString();
        }
        #endregion

        #region Overrides

        public override string ToString()
        {
            return ProductName;
        }

        /// <summary>
        /// Writes the line, then the sample-tray weighings added to LinesAssay and the pictures
        /// added to Media, pointed at the line (a new line has no ID until it is written).
        /// </summary>
        public override bool Write(bool writeAllFields)
        {
            bool written = base.Write(writeAllFields);
            if (m_LinesAssay != null)
            {
                foreach (OrderLineAssay assay in m_LinesAssay)
                {
                    if (assay["OrderLineID"].ValueAsInt32() != this.ID) assay.OrderLine = this;
                    assay.Write();
                }
            }
            if (m_Media != null)
            {
                foreach (OrderMedia media in m_Media)
                {
                    if (media["OrderLineID"].ValueAsInt32() != this.ID) media.OrderLine = this;
                    media.Write();
                }
            }
            return written;
        }
        #endregion
    }
}
