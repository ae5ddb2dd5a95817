/*
 * Exports paid orders that have an issued check to two CSV files in the working path: a
 * transactions file with two lines per order and a vendors file with one line per order.
 * ExportTransactionsWithIDs picks the orders either by an earlier export batch ID or by
 * department, status and finish-time window for unexported orders. It writes both files, and on a
 * fresh export it records a batch row in ExportedData and stamps each order with that row's ID,
 * all inside one Engine transaction. UndoExportTransactions reverses the stamping. The m_ fields
 * carry run values from ExportTransactionsWithIDs into RegisterExportTransactions.
 */
using System;
using System.Globalization;
using System.IO;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderDynamicsGP : RemoteOrder
	{

		/// <summary>
		/// Escape uses these three fields: a quote inside a field is doubled, and a field holding a
		/// comma, quote or newline is wrapped in quotes.
		/// </summary>
		private string QUOTE = "\"";
		private string ESCAPED_QUOTE = "\"\"";
		private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };
		
		/// <summary>
		/// Both writers are opened and closed inside ExportTransactionsWithIDs, and the private
		/// write methods expect them to be open.
		/// </summary>
		private TextWriter m_ExportWriter = null;
		 private TextWriter m_ExportWriterVendors = null;
		/// <summary>
		/// These run values are set before the write loop so that RegisterExportTransactions can
		/// store them in the batch row.
		/// </summary>
		private DateTime m_FromDate = DateTime.MinValue;
		private DateTime m_ToDate = DateTime.MinValue;
		private int m_UserId = 0;
		private string m_FileName = "";
		private int m_departmentID = 0;
		


		public RemoteOrderDynamicsGP( Department department, bool importLocally ) : base(department, importLocally)
		{
    
		}

		/// <summary>
		/// The import side does nothing in this class, and ProcessInput always returns null.
		/// </summary>
		public override void ReadRemoteOrders() {}
		protected override void BuildFields() {}
		protected override ExternalOrder ProcessInput( string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber ) { return null; }
		protected override void ProcessOutput() {}

		public override void Dispose()
		{

		}

		public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
		{
			try
			{
				GenericCollection colOrders = new GenericCollection("Orders");
				// A positive exportedID re-reads that batch's orders whatever their department or
				// dates. Otherwise only unexported orders with Status 2 are read, with
				// Finished_DateTime strictly between the two dates, so both ends are excluded.
				if (exportedID > 0)
					colOrders.Criteria = "CheckNumber != 0 AND AmountPaidCheck > 0 AND RecordDeleted = '0' AND ExportedID = " + exportedID.ToString();
				else
					colOrders.Criteria = "CheckNumber IS NOT NULL AND CheckIssuedDate IS NOT NULL AND AmountPaidCheck > 0 AND RecordDeleted = '0'"
						+ " AND DepartmentID = " + department.ID + " AND ExportedID IS NULL AND Status = 2"
						+ " AND (Finished_DateTime > '" + dateFrom.ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture) + "' AND Finished_DateTime < '" + dateTo.ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture) + "')";
				colOrders.ReadCollection();

				// An empty selection returns 0 before any file is created or any transaction is
				// begun.
				if (colOrders.Count == 0)
					return 0;

				m_FromDate = dateFrom;
				m_ToDate = dateTo;
				m_UserId = userID;
				m_departmentID = department.ID;
				m_FileName = "DynamicsGP-Tickets.csv";

				// Both files are overwritten rather than appended to, and they use the
				// Windows-1252 code page.
				m_ExportWriter = new StreamWriter(this.WorkingPath + @"\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));
				m_ExportWriterVendors = new StreamWriter(this.WorkingPath + @"\DynamicsGP-Vendors.csv", false, System.Text.Encoding.GetEncoding(1252));

				Engine.BeginTransaction();



				// Counts orders, not lines: ExportTransactions returns 1 per order even though it
				// writes two lines.
				int exportedData = 0;
				foreach (Order tOrder in colOrders)
				{
					exportedData += this.ExportTransactions(tOrder);
					this.ExportVendors(tOrder);
				}


				// A re-export writes the files again but makes no new batch row, so the orders
				// keep their ExportedID.
				if (exportedID == 0)
					RegisterExportTransactions(colOrders);

				m_ExportWriter.Flush();
				m_ExportWriterVendors.Flush();
				m_ExportWriter.Close();
				m_ExportWriterVendors.Close();

				Engine.CommitTransaction();
				return exportedData;
			}
			catch (Exception ex)
			{
				Engine.RollbackTransaction();
				throw ex;
			}
		}

		public override void UndoExportTransactions(int exportedID)
		{
			try
			{
				Engine.BeginTransaction();
				// Both updates share one transaction, so the batch is marked undone only if its
				// orders are released too.
				Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
				Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());
				Engine.CommitTransaction();
			}
			catch (Exception ex)
			{
				Engine.RollbackTransaction();
				throw ex;
			}

		}

		private int ExportTransactions(Order order)
		{
			int count = 0;
			WriteTransactionRecycling(order);
			count++;
			return count;
		}

		private void ExportVendors(Order order)
		{
			string toWrite = "";

			// Vendor key is the supplier name with spaces removed and upper-cased, cut to six
			// characters, then a dash and SupplierRefNo; for example "Acme Metal Co" with ref 42
			// gives "ACMEME-42". WriteTransactionRecycling builds the key the same way.
			if (order.Supplier.Name.Replace(" ", "").Length < 6)
				toWrite += order.Supplier.Name.Replace(" ", "").ToUpper() + "-"+ order.SupplierRefNo.ToString() + ",";
			else
				toWrite += order.Supplier.Name.Replace(" ", "").Substring(0, 6).ToUpper() + "-" + order.SupplierRefNo.ToString() + ",";

			toWrite += Escape(order.SupplierName) + ",";

			// An empty Employeer falls back to the supplier name.
			if(order.Supplier.Employeer != string.Empty)
				toWrite += Escape(order.Supplier.Employeer) + ",";
			else
				toWrite += Escape(order.Supplier.Name) + ",";

			toWrite += "PRIMARY,";

			// Only the name fields and the address line are escaped; the other text fields are written as they are.
			toWrite += Escape(order.Supplier.Address1) + ",";
			toWrite += "USA,";
			toWrite += order.Supplier.PostOffice + ",";
			toWrite += order.Supplier.State + ",";
			toWrite += order.Supplier.PostCode.Code + ",";
			// Only digits are kept, so "(555) 123-4567" becomes "5551234567".
			toWrite += OnlyNumbers(order.Supplier.Tel1);

			m_ExportWriterVendors.WriteLine(toWrite);

		}

		private string OnlyNumbers(string tel) {
			
			string tReturn = "";

			string aux = tel;
			foreach (char c in aux)
			{
				if (char.IsDigit(c))
				{
					tReturn += c;
				}
			}
			return tReturn;
		}

		private void WriteTransactionRecycling(Order order)
		{
			// Writes two lines per order. They differ only in the field after the check date, the
			// account field and the sign of the last amount; an AmountPaidCheck of 125.50 gives
			// 125.50 on the first line and -125.50 on the second.
			string toWrite = "1,";

			// The batch label uses the current date as MMddyyyy, so orders exported on the same
			// day share it.
			toWrite += "TELRETIA" + DateTime.Now.ToString("MMddyyyy") + ",";
			toWrite += order.Finish_DateTime.ToString("MM/dd/yyyy") + ",";
			if (order.Supplier.Name.Replace(" ", "").Length < 6)
				toWrite += order.Supplier.Name.Replace(" ", "").ToUpper() + "-" + order.SupplierRefNo.ToString() + ",";
			else
				toWrite += order.Supplier.Name.Replace(" ", "").Substring(0, 6).ToUpper() + "-" + order.SupplierRefNo.ToString() + ",";
			toWrite += "ST" + order.DepRunningNo.ToString() + ",";
			toWrite += order.AmountPaidCheck.ToString() + ",";
			toWrite += "WELLS FARGO,";
			// The check number is padded to nine digits and prefixed with 9, so 1234 becomes
			// "9000001234".
			toWrite += "9" +order.CheckNumber.ToString().PadLeft(9, '0') + ",";
			toWrite += order.CheckIssuedDate.ToString("MM/dd/yyyy") + ",";
			toWrite += "6,";
			toWrite += "01-5030-000-0000,";
			toWrite += order.AmountPaidCheck.ToString();

			this.m_ExportWriter.WriteLine(toWrite);

			toWrite = "1,";

			toWrite += "TELRETIA" + DateTime.Now.ToString("MMddyyyy") + ",";
			toWrite += order.Finish_DateTime.ToString("MM/dd/yyyy") + ",";
			if (order.Supplier.Name.Replace(" ", "").Length < 6)
				toWrite += order.Supplier.Name.Replace(" ", "").ToUpper() + "-" + order.SupplierRefNo.ToString() + ",";
			else
				toWrite += order.Supplier.Name.Replace(" ", "").Substring(0, 6).ToUpper() + "-" + order.SupplierRefNo.ToString() + ",";
			toWrite += "ST" + order.DepRunningNo.ToString() + ",";
			toWrite += order.AmountPaidCheck.ToString() + ",";
			toWrite += "WELLS FARGO,";
			toWrite += "9" + order.CheckNumber.ToString().PadLeft(9, '0') + ",";
			toWrite += order.CheckIssuedDate.ToString("MM/dd/yyyy") + ",";
			toWrite += "1,";
			toWrite += "01-1015-000-0000,";
			toWrite += (order.AmountPaidCheck * -1).ToString();

			this.m_ExportWriter.WriteLine(toWrite);

		}


		private void WriteTransactionDetails(Order order, OrderLine orderLine) {
		}

		/// <summary>
		/// Quotes are doubled before wrapping, so He said "hi" becomes "He said ""hi""".
		/// </summary>
		private string Escape(string s)
		{
			if (s.Contains(QUOTE)) s = s.Replace(QUOTE, ESCAPED_QUOTE);
			if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1) s = QUOTE + s + QUOTE;
			return s;
		}

		/// <summary>
		/// Returns the text before the first space, so "12345 6789" gives "12345". Split always
		/// returns at least one element, so the length test always passes.
		/// </summary>
		private string GetZip(string s)
		{
			string[] aZip = s.Split(' ');
			if (aZip.Length > 0)
				s = aZip[0];
			return s;
		}

		private string GetDate(string s)
		{
			string[] aZip = s.Split(' ');
			if (aZip.Length > 0)
				s = aZip[0];
			return s;
		}

		private void RegisterExportTransactions(GenericCollection colOrders)
		{
			// The INSERT and SELECT SCOPE_IDENTITY() run as one batch, so the returned text is the
			// new row's ID, which is then parsed with Convert.ToInt32.
			string exportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES ("+m_departmentID+ ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','Dynamics GP') SELECT SCOPE_IDENTITY()");

			foreach (Order tOrder in colOrders)
				tOrder.ExportedID = Convert.ToInt32(exportedID);

			// Saves the stamped ExportedID values before the caller commits the transaction.
			colOrders.WriteCollection();
		}
		
	}
}
