using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TelreTia.Devices.PreciaMolen;
using Xunit;

namespace Tests.Interop
{
    // The terminal is a local listener on 127.0.0.1. PreciaMolenTCP connects only from GetWeight,
    // and not before 5 s have passed since it was made, so each test waits that long once.
    internal static class PreciaTerminal
    {
        public static TcpListener Start(out int port)
        {
            // MachineEventArgs carries the port as a short, so the port must stay below 32768.
            for (port = 20000 + new Random().Next(5000); port < 32000; port++)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, port);
                try { listener.Start(); return listener; }
                catch (SocketException) { }
            }
            throw new InvalidOperationException("no free port");
        }

        // Polls the weight until the client has connected, then reads its opening frames.
        public static Socket Accept(PreciaMolenTCP precia, TcpListener listener)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!listener.Pending() && DateTime.Now < end)
            {
                precia.GetWeight();
                Thread.Sleep(200);
            }
            Socket terminal = listener.AcceptSocket();
            terminal.ReceiveTimeout = 5000;
            Assert.Equal("0016FIL0009BDGWDGTOU0007PDC0000", Receive(terminal, 31));
            return terminal;
        }

        public static string Receive(Socket terminal, int length)
        {
            StringBuilder text = new StringBuilder();
            byte[] buffer = new byte[256];
            int n = 1;
            while (n > 0 && text.Length < length)
                text.Append(Encoding.ASCII.GetString(buffer, 0, n = terminal.Receive(buffer, Math.Min(buffer.Length, length - text.Length), SocketFlags.None)));
            return text.ToString();
        }
    }

    public class PreciaMolenTCPBadgeTests
    {
        [Fact]
        public void BadgeFrameAfterWatchdogIsRaisedWithBadgeAndPort()
        {
            int port;
            TcpListener listener = PreciaTerminal.Start(out port);
            PreciaMolenTCP precia = new PreciaMolenTCP();
            try
            {
                object badge = null;
                short machine = 0;
                precia.OnBadge += (sender, e) => { badge = sender; machine = e.MachineID; };
                precia.Initialze("127.0.0.1", port);

                using (Socket terminal = PreciaTerminal.Accept(precia, listener))
                {
                    // Two frames in one read: a watchdog, then a badge read (flag 1, value from index 8).
                    terminal.Send(Encoding.ASCII.GetBytes("0003WDG0016BDG10008ABCD1234"));
                    Thread.Sleep(300);
                    precia.GetWeight();

                    // The weight request of this poll, then the answer to the watchdog.
                    Assert.Equal("0007PDC00000003WDG", PreciaTerminal.Receive(terminal, 18));
                    Assert.Equal("ABCD1234", badge);
                    Assert.Equal((short)port, machine);
                }
            }
            finally
            {
                precia.Stop();
                listener.Stop();
            }
        }
    }

    public class PreciaMolenTCPWeightTests
    {
        // The weight is taken from its own frame, and a frame cut off at the end of a read
        // is completed by the next read instead of losing that read and the next one.
        [Fact]
        public void WeightFrameAfterPromptAnswerIsReadAndCutFrameCompletedByNextRead()
        {
            int port;
            TcpListener listener = PreciaTerminal.Start(out port);
            PreciaMolenTCP precia = new PreciaMolenTCP();
            try
            {
                precia.Initialze("127.0.0.1", port);
                using (Socket terminal = PreciaTerminal.Accept(precia, listener))
                {
                    // A prompt answer, the weight, and the first two characters of a watchdog.
                    terminal.Send(Encoding.ASCII.GetBytes("0009SCC0000OK0009PDCS1250S00"));
                    Thread.Sleep(300);
                    Assert.Equal(1250m, precia.GetWeight());

                    terminal.Send(Encoding.ASCII.GetBytes("03WDG"));
                    Thread.Sleep(300);
                    precia.GetWeight();

                    // The weight requests of both polls, then the answer to the watchdog.
                    Assert.Equal("0007PDC00000007PDC00000003WDG", PreciaTerminal.Receive(terminal, 29));
                }
            }
            finally
            {
                precia.Stop();
                listener.Stop();
            }
        }
    }

    public class PreciaMolenTCPTicketTests
    {
        [Fact]
        public void TicketIsSentAsCountedFieldsWithBracedFieldsTyped2()
        {
            int port;
            TcpListener listener = PreciaTerminal.Start(out port);
            PreciaMolenTCP precia = new PreciaMolenTCP();
            try
            {
                precia.Initialze("127.0.0.1", port);
                using (Socket terminal = PreciaTerminal.Accept(precia, listener))
                {
                    precia.PrintTicket(1, "AB\r\n{12}");

                    Assert.Equal("0027IMP000200010002AB0002000212", PreciaTerminal.Receive(terminal, 31));
                }
            }
            finally
            {
                precia.Stop();
                listener.Stop();
            }
        }
    }
}
