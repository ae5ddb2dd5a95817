/*
 * Tests the payment gateway client against FakeGateway, which answers exactly one HTTP request on
 * a free loopback port from a background task. Each test builds the client on the gateway's
 * BaseUrl, makes one call, and then checks the recorded body or query and how the client read the
 * canned status and JSON. The recorded fields are written before the response goes out, so they
 * are already set by the time the client's task completes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TelreTia.Common.TelreTiaPay;
using TelreTia.Common.TelreTiaPay.Responses;
using Xunit;

namespace Tests.TelreTiaPay
{
    /// <summary>
    /// A one-request gateway on 127.0.0.1: records what the client sent and answers with the given
    /// status and JSON.
    /// </summary>
    internal sealed class FakeGateway : IDisposable
    {
        private readonly HttpListener m_Listener = new HttpListener();
        /// <summary>
        /// Serves a single request; Dispose waits on it before closing the listener.
        /// </summary>
        private readonly Task m_Serve;

        public string BaseUrl { get; }
        public string Query, Body;

        public FakeGateway(int status, string json)
        {
            // Port 0 picks a free port, which is released again so HttpListener can register it as
            // the prefix.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            m_Listener.Prefixes.Add(BaseUrl);
            m_Listener.Start();
            m_Serve = Task.Run(() =>
            {
                // Blocks until the first request arrives; any later request is never answered.
                HttpListenerContext ctx = m_Listener.GetContext();
                Query = ctx.Request.Url.Query;
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    Body = reader.ReadToEnd();
                byte[] answer = Encoding.UTF8.GetBytes(json);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                ctx.Response.Close();
            });
        }

        public void Dispose()
        {
            // Waits at most five seconds for the serving task, for example when the client never
            // sent anything, then closes the listener either way.
            m_Serve.Wait(5000);
            m_Listener.Close();
        }
    }

    public class FullsteamClientTests
    {
        [Fact]
        public void Request_is_sent_as_camel_case_json_and_a_declined_answer_is_read_as_an_answer()
        {
            TransactionResponse answer;
            JObject sent;
            // A declined charge still comes with status 200, so the client must return it as a
            // response instead of failing.
            using (var gateway = new FakeGateway(200, "{\"isSuccessful\":false,\"responseCode\":51,\"transactionID\":7781,\"responseDetails\":[{\"message\":\"Insufficient funds\"}]}"))
            {
                var client = new FullsteamClient(gateway.BaseUrl, new HttpClient());
                answer = client.Charge_Card_TokenAsync("api-user", "api-key", "M-1", new CardTokenChargeRequest
                {
                    Token = "tok-1",
                    TotalAmount = 103.3,
                    CardEntryContext = CardEntryContext.KeyedNotPresent,
                    DisableDuplicateDetection = true
                }).Result;

                // Parsed inside the using block, before Dispose closes the listener; Body already
                // holds the whole request.
                sent = JObject.Parse(gateway.Body);
            }
            // Property names must arrive in camel case and the enum as its member name, not as a
            // number.
            Assert.Equal("tok-1", (string)sent["token"]);
            Assert.Equal(103.3, (double)sent["totalAmount"]);
            Assert.Equal("KeyedNotPresent", (string)sent["cardEntryContext"]);
            Assert.True((bool)sent["disableDuplicateDetection"]);

            Assert.False(answer.IsSuccessful);
            Assert.Equal(7781, answer.TransactionID);
            Assert.Equal("Insufficient funds", answer.ResponseDetails[0].Message);
        }

        [Fact]
        public void Terminal_list_leaves_null_filters_out_of_the_query()
        {
            using (var gateway = new FakeGateway(200, "{\"isSuccessful\":true}"))
            {
                var client = new FullsteamClient(gateway.BaseUrl, new HttpClient());
                // Only the third filter is given; the two nulls must leave no parameter behind.
                client.Get_Terminals_for_a_merchantAsync(null, null, true, "u", "k", "M-1").Wait();

                // A query such as ?x=true splits into one element, so exactly one parameter was
                // sent.
                Assert.Single(gateway.Query.TrimStart('?').Split('&'));
                Assert.EndsWith("=true", gateway.Query);
            }
        }

        [Fact]
        public void Capture_with_an_error_status_fails_the_task_with_status_and_body()
        {
            using (var gateway = new FakeGateway(401, "{\"message\":\"bad key\"}"))
            {
                var client = new FullsteamClient(gateway.BaseUrl, new HttpClient());
                Task<TransactionResponse> capture = client.Capture_TransactionAsync(5512, "u", "k", "M-1", new CaptureTransactionRequest { TotalAmountToCapture = 100 });

                // Wait wraps the task's fault in an AggregateException; the HttpRequestException
                // inside must carry both the 401 status and the body text.
                var error = Assert.Throws<AggregateException>(() => capture.Wait());
                Assert.IsType<HttpRequestException>(error.InnerException);
                Assert.Contains("401", error.InnerException.Message);
                Assert.Contains("bad key", error.InnerException.Message);
            }
        }
    }
}
