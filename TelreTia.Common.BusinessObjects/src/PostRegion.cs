using System;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Cryptography;

namespace TelreTia.Common.BusinessObjects
{
	#region PostRegion Class
	public class PostRegion : TelreTia.Common.DBEngine.PersistentObject
	{
		const string m_TableName = "PostRegions";
		const string m_RefNo_ColumnName = "RefNo";
		const string m_Name_ColumnName = "Name";
		const string m_Remarks_ColumnName = "Remarks";

		#region Constructor
		public PostRegion() : base(m_TableName)
		{
		}
		#endregion
		#region Object Property Accessors
		/// <summary>
		/// For a new region, reading RefNo fills it from DBAccess.GetNextRefNo and clears IsDirty,
		/// so a read alone does not mark the object changed. A number once there is kept.
		/// </summary>
		public int RefNo
		{
			get
			{
				if (IsNew && this[m_RefNo_ColumnName].ValueAsInt32() <= 0)
				{
					bool wasDirty = this.IsDirty;
					this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, null);
					this.IsDirty = wasDirty;
				}
				return this[m_RefNo_ColumnName].ValueAsInt32();
			}
			set { this[m_RefNo_ColumnName].Value = value; }
		}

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
			// A RefNo of 0 drops the prefix, giving just the name instead of "0 - Name".
			return ((RefNo == 0) ? string.Empty : RefNo.ToString() + " - ") + Name;
		}
	}
	#endregion
}
