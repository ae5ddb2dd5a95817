using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TelreTia.Devices;
using Xunit;

namespace Tests.Devices
{
    public class ScaleStreamTests
    {
        // A networked scale whose class defines frames as STX, a stability flag ("S" stable), 7 weight
        // characters and the unit; the indicator is a listener on this machine.
        private sealed class NetworkScale : IDisposable
        {
            private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly ScaleHardwareTCPIPCommunication m_Link = new ScaleHardwareTCPIPCommunication();
            private readonly AutoResetEvent m_Read = new AutoResetEvent(false);
            private readonly TcpClient m_Indicator;
            public readonly Scale Scale = new Scale();

            public NetworkScale(bool stabilityFlag, char decimalSeparator)
            {
                ScaleClassStreamProperties stream = (Scale.DeviceClass as ScaleClass).Stream;
                stream[ScaleStreamProperties.Stream_BeginCommand].Samples = "\\x02";
                stream[ScaleStreamProperties.Stability].Start = stabilityFlag ? 1 : -1;
                stream[ScaleStreamProperties.Stability].End = 1;
                stream[ScaleStreamProperties.Stability].Samples = "S";
                stream[ScaleStreamProperties.Weight].Start = 2;
                stream[ScaleStreamProperties.Weight].End = 8;
                Scale.DecimalSeparator = decimalSeparator;

                m_Listener.Start();
                m_Link.IPAddress = "127.0.0.1";
                m_Link.TCPPort = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
                Scale.HardwareCommunicator = m_Link;
                m_Link.DataReceived += (s, e) => m_Read.Set();
                m_Link.Start();
                m_Indicator = m_Listener.AcceptTcpClient();
            }

            // Sends what the indicator sends; with a whole frame, waits until the scale has read it.
            public void Send(string data, bool frameEnds = true)
            {
                byte[] bytes = Encoding.ASCII.GetBytes(data);
                m_Indicator.GetStream().Write(bytes, 0, bytes.Length);
                if (frameEnds)
                    Assert.True(m_Read.WaitOne(5000));
            }

            public void Dispose()
            {
                m_Link.Stop();
                m_Indicator.Close();
                m_Listener.Stop();
            }
        }

        // Weights read from the indicator; a frame may arrive in pieces and after noise.
        [Fact]
        public void Frames_FromTheIndicator_GiveWeightAndStability()
        {
            using (NetworkScale scale = new NetworkScale(true, '.'))
            {
                scale.Send("noise\u0002S 1234", false);
                scale.Send(".5kg\r\n");
                Assert.Equal(1234.5m, scale.Scale.Weight);
                Assert.Equal(ScaleStatuses.Stable, scale.Scale.ScaleStatus);

                scale.Send("\u0002U  -12.0kg\r\n");
                Assert.Equal(-12.0m, scale.Scale.Weight);
                Assert.Equal(ScaleStatuses.Unstable, scale.Scale.ScaleStatus);
            }
        }

        // The scale's decimal separator is honoured, and a stable zero is reported as zero center.
        [Fact]
        public void DecimalSeparator_AndStableZero()
        {
            using (NetworkScale scale = new NetworkScale(true, ','))
            {
                scale.Send("\u0002S 980,25kg\r\n");
                Assert.Equal(980.25m, scale.Scale.Weight);

                scale.Send("\u0002S   0,00kg\r\n");
                Assert.Equal(ScaleStatuses.ZeroCenterStable, scale.Scale.ScaleStatus);
            }
        }

        // Without a stability flag in the frame, a weight is stable once read StabilityCount times.
        [Fact]
        public void WithoutStabilityFlag_StableAfterStabilityCountEqualReadings()
        {
            using (NetworkScale scale = new NetworkScale(false, '.'))
            {
                scale.Scale.StabilityCount = 3;
                scale.Send("\u0002  1500.0kg\r\n");
                scale.Send("\u0002  1500.0kg\r\n");
                Assert.Equal(ScaleStatuses.Unstable, scale.Scale.ScaleStatus);
                scale.Send("\u0002  1500.0kg\r\n");
                Assert.Equal(ScaleStatuses.Stable, scale.Scale.ScaleStatus);
            }
        }
    }
}
