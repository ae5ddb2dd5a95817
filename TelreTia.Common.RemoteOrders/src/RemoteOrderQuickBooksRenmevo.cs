/*
 * Builds a tab-separated IIF invoice file from stored orders and records the export in the
 * database. ExportTransactionsWithIDs loads the orders and makes one invoice for each client's
 * orders that have no project, then one for each client-project pair. Each invoice gets a TRNS
 * header row, one SPL row per order line and, unless the sales tax setting is "NO TAX", a tax SPL
 * row, followed by ENDTRNS. Running totals kept in instance fields are filled by the
 * Get...InvoiceTotals methods, read by the header and tax writers, and cleared after each invoice,
 * so that call order matters. Most column values come from small Get... helpers that branch on the
 * current department's name or string form, and all database work sits between BeginTransaction
 * and either a commit or a rollback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceModel;

using TelreTia.Common.AxaptaWSClient;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.IO;
using System.Windows.Forms;
using System.Globalization;


namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Only the export side does work: the import overrides have empty bodies, and the fields below
    /// hold the per-export state that ExportTransactionsWithIDs sets up and the private writers
    /// read.
    /// </summary>
    public class RemoteOrderQuickBooksRenmevo : RemoteOrder
    {
        #region Private Variables

        /// <summary>
        /// Chooses how per-line tax is summed in the totals methods: true uses
        /// DocumentRoundedTotalVAT, false uses LineRoundedTotalVAT. It is set from the
        /// UseDocumentLevelRounding setting, where only the text "1" means true.
        /// </summary>
        private bool DocumentLevelRounding = false;
        /// <summary>
        /// Set from the disableQBCharLimits setting at the start of each export; when true, the
        /// 41-character client name check after the invoice loops is skipped.
        /// </summary>
        private bool disableQBCharLimits;
        /// <summary>
        /// Collects clients that fail the name length check; one entry is enough to abort the whole
        /// export with a message listing every collected name.
        /// </summary>
        private List<Client> clientsNameOverLimit;
        /// <summary>
        /// QUOTE is one double-quote character and ESCAPED_QUOTE two of them; Escape doubles
        /// embedded quotes with these and uses QUOTE to wrap values.
        /// </summary>
        private string QUOTE = "\x0022";
        private string ESCAPED_QUOTE = "\x0022\x0022";
        /// <summary>
        /// A value containing any of these three characters is wrapped in quotes by Escape; values
        /// without them pass through unchanged.
        /// </summary>
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };
        #endregion

        #region Private member variables
        /// <summary>
        /// Created on the IIF file in ExportTransactionsWithIDs and written by every Write...
        /// method and by GroupTransactionsByNone; each return after its creation closes it first.
        /// </summary>
        private TextWriter m_ExportWriter = null;

        /// <summary>
        /// Distinct clients keyed by ID; the ContainsKey guard keeps the first Client object seen
        /// for each ID, and every client with orders appears here whether or not its orders have
        /// projects.
        /// </summary>
        private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        /// <summary>
        /// Holds only clients with at least one order whose ProjectName is empty; these drive the
        /// first invoice pass.
        /// </summary>
        private Dictionary<int, Client> m_NoProjectClients = new Dictionary<int, Client>();
        private Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
        private Dictionary<int, Product> m_TransportProducts = new Dictionary<int, Product>();
        private Dictionary<int, Product> m_ServiceTaxProducts = new Dictionary<int, Product>();
        /// <summary>
        /// Every distinct project seen on the orders, including any with ID 0, which the project
        /// invoice pass skips.
        /// </summary>
        private Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();
        private SortedDictionary<string, Client> m_SortedClients = new SortedDictionary<string, Client>();

        /// <summary>
        /// Counts invoice numbers handed out by GetDocNum; zero marks the first call, which takes
        /// the starting number instead of incrementing.
        /// </summary>
        private int m_Counter = 0;
        /// <summary>
        /// Incremented once per SPL detail row written for an order line, and returned as the
        /// export's result.
        /// </summary>
        private int m_Transactions = 0;
        /// <summary>
        /// m_TotalNetPrice and m_TotalTax accumulate one invoice's net amount and tax, and
        /// m_TotalPrice is their sum, written as the header AMOUNT; the export loops clear them
        /// after each invoice.
        /// </summary>
        private decimal m_TotalNetPrice = 0;
        private decimal m_TotalPrice = 0;
        private decimal m_HaulTicketTotal = 0;
        private decimal m_TotalTax = 0;
        /// <summary>
        /// Either "Tons", "Pounds" or empty, from GetDBUnit; only the exact value "Pounds" changes
        /// the quantity and unit price arithmetic.
        /// </summary>
        private string m_dbUnit = string.Empty;
        /// <summary>
        /// m_startingInvoiceNbr comes from the invoice number dialog, and m_lastInvoiceNbr is the
        /// last number GetDocNum issued; both are stored with the export record when auto numbering
        /// is on.
        /// </summary>
        private int m_startingInvoiceNbr = 0;
        private int m_lastInvoiceNbr = 0;
        /// <summary>
        /// Loaded from the SalesTax and SalesTaxVendor settings; a SalesTax value of exactly "NO
        /// TAX" suppresses every tax row.
        /// </summary>
        private string m_SalesTaxName = string.Empty;
        private string m_SalesTaxVendor = string.Empty;
        /// <summary>
        /// Compared with .06 in some department branches of the tax helpers and against zero for
        /// the TAXABLE column of detail rows.
        /// </summary>
        private decimal m_TaxRate = 0;
        private decimal m_First5KRemainingBalance = 0;
        private decimal m_TotalTaxSurcharge = 0;
        /// <summary>
        /// The requested export range; m_ToDate supplies the DATE column of detail and tax rows,
        /// most invoice dates and the base for due dates.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private string m_FileName = "";
        private int m_UserId = 0;
        private int m_departmentID = 0;
        /// <summary>
        /// Cleared by WriteTransactionDetails when a product lacks an income account; checked
        /// before registration so such an export rolls back and returns 0.
        /// </summary>
        private bool m_GoodExport = true;


        #endregion

        #region Constructors
        public RemoteOrderQuickBooksRenmevo(Department department, bool importLocally) : base(department, importLocally)
		{
		}
        #endregion

        #region Public Functions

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

        #endregion

        #region QuickBooks Export
        // Exported QuickBooks PayStubs

        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            // Returns the number of detail rows written, or 0 when no orders match, the user
            // cancels, or one of the checks aborts the export; any exception rolls back the
            // transaction and is rethrown.
            GenericCollection orders;

            try
            {
                orders = new GenericCollection("Orders");
                disableQBCharLimits = Convert.ToBoolean(DBAccess.GetAppSetting("disableQBCharLimits", false, null, department, null).Value);
                clientsNameOverLimit = new List<Client>();
                // A positive exportedID re-reads orders already stamped with that export;
                // otherwise the comma-separated OrderIDs are reduced to plain integers by
                // SanitizeIdList before being placed in the IN clause.
                if (exportedID > 0)
                    orders.Criteria = "RecordDeleted = '0'  AND ExportedID = " + exportedID;
                else
                    orders.Criteria = "Id in (" + SanitizeIdList(OrderIDs) + ")";
                orders.ReadCollection();

                // Returns before the file or the transaction exist, so nothing needs cleaning up
                // on this path.
                if (orders.Count == 0)
                {
                    return 0;
                }

                // Read before the totals methods run, since they choose the VAT summing method per
                // line from it.
                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department).Value == "1";

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // The timestamp includes seconds, so each run normally gets its own file name;
                // RegisterExportTransactions stores this same name with the export record.
                m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";

                // The file is overwritten rather than appended to and encoded with Windows code
                // page 1252.
                m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));

                // Handle Taxes
                m_SalesTaxName = DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment).Value.ToString();
                m_SalesTaxVendor = DBAccess.GetAppSetting("SalesTaxVendor", string.Empty, null, BOLibrary.CurrentDepartment).Value.ToString();

                // From here every exit must call RollbackTransaction or CommitTransaction; each
                // early return below rolls back and closes the writer before returning.
                Engine.BeginTransaction();

                // Read once per export so GetQnty and GetLineUnitPrice can branch on it for every
                // line without another query.
                m_dbUnit = GetDBUnit();

                //Check "Auto assign invoice numbers parameter"
                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department).Value))
                {
                    // ShowDialog blocks until the user closes the form, so the transaction stays
                    // open while the dialog is up.
                    FirstInvoiceNumberForm frm = new FirstInvoiceNumberForm();
                    DialogResult dr = frm.ShowDialog();
                    m_startingInvoiceNbr = frm.FirstInvoiceNumber;
                    // The starting number is read before the Continue check. Cancelling rolls back
                    // the transaction, closes the file and returns 0.
                    if (!frm.Continue)
                    {
                        Engine.RollbackTransaction();
                        m_ExportWriter.Close();
                        return 0;
                    }
                }

                //Sort Client names into a list
                foreach (Order ord in orders)
                {
                    if (!m_SortedClients.ContainsKey(ord.Client.Name))
                        m_SortedClients.Add(ord.Client.Name, ord.Client);
                }

                // Get all distinct Project Clients
                foreach (Order ord in orders)
                {
                    // One pass fills all three dictionaries used by the invoice loops below.
                    if (!m_Clients.ContainsKey(ord.Client.ID))
                        m_Clients.Add(ord.Client.ID, ord.Client);

                    if (!m_Projects.ContainsKey(ord.Project.ID))
                        m_Projects.Add(ord.Project.ID, ord.Project);

                    if (!m_NoProjectClients.ContainsKey(ord.Client.ID) && ord.ProjectName == string.Empty)
                        m_NoProjectClients.Add(ord.Client.ID, ord.Client);
                }

                // First pass: one invoice per client having project-less orders;
                // GroupTransactionsByNone receives a null project, so it picks only that client's
                // orders with an empty ProjectName.
                foreach (Client client in m_NoProjectClients.Values)
                {
                    // The grouping mode comes from BOLibrary.CurrentDepartment, not from the
                    // department argument passed to this method.
                    if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.Product)
                        GroupTransactionsByProduct(orders, client);
                    else if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.ProjectProduct)
                        GroupTransactionsByProjectProduct(orders, client);
                    else
                        GroupTransactionsByNone(orders, client, null);


                    // The match is exact and case-sensitive, so any other value, including an
                    // empty setting, produces a tax row.
                    if (m_SalesTaxName == "NO TAX")

                    {
                        //Do nothing
                    }
                    else
                    {
                        WriteTaxLine(client, null, null);
                    }

                    // Clearing here is required because the totals methods add onto these fields;
                    // without it the next invoice's header and tax row would include this
                    // invoice's amounts.
                    m_TotalTax = 0;
                    m_TotalPrice = 0;
                    m_TotalNetPrice = 0;
                    m_TotalTaxSurcharge = 0;
                    m_First5KRemainingBalance = 0;
                    m_HaulTicketTotal = 0;


                    // Closes the block that the grouping call opened with its header rows.
                    m_ExportWriter.WriteLine("ENDTRNS");
                }

                // Second pass: for each client, every project with a non-zero ID that belongs to
                // that client gets its own invoice, so a client with two projects yields two
                // invoices.
                foreach (Client client in m_Clients.Values)
                {
                    foreach (Project project in m_Projects.Values)
                    {
                        if (project.ID != 0)
                        {
                            // A project without a client stops the whole export. The transaction is
                            // rolled back and the writer closed before returning.
                            if (project.Client.Name == string.Empty)
                            {
                                MessageBox.Show("WARNING: \nProject (" + project.Name + ") is not associated with a client.  \nPlease update and try again.");
                                Engine.RollbackTransaction();
                                m_ExportWriter.Close();
                                return 0;
                            }

                            // Comparing IDs means this invoice collects only this client's orders
                            // on this project.
                            if (project.Client.ID == client.ID)
                            {
                                if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.Product)
                                    GroupTransactionsByProduct(orders, client);
                                else if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.ProjectProduct)
                                    GroupTransactionsByProjectProduct(orders, client);
                                else
                                    GroupTransactionsByNone(orders, client, project);


                                if (m_SalesTaxName == "NO TAX")
                                {
                                    //Do nothing
                                }
                                else
                                {
                                    // The project is passed so GetTaxVendorName, GetSalesTax and
                                    // GetSalesTaxName can use project-level values.
                                    WriteTaxLine(client, null, project);
                                }

                                m_TotalTax = 0;
                                m_TotalPrice = 0;
                                m_TotalNetPrice = 0;
                                m_TotalTaxSurcharge = 0;
                                m_First5KRemainingBalance = 0;
                                m_HaulTicketTotal = 0;


                                m_ExportWriter.WriteLine("ENDTRNS");
                            }
                        }
                    }
                    // Checked after this client's invoices are written, so a failing name is
                    // reported only at the end and the whole export is rolled back. Example: a
                    // 30-character Name passes its test, but first, middle and last names of 20, 5
                    // and 17 characters total 42 and still fail.
                    if (!disableQBCharLimits && ( client.Name.Length > 41 || client.FirstName.Length + client.MiddleName.Length + client.LastName.Length > 41))
                    {
                        clientsNameOverLimit.Add(client);
                    }
                }

                if (clientsNameOverLimit.Count > 0)
                {
                    string errMsg = "The following clients are over the character limit for QuickBooks import: \n";
                    foreach (Client client in clientsNameOverLimit)
                    {
                        // Clients without a company name are listed by their personal name parts,
                        // separated by spaces.
                        if(client.Name == "")
                            errMsg += client.FirstName + " " + client.MiddleName + " " + client.LastName + "\n";
                        else
                            errMsg += client.Name + "\n";
                    }
                    errMsg += "Lower the lenght of the names to less than 41 characters, or disable the setting for QuickBooks character warnings in parameters";

                    MessageBox.Show(errMsg);
                    Engine.RollbackTransaction();
                    m_ExportWriter.Close();
                    return 0;
                }

                //Quit if bad export
                if (!m_GoodExport)
                {
                    Engine.RollbackTransaction();
                    m_ExportWriter.Close();
                    return 0;
                }

                // The setting is read again here. Only a fresh export (exportedID 0) is
                // registered, so a re-export leaves the orders' ExportedID unchanged; with auto
                // numbering the first and last issued numbers are saved as well.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department).Value))
                {
                    if (exportedID == 0)
                        RegisterExportTransactions(orders, m_startingInvoiceNbr, m_lastInvoiceNbr);
                }
                else
                {
                    if (exportedID == 0)
                        RegisterExportTransactions(orders);
                }

                // The file is flushed and closed before the commit, so the export record is
                // committed only after the file has been fully written.
                m_ExportWriter.Flush();
                m_ExportWriter.Close();


                // Commits the export record and order updates made by RegisterExportTransactions.
                Engine.CommitTransaction();

                return m_Transactions;
            }
            catch (Exception ex)
            {
                // Rolls back everything done since BeginTransaction, then passes the exception to
                // the caller.
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Keeps only the entries that parse as int after trimming spaces and single quotes, and
        /// joins them with commas. Example: "'12', 7,abc" gives "12,7". Null input or input with no
        /// valid entry gives an empty string.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            List<string> safeIds = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim().Trim('\''), out id))
                        safeIds.Add(id.ToString());
                }
            }
            return string.Join(",", safeIds);
        }

        private void GroupTransactionsByProduct(GenericCollection colOrders, Client client)
        {


        }

        private void GroupTransactionsByProjectProduct(GenericCollection colOrders, Client client)
        {

        }

        /// <summary>
        /// Writes one invoice block: the !TRNS, !SPL and !ENDTRNS definition rows, then one TRNS
        /// header built from the first matching order, then an SPL row for each line of every
        /// matching order. With a project, orders must belong to that client and that project; with
        /// null, they must belong to the client and have an empty ProjectName. The definition rows
        /// are written on every call, so each invoice block repeats them, and ENDTRNS is left to
        /// the caller.
        /// </summary>
        private void GroupTransactionsByNone(GenericCollection colOrders, Client client, Project project)
        {

            // Ensures the totals and the header are produced once per invoice and before the first
            // detail row.
            int headersWritten = 0;

            // The column order of these definition rows fixes the order in which
            // WriteInvoiceHeader, WriteTransactionDetails and WriteTaxLine must append their
            // values.
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\t" +
                                             "DUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE\t\t\t\t");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\tOTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
            m_ExportWriter.WriteLine("!ENDTRNS");

            foreach (Order order in colOrders)
            {
                if (order.Client.ID == client.ID)
                {
                    // A project order seen during a null-project call, or a project-less order
                    // seen during a project call, fails both branches and is skipped.
                    if ((order.ProjectName != string.Empty && project != null))
                    {
                        if (order.Project.ID == project.ID)
                        {
                            if (headersWritten == 0)
                            {
                                // Totals must be computed before WriteInvoiceHeader, because the
                                // header writes m_TotalPrice as its AMOUNT.
                                GetProjectInvoiceTotals(colOrders, client, project); // get the total of the invoice
                                WriteInvoiceHeader(order, colOrders, client, project); // write the header so long as we have recorded transactions
                                headersWritten += 1;
                            }

                            foreach (OrderLine orderLine in order.Lines)
                            {
                                // The order's own client is passed; it has the same ID as client
                                // here, because the order matched on client ID.
                                WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
                                m_Transactions += 1;
                            }
                        }
                    }
                    else if ((order.ProjectName == string.Empty && project == null))
                    {
                        if (headersWritten == 0)
                        {
                            GetNoProjectClientInvoiceTotals(colOrders, client); // get the total of the invoice
                            WriteInvoiceHeader(order, colOrders, client, null); // write the header so long as we have recorded transactions
                            headersWritten += 1;
                        }

                        foreach (OrderLine orderLine in order.Lines)
                        {
                            WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
                            m_Transactions += 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds net and tax over all lines of this client's orders on this project, matching on
        /// both project name and ID. Example: two lines with BaseAmount 10.005 and 4.994 add 10.01
        /// and 4.99 for a net of 15.00; taxes of 0.7004 and 0.3496 sum to 1.05, so m_TotalPrice
        /// becomes 16.05.
        /// </summary>
        private void GetProjectInvoiceTotals(GenericCollection colOrders, Client client, Project project)
        {
            foreach (Order order in colOrders)
            {
                // This is a complex join so we need to know which client the ticket belongs to
                if (order.Client.ID == client.ID && order.Project.Name == project.Name && order.Project.ID == project.ID)
                {
                    foreach (OrderLine ol in order.Lines)
                    {
                        // AwayFromZero rounds 10.005 up to 10.01, where the default banker's
                        // rounding would give 10.00.
                        m_TotalNetPrice += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        m_TotalTax += (DocumentLevelRounding ? ol.DocumentRoundedTotalVAT() : ol.LineRoundedTotalVAT());
                    }
                }
                // This rounding sits inside the order loop, so tax is rounded to cents after every
                // order rather than once per invoice.
                m_TotalTax = Math.Round(m_TotalTax, 2, MidpointRounding.AwayFromZero);
            }

            // The sum includes whatever the fields held before this call, which is why the export
            // loops clear them after each invoice.
            m_TotalPrice = (m_TotalNetPrice + m_TotalTax);
        }

        /// <summary>
        /// Same accumulation as GetProjectInvoiceTotals, but over this client's orders whose
        /// ProjectName is empty.
        /// </summary>
        private void GetNoProjectClientInvoiceTotals(GenericCollection colOrders, Client client)
        {
            foreach (Order order in colOrders)
            {
                // This is a complex join so we need to know which client the ticket belongs to
                if (order.Client.ID == client.ID && order.ProjectName == string.Empty)
                {
                    foreach (OrderLine ol in order.Lines)
                    {
                        m_TotalNetPrice += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        m_TotalTax += (DocumentLevelRounding ? ol.DocumentRoundedTotalVAT() : ol.LineRoundedTotalVAT());
                    }
                }
                m_TotalTax = Math.Round(m_TotalTax, 2, MidpointRounding.AwayFromZero);
            }

            m_TotalPrice = m_TotalNetPrice + m_TotalTax;
        }
        
        /// <summary>
        /// Appends one value per !TRNS column in that order, tab-separated, with ISAJE last and no
        /// trailing tab. TRNSID is the first matching order's ID, even when the invoice covers
        /// several orders.
        /// </summary>
        private void WriteInvoiceHeader(Order order, GenericCollection colOrders, Client client, Project project)
        {
            string line = "TRNS\t";

            line += (order.ID).ToString() + "\t";
            line += "INVOICE\t";
            line += GetInvoiceDate(order) + "\t"; //DATE
            line += GetAccountsReceivableAccount() + "\t"; //ACCNT
            line += GetClientName(client, project) + "\t"; //NAME
            line += GetHeaderClass(client) + "\t"; //CLASS
            // The only positive amount in the block; detail and tax rows carry negated amounts
            // against it.
            line += m_TotalPrice.ToString("0.00") + "\t";  //AMOUNT
            // GetDocNum advances the invoice counter, so it must be called exactly once per
            // header.
            line += GetDocNum(order) + "\t"; //DOCNUM
            line += string.Empty + "\t"; //MEMO
            line += "N" + "\t"; //CLEAR
            line += GetToPrint() + "\t"; //TOPRINT
            line += "Y" + "\t"; //NAMEISTAXABLE
            line += GetClientNameAddress(client) + "\t"; //ADDR1
            line += GetClientAddress(client) + "\t"; //ADDR2
            line += GetClientAddress2(client) + "\t"; //ADDR3
            line += GetClientAddress3(client) + "\t"; //ADDR4
            line += string.Empty + "\t"; //ADDR5
            line += GetDueDate(order, client) + "\t"; //DUEDATE
            line += GetTerms(client) + "\t"; //TERMS
            // Here only Payment and PaymentCard count as paid; PaymentCheck alone leaves PAID as
            // N.
            line += (order.Payment || order.PaymentCard ? "Y" : "N") + "\t"; //PAID
            line += string.Empty + "\t"; //PAYMETH
            line += GetShipVia(order) + "\t"; //SHIPVIA
            line += GetInvoiceDate(order) + "\t"; //SHIPDATE
            line += GetHeaderOther1(order) + "\t"; //OTHER1
            line += GetRep(client) + "\t"; //REP
            line += string.Empty + "\t"; //FOB
            line += GetPONum(order) + "\t"; //PONUM
            line += string.Empty + "\t"; //INVTITLE
            // Clients whose group RefNo is not 1 get the order's Custom2 here, and RefNo 1 gets a
            // fixed text; the same RefNo test controls the name prefix in GetClientName.
            line += (client.ClientGroup.RefNo != 1 ? order.Custom2 : "PO Box 0000 SAMPLETOWN ") + "\t"; //INVMEMO
            // Uses the order's Custom2 when present, otherwise the project name.
            line += (order.Custom2 != string.Empty ? order.Custom2 : order.Project.Name) + "\t"; //SADDR1
            line += order.Project.Address1 + "\t"; //SADDR2
            // Empty when the project has no post office, region or code.
            line += GetProjectCityStateZip(order) + "\t"; //SADDR3
            line += string.Empty + "\t"; //SADDR4
            line += string.Empty + "\t"; //SADDR5
            line += string.Empty + "\t"; //PAYITEM
            line += string.Empty + "\t"; //YEARTODATE
            line += string.Empty + "\t"; //WAGEBASE
            line += string.Empty + "\t"; //EXTRA
            line += GetToSend() + "\t"; //TOSEND
            line += "N" ; //ISAJE
            m_ExportWriter.WriteLine(line);
        }

        private void WriteTaxSurcharge(GenericCollection colOrders, Client client, Project project)
        {
            string line = "SPL\t";
            line += 0 + "\t";
            line += "INVOICE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += @"Sales Tax Payable" + "\t"; // Apply the sales Tax to the Tax Payable Account
            line += GetTaxVendorName(project) + "\t";
            line += GetHeaderClass(client) + "\t";
            line += ((decimal)-1.00 * m_TotalTaxSurcharge).ToString("0.00") + "\t";
            line += string.Empty + "\t"; //DOCNUM
            line += "Tax Surcharge 0.5% on $" + m_First5KRemainingBalance.ToString("0.00") + " of 1st 5k" + "\t"; //MEMO
            line += "N" + "\t" + "-1\t";
            line += m_TotalTaxSurcharge.ToString("0.00") + "\t"; //PRICE
            line += "0.5% Tax Surcharge" + "\t"; //INVITEM
            line += string.Empty + "\t"; //PAYMETH
            line += "N" + "\t"; //TAXABLE
            line += "N" + "\t"; //VALADJ
            line += "NOTHING" + "\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += string.Empty + "\t"; //OTHER2
            line += string.Empty + "\t"; //OTHER3
            line += string.Empty + "\t"; //PAYITEM
            line += string.Empty + "\t"; //YEARTODATE
            line += string.Empty + "\t"; //WAGEBASE
            line += string.Empty + "\t"; //EXTRA
            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Writes one SPL row for an order line as a credit: AMOUNT is the negated BaseAmount, so a
        /// BaseAmount of 150 writes -150.00, and QNTY is negated as well. The TRNSTYPE setting is
        /// read again for every line.
        /// </summary>
        private void WriteTransactionDetails(Client client, Product item, OrderLine orderLine)
        {
            string line = "SPL\t";
            // The SPLID column carries the line's WheighingNo.
            line += orderLine.WheighingNo + "\t";
            // A line becomes a cash sale only when the QBSalesReceipts setting is on and the order
            // has any of the three payment flags set; otherwise it is an invoice line.
            if (Convert.ToBoolean(DBAccess.GetAppSetting("QBSalesReceipts", false, null, BOLibrary.CurrentDepartment).Value))
            {
                if (orderLine.Order.PaymentCard == true || orderLine.Order.PaymentCheck == true || orderLine.Order.Payment == true)
                {
                    line += "CASH SALE" + "\t"; //TRNSTYPE
                }
                else
                {
                    line += "INVOICE" + "\t";
                }
            }
            else
            {
                line += "INVOICE" + "\t";
            }
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            // When the income account is empty, the ACCNT value is not appended, a warning is
            // shown for this line, and m_GoodExport causes the whole export to roll back before
            // registration.
            if (orderLine.Product.QBIncomeAccount == "")
            {
                MessageBox.Show("Warning: \n" + orderLine.Product.Name + " has an empty Income Account field.  \nPlease populate and regenerate export.");
                m_GoodExport = false;
            }
            else
            {
                line += orderLine.Product.QBIncomeAccount + "\t"; //ACCNT
            }
            line += string.Empty + "\t"; //NAME      Introducing null name field because class and name with
            //colons creates problems importing transation into quickbooks
            line += GetDetailsClass(client, orderLine) + "\t"; //CLASS
            line += ((decimal)-1.00 * orderLine.BaseAmount).ToString("0.00") + "\t"; //AMOUNT
            line += string.Empty + "\t"; //DOCNUM
            line += GetDescription(orderLine) + "\t"; //MEMO
            line += "N" + "\t"; //CLEAR
            line += GetQnty(orderLine) + "\t"; //QNTY
            line += GetLineUnitPrice(orderLine) + "\t"; //PRICE
            line += GetProductName(orderLine.Product) + "\t";
            line += string.Empty + "\t"; //PAYMETH
            // Y when the line has a positive VAT percentage of its own or m_TaxRate is positive,
            // otherwise N.
            line += (orderLine.VATPercent > 0 || m_TaxRate > 0 ? "Y" : "N" ) + "\t"; //TAXABLE
            line += "N" + "\t"; //VALADJ
            line += "NOTHING" + "\t";
            // Falls back to the finish time when DeliveryDate holds DateTime.MinValue.
            line += (orderLine.Order.DeliveryDate != DateTime.MinValue ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t"; //SERVICEDATE
            line += GetOther1(orderLine) + "\t"; //OTHER2
            line += GetOther2(orderLine) + "\t"; //OTHER3
            line += string.Empty + "\t"; //PAYITEM
            line += string.Empty + "\t"; //YEARTODATE
            line += string.Empty + "\t"; //WAGEBASE
            line += string.Empty + "\t"; //EXTRA
            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Writes the tax SPL row for an invoice. Both callers in this class pass a null ticket, so
        /// TRNSTYPE is INVOICE and AMOUNT is the negated m_TotalTax; a tax total of 12.34 writes
        /// -12.34. The row ends with AUTOSTAX after the EXTRA column.
        /// </summary>
        private void WriteTaxLine(Client client, Order ticket, Project project)
        {
            decimal mvaFactor = decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), System.Globalization.CultureInfo.InvariantCulture);

            string line = "SPL\t";
            line += 0 + "\t";
            // Only with a ticket and sales receipts enabled does the paid check apply; otherwise
            // the row is typed INVOICE.
            if (Convert.ToBoolean(DBAccess.GetAppSetting("QBSalesReceipts", false, null, BOLibrary.CurrentDepartment).Value) && ticket != null)
            {
                if (ticket.PaymentCard == true || ticket.PaymentCheck == true || ticket.Payment == true)
                    line += "CASH SALE" + "\t";
            }
            else
                line += "INVOICE" + "\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += @"Sales Tax Payable" + "\t"; // Apply the sales Tax to the Account
            line += GetTaxVendorName(project) + "\t"; // Tax Vendor Name
            line += string.Empty + "\t";
            // One department, matched by Name, always writes a zero tax amount.
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Northfield Quarry Co")
            {
                line += (0).ToString("0.00") + "\t";
            }
            else
            {

                if (ticket != null)
                    line += ((decimal)-1.00 * Math.Round(ticket.Lines.TotalVAT(), 2, MidpointRounding.AwayFromZero)).ToString("0.00") + "\t"; //AMOUNT
                else
                    line += ((decimal)-1.00 * m_TotalTax).ToString("0.00") + "\t";

            }
            line += "0" + "\t"; //DOCNUM
            line += GetSalesTaxDescription(client) + "\t";
            line += "N" + "\t"; //CLEAR
            line += string.Empty + "\t"; //QNTY
            // One department writes the SalesTax setting text as the rate, or 0.0 when it is "Non
            // Taxable"; every other department gets GetSalesTax plus a percent sign, such as
            // 7.000%.
            if (BOLibrary.CurrentDepartment.ToString() == "Highland Dirtworks")
            {
                if (m_SalesTaxName == "Non Taxable")
                {
                    line += "0.0" + "\t";
                }
                else
                {
                    line += m_SalesTaxName + "\t";
                }
            }
            else
            {
                line += GetSalesTax(client, project) + "%" + "\t";
            }

            line += GetSalesTaxName(client, null, project) + "\t"; //ITEM
            line += string.Empty + "\t"; //PAYMETH
            line += "N" + "\t"; //TAXABLE
            line += "N" + "\t"; //VALADJ
            line += "NOTHING" + "\t";
            line += string.Empty + "\t"; //SERVICEDATE
            line += string.Empty + "\t"; //OTHER2
            line += string.Empty + "\t"; //OTHER3
            line += string.Empty + "\t"; //PAYITEM
            line += string.Empty + "\t"; //YEARTODATE
            line += string.Empty + "\t"; //WAGEBASE
            line += string.Empty + "\t"; //EXTRA
            line += "AUTOSTAX";
            m_ExportWriter.WriteLine(line);
        }

        private string GetSalesTaxDescription(Client client)
        {
            return "Sales Tax";
        }

        /// <summary>
        /// Picks the tax item name per department: several departments give exempt clients
        /// "Exempt", one uses the project type name (empty when there is no project), and the
        /// default is the SalesTax setting, or "Sales Tax" when that setting is empty.
        /// </summary>
        private string GetSalesTaxName(Client client, OrderLine orderLine, Project project)
        {
            if (BOLibrary.CurrentDepartment.ToString() == "Harbor Pines Holdings")
            {
                if (client.TaxExempt)
                    return "Exempt";
                else
                    return "Other Sales Tax";
            }
            else if (BOLibrary.CurrentDepartment.ToString() == "Coastal Stone Supply")
            {
                if (client.TaxExempt)
                    return "Exempt";
                else if (m_TaxRate == .06M)
                    return "6.0% Sales Tax";
                else
                    return "6.5% Sales Tax";
            }
            else if (BOLibrary.CurrentDepartment.ToString() == "Summit Builders Group")
            {
                if (project != null)
                    return project.ProjectType.Name;
                else
                    return string.Empty;
            }
            else if(BOLibrary.CurrentDepartment.ToString() == "Bayside Dredging")
            {
                if (client.TaxExempt)
                    return "Exempt";
                else
                    return m_SalesTaxName != string.Empty ? m_SalesTaxName : "Sales Tax";
            }
            else
            {
                return m_SalesTaxName != string.Empty ? m_SalesTaxName : "Sales Tax";
            }
        }

        /// <summary>
        /// Returns the tax rate as text. In the default path the precedence is: an exempt project
        /// gives 0.000; an exempt client gives the project's rate if set, else 0.000; then the
        /// project rate, the client rate, and finally the MVAFactor database setting with "7" as
        /// its default. Example: a non-exempt client with VATPercent 0 on a project with VATPercent
        /// 6.5 returns 6.500.
        /// </summary>
        private string GetSalesTax(Client client, Project project)
        {
            if (BOLibrary.CurrentDepartment.ToString() == "Bayside Dredging")
            {
                if (client.TaxExempt)
                    return "0.00";
                else if (client.VATPercent == 0)
                    return decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), System.Globalization.CultureInfo.InvariantCulture).ToString();
                else
                    return client.VATPercent.ToString("0.000");
            }
            else if (BOLibrary.CurrentDepartment.ToString() == "Coastal Stone Supply")
            {
                if (client.TaxExempt)
                    return "0.00";
                else if (m_TaxRate == .06M)
                    return "6.00";
                else
                    return "6.50";
            }
            else
            {
                // A project's own rate or exemption is checked before the client's.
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
                        return decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), System.Globalization.CultureInfo.InvariantCulture).ToString("0.000");
                }
                else
                {
                    if (client.TaxExempt)
                        return "0.000";
                    else if (client.VATPercent != 0)
                        return client.VATPercent.ToString("0.000");
                    else
                        return decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), System.Globalization.CultureInfo.InvariantCulture).ToString("0.000");
                }
            }
        }

        /// <summary>
        /// OTHER1 of the header: department-specific values such as a custom order field, the date
        /// range as MM/dd - MM/dd, or the project code, and the order's DepRunningNo otherwise.
        /// </summary>
        private string GetHeaderOther1(Order order) // A lot of weird crap goes here
        {
            if (BOLibrary.CurrentDepartment.ToString() == "Greenfield Earthworks")
                return order.Custom3; //surveyor's info
            else if (BOLibrary.CurrentDepartment.ToString() == "Ridgeway Supply Co.")
                return m_FromDate.ToString("MM/dd") + " - " + m_ToDate.ToString("MM/dd");
            else if (BOLibrary.CurrentDepartment.ToString() == "Coastal Stone Supply")
                return order.Project.Code;
            else if (BOLibrary.CurrentDepartment.Name.ToString() == "Northfield Quarry Co")
                return string.Empty;
            else if (BOLibrary.CurrentDepartment.Name == "Pinecrest Rock Products")
                return order.ProjectName;
            else
                return order.DepRunningNo.ToString();
        }

        /// <summary>
        /// Vendor name for tax rows. Outside the two named departments it uses the SalesTaxVendor
        /// setting; when that is empty, a warning is shown on each call and an empty value is
        /// written, but the export continues.
        /// </summary>
        private string GetTaxVendorName(Project project)
        {
            if (BOLibrary.CurrentDepartment.ToString() == "Delta Paving Partners")
                return "MAPLEWOOD TAX VENDOR";
            else if (BOLibrary.CurrentDepartment.ToString() == "Summit Builders Group")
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
                    MessageBox.Show("Warning: \nThe Sales Tax Vendor field is empty.  \nPlease populate and regenerate export.");
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// INVITEM of detail rows, chosen by the department's GetProductNamesFrom. Group and type
        /// modes join with a colon, so group Sand and product Fine give Sand:Fine. Non-empty
        /// results pass through Escape; an empty AccountNo shows a warning and writes nothing, but
        /// does not mark the export bad.
        /// </summary>
        private string GetProductName(Product product)
        {
            if (BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.ProductAccountField)
            {
                if (product.AccountNo == string.Empty)
                {
                    MessageBox.Show("Warning: \n" + product.Name + " has an empty Account field.  \nPlease populate and regenerate export.");
                    return string.Empty;
                }
                else
                    return Escape(product.AccountNo);
            }
            else if (BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.ProductGroup)
                return Escape(product.ProductGroup.Name + ":" + product.Name);
            else if (BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.ProductTypes)
                return Escape(product.ProductType.Name + ":" + product.Name);
            else if (BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.QuickBooksExportCode)
                return Escape(product.Remarks);
            else
                return Escape(product.Name);
        }

        /// <summary>
        /// With AutoAssignInvoiceNumbers on, the first call returns the starting number and each
        /// later call returns one more. Example: a start of 1000 and three invoices give 1000, 1001
        /// and 1002, leaving m_lastInvoiceNbr at 1002 for registration. With the setting off,
        /// DOCNUM is empty.
        /// </summary>
        private string GetDocNum(Order order)
        {
            if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, BOLibrary.CurrentDepartment).Value))
            {
                if (m_Counter == 0)
                    m_lastInvoiceNbr = m_startingInvoiceNbr;
                if (m_Counter != 0)
                    m_lastInvoiceNbr += 1;
                m_Counter += 1;

                return m_lastInvoiceNbr.ToString();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Double quotes are turned into two single quotes first, so Escape only wraps the name
        /// when it contains a comma or a newline.
        /// </summary>
        private string GetDescription(OrderLine ol)
        {
            return Escape(ol.Product.Name.Replace("\"", "''"));
        }

        private string GetRep(Client client)
        {
            return string.Empty;
        }


        private string GetPayMethod(Order order)
        {
            if (order.Payment)
                return "CASH";
            else if (order.PaymentCheck)
                return "CHECK";
            else if (order.PaymentCard)
                return order.Custom2;
            else return string.Empty;
        }

        private string GetSalesReceiptsAccount()
        {
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Evergreen Reclaim" || BOLibrary.CurrentDepartment.Name.ToString() == "Midvale Crushing" ||
                (BOLibrary.CurrentDepartment).ToString() == "Summit Builders Group")
                return "Undeposited Funds";
            return "Deposits on Hand";
        }

        /// <summary>
        /// Returns N for two named departments and Y for all others.
        /// </summary>
        private string GetToPrint()
        {
            if ((BOLibrary.CurrentDepartment).ToString() == "Harbor Pines Holdings" || (BOLibrary.CurrentDepartment).ToString() == "Redstone Yard")
                return "N";
            else
                return "Y";
        }

        /// <summary>
        /// Returns Y for one named department and N for all others.
        /// </summary>
        private string GetToSend()
        {
            if ((BOLibrary.CurrentDepartment).ToString() == "Harbor Pines Holdings")
                return "Y";
            else
                return "N";
        }

        private string GetHeaderClass(Client client)
        {
            return string.Empty;
        }

        /// <summary>
        /// CLASS of detail rows: the product recipe for one department, the product type name for
        /// another, and empty for the rest.
        /// </summary>
        private string GetDetailsClass(Client client, OrderLine orderLine)
        {
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Northfield Quarry Co")
                return orderLine.Product.Recipe;
            else if ((BOLibrary.CurrentDepartment).ToString() == "Delta Paving Partners")
                return orderLine.Product.ProductType.Name;

            return string.Empty;
        }

        /// <summary>
        /// SHIPVIA: one department uses the order's vehicle registration, and another drops the
        /// first three characters of the vehicle group's text, which therefore needs at least three
        /// characters or Remove throws.
        /// </summary>
        private string GetShipVia(Order order)
        {
            if ((BOLibrary.CurrentDepartment).ToString() == "Greenfield Earthworks")
                return order.VehicleRegNo;
            else if ((BOLibrary.CurrentDepartment).ToString() == "Ridgeway Supply Co.")
                return order.Vehicle.VehicleGroup.ToString().Remove(0, 3);
            return string.Empty;
        }

        /// <summary>
        /// Builds "office, region code" when any of the three parts is non-empty; the separators
        /// stay even when some parts are blank.
        /// </summary>
        private string GetProjectCityStateZip(Order order)
        {
            if (order.Project.PostOffice != string.Empty || order.Project.PostCode.PostRegion.Name != string.Empty || order.Project.PostCode.Code != string.Empty)
                return order.Project.PostOffice + ", " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code;
            else
                return string.Empty;
        }

        /// <summary>
        /// PONUM: a custom order field for several departments; one department uses Custom4 only
        /// when the order's project ID is 0; otherwise the project's Address2 is used.
        /// </summary>
        private string GetPONum(Order order)
        {
            if ((BOLibrary.CurrentDepartment).ToString() == "Redstone Yard")
                return order.Custom2;
            else if ((BOLibrary.CurrentDepartment).ToString() == "Greenfield Earthworks")
                return order.Custom2;
            else if (BOLibrary.CurrentDepartment.Name == "Ridgeway Supply Co." && order.Project.ID == 0)
                return order.Custom4;
            else if (BOLibrary.CurrentDepartment.Name == "Pinecrest Rock Products")
                return order.Custom2;
            else if (BOLibrary.CurrentDepartment.Name == "Oakdale Supply")
                return order.Custom1;
            else
                return order.Project.Address2;
        }

        /// <summary>
        /// One department dates its invoices with today's date; all others use the end of the
        /// export range.
        /// </summary>
        private string GetInvoiceDate(Order order)
        {
            if ((BOLibrary.CurrentDepartment).ToString() == "Ridgeway Supply Co.")
                return DateTime.Now.ToString("MM/dd/yyyy");
            else
                return m_ToDate.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// When the client group's RefNo is not 1, the name is prefixed with "COD Customers:", so
        /// the name written contains a colon.
        /// </summary>
        private string GetClientName(Client client, Project project)
        {
            if ((client.ClientGroup.RefNo != 1 ))
            {
                return "COD Customers:" + client.Name;
            }
            return client.Name;
        }

        private string GetClientNameAddress(Client client) //address1 - company name
        {
            if ((BOLibrary.CurrentDepartment).ToString() == "Copperhill Pit")
                return client.Address1;
            else
                return client.Name;
        }

        private string GetClientAddress(Client client) //address2 - company address
        {
            if ((BOLibrary.CurrentDepartment).ToString() == "Copperhill Pit")
                return client.Address2;
            else
                return client.Address1;
        }

        /// <summary>
        /// ADDR3 and ADDR4 work as a pair: with an Address2, ADDR3 is Address2 and ADDR4 the city
        /// line; without one, ADDR3 is the city line and ADDR4 is empty, so the city line appears
        /// only once. Two departments always take Address2 here, which may be blank.
        /// </summary>
        private string GetClientAddress2(Client client) // address3  - post code
        {
            if ((BOLibrary.CurrentDepartment).ToString() == "Evergreen Reclaim" || BOLibrary.CurrentDepartment.Name.ToString() == "Northfield Quarry Co")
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
        /// Returns the city line only when Address2 is set, matching the fallback in
        /// GetClientAddress2.
        /// </summary>
        private string GetClientAddress3(Client client) // address4 - address 5
        {
            if (client.Address2 == string.Empty)
                return string.Empty;
            else
                return client.PostOffice + ", " + client.State + " " + client.PostCode.Code;
        }

        /// <summary>
        /// Due date text for the header. One department uses the 20th of the month after the
        /// delivery date, or after the finish time when there is no delivery date; another reads
        /// the client's Remarks as terms. The default follows the DefaultTerms setting, whose codes
        /// GetTerms also uses, so the two switches must stay in step.
        /// </summary>
        private string GetDueDate(Order order, Client client)
        {
            if (BOLibrary.CurrentDepartment.Name == "Pinecrest Rock Products")
                return "Due on receipt";
            else if ((BOLibrary.CurrentDepartment).ToString() == "Greenfield Earthworks")
            {
                DateTime date = order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate : order.Finish_DateTime;

                // AddMonths clamps the day to the end of the month, so a delivery on the 31st
                // still lands in the following month, and the day is then replaced by 20.
                string month = date.AddMonths(1).ToString("MM");
                string day = "20";
                string year = date.AddMonths(1).ToString("yyyy");

                return month + "/" + day + "/" + year;
            }
            else if ((BOLibrary.CurrentDepartment).ToString() == "Riverbend Stone Works")
            {
                // Remarks must match these exact texts; anything else writes a warning sentence
                // into the DUEDATE column instead of stopping the export.
                if (order.Client.Remarks == "Net 10th")
                {
                    string month = m_ToDate.AddMonths(1).ToString("MM");
                    string day = "10";
                    string year = m_ToDate.AddMonths(1).ToString("yyyy");

                    return month + "/" + day + "/" + year;
                }
                else if (order.Client.Remarks == "Net 30" || order.Client.Remarks == "")
                {
                    return m_ToDate.AddDays(30).ToString("MM/dd/yyyy");
                }
                else if (order.Client.Remarks == "Due on receipt")
                {
                    return "Due on receipt";
                }
                else
                    return "WARNING:" + order.Client.Name + " has an unknown due date in the Remarks field.";
            }
            else
            {
                // Code "0" adds 30 days to the end date, "1" adds 15, "2" uses the end date
                // itself, "3" adds the client's TermsOfPayment days, and any other value falls
                // back to 30 days.
                string defaultTerms = DBAccess.GetAppSetting("DefaultTerms", "0", null, BOLibrary.CurrentDepartment).Value.ToString();
                switch (defaultTerms)
                {
                    case "0":
                        return m_ToDate.AddDays(30).ToString("MM/dd/yyyy");
                    case "1":
                        return m_ToDate.AddDays(15).ToString("MM/dd/yyyy");
                    case "2":
                        return m_ToDate.ToString("MM/dd/yyyy");
                    case "3":
                        return m_ToDate.AddDays(client.TermsOfPayment).ToString("MM/dd/yyyy");
                    default:
                        return m_ToDate.AddDays(30).ToString("MM/dd/yyyy");
                }
            }
        }

        /// <summary>
        /// Terms text for the header, with department-specific sources such as client Remarks or
        /// Bank, and a default based on the DefaultTerms setting.
        /// </summary>
        private string GetTerms(Client client)
        {
            if ((BOLibrary.CurrentDepartment).ToString() == "Greenfield Earthworks")
                return "DUE BY THE 20TH";
            else if (BOLibrary.CurrentDepartment.Name == "Delta Paving Partners")
                return client.Remarks;
            else if ((BOLibrary.CurrentDepartment).ToString() == "Riverbend Stone Works")
            {
                if (client.Remarks != "")
                    return client.Remarks;
                else
                    return "Net 30";
            }
            else if ((BOLibrary.CurrentDepartment).ToString() == "Ridgeway Supply Co.")
                return client.Bank;
            else if ((BOLibrary.CurrentDepartment).ToString() == "Granite Reuse Company")
            {
                if (client.Remarks != "")
                {
                    return client.Remarks;
                }
                else
                    return "NET 30";
            }
            else if (BOLibrary.CurrentDepartment.Name == "Pinecrest Rock Products")
                return "Due on receipt";
            else
            {
                // Mirrors GetDueDate's codes. With "3", a TermsOfPayment of 10 gives Net 10 and a
                // TermsOfPayment of 0 gives Due on receipt.
                string defaultTerms = DBAccess.GetAppSetting("DefaultTerms", "0", null, BOLibrary.CurrentDepartment).Value.ToString();
                switch (defaultTerms)
                {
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
                            return "Net " + client.TermsOfPayment.ToString();
                    default:
                        return "Net 30";
                }
            }
        }

        /// <summary>
        /// PRICE of a detail row, derived by dividing BaseAmount by the line's quantity. M3stk is
        /// used when it is positive, otherwise Net; in Pounds, net weights and non-product M3stk
        /// values are divided by 2000 first. Example: BaseAmount 300 and Net 40000 in Pounds give
        /// 300 / 20 = 15.00.
        /// </summary>
        private string GetLineUnitPrice(OrderLine ol)
        {
            // A product with this exact name always gets a fixed percentage text instead of a
            // computed price; GetQnty leaves its quantity empty.
            if (ol.Product.Name == "RIDGEWAY SUPPLY FUEL SURCHARGE")
                return "7.68%";
            else if (BOLibrary.CurrentDepartment.Name.ToString() == "Northfield Quarry Co")
            {

                if (ol.M3stk > 0)
                {
                    // This department divides by 2204.6 instead of 2000, whatever m_dbUnit is, and
                    // rounds half away from zero to cents; product-category M3stk values are used
                    // as they are.
                    if (ol.Product.Category != ProductCategory.Product)
                        return Math.Round(ol.BaseAmount / (ol.M3stk / 2204.6M), 2, MidpointRounding.AwayFromZero).ToString("0.00");
                    else
                        return Math.Round(ol.BaseAmount / ol.M3stk, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                }
                else
                    return Math.Round(ol.BaseAmount / (ol.Net / 2204.6M), 2, MidpointRounding.AwayFromZero).ToString("0.00");
            }
            else
            {
                if (ol.M3stk > 0)
                {
                    if (ol.Product.Category != ProductCategory.Product)
                    {
                        // Outside that department, results are formatted to cents without explicit
                        // rounding.
                        if (m_dbUnit == "Pounds")
                            return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.00");
                        else
                            return (ol.BaseAmount / ol.M3stk).ToString("0.00");
                    }
                    else
                        return (ol.BaseAmount / ol.M3stk).ToString("0.00");
                }
                else
                {
                    if ((BOLibrary.CurrentDepartment).ToString() == "Greenfield Earthworks")
                    {
                        // When the product has a second unit (Unit2 ID not 0), the stored unit
                        // price is written with three decimals instead of being computed.
                        if (ol.Product.Unit2.ID != 0)
                            return ol.ProdUnitPrice.ToString("0.000");
                        else
                        {
                            if (m_dbUnit == "Pounds")
                                return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.000");
                            else
                                return (ol.BaseAmount / ol.Net).ToString("0.000");
                        }
                    }
                    else
                    {
                        // A zero Net falls back to the stored unit price rather than dividing.
                        if (ol.Net == 0)
                            return ol.ProdUnitPrice.ToString("0.00");
                        else if (m_dbUnit == "Pounds")
                            return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.00");
                        else
                            return (ol.BaseAmount / ol.Net).ToString("0.00");
                    }
                }
            }
        }

        /// <summary>
        /// Example: 6" Pipe becomes "6"" Pipe", since the quote is doubled and then the whole value
        /// is wrapped. Values without a comma, quote or newline are returned unchanged.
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
        /// QNTY is negative to match the credit AMOUNT. Example: Net 40000 in Pounds gives -20.000;
        /// without Pounds, Net is written with four decimals. One department always writes 0.00,
        /// and the fixed-price surcharge product writes an empty value.
        /// </summary>
        private string GetQnty(OrderLine ol)
        {
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Northfield Quarry Co")
                return (0).ToString("0.00");
            else
            {
                if (ol.Product.Name == "RIDGEWAY SUPPLY FUEL SURCHARGE")
                    return string.Empty;
                else if (ol.M3stk > 0)
                {
                    if (ol.Product.Category != ProductCategory.Product)
                    {
                        if (m_dbUnit == "Pounds")
                            return Math.Round((-1 * ol.M3stk) / 2000, 3, MidpointRounding.AwayFromZero).ToString("0.000");
                        else
                            return (-1 * ol.M3stk).ToString("0.000");
                    }
                    else
                        return (-1 * ol.M3stk).ToString("0.000");
                }
                else
                {
                    if (m_dbUnit == "Pounds")
                        return Math.Round((-1 * ol.Net / 2000), 3, MidpointRounding.AwayFromZero).ToString("0.000");
                    else
                        return (-1 * ol.Net).ToString("0.0000");
                }
            }
        }



        /// <summary>
        /// OTHER3 per department, defaulting to the escaped product name. For one department the
        /// first branch needs a product name containing DUMP; other lines from that department fall
        /// through to the Remarks branch. One branch tests CurrentCompany rather than
        /// CurrentDepartment.
        /// </summary>
        private string GetOther2(OrderLine ol)
        {
            if (BOLibrary.CurrentDepartment.ToString() == "Riverbend Stone Works" && ol.Product.Name.Contains("DUMP"))
                    return ol.Product.Remarks + " - " + ol.Order.Vehicle.RegNo;
            else if (BOLibrary.CurrentDepartment.ToString() == "Ridgeway Supply Co." || BOLibrary.CurrentDepartment.ToString() == "Granite Reuse Company"
                 || BOLibrary.CurrentDepartment.ToString() == "Riverbend Stone Works" || BOLibrary.CurrentDepartment.ToString() == "Oakdale Supply")
                return ol.Product.Remarks;
            else if ((BOLibrary.CurrentDepartment.ToString() == "Greenfield Earthworks"))
                return ol.Order.Vehicle.RegNo.ToString();
            else if (BOLibrary.CurrentDepartment.ToString() == "Redstone Yard")
                return ol.Order.Custom2;
            else if (BOLibrary.CurrentDepartment.ToString() == "Kestrel Ventures (Pit)")
                return (ol.S1_Weight / 2000).ToString("0.00") + "   |   " + (ol.S2_Weight / 2000).ToString("0.00");
            else if (BOLibrary.CurrentDepartment.Name == "Pinecrest Rock Products")
                return ol.Product.Unit.Name;
            else if (BOLibrary.CurrentCompany.ToString() == "Copperhill Pit")
                return ol.Order.Project.RefNo.ToString() + " | " + ol.Order.Project.Name;
            else if (BOLibrary.CurrentDepartment.Name.ToString() == "Northfield Quarry Co" || (BOLibrary.CurrentDepartment).ToString() == "Westbrook Minerals")
                return ol.Order.Vehicle.RegNo.ToString();
            else if ((BOLibrary.CurrentDepartment).ToString() == "Stonegate Quarry")
                return ol.Order.DepRunningNo.ToString();
            else
                return Escape(ol.Product.Name);

        }

        /// <summary>
        /// Scans AppSettings rows named AppDBUnit: "12" maps to Tons, "8" to Pounds, and any other
        /// value shows a message and leaves the unit unchanged. With several rows the last
        /// recognised one wins, and with none the result is empty, which the arithmetic treats like
        /// any other non-Pounds unit.
        /// </summary>
        private string GetDBUnit()
        {
            string unit = string.Empty;
            // Using GenericCollection because DBAccess doesnt have all the appSetting names from Dynamic Collection.
            GenericCollection oAppSetting = new GenericCollection("AppSettings");
            oAppSetting.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            oAppSetting.ReadCollection();

            foreach (AppSetting setting in oAppSetting)
            {
                if (setting.Value == "12")
                    unit = "Tons";
                else if (setting.Value == "8")
                    unit = "Pounds";
                else
                    MessageBox.Show("DB Unit is unknown.");
            }

            return unit;
        }

        /// <summary>
        /// Supplies the OTHER2 value of detail rows. One department uses Custom1 only when it is
        /// not empty, otherwise falling through to the DepRunningNo default.
        /// </summary>
        private string GetOther1(OrderLine ol)
        {
            if ((BOLibrary.CurrentDepartment).ToString() == "Delta Paving Partners")
                return ol.Order.DepRunningNo + " | " + ol.Order.Project.Name;
            else if ((BOLibrary.CurrentCompany).ToString() == "Copperhill Pit")
                return ol.Order.DepRunningNo + " | " + ol.Order.VehicleRegNo;
            else if ((BOLibrary.CurrentDepartment).ToString() == "Highland Dirtworks" && ol.Order.Custom1 != "")
                return ol.Order.Custom1.ToString();
            else if ((BOLibrary.CurrentDepartment).ToString() == "Westbrook Minerals")
                return ol.Order.DepRunningNo + " | " + ol.Order.Custom1;
            else if ((BOLibrary.CurrentDepartment).ToString() == "Stonegate Quarry")
                return string.Empty;
            return ol.Order.DepRunningNo.ToString();

        }

        /// <summary>
        /// Inserts one ExportedData row and reads back its new identity with SCOPE_IDENTITY in the
        /// same statement. It then stamps that ID on every exported order and saves them, which is
        /// what lets a later call re-export these orders by exportedID.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // The dates are formatted with the invariant culture, so the text does not depend on
            // the machine's regional settings.
            string exportedResult = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID +
                                                                    ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId + ",'" + m_FileName + "'," + "'QuickBooks'" +
                                                                    ") SELECT SCOPE_IDENTITY()");

            // Every order in the collection gets the same ID, including any that fell outside all
            // invoices.
            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(exportedResult);

            colOrders.WriteCollection();
        }

        /// <summary>
        /// Same as the overload above, but it also stores the first and last invoice numbers that
        /// the dialog and GetDocNum left in the fields.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
        {
            string exportedResult = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, FirstInvoiceNumber, LastInvoiceNumber) VALUES (" +
                                                                    m_departmentID + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId + ",'" + m_FileName + "'," + "'QuickBooks'" +
                                                                    "," + m_startingInvoiceNbr + "," + m_lastInvoiceNbr +
                                                                    ") SELECT SCOPE_IDENTITY()");
            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(exportedResult);

            colOrders.WriteCollection();
        }
        #endregion

    }
}
