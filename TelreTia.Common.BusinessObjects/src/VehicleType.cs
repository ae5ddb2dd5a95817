using System.Windows.Forms;
using TelreTia.Common;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	/// <summary>
	/// Defines the VehicleType BusinessObject.
	/// </summary>
	public class VehicleType : PersistentObject
	{
		// DataTable's name
		private const string m_TableName = "VehicleTypes";

		// Column names

    private const string m_RefNo_ColumnName = "RefNo";
    private const string m_Name_ColumnName = "Name";
    private const string m_Remarks_ColumnName = "Remarks";
    
    public VehicleType() : base(m_TableName)
    {}
    
    /// <summary>
    /// A new record without a RefNo gets the next RefNo the first time it is read; IsDirty is restored
    /// so that reading alone does not count as an edit.
    /// </summary>
    public int RefNo
    {
      get
      {
        if (this.IsNew && (this[m_RefNo_ColumnName].Value == null || this[m_RefNo_ColumnName].Value is System.DBNull || this[m_RefNo_ColumnName].ValueAsInt32() == 0))
        {
          bool wasDirty = this.IsDirty;
          this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, null);
          this.IsDirty = wasDirty;
        }
        
        return this[m_RefNo_ColumnName].ValueAsInt32();
      }
      set
      { 
        this[m_RefNo_ColumnName].Value = value;
      }
    }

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

    /// <summary>
    /// New records show empty; otherwise "RefNo - Name", e.g. "12 - Truck".
    /// </summary>
    public override string ToString()
    {
      return (this.IsNew) ? string.Empty : this.RefNo.ToString() + " - " + this.Name;
    }
  }
}
