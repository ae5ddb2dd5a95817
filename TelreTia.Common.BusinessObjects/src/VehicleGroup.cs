using System;
using TelreTia.Common.DBEngine;
using System.Drawing;

namespace TelreTia.Common.BusinessObjects
{
	/// <summary>
	/// Represents a VehicleGroup object.
	/// </summary>
	public class VehicleGroup : PersistentObject
	{
		#region - - - - - - - - - - - CONSTANTS & LOCAL VARIABLES - - - - - - - - - - -

		/// <summary>
		/// Represents the VehicleGroups's global variables.
		/// </summary>
		private const string m_TableName = "VehicleGroups";
		private const string m_RefNo_ColumnName = "RefNo";
		private const string m_Name_ColumnName = "Name";
		private const string m_CompanyID_ColumnName = "CompanyID";
		private const string m_Remarks_ColumnName = "Remarks";
		private const string m_Flag1_ColumnName = "Flag1";
		private const string m_Transport_ColumnName = "Transport";
		private const string m_RGB_ColumnName = "RGB";
        private const string m_AdministrativePercent_ColumnName = "AdministrativePercent";
		private Company m_Company;

			#endregion

		#region - - - - - - - - - - - CONSTRUCTORS - - - - - - - - - - -

			/// <summary>
			/// Initializes a new instance of the <see cref="VehicleGroup"/> class.
			/// </summary>
			public VehicleGroup() : base(m_TableName) { }
	
		#endregion

		#region - - - - - - - - - - - PROPERTIES - - - - - - - - - - -

			/// <summary>
			/// Represent the RefNo.
			/// </summary>
			public int RefNo
			{
				get
				{
					if (IsNew && base[m_RefNo_ColumnName].ValueAsInt32() == 0)
					{
						// A new group reserves the next RefNo for the current company on first
						// read, and restoring IsDirty keeps that reservation alone from counting as
						// a change.
						bool wasDirty = IsDirty;
						base[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
						IsDirty = wasDirty;
					}
	
					return base[m_RefNo_ColumnName].ValueAsInt32();
				}
				set { base[m_RefNo_ColumnName].Value = value; }
			}
	
			/// <summary>
			/// Represent the Name column.
			/// </summary>
			public string Name
			{
				get { return base[m_Name_ColumnName].ValueAsString(); }
				set { base[m_Name_ColumnName].Value = value; }
			}
	
			/// <summary>
			/// Represent the Remarks column.
			/// </summary>
			public string Remarks
			{
				get { return base[m_Remarks_ColumnName].ValueAsString(); }
				set { base[m_Remarks_ColumnName].Value = value; }
			}
	
			/// <summary>
			/// Represent the Flag1 column.
			/// </summary>
			public bool Flag1
			{
				get { return base[m_Flag1_ColumnName].ValueAsBoolean(); }
				set { base[m_Flag1_ColumnName].Value = value; }
			}
			/// <summary>
			/// Represent the Transport column. Always true for "unknown vehicles"
			/// </summary>
			public bool Transport
			{
				// A new, unsaved group always reports true, whatever the stored column holds. A
				// vehicle with no group gets an empty, new group, so it is treated as transport.
				get { return IsNew || base[m_Transport_ColumnName].ValueAsBoolean(); }
				set { base[m_Transport_ColumnName].Value = value; }
			}
			/// <summary>
			/// Represent the RGB column.
			/// </summary>
			public Color RGB
			{
				// The colour is stored as one ARGB integer. An empty column reads as 0, which
				// gives a fully transparent black.
				get { return Color.FromArgb(base[m_RGB_ColumnName].ValueAsInt32()); }
				set { base[m_RGB_ColumnName].Value = value.ToArgb(); }
			}

			/// <summary>
			/// Represents the company class.
			/// </summary>
			public Company Company
			{
				get
				{
					if (m_Company == null) m_Company = new Company();
					// The company is read lazily and only once, and only for a positive stored ID.
					if (m_Company.IsNew && base[m_CompanyID_ColumnName].ValueAsInt32() > 0)
					{
						m_Company.Read(base[m_CompanyID_ColumnName].ValueAsInt32());
					}
					return m_Company;
				}
				set
				{
					if (value == null)
					{
						m_Company = new Company();
						base[m_CompanyID_ColumnName].Value = DBNull.Value;
					}
					else
					{
						m_Company = value;
						base[m_CompanyID_ColumnName].Value = m_Company.ID;
					}
				}
			}

            public decimal AdministrativePercent
            {
                get { return base[m_AdministrativePercent_ColumnName].ValueAsDecimal(); }
                set { base[m_AdministrativePercent_ColumnName].Value = value; }
            }
		#endregion

		#region - - - - - - - - - - - METHODS - - - - - - - - - - -

			/// <summary>
			/// Handles the object as string.
			/// </summary>
			/// <returns></returns>
			public override string ToString()
			{
				// A new group shows as an empty string, which avoids reserving a RefNo just to
				// display it.
				return IsNew ? String.Empty : this.RefNo + " - " + this.Name;
			}

		#endregion
		
    }
}
