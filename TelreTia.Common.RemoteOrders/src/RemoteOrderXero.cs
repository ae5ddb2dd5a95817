/*
 * Exports a chosen set of orders to a comma-separated file, one row per order, and records each
 * new batch in the ExportedData table so it can later be undone. ExportTransactionsWithIDs drives
 * the work: it loads the orders, may ask for a first invoice number, writes rows for orders
 * without a project, then writes rows grouped by client and project, and finally registers the
 * batch. WriteTransaction formats each row from the instance fields that the driver sets first:
 * the writer, the invoice counter and the date range. The database updates run inside an engine
 * transaction, which the catch block rolls back before rethrowing. UndoExportTransactions clears a
 * batch by its ID.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Globalization;
using System.IO;
using System.Linq;

using TelreTia.Common;
using TelreTia.Common.BusinessObjects;

using TelreTia.Common.DBEngine;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderXero : RemoteOrder
	{
        #region Fields

		/// <summary>
		/// Opened for each export in ExportTransactionsWithIDs and closed there after all rows are
		/// written; WriteHeader and WriteTransaction expect it to be open.
		/// </summary>
		private System.IO.TextWriter m_ExportWriter = null;

        /// <summary>
        /// Client names that already have a project-less row, so the first pass writes only one
        /// such order per name.
        /// </summary>
        private ArrayList clientsWOproject = new ArrayList();
        /// <summary>
        /// Keyed by ID, so each client is visited once by the grouping loop even when it has many
        /// orders.
        /// </summary>
        private Dictionary<int, Client> clients = new Dictionary<int, Client>();
		private Dictionary<int, Project> projects = new Dictionary<int, Project>();
		private DateTime m_FromDate = DateTime.MinValue;
		private DateTime m_ToDate = DateTime.MinValue;

        private string m_FileName = "";

		private int m_UserId = 0;
		private int m_departmentID = 0;

        /// <summary>
        /// Invoice number written on the current row; the grouping loops advance it after each
        /// client and project group.
        /// </summary>
        int m_startingInvoiceNbr = 0;
		int m_lastInvoiceNbr = 0;

        #endregion

        #region Constructors

        public RemoteOrderXero(Department department, bool importLocally) : base(department, importLocally) 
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
		/// Returns the number of rows written. A positive exportedID re-exports an existing batch
		/// and skips registration; otherwise the orders come from the comma-separated OrderIDs.
		/// </summary>
		public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
		{

			try
			{
				GenericCollection colOrders = new GenericCollection("Orders");
                // The ID list is reduced to plain integers first, so " 12, x,7" becomes "12,7"
                // before it is placed in the criteria.
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
                   
				colOrders.ReadCollection();

				// Nothing matched, so the method returns before any file is created or any
				// transaction is opened.
				if (colOrders.Count == 0) return 0;

                //check if the invoice numbering option is set
                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
                {
                    FirstInvoiceNumberForm frmInvoiceNbr = new FirstInvoiceNumberForm();
                    DialogResult rsp = frmInvoiceNbr.ShowDialog();

                    // The number is read before the Continue check, so a cancelled dialog still
                    // leaves it in the field while the method returns 0 without writing.
                    m_startingInvoiceNbr = frmInvoiceNbr.FirstInvoiceNumber;
                    if (!frmInvoiceNbr.Continue) return 0;
                }

                // Kept so the registered range can start at the first number used.
                int firstInvoiceNbr = m_startingInvoiceNbr;

                m_FromDate = dateFrom;
				m_ToDate = dateTo;
				m_UserId = userID;
				m_departmentID = department.ID;

				m_FileName = "XeroEport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
				// The file uses code page 1252 and is overwritten if a file with the same name
				// already exists.
				m_ExportWriter = new StreamWriter(this.WorkingPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));

				Engine.BeginTransaction();

				WriteHeader();

                int transactionsWritten = 0;
                //no projects - section
                foreach (Order order in colOrders)
                {
                    if (!clients.ContainsKey(order.Client.ID)) clients.Add(order.Client.ID, order.Client);
                    if (!projects.ContainsKey(order.Project.ID)) projects.Add(order.Project.ID, order.Project);

                    // First pass: an order with no project name gets its own row and invoice
                    // number, and only the first such order for each client name is written here.
                    if (order.ProjectName == string.Empty && !clientsWOproject.Contains(order.ClientName))
                    {
                        clientsWOproject.Add(order.ClientName);
                        this.WriteTransaction(order);
                        m_startingInvoiceNbr++;
                        transactionsWritten++;
                    }
                }
                //end no projects - section

                string lastProjectName;
                foreach (Client client in clients.Values)
				{
                    lastProjectName = string.Empty;
					foreach (Project project in projects.Values)
					{

                        // Projects are matched to a client by name, not ID, so two clients with
                        // the same name visit each other's projects; ExportTransactions then
                        // writes only the orders of the client at hand.
                        if (project.Client.Name == client.Name)
                        {
                            // Each new project name within a client starts a new invoice number.
                            // Example: starting at 101 with projects P1 and P2, P1's rows get 101
                            // and P2's rows get 102; the increment after the client then moves the
                            // counter to 103.
                            if (project.Name != lastProjectName && lastProjectName != string.Empty) m_startingInvoiceNbr++;

                            transactionsWritten += ExportTransactions(colOrders, client, project, department);

                            lastProjectName = project.Name;
                        }
                    }
                    m_startingInvoiceNbr++;
                }

                //check if the invoice numbering option is set
                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
                {
                    // The counter always ends one past the last number used, so subtracting one
                    // gives the final invoice number.
                    m_lastInvoiceNbr = m_startingInvoiceNbr - 1;
                    //only if not an existing batch - register the export
                    if (exportedID == 0) RegisterExportTransactions(colOrders, firstInvoiceNbr, m_lastInvoiceNbr);
                }
                else
                {
                    //only if not an existing batch - register the export
                    if (exportedID == 0) RegisterExportTransactions(colOrders);
                }
                	
				// The file is closed before the commit, so the registration only commits once the
				// file write has finished.
				m_ExportWriter.Flush();
				m_ExportWriter.Close();

				Engine.CommitTransaction();

				return transactionsWritten;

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
                // Marking the batch undone and detaching its orders happen together; if either
                // statement fails, both are rolled back.
                Engine.BeginTransaction();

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

        #region Private Methods
        /// <summary>
        /// Splits on commas, trims each part and keeps only parts that parse as integers,
        /// re-emitting them in invariant form; null or empty input is returned unchanged.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids)) return ids;

            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    parts.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Null becomes an empty field. Text with a comma, quote or line break is wrapped in
        /// quotes, with inner quotes doubled: a"b becomes "a""b".
        /// </summary>
        private static string CsvField(object value)
        {
            string text = Convert.ToString(value);
            if (text == null) return string.Empty;
            if (text.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0) return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        private void WriteHeader()
        {
            // Twenty-seven columns; WriteTransaction must emit its fields in exactly this order
            // and count.
            m_ExportWriter.WriteLine("*ContactName,EmailAddress,POAddressLine1,POAddressLine2,POAddressLine3,POAddressLine4,POCity,PORegion,POPostalCode,POCountry,*InvoiceNumber,Reference,*InvoiceDate,*DueDate,InventoryItemCode,*Description,*Quantity,*UnitAmount,Discount,*AccountCode,*TaxType,TrackingName1,TrackingOption1,TrackingName2,TrackingOption2,Currency,BrandingTheme");
        }

        /// <summary>
        /// Writes every order for one client and project pair and returns how many rows it wrote.
        /// </summary>
        private int ExportTransactions(GenericCollection colOrders, Client client, Project project, Department department)
        {
			int transactionsWritten = 0;
			foreach (Order order in colOrders)
            {
                // Matching needs the same client ID and the same project name and ID.
                if (order.Client.ID == client.ID && order.Project.Name == project.Name && order.Project.ID == project.ID)
                {
                    WriteTransaction(order);
                    transactionsWritten++;
                }
            }
			return transactionsWritten;
        }

        /// <summary>
        /// Fields are joined with commas. Client and project text fields are quoted when they hold
        /// a comma, quote or line break.
        /// </summary>
        private void WriteTransaction(Order order)
        {
			var line = CsvField(order.Client.Name) + ",";
		    line += CsvField(order.Client.Email) + ",";//add Email
            line += CsvField(order.Client.Address1) + ",";
			line += CsvField(order.Client.Address2) + ",";
			line += string.Empty + ",";
			line += string.Empty + ",";
			line += CsvField(order.Client.PostOffice) + ",";
			line += CsvField(order.Client.State) + ",";
			line += CsvField(order.Client.PostCode.Code) + ",";
			line += string.Empty + ",";

            // All rows in the same client and project group share this number.
            line += m_startingInvoiceNbr.ToString() + ",";

            // Reference is the project name and its two address lines joined with " | ".
            line += CsvField(order.Project.Name + " | " + order.Project.Address2 + " | " + order.Project.Address1) + ",";
			line += m_ToDate.ToString("MM/dd/yyyy") + ",";
			// Due date is the end of the range plus the client's payment terms in days, e.g. a
			// 30-day term moves it 30 days past the invoice date.
			line += m_ToDate.AddDays(order.Client.TermsOfPayment).ToString("MM/dd/yyyy") + ",";
			line += order.Lines[0].Product.RefNo.ToString() + ",";
			line += order.DepRunningNo.ToString() + " - " + order.Lines[0].Product.Name + ",";
			// Quantity is the total net of all lines; the "#.##" format gives 1234.567 as
			// "1234.57" and gives a zero total as an empty field.
			line += order.Lines.TotalNet().ToString("#.##") + ",";
			// The unit amount is the first line's base amount divided by the absolute weight
			// difference. Example: 150 / |2500 − 1000| = 0.10. Equal weights leave the field empty.
			var weightDiff = Math.Abs(order.Lines[0].S2_Weight - order.Lines[0].S1_Weight);
			if (weightDiff == 0)
				line += string.Empty + ",";
			else
				line += Math.Round((order.Lines[0].BaseAmount / weightDiff), 2, MidpointRounding.AwayFromZero).ToString() + ",";
			line += string.Empty + ",";
			line += 400 + ",";
			// A total VAT of exactly zero selects the exempt tax type; any other value selects the
			// sales tax type.
			if(order.Lines.TotalVAT() == 0.00m)
				line += "Tax Exempt" + ",";
            else
                line += "Tax on Sales" + ",";

			line += string.Empty + ",";
			line += string.Empty + ",";
			// The second tracking pair names the payment method; the flags are checked as cash,
			// then card, then check, and the first true one wins, while none leaves the option
			// empty.
			line += "Payment Method,";
			if (order.Payment) line += "Cash Pay,";
			else if (order.PaymentCard) line += "Card Pay,";
			else if (order.PaymentCheck) line += "Check Pay,";
            else line += ",";
			line += string.Empty + ",";
			line += string.Empty;

			m_ExportWriter.WriteLine(line);

        }
        
        /// <summary>
        /// Inserts one ExportedData row, reads back its identity, stamps that ID on every order and
        /// saves the collection, all inside the caller's transaction.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {

            //Register that this data was already exported
            string exportID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','Xero') SELECT SCOPE_IDENTITY()");

            //Update the orders with this export's ID
            foreach (Order order in (PersistentCollection)colOrders)
            {

                order.ExportedID = Convert.ToInt32(exportID);
            }
            //update
            colOrders.WriteCollection();

        }
        /// <summary>
        /// Same as the other overload, but it also stores the first and last invoice numbers used
        /// by the batch.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
        {

            //Register that this data was already exported
            string exportID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, FirstInvoiceNumber, LastInvoiceNumber) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','Xero'," + firstInvNbr.ToString() + "," + lastInvNbr.ToString() + ") SELECT SCOPE_IDENTITY()");

            //Update the orders with this export's ID
            foreach (Order order in (PersistentCollection)colOrders)
            {

                order.ExportedID = Convert.ToInt32(exportID);
            }
            //update
            colOrders.WriteCollection();

        }
        #endregion
    }
}
