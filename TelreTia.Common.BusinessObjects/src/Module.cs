/*
 * Maps a row of the Modules table to Name and Remarks through the base indexer. For a saved row it
 * displays as its ID and name joined by " - ".
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	#region Module Class
	public class Module : TelreTia.Common.DBEngine.PersistentObject
	{
		const string m_TableName = "Modules";
		const string m_ID_ColumnName = "ID";
		const string m_Name_ColumnName = "Name";
		const string m_Remarks_ColumnName = "Remarks";

		#region Constructor
		public Module() : base(m_TableName)
		{
		}
		#endregion
		#region Object Property Accessors
		public string Name
		{
			get { return this[m_Name_ColumnName].ValueAsString(); }
			set { this[m_Name_ColumnName].Value = value; }
		}

		public string Remarks
		{
			get { return this[m_Remarks_ColumnName].ValueAsString(); }
			set { this[m_Remarks_ColumnName].Value = value; }
		}
		#endregion

		public override String ToString()
		{
			if (IsNew)
				return string.Empty;
            // For example, ID 4 and Name "Sales" give "4 - Sales".
            return this.ID.ToString() + " - " + Name;
		}
	}
	#endregion
}
