/*
 * Builds a tab-separated IIF import file from unpaid orders and marks those orders as exported,
 * all within one database transaction. ExportTransactionsWithIDs reads the orders and sorts their
 * clients and projects into dictionaries. It then writes one block per client and project: column
 * definition rows, a TRNS header, SPL detail lines, a sales tax SPL line and ENDTRNS. Running
 * totals live in shared fields: the Get*Totals methods add to them, the header writers read them,
 * and the caller zeroes them after each block. Haulers met while customer invoices are written are
 * gathered in m_Haulers, and a bill is written for each one before the next project starts.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
	/// Export-only implementation of RemoteOrder. The import-side overrides have empty bodies, and
	/// ExportTransactionsWithIDs does all of the work.
	/// </summary>
	public class RemoteOrderQuickBooksDrareLor : RemoteOrder
	{
		#region "Declaration"
		/// <summary>
		/// Set from the "UseDocumentLevelRounding" app setting (true only for the value "1"). Every
		/// totals method uses it to choose between DocumentRoundedTotalVAT and LineRoundedTotalVAT
		/// for each line.
		/// </summary>
		private bool DocumentLevelRounding = false;
		/// <summary>
		/// Used by Escape. A quote inside a field is doubled, and a field is wrapped in quotes when
		/// it holds a comma, quote or newline.
		/// </summary>
		string QUOTE = "\"";
		string ESCAPED_QUOTE = "\"\"";
		char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };
		/// <summary>
		/// Created in ExportTransactionsWithIDs and shared by every Write* method. It is closed
		/// when the export finishes or the invoice-number dialog is cancelled.
		/// </summary>
		private TextWriter m_ExportWriter = null;
		/// <summary>
		/// Clients with at least one unpaid order that has a project name and no supplier name,
		/// keyed by client ID so each client gets one entry.
		/// </summary>
		private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
		private Dictionary<int, Client> m_Sellers = new Dictionary<int, Client>();
		/// <summary>
		/// Clients with at least one unpaid order that has a supplier name. Their Item lines go on
		/// a customer invoice and their Transport lines on a separate seller invoice.
		/// </summary>
		private Dictionary<int, Client> m_ClientsWithSellers = new Dictionary<int, Client>();
		/// <summary>
		/// Clients with at least one unpaid order whose ProjectName is empty. Each one gets a
		/// single invoice with a null project.
		/// </summary>
		private Dictionary<int, Client> m_NoProjectClients = new Dictionary<int, Client>();
		private Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
		private Dictionary<int, Product> m_TransportProducts = new Dictionary<int, Product>();
		private Dictionary<int, Product> m_ServiceTaxProducts = new Dictionary<int, Product>();
		/// <summary>
		/// Projects of unpaid orders without a supplier name, keyed by project ID. Orders without a
		/// project still add their Project object here, so the ID-0 check in the export loop skips
		/// such entries.
		/// </summary>
		private Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();
		private Dictionary<int, Project> m_ProjectsWithSellers = new Dictionary<int, Project>();
		/// <summary>
		/// Haulers found on the orders written for the current client and project. A bill is
		/// written for each one, and the list is cleared after every project iteration so haulers
		/// do not carry over to the next project.
		/// </summary>
		private Dictionary<int, Client> m_Haulers = new Dictionary<int, Client>();
		/// <summary>
		/// Filled by GetProjectInvoiceTotalsClientsWithSellers and keyed by DepRunningNo, so the
		/// seller invoice lists tickets in running-number order. If two tickets share a running
		/// number, Add throws and the whole export is rolled back. GroupTransactionsByNoneSellers
		/// empties it.
		/// </summary>
		private SortedDictionary<int, Order> m_SortedTicketsWithSellers = new SortedDictionary<int, Order>();
		/// <summary>
		/// Number of invoice numbers GetDocNum has handed out. While it is zero, the next number is
		/// the starting number; after that each call increments the last number.
		/// </summary>
		private int m_Counter = 0;
		/// <summary>
		/// Count of detail lines written. ExportTransactionsWithIDs returns it.
		/// </summary>
		private int m_Transactions = 0;
		/// <summary>
		/// The shared running totals of the current block. The Get*Totals methods add to them with
		/// +=, so they must be zero before each block starts.
		/// </summary>
		private decimal m_TotalNetPrice = 0;
		private decimal m_TotalPrice = 0;
		private decimal m_TotalTax = 0;
		/// <summary>
		/// "Tons", "Pounds" or empty, from GetDBUnit. With "Pounds", GetQnty and GetLineUnitPrice
		/// divide weights by 2000.
		/// </summary>
		private string m_dbUnit = string.Empty;
		/// <summary>
		/// Entered in FirstInvoiceNumberForm when AutoAssignInvoiceNumbers is on. It is the first
		/// number GetDocNum returns.
		/// </summary>
		private int m_startingInvoiceNbr = 0;
		/// <summary>
		/// Last invoice number assigned by GetDocNum. Seller invoices and bills reuse it without
		/// advancing it, and RegisterExportTransactions stores it.
		/// </summary>
		private int m_lastInvoiceNbr = 0;
		/// <summary>
		/// Read from the SalesTax and SalesTaxVendor app settings. WriteTaxLine writes them into
		/// every tax line, and the value "NO TAX" makes ExportSalesReceipt skip its tax line.
		/// </summary>
		private string m_SalesTaxName = string.Empty;
		private string m_SalesTaxVendor = string.Empty;
		private decimal m_TaxRate = 0;
		/// <summary>
		/// Export period. m_ToDate also serves as the invoice date, the split date and the base for
		/// due dates. Both dates are stored in the ExportedData record.
		/// </summary>
		private DateTime m_FromDate = DateTime.MinValue;
		private DateTime m_ToDate = DateTime.MinValue;
		/// <summary>
		/// Timestamped IIF file name. It is written into the ExportedData row so the file can be
		/// matched to its orders.
		/// </summary>
		private string m_FileName = "";
		private int m_UserId = 0;
		private int m_departmentID = 0;
		/// <summary>
		/// Set by GroupTransactionsByNoneBills once a matching order has a Transport line. The
		/// caller writes ENDTRNS only when it is true, then resets it.
		/// </summary>
		private bool m_validBill = false;
		/// <summary>
		/// Each customer invoice number GetDocNum assigns is appended here, in order.
		/// </summary>
		private List<int> m_InvoiceNumbers = new List<int>();
		#endregion
		#region "Constructor"
		/// <summary>
		/// All state comes from the base class; the fields above start empty for each new instance.
		/// </summary>
		public RemoteOrderQuickBooksDrareLor(Department department, bool importLocally) : base(department, importLocally)
		{
		}
		#endregion
		#region "Public Overrides"
		/// <summary>
		/// The import-side members of RemoteOrder do nothing here, and ProcessInput returns null.
		/// </summary>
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
		/// With exportedID &gt; 0, re-reads the orders already stamped with that export ID and
		/// writes them again without registering a new export. Otherwise it uses the
		/// comma-separated OrderIDs. Returns the number of detail lines written. Returns 0 when no
		/// order qualifies or the invoice-number dialog is cancelled.
		/// </summary>
		public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
		{
			try
			{
                // Keeps only the integer tokens of OrderIDs, so nothing else from that string
                // reaches the Id IN clause.
                string orderIdList = ToIdList(OrderIDs);

                GenericCollection colOrders = new GenericCollection("Orders");
				// With QBSalesReceipts on, paid orders are read too. They are still skipped by the
				// payment-flag checks in every loop below, and they are not stamped as exported.
				if(Convert.ToBoolean(DBAccess.GetAppSetting("QBSalesReceipts", false, null, department, null).Value))
				{
                    colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0'  AND ExportedID = " + exportedID.ToString() : "Id in (" + orderIdList + ")";
					colOrders.ReadCollection();
					if(colOrders.Count == 0)
						return 0;
				}
				else
				{
					// With QBSalesReceipts off, paid orders (cash, card or check) are excluded in
					// the query itself.
					colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND ExportedID = " + exportedID.ToString() : "Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND Id in (" + orderIdList + ")";
					colOrders.ReadCollection();
					if(colOrders.Count == 0)
						return 0;
				}

				if(colOrders.Count == 0)
					return 0;

                // Must be set before any totals method runs, because each of them checks it for
                // every line.
                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";

                m_FromDate = dateFrom;
				m_ToDate = dateTo;
				m_UserId = userID;
				m_departmentID = department.ID;
				
				// The name is "QuickBooksExport_" plus the current time as
				// month_day_year_hourminutesecond, so exports run in different seconds get
				// different names.
				m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
				// Overwrites any existing file of that name, writes in code page 1252, and creates
				// the file in the base class's WorkingPath.
				m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));

				// These settings are read for BOLibrary.CurrentDepartment, not for the department
				// argument used by the other settings.
				m_SalesTaxName = DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
				m_SalesTaxVendor = DBAccess.GetAppSetting("SalesTaxVendor", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
				
				// From here on, every exit commits or rolls back this transaction. The order
				// stamping in RegisterExportTransactions depends on it.
				Engine.BeginTransaction();
				m_dbUnit = GetDBUnit();

				// Attach first invoice number
				if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
				{
					// FirstInvoiceNumber is read whether or not the user continues. On cancel, the
					// writer is closed and the transaction rolled back. The file has already been
					// created and stays on disk with nothing written to it.
					FirstInvoiceNumberForm fInvoice = new FirstInvoiceNumberForm();
					DialogResult aux = fInvoice.ShowDialog();

					m_startingInvoiceNbr = fInvoice.FirstInvoiceNumber;

					if (!fInvoice.Continue)
					{
						m_ExportWriter.Close();
						Engine.RollbackTransaction();
						return 0;
					}
				}

				
				// Sorts each unpaid order into the dictionaries; one client can land in several.
				// For example, an order with project "P", supplier "" and client 5 puts client 5
				// in m_Clients and P in m_Projects. The same client with a supplier name also goes
				// into m_ClientsWithSellers.
				for(int i = 0; i < colOrders.Count; i++)
				{
					Order order = (Order)colOrders[i];
					if(order.PaymentCard || order.PaymentCheck || order.Payment)
					{
						continue;
					}
					if(!m_Clients.ContainsKey(order.Client.ID) && order.ProjectName != string.Empty && order.SupplierName == string.Empty)
						m_Clients.Add(order.Client.ID, order.Client);
					if(!m_ClientsWithSellers.ContainsKey(order.Client.ID) && order.SupplierName != string.Empty)
						m_ClientsWithSellers.Add(order.Client.ID, order.Client);
					if(!m_Projects.ContainsKey(order.Project.ID) && order.SupplierName == string.Empty)
						m_Projects.Add(order.Project.ID, order.Project);
					if(!m_ProjectsWithSellers.ContainsKey(order.Project.ID) && order.SupplierName != string.Empty)
						m_ProjectsWithSellers.Add(order.Project.ID, order.Project);
					if(!m_NoProjectClients.ContainsKey(order.Client.ID) && order.ProjectName == string.Empty)
						m_NoProjectClients.Add(order.Client.ID, order.Client);
				}

				// Pairs every client with every project, but writes an invoice only where the
				// project belongs to that client. The hauler loop runs for every pair, yet
				// m_Haulers is only non-empty right after a matching invoice, because it is
				// cleared at the end of each project iteration.
				foreach(Client client in m_Clients.Values)
				{
					foreach(Project project in m_Projects.Values)
					{
						if(project.ID != 0)
						{
							if(project.Client.ID == client.ID)
							{
								// Writes the column rows, the invoice header and the detail lines.
								// As a side effect it fills the totals and m_Haulers. WriteTaxLine
								// must follow it because it reads the m_TotalTax that was just
								// computed.
								GroupTransactionsByNone(colOrders, client, project);

								WriteTaxLine(client, project, null);
								
								// Zeroed here because the next block's totals methods add onto
								// these fields.
								m_TotalTax = 0;
								m_TotalPrice = 0;
								m_TotalNetPrice = 0;

									// Closes the invoice block that began with the TRNS row.
									m_ExportWriter.WriteLine("ENDTRNS");
							}
						}

						//	Get Haulers

						foreach(Client hauler in m_Haulers.Values)
						{
							// Writes a bill to this hauler for its Transport lines on this
							// project's orders, when there are any.
							GroupTransactionsByNoneBills(colOrders, hauler, project);

							m_TotalTax = 0;
							m_TotalPrice = 0;
							m_TotalNetPrice = 0;

							if(m_validBill)
							{
								m_ExportWriter.WriteLine("ENDTRNS");
								m_validBill = false;
							}
						}
						// Prevents haulers of this project from being billed again under the next
						// project.
						m_Haulers.Clear();

					}
				}

				// One invoice per client for orders without a project. No hauler bills are written
				// for these clients.
				foreach(Client client in m_NoProjectClients.Values)
				{
					GroupTransactionsByNone(colOrders, client, null);
					
					WriteTaxLine(client, null, null);

					m_TotalTax = 0;
					m_TotalPrice = 0;
					m_TotalNetPrice = 0;

						m_ExportWriter.WriteLine("ENDTRNS");
				}

				// For clients whose orders name a supplier, three kinds of block follow per
				// project: a customer invoice with the Item lines, then a seller invoice with the
				// Transport lines, then hauler bills.
				foreach(Client client in m_ClientsWithSellers.Values)
				{
					foreach(Project project in m_ProjectsWithSellers.Values)
					{
						if(project.ID != 0)
						{
							if(project.Client.ID == client.ID)
							{
								// Also collects the matching tickets into
								// m_SortedTicketsWithSellers, which the seller invoice below
								// consumes.
								GroupTransactionsByNoneClientsWithSellers(colOrders, client, project);

								WriteTaxLine(client, project, null);
								
								m_TotalTax = 0;
								m_TotalPrice = 0;
								m_TotalNetPrice = 0;

								m_ExportWriter.WriteLine("ENDTRNS");
							}
						}

						//	Get Sellers
						GroupTransactionsByNoneSellers();

						// The seller invoice has used and cleared the collected tickets. Its
						// totals are cleared here before the hauler bills start.
						m_TotalTax = 0;
						m_TotalPrice = 0;
						m_TotalNetPrice = 0;

						//	Get Haulers

						foreach(Client hauler in m_Haulers.Values)
						{
							GroupTransactionsByNoneBills(colOrders, hauler, project);

							m_TotalTax = 0;
							m_TotalPrice = 0;
							m_TotalNetPrice = 0;

							if(m_validBill)
							{
								m_ExportWriter.WriteLine("ENDTRNS");
								m_validBill = false;
							}
						}
						m_Haulers.Clear();
					}
				}

				// Orders are registered only for a first export (exportedID 0), so a re-export
				// leaves the existing ExportedData row and order stamps alone. With auto
				// numbering, the invoice number range is stored as well.
				if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
				{
					if (exportedID == 0)
						RegisterExportTransactions(colOrders, m_startingInvoiceNbr, m_lastInvoiceNbr);
				}
				else if (exportedID == 0)
					RegisterExportTransactions(colOrders);

				// The file is flushed and closed before the commit.
				m_ExportWriter.Flush();
                m_ExportWriter.Close();
                Engine.CommitTransaction();
				// The count covers customer and seller detail lines, and bill detail lines only
				// from the no-project branch of GroupTransactionsByNoneBills.
				return m_Transactions;
			}
			catch(Exception e)
			{

                // Undoes the order stamping and the ExportedData insert, then passes the exception
                // to the caller.
                Engine.RollbackTransaction();
				throw e;
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Splits on commas, trims each part and keeps only the tokens that parse as invariant
		/// integers, re-joined with commas. For example, " 12, x,7" gives "12,7"; null or no valid
		/// token gives "".
		/// </summary>
		private static string ToIdList(string ids)
		{
			List<string> validIds = new List<string>();
			foreach (string id in (ids ?? string.Empty).Split(','))
			{
				int value;
				if (int.TryParse(id.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
					validIds.Add(value.ToString(CultureInfo.InvariantCulture));
			}
			return string.Join(",", validIds.ToArray());
		}

		private void WriteProductHeader()
		{
			m_ExportWriter.WriteLine("!INVITEM\tNAME\tINVITEMTYPE\tDESC\tPURCHASEDESC\tACCNT\tASSETACCNT\tCOGSACCNT\tPRICE\tCOST\tTAXABLE\tPAYMETH\tTAXVEND\tPREFVEND\tREORDERPOINT");
		}

		/// <summary>
		/// Writes the three IIF definition rows (!TRNS, !SPL, !ENDTRNS) that name the columns of
		/// the TRNS, SPL and ENDTRNS rows after them.
		/// </summary>
		private void WriteGeneralHeader()
		{
			m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE\t\t\t\t");
			m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\tOTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
			m_ExportWriter.WriteLine("!ENDTRNS");
		}

		/// <summary>
		/// Writes one INVITEM row per distinct product ID found on the order lines. Each product
		/// name has its double quotes replaced by two apostrophes, its income account is the fixed
		/// "Income Account", and it is taxable ("Y") when VATPercent is above zero.
		/// </summary>
		private void ExportProducts(GenericCollection colOrders)
		{

            WriteProductHeader();

			Dictionary<int, Product> products = new Dictionary<int, Product>();
			foreach(Order o in colOrders)
			{
				foreach(OrderLine line in o.Lines)
				{
					if(!products.ContainsKey(line.Product.ID))
						products.Add(line.Product.ID, line.Product);
				}
			}

			foreach(Product product in products.Values)
			{
				string returnString = "INVITEM\t";
				returnString += product.Name.Replace("\"", "''") + "\t";
				returnString += string.Empty + "\t";
				returnString += string.Empty + "\t";
				returnString += string.Empty + "\t";
				returnString += "Income Account\t";
				returnString += string.Empty + "\t";
				returnString += string.Empty + "\t";
				returnString += product.UnitPrice.ToString("0.00") + "\t";
				returnString += string.Empty + "\t";
				returnString += (product.VATPercent > 0 ? "Y" : "N") + "\t";
				returnString += string.Empty + "\t";
				returnString += string.Empty + "\t";
				returnString += string.Empty + "\t";
				returnString += string.Empty + "\t";
                m_ExportWriter.WriteLine(returnString);
			}
		}

		/// <summary>
		/// Writes one customer invoice for the client. A non-null project selects orders with a
		/// project, that project's ID and no supplier; a null project selects orders without a
		/// project name. headerCount makes the totals run and the TRNS header get written once,
		/// from the first matching order. The definition rows are written even when no order
		/// matches.
		/// </summary>
		private void GroupTransactionsByNone(GenericCollection colOrders, Client client, Project project)
		{
			int headerCount = 0;
            
            this.WriteGeneralHeader();

            foreach(Order order in colOrders)
			{
				if(order.PaymentCard || order.PaymentCheck || order.Payment)
				{
					continue;
				}
				if(order.Client.ID == client.ID)
				{
					if(order.ProjectName != string.Empty && project != null && order.SupplierName == string.Empty)
					{
						if(order.Project.ID == project.ID)
						{
							if(headerCount == 0)
							{
								// Totals are computed before the header, because the header's
								// AMOUNT field is m_TotalPrice.
								GetProjectInvoiceTotals(colOrders, client, project);
								WriteInvoiceHeaderCustomer(order, client, project);
								headerCount++;
							}

							foreach (OrderLine orderLine in order.Lines)
							{
								// The detail name and class come from the line's own order, not
								// from the client argument.
								WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
								m_Transactions++;
							}

							// Records the hauler only when the order has a hauler name, so orders
							// without a haulier add no bill.
							if(!m_Haulers.ContainsKey(order.Haulier.ID) && order.HaulierName != string.Empty)
								m_Haulers.Add(order.Haulier.ID, order.Haulier);
						}
					}
					else if(order.ProjectName == string.Empty && project == null)
					{
						if(headerCount == 0)
						{
							GetNoProjectClientInvoiceTotals(colOrders, client);
							WriteInvoiceHeaderCustomer(order, client, null);
							headerCount++;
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
		/// Customer invoice for orders that name a supplier; only Item-category lines are written.
		/// The totals call also fills m_SortedTicketsWithSellers with this client's and project's
		/// tickets for the seller invoice that follows.
		/// </summary>
		private void GroupTransactionsByNoneClientsWithSellers(GenericCollection colOrders, Client client, Project project)
		{
			int headerCount = 0;

            WriteGeneralHeader();

            foreach (Order order in colOrders)
			{
				if(order.PaymentCard || order.PaymentCheck || order.Payment)
				{
					continue;
				}

				if(order.Client.ID == client.ID)
				{
					if(order.Project.ID == project.ID && order.SupplierName != string.Empty)
					{
						if(headerCount == 0)
						{
							GetProjectInvoiceTotalsClientsWithSellers(colOrders, client, project);
							WriteInvoiceHeaderCustomer(order, client, project);
							headerCount++;
						}

						foreach (OrderLine orderLine in order.Lines)
						{
							if(orderLine.Product.Category == ProductCategory.Item)
							{
								WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
								m_Transactions++;
							}
						}

						if(!m_Haulers.ContainsKey(order.Haulier.ID) && order.HaulierName != string.Empty)
							m_Haulers.Add(order.Haulier.ID, order.Haulier);
					}
				}
			}
		}

		/// <summary>
		/// Writes one invoice for the tickets collected by the customer invoice before it. The
		/// invoice is addressed to the supplier of the first unpaid ticket in running-number order,
		/// and only Transport lines are listed. The collection is cleared at the end, so each
		/// customer invoice feeds exactly one seller invoice.
		/// </summary>
		private void GroupTransactionsByNoneSellers()
		{
			int headerCount = 0;
            Client firstClient = null;

			WriteGeneralHeader();

			foreach (Order order in m_SortedTicketsWithSellers.Values)
			{
				if(order.PaymentCard || order.PaymentCheck || order.Payment)
				{
					continue;
				}

				if(headerCount == 0)
				{
					GetProjectInvoiceTotalsSellers();
					// The project for the seller's name and the ship-to fields comes from the
					// first ticket as well.
					WriteInvoiceHeaderSeller(order, order.Supplier, order.Project);
					headerCount++;

                    firstClient = order.Supplier;

				}

				foreach (OrderLine orderLine in order.Lines)
				{
					if(orderLine.Product.Category == ProductCategory.Transport)
					{
						WriteTransactionDetails(orderLine.Order.Supplier, orderLine.Product, orderLine);
						m_Transactions++;
					}
				}
			}

			// With no unpaid tickets firstClient stays null, and no tax line or ENDTRNS is
			// written.
			if (firstClient != null)
			{
				WriteTaxLine(firstClient, null, null);

				m_ExportWriter.WriteLine("ENDTRNS");
			}
			m_SortedTicketsWithSellers.Clear();
		}

		/// <summary>
		/// Writes a bill to one hauler for the Transport lines on its orders. In the project branch
		/// the definition rows and header are written only once a Transport line has been seen.
		/// m_validBill is a field, so after the first such order it stays true until the caller
		/// resets it.
		/// </summary>
		private void GroupTransactionsByNoneBills(GenericCollection colOrders, Client hauler, Project project)
		{
			int headerCount = 0;

            foreach (Order order in colOrders)
			{
				if(order.PaymentCard || order.PaymentCheck || order.Payment)
				{
					continue;
				}

				if(order.Haulier.ID == hauler.ID)
				{
					if(order.ProjectName != string.Empty && project != null)
					{
						if (order.Project.ID == project.ID)
						{
							foreach (OrderLine orderLine in order.Lines)
							{
								if (orderLine.Product.Category == ProductCategory.Transport)
								{
									m_validBill = true;
								}
							}

							// Detail lines are written only after the header exists. Orders before
							// the first Transport line contribute nothing, because their loop
							// below writes only Transport lines.
							if (headerCount == 0 && m_validBill)
							{
								WriteGeneralHeader();

								// Sets m_TotalPrice, which WriteBillHeader negates for the bill
								// amount.
								GetProjectInvoiceTotalsHauler(colOrders, hauler, project);
								WriteBillHeader(order, hauler, project);
								headerCount++;
							}

							foreach (OrderLine orderLine in order.Lines)
							{
								if (orderLine.Product.Category == ProductCategory.Transport)
								{
									WriteBillDetails(orderLine.Order.Haulier, orderLine.Product, orderLine);
								}
							}
						}
					}
					else if(order.ProjectName == string.Empty && project == null)
					{
						if(headerCount == 0)
						{
							// Reuses the no-project customer totals with the hauler as the client,
							// so it matches orders whose client ID equals the hauler's ID.
							GetNoProjectClientInvoiceTotals(colOrders, hauler);
							WriteBillHeader(order, hauler, null);
							headerCount++;
						}
						foreach(OrderLine orderLine in order.Lines)
						{
							if(orderLine.Product.Category == ProductCategory.Transport)
							{
								WriteBillDetails(orderLine.Order.Haulier, orderLine.Product, orderLine);
								m_Transactions++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds this client's and project's unpaid, supplier-less lines to the shared totals. Each
		/// line's BaseAmount is rounded to 2 places, half away from zero, before it is added; for
		/// example, 10.005 + 4.994 gives 10.01 + 4.99 = 15.00. The tax sum is rounded again to 2
		/// places after every order in the collection, matching or not.
		/// </summary>
		private void GetProjectInvoiceTotals(GenericCollection colOrders, Client client, Project project)
		{
			foreach(Order order in colOrders)
			{
				if(order.Client.ID == client.ID && order.Project.Name == project.Name && order.Project.ID == project.ID
					&& order.SupplierName == string.Empty && !(order.PaymentCard || order.PaymentCheck || order.Payment))
				{
					foreach (OrderLine orderLine in order.Lines)
					{
						m_TotalNetPrice += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);

						if (DocumentLevelRounding)
                            m_TotalTax += orderLine.DocumentRoundedTotalVAT();
						else
							m_TotalTax += orderLine.LineRoundedTotalVAT();
					}
				}
				m_TotalTax = Math.Round(m_TotalTax, 2, MidpointRounding.AwayFromZero);
			}
			// Total = net + tax. With net 15.00 and tax 1.05, the header amount is 16.05.
			m_TotalPrice = m_TotalNetPrice + m_TotalTax;
		}

		/// <summary>
		/// Same as GetProjectInvoiceTotals, but for orders with a supplier and their Item lines
		/// only. It also records every matching ticket for the seller invoice.
		/// </summary>
		private void GetProjectInvoiceTotalsClientsWithSellers(GenericCollection colOrders, Client client, Project project)
		{
			foreach(Order order in colOrders)
			{
				if(order.Client.ID == client.ID && order.Project.Name == project.Name && order.Project.ID == project.ID
					&& order.SupplierName != string.Empty && !(order.PaymentCard || order.PaymentCheck || order.Payment))
				{
					m_SortedTicketsWithSellers.Add(order.DepRunningNo, order);

					foreach (OrderLine orderLine in order.Lines)
					{
						if(orderLine.Product.Category == ProductCategory.Item)
						{
							m_TotalNetPrice += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
                             
							if (DocumentLevelRounding)
								m_TotalTax += orderLine.DocumentRoundedTotalVAT();
							else
								m_TotalTax += orderLine.LineRoundedTotalVAT();
						}
					}
				}
				m_TotalTax = Math.Round(m_TotalTax, 2, MidpointRounding.AwayFromZero);
			}
			m_TotalPrice = m_TotalNetPrice + m_TotalTax;
		}

		/// <summary>
		/// Sums the Transport lines of the collected tickets. The per-line rounding and the
		/// per-ticket tax rounding are the same as for customer invoices.
		/// </summary>
		private void GetProjectInvoiceTotalsSellers()
		{
			foreach (Order order in m_SortedTicketsWithSellers.Values)
			{
				foreach (OrderLine orderLine in order.Lines)
				{
					if (orderLine.Product.Category == ProductCategory.Transport)
					{
						m_TotalNetPrice += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
						 
						if (DocumentLevelRounding)
                           m_TotalTax += orderLine.DocumentRoundedTotalVAT();
						else
							m_TotalTax += orderLine.LineRoundedTotalVAT();
					}
				}
				m_TotalTax = Math.Round(m_TotalTax, 2, MidpointRounding.AwayFromZero);
			}
			m_TotalPrice = m_TotalNetPrice + m_TotalTax;
		}

		/// <summary>
		/// Bill total: each Transport line's quantity is rounded to 2 places and multiplied by the
		/// project's bill price, and that product, rounded to 2 places, is added to m_TotalPrice.
		/// For example, 12.345 tons gives 12.35 × 8.50 = 104.975, which becomes 104.98.
		/// m_TotalNetPrice holds only the last line's product.
		/// </summary>
		private void GetProjectInvoiceTotalsHauler(GenericCollection colOrders, Client hauler, Project project)
		{
			foreach(Order order in colOrders)
				if(order.Haulier.ID == hauler.ID && order.Project.Name == project.Name && order.Project.ID == project.ID
					&& !(order.PaymentCard || order.PaymentCheck || order.Payment))
				{
					foreach (OrderLine orderLine in order.Lines)
					{
						if (orderLine.Product.Category == ProductCategory.Transport)
						{
							m_TotalNetPrice = Math.Round(GetQnty(orderLine), 2, MidpointRounding.AwayFromZero) 
								* GetBillPrice(project);
							m_TotalPrice += Math.Round(m_TotalNetPrice, 2, MidpointRounding.AwayFromZero);
						}
					}
				}
		}

		/// <summary>
		/// Totals for one client's no-project orders, with the same rounding rules as
		/// GetProjectInvoiceTotals.
		/// </summary>
		private void GetNoProjectClientInvoiceTotals(GenericCollection colOrders, Client client)
		{
			foreach(Order order in colOrders)
			{
				if(order.Client.ID == client.ID && order.ProjectName == string.Empty && !(order.PaymentCard || order.PaymentCheck || order.Payment))
				{
					foreach (OrderLine orderLine in order.Lines)
					{
						m_TotalNetPrice += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);

						if (DocumentLevelRounding)
							m_TotalTax += orderLine.DocumentRoundedTotalVAT();
						else
							m_TotalTax += orderLine.LineRoundedTotalVAT();
					}
				}
				m_TotalTax = Math.Round(m_TotalTax, 2, MidpointRounding.AwayFromZero);
			}
			m_TotalPrice = m_TotalNetPrice + m_TotalTax;
		}

		/// <summary>
		/// Bill price per unit: 10.00 when there is no project, otherwise the project's TelSMS text
		/// converted to decimal. If the conversion fails, a message box names the project and 0 is
		/// returned, so that bill's amounts become zero.
		/// </summary>
		private decimal GetBillPrice(Project project)
		{
			decimal temporalPrice = 0;
			try
			{
				if(project == null)
					temporalPrice = Convert.ToDecimal("10.00");
				else
					temporalPrice = Convert.ToDecimal(project.TelSMS);
			}
			catch(Exception)
			{
				MessageBox.Show("The bill price format is incorrect for the project named " + project.Name);
			}
			return temporalPrice;
		}

		/// <summary>
		/// Sums the absolute BaseAmount of all lines on non-deleted orders of the project that
		/// finished by m_ToDate, or returns 0 when there are none. Style 120 turns the finish time
		/// into "yyyy-mm-dd hh:mi:ss", which has the same fixed layout as m_ToDate's string, so
		/// comparing the strings follows date order.
		/// </summary>
		private decimal GetProjectTotal(Project project)
		{
			decimal total = 0;
			string ProjectOrderIDS = "";
			string SQL = "SELECT ID FROM Orders " +
				"WHERE RecordDeleted = 0  " +
				"AND ProjectID = " + project.ID.ToString() + " AND" +
				" (CONVERT(VARCHAR,Finished_DateTime,120) <= '" + m_ToDate.ToString("yyyy-MM-dd HH:mm:ss") + "')";

			DataSet dataSet = Engine.ExtecuteSQLReturnDataset(SQL);

			if(dataSet.Tables[0].Rows.Count == 0)
			{
				total = 0;
			}
			else
			{
				for(int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
				{
					ProjectOrderIDS = ProjectOrderIDS + dataSet.Tables[0].Rows[i][0].ToString() + ",";
				}

				// Drops the trailing comma of the ID list; for example, "5,9," becomes "5,9".
				total = Math.Abs(DBAccess.GetSum("OrderLines", "BaseAmount", "OrderID in (" + ProjectOrderIDS.Remove(ProjectOrderIDS.Length - 1) + ")"));
			}
			
			return total;
		}

		/// <summary>
		/// Same as GetProjectTotal, but for the client's orders that have no project.
		/// </summary>
		private decimal GetNoProjectTotal(Client client)
		{
			decimal total = 0;
			string ProjectOrderIDS = "";
			string SQL = "SELECT ID FROM Orders " +
				"WHERE RecordDeleted = 0 " +
				"AND ProjectID IS NULL AND " +
				"ClientID = " + client.ID.ToString() + " AND" +
				" (CONVERT(VARCHAR,Finished_DateTime,120) <= '" + m_ToDate.ToString("yyyy-MM-dd HH:mm:ss") + "')";

			DataSet dataSet = Engine.ExtecuteSQLReturnDataset(SQL);

			if(dataSet.Tables[0].Rows.Count == 0)
			{
				total = 0;
			}
			else
			{
				for(int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
				{
					ProjectOrderIDS = ProjectOrderIDS + dataSet.Tables[0].Rows[i][0].ToString() + ",";
				}

				total = Math.Abs(DBAccess.GetSum("OrderLines", "BaseAmount", "OrderID in (" + ProjectOrderIDS.Remove(ProjectOrderIDS.Length - 1) + ")"));
			}

			return total;
		}

		/// <summary>
		/// Writes one self-contained cash-sale block for a single ticket: definition rows, header,
		/// one detail line per order line, a tax line unless the sales tax name is "NO TAX", then
		/// ENDTRNS. ENDTRNS is written in both cases.
		/// </summary>
		private void ExportSalesReceipt(Order ticket, Client client, Project project, Department department)
		{
			m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE");
			m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\tOTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
			m_ExportWriter.WriteLine("!ENDTRNS");
			WriteSalesReceiptHeader(ticket, client, project);
			foreach(OrderLine orderLine in ticket.Lines)
			{
				WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
				m_Transactions++;
			}
			

			if(m_SalesTaxName == "NO TAX")
            { }
			else
				WriteTaxLine(ticket.Client, project, ticket);

				m_ExportWriter.WriteLine("ENDTRNS");
			
		}

		/// <summary>
		/// Cash-sale header. Its amount is the sum of the line amounts, each rounded to 2 places,
		/// plus the line taxes summed and rounded once at the end. For example, net 15.00 with tax
		/// 1.055 gives 15.00 + 1.06 = 16.06.
		/// </summary>
		private void WriteSalesReceiptHeader(Order order, Client client, Project project)
		{
			decimal total = 0;
			decimal tax = 0;
			decimal TotalPrice = 0;
            
			string returnString = "TRNS\t";
			returnString += order.ID.ToString() + "\t";
			returnString += "CASH SALE\t";
			returnString += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
			returnString += GetSalesReceiptsAccount() + "\t";
			returnString += order.ClientName + "\t";
			returnString += GetHeaderClass(client) + "\t";
			
			foreach (OrderLine line in order.Lines)
			{ 
				total += Math.Round(line.BaseAmount, 2, MidpointRounding.AwayFromZero);
				if(DocumentLevelRounding)
                   tax += line.DocumentRoundedTotalVAT();
				else
					tax += line.LineRoundedTotalVAT();
			}
			TotalPrice = total + Math.Round(tax, 2, MidpointRounding.AwayFromZero);

			returnString += TotalPrice.ToString("0.00") + "\t";
			returnString += string.Empty + "\t";
			returnString += order.Notes + "\t";
			returnString += "N\t";
			// To-print is "Y" only for clients without an email address; the to-send flag at the
			// end of the row is the reverse.
			if(client.Email == string.Empty)
				returnString += "Y\t";
			else
				returnString += "N\t";
			returnString += "Y\t";
			returnString += order.ClientName + "\t";
			returnString += GetClientAddress(client) + "\t";
			returnString += GetClientAddress2(client) + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			// Due date is 30 days after the ticket's S2_Datetime, written together with "Net 30"
			// terms.
			returnString += order.S2_Datetime.AddDays(30).ToString("MM/dd/yyyy") + "\t";
			returnString += "Net 30\t";
			// PAID is "Y" for cash or card; a check payment alone gives "N".
			returnString += (order.Payment || order.PaymentCard ? "Y" : "N") + "\t";
			returnString += GetPayMethod(order) + "\t";
			returnString += string.Empty + "\t";
			returnString += order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
			returnString += order.ProjectName + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += order.ProjectName + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += order.Project.Address1 + "\t";
			returnString += order.Project.PostOffice + ", " +
				order.Project.PostCode.PostRegion.Name + " " + 
				order.Project.PostCode.Code + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			if(client.Email == string.Empty)
				returnString += "N\t";
			else
				returnString += "Y\t";
			returnString += "N";
            
			m_ExportWriter.WriteLine(returnString);
		}

		/// <summary>
		/// Writes its own !TRNS definition row, then the invoice TRNS row. The trailing numbers
		/// count the field positions after the row type. m_TotalPrice must already hold this
		/// invoice's total. Passing a non-null client to GetDocNum uses up the next invoice number
		/// when auto numbering is on.
		/// </summary>
		private void WriteInvoiceHeaderCustomer(Order order, Client client, Project project)
		{
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE\t\t\t\t");

            string returnString = "TRNS\t";
            returnString += order.ID.ToString() + "\t";		//		1
            returnString += "INVOICE\t";					//		2
			returnString += GetInvoiceDate(order) + "\t";	//		3
            returnString += GetAccountsReceivableAccount() + "\t"; //		4	//	Account (Accounts Receivable)
            returnString += GetClientName(client, project) + "\t"; //		5
            returnString += GetHeaderClass(client) + "\t";	//		6
            returnString += m_TotalPrice.ToString("0.00") + "\t";	//		7
            returnString += GetDocNum(client) + "\t"; //		8	//	DocNumber (Reference Number of Auto-Number
            returnString += string.Empty + "\t";			//		9
            returnString += "N\t";							//		10
            returnString += GetToPrint() + "\t";			//		11
            returnString += "Y\t";							//		12
            returnString += GetClientNameAddress(client) + "\t";	//		13
            returnString += GetClientAddress(client) + "\t";		//		14
            returnString += GetClientAddress2(client) + "\t";		//		15
            returnString += GetClientAddress3(client) + "\t";		//		16
            returnString += string.Empty + "\t";			//		17
            returnString += GetDueDate(client) + "\t";		//		18	//	DueDate
            returnString += GetTerms(client) + "\t";		//		19	//	Terms
            returnString += (order.Payment || order.PaymentCard ? "Y" : "N") + "\t";	//		20
            returnString += string.Empty + "\t";			//		21
            returnString += GetShipVia(order) + "\t";		//		22	//	Via
            returnString += GetInvoiceDate(order) + "\t";	//		23	//	ShipDate
            returnString += GetHeaderOther1(order) + "\t";	//		24	//	Other1
            returnString += string.Empty + "\t";			//		25
            returnString += order.ProjectName + "\t";		//		26	//	Rep
            returnString += GetPONum(order) + "\t";			//		27	//	PONumber
            returnString += string.Empty + "\t";			//		28
            returnString += string.Empty + "\t";			//		29
            returnString += order.Project.Name + "\t";			//		30
            returnString += order.Project.Address1 + "\t";		//		31
            returnString += GetProjectCityStateZip(order) + "\t";	//		32
            returnString += string.Empty + "\t";			//		33
            returnString += string.Empty + "\t";			//		34
            returnString += string.Empty + "\t";			//		35
            returnString += string.Empty + "\t";			//		36
            returnString += string.Empty + "\t";			//		37
            returnString += string.Empty + "\t";			//		38
            returnString += GetToSend() + "\t";				//		39
            returnString += "N";							//		40

            m_ExportWriter.WriteLine(returnString);
		
		}

		/// <summary>
		/// Same layout as the customer header, addressed to the seller. GetDocNum(null) does not
		/// advance the number: it reuses the last customer invoice number with an "A" suffix, so
		/// T1005 is followed by T1005A.
		/// </summary>
		private void WriteInvoiceHeaderSeller(Order order, Client seller, Project project)
		{
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE\t\t\t\t");

            string returnString = "TRNS\t";
            returnString += order.ID.ToString() + "\t";		//		1
            returnString += "INVOICE\t";					//		2
			returnString += GetInvoiceDate(order) + "\t";	//		3
            returnString += GetAccountsReceivableAccount() + "\t"; //		4	//	Account (Accounts Receivable)
            returnString += GetClientName(seller, project) + "\t";	//		5
			returnString += GetHeaderClass(seller) + "\t";	//		6
			returnString += m_TotalPrice.ToString("0.00") + "\t";	//		7
			returnString += GetDocNum(null) + "\t"; //		8	//	DocNumber (Reference Number of Auto-Number
			returnString += string.Empty + "\t";			//		9
			returnString += "N\t";							//		10
			returnString += GetToPrint() + "\t";			//		11
			returnString += "Y\t";							//		12
			returnString += GetClientNameAddress(seller) + "\t";	//		13
			returnString += GetClientAddress(seller) + "\t";		//		14
			returnString += GetClientAddress2(seller) + "\t";		//		15
			returnString += GetClientAddress3(seller) + "\t";		//		16
			returnString += string.Empty + "\t";			//		17
			returnString += GetDueDate(seller) + "\t";		//		18	//	DueDate
			returnString += GetTerms(seller) + "\t";		//		19	//	Terms
			returnString += (order.Payment || order.PaymentCard ? "Y" : "N") + "\t";	//		20
			returnString += string.Empty + "\t";			//		21
			returnString += GetShipVia(order) + "\t";		//		22	//	Via
            returnString += GetInvoiceDate(order) + "\t";	//		23	//	ShipDate
            returnString += GetHeaderOther1(order) + "\t";	//		24	//	Other1
            returnString += string.Empty + "\t";			//		25
            returnString += order.ProjectName + "\t";		//		26	//	Rep
            returnString += GetPONum(order) + "\t";			//		27	//	PONumber
            returnString += string.Empty + "\t";			//		28
            returnString += string.Empty + "\t";			//		29
            returnString += order.Project.Name + "\t";			//		30
			returnString += order.Project.Address1 + "\t";		//		31
			returnString += GetProjectCityStateZip(order) + "\t";	//		32
			returnString += string.Empty + "\t";			//		33
			returnString += string.Empty + "\t";			//		34
			returnString += string.Empty + "\t";			//		35
			returnString += string.Empty + "\t";			//		36
			returnString += string.Empty + "\t";			//		37
			returnString += string.Empty + "\t";			//		38
			returnString += GetToSend() + "\t";				//		39
			returnString += "N";							//		40

            m_ExportWriter.WriteLine(returnString);
		}

		/// <summary>
		/// Bill header against "Accounts Payable". The amount is m_TotalPrice negated and rounded
		/// to 2 places; for example, 104.98 becomes -104.98. The document number repeats the last
		/// invoice number without advancing it. The Rep field is left empty.
		/// </summary>
		private void WriteBillHeader(Order order, Client hauler, Project project)
		{
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE\t\t\t\t");

            string returnString = "TRNS\t";
            returnString += order.ID.ToString() + "\t";		//		1
            returnString += "BILL\t";					//		2
			returnString += m_ToDate.ToString("MM/dd/yyyy") + "\t";	//		3
			returnString += "Accounts Payable" + "\t"; //		4
			returnString += hauler.Name + "\t"; //		5
			returnString += GetHeaderClass(hauler) + "\t";	//		6
			returnString += Math.Round(-1 * m_TotalPrice, 2, MidpointRounding.AwayFromZero).ToString("0.00") + "\t";	//		7
            returnString += "T" + m_lastInvoiceNbr.ToString() + "\t"; //		8	//	DocNumber (Reference Number of Auto-Number
			returnString += string.Empty + "\t";			//		9
			returnString += "N\t";							//		10
			returnString += GetToPrint() + "\t";			//		11
			returnString += "Y\t";							//		12
			returnString += hauler.Name + "\t";	//		13
			returnString += GetClientAddress(hauler) + "\t";		//		14
			returnString += GetClientAddress2(hauler) + "\t";		//		15
			returnString += GetClientAddress3(hauler) + "\t";		//		16
			returnString += string.Empty + "\t";			//		17
			returnString += GetDueDate(hauler) + "\t";		//		18	//	DueDate
			returnString += GetTerms(hauler) + "\t";		//		19	//	Terms
			returnString += (order.Payment || order.PaymentCard ? "Y" : "N") + "\t";	//		20
			returnString += string.Empty + "\t";			//		21
			returnString += GetShipVia(order) + "\t";		//		22	//	Via
			returnString += GetInvoiceDate(order) + "\t";	//		23	//	ShipDate
			returnString += GetHeaderOther1(order) + "\t";	//		24	//	Other1
			returnString += string.Empty + "\t";			//		25
			returnString += string.Empty + "\t";		//		26	//	Rep
			returnString += GetPONum(order) + "\t";			//		27	//	PONumber
			returnString += string.Empty + "\t";			//		28
			returnString += string.Empty + "\t";			//		29
			returnString += order.Project.Name + "\t";			//		30
			returnString += order.Project.Address1 + "\t";		//		31
			returnString += GetProjectCityStateZip(order) + "\t";	//		32
			returnString += string.Empty + "\t";			//		33
			returnString += string.Empty + "\t";			//		34
			returnString += string.Empty + "\t";			//		35
			returnString += string.Empty + "\t";			//		36
			returnString += string.Empty + "\t";			//		37
			returnString += string.Empty + "\t";			//		38
			returnString += GetToSend() + "\t";				//		39
			returnString += "N";							//		40

            m_ExportWriter.WriteLine(returnString);

		}

		/// <summary>
		/// Writes one invoice split for an order line. The amount and quantity are negated, the
		/// opposite sign to the positive header amount. The unit price is computed separately by
		/// GetLineUnitPrice. The date is m_ToDate, and the service date is the delivery date, or
		/// the finish date when no delivery date is set.
		/// </summary>
		private void WriteTransactionDetails(Client client, Product item, OrderLine orderLine)
		{
			string returnString = "SPL\t";
			returnString += orderLine.WheighingNo.ToString() + "\t";
			
			// The QBSalesReceipts setting is read again for every line, for
			// BOLibrary.CurrentDepartment.
			if(Convert.ToBoolean(DBAccess.GetAppSetting("QBSalesReceipts", false, null, BOLibrary.CurrentDepartment, null).Value))
			{
				if(orderLine.Order.PaymentCard || orderLine.Order.PaymentCheck || orderLine.Order.Payment)
					returnString += "CASH SALE\t";
				else
					returnString += "INVOICE\t";
			}
			else
				returnString += "INVOICE\t";

			returnString += m_ToDate.ToString("MM/dd/yyyy") + "\t";

            // An empty QBIncomeAccount shows a warning that asks for the export to be regenerated.
            // The export itself carries on.
            if (orderLine.Product.QBIncomeAccount == string.Empty)
                    MessageBox.Show("Warning: \n" + orderLine.Product.Name + " has an empty Income Account field.  \nPlease populate and regenerate export.");
                else
                    returnString += orderLine.Product.QBIncomeAccount + "\t";

                returnString += string.Empty + "\t";
                returnString += GetDetailsClass(client, orderLine) + "\t";
                returnString += (-1 * orderLine.BaseAmount).ToString("0.00") + "\t";
            
			
            returnString += string.Empty + "\t";
			returnString += Escape(orderLine.Product.Name) + "\t";
			returnString += "N\t";
			returnString += (-1 * GetQnty(orderLine)).ToString("0.00") + "\t";
			returnString += GetLineUnitPrice(orderLine) + "\t";
			returnString += GetProductName(orderLine.Product) + "\t";
			returnString += string.Empty + "\t";
			// Taxable is "Y" when the line carries VAT or m_TaxRate is above zero.
			returnString += (orderLine.VATPercent > 0 || m_TaxRate > 0 ? "Y" : "N") + "\t";
			returnString += "N\t";
			returnString += "NOTHING\t";
			returnString += (orderLine.Order.DeliveryDate != DateTime.MinValue ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
			returnString += GetOther1(orderLine) + "\t";
			returnString += GetOther2(orderLine) + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
            m_ExportWriter.WriteLine(returnString);
		}

		/// <summary>
		/// Writes one bill split for a Transport line, booked to "Delivery Expense". Unlike invoice
		/// splits, the amount is positive, against the negative bill header. The amount is the
		/// quantity times the project's TelSMS, rounded to 2 places; for example, 10 × 8.50 =
		/// 85.00. The memo holds the running number and the vehicle registration.
		/// </summary>
		private void WriteBillDetails(Client client, Product item, OrderLine orderLine)
		{
            string returnString = "SPL\t";
			returnString += orderLine.WheighingNo.ToString() + "\t";
			returnString += "BILL\t";
			returnString += (orderLine.Order.DeliveryDate != DateTime.MinValue ? 
				orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : 
				orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
			returnString += "Delivery Expense" + "\t";
			// The name is "client:project" when the order has a project, otherwise just the client
			// name.
			if(orderLine.Order.Project != null)
				returnString += orderLine.Order.Client.Name + ":" + orderLine.Order.Project.Name + "\t";
			else
				returnString += orderLine.Order.Client.Name + "\t";

			returnString += GetDetailsClass(client, orderLine) + "\t";

			returnString += Math.Round(GetQnty(orderLine) * 
				Convert.ToDecimal(orderLine.Order.Project.TelSMS), 2, MidpointRounding.AwayFromZero).ToString() + "\t";
			returnString += string.Empty + "\t";
			returnString += orderLine.Order.DepRunningNo.ToString() + " | " + orderLine.Order.Vehicle.RegNo + "\t";
			returnString += "N\t";
			returnString += Math.Round(GetQnty(orderLine), 2, MidpointRounding.AwayFromZero).ToString() + "\t";
			returnString += orderLine.Order.Project.TelSMS + "\t";
			// Lines of the product named "Delivery - Rip Rap" get their own expense item; all
			// others share "Delivery Expense".
			if (orderLine.Product.Name == "Delivery - Rip Rap")
				returnString += "Delivery Expense Rip Rap\t";
			else
				returnString += "Delivery Expense\t";
			
			returnString += string.Empty + "\t";
			returnString += (orderLine.VATPercent > 0 || m_TaxRate > 0 ? "Y" : "N") + "\t";
			returnString += "N\t";
			returnString += "NONEED\t";
			returnString += (orderLine.Order.DeliveryDate != DateTime.MinValue ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
			returnString += GetOther1(orderLine) + "\t";
			returnString += GetOther2(orderLine) + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
            m_ExportWriter.WriteLine(returnString);
		}

		/// <summary>
		/// Clients in client group 1 or 3 are always named by client name alone. Other clients get
		/// "client:project" when a project is given. Trailing spaces are trimmed from both parts.
		/// </summary>
		public override string GetClientName(Client client, Project project)
		{
			if(client.ClientGroup.ID == 1 || client.ClientGroup.ID == 3)
			{
				return client.Name.TrimEnd();
			}
			else
			{
				if(project == null)
					return client.Name.TrimEnd();
				else
					return client.Name.TrimEnd() + ":" + project.Name.TrimEnd();
			}
		}
        /// <summary>
        /// The checks run in a fixed order: cash, then check, then card. A card payment takes its
        /// method text from the order's Custom2, and an unpaid order gives an empty string.
        /// </summary>
        private string GetPayMethod(Order order)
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

		private string GetSalesReceiptsAccount()
		{
			return "Deposits on Hand";
		}

		private string GetToPrint()
		{
			return "Y";
		}

		private string GetToSend()
		{
			return "N";
		}

		/// <summary>
		/// The header class is the client group's name.
		/// </summary>
		private string GetHeaderClass(Client client)
		{
			return client.ClientGroup.Name;
		}

		/// <summary>
		/// The detail class comes from the order's Custom1 field, not from the client.
		/// </summary>
		private string GetDetailsClass(Client client, OrderLine orderLine)
		{
            return orderLine.Order.Custom1;
        }

		private string GetShipVia(Order order)
		{
		  return string.Empty;
		}

		/// <summary>
		/// Formats the ship-to line as "PostOffice, Region Code"; for example, A, B and C give "A,
		/// B C". It returns an empty string only when all three parts are empty.
		/// </summary>
		private string GetProjectCityStateZip(Order order)
		{
			if(order.Project.PostOffice != string.Empty || order.Project.PostCode.PostRegion.Name != string.Empty || order.Project.PostCode.Code != string.Empty)
                return order.Project.PostOffice + ", " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code;
            else
                return string.Empty;
        }

		/// <summary>
		/// The PO number field carries the project's Address2.
		/// </summary>
		private string GetPONum(Order order)
		{
			return order.Project.Address2;
		}

		/// <summary>
		/// Every invoice is dated m_ToDate, whatever the order's own date.
		/// </summary>
		private string GetInvoiceDate(Order order)
		{
			return m_ToDate.ToString("MM/dd/yyyy");
		}

		/// <summary>
		/// Due date from m_ToDate. Terms 0 and unknown values give day 30 of the next month, or
		/// that month's last day when it is shorter. For example, from the 15th before a 28-day
		/// February, AddMonths gives the 15th and AddDays(28 − 15) gives the 28th. Codes 1 to 5 add
		/// a fixed number of days.
		/// </summary>
		private string GetDueDate(Client client)
		{
			DateTime invoiceDate = m_ToDate;

			switch (client.TermsOfPayment)
			{
				case 0:
                    invoiceDate = invoiceDate.AddMonths(1);
                    invoiceDate = invoiceDate.AddDays(Math.Min(30, DateTime.DaysInMonth(invoiceDate.Year, invoiceDate.Month)) - invoiceDate.Day);

                    return invoiceDate.ToString("MM/dd/yyyy");
				case 1: // DAYS90N
					invoiceDate = invoiceDate.AddDays(90);
					return invoiceDate.ToString("MM/dd/yyyy");
				case 2: // DAYS15N
					invoiceDate = invoiceDate.AddDays(15);
					return invoiceDate.ToString("MM/dd/yyyy");
				case 3: // DAYS45N
					invoiceDate = invoiceDate.AddDays(45);
					return invoiceDate.ToString("MM/dd/yyyy");
				case 4: // DAYS60N
					invoiceDate = invoiceDate.AddDays(60);
					return invoiceDate.ToString("MM/dd/yyyy");
				case 5: // DAYS30N
					invoiceDate = invoiceDate.AddDays(30);
					return invoiceDate.ToString("MM/dd/yyyy");
                default:
                    invoiceDate = invoiceDate.AddMonths(1);
                    invoiceDate = invoiceDate.AddDays(Math.Min(30, DateTime.DaysInMonth(invoiceDate.Year, invoiceDate.Month)) - invoiceDate.Day);
                    return invoiceDate.ToString("MM/dd/yyyy");
            }
		}

		/// <summary>
		/// Term texts for the same codes as GetDueDate; the two switches must be changed together.
		/// </summary>
		private string GetTerms(Client client)
		{
			switch (client.TermsOfPayment)
			{
				case 0:
					return "30th day of the next month";
				case 1: // DAYS90N
					return "90 days";
				case 2: // DAYS15N
					return "15 days";
				case 3: // DAYS45N
					return "45 days";
				case 4: // DAYS60N
					return "60 days";
				case 5: // DAYS30N
					return "30 days";
				default:
					return "30th day of the next month";
			}
		}

		private string GetClientNameAddress(Client client)
		{
			return client.Name;
		}

		private string GetClientAddress(Client client)
		{
			return client.Address1;
		}

		private string GetClientAddress2(Client client)
		{
			return client.Address2;
		}

		/// <summary>
		/// Client's third address line, formatted as "PostOffice, State PostCode".
		/// </summary>
		private string GetClientAddress3(Client client)
		{
			return client.PostOffice + ", " + client.State + " " + client.PostCode.Code;
		}

		/// <summary>
		/// Writes the sales tax split that ends a block, booked to "Sales Tax Payable" under
		/// m_SalesTaxVendor. For a ticket, the amount is the ticket lines' total VAT rounded to 2
		/// places; otherwise it is m_TotalTax. Either way it is negated. The rate comes from
		/// GetSalesTax with a "%" suffix, and the item is m_SalesTaxName.
		/// </summary>
		private void WriteTaxLine(Client client, Project project, Order ticket)
		{
			string returnString = "SPL\t";
			returnString += "0\t";

				returnString += "INVOICE\t";
		

			returnString += m_ToDate.ToString("MM/dd/yyyy") + "\t";
                returnString += "Sales Tax Payable" + "\t";
            
            returnString += m_SalesTaxVendor + "\t";
			returnString += string.Empty + "\t";
			if(ticket != null)
			{
				decimal r = Math.Round(ticket.Lines.TotalVAT(), 2, MidpointRounding.AwayFromZero);
				returnString += (-1 * r).ToString("0.00") + "\t";
			}
			else
				returnString += (-1 * m_TotalTax).ToString("0.00") + "\t";
			returnString += "0\t";
			returnString += GetSalesTaxDescription(client) + "\t";
			returnString += "N\t";
			returnString += string.Empty + "\t";
            returnString += GetSalesTax(client, project) + "%\t";
            returnString += m_SalesTaxName + "\t";
            returnString += string.Empty + "\t";
			returnString += "N\t";
			returnString += "N\t";
			returnString += "NOTHING\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += string.Empty + "\t";
			returnString += "AUTOSTAX";
			m_ExportWriter.WriteLine(returnString);
		}

		private string GetSalesTaxDescription(Client client)
		{
			return "Sales Tax";
		}

		/// <summary>
		/// Chooses a tax name. A tax-exempt project, or a project with its own VAT rate, uses the
		/// project type's name. Otherwise a tax-exempt client, or one with a VAT rate, uses the
		/// client's Remarks. Anything else falls back to the SalesTax setting.
		/// </summary>
		private string GetSalesTaxName(Client client, Project project)
		{
			if(project != null)
			{
				if(project.TaxExempt)
					return project.ProjectType.Name;
				else if(client.TaxExempt)
				{
					if(project.VATPercent != 0)
						return project.ProjectType.Name;
					else
						return client.Remarks;
				}
				else if(project.VATPercent != 0)
					return project.ProjectType.Name;
				else if(client.VATPercent != 0)
					return client.Remarks;
				else
					return m_SalesTaxName;
			}
			else
			{
				if(client.TaxExempt)
					return client.Remarks;
				else if(client.VATPercent != 0)
					return client.Remarks;
				else
					return m_SalesTaxName;
			}
		}
       
        /// <summary>
        /// Same precedence as GetSalesTaxName, but it returns the project type's Remarks and falls
        /// back to the SalesTaxVendor setting.
        /// </summary>
        private string GetSalesTaxVendor(Client client, Project project)
        {
            if (project != null)
            {
                if (project.TaxExempt)
                    return project.ProjectType.Remarks;
                else if (client.TaxExempt)
                {
                    if (project.VATPercent != 0)
                        return project.ProjectType.Remarks;
                    else
                        return client.Remarks;
                }
                else if (project.VATPercent != 0)
                    return project.ProjectType.Remarks;
                else if (client.VATPercent != 0)
                    return client.Remarks;
                else
                    return m_SalesTaxVendor;
            }
            else
            {
                if (client.TaxExempt)
                    return client.Remarks;
                else if (client.VATPercent != 0)
                    return client.Remarks;
                else
                    return m_SalesTaxVendor;
            }
        }

        /// <summary>
        /// Rate text with three decimals. An exempt project gives "0.000". An exempt client gives
        /// the project's rate if it has one, else "0.000". Otherwise the project rate comes first,
        /// then the client rate, then the MVAFactor database setting parsed as invariant; for
        /// example, the default "7" gives "7.000".
        /// </summary>
        private string GetSalesTax(Client client, Project project)
        {
            if (project != null)
            {
                if (project.TaxExempt)
                    return "0.000";
                else if (client.TaxExempt)
                {
                    if (project.VATPercent != 0)
                        return project.VATPercent.ToString("0.000");
                    else
                        return "0.000";
                }
                else if (project.VATPercent != 0)
                    return project.VATPercent.ToString("0.000");
                else if (client.VATPercent != 0)
                    return client.VATPercent.ToString("0.000");
                else
                    return decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture).ToString("0.000");
            }
            else
            {
                if (client.TaxExempt)
                    return "0.000";
                else if (client.VATPercent != 0)
                    return client.VATPercent.ToString("0.000");
                else
                    return decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture).ToString("0.000");
            }
        }
        
        /// <summary>
        /// OTHER1 carries the order's running number.
        /// </summary>
        private string GetHeaderOther1(Order order)
        {
            return order.DepRunningNo.ToString();
        }

		/// <summary>
		/// The product name source is set per department: the account number, "group:name",
		/// "type:name", the remarks or the plain name. An empty account number shows a warning and
		/// leaves the field empty. Every other choice is escaped.
		/// </summary>
		private string GetProductName(Product product)
		{
			if(BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.AccountNo)
			{
				if(product.AccountNo == string.Empty)
				{
					MessageBox.Show("Warning: \n" + product.Name + " has an empty Account field.  \nPlease populate and regenerate export.");
					return string.Empty;
				}
				else
					return Escape(product.AccountNo);
			}
			else if(BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.QBClass)
				return Escape(product.ProductGroup.Name + ":" + product.Name);
			else if(BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.QBHierarchy)
				return Escape(product.ProductType.Name + ":" + product.Name);
			else if(BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.Remarks)
				return Escape(product.Remarks);
			else
				return Escape(product.Name);
		}

        /// <summary>
        /// With auto numbering on, a non-null client takes the next number. Starting at 1000, the
        /// first call gives T1000 and the second T1001. A null client repeats the last number with
        /// "A" and does not advance it. Before any customer invoice, m_lastInvoiceNbr is still 0,
        /// so that gives "T0A". With auto numbering off, the field is empty.
        /// </summary>
        private string GetDocNum(Client client)
		{

			if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, BOLibrary.CurrentDepartment, null).Value))
			{
				if (client != null)		//	Invoice with tax 
				{
					if (m_Counter == 0)
						m_lastInvoiceNbr = m_startingInvoiceNbr;

					if (m_Counter != 0)
						m_lastInvoiceNbr++;

					m_Counter++;
					m_InvoiceNumbers.Add(m_lastInvoiceNbr);
					return "T" + m_lastInvoiceNbr.ToString();
				}
				else //	Invoice without tax 
					return "T" + m_lastInvoiceNbr.ToString() + "A";
			}
			else
				return string.Empty;
		}

		/// <summary>
		/// Quantity comes from M3stk when it is positive; otherwise from Net. In a "Pounds"
		/// database, non-Item M3stk values and all Net values are divided by 2000. For example, Net
		/// 24000 gives 12. Item lines use M3stk as it stands.
		/// </summary>
		private decimal GetQnty(OrderLine ol)
		{
			if(ol.M3stk > 0)
			{
				if(ol.Product.Category != ProductCategory.Item)
				{
					if(m_dbUnit == "Pounds")
						return ol.M3stk / 2000;
					else
						return ol.M3stk;
				}
				else
				{
					return ol.M3stk;
				}
			}
			else
			{
				if(m_dbUnit == "Pounds")
					return ol.Net / 2000;
				else
					return ol.Net;
			}
		}

		/// <summary>
		/// BaseAmount divided by the same quantity GetQnty would give, formatted to 2 places. For
		/// example, 120.00 over Net 24000 pounds is 120 / 12 = 10.00. When Net is 0, BaseAmount
		/// itself is returned instead of dividing.
		/// </summary>
		private string GetLineUnitPrice(OrderLine ol)
		{
			if(ol.M3stk > 0)
			{
				if(ol.Product.Category != ProductCategory.Item)
				{
					if(m_dbUnit == "Pounds")
						return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.00");
					else
						return (ol.BaseAmount / ol.M3stk).ToString("0.00");
				}
				else
				{
					return (ol.BaseAmount / ol.M3stk).ToString("0.00");
				}
			}
			else
			{
				if(ol.Net == 0)
					return ol.BaseAmount.ToString("0.00");
				if(m_dbUnit == "Pounds")
					return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.00");
				else
					return (ol.BaseAmount / ol.Net).ToString("0.00");
			}
		}

		/// <summary>
		/// Doubles any quotes first, then wraps the field in quotes when it holds a comma, quote or
		/// newline. For example, a"b becomes "a""b" and x,y becomes "x,y". Tabs are left as they
		/// are.
		/// </summary>
		private string Escape(string s)
		{
			if(s.Contains(QUOTE))
				s = s.Replace(QUOTE, ESCAPED_QUOTE);
			if(s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
				s = QUOTE + s + QUOTE;
			return s;
		}

		/// <summary>
		/// OTHER2 carries the vehicle registration of the line's order.
		/// </summary>
		private string GetOther2(OrderLine ol)
		{
			return (Escape(ol.Order.Vehicle.RegNo));
		}

		/// <summary>
		/// Maps each non-deleted AppDBUnit setting: "12" gives "Tons" and "8" gives "Pounds". Any
		/// other value shows a message and leaves the result unchanged. With several rows, the last
		/// recognised one wins; with none, the result is empty.
		/// </summary>
		private string GetDBUnit()
		{
			string result = string.Empty;

			GenericCollection appSettings = new GenericCollection("AppSettings");
			appSettings.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
			appSettings.ReadCollection();
			foreach(AppSetting appSetting in appSettings)
			{
				if(appSetting.Value == "12")
					result = "Tons";

				else if(appSetting.Value == "8")
					result = "Pounds";

				else
					MessageBox.Show("DB Unit is unknown.");
			}
			return result;
		}
        
        /// <summary>
        /// OTHER1 on detail lines is the order's running number, the same value as the header's
        /// OTHER1.
        /// </summary>
        private string GetOther1(OrderLine ol)
        {
            return ol.Order.DepRunningNo.ToString();
        }

		/// <summary>
		/// Inserts the export record, then stamps its new id on every unpaid order read, and saves
		/// them inside the open transaction.
		/// </summary>
		private void RegisterExportTransactions(GenericCollection colOrders)
		{
			// The trailing SELECT SCOPE_IDENTITY() returns the ID of the row just inserted. Both
			// dates are written in invariant ISO form.
			string exportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) " +
				"VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");
			foreach (Order order in colOrders)
                if (!(order.PaymentCard || order.PaymentCheck || order.Payment))
                    order.ExportedID = Convert.ToInt32(exportedID);

			// The orders are saved inside the export transaction, so a later rollback also undoes
			// the stamping.
			colOrders.WriteCollection();
		}

		/// <summary>
		/// Same as the overload above, but the ExportedData row also records the first and last
		/// invoice numbers, taken from m_startingInvoiceNbr and m_lastInvoiceNbr.
		/// </summary>
		private void RegisterExportTransactions(GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
		{
			string exportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, " +
				"FirstInvoiceNumber, LastInvoiceNumber) " +
				"VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooks'," +
				m_startingInvoiceNbr.ToString() + "," + m_lastInvoiceNbr.ToString() +") SELECT SCOPE_IDENTITY()");
			// Paid orders are not stamped, so a later export can still pick them up.
			foreach (Order order in colOrders)
				if (!(order.PaymentCard || order.PaymentCheck || order.Payment))
					order.ExportedID = Convert.ToInt32(exportedID);

			colOrders.WriteCollection();
		}
		#endregion
	}
}
