/*
 * Maps a row of the Profiles table, with Name, Remarks and FilterData columns. It reads the
 * profile's base permissions from QuickProfilePermissions: rows for this ProfileID with no
 * department, no user and RecordDeleted = 0. Permissions loads that set once for a saved profile
 * and caches it. GetFormatedPermissions reads the set fresh and copies each entry into a new
 * ProfilePermission tied to a given user and department.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	#region Profile Class
	public class Profile : TelreTia.Common.DBEngine.PersistentObject
	{
		const string m_TableName = "Profiles";
		const string m_Name_ColumnName = "Name";
        const string m_filterData = "FilterData";
		const string m_Remarks_ColumnName = "Remarks";

		/// <summary>
		/// Filled once on the first Permissions read of a saved profile, and not reloaded
		/// afterwards.
		/// </summary>
		GenericCollection m_permissions;

		#region Constructor

		public Profile() : base(m_TableName)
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

        public string FilterData
        {
			get { return this[m_filterData].ValueAsString(); }
            set { this[m_filterData].Value = value; }
        }

		public GenericCollection Permissions
		{
			get
			{
				// For a new profile nothing is loaded, so the getter returns the field as it is,
				// which is null unless it was set earlier.
				if (IsNew == false)
					if (m_permissions == null)
					{
						m_permissions = new GenericCollection("QuickProfilePermissions");
						// The ID is concatenated straight into the criteria text, so the base rows
						// are chosen by this profile's current ID.
						m_permissions.Criteria = "ProfileID = " + ID + " AND DepartmentID Is Null AND UserID Is Null AND RecordDeleted=0";
						m_permissions.ReadCollection(true);
					}
				return m_permissions;
			}
		}
		#endregion

		public override String ToString()
		{
			if (IsNew)
				return string.Empty;
			return this.ID.ToString() + " - " + Name;
		}

		/// <summary>
		/// Returns null when the profile has no base rows. Otherwise each new ProfilePermission
		/// takes the module and permission level from a base row, plus this profile and the given
		/// department and user. Because the constructor uses the setters, a null user or department
		/// stores DBNull.
		/// </summary>
		public GenericCollection GetFormatedPermissions(User user, Department department)
		{
			GenericCollection listFormatedPermissions = null;

			// The base collection is disposed at the end of the using block. Only the newly built
			// objects are returned.
			using (GenericCollection listBasePermissions = new GenericCollection("QuickProfilePermissions"))
			{
				listBasePermissions.Criteria = "ProfileID = " + ID + " AND DepartmentID Is Null AND UserID Is Null AND RecordDeleted=0";
				listBasePermissions.ReadCollection(true);
				if (listBasePermissions.Count > 0)
				{
					listFormatedPermissions = new GenericCollection("QuickProfilePermissions");
					
					foreach (ProfilePermission permission in listBasePermissions)
                        listFormatedPermissions.Add(new ProfilePermission(permission.Module, this, department, user, permission.Permission));  
				}
			}

			return listFormatedPermissions;
		}
	}
	#endregion
}
