using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// The stock view of a product (a Products row: RefNo, Name, InventoryAmount). AverageCost and
    /// AveragePrice are worked out by the inventory report, and OrderLine names the order line a
    /// queued adjustment (BOLibrary.InventoryAdjustmentList) belongs to; these three are not stored.
    /// </summary>
    public class Inventory : PersistentObject
    {
        #region Private Variables

        private const string m_TableName = "Products";
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_Name_ColumnName = "Name";
        private const string m_InventoryAmount_ColumnName = "InventoryAmount";

        #endregion

        #region Construction

        public Inventory() : base(m_TableName) { }

        #endregion

        #region Properties

        public long RefNo
        {
            get { return this[m_RefNo_ColumnName].ValueAsInt64(); }
            set { this[m_RefNo_ColumnName].Value = value; }
        }

        public string Name
        {
            get { return this[m_Name_ColumnName].ValueAsString(); }
            set { this[m_Name_ColumnName].Value = value; }
        }

        public decimal InventoryAmount
        {
            get { return this[m_InventoryAmount_ColumnName].ValueAsDecimal(); }
            set { this[m_InventoryAmount_ColumnName].Value = value; }
        }

        public decimal AverageCost { get; set; }

        public decimal AveragePrice { get; set; }

        public int OrderLine { get; set; }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return IsNew ? string.Empty : Name;
        }

        #endregion
    }
}
