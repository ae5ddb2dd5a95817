/*
 * Maps one row of the DepartmentProductRestrictions table onto typed properties through the
 * PersistentObject indexer, keyed by the column-name constants. Four related objects are held in
 * cached fields and loaded on first use: the department, product, product group and product type.
 * Each getter creates an empty instance and reads it by the stored ID only while that instance is
 * new and the ID column is positive. Each setter keeps the cached object and its ID column in
 * step. The scalar properties convert their column values with the matching ValueAs helper.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	#region DepartmentProductRestriction Class
	public class DepartmentProductRestriction : TelreTia.Common.DBEngine.PersistentObject
	{
		/// <summary>
		/// The table name goes to the base constructor; the other constants are the keys used with
		/// this[...] to reach each column.
		/// </summary>
		const string m_TableName = "DepartmentProductRestrictions";
		const string m_DepartmentID_ColumnName = "DepartmentID";
		const string m_ProductID_ColumnName = "ProductID";
		const string m_Value_ColumnName = "Value";
		const string m_Units_ColumnName = "Units";
		const string m_UsesCount_ColumnName = "UsesCount";
		const string m_UsesCountTrigger_ColumnName = "UsesCountTrigger";
		const string m_ProductGroupID_ColumnName = "ProductGroupID";
		const string m_ProductTypeID_ColumnName = "ProductTypeID";
		const string m_ProductTriggerDate_ColumnName = "ProductTriggerDate";
		const string m_ProductGroupTriggerDate_ColumnName = "ProductGroupTriggerDate";
		const string m_ProductTypeTriggerDate_ColumnName = "ProductTypeTriggerDate";
		const string m_Remarks_ColumnName = "Remarks";
		const string m_A1A3_ColumnName = "A1A3";
		const string m_C1C3_ColumnName = "C1C3";

		/// <summary>
		/// These caches stay null until the matching property is first read or set; after that they
		/// are never null again.
		/// </summary>
		Department m_Department;
		Product m_Product;
		ProductGroup m_ProductGroup;
		ProductType m_ProductType;

		#region Constructor
		public DepartmentProductRestriction() : base(m_TableName)
		{
		}
		#endregion
		#region Object Property Accessors
		public Department Department
		{
			get
			{
				// Lazy load example: DepartmentID holds 7, so the first get creates an empty
				// Department, sees IsNew and 7 > 0, and calls Read(7). When the column gives 0 or
				// less, the empty object is returned without a database read.
				if (m_Department == null)
					m_Department = new Department();
				if (m_Department.IsNew && this[m_DepartmentID_ColumnName].ValueAsInt32() > 0)
					m_Department.Read(this[m_DepartmentID_ColumnName].ValueAsInt32());
				return m_Department;
			}
			set
			{
				// Null clears the column to DBNull and puts in an empty placeholder, so the getter
				// still returns an object rather than null.
				if (value == null)
				{
					m_Department = new Department();
					this[m_DepartmentID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_Department = value;
				// The column receives the ID the object has at the moment of the set.
				this[m_DepartmentID_ColumnName].Value = m_Department.ID;
			}
		}

		/// <summary>
		/// Follows the same load-on-read and clear-on-null pattern as Department, using the
		/// ProductID column.
		/// </summary>
		public Product Product
		{
			get
			{
				if (m_Product == null)
					m_Product = new Product();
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
				this[m_ProductID_ColumnName].Value = m_Product.ID;
			}
		}

		/// <summary>
		/// Same pattern, using the ProductGroupID column.
		/// </summary>
		public ProductGroup ProductGroup
		{
			get
			{
				if (m_ProductGroup == null)
					m_ProductGroup = new ProductGroup();
				if (m_ProductGroup.IsNew && this[m_ProductGroupID_ColumnName].ValueAsInt32() > 0)
					m_ProductGroup.Read(this[m_ProductGroupID_ColumnName].ValueAsInt32());
				return m_ProductGroup;
			}
			set
			{
				if (value == null)
				{
					m_ProductGroup = new ProductGroup();
					this[m_ProductGroupID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_ProductGroup = value;
				this[m_ProductGroupID_ColumnName].Value = m_ProductGroup.ID;
			}
		}

		/// <summary>
		/// Same pattern, using the ProductTypeID column.
		/// </summary>
		public ProductType ProductType
		{
			get
			{
				if (m_ProductType == null)
					m_ProductType = new ProductType();
				if (m_ProductType.IsNew && this[m_ProductTypeID_ColumnName].ValueAsInt32() > 0)
					m_ProductType.Read(this[m_ProductTypeID_ColumnName].ValueAsInt32());
				return m_ProductType;
			}
			set
			{
				if (value == null)
				{
					m_ProductType = new ProductType();
					this[m_ProductTypeID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_ProductType = value;
				this[m_ProductTypeID_ColumnName].Value = m_ProductType.ID;
			}
		}

		public decimal Value
		{
			get { return this[m_Value_ColumnName].ValueAsDecimal(); }
			set { this[m_Value_ColumnName].Value = value; }
		}

		public int Units
		{
			get { return this[m_Units_ColumnName].ValueAsInt32(); }
			set { this[m_Units_ColumnName].Value = value; }
		}

		public int UsesCount
		{
			get { return this[m_UsesCount_ColumnName].ValueAsInt32(); }
			set { this[m_UsesCount_ColumnName].Value = value; }
		}

		/// <summary>
		/// Each integer column is converted with ValueAsInt32 on read and stored unchanged on
		/// write.
		/// </summary>
		public int UsesCountTrigger
		{
			get { return this[m_UsesCountTrigger_ColumnName].ValueAsInt32(); }
			set { this[m_UsesCountTrigger_ColumnName].Value = value; }
		}

		/// <summary>
		/// The three trigger dates are separate columns for the product, the product group and the
		/// product type, each read with ValueAsDate.
		/// </summary>
		public DateTime ProductTriggerDate
		{
			get { return this[m_ProductTriggerDate_ColumnName].ValueAsDate(); }
			set { this[m_ProductTriggerDate_ColumnName].Value = value; }
		}

		public DateTime ProductGroupTriggerDate
		{
			get { return this[m_ProductGroupTriggerDate_ColumnName].ValueAsDate(); }
			set { this[m_ProductGroupTriggerDate_ColumnName].Value = value; }
		}

		public DateTime ProductTypeTriggerDate
		{
			get { return this[m_ProductTypeTriggerDate_ColumnName].ValueAsDate(); }
			set { this[m_ProductTypeTriggerDate_ColumnName].Value = value; }
		}

		public string Remarks
		{
			get { return this[m_Remarks_ColumnName].ValueAsString(); }
			set { this[m_Remarks_ColumnName].Value = value; }
		}

		public string A1A3
		{
			get { return this[m_A1A3_ColumnName].ValueAsString(); }
			set { this[m_A1A3_ColumnName].Value = value; }
		}

		public string C1C3
		{
			get { return this[m_C1C3_ColumnName].ValueAsString(); }
			set { this[m_C1C3_ColumnName].Value = value; }
		}
		#endregion

		/// <summary>
		/// An unsaved restriction shows as an empty string. Otherwise the department's name is
		/// shown, which may first read the department from the database.
		/// </summary>
		public override String ToString()
		{
			if (IsNew)
				return string.Empty;
			return Department.Name;
		}
	}
	#endregion
}
