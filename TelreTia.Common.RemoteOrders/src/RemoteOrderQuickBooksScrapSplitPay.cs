/*
 * Writes selected orders (tickets) to a tab-delimited QuickBooks IIF file and, for a new export,
 * records the batch in the database. ExportTransactionsWithIDs drives the whole export: it loads
 * the orders, picks account names for the current department, opens the file, and optionally
 * writes item definitions. Then, for each ticket, it writes a vendor record and one or two
 * transactions. Each transaction is a header block, a TRNS line, SPL lines and ENDTRNS. The writer
 * and account fields are shared state set up in that call before any line is written, so the write
 * helpers only work inside it. Database work runs in one engine transaction that is rolled back on
 * any exception; this includes the average-cost refresh and the batch registration.
 * UndoExportTransactions reverses a registered batch.
 */
using System;
using System.Globalization;
using System.IO;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections.Generic;

namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
	/// Implements only the export side of RemoteOrder; the order-import overrides do nothing and
	/// ProcessInput returns null.
	/// </summary>
	public class RemoteOrderQuickBooksScrapSplitPay : RemoteOrder
	{
		/// <summary>
		/// Open writer for the current export file, assigned in ExportTransactionsWithIDs; every
		/// Export and Write helper writes through it and would find it null outside that call.
		/// </summary>
		private TextWriter m_ExportWriter = null;
		/// <summary>
		/// Export range, user, file name and department are captured here only to be stored in the
		/// ExportedData row by RegisterExportTransactions.
		/// </summary>
		private DateTime m_FromDate = DateTime.MinValue;
		private DateTime m_ToDate = DateTime.MinValue;
		private string m_FileName = "";
		private int m_UserId = 0;
		private int m_departmentID = 0;
		/// <summary>
		/// Stays zero until the first GetTotal call, which runs UpdateAvgCosts and then increments
		/// it, so average costs are refreshed at most once per instance.
		/// </summary>
		private int m_Counter = 0;

		private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
		/// <summary>
		/// Products keyed by ID for the item list; the dictionary lives as long as the instance, so
		/// a product already added is not added again.
		/// </summary>
		private Dictionary<int, Product> m_Products = new Dictionary<int, Product>();

		/// <summary>
		/// Account names placed in TRNS and SPL lines; GetQBAccounts sets them per department
		/// before any transaction is written.
		/// </summary>
		private string m_CashAcct = null;
		private string m_CheckAcct = null;
		private string m_COGSAcct = null;

		public RemoteOrderQuickBooksScrapSplitPay(Department department, bool importLocally) : base(department, importLocally){}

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
		/// Returns the number of transactions written: one per ticket, and two for a ticket paid
		/// partly in cash and partly by check. A positive exportedID re-reads that registered
		/// batch; otherwise OrderIDs selects the orders, and a new batch is registered when
		/// exportedID is zero.
		/// </summary>
		public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
		{
			try
			{
				GenericCollection tickets = new GenericCollection("Orders");							
				// A re-export filters on the batch and skips soft-deleted rows; the ID path goes
				// through SanitizeIdList so only integers reach the SQL text.
				tickets.Criteria = (exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")");
				tickets.ReadCollection();
				// Nothing matched, so no file is created and nothing is registered.
				if (tickets.Count == 0)
					return 0;
				
				// Must come before any writing because every TRNS and SPL line reads the account
				// fields.
				GetQBAccounts();
				
				m_FromDate = dateFrom;
				m_ToDate = dateTo;
				m_UserId = userID;
				m_departmentID = department.ID;

				m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
				// Code page 1252 is a single-byte Windows encoding; with append set to false, an
				// existing file of the same name, from an export started in the same second, is
				// replaced.
				m_ExportWriter = new StreamWriter(WorkingPath + @"\" + m_FileName, false, Encoding.GetEncoding(1252));
				// Item definitions are written for one department only, before the transaction
				// begins, so they sit at the top of the file ahead of all vendor and transaction
				// blocks.
				if (BOLibrary.CurrentDepartment.Name == "Contoso Scrap Works")
					ExportProductsForInventory(tickets);

				// Average-cost updates and the export registration run inside this transaction and
				// are committed only after the file is flushed and closed.
				Engine.BeginTransaction();
				int counter = 0;
                
				foreach (Order ticket in tickets)
				{
					// Vendor records are skipped for suppliers in the client group marked as
					// already present and for the inventory adjustment supplier. Otherwise one is
					// written per ticket, so a supplier on three tickets is written three times.
					if(ticket.Supplier.ClientGroup.Name != "Already In QB" && ticket.Supplier.Name != "INVENTORY ADJUSTMENT")
						ExportClients(ticket.Supplier, ticket);
                    // Both payment amounts being non-zero splits the ticket. Example: cash 40.00
                    // and check 60.00 give a cash-account transaction of -40.00 with a 40.00 split
                    // and a check-account transaction of -60.00 with a 60.00 split, adding 2 to
                    // the count.
                    if (ticket.AmountPaidCheck != decimal.Zero && ticket.AmountPaidCash != decimal.Zero)
                    {
                        counter += ExportTransactionsSplitCash(ticket, ticket.Supplier);
                        counter += ExportTransactionsSplitCheck(ticket, ticket.Supplier);
                    }
					else
                        counter += ExportTransactions(ticket, ticket.Supplier);
				}

				// Only a fresh export by IDs creates a batch row; a re-export with a positive
				// exportedID keeps its existing batch, and a negative exportedID registers
				// nothing.
				if(exportedID == 0)
					RegisterExportTransactions(tickets);

				m_ExportWriter.Flush();
				m_ExportWriter.Close();

				Engine.CommitTransaction();
				return counter;
			}
			catch(Exception ex)
			{
				// Rolls back only the database changes made in this call; lines already written to
				// the file are outside the transaction.
				Engine.RollbackTransaction();
				throw ex;
			}
          
		}

		/// <summary>
		/// Keeps only the comma-separated parts that parse as integers, re-rendered by
		/// int.ToString. Example: " 12, abc,7" becomes "12,7". Null or empty input is returned
		/// unchanged, and input with no valid part becomes an empty string.
		/// </summary>
		private static string SanitizeIdList(string ids)
		{
			if (string.IsNullOrEmpty(ids))
				return ids;

			List<string> parts = new List<string>();
			foreach (string part in ids.Split(','))
			{
				int id;
				if (int.TryParse(part.Trim(), out id))
					parts.Add(id.ToString());
			}
			return string.Join(",", parts.ToArray());
		}

		/// <summary>
		/// Marks the batch row as undone with the server time and clears ExportedID on its orders
		/// so they can be selected by ID again; both updates commit or roll back together.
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
			catch(Exception ex)
			{
				Engine.RollbackTransaction();
				throw ex;
			}
		}
		
		/// <summary>
		/// Writes a !VEND header, then one vendor line. In one department the vendor name is LAST,
		/// FIRST with all whitespace removed from each part; elsewhere it is CheckMadeTo with
		/// whitespace runs collapsed to one space. Both forms are upper-cased, so "acme  recycling"
		/// becomes "ACME RECYCLING".
		/// </summary>
		private void ExportClients(Client client, Order ticket)
		{
			m_ExportWriter.WriteLine("!VEND\tNAME\tREFNUM\tTIMESTAMP\tPRINTAS\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tVTYPE\tCONT1\tCONT2\tPHONE1\tPHONE2\tFAXNUM\tEMAIL\tNOTE\tTAXID\tLIMIT\tTERMS\tNOTEPAD\tSALUTATION\tCOMPANYNAME\tFIRSTNAME\tMIDINIT\tLASTNAME\tCUSTFLD1\tCUSTFLD2\tCUSTFLD3\tCUSTFLD4\tCUSTFLD5\tCUSTFLD6\tCUSTFLD7\tCUSTFLD8\tCUSTFLD9\tCUSTFLD10\tCUSTFLD11\tCUSTFLD12\tCUSTFLD13\tCUSTFLD14\tCUSTFLD15\t1099\tHIDDEN\tDELCOUNT");

			string line = "VEND\t";

			if (BOLibrary.CurrentDepartment.Name == "Fabrikam Metal Traders")
				line +=  Regex.Replace(client.LastName, @"\s+", "").ToUpper() + ", " + Regex.Replace(client.FirstName, @"\s+", "").ToUpper() + "\t";
			else
				line +=  Regex.Replace(ticket.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
			
			line +=  client.RefNo.ToString() + "\t";
			line +=  string.Empty + "\t";
			line +=  GetName(client, ticket) + "\t";
			line +=  client.Address1 + "\t";
			// Second address line joins post office, state and postcode into one field.
			line +=  client.PostCode.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
			
			// These six empty fields cover ADDR3 to ADDR5, VTYPE, CONT1 and CONT2, so the phone
			// numbers land under PHONE1 and PHONE2.
			line +=  string.Empty + "\t";
			line +=  string.Empty + "\t";
			line +=  string.Empty + "\t";
			line +=  string.Empty + "\t";
			line +=  string.Empty + "\t";
			line +=  string.Empty + "\t";

			line +=  client.Tel1 + "\t";
			line +=  client.Tel2 + "\t";
			line +=  client.Fax1 + "\t";
			line +=  client.Email + "\t";
			line +=  client.Remarks + "\t";

			// These six empty fields cover TAXID through COMPANYNAME, placing the names under
			// FIRSTNAME, MIDINIT and LASTNAME; later columns are left off the line.
			line +=  string.Empty + "\t";
			line +=  string.Empty + "\t";
			line +=  string.Empty + "\t";
			line +=  string.Empty + "\t";
			line +=  string.Empty + "\t";
			line +=  string.Empty + "\t";

			line +=  Regex.Replace(client.FirstName, @"\s+", "").ToUpper() + "\t";
			line +=  string.Empty + "\t";
			line +=  Regex.Replace(client.LastName, @"\s+", "").ToUpper() + "\t";
		
			m_ExportWriter.WriteLine(line);			
		}
		
		/// <summary>
		/// Collects each distinct product from all ticket lines, then writes one !INVITEM header
		/// and one INVITEM line per product. An empty account field shows a warning dialog, but the
		/// export goes on, using a placeholder name for an empty income, asset or COGS account.
		/// </summary>
		private void ExportProductsForInventory(GenericCollection tickets)
		{
			foreach(Order ticket in tickets)
				foreach(OrderLine tl in ticket.Lines)
					if(!m_Products.ContainsKey(tl.Product.ID))
						m_Products.Add(tl.Product.ID, tl.Product);

			m_ExportWriter.WriteLine("!INVITEM\tNAME\tREFNUM\tTIMESTAMP\tINVITEMTYPE\tDESC\tPURCHASEDESC\tACCNT\tASSETACCNT\tCOGSACCNT\tQNTY\tQNTY\tPRICE\tCOST\tTAXABLE\tSALESTAXCODE\tPAYMETH\tTAXVEND\tPREFVEND\tREORDERPOINT\tEXTRA\tCUSTFLD1\tCUSTFLD2\tCUSTFLD3\tCUSTFLD4\tCUSTFLD5\tDEP_TYPE\tISPASSEDTHRU\tHIDDEN\tDELCOUNT\tUSEID\tISNEW\tPO_NUM\tSERIALNUM\tWARRANTY\tLOCATION\tVENDOR\tASSETDESC\tSALEDATE\tSALEEXPENSE\tNOTES\tASSETNUM\tCOSTBASIS\tACCUMDEPR\tUNRECBASIS\tPURCHASEDATE\t");

			foreach(Product p in m_Products.Values)
			{
				string line = "INVITEM\t";
				
				// In this department the item name is ProductType:AccountNo, matching the INVITEM
				// value that WriteTransactionDetailsForInventory writes for the same department;
				// double quotes become two single quotes.
				if (BOLibrary.CurrentDepartment.Name == "Contoso Scrap Works")
				{
                    if(p.AccountNo.ToString() != string.Empty)
					    line += p.ProductType.Name + ":" + p.AccountNo.ToString().Replace("\"", "''") + "\t";
                    else
                        MessageBox.Show("Warning: \n" + p.Name + " has an empty Account field.  \nPlease populate and regenerate export.");
				}
				else
					line += p.Name.Replace("\"", "''") + "\t";

				line += p.RefNo.ToString() + "\t";
				line += string.Empty + "\t";

				// Products typed Service become SERV items; any other type becomes INVENTORY.
				if (p.ProductType.Name == "Service")
					line += "SERV" + "\t";
				else
					line += "INVENTORY" + "\t";

				line += string.Empty + "\t";
				line += p.Remarks + "\t";

				if (p.QBIncomeAccount != string.Empty)
					line += p.QBIncomeAccount + "\t";
				else
				{
					line += "Income Account" + "\t";
					MessageBox.Show("Warning: \n" + p.Name + " has an empty QB Income Account field. \nPlease populate and regenerate export.");
				}

				if (p.QBAssetAccount != string.Empty)
					line += p.QBAssetAccount + "\t";
				else
				{
					line += "Asset Account" + "\t";
					MessageBox.Show("Warning: \n" + p.Name + " has an empty QB Asset Account field.  \nPlease populate and regenerate export.");
				}

				if (p.QBCOGSAccount != string.Empty)
					line += p.QBCOGSAccount + "\t";
				else
				{
					line += "Cost of Goods Sold" + "\t";
					MessageBox.Show("Warning: \n" + p.Name + " has an empty QB COGS Account field.  \nPlease populate and regenerate export.");
				}

				// Two empty fields fill both QNTY columns so the prices fall under PRICE and COST.
				line += string.Empty + "\t";
				line += string.Empty + "\t";

				line += p.UnitPrice.ToString("0.00") + "\t";
				line += p.CostPrice.ToString("0.00") + "\t";
				// Taxable is Y only for a positive VAT percent; zero or negative gives N.
				line += ( p.VATPercent > 0m ? "Y" : "N" ) + "\t";
				line += string.Empty + "\t";

				m_ExportWriter.WriteLine(line);
			}
		}
		
		private string GetState(string zip)
		{
			return "";
		}
		
		/// <summary>
		/// Writes the cash half of a split-payment ticket as its own transaction: headers, a TRNS
		/// line on the cash account, one SPL for AmountPaidCash, then ENDTRNS. Returns 1.
		/// </summary>
		private int ExportTransactionsSplitCash(Order order, Client client)
		{
			int seq = 1;

			m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5");
			m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tPRICE\tQNTY\tINVITEM");
			m_ExportWriter.WriteLine("!ENDTRNS");
			
			int counter = 0;

			if(seq == 1)
			{
				WriteStartTransactionSplitCash(order, client);
				seq++;
			}

			WriteTransactionDetails(order, order.AmountPaidCash);
			counter ++;
			WriteEndTransaction();

			return counter;
		}

        /// <summary>
        /// Writes the check half the same way, but on the check account with AmountPaidCheck and
        /// the check number. Returns 1.
        /// </summary>
        private int ExportTransactionsSplitCheck(Order order, Client client)
        {
            int seq = 1;

            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tPRICE\tQNTY\tINVITEM");
            m_ExportWriter.WriteLine("!ENDTRNS");

            int counter = 0;

            if (seq == 1)
            {
                WriteStartTransactionSplitCheck(order, client);
                seq++;
            }

            WriteTransactionDetails(order, order.AmountPaidCheck);
            counter++;
            WriteEndTransaction();

            return counter;
        }
		
		/// <summary>
		/// Writes a single transaction for a ticket not split between cash and check. The inventory
		/// adjustment supplier gets a header with NAMEISTAXABLE and DUEDATE columns and an ITEMADJ
		/// start line; other suppliers get the address header and a CHECK start line. Returns 1.
		/// </summary>
		private int ExportTransactions(Order order, Client client)
		{
			int seq = 1;
			
            if(client.Name == "INVENTORY ADJUSTMENT")
            {
                m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tDUEDATE");
                m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM");
                m_ExportWriter.WriteLine("!ENDTRNS");
            }
            else
            {
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tPRICE\tQNTY\tINVITEM");
			m_ExportWriter.WriteLine("!ENDTRNS");
            }
			
			int counter = 0;

			if(seq == 1)
			{
                if (client.Name == "INVENTORY ADJUSTMENT")
                    WriteStartInventoryAdjustment(order);
                else
                    WriteStartTransaction(order, client);
				seq++;
			}
			
			// In two departments the splits are per order line, or per line at average cost for
			// adjustments; elsewhere a single SPL carries the sum of the lines' net prices.
			if (BOLibrary.CurrentDepartment.Name == "Contoso Scrap Works" || BOLibrary.CurrentDepartment.Name == "Tailspin Metals")
            {
                if (client.Name == "INVENTORY ADJUSTMENT")
                    WriteInventoryAdjustmentDetails(order);
                else
				WriteTransactionDetailsForInventory(order);
            }
			else
				WriteTransactionDetails(order, order.Lines.TotalNetPrice());
			counter ++;
			
			WriteEndTransaction();
			
			return counter;
		}

		/// <summary>
		/// Closes the block opened by the TRNS line; each transaction writer calls it last.
		/// </summary>
		private void WriteEndTransaction()
		{
			m_ExportWriter.WriteLine("ENDTRNS");
		}

        /// <summary>
        /// The TRNS amount is negated to balance the positive SPL from WriteTransactionDetails:
        /// 60.00 paid by check gives -60.00 here and 60.00 on the split.
        /// </summary>
        private void WriteStartTransactionSplitCheck(Order order, Client client)
        {
            string line = "TRNS\t";
            line += order.DepRunningNo.ToString()  + "\t";
            line += "CHECK\t";
            line += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            line += m_CheckAcct + "\t";
			
			if (BOLibrary.CurrentDepartment.Name == "Fabrikam Metal Traders")
				line += Regex.Replace(client.LastName, @"\s+","").ToUpper() + ", " + Regex.Replace(client.FirstName, @"\s+","").ToUpper() + "\t";
			else
				line +=  Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";

            line += string.Empty + "\t";
            line += (-1 * order.AmountPaidCheck).ToString("0.00") + "\t";
            line += GetCheckNumber(order) + "\t";
            line += "Ticket # " + order.DepRunningNo.ToString()  + "\t";
            line += "N" + "\t";
            line += "N" + "\t";
            line += GetName(client, order) + "\t";
            line += client.Address1 + "\t";
            line += client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Same layout as the check half, but on the cash account, with AmountPaidCash negated and
        /// the literal Cash in the document-number field.
        /// </summary>
        private void WriteStartTransactionSplitCash(Order order, Client client)
        {
            string line = "TRNS\t";
            line += order.DepRunningNo.ToString() + "\t";
            line += "CHECK\t";
            line += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            line += m_CashAcct + "\t";

            if (BOLibrary.CurrentDepartment.Name == "Fabrikam Metal Traders")
                line += Regex.Replace(client.LastName, @"\s+", "").ToUpper() + ", " + Regex.Replace(client.FirstName, @"\s+", "").ToUpper() + "\t";
            else
                line += Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";

            line += string.Empty + "\t";
            line += (-1 * order.AmountPaidCash).ToString("0.00") + "\t";
            line += "Cash" + "\t";
            line += "Ticket # " + order.DepRunningNo.ToString() + "\t";
            line += "N" + "\t";
            line += "N" + "\t";
            line += GetName(client, order) + "\t";
            line += client.Address1 + "\t";
            line += client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            m_ExportWriter.WriteLine(line);
        }
        
        /// <summary>
        /// Start line for an inventory adjustment. It has no transaction ID, type ITEMADJ and the
        /// Inventory Adjustments account, and its amount is minus the ticket total at average cost.
        /// The ticket date is repeated in the due-date column.
        /// </summary>
        private void WriteStartInventoryAdjustment(Order order)
        {
            string line = "TRNS\t";
            line += string.Empty + "\t";
            line += "ITEMADJ\t";
            line += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            line += "Inventory Adjustments" + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            // GetTotal may first refresh average costs for every product, which writes those
            // products inside the export transaction.
            line += (-1 * GetTotal(order)).ToString("0.00") + "\t";
            line += string.Empty + "\t";
            line += "Ticket # " + order.DepRunningNo.ToString() + "\t";
            line += string.Empty + "\t";
            line += "N" + "\t";
            line += "N" + "\t";
            line += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Writes one SPL per order line valued at Net times the product's AverageCost, with the
        /// GetQuantity quantity and the average cost to four decimals as price. Example: Net 500 at
        /// average cost 0.1200 gives 60.00.
        /// </summary>
        private void WriteInventoryAdjustmentDetails(Order order)
        {
            foreach (OrderLine ol in order.Lines)
            {
                string line = "SPL\t";
                line += string.Empty + "\t";
                line += "ITEMADJ\t";
                line += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
                line += "Inventory Adjustments" + "\t";
                line += string.Empty + "\t";
                line += string.Empty + "\t";
                line += (ol.Net * ol.Product.AverageCost).ToString("0.00") + "\t";
                line += string.Empty + "\t";
                line += "Ticket # " + order.DepRunningNo.ToString() + "\t";
                line += string.Empty + "\t";
                line += GetQuantity(ol).ToString() + "\t";
                line += ol.Product.AverageCost.ToString("0.0000") + "\t";
                line += ol.Product.Name + "\t";
                m_ExportWriter.WriteLine(line);
            }
        }

        /// <summary>
        /// Sums AverageCost times Net over the lines. The first call on this instance runs
        /// UpdateAvgCosts before summing, and m_Counter keeps later calls from repeating it.
        /// </summary>
        private decimal GetTotal(Order order)
        {
            if (m_Counter == 0)
            {
                UpdateAvgCosts();
                m_Counter++;
            }

            decimal total;
            total = 0;

            foreach (OrderLine ol in order.Lines)
                total += (ol.Product.AverageCost * ol.Net);

            return total;
        }

        /// <summary>
        /// Recomputes AverageCost for every non-deleted product from the purchases on its lines
        /// over the last 60 days, then writes each product back, even when the cost is unchanged.
        /// </summary>
        private void UpdateAvgCosts()
        {
            GenericCollection adjustedProducts = new GenericCollection("Products");
            adjustedProducts.Criteria = "RecordDeleted = 0";
            adjustedProducts.ReadCollection();

            foreach (Product p in adjustedProducts)
            {
                Inventory inventory = new Inventory();
                inventory.RefNo = p.RefNo;
                inventory.Name = p.Name;

                GenericCollection orderLines = new GenericCollection("OrderLines");
                // The date bounds are inserted with DateTime.ToString, so their text follows the
                // current culture's default format.
                orderLines.Criteria = "RecordDeleted = 0 AND ProductRefNo = " + p.RefNo.ToString() +
                                         " AND (S2_DateTime >= '" + DateTime.Now.AddDays(-60).ToString() +
                                                "' AND S2_DateTime <= '" + DateTime.Now.ToString() + "')";
                orderLines.ReadCollection();

                decimal totalBought;
                decimal totalAmt;

                totalBought = 0;
                totalAmt = 0;

                // Products whose unit is named Count take their quantity from M3stk; other units
                // take it from Net.
                if (p.Unit.Name == "Count")
                {
                    foreach (OrderLine ol in orderLines) //calculate totalBought and totalAmt from the items bought in the last 60 days
                    {
                        if (ol.Order.IsDeleted == false)
                        {
                            // Only lines of non-deleted orders with Direction true count, and
                            // orders whose supplier or client is the inventory adjustment party
                            // are excluded, so adjustments do not feed into the cost.
                            if (ol.Order.Direction == true && ol.Order.Supplier.Name != "INVENTORY ADJUSTMENT" && ol.Order.Client.Name != "INVENTORY ADJUSTMENT")
                            {
                                totalBought += ol.M3stk;
                                totalAmt += ol.TotalNetPrice();
                            }
                        }
                    }
                }
                else
                {
                    foreach (OrderLine ol in orderLines)
                    {
                        if (ol.Order.IsDeleted == false)
                        {
                            if (ol.Order.Direction == true && ol.Order.Supplier.Name != "INVENTORY ADJUSTMENT" && ol.Order.Client.Name != "INVENTORY ADJUSTMENT")
                            {
                                totalBought += ol.Net;
                                totalAmt += ol.TotalNetPrice();
                            }
                        }
                    }
                }

                // With no quantity, the existing AverageCost is kept and no division by zero
                // occurs. For the Ton (US) unit the per-unit average is multiplied by 2000: 50.00
                // spent on 1000 units gives 0.05, stored as 100.00.
                if (totalBought != 0)
                {
                    if (p.Unit.Name == "Ton (US)")
                        p.AverageCost = (totalAmt / totalBought) * 2000;
                    else
                        p.AverageCost = totalAmt / totalBought;
                }

                p.Write();
            }
        }

		/// <summary>
		/// Single-payment TRNS line. With no check amount it uses the cash account, the negated
		/// cash amount and Cash as document number; otherwise it uses the check account, the
		/// negated check amount and the check number. Example: cash 25.50 and check 0 give -25.50
		/// on the cash account.
		/// </summary>
		private void WriteStartTransaction(Order order, Client client)
		{
			string line = "TRNS\t";
			line += order.DepRunningNo.ToString()  + "\t";
			line += "CHECK\t";
			line += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";

			if(order.AmountPaidCheck == decimal.Zero)
			{
				line += m_CashAcct + "\t";
				
				if (BOLibrary.CurrentDepartment.Name == "Fabrikam Metal Traders")
					line += Regex.Replace(client.LastName, @"\s+","").ToUpper() + ", " + Regex.Replace(client.FirstName, @"\s+","").ToUpper() + "\t";
				else
					line +=  Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";

				line += string.Empty + "\t";
				line += (-1 * order.AmountPaidCash).ToString("0.00") + "\t";
				line += "Cash" + "\t";
			}
			else 
			{
				line += m_CheckAcct + "\t";

				if (BOLibrary.CurrentDepartment.Name == "Fabrikam Metal Traders")
					line += Regex.Replace(client.LastName, @"\s+","").ToUpper() + ", " + Regex.Replace(client.FirstName, @"\s+","").ToUpper() + "\t";
				else
					line +=  Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";

				line += string.Empty + "\t";
				line += (-1 * order.AmountPaidCheck).ToString("0.00") + "\t";
				line += GetCheckNumber(order) + "\t";
			}
			
			line += "Ticket # " + order.DepRunningNo.ToString()  + "\t";
			line += "N" + "\t";
			line += "N" + "\t";

			line += GetName(client, order) + "\t";
			line += client.Address1 + "\t";
			line += client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
			line += string.Empty + "\t";
			line += string.Empty + "\t";
			m_ExportWriter.WriteLine(line);
		}

		/// <summary>
		/// Writes one SPL per order line, with the weighing number as split ID, the line's net
		/// price as amount, the unit price to four decimals, and the GetQuantity quantity. The date
		/// is the line's date when nothing was paid by check, otherwise the check issue date.
		/// </summary>
		private void WriteTransactionDetailsForInventory(Order ticket)
		{

			foreach (OrderLine tl in ticket.Lines)
			{
				string line = "SPL\t";
				
				line += tl.WheighingNo.ToString()+ "\t";				
				line += "CHECK\t";
				if(tl.Order.AmountPaidCheck == decimal.Zero)
					line += tl.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
				else
					line += tl.Order.CheckIssuedDate.ToString("MM/dd/yyyy") + "\t";
			    // One department picks the account by product type: Service uses the income
			    // account, Non-inventory Part the COGS account, and any other type a fixed account
			    // number. All other departments use the product's asset account.
			    if (BOLibrary.CurrentDepartment.Name == "Tailspin Metals")
                {
                    if (tl.Product.ProductType.Name == "Service")
                        line += tl.Product.QBIncomeAccount + "\t";
                    else if (tl.Product.ProductType.Name == "Non-inventory Part")
                        line += tl.Product.QBCOGSAccount + "\t";
                    else
                        line += "12100\t";
                }
				else 
					line += tl.Product.QBAssetAccount + "\t";
			
				line += string.Empty + "\t";
				line += string.Empty + "\t";
				line += tl.TotalNetPrice().ToString("0.00") + "\t";
				line += string.Empty + "\t";
				line += string.Empty + "\t";
				
				line += tl.ProdUnitPrice.ToString("0.0000") + "\t";
				line += GetQuantity(tl).ToString() + "\t";
			
				if (BOLibrary.CurrentDepartment.Name == "Contoso Scrap Works")
					line += tl.Product.ProductType.Name + ":" + tl.Product.AccountNo.ToString().Replace("\"", "''") + "\t";
				else
 					line +=  tl.Product.Name.ToString().Replace("\"", "''") + "\t";

				m_ExportWriter.WriteLine(line);
			}

            // In that same department an Offset split balances the transaction when the lines and
            // the payment differ. Example: lines totalling 105.00 and a 100.00 check give a
            // difference of 5.00, written as -5.00 with quantity 1.00, so -100.00 + 105.00 - 5.00
            // sums to zero.
            if (BOLibrary.CurrentDepartment.Name == "Tailspin Metals")
            {
                decimal difference;
                difference = 0;

                // The check amount is used when it is positive, otherwise the cash amount.
                if (ticket.AmountPaidCheck > 0.0M)
                    difference = (ticket.Lines.TotalNetPrice() - ticket.AmountPaidCheck);
                else
                    difference = (ticket.Lines.TotalNetPrice() - ticket.AmountPaidCash);

                if (difference != (Decimal)0.0)
                {
                    string line = "SPL\t";
                    line += ticket.DepRunningNo.ToString() + "\t";
                    line += "CHECK\t";
                    if (ticket.AmountPaidCheck == decimal.Zero)
                        line += ticket.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
                    else
                        line += ticket.CheckIssuedDate.ToString("MM/dd/yyyy") + "\t";
                    line += "Income Account" + "\t";
                    line += string.Empty + "\t";
                    line += string.Empty + "\t";
                    line += (-1 * difference).ToString("0.00") + "\t";
                    line += string.Empty + "\t";
                    line += string.Empty + "\t";
                    line += (-1 * difference).ToString("0.00") + "\t";
                    line += "1.00" + "\t";
                    line += ("Offset") + "\t";
                    m_ExportWriter.WriteLine(line);
                }
            }
		}



		/// <summary>
		/// Writes the single SPL for a ticket on the COGS account, with the amount rounded to two
		/// places away from zero: 12.345 becomes 12.35 and -12.345 becomes -12.35.
		/// </summary>
		private void WriteTransactionDetails(Order order, decimal amount)
		{
            string line = "SPL\t";
            line += order.DepRunningNo.ToString() + "\t";
            line += "CHECK\t";
            line += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            // For the department whose GetQBAccounts branch does not set m_COGSAcct, this field is
            // null and concatenates as an empty account.
            line += m_COGSAcct + "\t";
            line += GetName(order.Supplier, order) + "\t";
            line += string.Empty + "\t";
            line += (Math.Round(amount, 2, MidpointRounding.AwayFromZero)).ToString("0.00") + "\t";
			line += order.DepRunningNo.ToString() + "\t";
			line += "0" + "\t";
			line += "NOTHING" + "\t";

			m_ExportWriter.WriteLine(line);
		}

		/// <summary>
		/// Chooses bank, cash and COGS account names by exact department name, with a default set
		/// for any unlisted department. One department uses the same account for cash and check and
		/// does not set m_COGSAcct.
		/// </summary>
		private void GetQBAccounts()
		{
			if (BOLibrary.CurrentDepartment.Name == "Fabrikam Metal Traders")
			{
				m_CheckAcct = "Checking-US Bank";
				m_CashAcct = "Cash Register";
				m_COGSAcct = "Recycle/Salvage Purchased(Expen";
			}
			else if (BOLibrary.CurrentDepartment.Name == "Tailspin Metals")
			{
				m_CheckAcct = "First Citizens Bank - new";
				m_CashAcct = "Petty Cash";
				m_COGSAcct = "Cost of Goods Sold";
			}
			else if (BOLibrary.CurrentDepartment.Name == "Contoso Scrap Works")
			{
				m_CheckAcct = "1009 Cash on Hand Drawer";
				m_CashAcct = "1009 Cash on Hand Drawer";
			}
			else if (BOLibrary.CurrentDepartment.Name == "Litware Scrap Inc.")
			{
				m_CheckAcct = "Security Bank";
				m_CashAcct = "Cash on Hand:Cash Drawer";
				m_COGSAcct = "Cost of Goods Sold";
			}
            else
            {
                m_CheckAcct = "Checking Bank Account";
                m_CashAcct = "Petty Cash";
                m_COGSAcct = "Cost of Goods Sold";
            }
		}

        /// <summary>
        /// Prefers M3stk when it is non-zero and falls back to Net: M3stk 0 and Net 350 give 350.
        /// </summary>
        private decimal GetQuantity(OrderLine ol)
        {
            if (ol.M3stk != (Decimal)0.0)
                return ol.M3stk;
            else
                return ol.Net;
        }

		/// <summary>
		/// Inserts one ExportedData row with invariant ISO-style dates and reads its new ID back
		/// through SCOPE_IDENTITY. It then stamps that ID on every order in the batch and saves the
		/// collection, which is how UndoExportTransactions and a later re-export find the batch.
		/// </summary>
		private void RegisterExportTransactions(GenericCollection colOrders)
		{
			string id = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName  + "','QuickBooks') SELECT SCOPE_IDENTITY()");
			foreach(Order t in colOrders)
				t.ExportedID = Convert.ToInt32(id);
			colOrders.WriteCollection();
		}
		
		/// <summary>
		/// Name for the print-as and split name fields. In one department it is FIRST LAST with
		/// whitespace removed inside each part, the reverse of the vendor-name order; elsewhere it
		/// is the upper-cased CheckMadeTo with whitespace runs reduced to one space.
		/// </summary>
		private string GetName(Client seller, Order ticket)
		{
			if (BOLibrary.CurrentDepartment.Name == "Fabrikam Metal Traders")
				return Regex.Replace(seller.FirstName, @"\s+", "").ToUpper() + " " + Regex.Replace(seller.LastName, @"\s+", "").ToUpper();
			else 
				return Regex.Replace(ticket.CheckMadeTo, @"\s+", " ").ToUpper();
		}

		/// <summary>
		/// Returns CheckNumber as text; both branches produce the same value.
		/// </summary>
		private string GetCheckNumber(Order ticket)
		{
			if (BOLibrary.CurrentDepartment.Name == "Fabrikam Metal Traders")
				return ticket.CheckNumber.ToString();
			else 
				return ticket.CheckNumber.ToString();
		}

    }
}
