using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace TelreTia.Common.TelreTiaPay.Responses
{
    /// <summary>
    /// What a completed payment step hands on. Results reads the answer by its shape: Hosted is the
    /// hosted page's JSON, Encrypted is a gateway transaction answer; the other values name the
    /// kind of request the caller made.
    /// </summary>
    public enum FullsteamResponseType
    {
        Hosted,
        Encrypted,
        Payment,
        Charge,
        Capture,
        ApprovedAuth,
        CardAuthorizationResponse,
        Refund
    }

    /// <summary>
    /// The gateway's result code; any other number is shown as the number.
    /// </summary>
    public enum ResponseCodeType
    {
        ExactSuccess = 0
    }

    public abstract class FullsteamResponse
    {
        public FullsteamResponseType ResponseType { get; set; }
    }

    public class AccountDetails
    {
        public string paymentAccountLast4 { get; set; }
        public string nameOnAccount { get; set; }
        public int expirationMonth { get; set; }
        public int expirationYear { get; set; }
        public int paymentMethod { get; set; }
    }

    public class AmountDetails
    {
        public double approvedTotalAmount { get; set; }
    }

    /// <summary>
    /// A gateway transaction answer in the form Results shows it.
    /// </summary>
    public class PaymentsResponse : FullsteamResponse
    {
        public bool isSuccessful { get; set; }
        public int responseCode { get; set; }
        public long transactionID { get; set; }
        public AccountDetails accountDetails { get; set; }
        public AmountDetails amountDetails { get; set; }
        public List<JObject> responseDetails { get; set; }
        public bool? IsAuthorization { get; set; }
    }

    public class GatewayResponse
    {
        public bool isSuccessful { get; set; }
        public int responseCode { get; set; }
        public long transactionID { get; set; }
        public string token { get; set; }
        public AccountDetails accountDetails { get; set; }
        public AmountDetails amountDetails { get; set; }
    }

    public class RequestDetails
    {
        public string cardNumber { get; set; }
        public string nameOnAccount { get; set; }
    }

    /// <summary>
    /// The JSON the hosted payment page posts back after the card is submitted.
    /// </summary>
    public class HostedPaymentsResponse : FullsteamResponse
    {
        public GatewayResponse gatewayResponse { get; set; }
        public RequestDetails requestDetails { get; set; }
    }
}
