/*
 * Represents one row of the Storages table. Its product, unit, owning company and optional parent
 * storage load lazily by ID, and it holds controller output numbers used as light and barrier
 * outputs. Beyond column mapping, it queries the database directly: whether
 * DepartmentStorageRestrictions bars a department from the storage, which departments remain
 * allowed, and the current stock through the Fn_StockOnDate database function. Each of these query
 * members runs a new query on every call, and each builds its SQL from this.ID.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	public class Storage : PersistentObject
	{
		#region Initialise
		#region Constants
		private const string m_TableName = "Storages";
		private const string m_RefNo_ColumnName = "RefNo";
		private const string m_Name_ColumnName = "Name";
		private const string m_StorageType_ColumnName = "StorageType";
		private const string m_ProductID_ColumnName = "ProductID";
		private const string m_Inflight_ColumnName = "Inflight";
		private const string m_Controller_ColumnName = "Controller";
		private const string m_ControllerIO_ColumnName = "ControllerIO";
		/// <summary>
		/// ControllerIO1 to ControllerIO4 back LightOut1, LightOut2, BarrierOut1 and BarrierOut2 in
		/// that order, so the public names differ from the column names.
		/// </summary>
		private const string m_ControllerIO1_ColumnName = "ControllerIO1";
		private const string m_ControllerIO2_ColumnName = "ControllerIO2";
		private const string m_ControllerIO3_ColumnName = "ControllerIO3";
		private const string m_ControllerIO4_ColumnName = "ControllerIO4";
		private const string m_UnitID_ColumnName = "UnitID";
		private const string m_CompanyID_ColumnName = "CompanyID";
		private const string m_StorageID_ColumnName = "StorageID";
		#endregion

		#region Private variables
		private Product m_Product;
		private Unit m_Unit;
		private Company m_Company;
		/// <summary>
		/// Cached parent behind ParentStorage. Because it is itself a Storage, it is created only
		/// when that property is used, so constructing a Storage never builds a chain of parents.
		/// </summary>
		private Storage m_Storage;
		#endregion

		#region Constructor
		public Storage():base(m_TableName)
		{
		}
		#endregion Constructor
		#endregion Initialise

		#region Public Properties
		public int RefNo
		{
			get
			{
				// Same rule as ProjectType.RefNo: a new storage with no number fetches one on
				// read and keeps its IsDirty.
				if(this.IsNew && this[m_RefNo_ColumnName].ValueAsInt32() <= 0)
				{
					bool wasDirty = this.IsDirty;
					this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
					this.IsDirty = wasDirty;
				}
				return this[m_RefNo_ColumnName].ValueAsInt32();
			}
			set{ this[m_RefNo_ColumnName].Value = value; }
		}

		public string Name
		{
			get{ return this[m_Name_ColumnName].ValueAsString(); }
			set{ this[m_Name_ColumnName].Value = value; }
		}

		/// <summary>
		/// The setter stores the enum value itself and the getter casts the column's integer back.
		/// Any integer in the column therefore yields a StorageTypes value, even one with no named
		/// member.
		/// </summary>
		public StorageTypes StorageType
		{
			get{ return (StorageTypes)this[m_StorageType_ColumnName].ValueAsInt32(); }
			set{ this[m_StorageType_ColumnName].Value = value; }
		}

		/// <summary>
		/// Loaded lazily by ProductID: a new cached Product is read once the column holds an ID
		/// above zero. Setting null stores DBNull and caches an empty Product, so the getter never
		/// returns null.
		/// </summary>
		public Product Product
		{
			get
			{
				if(m_Product == null) m_Product = new Product();
				if(m_Product.IsNew && this[m_ProductID_ColumnName].ValueAsInt32() > 0)
				{
					m_Product.Read(this[m_ProductID_ColumnName].ValueAsInt32());
				}
				return m_Product;
			}
			set
			{
				if(value == null)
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

		public decimal Inflight
		{
			get{ return this[m_Inflight_ColumnName].ValueAsDecimal(); }
			set{ this[m_Inflight_ColumnName].Value = value; }
		}

        public string Controller
        {
            get { return this[m_Controller_ColumnName].ValueAsString(); }
            set { this[m_Controller_ColumnName].Value = value; }
        }

        public int ControllerIO
        {
            get { return this[m_ControllerIO_ColumnName].ValueAsInt32(); }
            set { this[m_ControllerIO_ColumnName].Value = value; }
        }

        public int LightOut1
        {
            get { return this[m_ControllerIO1_ColumnName].ValueAsInt32(); }
            set { this[m_ControllerIO1_ColumnName].Value = value; }
        }

        public int LightOut2
        {
            get { return this[m_ControllerIO2_ColumnName].ValueAsInt32(); }
            set { this[m_ControllerIO2_ColumnName].Value = value; }
        }

        public int BarrierOut1
        {
            get { return this[m_ControllerIO3_ColumnName].ValueAsInt32(); }
            set { this[m_ControllerIO3_ColumnName].Value = value; }
        }

        public int BarrierOut2
        {
            get { return this[m_ControllerIO4_ColumnName].ValueAsInt32(); }
            set { this[m_ControllerIO4_ColumnName].Value = value; }
        }
        /// <summary>
        /// Unit, Company and ParentStorage follow the same lazy pattern as Product, keyed on
        /// UnitID, CompanyID and StorageID.
        /// </summary>
        public Unit Unit
		{
			get
			{
				if(m_Unit == null) m_Unit = new Unit();
				if(m_Unit.IsNew && this[m_UnitID_ColumnName].ValueAsInt32() > 0)
				{
					m_Unit.Read(this[m_UnitID_ColumnName].ValueAsInt32());
				}
				return m_Unit;
			}
			set
			{
				if(value == null)
				{
					m_Unit = new Unit();
					this[m_UnitID_ColumnName].Value = DBNull.Value;
				}
				else
				{
					m_Unit = value;
					this[m_UnitID_ColumnName].Value = m_Unit.ID;
				}
			}
		}

		public Company Company
		{
			get
			{
				if(m_Company == null) m_Company = new Company();
				if(m_Company.IsNew && this[m_CompanyID_ColumnName].ValueAsInt32() > 0)
				{
					m_Company.Read(this[m_CompanyID_ColumnName].ValueAsInt32());
				}
				return m_Company;
			}
			set
			{
				if(value == null)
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
		/// The parent link lives in the StorageID column of this same table and points at another
		/// Storage row.
		/// </summary>
		public Storage ParentStorage
		{
			get
			{
				if(m_Storage == null) m_Storage = new Storage();
				if(m_Storage.IsNew && this[m_StorageID_ColumnName].ValueAsInt32() > 0)
				{
					m_Storage.Read(this[m_StorageID_ColumnName].ValueAsInt32());
				}
				return m_Storage;
			}
			set
			{
				if(value == null)
				{
					m_Storage = new Storage();
					this[m_StorageID_ColumnName].Value = DBNull.Value;
				}
				else
				{
					m_Storage = value;
					this[m_StorageID_ColumnName].Value = m_Storage.ID;
				}
			}
		}
		#endregion

		/// <summary>
		/// Returns true unless a DepartmentStorageRestrictions row with RecordDeleted = 0 pairs
		/// this storage with the department, so a storage with no restriction rows is valid for
		/// every department. A null department throws before the query runs.
		/// </summary>
		public bool IsValidOnDepartment(Department department)
		{
			return !TelreTia.Common.DBEngine.Engine.Exists("DepartmentStorageRestrictions", "RecordDeleted = 0 AND StorageID = " + this.ID.ToString() + " AND DepartmentId = " + department.ID.ToString());
		}

		/// <summary>
		/// Returns the undeleted departments that have no undeleted restriction row for this
		/// storage. These are exactly the departments for which IsValidOnDepartment returns true.
		/// </summary>
		public GenericCollection ValidDepartments()
		{
			GenericCollection deps = new GenericCollection("Departments");
			deps.Criteria = "RecordDeleted = 0 AND ID NOT IN (SELECT DepartmentID FROM DepartmentStorageRestrictions WHERE  StorageId = " + this.ID.ToString() + " AND RecordDeleted = 0)";
			deps.ReadCollection();
			return deps;
		}

		/// <summary>
		/// Returns the same set as ValidDepartments(), limited further to departments whose
		/// CompanyID matches the given company.
		/// </summary>
		public GenericCollection ValidDepartments(Company company)
		{
			GenericCollection deps = new GenericCollection("Departments");
			deps.Criteria = "RecordDeleted = 0 AND ID NOT IN (SELECT DepartmentID FROM DepartmentStorageRestrictions WHERE  StorageId = " + this.ID.ToString() + " AND RecordDeleted = 0) AND CompanyID = " + company.ID.ToString();
			deps.ReadCollection();
			return deps;
		}

		/// <summary>
		/// Computed on every read by calling dbo.Fn_StockOnDate with this ID and the current local
		/// time, formatted as yyyy-MM-dd HH:mm:ss.fff.
		/// </summary>
		public decimal AvailableStock
		{
			get
			{
				return Convert.ToDecimal(Engine.ExtecuteSQLReturnResult("SELECT dbo.Fn_StockOnDate(" + this.ID.ToString() + ", '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "')"));
			}
		}

		#region Methods

		/// <summary>
		/// Shows "RefNo - Name" as ProjectType does, and an empty string for a new storage.
		/// </summary>
		public override string ToString()
		{
			if(this.IsNew) return string.Empty;
			return this.RefNo.ToString() + " - " + this.Name;
		}
		#endregion Methods
	}
}
