namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderSageValtaro : RemoteOrder
	{
		private bool DocumentLevelRounding;
		private System.IO.TextWriter m_ExportWriter = null;
		private System.DateTime m_FromDate = System.DateTime.MinValue;
		private System.DateTime m_ToDate = System.DateTime.MinValue;
		private string m_FileName = "";
		private int m_UserId = 0;
		private int m_departmentID = 0;
		private decimal m_TotalNetPrice = 0;
		private decimal m_TotalPrice = 0;
		private decimal m_TotalTax = 0;
		private int m_Counter = 0;
		private int m_startingInvoiceNbr = 0;
		private int m_lastInvoiceNbr = 0;
		private string m_dbUnit = string.Empty;
		private int m_Transactions = 0;
		private bool m_GoodExport = true;
		private string m_CurrentInvoiceNumber = null;
		private System.Collections.Generic.Dictionary <int, TelreTia.Common.BusinessObjects.Client> m_Clients = new System.Collections.Generic.Dictionary <int, TelreTia.Common.BusinessObjects.Client>();
		private System.Collections.Generic.Dictionary <int, TelreTia.Common.BusinessObjects.Project> m_Projects = new System.Collections.Generic.Dictionary <int, TelreTia.Common.BusinessObjects.Project>();
		private System.Collections.Generic.Dictionary <int, TelreTia.Common.BusinessObjects.Client> m_NoProjectClients = new System.Collections.Generic.Dictionary <int, TelreTia.Common.BusinessObjects.Client>();

		//The ctor  for the class
		public RemoteOrderSageValtaro(TelreTia.Common.BusinessObjects.Department department, bool importLocally) : base (department, importLocally)
		{
		}

		/// <summary>
		/// Overrides the base class method to return imported remote orders
		/// </summary>
		public override void ReadRemoteOrders()
		{

		}

		/// <summary>
		/// Overrides the base class method to create temp input fields before processing input
		/// </summary>
		protected override void BuildFields()
		{

		}

		/// <summary>
		/// Overrides the base class method to process remote orders
		/// </summary>
		/// <param name="remoteOrderGroupNumber">external order group number</param>
		/// <param name="remoteOrderNumber">remote order number</param>
		/// <param name="remoteOrderLineNumber">remote order line number</param>
		/// <returns>ext. Order properties</returns>
		protected override TelreTia.Common.BusinessObjects.ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			return null;
		}

		/// <summary>
		/// Overrides the base class method to make final processing before imported order is approved
		/// </summary>
		protected override void ProcessOutput()
		{

		}

		/// <summary>
		/// Overrides the base class method to free up a resources allocated by the class
		/// </summary>
		public override void Dispose()
		{

		}

		/// <summary>
	/// Overrides the base class to export transactions to be used for Sage
	/// </summary>
	/// <param name="department">current Department</param>
	/// <param name="dateFrom">from date</param>
	/// <param name="dateTo">to date</param>
	/// <returns>number of records exported</returns>
	public override int ExportTransactionsWithIDs (TelreTia.Common.BusinessObjects.Department department, 
			System.DateTime dateFrom, System.DateTime dateTo, int exportedID, string OrderIDs, int userID)
	{
		try
		{
			//Get selected tickets
			TelreTia.Common.BusinessObjects.GenericCollection tickets = new TelreTia.Common.BusinessObjects.GenericCollection("Orders");
			// With no exportedID, the selection comes from the caller's ID list. Entries that are
			// not integers are dropped first.
			tickets.Criteria = (exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")");
			tickets.ReadCollection();
			if (tickets.Count == 0)
				return 0;

			// get document level rounding property
			DocumentLevelRounding = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";

			m_FromDate = dateFrom;
			m_ToDate = dateTo;
			m_UserId = userID;
			m_departmentID = department.ID;

			//Create export file
			m_FileName = "Sage_" + System.DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".txt";
			// The file is overwritten rather than appended, in code page 1252. The timestamp in
			// the name goes down to seconds, so two exports in the same second share a name.
			m_ExportWriter = new System.IO.StreamWriter(WorkingPath + "\\" + m_FileName,
				false, System.Text.Encoding.GetEncoding(1252));

			//Start DB transaction
			TelreTia.Common.DBEngine.Engine.BeginTransaction();
			// The unit is read inside the transaction, before any detail line is written, because
			// unit prices depend on it.
			m_dbUnit = GetDBUnit();
			int exportedTransactions = 0;

			//export selected tickets to export file
			exportedTransactions += ExportTransactions(tickets);

			//Mark the exported transactions
			if (System.Convert.ToBoolean(TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
			{
				// A positive exportedID re-exports tickets that are already registered. Only a new
				// selection by order IDs creates an ExportedData row.
				if (exportedID == 0)
					RegisterExportTransactions(tickets, m_startingInvoiceNbr, m_lastInvoiceNbr);
			}
			else
			{
				if (exportedID == 0)
					RegisterExportTransactions(tickets);
			}
			

			//Flush & close file
			m_ExportWriter.Flush();
			m_ExportWriter.Close();

			//Commit DB transaction
			TelreTia.Common.DBEngine.Engine.CommitTransaction();
			// Commit and registration happen even when an invoice number was missing or a project
			// had no client. In that case the caller gets 0 instead of the detail line count.
			if (m_GoodExport) return m_Transactions;
			else return 0;
		}
		catch (System.Exception ex)
		{
			// Any failure undoes the database changes. The export file is left as far as it was
			// written.
			TelreTia.Common.DBEngine.Engine.RollbackTransaction();
			m_ExportWriter?.Close();
			throw ex;
		}
	}

	/// <summary>
	/// Keeps only the numeric entries of a comma separated ID list
	/// </summary>
	/// <param name="ids">comma separated IDs</param>
	/// <returns>cleaned comma separated IDs</returns>
	private static string SanitizeIdList(string ids)
	{
		// Null or empty input is returned as is.
		if (string.IsNullOrEmpty(ids))
			return ids;
		System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
		foreach (string part in ids.Split(','))
		{
			int id;
			// Surrounding spaces are trimmed and the number is written back in canonical form, so
			// " 07" becomes "7".
			if (int.TryParse(part.Trim(), out id))
				parts.Add(id.ToString());
		}
		return string.Join(",", parts);
	}

	/// <summary>
	/// Undoes last export
	/// </summary>
	/// <param name="exportedID">ID of exported data to undo</param>
	public override void UndoExportTransactions(int exportedID)
	{
		try
		{
			//Start DB transaction
			TelreTia.Common.DBEngine.Engine.BeginTransaction();
			// The ExportedData row is stamped as undone first, then its orders are released. Both
			// happen in one transaction, so a failure leaves neither.
			TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
			TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());
			TelreTia.Common.DBEngine.Engine.CommitTransaction();
		}
		catch (System.Exception ex)
		{
			TelreTia.Common.DBEngine.Engine.RollbackTransaction();
			throw ex;
		}
	}

	/// <summary>
	/// Exports all the tickets
	/// </summary>
	/// <param name="tickets">collection of tickets to export</param>
	/// <returns>number of tickets exported</returns>
	private int ExportTransactions(TelreTia.Common.BusinessObjects.GenericCollection tickets)
	{
		int counter = 0;
		foreach (TelreTia.Common.BusinessObjects.Order order in tickets)
		{
			if (order.ProjectName == string.Empty)
			{
				// Orders with an empty project name are grouped by client only. Each client is
				// kept once, by ID, and the first instance seen is the one kept.
				if (!m_NoProjectClients.ContainsKey(order.Client.ID))
					m_NoProjectClients.Add(order.Client.ID, order.Client);
			}
			else
			{
				if (!m_Clients.ContainsKey(order.Client.ID))
					m_Clients.Add(order.Client.ID, order.Client);

				if (!m_Projects.ContainsKey(order.Project.ID))
					m_Projects.Add(order.Project.ID, order.Project);
			}
		}
		foreach (TelreTia.Common.BusinessObjects.Client client in m_NoProjectClients.Values)
		{
			foreach(TelreTia.Common.BusinessObjects.Order order in tickets)
			{
				if (order.Client.ID == client.ID && order.ProjectName == string.Empty)
				{
					// The counter makes each client group write one header, before its first line.
					// The totals must be computed first because the header prints m_TotalPrice.
					if (counter == 0)
					{
						// Totals for the whole group are gathered up front, and this also shows a
						// warning for any order with no invoice.
						GetNoProjectInvoiceTotals(tickets, client);
						WriteInvoiceHeader(order, tickets, client, null);
						counter ++;
					}
					foreach (TelreTia.Common.BusinessObjects.OrderLine orderLine in order.Lines)
					{
						WriteTransactionDetails(orderLine);
						m_Transactions++;
					}
				}
			}
			// A tax line is written only when the group's rounded tax is above zero. Groups with
			// zero tax end after their detail lines.
			if (m_TotalTax > 0)
				WriteTaxLine();
			// The totals are cleared per group so the next header doesn't add in the amounts of
			// earlier groups.
			m_TotalTax = 0;
			m_TotalPrice = 0;
			m_TotalNetPrice = 0;
			counter = 0;
		}


		foreach(TelreTia.Common.BusinessObjects.Client client in m_Clients.Values)
		{
			foreach (TelreTia.Common.BusinessObjects.Project project in m_Projects.Values)
			{
				// One project with an empty client name stops the whole export and marks it bad.
				// The batch is still registered, but 0 is returned, so DataExportUSA undoes it.
				if (project.Client.Name == string.Empty)
				{
					System.Windows.Forms.MessageBox.Show("WARNING: \nProject (" + project.Name + ") is not associated with a client.  \nPlease update and regenerate.");
					m_GoodExport = false;
					return 0;
				}
				if (project.Client.ID == client.ID)
				{
					foreach (TelreTia.Common.BusinessObjects.Order order in tickets)
					{
						if (order.Client.ID == client.ID && order.Project.ID == project.ID)
						{
							if (counter == 0)
							{
								GetProjectInvoiceTotals(tickets, client, project);
								WriteInvoiceHeader(order, tickets, client, project);
								counter ++;
							}
							foreach (TelreTia.Common.BusinessObjects.OrderLine orderLine in order.Lines)
							{
								WriteTransactionDetails(orderLine);
								m_Transactions++;
							}
						}
					}
					if (m_TotalTax > 0)
						WriteTaxLine();
					m_TotalTax = 0;
					m_TotalPrice = 0;
					m_TotalNetPrice = 0;
				}
				// The counter is reset for every project, even ones not owned by this client, so
				// each matching project starts a new invoice.
				counter = 0;
			}
		}
		return m_Transactions;
		}

		private void WriteInvoiceHeader(TelreTia.Common.BusinessObjects.Order order, TelreTia.Common.BusinessObjects.GenericCollection colOrders, TelreTia.Common.BusinessObjects.Client client, TelreTia.Common.BusinessObjects.Project project)
		{
			//Invoice header Output
			string exportRecord = string.Empty;
			exportRecord = exportRecord + "I,";
			// Only client number, document number, dates, amount and descriptions are filled. The
			// job fields stay empty for project invoices too.
			exportRecord = exportRecord + order.Client.RefNo.ToString() + ",";				//*Client #
			exportRecord = exportRecord + string.Empty + "," ;											//?Job #
			exportRecord = exportRecord + string.Empty + ",";												//?Job Phase
			exportRecord = exportRecord + GetDocNum(order) + ",";										//*Tran Doc #
			// Header and line dates use the end of the export period, not the ticket date.
			exportRecord = exportRecord + m_ToDate.ToString("MM/dd/yy") + ",";						//*Date
			exportRecord = exportRecord + m_TotalPrice.ToString("0.00") + ",";											//*Invoiced Amt
			exportRecord = exportRecord + "0,";															//Disc Amt
			exportRecord = exportRecord + "ScaleTickets 01,";												//*Description
			exportRecord = exportRecord + "ScaleTickets " + m_FromDate.ToString("MM/dd/yy") + "-" + m_ToDate.ToString("MM/dd/yy") + ",";		//*Description
			exportRecord = exportRecord + m_ToDate.ToString("MM/dd/yy");													//Date Customer Orig. Created
			m_ExportWriter.WriteLine(exportRecord);
		}

		private void WriteTransactionDetails(TelreTia.Common.BusinessObjects.OrderLine orderLine)
		{
			//Invoice line Output
			string exportRecord = string.Empty;
			exportRecord = exportRecord + "D,";																					//Transaction Type
			exportRecord = exportRecord + "3,";																					//Item Type	(Go to Maintain > Utilty > Item Type			
			exportRecord = exportRecord + string.Empty + ",";																	//Job #
			exportRecord = exportRecord + string.Empty + ",";																	//Job Phase
			exportRecord = exportRecord + string.Empty + ",";																	//Item Code
			exportRecord = exportRecord + string.Empty + ",";																	//Description
			exportRecord = exportRecord + "1800,";																				//Allocation Account
			exportRecord = exportRecord + string.Empty + ",";																	//Memo
			// The taxable flag follows the line's VAT percent alone. Any positive percent counts
			// as taxable.
			exportRecord = exportRecord + (orderLine.VATPercent > 0 ? "Taxable" : "Non-Taxable") + ",";	//Taxable Code
			exportRecord = exportRecord + GetLineUnitPrice(orderLine) + ",";									//Unit Price
			exportRecord = exportRecord + orderLine.BaseAmount.ToString("0.00") + ",";															//*Amount- net
			exportRecord = exportRecord + "0,";																					//Disc Amt
			exportRecord = exportRecord + m_ToDate.ToString("MM/dd/yy") + ",";														//Date
			exportRecord = exportRecord + GetAccountsReceivableAccount() + ",";										//AR Acct
			// When the income account is empty, a warning is shown and the line is written without
			// that field and its trailing comma.
			if (orderLine.Product.QBIncomeAccount == string.Empty)
				System.Windows.Forms.MessageBox.Show("Warning: \n" + orderLine.Product.Name + " has an empty Income Account field.  \nPlease populate and regenerate export.");
			else
				 exportRecord = exportRecord + orderLine.Product.QBIncomeAccount + ",";             //Income Acct
			m_ExportWriter.WriteLine(exportRecord);
		}

		private void WriteTaxLine()
		{
			//Invoice line Output
			string exportRecord = string.Empty;
			exportRecord = exportRecord + "D,";															//Transaction Type
			exportRecord = exportRecord + "9,";															//Item Type
			exportRecord = exportRecord + string.Empty + ",";											//Job #
			exportRecord = exportRecord + string.Empty + ",";											//Job Phase
			exportRecord = exportRecord + string.Empty + ",";											//Item Code
			exportRecord = exportRecord + string.Empty + ",";											//Description
			exportRecord = exportRecord + "1800,";											//Allocation Account
			exportRecord = exportRecord + string.Empty + ",";											//Memo
			exportRecord = exportRecord + "Non-Taxable,";									//Taxable Code
			exportRecord = exportRecord + "1,";												//Unit Price
			// The tax line carries the group's total tax as one amount with a unit price of 1.
			exportRecord = exportRecord + m_TotalTax.ToString("0.00") + ",";												//*Amount- net
			exportRecord = exportRecord + "0,";														//Disc Amt
			exportRecord = exportRecord + m_ToDate.ToString("MM/dd/yy") + ",";											//Date
			exportRecord = exportRecord + GetAccountsReceivableAccount() + ",";							//AR Acct
			// The income account of the tax line depends on the current department's name.
			if (TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.Name == "Northfield Aggregates Inc")
				exportRecord = exportRecord + "55-00-00-2320,";                  //Income Acct
			else
			exportRecord = exportRecord + "50-00-00-2320 ,";                  //Income Acct
			m_ExportWriter.WriteLine(exportRecord);
		}

		/// <summary>
		/// Gets Doc Num for automatically assigned invoice numbers
		/// </summary>
		/// <returns></returns>
		private string GetDocNum(TelreTia.Common.BusinessObjects.Order order)
		{
			try
			{
				System.Data.DataSet invoiceData = TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnDataset("SELECT InvoiceNumber FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID.ToString() + ")");
				// No invoice row makes Rows[0] throw. The document number is then empty and the
				// whole export is flagged as bad.
				m_CurrentInvoiceNumber = invoiceData.Tables[0].Rows[0][0].ToString();
				AddToInvoiceRange(m_CurrentInvoiceNumber, ref m_startingInvoiceNbr, ref m_lastInvoiceNbr);
				return "T" + m_CurrentInvoiceNumber;
			}
			catch(System.Exception)
			{
				m_GoodExport = false;
				return string.Empty;
			}
		}

		/// <summary>
		/// Checks for an invoice number, informs and cancels transfers otherwise
		/// </summary>
		/// <param name="order">Order to check for an invoice</param>
		private void CheckIfInvoiceExists(TelreTia.Common.BusinessObjects.Order order)
		{
			try
			{
				System.Data.DataSet invoiceData = TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnDataset("SELECT InvoiceNumber FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID.ToString() + ")");
				m_CurrentInvoiceNumber = invoiceData.Tables[0].Rows[0][0].ToString();
			}
			catch(System.Exception)
			{
				// Invoice-number lookup failures surface here through a message. GetDocNum fails
				// silently for the same order.
				System.Windows.Forms.MessageBox.Show("WARNING: \nNo invoice created for Ticket# " + order.DepRunningNo.ToString() + ".  \nPlease create invoice and re-export.");
				m_GoodExport = false;
			}
		}

		private string GetLineUnitPrice(TelreTia.Common.BusinessObjects.OrderLine ol)
		{
			// M3stk, when positive, takes priority over Net as the divisor. Aggregate salable
			// products use it without the pound conversion.
			if (ol.M3stk > 0)
			{
				if (ol.Product.Category != TelreTia.Common.BusinessObjects.ProductCategory.AggregateSalable)
				{
					if (m_dbUnit == "Pounds")
					return (ol.BaseAmount / (ol.M3stk/2000)).ToString("0.00");
					else
						return (ol.BaseAmount / ol.M3stk).ToString("0.00");
				}
				else
				return (ol.BaseAmount / ol.M3stk).ToString("0.00");
			}
			else
			{
				if (ol.Net == 0) return "0.00";
				if (m_dbUnit == "Pounds")
				return (ol.BaseAmount / (ol.Net/2000)).ToString("0.00");
				else
					return (ol.BaseAmount / ol.Net).ToString("0.00");
			}
		}

		/// <summary>
		/// Retrieves the order totals for a selection of tickets
		/// </summary>
		/// <param name="colOrders">Collection of Orders to retrieve totals</param>
		/// <param name="client">The Client for this invoice</param>
		private void GetNoProjectInvoiceTotals(TelreTia.Common.BusinessObjects.GenericCollection colOrders, TelreTia.Common.BusinessObjects.Client client)
		{
			foreach (TelreTia.Common.BusinessObjects.Order order in colOrders)
			{
				if (order.Client.ID == client.ID && order.ProjectName == string.Empty)
				{
					CheckIfInvoiceExists(order);
					foreach(TelreTia.Common.BusinessObjects.OrderLine orderLine in order.Lines)
					{
						m_TotalNetPrice = m_TotalNetPrice + System.Math.Round(orderLine.BaseAmount,2, System.MidpointRounding.AwayFromZero);
						// Document level rounding is read once per export from the
						// "UseDocumentLevelRounding" setting. The VAT method chosen here decides
						// the tax line and the header total.
						m_TotalTax = m_TotalTax + (DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT());
					}
				}
				// Rounding sits in the outer loop, so the running tax is rounded after every
				// order, matching or not. For example, 1.004 rounds to 1.00, and a later 0.005
				// then gives 1.005, which rounds to 1.01.
				m_TotalTax = System.Math.Round(m_TotalTax,2, System.MidpointRounding.AwayFromZero);
			}
			//Add Tax to the total
			m_TotalPrice = m_TotalNetPrice + m_TotalTax;
		}

		/// <summary>
		/// Retrieves the order totals for a selection of tickets
		/// </summary>
		/// <param name="colOrders">Collection of Orders to retrieve totals</param>
		/// <param name="client">The Client for this order</param>
		/// <param name="project">The Project for this order</param>
		private void GetProjectInvoiceTotals(TelreTia.Common.BusinessObjects.GenericCollection colOrders, TelreTia.Common.BusinessObjects.Client client, TelreTia.Common.BusinessObjects.Project project)
		{
			foreach (TelreTia.Common.BusinessObjects.Order order in colOrders)
			{
				if (order.Client.ID == client.ID && order.Project.Name == project.Name && order.Project.ID == project.ID)
				{
					CheckIfInvoiceExists(order);
					foreach(TelreTia.Common.BusinessObjects.OrderLine orderLine in order.Lines)
					{
						m_TotalNetPrice = m_TotalNetPrice + System.Math.Round(orderLine.BaseAmount,2, System.MidpointRounding.AwayFromZero);
						m_TotalTax = m_TotalTax + (DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT());
					}
				}
				m_TotalTax = System.Math.Round(m_TotalTax,2, System.MidpointRounding.AwayFromZero);
			}
			//Add Tax to the total
			m_TotalPrice = m_TotalNetPrice + m_TotalTax;
		}

		private string GetDBUnit()
		{
			string dbUnit = string.Empty;
			TelreTia.Common.BusinessObjects.GenericCollection colAS = 
				new TelreTia.Common.BusinessObjects.GenericCollection("AppSettings");
			colAS.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
			colAS.ReadCollection();
			foreach (TelreTia.Common.BusinessObjects.AppSetting appSetting in colAS)
			{
				// Every matching setting is visited, so the last recognised value wins. An
				// unrecognised value shows a message and keeps the value found so far.
				if (appSetting.Value == "12")
					dbUnit = "Tons";
				else if (appSetting.Value == "8")
					dbUnit = "Pounds";
				else
					System.Windows.Forms.MessageBox.Show("DB Unit is unknown.");
			}
			// If no setting is found, the result is empty and unit prices use the non-pound
			// formulas.
			return dbUnit;
		}

		/// <summary>
		/// Registers the orders as exported, without assigning invoice numbers
		/// </summary>
		/// <param name="colOrders">Exported orders</param>
		private void RegisterExportTransactions(TelreTia.Common.BusinessObjects.GenericCollection colOrders)
		{
			string exportedID = TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult ("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + 
				m_departmentID.ToString() + ",'" + 
				this.m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "','" + 
				this.m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'," + 
				this.m_UserId.ToString() + ",'" + 
				this.m_FileName + "',"
				+ "'SageSoftware') SELECT SCOPE_IDENTITY()");

			foreach(TelreTia.Common.BusinessObjects.Order order in colOrders)
				order.ExportedID = System.Convert.ToInt32(exportedID);
			// Order changes are written inside the transaction the caller opened, so a later
			// failure rolls them back.
			colOrders.WriteCollection();
		}

		/// <summary>
		/// Registers the orders as exported, ASSIGNING INVOICE NUMBERS
		/// </summary>
		/// <param name="colOrders">Orders exported</param>
		private void RegisterExportTransactions(TelreTia.Common.BusinessObjects.GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
		{
			string exportedID = TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult ("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, FirstInvoiceNumber, LastInvoiceNumber) VALUES (" + 
				m_departmentID.ToString() + ",'" + 
				this.m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "','" + 
				this.m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'," + 
				this.m_UserId.ToString() + ",'" + 
				this.m_FileName + "'," + 
				"'SageSoftware'," + 
				firstInvNbr.ToString() + "," +
				lastInvNbr.ToString() + ") SELECT SCOPE_IDENTITY()");

			foreach(TelreTia.Common.BusinessObjects.Order order in colOrders)
				order.ExportedID = System.Convert.ToInt32(exportedID);
			colOrders.WriteCollection();
		}
	}
}
