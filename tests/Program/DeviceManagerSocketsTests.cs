/*
 * Two tests run the main window's device-manager socket client against loopback TCP listeners on
 * ports the system picks. The first stores a manager address in a fresh AppSettings table under
 * this computer's name and starts a TCP scale. It then initializes the sockets and checks that the
 * scale's reading and the manager's message each arrive. The second registers a SocketClient by
 * hand and calls the Scales window's non-public InitializeSockets through reflection. A background
 * thread then answers that window's acquire request. Both tests stop the clients and listeners and
 * empty the static SocketClients dictionary in finally, so later tests start without them.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.AppManagement;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Devices;
using Tests.Devices;
using Xunit;

namespace Tests.Program
{
    /// <summary>The main window's client side of the device-manager socket protocol.</summary>
    [Collection("SqlServer")]
    public class DeviceManagerSocketsTests
    {
        readonly SqlServerFixture server;
        public DeviceManagerSocketsTests(SqlServerFixture server) { this.server = server; }

        // The main window hears the device-manager hosts of this computer, and a scale started
        // before them keeps reading its own indicator.
        [Fact]
        public void DeviceManagerHandler_LeavesTheScaleItsOwnClient()
        {
            // Port 0 makes the system choose a free port; the real ports are read back from
            // LocalEndpoint wherever a client needs them.
            TcpListener indicatorPort = new TcpListener(IPAddress.Loopback, 0), managerPort = new TcpListener(IPAddress.Loopback, 0);
            indicatorPort.Start();
            managerPort.Start();
            string cs = server.NewDatabase("Sockets");
            using (var c = new SqlConnection(cs))
            using (var cmd = new SqlCommand("CREATE TABLE AppSettings (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Value nvarchar(max) NULL, DepartmentID int NULL);" +
                "INSERT INTO AppSettings (Name, Value) VALUES (@name, @value)", c))
            {
                c.Open();
                cmd.Parameters.AddWithValue("@name", ManagerLibrary.ComputerNameInRealEnvironment + " DeviceManagerIPs");
                cmd.Parameters.AddWithValue("@value", "127.0.0.1:" + ((IPEndPoint)managerPort.LocalEndpoint).Port);
                cmd.ExecuteNonQuery();
            }
            Engine.ConnectionString = cs;

            Scale scale = new Scale();
            scale.Name = "Bridge 1";
            scale.HardwareCommunicator = new ScaleHardwareTCPIPCommunication { IPAddress = "127.0.0.1", TCPPort = ((IPEndPoint)indicatorPort.LocalEndpoint).Port };
            List<string> heard = new List<string>();
            try
            {
                // The scale connects before the sockets are initialized, so the first client that
                // the indicator listener accepts belongs to the scale.
                scale.Start();
                AppLibrary.InitializeSockets((sender, e) => { lock (heard) heard.Add(e.Message); });
                // AcceptTcpClient blocks until a client connects, so if either side never connects
                // the test hangs instead of failing.
                using (TcpClient indicator = indicatorPort.AcceptTcpClient())
                using (TcpClient manager = managerPort.AcceptTcpClient())
                {
                    TcpScaleTests.Send(indicator, "1500 kg\r\n");
                    TcpScaleTests.Send(manager, "WeighingComplete|12" + ManagerLibrary.EOF);
                    Assert.True(TcpScaleTests.WaitFor(() => scale.Weight == 1500m));
                    Assert.True(TcpScaleTests.WaitFor(() => { lock (heard) return heard.Contains("WeighingComplete|12" + ManagerLibrary.EOF); }));
                }
            }
            finally
            {
                scale.Stop();
                // SocketClients is static and shared by every test, so each client in it is
                // stopped and the dictionary cleared even when an assertion fails.
                foreach (SocketClient client in ManagerLibrary.SocketClients.Values)
                    client.Stop();
                ManagerLibrary.SocketClients.Clear();
                indicatorPort.Stop();
                managerPort.Stop();
            }
        }

        // A weighing taken from a stable scale carries the weighing ID that the scale's device
        // manager answers to the acquire request, a moment after it.
        [Fact]
        public void AcquiredWeight_CarriesTheWeighingIDOfTheManagersReply()
        {
            TcpListener managerPort = new TcpListener(IPAddress.Loopback, 0);
            managerPort.Start();
            SocketClient client = new SocketClient { SocketIPAddress = "127.0.0.1", SocketTCPPort = ((IPEndPoint)managerPort.LocalEndpoint).Port };
            ScaleReader reader = new ScaleReader { RefID = System.Guid.NewGuid().ToString(), Name = "Bridge 2", Weight = 12000m, Stability = 1 };
            Engine.ConnectionString = Tests.Database.SchemaTests.ShippedDatabase(server);
            EDLibrary.CurrentUser = new User();
            EDLibrary.EditedOrdersCollections = new MainOrderEditorCollection();
            BOLibrary.CurrentMU = new Unit();
            try
            {
                client.Start();
                ManagerLibrary.SocketClients.Add("manager", client);
                using (TcpClient manager = managerPort.AcceptTcpClient())
                using (var scales = new Weighing_System.Scales())
                {
                    // The method is non-public, so it is found by name with instance and
                    // non-public binding flags and invoked with no arguments.
                    typeof(Weighing_System.Scales).GetMethod("InitializeSockets", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scales, null);
                    Thread answer = new Thread(() =>
                    {
                        string heard = string.Empty;
                        byte[] buffer = new byte[256];
                        // A request may arrive split over several reads, so the text is gathered
                        // until it holds this reader's RefID followed by "|AquireWeight".
                        while (!heard.Contains(reader.RefID + "|AquireWeight"))
                            heard += Encoding.ASCII.GetString(buffer, 0, manager.GetStream().Read(buffer, 0, buffer.Length));
                        // The 200 ms pause sends the reply after the request rather than together
                        // with it, so the weighing ID has to come from a later message.
                        Thread.Sleep(200);
                        // The reply carries the weight, the reader's RefID, the weighing ID and
                        // the "WeightAquired" tag, separated by "|" and ended by EOF; "W-42" is
                        // the ID the assertion expects.
                        TcpScaleTests.Send(manager, "12.00|" + reader.RefID + "|W-42|WeightAquired" + ManagerLibrary.EOF);
                    });
                    answer.Start();

                    Assert.Equal("W-42", scales.GetScaleAquiredData(reader).ScaleWeighingID);
                }
            }
            finally
            {
                client.Stop();
                ManagerLibrary.SocketClients.Clear();
                managerPort.Stop();
                // These program-wide values were set only for this test, so they are cleared for
                // the tests that follow.
                EDLibrary.CurrentUser = null;
                EDLibrary.EditedOrdersCollections = null;
                BOLibrary.CurrentMU = null;
            }
        }
    }
}
