using System;
using TelreTia.Common.DBEngine;
using System.Drawing;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Product group row in the ProductGroups table, owned by a company.
    /// </summary>
    public class ProductGroup : TelreTia.Common.DBEngine.PersistentObject
    {
        #region Private Fields

        private Company m_Company;

        #endregion

        #region Constructors / Destructor

        /// <summary>
        /// Initialize a new instance of the ProductGroup class
        /// </summary>
        public ProductGroup() : base(m_TableName)
        {

        }

        #endregion

        #region Private Constrants

        private const string m_TableName = "ProductGroups";
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_Name_ColumnName = "Name";
        private const string m_CompanyID_ColumnName = "CompanyID";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_Flag1_ColumnName = "Flag1";
        private const string m_RGB_ColumnName = "RGB";

        #endregion

        #region Public Accessors

        /// <summary>
        /// Gets or sets the RefNo of the Product Group
        /// </summary>
        public int RefNo
        {
            get
            {
                // A new object takes the next reference number for the current company on first
                // read, so merely displaying RefNo (ToString does not, but other callers may)
                // reserves a number in memory.
                if (IsNew && this[m_RefNo_ColumnName].ValueAsInt32() <= 0)
                {
                    bool wasDirty = IsDirty;
                    this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
                    // Restored so that assigning the generated number does not by itself mark the
                    // object as changed.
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
        /// Gets or sets the Name of the Product Group
        /// </summary>
        public string Name
        {
            get { return this[m_Name_ColumnName].ValueAsString(); }
            set { this[m_Name_ColumnName].Value = value; }
        }

        /// <summary>
        /// Gets or sets the Remarks of the Product Group
        /// </summary>
        public string Remarks
        {
            get { return this[m_Remarks_ColumnName].ValueAsString(); }
            set { this[m_Remarks_ColumnName].Value = value; }
        }

        /// <summary>
        /// To see if the product is to be charged or not
        /// </summary>
        public bool Flag1
        {
            get { return this[m_Flag1_ColumnName].ValueAsBoolean(); }
            set { this[m_Flag1_ColumnName].Value = value; }
        }

        /// <summary>
        /// Gets or sets the RGB value of the Product Group
        /// </summary>
        public Color RGB
        {
            // Stored as a packed ARGB integer; a null column reads back as zero, which gives a
            // fully transparent black.
            get { return Color.FromArgb(this[m_RGB_ColumnName].ValueAsInt32()); }
            set { this[m_RGB_ColumnName].Value = value.ToArgb(); }
        }

        /// <summary>
        /// Gets or sets the Company associated with the Product Group.
        /// </summary>
        public Company Company
        {
            get
            {
                // Never returns null: with no stored company an empty new Company is handed back.
                if (m_Company == null)
                    m_Company = new Company();

                // Loads only once, while the cached company is still new and the row points at an
                // ID above zero.
                if (m_Company.IsNew && this[m_CompanyID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Company.Read(this[m_CompanyID_ColumnName].ValueAsInt32());
                }

                return m_Company;
            }
            set
            {
                // Null clears the link, writing DBNull to the column and leaving an empty Company
                // in the cache.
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

        public override string ToString()
        {
            // New objects show as an empty string, which also keeps ToString from generating a
            // RefNo.
            return IsNew ? string.Empty : RefNo.ToString() + " - " + Name;
        }

        #endregion
    }
}
