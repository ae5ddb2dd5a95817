/*
 * Exports unpaid orders to QuickBooks as invoices through the QBFC session API, and also holds
 * builders for tab-separated import rows. ExportTransactionsWithIDs loads the orders and gathers
 * their clients and projects, then checks name lengths. It then opens one QuickBooks session per
 * no-project client and one per client and project pair; in each session GroupTransactionsByNone
 * writes an invoice header through WriteInvoiceHeader and one line per order line through
 * WriteTransactionDetails, and SendInvoiceAndEndSession sends the request and closes the session.
 * Invoice totals, the tax rate and invoice counters are instance fields shared by the totals, tax
 * and numbering helpers, so results depend on call order and on the resets in the main loop. Many
 * small getters choose a field value by comparing the current department or company name to fixed
 * strings, and the database work of an export runs in one Engine transaction that is committed at
 * the end.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using ENUnit = TelreTia.Common.BusinessObjects.ProductCategory;
using Interop.QBFC13;

namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderQuickBooksAPIInvoice : RemoteOrder
	{
		/// <summary>
		/// Clients of unpaid orders, keyed by client ID so each client is handled once;
		/// ExportTransactionsWithIDs fills it and loops over it against every project.
		/// </summary>
		Dictionary <int, Client> m_Clients = new Dictionary <int, Client> ();
		/// <summary>
		/// Clients with at least one unpaid order whose ProjectName is empty; each gets its own
		/// no-project invoice before the project invoices are built.
		/// </summary>
		Dictionary <int, Client> m_NoProjectClients = new Dictionary <int, Client> ();
		Dictionary <int, Product> m_Products = new Dictionary <int, Product>();
		Dictionary <int, Product> m_TransportProducts = new Dictionary <int, Product>();
		Dictionary <int, Product> m_ServiceTaxProducts = new Dictionary <int, Product> ();
		/// <summary>
		/// Projects of unpaid orders keyed by project ID; the project loop skips the entry with ID
		/// 0, so orders without a project are invoiced only through m_NoProjectClients.
		/// </summary>
		Dictionary <int, Project> m_Projects = new Dictionary <int, Project> ();
		/// <summary>
		/// Clients keyed by name, filled only when the sales-receipt setting is off; a client whose
		/// name equals an earlier one is not added.
		/// </summary>
		SortedDictionary <string, Client> m_SortedClients = new SortedDictionary <string, Client> ();
		/// <summary>
		/// Number of invoice numbers GetInvoiceNumberFrom has issued in invoices-table mode; while
		/// it is zero the next number is the starting number.
		/// </summary>
		int m_Counter = 0;
		/// <summary>
		/// Count of invoice lines appended to QuickBooks requests; ExportTransactionsWithIDs
		/// returns it as the number of exported transactions.
		/// </summary>
		int m_Transactions = 0;
		/// <summary>
		/// Running totals for the invoice being built; the totals methods add into them, and the
		/// no-project loop in ExportTransactionsWithIDs zeroes them after each client.
		/// </summary>
		decimal m_TotalNetPrice = new decimal ();
		decimal m_TotalPrice = new decimal ();
		decimal m_HaulTicketTotal = new decimal();
		decimal m_TotalTax = new decimal ();
		/// <summary>
		/// Weight unit from GetDBUnit: "Tons", "Pounds" or empty; the quantity and unit price
		/// helpers divide by 2000 only when it is "Pounds".
		/// </summary>
		string m_dbUnit = string.Empty;
		/// <summary>
		/// First invoice number entered in FirstInvoiceNumberForm, and the last number issued; both
		/// go into the export record when numbers come from the invoices table.
		/// </summary>
		int m_startingInvoiceNbr = 0;
		int m_lastInvoiceNbr = 0;
		string m_SalesTaxName = string.Empty;
		string m_SalesTaxVendor = string.Empty;
		/// <summary>
		/// Tax rate as a fraction (0.06 for 6%), set by the totals methods and read by the
		/// tax-name, tax-percent and fuel-surcharge helpers; the per-client reset does not clear
		/// it, so a later invoice can see the rate an earlier one left.
		/// </summary>
		decimal m_TaxRate = new decimal ();
		/// <summary>
		/// 5000 minus the client's or project's exported total, when positive; the surcharge is
		/// 0.5% of it and the surcharge row prints it in its memo.
		/// </summary>
		decimal m_First5KRemainingBalance = new decimal();
		decimal m_TotalTaxSurcharge = new decimal();
		/// <summary>
		/// Export date range; m_ToDate also dates the tax rows, bounds the running-total queries
		/// and is the base of most due dates.
		/// </summary>
		DateTime m_FromDate = DateTime.MinValue;
		DateTime m_ToDate = DateTime.MinValue;
		string m_FileName = "";
		int m_UserId = 0;
		int m_departmentID = 0;
		/// <summary>
		/// Used by Escape: a value containing a comma, quote or newline is wrapped in quotes after
		/// its inner quotes are doubled.
		/// </summary>
		string QUOTE = "\"";
		string ESCAPED_QUOTE = "\"\"";
		char [] CHARACTERS_THAT_MUST_BE_QUOTED = {',', '"', '\n'};
		/// <summary>
		/// Destination of the tab-separated rows; ExportTransactionsWithIDs checks it for null
		/// before writing tax and ENDTRNS rows, while the row builders write to it directly.
		/// </summary>
		TextWriter m_ExportWriter = null;
		/// <summary>
		/// Invoice number last read from the Invoices table for an order.
		/// </summary>
		string m_CurrentInvoiceNumber = string.Empty;
		/// <summary>
		/// Cleared when an order's invoice number cannot be read; ExportTransactionsWithIDs then
		/// returns 0.
		/// </summary>
		bool m_GoodExport = true;
		/// <summary>
		/// When true the 41-character client name check is skipped; read from the
		/// disableQBCharLimits app setting on each export.
		/// </summary>
		bool disableQBCharLimits;
		List<Client> clientsNameOverLimit;

		/// <summary>
		/// One session manager is reused for every QuickBooks session of an export; OpenConnection
		/// and SendInvoiceAndEndSession open and close it around each invoice.
		/// </summary>
		QBSessionManager m_SessionManager = new QBSessionManager();
       
		/// <summary>
		/// Invoice request under construction: WriteInvoiceHeader sets it, WriteTransactionDetails
		/// appends lines to it, and it is set back to null after sending; null means the session
		/// has nothing to send.
		/// </summary>
		IInvoiceAdd m_InvoiceAdd = null;
		IInvoiceLineAdd m_InvoiceLineAdd = null;

		/// <summary>
		/// Request set of the current session, created anew by every OpenConnection;
		/// WriteInvoiceHeader appends to it, so OpenConnection must run before a header is written.
		/// </summary>
		IMsgSetRequest m_RequestMsgSet;
		IMsgSetResponse m_ResponseMsgSet;
		/// <summary>
		/// True only while a session begun by OpenConnection is open; early exits use it to decide
		/// whether EndSession is needed.
		/// </summary>
		bool m_SessionBegun;
		#region Constructors and Destructors
		public RemoteOrderQuickBooksAPIInvoice (Department department, bool importLocally) : base (department, importLocally)
		{
		}
		#endregion
		#region Public Methods
		public override void ReadRemoteOrders ()
		{
		}
		#endregion
		#region Protected Methods

		protected override void BuildFields ()
		{
		}
		protected override ExternalOrder ProcessInput (string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			return null;
		}
		protected override void ProcessOutput ()
		{
		}
		#endregion
		
		/// <summary>
		/// Exports the orders of one run and returns the number of invoice lines sent, or 0 when no
		/// orders match, the user cancels, a client name is too long, a project has no client or an
		/// invoice number cannot be found. A positive exportedID re-reads the orders already
		/// stamped with that export; otherwise OrderIDs, a comma-separated list, selects them and a
		/// new export record is written at the end.
		/// </summary>
		public override int ExportTransactionsWithIDs (Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
		{
			try {
			GenericCollection colOrders = new GenericCollection ("Orders");
			disableQBCharLimits = Convert.ToBoolean(DBAccess.GetAppSetting("disableQBCharLimits", false, null, department, null).Value);
			clientsNameOverLimit = new List<Client>();

			if (Convert.ToBoolean (DBAccess.GetAppSetting ("QBSalesReceipts", false, null, department, null).Value)) {
					// In sales-receipt mode paid orders are read too; they are dropped when the
					// dictionaries are filled. The ID list goes through SanitizeIDs so only
					// integers reach the criteria.
					colOrders.Criteria = (exportedID > 0) ? "RecordDeleted = '0'  AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIDs (OrderIDs) + ")";
				colOrders.ReadCollection ();

				if (colOrders.Count == 0) {
					return 0;
				}
			} else {
				// Without sales receipts, orders paid by cash, card or check are excluded by the
				// query itself.
				colOrders.Criteria = (exportedID > 0) ? "RecordDeleted = '0' AND Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND ExportedID = " + exportedID.ToString() : "Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND Id in (" + SanitizeIDs (OrderIDs) + ")";
				colOrders.ReadCollection ();

				if (colOrders.Count == 0) {
					return 0;
				}
			}
       		
       		if (colOrders.Count == 0) {
       			return 0;
       		}

       		// These fields feed the row builders, the due-date helpers, the running-total queries
       		// and the export record, so they are set before any session opens.
       		m_FromDate = dateFrom;
       		m_ToDate = dateTo;
       		m_UserId = userID;
       		m_departmentID = department.ID;
			// Tax name and vendor come from the current department's settings, not from the
			// department argument; a tax name of "NO TAX" suppresses tax rows.
			m_SalesTaxName = DBAccess.GetAppSetting ("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString ();
			m_SalesTaxVendor = DBAccess.GetAppSetting ("SalesTaxVendor", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString ();

			// Everything from here to the commit runs in one database transaction; each return
			// before the commit rolls it back first.
			Engine.BeginTransaction();
			// The unit is read once per export and used by every quantity and unit price
			// conversion.
			m_dbUnit = GetDBUnit ();
			
       		// When numbers come from the invoices table the user enters the first one; cancelling
       		// the form ends the export with 0.
       		if (BOLibrary.CurrentDepartment.GetInvoiceNumberFrom == GetInvoiceNumbersFrom.InvoicesTable) {
				FirstInvoiceNumberForm frm = new FirstInvoiceNumberForm ();
				DialogResult dr = frm.ShowDialog ();
				m_startingInvoiceNbr = frm.FirstInvoiceNumber;
				if (!frm.Continue) {
					Engine.RollbackTransaction();
					return 0;
				}
			}
			
			//CREATE DICTIONARY FOR SORTED CLIENTS FOR NO PROJECT
			foreach (Order order in colOrders)
			{
				// Only the non-sales-receipt mode builds the name-sorted client list.
				if (Convert.ToBoolean (DBAccess.GetAppSetting ("QBSalesReceipts", false, null, department, null).Value)) {
				}  else {
					if (!m_SortedClients.ContainsKey (order.Client.Name))
						m_SortedClients.Add (order.Client.Name, order.Client);
				}
			}
       		
       		//FILLL DICTIONARIES
       		foreach (Order order in colOrders) {
                // Paid orders are skipped, so only unpaid orders decide which clients, projects
                // and no-project clients get invoices.
                if ((!order.PaymentCard && !order.PaymentCheck) && !order.Payment) {
               if (!m_Clients.ContainsKey (order.Client.ID))
       					m_Clients.Add (order.Client.ID, order.Client);
       				if (!m_Projects.ContainsKey (order.Project.ID))
       					m_Projects.Add (order.Project.ID, order.Project);
       				// A client is added here if any one of its unpaid orders has no project name,
       				// even when its other orders have one.
       				if (!m_NoProjectClients.ContainsKey (order.Client.ID) && order.ProjectName == string.Empty)
       					m_NoProjectClients.Add (order.Client.ID, order.Client);
                }
       		}

			//CLIENT NAME LENGTH
			foreach (Client client in m_Clients.Values)
			{
				// Example: with limits on, a client whose name has 45 characters, or whose first,
				// middle and last names add up to 42, is listed and the whole export stops.
				if (!disableQBCharLimits && (client.Name.Length > 41 || client.FirstName.Length + client.MiddleName.Length + client.LastName.Length > 41))
				{
					clientsNameOverLimit.Add(client);
				}
			}

			//CHECK CLIENT NAMES OVER LIMIT
			if (clientsNameOverLimit.Count > 0)
			{
				// Any listed client stops the export before a QuickBooks session is opened, so
				// nothing is sent.
				string warning = "The following clients are over the character limit for QuickBooks import: \n";

				foreach (Client client in clientsNameOverLimit)
				{
					//if one of the name fields are empty then name is shown as blank
					if (client.Name == "")
						warning += client.FirstName + " " + client.MiddleName + " " + client.LastName + "\n";
					else
						warning += client.Name + "\n";
				}
				warning += "Lower the lenght of the names to less than 41 characters, or disable the setting for QuickBooks character warnings in parameters";
				MessageBox.Show(warning);
				Engine.RollbackTransaction();
				return 0;
			}

       		//WRITE NO PROJECT ORDER DETAILS
       		foreach (Client client in m_NoProjectClients.Values) {
       			// A fresh session and request set per client keeps each invoice in a request of
       			// its own.
       			OpenConnection ();
       			if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.Product)
       				GroupTransactionsByProduct (colOrders, client);
       			else if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.ProjectProduct)
       				GroupTransactionsByProjectProduct (colOrders, client);
       			else
       				GroupTransactionsByNone (colOrders, client, null);

				// Tax rows go only to the text writer, and only when the tax name is not "NO TAX";
				// for one named department a surcharge row comes before the tax row when the
				// client is taxable and a surcharge was computed.
				if (m_SalesTaxName == "NO TAX") { } 
				else if (m_ExportWriter != null) {
					if (BOLibrary.CurrentDepartment.ToString () == "Harbor Gravel Works" && !client.TaxExempt && m_TotalTaxSurcharge > 0)
						WriteTaxSurcharge (colOrders, client, null);
					WriteTaxLine(client, null, null);
				}

				// The totals are zeroed before the next client because the totals methods only add
				// to them; m_TaxRate is not part of this reset.
				m_TotalTax = new decimal ();
				m_TotalPrice = new decimal ();
				m_TotalNetPrice = new decimal ();
				m_TotalTaxSurcharge = new decimal ();
				m_First5KRemainingBalance = new decimal ();
				m_HaulTicketTotal = new decimal ();
				if (m_ExportWriter != null)
					m_ExportWriter.WriteLine ("ENDTRNS");

				// Sends this client's invoice, if a header was written, and closes the session
				// before the next client.
				SendInvoiceAndEndSession ();
			}

			//WRITE ORDER DETAILS
       		foreach (Client client in m_Clients.Values) 
       		{
       			// Second pass: a session is opened for every client and project pair, but lines
       			// are written only when the project belongs to the client; a pair that writes
       			// nothing leaves m_InvoiceAdd null, so nothing is sent for it.
       			foreach (Project project in m_Projects.Values) {

					OpenConnection ();

					if (project.ID != 0)
					{
						// A project with no client name aborts the whole export: the transaction
						// is rolled back and the open session closed before returning 0.
						if (project.Client.Name == string.Empty)
						{
							MessageBox.Show("WARNING: \nProject (" + project.Name + ") is not associated with a client.  \nPlease update and try again.");
							Engine.RollbackTransaction();
							if (m_SessionBegun)
								m_SessionManager.EndSession ();
							m_SessionBegun = false;
							m_SessionManager.CloseConnection ();
							return 0;
						}
       					if (project.Client.ID == client.ID) {
       						if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.Product)
       							GroupTransactionsByProduct (colOrders, client);
       						else if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.ProjectProduct)
       							GroupTransactionsByProjectProduct (colOrders, client);
       						else
       							GroupTransactionsByNone (colOrders, client, project);
       					}
       				}
					
						// Ends the session for this pair whether or not an invoice was built.
						SendInvoiceAndEndSession ();
       			}

			}

			//REGISTER EXPORT TRANSACTION
			if (BOLibrary.CurrentDepartment.GetInvoiceNumberFrom == GetInvoiceNumbersFrom.InvoicesTable) {
				// Only a first export (exportedID 0) creates an export record and stamps the
				// orders; a re-export keeps the stamps they already have.
				if (exportedID == 0)
					RegisterExportTransactions (colOrders, m_startingInvoiceNbr, m_lastInvoiceNbr);
			} else {
				if (exportedID == 0)
					RegisterExportTransactions (colOrders);
			}
			//standard end session to proceed further
			m_SessionManager.EndSession ();
			m_SessionBegun = false;
			m_SessionManager.CloseConnection ();

			Engine.CommitTransaction ();

			// m_GoodExport is checked after the commit, so a 0 returned here still leaves the
			// export record and order stamps written.
			if (!m_GoodExport)
				return 0;

       		return m_Transactions;

				}
			catch(Exception ex) {
				// On any exception the transaction is rolled back and the QuickBooks session
				// closed, then the exception is rethrown to the caller.
				Engine.RollbackTransaction();

				//standard end session to proceed further
				m_SessionManager.EndSession ();
				m_SessionBegun = false;
				m_SessionManager.CloseConnection ();

				throw ex;
			}
       	}

		/// <summary>
		/// Keeps only the comma-separated parts that parse as integers and rejoins them in their
		/// plain integer form, for use inside an SQL IN list. Example: " 12, abc,007" becomes
		/// "12,7"; null, or input with no integers, gives an empty string.
		/// </summary>
		string SanitizeIDs (string ids)
		{
			List<string> safeIds = new List<string> ();
			if (ids != null)
				foreach (string id in ids.Split (','))
				{
					int value;
					if (int.TryParse (id.Trim (), out value))
						safeIds.Add (value.ToString ());
				}
			return string.Join (",", safeIds.ToArray ());
		}

		void GroupTransactionsByProduct(GenericCollection colOrders, Client client)
		{
		}
		
		void GroupTransactionsByProjectProduct(GenericCollection colOrders, Client client)
		{
		}
		
		/// <summary>
		/// Builds at most one invoice per call for the given client: with a project it takes the
		/// client's orders in that project, with a null project the client's orders that have no
		/// project name. The first matching order writes the header, and every line of every
		/// matching order is appended to that same invoice and counted in m_Transactions. Paid
		/// orders are skipped.
		/// </summary>
		void GroupTransactionsByNone(GenericCollection colOrders, Client client, Project project)
		{
            // Local, so each call can write its own header; the header is written for the first
            // matching order only.
            int counter = 0;

            foreach (Order order in colOrders)
			{
                if (order.PaymentCard || order.PaymentCheck || order.Payment)
                    continue;
				if (order.Client.ID == client.ID)
				{
					// In invoice-ID mode every order of the client is checked, including orders
					// this call does not add; a miss shows a warning and clears m_GoodExport.
					if (BOLibrary.CurrentDepartment.GetInvoiceNumberFrom == GetInvoiceNumbersFrom.InvoiceIDs)
						CheckIfInvoiceExists (order);

					if (order.ProjectName != string.Empty && project != null)
					{
						if (order.Project.ID == project.ID)
						{
							if (counter == 0)
							{
								WriteInvoiceHeader (order, colOrders, client, project);
								counter++;
							}
							
							foreach (OrderLine orderLine in order.Lines)
							{
								WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
								m_Transactions++;
							}
						}
					}
					else if (order.ProjectName == string.Empty && project == null)
					{
						if (counter == 0)
						{
							// Only the no-project path computes totals before its header; the
							// project path writes its header without calling a totals method.
							GetNoProjectClientInvoiceTotals(colOrders, client);
							WriteInvoiceHeader(order, colOrders, client, null);
							counter++;
						}
						
						foreach (OrderLine orderLine in order.Lines)
						{
							WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
							m_Transactions++;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Sends whatever the grouping appended and closes the session. The invoice references are
		/// cleared so the next client or project starts a new invoice.
		/// </summary>
		void SendInvoiceAndEndSession()
		{
			if (m_InvoiceAdd != null)
				GetResponse ();
			m_InvoiceAdd = null;
			m_InvoiceLineAdd = null;
			//standard end session to proceed further
			m_SessionManager.ClearErrorRecovery ();
			m_SessionManager.EndSession ();
			m_SessionBegun = false;
			m_SessionManager.CloseConnection ();
		}

		/// <summary>
		/// Sends the current request set to QuickBooks, shows the request XML and the status of the
		/// first response, and on status 0 lists the new invoice's header fields and lines. Only
		/// the first response is read; GroupTransactionsByNone appends at most one invoice header
		/// per session, so that response belongs to it.
		/// </summary>
		void GetResponse()
		{
			if (isAllInputIn ())
			{
				// roeContinue has QuickBooks keep processing the other requests in the set after
				// one of them fails.
				m_RequestMsgSet.Attributes.OnError = ENRqOnError.roeContinue;
				
				//standard clear error recovery to proceed further
				m_SessionManager.ClearErrorRecovery ();
				
				//standard DoRequest to send the request to QuickBooks
				m_ResponseMsgSet = m_SessionManager.DoRequests (m_RequestMsgSet);
				
				string xmlstr = m_RequestMsgSet.ToXMLString ();
				MessageBox.Show (xmlstr);
				
				//Standard response-walking code starts here
				IResponse response = m_ResponseMsgSet.ResponseList.GetAt (0);
				int statusCode = response.StatusCode;
				
				string statusMessage = response.StatusMessage;
				string statusSeverity = response.StatusSeverity;
				MessageBox.Show ("Status:\nCode = " + statusCode + "\nMessage = " + statusMessage + "\nSeverity = " + statusSeverity);
				
				if (statusCode == 0)
				{
					// resultMsg starts as null; string concatenation treats null as empty, so the
					// first += works.
					string resultMsg = null;
					
					IInvoiceRet invRet = response.Detail as IInvoiceRet;

					resultMsg += "Following invoice has been successfully submitted to QuickBooks:\n\n\n";
					
					// Optional fields of the returned invoice are null when QuickBooks left them
					// out, so each is checked before GetValue is called.
					if (invRet.TimeCreated != null)
						resultMsg += "Time Created = " + Convert.ToString(invRet.TimeCreated.GetValue()) + "\n";
					if (invRet.TxnNumber != null)
						resultMsg += "Txn Number = " + Convert.ToString(invRet.TxnNumber.GetValue()) + "\n";
					if (invRet.TxnDate != null)
						resultMsg += "Txn Date = " + Convert.ToString(invRet.TxnDate.GetValue()) + "\n";
					if (invRet.RefNumber != null)
						resultMsg += "Reference Number = " + invRet.RefNumber.GetValue() + "\n";
					if (invRet.CustomerRef.FullName != null)
						resultMsg += "Customer FullName = " + invRet.CustomerRef.FullName.GetValue() + "\n";

					resultMsg += "\nBilling Address:\n";
                    
					if (invRet.TermsRef.FullName != null)
						resultMsg += "Terms = " + invRet.TermsRef.FullName.GetValue() + "\n";
					if (invRet.DueDate != null)
						resultMsg += "Due Date = " + Convert.ToString(invRet.DueDate.GetValue()) + "\n";
					if (invRet.SalesTaxTotal != null)
						resultMsg += "Sales Tax = " + Convert.ToString(invRet.SalesTaxTotal.GetValue()) + "\n";

					resultMsg += "\nInvoice Line Items:\n";
					
					IORInvoiceLineRetList invLineRetList = invRet.ORInvoiceLineRetList;
					
					string itemRefFullName = "<empty>";
					string desc = "<empty>";
					string rate = "<empty>";
					string qty = "<empty>";
					string amt = "<empty>";					
					
					
					// Each entry is either a plain line or a line group, and ortype tells which
					// member holds the data.
					for(int i = 0; i <= invLineRetList.Count - 1; i++)
					{
						if (invRet.ORInvoiceLineRetList.GetAt(i).ortype == ENORInvoiceLineRet.orilrInvoiceLineRet)
						{
							if (invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.ItemRef.FullName != null)
								itemRefFullName = invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.ItemRef.FullName.GetValue ();
							if (invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.Desc != null)
								desc = invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.Desc.GetValue ();
							if (invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.ORRate.Rate != null)
								rate = Convert.ToString (invRet.ORInvoiceLineRetList.GetAt (i).InvoiceLineRet.ORRate.Rate.GetValue ());
							if (invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.Quantity != null)
								qty = Convert.ToString (invRet.ORInvoiceLineRetList.GetAt (i).InvoiceLineRet.Quantity.GetValue ());
							if (invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineRet.Amount != null)
								amt = Convert.ToString (invRet.ORInvoiceLineRetList.GetAt (i).InvoiceLineRet.Amount.GetValue ());
						}
						else
						{
							if (invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.ItemGroupRef.FullName != null)
								itemRefFullName = invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.ItemGroupRef.FullName.GetValue ();
							if (invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.Desc != null)
								desc = invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.Desc.GetValue ();
							if (invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.InvoiceLineRetList.GetAt (i).ORRate.Rate != null)
								rate = Convert.ToString (invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.InvoiceLineRetList.GetAt(i).ORRate.Rate.GetValue ());
							if (invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.Quantity != null)
								qty = Convert.ToString (invRet.ORInvoiceLineRetList.GetAt (i).InvoiceLineGroupRet.Quantity.GetValue ());
							if (invRet.ORInvoiceLineRetList.GetAt(i).InvoiceLineGroupRet.TotalAmount != null)
								amt = Convert.ToString (invRet.ORInvoiceLineRetList.GetAt (i).InvoiceLineGroupRet.TotalAmount.GetValue ());
						}

						resultMsg += "Fullname: " + itemRefFullName + "\n";
						resultMsg += "Description: " + desc + "\n";
						resultMsg += "Rate: " + rate + "\n";
						resultMsg += "Quantity: " + qty + "\n";
						resultMsg += "Amount: " + amt + "\n\n";
					}

					MessageBox.Show (resultMsg);
				}
				if (statusCode == 3140)
				{

				}
			}
			else
			{
				MessageBox.Show("One or more required input is missing.\n\nPlease check and make sure all of the input have been entered.");
			}
		}

		//INPUT REQUIRED   
		bool isAllInputIn()
		{
			return true;
		}


		/// <summary>
		/// Adds the lines of the client's orders in the given project to the running totals, then
		/// sets m_TotalPrice to net plus the tax rounded again. A project matches only when both
		/// its name and its ID equal the order's. Example for most departments: two lines with base
		/// 10.005 and VAT 0.70 each give net 20.02, tax 1.40 and price 21.42.
		/// </summary>
		void GetProjectInvoiceTotals(GenericCollection colOrders, Client client, Project project)
		{
			foreach (Order order in colOrders)
				if (order.Client.ID == client.ID && order.Project.Name == project.Name && order.Project.ID == project.ID)
				{
					foreach (OrderLine orderLine in order.Lines)
					{
						// For one named department a line with CalcFormulaId 100 adds a further
						// 0.0768 of its base to the net and taxes both at m_TaxRate, the rate last
						// taken from a taxable line with another formula, so the result depends on
						// line order. Example: base 100 at rate 0.07 adds 7.68 net and 7.00 plus
						// 0.5376 tax.
						if (BOLibrary.CurrentDepartment.Name == "Pinecrest Supply Group")
						{
							if (orderLine.Product.CalcFormulaId != 100 && !orderLine.Order.Client.TaxExempt && !orderLine.Order.Project.TaxExempt)
								m_TaxRate = orderLine.Product.VATPercent / 100m;
							else if (orderLine.Product.CalcFormulaId == 100)
							{
								m_TotalNetPrice += Math.Round (0.0768m * orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
								m_TotalTax += m_TaxRate * orderLine.BaseAmount;
								m_TotalTax += m_TaxRate * (0.0768m * orderLine.BaseAmount);
							}
						}
						// Every line, including one handled above, also adds its own rounded base
						// and rounded VAT.
						m_TotalNetPrice += Math.Round (orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
						m_TotalTax += Math.Round (orderLine.TotalVAT (), 2, MidpointRounding.AwayFromZero);
					}
				}

			// The tax total is rounded again because the special-formula terms above are added
			// unrounded.
			m_TotalTax = Math.Round (m_TotalTax, 2, MidpointRounding.AwayFromZero);
			m_TotalPrice = m_TotalNetPrice + m_TotalTax;
		}

		/// <summary>
		/// Like GetProjectInvoiceTotals, but also adds a haul charge for each order with a non-zero
		/// ZoneKm and includes it in m_TotalPrice. The charge is ZoneKm times the order's net total
		/// over 2000 when that net is at least 44000, else ZoneKm times 22. Example: ZoneKm 3.5
		/// with net 50000 adds 87.50; with net 30000 it adds 77.00.
		/// </summary>
		void GetProjectInvoiceTotalsClayCounty(GenericCollection colOrders, Client client, Project project)
		{
			foreach (Order order in colOrders)
				if (order.Client.ID == client.ID && order.Project.Name == project.Name && order.Project.ID == project.ID)
				{
					// ZoneKm is text; an empty value skips the charge, and Convert.ToDecimal
					// throws on text that is not a number.
					if (order.ZoneKm != string.Empty)
					{
						if (Convert.ToDecimal (order.ZoneKm) != 0)
						{
							if (order.Lines.TotalNet () >= 44000)
								m_HaulTicketTotal += Math.Round (Convert.ToDecimal (order.ZoneKm) * (order.Lines.TotalNet () / 2000), 2, MidpointRounding.AwayFromZero);
							else
								m_HaulTicketTotal += Math.Round (Convert.ToDecimal (order.ZoneKm) * 22, 2, MidpointRounding.AwayFromZero);
						}
					}
					foreach(OrderLine orderLine in order.Lines)
					{
						m_TotalNetPrice += Math.Round (orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
						m_TotalTax += Math.Round (orderLine.TotalVAT (), 2, MidpointRounding.AwayFromZero);
					}	
				}
			
			m_TotalTax = Math.Round (m_TotalTax, 2, MidpointRounding.AwayFromZero);
			m_TotalPrice = m_TotalNetPrice + m_TotalTax + m_HaulTicketTotal;
		}

		/// <summary>
		/// No-project counterpart of GetProjectInvoiceTotalsClayCounty: it takes the client's
		/// orders with an empty ProjectName and applies the same haul charge rule.
		/// </summary>
		void GetNoProjectClientInvoiceTotalsClayCounty(GenericCollection colOrders, Client client)
		{
			foreach (Order order in colOrders)
				if (order.Client.ID == client.ID && order.ProjectName == string.Empty)
				{
					if (order.ZoneKm != string.Empty)
					{
						if (Convert.ToDecimal (order.ZoneKm) != 0)
						{
							if (order.Lines.TotalNet () >= 44000)
								m_HaulTicketTotal += Math.Round (Convert.ToDecimal (order.ZoneKm) * (order.Lines.TotalNet () / 2000), 2, MidpointRounding.AwayFromZero);
							else
								m_HaulTicketTotal += Math.Round (Convert.ToDecimal (order.ZoneKm) * 22, MidpointRounding.AwayFromZero);
						}
					}

					foreach(OrderLine orderLine in order.Lines)
					{
						m_TotalNetPrice += Math.Round (orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);     
						m_TotalTax += Math.Round (orderLine.TotalVAT (), 2, MidpointRounding.AwayFromZero);
					}	
				}
			
			m_TotalTax = Math.Round (m_TotalTax, 2, MidpointRounding.AwayFromZero);
			m_TotalPrice = m_TotalNetPrice + m_TotalTax + m_HaulTicketTotal;
		}

		/// <summary>
		/// No-project counterpart of GetProjectInvoiceTotals, called by GroupTransactionsByNone
		/// just before a no-project header. It only adds to the running totals, so they must be
		/// zeroed first, as the per-client reset in ExportTransactionsWithIDs does.
		/// </summary>
		void GetNoProjectClientInvoiceTotals(GenericCollection colOrders, Client client)
		{
			foreach (Order order in colOrders)
				if (order.Client.ID == client.ID && order.ProjectName == string.Empty)
				{
					foreach (OrderLine orderLine in order.Lines)
					{
						//order line and client/project must be non-tax exempt
						if (BOLibrary.CurrentDepartment.Name == "Pinecrest Supply Group")
						{
							if (orderLine.Product.CalcFormulaId != 100 && !orderLine.Order.Client.TaxExempt && !orderLine.Order.Project.TaxExempt)
								m_TaxRate = orderLine.Product.VATPercent / 100m;
							else if (orderLine.Product.CalcFormulaId == 100)
							{
								m_TotalNetPrice += Math.Round (0.0768m * orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
								m_TotalTax += m_TaxRate * orderLine.BaseAmount;
								m_TotalTax += m_TaxRate * (0.0768m * orderLine.BaseAmount);
							}
						}
						m_TotalNetPrice += Math.Round (orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
						m_TotalTax += Math.Round (orderLine.TotalVAT (), 2, MidpointRounding.AwayFromZero);
					}
				}

			m_TotalTax = Math.Round (m_TotalTax, 2, MidpointRounding.AwayFromZero);
			m_TotalPrice = m_TotalNetPrice + m_TotalTax;
		}

		/// <summary>
		/// Chooses the tax rate from the client's no-project sales up to m_ToDate: above 5000 the
		/// rate is 0.06 plus a 0.5% surcharge on the part of 5000 not yet covered by exported
		/// orders, otherwise 0.065. Tax is then the rate times the whole net of this export's
		/// matching orders. Example: a total of 7000 with 3000 exported leaves 2000 and a 10.00
		/// surcharge; a net of 4000 then gives tax 240.00 and price 4250.00. At or below 5000 the
		/// surcharge field is left as it was.
		/// </summary>
		void GetNoProjectClientInvoiceTotalsWFA(GenericCollection colOrders, Client client)
		{
			// The threshold counts every non-deleted no-project order finished by m_ToDate,
			// exported or not, while GetNoProjectExportedTotal subtracts the client's exported
			// orders of any project.
			if (GetNoProjectTotal (client) > 5000)
			{
				m_TaxRate = 0.06m;
				m_First5KRemainingBalance = 5000 - GetNoProjectExportedTotal (client);
				// A balance of zero or less means exported orders already reach 5000, so the
				// surcharge is zero.
				if (m_First5KRemainingBalance > 0)
					m_TotalTaxSurcharge = m_First5KRemainingBalance * 0.005m;
				else
					m_TotalTaxSurcharge = 0;
			}
			else
				m_TaxRate = 0.065m;

			foreach (Order order in colOrders)
				if (order.Client.ID == client.ID && order.ProjectName == string.Empty)
				{
					foreach(OrderLine orderLine in order.Lines)
						m_TotalNetPrice += Math.Round (orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);					
				}

			// Tax is computed once on the summed net rather than per line, then rounded to cents.
			m_TotalTax = m_TaxRate * m_TotalNetPrice;
			m_TotalTax = Math.Round (m_TotalTax, 2, MidpointRounding.AwayFromZero);
			m_TotalPrice = m_TotalNetPrice + m_TotalTax + m_TotalTaxSurcharge;
		}

		/// <summary>
		/// Project counterpart of GetNoProjectClientInvoiceTotalsWFA, using GetProjectTotal and
		/// GetProjectExportedTotal for the 5000 threshold and the surcharge balance.
		/// </summary>
		void GetProjectInvoiceTotalsWFA(GenericCollection colOrders, Client client, Project project)
		{
			if (GetProjectTotal (project) > 5000)
			{
				m_TaxRate = 0.06m;
				m_First5KRemainingBalance = 5000 - GetProjectExportedTotal (project);
				if (m_First5KRemainingBalance > 0)
					m_TotalTaxSurcharge = m_First5KRemainingBalance * 0.005m;
				else
					m_TotalTaxSurcharge = 0;
			}
			else
				m_TaxRate = 0.065m;

			foreach (Order order in colOrders)
				if (order.Client.ID == client.ID && order.Project.Name == project.Name && order.Project.ID == project.ID)
				{
					foreach(OrderLine orderLine in order.Lines)
						m_TotalNetPrice += Math.Round (orderLine.BaseAmount, 2 , MidpointRounding.AwayFromZero);					
				}

			m_TotalTax = m_TaxRate * m_TotalNetPrice;
			m_TotalTax = Math.Round (m_TotalTax, 2, MidpointRounding.AwayFromZero);
			m_TotalPrice = m_TotalNetPrice + m_TotalTax + m_TotalTaxSurcharge;
		}


		/// <summary>
		/// Returns the absolute sum of BaseAmount over all lines of the project's non-deleted,
		/// already exported orders finished by m_ToDate, or 0 when there are none. The order IDs
		/// are read first, joined with commas and handed to DBAccess.GetSum as an IN list: IDs 4
		/// and 9 give "4,9,", trimmed to "4,9".
		/// </summary>
		decimal GetProjectExportedTotal (Project project)
		{
			decimal total = new decimal();
			string OrderIds = "";
			// Style 120 turns the finish time into fixed-width yyyy-mm-dd hh:mi:ss text, so
			// comparing it as a string with m_ToDate in the same layout orders by time.
			string Sql = @"SELECT ID FROM Orders WHERE RecordDeleted = 0 AND ExportedID IS NOT NULL AND ProjectID = " + project.ID.ToString () + 
				" AND (CONVERT(VARCHAR,Finished_DateTime,120) <= '" + m_ToDate.ToString ("yyyy-MM-dd HH:mm:ss") + "')";
			
			DataSet ds = Engine.ExtecuteSQLReturnDataset (Sql);
			
			
			if (ds.Tables [0].Rows.Count == 0)
				total = 0;
			else {
				for(int i = 0; i < ds.Tables [0].Rows.Count; i++)
					OrderIds += ds.Tables [0].Rows [i][0].ToString() + ",";
				
				// Math.Abs makes a negative sum count as a positive total.
				total = Math.Abs (DBAccess.GetSum ("OrderLines", "BaseAmount", "OrderID in (" + OrderIds.Remove (OrderIds.Length - 1) + ")"));
			}
			
			return total;
		}

		/// <summary>
		/// Same as GetProjectExportedTotal, but over all of the client's exported orders, whatever
		/// their project.
		/// </summary>
		decimal GetNoProjectExportedTotal (Client client)
		{
			decimal total = new decimal();
			string OrderIds = "";
			string Sql = @"SELECT ID FROM Orders WHERE RecordDeleted = 0 AND ExportedID IS NOT NULL AND ClientID = " + client.ID.ToString () + 
				" AND (CONVERT(VARCHAR,Finished_DateTime,120) <= '" + m_ToDate.ToString ("yyyy-MM-dd HH:mm:ss") + "')";
			
			DataSet ds = Engine.ExtecuteSQLReturnDataset (Sql);
			
			
			if (ds.Tables [0].Rows.Count == 0)
				total = 0;
			else {
				for(int i = 0; i < ds.Tables [0].Rows.Count; i++)
					OrderIds += ds.Tables [0].Rows [i][0].ToString() + ",";
				
				total = Math.Abs (DBAccess.GetSum ("OrderLines", "BaseAmount", "OrderID in (" + OrderIds.Remove (OrderIds.Length - 1) + ")"));
			}
			
			return total;
		}
		
		/// <summary>
		/// Same query as GetProjectExportedTotal without the ExportedID condition, so orders of
		/// earlier exports and of this one all count.
		/// </summary>
		decimal GetProjectTotal (Project project)
		{
			decimal total = new decimal();
			string OrderIds = "";
			string Sql = @"SELECT ID FROM Orders WHERE RecordDeleted = 0  AND ProjectID = " + project.ID.ToString () + 
				" AND (CONVERT(VARCHAR,Finished_DateTime,120) <= '" + m_ToDate.ToString ("yyyy-MM-dd HH:mm:ss") + "')";
			
			DataSet ds = Engine.ExtecuteSQLReturnDataset (Sql);
			
			
			if (ds.Tables [0].Rows.Count == 0)
				total = 0;
			else {
				for(int i = 0; i < ds.Tables [0].Rows.Count; i++)
					OrderIds += ds.Tables [0].Rows [i][0].ToString() + ",";
				
				total = Math.Abs (DBAccess.GetSum ("OrderLines", "BaseAmount", "OrderID in (" + OrderIds.Remove (OrderIds.Length - 1) + ")"));
			}
			
			return total;
		}
		
		/// <summary>
		/// Client-wide total over orders with a null ProjectID, exported or not.
		/// </summary>
		decimal GetNoProjectTotal (Client client)
		{
			decimal total = new decimal();
			string OrderIds = "";
			string Sql = @"SELECT ID FROM Orders WHERE RecordDeleted = 0 AND ProjectID IS NULL AND ClientID = " + client.ID.ToString () + 
				" AND (CONVERT(VARCHAR,Finished_DateTime,120) <= '" + m_ToDate.ToString ("yyyy-MM-dd HH:mm:ss") + "')";
			
			DataSet ds = Engine.ExtecuteSQLReturnDataset (Sql);

			
			if (ds.Tables [0].Rows.Count == 0)
				total = 0;
			else {
				for(int i = 0; i < ds.Tables [0].Rows.Count; i++)
					OrderIds += ds.Tables [0].Rows [i][0].ToString() + ",";
				
				total = Math.Abs (DBAccess.GetSum ("OrderLines", "BaseAmount", "OrderID in (" + OrderIds.Remove (OrderIds.Length - 1) + ")"));
			}
			
			return total;
		}

		/// <summary>
		/// Writes one cash sale as tab-separated rows: the three column-header rows, the TRNS row
		/// from WriteSalesReceiptHeader, a tax row unless the tax name is "NO TAX", and ENDTRNS.
		/// The order's lines go through WriteTransactionDetails, which appends them to the current
		/// QuickBooks invoice request rather than to the writer, and each is counted in
		/// m_Transactions.
		/// </summary>
		void ExportSalesReceipt (Order ticket, Client client, Project project, Department department)
		{			
			// This header fixes the column order; WriteSalesReceiptHeader has to emit its fields
			// in exactly this sequence.
			m_ExportWriter.WriteLine ("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE"); 
			m_ExportWriter.WriteLine ("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\tOTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t"); 
			m_ExportWriter.WriteLine ("!ENDTRNS"); 

			WriteSalesReceiptHeader(ticket, client, project);

			foreach(OrderLine orderLine in ticket.Lines)
			{
				WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
				m_Transactions++;
			}			
			
			if (m_SalesTaxName == "NO TAX") { } 
			else
				WriteTaxLine(ticket.Client, ticket, project);

			m_ExportWriter.WriteLine ("ENDTRNS");
		}
		
		/// <summary>
		/// Builds the TRNS row of a cash sale, field by field in the order of the !TRNS header. The
		/// amount covers this order alone, with net rounded per line and tax rounded once after
		/// summing: three lines with VAT 0.333 each give tax 1.00, where rounding each line would
		/// give 0.99.
		/// </summary>
		void WriteSalesReceiptHeader(Order order, Client client, Project project)
		{
			decimal TotalNetPrice = new decimal();
			decimal TotalTax = new decimal();
			decimal TotalPrice = new decimal();

			string trs = "TRNS" + "\t";
			trs += order.ID.ToString () + "\t";
			trs += "CASH SALE" + "\t";
			trs += m_ToDate.ToString ("MM/dd/yyyy") + "\t";
			trs += GetSalesReceiptsAccount () + "\t";
			
			trs += GetClientName (client, project) + "\t";
			
			trs += GetHeaderClass (client) + "\t";
			foreach (OrderLine line in order.Lines)
			{
				TotalNetPrice += Math.Round(line.BaseAmount, 2, MidpointRounding.AwayFromZero);
				TotalTax += line.TotalVAT ();
			}
			
			TotalPrice = TotalNetPrice + Math.Round(TotalTax, 2, MidpointRounding.AwayFromZero);
			
			trs += TotalPrice.ToString ("0.00") + "\t";
			trs += string.Empty + "\t";
			trs += order.Notes + "\t";
			trs += "N" + "\t";

			// TOPRINT is Y only for clients without an email; TOSEND near the end is the reverse,
			// so each receipt is either printed or sent.
			if (client.Email == string.Empty)
				trs += "Y" + "\t";
			else
				trs += "N" + "\t";

			trs += "Y" + "\t";
			
			// ADDR1 to ADDR3 are the order's client name and the client's address lines; ADDR4 and
			// ADDR5 stay empty.
			trs += order.ClientName + "\t";
			
			trs += GetClientAddress (client) + "\t";
			trs += GetClientAddress2 (client) + "\t";
			
			
			trs += string.Empty + "\t";
			trs += string.Empty + "\t";
			// DUEDATE is always 30 days after S2_Datetime, whatever the terms field says.
			trs += order.S2_Datetime.AddDays(30).ToString ("MM/dd/yyyy") + "\t";

			if (BOLibrary.CurrentDepartment.Name == "Brookvale Disposal Depot")
				trs += "Net 15" + "\t";
			else
				trs += "Net 30" + "\t";

			// Cash and card payments mark the receipt paid; a check alone does not.
			trs += (order.Payment || order.PaymentCard ? "Y" : "N") + "\t";
			trs += GetPayMethod (order) + "\t";
			trs += string.Empty + "\t";
			trs += order.DeliveryDate.ToString ("MM/dd/yyyy") + "\t";			
			trs += order.ProjectName + "\t";
			trs += string.Empty + "\t";			
			trs += string.Empty + "\t";

			if (BOLibrary.CurrentDepartment.Name == "Redstone Quarry Partners")
				trs += order.Custom1 + "\t";
			else
				trs += order.ProjectName + "\t";
			
			trs += string.Empty + "\t";			
			trs += string.Empty + "\t";
			
			// SADDR1 and SADDR2 are the project's street and city line; the seven empty fields
			// after them fill SADDR3 through EXTRA.
			trs += order.Project.Address1 + "\t";
			trs += order.Project.PostOffice + ", " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code + "\t";
			trs += string.Empty + "\t";			
			trs += string.Empty + "\t";			
			trs += string.Empty + "\t";			
			trs += string.Empty + "\t";			
			trs += string.Empty + "\t";			
			trs += string.Empty + "\t";			
			trs += string.Empty + "\t";			
			
			if (client.Email == string.Empty)
				trs += "N" + "\t";
			else
				trs += "Y" + "\t";
			
			trs += "N";			
			
			m_ExportWriter.WriteLine (trs);
		}
		
		/// <summary>
		/// Starts a new InvoiceAdd request in the current request set, fills customer, dates,
		/// reference number and both addresses, and leaves it in m_InvoiceAdd for
		/// WriteTransactionDetails to extend. The customer name comes from the base class's
		/// GetClientName rather than this class's department-specific one, and the bill-to address
		/// from order.Client rather than the client argument. The due date equals the transaction
		/// date, in line with the fixed terms. Each call takes a number from GetInvoiceNumberFrom,
		/// which advances the invoice counter.
		/// </summary>
		void WriteInvoiceHeader(Order order, GenericCollection colOrders, Client client, Project project)
		{
			//QBXML
			m_InvoiceAdd = m_RequestMsgSet.AppendInvoiceAddRq();
			//Set values for the IInvoiceAdd
			//<InvoiceAdd> 
			m_InvoiceAdd.CustomerRef.FullName.SetValue(base.GetClientName (client, project));
			//<TxnDate> 
			m_InvoiceAdd.TxnDate.SetValue(order.Finish_DateTime);
			//<RefNumber> 
			m_InvoiceAdd.RefNumber.SetValue(GetInvoiceNumberFrom (order));

			//<BillAddress> 
			//<Addr1> 
			m_InvoiceAdd.BillAddress.Addr1.SetValue(order.Client.Address1);
			//<Addr2> 
			m_InvoiceAdd.BillAddress.Addr2.SetValue(order.Client.Address2);
			//<Addr3>
			m_InvoiceAdd.BillAddress.Addr3.SetValue(string.Empty);
			//<Addr4>
			m_InvoiceAdd.BillAddress.Addr4.SetValue(string.Empty);
			//<City> 
			m_InvoiceAdd.BillAddress.City.SetValue(order.Client.PostOffice);
			//<State> 
			m_InvoiceAdd.BillAddress.State.SetValue(order.Client.State);
			//<PostalCode> 
			m_InvoiceAdd.BillAddress.PostalCode.SetValue(order.Client.PostCode.Code.ToString ());
			//</BillAddress> 
			//<Country> 
			m_InvoiceAdd.BillAddress.Country.SetValue("USA");
			//<PONumber> 
			m_InvoiceAdd.PONumber.SetValue(string.Empty);
			//<Terms> 
			m_InvoiceAdd.TermsRef.FullName.SetValue("Due on Receipt");
			//<DueDate> 
			m_InvoiceAdd.DueDate.SetValue(order.Finish_DateTime);

			//<ShipAddress> 
			//<Addr1> 
			m_InvoiceAdd.ShipAddress.Addr1.SetValue(order.Project.Address1);
			//<Addr2> 
			m_InvoiceAdd.ShipAddress.Addr2.SetValue(order.Project.PostOffice + ", " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code);
		}

		/// <summary>
		/// Writes an SPL row that books the 0.5% surcharge to Sales Tax Payable: amount is the
		/// negated surcharge, quantity -1 and price the surcharge, with the uncovered balance in
		/// the memo. Example: balance 2000.00 and surcharge 10.00 give amount -10.00, price 10.00
		/// and a memo ending "$2000.00 of 1st 5k". It relies on the fields set by a WFA totals
		/// method.
		/// </summary>
		void WriteTaxSurcharge (GenericCollection colOrders, Client client, Project project)
		{
			string spl = "SPL\t";
			spl += "0\t";
			spl += "INVOICE\t";
			spl += m_ToDate.ToString ("MM/dd/yyyy") + "\t";
			spl += "Sales Tax Payable\t";
			spl += GetTaxVendorName (project) + "\t";
			spl += GetHeaderClass (client) + "\t";
			spl += (-1 * m_TotalTaxSurcharge).ToString ("0.00") + "\t";
			spl += string.Empty + "\t";
			spl += "Tax Surcharge 0.5% on $" + m_First5KRemainingBalance.ToString ("0.00") + " of 1st 5k\t";
			spl += "N\t";
			spl += "-1\t";
			spl += m_TotalTaxSurcharge.ToString ("0.00") + "\t";
			spl += "0.5% Tax Surcharge\t";
			spl += string.Empty + "\t";
			spl += "N\t";
			spl += "N\t";
			spl += "NOTHING\t";
			spl += m_ToDate.ToString ("MM/dd/yyyy") + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			
			m_ExportWriter.WriteLine (spl);
		}
		
		/// <summary>
		/// Appends one line to m_InvoiceAdd, so WriteInvoiceHeader must have run earlier in the
		/// same session. Item name, description, unit price and quantity come from the
		/// department-aware helpers, and GetQnty yields a negated quantity. The amount is
		/// BaseAmount formatted to two decimals and read back as a double; the service date is the
		/// delivery date, or the finish date when no delivery date is set.
		/// </summary>
		void WriteTransactionDetails(Client client, Product item, OrderLine orderLine)
		{
			//<ORInvoiceLineAddList> 
			m_InvoiceLineAdd = m_InvoiceAdd.ORInvoiceLineAddList.Append().InvoiceLineAdd;
			//<InvoiceLineAdd> 
			//<ItemRef> 
			m_InvoiceLineAdd.ItemRef.FullName.SetValue(GetProductName (orderLine.Product));
			//<Desc> 
			m_InvoiceLineAdd.Desc.SetValue(GetDescription (orderLine));
			// The fuel surcharge line has a percent for its price and no quantity, neither of
			// them a number, so it is sent with its amount alone.
			if (orderLine.Product.Name != "PINECREST SUPPLY FUEL SURCHARGE")
			{
				//<ORRate> 
				//<Rate> 
				m_InvoiceLineAdd.ORRatePriceLevel.Rate.SetValue(Convert.ToDouble(GetLineUnitPrice (orderLine)));

				//<Quantity> 
				m_InvoiceLineAdd.Quantity.SetValue(Convert.ToDouble(GetQnty (orderLine)));
			}
			//<Amount> 
			m_InvoiceLineAdd.Amount.SetValue(Convert.ToDouble(orderLine.BaseAmount.ToString("0.00")));

			//<Other1> 
			m_InvoiceLineAdd.Other1.SetValue(orderLine.Order.DepRunningNo.ToString ());

			//<ServiceDate> 
			m_InvoiceLineAdd.ServiceDate.SetValue(orderLine.Order.DeliveryDate != DateTime.MinValue ? orderLine.Order.DeliveryDate : orderLine.Order.Finish_DateTime);
		}
		
		/// <summary>
		/// Writes an SPL freight row for one order, numbered after its lines. Amount and quantity
		/// are negated: at an order net of 44000 or more the quantity is net over 2000, otherwise
		/// 22, and the price is ZoneKM. Example: ZoneKM 3.5 with net 50000 gives amount -87.50,
		/// quantity -25.000 and price 3.50; with net 30000 it gives -77.00 and -22.000.
		/// </summary>
		void WriteTransactionDetailsforTransportZone (Client client, Order order, decimal ZoneKM)
		{			
			string spl = "SPL\t";
			spl += (order.Lines.Count + 1).ToString () + "\t";
			spl += "INVOICE\t";
			spl += m_ToDate.ToString ("MM/dd/yyyy") + "\t";
			spl += "400100\t";
			spl += "FREIGHT\t";
			spl += "STANDARD\t";
			if (order.Lines.TotalNet () >= 44000) 
				spl += (Math.Round (ZoneKM * (order.Lines.TotalNet () / 2000) * -1, 2, MidpointRounding.AwayFromZero)).ToString ("0.00") + "\t";
			else
				spl += (Math.Round (ZoneKM * 22 * -1, 2, MidpointRounding.AwayFromZero)).ToString ("0.00") + "\t";
			spl += string.Empty + "\t";
			spl += "FREIGHT CHARGES\t";
			spl += "N\t";

			if (order.Lines.TotalNet () >= 44000)
				spl += (Math.Round (((order.Lines.TotalNet() / 2000 * -1)), 3, MidpointRounding.AwayFromZero)).ToString ("0.000") + "\t";
			else
				spl += Math.Round (-22m, 3, MidpointRounding.AwayFromZero).ToString ("0.000") + "\t";

			spl += ZoneKM.ToString ("0.00") + "\t";
			spl += "Transport Fee\t";
			spl += string.Empty + "\t";
			spl += "N\t";
			spl += "N\t";
			spl += "NOTHING\t";
			spl += (order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate.ToString ("MM/dd/yyyy") : order.Finish_DateTime.ToString ("MM/dd/yyyy")) + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			
			m_ExportWriter.WriteLine (spl);
		}

		/// <summary>
		/// Line description by department or company: product remarks for two, the project name for
		/// one, the haulier name for another, else the product name. Double quotes in remarks and
		/// names become two single quotes; project and haulier names pass through unchanged.
		/// </summary>
		string GetDescription(OrderLine ol)
		{
            if (BOLibrary.CurrentDepartment.ToString() == "Maple Ridge Quarries" || BOLibrary.CurrentCompany.ToString() == "Oakdale Minerals")
				return ol.Product.Remarks.Replace ("\"", "''");
			else if (BOLibrary.CurrentDepartment.ToString () == "Silverton Haulage")
				return ol.Order.ProjectName;
			else if (BOLibrary.CurrentCompany.ToString () == "Eastbrook Paving")
				return ol.Order.HaulierName;
			else
				return ol.Product.Name.Replace ("\"", "''");
		}

        /// <summary>
        /// One named department uses the client's Fax2 as the rep; all others leave it empty.
        /// </summary>
        string GetRep(Client client)
        {
			if (BOLibrary.CurrentDepartment.ToString () == "Ridgeway Supply")
				return client.Fax2;
			else
				return string.Empty;
		}

		/// <summary>
		/// Pay method text for a cash sale. One department always reports a fixed card name.
		/// Elsewhere cash is tested first, then check, then card, so an order with several flags
		/// takes the first of these; card orders report order.Custom2 except in one department that
		/// uses a fixed name.
		/// </summary>
		string GetPayMethod(Order order)
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Summit Reclaim Partners")
            {
					return "VISA";
            }
			else if (BOLibrary.CurrentDepartment.ToString () == "Cedar Point Builders")
			{
				if (order.Payment)
					return "CASH";
				else if (order.PaymentCheck)
					return "CHECK";
				else if (order.PaymentCard)
					return "Visa";
				else
					return string.Empty;
			}
			else
			{
				if (order.Payment)
					return "CASH";
				else if (order.PaymentCheck)
					return "CHECK";
				else if (order.PaymentCard)
					return order.Custom2;
				else
					return string.Empty;
			}
		}
		
		
		/// <summary>
		/// Deposit account for cash sales: three named departments use Undeposited Funds, all
		/// others Deposits on Hand.
		/// </summary>
		string GetSalesReceiptsAccount()
		{
			if (BOLibrary.CurrentDepartment.Name == "Summit Reclaim Partners" || BOLibrary.CurrentDepartment.Name == "Midvale Depot" || BOLibrary.CurrentDepartment.ToString () == "Cedar Point Builders")
				return "Undeposited Funds";
			else
				return "Deposits on Hand";
		}
		
		/// <summary>
		/// Two named departments turn printing off; GetToSend turns sending on for one of them.
		/// </summary>
		string GetToPrint ()
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Lakeshore Homes Group" || BOLibrary.CurrentDepartment.ToString () == "Ridgeway Supply")
				return "N";
			else
				return "Y";
		}

		string GetToSend ()
		{
			if (BOLibrary.CurrentDepartment.ToString () ==  "Lakeshore Homes Group")
				return "Y";
			else
				return "N";
		}

		/// <summary>
		/// The header class is always empty.
		/// </summary>
		string GetHeaderClass (Client client)
		{
			return string.Empty;
		}

		/// <summary>
		/// Line class: the product's recipe in one department, its product type name in another,
		/// empty elsewhere.
		/// </summary>
		string GetDetailsClass (Client client, OrderLine orderLine)
		{
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Northgate Quarry Ltd")
                return orderLine.Product.Recipe;
            else if (BOLibrary.CurrentDepartment.ToString () == "Westfield Builders Supply")
				return orderLine.Product.ProductType.Name;
			else
				return string.Empty;
		}
		
		/// <summary>
		/// Writes an SPL row for a 7.68% fuel surcharge on the line's base amount, dated by the
		/// delivery date or, failing that, the finish date. Example: base 250 gives amount -19.20.
		/// The row is marked taxable only when m_TaxRate is above zero, so it depends on a totals
		/// method having set the rate.
		/// </summary>
		void WriteFuelSurcharge (OrderLine ol)
		{
			string spl = "SPL\t";
			spl += string.Empty + "\t";
			spl += "INVOICE\t";
			spl += (ol.Order.DeliveryDate != DateTime.MinValue ? ol.Order.DeliveryDate.ToString ("MM/dd/yyyy") : ol.Order.Finish_DateTime.ToString ("MM/dd/yyyy")) + "\t";
			spl += "600 · SALES:607 · FREIGHT INCOME:623 · FUEL SURCHARGE\t";
			spl += string.Empty + "\t";	
			spl += string.Empty + "\t";
			spl += (-0.0768m * ol.BaseAmount).ToString ("0.00") + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			spl += "N\t";
			spl += string.Empty + "\t";
			spl += "7.68%\t";
			spl += "FUEL- PSG\t";
			spl += string.Empty + "\t";
			spl += (m_TaxRate > 0 ? "Y" : "N") + "\t";			
			spl += "N\t";
			spl += "NOTHING\t";
			spl += (ol.Order.DeliveryDate != DateTime.MinValue ? ol.Order.DeliveryDate.ToString ("MM/dd/yyyy") : ol.Order.Finish_DateTime.ToString ("MM/dd/yyyy")) + "\t";
			spl += string.Empty + "\t";
			spl += "FUEL SURCHARGE\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			spl += string.Empty + "\t";
			
			m_ExportWriter.WriteLine (spl);
		}

		/// <summary>
		/// One department ships via the vehicle registration, another via the vehicle group text
		/// without its first three characters; all others leave it empty.
		/// </summary>
		string GetShipVia (Order order)
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Greenacre Earthworks Company")
				return order.VehicleRegNo;
			else if (BOLibrary.CurrentDepartment.ToString () == "Pinecrest Supply Group")
				return order.Vehicle.VehicleGroup.ToString ().Remove (0, 3);
			else
				return string.Empty;
		}

		/// <summary>
		/// Returns "City, Region Code" for the project when any of the three parts is set, so empty
		/// parts leave their separators in place; when all three are empty it returns an empty
		/// string.
		/// </summary>
		string GetProjectCityStateZip (Order order)
		{
			if ((order.Project.PostOffice != string.Empty || order.Project.PostCode.PostRegion.Name != string.Empty || order.Project.PostCode.Code != string.Empty))
				return order.Project.PostOffice + ", " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code;
			else
				return string.Empty;
		}
		
		/// <summary>
		/// PO number from a custom order field in several departments, in one only when the order
		/// has no project; all others use the project's second address line.
		/// </summary>
		string GetPONum (Order order)
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Ridgeway Supply")
				return order.Custom2;
			else if (BOLibrary.CurrentDepartment.ToString () == "Greenacre Earthworks Company")
				return order.Custom2;			
			else if (BOLibrary.CurrentDepartment.Name == "Pinecrest Supply Group" && order.Project.ID == 0)
				return order.Custom4;
			else if (BOLibrary.CurrentDepartment.Name == "Redstone Quarry Partners")
				return order.Custom2;
			else if (BOLibrary.CurrentDepartment.Name == "Riverbend Minerals Co")
				return order.Custom1;
			else
				return order.Project.Address2;
		}
		
		/// <summary>
		/// One department dates invoices with the current day; the others use the end of the export
		/// range.
		/// </summary>
		string GetInvoiceDate (Order order)
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Pinecrest Supply Group")
				return DateTime.Now.ToString ("MM/dd/yyyy");
			else
				return m_ToDate.ToString ("MM/dd/yyyy");
		}
	
		/// <summary>
		/// Customer name as QuickBooks must match it. Some departments build Client:Project or
		/// Group:Client, the colon form QuickBooks uses for a job under a customer; others use an
		/// address line, Fax2 or the plain name. Two departments fall back to the client name when
		/// the project is null, and one of them also does so for clients in group 1.
		/// </summary>
		string GetClientName(Client client, Project project)
		{
            if (BOLibrary.CurrentDepartment.ToString() == "Hillcrest Quarry Group")
                return client.Address1;
			else if (BOLibrary.CurrentDepartment.ToString () == "Foxglen Stone")
				return client.Name + ":" + project.Name;
            else if (BOLibrary.CurrentDepartment.ToString() == "Cedar Point Builders")
                return client.ClientGroup.Name + ":" + client.Name;
            else if (BOLibrary.CurrentDepartment.ToString () == "Summit Reclaim Partners")
            {
					if (project == null)
						return client.Name;
					else
						return client.Name + ":" + project.Name;
			}
			else if (BOLibrary.CurrentDepartment.ToString () == "Silverton Haulage")
            {
				if (client.ClientGroup.ID == 1)
				{
					return client.Name;
				}
				else
				{
					if (project == null)
						return client.Name;
					else
						return client.Name + ":" + project.Name;
				}
			}
			else if (BOLibrary.CurrentDepartment.ToString () == "Birchwood Supply" || BOLibrary.CurrentCompany.Name == "Stonebridge Minerals Corp")
				return client.Fax2;
			else
				return client.Name;
		}
		
		/// <summary>
		/// Client display name: an address line in one department, the client name elsewhere.
		/// </summary>
		string GetClientNameAddress (Client client)
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Hillcrest Quarry Group")
				return client.Address1;
			else
				return client.Name;
		}
		
		string GetClientAddress(Client client)
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Hillcrest Quarry Group")
				return client.Address2;
			else
				return client.Address1;
		}
		
		/// <summary>
		/// Second address line, falling back to a "City, State Code" line when Address2 is empty,
		/// except in two departments that return Address2 as it is. GetClientAddress3 returns the
		/// city line only when Address2 is set, so used together they show it once.
		/// </summary>
		string GetClientAddress2(Client client)
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Summit Reclaim Partners" || BOLibrary.CurrentDepartment.Name.ToString() == "Northgate Quarry Ltd")
				return client.Address2;
			else
			{
				if (client.Address2 != string.Empty)
					return client.Address2;
				else
					return client.PostOffice + ", " + client.State + " " + client.PostCode.Code;
			}
		}

		/// <summary>
		/// Third address line, the counterpart of the GetClientAddress2 fallback.
		/// </summary>
		string GetClientAddress3(Client client) 
		{
			if (client.Address2 == string.Empty)
				return string.Empty;
			else
				return client.PostOffice + ", " + client.State + " " + client.PostCode.Code;
		}
		
		/// <summary>
		/// Writes the SPL row that books sales tax to Sales Tax Payable for the vendor from
		/// GetTaxVendorName. The amount is the negated tax: the ticket's total VAT when a ticket is
		/// passed, otherwise m_TotalTax, so on the invoice path a totals method must have run
		/// first; one department always writes 0.00. Example: m_TotalTax 42.5 gives -42.50. The
		/// rate column is GetSalesTax plus a percent sign, or in one department the tax name
		/// itself.
		/// </summary>
		void WriteTaxLine(Client client, Order ticket, Project project)
		{
			decimal mvaMultiFactor = decimal.Parse (DBAccess.GetDBSettings (0, "MVAFactor", "7"), System.Globalization.CultureInfo.InvariantCulture);
			
			string spl = "SPL\t";
			spl += "0\t";
            // In sales-receipt mode with a ticket, a paid ticket is typed as a cash sale.
            if (Convert.ToBoolean(DBAccess.GetAppSetting("QBSalesReceipts", false, null, BOLibrary.CurrentDepartment, null).Value) && ticket != null)
            {
                if (ticket.PaymentCard || ticket.PaymentCheck || ticket.Payment)
                    spl += "CASH SALE" + "\t";
            }
            else
			spl += "INVOICE" + "\t";
			spl += m_ToDate.ToString ("MM/dd/yyyy") + "\t";
			spl += "Sales Tax Payable" + "\t";
			spl += GetTaxVendorName (project) + "\t";
			spl += string.Empty + "\t";
			
			if (BOLibrary.CurrentDepartment.Name.ToString () == "Northgate Quarry Ltd")
				spl += 0.ToString ("0.00") + "\t";
			else
			{
				if (ticket != null)
					spl += (-1 * ticket.Lines.TotalVAT ()).ToString ("0.00") + "\t";
				else
					spl += (-1 * m_TotalTax).ToString ("0.00") + "\t";
			}
			
			spl += "0" + "\t";
			spl += GetSalesTaxDescription (client) + "\t";
			spl += "N" + "\t";

			spl += string.Empty + "\t";
			if (BOLibrary.CurrentDepartment.ToString () == "Elmhurst Earthmoving")
			{
				if (m_SalesTaxName == "Non Taxable")
					spl += "0.0" + "\t";
				else
					spl += m_SalesTaxName + "\t";
			}
			else
				spl += GetSalesTax (client, project) + "%\t";
			spl += GetSalesTaxName (client, null, project) + "\t";
			spl += string.Empty + "\t";//MEMO
			spl += "N" + "\t";//CLEAR
			spl += "N" + "\t";//REIMBEXP
			spl += "NOTHING" + "\t";//EXTRA
			spl += string.Empty + "\t";//YEARTODATE
			spl += string.Empty + "\t";//WAGEBASE
			spl += string.Empty + "\t";//TOPRINTCST1 - Addrline1 - Use for selling TAX ID to customer
			spl += string.Empty + "\t";//TOPRINTCST2 - Addrline2
			spl += string.Empty + "\t";//TOPRINTCST3 - Addrline3
			spl += string.Empty + "\t";
			spl += "AUTOSTAX";
			
			m_ExportWriter.WriteLine (spl);
		}

		string GetSalesTaxDescription (Client client)
		{
			return "Sales Tax";
		}

		/// <summary>
		/// Overwrites m_SalesTaxName with the line's VAT percent, formatted without decimals and
		/// followed by a percent sign, so 7 gives "7%"; a zero percent restores the SalesTax
		/// setting. The new name stays in effect for later tax rows.
		/// </summary>
		void GetSalesTaxNameZenbelio(Client client, OrderLine orderLine)
		{
			if (orderLine.VATPercent > 0)
				m_SalesTaxName = orderLine.VATPercent.ToString("0") + "%";
			else
				m_SalesTaxName = DBAccess.GetAppSetting ("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString ();
		}

		/// <summary>
		/// Tax item name for the tax row. Three departments give exempt clients "Exempt"; one maps
		/// m_TaxRate 0.06 to the 6.0% item and any other rate to 6.5%; one uses the project type
		/// name; the rest use m_SalesTaxName, or "Sales Tax" when it is empty.
		/// </summary>
		string GetSalesTaxName(Client client, OrderLine orderLine, Project project)
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Lakeshore Homes Group")
			{
				if (client.TaxExempt)
					return "Exempt";
				else
					return "Other Sales Tax";
			}
			else if (BOLibrary.CurrentDepartment.ToString () == "Harbor Gravel Works")
			{
				if (client.TaxExempt)
					return "Exempt";
				else if (m_TaxRate == 0.06m)
					return "6.0% Sales Tax";
				else
					return "6.5% Sales Tax";
			}
			else if (BOLibrary.CurrentDepartment.ToString () == "Cedar Point Builders")
			{
				if (project != null)
					return project.ProjectType.Name;
				else
					return string.Empty;
			}
			else
			{
				if (BOLibrary.CurrentDepartment.ToString() == "Bayside Dredging" )
				{
					if (client.TaxExempt)
						return "Exempt";
					else
						return m_SalesTaxName != string.Empty ? m_SalesTaxName : "Sales Tax";
				}
				else
					return m_SalesTaxName != string.Empty ? m_SalesTaxName : "Sales Tax";
			}
		}

		/// <summary>
		/// Tax percent text. In the general case a tax-exempt project gives 0.000, an exempt client
		/// still gets the project's own percent when set, and otherwise the project percent comes
		/// before the client's, with the MVAFactor setting (default 7) as the last fallback.
		/// Example: project percent 0 and client 8.25 give "8.250". MVAFactor is parsed with the
		/// invariant culture, so it needs a dot as decimal separator.
		/// </summary>
		string GetSalesTax (Client client, Project project)
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Bayside Dredging")
			{
				if (client.TaxExempt)
					return "0.00";
				else
				{
					// Here the fallback has no fixed format, so a setting of 7 prints as "7"
					// rather than "7.000".
					if (client.VATPercent == 0)
						return Decimal.Parse (DBAccess.GetDBSettings (0, "MVAFactor", "7"), System.Globalization.CultureInfo.InvariantCulture).ToString ();
					else
						return client.VATPercent.ToString ("0.000");
				}
			}
			else if (BOLibrary.CurrentDepartment.ToString () == "Harbor Gravel Works")
			{
				if (client.TaxExempt)
					return "0.00";
				else if (m_TaxRate == 0.06m)
					return "6.00";
				else
					return "6.50";
			}
			else
			{
				if (project != null)
				{
					if (project.TaxExempt)
						return "0.000";
					else if (client.TaxExempt)
					{
						if (project.VATPercent != 0)
							return project.VATPercent.ToString ("0.000");
						else
							return "0.000";
					}
					else
					{
						if (project.VATPercent != 0)
							return project.VATPercent.ToString ("0.000");
						else if (client.VATPercent != 0)
							return client.VATPercent.ToString ("0.000");
						else
							return Decimal.Parse (DBAccess.GetDBSettings (0, "MVAFactor", "7"), System.Globalization.CultureInfo.InvariantCulture).ToString ("0.000");
					}
				}
				else
				{
					if (client.TaxExempt)
						return "0.000";
					else if (client.VATPercent != 0)
						return client.VATPercent.ToString ("0.000");
					else
						return Decimal.Parse (DBAccess.GetDBSettings (0, "MVAFactor", "7"), System.Globalization.CultureInfo.InvariantCulture).ToString ("0.000");
				}
			}
		}

		/// <summary>
		/// OTHER1 header text by department: a custom field, the export range as "MM/dd - MM/dd",
		/// the project code, nothing, the project name, or by default the ticket running number.
		/// </summary>
		string GetHeaderOther1 (Order order)
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Greenacre Earthworks Company")
				return order.Custom3;
			else if (BOLibrary.CurrentDepartment.ToString () == "Pinecrest Supply Group")
				return m_FromDate.ToString ("MM/dd") + " - " + m_ToDate.ToString ("MM/dd");
			else if (BOLibrary.CurrentDepartment.ToString () == "Harbor Gravel Works")
				return order.Project.Code;
            else if (BOLibrary.CurrentDepartment.Name.ToString() == "Northgate Quarry Ltd")
                return String.Empty;
			else if (BOLibrary.CurrentDepartment.Name == "Redstone Quarry Partners")
				return order.ProjectName;
            else
                return order.DepRunningNo.ToString();
		}

		/// <summary>
		/// Vendor for tax rows: a fixed name in one department, the project type's remarks in
		/// another (empty without a project), else the SalesTaxVendor setting. An empty setting
		/// shows a warning on every call and yields an empty vendor.
		/// </summary>
		string GetTaxVendorName (Project project)
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Westfield Builders Supply")
				return "WESTFIELD BUILDERS";
			else if (BOLibrary.CurrentDepartment.ToString() == "Cedar Point Builders")
			{
				if (project != null)
					return project.ProjectType.Remarks;
				else
					return string.Empty;
			}
			else
			{
				if (m_SalesTaxVendor != string.Empty)
					return m_SalesTaxVendor;
				else
				{
					MessageBox.Show ("Warning: \nThe Sales Tax Vendor field is empty.  \nPlease populate and regenerate export.");
					return string.Empty;
				}
			}
		}
		
		/// <summary>
		/// Invoice reference for a header. In invoices-table mode it issues consecutive numbers
		/// from the one the user entered, with a department-specific letter in front: a start of
		/// 1000 gives T1000, T1001, T1002 and leaves m_lastInvoiceNbr at 1002 for the export
		/// record. Each call uses up a number, so it must run once per invoice.
		/// </summary>
		string GetInvoiceNumberFrom (Order order)
		{
			if (BOLibrary.CurrentDepartment.GetInvoiceNumberFrom == GetInvoiceNumbersFrom.InvoicesTable) {
				if (m_Counter == 0)
					m_lastInvoiceNbr = m_startingInvoiceNbr;
				if (m_Counter != 0)
					m_lastInvoiceNbr++;
				m_Counter++;
				if (BOLibrary.CurrentDepartment.ToString () == "Greenacre Earthworks Company")
					return "S" + m_lastInvoiceNbr;
				else if (BOLibrary.CurrentDepartment.ToString () == "Bayside Dredging")
					return "P" + m_lastInvoiceNbr;
				else
					return "T" + m_lastInvoiceNbr;
			} else if (BOLibrary.CurrentDepartment.GetInvoiceNumberFrom == GetInvoiceNumbersFrom.InvoiceIDs) {
				// In invoice-ID mode the number is read from the Invoices table for the order; no
				// row, or any other error, clears m_GoodExport and yields an empty reference.
				try {
					DataSet ds = Engine.ExtecuteSQLReturnDataset ("SELECT InvoiceNumber FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID + ")");
					return m_CurrentInvoiceNumber = ds.Tables[0].Rows[0][0].ToString();
				}
				catch(Exception) {
					m_GoodExport = false;
					return string.Empty;
				}
			} else
				return string.Empty;
		}

		/// <summary>
		/// Looks up an order's invoice number and keeps it in m_CurrentInvoiceNumber; when none is
		/// found it warns with the ticket's running number and clears m_GoodExport, which makes the
		/// export return 0.
		/// </summary>
		void CheckIfInvoiceExists (Order order)
		{
			try
			{
				DataSet ds = Engine.ExtecuteSQLReturnDataset ("SELECT InvoiceNumber FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID + ")");
				m_CurrentInvoiceNumber = ds.Tables[0].Rows[0][0].ToString();
			}
			catch(Exception)
			{
				MessageBox.Show ("WARNING: \nNo invoice created for Ticket# " + order.DepRunningNo.ToString () + ".  \nPlease create invoice and re-export.");
				m_GoodExport = false;
			}
		}

		/// <summary>
		/// Item name by the department's product-name source: the account number, "Group:Name",
		/// "Type:Name", the remarks, or the plain name. An empty account number shows a warning and
		/// yields an empty item name.
		/// </summary>
		string GetProductName(Product product)
		{
			if (BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.Account) {
				if (product.AccountNo == string.Empty) {
					MessageBox.Show ("Warning: \n" + product.Name + " has an empty Account field.  \nPlease populate and regenerate export.");
					return string.Empty;
				} else
					return product.AccountNo;
			} else if (BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.ProductGroups)
				return product.ProductGroup.Name + ":" + product.Name;
			else if (BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.ProductTypes)
				return product.ProductType.Name + ":" + product.Name;
			else if (BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.Remarks)
				return product.Remarks;
			else
				return product.Name;
		}
		
		/// <summary>
		/// Quantity text, always negated. A positive M3stk is used in place of Net; in a pounds
		/// database, values outside the tonne category are divided by 2000 and rounded to three
		/// decimals. Example: Net 45000 in pounds gives "-22.500", and Net 12.5 in tons gives
		/// "-12.5000". One department always sends 0.00.
		/// </summary>
		string GetQnty(OrderLine ol)
		{
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Northgate Quarry Ltd")
                return 0.ToString("0.00");
            // The fuel surcharge product has no quantity; WriteTransactionDetails does not ask for
            // one for it.
            if (ol.Product.Name == "PINECREST SUPPLY FUEL SURCHARGE")
				return string.Empty;
			else if (ol.M3stk > 0) {
				if (ol.Product.Category != ENUnit.ToneKgs) {
					if (m_dbUnit == "Pounds")
						return Math.Round(-1 * ol.M3stk / 2000, 3, MidpointRounding.AwayFromZero).ToString ("0.000");
					else
						return (-1 * ol.M3stk).ToString ("0.000");
				} else
					return (-1 * ol.M3stk).ToString ("0.000");
			}
			else
			{
				if (m_dbUnit == "Pounds")
					return Math.Round(-1 * ol.Net / 2000, 3, MidpointRounding.AwayFromZero).ToString ("0.000");
				else
					return (-1 * ol.Net).ToString ("0.0000");
			}
		}

		/// <summary>
		/// Terms text by department; the rest map the DefaultTerms setting: 0 or an unknown value
		/// gives Net 30, 1 Net 15, 2 Due on receipt, and 3 the client's own days. Example: setting
		/// 3 with TermsOfPayment 45 gives "Net 45", and 0 days gives Due on receipt.
		/// </summary>
		string GetTerms(Client client)
		{
            if (BOLibrary.CurrentDepartment.ToString () == "Greenacre Earthworks Company")
				return "DUE BY THE 20TH";
            else if (BOLibrary.CurrentDepartment.Name == "Westfield Builders Supply")
                return client.Remarks;
            else if (BOLibrary.CurrentDepartment.ToString() == "Willow Creek Aggregate")
            {
                if (client.Remarks != "")
                    return client.Remarks;
                else
                    return "Net 30";
            }
			else if (BOLibrary.CurrentDepartment.ToString () == "Pinecrest Supply Group")
            {
                return client.Bank;
            }
            if (BOLibrary.CurrentDepartment.ToString() == "Granite Valley Reuse")
            {
                if (client.Remarks != "")
                {
                    return client.Remarks;
                }
                else
                    return "NET 30";
            }
            else if (BOLibrary.CurrentDepartment.Name == "Redstone Quarry Partners")
				return "Due on receipt";
			else {
				string terms = DBAccess.GetAppSetting ("DefaultTerms", "0", null, BOLibrary.CurrentDepartment, null).Value.ToString ();
				switch (terms) {
				case "0":
					return "Net 30";
				case "1":
					return "Net 15";
				case "2":
					return "Due on receipt";
				case "3":
					if (client.TermsOfPayment == 0)
						return "Due on receipt";
					else
						return "Net " + client.TermsOfPayment;
				default:
					return "Net 30";
				}
			}
		}
		
		/// <summary>
		/// Due date text, in step with GetTerms. One department uses the 20th of the month after
		/// the delivery or finish date, and AddMonths carries a December ticket into January of the
		/// next year. Another reads the client's remarks: "Net 10th" gives the 10th of the month
		/// after m_ToDate, "Net 30" or blank gives m_ToDate plus 30 days, and unknown text returns
		/// a warning string in place of a date. The rest add 30, 15, 0 or the client's days to
		/// m_ToDate according to DefaultTerms.
		/// </summary>
		string GetDueDate(Order order, Client client)
		{
			if (BOLibrary.CurrentDepartment.Name == "Redstone Quarry Partners")
				return "Due on receipt";
			else if (BOLibrary.CurrentDepartment.ToString () == "Greenacre Earthworks Company")
			{
				DateTime dt = (order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate : order.Finish_DateTime);
				string fmonth = dt.AddMonths (1).ToString ("MM");
				string fday = "20";
				string fyear = dt.AddMonths (1).ToString ("yyyy");
				return fmonth + "/" + fday + "/" + fyear;
			}
			else if (BOLibrary.CurrentDepartment.ToString () == "Willow Creek Aggregate")
            {
                //1st = If Client.Remarks = Net 10 | due = m_ToDate.Month + 1 + "10"
                //2nd = If Client.Remarks = Net 30 || Due on this date if blank = m_ToDate.AddDays (30)
                //3rd = if Client.Remarks = Due on receipt || invoice date = m_ToDate
                if (order.Client.Remarks == "Net 10th")
                {
                    string fmonth = m_ToDate.AddMonths(1).ToString("MM");
                    string fday = "10";
                    string fyear = m_ToDate.AddMonths(1).ToString("yyyy");
                    return fmonth + "/" + fday + "/" + fyear;
                }
                else if (order.Client.Remarks == "Net 30" || order.Client.Remarks == "")
                    return m_ToDate.AddDays(30).ToString("MM/dd/yyyy");
                else if (order.Client.Remarks == "Due on receipt")
                    return "Due on receipt";
                else
                    return "WARNING:" + order.Client.Name + " has an unknown due date in the Remarks field.";
            }
			else
			{
				DateTime dt = m_ToDate;
				string terms = DBAccess.GetAppSetting ("DefaultTerms", "0", null, BOLibrary.CurrentDepartment, null).Value.ToString ();
				switch (terms) {
				case "0":
					return dt.AddDays (30).ToString ("MM/dd/yyyy");
				case "1":
					return dt.AddDays (15).ToString ("MM/dd/yyyy");
				case "2":
					return m_ToDate.ToString ("MM/dd/yyyy");
				case "3":
					return dt.AddDays (client.TermsOfPayment).ToString ("MM/dd/yyyy");
				default:
					return dt.AddDays (30).ToString ("MM/dd/yyyy");
				}
			}
		}
		
		/// <summary>
		/// Unit price as text: BaseAmount divided by the same quantity GetQnty reports, without the
		/// sign. Example: base 300 and Net 40000 in a pounds database give 300 / 20 = "15.00". One
		/// department divides by the weight over 2204.6 and rounds to cents; another uses
		/// ProdUnitPrice with three decimals for products that have a second unit.
		/// </summary>
		string GetLineUnitPrice(OrderLine ol)
		{
            // The fuel surcharge price is a percent and not a number; WriteTransactionDetails does
            // not send a rate for that product.
            if (ol.Product.Name == "PINECREST SUPPLY FUEL SURCHARGE")
                return "7.68%";
            else if (BOLibrary.CurrentDepartment.Name.ToString() == "Northgate Quarry Ltd")
            {
                if (ol.M3stk > 0)
                {
                    if (ol.Product.Category != ENUnit.ToneKgs)
                        return Math.Round((ol.BaseAmount / (ol.M3stk / 2204.6m)), 2, MidpointRounding.AwayFromZero).ToString("0.00");
                    else
                        return Math.Round(ol.BaseAmount / ol.M3stk, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                }
                else
                    return Math.Round((ol.BaseAmount / (ol.Net / 2204.6m)), 2, MidpointRounding.AwayFromZero).ToString("0.00");
            }
            else
			{
				if (ol.M3stk > 0) {
					if (ol.Product.Category != ENUnit.ToneKgs) {
						if (m_dbUnit == "Pounds")
							return (ol.BaseAmount / (ol.M3stk / 2000)).ToString ("0.00");
						else
							return (ol.BaseAmount / ol.M3stk).ToString ("0.00");
					} else
						return (ol.BaseAmount / ol.M3stk).ToString ("0.00");
				} else {
					if (BOLibrary.CurrentDepartment.ToString () == "Greenacre Earthworks Company")
					{
						if (ol.Product.Unit2.ID != 0)
							return ol.ProdUnitPrice.ToString("0.000");
						else
						{
							if (m_dbUnit == "Pounds")
								return (ol.BaseAmount / (ol.Net / 2000)).ToString ("0.000");
							else
								return (ol.BaseAmount / ol.Net).ToString ("0.000");
						}
					}
					else
					{
						if (m_dbUnit == "Pounds")
							return (ol.BaseAmount / (ol.Net / 2000)).ToString ("0.00");
						else
							return (ol.BaseAmount / ol.Net).ToString ("0.00");
					}
				}
			}
		}
		/// <summary>
		/// Quotes a value for comma-separated output: inner quotes are doubled first, then a value
		/// containing a comma, quote or newline is wrapped in quotes. Example: a"b becomes "a""b";
		/// a plain word comes back unchanged.
		/// </summary>
		string Escape(string s)
		{
			if(s.Contains(QUOTE)) s = s.Replace(QUOTE, ESCAPED_QUOTE);
			if(s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1) s = QUOTE + s + QUOTE; 
			return s;
		}

		/// <summary>
		/// Second free field by department: remarks, vehicle registration, a custom field, the
		/// product unit, project reference and name, or the running number; by default the escaped
		/// product name. One department writes both weights divided by 2000, so 44000 and 16000
		/// give "22.00   |   8.00". The dump-product test must stay ahead of the list that names
		/// the same department, or those products would get the plain remarks.
		/// </summary>
		string GetOther2 (OrderLine ol)
		{
            if (BOLibrary.CurrentDepartment.ToString() == "Willow Creek Aggregate" && ol.Product.Name.Contains("DUMP"))
                return ol.Product.Remarks + " - " + ol.Order.Vehicle.RegNo;
            else if (BOLibrary.CurrentDepartment.ToString () == "Pinecrest Supply Group" ||
				BOLibrary.CurrentDepartment.ToString () == "Granite Valley Reuse" ||
				BOLibrary.CurrentDepartment.ToString () == "Willow Creek Aggregate" ||
				BOLibrary.CurrentDepartment.ToString () == "Riverbend Minerals Co")
				return ol.Product.Remarks;
			else if (BOLibrary.CurrentDepartment.ToString () == "Greenacre Earthworks Company" || BOLibrary.CurrentCompany.ToString () == "Eastbrook Paving")
				return ol.Order.Vehicle.RegNo.ToString ();
			else if (BOLibrary.CurrentDepartment.ToString () == "Ridgeway Supply")
				return ol.Order.Custom2;
			else if (BOLibrary.CurrentDepartment.ToString () == "Kestrel Holdings (Quarry)")
				return (ol.S1_Weight / 2000).ToString ("0.00") + "   |   " + (ol.S2_Weight / 2000).ToString ("0.00");
			else if (BOLibrary.CurrentDepartment.Name == "Redstone Quarry Partners")
				return ol.Product.Unit.Name;
			else if (BOLibrary.CurrentCompany.ToString () == "Hillcrest Quarry Group")
				return ol.Order.Project.RefNo.ToString () + " | " + ol.Order.Project.Name;
            else if (BOLibrary.CurrentDepartment.Name.ToString() == "Northgate Quarry Ltd" || BOLibrary.CurrentDepartment.ToString() == "Silverton Haulage")
                return ol.Order.Vehicle.RegNo.ToString();
            else if (BOLibrary.CurrentDepartment.ToString () == "Coastal Bluff Stoneworks")
				return ol.Order.DepRunningNo.ToString ();
			else
				return Escape (ol.Product.Name);
		}
		
		/// <summary>
		/// Maps the AppDBUnit setting to a unit name: "12" gives Tons, "8" gives Pounds, and any
		/// other value shows a message. With several rows the last one wins; with none the result
		/// is empty and no pounds conversion is applied.
		/// </summary>
		string GetDBUnit ()
		{
			string unit = string.Empty;
			
			GenericCollection colAppSettings = new GenericCollection ("AppSettings");
			colAppSettings.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
			colAppSettings.ReadCollection ();
			foreach (AppSetting appSetting in colAppSettings)
			{
				if (appSetting.Value == "12")
					unit = "Tons";
				else if (appSetting.Value == "8")
					unit = "Pounds";
				else
					MessageBox.Show ("DB Unit is unknown.");
			}
			
			return unit;
		}
		/// <summary>
		/// First free field by department; by default the ticket's running number.
		/// </summary>
		string GetOther1 (OrderLine ol)
		{
			if (BOLibrary.CurrentDepartment.ToString () == "Westfield Builders Supply")
				return ol.Order.DepRunningNo.ToString () + " | " + ol.Order.Project.Name;
			else if (BOLibrary.CurrentCompany.ToString () == "Hillcrest Quarry Group")
				return ol.Order.DepRunningNo.ToString () + " | " + ol.Order.VehicleRegNo;
			else if (BOLibrary.CurrentDepartment.ToString () == "Elmhurst Earthmoving" && ol.Order.Custom1 != "")
				return ol.Order.Custom1.ToString ();
			else if (BOLibrary.CurrentDepartment.ToString () == "Silverton Haulage")
				return ol.Order.DepRunningNo.ToString () + " | " + ol.Order.Custom1;
			else if (BOLibrary.CurrentDepartment.ToString () == "Coastal Bluff Stoneworks")
				return string.Empty;
			else
				return ol.Order.DepRunningNo.ToString ();
		}

		/// <summary>
		/// Inserts an ExportedData row for this export, reads its new ID through SCOPE_IDENTITY in
		/// the same batch, stamps every order of the run with it and writes the orders back. Dates
		/// go in as invariant yyyy-MM-ddTHH:mm:ss, which SQL Server reads the same under any
		/// language setting. It runs inside the export's transaction, so a rollback undoes the
		/// record and the stamps together.
		/// </summary>
		void RegisterExportTransactions(GenericCollection colOrders)
		{
			string exportID = Engine.ExtecuteSQLReturnResult ("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID + ",'" + 
					m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId + ",'" + m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");
			
			// Every order read for the run is stamped, including paid orders read in sales-receipt
			// mode.
			foreach (Order order in colOrders)
				order.ExportedID = Convert.ToInt32 (exportID);
			
			colOrders.WriteCollection ();
		}
		
		/// <summary>
		/// Variant for invoices-table numbering that also records the first and last invoice
		/// numbers, taken from m_startingInvoiceNbr and m_lastInvoiceNbr.
		/// </summary>
		void RegisterExportTransactions(GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
		{
			string exportID = Engine.ExtecuteSQLReturnResult ("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, FirstInvoiceNumber, LastInvoiceNumber) VALUES (" + 
					m_departmentID + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId + ",'" + m_FileName + "','QuickBooks'," + m_startingInvoiceNbr + "," + m_lastInvoiceNbr +
					") SELECT SCOPE_IDENTITY()");
			
			foreach (Order order in colOrders)
				order.ExportedID = Convert.ToInt32 (exportID);
			
			colOrders.WriteCollection ();
		}
		
		#region Connection Related
		/// <summary>
		/// Opens a QuickBooks connection and session for one invoice, picks the qbXML version and
		/// creates a fresh m_RequestMsgSet, replacing whatever the previous set held, so each
		/// invoice must be sent before the next call. It then handles any request left over from an
		/// earlier failed run. Errors are shown in a message and not rethrown; the session is ended
		/// only when m_SessionBegun is set.
		/// </summary>
		void OpenConnection()
		{
			try {
				// The empty first argument is the application ID, and the second is the name
				// QuickBooks shows for this application.
				m_SessionManager.OpenConnection ("", "Telretia W8");
				
				//If the file is left empty, the currently opened company file is used. A specified company file must be a local path.
				string fileStr = DBAccess.GetAppSetting("InterfacePath", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
				
				// A session is begun when the path is left empty or the configured file exists.
				// omDontCare lets this run alongside other connected applications.
				if (string.IsNullOrEmpty(fileStr) || File.Exists(fileStr))
				{
					//Begin a session with QuickBooks. 
					//Since the second argument has been set to omDontCare, it means that
					//if there were already another application connected to QuickBooks, your application would still be able to 
					//connect to QuickBooks properly.
					m_SessionManager.BeginSession(fileStr, ENOpenMode.omDontCare);
					m_SessionBegun = true;
				}
				//Retrieve a request message. This function would retrieve the QBFC version that your application supports,
				//and the QuickBooks version etc. It also compares the two and determines the right QBFC and QBXML version
				//to work with.
				m_RequestMsgSet = getLatestMsgSetRequest (m_SessionManager);
				
				m_RequestMsgSet.Attributes.OnError = ENRqOnError.roeContinue;
				
				//We specify a string id that could later uniquely identify a request message that was sent to QuickBooks. We would
				//need that id for error recovery purposes
				string erroringRequest = "{E74068B5-0D6D-454d-B0FD-BDDF93CE67C3}";
				m_SessionManager.ErrorRecoveryID.SetValue(erroringRequest);
				
				//Enable error recovery, so that we could later check our error recovery status
				m_SessionManager.EnableErrorRecovery = true;
				
				//Enable the writing of MsgSetRequest to disk
				m_SessionManager.SaveAllMsgSetRequestInfo = true;
				
				//Check if there are any error recovery requests in our system. If any, send these to QuickBooks first to try to recover
				if (m_SessionManager.IsErrorRecoveryInfo ())
				{
					IMsgSetRequest msgSetReqErrRecovery = null;
					IMsgSetResponse msgSetRespErrRecovery = null;
					
					msgSetRespErrRecovery = m_SessionManager.GetErrorRecoveryStatus ();
					
					// Status codes of the recovery query are compared as text.
					if (msgSetRespErrRecovery.Attributes.MessageSetStatusCode.Equals ("600"))//"The oldMessageSetID does not match any stored IDs, and no newMessageSetID is provided")              
					{
						MessageBox.Show ("The oldMessageSetID does not match any stored IDs, and no newMessageSetID is provided.");
					}
					else if (msgSetRespErrRecovery.Attributes.MessageSetStatusCode.Equals ("9001"))//"Invalid checksum. The newMessageSetID specified, matches the currently stored ID, but checksum fails.")              
					{
						MessageBox.Show ("Invalid checksum. The newMessageSetID specified, matches the currently stored ID, but checksum fails.");
					}
					else if (msgSetRespErrRecovery.Attributes.MessageSetStatusCode.Equals ("9002"))//"No stored response was found.")              
					{
						MessageBox.Show ("No stored response was found.");
					}
					else if (msgSetRespErrRecovery.Attributes.MessageSetStatusCode.Equals ("9004"))//"Invalid MessageSetID, greater than 24 character was given.")              
					{
						MessageBox.Show ("Invalid MessageSetID, greater than 24 character was given.");
					}
					else if (msgSetRespErrRecovery.Attributes.MessageSetStatusCode.Equals ("9005"))//"Unable to store response.")              
					{
						MessageBox.Show ("Unable to store response.");
					}
					else
					{
						IResponse rp = msgSetRespErrRecovery.ResponseList.GetAt (0);
						int statusCode = rp.StatusCode;
						
						// 0 means the stored request succeeded and a positive code means a
						// warning; only a negative status resends the saved request.
						if (statusCode == 0)
						{
							MessageBox.Show ("Last request was processed and Invoice was added successfully!");
						}
						else if (statusCode > 0)  //Has warning
						{
							MessageBox.Show ("There was a warning but last request was processed successfully!");
						}
						else 
						{
							MessageBox.Show ("It seems that there was an error in processing last request");
							
							//Resend the saved request
							msgSetReqErrRecovery = m_SessionManager.GetSavedMsgSetRequest ();
							msgSetRespErrRecovery = m_SessionManager.DoRequests (msgSetReqErrRecovery);
							
							IResponse rp2 = msgSetRespErrRecovery.ResponseList.GetAt (0);
							
							int statusCode2 = rp2.StatusCode; 
							
							if (statusCode2 == 0)
							{
								string resultMsg = null;
								
								IInvoiceRet invRet = rp2.Detail as IInvoiceRet;

								resultMsg += "Following invoice has been successfully submitted to QuickBooks:\n\n\n";
								
								if (invRet.TxnNumber != null)
									resultMsg += "Txn Number = " + Convert.ToString(invRet.TxnNumber.GetValue()) + "\n";
							}
						}
					}
					//Error recovery is done. Standard clear error recovery to proceed further

					m_SessionManager.ClearErrorRecovery ();
					MessageBox.Show ("Proceeding with current transaction.");
				}
			}
			catch (Exception eBadError)
			{
				// The exception is swallowed, so the export goes on with whatever state the
				// connection reached.
				MessageBox.Show (eBadError.Message.ToString () + "\nStack Trace: \n" + eBadError.StackTrace + "\nExiting the application");
				//End the session and close the connection to QuickBooks
				if (m_SessionBegun)
				{
					m_SessionManager.EndSession();
					m_SessionManager.CloseConnection();
				}
			}
		}

		/// <summary>
		/// Creates a US request set for the newest qbXML version in the fixed list 6.0, 5.0, 4.0,
		/// 3.0, 2.0, 1.1 that QuickBooks supports. Example: a host reporting 13.0 still gets 6.0,
		/// and one reporting 4.5 gets 4.0; anything below 1.1, including 0 from an empty list, gets
		/// 1.0 and a warning.
		/// </summary>
		IMsgSetRequest getLatestMsgSetRequest(QBSessionManager sessionManager)
		{
			//Find the newest version number from the supported versions list we got from calling the QBFCLatestVersion() function
			double supportedVersion = QBFCLatestVersion (sessionManager);
			
			//An IMsgSetRequest object is used to contain all the requests you want to send to QuickBooks and also receive the
			//responses generated by QuickBooks.
			short qbXMLMajorVer = 0;
			short qbXMLMinorVer = 0;
			
			//Determine the Major and Minor version number of
			//qbXML that our sessionManager is going to work with.
			if (supportedVersion >= 6.0)
			{
				qbXMLMajorVer = 6;
				qbXMLMinorVer = 0;
			}
			else if (supportedVersion >= 5.0)
			{
				qbXMLMajorVer = 5;
				qbXMLMinorVer = 0;
			}
			else if (supportedVersion >= 4.0)
			{
				qbXMLMajorVer = 4;
				qbXMLMinorVer = 0;
			}
			else if (supportedVersion >= 3.0)
			{
				qbXMLMajorVer = 3;
				qbXMLMinorVer = 0;
			}
			else if (supportedVersion >= 2.0)
			{
				qbXMLMajorVer = 2;
				qbXMLMinorVer = 0;
			}
			else if (supportedVersion >= 1.1)
			{
				qbXMLMajorVer = 1;
				qbXMLMinorVer = 1;
			}
			else
			{
				qbXMLMajorVer = 1;
				qbXMLMinorVer = 0;
				MessageBox.Show ("It seems that you are running QuickBooks 2002 Release 1. We strongly recommend that you use QuickBooks' online update feature to obtain the latest fixes and enhancements");            
			}
			
			//Create the message set request object to hold our request
			IMsgSetRequest requestMsgSet = sessionManager.CreateMsgSetRequest ("US", qbXMLMajorVer, qbXMLMinorVer);
			
			return requestMsgSet;
		}
		
		
		double QBFCLatestVersion(QBSessionManager SessionManager)
		{
			//Use minimum supported version as number for connecting to QuickBooks.
			//We don't know the forms of qbXML supported.  We are going to send a
			//HostQuery request, so use an old version that is supported for HostQuery
			IMsgSetRequest msgSetRequest = SessionManager.CreateMsgSetRequest ("US", 1, 0);
			msgSetRequest.AppendHostQueryRq ();
			IMsgSetResponse msgSetResponse = SessionManager.DoRequests (msgSetRequest);
			IResponse response = msgSetResponse.ResponseList.GetAt (0);
			
			//The response will contain the maximum qbXML version your version of QuickBooks supports.
			//We need to know this so we don't send any requests with a newer version than
			//QuickBooks supports.
			IHostRet hostRet = response.Detail as IHostRet;
			
			IBSTRList supportedQBXMLVerList = hostRet.SupportedQBXMLVersionList;
			int i;
			double supportedVersion = 0.0;
			double latestSupportedVer = 0.0;
			string splitString = null;
			for(i=0; i <= supportedQBXMLVerList.Count - 1; i++)
			{
				splitString = supportedQBXMLVerList.GetAt (i);
				supportedVersion = Convert.ToDouble (splitString);
				if (supportedVersion > latestSupportedVer)
				{
					latestSupportedVer = supportedVersion;
				}
			}
			return latestSupportedVer;
		}//END QBFCLatestVersion
		#endregion

		#region Dispose Region
		public override void Dispose ()
		{
		}
		#endregion
	}
}
