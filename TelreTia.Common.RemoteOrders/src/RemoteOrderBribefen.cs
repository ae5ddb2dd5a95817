/*
 * Links a department's remote orders to a web service reached through BribefenLWSLibrary.
 * CheckRemoteOrder stores an order number as a new active ExternalOrder row. ProcessInput later
 * finds that row, asks the service whether the weighing may still be changed, and marks the row
 * processed and exported. EndWeighing reports a finished weighing to the service and stamps the
 * order. The service address and login come from per-department database settings read once in the
 * constructor. Each service call creates a fresh client and initializes it with the stored
 * address, replacing m_BribefenLWSClient.
 */
using System;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Common.DBEngine;
using System.Timers;
using System.Threading;
using TelreTia.Common.AxaptaWSClient;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderBribefen : RemoteOrder
    {
        BribefenLWSLibrary m_BribefenLWSClient;
        /// <summary>
        /// The interval is 300000 milliseconds, which is five minutes.
        /// </summary>
        private System.Timers.Timer m_NewFileTimer = new System.Timers.Timer(300000);

        string m_WSAddress;
        string m_WSUserName;
        string m_WSPassword;
        /// <summary>
        /// When true, EndWeighing reports success without calling the web service or stamping the
        /// order.
        /// </summary>
        bool m_DontExportDirectly = false;
        Department m_Department;

        public RemoteOrderBribefen(Department department, bool importLocally)
            : base(department, importLocally)
        {
            // The settings are read before m_Department is assigned, so ReadWebServiceParameters
            // works from its argument rather than the field.
            ReadWebServiceParameters(department);
            m_Department = department;
        }

        private void ReadWebServiceParameters(Department department)
        {
            int departmentID = department.ID;

            m_WSAddress = Engine.GetDBSettings(departmentID, "WSUrl", "www");
            m_WSUserName = Engine.GetDBSettings(departmentID, "WSLogin", "telretia");
            m_WSPassword = Engine.GetDBSettings(departmentID, "WSPassword", "WS_PASSWORD_PLACEHOLDER");
            // Convert.ToBoolean accepts only "true" or "false" text in any case, so any other
            // stored value throws here, during construction.
            m_DontExportDirectly = Convert.ToBoolean(Engine.GetDBSettings(departmentID, "WSNoSaveDirectly", "false"));
        }

        /// <summary>
        /// Defines the field layout as a queue of fixed widths, all padded left; ProcessInput
        /// clears the queue and rebuilds it for each order it finds.
        /// </summary>
        protected override void BuildFields()
        {
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 15, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectRefNo, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 20, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 30, PadDirection.PadLeft));
        }

        public override void ReadRemoteOrders()
        {
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber,
            string remoteOrderLineNumber)
        {
            GenericCollection colExternalOrders = new GenericCollection("ExternalOrders");
            // Single quotes in the order number are doubled so it stays inside the SQL literal,
            // and a null number is searched as an empty one. Only undeleted rows with status N and
            // info 1 match, which is how WriteToDatabase stores them.
            colExternalOrders.Criteria = "RecordDeleted = 0 AND OrderNo = '" + (remoteOrderNumber ?? string.Empty).Replace("'", "''") +
                                         "' AND RecordStatus = 'N' AND RecordInfo = '1'";
            colExternalOrders.ReadCollection();

            ExternalOrder remoteOrder = null;

            if (colExternalOrders.Count > 0)
            {
                bool canEdit = false;

                // A temporary Order wraps the first matching row so the service can be asked about
                // it; any exception here leaves canEdit false.
                try
                {
                    Order order = new Order();
                    order.Department = m_Department;
                    order.ExternalOrder = (colExternalOrders[0] as ExternalOrder);
                    canEdit = CanEditWeighing(order);
                }
                catch
                {
                }

                // A refusal or a failure reaches the caller as an exception, while a null return
                // means that no matching row exists.
                if (!canEdit)
                {
                    throw new Exception();
                }

                remoteOrder = colExternalOrders[0] as ExternalOrder;
            }
            else
                return null;

            Fields.Clear();
            BuildFields();
            remoteOrder.Processed = ProcessStates.ProcessedAndExported;

            remoteOrder.Write();
            OnNewRemoteOrders();

            return remoteOrder;
        }

        protected override void ProcessOutput()
        {

        }

        public override bool StartWeighing(Order order)
        {
            return true;
        }

        public override bool EndWeighing(Order order)
        {
            try
            {
                if (m_DontExportDirectly)
                {
                    return true;
                }

                m_BribefenLWSClient = new BribefenLWSLibrary();
                m_BribefenLWSClient.Initialize(m_WSAddress);
                // The service identifies the weighing by the order's ID. An empty or null reply
                // means success; any other text is an error message, which is thrown so the catch
                // logs it and returns false.
                string errMsg = m_BribefenLWSClient.EndWeighing(m_WSUserName, m_WSPassword, order.ID);

                if (string.IsNullOrEmpty(errMsg))
                {
                    // ExportedID becomes today's date as eight digits (year, month, day) parsed to
                    // an int, and the order is saved.
                    order.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                    order.Write();
                }
                else
                {
                    throw new Exception(errMsg);
                }

                OnNewRemoteOrders();

                return true;
            }
            catch (Exception exc)
            {
                OnLogRequest(exc);
                return false;
            }
        }

        public override bool CanEditWeighing(Order order)
        {
            try
            {                
                m_BribefenLWSClient = new BribefenLWSLibrary();
                m_BribefenLWSClient.Initialize(m_WSAddress);
                // The service is queried with the department's RefNo and the order's DepRunningNo,
                // not the order ID that EndWeighing sends. Any failure is logged and treated as
                // not editable.
                return m_BribefenLWSClient.CanChangeWeight(m_WSUserName, m_WSPassword, order.Department.RefNo, order.DepRunningNo);
            }
            catch (Exception exc)
            {
                OnLogRequest(exc);
                return false;
            }
        }

        public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // Every check succeeds; the number is only recorded as a pending ExternalOrder and is
            // not validated.
            WriteToDatabase(remoteOrderNumber);
            return true;
        }

        private void WriteToDatabase(string remoteOrderNumber)
        {
            ExternalOrder remoteOrder = new ExternalOrder();
            remoteOrder.RecordStatus = "N";             // Active
            remoteOrder.RecordInfo = "1";               // Curent instruction
            // The chained assignment gives GroupOrderNo and OrderNo the same remote order number.
            remoteOrder.GroupOrderNo = 
            remoteOrder.OrderNo = remoteOrderNumber;    // Document number
            remoteOrder.LineNo = "1";                   // Line number
            remoteOrder.Write();
        }

        public override void Dispose()
        {
        }
    }
}
