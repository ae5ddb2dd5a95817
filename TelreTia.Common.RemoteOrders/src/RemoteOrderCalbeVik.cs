/*
 * Sends weighing results for a department to a REST web service, and looks up incoming order
 * numbers in the ExternalOrders table. The constructor loads the service address, login and export
 * mode from per-department database settings. Before any export or delete, the code calls
 * Authenticate, which stores a bearer token in a shared field. The POST, PUT and DELETE requests
 * then send that token, so the login must come first. EndWeighing uses the first order line's
 * export timestamp to choose between creating and updating a registration, then stamps and saves
 * the order. Failures are logged to the database and returned as false, not thrown.
 */
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.RemoteOrders.CalbeVik;
using System;
using System.Diagnostics;
using System.Linq;
using System.Timers;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderCalbeVik : RemoteOrder
    {
        /// <summary>
        /// Filled once by ReadWebServiceParameters from department settings and used to build every
        /// request URL and the login body.
        /// </summary>
        private string m_WSAddress, m_WSUserName, m_WSPassword;
        private Timer m_NewFileTimer = new Timer(300000);

        /// <summary>
        /// When true, EndWeighing exports only if ExportOnlySelected is set, and WeighingDeleted
        /// skips the remote delete entirely.
        /// </summary>
        private bool m_DontExportDirectly = false;
        private Department m_Department = null;

        /// <summary>
        /// Holds the bearer token from the latest login, or null after a failed one; Authenticate
        /// replaces it before every export or delete.
        /// </summary>
        private string m_Token = null;

        public RemoteOrderCalbeVik(Department department, bool importLocally) : base(department, importLocally)
        {
            ReadWebServiceParameters(department);
        }

        private void ReadWebServiceParameters(Department department)
        {
            int depID = department.ID;

            m_Department = department;
            m_WSAddress = Engine.GetDBSettings(depID, "WSUrl", "https://erpv2test-appserver.example");
            m_WSUserName = Engine.GetDBSettings(depID, "WSLogin", "telretia");
            m_WSPassword = Engine.GetDBSettings(depID, "WSPassword", "YOUR_PASSWORD");
            // Convert.ToBoolean accepts "true" or "false" in any letter case; any other stored
            // text throws FormatException out of the constructor.
            m_DontExportDirectly = Convert.ToBoolean(Engine.GetDBSettings(depID, "WSNoSaveDirectly", "false"));
        }

        protected override void BuildFields()
        {
        }

        public override void ReadRemoteOrders()
        {
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal, e.g. O'Brien
            // becomes O''Brien. A null stays null and concatenates as empty text, so the criterion
            // then compares against ''.
            return value == null ? null : value.Replace("'", "''");
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            //this function will search for the remoteOrderNumber in the ExternalOrders table
            //and only accept it if it has no company or belongs to the current company
            GenericCollection exOrders = new GenericCollection("ExternalOrders");

            // The line-number filter is added only when a line number is given, so an empty one
            // matches any line of the order. Rows must also be unprocessed or partly processed
            // (Processed below 2), not deleted, and have RecordInfo '1'.
            exOrders.Criteria = "GroupOrderNo = '" + EscapeSql(remoteOrderGroupNumber) + "' AND Processed < 2 AND RecordDeleted = 0 AND OrderNo = '" + EscapeSql(remoteOrderNumber) + "'" +
                (String.IsNullOrEmpty(remoteOrderLineNumber) ? String.Empty : " AND OrderLineNo = '" + EscapeSql(remoteOrderLineNumber) + "'") + " AND RecordInfo = '1'";
            //a little more complicated control if the order is for my company or not
            exOrders.Criteria = exOrders.Criteria + " AND (CompanyID IS NULL OR CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + ")";
            exOrders.ReadCollection();

            // Only the first matching row is used; null tells the caller that no open order was
            // found.
            if (exOrders.Count > 0)
                return exOrders[0] as ExternalOrder;
            else
                return null;
        }

        protected override void ProcessOutput()
        {
        }

        protected override void ProcessOtherInputFields(Order order)
        {
            order.Client = order.ExternalOrder.Client;
            // The product is set on the first line only, so the order must already have at least
            // one line.
            order.Lines[0].Product = order.ExternalOrder.Product;

            // The project is copied only when it is an existing record, so an unsaved placeholder
            // does not replace the order's own project.
            if (!(order.ExternalOrder.Project.IsNew))
                order.Project = order.ExternalOrder.Project;
            order.Notes = order.ExternalOrder.OrderComments;
        }

        private bool Authenticate()
        {
            try
            {
                var client = new RestSharp.RestClient($"{m_WSAddress}/services/telretia/api/v1/auth/login");
                var request = new RestSharp.RestRequest() { Method = RestSharp.Method.POST };
                // The login call sends the word Bearer with no token, because no token exists yet.
                request.AddHeader("Authorization", "Bearer");
                request.AddHeader("Content-Type", "application/json");
                var body = Newtonsoft.Json.JsonConvert.SerializeObject(new { username = m_WSUserName, password = m_WSPassword });

                request.AddJsonBody(body);
                var response = client.Execute<Token_Response>(request);

                // Success needs both a successful status and a non-null token. Otherwise the
                // response body is thrown as the message, caught below, logged, and false is
                // returned.
                if (response.IsSuccessful && response.Data.Token != null)
                {
                    m_Token = response.Data.Token;
                    return true;
                }
                else
                {
                    m_Token = null;
                    throw new Exception(response.Content);
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface CalbeVik", "Error at authentication", ex.ToString(), BOLibrary.CurrentDepartment, null, String.Empty);
            }
            return false;
        }

        public override bool EndWeighing(Order order)
        {
            try
            {
                // If neither condition holds, nothing is sent and true is returned, so the
                // weighing still counts as handled.
                if (ExportOnlySelected || !(m_DontExportDirectly))
                {
                    if (!Authenticate())
                        return false;

                    // DateTime.MinValue marks a line that was never exported, which sends a POST;
                    // any other stamp sends a PUT. A failed request throws before the stamp is
                    // set, so the next call retries the same kind of request.
                    if (order.Lines[0].ExportedID == DateTime.MinValue)
                        EndWeighingNew(order);
                    else
                        EndWeighingUpdate(order);
                    order.Lines[0].ExportedID = DateTime.Now;
                    // The order is saved only after the remote call returns; an exception from
                    // either request skips the stamp and the save.
                    order.Write();
                }
                return true;
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface CalbeVik", "Error at EndWeighing", ex.ToString(), BOLibrary.CurrentDepartment, null, String.Empty);
            }
            return false;
        }

        private void EndWeighingNew(Order order)
        {
            var client = new RestSharp.RestClient($"{m_WSAddress}/services/telretia/api/v1/registrations");
            var request = new RestSharp.RestRequest() { Method = RestSharp.Method.POST };
            request.AddHeader("Authorization", "Bearer " + m_Token);

            // WeightNet is the net weight when the product unit's category is 0 and M3stk
            // otherwise. Direction true is sent as 0 and false as 1. ProductNo is formatted with
            // no decimal places.
            var registration = new TelreTiaRegistration()
            {
                RegistrationNo = order.DepRunningNo,
                DateFirst = order.S1_Datetime,
                DateSecond = order.S2_Datetime,
                WeightFirst = order.Lines[0].S1_Weight,
                WeightSecond = order.Lines[0].S2_Weight,
                WeightNet = order.Lines[0].Product.Unit.Category == 0 ? order.Lines[0].Net : order.Lines[0].M3stk,
                Tara = order.Lines[0].Tara,
                Direction = order.Direction ? 0 : 1,
                VehicleLicenseNo = order.VehicleRegNo,
                ProductNo = order.Lines[0].Product.RefNo.ToString("0"),
                CustomerNo = order.ClientRefNo.ToString(),
                AgreementNo = order.ExternalOrder.OrderNo,
                ProjectNo = order.Project.IsNew ? string.Empty : order.ProjectRefNo.ToString(),
                Comment = order.Notes,
                DetailAmount = 1,
                Unit = order.Lines[0].Unit.Symbol,
                LineNo = GetLineNo(order.ExternalOrder.LineNo)
            };

            request.AddJsonBody(new RestSharp.Serialization.Json.JsonSerializer().Serialize(registration));

            var response = client.Execute(request);
            // A response counts as failed when its status is unsuccessful or its body contains
            // "error" in any letter case, even with a success status.
            if (!response.IsSuccessful || response.Content.ToLower().Contains("error"))
                throw new Exception(response.Content);
        }

        private void EndWeighingUpdate(Order order)
        {
            var client = new RestSharp.RestClient($"{m_WSAddress}/services/telretia/api/v1/registrations");
            var request = new RestSharp.RestRequest() { Method = RestSharp.Method.PUT };
            request.AddHeader("Authorization", "Bearer " + m_Token);

            // Carries the same fields as a new registration except AgreementNo and ProjectNo, so
            // those keep the values sent at creation.
            var registration = new TelreTiaRegistrationPatch()
            {
                RegistrationNo = order.DepRunningNo,
                DateFirst = order.S1_Datetime,
                DateSecond = order.S2_Datetime,
                WeightFirst = order.Lines[0].S1_Weight,
                WeightSecond = order.Lines[0].S2_Weight,
                WeightNet = order.Lines[0].Product.Unit.Category == 0 ? order.Lines[0].Net : order.Lines[0].M3stk,
                Tara = order.Lines[0].Tara,
                Direction = order.Direction ? 0 : 1,
                VehicleLicenseNo = order.VehicleRegNo,
                ProductNo = order.Lines[0].Product.RefNo.ToString("0"),
                CustomerNo = order.ClientRefNo.ToString(),
                Comment = order.Notes,
                DetailAmount = 1,
                Unit = order.Lines[0].Unit.Symbol,
                LineNo = GetLineNo(order.ExternalOrder.LineNo)
            };

            request.AddJsonBody(new RestSharp.Serialization.Json.JsonSerializer().Serialize(registration));

            var response = client.Execute(request);
            if (!response.IsSuccessful || response.Content.ToLower().Contains("error"))
                throw new Exception(response.Content);
        }

        private int GetLineNo(string lineNo)
        {
            // Returns 0 when the text is null, empty or has no digits.
            int result = 0;
            if (!string.IsNullOrEmpty(lineNo))
            {
                // Keeps only the digits in order, e.g. "L-0012" gives "0012", which converts to
                // 12, and "1a2" gives 12.
                string lineNoDigits = new string(lineNo.Where(char.IsDigit).ToArray());
                // A digit run beyond the int range makes Convert.ToInt32 throw OverflowException,
                // which EndWeighing catches and logs, returning false.
                if (!string.IsNullOrEmpty(lineNoDigits))
                    result = Convert.ToInt32(lineNoDigits);
            }

            return result;
        }

        public override bool WeighingDeleted(Order order)
        {
            try
            {
                // Only m_DontExportDirectly is checked here; ExportOnlySelected has no effect on
                // deletes.
                if (!m_DontExportDirectly)
                {
                    if (!Authenticate())
                        return false;

                    // The registration is addressed by DepRunningNo, the same value sent as
                    // RegistrationNo when it was created or updated.
                    var client = new RestSharp.RestClient($"{m_WSAddress}/services/telretia/api/v1/registrations/{order.DepRunningNo}");
                    var request = new RestSharp.RestRequest() { Method = RestSharp.Method.DELETE };
                    request.AddHeader("Authorization", "Bearer " + m_Token);

                    var response = client.Execute(request);
                    if (!response.IsSuccessful || response.Content.ToLower().Contains("error"))
                        throw new Exception(response.Content);
                }
                return true;
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface CalbeVik", "Error at WeighingDeleted", ex.ToString(), BOLibrary.CurrentDepartment, null, String.Empty);
            }
            return false;
        }

        public override void Dispose()
        {
        }
    }
}
