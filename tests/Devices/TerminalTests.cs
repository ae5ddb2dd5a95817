/*
 * Tests for networked terminals and for the terminal controller's order, ticket and unit handling,
 * each against a fresh SQL Server database from the shared fixture. The socket tests listen on
 * loopback in the terminal's socket port range. They let the communicator connect, then read ASCII
 * from the link until the expected message shows up. The controller tests skip the driver
 * dialogue. They put an order, a line or a unit straight into TerminalController's private fields
 * by reflection and then invoke the private method under test. Engine.ConnectionString,
 * BOLibrary.DatabaseMU and ManagerLibrary.SocketClients are static, so each test sets what it
 * needs and resets what it changed.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Devices;
using Tests.Database;
using Xunit;

namespace Tests.Devices
{
    /// <summary>
    /// The collection shares one SqlServerFixture, and xUnit runs the tests of a collection one at
    /// a time, which the global Engine and BOLibrary state needs.
    /// </summary>
    [Collection("SqlServer")]
    public class TerminalTests
    {
        readonly SqlServerFixture server;
        public TerminalTests(SqlServerFixture server) { this.server = server; }

        // Ports above 8020 select the Precia path and below 15 the ActiveX path, so the terminal's
        // own sockets need a port in between.
        static TcpListener ListenInSocketRange()
        {
            // Tries each port from 7400 up to 8019 and returns the first that binds; a
            // SocketException means that port is taken, so the next is tried.
            for (int port = 7400; port < 8020; port++)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, port);
                try { listener.Start(); return listener; }
                catch (SocketException) { }
            }
            // Reached only when every port in the range is busy.
            throw new InvalidOperationException("no free port");
        }

        string CardsDatabase()
        {
            // The fixture's connection string points at a new, empty database; only the Cards and
            // Units tables are created, with RecordDeleted defaulting to 0.
            string cs = server.NewDatabase("Terminal");
            using (SqlConnection c = new SqlConnection(cs))
            {
                c.Open();
                using (SqlCommand cmd = new SqlCommand("CREATE TABLE Cards (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Number nvarchar(50) NULL, " +
                    "VehicleID int NULL, RecordDeleted bit NOT NULL DEFAULT ((0)));" +
                    "CREATE TABLE Units (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Symbol nvarchar(50) NULL, BaseFactor decimal(18, 6) NULL, RecordDeleted bit NOT NULL DEFAULT ((0)))", c))
                    cmd.ExecuteNonQuery();
            }
            return cs;
        }

        // A networked terminal follows the driver dialogue. Moving to the next step sends
        // "name|guid|StepChanged|<step>|guid" with the end-of-message marker to the terminal.
        [Fact]
        public void NextStep_SendsStepChangedToNetworkTerminal()
        {
            // The connection must be set before the terminal program is built.
            Engine.ConnectionString = CardsDatabase();

            TcpListener listener = ListenInSocketRange();
            TerminalHardwareTCPIPCommunication comm = new TerminalHardwareTCPIPCommunication();
            try
            {
                Terminal terminal = new Terminal();
                terminal.Name = "Gate 1";
                comm.IPAddress = "127.0.0.1";
                comm.TCPPort = ((IPEndPoint)listener.LocalEndpoint).Port;
                terminal.HardwareCommunicator = comm;
                // The communicator is started directly rather than the terminal, so no device
                // class is loaded; it connects to the listener.
                comm.Start();

                using (TcpClient link = listener.AcceptTcpClient())
                {
                    TerminalProgram program = new TerminalProgram(terminal);
                    program.SetProgramMultiCard();
                    program.NextStep();
                    // SetProgramMultiCard followed by one NextStep must land on Department before
                    // anything is read from the link.
                    Assert.Equal(TerminalProgramSteps.Department, program.CurrentStep);

                    // The message is the terminal name, its guid, the event, the step and the guid
                    // again, then the end-of-message marker.
                    string expected = "Gate 1|" + terminal.Guid + "|StepChanged|Department|" + terminal.Guid + ManagerLibrary.EOF;
                    link.ReceiveTimeout = 5000;
                    NetworkStream stream = link.GetStream();
                    StringBuilder received = new StringBuilder();
                    byte[] buffer = new byte[256];
                    // TCP may split or merge messages, so bytes are gathered until the expected
                    // text appears; a read of 0 means the link closed, and the 5 s ReceiveTimeout
                    // makes a stalled Read throw instead of hanging.
                    while (received.ToString().IndexOf(expected, StringComparison.Ordinal) < 0)
                    {
                        int n = stream.Read(buffer, 0, buffer.Length);
                        if (n == 0) break;
                        received.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    }
                    // Contains rather than Equal, since other messages can come before the step
                    // change.
                    Assert.Contains(expected, received.ToString());
                }
            }
            finally
            {
                comm.Stop();
                listener.Stop();
            }
        }

        // Two terminals on one port at different addresses: what is written to one goes out on
        // its own link only, not on the other terminal's.
        [Fact]
        public void Write_GoesOnlyToTheTerminalsOwnAddress()
        {
            TcpListener listener = ListenInSocketRange();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            TerminalHardwareTCPIPCommunication here = new TerminalHardwareTCPIPCommunication { IPAddress = "127.0.0.1", TCPPort = port };
            TerminalHardwareTCPIPCommunication there = new TerminalHardwareTCPIPCommunication { IPAddress = "127.0.0.4", TCPPort = port };
            try
            {
                here.Start();
                using (TcpClient link = listener.AcceptTcpClient())
                {
                    // Written before "for here", so if it were routed onto this link it would
                    // already be in the stream by the time "for here" is read.
                    there.Write("for there" + ManagerLibrary.EOF);
                    here.Write("for here" + ManagerLibrary.EOF);
                    link.ReceiveTimeout = 5000;
                    StringBuilder received = new StringBuilder();
                    byte[] buffer = new byte[256];
                    // The condition checks the gathered text before each read and stops when "for
                    // here" has arrived or the link closes.
                    for (int n; received.ToString().IndexOf("for here", StringComparison.Ordinal) < 0 && (n = link.GetStream().Read(buffer, 0, buffer.Length)) > 0; )
                        received.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    Assert.Contains("for here", received.ToString());
                    Assert.DoesNotContain("for there", received.ToString());
                }
            }
            finally
            {
                here.Stop();
                listener.Stop();
                ManagerLibrary.SocketClients.Clear();
            }
        }

        // A networked terminal set up with the shipped Generic class starts, announces itself
        // to the terminal program and asks the driver for the card.
        [Fact]
        public void ShippedGenericClass_StartsAndAsksForTheCard()
        {
            Engine.ConnectionString = CardsDatabase();
            TcpListener listener = ListenInSocketRange();
            Terminal terminal = new Terminal();
            terminal.Name = "Gate 2";
            // Unlike the earlier test, Start loads the Generic class and builds the program, so
            // the first step sent is Card rather than Department.
            TcpScaleTests.UseShippedClass(terminal);
            terminal.HardwareCommunicator = new TerminalHardwareTCPIPCommunication { IPAddress = "127.0.0.1", TCPPort = ((IPEndPoint)listener.LocalEndpoint).Port };
            try
            {
                terminal.Start();
                using (TcpClient link = listener.AcceptTcpClient())
                {
                    string guid = terminal.Guid.ToString(), expected = "Gate 2|" + guid + "|StepChanged|Card|" + guid + ManagerLibrary.EOF;
                    link.ReceiveTimeout = 5000;
                    StringBuilder received = new StringBuilder();
                    byte[] buffer = new byte[256];
                    for (int n; received.ToString().IndexOf(expected, StringComparison.Ordinal) < 0 && (n = link.GetStream().Read(buffer, 0, buffer.Length)) > 0; )
                        received.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    // Connected must be the very first message on the link, with an empty field
                    // before the closing guid.
                    Assert.StartsWith("Gate 2|" + guid + "|Connected||" + guid + ManagerLibrary.EOF, received.ToString());
                    Assert.Contains(expected, received.ToString());
                }
            }
            finally
            {
                terminal.Stop();
                listener.Stop();
                ManagerLibrary.SocketClients.Clear();
            }
        }

        // Settings > Terminals > Terminal program offers only the steps the terminal builds
        // from the saved program; a saved Card stopped it with "Unknown program step! (Card)".
        [Fact]
        public void ProgramEditor_OffersOnlyStepsTheTerminalBuilds()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            AppSetting setting = new AppSetting();
            // The editor builds its list of steps from this saved program value.
            setting.Value = "1,12";
            using (TerminalProgramEditor editor = new TerminalProgramEditor(setting))
            {
                // The first ListBox in the editor's top-level controls is taken as the list of
                // offered steps; Cast throws if any item is not a TerminalProgramSteps.
                TerminalProgramSteps[] available = editor.Controls.OfType<ListBox>().First().Items.Cast<TerminalProgramSteps>().ToArray();
                Assert.Contains(TerminalProgramSteps.Weighing, available);
                // An empty intersection means none of these five steps is offered.
                Assert.Empty(available.Intersect(new[] { TerminalProgramSteps.Card, TerminalProgramSteps.WaitForTrailer, TerminalProgramSteps.WeighingTrailer, TerminalProgramSteps.Idle, TerminalProgramSteps.MainMenu }));
            }
        }

        // Settings > Terminals > Add opens the form of a new terminal (no class yet) with
        // every direction named; Mono ended the program on a direction without a text.
        [Fact]
        public void NewTerminal_FormOpens()
        {
            Engine.ConnectionString = CardsDatabase();
            // The form needs a database unit; it is set to null again in finally so later tests do
            // not inherit it.
            BOLibrary.DatabaseMU = new Unit();
            try
            {
                using (TerminalForm form = new TerminalForm(new Terminal()))
                {
                    // Show builds the controls; still being visible afterwards means opening did
                    // not fail.
                    form.Show();
                    Assert.True(form.Visible);
                    form.Close();
                }
            }
            finally
            {
                BOLibrary.DatabaseMU = null;
            }
        }

        // Settings > Terminals > terminal class: OK with an area box cleared keeps the editor open
        // with the box marked, instead of ending in a parse error.
        [Fact]
        public void ClassEditor_OKWithAClearedAreaBox_KeepsTheEditorOpen()
        {
            // The class exists only in memory; no database is used here.
            TerminalClass terminalClass = new TerminalClass { FileName = "Edited", Name = "Edited" };
            using (TerminalClassEditor editor = new TerminalClassEditor(terminalClass))
            {
                editor.Show();
                // PerformClick runs the OK handler at once, and Visible staying true means the
                // editor did not close.
                editor.Controls.Find("txtWeightAreaX1", true)[0].Text = string.Empty;
                ((Button)editor.Controls.Find("btnOK", true)[0]).PerformClick();
                Assert.True(editor.Visible);
            }
        }

        // A finished weighing on a transport vehicle gets its project's transport lines. A trip
        // product (formula 102) is one trip: its line is 1 x the trip price, not the weighed
        // quantity times it.
        [Fact]
        public void FinishedWeighing_ChargesATripTransportProductOnce()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            // In the fresh database the two products take IDs 1 and 2, and the Read(1) and the
            // Single on ID 2 below rely on that; Trip has formula 102 and a product price of 0.
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO Products (RefNo, Name, Category, CompanyID, UnitId, UnitPrice, VATPercent, CalcFormulaId) " +
                "VALUES (10, 'Gravel', 0, 1, 2, 0.5, 25, 0), (20, 'Trip', 0, 1, 2, 0, 25, 102)"));
            VehicleGroup group = new VehicleGroup { Name = "Trucks", Transport = true };
            group.Write();
            Vehicle vehicle = new Vehicle { RegNo = "AB 123", VehicleGroup = group };
            vehicle.Write();
            Project project = new Project { Name = "Site" };
            project.Write();
            // Links the project, department 1 and the Trip product with a transport price of 300.
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO ProjectsTransportProducts (ProjectID, DepartmentID, ProductID, UnitPrice) " +
                "VALUES (" + project.ID + ", 1, 2, 300)"));

            Order order = new Order();
            Department department = new Department();
            department.Read(1);
            order.Department = department;
            order.Vehicle = vehicle;
            order.Project = project;
            order.ZoneKm = "50";
            order.Status = OrderStatuses.Closed;
            OrderLine line = new OrderLine();
            line.Order = order;
            order.Lines.AddLine(line);
            Product gravel = new Product();
            gravel.Read(1);
            line.Product = gravel;
            // These two weights give the gravel line a weighed quantity, and the trip line must
            // not be scaled by it.
            line.S1_Weight = 12400;
            line.S2_Weight = 38650;

            Terminal terminal = new Terminal { Name = "Gate 3", HardwareCommunicator = new TerminalHardwareTCPIPCommunication() };
            TerminalController controller = new TerminalController(terminal);
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // The order and line are put into the controller's private fields directly instead of
            // running the dialogue.
            typeof(TerminalController).GetField("m_Order", flags).SetValue(controller, order);
            typeof(TerminalController).GetField("m_OrderLine", flags).SetValue(controller, line);
            // GenerateTransport needs the database unit; finally clears it even when Invoke
            // throws.
            BOLibrary.DatabaseMU = new Unit();
            BOLibrary.DatabaseMU.Read(1);
            try
            {
                typeof(TerminalController).GetMethod("GenerateTransport", flags).Invoke(controller, null);
            }
            finally
            {
                BOLibrary.DatabaseMU = null;
            }

            // Single also checks that exactly one trip line was added; none or two would throw.
            OrderLine trip = order.Lines.Cast<OrderLine>().Single(l => l.Product.ID == 2);
            // A quantity of 1 means one trip.
            Assert.Equal(1m, trip.M3stk);
            Assert.NotEqual(0m, trip.ProdUnitPrice);
            // With a quantity of 1, the amount is just the unit price times the product unit's
            // factor.
            Assert.Equal(trip.ProdUnitPrice * trip.Product.Unit.Factor, trip.BaseAmount);
        }

        // The ticket of an order linked to another, printed with a database unit whose factor is
        // not 1, takes the linked order's net off in the same unit as its own weights.
        [Fact]
        public void Ticket_OfALinkedOrder_TakesTheLinkedNetOffInTheUnitOfTheWeights()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            Department department = new Department();
            department.Read(1);
            Product gravel = new Product { Name = "Gravel", RefNo = 10 };
            gravel.Write();
            Order linked = new Order { Department = department, Status = OrderStatuses.Closed };
            OrderLine linkedLine = new OrderLine { Order = linked };
            linked.Lines.AddLine(linkedLine);
            linkedLine.Product = gravel;
            // With a default unit factor of 1000, the asserts expect the linked net, 30 − 10 = 20,
            // to show as 20000, and this order's 40 − 12 = 28 less 20 = 8 to show as 8000.
            linkedLine.S1_Weight = 30m;
            linkedLine.S2_Weight = 10m;
            Assert.True(linked.Write());
            Order order = new Order { Department = department, Status = OrderStatuses.Closed, LinkedOrder = linked };
            OrderLine line = new OrderLine { Order = order };
            order.Lines.AddLine(line);
            line.Product = gravel;
            line.S1_Weight = 40m;
            line.S2_Weight = 12m;
            Assert.True(order.Write());

            string printed = null;
            // PrintCapture hands the ticket text to the lambda instead of sending it on a socket.
            Terminal terminal = new Terminal { Name = "Gate 5", IntegratedDevices = false, HardwareCommunicator = new PrintCapture(text => printed = text.ToString()) };
            TerminalController controller = new TerminalController(terminal);
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(TerminalController).GetField("m_Order", flags).SetValue(controller, order);
            typeof(TerminalController).GetField("m_OrderLine", flags).SetValue(controller, line);
            // Ticket weights are shown in kg with a factor of 1000.
            typeof(TerminalController).GetField("m_DefaultUnit", flags).SetValue(controller, new Unit { Symbol = "kg", Factor = 1000m });
            typeof(TerminalController).GetMethod("PrintTicket", flags).Invoke(controller, null);

            // The expected figures are formatted in the test's current culture, and each is
            // followed by " kg" and a newline.
            Assert.Contains(" " + 20000m.ToString("#0.00") + " kg\n", printed);
            Assert.Contains(" " + 8000m.ToString("#0.00") + " kg\n", printed);
        }

        // The terminal takes a scale's reading into the database unit (tonnes, as shipped; a unit's
        // BaseFactor is in grams) when the scale weighs in pounds or in US tons.
        [Theory]
        [InlineData(TelreTia.Devices.Common.MeasurementUnits.lb, 1000, "0.45359237")]
        [InlineData(TelreTia.Devices.Common.MeasurementUnits.Ton_US, 2, "1.81436948")]
        public void Reading_InPoundsOrUSTons_IsTakenInTheDatabaseUnit(TelreTia.Devices.Common.MeasurementUnits unit, int reading, string tonnes)
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            // The scale is never started; its unit and reading are set directly.
            Terminal terminal = new Terminal { Name = "Gate 6", Scale = new Scale { Guid = Guid.NewGuid(), MeasurementUnit = unit, Weight = reading } };
            TerminalController controller = new TerminalController(terminal);
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(TerminalController).GetField("m_OrderLine", flags).SetValue(controller, new OrderLine());
            try
            {
                // SetMeasurementUnits runs first so the units are in place before the reading is
                // converted.
                typeof(TerminalController).GetMethod("SetMeasurementUnits", flags).Invoke(controller, null);

                // Invoke returns an object, which is unboxed to decimal; 1000 lb is 453.59237 kg,
                // which is 0.45359237 t, and 2 US tons is 4000 lb, which is 1.81436948 t.
                Assert.Equal(decimal.Parse(tonnes, System.Globalization.CultureInfo.InvariantCulture), (decimal)typeof(TerminalController).GetMethod("AquireWeightInDefaultMU", flags).Invoke(controller, null));
            }
            finally
            {
                BOLibrary.DatabaseMU = null;
            }
        }

        /// <summary>
        /// Subclass that passes each written object to the callback and sends nothing.
        /// </summary>
        class PrintCapture : TerminalHardwareTCPIPCommunication
        {
            readonly Action<object> written;
            public PrintCapture(Action<object> written) { this.written = written; }
            public override void Write(object objectToWrite) { written(objectToWrite); }
        }

        // A driver whose card has no vehicle, on a layout with the Department step, is asked for
        // the vehicle once: the program holds one Vehicle step.
        [Fact]
        public void CardWithoutVehicle_OnADepartmentLayout_AsksForTheVehicleOnce()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            Department department = new Department();
            department.Read(1);
            // Saves an OrderLayout setting whose Type is the department's business and special
            // type, joined by a comma.
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO AppSettings (Name, Value, Type, RecordDeleted) VALUES ('OrderLayout', '1', '" +
                (int)department.BusinessType + "," + (int)department.SpecialType + "', 0)"));
            Card card = new Card();
            card.Department = department;
            Order order = new Order();
            order.Department = department;
            TelreTia.Common.RemoteOrders.RemoteOrder remoteOrder = null;
            Terminal terminal = new Terminal { Name = "Gate 4", CardReaderMode = CardReaderModes.UseCardReaderAndKeypad };

            TerminalProgram program = new TerminalProgram(terminal);
            // The order is passed by ref and the remote order starts as null.
            program.SetProgramType(card, ref order, ref remoteOrder);

            // The program is enumerated as steps and must hold Vehicle exactly once.
            Assert.Equal(1, program.Cast<TerminalProgramSteps>().Count(step => step == TerminalProgramSteps.Vehicle));
        }
    }
}
