/*
 * Maps one row of the TransportZones table onto typed properties, each reading or writing a named
 * column through the inherited indexer. Company and Department are kept as cached objects that are
 * loaded on first access from their stored ID columns, and setting them writes the ID back. RefNo
 * on a new record is generated from the database at read time, per department or per company
 * depending on BOLibrary.RestrictedTransportZones.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class TransportZone : TelreTia.Common.DBEngine.PersistentObject
    {
        #region Private Fields

        private Company m_Company;
        private Department m_Department;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new insatnce of the TransportZone class
        /// </summary>
        public TransportZone() : base(m_TableName)
        {
        }

        #endregion

        #region Private Constrants

        private const string m_TableName = "TransportZones";
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_Name_ColumnName = "Name";
        private const string m_UnitPrice_ColumnName = "UnitPrice";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_CompanyID_ColumnName = "CompanyID";
        private const string m_DepartmentID_ColumnName = "DepartmentID";
        private const string m_FixedPrice_ColumnName = "FixedPrice";

        #endregion

        #region Public Accessors

        /// <summary>
        /// Gets or sets the RefNo of the Transportation Zone
        /// </summary>
        public int RefNo
        {
            get
            {
                // There is no check for an existing number here, so every read while the object is
                // new runs the numbering again and overwrites the column, including a value
                // assigned through the setter.
                if (IsNew)
                {
                    bool wasDirty = IsDirty;
                    // With restricted zones the number continues the current department's
                    // sequence: stored RefNos 3 and 7 give 8, and a department with no zones gets
                    // isnull(null, 0) + 1 = 1; otherwise the company-wide next number is used.
                    if (BOLibrary.RestrictedTransportZones)
                        this[m_RefNo_ColumnName].Value = Convert.ToInt32(DBEngine.Engine.ExtecuteSQLReturnResult("SELECT isnull(max(RefNo), 0) + 1 FROM TransportZones WHERE DepartmentID = " + BOLibrary.CurrentDepartment.ID));
                    else
                        this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);

                    // Restored so fetching the number alone leaves the object unchanged.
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
        /// Gets or sets the Name of the Transportation Zone
        /// </summary>
        public string Name
        {
            get { return this[m_Name_ColumnName].ValueAsString(); }
            set { this[m_Name_ColumnName].Value = value; }
        }

        /// <summary>
        /// Gets or sets the Unit Price of the Transportation Zone
        /// </summary>
        public decimal UnitPrice
        {
            get { return this[m_UnitPrice_ColumnName].ValueAsDecimal(); }
            set { this[m_UnitPrice_ColumnName].Value = value; }
        }

        /// <summary>
        /// Gets or sets the Remarks of the Transportation Zone
        /// </summary>
        public string Remarks
        {
            get { return this[m_Remarks_ColumnName].ValueAsString(); }
            set { this[m_Remarks_ColumnName].Value = value; }
        }

        /// <summary>
        /// Gets or sets the Company associated with the Transportation Zone
        /// </summary>
        public Company Company
        {
            get
            {
                if (m_Company == null)
                    m_Company = new Company();

                // The stored ID is read only while the cached company is still new, so once
                // loaded, a later change to the CompanyID column does not reload it; an ID of 0 or
                // less leaves an empty Company.
                if (m_Company.IsNew && this[m_CompanyID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Company.Read(this[m_CompanyID_ColumnName].ValueAsInt32());
                }

                return m_Company;
            }
            set
            {
                if (value == null)
                {
                    m_Company = new Company();
                    // Clearing stores DBNull rather than 0 and swaps in an empty Company, so the
                    // next read finds no ID and loads nothing.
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
        /// Gets or sets the Department associated with the Transportation Zone
        /// </summary>
        public Department Department
        {
            get
            {
                if (m_Department == null)
                    m_Department = new Department();

                // Same lazy load as Company, keyed on DepartmentID; a zero or missing ID returns
                // an empty Department.
                if (m_Department.IsNew && this[m_DepartmentID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Department.Read(this[m_DepartmentID_ColumnName].ValueAsInt32());
                }

                return m_Department;
            }
            set
            {
                if (value == null)
                {
                    m_Department = new Department();
                    this[m_DepartmentID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Department = value;
                    this[m_DepartmentID_ColumnName].Value = m_Department.ID;
                }
            }
        }

        public bool FixedPrice
        {
            get { return this[m_FixedPrice_ColumnName].ValueAsBoolean(); }
            set { this[m_FixedPrice_ColumnName].Value = value; }
        }
        
        /// <summary>
        /// IsNew is tested first so that new objects return an empty string without reading RefNo,
        /// which would otherwise query the database for a number.
        /// </summary>
        public override string ToString()
        {
            return IsNew ? string.Empty : RefNo.ToString() + " - " + Name;
        }

        #endregion
    }
}
