using System;
using System.Text;
using System.Net;
using TelreTia.Common;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// BPO Interface
    /// </summary>
    public class RemoteOrderBPO : RemoteOrder
    {
        private string m_WSAddress;
        private string m_WSUserName;
        private string m_WSPassword;
        private string m_WSCompany;
        private Department m_Department;
        private GenericCollection m_Departments;
        private string m_AccessToken = string.Empty;
        private string m_TokenType = string.Empty;
        private ExternalOrder m_ExternalOrder = null;
        

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="department"></param>
        /// <param name="importLocally"></param>
        public RemoteOrderBPO(Department department, bool importLocally)
            : base(department, importLocally)
        {
            // The web service address and company code fall back to built-in defaults when the
            // department has no stored setting.
            m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "https://orders.example/api/waage.php");
            m_WSCompany = Engine.GetDBSettings(department.ID, "WSCompany", "test123");
            m_Department = department;
        }


        /// <summary>
        /// Reads the remote orders
        /// </summary>
        public override void ReadRemoteOrders()
        {

        }

        /// <summary>
        /// builds the fields for the interface form according to the properties set in the existing input fields
        /// for every interface we need to re-implement this method
        /// </summary>
        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Based on the 3 references check to see if the number entered corresponds to an order
        /// </summary>
        /// <param name="remoteOrderGroupNumber"></param>
        /// <param name="remoteOrderNumber"></param>
        /// <param name="remoteOrderLineNumber"></param>
        /// <returns></returns>
        public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            try
            {
                return false;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Process the input field(s)
        /// </summary>
        /// <returns></returns>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        /// <summary>
        /// Process other fields entered by the user.
        /// This is a procecced once all the remote order stuff has been verified
        /// </summary>
        protected override void ProcessOtherInputFields(Order order)
        {
        }

        private static bool AcceptAllCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Export orders to the remote system
        /// </summary>
        protected override void ProcessOutput()
        {
        }

        /// <summary>
        /// Releases the resources allocated to remote order
        /// </summary>
        public override void Dispose()
        {
        }

        public override bool EndWeighing(Order order)
        {
            // An empty client remark means no remote id, so nothing is posted and the call reports
            // false without writing the order.
            if (string.IsNullOrEmpty(order.Client.EcRemarks.Trim()))
                return false;
            else
            {
                try
                {

                    WebClient webClient = new WebClient();
                    webClient.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    webClient.Encoding = Encoding.UTF8;

                    // Whichever of the two scale readings is heavier counts as the first weighing;
                    // its time is sent as vtime, so swapping the comparison changes the reported
                    // time.
                    var firstWeightDate = (order.Lines[0].S1_Weight >= order.Lines[0].S2_Weight ? order.Lines[0].S1_Datetime : order.Lines[0].S2_Datetime).ToString("yyyy-MM-dd HH:mm:ss");
                    var secondWeightDate = (order.Lines[0].S1_Weight >= order.Lines[0].S2_Weight ? order.Lines[0].S2_Datetime : order.Lines[0].S1_Datetime).ToString("yyyy-MM-dd HH:mm:ss");

                    // Unit 2 is divided by 1000 to give tonnes, since the request always says
                    // unit=t. Only the first line's unit is checked, for example 24500 in unit 2
                    // is sent as 24.50.
                    var tonnage = (order.Lines.TotalNet() / (order.Lines[0].Unit.ID == 2 ? 1000 : 1)).ToString("##0.00");
                    // A deleted weighing is sent as zero tonnage so the remote side can cancel the
                    // load it already holds.
                    if (order.IsDeleted)
                        tonnage = "0";

                    string requestData = "do=load" +
                                "&mid=" + order.Client.EcRemarks.Trim() +
                                "&vtime=" + firstWeightDate +
                                "&tonnage=" + tonnage +
                                "&unit=t" +
                                String.Format("&bill_no={0}", order.DepRunningNo) +
                                "&license_plate=" + Uri.EscapeDataString(order.VehicleRegNo) +
                                "&mixture=" + Uri.EscapeDataString(order.Lines[0].ProductName) +
                                String.Format("&mixtureCode={0}", order.Lines[0].ProductRefNo);

                    String response = webClient.UploadString(m_WSAddress, requestData);
                    // Any reply without OK counts as a failure, and the reply text becomes the
                    // logged error message.
                    if (!response.Contains("OK"))
                        throw new Exception(response);

                    // Lines are stamped with the export time only after the service accepted the
                    // post, so a failed post leaves the order unmarked.
                    foreach (OrderLine ol in order.Lines)
                        ol.ExportedID = DateTime.Now;
                    order.Write();
                    return true;
                }
                catch (Exception exp)
                {
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Interface BPO", "Error exporting weighing", exp.Message, BOLibrary.CurrentDepartment, null, string.Empty);
                    return false;
                }
            }
        }

        public override bool WeighingDeleted(Order order)
        {
            // Deletion goes through the same post; the deleted flag makes it send zero tonnage.
            return EndWeighing(order);
        }
    }
}
