/*
 * Maps a row of the ProjectsTransportProducts table that ties a product to a project and
 * department, with a unit price, an amount and an optional external order. Each of the four
 * related objects is cached and read from its ID column on first use, only while the cached object
 * is new and the ID is positive. Setters copy the related object's ID into the column, or store
 * DBNull and an empty placeholder when given null. FixedPrice is a boolean kept in the
 * IncludeTransport column.
 */
using System;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Cryptography;

namespace TelreTia.Common.BusinessObjects
{
	#region ProjectTransportProduct Class
	public class ProjectTransportProduct : TelreTia.Common.DBEngine.PersistentObject
	{
		const string m_TableName = "ProjectsTransportProducts";
		const string m_ProjectID_ColumnName = "ProjectID";
		const string m_DepartmentID_ColumnName = "DepartmentID";
		const string m_ProductID_ColumnName = "ProductID";
		const string m_UnitPrice_ColumnName = "UnitPrice";
		const string m_IncludeTransport_ColumnName = "IncludeTransport";
		const string m_ExternalOrderID_ColumnName = "ExternalOrderID";
		const string m_Amount_ColumnName = "Amount";

		/// <summary>
		/// These fields start null; each getter fills its field and returns a non-null object from
		/// then on.
		/// </summary>
		Project m_Project;
		Department m_Department;
		Product m_Product;
		ExternalOrder m_ExternalOrder;
		#region Constructor
		public ProjectTransportProduct() : base(m_TableName)
		{
		}
		#endregion

		#region Object Property Accessors
		public Project Project
		{
			get
			{
				if (m_Project == null)
					m_Project = new Project();
				// For example, ProjectID 12 with no cached project leads to a new Project followed
				// by Read(12). Later gets skip the read while that object is no longer new.
				if (m_Project.IsNew && this[m_ProjectID_ColumnName].ValueAsInt32() > 0)
					m_Project.Read(this[m_ProjectID_ColumnName].ValueAsInt32());
				return m_Project;
			}
			set
			{
				if (value == null)
				{
					m_Project = new Project();
					this[m_ProjectID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_Project = value;
                if (m_Project != null)
				this[m_ProjectID_ColumnName].Value = m_Project.ID;
			}
		}

		public Department Department
		{
			get
			{
				if (m_Department == null)
					m_Department = new Department();
				// Same lazy read, keyed on DepartmentID.
				if (m_Department.IsNew && this[m_DepartmentID_ColumnName].ValueAsInt32() > 0)
					m_Department.Read(this[m_DepartmentID_ColumnName].ValueAsInt32());
				return m_Department;
			}
			set
			{
				if (value == null)
				{
					m_Department = new Department();
					this[m_DepartmentID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_Department = value;
                if (m_Department != null)
				this[m_DepartmentID_ColumnName].Value = m_Department.ID;
			}
		}

		public Product Product
		{
			get
			{
				if (m_Product == null)
					m_Product = new Product();
				// Same lazy read, keyed on ProductID.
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
					return;
				}
				m_Product = value;
                if (m_Product != null)
				this[m_ProductID_ColumnName].Value = m_Product.ID;
			}
		}

		public decimal UnitPrice
		{
			get { return this[m_UnitPrice_ColumnName].ValueAsDecimal(); }
			set { this[m_UnitPrice_ColumnName].Value = value; }
		}

		/// <summary>
		/// The property name differs from its column, IncludeTransport; the value is read with
		/// ValueAsBoolean.
		/// </summary>
		public bool FixedPrice
		{
			get
			{
				return this[m_IncludeTransport_ColumnName].ValueAsBoolean();
			}
			set { this[m_IncludeTransport_ColumnName].Value = value; }
		}


		public ExternalOrder ExternalOrder
		{
			get
			{
				if (m_ExternalOrder == null)
					m_ExternalOrder = new ExternalOrder();
				// Same lazy read, keyed on ExternalOrderID.
				if (m_ExternalOrder.IsNew && this[m_ExternalOrderID_ColumnName].ValueAsInt32() > 0)
					m_ExternalOrder.Read(this[m_ExternalOrderID_ColumnName].ValueAsInt32());
				return m_ExternalOrder;
			}
			set
			{
				// Null detaches the external order by storing DBNull, and leaves an empty
				// ExternalOrder for later reads.
				if (value == null)
				{
					m_ExternalOrder = new ExternalOrder();
					this[m_ExternalOrderID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_ExternalOrder = value;
				this[m_ExternalOrderID_ColumnName].Value = m_ExternalOrder.ID;
			}
		}

		/// <summary>
		/// A decimal, read with ValueAsDecimal and stored unchanged.
		/// </summary>
		public decimal Amount
		{
			get { return this[m_Amount_ColumnName].ValueAsDecimal(); }
			set { this[m_Amount_ColumnName].Value = value; }
		}
		#endregion
	}
	#endregion
}
