/*
 * Tests reading scale weights over TCP. Each test plays the indicator. It listens on loopback, and
 * the scale's TCP communicator connects out to it when the scale starts. The test accepts that
 * link and writes ASCII lines. WaitFor then polls the scale's Weight and ScaleStatus until they
 * match. UseShippedClass must run before Start so the scale parses with the Generic class. Every
 * test's finally stops the devices and listeners and clears ManagerLibrary.SocketClients so the
 * next test starts with no socket clients left over.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TelreTia.Common.AppManagement;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using Xunit;

namespace Tests.Devices
{
    public class TcpScaleTests
    {
        /// <summary>
        /// Writes the text as raw ASCII with no framing, so callers add the "\r\n" that ends each
        /// weight line themselves.
        /// </summary>
        internal static void Send(TcpClient link, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            link.GetStream().Write(bytes, 0, bytes.Length);
        }

        // The test host's base directory lacks the separator the program's ends with, so the device
        // folders lie beside it: the class the build ships is put where the device looks for it.
        internal static void UseShippedClass(Device device)
        {
            string folder = DevicesLibrary.GetDeviceClassPath(device.DeviceType);
            Directory.CreateDirectory(folder);
            // The destination is built by plain concatenation, so it relies on the class path
            // ending in a separator; overwrite is true so repeated runs do not fail on an existing
            // file.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, device.DeviceType.ToString(), "Classes", "Generic.def"), folder + "Generic.def", true);
            // The name is set first because LoadDeviceClass takes no argument and loads the class
            // named by FileName.
            device.DeviceClass.FileName = "Generic";
            device.DeviceClass.LoadDeviceClass();
        }

        internal static bool WaitFor(Func<bool> condition)
        {
            // Polls every 50 ms for up to 10 seconds and returns true at the first check that
            // holds, or false once the deadline passes; the scale updates on its own, so asserting
            // without waiting could read a stale value.
            for (DateTime until = DateTime.Now.AddSeconds(10); DateTime.Now < until; Thread.Sleep(50))
                if (condition()) return true;
            return false;
        }

        // A scale on the network, set up with the shipped Generic class (a weight a line,
        // stable after the stability count of equal weights), shows what its indicator sends.
        [Fact]
        public void ShippedGenericClass_ReadsTheWeightsSentOverTcp()
        {
            // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint when
            // the communicator is set up.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Scale scale = new Scale();
            scale.Name = "Bridge 1";
            UseShippedClass(scale);
            scale.HardwareCommunicator = new ScaleHardwareTCPIPCommunication { IPAddress = "127.0.0.1", TCPPort = ((IPEndPoint)listener.LocalEndpoint).Port };
            try
            {
                scale.Start();
                // AcceptTcpClient blocks until the scale connects, so Start must come first; the
                // scale is the client and the test is the server.
                using (TcpClient indicator = listener.AcceptTcpClient())
                {
                    Send(indicator, "  1234.5 kg\r\n");
                    Assert.True(WaitFor(() => scale.Weight == 1234.5m));
                    // One reading is below the stability count, so the weight is shown but still
                    // unstable.
                    Assert.Equal(ScaleStatuses.Unstable, scale.ScaleStatus);

                    // Three equal lines in a single write check that the scale splits the stream
                    // by line; after the third it reaches the count and turns stable.
                    Send(indicator, "  2000.0 kg\r\n  2000.0 kg\r\n  2000.0 kg\r\n");
                    Assert.True(WaitFor(() => scale.Weight == 2000m && scale.ScaleStatus == ScaleStatuses.Stable));
                }
            }
            finally
            {
                scale.Stop();
                listener.Stop();
                ManagerLibrary.SocketClients.Clear();
            }
        }

        // Two scales on one address, each on its own port, read only their own indicator, and
        // stopping one leaves the other reading.
        [Fact]
        public void TwoScalesOnOneAddress_EachReadsOnlyItsOwnPort()
        {
            TcpListener listenerA = new TcpListener(IPAddress.Loopback, 0), listenerB = new TcpListener(IPAddress.Loopback, 0);
            listenerA.Start();
            listenerB.Start();
            Scale scaleA = new Scale { Name = "Bridge A" }, scaleB = new Scale { Name = "Bridge B" };
            UseShippedClass(scaleA);
            UseShippedClass(scaleB);
            scaleA.HardwareCommunicator = new ScaleHardwareTCPIPCommunication { IPAddress = "127.0.0.1", TCPPort = ((IPEndPoint)listenerA.LocalEndpoint).Port };
            scaleB.HardwareCommunicator = new ScaleHardwareTCPIPCommunication { IPAddress = "127.0.0.1", TCPPort = ((IPEndPoint)listenerB.LocalEndpoint).Port };
            try
            {
                scaleA.Start();
                scaleB.Start();
                using (TcpClient indicatorA = listenerA.AcceptTcpClient())
                using (TcpClient indicatorB = listenerB.AcceptTcpClient())
                {
                    // Scale B gets its reading before A's are sent, so that A's traffic later
                    // cannot be what set B.
                    Send(indicatorB, "  2000.0 kg\r\n");
                    Assert.True(WaitFor(() => scaleB.Weight == 2000m));
                    Send(indicatorA, "  1234.5 kg\r\n  1500.0 kg\r\n");
                    // Waits for the last of A's two lines; B must still hold 2000 afterwards.
                    Assert.True(WaitFor(() => scaleA.Weight == 1500m));
                    Assert.Equal(2000m, scaleB.Weight);

                    // A is stopped mid-test, and B's next reading must still arrive.
                    scaleA.Stop();
                    Send(indicatorB, "  3000.0 kg\r\n");
                    Assert.True(WaitFor(() => scaleB.Weight == 3000m));
                }
            }
            finally
            {
                scaleA.Stop();
                scaleB.Stop();
                listenerA.Stop();
                listenerB.Stop();
                ManagerLibrary.SocketClients.Clear();
            }
        }
    }
}
