/*
 * Builds PDF ticket reports for the completed orders named in a list of scheduled-email entries,
 * mails them to the parties tied to each order, and writes each send result back onto those
 * entries. SendEmail drives the run: it loads and de-duplicates the orders, preloads per-project,
 * per-client and per-product weighing history, and fetches the ticket detail rows through a stored
 * procedure. Then, for each recipient setting that is switched on or named by a scheduled entry,
 * it splits the rows into recipient groups. SendGroupEmail fills each row with images and running
 * totals kept in the shared Variables dictionary, and cuts each group into batches of
 * MaxTicketsPerEmail rows. CreatePdfAndEmail renders each batch from the ticket template, writes
 * it to the DailyEmailTickets folder and sends it through the reused SmtpClient and MailMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

using System.Net;
using System.Net.Mail;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    class OrderTicketEmail : IDisposable
    {
        /// <summary>
        /// Win32 CloseHandle, called from Dispose(bool) with the handle field on both the explicit
        /// path and the finalizer path.
        /// </summary>
        [DllImport("Kernel32")]
        private extern static Boolean CloseHandle(IntPtr handle);
        private IntPtr handle;

        /// <summary>
        /// Reused for every send; SetupSmtp sets host, port, credentials and SSL on it again before
        /// each batch, so settings changed between batches take effect.
        /// </summary>
        SmtpClient m_SmtpClient;
        /// <summary>
        /// Path of the report template that SendEmail loads. Both constructors read the
        /// TicketTemplate setting for BOLibrary.CurrentDepartment, not for the department passed
        /// in.
        /// </summary>
        string m_TicketTemplatePath = string.Empty;
        /// <summary>
        /// Holds one table per recipient group built by BuildTablesToEmail; it is cleared at the
        /// start of each setting, so it only ever reflects the setting being sent.
        /// </summary>
        DataSet m_DataSet;
        /// <summary>
        /// Holds the current batch at Tables[0]: a schema clone of one group table that fills with
        /// up to MaxTicketsPerEmail rows, is bound to the report, and is emptied after each PDF.
        /// </summary>
        DataSet m_DataSetProcess;

        /// <summary>
        /// Loaded once per SendEmail from the template; each batch registers its data again and
        /// recompiles the report before rendering.
        /// </summary>
        private Stimulsoft.Report.StiReport report;
        /// <summary>
        /// One message object reused for every batch; CreateMailMessage clears its recipients,
        /// attachments, subject and body before refilling them.
        /// </summary>
        MailMessage m_MailMessage;
        /// <summary>
        /// Timestamp taken once per batch, so the exported PDF name and the attachment path built
        /// from it match even if the minute changes between the two calls.
        /// </summary>
        DateTime m_DateTime;

        /// <summary>
        /// Department whose orders, settings and SMTP options drive the run; orders from other
        /// departments are dropped.
        /// </summary>
        Department m_Department;
        /// <summary>
        /// Batch size: a group with more rows than this is split over several emails.
        /// </summary>
        int m_MaxTicketsPerEmail;

        AppSetting m_LastDateSent;
        /// <summary>
        /// Earliest S2 weighing time among the kept orders, truncated to midnight by
        /// GetUniqueOrdersAndMinDate.
        /// </summary>
        DateTime minDate;
        /// <summary>
        /// Queue of orders to mail. It is read to pick orders and settings, and each matching entry
        /// gets its send result written back in CreatePdfAndEmail.
        /// </summary>
        List<ScheduledEmails> scheduledEmails;

        /// <summary>
        /// Weighing history keyed by project ID. Each string array is one result row of the query
        /// in GetProjectCollections, in its column order: index 2 vehicle, 3 product, 4 client, 5
        /// weighing time, 6 weight, 7 M3Stk, 8 amount.
        /// </summary>
        Dictionary<int, List<string[]>> ProjectCollections;
        /// <summary>
        /// Keyed by client ref no. The arrays follow the query in GetClientCollections: index 2
        /// project, 3 product, 4 weighing time, 5 weight, 6 M3Stk, 7 amount.
        /// </summary>
        Dictionary<int, List<string[]>> ClientCollections;
        /// <summary>
        /// Keyed by product ID. The arrays follow the query in GetProductCollections: index 2
        /// weighing time, 3 weight, 4 M3Stk, 5 amount.
        /// </summary>
        Dictionary<int, List<string[]>> ProductCollections;

        /// <summary>
        /// Uses BOLibrary.CurrentDepartment and leaves scheduledEmails null. SendEmail walks that
        /// list in GetUniqueOrdersAndMinDate, so a send needs the other constructor.
        /// </summary>
        public OrderTicketEmail()
        {
            m_DataSet = new DataSet();
            m_DataSetProcess = new DataSet();
            m_SmtpClient = new SmtpClient();
            report = new Stimulsoft.Report.StiReport();
            m_MailMessage = new MailMessage();
            m_DateTime = new DateTime();
            // Default batch size; set MaxTicketsPerEmail before SendEmail to change it.
            m_MaxTicketsPerEmail = 100;
            m_Department = BOLibrary.CurrentDepartment;
            m_TicketTemplatePath =  DBAccess.GetAppSetting("TicketTemplate", String.Empty, null, BOLibrary.CurrentDepartment, null).Value;
        }

        /// <summary>
        /// Takes the queue of scheduled entries and the department to send for. The entries
        /// themselves are updated during the send, so the caller sees TimeSent, EmailSent and the
        /// error or count on its own objects.
        /// </summary>
        public OrderTicketEmail(List<ScheduledEmails> scheduledEmails, Department department)
        {
            m_DataSet = new DataSet();
            m_DataSetProcess = new DataSet();
            m_SmtpClient = new SmtpClient();
            report = new Stimulsoft.Report.StiReport();
            m_MailMessage = new MailMessage();
            m_DateTime = new DateTime();
            m_MaxTicketsPerEmail = 100;
            m_Department = department;
            this.scheduledEmails = scheduledEmails;
            m_TicketTemplatePath = DBAccess.GetAppSetting("TicketTemplate", String.Empty, null, BOLibrary.CurrentDepartment, null).Value;
        }

        #region IDisposable Members

        /// <summary>
        /// Guards Dispose(bool), so a second call, or the finalizer after an explicit Dispose, does
        /// nothing.
        /// </summary>
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            // The explicit path has already released everything, so the finalizer no longer has to
            // run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Data sets, report and message are disposed only when called from Dispose(). On the
        /// finalizer path they may already have been finalized, so only the native handle is
        /// closed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    m_DataSet.Dispose();
                    m_DataSetProcess.Dispose();
                    report.Dispose();
                    m_MailMessage.Dispose();
                }

                CloseHandle(handle);
                handle = IntPtr.Zero;

                disposed = true;
            }
        }

        /// <summary>
        /// Runs only if Dispose was never called; it passes false so managed members are left
        /// alone.
        /// </summary>
        ~OrderTicketEmail()
        {
            Dispose(false);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Rows per email. A value of zero or below never matches the counter in SendGroupEmail, so
        /// each group then goes out in a single email.
        /// </summary>
        public int MaxTicketsPerEmail
        {
            get
            {
                return m_MaxTicketsPerEmail;
            }
            set
            {
                m_MaxTicketsPerEmail = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Entry point: collects the orders, preloads history, then sends one round of emails per
        /// recipient setting. The collections and Variables must exist before SendGroupEmail fills
        /// rows, which is why they are built first.
        /// </summary>
        public void SendEmail()
        {
            // Removes PDFs left by earlier runs from DailyEmailTickets, a path relative to the
            // process working directory. CreatePdfAndEmail disposes its attachments, so its own
            // files are not held open here.
            if(BOLibrary.AutoDeletePdfTicketFiles)
            {
                if (Directory.Exists("DailyEmailTickets"))
                {
                    string[] filePaths = Directory.GetFiles("DailyEmailTickets");
                    foreach (string filePath in filePaths)
                        File.Delete(filePath);
                }
            }

            // Keeps only completed orders of this department, one per order ID.
            var departmentOrders = GetUniqueOrdersAndMinDate();

            string deprunningnos = string.Empty;
            // Builds a comma list of department running numbers for the stored procedure. For
            // example, 12, 15 and 20 give "12, 15, 20, ", which the two trims reduce to "12, 15,
            // 20"; no orders give an empty string.
            departmentOrders.Values.ToList().ForEach(x => { deprunningnos += x.DepRunningNo.ToString() + ", "; });
            deprunningnos = deprunningnos.Trim().Trim(',');

            // These run one query per project, client or product group before any row is
            // processed, so the per-row totals later come from memory rather than from per-row
            // SQL.
            GetProjectCollections(departmentOrders);
            GetClientCollections(departmentOrders);
            GetProductCollections(departmentOrders);

            // AppSettings rows for the six SendDailyMailTo names of this department; each Name
            // selects the recipient column in BuildTablesToEmail.
            var settings = GetSettings();
            report.Load(m_TicketTemplatePath);

            // Fresh running-total dictionary for this run; AddColumns adds a key for each listed
            // total variable the template declares.
            Variables = new Dictionary<string, decimal>();
            // Templates that declare SentByEmail get it set to true; the check avoids indexing a
            // variable the template lacks.
            if (report.Dictionary.Variables.ToList().Any(v => v.Name == "SentByEmail"))
                report.Dictionary.Variables["SentByEmail"].ValueObject = true;

            // Starting number for the index in PDF file names. SendGroupEmail gets a copy, so
            // numbering starts at 1 again for each setting.
            int i = 1;
            // One stored procedure call returns the detail rows of all selected orders; each
            // setting then regroups this same data set.
            DataSet fullDataSet = GetSource(m_Department.ID.ToString(), deprunningnos);
            // Second grouping key inside each recipient, taken from the current department's
            // GroupEmailType.
            string groupedBy = GetGroupedByColumn();

            foreach (AppSetting setting in settings)
            {
                // A setting is sent if its value is true, or if it is false but at least one
                // scheduled entry names it in SendToEmail. The condition therefore reduces to
                // "value true or any match".
                if (Convert.ToBoolean(setting.Value) || (!Convert.ToBoolean(setting.Value) && scheduledEmails.Count(x => x.SendToEmail == setting.Name) > 0))
                {
                    BuildTablesToEmail(departmentOrders, fullDataSet, groupedBy, setting.Name);
                    SendGroupEmail(i, setting.Name);
                }
            }
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Fills m_DataSet with one table per (recipient, grouping column) pair for the given
        /// setting and stores the recipient address on each table as the Email extended property.
        /// The address comes from the order behind the group's first row, found by casting column 0
        /// to int and looking it up in departmentOrders. A row whose order is not in that
        /// dictionary makes the indexer throw KeyNotFoundException. Groups whose party has an empty
        /// email are skipped, so those tickets are not mailed for this setting.
        /// </summary>
        private void BuildTablesToEmail(Dictionary<int, Order> departmentOrders, DataSet fullDataSet, string sendGroupedBy, string settingName)
        {
            // Drops the previous setting's tables, so each setting sends only its own groups.
            m_DataSet.Tables.Clear();

            switch(settingName)
            {
                case "SendDailyMailToSuppliers":
                    // Example with grouping by vehicle: rows (supplier 5, vehicle 7), (5, 7) and
                    // (5, 8) give two tables, so supplier 5 gets at least two emails.
                    var supplierDataGroup = GetGroupedDataRows(fullDataSet, "SupplierRefNo", sendGroupedBy);
                    foreach (var dataGroup in supplierDataGroup)
                        if (dataGroup.FirstOrDefault() != null && departmentOrders[(int)dataGroup.First()[0]].Supplier.Email != string.Empty)
                        {
                            DataTable table = dataGroup.CopyToDataTable();
                            table.ExtendedProperties.Add("Email", departmentOrders[(int)dataGroup.First()[0]].Supplier.Email);
                            m_DataSet.Tables.Add(table);
                        }
                    break;

                case "SendDailyMailToCustomers":
                    var clientDataGroup = GetGroupedDataRows(fullDataSet, "ClientRefNo", sendGroupedBy);
                    foreach (var dataGroup in clientDataGroup)
                        if (dataGroup.FirstOrDefault() != null && departmentOrders[(int)dataGroup.First()[0]].Client.Email != string.Empty)
                        {
                            DataTable table = dataGroup.CopyToDataTable();
                            table.ExtendedProperties.Add("Email", departmentOrders[(int)dataGroup.First()[0]].Client.Email);
                            m_DataSet.Tables.Add(table);
                        }
                    break;

                case "SendDailyMailToHaulers":
                    var haulerDataGroup = GetGroupedDataRows(fullDataSet, "HaulierRefNo", sendGroupedBy);
                    foreach (var dataGroup in haulerDataGroup)
                        if (dataGroup.FirstOrDefault() != null && departmentOrders[(int)dataGroup.First()[0]].Haulier.Email != string.Empty)
                        {
                            DataTable table = dataGroup.CopyToDataTable();
                            table.ExtendedProperties.Add("Email", departmentOrders[(int)dataGroup.First()[0]].Haulier.Email);
                            m_DataSet.Tables.Add(table);
                        }
                    break;

                // Rows with null or 0 in DepartmentRefNo are filtered out by GetGroupedDataRows
                // and never mailed for this setting.
                case "SendDailyMailToDepartment":
                    var departmentDataGroup = GetGroupedDataRows(fullDataSet, "DepartmentRefNo", sendGroupedBy);
                    foreach (var dataGroup in departmentDataGroup)
                        if (dataGroup.FirstOrDefault() != null && departmentOrders[(int)dataGroup.First()[0]].Department.Email != string.Empty)
                        {
                            DataTable table = dataGroup.CopyToDataTable();
                            table.ExtendedProperties.Add("Email", departmentOrders[(int)dataGroup.First()[0]].Department.Email);
                            m_DataSet.Tables.Add(table);
                        }
                    break;

                case "SendDailyMailToVehicles":
                    var vehiclesDataGroup = GetGroupedDataRows(fullDataSet, "VehicleRefNo", sendGroupedBy);
                    foreach (var dataGroup in vehiclesDataGroup)
                        if (dataGroup.FirstOrDefault() != null && departmentOrders[(int)dataGroup.First()[0]].Vehicle.Email != string.Empty)
                        {
                            DataTable table = dataGroup.CopyToDataTable();
                            table.ExtendedProperties.Add("Email", departmentOrders[(int)dataGroup.First()[0]].Vehicle.Email);
                            m_DataSet.Tables.Add(table);
                        }
                    break;

                case "SendDailyMailToProjects":
                    // Projects use the ProjectID column as their recipient key, while the other
                    // settings use a ...RefNo column.
                    var projectsDataGroup = GetGroupedDataRows(fullDataSet, "ProjectID", sendGroupedBy);
                    foreach (var dataGroup in projectsDataGroup)
                        if (dataGroup.FirstOrDefault() != null && departmentOrders[(int)dataGroup.First()[0]].Project.Email != string.Empty)
                        {
                            DataTable table = dataGroup.CopyToDataTable();
                            table.ExtendedProperties.Add("Email", departmentOrders[(int)dataGroup.First()[0]].Project.Email);
                            m_DataSet.Tables.Add(table);
                        }
                    break;
            }
        }

        /// <summary>
        /// For each recipient table, adds the extra columns, fills every row, copies it into the
        /// batch table, and emails a PDF each time the batch reaches MaxTicketsPerEmail rows, then
        /// once more for the remainder. With 250 rows and the default 100, emails go out after rows
        /// 100 and 200 and then with the last 50. mailIndex numbers the PDFs and keeps counting
        /// across the tables of one setting.
        /// </summary>
        private void SendGroupEmail(int mailIndex, string settingName)
        {
            foreach (DataTable dataTable in m_DataSet.Tables)
            {
                AddColumns(dataTable);
                // Select() with no filter returns all of the table's rows as an array.
                DataRow[] rows = dataTable.Select();
                int i = 0;

                // The clone carries the schema, including the added columns, and is the only table
                // in m_DataSetProcess, so Tables[0] below always refers to it. CreatePdfAndEmail
                // reads the Email extended property from this table.
                m_DataSetProcess.Tables.Add(dataTable.Clone());

                for (int index = 0; index < rows.Length; index++)
                {
                    // Totals are per row, so every counter restarts at 0. The keys are copied to a
                    // list first, so the dictionary is not being enumerated while its values are
                    // set.
                    foreach (string key in Variables.Keys.ToList()) Variables[key] = 0;

                    // Fill order is images first, then project, client and product totals. Each
                    // totals method writes the whole dictionary into the row, so the last one that
                    // writes leaves every total in place.
                    SetImages(ref rows[index]);
                    SetProjectColumns(ref rows[index]);
                    SetClientColumns(ref rows[index]);
                    SetProductColumns(ref rows[index]);

                    // ImportRow copies the values into the batch table; the row itself stays in
                    // the group table.
                    m_DataSetProcess.Tables[0].ImportRow(rows[index]);
                    i++;
                    if (i == m_MaxTicketsPerEmail)
                    {
                        i = 0;
                        // mailIndex++ passes the current number and then advances it, so
                        // successive PDFs get 1, 2, 3 and so on.
                        CreatePdfAndEmail(String.Empty, mailIndex++, settingName);
                        m_DataSetProcess.Tables[0].Rows.Clear();
                    }
                }
                // Sends what is left of the table after the last full batch.
                CreatePdfAndEmail(String.Empty, mailIndex++, settingName);
                // Removes the batch table, so the next group's clone becomes Tables[0].
                m_DataSetProcess.Tables.Clear();
            }
        }

        /// <summary>
        /// Reads the AppSettings rows whose Name is any of the six values and whose DepartmentID is
        /// this department's. The filter dictionary maps a column to its allowed values.
        /// </summary>
        private GenericCollection GetSettings()
        {
            Dictionary<string, System.Collections.IEnumerable> filters = new Dictionary<string, System.Collections.IEnumerable>();
            filters.Add("Name", new List<string> { 
                "SendDailyMailToSuppliers", 
                "SendDailyMailToCustomers",
                "SendDailyMailToDepartment",
                "SendDailyMailToProjects",
                "SendDailyMailToVehicles",
                "SendDailyMailToHaulers"
            });

            filters.Add("DepartmentID", new List<int> { m_Department.ID });

            return DBAccess.GetData("AppSettings", filters);
        }

        /// <summary>
        /// Groups the first table's rows by the pair (recipient column, grouping column), leaving
        /// out rows whose recipient value is null or 0. The anonymous-type key compares both
        /// values, so rows that differ in either one land in separate groups. Convert.ToInt32 needs
        /// the recipient column to hold a number.
        /// </summary>
        private IEnumerable<IGrouping<object, DataRow>> GetGroupedDataRows(DataSet ds, string columnName, string sendGroupedBy)
        {
            return ds.Tables[0].AsEnumerable().Where(x => x[columnName] != DBNull.Value && Convert.ToInt32(x[columnName]) != 0).GroupBy(s => new { key1 = s[columnName], key2 = s[sendGroupedBy] });
        }

        /// <summary>
        /// Reads the order of each scheduled entry and keeps it only if it belongs to this
        /// department, is Completed and was not added already. Several entries for one order
        /// therefore give a single dictionary item.
        /// </summary>
        private Dictionary<int, Order> GetUniqueOrdersAndMinDate()
        {
            var departmentOrders = new Dictionary<int, Order>();

            // MinValue marks "not set yet"; the first kept order always replaces it.
            minDate = DateTime.MinValue;
            scheduledEmails.ForEach(x =>
                {
                    Order order = new Order();
                    order.Read(x.OrderID);

                    if (order.Department.ID == m_Department.ID && order.Status == OrderStatuses.Completed && !departmentOrders.ContainsKey(order.ID))
                    {
                        departmentOrders.Add(order.ID, order);

                        // Keeps the earliest S2 time; for example, orders weighed at 14:30 on one
                        // day and at 08:15 the next day leave the first one.
                        if (minDate > order.S2_Datetime || minDate == DateTime.MinValue)
                            minDate = order.S2_Datetime;
                    }
                });

            // Drops the time part, leaving midnight of the earliest day.
            minDate = minDate.Date;
            return departmentOrders;
        }

        /// <summary>
        /// Adds three Bitmap columns for SetImages, plus one string column for each total variable
        /// the template declares, registering that name in Variables at 0. Only names in this list
        /// get a column and a counter; any other template variable is ignored. It runs once per
        /// group table, so each new table gets its own columns, while the ContainsKey check keeps
        /// the shared dictionary free of duplicate keys.
        /// </summary>
        private void AddColumns(DataTable table)
        {
            table.Columns.Add(new DataColumn("FaceImage", typeof(System.Drawing.Bitmap)));
            table.Columns.Add(new DataColumn("SignatureImage", typeof(System.Drawing.Bitmap)));
            table.Columns.Add(new DataColumn("UserSignatureImage", typeof(System.Drawing.Bitmap)));

            foreach (Stimulsoft.Report.Dictionary.StiVariable variable in report.Dictionary.Variables)
            {
                switch (variable.Name)
                {
                    case "ClientDailyTotalCount":
                    case "ClientDailyTotalWeight":
                    case "ClientDailyTotalM3stk":
                    case "ClientDailyTotalDollar":
                    case "ClientProjectDailyTotalCount":
                    case "ClientProjectDailyTotalWeight":
                    case "ClientProjectDailyTotalM3stk":
                    case "ClientProjectDailyTotalDollar":
                    case "ClientProductDailyTotalCount":
                    case "ClientProductDailyTotalWeight":
                    case "ClientProductDailyTotalM3stk":
                    case "ClientProductDailyTotalDollar":
                    case "ProjectProductClientDailyTotalCount":
                    case "ProjectProductClientDailyTotalWeight":
                    case "ProjectProductClientDailyTotalM3stk":
                    case "ProjectProductClientDailyTotalDollar":
                    case "ProjectDailyTotalCount":
                    case "ProjectDailyTotalWeight":
                    case "ProjectDailyTotalM3stk":
                    case "ProjectDailyTotalDollar":
                    case "ProjectProductDailyTotalCount":
                    case "ProjectProductDailyTotalWeight":
                    case "ProjectProductDailyTotalM3stk":
                    case "ProjectProductDailyTotalDollar":
                    case "ProjectVehicleDailyTotalCount":
                    case "ProjectVehicleDailyTotalWeight":
                    case "ProjectVehicleDailyTotalM3stk":
                    case "ProjectVehicleDailyTotalDollar":
                    case "ProductDailyTotalCount":
                    case "ProductDailyTotalWeight":
                    case "ProductDailyTotalM3stk":
                    case "ProductDailyTotalDollar":
                    case "ProjectTotalCount":
                    case "ProjectTotalWeight":
                    case "ProjectTotalM3stk":
                    case "ProjectTotalDollar":
                    case "ProjectProductTotalCount":
                    case "ProjectProductTotalWeight":
                    case "ProjectProductTotalM3stk":
                    case "ProjectProductTotalDollar":
                    case "ProjectTotalWeightUsed":
                    case "ProjectTotalWeightLeft":
                    case "ProjectTotalM3stkUsed":
                    case "ProjectTotalM3stkLeft":
                       if(!Variables.ContainsKey(variable.Name)) Variables.Add(variable.Name, 0); table.Columns.Add(variable.Name, typeof(string));
                        break;
                }
            }
        }

        /// <summary>
        /// Running totals keyed by template variable name; they are reset per row in SendGroupEmail
        /// and copied into the row's columns. Being static, the dictionary is shared by all
        /// instances, and SendEmail assigns a new one on each run.
        /// </summary>
        private static Dictionary<string, decimal> Variables;

        /// <summary>
        /// Adds up project history from ProjectCollections into Variables for one ticket row.
        /// History rows earlier than the ticket time plus one second go to the Used totals. Those
        /// on the same date and up to that time of day go to the Daily totals, with sub-totals for
        /// the same vehicle, the same product, and the same product and client. Nothing is written
        /// if ProjectID or OrderS2_DateTime fails to parse.
        /// </summary>
        private void SetProjectColumns(ref DataRow row)
        {
            int projectId;
            DateTime orderDate;

            if (Int32.TryParse(row["ProjectID"].ToString(), out projectId) && DateTime.TryParse(row["OrderS2_DateTime"].ToString(), out orderDate))
            {
                // A project without history uses an empty list, so the Left values below are still
                // computed.
                foreach (var a in ProjectCollections.ContainsKey(projectId) ? ProjectCollections[projectId] : new List<string[]>())
                {
                     // Adding one second makes the bound inclusive at whole-second precision, so a
                     // history row weighed in the same second as the ticket is counted.
                     if(DateTime.Parse(a[5]) < orderDate.AddSeconds(1))
                    {
                        if (Variables.ContainsKey("ProjectTotalWeightUsed")) Variables["ProjectTotalWeightUsed"] += decimal.Parse(a[6]);
                        if (Variables.ContainsKey("ProjectTotalM3stkUsed")) Variables["ProjectTotalM3stkUsed"] += decimal.Parse(a[7]);
                    }

                    // Same-day check: it compares the date and then the time of day, so only that
                    // day's weighings up to the ticket's time count.
                    if (DateTime.Parse(a[5]).Date == orderDate.Date && DateTime.Parse(a[5]).TimeOfDay < orderDate.AddSeconds(1).TimeOfDay)
                    {
                        if (Variables.ContainsKey("ProjectDailyTotalWeight")) Variables["ProjectDailyTotalWeight"] += decimal.Parse(a[6]);
                        if (Variables.ContainsKey("ProjectDailyTotalCount")) Variables["ProjectDailyTotalCount"]++;
                        if (Variables.ContainsKey("ProjectDailyTotalM3stk")) Variables["ProjectDailyTotalM3stk"] += decimal.Parse(a[7]);
                        if (Variables.ContainsKey("ProjectDailyTotalDollar")) Variables["ProjectDailyTotalDollar"] += decimal.Parse(a[8]);

                        // The match compares the row's value as text with the stored string, so
                        // both sides must format the same way.
                        if (row["VehicleRefNo"].ToString() == a[2])
                        {
                            if (Variables.ContainsKey("ProjectVehicleDailyTotalWeight")) Variables["ProjectVehicleDailyTotalWeight"] += decimal.Parse(a[6]);
                            if (Variables.ContainsKey("ProjectVehicleDailyTotalCount")) Variables["ProjectVehicleDailyTotalCount"]++;
                            if (Variables.ContainsKey("ProjectVehicleDailyTotalM3stk")) Variables["ProjectVehicleDailyTotalM3stk"] += decimal.Parse(a[7]);
                            if (Variables.ContainsKey("ProjectVehicleDailyTotalDollar")) Variables["ProjectVehicleDailyTotalDollar"] += decimal.Parse(a[8]);
                        }

                        if (row["ProductID"].ToString() == a[3])
                        {
                            if (Variables.ContainsKey("ProjectProductDailyTotalWeight")) Variables["ProjectProductDailyTotalWeight"] += decimal.Parse(a[6]);
                            if (Variables.ContainsKey("ProjectProductDailyTotalCount")) Variables["ProjectProductDailyTotalCount"]++;
                            if (Variables.ContainsKey("ProjectProductDailyTotalM3stk")) Variables["ProjectProductDailyTotalM3stk"] += decimal.Parse(a[7]);
                            if (Variables.ContainsKey("ProjectProductDailyTotalDollar")) Variables["ProjectProductDailyTotalDollar"] += decimal.Parse(a[8]);
                        }

                        if (row["ClientRefNo"].ToString() == a[4] && row["ProductID"].ToString() == a[3])
                        {
                            if (Variables.ContainsKey("ProjectProductClientDailyTotalWeight")) Variables["ProjectProductClientDailyTotalWeight"] += decimal.Parse(a[6]);
                            if (Variables.ContainsKey("ProjectProductClientDailyTotalCount")) Variables["ProjectProductClientDailyTotalCount"]++;
                            if (Variables.ContainsKey("ProjectProductClientDailyTotalM3stk")) Variables["ProjectProductClientDailyTotalM3stk"] += decimal.Parse(a[7]);
                            if (Variables.ContainsKey("ProjectProductClientDailyTotalDollar")) Variables["ProjectProductClientDailyTotalDollar"] += decimal.Parse(a[8]);
                        }
                    }
                }

                // Both Left values subtract from ProjectOrderedQuantity; for example, 100 ordered
                // and 20.5 used give 79.5. The (Decimal) unboxing needs that column to be a
                // decimal. The matching Used key is read without a check, so the template must
                // declare it as well.
                if (Variables.ContainsKey("ProjectTotalWeightLeft")) Variables["ProjectTotalWeightLeft"] = (Decimal)row["ProjectOrderedQuantity"] - Variables["ProjectTotalWeightUsed"];
                if (Variables.ContainsKey("ProjectTotalM3stkLeft")) Variables["ProjectTotalM3stkLeft"] = (Decimal)row["ProjectOrderedQuantity"] - Variables["ProjectTotalM3stkUsed"];

                // Writes every counter, including the client and product ones not yet summed for
                // this row; the methods that run later overwrite them.
                foreach (var key in Variables.Keys)
                    row[key] = Variables[key];
            }
        }

        /// <summary>
        /// Same scheme as SetProjectColumns, but for the ticket's client: same-day totals up to the
        /// ticket time, plus sub-totals for the same project and the same product. Only Daily
        /// totals exist here; there are no Used or Left values.
        /// </summary>
        private void SetClientColumns(ref DataRow row)
        {
            int clientRefNo;
            DateTime orderDate;

            if (Int32.TryParse(row["ClientRefNo"].ToString(), out clientRefNo) && DateTime.TryParse(row["OrderS2_DateTime"].ToString(), out orderDate))
            {
                // An unknown client uses an empty list; the row is still written with the current
                // counters.
                foreach (var a in ClientCollections.ContainsKey(clientRefNo) ? ClientCollections[clientRefNo] : new List<string[]>())
                {
                    if (DateTime.Parse(a[4]).Date == orderDate.Date && DateTime.Parse(a[4]).TimeOfDay < orderDate.AddSeconds(1).TimeOfDay)
                    {
                        if (Variables.ContainsKey("ClientDailyTotalWeight")) Variables["ClientDailyTotalWeight"] += decimal.Parse(a[5]);
                        if (Variables.ContainsKey("ClientDailyTotalCount")) Variables["ClientDailyTotalCount"]++;
                        if (Variables.ContainsKey("ClientDailyTotalM3stk")) Variables["ClientDailyTotalM3stk"] += decimal.Parse(a[6]);
                        if (Variables.ContainsKey("ClientDailyTotalDollar")) Variables["ClientDailyTotalDollar"] += decimal.Parse(a[7]);

                        if (row["ProjectID"].ToString() == a[2])
                        {
                            if (Variables.ContainsKey("ClientProjectDailyTotalWeight")) Variables["ClientProjectDailyTotalWeight"] += decimal.Parse(a[5]);
                            if (Variables.ContainsKey("ClientProjectDailyTotalCount")) Variables["ClientProjectDailyTotalCount"]++;
                            if (Variables.ContainsKey("ClientProjectDailyTotalM3stk")) Variables["ClientProjectDailyTotalM3stk"] += decimal.Parse(a[6]);
                            if (Variables.ContainsKey("ClientProjectDailyTotalDollar")) Variables["ClientProjectDailyTotalDollar"] += decimal.Parse(a[7]);
                        }

                        if (row["ProductID"].ToString() == a[3])
                        {
                            if (Variables.ContainsKey("ClientProductDailyTotalWeight")) Variables["ClientProductDailyTotalWeight"] += decimal.Parse(a[5]);
                            if (Variables.ContainsKey("ClientProductDailyTotalCount")) Variables["ClientProductDailyTotalCount"]++;
                            if (Variables.ContainsKey("ClientProductDailyTotalM3stk")) Variables["ClientProductDailyTotalM3stk"] += decimal.Parse(a[6]);
                            if (Variables.ContainsKey("ClientProductDailyTotalDollar")) Variables["ClientProductDailyTotalDollar"] += decimal.Parse(a[7]);
                        }
                    }   
                }

                // Rewrites all counters into the row, now including the client totals.
                foreach (var key in Variables.Keys)
                    row[key] = Variables[key];
            }
        }

        /// <summary>
        /// Sums same-day history for the ticket's product, up to its time, into the Product totals.
        /// Unlike the two methods before it, it writes the row only when the product has history;
        /// otherwise the values written by SetClientColumns stay, with the product counters at 0.
        /// </summary>
        private void SetProductColumns(ref DataRow row)
        {
            int productRefNo;
            DateTime orderDate;

            if (Int32.TryParse(row["ProductID"].ToString(), out productRefNo) && DateTime.TryParse(row["OrderS2_DateTime"].ToString(), out orderDate))
            {
                if (ProductCollections.ContainsKey(productRefNo))
                {
                    foreach (var a in ProductCollections[productRefNo])
                    {
                        if (DateTime.Parse(a[2]).Date == orderDate.Date && DateTime.Parse(a[2]).TimeOfDay < orderDate.AddSeconds(1).TimeOfDay)
                        {
                            if (Variables.ContainsKey("ProductDailyTotalWeight")) Variables["ProductDailyTotalWeight"] += decimal.Parse(a[3]);
                            if (Variables.ContainsKey("ProductDailyTotalCount")) Variables["ProductDailyTotalCount"]++;
                            if (Variables.ContainsKey("ProductDailyTotalM3stk")) Variables["ProductDailyTotalM3stk"] += decimal.Parse(a[4]);
                            if (Variables.ContainsKey("ProductDailyTotalDollar")) Variables["ProductDailyTotalDollar"] += decimal.Parse(a[5]);
                        }
                    }

                    foreach (var key in Variables.Keys)
                        row[key] = Variables[key];
                }
            }
        }
        
        /// <summary>
        /// Builds ProjectCollections. Orders are grouped by project and ID 0 is skipped. For each
        /// project, one query fetches the department's first weighings (WheighingNo = 1) for that
        /// project up to the batch's latest order, oldest first, and each result row is stored as
        /// strings under its ProjectID.
        /// </summary>
        private void GetProjectCollections(Dictionary<int, Order> departmentOrders)
        {
            ProjectCollections = new Dictionary<int, List<string[]>>();

            var x = from order in departmentOrders.Values.AsEnumerable()
                    group order by order.Project.ID into grp
                    select new {Key = grp.Key, OrderList =  grp.ToList()};

            foreach (var y in x)
            {
                if (y.Key != 0)
                {
                    // The latest S2 time in the group sets the query's upper bound, so every order
                    // of this project in the batch falls inside it.
                    Order order = y.OrderList.FirstOrDefault(o => o.S2_Datetime == y.OrderList.Max(z => z.S2_Datetime));
                    if (order != null)
                    {
                        // Weight is the absolute value of S2 minus S1 minus the adjustment; for
                        // example, 12,000 - 4,000 - 100 gives 7,900. Amount is BaseAmount plus
                        // VATPercent/100 times BaseAmount. The "s" format gives
                        // yyyy-MM-ddTHH:mm:ss, and the bound adds one second so orders within the
                        // latest order's second are included.
                        string sql = "SELECT ProjectID, Orders.ID, VehicleRefNo, ProductID, ClientRefNo, Orders.S2_DateTime, ABS(S2_Weight - S1_Weight - AdjustmentWeight) As Weight, M3Stk, BaseAmount + ((VATPercent/100) * BaseAmount) As Amount " +
                                     "FROM ORDERS INNER JOIN OrderLines on Orders.ID = OrderID WHERE Orders.RecordDeleted = 0 AND WheighingNo = 1 " +
                                     "AND DepartmentID = " + order.Department.ID + " AND ProjectID = " + order.Project.ID + " " +
                                     "AND Orders.S2_DateTime < '" + order.S2_Datetime.AddSeconds(1).ToString("s") + "' ORDER BY Orders.S2_DateTime";

                        DataSet ds = Engine.ExtecuteSQLReturnDataset(sql);
                        // Values become strings through ToString under the current culture, and
                        // the Set...Columns methods read them back with DateTime.Parse and
                        // decimal.Parse under the same culture. A NULL column becomes an empty
                        // string, which decimal.Parse rejects.
                        foreach (DataRow row in ds.Tables[0].Rows)
                            if (!ProjectCollections.ContainsKey(int.Parse(row[0].ToString()))) ProjectCollections.Add(int.Parse(row[0].ToString()), new List<string[]> { row.ItemArray.Select(i => i.ToString()).ToArray() });
                            else ProjectCollections[int.Parse(row[0].ToString())].Add(row.ItemArray.Select(i => i.ToString()).ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Same as GetProjectCollections, but grouped by client ref no; the query also returns the
        /// project and product of each weighing for the sub-totals.
        /// </summary>
        private void GetClientCollections(Dictionary<int, Order> departmentOrders)
        {
            ClientCollections = new Dictionary<int, List<string[]>>();

            var x = from order in departmentOrders.Values.AsEnumerable()
                    group order by order.Client.RefNo into grp
                    select new { Key = grp.Key, OrderList = grp.ToList() };

            foreach (var y in x)
            {
                if (y.Key != 0)
                {
                    Order order = y.OrderList.FirstOrDefault(o => o.S2_Datetime == y.OrderList.Max(z => z.S2_Datetime));
                    if (order != null)
                    {
                        string sql = "SELECT ClientRefNo, Orders.ID, ProjectID, ProductID, Orders.S2_DateTime, ABS(S2_Weight - S1_Weight - AdjustmentWeight) As Weight, M3Stk, BaseAmount + ((VATPercent/100) * BaseAmount) As Amount " +
                                     "FROM ORDERS INNER JOIN OrderLines on Orders.ID = OrderID WHERE Orders.RecordDeleted = 0 AND WheighingNo = 1 " +
                                     "AND DepartmentID = " + order.Department.ID + " AND ClientRefNo = " + order.Client.RefNo + " " +
                                     "AND Orders.S2_DateTime < '" + order.S2_Datetime.AddSeconds(1).ToString("s") + "' ORDER BY Orders.S2_DateTime";

                        DataSet ds = Engine.ExtecuteSQLReturnDataset(sql);
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // A row whose ClientRefNo does not parse as an int is skipped by the
                            // empty catch instead of ending the run.
                            try
                            {
                                if (!ClientCollections.ContainsKey(int.Parse(row[0].ToString()))) ClientCollections.Add(int.Parse(row[0].ToString()), new List<string[]> { row.ItemArray.Select(i => i.ToString()).ToArray() });
                                else ClientCollections[int.Parse(row[0].ToString())].Add(row.ItemArray.Select(i => i.ToString()).ToArray());
                            }
                            catch (Exception ex) { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the other two builders, but grouped by the product of each order's first line
        /// only; products on later lines do not form groups.
        /// </summary>
        private void GetProductCollections(Dictionary<int, Order> departmentOrders)
        {
            ProductCollections = new Dictionary<int, List<string[]>>();

            var x = from order in departmentOrders.Values.AsEnumerable()
                    group order by order.Lines[0].Product.ID into grp
                    select new { Key = grp.Key, OrderList = grp.ToList() };

            foreach (var y in x)
            {
                if (y.Key != 0)
                {
                    Order order = y.OrderList.FirstOrDefault(o => o.S2_Datetime == y.OrderList.Max(z => z.S2_Datetime));
                    if (order != null)
                    {
                        string sql = "SELECT  ProductID, Orders.ID, Orders.S2_DateTime, ABS(S2_Weight - S1_Weight - AdjustmentWeight) As Weight, M3Stk, BaseAmount + ((VATPercent/100) * BaseAmount) As Amount " +
                                     "FROM ORDERS INNER JOIN OrderLines on Orders.ID = OrderID WHERE Orders.RecordDeleted = 0 AND WheighingNo = 1 " +
                                     "AND DepartmentID = " + order.Department.ID + " AND ProductID = " + order.Lines[0].Product.ID + " " +
                                     "AND Orders.S2_DateTime < '" + order.S2_Datetime.AddSeconds(1).ToString("s") + "' ORDER BY Orders.S2_DateTime";

                        DataSet ds = Engine.ExtecuteSQLReturnDataset(sql);
                        foreach (DataRow row in ds.Tables[0].Rows)
                            if (!ProductCollections.ContainsKey(int.Parse(row[0].ToString()))) ProductCollections.Add(int.Parse(row[0].ToString()), new List<string[]> { row.ItemArray.Select(i => i.ToString()).ToArray() });
                            else ProductCollections[int.Parse(row[0].ToString())].Add(row.ItemArray.Select(i => i.ToString()).ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Loads face and signature images into the Bitmap columns added by AddColumns. Files are
        /// looked up under BOLibrary.MediaPath, inside the subfolder given by GetFolderName. A
        /// missing file or unreadable image leaves the column DBNull, because those exceptions are
        /// caught.
        /// </summary>
        private void SetImages(ref DataRow dataRow)
        {
            if (dataRow["OrderFaceImagePath"].ToString() != "")
            {
                string folderName = GetFolderName(dataRow["OrderFaceImagePath"].ToString());
                // GetFolderName returns an empty string for unknown prefixes, and combining with
                // it yields MediaPath itself.
                DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, folderName));

                // The face image is only looked for in the subfolder; there is no fallback like
                // the one for signatures.
                if (di.Exists)
                {
                    try
                    {
                        dataRow["FaceImage"] = System.Drawing.Image.FromFile(di + "\\" + dataRow["OrderFaceImagePath"]);
                    }
                    catch
                    {
                    }
                }
            }

            if (dataRow["OrderSignaturePath"].ToString() != "")
            {
                string folderName = GetFolderName(dataRow["OrderSignaturePath"].ToString());
                DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, folderName));

                if (di.Exists)
                {
                    try
                    {
                        dataRow["SignatureImage"] = System.Drawing.Image.FromFile(di + "\\" + dataRow["OrderSignaturePath"]);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // When the subfolder is missing, the signature file is tried directly under
                    // MediaPath.
                    try
                    {
                        dataRow["SignatureImage"] = System.Drawing.Image.FromFile(BOLibrary.MediaPath + "\\" + dataRow["OrderSignaturePath"].ToString());
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // With no signature path, the method falls back to signature data stored as text
                // in the row.
                if (dataRow["OrderSignature"].ToString() != "")
                {
                    // The text is turned back into bytes with code page 1252 and decoded as an
                    // image, so the column must hold the image bytes as one 1252 character per
                    // byte. Unlike the file loads, a decoding failure here is not caught.
                    MemoryStream ms = new MemoryStream(Encoding.GetEncoding(1252).GetBytes(dataRow["OrderSignature"].ToString()));
                    System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(ms);
                    dataRow["SignatureImage"] = bmp;
                }
            }

            // DataRow column lookup falls back to a case-insensitive match when there is only one,
            // so USerSignature finds the UserSignature column.
            if (dataRow["USerSignature"].ToString() != "")
            {
                MemoryStream ms = new MemoryStream(Encoding.GetEncoding(1252).GetBytes(dataRow["UserSignature"].ToString()));
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(ms);
                dataRow["UserSignatureImage"] = bmp;
            }
        }

        /// <summary>
        /// Maps the GroupEmailType of BOLibrary.CurrentDepartment, not of m_Department, to the
        /// column used as the second grouping key. ByOrder and any other value fall to
        /// DepartmentRefNo.
        /// </summary>
        private string GetGroupedByColumn()
        {
            switch (BOLibrary.CurrentDepartment.GroupEmailType)
            {
                case GroupEmailTypes.ByVehicle: return "VehicleRefNo";
                case GroupEmailTypes.ByCustomer: return "ClientRefNo";
                case GroupEmailTypes.BySeller: return "SupplierRefNo";
                case GroupEmailTypes.ByProject: return "ProjectID";
                case GroupEmailTypes.ByProduct: return "ProductRefNo";
                default: return "DepartmentRefNo";
            }
        }

        /// <summary>
        /// Runs the OrdersDetails stored procedure with the department ID and the running-number
        /// list and returns its result sets in a new DataSet; callers use Tables[0]. Fill opens and
        /// closes the connection itself. On a SqlException it shows the message and returns null.
        /// </summary>
        private DataSet GetSource(string DepartmentID, string DepRunningNo)
        {
            DataSet dataSet = new DataSet();

            try
            {
                SqlConnection myConnection = new SqlConnection(DBAccess.ConnectionString);
                SqlDataAdapter myAdapter = new SqlDataAdapter("OrdersDetails", myConnection);
                myAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter param0 = new SqlParameter("@DepartmentID", SqlDbType.NVarChar, 1000);
                param0.Value = DepartmentID;
                myAdapter.SelectCommand.Parameters.Add(param0);

                // Size -1 sends the list as nvarchar(max), so a long list of running numbers is
                // not cut off.
                SqlParameter param1 = new SqlParameter("@DepRunningNo", SqlDbType.NVarChar, -1);
                param1.Value = DepRunningNo;
                myAdapter.SelectCommand.Parameters.Add(param1);

                myAdapter.Fill(dataSet);
                return dataSet;
            }
            catch (SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK);
                return null;
            }
        }

        /// <summary>
        /// Resets the shared message for one batch: sender from the MailFrom setting (defaulting to
        /// the department email), recipient from sendTo, HTML body. It then adds one paragraph per
        /// distinct OrderNumber in the batch, skipping null or 0, worded by the department's
        /// GroupEmailType. The subject is reassigned for each group, so the last one decides it; a
        /// type not listed leaves both subject and body empty.
        /// </summary>
        private void CreateMailMessage(string sendTo, string settingName)
        {
            string mailfrom = DBAccess.GetAppSetting("MailFrom", m_Department.Email, null, m_Department, null).Value;

            m_MailMessage.Attachments.Clear();
            m_MailMessage.Subject = string.Empty;
            m_MailMessage.From = new MailAddress(mailfrom);
            m_MailMessage.To.Clear();
            // MailAddressCollection.Add accepts a comma-separated list, so one stored Email value
            // can address several people. To.Count later feeds the daily limit check and
            // EmailCount.
            m_MailMessage.To.Add(sendTo);
            m_MailMessage.Body = string.Empty;
            m_MailMessage.IsBodyHtml = true;

            var dataGroup = m_DataSetProcess.Tables[0].AsEnumerable().Where(x => x["OrderNumber"] != DBNull.Value && Convert.ToInt32(x["OrderNumber"]) != 0).GroupBy(s => new { key1 = s["OrderNumber"] });
            foreach (var data in dataGroup)
            {
                DataRow row = data.FirstOrDefault();
                if (row != null)
                {
                    switch (BOLibrary.CurrentDepartment.GroupEmailType)
                    {
                        case GroupEmailTypes.ByOrder:
                            // The setting name becomes the recipient word.
                            // "SendDailyMailToCustomers" becomes "Customers", and Trim('s') drops
                            // lowercase s at either end, giving "Customer". "Suppliers" keeps its
                            // capital S and becomes "Supplier".
                            m_MailMessage.Subject = "Tickets - " + DateTime.Now.ToShortDateString() + " - Send to: " + settingName.Replace("SendDailyMailTo", string.Empty).Trim('s');
                            m_MailMessage.Body += "<p> Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                            break;

                        case GroupEmailTypes.ByVehicle:
                            // Rows without a registration number get a generic subject and a
                            // shorter body line.
                            if (row["VehicleRegNo"].ToString() != "")
                            {
                                m_MailMessage.Subject = "Vehicle Ref No " + row["VehicleRefNo"].ToString() + " - " + row["VehicleRegNo"] + " - " + DateTime.Now.ToShortDateString() + " - Send to: " + settingName.Replace("SendDailyMailTo", string.Empty).Trim('s');
                                m_MailMessage.Body += "<p>" + row["VehicleRegNo"] + " Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                            }
                            else
                            {
                                m_MailMessage.Subject = "No Vehicles - " + DateTime.Now.ToShortDateString() + " - Send to: " + settingName.Replace("SendDailyMailTo", string.Empty).Trim('s');
                                m_MailMessage.Body += "<p> Ticket No. " + row["OrderNumber"] + "</p>";
                            }
                         break;

                        case GroupEmailTypes.ByCustomer:
                            if (row["ClientName"].ToString() != "")
                            {
                                m_MailMessage.Subject = "Customer Ref No " + row["ClientRefNo"].ToString() + " - " + row["ClientName"] + " - " + DateTime.Now.ToShortDateString() + " - Send to: " + settingName.Replace("SendDailyMailTo", string.Empty).Trim('s');
                                m_MailMessage.Body += "<p>" + row["ClientName"] + " Ticket No. " + row["OrderNumber"] + " - Customer Ref No. " + row["ClientRefNo"] + "</p>";
                            }
                            else
                            {
                                m_MailMessage.Subject = "No Customer Name - " + DateTime.Now.ToShortDateString() + " - Send to: " + settingName.Replace("SendDailyMailTo", string.Empty).Trim('s');
                                m_MailMessage.Body += "<p> Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                            }
                            break;

                        case GroupEmailTypes.BySeller:
                            if (row["SupplierName"].ToString() != "")
                            {
                                m_MailMessage.Subject = "Seller Ref No " + row["SupplierRefNo"].ToString() + " - " + row["SupplierName"] + " - " + DateTime.Now.ToShortDateString() + " - Send to: " + settingName.Replace("SendDailyMailTo", string.Empty).Trim('s');
                                m_MailMessage.Body += "<p>" + row["SupplierName"] + " Ticket No. " + row["OrderNumber"] + " - Seller Ref No. " + row["SupplierRefNo"] + "</p>";
                            }
                            else
                            {
                                m_MailMessage.Subject = "No Supplier Name - " + DateTime.Now.ToShortDateString() + " - Send to: " + settingName.Replace("SendDailyMailTo", string.Empty).Trim('s');
                                m_MailMessage.Body += "<p> Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                            }
                            break;

                        case GroupEmailTypes.ByProject:
                            if (row["ProjectClientName"].ToString() != "")
                            {
                                m_MailMessage.Subject = "Project Ref No " + row["ProjectRefNo"].ToString() + " - " + row["ProjectClientName"] + " - " + DateTime.Now.ToShortDateString() + " - Send to: " + settingName.Replace("SendDailyMailTo", string.Empty).Trim('s');
                                m_MailMessage.Body += "<p>" + row["ProjectClientName"] + " Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                            }
                            else
                            {
                                m_MailMessage.Subject = "No Projects - " + DateTime.Now.ToShortDateString() + " - Send to: " + settingName.Replace("SendDailyMailTo", string.Empty).Trim('s');
                                m_MailMessage.Body += "<p> Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                            }
                            break;

                        case GroupEmailTypes.ByProduct:
                            m_MailMessage.Subject = "Product Ref No " + row["ProductRefNo"].ToString() + " - " + row["ProductName"] + " - " + DateTime.Now.ToShortDateString() + " - Send to: " + settingName.Replace("SendDailyMailTo", string.Empty).Trim('s');
                            m_MailMessage.Body += "<p>" + row["ProductName"] + " Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                            break;
                    }
                }   
            }
        }

        /// <summary>
        /// Configures m_SmtpClient from the department's ExchangeServer, ExchangeUser and
        /// ExchangePassword settings and returns 0. If any of the three is empty, it returns -1
        /// without touching the client. The port is fixed at 587, and SSL follows the current
        /// department's UseSSL setting.
        /// </summary>
        private int SetupSmtp()
        {
            string smtpserver = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, m_Department, null).Value;
            string smtpusername = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, m_Department, null).Value;
            string smtppassword = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, m_Department, null).Value;

            // -1 makes CreatePdfAndEmail skip the batch entirely: no PDF, no email and no status
            // written to the scheduled entries.
            if (smtpserver == string.Empty) return -1;
            else if (smtpusername == string.Empty) return -1;
            else if (smtppassword == string.Empty) return -1;

            m_SmtpClient.Port = 587;
            m_SmtpClient.Host = smtpserver;
            m_SmtpClient.UseDefaultCredentials = false;
            m_SmtpClient.Credentials = new NetworkCredential(smtpusername, smtppassword);

            if (Convert.ToBoolean(DBAccess.GetAppSetting("UseSSL", false, null, BOLibrary.CurrentDepartment, null).Value))
                m_SmtpClient.EnableSsl = true;
            else
                m_SmtpClient.EnableSsl = false;

            return 0;
        }

        /// <summary>
        /// Renders the batch in m_DataSetProcess.Tables[0] to a PDF in DailyEmailTickets and mails
        /// it to the table's Email property. It then records the outcome on the scheduled entries
        /// of the orders in the batch. A send failure, including the daily limit, is kept as an
        /// error text instead of stopping the run.
        /// </summary>
        private void CreatePdfAndEmail(string name, int index, string settingName)
        {
            string errorCode = string.Empty;
            bool emailSent = false;

            if (SetupSmtp() == 0)
            {

                if (!Directory.Exists("DailyEmailTickets"))
                    Directory.CreateDirectory("DailyEmailTickets");
                   
                // The data is registered under the name DataSource1, so the template must refer to
                // that source; the data set is renamed to match.
                m_DataSetProcess.Tables[0].DataSet.DataSetName = "DataSource1";
                report.Dictionary.Databases.Clear();
                report.RegData("DataSource1", m_DataSetProcess.Tables[0]);

                // Compiled first, because the format variables below are assigned on the compiled
                // report.
                report.Compile();
                try {
                    // Builds a number pattern with as many decimal zeros as configured; for
                    // example, 2 gives "###,###,##0.00". A failure here only shows a warning, and
                    // rendering goes on.
                    report["WeightsFormat"] = "###,###,##0." + new String(Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals);
                    report["CurrencyFormat"] = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals);
                    report["CustomDateFormat"] = EDLibrary.CustomDateFormat;
                }
                catch(Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
                report.Render(false);

                m_DateTime = DateTime.Now;
                // File name: "Tickets - ", then the name argument with characters other than word
                // characters, dot, @ and dash replaced by spaces, then the minute stamp and the
                // index. SendGroupEmail passes an empty name, so the names differ only by minute
                // and index.
                report.ExportDocument(Stimulsoft.Report.StiExportFormat.Pdf, "DailyEmailTickets\\Tickets - " + System.Text.RegularExpressions.Regex.Replace(name, @"[^\w\.@-]", " ") + " " + m_DateTime.ToString("MM_dd_yyyy_HHmm") + " - " + index + ".pdf");

                // The recipient comes from the Email extended property set in BuildTablesToEmail.
                CreateMailMessage(m_DataSetProcess.Tables[0].ExtendedProperties["Email"].ToString(), settingName);

                // Same path as the export, which relies on m_DateTime not changing between the two
                // lines.
                m_MailMessage.Attachments.Add(new Attachment("DailyEmailTickets\\Tickets - " + System.Text.RegularExpressions.Regex.Replace(name, @"[^\w\.@-]", " ") + " " + m_DateTime.ToString("MM_dd_yyyy_HHmm") + " - " + index + ".pdf"));

                try
                {
                    // The limit check counts recipients, not messages; going over it throws into
                    // the general catch, so the entries get the error text.
                    if (EDLibrary.ExceedEmailDailyLimit(m_MailMessage.From.Address, m_MailMessage.To.Count, false))
                        throw new Exception("Exceed daily email limit");

                    m_SmtpClient.Send(m_MailMessage);
                    emailSent = true;
                }
                catch (InvalidOperationException ex)
                {
                    errorCode = ex.Message;
                    System.Windows.Forms.MessageBox.Show("Invalid Operation Exception.\nPlease check your email login, smtp server address, and port number.");
                }
                catch (SmtpException ex)
                {
                    errorCode = ex.Message;
                    System.Windows.Forms.MessageBox.Show("Unable to process email to: " + m_MailMessage.To[0] + "\nERROR: " + ex.Message);
                }
                catch (Exception ex)
                {
                    errorCode = ex.Message;
                }

                // One timestamp is used for the whole batch.
                DateTime timeSent = DateTime.Now;
                foreach (DataRow row in m_DataSetProcess.Tables[0].Rows)
                {
                    // Column 0 of the batch row is taken as the order ID. Only the entry for this
                    // order and this setting is updated, so the same order queued for another
                    // setting keeps its own status.
                    ScheduledEmails emails = scheduledEmails.Find(x => x.OrderID == Convert.ToInt32(row[0]) && x.SendToEmail == settingName);
                    if (emails != null)
                    {
                        emails.TimeSent = timeSent;
                        emails.EmailSent = emailSent;
                        // ErrorCode is cut to 255 characters; on success, EmailCount records how
                        // many addresses were in To.
                        if (!emailSent) emails.ErrorCode = errorCode.Length > 255 ? errorCode.Substring(0, 255) : errorCode; else emails.EmailCount = m_MailMessage.To.Count;
                        emails.Write();
                    }
                }

                // Disposing the attachments closes their file streams, so the PDFs can be deleted
                // later; the next CreateMailMessage clears the list itself.
                foreach (Attachment attachment in m_MailMessage.Attachments)
                {
                    attachment.Dispose();
                }

                // Pauses 1.2 seconds after each batch, which spaces out successive sends.
                System.Threading.Thread.Sleep(1200);
            }
        }

        /// <summary>
        /// Derives a media subfolder name from a file name by prefix, using fixed character
        /// positions. For "DL" it joins characters 6 to 9 with characters 2 to 3, so "DLabcdefgh"
        /// gives "efghab". For "FP" and "SP" it takes characters 2 to 7, and for "SIG" characters 3
        /// to 8. Other prefixes give an empty string, and a name too short for its positions makes
        /// Substring throw.
        /// </summary>
        private string GetFolderName(string fileName)
        {
            string MediaPath = string.Empty;
            if (fileName.StartsWith("DL"))
            {
                MediaPath = fileName.Substring(6, 4) + fileName.Substring(2, 2);
            }
            if (fileName.StartsWith("FP"))
            {
                MediaPath = fileName.Substring(2, 6);
            }
            if (fileName.StartsWith("SIG"))
            {
                MediaPath = fileName.Substring(3, 6);
            }
            if (fileName.StartsWith("SP"))
            {
                MediaPath = fileName.Substring(2, 6);
            }

            return MediaPath;
        }
        #endregion
    };
}
