/*
 * CashDrawerDetails records one movement on a cash drawer: the drawer and user IDs, the amount,
 * the resulting balance, remarks and an optional order. RefNo is numbered lazily through DBAccess
 * with no company argument. The order is loaded on demand from the OrderID column, and Write saves
 * only this row inside a transaction.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class CashDrawerDetails : PersistentObject
    {
        private const string m_TableName = "CashDrawerDetails";
        private const string m_CashDrawerID_ColumnName = "CashDrawerID";
        private const string m_UserID_ColumnName = "UserID";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_Balance_ColumnName = "Balance";
        private const string m_Amount_ColumnName = "Amount";
        private const string m_OrderID_ColumnName = "OrderID";

        /// <summary>
        /// This caches the Order property and stays null until the first get or set.
        /// </summary>
        private Order m_Order;

        public CashDrawerDetails()
            : base(m_TableName)
        {
            // It is cleared so that a freshly built row starts out unedited.
            this.IsDirty = false;
        }

        /// <summary>
        /// While the record is new and has no number, a read fetches the next RefNo and clears IsDirty, so the
        /// number can be shown without marking the record as edited.
        /// </summary>
        public int RefNo
        {
            get
            {
                if (this.IsNew && this[m_RefNo_ColumnName].ValueAsInt32() <= 0)
                {
                    bool wasDirty = this.IsDirty;
                    this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, null);
                    this.IsDirty = wasDirty;
                }
                return this[m_RefNo_ColumnName].ValueAsInt32();
            }
            set { this[m_RefNo_ColumnName].Value = value; }
        }
        public string Remarks
        {
            get { return this[m_Remarks_ColumnName].ValueAsString(); }
            set { this[m_Remarks_ColumnName].Value = value; }
        }
        public int UserID
        {
            get { return this[m_UserID_ColumnName].ValueAsInt32(); }
            set { this[m_UserID_ColumnName].Value = value; }
        }
        public int CashDrawerID
        {
            get { return this[m_CashDrawerID_ColumnName].ValueAsInt32(); }
            set { this[m_CashDrawerID_ColumnName].Value = value; }
        }
        public decimal Balance
        {
            get { return this[m_Balance_ColumnName].ValueAsDecimal(); }
            set { this[m_Balance_ColumnName].Value = value; }
        }
        public decimal Amount
        {
            get { return this[m_Amount_ColumnName].ValueAsDecimal(); }
            set { this[m_Amount_ColumnName].Value = value; }
        }
        public Order Order
        {
            get
            {
                // The getter never returns null: with no cache it creates an empty Order. It reads
                // the stored OrderID into that Order only while the Order is still new and the ID
                // is above 0, so a loaded order is not re-read when the OrderID column changes
                // later.
                if (this.m_Order == null)
                    this.m_Order = new Order();
                if (this.m_Order.IsNew && this[m_OrderID_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_Order.Read(this[m_OrderID_ColumnName].ValueAsInt32());
                }
                return this.m_Order;
            }
            set
            {
                // A null value clears the link: OrderID becomes DBNull and an empty Order replaces
                // the cache, so later reads do not load the old order.
                if (value == null)
                {
                    m_Order = new Order();
                    this[m_OrderID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    this.m_Order = value;
                    // The order's ID is copied at the moment of assignment. If that order gets its
                    // ID only when it is saved later, OrderID keeps the earlier value, because
                    // Write does not refresh it.
                    this[m_OrderID_ColumnName].Value = this.m_Order.ID;
                }
            }
        }
        public override bool Write()
        {
            bool result = true;
            try
            {
                Engine.BeginTransaction();
                // Only this row is written here; the cached Order is not saved.
                result &= base.Write();
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
            return result;
        }
    }
}
