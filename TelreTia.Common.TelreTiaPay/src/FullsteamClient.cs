/*
 * Gives each gateway route a typed async method, and every one of them passes its HTTP method,
 * route, body and credentials to the private SendAsync. SendAsync builds the absolute URL,
 * attaches the credential headers, serializes the body with RequestSettings, awaits the reply,
 * throws on an error status and otherwise deserializes with ResponseSettings. Besides the two
 * static serializer settings, the only state is the base URL and HttpClient set in the constructor
 * and never changed afterwards, so the methods need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace TelreTia.Common.TelreTiaPay
{
    /// <summary>
    /// Client of the Fullsteam payment web API. Each call sends the API user, its key and the
    /// merchant ID as headers and the request as camel-case JSON (enums by name), and reads the
    /// JSON answer into the response type. A declined card is an ordinary answer; an HTTP error
    /// status fails the task with an HttpRequestException carrying the status and body.
    /// Callers block on the returned tasks from the UI thread, so no continuation returns to it.
    /// </summary>
    public class FullsteamClient
    {
        /// <summary>
        /// These names are sent as written, and TryAddWithoutValidation in SendAsync adds them
        /// without checking their format.
        /// </summary>
        private const string UserNameHeader = "UserName";
        private const string ApiKeyHeader = "ApiKey";
        private const string MerchantIdHeader = "MerchantId";

        /// <summary>
        /// Null properties are left out, so an optional field the caller never set does not appear
        /// in the JSON at all, rather than being sent as null.
        /// </summary>
        private static readonly JsonSerializerSettings RequestSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            Converters = { new StringEnumConverter() },
            NullValueHandling = NullValueHandling.Ignore
        };

        /// <summary>
        /// Without a naming resolver, Json.NET matches the gateway's property names to the
        /// PascalCase response classes ignoring case, and enums can arrive as names or as numbers.
        /// </summary>
        private static readonly JsonSerializerSettings ResponseSettings = new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() },
            MissingMemberHandling = MissingMemberHandling.Ignore
        };

        private readonly string m_BaseUrl;
        private readonly HttpClient m_HttpClient;

        /// <summary>
        /// The caller keeps ownership of httpClient; this class never disposes it, so one instance
        /// can serve many clients for the life of the process.
        /// </summary>
        public FullsteamClient(string baseUrl, HttpClient httpClient)
        {
            m_BaseUrl = baseUrl;
            m_HttpClient = httpClient;
        }

        public Task<TransactionResponse> Charge_Card_TokenAsync(string userName, string apiKey, string merchantId, CardTokenChargeRequest body)
        {
            return SendAsync<TransactionResponse>(HttpMethod.Post, "api/transaction/card/token/charge", userName, apiKey, merchantId, body);
        }

        public Task<TransactionResponse> Authorize_Card_TokenAsync(string userName, string apiKey, string merchantId, CardTokenAuthorizationRequest body)
        {
            return SendAsync<TransactionResponse>(HttpMethod.Post, "api/transaction/card/token/authorization", userName, apiKey, merchantId, body);
        }

        public Task<TransactionResponse> Charge_Encrypted_Terminal_CardAsync(string userName, string apiKey, string merchantId, EncryptedTerminalCardChargeRequest body)
        {
            return SendAsync<TransactionResponse>(HttpMethod.Post, "api/transaction/card/encryptedterminal/charge", userName, apiKey, merchantId, body);
        }

        public Task<TransactionResponse> Authorize_Encrypted_Terminal_CardAsync(string userName, string apiKey, string merchantId, EncryptedTerminalCardAuthorizationRequest body)
        {
            return SendAsync<TransactionResponse>(HttpMethod.Post, "api/transaction/card/encryptedterminal/authorization", userName, apiKey, merchantId, body);
        }

        public Task<TransactionResponse> Charge_with_Cloud_TerminalAsync(string userName, string apiKey, string merchantId, TerminalChargeRequest body)
        {
            return SendAsync<TransactionResponse>(HttpMethod.Post, "api/transaction/card/cloudterminal/charge", userName, apiKey, merchantId, body);
        }

        public Task<TransactionResponse> Authorize_with_Cloud_TerminalAsync(string userName, string apiKey, string merchantId, TerminalAuthorizationRequest body)
        {
            return SendAsync<TransactionResponse>(HttpMethod.Post, "api/transaction/card/cloudterminal/authorization", userName, apiKey, merchantId, body);
        }

        /// <summary>
        /// Captures an earlier authorization, fully (TotalAmountToCapture) or by line items.
        /// </summary>
        public Task<TransactionResponse> Capture_TransactionAsync(long transactionId, string userName, string apiKey, string merchantId, CaptureTransactionRequest body)
        {
            // The ID is formatted with the invariant culture so that no culture's number format
            // can alter the path; for example, 1234 gives "api/transaction/1234/capture".
            return SendAsync<TransactionResponse>(HttpMethod.Post, "api/transaction/" + transactionId.ToString(System.Globalization.CultureInfo.InvariantCulture) + "/capture", userName, apiKey, merchantId, body);
        }

        /// <summary>
        /// Refunds an earlier charge or capture, fully or in part (RefundAmount).
        /// </summary>
        public Task<TransactionResponse> Refund_TransactionAsync(long transactionId, string userName, string apiKey, string merchantId, RefundTransactionRequest body)
        {
            return SendAsync<TransactionResponse>(HttpMethod.Post, "api/transaction/" + transactionId.ToString(System.Globalization.CultureInfo.InvariantCulture) + "/refund", userName, apiKey, merchantId, body);
        }

        public Task<TokenResponse> Get_Token_for_Encrypted_Terminal_CardAsync(string userName, string apiKey, string merchantId, EncryptedTerminalCardTokenRequest body)
        {
            return SendAsync<TokenResponse>(HttpMethod.Post, "api/token/card/encryptedterminal", userName, apiKey, merchantId, body);
        }

        /// <summary>
        /// Reads the stored card (last four digits, expiry, card type) behind a token.
        /// </summary>
        public Task<Helpers.GetTokenInfoResponse> Get_Token_InfoAsync(string token, string userName, string apiKey, string merchantId)
        {
            // A null token becomes an empty segment, giving "api/token/". Escaping stops
            // characters such as "/" or "+" in a token from changing the path or the query.
            return SendAsync<Helpers.GetTokenInfoResponse>(HttpMethod.Get, "api/token/" + Uri.EscapeDataString(token ?? string.Empty), userName, apiKey, merchantId, null);
        }

        /// <summary>
        /// Gets the key the hosted payment page needs to take a card for this amount.
        /// </summary>
        public Task<AuthenticationKeyResponse> CreateHostedPayment(string userName, string apiKey, string merchantId, PaymentAuthenticationKeyRequest body)
        {
            return SendAsync<AuthenticationKeyResponse>(HttpMethod.Post, "api/authenticationkey/payment", userName, apiKey, merchantId, body);
        }

        /// <summary>
        /// Lists the merchant's cloud terminals; a null filter is left out of the query.
        /// </summary>
        public Task<GetTerminalsForMerchantResponse> Get_Terminals_for_a_merchantAsync(int? terminalId, string terminalSerialNumber, bool? activeOnly, string userName, string apiKey, string merchantId)
        {
            // Each non-null filter adds one name=value pair, in a fixed order. For example,
            // terminalId 5, a null serial and activeOnly true give
            // "api/terminals?terminalId=5&activeOnly=true"; with every filter null the route is
            // just "api/terminals".
            var query = new List<string>();
            if (terminalId != null)
                query.Add("terminalId=" + terminalId.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (terminalSerialNumber != null)
                query.Add("terminalSerialNumber=" + Uri.EscapeDataString(terminalSerialNumber));
            if (activeOnly != null)
                query.Add("activeOnly=" + (activeOnly.Value ? "true" : "false"));
            string route = "api/terminals" + (query.Count > 0 ? "?" + string.Join("&", query) : string.Empty);
            return SendAsync<GetTerminalsForMerchantResponse>(HttpMethod.Get, route, userName, apiKey, merchantId, null);
        }

        private async Task<T> SendAsync<T>(HttpMethod method, string route, string userName, string apiKey, string merchantId, object body)
        {
            // Trimming trailing slashes before adding one means a base URL written with or without
            // a final "/" still joins the route with exactly one slash.
            using (var request = new HttpRequestMessage(method, m_BaseUrl.TrimEnd('/') + "/" + route))
            {
                // A null credential is sent as an empty header value instead of leaving that
                // header out of the request.
                request.Headers.TryAddWithoutValidation(UserNameHeader, userName ?? string.Empty);
                request.Headers.TryAddWithoutValidation(ApiKeyHeader, apiKey ?? string.Empty);
                request.Headers.TryAddWithoutValidation(MerchantIdHeader, merchantId ?? string.Empty);
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The GET methods pass a null body, so those requests carry no content and no
                // Content-Type header.
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body, RequestSettings), Encoding.UTF8, "application/json");

                // ConfigureAwait(false) keeps both awaits off the caller's synchronization
                // context. That lets a UI-thread caller block on Result without a deadlock.
                using (HttpResponseMessage response = await m_HttpClient.SendAsync(request).ConfigureAwait(false))
                {
                    // The body is read before the status is checked, so the exception for an error
                    // status can include the gateway's error text.
                    string text = response.Content == null ? string.Empty : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException("Fullsteam API returned " + (int)response.StatusCode + " (" + response.ReasonPhrase + "): " + text);
                    // A successful reply with an empty body deserializes to null rather than
                    // throwing, so callers get a null result in that case.
                    return JsonConvert.DeserializeObject<T>(text, ResponseSettings);
                }
            }
        }
    }
}
