/*
 * Loads and holds OrderMedia objects for the OrderLineMedia table, reading either over a direct
 * SQL connection or through a web service when a service address is configured. ReadCollection
 * first selects the matching IDs using Criteria, then has each OrderMedia read itself by ID before
 * adding it. ReadByOrderLine sets Criteria and then calls ReadCollection. AddMedia and RemoveMedia
 * key elements as "k" plus the ID, or plus a negative FakeID while the ID is still 0, so both
 * methods must build the same key for an item.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	/// <summary>
	/// Summary description for OrderMedias.
	/// </summary>
	public class OrderMedias:PersistentCollection
	{
		private const string m_TableName = "OrderLineMedia";
		/// <summary>
		/// Counter for temporary keys of unsaved items: the first new item gets -999998, the next
		/// -999997, and so on.
		/// </summary>
		private int m_NewKeyID = -999999;

        /// <summary>
		/// Constructor initializing base table name to m_TableName value
		/// </summary>
		public OrderMedias():base(m_TableName)
		{
			//sets the Criteria to an empty string
			Criteria = string.Empty;
		}
	
		/// <summary>
		/// Method that does the polymorphic job of the collection:it will fill in the
		/// collection with brand new object fetched from database or Web Service
		/// </summary>
        public override void ReadCollection()
        {
            try
            {
                //sets the SQL query

                string whereClause = (Criteria.Length == 0) ? string.Empty : " WHERE " + Criteria;

                // When Criteria is empty, no WHERE clause is added and every ID in the table is
                // selected; the ORDER BY makes the collection follow ascending ID order.
                string strSql = "SELECT ID FROM " + m_TableName + whereClause + " ORDER BY ID";
                var customerDT = new System.Data.DataTable();

                //checks if Mediator is configured to work in DB (no webservice URL defined)
                if (string.IsNullOrEmpty(Engine.WebServiceAddrress))
                {
                    //in case we work on DB engine fills table by executing the command
                    var da = new System.Data.SqlClient.SqlDataAdapter();
                    da.SelectCommand = new System.Data.SqlClient.SqlCommand(strSql, Engine.DBConnection);

                    //if the Engine is found to manage an active transaction we'll enroll this command under the transaction
                    if (Engine.TransactionInProgress) da.SelectCommand.Transaction = Engine.Transaction;

                    da.Fill(customerDT);
                }
                else
                    //working on mediator + web service integration, we'll invoke the web service
                    try
                    {
                        // The SQL text is encrypted before it is sent, and only the first table of
                        // the returned data set is used.
                        customerDT = DBAccess.WEBBO.GetData(Engine.WebConnectionName, Engine.Encryptor.Encrypt(strSql)).Tables[0];
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("An error has occured while trying to read from database!", ex);
                    }


                Engine.LogDBEngineActivity("Collection from table: " + m_TableName + " was succesfully read");

                // Clear runs only after the ID query has succeeded, so a failed query leaves the
                // previous contents in place.
                Clear();
                foreach (System.Data.DataRow r in customerDT.Rows)
                {
                    var el = new OrderMedia();

                    // Each element runs its own read by ID, so N matching rows mean one ID query
                    // plus N further reads.
                    el.Read(Convert.ToInt32(r[0]));

                    Add(el);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The connection is closed in finally, after a successful read and after a failure
                // alike.
                Engine.CloseConnection();
            }
        }
		/// <summary>
		/// method that gets a OrderMedia object from collection based on it's ID as key
		/// </summary>
		/// <param name="key">value of the OrderMedia ID</param>
		/// <returns></returns>
		public new OrderMedia this[object key]
		{
			get
			{
				return (OrderMedia)base[key];
			}
			set
			{
				base[key] = value;
			}
		}
		/// <summary>
		/// method that gets a OrderMedia object from base.List based on it's given index in the collection
		/// </summary>
		/// <param name="index">index</param>
		/// <returns></returns>
		public new OrderMedia this[int index]
		{
			get
			{
				return (OrderMedia)base[index];
			}
			set
			{
				base[index] = value;
			}
		}
		/// <summary>
		/// method that adds an orderMedia to the collection
		/// </summary>
		/// <param name="orderMedia"></param>
		public void AddMedia(OrderMedia orderMedia)
		{
			int curID = orderMedia.ID;
			if (curID == 0)
			{
				// The counter is incremented before it is used, so every new item in this
				// collection gets a distinct key.
				m_NewKeyID ++;
				orderMedia.FakeID = m_NewKeyID;

				base.Elements.Add("k" + m_NewKeyID.ToString(), orderMedia); 

			}
			else
				base.Elements.Add("k" + curID.ToString(), orderMedia);
		}
		/// <summary>
		/// Method that removes an orderMedia from the collection
		/// </summary>
		/// <param name="orderMedia"></param>
		public void RemoveMedia(OrderMedia orderMedia)
		{
			// Builds the same key as AddMedia; an item added with ID 0 is found only while its ID
			// is still 0 and its FakeID is unchanged.
			base.Remove("k" + (orderMedia.ID == 0 ? orderMedia.FakeID : orderMedia.ID).ToString());
		}	
		/// <summary>
		/// Method that reads into collection all medias that have the  orderLineID attribute set to the given one
		/// </summary>
		/// <param name="orderLineID"></param>
		public void ReadByOrderLine(int orderLineID)
		{
			// Excludes rows flagged as deleted; the int is formatted straight into the SQL text.
			Criteria = "RecordDeleted = 0 AND OrderLineID = " + orderLineID.ToString();
			ReadCollection();
		}
		/// <summary>
		/// Property Count overrides 
		/// </summary>
		public override int Count
		{
			get
			{
				return Elements.Count;
			}
		}
		/// <summary>
		/// method that returns collection information
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// For example, 1 gives "1 line", while 0 gives "0 lines".
			return Count.ToString() + (Count == 1 ? " line" : " lines");
		}
	}
}
