/*
 * Imports clients, products and external orders from a second SQL Server database into the local
 * one. The connection string comes from the "ExportSQL" app setting, and each remote row is passed
 * to a local stored procedure. StartProcessPrimaryData runs the three imports one after another.
 * CheckRemoteOrder imports a single order number, then looks it up in the local ExternalOrders
 * table. A match has its values loaded into the fixed-width fields, is marked as moved to order
 * and raises the new-order notification. Each import runs in its own local transaction, which is
 * rolled back on failure.
 */
using System;
using System.Timers;
using System.Threading;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;

using System.Linq;

namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
    /// VismaBusiness export object
	/// </summary>
	public class RemoteOrderVismaBusiness : RemoteOrder
	{		
		#region Member Variables		

		private System.Timers.Timer m_Timer = new System.Timers.Timer(600000d);
		
		private string m_SQLConnectionString = String.Empty;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public RemoteOrderVismaBusiness(Department department, bool importLocally) : base(department, importLocally)
		{
			// Read once, for BOLibrary.CurrentDepartment rather than the department passed in,
			// with an empty default.
			m_SQLConnectionString = DBAccess.GetAppSetting("ExportSQL", String.Empty, null, BOLibrary.CurrentDepartment, null).Value;

			ProcessPrimaryData = true;
			AllowExportNotExported = false;
			if (!importLocally)
			{
			}
		}

		#endregion
		
		#region Public Methods				

		/// <summary>
		/// Each import catches its own exceptions, so a failure in clients or products does not
		/// stop the imports that follow.
		/// </summary>
		public override void StartProcessPrimaryData()
		{
			// Import Clients
			ImportClients();

			// Import Products
			ImportProducts();

			// External orders
			ImportExternalOrders(String.Empty, String.Empty);
		}

		public override void ReadRemoteOrders()
		{			
		}		
		
		/// <summary>
		/// Accepts the combined form "order.line": "1234.5" becomes order "1234" and line "5", and
		/// any text after a second dot is dropped. The order number is also passed as the group
		/// number, so the local row must have GroupOrderNo equal to OrderNo. Returns true only when
		/// a matching unprocessed row was found.
		/// </summary>
		public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			if (remoteOrderNumber.Contains("."))
			{
				string[] split = remoteOrderNumber.Split('.');
				remoteOrderNumber = split[0];
				remoteOrderLineNumber = split[1];
			}

			ImportExternalOrders(remoteOrderNumber, remoteOrderLineNumber);

			return (ProcessInput(remoteOrderNumber, remoteOrderNumber, remoteOrderLineNumber) != null);
		}	
		
		/// <summary>
		/// The queue order is the field order. There are thirteen fields, all padded on the left,
		/// and only LineNo is given '0' as its pad character.
		/// </summary>
		protected override void BuildFields()
		{			
			Fields.Clear();			

			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 9, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 9, PadDirection.PadLeft, '0'));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo, 9, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName, 30, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress1, 30, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress2, 30, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostNo, 10, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostOffice, 30, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 20, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 30, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectRefNo, 20, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 30, PadDirection.PadLeft));			
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DeliveryDate, 20, PadDirection.PadLeft));			

		}	
		
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			GenericCollection colOrders = new GenericCollection("ExternalOrders");
			// The line-number filter is added only when one is given. The other conditions limit
			// matches to live rows with Processed below 2, RecordStatus 'N' and RecordInfo '1'.
			colOrders.Criteria = "GroupOrderNo = '" + EscapeSqlLiteral(remoteOrderGroupNumber) + "' AND Processed < 2 AND RecordDeleted = 0 " +
				"AND OrderNo = '" + EscapeSqlLiteral(remoteOrderNumber) + "'" + 
				((String.IsNullOrEmpty(remoteOrderLineNumber)) ? String.Empty : " AND OrderLineNo = '" + EscapeSqlLiteral(remoteOrderLineNumber) + "'") +
				" AND RecordStatus = 'N' AND RecordInfo = '1'";
			colOrders.ReadCollection();

			ExternalOrder order = null;
			if (colOrders.Count > 0)
				order = colOrders[0] as ExternalOrder;
			else
				return null;
			
			// The field queue is rebuilt before the indexer is used, so values from an earlier
			// call do not carry over.
			BuildFields();					

			this[RemoteOrderFields.OrderNo].FieldValue = order.OrderNo;
			this[RemoteOrderFields.LineNo].FieldValue = order.LineNo;
			this[RemoteOrderFields.ClientRefNo].FieldValue = order.ClientRefNo.ToString();
			this[RemoteOrderFields.ClientName].FieldValue = order.ClientName;
			this[RemoteOrderFields.ClientAddress1].FieldValue = order.ClientAddress1;
			this[RemoteOrderFields.ClientAddress2].FieldValue = order.ClientAddress2;
			this[RemoteOrderFields.ClientPostNo].FieldValue = order.ClientPostNo;
			this[RemoteOrderFields.ClientPostOffice].FieldValue = order.ClientPostOffice;
			
			this[RemoteOrderFields.ProductRefNo].FieldValue = order.ProductRefNo.ToString();
			this[RemoteOrderFields.ProductName].FieldValue = order.ProductName.ToString();
			this[RemoteOrderFields.ClientProjectRefNo].FieldValue = order.ClientProjectRefNo.ToString();
			this[RemoteOrderFields.ClientProjectName].FieldValue = order.ClientProjectName.ToString();
			this[RemoteOrderFields.DeliveryDate].FieldValue = order.DeliveryDate.ToString();
			
			// The row is marked and saved before OnNewRemoteOrders is raised.
			order.Processed = ProcessStates.MovedToOrder;
			order.Write();

			OnNewRemoteOrders();

			return order;
		}		
		
		protected override void ProcessOutput()
		{			
		}

		public override void Dispose()
		{
		}

		#endregion

		#region Private Methods		

		/// <summary>
		/// Doubles each single quote so a value can sit inside a quoted SQL literal; "it's" becomes
		/// "it''s", and null stays null.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			return (value == null) ? null : value.Replace("'", "''");
		}
		
		private void Timer_Elapsed(object sender, ElapsedEventArgs e)
		{
		}			
		private void ImportClients()
		{
			try
			{
				using (SqlConnection sqlConnexion = new SqlConnection(m_SQLConnectionString))
				{
					DataTable table = new DataTable();
					string sql = "SELECT * FROM TelreTia_GetClients";
					
					SqlDataAdapter sqlAdapter = new SqlDataAdapter(sql, sqlConnexion);
					// Fill opens and closes the remote connection itself, so no explicit Open is
					// needed.
					sqlAdapter.Fill(table);

					Engine.BeginTransaction();
					
					foreach (DataRow dr in table.Rows)
					{
						SqlCommand sqlCmd = new SqlCommand();

						sqlCmd.Connection = Engine.DBConnection;
						sqlCmd.CommandType = CommandType.StoredProcedure;
						sqlCmd.CommandText = "ImportClientsVisma";

						sqlCmd.Parameters.AddWithValue("@CompanyID", BOLibrary.CurrentCompany.ID);
						sqlCmd.Parameters.AddWithValue("@ClientRefNo", dr[0]);
						sqlCmd.Parameters.AddWithValue("@SupplierRefNo", dr[1]);
						sqlCmd.Parameters.AddWithValue("@Name", dr[2]);
						sqlCmd.Parameters.AddWithValue("@Address1", dr[3]);
						sqlCmd.Parameters.AddWithValue("@Address2", dr[4]);
						sqlCmd.Parameters.AddWithValue("@PostNr", dr[5]);
						sqlCmd.Parameters.AddWithValue("@Sted", dr[6]);
						sqlCmd.Parameters.AddWithValue("@Phone", dr[7]);
						sqlCmd.Parameters.AddWithValue("@Fax", dr[8]);
						sqlCmd.Parameters.AddWithValue("@Mobil", dr[9]);
						sqlCmd.Parameters.AddWithValue("@OrgNo", dr[10]);

						if (table.Columns.Count > 11)
							sqlCmd.Parameters.AddWithValue("@Balance", dr[11]);

						Engine.ExecuteCommand(sqlCmd);
					}

					Engine.CommitTransaction();

					sqlConnexion.Close();
				}
			}
			catch (Exception ex)
			{
				Engine.RollbackTransaction();
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Visma Business", "Error importing clients", ex.Message, BOLibrary.CurrentDepartment, null, String.Empty);
			}			
		}		

		/// <summary>
		/// Works like ImportClients but sends four positional columns (reference, name, price,
		/// unit) to ImportProductsVisma under the current company.
		/// </summary>
		private void ImportProducts()
		{
			try
			{
				using (SqlConnection sqlConnexion = new SqlConnection(m_SQLConnectionString))
				{
					DataTable table = new DataTable();
					string sql = "SELECT * FROM TelreTia_GetProducts";

					SqlDataAdapter sqlAdapter = new SqlDataAdapter(sql, sqlConnexion);
					sqlAdapter.Fill(table);

					Engine.BeginTransaction();

					foreach (DataRow dr in table.Rows)
					{
						SqlCommand sqlCmd = new SqlCommand();

						sqlCmd.Connection = Engine.DBConnection;
						sqlCmd.CommandType = CommandType.StoredProcedure;
						sqlCmd.CommandText = "ImportProductsVisma";

						sqlCmd.Parameters.AddWithValue("@CompanyID", BOLibrary.CurrentCompany.ID);
						sqlCmd.Parameters.AddWithValue("@RefNo", dr[0]);
						sqlCmd.Parameters.AddWithValue("@Name", dr[1]);
						sqlCmd.Parameters.AddWithValue("@Price", dr[2]);
						sqlCmd.Parameters.AddWithValue("@Unit", dr[3]);

						Engine.ExecuteCommand(sqlCmd);
					}

					Engine.CommitTransaction();

					sqlConnexion.Close();
				}
			}
			catch (Exception ex)
			{
				Engine.RollbackTransaction();
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Visma Business", "Error importing products", ex.Message, BOLibrary.CurrentDepartment, null, String.Empty);
			}
		}
		
		/// <summary>
		/// An empty order number imports every remote order. A given one adds a parameterized
		/// filter, so "1234" reads only rows whose OrderNo is "1234". Thirteen columns are mapped
		/// by position to the ImportExternalOrders procedure.
		/// </summary>
		private void ImportExternalOrders(string remoteOrderNumber, string remoteOrderLineNumber)
		{
			try
			{
				using (SqlConnection sqlConnexion = new SqlConnection(m_SQLConnectionString))
				{
					DataTable table = new DataTable();
					string sql = "SELECT * FROM TelreTia_GetExternalOrders " +
						((!String.IsNullOrEmpty(remoteOrderNumber) | !String.IsNullOrEmpty(remoteOrderNumber)) ?
						" WHERE " + ((!String.IsNullOrEmpty(remoteOrderNumber)) ? " OrderNo = @OrderNo" : String.Empty)	:
						String.Empty);

					SqlDataAdapter sqlAdapter = new SqlDataAdapter(sql, sqlConnexion);
					if (!String.IsNullOrEmpty(remoteOrderNumber))
						sqlAdapter.SelectCommand.Parameters.AddWithValue("@OrderNo", remoteOrderNumber);
					sqlAdapter.Fill(table);

					Engine.BeginTransaction();

					foreach (DataRow dr in table.Rows)
					{
						SqlCommand sqlCmd = new SqlCommand();

						sqlCmd.Connection = Engine.DBConnection;
						sqlCmd.CommandType = CommandType.StoredProcedure;
						sqlCmd.CommandText = "ImportExternalOrders";

						sqlCmd.Parameters.AddWithValue("@OrderNo", dr[0]);
						sqlCmd.Parameters.AddWithValue("@OrderLineNo", dr[1]);
						sqlCmd.Parameters.AddWithValue("@ClientRefNo", dr[2]);
						sqlCmd.Parameters.AddWithValue("@ClientName", dr[3]);
						sqlCmd.Parameters.AddWithValue("@ClientAddress1", dr[4]);
						sqlCmd.Parameters.AddWithValue("@ClientAddress2", dr[5]);
						sqlCmd.Parameters.AddWithValue("@ClientPostNo", dr[6]);
						sqlCmd.Parameters.AddWithValue("@ClientPostOffice", dr[7]);
						sqlCmd.Parameters.AddWithValue("@ProductRefNo", dr[8]);
						sqlCmd.Parameters.AddWithValue("@ProductName", dr[9]);
						sqlCmd.Parameters.AddWithValue("@ClientProjectRefNo", dr[10]);
						sqlCmd.Parameters.AddWithValue("@ClientProjectName", dr[11]);
						sqlCmd.Parameters.AddWithValue("@DeliveryDate", dr[12]);					

						Engine.ExecuteCommand(sqlCmd);
					}

					Engine.CommitTransaction();

					sqlConnexion.Close();
				}
			}
			catch (Exception)
			{
				// The failure is rolled back and not logged or rethrown, so CheckRemoteOrder still
				// goes on to its local lookup.
				Engine.RollbackTransaction();				
			}
		}		



		#endregion
	}
}
