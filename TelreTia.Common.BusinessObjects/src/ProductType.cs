using System;
using TelreTia.Common.DBEngine;
using System.Drawing;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Product type row in the ProductTypes table, carrying the payment rules used when invoicing
    /// that type.
    /// </summary>
    public class ProductType : TelreTia.Common.DBEngine.PersistentObject
    {
        #region Private Fields

        private Company m_Company;

        #endregion

        #region Constructors / Destructor

        /// <summary>
        /// Initialize a new instance of the ProductType class
        /// </summary>
        public ProductType() : base(m_TableName)
        {

        }

        #endregion

        #region Private Constrants

        private const string m_TableName = "ProductTypes"; 
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_Name_ColumnName = "Name";
        private const string m_CompanyID_ColumnName = "CompanyID";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_Flag1_ColumnName = "Flag1";
        private const string m_Flag2_ColumnName = "Flag2";
        private const string m_RGB_ColumnName = "RGB";
        private const string m_PaymentType_ColumnName = "PaymentType";
        private const string m_HoldPaymentDays_ColumnName = "HoldPaymentDays";
        private const string m_AccumulateProjectDelivered_ColumnName = "AccumulateProjectDelivered";

        #endregion

        #region Public Accessors

        /// <summary>
        /// Gets or sets the RefNo of the Product Type
        /// </summary>
        public int RefNo
        {
            get
            {
                // Same lazy numbering as ProductGroup: the first read of RefNo on a new object
                // without a number fetches the next number for the current company.
                if (IsNew && this[m_RefNo_ColumnName].ValueAsInt32() <= 0)
                {
                    bool wasDirty = IsDirty;
                    this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
                    // Restored so the generated number alone does not count as an edit.
                    IsDirty = wasDirty;
                }

                return this[m_RefNo_ColumnName].ValueAsInt32();
            }
            set
            {
                this[m_RefNo_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the Name of the Product Type
        /// </summary>
        public string Name
        {
            get { return this[m_Name_ColumnName].ValueAsString(); }
            set { this[m_Name_ColumnName].Value = value; }
        }

        /// <summary>
        /// Gets or sets the Remarks of the Product Type
        /// </summary>
        public string Remarks
        {
            get { return this[m_Remarks_ColumnName].ValueAsString(); }
            set { this[m_Remarks_ColumnName].Value = value; }
        }

        /// <summary>
        /// To see if the product is subject to deliver note or not
        /// </summary>
        public bool Flag1
        {
            get { return this[m_Flag1_ColumnName].ValueAsBoolean(); }
            set { this[m_Flag1_ColumnName].Value = value; }
        }

        /// <summary>
        /// To see if the product is subject to delivery limits (in multiple delivery order) or not
        /// </summary>
        public bool Flag2
        {
            get { return this[m_Flag2_ColumnName].ValueAsBoolean(); }
            set { this[m_Flag2_ColumnName].Value = value; }
        }

        /// <summary>
        /// Gets or sets the RGB value of the Product Type
        /// </summary>
        public Color RGB
        {
            // Color is kept as its ARGB integer; an unset column yields transparent black.
            get { return Color.FromArgb(this[m_RGB_ColumnName].ValueAsInt32()); }
            set { this[m_RGB_ColumnName].Value = value.ToArgb(); }
        }

        /// <summary>
        /// Gets or sets the Company associated with the Product Type
        /// </summary>
        public Company Company
        {
            get
            {
                // Lazily created so callers always get an object; an ID of zero or less leaves it
                // unread.
                if (m_Company == null)
                    m_Company = new Company();

                // Reads from the database only while the cached company is new, so a company
                // assigned through the setter is not re-read.
                if (m_Company.IsNew && this[m_CompanyID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Company.Read(this[m_CompanyID_ColumnName].ValueAsInt32());
                }

                return m_Company;
            }
            set
            {
                // Assigning null stores DBNull in CompanyID rather than zero.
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

        /// <summary>
        /// Payment Type
        /// 0 - day reference on invoice, 
        /// 1 - day reference on current data, 
        /// 2 - day reference on day preceding first day of month of the invoice; 
        /// 3 - after-weighing programme or delivery note, if existing, is taken, day reference on first day of the month preceding month of weighing-in
        /// </summary>
        public int PaymentType
        {
            // Only the codes 0 to 3 described above are documented; the property itself accepts
            // any integer.
            get { return this[m_PaymentType_ColumnName].ValueAsInt32(); }
            set { this[m_PaymentType_ColumnName].Value = value; }
        }
 
        /// <summary>
        /// Number of days to hold payment
        /// </summary>
        public int HoldPaymentDays
        {
            // Null in the column reads as zero days.
            get { return this[m_HoldPaymentDays_ColumnName].ValueAsInt32(); }
            set { this[m_HoldPaymentDays_ColumnName].Value = value; }
        }

        /// <summary>
        /// if product type's delivery is subject to limits
        /// </summary>
        public bool AccumulateProjectDelivered
        {
            get { return this[m_AccumulateProjectDelivered_ColumnName].ValueAsBoolean(); }
            set { this[m_AccumulateProjectDelivered_ColumnName].Value = value; }
        }

        public override string ToString()
        {
            // An empty string for new objects avoids triggering RefNo generation from display
            // code.
            return IsNew ? string.Empty : (RefNo.ToString() + " - " + Name);
        }

        #endregion
    }
}
