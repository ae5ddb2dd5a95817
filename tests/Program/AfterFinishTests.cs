/*
 * Exercises the weighing program's features that follow a finished ticket against one SQL Server
 * database, built once from the shipped schema. Covered are the order list shown in a dock window,
 * the flags AppLibrary.SetApplicationSettings takes from AppSettings rows, the receipt e-mail
 * through a loopback SMTP listener, the grouped e-mail, the SMS error path and the ticket's media.
 * The constructor builds the database on first use, then points the static Engine, EDLibrary and
 * BOLibrary state at it for every test, and Dispose puts that state back. Each test makes its own
 * department and tickets, so its rows stay apart from other tests' rows in the shared database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.UIControls;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The main program after a ticket is finished: the order list, the settings the main window acts on, the
    /// receipt e-mail, the SMS and the ticket's media, on a database made from the shipped schema.
    /// </summary>
    [Collection("SqlServer")]
    public class AfterFinishTests : IDisposable
    {
        /// <summary>
        /// Static, so the schema is built into a database once for all tests of this class in the
        /// process; null until that has succeeded.
        /// </summary>
        static string s_Database;
        /// <summary>
        /// The domain made with an entry assembly. It is kept for ReceiptEmail, which creates
        /// ReceiptMail inside it.
        /// </summary>
        static AppDomain s_ProgramDomain;

        readonly SqlServerFixture server;
        /// <summary>
        /// Taken at construction so that Dispose can put the current application back.
        /// </summary>
        readonly TelreTiaApplications application = EDLibrary.CurrentApplication;
        /// <summary>
        /// Made by a test's first OpenOrderList call and disposed in Dispose; null in tests that
        /// show no list.
        /// </summary>
        Form m_MainWindow;

        public AfterFinishTests(SqlServerFixture server)
        {
            this.server = server;
            // s_Database is set only after Validate succeeds, so if the build fails, the next test
            // tries it again.
            if (s_Database == null)
            {
                string files = Tests.Database.SchemaTests.CopyShippedFiles();
                s_ProgramDomain = Tests.Database.SchemaTests.DomainWithEntryAssembly(Directory.CreateDirectory(Path.Combine(files, "host")).FullName);
                var run = (Tests.Database.SchemaTests.ValidationRun)s_ProgramDomain.CreateInstanceAndUnwrap(
                    typeof(Tests.Database.SchemaTests.ValidationRun).Assembly.FullName, typeof(Tests.Database.SchemaTests.ValidationRun).FullName);
                // A new random 10-character suffix, so the name does not clash with databases
                // already on the server.
                string database = server.ConnectionString("AF" + Guid.NewGuid().ToString("N").Substring(0, 10));
                int changes;
                string failures;
                // failures is the assert message, so a failed schema run reports why.
                Assert.True(run.Validate(database, files, out changes, out failures), failures);
                s_Database = database;
            }
            Engine.ConnectionString = s_Database;
            BOLibrary.AppSettings = null;
            EDLibrary.CurrentApplication = TelreTiaApplications.WeighingSystem;
            EDLibrary.CurrentUser = new User();
            // The tests act as user 1, read from the database built above.
            EDLibrary.CurrentUser.Read(1);
        }

        public void Dispose()
        {
            if (m_MainWindow != null)
                m_MainWindow.Dispose();
            // Both libraries hold the same dock, so both references are cleared together.
            EDLibrary.MainDockManager = AppLibrary.MainDockManager = null;
            EDLibrary.CurrentApplication = application;
            EDLibrary.CurrentUser = null;
            BOLibrary.CurrentDepartment = null;
            BOLibrary.CurrentCompany = null;
            BOLibrary.AppSettings = null;
            BOLibrary.CurrentApplication = default(TelreTiaApps);
            BOLibrary.CashDrawer = null;
        }

        #region Data
        /// <summary>A department of company 1 with the given settings, made current.</summary>
        static Department NewDepartment(params string[] settings)
        {
            var department = new Department();
            department["Name"].Value = "Quarry " + Guid.NewGuid().ToString("N").Substring(0, 6);
            department["CompanyID"].Value = 1;
            department["Email"].Value = "office@quarry.example";
            department.Write();
            // Settings come as name, value pairs, so i steps by 2. With an odd count, settings[i +
            // 1] throws IndexOutOfRangeException at the last name.
            for (int i = 0; i < settings.Length; i += 2)
                Setting(settings[i], settings[i + 1], department.ID, null);
            BOLibrary.AppSettings = null;
            // The department made last is the current one. Tests that need another department's
            // tickets therefore make that department first.
            BOLibrary.CurrentDepartment = department;
            BOLibrary.CurrentCompany = department.Company;
            return department;
        }

        static void Setting(string name, string value, int? departmentID, string machine)
        {
            var cmd = new SqlCommand("INSERT INTO AppSettings (Name, Value, DepartmentID, MachineID) VALUES (@n, @v, @d, @m)");
            cmd.Parameters.AddWithValue("@n", name);
            cmd.Parameters.AddWithValue("@v", value);
            // A null department or machine is sent as DBNull.Value, because AddWithValue with a
            // plain null leaves the parameter without a value and the command fails.
            cmd.Parameters.AddWithValue("@d", (object)departmentID ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@m", (object)machine ?? DBNull.Value);
            Engine.ExecuteCommand(cmd);
        }

        /// <summary>A ticket of the department for a customer with an e-mail address and a vehicle with an SMS number.</summary>
        static Order Ticket(Department department, OrderStatuses status)
        {
            // Each call writes a new client and vehicle, so no two tickets share those rows. All
            // of them carry the reg no and names the list rows are compared against.
            var client = new Client { Name = "Acme Haulage", Email = "customer@acme.example" };
            client["CompanyID"].Value = 1;
            client.Write();
            var vehicle = new Vehicle { RegNo = "AB123", TelSMS = "+15551230000" };
            vehicle["CompanyID"].Value = 1;
            vehicle.Write();
            var order = new Order { Department = department, Client = client, Vehicle = vehicle, Status = status };
            order["S1_DateTime"].Value = DateTime.Now.AddMinutes(-20);
            // S1 twenty minutes ago and S2 and the finish five minutes ago, so the ticket falls
            // inside an hour-old window such as the one GroupedEmail sets.
            order["S2_DateTime"].Value = order["Finished_DateTime"].Value = DateTime.Now.AddMinutes(-5);
            var line = new OrderLine { ProductName = "Gravel", S1_Weight = 32000, S2_Weight = 12000 };
            line.Order = order;
            order.Lines.AddLine(line);
            order.Write();
            return order;
        }

        static object Scalar(string sql)
        {
            return Engine.ExtecuteSQLReturnResult(sql);
        }
        #endregion

        #region Order list
        SelectorControl OpenOrderList(TelreTia.Common.Editors.Editors menuName)
        {
            // The window and its dock are made once per test; later calls open another selector in
            // the same dock.
            if (m_MainWindow == null)
            {
                m_MainWindow = new Form { ClientSize = new Size(1000, 700) };
                var dock = new DockManager { Dock = DockStyle.Fill };
                m_MainWindow.Controls.Add(dock);
                m_MainWindow.Show();
                EDLibrary.MainDockManager = AppLibrary.MainDockManager = dock;
            }
            AppLibrary.ShowSelector(menuName);
            // Lets the window handle its pending messages before the grid is read.
            Application.DoEvents();
            // The dock's last content is taken as the selector just opened, which relies on
            // ShowSelector adding it at the end.
            return ((ObjectSelectorForm)AppLibrary.MainDockManager.Contents.Cast<object>().Last()).SelectorControl;
        }

        static List<string> Rows(SelectorControl list)
        {
            // Each row becomes "running number|reg no|client|product" from the cells' shown text,
            // for example "17|AB123|Acme Haulage|Gravel".
            return list.dgList.Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", new[] { "colDepRunningNo", "colVehicleRegNo", "colClientName", "colProductName" }.Select(c => r.Cells[c].FormattedValue))).ToList();
        }

        // The Orders button (SearchOrders), View > Orders (Orders) and Escape (Order) all list the current
        // department's tickets, with their values.
        [Fact]
        public void OrderList_EveryOrderMenuNameListsTheDepartmentsTicketsWithValues()
        {
            // A ticket of another department is written first, so the count of 2 shows the list
            // keeps to the current department.
            Department other = NewDepartment();
            Ticket(other, OrderStatuses.Closed);
            Department department = NewDepartment();
            Order first = Ticket(department, OrderStatuses.Closed), second = Ticket(department, OrderStatuses.Closed);

            foreach (var menuName in new[] { TelreTia.Common.Editors.Editors.SearchOrders, TelreTia.Common.Editors.Editors.Orders, TelreTia.Common.Editors.Editors.Order })
            {
                SelectorControl list = OpenOrderList(menuName);

                Assert.Equal(TelreTia.Common.Editors.Editors.OrdersView, list.ObjectType);
                List<string> rows = Rows(list);
                Assert.Equal(2, rows.Count);
                // second is listed before first: the list shows the newest ticket on top.
                Assert.Equal(new[] { second.DepRunningNo + "|AB123|Acme Haulage|Gravel", first.DepRunningNo + "|AB123|Acme Haulage|Gravel" }, rows);
            }
        }

        // The filter leaves out the states it is not asked for (here open tickets, with Not finished
        // unchecked), and a voided ticket stays listed with the credit ticket the delete wrote.
        [Fact]
        public void OrderList_FilterLeavesOutUncheckedStates_VoidedTicketsStayListed()
        {
            Department department = NewDepartment();
            Order open = Ticket(department, OrderStatuses.NewOrder);
            Order voided = Ticket(department, OrderStatuses.Closed);
            // Set as the program has them when it voids a ticket. DeleteOrder then returns the
            // credit ticket it wrote through credit.
            BOLibrary.CurrentApplication = TelreTiaApps.WeighingSystem;
            BOLibrary.CashDrawer = new CashDrawer();
            Order credit;
            BOLibrary.DeleteOrder(voided, "Wrong load", "test", "Deleted ticket " + voided.DepRunningNo + "\r\nDate " + DateTime.Now, EDLibrary.CurrentUser, false, out credit);

            SelectorControl list = OpenOrderList(TelreTia.Common.Editors.Editors.SearchOrders);
            // Newest on top: the credit, written last, then the voided ticket, then the open one.
            Assert.Equal(new[] { credit.DepRunningNo, voided.DepRunningNo, open.DepRunningNo }.Select(n => n.ToString()), Rows(list).Select(r => r.Split('|')[0]));

            CheckBox notFinished = (CheckBox)list.Controls.Find("chkNotFinished", true).Single();
            // The rows are read straight after the change, so unchecking the box must filter the
            // list at once.
            notFinished.Checked = false;
            Assert.Equal(new[] { credit.DepRunningNo, voided.DepRunningNo }.Select(n => n.ToString()), Rows(list).Select(r => r.Split('|')[0]));
        }

        // A search typed with a hyphen inside it (a hyphenated name) searches the tickets; in ticket mode it was
        // taken for a range not yet begun and left out, so every ticket stayed listed.
        [Fact]
        public void OrderList_SearchWithAHyphenInside_ListsTheMatchingTicket()
        {
            Department department = NewDepartment();
            Ticket(department, OrderStatuses.Closed);
            Order named = Ticket(department, OrderStatuses.Closed);
            named["ClientName"].Value = "Smith-Jones";
            named.Write();

            SelectorControl list = OpenOrderList(TelreTia.Common.Editors.Editors.SearchOrders);
            list.Controls.Find("txtSearchBox", true).Single().Text = "Smith-Jones";
            // The search text is acted on through later window messages, so the test pumps them
            // for 3 s (30 × 100 ms) before reading the rows.
            for (int i = 0; i < 30; i++) { Thread.Sleep(100); Application.DoEvents(); }

            Assert.Equal(new[] { named.DepRunningNo.ToString() }, Rows(list).Select(r => r.Split('|')[0]));
        }
        #endregion

        // The flags the main window's menus and the finish read come from the settings they stand for.
        [Fact]
        public void SetApplicationSettings_SetsTheAfterFinishFlagsFromTheirSettings()
        {
            // Stored as a machine setting for this computer's name, with no department, unlike the
            // department settings below.
            Setting("InvoicePrintStatus", "1", null, ManagerLibrary.ComputerNameInRealEnvironment);
            NewDepartment("SendMail", "True", "SendSMS", "True", "SendTicketsAtTheEndOfDay", "1", "SendDailyMailToDepartment", "True",
                "HourToSendEmail", "17:30", "PrintFDLEReport", "1");

            AppLibrary.SetApplicationSettings();

            Assert.True(EDLibrary.SendReceiptByEmail);
            Assert.True(EDLibrary.SendReceiptBySMS);
            Assert.True(EDLibrary.SendDailyEmail && EDLibrary.SendEmailToDepartament);
            Assert.Equal("17:30", EDLibrary.HourToSendEmail);
            Assert.True(EDLibrary.PrintFDLEReport);
            Assert.True(EDLibrary.InvoicePrinterActivated);
            // No shipping-notes or media setting was written, so these flags must stay false.
            Assert.False(EDLibrary.ShippingNotesPrinterActivated);
            Assert.False(EDLibrary.SendMediaByEmail);
        }

        #region E-mail
        /// <summary>Sends a ticket's receipt as the program does, in a domain that has an entry assembly, as the program has.</summary>
        public class ReceiptMail : MarshalByRefObject
        {
            /// <summary>
            /// Runs inside s_ProgramDomain, where static fields are that domain's own. It therefore
            /// sets its own engine, application and department state before sending.
            /// </summary>
            public void Send(string connectionString, int orderID, string attachment)
            {
                Engine.ConnectionString = connectionString;
                EDLibrary.CurrentApplication = TelreTiaApplications.WeighingSystem;
                TelreTia.Common.Localization.LocLibrary.CultureInfo = CultureInfo.InvariantCulture;
                var order = new Order();
                order.Read(orderID);
                BOLibrary.CurrentDepartment = order.Department;
                EDLibrary.SendEmailsWithAttchamentFile(order, attachment, string.Empty);
            }
        }

        /// <summary>A small SMTP server on a free local port that keeps the first message it is given.</summary>
        static TcpListener SmtpListener(out Func<string> received)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string message = null;
            var done = new ManualResetEvent(false);
            // Serves one client on a background thread. It answers 250 to every line except DATA,
            // which gets 354 and then 250, and QUIT, which gets 221 and ends the session.
            new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.ASCII))
                using (var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 sink");
                    var data = new StringBuilder();
                    for (string line; (line = reader.ReadLine()) != null;)
                    {
                        if (line.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 go on");
                            // Collects the body up to the line holding only a dot; a closed
                            // connection, read as null, also ends it.
                            while ((line = reader.ReadLine()) != "." && line != null)
                                data.AppendLine(line);
                            writer.WriteLine("250 ok");
                        }
                        else if (line.StartsWith("QUIT"))
                        {
                            writer.WriteLine("221 bye");
                            break;
                        }
                        else
                            writer.WriteLine("250 ok");
                        // Runs after the reply, so line is the command just answered. MAIL and
                        // RCPT lines are kept with the body, which lets the test check the
                        // recipient.
                        if (line != null && (line.StartsWith("MAIL") || line.StartsWith("RCPT")))
                            data.AppendLine(line);
                    }
                    // Set when the session ends by QUIT or by the client closing; done is
                    // signalled only after the streams are disposed.
                    message = data.ToString();
                }
                done.Set();
            }) { IsBackground = true }.Start();
            // Waits up to 30 s for the session and returns null if it never ended, which
            // Assert.NotNull then reports.
            received = () => done.WaitOne(30000) ? message : null;
            return listener;
        }

        // A receipt for a finished ticket of a customer with an e-mail address reaches the department's
        // mail server, with the ticket's number and vehicle and the ticket file attached.
        [Fact]
        public void ReceiptEmail_ReachesTheDepartmentsMailServerWithTheTicket()
        {
            Func<string> received;
            TcpListener listener = SmtpListener(out received);
            try
            {
                // The department's mail server is the local listener and its port.
                Department department = NewDepartment("SendMail", "True", "ExchangeServer", "127.0.0.1",
                    "ExchangeServerPort", ((IPEndPoint)listener.LocalEndpoint).Port.ToString(), "MailFrom", "weighbridge@quarry.example");
                Order order = Ticket(department, OrderStatuses.Closed);
                string ticket = Path.Combine(Path.GetTempPath(), "ticket" + order.ID + ".pdf");
                // A small file with a PDF header is enough to be attached.
                File.WriteAllText(ticket, "%PDF-1.4 ticket");

                ((ReceiptMail)s_ProgramDomain.CreateInstanceAndUnwrap(typeof(ReceiptMail).Assembly.FullName, typeof(ReceiptMail).FullName))
                    .Send(s_Database, order.ID, ticket);

                string message = received();
                Assert.NotNull(message);
                // The customer's address comes from the client written by Ticket, so it must show
                // in a RCPT line.
                Assert.Contains("RCPT TO:<customer@acme.example>", message);
                Assert.Contains("Subject: Ticket# " + order.DepRunningNo + " - Vehicle# AB123", message);
                Assert.Contains("filename=ticket" + order.ID + ".pdf", message);
            }
            finally
            {
                listener.Stop();
            }
        }

        // The scheduled grouped e-mail of a department that sends its tickets as multiple messages takes
        // only that department's tickets, not those another department finished in the same time.
        [Fact]
        public void GroupedEmail_TakesOnlyTheDepartmentsTickets()
        {
            Department other = NewDepartment();
            // other is made first, so the department with the grouped setting is current when
            // SendEmail runs.
            Department department = NewDepartment("GroupEmailType", ((int)GroupEmailTypes.Multiplemessages).ToString());
            foreach (Department d in new[] { other, department })
            {
                d["RefNo"].Value = d.ID;
                d.Write();
            }
            Ticket(other, OrderStatuses.Closed);
            Order ticket = Ticket(department, OrderStatuses.Closed);

            // OrderTicketEmail is looked up by name in the program's assembly and made with
            // non-public constructors allowed.
            Type type = typeof(Weighing_System.MainForm).Assembly.GetType("Weighing_System.OrderTicketEmail");
            object email = Activator.CreateInstance(type, true);
            // An hour ago, so both tickets, finished five minutes ago, fall after the last e-mail
            // time.
            type.GetProperty("LastDateEmail").SetValue(email, DateTime.Now.AddHours(-1));
            type.GetMethod("SendEmail").Invoke(email, null);

            // With no mail server set for the department nothing is sent, and the batch keeps the tickets taken.
            var taken = (System.Data.DataSet)type.GetField("m_DataSetProcess", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(email);
            // Of the two tickets finished in that time, only the current department's appears in
            // the batch's OrderNumber column.
            Assert.Equal(new[] { ticket.DepRunningNo }, taken.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r["OrderNumber"])));
        }
        #endregion

        // With no network, the SMS built from the ticket for its vehicle (SendSMSToVehicles on, as the settings
        // store it) fails without an exception: an error event is recorded and the ticket is not marked sent.
        [Fact]
        public void Sms_WithNoNetwork_IsRecordedAsAnErrorEvent()
        {
            // The auth token is stored encrypted with Engine.Encryptor, the form in which the
            // settings keep it.
            Department department = NewDepartment("SendSMSToVehicles", "True", "TwilioAccountID", "AC0123456789", "TwilioAuthToken",
                Engine.Encryptor.Encrypt("token"), "TwilioPhoneNumber", "+15550001111");
            Order order = Ticket(department, OrderStatuses.Closed);
            // Counted beforehand, since the shared database may already hold such events from
            // other tests.
            int events = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Events WHERE Module = 'Twilio'"));

            EDLibrary.SendSMS(order, string.Empty);

            Assert.Equal(events + 1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Events WHERE Module = 'Twilio'")));
            Assert.Equal("Twilio Error", Scalar("SELECT TOP 1 Description FROM Events WHERE Module = 'Twilio' ORDER BY ID DESC"));
            // Read again, so SentSMS comes from the database and not from the object in memory.
            order.Read(order.ID);
            Assert.False(order.SentSMS);
        }

        // A ticket finished in this session has media once a picture row is written for its line (View media
        // and Send media are enabled), and pictures added to a new line are written with the ticket.
        [Fact]
        public void Media_RowsWrittenForTheTicketsLinesCount()
        {
            var order = new Order { Department = NewDepartment(), Status = OrderStatuses.NewOrder };
            var line = new OrderLine();
            line.Order = order;
            order.Lines.AddLine(line);
            // A line with no media rows gives false, even before the order is written.
            Assert.False(order.HasMedia);
            order.Write();

            var picture = new SqlCommand("INSERT INTO OrderLineMedia (OrderLineID, MediaPath, MediaDate, ScaleName) VALUES (@line, 'cam1.jpg', getdate(), 'Scale 1')");
            picture.Parameters.AddWithValue("@line", line.ID);
            Engine.ExecuteCommand(picture);
            // The same object turns true after the SQL insert without being read again, so
            // HasMedia looks up the rows of the order's lines.
            Assert.True(order.HasMedia);

            var taken = new Order { Department = order.Department, Status = OrderStatuses.NewOrder };
            var takenLine = new OrderLine();
            takenLine.Order = taken;
            taken.Lines.AddLine(takenLine);
            // Media added in memory to a line not yet written must be written with the ticket by
            // taken.Write().
            takenLine.Media.AddMedia(new OrderMedia { OrderLine = takenLine, MediaName = "cam2.jpg", ScaleName = "Scale 1" });
            taken.Write();
            var read = new Order();
            read.Read(taken.ID);
            Assert.True(read.HasMedia);
            // Read into a new object, so the media name comes from the rows written and not from
            // the object that added it.
            Assert.Equal("cam2.jpg", read.Lines[0].Media[0].MediaName);
        }
    }
}
