/*
 * Builds a tab-separated IIF text file from weighing orders for import into an accounting program,
 * and records the export in the database. ExportTransactionsWithIDs is the entry point. It loads
 * the orders, opens m_ExportWriter, starts a database transaction and writes item lists. Then, for
 * each client or supplier and project, it calls ExportTransactions, which writes column header
 * rows, one TRNS row from a WriteStart* method, SPL rows for order lines, an optional sales tax
 * SPL and an ENDTRNS row. Fields carry state between calls: totTaxAmount from header to tax line,
 * terms and dueDate from GetTermsOfPayment, contactMiddleName from GetClientContactFirstName, and
 * the invoice counters across headers. Many columns depend on hard-coded department or company
 * names, and the recycling business type puts the order's supplier in place of its client.
 * UndoExportTransactions reverses the database side of an export.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Export-only subclass of RemoteOrder: the import overrides do nothing. While
    /// ExportTransactionsWithIDs runs, an instance builds up clients, projects, tax and
    /// invoice-numbering state in fields, and every private Export* and Write* helper writes
    /// through m_ExportWriter. The helpers can therefore only be called during that method, after
    /// the writer is opened and before it is closed.
    /// </summary>
    public class RemoteOrderQuickBooks : RemoteOrder
    {
        /// <summary>
        /// Names, not IDs, of the clients (or suppliers, for recycling) whose project-less orders
        /// were already written in the first pass. It holds plain strings, so two owners with the
        /// same name count as one.
        /// </summary>
        private ArrayList clientsWOproject = new ArrayList();
        /// <summary>
        /// Distinct owners of the exported orders, keyed by client ID. These are customers normally
        /// and suppliers when the department's business type is recycling. In the second pass each
        /// one is paired with every project in projects.
        /// </summary>
        private Dictionary<int, Client> clients = new Dictionary<int, Client>();
        /// <summary>
        /// Distinct projects of the exported orders, keyed by project ID. The first pass fills it,
        /// and the second pass walks it to find projects not yet written.
        /// </summary>
        private Dictionary<int, Project> projects = new Dictionary<int, Project>();
        /// <summary>
        /// Rounded sales tax of the transaction being written. A WriteStart* method sets it while
        /// it sums the lines, and WriteTransactionTaxLine reads it once the lines are out. So the
        /// TRNS header must always be written before the tax line of the same block.
        /// </summary>
        private decimal totTaxAmount = 0M;
        /// <summary>
        /// Loaded from the disableQBCharLimits app setting at the start of each export. When true,
        /// the 41-character name check at the end of ExportTransactionsWithIDs is skipped entirely.
        /// </summary>
        private bool disableQBCharLimits;
        /// <summary>
        /// True only when the UseDocumentLevelRounding setting is exactly "1". It makes the header
        /// totals use each line's DocumentRoundedTotalVAT instead of LineRoundedTotalVAT.
        /// </summary>
        private bool DocumentLevelRounding;
        /// <summary>
        /// Clients whose names go over the length limit. A fresh list is made per export, and any
        /// entry stops the export before the orders are registered.
        /// </summary>
        private List<Client> clientsNameOverLimit;

        /// <summary>
        /// Output file writer. ExportTransactionsWithIDs opens it and closes it on both the success
        /// path and the name-limit path.
        /// </summary>
        private TextWriter m_ExportWriter = null;
        /// <summary>
        /// Side output of GetClientContactFirstName, read directly after that call when the MIDINIT
        /// column is written.
        /// </summary>
        private string contactMiddleName = String.Empty;
        /// <summary>
        /// Outputs of GetTermsOfPayment. Callers read them right after the call, because the next
        /// call overwrites them.
        /// </summary>
        private DateTime dueDate = DateTime.MinValue;
        private string terms = String.Empty;
        /// <summary>
        /// Count of invoice numbers handed out. While it is zero, the next auto-numbered header
        /// resets m_lastInvoiceNbr to the starting number.
        /// </summary>
        private int m_Counter = 0;
        /// <summary>
        /// First invoice number entered in FirstInvoiceNumberForm when auto numbering is on. It is
        /// also stored in the ExportedData row.
        /// </summary>
        private int m_startingInvoiceNbr = 0;
        /// <summary>
        /// Next invoice number to assign. After the last header it is one past the last number
        /// used, so the entry method subtracts one before registering it.
        /// </summary>
        private int m_lastInvoiceNbr = 0;

        //export variables
        private DateTime m_FromDate = DateTime.MinValue;
        /// <summary>
        /// Export period, stored with the ExportedData row by RegisterExportTransactions. It plays
        /// no part in choosing which orders are exported.
        /// </summary>
        private DateTime m_ToDate = DateTime.MinValue;
        /// <summary>
        /// Timestamped file name set per export and stored in the ExportedData row.
        /// </summary>
        private string m_FileName = "";
        private int m_UserId = 0;
        /// <summary>
        /// Department whose ID is written as ToID in the ExportedData row.
        /// </summary>
        private int m_departmentID = 0;       

        /// <summary>
        /// Passes the department and import flag to RemoteOrder. All export state is set later, in
        /// ExportTransactionsWithIDs.
        /// </summary>
        public RemoteOrderQuickBooks(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }

        /// <summary>
        /// Reads the CustomFields rows whose RefNo equals x for the current department and returns
        /// the Name column of the first row read. Returns an empty string when no row matches.
        /// </summary>
        public string CustomFieldsReturns(int x)
        {
            GenericCollection CustomFieldNames = new GenericCollection("CustomFields");
            // The criteria are built only from integer values, so the text holds digits and the
            // fixed column names.
            CustomFieldNames.Criteria = "RefNo = " + x.ToString() + " AND DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString();
            CustomFieldNames.ReadCollection();
            if (CustomFieldNames.Count == 0)
                return String.Empty;
            return CustomFieldNames.TableValue.Rows[0]["Name"].ToString();
        }

        /// <summary>
        /// The import side is not used here. Reading, field building, output processing and
        /// disposal are empty bodies.
        /// </summary>
        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // Returns null for every input, so this class never yields an external order.
            return null;
        }

        protected override void ProcessOutput()
        {
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Writes one IIF file either for an earlier export batch (exportedID greater than 0) or
        /// for a comma-separated list of order IDs. It returns the line count summed from every
        /// ExportTransactions call. It returns 0 without committing when no orders match, when the
        /// invoice-number dialog is not continued, or when a client name is over the limit. Any
        /// exception rolls back the database transaction and is rethrown. dateFrom and dateTo are
        /// only stored in the ExportedData row.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                // All settings are read once per export at the start, so every helper in this run
                // sees the same rounding mode and limit choice.
                disableQBCharLimits = Convert.ToBoolean(DBAccess.GetAppSetting("disableQBCharLimits", false, null, department, null).Value);
                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";
                clientsNameOverLimit = new List<Client>();

                // blVendorPO turns customer records into vendor records and invoices into purchase
                // orders. The header and line writers read the statement-charge setting again on
                // their own.
                bool blVendorPO = Convert.ToBoolean(DBAccess.GetAppSetting("QuickbooksVendorPO", false, null, department, null).Value);
                bool blStatementCharge = Convert.ToBoolean(DBAccess.GetAppSetting("QuickbooksStatementCharge", false, null, department, null).Value);

                GenericCollection colOrders = new GenericCollection("Orders");
                // An existing batch is re-read through its ExportedID, skipping deleted orders.
                // Otherwise the ID list passes through SanitizeIdList, so only integers reach the
                // criteria. For example, "5, 7,abc" becomes Id in (5,7).
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID : ("Id in (" + SanitizeIdList(OrderIDs) + ")");
                colOrders.ReadCollection();

                // Nothing is written and no file is created when the selection is empty.
                if (colOrders.Count == 0)
                    return 0;

                // With auto numbering on, the user is asked for the first invoice number before
                // any file exists. The entered number is stored even when the user does not
                // continue, but the method then returns 0 at once.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
                {
                    var fInvNumberDlg = new FirstInvoiceNumberForm();
                    DialogResult dlgRes = fInvNumberDlg.ShowDialog();
                    m_startingInvoiceNbr = fInvNumberDlg.FirstInvoiceNumber;
                    if (!fInvNumberDlg.Continue)
                        return 0;
                }

                //add other fields used for export
                m_FromDate = dateFrom; 
                m_ToDate = dateTo; 
                m_UserId = userID; 
                m_departmentID = department.ID; 
                // The name holds the local time down to the second. For example, a run at 14:05:09
                // gives a name ending in _140509.IIF, written in the working folder with the
                // Windows-1252 code page.
                m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
                //end fields

                m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));
                // The transaction starts only after the file is created. Every exit path after
                // this point either commits or rolls back.
                Engine.BeginTransaction();

                // Departments and companies in this hard-coded name list get no item list at all.
                // For the rest, recycling departments export items as inventory, with asset and
                // COGS accounts, and other departments export plain items.
                if (BOLibrary.CurrentDepartment.ToString() != "Northgate Quarry" && BOLibrary.CurrentDepartment.ToString() != "QRX@512" && BOLibrary.CurrentDepartment.ToString() != "Trade Office Reclaim Partners" && BOLibrary.CurrentCompany.ToString() != "TVK Aggregates, Inc." && BOLibrary.CurrentCompany.ToString() != "OLMA" && BOLibrary.CurrentDepartment.ToString() != "QField" && BOLibrary.CurrentDepartment.ToString() != "DRT Builders & Supply Co" && !BOLibrary.CurrentDepartment.Name.Contains("GHT Alloys"))
                {
                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.RECYCLING)
                        ExportProductsAsInventory(colOrders);
                    else
                        ExportProducts(colOrders);
                }

                // Running total of detail lines over all blocks, returned to the caller.
                int Counter = 0;
                // IDs of projects already written in the first pass, so the second pass skips
                // them.
                List<int> exportedProjects = new List<int>();

                // First pass: collect owners and projects from every order. Each owner name that
                // has an order with no project name gets its block written right away.
                foreach (Order order in colOrders)
                {
                    // The owner is the order's client, or its supplier when the department is a
                    // recycling business.
                    if (BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.RECYCLING)
                    {
                        if (!clients.ContainsKey(order.Client.ID))
                            clients.Add(order.Client.ID, order.Client);
                    }
                    else
                    {
                        if (!clients.ContainsKey(order.Supplier.ID))
                            clients.Add(order.Supplier.ID, order.Supplier);
                    }

                    if (!projects.ContainsKey(order.Project.ID))
                        projects.Add(order.Project.ID, order.Project);

                    if (BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.RECYCLING)
                    {

                        // Only the first project-less order of a client name triggers output. The
                        // ExportTransactions call then writes every order in the whole batch for
                        // that client and this order's project, not just this one order.
                        if (order.ProjectName == String.Empty && !(clientsWOproject.Contains(order.ClientName)))
                        {
                            clientsWOproject.Add(order.ClientName);

                            // Departments in this name list write no customer record here, only
                            // the transactions.
                            if (BOLibrary.CurrentDepartment.ToString() != "BROOKVALE DEBRIS YARD" && BOLibrary.CurrentDepartment.ToString() != "QField" && BOLibrary.CurrentDepartment.ToString() != "DRT Builders & Supply Co")
                            {
                                // Outside a second name list, a customer or vendor record is
                                // written depending on the vendor-PO setting. Inside that list,
                                // ExportCustomers runs only for clients flagged Exportable.
                                if (BOLibrary.CurrentDepartment.ToString() != "Northgate Quarry" && BOLibrary.CurrentDepartment.ToString() != "QRX@512" && BOLibrary.CurrentCompany.ToString() != "OLMA")
                                {
                                    if (!blVendorPO)
                                        ExportClients(order.Client);
                                    else
                                        ExportVendors(order.Client);
                                }
                                else if (order.Client.Exportable)
                                    ExportCustomers(order.Client);
                            }

                            // The project added here is this order's project, so its ID is kept
                            // out of the second pass.
                            Counter += ExportTransactions(colOrders, order.Client, order.Project, department);
                            exportedProjects.Add(order.Project.ID);
                        }
                    }
                    else
                    {
                        // Recycling variant of the step above. It is keyed on the supplier name
                        // and has no department exceptions for the supplier record.
                        if (order.ProjectName == String.Empty && !(clientsWOproject.Contains(order.SupplierName)))
                        {
                            clientsWOproject.Add(order.SupplierName);

                            if (!blVendorPO)
                                ExportClients(order.Supplier);
                            else
                                ExportVendors(order.Supplier);

                            Counter += ExportTransactions(colOrders, order.Supplier, order.Project, department);
                            exportedProjects.Add(order.Project.ID);
                        }
                    }
                }
                //ExportProjects

                foreach (Client client in clients.Values)
                {
                    // Second pass: every owner is crossed with every collected project. A pair is
                    // written only when the project belongs to that owner (its Client, or its
                    // Supplier for recycling) and the project was not written in the first pass.
                    // Each match writes a fresh customer or vendor record ahead of its transaction
                    // block, so one owner with three projects gets three records.
                    foreach (Project project in projects.Values)
                    {
                        if (BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.RECYCLING)
                        {
                            // Inside ExportTransactions orders are matched on project name and ID.
                            // A project that has no orders for this client still produces header
                            // lines and an end line. Projects the earlier loop wrote are skipped.
                            if (project.Client.ID == client.ID && !exportedProjects.Contains(project.ID))
                            {
                                // The same department and company name lists as in the first pass
                                // decide whether, and through which method, the customer record is
                                // written.
                                if (BOLibrary.CurrentDepartment.ToString() != "QField" && BOLibrary.CurrentDepartment.ToString() != "DRT Builders & Supply Co")
                                {
                                    if (BOLibrary.CurrentDepartment.ToString() != "Northgate Quarry" && BOLibrary.CurrentDepartment.ToString() != "QRX@512" && BOLibrary.CurrentCompany.ToString() != "OLMA")
                                    {
                                        if (!blVendorPO)
                                            ExportClients(client);
                                        else
                                            ExportVendors(client);
                                    }
                                    else if (client.Exportable)
                                        ExportCustomers(client);
                                }

                                Counter += ExportTransactions(colOrders, client, project, department);
                            }
                        }
                        else
                        {
                            // For recycling, ownership is decided by the project's supplier, and a
                            // client or vendor record is always written before the block.
                            if (project.Supplier.ID == client.ID && !exportedProjects.Contains(project.ID))
                            {
                                if (!blVendorPO)
                                    ExportClients(client);
                                else
                                    ExportVendors(client);

                                Counter += ExportTransactions(colOrders, client, project, department);
                            }
                        }
                    }

                    //Add overcharging clients to list for later warning
                    if (!disableQBCharLimits)
                    {
                        // The check runs after the client's blocks are already in the file, but a
                        // hit still abandons the whole export. Both parts count. For example,
                        // first, middle and last names of 20, 5 and 17 characters sum to 42 and
                        // flag the client even when Name itself is short.
                        if (client.Name.Length > 41 || (client.FirstName.Length + client.MiddleName.Length + client.LastName.Length > 41))
                        {
                            clientsNameOverLimit.Add(client);
                        }
                    }
                }

                if (clientsNameOverLimit.Count > 0)
                {
                    // Each flagged client is listed by Name, or by first, middle and last name
                    // joined with spaces when Name is empty.
                    string messageString = ("The following clients are over the character limit for QuickBooks import:" + "\n");
                    foreach (Client overLimitClient in clientsNameOverLimit)
                    {
                        if (overLimitClient.Name == "")
                            messageString = messageString + overLimitClient.FirstName + " " + overLimitClient.MiddleName + " " + overLimitClient.LastName + "\n";
                        else
                            messageString = messageString + overLimitClient.Name + "\n";
                    }
                    messageString = messageString + "Lower the lenght of the names to less than 41 characters, or disable the setting for QuickBooks character warnings in parameters";
                    MessageBox.Show(messageString);
                    // The writer is closed and the file is not deleted here. Only the database
                    // work is rolled back, so no ExportedData row is created and no order is
                    // stamped.
                    m_ExportWriter.Close();
                    Engine.RollbackTransaction();
                    return 0;
                }

                // The setting is read again at this point. With auto numbering, the counter stands
                // one past the last number used, so it is decreased first. For example, a start of
                // 100 and three headers give T100, T101 and T102, and the row stores 100 and 102.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
                {
                    m_lastInvoiceNbr = m_lastInvoiceNbr - 1;
                    // Only a new export (exportedID 0) creates an ExportedData row and stamps the
                    // orders. Re-exporting an existing batch only writes a new file.
                    if(exportedID == 0)
                        RegisterExportTransactions(colOrders, m_startingInvoiceNbr, m_lastInvoiceNbr);

                }
                else {
                    if(exportedID == 0)
                        RegisterExportTransactions(colOrders);

                }

                // The file is flushed and closed before the commit, so a commit only follows a
                // file that was fully written.
                m_ExportWriter.Flush();
                m_ExportWriter.Close();

                Engine.CommitTransaction();

                return Counter;
            }
            catch (System.Exception ex)
            {
                // Any failure rolls the database back, including file errors after the transaction
                // began, and the exception goes to the caller.
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as Int32 after trimming, then rejoins
        /// them in their original order. Duplicates stay, and null or empty input gives an empty
        /// string. Each kept value is printed again from the parsed integer, so " 3,x, 04 " gives
        /// "3,4".
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            List<string> validIds = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string part in ids.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id))
                        validIds.Add(id.ToString());
                }
            }
            return string.Join(",", validIds.ToArray());
        }

        /// <summary>
        /// Undoes an export in the database. The ExportedData row gets UndoneAt set to the server's
        /// current time, and every order that points to it has ExportedID cleared, both in one
        /// transaction. The written file is left alone. Orders cleared this way can be exported
        /// again through the ID-list path.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();
                // The ID is an integer, so the SQL text holds only digits after the fixed
                // statement.
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID);
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID);
                Engine.CommitTransaction();
            }
            catch (System.Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Writes the !INVITEM column header, then one INVITEM row for each distinct product used
        /// by any line of the batch, then a fixed Sales Tax item row. Each row fills fewer columns
        /// than the header names, and the remaining columns stay empty.
        /// </summary>
        private void ExportProducts(GenericCollection colOrders)
        {
            m_ExportWriter.WriteLine("!INVITEM" + "\t" +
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
                                    "");
            // Keyed by product ID, so a product that appears on many lines or orders is written
            // once.
            Dictionary<int, Product> products = new Dictionary<int, Product>();

            foreach (Order order in colOrders)
            {
                foreach (OrderLine orderLine in order.Lines)
                {
                    if (!products.ContainsKey(orderLine.Product.ID))
                        products.Add(orderLine.Product.ID, orderLine.Product);
                }
            }

            foreach (Product product in products.Values)
            {
                string TransactionSection = "INVITEM" + "\t";
                // Double quotes in names become two single quotes, so no double quote reaches the
                // file. For example, 12" Pipe is written as 12'' Pipe.
                TransactionSection += product.Name.Replace("\"", "''") + "\t";
                TransactionSection += product.RefNo + "\t";
                TransactionSection += string.Empty + "\t"; //TIMESTAMP
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
                // Every plain item here points to the same fixed income account name. The
                // inventory variant uses each product's own accounts instead.
                TransactionSection += "Income Account" + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
                // The price is written with two decimals. TAXABLE is Y for any product with a VAT
                // percent above zero.
                TransactionSection += product.UnitPrice.ToString("0.00") + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += (product.VATPercent > 0M ? "Y" : "N") + "\t";
                TransactionSection += string.Empty + "\t";
                m_ExportWriter.WriteLine(TransactionSection);
            }

            // The rate comes from the MVAFactor setting, which defaults to "7" and is parsed with
            // the invariant culture, so a dot is the decimal separator. A value of 7 is written as
            // 7.00%.
            decimal MVATValue = decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture);

            // A single tax item is added after the products, typed COMPTAX and posted to Sales Tax
            // Payable, for the tax lines to refer to.
            string TransactionSectionTax = "INVITEM" + "\t";
            TransactionSectionTax += "Sales Tax" + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += "COMPTAX" + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += "Sales Tax Payable" + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += MVATValue.ToString("0.00") + "%" + "\t";
            TransactionSectionTax += "0" + "\t";
            TransactionSectionTax += "N" + "\t";
            TransactionSectionTax += string.Empty + "\t";

            m_ExportWriter.WriteLine(TransactionSectionTax);
        }

        /// <summary>
        /// Inventory variant of ExportProducts, used for recycling departments. It writes the
        /// INVENTORY item type, the product remarks as purchase description and the cost price. The
        /// income, asset and COGS accounts come from the product, with fixed fallback names when a
        /// field is empty. Its header has a single QNTY column, so later columns sit one place
        /// earlier than in the plain header.
        /// </summary>
        private void ExportProductsAsInventory(GenericCollection colOrders)
        {
            m_ExportWriter.WriteLine("!INVITEM" + "\t" +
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
                                    "");
            Dictionary<int, Product> products = new Dictionary<int, Product>();

            foreach (Order order in colOrders)
            {
                foreach (OrderLine orderLine in order.Lines)
                {
                    if (!products.ContainsKey(orderLine.Product.ID))
                        products.Add(orderLine.Product.ID, orderLine.Product);
                }
            }

            foreach (Product product in products.Values)
            {
                string TransactionSection = "INVITEM" + "\t";
                TransactionSection += product.Name.Replace("\"", "''") + "\t";
                TransactionSection += product.RefNo + "\t";
                TransactionSection += string.Empty + "\t"; //TIMESTAMP
                TransactionSection += "INVENTORY" + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += product.Remarks + "\t";

                // Each account column falls back to a fixed generic name when the product's own
                // field is an empty string.
                if (product.QBIncomeAccount != string.Empty)
                    TransactionSection += product.QBIncomeAccount + "\t";
                else
                    TransactionSection += "Income Account" + "\t";

                if (product.QBAssetAccount != string.Empty)
                    TransactionSection += product.QBAssetAccount + "\t";
                else
                    TransactionSection += "Asset Account" + "\t";

                if (product.QBCOGSAccount != string.Empty)
                    TransactionSection += product.QBCOGSAccount + "\t";
                else
                    TransactionSection += "COGS Account" + "\t";

                TransactionSection += string.Empty + "\t";
                TransactionSection += product.UnitPrice.ToString("0.00") + "\t";
                TransactionSection += product.CostPrice.ToString("0.00") + "\t";
                TransactionSection += (product.VATPercent > 0M ? "Y" : "N") + "\t";
                TransactionSection += string.Empty + "\t";

                m_ExportWriter.WriteLine(TransactionSection);
            }

            decimal MVATValue = decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture);

            string TransactionSectionTax = "INVITEM" + "\t";
            TransactionSectionTax += "Sales Tax" + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += "COMPTAX" + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += "Sales Tax Payable" + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += string.Empty + "\t";
            TransactionSectionTax += MVATValue.ToString("0.00") + "%" + "\t";
            TransactionSectionTax += "0" + "\t";
            TransactionSectionTax += "N" + "\t";
            TransactionSectionTax += string.Empty + "\t";

            m_ExportWriter.WriteLine(TransactionSectionTax);
        }

        /// <summary>
        /// Writes a !CUST column header followed by one CUST row for the client. The header is
        /// repeated on every call, so each customer in the file carries its own header row. The
        /// city line is built as PostOffice, comma, State, space, Code, for example "Townville, ST
        /// 12345".
        /// </summary>
        private void ExportClients(Client client)
        {
            m_ExportWriter.WriteLine("!CUST" + "\t" +
                                    "NAME" + "\t" +
                                    "REFNUM" + "\t" +
                                    "TIMESTAMP" + "\t" +
                                    "BADDR1" + "\t" +
                                    "BADDR2" + "\t" +
                                    "BADDR3" + "\t" +
                                    "BADDR4" + "\t" +
                                    "BADDR5" + "\t" +
                                    "PHONE1" + "\t" +
                                    "PHONE2" + "\t" +
                                    "FAXNUM" + "\t" +
                                    "EMAIL" + "\t" +
                                    "NOTE" + "\t" +
                                    "TERMS" + "\t" +
                                    "SALESTAXCODE" + "\t" +
                                    "TAXITEM" + "\t" +
                                    "COMPANYNAME" + "\t" +
                                    "FIRSTNAME" + "\t" +
                                    "MIDINIT" + "\t" +
                                    "LASTNAME");

            string TransactionSection = "CUST" + "\t";
            TransactionSection += client.Name + "\t";
            TransactionSection += client.RefNo + "\t";
            TransactionSection += string.Empty + "\t"; //TIMESTAMP
            TransactionSection += client.Name + "\t";
            TransactionSection += client.Address1 + "\t";
            TransactionSection += client.PostCode.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += client.Tel1 + "\t";
            TransactionSection += client.Tel2 + "\t";
            TransactionSection += client.Fax1 + "\t";
            TransactionSection += client.Email + "\t";
            TransactionSection += client.Remarks + "\t";

            // GetTermsOfPayment fills the terms field from the client's day count and group. Only
            // terms is read here.
            GetTermsOfPayment(client, DateTime.Now);
            TransactionSection += terms + "\t";

            // Tax-exempt clients get tax code Non and tax item Out of State. All others get Tax
            // and Sales Tax.
            TransactionSection += (client.TaxExempt ? "Non" : "Tax") + "\t";
            TransactionSection += (client.TaxExempt ? "Out of State" : "Sales Tax") + "\t";
            TransactionSection += (client.Name) + "\t";

            // The first name must be taken before contactMiddleName is read, because
            // GetClientContactFirstName sets it. All three name parts come from the client's first
            // contact.
            TransactionSection += GetClientContactFirstName(client.Contacts) + "\t";
            TransactionSection += contactMiddleName + "\t";
            TransactionSection += GetClientContactLastName(client.Contacts) + "\t";

            m_ExportWriter.WriteLine(TransactionSection);
        }

        /// <summary>
        /// Customer record variant used by some named departments and companies. For two
        /// departments, NAME gets a colon-joined prefix when the client group RefNo is 2 or 3. The
        /// TAXITEM column holds the codes 86 or 1 in place of item names.
        /// </summary>
        private void ExportCustomers(Client client)
        {
            m_ExportWriter.WriteLine("!CUST" + "\t" +
                                   "NAME" + "\t" +
                                   "REFNUM" + "\t" +
                                   "TIMESTAMP" + "\t" +
                                   "BADDR1" + "\t" +
                                   "BADDR2" + "\t" +
                                   "BADDR3" + "\t" +
                                   "BADDR4" + "\t" +
                                   "BADDR5" + "\t" +
                                   "PHONE1" + "\t" +
                                   "PHONE2" + "\t" +
                                   "FAXNUM" + "\t" +
                                   "EMAIL" + "\t" +
                                   "NOTE" + "\t" +
                                   "TERMS" + "\t" +
                                   "SALESTAXCODE" + "\t" +
                                   "TAXITEM" + "\t" +
                                   "COMPANYNAME" + "\t" +
                                   "FIRSTNAME" + "\t" +
                                   "MIDINIT" + "\t" +
                                   "LASTNAME");

            string TransactionSection = "CUST" + "\t";
            if (BOLibrary.CurrentDepartment.ToString() == "Northgate Quarry" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
            {
                if (client.ClientGroup.RefNo == 2)
                    TransactionSection += "Cash Sales Taxable:" + client.Name + "\t";
                else if (client.ClientGroup.RefNo == 3)
                    TransactionSection += "Cash Sales Non Taxable:" + client.Name + "\t";
                else
                    TransactionSection += client.Name + "\t";
            }
            else
                TransactionSection += client.Name + "\t";
            TransactionSection += client.RefNo + "\t";
            TransactionSection += string.Empty + "\t"; //TIMESTAMP
            TransactionSection += client.Name + "\t";
            TransactionSection += client.Address1 + "\t";
            TransactionSection += client.PostCode.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += client.Tel1 + "\t";
            TransactionSection += client.Tel2 + "\t";
            TransactionSection += client.Fax1 + "\t";
            TransactionSection += client.Email + "\t";
            TransactionSection += client.Remarks + "\t";

            GetTermsOfPayment(client, DateTime.Now);
            TransactionSection += terms + "\t";

            TransactionSection += (client.TaxExempt ? "Non" : "Tax") + "\t";
            TransactionSection += (client.TaxExempt ? "86" : "1") + "\t";
            TransactionSection += (client.Name) + "\t";

            TransactionSection += GetClientContactFirstName(client.Contacts) + "\t";
            TransactionSection += contactMiddleName + "\t";
            TransactionSection += GetClientContactLastName(client.Contacts) + "\t";

            m_ExportWriter.WriteLine(TransactionSection);
        }

        /// <summary>
        /// Writes a !VEND header and one VEND row for the client. Most columns after the remarks
        /// are left empty. For departments whose name contains a certain text, the address block
        /// starts with the client name, so the street and city lines each move down one place.
        /// </summary>
        private void ExportVendors(Client client)
        {
            m_ExportWriter.WriteLine("!VEND" + "\t" +
                                    "NAME" + "\t" +
                                    "REFNUM" + "\t" +
                                    "TIMESTAMP" + "\t" +
                                    "PRINTAS" + "\t" +
                                    "ADDR1" + "\t" +
                                    "ADDR2" + "\t" +
                                    "ADDR3" + "\t" +
                                    "ADDR4" + "\t" +
                                    "ADDR5" + "\t" +
                                    "VTYPE" + "\t" +
                                    "CONT1" + "\t" +
                                    "CONT2" + "\t" +
                                    "PHONE1" + "\t" +
                                    "PHONE2" + "\t" +
                                    "FAXNUM" + "\t" +
                                    "EMAIL" + "\t" +
                                    "NOTE" + "\t" +
                                    "TAXID" + "\t" +
                                    "LIMIT" + "\t" +
                                    "TERMS" + "\t" +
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
                                    "1099" + "\t" +
                                    "HIDDEN" + "\t" +
                                    "DELCOUNT");

            string TransactionSection = "VEND" + "\t";
            TransactionSection += client.Name + "\t";
            TransactionSection += client.RefNo + "\t";
            TransactionSection += string.Empty + "\t"; //TIMESTAMP
            TransactionSection += client.Name + "\t";
            if (BOLibrary.CurrentDepartment.Name.Contains("GHT Alloy"))
            {
                TransactionSection += client.Name + "\t";
                TransactionSection += client.Address1 + "\t";
                TransactionSection += client.PostCode.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            }
            else
            {
                TransactionSection += client.Address1 + "\t";
                TransactionSection += client.PostCode.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
                TransactionSection += string.Empty + "\t";
            }
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += client.Tel1 + "\t";
            TransactionSection += client.Tel2 + "\t";
            TransactionSection += client.Fax1 + "\t";
            TransactionSection += client.Email + "\t";
            TransactionSection += client.Remarks + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";

            m_ExportWriter.WriteLine(TransactionSection);
        }

        private string GetState(string zip)
        {
            return "";
        }

        /// <summary>
        /// Writes one transaction block for one owner and one project. It writes the column headers
        /// for the block type, then scans the whole batch: the first matching order gives the TRNS
        /// row, and every matching order gives SPL rows for its lines. A tax SPL follows for sales
        /// invoices, then ENDTRNS. The block ends with ENDTRNS even when no order matches, leaving
        /// headers with no TRNS. The return value counts lines, except in two branches that count
        /// orders.
        /// </summary>
        private int ExportTransactions(GenericCollection colOrders, Client client, Project project, Department department)
        {
            // Works as a flag: it stays 1 until the TRNS row is written and becomes 2 afterwards.
            // So only the first matching order produces a header, and the tax line appears only
            // when a header exists.
            int numberOfTransactions = 1;
            // The vendor-PO setting is read again for each block, from the department passed in.
            bool blVendorPO = Convert.ToBoolean(DBAccess.GetAppSetting("QuickbooksVendorPO", false, null, department, null).Value);

            if (!blVendorPO)
            {
                // A client whose name is exactly INVENTORY ADJUSTMENT gets the short adjustment
                // header layout. Its rows come from WriteStartInventoryAdjustment and
                // WriteInventoryAdjustmentDetails.
                if (client.Name == "INVENTORY ADJUSTMENT")
                {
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
                                            "DUEDATE");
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
                                            "INVITEM");
                    m_ExportWriter.WriteLine("!ENDTRNS");
                }
                else
                {
                    // Full sales layout. WriteStartTransaction and WriteTransactionDetails fill
                    // their columns in this exact order, so a column added here must be added
                    // there in the same place.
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
                                                "ISAJE");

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
                                                "" + "\t" +
                                                "" + "\t" +
                                                "");

                    m_ExportWriter.WriteLine("!ENDTRNS");
                }
            }
            else
            {
                // Purchase-order layout. Only the columns up to NAMEISTAXABLE are filled by the PO
                // header writers, and the SPL rows end at OTHER2.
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
                                            "ISAJE");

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
                                            "OTHER2");
                m_ExportWriter.WriteLine("!ENDTRNS");
            }

            int Counter = 0;

            foreach (Order order in colOrders)
            {
                if (!blVendorPO)
                {
                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.RECYCLING)
                    {
                        // Orders match on owner name plus project name and project ID. Two owners
                        // with the same name are therefore merged into one block.
                        if (order.Supplier.Name == client.Name && order.Project.Name == project.Name && order.Project.ID == project.ID)
                        {
                            if (numberOfTransactions == 1)
                            {
                                WriteStartTransactionRecycling(order, colOrders, client, project);
                                numberOfTransactions++;
                            }

                            foreach (OrderLine orderLine in order.Lines)
                            {
                                WriteTransactionDetails(orderLine);
                                Counter++;
                            }
                        }
                    }
                    else
                    {
                        if (order.Client.Name == client.Name && order.Project.Name == project.Name && order.Project.ID == project.ID)
                        {
                            if (numberOfTransactions == 1)
                            {
                                if (client.Name == "INVENTORY ADJUSTMENT")
                                    WriteStartInventoryAdjustment(order);
                                else
                                    WriteStartTransaction(order, colOrders, client, project);

                                numberOfTransactions++;
                            }

                            // For this company, lines whose product group RefNo is 2 are left out.
                            // Counter goes up once per order, however many lines were written.
                            if (BOLibrary.CurrentCompany.ToString() == "TVK Aggregates, Inc.")
                            {
                                foreach (OrderLine orderLine in order.Lines)
                                {
                                    if (orderLine.Product.ProductGroup.RefNo != 2)
                                        WriteTransactionDetails(orderLine);
                                }
                                Counter++;
                            }
                            else
                            {
                                if (client.Name == "INVENTORY ADJUSTMENT")
                                {
                                    // Adjustment details are written per order and counted once
                                    // per order.
                                    WriteInventoryAdjustmentDetails(order);
                                    Counter++;
                                }
                                else
                                {
                                    foreach (OrderLine orderLine in order.Lines)
                                    {
                                        WriteTransactionDetails(orderLine);
                                        Counter++;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.RECYCLING)
                    {
                        if (order.Supplier.Name == client.Name && order.Project.Name == project.Name && order.Project.ID == project.ID)
                        {
                            if (numberOfTransactions == 1)
                            {
                                WriteStartTransactionRecyclingPO(order, colOrders, client, project);
                                numberOfTransactions++;
                            }

                            foreach (OrderLine orderLine in order.Lines)
                            {
                                // For departments whose name contains a certain text, lines of one
                                // specific product name are skipped and not counted.
                                if (BOLibrary.CurrentDepartment.Name.Contains("GHT Alloy") && orderLine.Product.Name == "Truck Scale")
                                { }
                                else {
                                    WriteTransactionDetailsPO(orderLine);
                                    Counter++;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (order.Client.Name == client.Name && order.Project.Name == project.Name && order.Project.ID == project.ID)
                        {
                            if (numberOfTransactions == 1)
                            {
                                WriteStartTransactionPO(order, colOrders, client, project);
                                numberOfTransactions++;
                            }

                            foreach (OrderLine orderLine in order.Lines)
                            {
                                WriteTransactionDetailsPO(orderLine);
                                Counter++;
                            }
                        }
                    }
                }
            }

            // The tax SPL is written only for sales invoices that got a header and are not
            // inventory adjustments. Three named departments use the client-aware version, which
            // chooses the tax agency from the client.
            if (((numberOfTransactions > 1) && (!blVendorPO)) && client.Name != "INVENTORY ADJUSTMENT")
            {
                if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry" || BOLibrary.CurrentDepartment.Name == "QField" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
                    WriteTransactionTaxLine(client);
                else
                    WriteTransactionTaxLine();
            }

            // Written in every case, so each call closes its block even when nothing matched.
            WriteEndTransaction();

            return Counter;
        }


        /// <summary>
        /// Closing row that pairs with the TRNS row of the block.
        /// </summary>
        private void WriteEndTransaction()
        {
            m_ExportWriter.WriteLine("ENDTRNS");
        }

        /// <summary>
        /// Writes the TRNS row of a sales invoice, or a statement charge when that setting is on.
        /// The amount sums all matching orders of the batch, not only this order, and the tax total
        /// is left in totTaxAmount for the tax line. Columns follow the invoice !TRNS header, and
        /// several depend on department or company names.
        /// </summary>
        private void WriteStartTransaction(Order order, GenericCollection colOrders, Client client, Project project)
        {
            bool blStatementCharge = Convert.ToBoolean(DBAccess.GetAppSetting("QuickbooksStatementCharge", false, null, order.Department, null).Value);

            decimal BaseAmount = 0M;
            decimal totalVAT = 0M;
            decimal totalAmount = 0M;

            string TransactionSection = "TRNS" + "\t";
            TransactionSection += order.ID + "\t";

            if (blStatementCharge)
                TransactionSection += "STMT CHG" + "\t";
            else
                TransactionSection += "INVOICE" + "\t"; //TRNSTYPE
            // One department dates the transaction with the export day instead of the order's
            // weighing time.
            if (BOLibrary.CurrentDepartment.ToString() == "QField")
                TransactionSection += DateTime.Now.ToString("MM/dd/yyyy") + "\t";
            else
                TransactionSection += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";

            TransactionSection += "Accounts Receivable" + "\t";

            // NAME column: two departments prefix the client name by client group RefNo 2 or 3.
            // One company and one department append the project's name or code after a colon when
            // the project ID is not 0. All others use the order's client name.
            if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
            {
                if (client.ClientGroup.RefNo == 2)
                    TransactionSection += "Cash Sales Taxable:" + client.Name + "\t";
                else if (client.ClientGroup.RefNo == 3)
                    TransactionSection += "Cash Sales Non Taxable:" + client.Name + "\t";
                else
                    TransactionSection += client.Name + "\t";
            }
            else if (BOLibrary.CurrentCompany.ToString() == "OLMA")
            {
                if (project.ID == 0)
                    TransactionSection += client.Name + "\t";
                else
                    TransactionSection += client.Name + ":" + project.Name + "\t";
            }
            else if (BOLibrary.CurrentDepartment.ToString() == "QField")
            {
                if (project.ID == 0)
                    TransactionSection += client.Name + "\t";
                else
                    TransactionSection += client.Name + ":" + project.Code + "\t";
            }
            else
                TransactionSection += order.ClientName + "\t";

            TransactionSection += string.Empty + "\t";
            // Each line's base amount is rounded to cents away from zero before it is added, so
            // 10.005 becomes 10.01. Its tax comes from the rounding mode chosen by
            // DocumentLevelRounding.
            foreach (Order o in colOrders)
            {
                if (o.Client.Name == client.Name && o.Project.Name == project.Name && o.Project.ID == project.ID)
                {
                    foreach (OrderLine ol in o.Lines)
                    {
                        BaseAmount += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        totalVAT += DocumentLevelRounding ? ol.DocumentRoundedTotalVAT() : ol.LineRoundedTotalVAT();
                    }
                }
                // The tax sum is rounded after every order in the batch, matching or not. For
                // example, two orders with 0.333 tax each give 0.33 after the first, then 0.663,
                // which rounds to 0.66.
                totalVAT = (Math.Round(totalVAT, 2, MidpointRounding.AwayFromZero));
            }
            // The invoice amount is positive, base plus tax. For example, 100.00 plus 7.00 gives
            // 107.00, which the negative SPL amounts then offset.
            totalAmount = BaseAmount + totalVAT;
            totTaxAmount = Math.Round(totalVAT, 2, MidpointRounding.AwayFromZero);
            TransactionSection += totalAmount.ToString("0.00") + "\t";
            // DOCNUM and MEMO: two departments write an empty number and the project name. Two
            // companies write an empty number and the notes. With auto numbering the number comes
            // from the counter. Otherwise it is the department running number.
            if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
            {
                TransactionSection += string.Empty + "\t";
                TransactionSection += order.ProjectName + "\t";
            }
            else if (BOLibrary.CurrentCompany.ToString() == "TVK Aggregates, Inc." || BOLibrary.CurrentCompany.ToString() == "OLMA")
            {
                TransactionSection += string.Empty + "\t";
                TransactionSection += order.Notes + "\t";
            }
            else if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, BOLibrary.CurrentDepartment, null).Value))
            {

                // Auto numbering: the first header of the export resets the counter to the entered
                // starting number. Each header then takes the current number with a T prefix and
                // moves it on by one, so a start of 500 gives T500, then T501.
                if (m_Counter == 0)
                    m_lastInvoiceNbr = m_startingInvoiceNbr;

                TransactionSection += "T" + m_lastInvoiceNbr + "\t";
                m_lastInvoiceNbr++;

                TransactionSection += order.Notes + "\t";

                m_Counter++;

            }
            else {
                TransactionSection += order.DepRunningNo + "\t";
                TransactionSection += order.Notes + "\t"; //MEMO
            }
            // CLEAR is N, while TOPRINT and NAMEISTAXABLE are Y.
            TransactionSection += "N" + "\t";
            TransactionSection += "Y" + "\t";
            TransactionSection += "Y" + "\t";

            // The bill-to lines come from the order's client: name, first address line, then post
            // office, state and code.
            TransactionSection += order.ClientName + "\t";
            TransactionSection += order.ClientAddress1 + "\t";
            TransactionSection += order.Client.PostCode.PostOffice + ", " + order.Client.State + " " + order.Client.PostCode.Code + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";

            if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
            {
                // These departments take their due date and terms text from GetTermsOfPayment,
                // using the order's weighing time.
                GetTermsOfPayment(order.Client, order.S2_Datetime);
                TransactionSection += dueDate.ToString("MM/dd/yyyy") + "\t";
                TransactionSection += terms + "\t";
            }
            else if (BOLibrary.CurrentDepartment.Name == "DRT Builders & Supply Co")
            {
                // For one department, the due date is 30 days after the finish time, and the TERMS
                // column holds the client's remarks.
                TransactionSection += order.Finish_DateTime.AddDays(30).ToString("MM/dd/yyyy") + "\t";
                TransactionSection += order.Client.Remarks.ToString() + "\t";
            }
            else
            {
                // The due date is the weighing time plus TermsOfPayment days. TERMS is that day
                // count as text, or Due on receipt when it is 0 or less. For example, 30 gives a
                // due date 30 days after the order and the text "30".
                TransactionSection += order.S2_Datetime.AddDays(order.Client.TermsOfPayment).ToString("MM/dd/yyyy") + "\t";
                TransactionSection += (order.Client.TermsOfPayment > 0 ? order.Client.TermsOfPayment.ToString() : "Due on receipt") + "\t";
            }

            // PAID is Y when the order was paid in cash or by card.
            TransactionSection += ((order.Payment || order.PaymentCard) ? "Y" : "N") + "\t";
            TransactionSection += string.Empty + "\t";

            TransactionSection += string.Empty + "\t";
            TransactionSection += order.DeliveryDate.ToString("MM/dd/yyyy") + "\t"; //SHIPDATE
            // One department puts the project name in OTHER1. All others use the running number.
            if (BOLibrary.CurrentDepartment.Name == "Hollis Reuse Stone & Paving Co.")
                TransactionSection += order.ProjectName + "\t"; //OTHER1
            else
                TransactionSection += order.DepRunningNo + "\t"; //OTHER1
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += order.Project.Address2 + "\t";
            TransactionSection += string.Empty + "\t";

            // Finance Charge
            if(BOLibrary.CurrentDepartment.Name == "Carver Ridge Aggregate Works")
                TransactionSection += "A finance charge of 2% will be added to unpaid invoices after 15 days." + "\t";
            else
                TransactionSection += string.Empty + "\t";

            // Two departments put the project name alone in the ship-to block. Others write the
            // project's address and a city line of post office, region name and code.
            if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
            {
                TransactionSection += order.ProjectName + "\t"; //SADDR1
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
            }
            else
            {
                TransactionSection += order.Project.Address1 + "\t";
                TransactionSection += order.Project.PostOffice + ", " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code + "\t"; //SADDR2
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
            }
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t"; //WAGEBASE
            TransactionSection += string.Empty + "\t";
            // The last two columns, TOSEND and ISAJE, are both N.
            TransactionSection += "N" + "\t";
            TransactionSection += "N";

            m_ExportWriter.WriteLine(TransactionSection);
        }

        /// <summary>
        /// Purchase-order TRNS row for the owner and project, posted to the Purchase Orders
        /// account. Totals are worked out as for invoices, but the amount is negated, so a base of
        /// 100.00 and tax of 7.00 give -107.00. Only the columns up to NAMEISTAXABLE are filled.
        /// </summary>
        private void WriteStartTransactionPO(Order order, GenericCollection colOrders, Client client, Project project)
        {
            decimal BaseAmount = 0M;
            decimal totalVAT = 0M;
            decimal totalAmount = 0M;

            string TransactionSection = "TRNS" + "\t";
            TransactionSection += order.ID + "\t";
            TransactionSection += "PURCHORD" + "\t";
            TransactionSection += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            TransactionSection += "Purchase Orders" + "\t";
            TransactionSection += order.ClientName + "\t";
            TransactionSection += string.Empty + "\t";
            foreach (Order o in colOrders)
            {
                if (o.Client.Name == client.Name && o.Project.Name == project.Name && o.Project.ID == project.ID)
                {
                    foreach (OrderLine ol in o.Lines)
                    {
                        BaseAmount += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        totalVAT += DocumentLevelRounding ? ol.DocumentRoundedTotalVAT() : ol.LineRoundedTotalVAT();
                    }
                }
                totalVAT = (Math.Round(totalVAT, 2, MidpointRounding.AwayFromZero));
            }
            totalAmount = (BaseAmount + totalVAT) * -1;
            // Set so the shared tax field matches this block, although no tax line follows a
            // purchase order.
            totTaxAmount = totalVAT;
            TransactionSection += totalAmount.ToString("0.00") + "\t";
            TransactionSection += order.DepRunningNo + "\t";
            TransactionSection += order.Notes + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "Y" + "\t";
            TransactionSection += "Y" + "\t";
            m_ExportWriter.WriteLine(TransactionSection);
        }


        /// <summary>
        /// Recycling invoice header: the order's supplier takes the place of the client in NAME,
        /// the address and the terms. The terms text is left blank when the supplier has 0 days.
        /// The city line has two spaces before the code.
        /// </summary>
        private void WriteStartTransactionRecycling(Order order, GenericCollection colOrders, Client client, Project project)
        {
            bool blStatementCharge = Convert.ToBoolean(DBAccess.GetAppSetting("QuickbooksStatementCharge", false, null, order.Department, null).Value);

            decimal BaseAmount = 0M;
            decimal totalVAT = 0M;
            decimal totalAmount = 0M;

            string TransactionSection = "TRNS" + "\t";
            TransactionSection += order.ID + "\t";

            if (blStatementCharge)
                TransactionSection += "STMT CHG" + "\t";
            else
                TransactionSection += "INVOICE" + "\t"; //TRNSTYPE
            TransactionSection += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            TransactionSection += "Accounts Receivable" + "\t";
            TransactionSection += order.SupplierName + "\t";
            TransactionSection += string.Empty + "\t";
            foreach (Order o in colOrders)
            {
                if (o.Supplier.Name == client.Name && o.Project.Name == project.Name && o.Project.ID == project.ID)
                {
                    foreach (OrderLine ol in o.Lines)
                    {
                        BaseAmount += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        totalVAT += DocumentLevelRounding ? ol.DocumentRoundedTotalVAT() : ol.LineRoundedTotalVAT();
                    }
                }
                totalVAT = (Math.Round(totalVAT, 2, MidpointRounding.AwayFromZero));
            }
            totalAmount = BaseAmount + totalVAT;
            totTaxAmount = totalVAT;
            TransactionSection += totalAmount.ToString("0.00") + "\t";
            TransactionSection += order.DepRunningNo + "\t";
            TransactionSection += order.Notes + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "Y" + "\t";
            TransactionSection += "Y" + "\t";

            TransactionSection += order.SupplierName + "\t";
            TransactionSection += order.SupplierAddress1 + "\t";
            TransactionSection += order.Supplier.PostCode.PostOffice + ", " + order.Supplier.State + "  " + order.Supplier.PostCode.Code + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            // The due date is the weighing time plus the supplier's TermsOfPayment days.
            TransactionSection += order.S2_Datetime.AddDays(order.Supplier.TermsOfPayment).ToString("MM/dd/yyyy") + "\t";
            TransactionSection += (order.Supplier.TermsOfPayment > 0 ? order.Supplier.TermsOfPayment.ToString() : string.Empty) + "\t";
            TransactionSection += ((order.Payment || order.PaymentCard) ? "Y" : "N") + "\t";
            TransactionSection += string.Empty + "\t";

            TransactionSection += string.Empty + "\t";
            TransactionSection += order.DeliveryDate.ToString("MM/dd/yyyy") + "\t"; //SHIPDATE
            TransactionSection += order.DepRunningNo + "\t"; //OTHER1
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += order.Project.Address2 + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t"; //SADDR1
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t"; //WAGEBASE
            TransactionSection += string.Empty + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "N";

            m_ExportWriter.WriteLine(TransactionSection);
        }


        /// <summary>
        /// Recycling purchase-order header. The amount is negated as in WriteStartTransactionPO,
        /// while the address, terms and ship-to columns follow the recycling invoice layout.
        /// </summary>
        private void WriteStartTransactionRecyclingPO(Order order, GenericCollection colOrders, Client client, Project project)
        {
            decimal BaseAmount = 0M;
            decimal totalVAT = 0M;
            decimal totalAmount = 0M;

            string TransactionSection = "TRNS" + "\t";
            TransactionSection += order.ID + "\t";
            TransactionSection += "PURCHORD" + "\t";
            TransactionSection += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            TransactionSection += "Purchase Orders" + "\t";
            TransactionSection += order.SupplierName + "\t";
            TransactionSection += string.Empty + "\t";
            foreach (Order o in colOrders)
            {
                if (o.Supplier.Name == client.Name && o.Project.Name == project.Name && o.Project.ID == project.ID)
                {
                    foreach (OrderLine ol in o.Lines)
                    {
                        BaseAmount += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        totalVAT += DocumentLevelRounding ? ol.DocumentRoundedTotalVAT() : ol.LineRoundedTotalVAT();
                    }
                }
                totalVAT = (Math.Round(totalVAT, 2, MidpointRounding.AwayFromZero));
            }
            totalAmount = (BaseAmount + totalVAT) * -1;
            totTaxAmount = totalVAT;

            TransactionSection += totalAmount.ToString("0.00") + "\t";
            TransactionSection += order.DepRunningNo + "\t";
            TransactionSection += order.Notes + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "Y" + "\t";
            TransactionSection += "Y" + "\t";

            TransactionSection += order.SupplierName + "\t";
            TransactionSection += order.SupplierAddress1 + "\t";
            TransactionSection += order.Supplier.PostCode.PostOffice + ", " + order.Supplier.State + "  " + order.Supplier.PostCode.Code + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += order.S2_Datetime.AddDays(order.Supplier.TermsOfPayment).ToString("MM/dd/yyyy") + "\t";
            TransactionSection += (order.Supplier.TermsOfPayment > 0 ? order.Supplier.TermsOfPayment.ToString() : string.Empty) + "\t";
            TransactionSection += ((order.Payment || order.PaymentCard) ? "Y" : "N") + "\t";
            TransactionSection += string.Empty + "\t";

            TransactionSection += string.Empty + "\t";
            TransactionSection += order.DeliveryDate.ToString("MM/dd/yyyy") + "\t"; //SHIPDATE
            TransactionSection += order.DepRunningNo + "\t"; //OTHER1
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += order.Project.Address2 + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            // For departments whose name contains a certain text, fixed ship-to lines fill SADDR1
            // to SADDR3. Everyone else leaves them empty.
            if (BOLibrary.CurrentDepartment.Name.Contains("GHT Alloy"))
            {
                TransactionSection += "GHT Alloys" + "\t"; //SADDR1
                TransactionSection += "100 Sample Ave" + "\t";
                TransactionSection += "Sampleton, ZZ 00000" + "\t";
            }
            else
            {
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
            }
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t"; //Payitem
            TransactionSection += string.Empty + "\t"; //y2d
            TransactionSection += string.Empty + "\t"; //WAGEBASE
            TransactionSection += string.Empty + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "N";

            m_ExportWriter.WriteLine(TransactionSection);
        }



        /// <summary>
        /// Writes one SPL row for a sales order line. The amount is the negated base amount, so it
        /// offsets the positive TRNS total. Quantity is negated too, so quantity times price keeps
        /// the amount's sign. The statement-charge setting is read from the line's order department
        /// on every call.
        /// </summary>
        private void WriteTransactionDetails(OrderLine orderLine)
        {
            bool blStatementCharge = Convert.ToBoolean(DBAccess.GetAppSetting("QuickbooksStatementCharge", false, null, orderLine.Order.Department, null).Value);

            string TransactionSection = "SPL" + "\t";
            // SPLID is the line's weighing number.
            TransactionSection += orderLine.WheighingNo.ToString() + "\t";

            if (blStatementCharge)
                TransactionSection += "STMT CHG" + "\t";
            else
                TransactionSection += "INVOICE" + "\t"; //TRNSTYPE
            TransactionSection += orderLine.S2_Datetime.ToString("MM/dd/yyyy") + "\t";

            // For these names, the product's income account is required. When it is empty, a
            // warning dialog is shown and the export goes on without writing that column.
            if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry" || BOLibrary.CurrentDepartment.ToString() == "QRX@512" || BOLibrary.CurrentDepartment.ToString() == "Trade Office Reclaim Partners" || BOLibrary.CurrentCompany.ToString() == "TVK Aggregates, Inc." || BOLibrary.CurrentDepartment.ToString() == "DRT Builders & Supply Co")
            {
                if (orderLine.Product.QBIncomeAccount == string.Empty)
                    MessageBox.Show("Warning: " + "\n" + orderLine.Product.Name + " has an empty Income Account field.  " + "\n" + "Please populate and regenerate export.");
                else
                    TransactionSection += orderLine.Product.QBIncomeAccount + "\t";
            }
            else
                TransactionSection += "Income Account" + "\t";

            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            // Negated base amount, for example 50.00 becomes -50.00.
            TransactionSection += (orderLine.BaseAmount * (-1)).ToString("0.00") + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "N" + "\t"; //CLEAR

            // Quantity scaling depends on the department. Several divide the net weight by 2000,
            // and the price below is multiplied by 2000, so the product is unchanged: net 4000 at
            // 0.0125 gives quantity -2.00 and price 25.00, for -50.00 either way.
            if (BOLibrary.CurrentDepartment.ToString() == "DRT Builders & Supply Co" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
                TransactionSection += ((orderLine.Net * (-1)) / 2000).ToString("0.00") + "\t";
            else if (BOLibrary.CurrentDepartment.Name == "Lanewood Reclaim Corp.")
                TransactionSection += ((orderLine.Net * (-1)) / 2000).ToString("0.00") + "\t";
            else if (BOLibrary.CurrentDepartment.Name == "Hollis Reuse Stone & Paving Co.")
                TransactionSection += ((orderLine.Net * (-1)) / 2000).ToString("0.00") + "\t";
            else if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry")
                TransactionSection += ((orderLine.Net * (-1))).ToString("0.00") + "\t";
            else if (BOLibrary.CurrentDepartment.Name == "Carver Ridge Aggregate Works")
                TransactionSection += ((orderLine.Net * (-1)) / 2000).ToString("0.00") + "\t";
            else if (BOLibrary.CurrentCompany.ToString() == "TVK Aggregates, Inc." || BOLibrary.CurrentCompany.ToString() == "OLMA")
            {
                // For these companies, a nonzero M3stk is used unscaled as the quantity. Otherwise
                // the net weight is divided by 2000.
                if (orderLine.M3stk != 0M)
                    TransactionSection += ((orderLine.M3stk * (-1))).ToString("0.00") + "\t";
                else
                    TransactionSection += ((orderLine.Net * (-1)) / 2000).ToString("0.00") + "\t";
            }
            else
            {
                // Default case: weight-category units use net weight, and all other units use
                // M3stk.
                if (orderLine.Product.Unit.Category == (int)UnitCategory.Weight)
                    TransactionSection += ((orderLine.Net * (-1))).ToString("0.00") + "\t";
                else
                    TransactionSection += ((orderLine.M3stk * (-1))).ToString("0.00") + "\t";
            }

            if (BOLibrary.CurrentDepartment.Name == "DRT Builders & Supply Co" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
                TransactionSection += (orderLine.ProdUnitPrice * 2000).ToString("0.00") + "\t";
            else if (BOLibrary.CurrentDepartment.Name == "Hollis Reuse Stone & Paving Co.")
                TransactionSection += (orderLine.ProdUnitPrice * 2000).ToString("0.00") + "\t";
            else if (BOLibrary.CurrentDepartment.Name == "Carver Ridge Aggregate Works")
                TransactionSection += (orderLine.ProdUnitPrice * 2000).ToString("0.00") + "\t";
            else if (BOLibrary.CurrentCompany.ToString() == "TVK Aggregates, Inc." || BOLibrary.CurrentCompany.ToString() == "OLMA")
            {
                // For these companies, the price is multiplied by 2000 unless M3stk is nonzero and
                // the unit is named Cubic yard, in which case the per-unit price is kept.
                if (orderLine.M3stk != 0M && orderLine.Product.Unit.Name != "Cubic yard")
                    TransactionSection += (orderLine.ProdUnitPrice * 2000).ToString("0.00") + "\t";
                else if (orderLine.M3stk != 0M && orderLine.Product.Unit.Name == "Cubic yard")
                    TransactionSection += (orderLine.ProdUnitPrice).ToString("0.00") + "\t";
                else
                    TransactionSection += (orderLine.ProdUnitPrice * 2000).ToString("0.00") + "\t";
            }
            else if (BOLibrary.CurrentDepartment.Name == "Trade Office Reclaim Partners")
                TransactionSection += orderLine.ProdUnitPrice.ToString("0.0000") + "\t";
            else
                TransactionSection += orderLine.ProdUnitPrice.ToString("0.00") + "\t";

            // For these names, the INVITEM column needs the product's account number and shows a
            // warning when it is empty. Other departments use the product name with double quotes
            // replaced.
            if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry" || BOLibrary.CurrentDepartment.ToString() == "QRX@512" || BOLibrary.CurrentCompany.ToString() == "TVK Aggregates, Inc." || BOLibrary.CurrentCompany.ToString() == "OLMA" || BOLibrary.CurrentDepartment.Name == "QField" || BOLibrary.CurrentDepartment.Name == "DRT Builders & Supply Co")
            {
                if (orderLine.Product.AccountNo == string.Empty)
                    MessageBox.Show("Warning: " + "\n" + orderLine.Product.Name + " has an empty Account field.  " + "\n" + "Please populate and regenerate export.");
                else
                    TransactionSection += orderLine.Product.AccountNo + "\t";
            }
            else
                TransactionSection += orderLine.Product.Name.Replace("\"", "''") + "\t";

            TransactionSection += string.Empty + "\t"; // PAYMETH
            // TAXABLE is Y when the line's VAT percent is above zero. The next two columns are
            // fixed at N and NOTHING.
            TransactionSection += (orderLine.VATPercent > 0M ? "Y" : "N") + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "NOTHING" + "\t";

            // SERVICEDATE is the line date for one department, the order's finish date for
            // another, and empty for the rest.
            if (BOLibrary.CurrentDepartment.Name == "QField")
                TransactionSection += orderLine.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            else if (BOLibrary.CurrentDepartment.ToString() == "DRT Builders & Supply Co")
                TransactionSection += orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy") + "\t";
            else
                TransactionSection += string.Empty + "\t";

            // OTHER2 carries the running number, with a date prefix, a padded unit marker from
            // GetOther1, or the project name, depending on the department or company.
            if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
                TransactionSection += orderLine.S2_Datetime.ToString("MM/dd/yyyy") + "  " + orderLine.Order.DepRunningNo + "\t"; //OTHER2
            else if (BOLibrary.CurrentCompany.ToString() == "TVK Aggregates, Inc.")
                TransactionSection += GetOther1(orderLine.Order.DepRunningNo.ToString(), orderLine) + "\t"; //OTHER2
            else if (BOLibrary.CurrentDepartment.ToString() == "DRT Builders & Supply Co")
                TransactionSection += orderLine.Order.DepRunningNo + "   |   " + orderLine.Order.Project.Name + "\t"; //OTHER2
            else
                TransactionSection += orderLine.Order.DepRunningNo + "\t"; //OTHER2

            // The next column holds the vehicle registration and product name for two departments.
            // One company gets the product remarks with each run of whitespace collapsed to a
            // single space. All others get the plain product name.
            if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
                TransactionSection += orderLine.Order.VehicleRegNo + " TONS" + "  " + orderLine.Product.Name.Replace("\"", "''") + "\t";
            else if (BOLibrary.CurrentCompany.ToString() == "OLMA")
                TransactionSection += Regex.Replace(orderLine.Product.Remarks, @"\s+", " ") + "\t";
            else
                TransactionSection += orderLine.Product.Name + "\t";

            TransactionSection += string.Empty + "\t"; // PAYITEM
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            m_ExportWriter.WriteLine(TransactionSection);
        }

        /// <summary>
        /// Builds OTHER2 for one company: the ticket number padded with spaces, then TN when M3stk
        /// is zero or LD otherwise. Tickets shorter than 24 characters reach 25 characters before
        /// the bar, so 12345 gets 20 spaces. Longer tickets get a single space.
        /// </summary>
        private string GetOther1(string ticketNbr, OrderLine ol)
        {
            int padLength = 24 - ticketNbr.Length;
            if (padLength > 0) { }
            else
                padLength = 0;
            string spaces = " ";
            for (int i = 0; i < padLength; i++)
            {
                spaces += " ";
            }

            if (ol.M3stk == 0)
                return ticketNbr + spaces + "| TN";

            else
                return ticketNbr + spaces + "| LD";
        }

        /// <summary>
        /// Last column of a purchase-order line. Departments whose name contains a certain text get
        /// a unit label: lbs for unit ID 8, otherwise the unit symbol. Everyone else gets the
        /// order's running number.
        /// </summary>
        private string GetOther1PO(OrderLine ol)
        {
            if (BOLibrary.CurrentDepartment.Name.Contains("GHT Alloy"))
            {
                if (ol.Product.Unit.ID == 8)
                    return "lbs";
                else
                    return ol.Product.Unit.Symbol;
            }
            else
                return ol.Order.DepRunningNo.ToString();
        }

        /// <summary>
        /// SPL row for a purchase-order line. Amount and quantity are positive, with quantity from
        /// net weight for weight units and from M3stk otherwise. The account is the product's asset
        /// account, or Inventory Asset when that is empty. The last column comes from GetOther1PO.
        /// </summary>
        private void WriteTransactionDetailsPO(OrderLine orderLine)
        {
            string TransactionSection = "SPL" + "\t";
            TransactionSection += orderLine.WheighingNo.ToString() + "\t";
            TransactionSection += "PURCHORD" + "\t";
            TransactionSection += orderLine.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            if (orderLine.Product.QBAssetAccount != string.Empty)
                TransactionSection += orderLine.Product.QBAssetAccount + "\t";
            else
                TransactionSection += "Inventory Asset" + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += orderLine.BaseAmount.ToString("0.00") + "\t";
            TransactionSection += string.Empty + "\t";
            if (BOLibrary.CurrentDepartment.Name.Contains("GHT Alloy"))
                TransactionSection += orderLine.Product.Name + "\t";
            else
                TransactionSection += string.Empty + "\t";
            TransactionSection += "N" + "\t";
            if (orderLine.Product.Unit.Category == (int)UnitCategory.Weight)
                TransactionSection += orderLine.Net.ToString("0.00") + "\t";
            else
                TransactionSection += orderLine.M3stk.ToString("0.00") + "\t";
            TransactionSection += orderLine.ProdUnitPrice.ToString("0.00") + "\t";
            if (BOLibrary.CurrentDepartment.Name.Contains("GHT Alloy"))
                TransactionSection += orderLine.Product.Remarks + "\t";
            else
                TransactionSection += orderLine.ProductName.Replace("\"", "''") + "\t";
            TransactionSection += GetOther1PO(orderLine) + "\t";
            m_ExportWriter.WriteLine(TransactionSection);
        }

        private void WriteTransactionTaxDetails(OrderLine orderLine)
        {
            if (orderLine.VATPercent == 0M)
                return;

            bool blStatementCharge = Convert.ToBoolean(DBAccess.GetAppSetting("QuickbooksStatementCharge", false, null, orderLine.Order.Department, null).Value);

            string TransactionSection = "SPL" + "\t";
            TransactionSection += (orderLine.WheighingNo + orderLine.Order.Lines.Count).ToString() + "\t";
            if (blStatementCharge)
                TransactionSection += "STMT CHG" + "\t";
            else
                TransactionSection += "INVOICE" + "\t"; //TRNSTYPE
            TransactionSection += orderLine.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            TransactionSection += "Sales Tax Payable" + "\t";

            TransactionSection += "TaxAgencyVendor" + "\t";

            TransactionSection += string.Empty + "\t"; //CLASS
            TransactionSection += DocumentLevelRounding ? (orderLine.DocumentRoundedTotalVAT() * -1M).ToString("0.00") + "\t" : (orderLine.LineRoundedTotalVAT() * -1M).ToString("0.00") + "\t";
            TransactionSection += orderLine.Order.DepRunningNo + "\t";

            TransactionSection += string.Empty + "\t";
            TransactionSection += "N" + "\t"; // CLEAR

            TransactionSection += string.Empty + "\t"; //QNTY
            TransactionSection += orderLine.VATPercent.ToString("0.00") + "%" + "\t";
            TransactionSection += "Sales Tax" + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "NOTHING" + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += orderLine.Order.DepRunningNo + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "AUTOSTAX";

            m_ExportWriter.WriteLine(TransactionSection);
        }

        /// <summary>
        /// Closing sales tax SPL. It uses SPLID 0, today's date, the negated totTaxAmount left by
        /// the header and the MVAFactor rate, for example 12.34 becomes -12.34 at 7.00%. The
        /// statement-charge flag is read here through GetDBSettings with scope 0. One department
        /// writes STATE as both agency and item.
        /// </summary>
        private void WriteTransactionTaxLine()
        {
            decimal MVATValue = decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture);
            bool blStatementCharge = Convert.ToBoolean(DBAccess.GetDBSettings(0, "QuickbooksStatementCharge", "false"));

            string TransactionSection = "SPL" + "\t";
            TransactionSection += "0" + "\t";
            if (blStatementCharge)
                TransactionSection += "STMT CHG" + "\t";
            else
                TransactionSection += "INVOICE" + "\t"; //TRNSTYPE
            TransactionSection += DateTime.Now.ToString("MM/dd/yyyy") + "\t";
            TransactionSection += "Sales Tax Payable" + "\t";
            if (BOLibrary.CurrentDepartment.ToString() == "DRT Builders & Supply Co")
                TransactionSection += "STATE" + "\t";
            else
                TransactionSection += "TaxAgencyVendor" + "\t";
            TransactionSection += string.Empty + "\t"; //CLASS
            TransactionSection += (-1 * totTaxAmount).ToString("0.00") + "\t";
            TransactionSection += "0" + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "N" + "\t"; //CLEAR
            TransactionSection += string.Empty + "\t"; //QNTY
            TransactionSection += MVATValue.ToString("0.00") + "%" + "\t";
            if (BOLibrary.CurrentDepartment.ToString() == "DRT Builders & Supply Co")
                TransactionSection += "STATE" + "\t";
            else
                TransactionSection += "Sales Tax" + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "NOTHING" + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "0" + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "AUTOSTAX";

            m_ExportWriter.WriteLine(TransactionSection);
        }

        /// <summary>
        /// Client-aware tax SPL, always typed INVOICE. The rate is 0.00% for tax-exempt clients and
        /// for client group RefNo 3, and MVAFactor otherwise. For two departments the agency also
        /// depends on group 3, the item column holds code 86 or 1, and a later column holds Sales
        /// Tax. Other departments choose the agency and item only by tax exemption.
        /// </summary>
        private void WriteTransactionTaxLine(Client customer)
        {
            decimal MVATValue = decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture);
            bool blStatementCharge = Convert.ToBoolean(DBAccess.GetDBSettings(0, "QuickbooksStatementCharge", "false"));

            string TransactionSection = "SPL" + "\t";
            TransactionSection += "0" + "\t";
            TransactionSection += "INVOICE" +"\t"; //TRNSTYPE
            TransactionSection += DateTime.Now.ToString("MM/dd/yyyy") + "\t";
            TransactionSection += "Sales Tax Payable" + "\t";

            if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
                TransactionSection += (customer.TaxExempt || customer.ClientGroup.RefNo == 3 ? "No Sales Tax Agency" : "Florida Department of Revenue") + "\t";
            else if (BOLibrary.CurrentDepartment.Name == "QField")
                TransactionSection += (customer.TaxExempt ? "Out of State" : "NJ Sales Tax") + "\t";
            else
                TransactionSection += (customer.TaxExempt ? "Out of State" : "Sales Tax") + "\t";

            TransactionSection += string.Empty + "\t"; //CLASS
            TransactionSection += (-1 * totTaxAmount).ToString("0.00") + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "N" + "\t"; //CLEAR
            TransactionSection += string.Empty + "\t"; //QNTY
            TransactionSection += (customer.TaxExempt || customer.ClientGroup.RefNo == 3 ? "0.00" : MVATValue.ToString("0.00")) + "%" + "\t";

            if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
                TransactionSection += (customer.TaxExempt || customer.ClientGroup.RefNo == 3 ? "86" : "1") + "\t";
            else if (BOLibrary.CurrentDepartment.Name == "QField")
                TransactionSection += (customer.TaxExempt ? "Out of State" : "NJ Sales Tax") + "\t";
            else
                TransactionSection += (customer.TaxExempt ? "Out of State" : "Sales Tax") + "\t";

            TransactionSection += string.Empty + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "NOTHING" + "\t";
            TransactionSection += string.Empty + "\t";
            if (BOLibrary.CurrentDepartment.Name == "Northgate Quarry" || BOLibrary.CurrentDepartment.ToString() == "QRX@512")
                TransactionSection += "Sales Tax" + "\t";
            else 
                TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "AUTOSTAX";

            m_ExportWriter.WriteLine(TransactionSection);
        }


        /// <summary>
        /// TRNS row for an inventory adjustment. The amount is zero and the memo reads Ticket #
        /// plus the running number. The date is repeated in the last column to fill DUEDATE of the
        /// short adjustment header.
        /// </summary>
        private void WriteStartInventoryAdjustment(Order order)
        {
            string TransactionSection = "TRNS" + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "ITEMADJ" + "\t";
            TransactionSection += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            TransactionSection += "Inventory Adjustments" + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "0.00" + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "Ticket # " + order.DepRunningNo + "\t";
            TransactionSection += string.Empty + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += "N" + "\t";
            TransactionSection += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";

            m_ExportWriter.WriteLine(TransactionSection);
        }

        /// <summary>
        /// Writes one adjustment SPL per line of the order, each with the same date, account and
        /// ticket memo as the header.
        /// </summary>
        private void WriteInventoryAdjustmentDetails(Order order)
        {
            foreach (OrderLine orderLine in order.Lines)
            {
                string TransactionSection = "SPL" + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += "ITEMADJ" + "\t";
                TransactionSection += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
                TransactionSection += "Inventory Adjustments" + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += "0.00" + "\t";
                TransactionSection += string.Empty + "\t";
                TransactionSection += "Ticket # " + order.DepRunningNo + "\t";
                TransactionSection += string.Empty + "\t";
                // Quantity is negated, so each line lowers stock by GetQuantity, and the price is
                // fixed at 0.00. The number uses the current culture's default decimal format.
                TransactionSection += (-1M * GetQuantity(orderLine)).ToString() + "\t";
                TransactionSection += "0.00" + "\t";
                TransactionSection += orderLine.Product.Name + "\t";  //INVITEM
                m_ExportWriter.WriteLine(TransactionSection);
            }
        }

        /// <summary>
        /// M3stk wins when it is nonzero, otherwise Net is used. For example, M3stk 0 and Net 12.5
        /// give 12.5.
        /// </summary>
        private decimal GetQuantity(OrderLine ol)
        {
            if (ol.M3stk != 0M)
                return ol.M3stk;
            return ol.Net;
        }

        /// <summary>
        /// Sets dueDate and terms. A term of 15 days or client group RefNo 1 gives NET 15, 30 days
        /// gives NET 30, and anything else, such as 45, gives Due on receipt with the due date
        /// equal to the given date. The 15-day test comes first, so a group-1 client with 30-day
        /// terms gets NET 15.
        /// </summary>
        private void GetTermsOfPayment(Client customer, DateTime orderS2DateTime)
        {
            if (customer.TermsOfPayment == 15 || customer.ClientGroup.RefNo == 1)
            {
                dueDate = orderS2DateTime.AddDays(15);
                terms = "NET 15";
            }
            else if (customer.TermsOfPayment == 30)
            {
                dueDate = orderS2DateTime.AddDays(30);
                terms = "NET 30";
            }
            else
            {
                dueDate = orderS2DateTime;
                terms = "Due on receipt";
            }
        }

        /// <summary>
        /// Splits the first contact's Name on single spaces. "Ann Marie Lee" gives Ann as first
        /// name and sets contactMiddleName to Marie, and later words are ignored. A one-word name
        /// is returned with its whitespace removed, and the middle name is cleared. With no
        /// contacts it returns an empty string.
        /// </summary>
        private string GetClientContactFirstName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact cp = (ClientContact)contacts[0];
                string[] names = cp.Name.Split(' ');

                if (names.Length == 0)
                {
                    contactMiddleName = string.Empty;
                    return string.Empty;
                }
                else if (names.Length == 1)
                {
                    contactMiddleName = string.Empty;
                    return Regex.Replace(cp.Name, @"\s+", "");
                }
                else
                {
                    contactMiddleName = names[1];
                    return names[0];
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the first contact's SurName with all whitespace removed, or an empty string when
        /// the client has no contacts.
        /// </summary>
        private string GetClientContactLastName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact cp = (ClientContact)contacts[0];
                return Regex.Replace(cp.SurName, @"\s+", "");
            }
            return string.Empty;
        }

        /// <summary>
        /// Inserts one ExportedData row with the department, the period in an invariant
        /// year-month-day format, the user, the file name and the export type. The same SQL batch
        /// reads back the new identity with SELECT SCOPE_IDENTITY(). It then stamps that ID on
        /// every order and saves them with WriteCollection, all inside the export transaction, so a
        /// failure before the commit undoes both.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            string ExportedDataID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) "
                                   + "VALUES (" + m_departmentID + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId + ",'" + m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");
            // The identity comes back as text and is converted for each order, so "42" gives 42.
            foreach (Order o in colOrders)
                o.ExportedID = Convert.ToInt32(ExportedDataID);
            colOrders.WriteCollection();
        }


        // register export function with first and last invoice numbers
        private void RegisterExportTransactions(GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
        {
            // Same as the other overload, and also stores m_startingInvoiceNbr and
            // m_lastInvoiceNbr in the new row.
            string ExportedDataID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, FirstInvoiceNumber, LastInvoiceNumber) VALUES (" + m_departmentID + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId + ",'" + m_FileName + "','QuickBooks'," + m_startingInvoiceNbr + "," + m_lastInvoiceNbr + ") SELECT SCOPE_IDENTITY()");
            foreach (Order o in colOrders)
                o.ExportedID = Convert.ToInt32(ExportedDataID);
            colOrders.WriteCollection();
        }
    }
}
