/*
 * Maps one row of the BatchPayment table to typed properties, each reading or writing a single
 * column through the base indexer. Related records are kept only as raw IDs, with no cached
 * objects. Write wraps the base save in a database transaction, so the row is committed or rolled
 * back as one step.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects{
  public class BatchPayment:PersistentObject {
    private const string m_TableName = "BatchPayment";
    private const string m_RecordCreated = "RecordCreated";
    private const string m_RecordEdited = "RecordEdited";
    private const string m_RecordDeleted = "RecordDeleted";
    private const string m_UserID = "UserID";
    private const string m_ClientID = "ClientID";
    private const string m_PaymentType = "PaymentType";
    private const string m_PaymentAmount = "PaymentAmount";
    private const string m_CheckNumber = "CheckNumber";
    private const string m_SignaturePath = "SignaturePath";
    private const string m_Remarks = "Remarks";
    private const string m_DepartmentID = "DepartmentID";
    private const string m_CompanyID = "CompanyID";
    private const string m_RefNo = "RefNo";
    /// <summary>
    /// Clears IsDirty so a new, untouched instance is not treated as edited.
    /// </summary>
    public BatchPayment() : base(m_TableName){
      IsDirty = false;
    }

    public int CompanyID {
      get { return this[m_CompanyID].ValueAsInt32(); }
      set { this[m_CompanyID].Value = value; }
    }

    public int DepartmentID {
      get { return this[m_DepartmentID].ValueAsInt32(); }
      set { this[m_DepartmentID].Value = value; }
    }

    public string Remarks {
      get { return this[m_Remarks].ValueAsString(); }
      set { this[m_Remarks].Value = value; }
    }

    public string SignaturePath {
      get { return this[m_SignaturePath].ValueAsString(); }
      set { this[m_SignaturePath].Value = value; }
    }

    public int CheckNumber {
      get { return this[m_CheckNumber].ValueAsInt32(); }
      set { this[m_CheckNumber].Value = value; }
    }

    public decimal PaymentAmount {
      get { return this[m_PaymentAmount].ValueAsDecimal(); }
      set { this[m_PaymentAmount].Value = value; }
    }

    public int PaymentType {
      get { return this[m_PaymentType].ValueAsInt32(); }
      set { this[m_PaymentType].Value = value; }
    }

    public int ClientID {
      get { return this[m_ClientID].ValueAsInt32(); }
      set { this[m_ClientID].Value = value; }
    }

    public bool RecordDeleted {
      get { return this[m_RecordDeleted].ValueAsBoolean(); }
      set { this[m_RecordDeleted].Value = value; }
    }

    public DateTime RecordEdited {
      get { return this[m_RecordEdited].ValueAsDate(); }
      set { this[m_RecordEdited].Value = value; }
    }

    public DateTime RecordCreated {
      get { return this[m_RecordCreated].ValueAsDate(); }
      set { this[m_RecordCreated].Value = value; }
    }

    public int UserID {
      get { return this[m_UserID].ValueAsInt32(); }
      set { this[m_UserID].Value = value; }
    }

    /// <summary>
    /// Nothing in this class assigns RefNo, so callers set it before Write if it is needed.
    /// </summary>
    public int RefNo {
      get { return this[m_RefNo].ValueAsInt32(); }
      set { this[m_RefNo].Value = value; }
    }

    /// <summary>
    /// Commits even when base.Write returns false, and passes that false back to the caller. Only
    /// an exception triggers the rollback, after which the exception is rethrown.
    /// </summary>
    public override bool Write(){
      bool returnValue = true;
      try{
        Engine.BeginTransaction();
        returnValue &= base.Write();
        Engine.CommitTransaction();
      }
      catch (Exception ex){
        Engine.RollbackTransaction();
        throw ex;
      }
      return returnValue;
    }
  }
}
