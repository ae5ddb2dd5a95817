/*
 * Represents one row of the "Users" table: credentials, UI and web settings, permission flags, a
 * linked profile and default department loaded from ID columns, and a signature image stored as
 * text. CurrentCompanyID and CurrentDepartmentID are held in memory only and are not backed by
 * columns. GetPermissions caches the last permission query per department and module and refreshes
 * it after five minutes. Write also saves a "SaveUI" app setting the first time a user is
 * inserted. Static helpers return the companies and departments in which a user holds a positive
 * permission, or null when there are none.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Drawing;
using TelreTia.Common;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Cryptography;


namespace TelreTia.Common.BusinessObjects
{
	/// <summary>
	/// Defines the User BusinessObject.
	/// </summary>
	public class User : PersistentObject
	{
		// DataTable's name
		private const string m_TableName = "Users";

		// Column names
    private const string m_Name_ColumnName = "Name";
    private const string m_Password_ColumnName = "Password";
    private const string m_ProfileID_ColumnName = "ProfileID";
    private const string m_UISettings_ColumnName = "UISettings";
		private const string m_DefaultDepartmentID_ColumnName = "DefaultDepartmentID";
		private const string m_WelcomeMessage_ColumnName = "WelcomeMessage";
		private const string m_filterData = "FilterData";
		private const string m_Remarks_ColumnName = "Remarks";
		private const string m_WebPreferences_ColumnName = "WebPreferences";
		private const string m_LastWebLogin_ColumnName = "LastWebLogin";
    private const string m_Email_ColumnName = "Email";
    private const string m_SQLServerName_ColumnName = "SQLServerName";
    private const string m_AllowManualWeightEntry_ColumnName = "AllowManualWeightEntry";
    private const string m_Signature_ColumnName = "Signature";
    private const string m_AllowUserToFinishTickets_ColumnName = "AllowUserToFinishTickets";
    private const string m_AllowUserToReprintChecks_ColumnName = "AllowUserToReprintChecks";
    private const string m_AllowUserToViewFinishedTickets_ColumnName = "AllowUserToViewFinishedTickets";
    private const string m_AllowManualPriceAdjustments_ColumnName = "AllowManualPriceAdjustments";
    private const string m_SendPriceChangeNotification_ColumnName = "SendPriceChangeNotification";
		private const string m_SSO_ColumnName = "SSO";

		/// <summary>
		/// Caches filled lazily by the Profile and DefaultDepartment getters.
		/// </summary>
		private Profile m_profile;
		private Department m_defaultDepartment;
		/// <summary>
		/// Changing the company clears the department through the CurrentCompanyID setter.
		/// </summary>
		private int? _currentCompanyID;
		private int? _currentDepartmentID;

	  /// <summary>
	  /// Permission cache, keyed by the last department and module and refreshed after five minutes.
	  /// </summary>
	  GenericCollection permissions = null;
	  DateTime lastRefresh = DateTime.Now;
	  /// <summary>
	  /// Starts at 0 with permissions null, so the first GetPermissions call always loads.
	  /// </summary>
	  int lastDepartmentID = 0;
	  string lastModuleName = null;

    public User() : base(m_TableName)
    {}

    public string Name
    {
      get
      {
        return this[m_Name_ColumnName].ValueAsString();
      }
      set 
      { 
        this[m_Name_ColumnName].Value = value;
      }
    }
    public string Password
    {
      get
      {
        return this[m_Password_ColumnName].ValueAsString();
      }
      set 
      {
        this[m_Password_ColumnName].Value = value;
      }
    }
    public string UISettings
    {
      get
      {
        return this[m_UISettings_ColumnName].ValueAsString();
      }
      set
      {
        this[m_UISettings_ColumnName].Value = value;
      }
    }

		public Profile Profile
		{
	    get 
	    {
	      if (m_profile == null)
		      m_profile = new Profile();

	      // Reads the profile only while the cached one is still new and ProfileID is positive.
	      if (m_profile.IsNew  && this[m_ProfileID_ColumnName].ValueAsInt32() > 0)
		      m_profile.Read(this[m_ProfileID_ColumnName].ValueAsInt32());

	      return m_profile;
	    }
	    set 
	    {
        if (value == null)
        {
          m_profile = new Profile();
          this[m_ProfileID_ColumnName].Value = DBNull.Value;
        }
        else
        {
          m_profile = value;
          this[m_ProfileID_ColumnName].Value = m_profile.ID;
        }
		  }
		}

		public Department DefaultDepartment
		{
	    get 
	    {
		    if (m_defaultDepartment == null)
		      m_defaultDepartment = new Department();

		    if (m_defaultDepartment.IsNew && this[m_DefaultDepartmentID_ColumnName].ValueAsInt32() > 0)
		      m_defaultDepartment.Read(this[m_DefaultDepartmentID_ColumnName].ValueAsInt32());

		    return m_defaultDepartment;
	    }
	    set 
	    {
        // Null clears DefaultDepartmentID and replaces the cache with an empty department.
        if (value == null)
        {
          m_defaultDepartment = new Department();
          this[m_DefaultDepartmentID_ColumnName].Value = DBNull.Value;
        }
        else
        {
          m_defaultDepartment = value;
          this[m_DefaultDepartmentID_ColumnName].Value = m_defaultDepartment.ID;
        }
      }
		}

		public string Remarks
		{
      get
      {
        return this[m_Remarks_ColumnName].ValueAsString();
      }
      set 
      { 
        this[m_Remarks_ColumnName].Value = value;
      }
		}

		public Bitmap Signature
		{
			get
			{
				try
				{
					// Turns the stored text back into bytes one character per byte with code page
					// 1252 and decodes them as an image. Any failure, including an empty column,
					// returns null.
					MemoryStream stream = new MemoryStream(ASCIIEncoding.GetEncoding(1252).GetBytes(this[m_Signature_ColumnName].ValueAsString()));
					Bitmap signature = new Bitmap(stream);
					// Mono's Bitmap decodes on first use: reading the size here makes an empty or
					// undecodable column throw, and so read as null.
					return signature.Width > 0 ? signature : null;
				}
				catch
				{
					return null;
				}
			}
			set
			{
				try
				{
					// Saves the image as PNG and maps its bytes to characters with code page 1252,
					// the reverse of the getter. A null value throws inside the try and is
					// ignored, leaving the stored signature unchanged.
					MemoryStream stream = new MemoryStream();
					value.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
					byte[] buffer = stream.GetBuffer();
					this[m_Signature_ColumnName].Value = ASCIIEncoding.GetEncoding(1252).GetString(buffer, 0, buffer.Length);
				}
				catch
				{
				}
			}
		}

    public string FilterData
    {
      get
      {
        return this[m_filterData].ValueAsString();
      }
      set
      {
        this[m_filterData].Value = value;
      }
    }

		public string WebPreferences
		{
			get
			{
				return this[m_WebPreferences_ColumnName].ValueAsString();
			}
			set 
			{
				this[m_WebPreferences_ColumnName].Value = value;
			}
		}

		public DateTime LastWebLogin
		{
			get
			{
				return this[m_LastWebLogin_ColumnName].ValueAsDate();
			}
			set
			{
				this[m_LastWebLogin_ColumnName].Value = value;
			}
		}

		public int? CurrentCompanyID
		{
			get
			{
				return _currentCompanyID;
			}
			set 
			{
				// Switching company, e.g. from 3 to 5, resets the current department to null.
				// Assigning the same company keeps it.
				if (value != _currentCompanyID)
					_currentDepartmentID = null;

				_currentCompanyID = value;
			}
		}

		public int? CurrentDepartmentID
		{
			get
			{
				return _currentDepartmentID;
			}
			set
			{
				_currentDepartmentID = value;
			}
		}

    public string Email
    {
      get
      {
        return this[m_Email_ColumnName].ValueAsString();
      }
      set 
      {
        this[m_Email_ColumnName].Value = value;
      }
    }

    public string SQLServerName
    {
      get
      {
        return this[m_SQLServerName_ColumnName].ValueAsString();
      }
      set 
      {
        this[m_SQLServerName_ColumnName].Value = value;
      }
    }

    public bool AllowManualWeightEntry
    {
      get
      {
        return this[m_AllowManualWeightEntry_ColumnName].ValueAsBoolean();
      }
      set 
      {
        this[m_AllowManualWeightEntry_ColumnName].Value = value;
      }
    }

    public bool AllowUserToFinishTickets
    {
      get
      {
        return this[m_AllowUserToFinishTickets_ColumnName].ValueAsBoolean();
      }
      set 
      {
        this[m_AllowUserToFinishTickets_ColumnName].Value = value;
      }
    }

    public bool AllowUserToViewFinishedTickets
    {
      get
      {
        return this[m_AllowUserToViewFinishedTickets_ColumnName].ValueAsBoolean();
      }
      set 
      {
        this[m_AllowUserToViewFinishedTickets_ColumnName].Value = value;
      }
    }

    public bool AllowUserToReprintChecks
    {
        get
        {
            return this[m_AllowUserToReprintChecks_ColumnName].ValueAsBoolean();
        }
        set
        {
            this[m_AllowUserToReprintChecks_ColumnName].Value = value;
        }
    }
		public bool AllowManualPriceAdjustments
		{
			get
			{
				return this[m_AllowManualPriceAdjustments_ColumnName].ValueAsBoolean();
			}
			set
			{
				this[m_AllowManualPriceAdjustments_ColumnName].Value = value;
			}
		}

		public bool SendPriceChangeNotification
		{
			get
			{
				return this[m_SendPriceChangeNotification_ColumnName].ValueAsBoolean();
			}
			set
			{
				this[m_SendPriceChangeNotification_ColumnName].Value = value;
			}
		}

		public string SSO
		{
			get
			{
				return this[m_SSO_ColumnName].ValueAsString();
			}
			set
			{
				this[m_SSO_ColumnName].Value = value;
			}
		}

    public override string ToString()
    {
      return (this.IsNew) ? string.Empty : this.ID.ToString() + " - " + this.Name;
    }

			/// <summary>
			/// Replaces the cached permissions without touching lastRefresh or the cache keys.
			/// GetPermissions returns the assigned collection until its keys change or the five
			/// minutes pass.
			/// </summary>
			public GenericCollection Permissions
			{
				set
				{
					this.permissions = value;
				}
			}
      /// <summary>
      /// Queries all modules of one department.
      /// </summary>
      public GenericCollection GetPermissions(int departamentID)
      {
        return GetPermissions(departamentID, null);
      }

      public GenericCollection GetPermissions(int? departamentID, string moduleName)
      {
        // Reloads when the cache is empty, the department or module changed, or five minutes have passed. A
        // null department never updates lastDepartmentID.
        if (permissions == null || lastDepartmentID != departamentID || lastModuleName != moduleName || DateTime.Now.Subtract(lastRefresh).TotalMinutes > 5)
        {
          // Reads from "QuickProfilePermissions" and filters on this user's ID.
          permissions = new GenericCollection("QuickProfilePermissions");
          // For user 7, department 12 and module "Sales" the criteria become: RecordDeleted=0 AND
          // UserID = 7 AND DepartmentID = 12 AND Name = 'Sales'.
          StringBuilder criteria = new StringBuilder("RecordDeleted=0 AND UserID = " + this.ID);
          if (departamentID != null)
              criteria.Append(" AND DepartmentID = " + departamentID.ToString());
          // Doubles single quotes so the name stays one SQL string literal, e.g. O'Neil becomes
          // 'O''Neil'.
          if (!string.IsNullOrEmpty(moduleName))
            criteria.Append(" AND Name = '" + moduleName.Replace("'", "''") + "'");
          permissions.Criteria = criteria.ToString();
          permissions.ReadCollection(true);
          lastRefresh = DateTime.Now;
          lastModuleName = moduleName;
          // An int compared with a null int? is always unequal, so a call with a null department
          // reloads every time.
          if (departamentID != null)
            lastDepartmentID = (int)departamentID;
        }
        return permissions;
      }

      /// <summary>
      /// Deletes the persmission record(s) associated to this User.
      /// </summary>
      /// <returns>Number of records removed</returns>
      public int	DeletePermissions()
      {
        // Deletes from "ProfilePermissions" by UserID and returns the count. The cached
        // permissions are not cleared.
        return DBAccess.DeleteRecords("ProfilePermissions", "UserID = " + ID.ToString());
      }

			/// <summary>
			/// Writes the record to the DB.
			/// </summary>
			public override bool	Write()
			{
				bool	bool_Value =  false;
				
				try
				{
					// Captured before base.Write so the check reflects whether the user was new
					// before saving.
					bool wasNew = IsNew;
					bool_Value = base.Write();

					if (wasNew)
					{
                        // Marked dirty so the setting is written even though nothing in it
                        // changed.
                        AppSetting setting = DBAccess.GetAppSetting("SaveUI", 0, null, null, this);
                        setting.IsDirty = true;

						setting.Write();
					}
				}
				catch(Exception err)
				{
					// No transaction is opened here, so the user row stays saved if the setting
					// write throws.
					throw err;
				}
				
				return bool_Value;
			}

			/// <summary>
			/// Selects undeleted companies that own an undeleted department in which the user has
			/// an undeleted permission with Permission &gt; 0 and a non-null department.
			/// </summary>
			public static GenericCollection GetCompanies(int userID)
			{
				GenericCollection companies = new GenericCollection("Companies");
				
				companies.Criteria = " (RecordDeleted = 0) AND Companies.ID IN " +
					" (SELECT DISTINCT Departments.CompanyID FROM Departments WHERE Departments.RecordDeleted = 0 AND " +
					"(Departments.ID IN (SELECT DISTINCT ProfilePermissions.DepartmentID FROM ProfilePermissions WHERE "  +
            " ((ProfilePermissions.RecordDeleted = 0) AND (ProfilePermissions.DepartmentID IS NOT NULL) AND (ProfilePermissions.Permission > 0) AND (ProfilePermissions.UserID = "
          + userID.ToString()+ "))) ) )";

				companies.ReadCollection();
				// Callers get null rather than an empty collection.
				if (companies.Count == 0)
					companies = null;

				return companies;
			}

			/// <summary>
			/// Same permission filter as GetCompanies, limited to one company's departments;
			/// returns null when none match.
			/// </summary>
			public static GenericCollection GetDepartments(int userID, int companyID)
			{
				GenericCollection departments = new GenericCollection("Departments");
				departments.Criteria = " (RecordDeleted = 0) AND (Departments.CompanyID = " + companyID.ToString() + ") AND "
				+ "(Departments.ID IN (SELECT DISTINCT DepartmentID FROM ProfilePermissions WHERE "
        + " ((ProfilePermissions.RecordDeleted = 0) AND (ProfilePermissions.DepartmentID IS NOT NULL) AND (ProfilePermissions.Permission > 0) AND (ProfilePermissions.UserID = " + userID.ToString() + "))) )";
				departments.ReadCollection();
				if (departments.Count == 0)
					departments = null;

				return departments;
			}

      public bool ValidOnServer()
      {
        try
        {
          if (String.IsNullOrEmpty(this.SQLServerName))
            return true;
          string dbServerName = Engine.ExtecuteSQLReturnResult("SELECT @@SERVERNAME");
          return dbServerName.Trim().ToLower() == this.SQLServerName.Trim().ToLower();
        }
        catch
        {
          return true;
        }
      }
  }
}
