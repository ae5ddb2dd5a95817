/*
 * Maps a row of the PriceListDetails table, linking it to a price list, department, product group
 * and product. Each of these is loaded from its ID column on first read. Value, Correction,
 * CostPrice and Minimum are decimals, and Type holds a DiscountType stored as an integer. Write
 * opens a transaction and saves the product, product group and department, but only where those
 * objects have been touched. It then saves this row and commits, combining every result into one
 * success flag.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	#region PriceListDetail Class
	public class PriceListDetail : TelreTia.Common.DBEngine.PersistentObject
	{
		const string m_TableName = "PriceListDetails";
		const string m_PriceListID_ColumnName = "PriceListID";
		const string m_DepartmentID_ColumnName = "DepartmentID";
		const string m_ProductGroupID_ColumnName = "ProductGroupID";
		const string m_ProductID_ColumnName = "ProductID";
		const string m_Type_ColumnName = "Type";
		const string m_Value_ColumnName = "Value";
		const string m_Correction_ColumnName = "Correction";
		const string m_Remarks_ColumnName = "Remarks";
		const string m_CostPrice_ColumnName = "CostPrice";
		const string m_Minimum_ColumnName = "Minimum";

		/// <summary>
		/// Write checks these fields for null, so only the related objects that a getter or setter
		/// has created get saved. m_PriceList is never written by Write.
		/// </summary>
		PriceList m_PriceList;
		Department m_Department;
		ProductGroup m_ProductGroup;
		Product m_Product;

		#region Constructor
		public PriceListDetail() : base(m_TableName)
		{
		}
		#endregion
		#region Object Property Accessors
		public PriceList PriceList
		{
			get
			{
				if (m_PriceList == null)
					m_PriceList = new PriceList();
				// The price list is read only while the cached one is new and PriceListID is
				// positive; otherwise the empty instance is returned.
				if (m_PriceList.IsNew && this[m_PriceListID_ColumnName].ValueAsInt32() > 0)
					m_PriceList.Read(this[m_PriceListID_ColumnName].ValueAsInt32());
				return m_PriceList;
			}
			set
			{
				if (value == null)
				{
					m_PriceList = new PriceList();
					this[m_PriceListID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_PriceList = value;
                if (m_PriceList != null)
				    this[m_PriceListID_ColumnName].Value = m_PriceList.ID;
			}
		}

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
                if (m_Product != null)
				    this[m_ProductID_ColumnName].Value = m_Product.ID;
			}
		}

		public decimal Value
		{
			get { return this[m_Value_ColumnName].ValueAsDecimal(); }
			set { this[m_Value_ColumnName].Value = value; }
		}

		public decimal Correction
		{
			get { return this[m_Correction_ColumnName].ValueAsDecimal(); }
			set { this[m_Correction_ColumnName].Value = value; }
		}

		/// <summary>
		/// Read as an int and cast to DiscountType, so an integer with no named member still comes
		/// back as that numeric value.
		/// </summary>
		public DiscountType Type
		{
			get { return (DiscountType)this[m_Type_ColumnName].ValueAsInt32(); }
			set { this[m_Type_ColumnName].Value = value; }
		}

		public ProductGroup ProductGroup
		{
			get
			{
				if (m_ProductGroup == null)
					m_ProductGroup = new ProductGroup();
				// Same lazy read, keyed on ProductGroupID.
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
                if (m_ProductGroup != null)
				    this[m_ProductGroupID_ColumnName].Value = m_ProductGroup.ID;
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

		public string Remarks
		{
			get { return this[m_Remarks_ColumnName].ValueAsString(); }
			set { this[m_Remarks_ColumnName].Value = value; }
		}

		public decimal CostPrice
		{
			get { return this[m_CostPrice_ColumnName].ValueAsDecimal(); }
			set { this[m_CostPrice_ColumnName].Value = value; }
		}

		public decimal Minimum
		{
			get { return this[m_Minimum_ColumnName].ValueAsDecimal(); }
			set { this[m_Minimum_ColumnName].Value = value; }
		}
		#endregion

		public override bool Write()
		{
			// The &= operator always evaluates its right side, so every write runs even after one
			// returns false. For example, if Product.Write returns false and the rest return true,
			// all writes still run, the transaction commits and the method returns false.
			bool success = true;
			try
			{
				Engine.BeginTransaction();
				// Testing the field rather than the property avoids creating and saving an empty
				// Product.
				if (m_Product != null)
					success &= this.Product.Write();
				if (m_ProductGroup != null)
					success &= this.ProductGroup.Write();
				if (m_Department != null)
					success &= this.Department.Write();
				// Related rows are saved before this row, within the same transaction.
				success &= base.Write();
				Engine.CommitTransaction();
			}
			catch (Exception ex)
			{
				// Only an exception undoes the transaction; the exception is then thrown again to
				// the caller.
				Engine.RollbackTransaction();
				throw ex;
			}
			return success;
		}

		public override String ToString()
		{
			if (IsNew)
				return string.Empty;
			// For example, Value 10.5 gives "10.5 - " followed by the name of the DiscountType
			// member.
			return Value.ToString() + " - " + Enum.ToObject(typeof(DiscountType), Type).ToString();
		}
	}
	#endregion
}
