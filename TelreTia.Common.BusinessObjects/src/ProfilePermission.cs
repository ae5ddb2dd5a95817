/*
 * Maps a row of the ProfilePermissions table that links a module, profile, department and user to
 * a Permissions value. Each related object is cached and read from its ID column on first use,
 * only while the cached object is new and the ID is positive. The five-argument constructor sets
 * each link through its property setter, so a null argument stores DBNull in the column and leaves
 * an empty placeholder. Profile.GetFormatedPermissions builds its unsaved copies with this
 * constructor. TableName exposes the table name without needing an instance.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	#region ProfilePermission Class
	public class ProfilePermission : PersistentObject
	{
		const string m_TableName = "ProfilePermissions";
		const string m_ModuleID_ColumnName = "ModuleID";
		const string m_ProfileID_ColumnName = "ProfileID";
		const string m_DepartmentID_ColumnName = "DepartmentID";
		const string m_userID_ColumnName = "UserID";
		const string m_Permission_ColumnName = "Permission";

		Profile m_profile;
		Department m_department;
		Module m_module;
		User m_user;

		#region Constructor
		public ProfilePermission() : base(m_TableName)
		{
		}

		/// <summary>
		/// Assigned in this order through the setters, each ID column takes the related object's ID
		/// as it is at construction time.
		/// </summary>
		public ProfilePermission(Module module, Profile profile, Department department, User user, Permissions permission) : base(m_TableName)
		{
			Module = module;
			Profile = profile;
			Department = department;
            User = user;
			Permission = permission;
		}
		#endregion

		// Table info
		public static string TableName
		{
			// Returns the same constant passed to the base constructor.
			get{return m_TableName;}
		}

		#region Object Property Accessors
		public Profile Profile
		{
			get
			{
				if (m_profile == null)
					m_profile = new Profile();
				// For example, ProfileID 3 on a fresh instance triggers Read(3) on the first get.
				// A ProfileID of 0 or less returns an empty Profile.
				if (m_profile.IsNew && this[m_ProfileID_ColumnName].ValueAsInt32() > 0)
					m_profile.Read(this[m_ProfileID_ColumnName].ValueAsInt32());
				return m_profile;
			}
			set
			{
				if (value == null)
				{
					m_profile = new Profile();
					this[m_ProfileID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_profile = value;
				this[m_ProfileID_ColumnName].Value = m_profile.ID;
			}
		}

		public Department Department
		{
			get
			{
				if (m_department == null)
					m_department = new Department();
				if (m_department.IsNew && this[m_DepartmentID_ColumnName].ValueAsInt32() > 0)
					m_department.Read(this[m_DepartmentID_ColumnName].ValueAsInt32());
				return m_department;
			}
			set
			{
				if (value == null)
				{
					m_department = new Department();
					this[m_DepartmentID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_department = value;
				this[m_DepartmentID_ColumnName].Value = m_department.ID;
			}
		}
        
        public User User
        {
            get
            {
                if (m_user == null)
                    m_user = new User();
                // Same lazy read, keyed on UserID.
                if (m_user.IsNew && this[m_userID_ColumnName].ValueAsInt32() > 0)
                    m_user.Read(this[m_userID_ColumnName].ValueAsInt32());
                return m_user;
            }
            set
            {
                if (value == null)
                {
                    m_user = new User();
                    this[m_userID_ColumnName].Value = DBNull.Value;
                    return;
                }
                m_user = value;
                this[m_userID_ColumnName].Value = m_user.ID;
            }
        }

		public Module Module
		{
			get
			{
				if (m_module == null)
					m_module = new Module();
				// Same lazy read, keyed on ModuleID.
				if (m_module.IsNew && this[m_ModuleID_ColumnName].ValueAsInt32() > 0)
					m_module.Read(this[m_ModuleID_ColumnName].ValueAsInt32());
				return m_module;
			}
			set
			{
				if (value == null)
				{
					m_module = new Module();
					this[m_ModuleID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_module = value;
				this[m_ModuleID_ColumnName].Value = m_module.ID;
			}
		}

		public Permissions Permission
		{
            // Stored as an integer and cast back to Permissions on read.
            get { return (Permissions)this[m_Permission_ColumnName].ValueAsInt32(); }
			set { this[m_Permission_ColumnName].Value = value; }
		}
		#endregion

		public override string ToString()
		{
			if (IsNew)
                return string.Empty;
			// A saved permission shows only its ID; an unsaved one shows an empty string.
			return this.ID.ToString();
		}
	}
	#endregion
}
