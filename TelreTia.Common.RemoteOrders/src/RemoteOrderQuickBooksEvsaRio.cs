/*
 * Exports unpaid orders to a tab-separated IIF invoice file, one invoice per client, and stamps
 * first-time exports with an export record ID. ExportTransactionsWithIDs selects the orders and
 * collects clients and products into sorted dictionaries. For each client it writes the column
 * header rows, an invoice header built from totals computed by GetCustomerInvoiceTotals, detail
 * split rows grouped by product name, a sales tax split and an end marker. Per-client totals,
 * invoice numbering counters and the writer live in instance fields shared by these methods, so
 * totals must be computed before the header is written and zeroed after the tax line. Database
 * changes run inside an Engine transaction that commits only after the file is closed, and rolls
 * back on cancel or on any exception.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using TelreTia.Common.DBEngine;
using System.Windows.Forms;
using System.Text;
using TelreTia.Common;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderQuickBooksEvsaRio : RemoteOrder
	{

		/// <summary>
		/// True when the UseDocumentLevelRounding setting is "1". Line tax is then summed with
		/// DocumentRoundedTotalVAT instead of LineRoundedTotalVAT.
		/// </summary>
		private bool DocumentLevelRounding;
		private string QUOTE = "\"";
		private string ESCAPED_QUOTE = "\"\"";
		/// <summary>
		/// Escape wraps a value in quotes when it contains any of these: a comma, a double quote or
		/// a newline.
		/// </summary>
		private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

		/// <summary>
		/// Created for each export in ExportTransactionsWithIDs with code page 1252. Every Write
		/// method appends to it, so they can only run between its creation and Close.
		/// </summary>
		private TextWriter m_ExportWriter = null;

		private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
		private SortedDictionary<string, Client> m_SortedClients = new SortedDictionary<string, Client>();
		private SortedDictionary<string, Product> m_SortedProducts = new SortedDictionary<string, Product>();
		private Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
		private Dictionary<int, Product> m_TransportProducts = new Dictionary<int, Product>();
		private Dictionary<int, Product> m_ServiceTaxProducts = new Dictionary<int, Product>();
		private Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();

		/// <summary>
		/// Counts document numbers handed out by GetDocNum. m_Transactions counts detail rows
		/// written, and is the value the export returns.
		/// </summary>
		private int m_Counter = 0;
		private int m_Transactions = 0;

		/// <summary>
		/// Per-client running totals. GetCustomerInvoiceTotals fills them, the header and tax line
		/// read them, and they are zeroed after each client's tax line.
		/// </summary>
		private decimal m_ClientTotalNetPrice = 0;
		private decimal m_ClientTotalPrice = 0;
		private decimal m_ClientTotalTax = 0;
		private int m_InvoiceCounter = 0;

		private string m_dbUnit = string.Empty;

		/// <summary>
		/// The starting number comes from the first-invoice dialog. GetDocNum advances the last
		/// number, and both are stored with the export record.
		/// </summary>
		private int m_startingInvoiceNbr = 0;
		private int m_lastInvoiceNbr = 0;

		private string m_SalesTaxName = string.Empty;
		private string m_SalesTaxVendor = string.Empty;

		/// <summary>
		/// The export date range. m_ToDate is also the date on the invoice and detail rows, and the
		/// base for the due date.
		/// </summary>
		private DateTime m_FromDate = DateTime.MinValue;
		private DateTime m_ToDate = DateTime.MinValue;

		private string m_FileName = "";
		private int m_UserId = 0;
		private int m_departmentID = 0;
		private int m_InvoiceLineCounter = 0;

		private Project m_Project = null;

		private decimal m_ClientProductTotalWeight = 0;
		private decimal m_ClientProductTotalPrice = 0;
		private decimal totTaxAmount = 0;

		public RemoteOrderQuickBooksEvsaRio(Department department, bool importLocally)
			: base(department, importLocally)
		{
		}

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
				//Step 1 - Obtaining Data.

				GenericCollection colOrders = new GenericCollection("Orders");
				// A positive exportedID re-reads orders already stamped with that export ID.
				// Otherwise ToIdList normalizes the comma-separated OrderIDs into an IN list. Both
				// branches exclude orders flagged as paid by cash, card or check.
				colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND ExportedID = " + exportedID.ToString() 
						  : "Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND Id in (" + ToIdList(OrderIDs) + ")";
				colOrders.ReadCollection();

				// When no order matches, 0 is returned before any file is opened or any
				// transaction is begun.
				if (colOrders.Count == 0)
					return 0;
				//Document Level
				DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";
				//Document Level

					m_FromDate = dateFrom;
					m_ToDate = dateTo;
					m_UserId = userID;
					m_departmentID = department.ID;

					m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
					// The file goes into WorkingPath and overwrites any existing file of the same
					// name. The name carries the current time to the second.
					m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));

					// Both settings are read for BOLibrary.CurrentDepartment, not for the
					// department argument. The vendor name goes on every tax line.
					m_SalesTaxName = DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
					m_SalesTaxVendor = DBAccess.GetAppSetting("SalesTaxVendor", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();

					// From here on, the work either commits at the end or rolls back in the cancel
					// branch or the catch block.
					Engine.BeginTransaction();

					m_dbUnit = GetDBUnit();

					// With automatic numbering, the user picks the first invoice number.
					// Cancelling closes the already-created, still empty file, rolls back and
					// returns 0.
					if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
					{
						FirstInvoiceNumberForm firstInv = new FirstInvoiceNumberForm();
						DialogResult result = firstInv.ShowDialog();

						m_startingInvoiceNbr = firstInv.FirstInvoiceNumber;
						if (!firstInv.Continue)
						{
							m_ExportWriter.Close();
							Engine.RollbackTransaction();
							return 0;
						}

					}
					foreach (Order order in colOrders)
					{
						// Clients are keyed by name and ID, and products by name, so only the first
						// product object seen for each name is kept. The SortedDictionary makes invoices
						// come out in client-name order and lines in product-name order.
						string clientKey = order.Client.Name + "|" + order.Client.ID.ToString("D10");
						if (!m_SortedClients.ContainsKey(clientKey))
							m_SortedClients.Add(clientKey, order.Client);

						foreach (OrderLine orderLine in order.Lines)
						{
							if (!m_SortedProducts.ContainsKey(orderLine.Product.Name))
								m_SortedProducts.Add(orderLine.Product.Name, orderLine.Product);
						}
					}

					// Each client gets its own block, so the !TRNS, !SPL and !ENDTRNS header rows
					// are repeated before every invoice.
					foreach (Client client in m_SortedClients.Values)
					{
						#region 
						//Step 2 - Write the IIF headers.
						m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE\t\t\t\t");
						m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\tOTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tINVENTORYSITE");
						m_ExportWriter.WriteLine("!ENDTRNS");

						//Step 3 - Write all the transactions in the IIF format.
						ExportTransactionsOrderedByProductName(colOrders, client);

						m_InvoiceCounter++;

						// The tax line follows the detail rows. It uses the totals computed when
						// the header was written, before they are zeroed.
						WriteTaxLine(client, null);

						m_ClientTotalTax = 0;
						m_ClientTotalNetPrice = 0;
						m_ClientTotalPrice = 0;

						WriteEndTransaction();
						#endregion
					}

					// Orders are only stamped on a first export; a re-export by exportedID writes
					// the file but records nothing. With automatic numbering, the first and last
					// invoice numbers are stored as well.
					if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
					{
						if (exportedID == 0)
							RegisterExportTransactions(colOrders, m_startingInvoiceNbr, m_lastInvoiceNbr);

					}
					else
						if (exportedID == 0)
							RegisterExportTransactions(colOrders);

				m_ExportWriter.Flush();
				m_ExportWriter.Close();

				// The commit comes after the file is closed, so a failure while writing or closing
				// rolls back the order updates.
				Engine.CommitTransaction();

				return m_Transactions;
			}

			catch (Exception exc)
			{
				// Any failure, including a non-numeric ID in ToIdList, rolls back the transaction
				// and is rethrown to the caller.
				Engine.RollbackTransaction();
				throw exc;
			}
		}

		/// <summary>
		/// Parses each comma-separated part as an int and writes it back in invariant form, so only
		/// integers reach the SQL text. For example, " 5, 12" becomes "5,12". An empty string or
		/// any non-numeric part throws FormatException.
		/// </summary>
		private static string ToIdList(string ids)
		{
			List<string> list = new List<string>();
			foreach (string part in ids.Split(','))
				list.Add(int.Parse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
			return string.Join(",", list);
		}

		private void WriteEndTransaction()
		{
			m_ExportWriter.WriteLine("ENDTRNS");
		}

		/// <summary>
		/// Tax-exempt clients are never taxable. Otherwise a product is taxable only when its
		/// VATPercent is above zero.
		/// </summary>
		private bool IsTaxable(Client client, Product product)
		{
			if (client.TaxExempt)
				return false;
			else if (product.VATPercent > 0)
				return true;
			return false;
		}

		/// <summary>
		/// Walks the products in name order and, for each product, every order of this client, so
		/// rows for the same product from different orders sit together. The header is written
		/// once, for the first of the client's orders met under the first product; that order
		/// supplies the TRNSID, ship date and project. The work grows with products times orders
		/// times lines.
		/// </summary>
		private void ExportTransactionsOrderedByProductName(GenericCollection colOrders, Client client)
		{
			int invoiceHeaderLine = 0;
			foreach (Product product in this.m_SortedProducts.Values)
			{
				foreach (Order ord in colOrders)
				{
					if (ord.Client.ID == client.ID)
					{
						if (invoiceHeaderLine == 0)
						{
							//calculate the total value of the lines。
							GetCustomerInvoiceTotals(colOrders, client);

							//and this is where we write the header...
							WriteInvoiceHeader(ord, colOrders, client, ord.Project);
							invoiceHeaderLine++;
						}
						foreach (OrderLine ol in ord.Lines)
						{
							if (ol.Product.Name == product.Name)
							{
								//and this is where we write the lines...
								WriteTransactionDetails(ol.Order.Client, ol.Product, ol);
								// Counts detail rows across all clients, not orders.
								m_Transactions++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds up this client's line amounts, each rounded to cents away from zero, together with
		/// their VAT, then sets the gross total as net plus tax.
		/// </summary>
		private void GetCustomerInvoiceTotals(GenericCollection colOrders, Client client)
		{
			foreach (Order ord in colOrders)
			{
				if (!ord.PaymentCard && !ord.PaymentCheck && !ord.Payment)
				{
					if (ord.Client.ID == client.ID)
					{
						foreach (OrderLine ol in ord.Lines)
						{
							m_ClientTotalNetPrice += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
							m_ClientTotalTax += DocumentLevelRounding ? ol.DocumentRoundedTotalVAT() : ol.LineRoundedTotalVAT();
						}
					}
				}
				// The tax sum is rounded after every order in the collection, so the roundings
				// compound. For example, VAT of 0.333 on each of two orders gives 0.33, then 0.33
				// + 0.333 = 0.663, which rounds to 0.66.
				m_ClientTotalTax = Math.Round(m_ClientTotalTax, 2, MidpointRounding.AwayFromZero); //just round the tax portion first before it gets more complicated
			}
			m_ClientTotalPrice = (m_ClientTotalNetPrice + m_ClientTotalTax);
		}
		/// <summary>
		/// Builds one TRNS row whose fields follow the !TRNS header columns in order. Its amount is
		/// the positive m_ClientTotalPrice, so GetCustomerInvoiceTotals must run first.
		/// </summary>
		private void WriteInvoiceHeader(Order order, GenericCollection colOrders, Client client, Project project)
		{
			#region 
			string StrLine = "TRNS\t";
			StrLine += order.ID.ToString() + "\t"; // TRNSID
			StrLine += "INVOICE\t"; // TRNSTYPE
			StrLine += m_ToDate.ToString("MM/dd/yyyy") + "\t"; // Date
			StrLine += "Accounts Receivable\t"; // Account
			StrLine += client.Name + "\t"; // Name 
			StrLine += string.Empty + "\t"; //Class
			StrLine += (m_ClientTotalPrice).ToString("0.00") + "\t"; //Amount
			// GetDocNum advances the invoice counter, so it must be called exactly once per
			// invoice.
			StrLine += GetDocNum() + "\t"; //Doc Number
			StrLine += string.Empty + "\t"; //Memo 
			StrLine += "N\t"; // Clear
			StrLine += "Y\t"; //toPrint
			StrLine += "Y\t"; // nameIsTaxable
			StrLine += client.Name + "\t"; // Address1
			StrLine += client.Address1 + " " + client.Address2 + "\t"; // Address 2
			StrLine += client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t"; //Address 3
			StrLine += string.Empty + "\t"; // Address 4
			StrLine += string.Empty + "\t"; //Address 5
			// The due date is the period end plus 30 days, matching the NET 30 terms: the 1st of a
			// 31-day month gives the 31st.
			StrLine += m_ToDate.AddDays(30).ToString("MM/dd/yyyy") + "\t"; //due date
			StrLine += "NET 30\t"; // Terms
			StrLine += (order.Payment || order.PaymentCard ? "Y" : "N") + "\t"; // Paid
			StrLine += string.Empty + "\t"; // Pay Method - not required for invoices
			StrLine += string.Empty + "\t"; // Shipping Via - not required for invoices
			StrLine += order.DeliveryDate.ToString("MM/dd/yyyy") + "\t"; // Ship date

			StrLine += order.DepRunningNo.ToString() + "\t"; //Other1

			StrLine += string.Empty + "\t"; // REP
			StrLine += string.Empty + "\t"; // FOB
			StrLine += project.Address2 + "\t"; // PO Num/project
			StrLine += string.Empty + "\t"; // Invoice Title
			StrLine += string.Empty + "\t"; // Invoice Memo
			StrLine += project.Address1 + "\t"; // Ship to Address 1
			StrLine += project.PostOffice + " " + project.PostCode.PostRegion.Name + " " + project.PostCode.Code + "\t"; // Ship to Address 2
			StrLine += string.Empty + "\t"; // Ship to Address 3
			StrLine += string.Empty + "\t"; // Ship to Address 4
			StrLine += string.Empty + "\t"; //Ship to Address 5
			StrLine += string.Empty + "\t"; // Pay Item
			StrLine += string.Empty + "\t"; // Year to Date
			StrLine += string.Empty + "\t"; // Wage Base
			StrLine += string.Empty + "\t"; // Extra
			StrLine += "N\t"; // To Send
			StrLine += "N";   // IsAJE
			#endregion

			m_ExportWriter.WriteLine(StrLine);
		}

		private string GetPayMethod(Order order)
		{
			if (BOLibrary.CurrentDepartment.Name == "Blue Monkey Recycling")
			{
				if (order.Payment)
					return "CASH";
				else
					if (order.PaymentCheck)
						return "CHECK";
					else
						if (order.PaymentCard)
							return order.Custom2;
						else
							return string.Empty;
			}
			else
				return order.Custom2;

		}

		/// <summary>
		/// With AutoAssignInvoiceNumbers on, the first call returns the dialog's starting number
		/// and each later call returns one more, prefixed with T. A start of 1000 gives T1000, then
		/// T1001, and m_lastInvoiceNbr ends at the last number issued. With the setting off, DOCNUM
		/// is left blank. The setting is read again on every call.
		/// </summary>
		private string GetDocNum()
		{
			#region returns the docnum number
			if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, BOLibrary.CurrentDepartment, null).Value))
			{
				if (m_Counter == 0)
					m_lastInvoiceNbr = m_startingInvoiceNbr;
				if (m_Counter != 0)
					m_lastInvoiceNbr = m_lastInvoiceNbr + 1;
				m_Counter++;
				return "T" + m_lastInvoiceNbr.ToString();
			}
			else
				return string.Empty;
			#endregion
		}

		/// <summary>
		/// Writes one SPL row per order line. Amount and quantity are negated, so they carry the
		/// opposite sign to the positive TRNS total.
		/// </summary>
		private void WriteTransactionDetails(Client client, Product item, OrderLine orderLine)
		{
			#region 
			string StrLine = "SPL\t";
			StrLine += orderLine.WheighingNo.ToString() + "\t";
			StrLine += "INVOICE\t";
			StrLine += m_ToDate.ToString("MM/dd/yyyy") + "\t";
			// An empty income account only raises a message box, and the export continues.
			if (orderLine.Product.QBIncomeAccount == string.Empty)
				System.Windows.Forms.MessageBox.Show("Warning: \n" + orderLine.Product.Name + " has an empty Income Account field.  \nPlease populate and regenerate export.");
			else
				StrLine += orderLine.Product.QBIncomeAccount + "\t"; // Account
			StrLine += string.Empty + "\t";
			StrLine += orderLine.Order.Client.ClientGroup.Name + "\t"; // Using subclient field for client icode
			StrLine += ((-1) * orderLine.BaseAmount).ToString("0.00") + "\t";
			StrLine += string.Empty + "\t";
			// The memo and INVITEM values go through Escape, so embedded commas, quotes or
			// newlines are quoted.
			StrLine += Escape(orderLine.Product.Name) + "\t";
			StrLine += "N\t";
			StrLine += GetQnty(orderLine) + "\t";
			StrLine += GetLineUnitPrice(orderLine) + "\t";
			StrLine += Escape(item.Name) + "\t";
			StrLine += string.Empty + "\t";
			StrLine += ((orderLine.VATPercent) > 0 ? "Y" : "N") + "\t"; // Is order line taxable?
			StrLine += "N\t";
			StrLine += "NOTHING\t";
			// The service date falls back to Finish_DateTime when the order's delivery date is
			// DateTime.MinValue.
			StrLine += (orderLine.Order.DeliveryDate != DateTime.MinValue ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
			StrLine += orderLine.Order.DepRunningNo.ToString() + " | " + orderLine.Order.Project.Address2 + "\t";
			StrLine += orderLine.Product.Name + "\t";
			StrLine += string.Empty + "\t";
			StrLine += string.Empty + "\t";
			StrLine += string.Empty + "\t";
			StrLine += string.Empty + "\t";
			#endregion
			m_ExportWriter.WriteLine(StrLine);
		}

		/// <summary>
		/// Writes the single sales tax split for the current client, with the negated per-client
		/// tax total and the rate from GetSalesTax. It is written even when the tax is zero.
		/// ExportTransactionsWithIDs passes null for order.
		/// </summary>
		private void WriteTaxLine(Client client, Order order)
		{
			#region 
			string StrLine = "SPL\t";
			StrLine += "0" + "\t";
			StrLine += "INVOICE" + "\t";
			// This date is the moment of export, whereas the other rows use m_ToDate.
			StrLine += System.DateTime.Now.ToString("MM/dd/yyyy") + "\t";
			StrLine += "Sales Tax Payable" + "\t"; // Account
			// An empty vendor setting shows a warning once per invoice and leaves the name blank.
			StrLine += GetTaxVendorName() + "\t";
			StrLine += string.Empty + "\t";
			StrLine += ((-1) * m_ClientTotalTax).ToString("0.00") + "\t";
			StrLine += "0" + "\t";
			StrLine += string.Empty + "\t";
			StrLine += "N\t";
			StrLine += string.Empty + "\t";
			StrLine += GetSalesTax(client) + "%" + "\t";
			StrLine += "Sales Tax" + "\t"; // Product 
			StrLine += string.Empty + "\t";
			StrLine += "N\t";
			StrLine += "N\t";
			StrLine += "NOTHING\t";
			StrLine += string.Empty + "\t";
			StrLine += string.Empty + "\t";
			StrLine += "Sales Tax" + "\t"; // Account 
			StrLine += string.Empty + "\t";
			StrLine += string.Empty + "\t";
			StrLine += string.Empty + "\t";
			StrLine += "AUTOSTAX";
			#endregion
			m_ExportWriter.WriteLine(StrLine);
		}

		/// <summary>
		/// Tax-exempt clients get "0.00". Others get the MVAFactor database setting, which defaults
		/// to "7" and is parsed invariantly, so with no setting the rate column reads 7%.
		/// </summary>
		private string GetSalesTax(Client client)
		{
			if (client.TaxExempt)
				return "0.00";

			return decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture).ToString();
		}

		/// <summary>
		/// Sets the sales tax name from the order line's VAT percent, or from the SalesTax setting.
		/// </summary>
		private void GetSalesTaxNameZenbelio(Client client, OrderLine orderLine)
		{
			if (orderLine.VATPercent > 0)
				m_SalesTaxName = orderLine.VATPercent.ToString("0") + "%";
			else
				m_SalesTaxName = DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
		}

		/// <summary>
		/// The unit price is the line amount divided by M3stk when that is positive, otherwise by
		/// Net: 250.00 over 12.5 gives 20.00. It must agree with GetQnty, which picks the same
		/// divisor.
		/// </summary>
		private string GetLineUnitPrice(OrderLine ol)
		{
			if (ol.M3stk > 0)
				if (ol.Product.Category == ProductCategory.Product)
					return (ol.BaseAmount / ol.M3stk).ToString("0.00");
				else
					return (ol.BaseAmount / ol.M3stk).ToString("0.00");
			else
				return (ol.BaseAmount / ol.Net).ToString("0.00");
		}

		private string GetTaxVendorName()
		{
			if (m_SalesTaxVendor != string.Empty)
				return m_SalesTaxVendor;
			else
			{
				System.Windows.Forms.MessageBox.Show("Warning: \nThe Sales Tax Vendor field is empty.  \nPlease populate and regenerate export.");
				return string.Empty;
			}
		}

		private string GetProductUM(OrderLine ol)
		{
			string UM;
			if (ol.Product.Unit.ID == 6) UM = "Load";
			else UM = "Ton";
			return UM;
		}

		/// <summary>
		/// Uses the same quantity as GetLineUnitPrice, negated: an M3stk of 12.5 gives -12.50.
		/// </summary>
		private string GetQnty(OrderLine ol)
		{
			if (ol.M3stk > 0)
				if (ol.Product.Category == ProductCategory.Product)
					return (-1 * ol.M3stk).ToString("0.00");
				else
					return (-1 * ol.M3stk).ToString("0.00");
			else
				return (-1 * ol.Net).ToString("0.00");
		}

		/// <summary>
		/// Reads every non-deleted AppDBUnit setting and maps its value to a unit name. With
		/// several rows the last one wins, and no rows gives an empty string. An unknown value
		/// shows a message and keeps the previous name.
		/// </summary>
		private string GetDBUnit()
		{
			string tempUnit = string.Empty;
			GenericCollection colDBUnits = new GenericCollection("AppSettings");

			colDBUnits.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
			colDBUnits.ReadCollection();
			foreach (AppSetting dbUnit in colDBUnits)
			{
				if (dbUnit.Value == "12")
					tempUnit = "Tons";
				else if (dbUnit.Value == "8")
					tempUnit = "Pounds";
				else if (dbUnit.Value == "2")
					tempUnit = "Kilograms";
				else if (dbUnit.Value == "1")
					tempUnit = "Tonn";
				else
					System.Windows.Forms.MessageBox.Show("DB Unit is unknown.");
			}

			return tempUnit;
		}
		/// <summary>
		/// Doubles any embedded quotes, then wraps the value in quotes if it contains a comma,
		/// quote or newline. For example, Sand, fine becomes "Sand, fine", and 2" rock becomes "2""
		/// rock".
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
		/// Inserts one ExportedData row and reads back its identity with SCOPE_IDENTITY in the same
		/// batch. It then stamps every fetched order with that ID and saves them, all inside the
		/// open Engine transaction.
		/// </summary>
		private void RegisterExportTransactions(GenericCollection colOrders)
		{
			string ExportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId + ",'" + m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");
			foreach (Order ord in colOrders)
				ord.ExportedID = Convert.ToInt32(ExportedID);

			colOrders.WriteCollection();
		}

		/// <summary>
		/// Works like the overload above, but also stores the first and last invoice numbers issued
		/// during this export.
		/// </summary>
		private void RegisterExportTransactions(GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
		{
			string ExportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, FirstInvoiceNumber, LastInvoiceNumber) VALUES (" + m_departmentID + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId + ",'" + m_FileName + "','QuickBooks'," + m_startingInvoiceNbr + "," + m_lastInvoiceNbr + ") SELECT SCOPE_IDENTITY()");
			foreach (Order ord in colOrders)
				ord.ExportedID = Convert.ToInt32(ExportedID);

			colOrders.WriteCollection();
		}
	}
}
