/*
 * Thin wrapper that forwards weighing calls to a BribefenService proxy. Initialize must set the
 * proxy URL before EndWeighing or CanChangeWeight is called.
 */
namespace TelreTia.Common.AxaptaWSClient
{
    /// <summary>
    /// Wrapper over BribefenService; Initialize sets the endpoint before any call.
    /// </summary>
    public class BribefenLWSLibrary
    {
        private BribefenService.BribefenService objWS;
        public BribefenLWSLibrary()
        {
            objWS = new BribefenService.BribefenService();
        }

        public void Initialize(string serviceURL)
        {
            objWS.Url = serviceURL;
        }

        public string EndWeighing(string userName, string password, int orderID)
        {
            return objWS.Weight(userName, password, orderID, true);
        }

        public bool CanChangeWeight(string userName, string password, int department, int weightNumber)
        {
            string err = objWS.CanChangeWeight(userName, password, department, true, weightNumber, true);
            // The service reports a refusal as text. An empty or null reply, or exactly "No
            // Content", counts as allowed; any other text, such as an error message, yields false.
            return string.IsNullOrEmpty(err) || err == "No Content";
        }
    }
}
