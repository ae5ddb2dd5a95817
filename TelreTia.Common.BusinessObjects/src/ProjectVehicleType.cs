/*
 * Represents one row of ProjectsVehicleTypes, which links a project, a department and a vehicle
 * type to the prices used for that combination. The three references share one lazy-load pattern.
 * The getter keeps a cached object and reads it from the database while that object is still new
 * and the ID column is above zero. The setter writes the chosen object's ID, or DBNull, into the
 * column. Prices, the cost type and the flag are plain column reads and writes through the
 * PersistentObject indexer.
 */
using System;

using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	public class ProjectVehicleType : PersistentObject
	{
        private const string m_TableName = "ProjectsVehicleTypes";
        private const string m_ProjectID_ColumnName = "ProjectID";
        private const string m_DepartmentID_ColumnName = "DepartmentID";
        private const string m_VehicleTypeID_ColumnName = "VehicleTypeID";
        private const string m_TransportPrice_ColumnName = "TransportPrice";
        private const string m_CostPrice_ColumnName = "CostPrice";
        private const string m_CostPriceType_ColumnName = "CostPriceType";
        private const string m_AddProduct_ColumnName = "AddProduct";
        /// <summary>
        /// Cached related objects behind the Project, Department and VehicleType properties. Each
        /// stays null until its property is first read or set.
        /// </summary>
        private Project m_Project;
        private Department m_Department;
        private VehicleType m_VehicleType;

        #region Initialize
        public ProjectVehicleType() : base(m_TableName)
		{
		}
		#endregion

        #region Public Properties
        /// <summary>
        /// Never returns null. With ProjectID 42, the first read creates an empty Project, sees
        /// that it is new and calls Read(42). A ProjectID of 0 or below leaves the empty Project in
        /// place. Once the cached object is no longer new, later reads return it without looking at
        /// ProjectID again.
        /// </summary>
        public Project Project
        {
            get
            {
                if (m_Project == null) m_Project = new Project();
                if (m_Project.IsNew && this[m_ProjectID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Project.Read(this[m_ProjectID_ColumnName].ValueAsInt32());
                }
                return m_Project;
            }
            // Null clears the link by storing DBNull and caching an empty Project, so the getter
            // still returns an object. Otherwise the given object is cached as it is and only its
            // ID is copied into the column.
            set
            {
                if (value == null)
                {
                    m_Project = new Project();
                    this[m_ProjectID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Project = value;
                    this[m_ProjectID_ColumnName].Value = m_Project.ID;
                }
            }
        }

        /// <summary>
        /// Uses the same lazy read and setter rules as Project, keyed on DepartmentID.
        /// </summary>
        public Department Department
        {
            get
            {
                if (m_Department == null) m_Department = new Department();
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

       /// <summary>
       /// Uses the same lazy read and setter rules as Project, keyed on VehicleTypeID.
       /// </summary>
       public VehicleType VehicleType
        {
            get
            {
                if (m_VehicleType == null) m_VehicleType = new VehicleType();
                if (m_VehicleType.IsNew && this[m_VehicleTypeID_ColumnName].ValueAsInt32() > 0)
                {
                    m_VehicleType.Read(this[m_VehicleTypeID_ColumnName].ValueAsInt32());
                }
                return m_VehicleType;
            }
            set
            {
                if (value == null)
                {
                    m_VehicleType = new VehicleType();
                    this[m_VehicleTypeID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_VehicleType = value;
                    this[m_VehicleTypeID_ColumnName].Value = m_VehicleType.ID;
                }
            }
        }

        /// <summary>
        /// TransportPrice, CostPrice, CostPriceType and AddProduct pass values straight to their
        /// columns with no checks, so any range rules must be enforced by callers or the database.
        /// </summary>
        public decimal TransportPrice
        {
            get { return this[m_TransportPrice_ColumnName].ValueAsDecimal(); }
            set { this[m_TransportPrice_ColumnName].Value = value; }
        }

        public decimal CostPrice
        {
            get { return this[m_CostPrice_ColumnName].ValueAsDecimal(); }
            set { this[m_CostPrice_ColumnName].Value = value; }
        }

        public int CostPriceType
        {
            get { return this[m_CostPriceType_ColumnName].ValueAsInt32(); }
            set { this[m_CostPriceType_ColumnName].Value = value; }
        }

        public bool AddProduct
        {
            get { return this[m_AddProduct_ColumnName].ValueAsBoolean(); }
            set { this[m_AddProduct_ColumnName].Value = value; }
        }
        #endregion
    }
}
