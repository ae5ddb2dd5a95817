/*
 * Stores one named application setting as a row of the AppSettings table, scoped by an optional
 * company, department, user and machine. Both constructors fill the scope and the name, turn the
 * default into a string and then clear IsDirty, so a new setting starts unmarked. Company,
 * Department and User each pair an ID column with a cached object that is read by ID on first
 * access. Value and ValueEx are separate text columns, and the cash register code reads its key
 * material from ValueEx.
 */
using System;

using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects{
  public class AppSetting:PersistentObject {
    #region Constructors
    const string m_TableName="AppSettings";
    const string m_Name_ColumnName = "Name";
    const string m_Value_ColumnName = "Value";
    const string m_Type_ColumnName = "Type";
    const string m_CompanyID_ColumnName = "CompanyID";
    const string m_DepartmentID_ColumnName = "DepartmentID";
    const string m_UserID_ColumnName = "UserID";
    const string m_MachineID_ColumnName = "MachineID";
    const string m_Remarks_ColumnName = "Remarks";
    const string m_ValueEx_ColumnName = "ValueEx";
    public AppSetting()
      : base(m_TableName) {
    }
    /// <summary>
    /// Scope goes through the property setters, so a null company, department or user writes DBNull
    /// into its ID column. A null machine is ignored by the MachineID setter and leaves that column
    /// as it was.
    /// </summary>
    public AppSetting(string settingName,object defaultValue,Company company,Department department,User user,string machine)
      : this() {
      Company = company;
      Department = department;
      User = user;
      MachineID= machine;
      Name = settingName;
      // A null default becomes an empty string; any other value is stored as its ToString text, so
      // 5 becomes "5".
      Value = defaultValue==null?string.Empty:defaultValue.ToString();
      // Runs last so the assignments above do not leave the new setting marked as changed.
      IsDirty = false;
    }
    /// <summary>
    /// Sets only the scope values actually given: a null ID, or a null or empty machine, leaves its
    /// column untouched rather than writing DBNull. No related object is loaded or cached here.
    /// </summary>
    public AppSetting(string settingName, object defaultValue, int? companyID, int? departmentID, int? userID, string machine)
      : this() {
      if (companyID!=null)
        this[m_CompanyID_ColumnName].Value = companyID;
      if (departmentID!=null)
        this[m_DepartmentID_ColumnName].Value = departmentID;
      if (userID!=null)
        this[m_UserID_ColumnName].Value = userID;
      if (!string.IsNullOrEmpty(machine))
        this[m_MachineID_ColumnName].Value = machine;
      Name = settingName;
      Value = defaultValue==null?string.Empty:defaultValue.ToString();
      IsDirty = false;
    }
    #endregion
    #region Properties
    private Company m_company;
    private Department m_Department;
    private User m_user;

    public string Name  {
      get  { return this[m_Name_ColumnName].ValueAsString(); }
      set  { this[m_Name_ColumnName].Value = value; }
    }
    public string Value  {
      get  { return this[m_Value_ColumnName].ValueAsString(); }
      set  { this[m_Value_ColumnName].Value = value; }
    }
    public string ValueEx {
      get { return this[m_ValueEx_ColumnName].ValueAsString(); }
      set { this[m_ValueEx_ColumnName].Value = value; }
    }
    public string Type  {
      get  { return this[m_Type_ColumnName].ValueAsString(); }
      set  { this[m_Type_ColumnName].Value = value; }
    }
    /// <summary>
    /// Creates an empty Company on first use and reads it by the stored ID only while the cached
    /// object is still new and the ID is above zero. Once it is loaded, writing the CompanyID
    /// column directly does not reload it. Department and User follow the same rule.
    /// </summary>
    public Company Company {
      get {
        if (m_company==null)
          m_company = new Company();
        if (m_company.IsNew&&this[m_CompanyID_ColumnName].ValueAsInt32()>0)
          m_company.Read(this[m_CompanyID_ColumnName].ValueAsInt32());
        return m_company;
      }
      // Null clears the link by caching an empty object and writing DBNull. Otherwise the object's
      // ID at this moment is copied into the column, and a later change to that object's ID is
      // not.
      set {
        if (value==null) {
          this.m_company=new Company();
          this[m_CompanyID_ColumnName].Value=DBNull.Value;
        }
        else {
          this.m_company=value;
          this[m_CompanyID_ColumnName].Value=m_company.ID;
        }
      }
    }
    public Department Department {
      get {
        if (m_Department==null)
          m_Department = new Department();
        if (m_Department.IsNew&&this[m_DepartmentID_ColumnName].ValueAsInt32()>0)
          m_Department.Read(this[m_DepartmentID_ColumnName].ValueAsInt32());
        return m_Department;
      }
      set {
        if (value==null) {
          this.m_Department=new Department();
          this[m_DepartmentID_ColumnName].Value=DBNull.Value;
        }
        else {
          this.m_Department=value;
          this[m_DepartmentID_ColumnName].Value=m_Department.ID;
        }
      }
    }
    public User User {
      get {
        if (m_user==null)
          m_user = new User();
        if (m_user.IsNew&&this[m_UserID_ColumnName].ValueAsInt32()>0)
          m_user.Read(this[m_UserID_ColumnName].ValueAsInt32());
        return m_user;
      }
      set {
        if (value==null) {
          this.m_user=new User();
          this[m_UserID_ColumnName].Value=DBNull.Value;
        }
        else {
          this.m_user=value;
          this[m_UserID_ColumnName].Value=m_user.ID;
        }
      }
    }
    public string MachineID {
      get { return this[m_MachineID_ColumnName].ValueAsString(); }
      // Null is ignored, so the column keeps its earlier value; an empty string is stored as
      // given.
      set { 
        if(value!=null) this[m_MachineID_ColumnName].Value = value; }
    }
    public string Remarks {
      get { return this[m_Remarks_ColumnName].ValueAsString(); }
      set { this[m_Remarks_ColumnName].Value = value; }
    }
    #endregion
  }
}
