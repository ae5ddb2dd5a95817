/*
 * Represents one row of "TransportZonesVehicleTypes", linking a transport zone to a vehicle type
 * with a unit price. The zone and vehicle type are held as ID columns and loaded as objects on
 * first access. Their setters keep the cached object and the ID column in step, with null clearing
 * the column to DBNull. No Write override is present, so saving is left to the base class.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	/// <summary>
	/// Defines the TransportZoneVehicleType BusinessObject.
	/// </summary>
	public class TransportZoneVehicleType : PersistentObject
	{
		// DataTable's name
		private const string m_TableName = "TransportZonesVehicleTypes";

		// Column names
		private const string m_TransportZoneID_ColumnName = "TransportZoneID";
    private const string m_VehicleTypeID_ColumnName = "VehicleTypeID";
    private const string m_UnitPrice_ColumnName = "UnitPrice";
    
    
    private TransportZone m_TransportZone;
    private VehicleType m_VehicleType;
    
    public TransportZoneVehicleType() : base(m_TableName)
    {}
    
    public TransportZone TransportZone
    {
      get
      { 
        // Lazily creates the zone and reads it only while it is still new and TransportZoneID is
        // positive.
        if (m_TransportZone == null)
          m_TransportZone = new TransportZone();
        if (m_TransportZone.IsNew && (this[m_TransportZoneID_ColumnName].ValueAsInt32() > 0))
        {
          m_TransportZone.Read(this[m_TransportZoneID_ColumnName].ValueAsInt32());
        }
        return m_TransportZone;
      }
      set 
      {
        // Null clears the ID column and replaces the cache with an empty zone, so no stale zone
        // remains.
        if (value == null)
        {
          m_TransportZone = new TransportZone();
          this[m_TransportZoneID_ColumnName].Value = DBNull.Value;
        }
        else
        {
          m_TransportZone = value;  
          this[m_TransportZoneID_ColumnName].Value = m_TransportZone.ID;
        }
      }
    }

    public VehicleType VehicleType
    {
      get
      { 
        // Same lazy-load rule as TransportZone, keyed on VehicleTypeID.
        if (m_VehicleType == null)
          m_VehicleType = new VehicleType();
        if (m_VehicleType.IsNew && (this[m_VehicleTypeID_ColumnName].ValueAsInt32() > 0))
        {
          m_VehicleType.Read(this[m_VehicleTypeID_ColumnName].ValueAsInt32());
        }
        return m_VehicleType;
      }
      set 
      {
        if (value == null)
        {
          m_VehicleType = new VehicleType();
          this[m_VehicleTypeID_ColumnName].Value = DBNull.Value;
        }
        else
        {
          m_VehicleType = value;  
          this[m_VehicleTypeID_ColumnName].Value = m_VehicleType.ID;
        }
      }
    }

		/// <summary>
		/// Stored as a decimal in the UnitPrice column with no range check.
		/// </summary>
		public decimal UnitPrice
		{
			get
			{
				return this[m_UnitPrice_ColumnName].ValueAsDecimal();
			}
			set 
			{
				this[m_UnitPrice_ColumnName].Value = value;
			}
		}


	}
}
