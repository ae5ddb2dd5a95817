/*
 * Holds one row of the ProductLimits table and works out how much of the limit is already used.
 * Plain columns go through the inherited string indexer. Company and Product are cached objects,
 * read on first access from their ID columns and kept in step with those columns by their setters.
 * TotalWeightUsed turns Reset into a start date, then reads the client's other orders in the
 * order's department from that date up to ResetDate. It adds up the net of each line the limit
 * covers.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// A quantity limit with its price, for one product or for all products (Product.ID 0). Reset is a
    /// BreakPointResets value, Action 0 = new price until reached, 1 = full stop.
    /// </summary>
    public class ProductLimit : PersistentObject
    {
        #region Private Variables

        /// <summary>
        /// Column names of the ProductLimits table, passed to the inherited indexer by the
        /// properties below.
        /// </summary>
        private const string m_TableName = "ProductLimits";
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_Name_ColumnName = "Name";
        private const string m_CompanyID_ColumnName = "CompanyID";
        private const string m_ProductID_ColumnName = "ProductID";
        private const string m_Limit_ColumnName = "Limit";
        private const string m_Price_ColumnName = "Price";
        private const string m_Reset_ColumnName = "Reset";
        private const string m_ResetDate_ColumnName = "ResetDate";
        private const string m_NbrDays_ColumnName = "NbrDays";
        private const string m_Action_ColumnName = "Action";
        private const string m_Remarks_ColumnName = "Remarks";

        /// <summary>
        /// Cached related objects, created blank on first get and read from their ID column only
        /// while still new.
        /// </summary>
        private Company m_Company;
        private Product m_Product;

        #endregion

        #region Construction

        public ProductLimit() : base(m_TableName) { }

        #endregion

        #region Properties

        public int RefNo
        {
            get { return this[m_RefNo_ColumnName].ValueAsInt32(); }
            set { this[m_RefNo_ColumnName].Value = value; }
        }

        public string Name
        {
            get { return this[m_Name_ColumnName].ValueAsString(); }
            set { this[m_Name_ColumnName].Value = value; }
        }

        public Company Company
        {
            // Once the cached Company is no longer new it is returned as it is, even if CompanyID
            // was changed through the indexer afterwards; a CompanyID not above 0 yields a blank
            // Company.
            get
            {
                if (m_Company == null) m_Company = new Company();
                if (m_Company.IsNew && this[m_CompanyID_ColumnName].ValueAsInt32() > 0)
                    m_Company.Read(this[m_CompanyID_ColumnName].ValueAsInt32());
                return m_Company;
            }
            set
            {
                // Null writes DBNull to the ID column and caches a blank Company; any other value
                // is cached and its ID written, keeping object and column in step.
                if (value == null)
                {
                    m_Company = new Company();
                    this[m_CompanyID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Company = value;
                    this[m_CompanyID_ColumnName].Value = m_Company.ID;
                }
            }
        }

        public Product Product
        {
            // Same caching as Company; a limit whose Product ID is 0 is treated by TotalWeightUsed
            // as covering all products.
            get
            {
                if (m_Product == null) m_Product = new Product();
                if (m_Product.IsNew && this[m_ProductID_ColumnName].ValueAsInt32() > 0)
                    m_Product.Read(this[m_ProductID_ColumnName].ValueAsInt32());
                return m_Product;
            }
            set
            {
                if (value == null)
                {
                    m_Product = new Product();
                    this[m_ProductID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Product = value;
                    this[m_ProductID_ColumnName].Value = m_Product.ID;
                }
            }
        }

        public decimal Limit
        {
            get { return this[m_Limit_ColumnName].ValueAsDecimal(); }
            set { this[m_Limit_ColumnName].Value = value; }
        }

        public decimal Price
        {
            get { return this[m_Price_ColumnName].ValueAsDecimal(); }
            set { this[m_Price_ColumnName].Value = value; }
        }

        /// <summary>
        /// Matched against the BreakPointResets values in TotalWeightUsed; a value no case matches
        /// leaves the start at the current moment.
        /// </summary>
        public int Reset
        {
            get { return this[m_Reset_ColumnName].ValueAsInt32(); }
            set { this[m_Reset_ColumnName].Value = value; }
        }

        /// <summary>
        /// Exclusive upper bound, by date only, of the window TotalWeightUsed reads, and the day
        /// the Days reset counts back from.
        /// </summary>
        public DateTime ResetDate
        {
            get { return this[m_ResetDate_ColumnName].ValueAsDate(); }
            set { this[m_ResetDate_ColumnName].Value = value; }
        }

        public int NbrDays
        {
            get { return this[m_NbrDays_ColumnName].ValueAsInt32(); }
            set { this[m_NbrDays_ColumnName].Value = value; }
        }

        public int Action
        {
            get { return this[m_Action_ColumnName].ValueAsInt32(); }
            set { this[m_Action_ColumnName].Value = value; }
        }

        public string Remarks
        {
            get { return this[m_Remarks_ColumnName].ValueAsString(); }
            set { this[m_Remarks_ColumnName].Value = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Weight, in the default database unit, already weighed against this limit by the order's
        /// client in the order's department within the current reset period (the same period
        /// Product.ProductLimitPrice counts). Only lines of the limit's product count, or all lines
        /// when the limit is for all products; the order itself is left out.
        /// </summary>
        public decimal TotalWeightUsed(Order order)
        {
            decimal used = 0;
            DateTime fromDate = DateTime.Now;

            switch (Reset)
            {
                case (int)BreakPointResets.Day:
                    fromDate = DateTime.Today;
                    break;
                case (int)BreakPointResets.Week:
                    // Goes back to this week's Monday: on Sunday (7 + (0 - 1)) % 7 = 6 days, on
                    // Wednesday (7 + 2) % 7 = 2, on Monday 0.
                    fromDate = DateTime.Today.AddDays(-((7 + (DateTime.Today.DayOfWeek - DayOfWeek.Monday)) % 7));
                    break;
                case (int)BreakPointResets.Month:
                    fromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    break;
                case (int)BreakPointResets.Year:
                    fromDate = new DateTime(DateTime.Now.Year, 1, 1);
                    break;
                case (int)BreakPointResets.Days:
                    // Counts back from ResetDate, not from today: ResetDate the 20th with NbrDays
                    // 7 starts the window on the 13th.
                    fromDate = ResetDate.AddDays(NbrDays * -1);
                    break;
            }

            // Reads live orders of the same department and client whose S2_DateTime lies from
            // fromDate up to but not including ResetDate, ordered by ID. Both bounds are cut to
            // midnight, so orders made on ResetDate itself are left out, and the order's own ID is
            // excluded so its lines are not counted.
            GenericCollection gc = Order.ReadWhere("Orders", "RecordDeleted = 0 AND DepartmentID = @p0 AND ClientRefNo = @p1 AND ID <> @p2" +
                " AND S2_DateTime >= @p3 AND S2_DateTime < @p4", "ID",
                order.Department.ID, order.Client.RefNo, order.ID, fromDate.Date, ResetDate.Date);

            foreach (Order o in gc)
            {
                foreach (OrderLine line in o.Lines)
                {
                    // A Product ID of 0 counts every line; the Product getter may read the product
                    // from the database on its first use.
                    if (Product.ID == 0 || line.Product.ID == Product.ID)
                        used += line.Net;
                }
            }
            // decimal.Round without a mode rounds midpoints to even, so 12.345 becomes 12.34 and
            // 12.355 becomes 12.36.
            return decimal.Round(used, 2);
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return IsNew ? string.Empty : Name;
        }

        #endregion
    }
}
