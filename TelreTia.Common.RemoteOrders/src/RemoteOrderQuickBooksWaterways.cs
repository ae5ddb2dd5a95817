/*
 * Writes selected orders to a tab-separated IIF import file and records each export batch in the
 * database, which UndoExportTransactions can later reverse. ExportTransactionsWithIDs loads the
 * orders, opens the file and a database transaction, then groups the orders into invoices by
 * client, project and the product on each order's first line, calling ExportTransactions once per
 * group. Each group is written as a customer record, the column header rows, one TRNS line whose
 * totals WriteStartTransaction sums over the whole group, one SPL line per order line, an optional
 * sales tax SPL line and ENDTRNS. WriteStartTransaction leaves the group's tax total in a field
 * that WriteTransactionTaxLine reads afterwards, so those two must run in that order for the same
 * group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
	/// Only the export and undo overrides do work here; the order import overrides have empty
	/// bodies or return null.
	/// </summary>
	public class RemoteOrderQuickBooksWaterways: RemoteOrder
	{
		/// <summary>
		/// True when the department's "UseDocumentLevelRounding" setting is "1"; it chooses which
		/// VAT rounding WriteStartTransaction sums.
		/// </summary>
		private bool DocumentLevelRounding;
		
		#region private variables

		/// <summary>
		/// Opened by ExportTransactionsWithIDs and shared by every Write method, so those methods
		/// only work while an export is in progress.
		/// </summary>
		private TextWriter m_ExportWriter = null;

		/// <summary>
		/// Keys of the form "ClientName ProductName" for orders without a project name, so each
		/// such pair is exported once.
		/// </summary>
		System.Collections.ArrayList clientsWOproject = new System.Collections.ArrayList();

		/// <summary>
		/// These three maps gather, by ID, the clients, projects and first-line products seen in
		/// the loaded orders; the project pass of the export loops over all of their combinations.
		/// </summary>
		Dictionary<int, Client> clients = new Dictionary<int, Client>();

		Dictionary<int, Project> projects = new Dictionary<int, Project>();

		Dictionary<int, Product> products = new Dictionary<int, Product>();

		/// <summary>
		/// Set by WriteStartTransaction to the group's rounded VAT sum and read by
		/// WriteTransactionTaxLine for the same group.
		/// </summary>
		private decimal totTaxAmount = 0;

		/// <summary>
		/// Kept from the export call so RegisterExportTransactions can store them in the
		/// ExportedData row.
		/// </summary>
		private DateTime m_FromDate = DateTime.MinValue;
		private DateTime m_ToDate = DateTime.MinValue;
		private string m_FileName = "";
		private int m_UserId = 0;
		private int m_departmentID = 0;

		#endregion

		#region constructors
		public RemoteOrderQuickBooksWaterways(Department department, bool importLocally)
			: base(department, importLocally)
		{
		}
		
		#endregion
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

		/// <summary>
		/// Returns the number of order lines written as SPL detail lines; tax lines are not
		/// counted, and 0 is returned without creating a file when no orders match.
		/// </summary>
		public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
		{
			try
			{
				GenericCollection colOrders = new GenericCollection("Orders");
				// A positive exportedID re-reads an existing batch of undeleted orders; otherwise
				// the caller's comma-separated IDs are used after ToIdList reduces them to
				// integers.
				colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + ToIdList(OrderIDs) + ")";
				colOrders.ReadCollection();

				if (colOrders.Count == 0) return 0;

				DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";

				m_FromDate = dateFrom;
				m_ToDate = dateTo;
				m_UserId = userID;
				m_departmentID = department.ID;
				// The name carries the time down to the second, and the writer opens it with
				// append set to false, so a second export within the same second replaces the
				// file.
				m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
				// The file is written in code page 1252 to the working folder; the writer is
				// closed only on the success path.
				m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252)); 

				// The database work that follows, including registering the batch, commits or
				// rolls back as one unit.
				Engine.BeginTransaction();

				int noOfTransactions = 0;

				foreach (Order order in colOrders)
				{
					if (!clients.ContainsKey(order.Client.ID))
						clients.Add(order.Client.ID, order.Client);

					// Only the first line of each order decides which product the order is grouped
					// under.
					if (!products.ContainsKey(order.Lines[0].Product.ID))
						products.Add(order.Lines[0].Product.ID, order.Lines[0].Product);

					if (order.ProjectName != string.Empty && !projects.ContainsKey(order.Project.ID))
						projects.Add(order.Project.ID, order.Project);

					// Orders without a project name are exported here as soon as their client and
					// product pair is first seen; if either client or product is not exportable,
					// the pair is still recorded and nothing is written for it.
					if (order.ProjectName == string.Empty && !clientsWOproject.Contains(order.ClientName + " " + order.Lines[0].Product.Name))
					{
						clientsWOproject.Add(order.ClientName + " " + order.Lines[0].Product.Name);
						// colOrders is passed in full, and ExportTransactions picks the orders of
						// this group from it by name and ID.
						if (order.Client.Exportable && order.Lines[0].Product.Exportable) noOfTransactions += ExportTransactions(colOrders, order.Client, order.Project, department, order.Lines[0].Product);
					}

				}

				// Clients are matched to projects by ID.
				foreach (Client client in clients.Values)
					foreach (Project project in projects.Values)
						foreach (Product product in products.Values)
							if (project.Client.ID == client.ID)
								if (client.Exportable) noOfTransactions += ExportTransactions(colOrders, client, project, department, product);

				// Only a fresh export by order IDs creates a batch record; re-exporting an
				// existing batch leaves its ID unchanged.
				if (exportedID == 0) RegisterExportTransactions(colOrders);

				// Flush and close run before the commit, so a write failure here rolls back the
				// batch registration.
				m_ExportWriter.Flush();
				m_ExportWriter.Close();

				Engine.CommitTransaction();
				return noOfTransactions;

			}
			catch (Exception e)
			{
				// Any failure undoes the database changes and rethrows to the caller.
				Engine.RollbackTransaction();
				throw e;
			}
		}

		/// <summary>
		/// Splits on commas, trims spaces and single quotes, and keeps only parts that parse as
		/// integers; for example "'12', 7,x" becomes "12,7", and null or empty input gives an empty
		/// string.
		/// </summary>
		private static string ToIdList(string ids)
		{
			List<string> result = new List<string>();
			foreach (string part in (ids ?? string.Empty).Split(','))
			{
				int id;
				if (int.TryParse(part.Trim().Trim('\''), out id)) result.Add(id.ToString());
			}
			return string.Join(",", result);
		}

		/// <summary>
		/// Marks the batch as undone and detaches its orders from it; both updates commit together
		/// or roll back together.
		/// </summary>
		public override void UndoExportTransactions(int exportedID)
		{
			try
			{
				Engine.BeginTransaction();
				Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
				Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());
				Engine.CommitTransaction();
			}
			catch(Exception e)
			{
				Engine.RollbackTransaction();
				throw e;                
			}
		}

		private void ExportProducts(GenericCollection colOrders)
		{
			m_ExportWriter.WriteLine("!INVITEM" + "\t"  + 
				"NAME" + "\t" + 
				"REFNUM" + "\t" + 
				"TIMESTAMP" + "\t" + 
				"INVITEMTYPE" + "\t" + 
				"DESC" + "\t" + 
				"PURCHASEDESC" + "\t" + 
				"ACCNT" + "\t" + 
				"ASSETACCNT" + "\t" + 
				"COGSACCNT" + "\t" + 
				"QNTY" + "\t" + 
				"QNTY" + "\t" + 
				"PRICE" + "\t" + 
				"COST" + "\t" + 
				"TAXABLE" + "\t" + 
				"SALESTAXCODE" + "\t" + 
				"PAYMETH" + "\t" + 
				"TAXVEND" + "\t" + 
				"PREFVEND" + "\t" + 
				"REORDERPOINT" + "\t" + 
				"EXTRA" + "\t" + 
				"CUSTFLD1" + "\t" + 
				"CUSTFLD2" + "\t" + 
				"CUSTFLD3" + "\t" + 
				"CUSTFLD4" + "\t" + 
				"CUSTFLD5" + "\t" + 
				"DEP_TYPE" + "\t" + 
				"ISPASSEDTHRU" + "\t" + 
				"HIDDEN" + "\t" + 
				"DELCOUNT" + "\t" + 
				"USEID" + "\t" + 
				"ISNEW" + "\t" + 
				"PO_NUM" + "\t" + 
				"SERIALNUM" + "\t" + 
				"WARRANTY" + "\t" + 
				"LOCATION" + "\t" + 
				"VENDOR" + "\t" + 
				"ASSETDESC" + "\t" + 
				"SALEDATE" + "\t" + 
				"SALEEXPENSE" + "\t" + 
				"NOTES" + "\t" + 
				"ASSETNUM" + "\t" + 
				"COSTBASIS" + "\t" + 
				"ACCUMDEPR" + "\t" + 
				"UNRECBASIS" + "\t" +
				"PURCHASEDATE" + "\t" +
				"" + "\t" + 
				"" + "\t" + 
				"" + "\t" + 
				"" + "\t" +
				"" + "\t" +
				"" + "\t" +                                       
				"" + "\t" +
				"" + "\t" +
				"" + "\t" +
				"" + "\t" +
				"" + "\t" +
				"" + "\t" +
				"" + "\t" +
				"" + "\t" +
				"" + "\t" +
				"" + "\t" +
				"" + "\t"
				);
			
			System.Collections.Generic.Dictionary<int, Product> products = new System.Collections.Generic.Dictionary<int, Product>();
			foreach (Order order in colOrders)			
				foreach(OrderLine orderLine in order.Lines)
					if (!products.ContainsKey(orderLine.Product.ID))
						if (orderLine.Product.Exportable)
							products.Add(orderLine.Product.ID, orderLine.Product);
			
			foreach(Product product in products.Values)
			{				
				string tmpStr = "INVITEM" + "\t";
				tmpStr += product.Name.Replace("\"", "''") + "\t";
				tmpStr += product.RefNo + "\t";
				tmpStr += string.Empty + "\t";
				tmpStr += "INVENTORY" + "\t";
				tmpStr += product.Remarks + "\t";
				tmpStr += product.Remarks + "\t";
				tmpStr += "47900 · Sales - Gravel" + "\t";
				tmpStr += "12100 · Inventory Asset" + "\t";
				tmpStr += "50000 · Cost of Goods Sold" + "\t";
				tmpStr += string.Empty + "\t";
				tmpStr += string.Empty + "\t";
				tmpStr += product.UnitPrice.ToString("0.00") + "\t";
				tmpStr += product.CostPrice.ToString("0.00") + "\t";
				tmpStr += product.VATPercent > 0 ? "Y" + "\t" : "N" + "\t";
				tmpStr += string.Empty + "\t";
				
				m_ExportWriter.WriteLine(tmpStr);
			}
		}

		/// <summary>
		/// Writes the "!CUST" header row and then one CUST record, so the header is repeated before
		/// every customer written.
		/// </summary>
		private void ExportClients(Client client)
		{
			m_ExportWriter.WriteLine(
				"!CUST" + "\t" + 
				"NAME" + "\t" + 
				"REFNUM" + "\t" + 
				"TIMESTAMP" + "\t" + 
				"BADDR1" + "\t" + 
				"BADDR2" + "\t" + 
				"BADDR3" + "\t" + 
				"BADDR4" + "\t" + 
				"BADDR5" + "\t" + 
				"SADDR1" + "\t" + 
				"SADDR2" + "\t" + 
				"SADDR3" + "\t" + 
				"SADDR4" + "\t" + 
				"SADDR5" + "\t" + 
				"PHONE1" + "\t" + 
				"PHONE2" + "\t" + 
				"FAXNUM" + "\t" + 
				"EMAIL" + "\t" + 
				"NOTE" + "\t" + 
				"CONT1" + "\t" + 
				"CONT2" + "\t" + 
				"CTYPE" + "\t" + 
				"TERMS" + "\t" + 
				"TAXABLE" + "\t" + 
				"SALESTAXCODE" + "\t" + 
				"LIMIT" + "\t" + 
				"RESALENUM" + "\t" + 
				"REP" + "\t" + 
				"TAXITEM" + "\t" + 
				"NOTEPAD" + "\t" + 
				"SALUTATION" + "\t" + 
				"COMPANYNAME" + "\t" + 
				"FIRSTNAME" + "\t" + 
				"MIDINIT" + "\t" + 
				"LASTNAME" + "\t" + 
				"CUSTFLD1" + "\t" + 
				"CUSTFLD2" + "\t" + 
				"CUSTFLD3" + "\t" + 
				"CUSTFLD4" + "\t" + 
				"CUSTFLD5" + "\t" + 
				"CUSTFLD6" + "\t" + 
				"CUSTFLD7" + "\t" + 
				"CUSTFLD8" + "\t" + 
				"CUSTFLD9" + "\t" + 
				"CUSTFLD10" + "\t" + 
				"CUSTFLD11" + "\t" + 
				"CUSTFLD12" + "\t" + 
				"CUSTFLD13" + "\t" + 
				"CUSTFLD14" + "\t" + 
				"CUSTFLD15" + "\t" + 
				"JOBDESC" + "\t" + 
				"JOBTYPE" + "\t" + 
				"JOBSTATUS" + "\t" + 
				"JOBSTART" + "\t" + 
				"JOBPROJEND" + "\t" + 
				"JOBEND" + "\t" + 
				"HIDDEN" + "\t" + 
				"DELCOUNT" + "\t" + 
				"PRICELEVEL"
				);

			// Values follow the header columns in order: the name fills NAME and BADDR1, the
			// address fills BADDR2 and BADDR3, and all SADDR columns stay empty; columns after
			// COMPANYNAME are left out of the record.
			string tmpStr = "CUST" + "\t";
			tmpStr += client.Name + "\t";
			tmpStr += client.RefNo + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += client.Name + "\t";
			tmpStr += client.Address1 + "\t";
			tmpStr += client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";			
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";			
			tmpStr += client.Tel1 + "\t";
			tmpStr += client.Tel2 + "\t";
			tmpStr += client.Fax1 + "\t";
			tmpStr += client.Email + "\t";
			tmpStr += client.Remarks + "\t";
			tmpStr += client.ContactNo1 + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			// TAXABLE is the inverse of TaxExempt: a tax-exempt client gets "N".
			tmpStr += client.TaxExempt ? "N" + "\t" : "Y" + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += client.Name + "\t";

			m_ExportWriter.WriteLine(tmpStr);
		}
		
		private string GetState(string zip)
		{
			return "";
		}

		
		/// <summary>
		/// Writes one invoice for all orders whose client name, project name and ID and first-line
		/// product name match the arguments, and returns how many order lines it wrote.
		/// </summary>
		private int ExportTransactions(GenericCollection colOrders, Client client, Project project, Department department, Product product)
		{						
			// Stays 1 until the first matching order, so the customer record, header rows and TRNS
			// line are written once per group.
			int i = 1;
			int noOfTransactions = 0;
			bool foundTransactions = false;

			foreach(Order order in colOrders)
			{
				// Orders whose first-line product is not exportable are skipped for every group.
				if (order.Lines[0].Product.Exportable)
				{
					if (order.Client.Name == client.Name && order.Project.Name == project.Name && order.Project.ID == project.ID)
					{
						if (order.Lines[0].Product.Name == product.Name)
						{
							if (i == 1)
							{
								ExportClients(client);
								m_ExportWriter.WriteLine("!TRNS" + "\t" + 
									"TRNSID" + "\t" + 
									"TRNSTYPE" + "\t" + 
									"DATE" + "\t" + 
									"ACCNT" + "\t" +
									"NAME" + "\t" + 
									"CLASS" + "\t" + 
									"AMOUNT" + "\t" + 
									"DOCNUM" + "\t" + 
									"MEMO" + "\t" + 
									"CLEAR" + "\t" + 
									"TOPRINT" + "\t" + 
									"NAMEISTAXABLE" + "\t" +
									"ADDR1" + "\t" + 
									"ADDR2" + "\t" + 
									"ADDR3" + "\t" + 
									"ADDR4" + "\t" + 
									"ADDR5" + "\t" + 
									"DUEDATE" + "\t" + 
									"TERMS" + "\t" + 
									"PAID" + "\t" + 
									"PAYMETH" + "\t" +
									"SHIPVIA" + "\t" + 
									"SHIPDATE" + "\t" +
									"OTHER1" + "\t" + 
									"REP" + "\t" + 
									"FOB" + "\t" + 
									"PONUM" + "\t" + 
									"INVTITLE" + "\t" +
									"INVMEMO" + "\t" +
									"SADDR1" + "\t" +
									"SADDR2" + "\t" +
									"SADDR3" + "\t" +
									"SADDR4" + "\t" +
									"SADDR5" + "\t" + 
									"PAYITEM" + "\t" +
									"YEARTODATE" + "\t" +
									"WAGEBASE" + "\t" + 
									"EXTRA" + "\t" + 
									"TOSEND" + "\t" + 
									"ISAJE" + "\t" + 
									"" + "\t" + 
									"" + "\t" +                                       
									"" + "\t" +
									"" + "\t" 
									);
								m_ExportWriter.WriteLine("!SPL" + "\t" + 
									"SPLID" + "\t" + 
									"TRNSTYPE" + "\t" + 
									"DATE" + "\t" + 
									"ACCNT" + "\t" + 
									"NAME" + "\t" + 
									"CLASS" + "\t" + 
									"AMOUNT" + "\t" + 
									"DOCNUM" + "\t" +
									"MEMO" + "\t" + 
									"CLEAR" + "\t" + 
									"QNTY" + "\t" + 
									"PRICE" + "\t" + 
									"INVITEM" + "\t" + 
									"PAYMETH" + "\t" + 
									"TAXABLE" + "\t" + 
									"VALADJ" + "\t" + 
									"REIMBEXP" + "\t" + 
									"SERVICEDATE" + "\t" + 
									"OTHER2" + "\t" + 
									"OTHER3" + "\t" +
									"PAYITEM" + "\t" + 
									"YEARTODATE" + "\t" +
									"WAGEBASE" + "\t" + 
									"EXTRA" + "\t" + 
									"" + "\t" + 
									"" + "\t" +                                       
									"" + "\t" +
									"" + "\t" +
									"" + "\t" + 
									"" + "\t" +
									"" + "\t" +
									"" + "\t" +
									"" + "\t" +
									"" + "\t" +
									"" + "\t" + 
									"" + "\t" + 
									"" + "\t" + 
									"" + "\t" +                                       
									"" + "\t" +
									"" + "\t" +
									"" + "\t" +
									"" + "\t"
									);							
								m_ExportWriter.WriteLine("!ENDTRNS");
								// The TRNS line is built from this first order, but its amount
								// covers every matching order in colOrders.
								WriteStartTransaction(order, colOrders, client, project, product);	
								i++;
							}
				
							// Every line of a matching order becomes an SPL line, even when its
							// product differs from the group's product.
							foreach(OrderLine orderLine in order.Lines)
							{
								WriteTransactionDetails(orderLine);
								noOfTransactions ++;
								foundTransactions = true;
							}
						}
					}
				}				
			}
			// The tax line goes before ENDTRNS so it belongs to this invoice, and it reads
			// totTaxAmount set by WriteStartTransaction above.
			if (i > 1) {
				WriteTransactionTaxLine(client);
			}
			if (foundTransactions) {
				WriteEndTransaction();
				foundTransactions = false;
			}
			
			return noOfTransactions;
		}		

		private void WriteEndTransaction()
		{
			m_ExportWriter.WriteLine("ENDTRNS");
		}

		/// <summary>
		/// Writes the TRNS line; its AMOUNT is the group's rounded net plus VAT as a positive
		/// figure, while the SPL lines that follow carry negative amounts.
		/// </summary>
		private void WriteStartTransaction(Order order, GenericCollection colOrders, Client client, Project project, Product product)
		{
			decimal sumAmt=0,sumVAT=0,sumTotal=0;

			string depitemRunningText = "";

			string tmpStr = "TRNS" + "\t";
			tmpStr += order.ID + "\t";
			tmpStr += "INVOICE" + "\t";
			// The delivery date is used when set; DateTime.MinValue means unset and falls back to
			// S2_Datetime.
			if (order.DeliveryDate != DateTime.MinValue) tmpStr += order.DeliveryDate.ToString("MM/dd/yyyy") + "\t"; else tmpStr += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
			tmpStr += "Accounts Receivable" + "\t";
			tmpStr += order.ClientName + "\t";
			tmpStr += string.Empty + "\t";

			// Sums only lines whose product name matches the group's product, across all orders of
			// this client and project.
			foreach(Order tmpOrder in colOrders)
			{
				if (tmpOrder.Client.Name == client.Name && tmpOrder.Project.Name == project.Name && tmpOrder.Project.ID == project.ID)
				{
					foreach(OrderLine orderLine in tmpOrder.Lines)
					{
						if (orderLine.Product.Name == product.Name)
						{
							// Each line is rounded before it is added: two lines of 10.005 give
							// 10.01 + 10.01 = 20.02, not 20.01.
							sumAmt += Math.Round(orderLine.BaseAmount,2,MidpointRounding.AwayFromZero);
							// Document-level or line-level rounded VAT is chosen by the department
							// setting read at the start of the export.
							sumVAT += DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT();
							depitemRunningText += orderLine.Order.DepRunningNo + ",";
						}
					}
					// The running VAT sum is rounded again after each matching order.
					sumVAT = Math.Round(sumVAT,2,MidpointRounding.AwayFromZero);
				}
			}

			// Drops the trailing comma, so running numbers 101 and 102 become "101,102"; this list
			// goes into the MEMO column.
			if (depitemRunningText.EndsWith(",")) depitemRunningText = depitemRunningText.Substring(0, depitemRunningText.Length-1);

			sumTotal = sumAmt + sumVAT;
			// Saved for the tax line that ExportTransactions writes after the detail lines.
			totTaxAmount = sumVAT;
			
			tmpStr += sumTotal.ToString("0.00") + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += depitemRunningText + "\t";
			tmpStr += "N" + "\t";
			tmpStr += "Y" + "\t";
			if (!order.Client.TaxExempt) 
				tmpStr += "Y" + "\t";
			else
				tmpStr += "N" + "\t";
			tmpStr += order.ClientName + "\t";
			tmpStr += order.ClientAddress1 + "\t";
			tmpStr += order.Client.PostCode.PostOffice + ", " + order.Client.State + " " + order.Client.PostCode.Code + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			// Due date is S2_Datetime plus the client's payment terms in days, e.g. 30 days later
			// for terms of 30.
			tmpStr += order.S2_Datetime.AddDays(order.Client.TermsOfPayment).ToString("MM/dd/yyyy") + "\t";
			// Only 0, 15 and 30 days map to a TERMS name; other values leave TERMS empty while the
			// due date still shifts by that many days.
			if (order.Client.TermsOfPayment == 0) tmpStr += "Due on receipt" + "\t";
			else if (order.Client.TermsOfPayment == 15) tmpStr += "Net 15" + "\t";
			else if (order.Client.TermsOfPayment == 30) tmpStr += "Net 30" + "\t";
			else tmpStr += string.Empty + "\t";
			// PAID is "Y" if the order has either payment flag set.
			tmpStr += order.Payment || order.PaymentCard ? "Y" + "\t" : "N" + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			if (order.DeliveryDate != DateTime.MinValue) tmpStr += order.DeliveryDate.ToString("MM/dd/yyyy") + "\t"; else tmpStr += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
			tmpStr += order.DepRunningNo + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			// Project Address2 fills the PONUM column, and the project name and address fill
			// SADDR1 to SADDR3.
			tmpStr += order.Project.Address2 + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";			
			tmpStr += order.Project.Name + "\t";
			tmpStr += order.Project.Address1 + "\t";
			tmpStr += order.Project.PostOffice + ", " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += "N" + "\t";
			tmpStr += "N";

			m_ExportWriter.WriteLine(tmpStr);
		}

		/// <summary>
		/// Writes one SPL line per order line; columns follow the "!SPL" header, with the negated
		/// net weight in QNTY and the ticket text in both MEMO and OTHER2.
		/// </summary>
		private void WriteTransactionDetails(OrderLine orderLine)
		{
			string tmpStr = "SPL" + "\t";
			// The weighing number fills SPLID.
			tmpStr += orderLine.WheighingNo + "\t";
			tmpStr += "INVOICE" + "\t";
			// The fallback date here comes from the line's S2_Datetime, not the order's.
			if (orderLine.Order.DeliveryDate != DateTime.MinValue) tmpStr += orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") + "\t"; else tmpStr += orderLine.S2_Datetime.ToString("MM/dd/yyyy") + "\t";			
			tmpStr += "47900 · Sales - Gravel" + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			// Amount and quantity are negated, so a 25.50 line is written as -25.50, against the
			// positive TRNS total.
			tmpStr += (-1 * orderLine.BaseAmount).ToString("0.00") + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += orderLine.Product.Remarks + " TICKET #" + orderLine.Order.DepRunningNo + "\t";
			tmpStr += "N" + "\t";
			tmpStr += (-1 * orderLine.Net).ToString("0.00") + "\t";
			tmpStr += orderLine.ProdUnitPrice.ToString("0.00") + "\t";
			// Double quotes in the product name are replaced by two single quotes before the name
			// is written as the item.
			tmpStr += orderLine.ProductName.Replace("\"", "''") + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += orderLine.VATPercent > 0 ? "Y" + "\t" : "N" + "\t";
			tmpStr += "N" + "\t";
			tmpStr += "NOTHING" + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += orderLine.Product.Remarks + " TICKET #" + orderLine.Order.DepRunningNo + "\t";
			tmpStr += orderLine.Order.VehicleRegNo + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty;

			m_ExportWriter.WriteLine(tmpStr);
		}

		/// <summary>
		/// Writes the sales tax SPL line with the amount saved by WriteStartTransaction; tax-exempt
		/// clients get no tax line.
		/// </summary>
		private void WriteTransactionTaxLine(Client client)
		{
			if (client.TaxExempt) return;

			string tmpStr = "SPL" + "\t";
			tmpStr += "0" + "\t";
			tmpStr += "INVOICE" + "\t";
			// The tax line is dated with the export time, not the order date.
			tmpStr += DateTime.Now.ToString("MM/dd/yyyy") + "\t";
			tmpStr += "Sales Tax Payable" + "\t";
			tmpStr += "TaxAgencyVendor" + "\t";
			tmpStr += string.Empty + "\t";
			// Negated like the detail lines: a group VAT of 3.50 is written as -3.50.
			tmpStr += (-1 * totTaxAmount).ToString("0.00") + "\t";
			tmpStr += "0" + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += "N" + "\t";
			tmpStr += string.Empty + "\t";
			// The client's VAT percent fills the PRICE column with a percent sign, e.g. 7 becomes
			// "7.00%".
			tmpStr += client.VATPercent.ToString("0.00") + "%" + "\t";
			tmpStr += "Florida State Sales Tax" + "\t";			
			tmpStr += string.Empty + "\t";
			tmpStr += "N" + "\t";
			tmpStr += "N" + "\t";
			tmpStr += "NOTHING" + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += "0" + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += string.Empty + "\t";
			tmpStr += "AUTOSTAX";

			m_ExportWriter.WriteLine(tmpStr);
		}

		/// <summary>
		/// Inserts one ExportedData row for the batch, reads back its new identity and stamps it on
		/// every loaded order; it runs inside the caller's transaction.
		/// </summary>
		private void RegisterExportTransactions(GenericCollection colOrders)
		{	
			// The dates are written in ISO form, so the database reads them whatever the culture.
			string exportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + this.m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");

			foreach(Order order in colOrders)
				order.ExportedID = Convert.ToInt32(exportedID);

			// Saves the new ExportedID of all orders at once; a later export with this ID re-reads
			// the same orders.
			colOrders.WriteCollection();
		}
	}
}
