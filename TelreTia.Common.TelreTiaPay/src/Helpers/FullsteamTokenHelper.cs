using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.TelreTiaPay.Helpers
{
    /// <summary>
    /// Looks up the card stored behind a gateway token for the current department, the same way
    /// the payment controls reach the gateway: the test host with test credentials when a debugger
    /// is attached, otherwise the live host with the department's merchant ID. The client is
    /// created once and kept for the life of the process.
    /// </summary>
    public static class FullsteamTokenHelper
    {
        private static HttpClient httpClient;
        private static FullsteamClient FullsteamAPIClient;

        /// <summary>
        /// Blocks until the gateway answers or the 20 second timeout ends; a failure surfaces as an
        /// AggregateException.
        /// </summary>
        public static GetTokenInfoResponse GetTokenInfo(string token)
        {
            if (httpClient == null)
            {
                httpClient = new HttpClient();
                httpClient.Timeout = new TimeSpan(0, 0, 20);
            }
            if (FullsteamAPIClient == null)
                FullsteamAPIClient = new FullsteamClient(Debugger.IsAttached ? "https://api-ext.fullsteampay.net/" : "https://api.fullsteampay.net/", httpClient);

            Task<GetTokenInfoResponse> response;
            if (Debugger.IsAttached)
                response = FullsteamAPIClient.Get_Token_InfoAsync(token, "<TEST_API_USER>", "<TEST_API_KEY>", "<TEST_MERCHANT_ID>");
            else
                response = FullsteamAPIClient.Get_Token_InfoAsync(token, "<API_USER>", "<API_KEY>", BOLibrary.CurrentDepartment.TelreTiaPayMerchantID);
            return response.Result;
        }
    }
}
