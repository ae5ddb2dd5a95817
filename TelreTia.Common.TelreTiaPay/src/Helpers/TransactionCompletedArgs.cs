using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelreTia.Common.TelreTiaPay.Responses;

namespace TelreTia.Common.TelreTiaPay.Helpers
{
    /// <summary>
    /// Raised when a payment step has an answer, approved or declined. Response holds it in the
    /// form Results reads; ProcessingFee is the card fee that was added to the amount sent.
    /// </summary>
    public class TransactionCompletedArgs : EventArgs
    {
        /// <summary>
        /// A gateway answer (charge, authorization or capture) becomes an Encrypted
        /// PaymentsResponse; type names the request the caller made.
        /// </summary>
        public TransactionCompletedArgs(TransactionResponse response, FullsteamResponseType type, double processingFee)
        {
            ProcessingFee = processingFee;
            if (response == null)
                return;
            Response = new PaymentsResponse
            {
                ResponseType = FullsteamResponseType.Encrypted,
                isSuccessful = response.IsSuccessful,
                responseCode = (int)response.ResponseCode,
                transactionID = response.TransactionID,
                accountDetails = response.AccountDetails,
                amountDetails = response.AmountDetails,
                responseDetails = response.ResponseDetails?.Select(d => JObject.FromObject(d)).ToList() ?? new System.Collections.Generic.List<JObject>(),
                IsAuthorization = response.IsAuthorization
            };
        }

        /// <summary>
        /// The hosted page posts its answer as JSON text; it becomes a Hosted
        /// HostedPaymentsResponse.
        /// </summary>
        public TransactionCompletedArgs(string hostedResponseJson, FullsteamResponseType type, double processingFee)
        {
            ProcessingFee = processingFee;
            HostedPaymentsResponse hosted = JsonConvert.DeserializeObject<HostedPaymentsResponse>(hostedResponseJson ?? string.Empty);
            if (hosted == null)
                return;
            hosted.ResponseType = FullsteamResponseType.Hosted;
            Response = hosted;
        }

        public FullsteamResponse Response { get; }
        public double ProcessingFee { get; }
    }
}
