// Stand-in for the AuthorizeNet SDK legacy API (namespace AuthorizeNet): no payment gateway is reachable from
// here, so every charge comes back declined and every delete is refused.
using System.Collections.Generic;

namespace AuthorizeNet
{
    public enum Environment { PRODUCTION, SANDBOX }

    public enum ServiceMode { Test, Live }

    public interface IGatewayResponse
    {
        bool Approved { get; }
        decimal Amount { get; }
        string Message { get; }
        string ResponseCode { get; }
    }

    internal class DeclinedResponse : IGatewayResponse
    {
        public bool Approved { get { return false; } }
        public decimal Amount { get { return 0m; } }
        public string Message { get { return "Declined: the Authorize.Net gateway is not available."; } }
        public string ResponseCode { get { return "3"; } }
    }

    public class AuthorizationRequest
    {
        public AuthorizationRequest(string cardNumber, string expirationDate, decimal amount, string description)
        {
            Fields = new Dictionary<string, string>();
            Fields["x_card_num"] = cardNumber;
            Fields["x_exp_date"] = expirationDate;
            Fields["x_amount"] = amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
            Fields["x_description"] = description;
        }

        public Dictionary<string, string> Fields { get; private set; }

        public void AddCardCode(string cardCode) { Fields["x_card_code"] = cardCode; }

        public void AddInvoice(string invoiceNumber) { Fields["x_invoice_num"] = invoiceNumber; }

        public void AddCustomer(string id, string email, string firstName, string lastName, string address, string city, string state, string zip)
        {
            Fields["x_cust_id"] = id;
            Fields["x_email"] = email;
            Fields["x_first_name"] = firstName;
            Fields["x_last_name"] = lastName;
            Fields["x_address"] = address;
            Fields["x_city"] = city;
            Fields["x_state"] = state;
            Fields["x_zip"] = zip;
        }
    }

    public class Gateway
    {
        public Gateway(string apiLogin, string transactionKey, bool testMode)
        {
            // transactionKey is dropped here, while the SDK's Gateway sends it with each request.
            ApiLogin = apiLogin;
            TestMode = testMode;
        }

        public string ApiLogin { get; private set; }
        public bool TestMode { get; private set; }

        public IGatewayResponse Send(AuthorizationRequest request)
        {
            // The request's fields are ignored and Amount is 0 whatever was asked, while the SDK's
            // Gateway posts the fields and reports the gateway's answer.
            return new DeclinedResponse();
        }
    }

    public class CustomerGateway
    {
        public CustomerGateway(string apiLogin, string transactionKey, ServiceMode mode)
        {
            ApiLogin = apiLogin;
            Mode = mode;
        }

        public string ApiLogin { get; private set; }
        public ServiceMode Mode { get; private set; }

        public IGatewayResponse AuthorizeAndCapture(string profileID, string paymentProfileID, decimal amount)
        {
            return new DeclinedResponse();
        }

        public bool DeleteCustomer(string profileID) { return false; }

        public bool DeletePaymentProfile(string profileID, string paymentProfileID) { return false; }
    }
}

namespace AuthorizeNet.APICore
{
    // The namespace is imported by the callers; nothing from it is used.
    internal static class ApiCorePlaceholder { }
}
