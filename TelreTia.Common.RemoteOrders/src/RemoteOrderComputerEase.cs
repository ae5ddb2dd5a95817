/*
 * Writes a batch of orders to an XML invoice import file and records that batch in the database so
 * it can later be reversed. ExportTransactionsWithIDs loads the orders, writes one invoice per
 * order with its line items and one job distribution, and then, for a new export only, inserts an
 * ExportedData row and stamps each order with its id, all inside one Engine transaction. The
 * dates, user, department and file name are stored in fields at the start of an export, and
 * RegisterExportTransactions reads them later, so they must be set first. UndoExportTransactions
 * reverses a batch by marking it undone and detaching its orders.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Xml;
using TelreTia.Common;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
	/// Remote order handler whose only working paths are the invoice export and its undo; the
	/// import-side overrides do nothing.
	/// </summary>
	public class RemoteOrderComputerEase : RemoteOrder
	{
		#region Attributes
		/// <summary>
		/// Created anew by each export call and closed on that call's success paths; not shared
		/// across calls.
		/// </summary>
		System.Xml.XmlTextWriter m_XmlExportWriter = null;
		/// <summary>
		/// Holds the export's date range only so RegisterExportTransactions can store it; the
		/// export itself does not filter orders by these dates.
		/// </summary>
		private System.DateTime m_FromDate = System.DateTime.MinValue;
		private System.DateTime m_ToDate = System.DateTime.MinValue;
		/// <summary>
		/// Set from the caller's userID and written to ExportedData as the user who ran the export.
		/// </summary>
		private int m_UserId = 0;
		/// <summary>
		/// Bare file name of the XML file; it is stored in ExportedData, while the full path also
		/// includes WorkingPath.
		/// </summary>
		private string m_FileName = "";
		int m_departmentID = 0;
		#endregion
		
		#region Constructors, destructor
		/// <summary>
		/// Passes the department and the import flag straight to the base class and sets no state
		/// of its own.
		/// </summary>
		public RemoteOrderComputerEase(Department department, bool importLocally)
			: base(department, importLocally)
		{

		}
		#endregion Constructors, destructor

		public override void ReadRemoteOrders()
		{
		}

		protected override void BuildFields()
		{

		}

		/// <summary>
		/// Returns null for every group, order and line number, so no external order is ever
		/// produced here.
		/// </summary>
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			return null;
		}

		protected override void ProcessOutput()
		{
		}

		public override  void Dispose()
		{

		}

		#region Export to ComputerEase Invoices
		/// <summary>
		/// Exports the selected orders and returns how many invoices were written; 0 means nothing
		/// matched and no file or database record was made. A positive exportedID re-exports an
		/// earlier batch and ignores OrderIDs; otherwise OrderIDs picks the orders and the batch is
		/// registered.
		/// </summary>
		public override int ExportTransactionsWithIDs(Department department, System.DateTime dateFrom, System.DateTime dateTo, int exportedID, string OrderIDs, int userID)
		{ 
			try
			{
				GenericCollection colOrders = new GenericCollection("Orders");
				// For exportedID 7 the filter is "RecordDeleted = '0' AND ExportedID = 7"; for
				// exportedID 0 and OrderIDs "12, '15', x" it becomes "Id in (12,15)" after
				// SafeIdList drops the unparsable part.
				colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID : "Id in (" + SafeIdList(OrderIDs) + ")";
				colOrders.ReadCollection();

				// Returns before the file is opened or a transaction begins, so an empty selection
				// leaves no file and no ExportedData row.
				if (colOrders.Count == 0)
					return 0;

                // These fields must be assigned before RegisterExportTransactions runs, because it
                // reads them to build its INSERT.
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;

                m_departmentID = department.ID;

                // The name holds the month, day and four-digit year, then the time as 24-hour
                // hours, minutes and seconds, each part zero-padded.
                m_FileName = "ComputerEase Export_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".xml";


                int iRecords = 0;
                XmlWriterSettings _xmlSettings = new XmlWriterSettings();
                _xmlSettings.Indent = true;
                _xmlSettings.NewLineHandling = NewLineHandling.None;

                // Opens the file under WorkingPath with UTF-8 encoding; this happens before the
                // transaction begins, so the file exists even if later database steps fail.
                m_XmlExportWriter = new System.Xml.XmlTextWriter(WorkingPath + "\\" + m_FileName, System.Text.Encoding.UTF8);
                m_XmlExportWriter.Formatting = System.Xml.Formatting.Indented;
                // The transaction covers the ExportedData insert and the order updates, so the
                // batch record and the order stamps commit or roll back together.
                Engine.BeginTransaction();

                m_XmlExportWriter.WriteStartDocument();

                // Both branches write the same invoice layout with different details: this one
                // puts type="freeform" on the root, takes the customer number from Fax2 and writes
                // positive quantities with no item number, tax flag or sales account.
                if (BOLibrary.CurrentCompany.ToString() == "ComputerEase")
                {
                    m_XmlExportWriter.WriteStartElement("import");
                    m_XmlExportWriter.WriteAttributeString("type", "freeform");
                    foreach (Order order in colOrders)
                    {
                        //Write generic xml doc
                        m_XmlExportWriter.WriteStartElement("invoice");

                        // Main Parameters
                        // cusnum
                        m_XmlExportWriter.WriteStartElement("cusnum");
                        m_XmlExportWriter.WriteString(order.Client.Fax2);
                        // WriteFullEndElement always emits a separate closing tag, even for an
                        // empty value, whereas WriteEndElement may collapse an empty element into
                        // a self-closing tag; both forms are used in this method.
                        m_XmlExportWriter.WriteFullEndElement();
                        // invnum
                        m_XmlExportWriter.WriteStartElement("invnum");
                        // The invoice number is the order's DepRunningNo as plain text.
                        m_XmlExportWriter.WriteString(order.DepRunningNo.ToString());
                        m_XmlExportWriter.WriteFullEndElement();
                        // deptnum
                        m_XmlExportWriter.WriteStartElement("deptnum");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();
                        // jobnum
                        m_XmlExportWriter.WriteStartElement("jobnum");
                        m_XmlExportWriter.WriteString(order.Project.Code);
                        m_XmlExportWriter.WriteFullEndElement();


                        m_XmlExportWriter.WriteStartElement("notes");
                        m_XmlExportWriter.WriteString(order.Notes);
                        m_XmlExportWriter.WriteEndElement();

                        // taxnum
                        m_XmlExportWriter.WriteStartElement("taxnum");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();

                        // invdate
                        m_XmlExportWriter.WriteStartElement("invdate");
                        // The slash in a custom date format is the current culture's date
                        // separator, so the written text depends on the thread culture, as the
                        // two-decimal amounts further on do.
                        m_XmlExportWriter.WriteString(order.S2_Datetime.ToString("MM/dd/yyyy"));
                        m_XmlExportWriter.WriteEndElement();

                        // duedate
                        m_XmlExportWriter.WriteStartElement("duedate");
                        // The due date is the same date plus 30 days; for 01/15 it is 02/14,
                        // crossing month and year ends as needed.
                        m_XmlExportWriter.WriteString(order.S2_Datetime.AddDays(30).ToString("MM/dd/yyyy"));
                        m_XmlExportWriter.WriteEndElement();

                        // terms
                        m_XmlExportWriter.WriteStartElement("terms");
                        // These header values are fixed text and do not vary by order.
                        m_XmlExportWriter.WriteString("net 30");
                        m_XmlExportWriter.WriteEndElement();

                        // discpcnt
                        m_XmlExportWriter.WriteStartElement("discpcnt");
                        m_XmlExportWriter.WriteString("0");
                        m_XmlExportWriter.WriteFullEndElement();

                        // retamt
                        m_XmlExportWriter.WriteStartElement("retamt");
                        m_XmlExportWriter.WriteString("0");
                        m_XmlExportWriter.WriteEndElement();

                        // retpcnt
                        m_XmlExportWriter.WriteStartElement("retpcnt");
                        m_XmlExportWriter.WriteString("0");
                        m_XmlExportWriter.WriteFullEndElement();

                        // freightamt
                        m_XmlExportWriter.WriteStartElement("freightamt");
                        m_XmlExportWriter.WriteString("0");
                        m_XmlExportWriter.WriteFullEndElement();

                        // freighttype
                        m_XmlExportWriter.WriteStartElement("freighttype");
                        m_XmlExportWriter.WriteString("none");
                        m_XmlExportWriter.WriteEndElement();

                        // pricecode
                        m_XmlExportWriter.WriteStartElement("pricecode");
                        m_XmlExportWriter.WriteString("1");
                        m_XmlExportWriter.WriteFullEndElement();



                        // ponum
                        m_XmlExportWriter.WriteStartElement("ponum");
                        // The purchase order number is taken from the project's Address2 field.
                        m_XmlExportWriter.WriteString(order.Project.Address2);
                        m_XmlExportWriter.WriteFullEndElement();

                        // shipvia
                        m_XmlExportWriter.WriteStartElement("shipvia");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();

                        // shipdate
                        m_XmlExportWriter.WriteStartElement("shipdate");
                        m_XmlExportWriter.WriteString(order.S2_Datetime.ToString("MM/dd/yyyy"));
                        m_XmlExportWriter.WriteFullEndElement();

                        // blurb
                        m_XmlExportWriter.WriteStartElement("blurb");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();

                        // depositamt
                        m_XmlExportWriter.WriteStartElement("depositamt");
                        m_XmlExportWriter.WriteString("0");
                        m_XmlExportWriter.WriteFullEndElement();

                        // description
                        m_XmlExportWriter.WriteStartElement("description");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();

                        // source
                        m_XmlExportWriter.WriteStartElement("source");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();

                        // sourceid
                        m_XmlExportWriter.WriteStartElement("sourceid");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();



                        // <items>
                        m_XmlExportWriter.WriteStartElement("items");

                        // Each order line becomes one item; an order with no lines still gets an
                        // empty items element.
                        foreach (OrderLine orderline in order.Lines)
                        {
                            m_XmlExportWriter.WriteStartElement("item");

                            m_XmlExportWriter.WriteStartElement("description");
                            m_XmlExportWriter.WriteString(orderline.Product.Name);
                            m_XmlExportWriter.WriteEndElement();

                            m_XmlExportWriter.WriteStartElement("location");
                            m_XmlExportWriter.WriteString("CENTRAL");
                            m_XmlExportWriter.WriteEndElement();

                            m_XmlExportWriter.WriteStartElement("qty");
                            // Net is rounded to two decimals, so 3.456 becomes "3.46"; this branch
                            // keeps the sign as it is.
                            m_XmlExportWriter.WriteString(orderline.Net.ToString("0.00"));
                            m_XmlExportWriter.WriteEndElement();

                            m_XmlExportWriter.WriteStartElement("unitprice");
                            // The stored unit price is multiplied by 2000 before formatting, so
                            // 0.0125 becomes "25.00".
                            m_XmlExportWriter.WriteString((orderline.ProdUnitPrice * 2000).ToString("0.00"));
                            m_XmlExportWriter.WriteEndElement();

                            m_XmlExportWriter.WriteStartElement("unitcost");
                            m_XmlExportWriter.WriteString("0.00");
                            m_XmlExportWriter.WriteEndElement();

                            // Closes the item; the next closing call ends the items list.
                            m_XmlExportWriter.WriteFullEndElement();
                        }

                        m_XmlExportWriter.WriteFullEndElement();
                        // end of Items

                        // <jobdistributions>
                        m_XmlExportWriter.WriteStartElement("jobdistributions");

                        // <distribution>
                        m_XmlExportWriter.WriteStartElement("distribution");
                        // phasenum
                        m_XmlExportWriter.WriteStartElement("phasenum");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteEndElement();
                        //catnum
                        m_XmlExportWriter.WriteStartElement("catnum");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteEndElement();

                        // amt
                        m_XmlExportWriter.WriteStartElement("amt");
                        m_XmlExportWriter.WriteString("0.00");
                        m_XmlExportWriter.WriteEndElement();

                        // These three calls close the distribution, the jobdistributions element
                        // and the invoice, in that order.
                        m_XmlExportWriter.WriteFullEndElement();
                        m_XmlExportWriter.WriteFullEndElement();

                        m_XmlExportWriter.WriteFullEndElement();
                        // Counted once per order written, so the return value equals the number of
                        // orders in the collection.
                        iRecords++;
                    }
                    m_XmlExportWriter.WriteFullEndElement();
                    m_XmlExportWriter.WriteEndDocument();
                    // The file is closed before the database is touched, so the XML is complete on
                    // disk before the batch is registered and committed.
                    m_XmlExportWriter.Close();
                    // A re-export by exportedID keeps the orders' existing batch link and adds no
                    // new ExportedData row.
                    if (exportedID == 0)
                        this.RegisterExportTransactions(colOrders);
                    Engine.CommitTransaction();
                    return iRecords;
                }
                else
                {
                    // This branch writes type="freeform" on each invoice instead of the root, uses
                    // the client's AccountNo as the customer number, and adds salesacct,
                    // salesrepid and the item number, tax flag and sales account on each line.
                    m_XmlExportWriter.WriteStartElement("import");
                    foreach (Order order in colOrders)
                    {
                        //Write generic xml doc
                        m_XmlExportWriter.WriteStartElement("invoice");

                        m_XmlExportWriter.WriteAttributeString("type", "freeform");
                        // Main Parameters

                        // cusnum
                        m_XmlExportWriter.WriteStartElement("cusnum");
                        m_XmlExportWriter.WriteString(order.Client.AccountNo.ToString());
                        m_XmlExportWriter.WriteFullEndElement();

                        // invnum
                        m_XmlExportWriter.WriteStartElement("invnum");
                        m_XmlExportWriter.WriteString(order.DepRunningNo.ToString());
                        m_XmlExportWriter.WriteFullEndElement();

                        // deptnum
                        m_XmlExportWriter.WriteStartElement("deptnum");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();

                        // jobnum
                        m_XmlExportWriter.WriteStartElement("jobnum");
                        m_XmlExportWriter.WriteString(order.Project.Code);
                        m_XmlExportWriter.WriteFullEndElement();


                        m_XmlExportWriter.WriteStartElement("notes");
                        m_XmlExportWriter.WriteString(order.Notes);
                        m_XmlExportWriter.WriteEndElement();

                        // taxnum
                        m_XmlExportWriter.WriteStartElement("taxnum");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();

                        // invdate
                        m_XmlExportWriter.WriteStartElement("invdate");
                        m_XmlExportWriter.WriteString(order.S2_Datetime.ToString("MM/dd/yyyy"));
                        m_XmlExportWriter.WriteEndElement();

                        // duedate
                        m_XmlExportWriter.WriteStartElement("duedate");
                        m_XmlExportWriter.WriteString(order.S2_Datetime.AddDays(30).ToString("MM/dd/yyyy"));
                        m_XmlExportWriter.WriteEndElement();

                        // terms
                        m_XmlExportWriter.WriteStartElement("terms");
                        m_XmlExportWriter.WriteString("net 30");
                        m_XmlExportWriter.WriteEndElement();

                        // discpcnt
                        m_XmlExportWriter.WriteStartElement("discpcnt");
                        m_XmlExportWriter.WriteString("0");
                        m_XmlExportWriter.WriteFullEndElement();

                        // retamt
                        m_XmlExportWriter.WriteStartElement("retamt");
                        m_XmlExportWriter.WriteString("0");
                        m_XmlExportWriter.WriteEndElement();

                        // retpcnt
                        m_XmlExportWriter.WriteStartElement("retpcnt");
                        m_XmlExportWriter.WriteString("0");
                        m_XmlExportWriter.WriteFullEndElement();

                        // freightamt
                        m_XmlExportWriter.WriteStartElement("freightamt");
                        m_XmlExportWriter.WriteString("0");
                        m_XmlExportWriter.WriteFullEndElement();

                        // freighttype
                        m_XmlExportWriter.WriteStartElement("freighttype");
                        m_XmlExportWriter.WriteString("none");
                        m_XmlExportWriter.WriteEndElement();

                        // pricecode
                        m_XmlExportWriter.WriteStartElement("pricecode");
                        m_XmlExportWriter.WriteString("1");
                        m_XmlExportWriter.WriteFullEndElement();

                        // salesacct
                        m_XmlExportWriter.WriteStartElement("salesacct");
                        // The sales account is the fixed value 4100 at both invoice and line
                        // level.
                        m_XmlExportWriter.WriteString("4100");
                        m_XmlExportWriter.WriteEndElement();

                        // ponum
                        m_XmlExportWriter.WriteStartElement("ponum");
                        m_XmlExportWriter.WriteString(order.Project.Address2);
                        m_XmlExportWriter.WriteFullEndElement();

                        // shipvia
                        m_XmlExportWriter.WriteStartElement("shipvia");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();

                        // shipdate
                        m_XmlExportWriter.WriteStartElement("shipdate");
                        m_XmlExportWriter.WriteString(order.S2_Datetime.ToString("MM/dd/yyyy"));
                        m_XmlExportWriter.WriteFullEndElement();

                        // blurb
                        m_XmlExportWriter.WriteStartElement("blurb");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();

                        // depositamt
                        m_XmlExportWriter.WriteStartElement("depositamt");
                        m_XmlExportWriter.WriteString("0");
                        m_XmlExportWriter.WriteFullEndElement();

                        // description
                        m_XmlExportWriter.WriteStartElement("description");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();

                        // source
                        m_XmlExportWriter.WriteStartElement("source");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();

                        // sourceid
                        m_XmlExportWriter.WriteStartElement("sourceid");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteFullEndElement();

                        // salesrepid
                        m_XmlExportWriter.WriteStartElement("salesrepid");
                        // The sales rep id is the numeric ID of the order's user.
                        m_XmlExportWriter.WriteString(order.User.ID.ToString());
                        m_XmlExportWriter.WriteFullEndElement();



                        // <items>
                        m_XmlExportWriter.WriteStartElement("items");

                        foreach (OrderLine orderline in order.Lines)
                        {
                            m_XmlExportWriter.WriteStartElement("item");

                            m_XmlExportWriter.WriteStartElement("itemnum");
                            // The item number comes from the product's AccountNo.
                            m_XmlExportWriter.WriteString(orderline.Product.AccountNo);
                            m_XmlExportWriter.WriteEndElement();

                            m_XmlExportWriter.WriteStartElement("description");
                            m_XmlExportWriter.WriteString(orderline.Product.Name);
                            m_XmlExportWriter.WriteEndElement();

                            m_XmlExportWriter.WriteStartElement("location");
                            m_XmlExportWriter.WriteString("CENTRAL");
                            m_XmlExportWriter.WriteEndElement();

                            m_XmlExportWriter.WriteStartElement("qty");
                            // The quantity is negated here, so Net 3.456 becomes "-3.46" and Net
                            // -2 becomes "2.00".
                            m_XmlExportWriter.WriteString((-1 * orderline.Net).ToString("0.00"));
                            m_XmlExportWriter.WriteEndElement();

                            m_XmlExportWriter.WriteStartElement("unitprice");
                            m_XmlExportWriter.WriteString((orderline.ProdUnitPrice*2000).ToString("0.00"));
                            m_XmlExportWriter.WriteEndElement();

                            m_XmlExportWriter.WriteStartElement("unitcost");
                            m_XmlExportWriter.WriteString("0.00");
                            m_XmlExportWriter.WriteEndElement();

                            m_XmlExportWriter.WriteStartElement("taxable");
                            m_XmlExportWriter.WriteString("true");
                            m_XmlExportWriter.WriteEndElement();

                            m_XmlExportWriter.WriteStartElement("salesacct");
                            m_XmlExportWriter.WriteString("4100");
                            m_XmlExportWriter.WriteEndElement();

                            m_XmlExportWriter.WriteFullEndElement();
                        }

                        m_XmlExportWriter.WriteFullEndElement();
                        // end of Items

                        // <jobdistributions>
                        m_XmlExportWriter.WriteStartElement("jobdistributions");

                        // <distribution>
                        m_XmlExportWriter.WriteStartElement("distribution");
                        // phasenum
                        m_XmlExportWriter.WriteStartElement("phasenum");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteEndElement();
                        //catnum
                        m_XmlExportWriter.WriteStartElement("catnum");
                        m_XmlExportWriter.WriteString(string.Empty);
                        m_XmlExportWriter.WriteEndElement();

                        // amt
                        m_XmlExportWriter.WriteStartElement("amt");
                        m_XmlExportWriter.WriteString("0.00");
                        m_XmlExportWriter.WriteEndElement();

                        m_XmlExportWriter.WriteFullEndElement();
                        m_XmlExportWriter.WriteFullEndElement();

                        m_XmlExportWriter.WriteFullEndElement();
                        iRecords++;
                    }
                    m_XmlExportWriter.WriteFullEndElement();
                    m_XmlExportWriter.WriteEndDocument();
                    m_XmlExportWriter.Close();
                    if (exportedID == 0)
                        this.RegisterExportTransactions(colOrders);
                    Engine.CommitTransaction();
                    return iRecords;
                }

			}
			catch (Exception ex)
			{
				// Any failure after the query rolls back the database work and passes the
				// exception on to the caller; a file already written stays on disk.
				Engine.RollbackTransaction();
				throw ex;
			}
        }
        #endregion

        /// <summary>
        /// Turns a comma list into digits-only ids: each part is trimmed of spaces and single
        /// quotes and kept only if it parses as a long. For "5, '7', abc,,9" the result is "5,7,9";
        /// null or a list with no valid part gives an empty string.
        /// </summary>
        private static string SafeIdList(string ids)
        {
            List<string> safeIds = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    long value;
                    // Trimming spaces, then quotes, then spaces again handles values like " ' 12 '
                    // "; writing the parsed value back normalizes "007" to "7" and keeps a leading
                    // minus sign.
                    if (long.TryParse(part.Trim().Trim('\'').Trim(), out value))
                        safeIds.Add(value.ToString());
                }
            }
            return string.Join(",", safeIds);
        }

        /// <summary>
        /// Reverses an export batch: the ExportedData row gets the server time as UndoneAt and
        /// every order linked to it loses its ExportedID, so those orders can be exported again as
        /// a new batch.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();
                // Both updates run in one transaction, so a batch is never marked undone while its
                // orders stay linked, or the other way round.
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID);
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID);
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Must run inside the export's open transaction and after the fields are set: it inserts
        /// one ExportedData row of type ComputerEase, reads back the new identity, stamps it on
        /// every order and saves them.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // The date values are written in ISO form, so the server reads them whatever the culture.
            string insertedID =
                     Engine.ExtecuteSQLReturnResult(
                         "INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" +
                         m_departmentID + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId + ",'" + m_FileName + "','ComputerEase') SELECT SCOPE_IDENTITY()");
            // The identity comes back as text and is converted to an int; the same value is given
            // to every order in the batch.
            foreach (Order _order in colOrders)
                _order.ExportedID = Convert.ToInt32(insertedID);

            // Saves the changed ExportedID of all orders in one collection write, within the same
            // transaction as the insert.
            colOrders.WriteCollection();
        }
    }
}
