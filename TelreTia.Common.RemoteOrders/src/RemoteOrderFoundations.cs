/*
 * Writes a selection of orders out as comma-separated, Windows-1252 text files, with one invoice
 * header row per client and project group and one detail row per order line.
 * ExportTransactionsWithIDs selects the orders and opens four timestamped files under WorkingPath.
 * It groups the orders through ExportTransactions, which numbers each group and calls
 * WriteStartTransactions and WriteTransactionDetails. All of this runs inside one Engine
 * transaction. A first-time export is recorded by RegisterExportTransactions, and
 * UndoExportTransactions reverses that record. The writers, the invoice counter, the date range
 * and the client and project maps are instance state shared by these calls.
 */
using System;
using System.Globalization;
using System.IO;
using System.Collections;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Collections.Generic;

namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderFoundations : RemoteOrder
	{
		/// <summary>
		/// Read from the "UseDocumentLevelRounding" app setting on each ExportTransactions call.
		/// WriteStartTransactions uses it to choose how VAT is summed.
		/// </summary>
		private bool DocumentLevelRounding;

		private string QUOTE = "\"";
		private string ESCAPED_QUOTE = "\"\"";
		/// <summary>
		/// A value that contains any of these characters is wrapped in quotes by QuoteIfNeeded. A
		/// carriage return on its own does not trigger quoting.
		/// </summary>
		private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

		private TextWriter m_ExportWriterInvoiceHeader = null;
		private TextWriter m_ExportWriterInvoiceDetails = null;
		private TextWriter m_ExportWriterClients = null;
		private TextWriter m_ExportWriterJobs = null;

		public RemoteOrderFoundations(Department department, bool importLocally) : base(department, importLocally) {}

		/// <summary>
		/// Reading remote orders is not handled by this class, so these overrides do nothing and
		/// ProcessInput returns null.
		/// </summary>
		public override void ReadRemoteOrders() {}

		protected override void BuildFields() {}

		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber) {return(null);}

		protected override void ProcessOutput() {}
		
		private DateTime m_FromDate = DateTime.MinValue;		
		private DateTime m_ToDate = DateTime.MinValue;

		private string m_InvoiceHeaderFileName = "";
		private string m_InvoiceDetailsFileName = "";
		private string m_ClientsFileName = "";
		private string m_JobsFileName = "";

		private int m_UserId = 0;
		private int m_departmentID = 0;
		/// <summary>
		/// Starts at zero for each instance and is never reset, so invoice numbers keep rising
		/// across calls on the same instance. It only advances when a group actually gets a header
		/// row.
		/// </summary>
		private int m_InvoiceNo = 0;

		private int productLines = 0;

		/// <summary>
		/// Holds "ClientName ProjectID" keys so that a group without a project name is exported at
		/// most once in the first pass.
		/// </summary>
		private ArrayList clientsWOproject = new ArrayList();

		/// <summary>
		/// Nothing clears these maps, so entries collected by one export call remain for later
		/// calls on the same instance.
		/// </summary>
		private Dictionary<int, Client> clients = new Dictionary<int, Client>();
		private Dictionary<int, Project> projects = new Dictionary<int, Project>();

		public override void Dispose() {}

		public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
		{
			try
			{

				GenericCollection colOrders = new GenericCollection("Orders");
                // A positive exportedID re-selects the non-deleted orders of an earlier export.
                // Otherwise the comma-separated OrderIDs list is filtered down to integers before
                // it is placed in the SQL.
                if (exportedID > 0)
					colOrders.Criteria = "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString();
				else
					colOrders.Criteria = "Id in (" + SanitizeIdList(OrderIDs) + ")";
						
				colOrders.ReadCollection();

				// Returns before any file is created or any transaction is begun, so an empty
				// selection leaves no output behind.
				if (colOrders.Count == 0)	return 0;

				m_FromDate = dateFrom;				
				m_ToDate = dateTo;				
				m_UserId = userID;
				m_departmentID = department.ID;

				// The four names are built from separate DateTime.Now calls. Only the header file
				// name is stored later in ExportedData.
				m_InvoiceHeaderFileName = "Foundations_InvoiceHeader_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".txt";
				m_InvoiceDetailsFileName = "Foundations_InvoiceDetails_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".txt";
				m_ClientsFileName = "Foundations_Clients_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".txt";
				m_JobsFileName = "Foundations_Jobs_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".txt";

				m_ExportWriterInvoiceHeader = new StreamWriter(WorkingPath + "\\" + m_InvoiceHeaderFileName,false,System.Text.Encoding.GetEncoding(1252));
				m_ExportWriterInvoiceDetails = new StreamWriter(WorkingPath + "\\" + m_InvoiceDetailsFileName,false,System.Text.Encoding.GetEncoding(1252));
				m_ExportWriterClients = new StreamWriter(WorkingPath + "\\" + m_ClientsFileName,false,System.Text.Encoding.GetEncoding(1252));
				m_ExportWriterJobs = new StreamWriter(WorkingPath + "\\" + m_JobsFileName,false,System.Text.Encoding.GetEncoding(1252));

				Engine.BeginTransaction();

				int total = 0;

				// The first pass collects distinct clients and projects by ID. An order without a
				// project is exported once per key of client name plus project ID. Every
				// order must have at least one line.
				foreach(Order order in colOrders) 
				{
					if (!clients.ContainsKey(order.Client.ID)) clients.Add(order.Client.ID, order.Client);
					if (!projects.ContainsKey(order.Project.ID)) projects.Add(order.Project.ID, order.Project);

					if (order.ProjectName == string.Empty && !clientsWOproject.Contains(order.ClientName + " " + order.Project.ID.ToString()))
					{
						if(order.Client.Exportable && order.Lines[0].Product.Exportable)
						{
							clientsWOproject.Add(order.ClientName + " " + order.Project.ID.ToString());
							total += ExportTransactions(colOrders, order.Client, order.Project, department);
						}
					}
				}

				//add the missing foerignprojects/external jobs
				foreach(Client cl in clients.Values)
                {
					// Pairs each collected client with every collected project whose client has
					// the same name. Each pair that belongs to an exportable client produces one
					// more invoice group.
					foreach (Project proj in projects.Values)
					{
						if (proj.Client.Name == cl.Name)
						{
							if(cl.Exportable) total += ExportTransactions(colOrders, cl, proj, department);
						}
					}				
				}

				// Only a new selection by ID list is registered. A re-export keeps the orders'
				// existing ExportedID.
				if (exportedID == 0)
					RegisterExportTransactions(colOrders);

				// The files are flushed and closed before the database commit, so a failed commit
				// still leaves complete files on disk.
				m_ExportWriterInvoiceHeader.Flush();
				m_ExportWriterInvoiceDetails.Flush();
				m_ExportWriterClients.Flush();
				m_ExportWriterJobs.Flush();

				m_ExportWriterInvoiceHeader.Close();
				m_ExportWriterInvoiceDetails.Close();
				m_ExportWriterClients.Close();
				m_ExportWriterJobs.Close();

				Engine.CommitTransaction();

				return total;
			} 
			catch (Exception error) 
			{
				Engine.RollbackTransaction();
				throw error;
			}
		}


		public override void UndoExportTransactions(int exportedID)
		{
			try
			{
				Engine.BeginTransaction();
				// Both updates run in one transaction. Orders lose their ExportedID and can be
				// selected again by ID, while the ExportedData row is kept and marked with the
				// server time.
				Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
				Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());
				Engine.CommitTransaction();
			} 
			catch (Exception error) 
			{
				Engine.RollbackTransaction();
				throw error;
			}
		}


		private int ExportTransactions(GenericCollection colOrders, Client client, Project project, Department department)
		{
			// Acts as a flag. The header is written, and the invoice number consumed, only on the
			// first order that matches, so a group with no matching orders writes nothing.
			int first = 1;

			int Total = 0;

			DocumentLevelRounding = Convert.ToBoolean(DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value);

			foreach(Order order in colOrders) 
			{
				if (order.Lines[0].Product.Exportable)
				{
					// An order belongs to the group when its client name, project name and project
					// ID all match. Orders whose first line holds a non-exportable product are
					// skipped entirely.
					if (order.Client.Name == client.Name && order.Project.Name == project.Name && order.Project.ID == project.ID)
					{
						if (first == 1)
						{
							m_InvoiceNo++;
							WriteStartTransactions(order, colOrders, client, project);
						
							first++;
						}
						foreach(OrderLine orderLine in order.Lines) 
						{
							WriteTransactionDetails(order, orderLine);					
							Total++;
						}
					}
				}
			}
			// Counts the detail lines written, not the invoices.
			return(Total);
		}


		private void WriteStartTransactions(Order order, GenericCollection colOrders, Client client, Project project)
		{
			Decimal amount = Decimal.Zero, VAT = Decimal.Zero;						

			// Totals every order in the group, not only the order passed in. For example, base
			// amounts 10.125 and 5.004 round to 10.13 and 5.00, giving 15.13.
			foreach(Order o in colOrders) 
			{
				if (o.Lines[0].Product.Exportable && o.Client.Name == client.Name && o.Project.Name == project.Name && o.Project.ID == project.ID)
				{
					foreach(OrderLine orderLine in o.Lines) 
					{
						amount += Math.Round(orderLine.BaseAmount,2,MidpointRounding.AwayFromZero);
						VAT += DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT();	
					}
				}
				amount = Math.Round(amount,2,MidpointRounding.AwayFromZero);
			}

			// An empty "VAT" setting leaves the rate at zero.
			AppSetting ASvat=DBAccess.GetAppSetting("VAT",string.Empty, null,order.Department, null);
			Decimal vatRate=Decimal.Zero;
			if (ASvat.Value.ToString()!=String.Empty)
				vatRate=Convert.ToDecimal(ASvat.Value);


		    // The invoice key is the current date formatted as "Mddyyyy", followed directly by
		    // m_InvoiceNo with no separator. WriteTransactionDetails builds the same key so that
		    // its rows link to this header.
		    string result = DateTime.Now.ToString("Mddyyyy") + m_InvoiceNo.ToString() + ",";
			result += order.Client.RefNo.ToString() + ",";
			result += "Import from Telretia,";
			result += DateTime.Now.ToString("MM/dd/yyyy") + ",";
			result += order.Finish_DateTime.ToString("MM/dd/yyyy") + ",";					
			
			// The due date is the finish date of the first order in the group plus 30 days.
			result += order.Finish_DateTime.AddDays(30).ToString("MM/dd/yyyy") + ",";						
			
			result += string.Empty + ",";
			result += order.Project.Code + ",";
			result += string.Empty + ",";
			// The rounded net amount fills both the tenth and the twelfth column, with the summed
			// VAT between them. The row has 28 columns in all.
			result += amount.ToString("0.00") + ",";
			result += VAT.ToString("0.00") + ",";
			result += amount.ToString("0.00") + ",";
			result += string.Empty + ",";
			result += string.Empty + ",";
			result += string.Empty + ",";
			result += string.Empty + ",";
			result += string.Empty + ",";
			result += string.Empty + ",";
			result += string.Empty + ",";
			result += string.Empty + ",";
			result += string.Empty + ",";
			result += string.Empty + ",";
			result += string.Empty + ",";
			result += string.Empty + ",";

			// Only the first order's lines are tested here. When their VAT totals zero, the row
			// gets "Y" and the configured rate. Otherwise both columns stay blank.
			if(order.Lines.TotalVAT() != Decimal.Zero) 
			{
				result += string.Empty + ",";
				result += string.Empty + ",";				
			}
			else
			{
				result += "Y,";
				result += vatRate.ToString("0.00") +",";				
			}
			result += string.Empty + ",";			
			result += string.Empty;

			m_ExportWriterInvoiceHeader.WriteLine(result);
		}

		private void WriteTransactionDetails(Order order, OrderLine orderLine)
		{	
			// Produces eight columns. Only the product name goes through QuoteIfNeeded. Net and
			// ProdUnitPrice use the current culture's default formatting, while the line total is
			// fixed at two decimals.
			string result = DateTime.Now.ToString("Mddyyyy") + m_InvoiceNo.ToString() + ",";
			result += order.Finish_DateTime.ToString("MM/dd/yyyy") + ",";
			result += orderLine.ProductRefNo.ToString() + ",";
			result += QuoteIfNeeded(orderLine.ProductName) + ",";
			result += orderLine.Unit.Symbol.ToUpper() + ",";
			result += orderLine.Net.ToString() + ",";
			result += orderLine.ProdUnitPrice.ToString() + ",";
			result += orderLine.TotalNetPrice().ToString("0.00");

			m_ExportWriterInvoiceDetails.WriteLine(result);			
		}

		private void WriteJob(Order order, OrderLine orderLine)
		{			
			// Produces 14 columns. The contact, address and post office fields are cut to 30
			// characters, and the contact appears twice.
			string result = order.Project.Code + ",";
			result += order.Project.Remarks + ",";
			if (order.Client.ContactNo1.Length > 30)
				result += order.Client.ContactNo1.Substring(0,30) + ",";
			else
				result += order.Client.ContactNo1 + ",";
			
							
			if (order.Client.ContactNo1.Length > 30)
				result += order.Client.ContactNo1.Substring(0,30) + ",";
			else
				result += order.Client.ContactNo1 + ",";
			
			result += order.Project.Client.RefNo + ",";

			if (order.Project.Address1.Length > 30)
				result += order.Project.Address1.Substring(0,30) + ",";
			else
				result += order.Project.Address1 + ",";
			
			if (order.Project.Address2.Length > 30)
				result += order.Project.Address2.Substring(0,30) + ",";
			else
				result += order.Project.Address2 + ",";
						
			if (order.Project.PostOffice.Length > 30)
				result += order.Project.PostOffice.Substring(0,30) + ",";
			else
				result += order.Project.PostOffice + ",";
						
			result += order.Project.State + ",";
			result += order.Project.PostCode.Code + ",";			
			result += order.Project.OrderedQuantity + ",";
			result += order.Project.Code + ",";
			result += "0";

			m_ExportWriterJobs.WriteLine(result);
		}

		private void WriteCustomer(Client client)
		{
			// The name is written twice, cut to 30 characters and then to 20. The telephone and
			// fax numbers are passed through FixTelephone.
			string result = client.RefNo + ",";
						
			if (client.Name.Length > 30)
				result += client.Name.Substring(0,30) + ",";
			else
				result += client.Name + ",";
									
			if (client.Name.Length > 20)
				result += client.Name.Substring(0,20) + ",";
			else
				result += client.Name + ",";
									
			if (client.Address1.Length > 30)
				result += client.Address1.Substring(0,30) + ",";
			else
				result += client.Address1 + ",";
						
			if (client.Address2.Length > 30)
				result += client.Address2.Substring(0,30) + ",";
			else
				result += client.Address2 + ",";
						
			if (client.PostOffice.Length > 30)
				result += client.PostOffice.Substring(0,30) + ",";
			else
				result += client.PostOffice + ",";
						
			result += client.State + ",";
			result += client.PostCode.Code + ",";

			if (client.ContactNo1.Length > 30)
				result += client.ContactNo1.Substring(0,30) + ",";
			else
				result += client.ContactNo1 + ",";
			

			result += FixTelephone(client.Tel1) + ",";
			result += FixTelephone(client.Fax1);
						
			m_ExportWriterClients.WriteLine(result);			
		}



		private void WriteTransactionOther(Order order, OrderLine orderLine)
		{			
		}

		private void ExportVendors(Order order)
		{			
		}


		#region "Common Area"	
		private string FixTelephone(string tel)
		{
			// Removes only dots, dashes, parentheses and spaces. For example, "(01) 234-56.78"
			// becomes "012345678", while other characters such as "+" are kept.
			tel = tel.Replace(".", "");
			tel = tel.Replace("-", "");
			tel = tel.Replace("(", "");
			tel = tel.Replace(")", "");
			tel = tel.Replace(" ", "");
			
			return tel;
		}
        private string QuoteIfNeeded(string s)
        {
            // Null and strings without special characters are returned unchanged. Otherwise inner
            // quotes are doubled and the whole value is quoted, so Pipe 2" x 3 becomes "Pipe 2"" x
            // 3".
            if (s == null || s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) < 0) return s;
            return QUOTE + s.Replace(QUOTE, ESCAPED_QUOTE) + QUOTE;
        }
        private string GetDate(string s)
		{
			string[] split = s.Split(' ');
			// String.Split always returns at least one element, so this returns the text before
			// the first space, or the whole string when there is no space.
			if(split.Length != 0) s = split[0];
			return(s);
		}
        private string GetTime(string s)
        {
            string[] split = s.Split(' ');
            // Returns the second space-separated token when there is one, and the input unchanged
            // otherwise.
            if (split.Length > 1) s = split[1];
            return (s);
        }
        private string GetState(string s)
        {
            string[] split = s.Split(' ');
            // Returns the third space-separated token when there is one, and the input unchanged
            // otherwise.
            if (split.Length > 2) s = split[2];
            return (s);
        }
        private string GetZip(string s)
        {
            string[] split = s.Split(' ');
            if (split.Length != 0) s = split[0];
            return (s);
        }
        private string GetUnit(string s)
        {
            string[] split = s.Split(' ');
            if (split.Length != 0) s = split[0];
            return (s);
		}

        private string SanitizeIdList(string ids)
        {
            // Parts that do not parse as integers are dropped, and the rest are rewritten in
            // canonical form. For example, " 12, x, 7 " becomes "12,7".
            if (string.IsNullOrEmpty(ids)) return ids;
            List<string> result = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id)) result.Add(id.ToString());
            }
            return string.Join(",", result);
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
		{
			// SCOPE_IDENTITY returns the ID of the ExportedData row just inserted. The date range
			// is formatted with the invariant culture so that the SQL text does not depend on the
			// machine's locale.
			string id = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" 
				+ m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" 
				+ m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_InvoiceHeaderFileName + "','Foundations') SELECT SCOPE_IDENTITY()" );
			
			// Every order in the selection is stamped, including those skipped as non-exportable.
			// WriteCollection saves them inside the caller's open transaction.
			foreach(Order order in colOrders)
				order.ExportedID = Convert.ToInt32(id);

			colOrders.WriteCollection();
		}
		
		#endregion
	}
}
