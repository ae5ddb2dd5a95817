/*
 * Drives each card-payment adapter through a purchase and then a terminal answer or a refusal. It
 * checks what reaches the terminal object and which of TransactionDone or TransactionFailed fires,
 * with what sender. The SDK-backed adapters are checked by reading their private terminal field
 * through Device, then using the Last... properties and Raise... methods on that object. The
 * socket-backed PayPointPaymentEx is checked against a loopback TcpListener that accepts its
 * connection, reads one request up to its ###!!! end mark and can write an answer back. The
 * adapters pass their result as the event's sender, so every handler captures s rather than e.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using TelreTia.Common.Payments;
using Xunit;

namespace Tests.Payments
{
    public class CardPaymentTests
    {
        /// <summary>
        /// Reads a private instance field by name and casts it to T. If no field has that name,
        /// GetField returns null and the GetValue call throws NullReferenceException; a wrong T
        /// throws InvalidCastException.
        /// </summary>
        private static T Device<T>(object adapter, string field)
        {
            return (T)adapter.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(adapter);
        }

        [Fact]
        public void Steria_purchase_is_sent_in_minor_units_with_default_authorisation()
        {
            var payment = new SteriaPayment();
            payment.StartTransaction(12.34m);

            var terminal = Device<STERIAPAYLib.SteriaPayApiClass>(payment, "m_Steria");
            // LastTransaction holds the arguments of the last purchase call, in order. Of these,
            // only 1234 comes from the input: 12.34 × 100. The other values are what the adapter
            // sends when nothing else is set.
            Assert.Equal(new object[] { (short)0x30, 1234, 0, (short)0x30, "0000" }, terminal.LastTransaction);
        }

        [Fact]
        public void Steria_declined_answer_raises_only_TransactionFailed_with_the_result_code()
        {
            var payment = new SteriaPayment();
            payment.StartCommunication("SDM_R5");
            object failed = null; bool done = false;
            payment.TransactionFailed += (s, e) => failed = s;
            payment.TransactionDone += (s, e) => done = true;

            // Plays a terminal answer with result 51 into the adapter's handler, as if the
            // terminal had sent it.
            Device<STERIAPAYLib.SteriaPayApiClass>(payment, "m_Steria").RaiseReturn(51, "DECLINED");

            // Assert.Equal on object compares boxed values, so the sender must be a boxed short; a
            // boxed int 51 would not be equal.
            Assert.Equal((short)51, failed);
            Assert.False(done);
        }

        // A purchase the terminal refuses to start (here "Com port not found") gets no answer
        // event, so it is reported through TransactionFailed with its code. The PayPoint component
        // is COM-activated, which Mono cannot do, so its stand-in is put in directly.
        [Fact]
        public void PayPoint_and_Steria_purchase_the_terminal_refuses_raises_TransactionFailed_with_its_code()
        {
            // GetUninitializedObject makes the adapter without running its constructor, so
            // m_PayPoint is set by hand to give StartTransaction a terminal object to call.
            var payPoint = (PayPointPayment)FormatterServices.GetUninitializedObject(typeof(PayPointPayment));
            typeof(PayPointPayment).GetField("m_PayPoint", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(payPoint, new PAYPOINTAPILib.paypointClass());
            var steria = new SteriaPayment();
            // One list for both adapters keeps the order in which they failed, so the assert also
            // checks that PayPoint's failure comes first, since it is started first.
            var failed = new List<object>();
            payPoint.TransactionFailed += (s, e) => failed.Add(s);
            steria.TransactionFailed += (s, e) => failed.Add(s);

            payPoint.StartTransaction(12.34m);
            steria.StartTransaction(12.34m);

            // A second event or a missing one changes the list's length and fails the comparison,
            // so each adapter must raise TransactionFailed exactly once.
            Assert.Equal(new object[] { PAYPOINTAPILib.paypointClass.NotConnected, STERIAPAYLib.SteriaPayApiClass.NotConnected }, failed);
        }

        [Fact]
        public void Nets_purchase_and_declined_local_mode_answer()
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            // The TLD text expected below carries "no", and the test ties it to this UI culture.
            // The finally puts the old culture back so later tests on this thread keep their own.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("nb-NO");
            try
            {
                var payment = new NetsPayment();
                object failed = null; bool done = false;
                payment.TransactionFailed += (s, e) => failed = s;
                payment.TransactionDone += (s, e) => done = true;

                payment.StartTransaction(99.95m);
                var baxi = Device<BBS.BAXI.BaxiCtrl>(payment, "m_Baxi");
                // 99.95 is sent as 9995, the amount times 100.
                Assert.Equal(9995, baxi.LastTransferAmount.Amount1);
                Assert.Equal(0x30, baxi.LastTransferAmount.Type1);
                Assert.Equal("1014\u001F0002\u001Fno\u001E", Encoding.UTF8.GetString(baxi.LastTld.TldField));
                Assert.True(payment.IsInBankMode);

                // For this local-mode answer the adapter passes the text, not the code, as the
                // sender of TransactionFailed. It raises no TransactionDone and leaves bank mode.
                baxi.RaiseLocalMode(2, "Card declined");

                Assert.Equal("Card declined", failed);
                Assert.False(done);
                Assert.False(payment.IsInBankMode);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void Verifone_terminal_messages_decide_done_or_failed()
        {
            var payment = new VerifonePayment();
            payment.StartCommunication("SDM_R5");
            object receipt = null; bool failed = false;
            payment.TransactionDone += (s, e) => receipt = s;
            payment.TransactionFailed += (s, e) => failed = true;
            // The test calls the private listener's handlers directly, in place of events from the
            // terminal SDK.
            var listener = Device<VerifonePaymentListener>(payment, "listener_");

            // A cancel notification must mark the transaction failed and give no receipt.
            listener.HandleNotificationEvent(new VerifoneSdk.NotificationEvent("Transaction CANCELLED by customer"));
            Assert.True(failed);
            Assert.Null(receipt);

            // A completed payment passes its receipt's text as the sender of TransactionDone.
            listener.HandlePaymentCompletedEvent(new VerifoneSdk.PaymentCompletedEvent("Payment Success", new VerifoneSdk.Receipt("RECEIPT 12.50")));
            Assert.Equal("RECEIPT 12.50", receipt);
        }

        // A purchase whose login the terminal refuses (here no terminal is connected) gets no
        // listener message, so it is reported once through TransactionFailed with its status code.
        [Fact]
        public void Verifone_purchase_the_terminal_refuses_raises_TransactionFailed_with_its_code()
        {
            var payment = new VerifonePayment();
            var failed = new List<object>();
            payment.TransactionFailed += (s, e) => failed.Add(s);

            payment.StartTransaction(12.34m);

            // Compared as a boxed int, so the status code must reach the handler as an int, not a
            // short.
            Assert.Equal(new object[] { -1 }, failed);
        }

        [Fact]
        public void PayPointEx_sends_the_request_over_its_socket_and_reads_a_declined_answer()
        {
            // Port 0 lets the operating system pick a free port, and LocalEndpoint reports the one
            // it chose.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // For this adapter COMPort holds host:port, the address its socket connects to.
            var payment = new PayPointPaymentEx { COMPort = "127.0.0.1:" + port };
            // The answer may be handled on another thread, so the test waits on this event rather
            // than checking reason at once.
            var failed = new ManualResetEventSlim();
            object reason = null;
            payment.TransactionFailed += (s, e) => { reason = s; failed.Set(); };
            try
            {
                payment.StartCommunication("SDM_R5");
                // AcceptTcpClient blocks until a client connects, so StartCommunication must come
                // first or the test hangs.
                using (var server = listener.AcceptTcpClient())
                {
                    var stream = server.GetStream();
                    payment.StartTransaction(12.5m);

                    var buffer = new byte[256];
                    var received = new StringBuilder();
                    stream.ReadTimeout = 5000;
                    int n = 1;
                    // Reads until the ###!!! end mark has arrived, joining a request split over
                    // several reads. A read of 0 bytes means the socket closed, and it ends the
                    // loop so the assert shows what came.
                    while (n > 0 && !received.ToString().Contains("###!!!"))
                        received.Append(Encoding.ASCII.GetString(buffer, 0, n = stream.Read(buffer, 0, buffer.Length)));
                    // Each part is followed by |: the Paypoint tag, the adapter's own address, the
                    // command and the amount (12.5 as written). Then comes the end mark.
                    Assert.Equal("Paypoint|127.0.0.1:" + port + "|StartTransaction|12.5|###!!!", received.ToString());

                    // The answer has the same shape, with TransactionFailed as the command and the
                    // reason as its one argument.
                    byte[] answer = Encoding.ASCII.GetBytes("Paypoint|127.0.0.1:" + port + "|TransactionFailed|Declined###!!!");
                    stream.Write(answer, 0, answer.Length);
                    // Wait returns false after 5000 ms without the event, which fails the test
                    // instead of hanging it.
                    Assert.True(failed.Wait(5000));
                    Assert.Equal("Declined", reason);
                }
            }
            finally
            {
                payment.StopCommunication();
                listener.Stop();
            }
        }

        [Fact]
        public void PayPointEx_adjustment_sends_the_saved_transaction_data()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var payment = new PayPointPaymentEx { COMPort = "127.0.0.1:" + port };
            try
            {
                payment.StartCommunication("SDM_R5");
                using (var server = listener.AcceptTcpClient())
                {
                    var stream = server.GetStream();
                    payment.StartAdjustment("A1;4711;2500", 18.4m);

                    var buffer = new byte[256];
                    var received = new StringBuilder();
                    stream.ReadTimeout = 5000;
                    int n = 1;
                    while (n > 0 && !received.ToString().Contains("###!!!"))
                        received.Append(Encoding.ASCII.GetString(buffer, 0, n = stream.Read(buffer, 0, buffer.Length)));
                    // The saved data goes out as one field with its semicolons kept, followed by
                    // the amount 18.4.
                    Assert.Equal("Paypoint|127.0.0.1:" + port + "|StartAdjustment|A1;4711;2500|18.4|###!!!", received.ToString());
                }
            }
            finally
            {
                payment.StopCommunication();
                listener.Stop();
            }
        }

        // Two PayPoint terminals on one port at different addresses: a request to one goes out on
        // its own link only, not on the other terminal's.
        [Fact]
        public void PayPointEx_sends_a_request_only_to_its_own_address()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var here = new PayPointPaymentEx { COMPort = "127.0.0.1:" + port };
            var there = new PayPointPaymentEx { COMPort = "127.0.0.4:" + port };
            try
            {
                here.StartCommunication("SDM_R5");
                using (var server = listener.AcceptTcpClient())
                {
                    var stream = server.GetStream();
                    there.StartCommunication("SDM_R5");
                    // there sends before here, so if its request reached this stream it would
                    // stand ahead of here's and the exact comparison would fail.
                    there.StartTransaction(7m);
                    here.StartTransaction(12.5m);

                    var buffer = new byte[256];
                    var received = new StringBuilder();
                    stream.ReadTimeout = 5000;
                    int n = 1;
                    // The loop stops only at here's own end mark, so anything sent earlier on the
                    // stream is part of the text compared.
                    while (n > 0 && !received.ToString().Contains("|12.5|###!!!"))
                        received.Append(Encoding.ASCII.GetString(buffer, 0, n = stream.Read(buffer, 0, buffer.Length)));
                    Assert.Equal("Paypoint|127.0.0.1:" + port + "|StartTransaction|12.5|###!!!", received.ToString());
                }
            }
            finally
            {
                there.StopCommunication();
                here.StopCommunication();
                listener.Stop();
            }
        }
    }
}
