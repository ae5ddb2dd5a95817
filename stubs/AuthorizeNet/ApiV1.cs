// Stand-in for the AuthorizeNet SDK API v1 (AuthorizeNet.Api.Contracts.V1, .Controllers, .Controllers.Bases):
// the request/response contracts the Editors fill and read. No gateway is reachable from here: a mobile-device login
// is answered with an error message and no session token.
namespace AuthorizeNet.Api.Contracts.V1
{
    public enum ItemChoiceType { password, sessionToken, accessToken, clientKey, fingerPrint, impersonationAuthentication, transactionKey }

    public enum messageTypeEnum { Ok, Error }

    public class merchantAuthenticationType
    {
        public string name { get; set; }
        public object Item { get; set; }
        public ItemChoiceType ItemElementName { get; set; }
        public string mobileDeviceId { get; set; }
    }

    public class ANetApiRequest
    {
        public merchantAuthenticationType merchantAuthentication { get; set; }
        public string refId { get; set; }
    }

    public class messagesTypeMessage
    {
        public string code { get; set; }
        public string text { get; set; }
    }

    public class messagesType
    {
        public messageTypeEnum resultCode { get; set; }
        public messagesTypeMessage[] message { get; set; }
    }

    public class ANetApiResponse
    {
        public string refId { get; set; }
        public messagesType messages { get; set; }
    }

    public class mobileDeviceLoginRequest : ANetApiRequest { }

    public class mobileDeviceLoginResponse : ANetApiResponse
    {
        public string sessionToken { get; set; }
    }

    public class settingType
    {
        public string settingName { get; set; }
        public string settingValue { get; set; }
    }

    public class orderType
    {
        public string invoiceNumber { get; set; }
        public string description { get; set; }
    }

    public class transRetailInfoType
    {
        public string marketType { get; set; }
        public string deviceType { get; set; }
    }

    public class transactionRequestType
    {
        public decimal amount { get; set; }
        public settingType[] transactionSettings { get; set; }
        public transRetailInfoType retail { get; set; }
        public orderType order { get; set; }
        public string terminalNumber { get; set; }
    }

    public class createTransactionRequest : ANetApiRequest
    {
        public transactionRequestType transactionRequest { get; set; }
    }

    public class transactionResponseMessage
    {
        public string code { get; set; }
        public string description { get; set; }
    }

    public class transactionResponse
    {
        public string responseCode { get; set; }
        public string transId { get; set; }
        public transactionResponseMessage[] messages { get; set; }
    }

    public class createTransactionResponse : ANetApiResponse
    {
        public transactionResponse transactionResponse { get; set; }
    }
}

namespace AuthorizeNet.Api.Controllers.Bases
{
    using AuthorizeNet.Api.Contracts.V1;

    public abstract class ApiOperationBase<TQ, TS> where TQ : ANetApiRequest where TS : ANetApiResponse
    {
        public static merchantAuthenticationType MerchantAuthentication { get; set; }
        public static AuthorizeNet.Environment RunEnvironment { get; set; }

        protected ApiOperationBase(TQ request) { Request = request; }

        public TQ Request { get; private set; }

        public abstract TS ExecuteWithApiResponse();
    }
}

namespace AuthorizeNet.Api.Controllers
{
    using AuthorizeNet.Api.Contracts.V1;
    using AuthorizeNet.Api.Controllers.Bases;

    public class mobileDeviceLoginController : ApiOperationBase<mobileDeviceLoginRequest, mobileDeviceLoginResponse>
    {
        public mobileDeviceLoginController(mobileDeviceLoginRequest request) : base(request) { }

        /// <summary>The gateway cannot be reached: the login is refused, with no session token.</summary>
        public override mobileDeviceLoginResponse ExecuteWithApiResponse()
        {
            // MerchantAuthentication, RunEnvironment and the request's contents are never read
            // here. The SDK's controller instead posts the request to the gateway of the chosen
            // environment and returns its reply, which on success carries a session token.
            return new mobileDeviceLoginResponse
            {
                refId = Request.refId,
                messages = new messagesType
                {
                    resultCode = messageTypeEnum.Error,
                    message = new[] { new messagesTypeMessage { code = "E00001", text = "The Authorize.Net gateway is not available." } }
                }
            };
        }
    }
}
