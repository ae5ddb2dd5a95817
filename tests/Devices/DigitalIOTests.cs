/*
 * Runs an in-process Modbus/TCP server that holds one byte of coils and one of inputs, and
 * connects a DigitalIO to it over loopback. Tests check per-port output writes, input reads, a
 * Scale switching its exit light and barrier after a weighing, and a blocked entry sensor marking
 * weights Improper. FakeModule serves one client on a background thread and overwrites Coils on
 * each multiple-coil write, so the test reads Coils right after each call. The last test also
 * plays a weighing indicator through TcpScaleTests helpers and clears ManagerLibrary.SocketClients
 * afterwards.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Devices;
using Xunit;

namespace Tests.Devices
{
    public class DigitalIOTests
    {
        // A network I/O module on 127.0.0.1 answering Modbus/TCP: 8 coils (outputs), 8 inputs.
        private sealed class FakeModule : IDisposable
        {
            /// <summary>
            /// Bit n of Coils is output port n. For example, ports 2 and 5 on give 0x24.
            /// </summary>
            public byte Coils;
            /// <summary>
            /// 0x05 sets bits 0 and 2, so inputs 0 and 2 read on and input 1 reads off.
            /// </summary>
            public byte Inputs = 0x05;
            /// <summary>
            /// Port 0 lets the system pick a free loopback port, which Port reports once the
            /// listener has started.
            /// </summary>
            private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);

            public FakeModule()
            {
                m_Listener.Start();
                // The thread is a background thread, so a server still waiting cannot keep the
                // test process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

            private void Serve()
            {
                try
                {
                    // Only the first connection is accepted, so every request of a test must
                    // arrive on that one connection.
                    using (TcpClient client = m_Listener.AcceptTcpClient())
                    {
                        NetworkStream s = client.GetStream();
                        // Reads the 7-byte MBAP header: transaction id in bytes 0–1, protocol id
                        // in 2–3, a length in 4–5 that counts the unit id and the PDU, and the
                        // unit id in byte 6.
                        byte[] header = new byte[7];
                        while (ReadN(s, header))
                        {
                            // Length minus the unit-id byte gives the PDU size. A one-byte coil
                            // write has length 8, which leaves a 7-byte PDU: function, address,
                            // quantity, byte count and the value byte.
                            byte[] pdu = new byte[(header[4] << 8) + header[5] - 1];
                            ReadN(s, pdu);
                            byte[] reply;
                            // Function 1 reads coils and 2 reads inputs; each is answered with a
                            // byte count of 1 and the byte. Function 15 writes coils, taking the
                            // value at pdu[6] and echoing address and quantity. Anything else gets
                            // the function with its high bit set and code 1.
                            if (pdu[0] == 1) reply = new byte[] { 1, 1, Coils };
                            else if (pdu[0] == 2) reply = new byte[] { 2, 1, Inputs };
                            else if (pdu[0] == 15) { Coils = pdu[6]; reply = new byte[] { 15, pdu[1], pdu[2], pdu[3], pdu[4] }; }
                            else reply = new byte[] { (byte)(pdu[0] | 0x80), 1 };
                            // Copies transaction and protocol id. Sets the low length byte to
                            // reply size plus the unit id, leaving the high byte 0 from the new
                            // array, and echoes the unit id.
                            byte[] frame = new byte[7 + reply.Length];
                            Array.Copy(header, frame, 4);
                            frame[5] = (byte)(reply.Length + 1);
                            frame[6] = header[6];
                            Array.Copy(reply, 0, frame, 7, reply.Length);
                            s.Write(frame, 0, frame.Length);
                        }
                    }
                }
                catch { }
            }

            /// <summary>
            /// Loops over partial reads until the whole buffer is filled. It returns false when the
            /// peer closes, which ends the serve loop.
            /// </summary>
            private static bool ReadN(NetworkStream s, byte[] buffer)
            {
                int read = 0;
                while (read < buffer.Length)
                {
                    int n = s.Read(buffer, read, buffer.Length - read);
                    if (n == 0) return false;
                    read += n;
                }
                return true;
            }

            /// <summary>
            /// Stopping the listener makes a pending AcceptTcpClient throw, and Serve's catch
            /// absorbs that.
            /// </summary>
            public void Dispose() { m_Listener.Stop(); }
        }

        // Traffic lights and barriers are outputs of a digital I/O module: setting one port changes only
        // that port, and the inputs (sensors) are read back port by port.
        [Fact]
        public void NetworkModule_SetOutput_ChangesOnlyThatPort_AndReadsInputs()
        {
            using (FakeModule module = new FakeModule())
            {
                DigitalIO dio = StartModule(module);
                try
                {
                    // Ports 2 and 5 give 0x04 | 0x20 = 0x24. The fake replaces every coil with
                    // each written byte, so keeping 0x20 after port 2 goes off requires DigitalIO
                    // to send the other ports' current states as well.
                    dio.SetOutput(2, true);
                    dio.SetOutput(5, true);
                    Assert.Equal(0x24, module.Coils);
                    dio.SetOutput(2, false);
                    Assert.Equal(0x20, module.Coils);

                    // One bool per port, port 0 first, taken from Inputs 0x05.
                    bool[] inputs = dio.GetInput();
                    Assert.True(inputs[0]);
                    Assert.False(inputs[1]);
                    Assert.True(inputs[2]);
                }
                finally
                {
                    dio.Stop();
                }
            }
        }

        private static DigitalIO StartModule(FakeModule module)
        {
            DigitalIO dio = new DigitalIO();
            dio.Name = "Lane I/O";
            DIOHardwareTCPIPCommunication link = new DIOHardwareTCPIPCommunication();
            link.IPAddress = "127.0.0.1";
            link.TCPPort = module.Port;
            dio.HardwareCommunicator = link;
            // Start opens the single connection that the FakeModule serves.
            dio.Start();
            return dio;
        }

        // A finished weighing at an outbound terminal turns only the exit light and barrier, and the
        // light and barrier timers put them back afterwards.
        [Fact]
        public void WeighingComplete_Outbound_DrivesExitSideOnly_ThenResets()
        {
            using (FakeModule module = new FakeModule())
            {
                DigitalIO dio = StartModule(module);
                try
                {
                    Scale scale = new Scale();
                    scale.DigitalIO = dio;
                    // Port numbers: entry light 0 and barrier 2, exit light 1 and barrier 3.
                    scale.LightIn = 0;
                    scale.LightOut = 1;
                    scale.BarrierIn = 2;
                    scale.BarrierOut = 3;

                    // Outbound must switch only LightOut (port 1) and BarrierOut (port 3): 0x02 |
                    // 0x08 = 0x0A, with entry ports 0 and 2 left off.
                    scale.WeighingComplete(0, Directions.Outbound);
                    Assert.Equal(0x0A, module.Coils);

                    // After 500 ms the light and barrier timers must have turned every coil back
                    // off. This holds only while those timers run shorter than the wait.
                    Thread.Sleep(500);
                    Assert.Equal(0, module.Coils);
                }
                finally
                {
                    dio.Stop();
                }
            }
        }

        // A scale whose entry sensor is wired to input 0 of the module: while that sensor is blocked
        // (input off) the weights it reads are marked Improper.
        [Fact]
        public void ScaleSensorOnInput0_Blocked_MarksWeightImproper()
        {
            using (FakeModule module = new FakeModule())
            {
                // 0x04 sets only bit 2, so input 0, the entry sensor, reads off, which counts as
                // blocked.
                module.Inputs = 0x04;
                DigitalIO dio = StartModule(module);
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                Scale scale = new Scale();
                scale.Name = "Bridge 1";
                // The listener plays the scale's indicator. The scale connects to it, and the
                // accepted client sends weight lines.
                TcpScaleTests.UseShippedClass(scale);
                scale.HardwareCommunicator = new ScaleHardwareTCPIPCommunication { IPAddress = "127.0.0.1", TCPPort = ((IPEndPoint)listener.LocalEndpoint).Port };
                scale.DigitalIO = dio;
                scale.SensorIn = 0;
                try
                {
                    scale.Start();
                    using (TcpClient indicator = listener.AcceptTcpClient())
                    {
                        // Waits until the scale has parsed 1234.5 kg from the line before checking
                        // the status that reading set.
                        TcpScaleTests.Send(indicator, "  1234.5 kg\r\n");
                        Assert.True(TcpScaleTests.WaitFor(() => scale.Weight == 1234.5m));
                        Assert.Equal(ScaleStatuses.Improper, scale.ScaleStatus);
                    }
                }
                finally
                {
                    scale.Stop();
                    dio.Stop();
                    listener.Stop();
                    // ManagerLibrary.SocketClients is static, so clearing it keeps entries left by
                    // this test away from later tests.
                    ManagerLibrary.SocketClients.Clear();
                }
            }
        }
    }
}
