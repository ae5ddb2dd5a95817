/*
 * Covers a MoistureReader on a TCP link. Its communicator type, address, port and class must
 * survive Save and Load. On Start it must send an identification query and take the model from the
 * comma-separated answer. The second test plays the analyser with a loopback listener and reuses
 * the TcpScaleTests helpers to send text and wait for the reader's state. Files and static socket
 * lists are cleaned up in finally.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using TelreTia.Common.AppManagement;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using Xunit;

namespace Tests.Devices
{
    public class MoistureReaderTests
    {
        // A reader saved with a network link loads back on the TCP/IP communicator, with its
        // address, port and analyser class.
        [Fact]
        public void SavedNetworkReader_LoadsOnTcpCommunicator()
        {
            MoistureReader reader = new MoistureReader();
            reader.Name = "Grain analyser";
            reader.Class = "DICKEY-john GAC2100";
            MoistureReaderTCPIPCommunication tcp = new MoistureReaderTCPIPCommunication();
            tcp.IPAddress = "127.0.0.1";
            tcp.TCPPort = 10001;
            // The communicator is replaced before Save, so the file has to record a TCP link with
            // this address and port.
            reader.HardwareCommunicator = tcp;
            try
            {
                reader.Save();

                MoistureReader loaded = new MoistureReader();
                loaded.FileName = reader.Guid.ToString();
                loaded.Load();

                // IsType checks the exact type and returns it cast, showing that Load recreated
                // the saved kind of communicator.
                MoistureReaderTCPIPCommunication loadedTcp = Assert.IsType<MoistureReaderTCPIPCommunication>(loaded.HardwareCommunicator);
                Assert.Equal("127.0.0.1", loadedTcp.IPAddress);
                Assert.Equal(10001, loadedTcp.TCPPort);
                Assert.Equal("DICKEY-john GAC2100", loaded.Class);
            }
            finally
            {
                // The same folder, Guid and extension path that Save used, under the
                // MoistureReader device type.
                string file = DevicesLibrary.GetDevicePath(DeviceType.MoistureReader) + reader.Guid + DevicesLibrary.GetDeviceExtension();
                if (File.Exists(file)) File.Delete(file);
            }
        }

        // A reader on the network asks for its identification when it starts and reads the
        // answer it sends back.
        [Fact]
        public void TcpReader_AsksForAndReadsItsIdentification()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            MoistureReader reader = new MoistureReader();
            reader.Class = "DICKEY-john GAC2500";
            // The port comes from the listener, which was bound to port 0 so the system picked a
            // free one.
            reader.HardwareCommunicator = new MoistureReaderTCPIPCommunication { IPAddress = "127.0.0.1", TCPPort = ((IPEndPoint)listener.LocalEndpoint).Port };
            try
            {
                reader.Start();
                using (TcpClient analyser = listener.AcceptTcpClient())
                {
                    byte[] buffer = new byte[64];
                    // The 5-second receive timeout keeps the read from hanging if the reader never
                    // writes.
                    analyser.ReceiveTimeout = 5000;
                    // The first bytes from the reader must be exactly the query followed by CR LF.
                    // One Read is taken as the whole line.
                    Assert.Equal("*IDN?\r\n", Encoding.ASCII.GetString(buffer, 0, analyser.GetStream().Read(buffer, 0, buffer.Length)));

                    // Model is taken from the second comma-separated field of the reply, and
                    // Stability must read 1 once the answer has been handled.
                    TcpScaleTests.Send(analyser, "DICKEY-john,GAC2500,1.00,SN4711\r\n");
                    Assert.True(TcpScaleTests.WaitFor(() => reader.Model == "GAC2500"));
                    Assert.Equal(1, reader.Stability);
                }
            }
            finally
            {
                reader.Stop();
                listener.Stop();
                ManagerLibrary.SocketClients.Clear();
            }
        }
    }
}
