/*
 * Maps one row of the ClientGroups table to a business object, exposing its columns as typed
 * properties over the PersistentObject column indexer. The related price list, company, credit
 * limit and product limit are cached objects. Each is created empty on first access and loaded
 * from its stored id column while the cached copy is still new, and each setter keeps that id
 * column in step with the cache. Write saves the cached credit limit and price list and then the
 * group row itself inside one engine transaction, so an exception in any step rolls all of them
 * back.
 */
using System;
using System.Drawing;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
  public class ClientGroup : PersistentObject
  {
    #region Constructors
    public ClientGroup()
      : base(m_TableName)
    {
    }
    #endregion

    #region Columns
    private const string m_TableName = "ClientGroups";
    private const string m_RefNo_ColumnName = "RefNo";
    private const string m_Name_ColumnName = "Name";
    private const string m_CompanyID_ColumnName = "CompanyID";
    private const string m_Remarks_ColumnName = "Remarks";
    private const string m_PriceListId_ColumnName = "PriceListId";
    private const string m_AutoEnable_ColumnName = "AutoEnable";
    private const string m_Flag1_ColumnName = "Flag1";
    private const string m_RGB_ColumnName = "RGB";
    private const string m_CreditLimitId_ColumnName = "CreditLimitId";
    private const string m_TermsOfPayment_ColumnName    ="TermsOfPayment";  
    private const string m_ProductLimitId_ColumnName = "ProductLimitId";
    
    /// <summary>
    /// Cached related objects stay null until their property is first read or set, and Write saves
    /// a related object only when its field is non-null.
    /// </summary>
    private CreditLimit     m_CreditLimit;
    private ProductLimit    m_ProductLimit;
    private PriceList       m_PriceList;
    private Company         m_Company;
    #endregion

    #region Properties
    public int RefNo
    {
      get 
      {
        if(IsNew && this[m_RefNo_ColumnName].ValueAsInt32() <= 0)
        {
          // Reading RefNo on a new group with no number yet draws the next number for the current
          // company and stores it in the row. IsDirty is then restored so that merely reading the number does not mark
          // the group as changed.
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

    public string Remarks
    {
      get { return this[m_Remarks_ColumnName].ValueAsString(); }
      set { this[m_Remarks_ColumnName].Value = value; }
    }

    public PriceList PriceList
    {
      get 
      {
        // The getter never returns null: with a stored id of zero or below, callers get an empty
        // PriceList that has not been read.
        if(m_PriceList == null)
          m_PriceList = new PriceList();
        if(m_PriceList.IsNew && this[m_PriceListId_ColumnName].ValueAsInt32() > 0)
        {
          m_PriceList.Read(this[m_PriceListId_ColumnName].ValueAsInt32());
        }
        return m_PriceList;
      }
      set
      {
        // Null clears the link by setting the column to DBNull and caching a fresh empty object,
        // so the getter does not load the old record again.
        if(value == null)
        {
          m_PriceList = new PriceList();
          this[m_PriceListId_ColumnName].Value = DBNull.Value;
        }
        else
        {
          m_PriceList = value;
          // The id is copied at assignment time. A price list that is still new has no id yet, so
          // the column keeps whatever ID it reported then until Write saves the price list.
          this[m_PriceListId_ColumnName].Value = m_PriceList.ID;
        }
      }
    }

    public bool AutoEnable
    {
      get { return this[m_AutoEnable_ColumnName].ValueAsBoolean(); }
      set { this[m_AutoEnable_ColumnName].Value = value; }
    }

    public bool Flag1
    {
      get { return this[m_Flag1_ColumnName].ValueAsBoolean(); }
      set { this[m_Flag1_ColumnName].Value = value; }
    }

    public Color RGB
    {
      // The full ARGB value round-trips through one int column, alpha included, so a stored 0
      // comes back as fully transparent black.
      get { return Color.FromArgb(this[m_RGB_ColumnName].ValueAsInt32()); }
      set { this[m_RGB_ColumnName].Value = value.ToArgb(); }
    }

    public Company Company
    {
      get 
      {
        if(m_Company == null)
          m_Company = new Company();
        // Same lazy pattern as PriceList: the company is read only while the cached copy reports
        // IsNew and CompanyID is positive.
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
          m_Company = new Company();
          this[m_CompanyID_ColumnName].Value = DBNull.Value;
        }
        else
        {
          m_Company = value;
          // Write does not save the company, so the column takes the ID this object has at the
          // moment of assignment.
          this[m_CompanyID_ColumnName].Value = m_Company.ID;
        }
      }
    }

    public CreditLimit CreditLimit
    {
      get 
      {
        if(m_CreditLimit == null)
          m_CreditLimit = new CreditLimit();
        // A credit limit loaded here becomes non-null in the cache, so a later Write will save it
        // along with the group.
        if(m_CreditLimit.IsNew && this[m_CreditLimitId_ColumnName].ValueAsInt32() > 0)
        {
          m_CreditLimit.Read(this[m_CreditLimitId_ColumnName].ValueAsInt32());
        }
        return m_CreditLimit;
      }
      set
      {
        if(value == null)
        {
          m_CreditLimit = new CreditLimit();
          this[m_CreditLimitId_ColumnName].Value = DBNull.Value;
        }
        else
        {
          m_CreditLimit = value;
          this[m_CreditLimitId_ColumnName].Value = m_CreditLimit.ID;
        }
      }
    }

    public ProductLimit ProductLimit
    {
      get 
      {
        if(m_ProductLimit == null)
          m_ProductLimit = new ProductLimit();
        // Loaded the same way as the others, but Write never saves the product limit, so changes
        // to it need their own save.
        if(m_ProductLimit.IsNew && this[m_ProductLimitId_ColumnName].ValueAsInt32() > 0)
        {
          m_ProductLimit.Read(this[m_ProductLimitId_ColumnName].ValueAsInt32());
        }
        return m_ProductLimit;
      }
      set
      {
        if(value == null)
        {
          m_ProductLimit = new ProductLimit();
          this[m_ProductLimitId_ColumnName].Value = DBNull.Value;
        }
        else
        {
          m_ProductLimit = value;
          this[m_ProductLimitId_ColumnName].Value = m_ProductLimit.ID;
        }
      }
    }  
  
    public int TermsOfPayment
    {
      get { return this[m_TermsOfPayment_ColumnName].ValueAsInt32(); }
      set { this[m_TermsOfPayment_ColumnName].Value = value; }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Child records are written before the group so their IDs exist before the group row stores
    /// them. The result is true only if every write reports true.
    /// </summary>
    public override bool Write()
    {
      bool ret = true;
      try
      {
        Engine.BeginTransaction();
        if(m_CreditLimit != null)
        {
          // Goes through the property, so a cached credit limit that is still new is read first
          // when the column holds a positive id.
          ret &= CreditLimit.Write();
          // The saved ID is copied back only when the column already holds a value. A link cleared
          // to DBNull stays cleared even though the object was written.
          if(this[m_CreditLimitId_ColumnName].Value != null && !Convert.IsDBNull(this[m_CreditLimitId_ColumnName].Value))
            this[m_CreditLimitId_ColumnName].Value = m_CreditLimit.ID;
        }

        if(m_PriceList != null)
        {
          ret &= PriceList.Write();
          if(this[m_PriceListId_ColumnName].Value != null && !Convert.IsDBNull(this[m_PriceListId_ColumnName].Value))
            this[m_PriceListId_ColumnName].Value = m_PriceList.ID;
        }
        
        // A false from a child write does not stop the later writes or the commit; it only makes
        // Write return false.
        ret &= base.Write();
        Engine.CommitTransaction();
      }
      catch(Exception ex)
      {
        // Undoes every write made since BeginTransaction, including the child records, before the
        // exception is raised again.
        Engine.RollbackTransaction();
        throw ex;
      }
      return ret;
    }
    #endregion

    public override string ToString()
    {
      // A new group returns an empty string without reading RefNo, because that getter would draw
      // the next number from the database.
      return IsNew ? String.Empty : RefNo + " - " + Name;
    }
  }
}
