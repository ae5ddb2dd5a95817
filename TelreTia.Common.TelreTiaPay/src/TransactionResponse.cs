using System.Collections.Generic;
using TelreTia.Common.TelreTiaPay.Responses;

namespace TelreTia.Common.TelreTiaPay
{
    public class ResponseDetail
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// The gateway's answer to a charge, authorization or capture. A declined card is a normal
    /// answer with IsSuccessful false and the reason in ResponseDetails.
    /// </summary>
    public class TransactionResponse
    {
        public bool IsSuccessful { get; set; }
        public ResponseCodeType ResponseCode { get; set; }
        public List<ResponseDetail> ResponseDetails { get; set; }
        public long TransactionID { get; set; }
        public AccountDetails AccountDetails { get; set; }
        public AmountDetails AmountDetails { get; set; }
        /// <summary>
        /// Not sent by the gateway: the caller marks the answer as an authorization or a charge
        /// before handing it on.
        /// </summary>
        public bool? IsAuthorization { get; set; }
    }

    public class TokenResponse
    {
        public bool IsSuccessful { get; set; }
        public string Token { get; set; }
        public List<ResponseDetail> ResponseDetails { get; set; }
    }

    public class AuthenticationKeyResponse
    {
        public bool IsSuccessful { get; set; }
        public string AuthenticationKey { get; set; }
    }

    public class TerminalMerchantData
    {
        public string TerminalDescription { get; set; }
    }

    public class TerminalForSingleMerchant
    {
        public int TerminalId { get; set; }
        public TerminalMerchantData TerminalMerchantData { get; set; }
    }

    public class GetTerminalsForMerchantResponse
    {
        public bool IsSuccessful { get; set; }
        public List<TerminalForSingleMerchant> Terminals { get; set; }
    }
}
