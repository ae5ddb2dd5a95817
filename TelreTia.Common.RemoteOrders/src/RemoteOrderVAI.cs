/*
 * Exports orders to a comma-separated file, one row per order line, and records the export in the
 * database. ExportTransactionsWithIDs selects the orders, opens the file writer and starts a
 * transaction. ExportTransactions then sends each line to one of two row writers, which format
 * fields with Escape and the Get helpers. A first-time export then calls
 * RegisterExportTransactions, which reads the dates, user, department and file name that the
 * export stored in fields. UndoExportTransactions reverses that registration.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using System.IO;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
    /// VAI export
	/// </summary>
	public class RemoteOrderVAI : RemoteOrder
	{
		/// <summary>
		/// Created fresh by each ExportTransactionsWithIDs call and shared with both row writers;
		/// it must be open before ExportTransactions runs.
		/// </summary>
		private TextWriter m_ExportWriter			= null;
		private string		QUOTE					= "\"";
		private string		ESCAPED_QUOTE			= "\"\"";
		/// <summary>
		/// Escape wraps a field in quotes when it holds any of these, since a bare comma would
		/// split the field and a quote or newline would break the row.
		/// </summary>
		private char[]		CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };		
		/// <summary>
		/// These four fields are set by ExportTransactionsWithIDs only so
		/// RegisterExportTransactions can write them into the ExportedData row.
		/// </summary>
		private DateTime	m_FromDate				= DateTime.MinValue;
		private DateTime	m_ToDate				= DateTime.MinValue;
		private int			m_UserId				= 0;
		private string		m_FileName				= "";
		private int			m_departmentID			= 0;

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public RemoteOrderVAI(Department department, bool importLocally) : base(department, importLocally)
		{
		}

		#endregion

		#region Properties
		#endregion

		#region Methods				

		public override void ReadRemoteOrders()
		{			
		}

		protected override void BuildFields()
		{			
		}	
		
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			return null;
		}		
		
		protected override void ProcessOutput()
		{			
		}

		public override void Dispose()
		{
			
		}
					
		public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
		{
			try
			{
				var colOrders = new GenericCollection("Orders");
				// A positive exportedID re-reads the non-deleted orders already stamped with that
				// export; otherwise the caller's ID list is used, passed through SanitizeIdList
				// first.
				colOrders.Criteria = (exportedID > 0) ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
				colOrders.ReadCollection();
				if (colOrders.Count == 0)
					return 0;
				
				m_FromDate = dateFrom;
				m_ToDate = dateTo;
				m_UserId = userID;
				m_departmentID = department.ID;

				m_FileName = "VAI_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";

				// The file is written in the Windows-1252 code page and overwrites any file of the
				// same name.
				m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));

				Engine.BeginTransaction();

				int totalProcessed = 0;
				foreach (Order order in colOrders)
				{
					totalProcessed += ExportTransactions(order);
				}

				// Only a fresh export (exportedID 0) creates an ExportedData row; re-exporting by
				// ID keeps the orders' existing stamp.
				if (exportedID == 0)
					RegisterExportTransactions(colOrders);
			
				m_ExportWriter.Flush();
				m_ExportWriter.Close();

				// The commit comes after the file is closed, so the orders' ExportedID stamps are
				// saved only once every row has been written.
				Engine.CommitTransaction();

				return totalProcessed;
			}
			catch (Exception e)
			{
				Engine.RollbackTransaction();
				throw e;
			}
		}

		public override void UndoExportTransactions(int exportedID)
		{
			try
			{
				Engine.BeginTransaction();

				// Both updates run in one transaction: the export row is marked undone and its
				// orders are freed, so they can be selected by ID and exported again.
				Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
				
				Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());
								
				Engine.CommitTransaction();
			}
			catch (Exception e)
			{
				Engine.RollbackTransaction();
				throw e;
			}
		}

		/// <summary>
		/// Keeps only the comma-separated items that parse as integers once surrounding spaces and
		/// single quotes are stripped. For example, " 12,'34',x, 5" gives "12,34,5". Null or empty
		/// input is returned unchanged.
		/// </summary>
		private static string SanitizeIdList(string ids)
		{
			if (String.IsNullOrEmpty(ids))
				return ids;

			List<string> validIds = new List<string>();
			foreach (string part in ids.Split(','))
			{
				int id;
				if (int.TryParse(part.Trim().Trim('\''), out id))
					validIds.Add(id.ToString());
			}
			return String.Join(",", validIds.ToArray());
		}

		/// <summary>
		/// Returns the number of rows written. The row layout is chosen by the business type of
		/// BOLibrary.CurrentDepartment, not by the order's own department.
		/// </summary>
		private int ExportTransactions(Order order)
		{			
			int totalProcessed = 0;			

			foreach (OrderLine orderLine in order.Lines)
			{				
				if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Recycling)
				{
					WriteTransactionRecycling(order, orderLine);				
					totalProcessed++;
				}
				else
				{
					WriteTransactionDetails(order, orderLine);				
					totalProcessed++;
				}
			}			

			return totalProcessed;
		}

		/// <summary>
		/// Recycling layout with eight fields: org number, quarry number, notes, creation date,
		/// supplier reference, net, unit and order ID.
		/// </summary>
		private void WriteTransactionRecycling(Order order, OrderLine orderLine)		
		{						
			string dataLine = order.Department.OrgNo + ",";			
			dataLine += order.Department.QuarryNo.ToString() + ",";
			dataLine += Escape(order.Notes) + ",";			
			dataLine += GetDate(order.RecordCreated.ToString()) + ",";						
			dataLine += order.Supplier.RefNo.ToString() + ",";					
			dataLine += orderLine.Net.ToString() + ",";			
			dataLine += orderLine.Product.Unit?.ToString() + ",";			
			dataLine += order.ID.ToString();
																		
			m_ExportWriter.WriteLine(dataLine);			
		}

		/// <summary>
		/// Standard layout using the client reference, product, unit and project address. With a
		/// post office the row has fourteen fields; without one it ends with a trailing comma after
		/// the empty post office field.
		/// </summary>
		private void WriteTransactionDetails(Order order, OrderLine orderLine)		
		{						
			string dataLine = order.Department.OrgNo + ",";			
			dataLine += order.Department.QuarryNo.ToString() + ",";
			dataLine += Escape(order.Notes) + ",";			
			dataLine += GetDate(order.RecordCreated.ToString()) + ",";						
			dataLine += order.Client.RefNo.ToString() + ",";					
			dataLine += orderLine.Net.ToString() + ",";			
			dataLine += Escape(orderLine.Product.Name) + ",";			
			dataLine += GetUnit(orderLine.Product.Unit.ToString()) + ",";
			dataLine += order.DepRunningNo.ToString() + ",";
			dataLine += Escape(order.Project.Name) + ",";
			dataLine += Escape(order.Project.Address1) + ",";
			dataLine += Escape(order.Project.PostOffice) + ",";
			if (order.Project.PostOffice != "")
			{
				dataLine += GetState(order.Project.PostCode.PostRegion.ToString()) + ",";
				dataLine += GetZip(order.Project.PostCode.ToString());
			}
																		
			m_ExportWriter.WriteLine(dataLine);			
		}

		/// <summary>
		/// Quotes are doubled before the field is wrapped, so the outer quotes are not doubled. For
		/// example, a"b becomes a""b and then "a""b".
		/// </summary>
		private string Escape(string s)
		{
			if (s.Contains(QUOTE))
				s = s.Replace(QUOTE, ESCAPED_QUOTE);
			if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
				s = QUOTE + s + QUOTE;
			return s;
		}

		/// <summary>
		/// Keeps the text before the first space, which is the date part of the culture-formatted
		/// date and time.
		/// </summary>
		private string GetDate(string s)
		{
			string[] myArray = s.Split(' ');
			if (myArray.Length != 0)
				s = myArray[0];
			return s;
		}

		/// <summary>
		/// Returns the third space-separated word; for "a b c d" that is "c".
		/// </summary>
		private string GetState(string s)
		{
			string[] myArray = s.Split(' ');
			if (myArray.Length != 0)
				s = myArray[2];
			return s;
		}

		private string GetZip(string s)
		{
			string[] myArray = s.Split(' ');
			if (myArray.Length != 0)
				s = myArray[0];
			return s;
		}

		private string GetUnit(string s)
		{
			string[] myArray = s.Split(' ');
			if (myArray.Length != 0)
				s = myArray[0];
			return s;
		}

		/// <summary>
		/// The insert and SELECT SCOPE_IDENTITY() run as one batch, so the returned value is the ID
		/// of the new ExportedData row. All the orders are stamped with it and saved inside the
		/// transaction the caller opened.
		/// </summary>
		private void RegisterExportTransactions(GenericCollection colOrders)
		{
			string sql = "INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType)" +
				" VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','VAI')" +
				" SELECT SCOPE_IDENTITY()";			

			string newIdentity = Engine.ExtecuteSQLReturnResult(sql);

			foreach (Order order in colOrders)
				order.ExportedID = Convert.ToInt32(newIdentity);
			
			colOrders.WriteCollection();
		}
		#endregion

		#region Private Methods						

		#endregion
	}
}
