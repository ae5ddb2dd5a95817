/*
 * Represents one row of the "TransportRouteDetails" table, where route, client, product and
 * external order are held as ID columns and surfaced as objects loaded on first access. Order,
 * OrderLine and Ordered are plain column values. Each reference setter keeps its cached object and
 * its ID column in step. Write saves the client and route objects, if either has been accessed,
 * inside one transaction before saving this row, so their current IDs are copied into this row
 * first. Product and external order objects are not written by Write.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	/// <summary>
	/// Defines the TransportRouteDetail BusinessObject.
	/// </summary>
	public class TransportRouteDetail : PersistentObject
	{
		// DataTable's name
		private const string m_TableName = "TransportRouteDetails";

		// Column names
		private const string m_TransportRouteID_ColumnName = "TransportRouteID";
		private const string m_ClientID_ColumnName = "ClientID";
		private const string m_ProductID_ColumnName = "ProductID";
		private const string m_Order_ColumnName = "RouteOrder";
    private const string m_Ordered_ColumnName = "Ordered";
    private const string m_OrderLine_ColumnName = "RouteOrderLine";
    private const string m_ExternalOrderID_ColumnName = "ExternalOrderID";
    
    private TransportRoute m_TransportRoute;
    private Client m_Client;
    private Product m_Product;
    private ExternalOrder m_ExternalOrder;
    
    public TransportRouteDetail() : base(m_TableName)
    {}
    
    public TransportRoute TransportRoute
    {
      get
      { 
        // The first access creates an empty object. It is read from the database only while it is
        // still new and the ID column holds a positive value. Once it is no longer new, later gets
        // return it as is, so changing the ID column afterwards does not reload it.
        if (m_TransportRoute == null)
          m_TransportRoute = new TransportRoute();
        if (m_TransportRoute.IsNew && (this[m_TransportRouteID_ColumnName].ValueAsInt32() > 0))
        {
          m_TransportRoute.Read(this[m_TransportRouteID_ColumnName].ValueAsInt32());
        }
        return m_TransportRoute;
      }
      set 
      {
        // Assigning null clears the ID column to DBNull and swaps in an empty object, so the
        // getter has no ID to load from.
        if (value == null)
        {
          m_TransportRoute = new TransportRoute();
          this[m_TransportRouteID_ColumnName].Value = DBNull.Value;
        }
        else
        {
          m_TransportRoute = value;  
          // Copies the ID the object has at assignment time; Write copies it again after saving
          // the route.
          this[m_TransportRouteID_ColumnName].Value = m_TransportRoute.ID;
        }
      }
    }

    public int Order
    {
      get
      {
        return this[m_Order_ColumnName].ValueAsInt32();
      }
      set
      { 
        this[m_Order_ColumnName].Value = value;
      }
    }
    
    public int OrderLine
    {
      get
      {
        return this[m_OrderLine_ColumnName].ValueAsInt32();
      }
      set
      {
        this[m_OrderLine_ColumnName].Value = value;
      }
    }

    public Client Client
    {
      get
      { 
        // Same lazy-load rule as TransportRoute. For example, with ClientID 42 the first get reads
        // client 42 into the cached object.
        if (m_Client == null)
          m_Client = new Client();
        if (m_Client.IsNew && (this[m_ClientID_ColumnName].ValueAsInt32() > 0))
        {
          m_Client.Read(this[m_ClientID_ColumnName].ValueAsInt32());
        }
        return m_Client;
      }
      set 
      {
        if (value == null)
        {
          m_Client = new Client();
          this[m_ClientID_ColumnName].Value = DBNull.Value;
        }
        else
        {
          m_Client = value;  
          this[m_ClientID_ColumnName].Value = m_Client.ID;
        }
      }
    }

    public Product Product
    {
      get
      { 
        if (m_Product == null)
          m_Product = new Product();
        if (m_Product.IsNew && (this[m_ProductID_ColumnName].ValueAsInt32() > 0))
        {
          m_Product.Read(this[m_ProductID_ColumnName].ValueAsInt32());
        }
        return m_Product;
      }
      set 
      {
        if (value == null)
        {
          m_Product = new Product();
          this[m_ProductID_ColumnName].Value = DBNull.Value;
        }
        else
        {
          m_Product = value;  
          this[m_ProductID_ColumnName].Value = m_Product.ID;
        }
      }
    }
    public decimal Ordered
    {
      get
      {
        return this[m_Ordered_ColumnName].ValueAsDecimal();
      }
      set
      {
        this[m_Ordered_ColumnName].Value = value;
      }
    }

		public ExternalOrder ExternalOrder
		{
			get
			{ 
				// Same lazy-load rule as the other references, keyed on ExternalOrderID.
				if (m_ExternalOrder == null)
					m_ExternalOrder = new ExternalOrder();
				if (m_ExternalOrder.IsNew && (this[m_ExternalOrderID_ColumnName].ValueAsInt32() > 0))
				{
					m_ExternalOrder.Read(this[m_ExternalOrderID_ColumnName].ValueAsInt32());
				}
				return m_ExternalOrder;
			}
			set 
			{
				if (value == null)
				{
					m_ExternalOrder = new ExternalOrder();
					this[m_ExternalOrderID_ColumnName].Value = DBNull.Value;
				}
				else
				{
					m_ExternalOrder = value;  
					this[m_ExternalOrderID_ColumnName].Value = m_ExternalOrder.ID;
				}
			}
		}


		/// <summary>
		/// Runs the related writes and the base write in one transaction. A step that returns false
		/// only clears the result; the transaction still commits. Only an exception rolls
		/// everything back.
		/// </summary>
		public override bool   Write()
    {
      bool success = true;
      
      try
      {
        Engine.BeginTransaction();

        // m_Client is non-null only once the Client getter or setter has been used, so an
        // untouched client is not written.
        if (m_Client != null)
        {
          success &= Client.Write();
          // Copies the ID back after the client's write so this row stores it. The check skips
          // rows whose client was cleared to DBNull.
          if (this[m_ClientID_ColumnName].Value != DBNull.Value)
            this[m_ClientID_ColumnName].Value = m_Client.ID;
        }
        if (m_TransportRoute != null)
        {
          success &= TransportRoute.Write();
          if (this[m_TransportRouteID_ColumnName].Value != DBNull.Value)
            this[m_TransportRouteID_ColumnName].Value = m_TransportRoute.ID;
        }
        // Runs after the related writes so the foreign key columns saved here hold their final
        // IDs.
        success &= base.Write();

        Engine.CommitTransaction();
      }
      catch(Exception err)
      {
        Engine.RollbackTransaction();
        throw err;
      }

	    return success;
	  }

	  public override string ToString()
	  {
      // A new row gives an empty string; otherwise the result is the order and client name, e.g.
      // "3 - " followed by the name. Reading Client may load it from the database.
      return (this.IsNew) ? string.Empty : 
				this.Order.ToString() + " - " + this.Client.Name;
    }
	}
}
