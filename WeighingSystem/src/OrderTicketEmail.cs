/*
 * Sends the current department's order tickets as PDF attachments by email. It reads rows from the
 * OrdersDetails stored procedure, starting at LastDateEmail, and keeps only rows whose
 * DepartmentRefNo matches the department. It then either cuts them into fixed-size batches or
 * groups them by the column that the department's GroupEmailType selects. Each batch is copied
 * into m_DataSetProcess, rendered through the ticket template to a PDF under DailyEmailTickets,
 * and attached to a message whose subject and body are built from the same rows. The sending
 * methods fill m_DataSetProcess, CreatePdfAndEmail reads it, and the sender clears it before the
 * next batch.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DDL;
using TelreTia.Common.Editors;

using System.Net.Mail;
using System.Drawing;

using System.IO;

using System.Threading;

using Stimulsoft.Report;

namespace Weighing_System {

    /// <summary>
    /// This class is to send grouped emails and print tickets in PDF format
    /// </summary>
    class OrderTicketEmail : IDisposable {

        #region Finalizer/Destructor

        /// <summary>
        /// Native close routine that Dispose(bool) calls on the handle field during both explicit
        /// disposal and finalization.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32")]
        private extern static bool CloseHandle(IntPtr handle);

        #endregion

        #region Public Properties

        /// <SUMMARY>The variable maintaining value for disposed property.</SUMMARY>
        private bool disposed = false;

        /// <summary>
        /// Handle given to CloseHandle during disposal and reset to IntPtr.Zero afterwards.
        /// </summary>
        private IntPtr handle;

        /// <summary>
        /// Loaded in the constructor from the TicketTemplate setting; CreatePdfAndEmail reloads
        /// this template into the report for every PDF it produces.
        /// </summary>
        private string m_TicketTemplatePath = string.Empty;

        SmtpClient m_SmtpClient;
        /// <summary>
        /// Full query result. The sending methods add image and project columns to its tables and
        /// select the department's rows from it.
        /// </summary>
        DataSet m_DataSet;
        /// <summary>
        /// Working set for a single email. It is filled, rendered, read by CreateMailMessage
        /// through its first table, and then cleared.
        /// </summary>
        DataSet m_DataSetProcess;
        /// <summary>
        /// One report instance reused for every PDF; each use reloads the template and re-registers
        /// the data.
        /// </summary>
        Stimulsoft.Report.StiReport report;
        /// <summary>
        /// One message object reused for every email, so CreateMailMessage resets its subject, body
        /// and attachments each time.
        /// </summary>
        MailMessage m_MailMessage;

        /// <summary>
        /// Captured once per PDF, so the export path and the attachment path are built from the
        /// same timestamp and name the same file.
        /// </summary>
        private DateTime m_DateTime;
        /// <summary>
        /// Batch size for SendGroupEmail and for the blank-value pass of SendGroupEmailBy; a named
        /// group in the second pass is sent whole, however many rows it has.
        /// </summary>
        private int m_MaxTicketsPerEmail = 100;

        private bool m_Registered = true;

        /// <summary>
        /// Runs OrdersDetails with 26 filter parameters and returns the filled DataSet. On a
        /// SqlException it shows the message and returns null, which SendEmail treats as nothing to
        /// send. Any other exception reaches the caller.
        /// </summary>
        private DataSet GetSource(DateTime? StartDate, DateTime? EndDate, String CompanyID, String DepartmentID, String ClientID, String SupplierID, String HaulierID, String ClientGroupID, String VehicleID, String VehicleGroupID, String ProjectClientID, String ProjectSupplierID, String ProductID, String ProductGroupID, String FromPlaceID, String ToPlaceID, String StorageID, String UserID, String CardNo, String Direction, String TareUsed, String Manual, String RouteID, String ExportedID, int? WeighingID, String DepRunningNo) {
            DataSet ret = new DataSet();
            try {
                // The connection is never opened here; SqlDataAdapter.Fill opens a closed
                // connection itself and closes it again when done.
                SqlConnection conn = new SqlConnection(DBAccess.ConnectionString);
                SqlDataAdapter da = new SqlDataAdapter("OrdersDetails", conn);
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                // SendEmail supplies only this start date; it passes null for every other filter.
                SqlParameter param = new SqlParameter("@StartDate", SqlDbType.DateTime, 8);
                param.Value = StartDate;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@EndDate", SqlDbType.DateTime, 8);
                param.Value = EndDate;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@CompanyID", SqlDbType.NVarChar, 1000);
                param.Value = CompanyID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@DepartmentID", SqlDbType.NVarChar, 1000);
                param.Value = DepartmentID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@ClientID", SqlDbType.NVarChar, 1000);
                param.Value = ClientID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@SupplierID", SqlDbType.NVarChar, 1000);
                param.Value = SupplierID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@HaulierID", SqlDbType.NVarChar, 1000);
                param.Value = HaulierID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@ClientGroupID", SqlDbType.NVarChar, 1000);
                param.Value = ClientGroupID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@VehicleID", SqlDbType.NVarChar, 1000);
                param.Value = VehicleID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@VehicleGroupID", SqlDbType.NVarChar, 1000);
                param.Value = VehicleGroupID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@ProjectClientID", SqlDbType.NVarChar, 1000);
                param.Value = ProjectClientID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@ProjectSupplierID", SqlDbType.NVarChar, 1000);
                param.Value = ProjectSupplierID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@ProductID", SqlDbType.NVarChar, 1000);
                param.Value = ProductID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@ProductGroupID", SqlDbType.NVarChar, 1000);
                param.Value = ProductGroupID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@FromPlaceID", SqlDbType.NVarChar, 1000);
                param.Value = FromPlaceID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@ToPlaceID", SqlDbType.NVarChar, 1000);
                param.Value = ToPlaceID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@StorageID", SqlDbType.NVarChar, 1000);
                param.Value = StorageID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@UserID", SqlDbType.NVarChar, 1000);
                param.Value = UserID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@CardNo", SqlDbType.NVarChar, 1000);
                param.Value = CardNo;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@Direction", SqlDbType.NVarChar, 1000);
                param.Value = Direction;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@TareUsed", SqlDbType.NVarChar, 1000);
                param.Value = TareUsed;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@Manual", SqlDbType.NVarChar, 1000);
                param.Value = Manual;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@RouteID", SqlDbType.NVarChar, 1000);
                param.Value = RouteID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@ExportedID", SqlDbType.NVarChar, 1000);
                param.Value = ExportedID;
                da.SelectCommand.Parameters.Add(param);
                // The only integer filter; the nullable value is assigned as is, like the string
                // filters.
                param = new SqlParameter("@WeighingID", SqlDbType.Int);
                param.Value = WeighingID;
                da.SelectCommand.Parameters.Add(param);
                param = new SqlParameter("@DepRunningNo", SqlDbType.NVarChar, 1000);
                param.Value = DepRunningNo;
                da.SelectCommand.Parameters.Add(param);
                // Each result set the procedure returns becomes its own table, and both sending
                // methods loop over every table.
                da.Fill(ret);
                return ret;
            } catch (SqlException err) {
                MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK);
            }

            return null;
        }

        /// <summary>
        /// Builds the subject and HTML body from every row now in the first table of
        /// m_DataSetProcess. The body gets one paragraph per row, but the subject is overwritten on
        /// each row, so the last row decides it. Example in ClientName mode: rows for ticket 10 of
        /// client A, then ticket 11 of client B, give a subject naming B and a body with two
        /// paragraphs.
        /// </summary>
        private void CreateMailMessage() {
            // The sender comes from the MailFrom setting, with the department's email as its
            // default; the recipient is always the department's own email.
            string mailFrom = DBAccess.GetAppSetting("MailFrom", m_Departament.Email, null, m_Departament, null).Value;
            string email = m_Departament.Email;

            // Clear the attachments collection
            m_MailMessage.Attachments.Clear();

            // Compose a message
            m_MailMessage.Subject = string.Empty;
            m_MailMessage.From = new MailAddress(mailFrom);
            m_MailMessage.To.Add(new MailAddress(email));
            m_MailMessage.Body = string.Empty;
            // Asks for a delivery notice on success and adds a read-receipt request header as
            // well.
            m_MailMessage.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess;
            m_MailMessage.Headers.Add("Disposition-Notification-To", "<receipts@mail.example>");
            // HTML is required because each row is appended as a <p> paragraph.
            m_MailMessage.IsBodyHtml = true;
            foreach (System.Data.DataRow row in this.m_DataSetProcess.Tables[0].Rows) {

                // The mode is read from the current department on every row, and it matches the
                // mode SendEmail used to choose the grouping.
                switch (TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.GroupEmailType) {
                    case GroupEmailTypes.Multiplemessages:
                        m_MailMessage.Subject = "Tickets - " + DateTime.Now.ToShortDateString();
                        m_MailMessage.Body = m_MailMessage.Body + "<p> Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                        break;
                    case GroupEmailTypes.VehicleRegNo:
                        // An empty value marks rows from the blank pass of SendGroupEmailBy; they
                        // get a fixed "No ..." subject and a body without the group name.
                        if (row["VehicleRegNo"].ToString() != "") {
                            m_MailMessage.Subject = "Vehicle Ref No " + row["VehicleRefNo"].ToString() + " - " + row["VehicleRegNo"] + " - " + DateTime.Now.ToShortDateString();
                            m_MailMessage.Body = m_MailMessage.Body + "<p>" + row["VehicleRegNo"] + " Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                        } else {
                            m_MailMessage.Subject = "No Vehicles - " + DateTime.Now.ToShortDateString();
                            m_MailMessage.Body = m_MailMessage.Body + "<p> Ticket No. " + row["OrderNumber"] + "</p>";
                        }
                        break;
                    case GroupEmailTypes.ClientName:
                        if (row["ClientName"].ToString() != "") {
                            m_MailMessage.Subject = "Customer Ref No " + row["ClientRefNo"].ToString() + " - " + row["ClientName"] + " - " + DateTime.Now.ToShortDateString();
                            m_MailMessage.Body = m_MailMessage.Body + "<p>" + row["ClientName"] + " Ticket No. " + row["OrderNumber"] + " - Customer Ref No. " + row["ClientRefNo"] + "</p>";
                        } else {
                            m_MailMessage.Subject = "No Customer Name - " + DateTime.Now.ToShortDateString();
                            m_MailMessage.Body = m_MailMessage.Body + "<p> Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                        }
                        break;
                    case GroupEmailTypes.SupplierName:
                        if (row["SupplierName"].ToString() != "") {
                            m_MailMessage.Subject = "Seller Ref No " + row["SupplierRefNo"].ToString() + " - " + row["SupplierName"] + " - " + DateTime.Now.ToShortDateString();
                            m_MailMessage.Body = m_MailMessage.Body + "<p>" + row["SupplierName"] + " Ticket No. " + row["OrderNumber"] + " - Seller Ref No. " + row["SupplierRefNo"] + "</p>";
                        } else {
                            m_MailMessage.Subject = "No Supplier Name - " + DateTime.Now.ToShortDateString();
                            m_MailMessage.Body = m_MailMessage.Body + "<p> Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                        }
                        break;
                    case GroupEmailTypes.ProjectClientName:
                        if (row["ProjectClientName"].ToString() != "") {
                            m_MailMessage.Subject = "Project Ref No " + row["ProjectRefNo"].ToString() + " - " + row["ProjectClientName"] + " - " + DateTime.Now.ToShortDateString();
                            m_MailMessage.Body = m_MailMessage.Body + "<p>" + row["ProjectClientName"] + " Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                        } else {
                            m_MailMessage.Subject = "No Projects - " + DateTime.Now.ToShortDateString();
                            m_MailMessage.Body = m_MailMessage.Body + "<p> Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                        }
                        break;
                    // This mode has no empty-value branch, so a blank product name yields a
                    // subject with empty parts.
                    case GroupEmailTypes.ProductName:
                        m_MailMessage.Subject = "Product Ref No " + row["ProductRefNo"].ToString() + " - " + row["ProductName"] + " - " + DateTime.Now.ToShortDateString();
                        m_MailMessage.Body = m_MailMessage.Body + "<p>" + row["ProductName"] + " Ticket No. " + row["OrderNumber"] + " - Vehicle Ref No. " + row["VehicleRefNo"] + "</p>";
                        break;
                    // Any other grouping type leaves the subject and body empty.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the server, user and password settings for the department captured in the
        /// constructor. It returns -1 if any of them is empty and 0 after configuring the client.
        /// CreatePdfAndEmail skips both the PDF and the email on -1.
        /// </summary>
        private int SetupSmtp() {
            // Configure the client
            string Server = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, m_Departament, null).Value;
            string Username = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, m_Departament, null).Value;
            string Password = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, m_Departament, null).Value;

            // Set the client config
            if (Server == string.Empty)
                return -1;
            if (Username == string.Empty)
                return -1;
            if (Password == string.Empty)
                return -1;

            // The port is fixed at 587 whatever server is configured.
            m_SmtpClient.Port = 587;
            m_SmtpClient.Host = Server;
            m_SmtpClient.UseDefaultCredentials = false;
            m_SmtpClient.Credentials = new System.Net.NetworkCredential(Username, Password);
            // UseSSL is read for the department that is current at call time, while the other SMTP
            // settings use the department captured in the constructor.
            if (Convert.ToBoolean(DBAccess.GetAppSetting("UseSSL", false, null, BOLibrary.CurrentDepartment, null).Value))
                m_SmtpClient.EnableSsl = true;
            else
                m_SmtpClient.EnableSsl = false;
            return 0;
        }

        /// <summary>
        /// Loaded in the constructor; after each successful send its value becomes the send time
        /// and is written back.
        /// </summary>
        private AppSetting m_LastDateSent;

        /// <summary>
        /// Renders m_DataSetProcess to a PDF, emails it, and records the send time. The name is
        /// used only in the file name: every character other than a word character, dot, @ or
        /// hyphen becomes a space. For example, "ClientName= 'A&amp;B'" becomes "ClientName   A B "
        /// before the timestamp and " - index.pdf" are added.
        /// </summary>
        private void CreatePdfAndEmail(string name, int index) {
            // Email the ticket
            if (SetupSmtp() == 0) {
                // A relative path, so the folder is resolved against the process's current
                // directory; SendEmail clears the same relative folder.
                if (!Directory.Exists("DailyEmailTickets")) {
                    Directory.CreateDirectory("DailyEmailTickets");
                }
                // RegData registers the set under its DataSetName, so this name is what the
                // template's data source must refer to.
                m_DataSetProcess.DataSetName = "DataSource1";
                report.Load(m_TicketTemplatePath);
                // Drops the template's own database connections so the report draws only on the
                // data registered next.
                report.Dictionary.Databases.Clear();
                report.RegData(m_DataSetProcess);
                // Compiled before the variables are assigned, because the indexer below sets
                // variables on the compiled report.
                report.Compile();
                try {
                    // Builds a format with a fixed number of decimal zeros; for example, 2 unit
                    // decimals give "###,###,##0.00". If any assignment fails, a warning is shown
                    // and rendering still goes ahead.
                    report["WeightsFormat"] = "###,###,##0." + new String(Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals);
                    report["CurrencyFormat"] = "###,###,##0." + new String(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals);
                    report["CustomDateFormat"] = EDLibrary.CustomDateFormat;
                } catch (Exception err) {
                    MessageBox.Show(err.Message, Weighing_System.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                report.Render(false);
                // Minute precision only; the index suffix keeps files written within the same
                // minute apart.
                m_DateTime = DateTime.Now;

                report.ExportDocument(StiExportFormat.Pdf, "DailyEmailTickets\\" + "Tickets - " + System.Text.RegularExpressions.Regex.Replace(name, @"[^\w\.@-]", " ") + " " + m_DateTime.ToString("MM_dd_yyyy_HHmm") + " - " + index.ToString() + ".pdf");

                // The message is composed after the export so the attachment file already exists
                // when it is opened.
                CreateMailMessage();
                m_MailMessage.Attachments.Add(new System.Net.Mail.Attachment("DailyEmailTickets\\" + "Tickets - " + System.Text.RegularExpressions.Regex.Replace(name, @"[^\w\.@-]", " ") + " " + m_DateTime.ToString("MM_dd_yyyy_HHmm") + " - " + index.ToString() + ".pdf"));
                // On any send failure the PDF stays on disk, and LastDateSent is left unchanged.
                try {
                    m_SmtpClient.Send(m_MailMessage);
                    //save last date 
                    m_LastDateSent.Value = DateTime.Now.ToString();
                    m_LastDateSent.Write();
                } catch {
                    MessageBox.Show("Ticket file was created but the email submission failed. Please make sure that you have an internet connection and verify that your email settings are correct.");
                }
                
                // Disposing the attachments releases the open PDF files so they can later be
                // deleted. They stay in the collection until the next CreateMailMessage clears it.
                foreach (System.Net.Mail.Attachment attachment1 in m_MailMessage.Attachments) {
                    attachment1.Dispose();
                }
                // Every attempt that gets past SetupSmtp ends with a 1.2-second pause before the
                // caller moves on to the next batch.
                Thread.Sleep(1200);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Implementation of Dispose according to .NET dispose pattern.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            // Take this object off the finalization Queue. This is to prevent the destructor to be called twice.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region Dispose Pattern Implementation

        /// <summary>
        /// Implementation of Dispose according to .NET dispose pattern for derived classes. 
        /// This method is protected virtual as classes not sealed can be Disposed without being Closed first.
        /// </summary>
        /// <param name="disposing">True when Dispose is called and not called from destructor.</param>
        protected virtual void Dispose(bool disposing) {
            // The flag makes a second call a no-op, whether it comes from Dispose or from the
            // finalizer.
            if (!disposed) {
                // Managed objects are released only on the explicit Dispose path; the finalizer
                // path passes false and closes only the native handle.
                if (disposing) {
                    m_DataSet.Dispose();
                    m_DataSetProcess.Dispose();
                    report.Dispose();
                    m_MailMessage.Dispose();
                }
                CloseHandle(handle);
                handle = IntPtr.Zero;

                //Make sure we don't get disposed twice
                disposed = true;
            }
        }

        // Destructor
        /// <SUMMARY>Allows an object to try to free resources and perform other cleanup operations before it is reclaimed by garbage collection.</SUMMARY>
        ~OrderTicketEmail() {
            // Passes false so that already-finalized managed objects are not touched.
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// Creates the working objects and captures the current department into m_Departament.
        /// Settings read through m_Departament keep referring to that department even if the
        /// current one changes later. Also loads LastDateSent, with a default value, and the
        /// template path.
        /// </summary>
        public OrderTicketEmail() {
            m_DataSet = new DataSet();
            m_DataSetProcess = new DataSet();
            m_SmtpClient = new SmtpClient();
            report = new Stimulsoft.Report.StiReport();
            m_MailMessage = new MailMessage();
            m_MaxTicketsPerEmail = 100;
            m_Departament = BOLibrary.CurrentDepartment;
            //These appsettings will be used to manage the emails sending like from one date to another if the automation gets stopped
            m_LastDateSent = DBAccess.GetAppSetting("LastDateSent", "1/01/2000 12:08:26 PM", null, BOLibrary.CurrentDepartment, null);
            m_TicketTemplatePath = DBAccess.GetAppSetting("TicketTemplate", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
        }


        /// <summary>
        /// Must be positive. With 0, the incremented counter never matches, so no mid-run batch is
        /// sent, and the final modulo in SendGroupEmail throws DivideByZeroException.
        /// </summary>
        public int MaxTicketsPerEmail {
            get { return m_MaxTicketsPerEmail; }
            set { m_MaxTicketsPerEmail = value; }
        }

        /// <summary>
        /// Start date passed to OrdersDetails by SendEmail; if the caller never sets it, it stays
        /// at DateTime.MinValue.
        /// </summary>
        public DateTime LastDateEmail {
            get { return m_LastDateEmail; }
            set { m_LastDateEmail = value; }
        }

        #endregion

        #region SendGroupEmails

        private DateTime m_LastDateEmail;
        private Department m_Departament;

        /// <summary>
        /// Entry point. It optionally deletes old PDFs, queries tickets since LastDateEmail, builds
        /// a department filter, and sends through the routine for the department's grouping type.
        /// For example, a department RefNo of 7 gives the filter "DepartmentRefNo= '7'".
        /// </summary>
        public void SendEmail() {
            // Deletes files left from earlier runs before any new PDF is written; the current
            // run's files are left in place afterwards.
            if (BOLibrary.AutoDeletePdfTicketFiles) {
                if (Directory.Exists("DailyEmailTickets")) {
                    String[] files = Directory.GetFiles("DailyEmailTickets");

                    foreach (string file in files) {
                        File.Delete(file);
                    }
                }
            }
            DataSet source = GetSource(this.m_LastDateEmail, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            // A failed query means no emails are sent and LastDateSent is not touched.
            if (source == null)
                return;
            // Each call replaces the source set, so the columns the sending methods add go onto
            // fresh tables.
            m_DataSet = source;
            // Counters are passed by value: table and row counts start at 0, mail numbering starts
            // at 1, and the 0 passed as the month serves as the "process tables not yet cloned"
            // flag in SendGroupEmailBy.
            int tableIndex = 0;
            int rowIndex = 0;
            int mailIndex = 1;
            int currentMonth = 0;
            string departmentRef = m_Departament.RefNo.ToString();
            string composedFilter = String.Format("DepartmentRefNo= '{0}'", departmentRef);

            // Only one of the six known grouping types is acted on; any other value sends nothing.
            switch (BOLibrary.CurrentDepartment.GroupEmailType) {
                case GroupEmailTypes.Multiplemessages:
                    SendGroupEmail(composedFilter, tableIndex, rowIndex, mailIndex);
                    break;
                case GroupEmailTypes.VehicleRegNo:
                    SendGroupEmailBy("VehicleRegNo", composedFilter, currentMonth, tableIndex, rowIndex, mailIndex);
                    break;
                case GroupEmailTypes.ClientName:
                    SendGroupEmailBy("ClientName", composedFilter, currentMonth, tableIndex, rowIndex, mailIndex);
                    break;
                case GroupEmailTypes.SupplierName:
                    SendGroupEmailBy("SupplierName", composedFilter, currentMonth, tableIndex, rowIndex, mailIndex);
                    break;
                case GroupEmailTypes.ProjectClientName:
                    SendGroupEmailBy("ProjectClientName", composedFilter, currentMonth, tableIndex, rowIndex, mailIndex);
                    break;
                case GroupEmailTypes.ProductName:
                    SendGroupEmailBy("ProductName", composedFilter, currentMonth, tableIndex, rowIndex, mailIndex);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Cuts the department's rows into emails of m_MaxTicketsPerEmail tickets each. Example
        /// with 250 rows and a limit of 100: emails 1 and 2 go out after rows 100 and 200, and the
        /// tail check finds 250 % 100 = 50, so email 3 carries the last 50. With exactly 200 rows
        /// no tail email is sent.
        /// </summary>
        public void SendGroupEmail(string s, int tableIndex, int rowIndex, int mailIndex) {
            foreach (System.Data.DataTable table in m_DataSet.Tables) {
                // The columns are added to the source table before Clone so that the cloned schema
                // has them and ImportRow carries the decoded images across.
                DataColumn column = new DataColumn("SignatureImage", typeof(Bitmap));
                table.Columns.Add(column);
                DataColumn column1 = new DataColumn("UserSignatureImage", typeof(Bitmap));
                table.Columns.Add(column1);
                // The process table at position tableIndex is the clone of this source table,
                // which is why tableIndex advances once per source table.
                m_DataSetProcess.Tables.Add(table.Clone());
                // Only rows that pass the department filter are decoded and sent.
                foreach (DataRow row in table.Select(s)) {
                    if (row["OrderSignature"].ToString() != "") {
                        // The stored string is turned back into bytes with code page 1252 and
                        // parsed as an image file; Bitmap throws if the bytes are not a valid
                        // image.
                        MemoryStream ms = new MemoryStream(System.Text.Encoding.GetEncoding(1252).GetBytes(row["OrderSignature"].ToString()));
                        Bitmap bm = new Bitmap(ms);
                        row["SignatureImage"] = bm;
                    }
                    if (row["UserSignature"].ToString() != "") {
                        MemoryStream ms = new MemoryStream(System.Text.Encoding.GetEncoding(1252).GetBytes(row["UserSignature"].ToString()));
                        Bitmap bm = new Bitmap(ms);
                        row["UserSignatureImage"] = bm;
                    }
                    // The row, including its bitmap, is copied into the working table that the
                    // next PDF will render.
                    m_DataSetProcess.Tables[tableIndex].ImportRow(row);
                    rowIndex++;
                    // A full batch is sent and the working table emptied, so no email holds more
                    // than the limit.
                    if (rowIndex == m_MaxTicketsPerEmail) {
                        rowIndex = 0;
                        CreatePdfAndEmail(string.Empty, mailIndex++);
                        m_DataSetProcess.Tables[tableIndex].Rows.Clear();
                    }
                }
                tableIndex++;
            }
            // The tail check counts matches in the first table only.
            int remaining = m_DataSet.Tables[0].Select(s).Length;
            if (remaining % this.m_MaxTicketsPerEmail != 0) {
                CreatePdfAndEmail(string.Empty, mailIndex++);
            }
        }

        /// <summary>
        /// Sends in two passes. The first pass batches rows whose grouping column is empty, as
        /// SendGroupEmail does, and collects the non-empty values. The second pass sends one email
        /// per distinct value, holding all of that value's rows. The argument c starts at 0, so
        /// only the first source table's schema is cloned, and tableIndex is never advanced here,
        /// so every source table imports into that one working table.
        /// </summary>
        public void SendGroupEmailBy(String columnName, string s, int c, int tableIndex, int rowIndex, int mailIndex) {
            System.Collections.Generic.List<string> regNoList = new List<string>();

            foreach (System.Data.DataTable table in m_DataSet.Tables) {
                DataColumn column = new DataColumn("SignatureImage", typeof(Bitmap));
                table.Columns.Add(column);
                DataColumn column1 = new DataColumn("UserSignatureImage", typeof(Bitmap));
                table.Columns.Add(column1);

                // The four project columns are filled only in the project branches of the second
                // pass; elsewhere they stay null.
                DataColumn newColTotalLoads = new DataColumn("ProjectDailyTotalLoads", typeof(int));
                table.Columns.Add(newColTotalLoads);

                DataColumn newColTotalWeight = new DataColumn("ProjectDailyTotalWeight", typeof(decimal));
                table.Columns.Add(newColTotalWeight);

                DataColumn newColDelivQty = new DataColumn("ProjectDeliveredQuantity", typeof(decimal));
                table.Columns.Add(newColDelivQty);

                DataColumn newColRemainQty = new DataColumn("ProjectRemainingQuantity", typeof(decimal));
                table.Columns.Add(newColRemainQty);

                if (c == 0) {
                    m_DataSetProcess.Tables.Add(table.Clone());
                    c++;
                }
                DataRow[] rows = table.Select(s);
                for (int i = 0; i < rows.Length; i++) {
                    // A signature file under MediaPath takes precedence over the encoded string;
                    // Image.FromFile throws if the file is missing.
                    if (rows[i]["OrderSignaturePath"].ToString() != "") {
                        rows[i]["SignatureImage"] = System.Drawing.Image.FromFile(BOLibrary.MediaPath + @"\" + rows[i]["OrderSignaturePath"].ToString());
                    } else {
                        if (rows[i]["OrderSignature"].ToString() != "") {
                            MemoryStream ms = new MemoryStream(System.Text.Encoding.GetEncoding(1252).GetBytes(rows[i]["OrderSignature"].ToString()));
                            Bitmap bm = new Bitmap(ms);
                            rows[i]["SignatureImage"] = bm;
                        }
                    }
                    if (rows[i]["USerSignature"].ToString() != "") {
                        MemoryStream ms = new MemoryStream(System.Text.Encoding.GetEncoding(1252).GetBytes(rows[i]["UserSignature"].ToString()));
                        Bitmap bm = new Bitmap(ms);
                        rows[i]["UserSignatureImage"] = bm;
                    }
                    // Rows with a value are held back for their own group email; blank rows are
                    // batched immediately.
                    if (rows[i][columnName].ToString() != "") {
                        regNoList.Add(rows[i][columnName].ToString());
                    } else {
                        m_DataSetProcess.Tables[tableIndex].ImportRow(rows[i]);
                        rowIndex++;
                        if (rowIndex == m_MaxTicketsPerEmail) {
                            rowIndex = 0;
                            CreatePdfAndEmail(string.Empty, mailIndex++);
                            m_DataSetProcess.Tables[tableIndex].Rows.Clear();
                        }
                    }
                }
                // Any partial batch of blank rows is sent after each source table.
                if (rowIndex != 0) {
                    CreatePdfAndEmail(string.Empty, mailIndex++);
                    m_DataSetProcess.Tables[tableIndex].Clear();
                }
            }
            // Sorting places equal values next to each other, and the loop removes a value while
            // its right-hand neighbour equals it. For example, [B, A, B, C, A] sorts to [A, A, B,
            // B, C] and ends as [A, B, C]. Because i advances only when neighbours differ, runs of
            // three or more collapse too.
            regNoList.Sort();
            for (int i = 0; i < regNoList.Count - 1; ) {
                if (regNoList[i].Equals(regNoList[i + 1])) {
                    regNoList.RemoveAt(i);
                } else {
                    i++;
                }
            }
            // One email per distinct value; its rows are gathered from every source table before
            // sending.
            for (int i = 0; i < regNoList.Count; i++) {
                string composedFilter = string.Empty;
                foreach (System.Data.DataTable table in m_DataSet.Tables) {
                    // Single quotes are doubled for the DataTable filter syntax, so O'Neil becomes
                    // ClientName= 'O''Neil'. The same string later becomes the PDF name.
                    composedFilter = string.Format(columnName + "= '{0}'", Regex.Replace(regNoList[i], @"'", "''"));
                    // Combined with the department filter, so only this department's rows for the
                    // value are taken.
                    DataRow[] rows = table.Select(s + " AND " + composedFilter);

                    // Shares the one-time clone flag with the first pass.
                    if (c == 0) {
                        m_DataSetProcess.Tables.Add(table.Clone());
                        c++;
                    }
                    // Project quantities are computed only in this application and only for the
                    // project and client grouping modes.
                    if (TelreTia.Common.Editors.EDLibrary.CurrentApplication==TelreTia.Common.Editors.TelreTiaApplications.IWAssetsObtevo) {
                        if (TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.GroupEmailType == GroupEmailTypes.ProjectClientName ) {
                            //for sum data
                            int sumTotalLoads = 1;
                            decimal sumTotalWeight = 0;
                            for (int j = 0; j < rows.Length; j++) {
                                // For each row, reads the department's non-deleted orders for the
                                // project up to one second after this row's S2 time, so the row
                                // itself is included. Their line nets are summed into a
                                // delivered-so-far figure. Example: ordered 100 and earlier orders
                                // netting 30.5 give delivered 30.5 and remaining 69.5.
                                TelreTia.Common.BusinessObjects.GenericCollection ordersProject = new TelreTia.Common.BusinessObjects.GenericCollection("Orders");
                                DateTime fromDate = DateTime.Parse(rows[j]["OrderS2_DateTime"].ToString());
                                TimeSpan ts = new TimeSpan(0, 0, 0, 1, 0);
                                DateTime toDate = fromDate.Add(ts);
                                // The date is formatted with invariant culture and a fixed
                                // pattern, so the criteria text does not depend on regional
                                // settings.
                                ordersProject.Criteria = "RecordDeleted = 0 AND DepartmentID = " + BOLibrary.CurrentDepartment.ID + " AND ProjectName = '" + Regex.Replace(regNoList[i], @"'", "''") + "' AND S2_DateTime < '" + toDate.ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'";
                                ordersProject.ReadCollection();

                                decimal projectTotalQty = 0;
                                foreach (Order orderByProject in ordersProject) {
                                    projectTotalQty += orderByProject.Lines.TotalNet();
                                }
                                rows[j]["ProjectDeliveredQuantity"] = projectTotalQty.ToString();
                                // The unboxing cast requires ProjectOrderedQuantity to hold a
                                // decimal; a null value throws here.
                                rows[j]["ProjectRemainingQuantity"] = (decimal) rows[j]["ProjectOrderedQuantity"] - projectTotalQty;
                                //add sum total loads
                                rows[j]["ProjectDailyTotalLoads"] = sumTotalLoads;
                                sumTotalLoads++;
                                //add sum total weight
                                decimal currLoadQty;
                                // Only rows whose net weight parses are imported. The running
                                // total is rounded to 2 places after each load, with midpoint to
                                // even: loads of 12.345 and 7.1 give 12.34, then 19.44.
                                if (decimal.TryParse(rows[j]["OrderLineNetWeight"].ToString(), out currLoadQty)) {
                                    sumTotalWeight = sumTotalWeight+currLoadQty;
                                    sumTotalWeight = decimal.Round(sumTotalWeight, 2);
                                    rows[j]["ProjectDailyTotalWeight"] = sumTotalWeight.ToString();
                                //import rows
                                    m_DataSetProcess.Tables[tableIndex].ImportRow(rows[j]);
                                }
                            }
                        } else if (TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.GroupEmailType == GroupEmailTypes.ClientName) {
                            // In client mode only rows that have a project get delivered and
                            // remaining figures. Every row is imported, and no running totals are
                            // set.
                            for (int j = 0; j < rows.Length; j++) {
                                if (rows[j]["ProjectClientName"].ToString()!=string.Empty) {
                                    TelreTia.Common.BusinessObjects.GenericCollection ordersProject = new TelreTia.Common.BusinessObjects.GenericCollection("Orders");
                                    DateTime fromDate = DateTime.Parse(rows[j]["OrderS2_DateTime"].ToString());
                                    TimeSpan ts = new TimeSpan(0, 0, 0, 1, 0);
                                    DateTime toDate = fromDate.Add(ts);
                                    // Same time window as the project branch, but the quotes in
                                    // the project name are doubled with string.Replace.
                                    ordersProject.Criteria = "RecordDeleted = 0 AND DepartmentID = " + BOLibrary.CurrentDepartment.ID + " AND ProjectName = '" + rows[j]["ProjectClientName"].ToString().Replace("'", "''") + "' AND S2_DateTime < '" + toDate.ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'";
                                    ordersProject.ReadCollection();

                                    decimal projectTotalQty = 0;
                                    foreach (Order orderByProject in ordersProject) {
                                        projectTotalQty += orderByProject.Lines.TotalNet();
                                    }
                                    rows[j]["ProjectDeliveredQuantity"] = projectTotalQty.ToString();
                                    rows[j]["ProjectRemainingQuantity"] = (decimal)rows[j]["ProjectOrderedQuantity"] - projectTotalQty;
                                }
                                m_DataSetProcess.Tables[tableIndex].ImportRow(rows[j]);
                            }
                        } else {
                            // Other grouping modes import the group's rows unchanged.
                            for (int j = 0; j < rows.Length; j++) {
                                m_DataSetProcess.Tables[tableIndex].ImportRow(rows[j]);
                            }
                        }
                    } else {
                        // Outside this application, rows are imported with no project figures.
                        for (int j = 0; j < rows.Length; j++) {
                            m_DataSetProcess.Tables[tableIndex].ImportRow(rows[j]);
                        }
                    }
                }

                // Sends the group's email, using the last-built filter as the file name, and then
                // empties the working table for the next value.
                CreatePdfAndEmail(composedFilter, mailIndex++);
                m_DataSetProcess.Tables[tableIndex].Clear();
            }

        }

        #endregion
    }
}
