/*
 * Maps one row of the CreditLimits table to a business object whose properties read and write
 * their columns through the PersistentObject indexer. The owning company is cached in the same way
 * as the related objects of ClientGroup. It is created empty on first access, loaded from
 * CompanyID while the cached copy is new and that id is positive, and kept in step with the column
 * by the setter. The class has no Write override of its own, and ClientGroup.Write calls it inside
 * the group's transaction when a credit limit has been loaded.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
  public class CreditLimit : PersistentObject
  {
    #region Constructors
    public CreditLimit()
      : base(m_TableName)
    {
    }
    #endregion

    #region Columns
    private const string m_TableName = "CreditLimits";
    private const string m_RefNo_ColumnName = "RefNo";
    private const string m_Name_ColumnName = "Name";
    private const string m_CompanyID_ColumnName = "CompanyID";
    private const string m_Limit_ColumnName = "Limit";
    private const string m_Reaction_ColumnName = "Reaction";
    private const string m_Remarks_ColumnName = "Remarks";
    private const string m_SupervisorWarnPercent_ColumnName = "SupervisorWarnPercent";
    private const string m_SupervisorWarnRepeat_ColumnName = "SupervisorWarnRepeat";
    
    /// <summary>
    /// Null until Company is first read or set.
    /// </summary>
    private Company  m_Company;
    #endregion
    #region Properties
    public int RefNo
    {
      get 
      {
        if(IsNew)
        {
          // Same rule as ClientGroup.RefNo. Reading the number on a new record fetches the next
          // value for the current company and leaves IsDirty as it was, so the fetch alone never
          // counts as an edit.
          bool wasDirty = IsDirty;
          this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
          IsDirty = wasDirty;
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
    
    public Company Company
    {
      get 
      {
        if(m_Company == null)
          m_Company = new Company();
        // A CompanyID of zero or below leaves the empty Company in place, so callers always
        // receive an object.
        if(m_Company.IsNew && this[m_CompanyID_ColumnName].ValueAsInt32() > 0)
        {
          m_Company.Read(this[m_CompanyID_ColumnName].ValueAsInt32());
        }
        return m_Company;
      }
      set
      {
        if(value == null)
        {
          // Setting null clears CompanyID to DBNull and caches a new empty Company, so the old
          // company is not reloaded.
          m_Company = new Company();
          this[m_CompanyID_ColumnName].Value = DBNull.Value;
        }
        else
        {
          m_Company = value;
          this[m_CompanyID_ColumnName].Value = m_Company.ID;
        }
      }
    }

    public decimal Limit
    {
      // The stored limit comes back as a decimal, so monetary values keep their exact fractional
      // digits.
      get { return this[m_Limit_ColumnName].ValueAsDecimal(); }
      set { this[m_Limit_ColumnName].Value = value; }
    }
    
    public int Reaction
    {
      get { return this[m_Reaction_ColumnName].ValueAsInt32(); }
      set { this[m_Reaction_ColumnName].Value = value; }
    }

    public string Remarks
    {
      get { return this[m_Remarks_ColumnName].ValueAsString(); }
      set { this[m_Remarks_ColumnName].Value = value; }
    }

    public decimal SupervisorWarnPercent
    {
      get { return this[m_SupervisorWarnPercent_ColumnName].ValueAsDecimal(); }
      set { this[m_SupervisorWarnPercent_ColumnName].Value = value; }
    }

    public int SupervisorWarnRepeat
    {
      get { return this[m_SupervisorWarnRepeat_ColumnName].ValueAsInt32(); }
      set { this[m_SupervisorWarnRepeat_ColumnName].Value = value; }
    }
    #endregion

    public override string ToString()
    {
      // Returns an empty string while the record is new, so formatting it never triggers the RefNo
      // getter and its GetNextRefNo call.
      return IsNew ? String.Empty : RefNo + " - " + Name;
    }
  }
}
