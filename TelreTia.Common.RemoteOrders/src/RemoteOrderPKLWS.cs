/*
 * Connects weighing orders to a weighing note web service. CheckRemoteOrder asks the service
 * whether an order number exists, copies the note into the field set held by the base class, and
 * stores it as a new external order row. ProcessInput later finds such a row by order number,
 * loads it back into the fields and marks it as being processed. The Process* overrides then use
 * those field values to find or create the vehicle, supplier and product and link them to the
 * current order. EndWeighing sends the weights back to the service and moves the external order
 * through its export states.
 */
#undef _DEBUG_

using System;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Common.AxaptaWSClient;
using System.Collections;
using System.Diagnostics;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AxaptaWSClient.PKLWebService;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// This object reads orders from the weighing note web service
    /// and returns the weights of the order to the web service
    /// </summary>
    public class RemoteOrderPKLWS : RemoteOrder
    {
        #region Class attributes

        /// <summary>
        /// Created again and initialized with m_WSAddress at the start of CheckRemoteOrder and
        /// EndWeighing; the two Set*WeightOnOrder helpers depend on EndWeighing having done this
        /// first.
        /// </summary>
        private PKLWSLibrary m_PKLWSClient =  null;
        /// <summary>
        /// Comes from the department's "WSUrl" database setting, with "www" as the default when the
        /// setting is absent.
        /// </summary>
        private string m_WSAddress =  string.Empty;
        private Queue m_PKLWSOutput;

        /// <summary>
        /// Failures in the web service calls are written to the database log only when this is
        /// Database or FileAndEventLog. The constructor replaces the default with the department
        /// setting.
        /// </summary>
        private LogType m_LogType = LogType.FileAndEventLog;

        #endregion
      
        #region Class Constructor

        /// <summary>
        /// The unit, weight format and web service settings are fixed here, once per instance,
        /// before any order is checked or processed.
        /// </summary>
        public RemoteOrderPKLWS(Department department, bool importLocally)
            : base(department, importLocally)
        {
            // let's try to find some stuff
            // the Gross unit is fishy to say the least
            this.RemoteOrderUnit = new Unit();
            // The remote order unit is whatever unit has id 1 in the database.
            this.RemoteOrderUnit.Read(1);

            // Read as a .NET custom numeric format, this keeps two decimals and at least two
            // integer digits, so 5.5 becomes "05.50".
            this.WeightsFormat = "00.00";

            ReadWebServiceParameters(department);
            m_PKLWSOutput = new Queue();
        }

        private void ReadWebServiceParameters (Department department)
        {
            int departmentId = department.ID;
            // Both settings are read per department id, so departments can point at different
            // services.
            m_WSAddress = Engine.GetDBSettings(departmentId, "WSUrl", "www");
            // A setting that is not numeric makes Convert.ToInt32 throw a FormatException in the
            // constructor. Any number is cast to LogType without a range check.
            m_LogType = (LogType)(Convert.ToInt32(Engine.GetDBSettings(departmentId, "LogType", "1")));
        }
        #endregion

        #region Class Methods

        /// <summary>
        /// Does not apply to this remote order type
        /// </summary>
        public override void  ReadRemoteOrders()
        {
 	        // Orders come in one at a time through CheckRemoteOrder, so there is nothing to read
 	        // in bulk.
 	        return;
        }

        
        /// <summary>
        /// Define the fields we need to read from the remote order and push back
        /// </summary>
        protected override void BuildFields()
        {
            // Each field has a fixed width and pad side. The supplier reference is the only one
            // padded on the left; every other field is padded on the right.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.SupplierRefNo, 15, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.SupplierName, 45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.SupplierAddress1, 45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.SupplierAddress2, 45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.SupplierPostNo, 20, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.SupplierPostOffice, 45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.SupplierPhone, 20, PadDirection.PadRight));

            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 30, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.GroupOrderComments, 30, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TransporterValue, 10, PadDirection.PadRight));


            // Order comments get the widest field, 255 characters, because they carry free text
            // from the weighing note.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderComments, 255, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 10, PadDirection.PadRight));
        }


        /// <summary>
        /// Find the order and register it as being processed in the system
        /// </summary>
        /// <param name="remoteOrderGroupNumber"></param>
        /// <param name="remoteOrderNumber"></param>
        /// <param name="remoteOrderLineNumber"></param>
        /// <returns></returns>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            GenericCollection externalOrders = new GenericCollection("ExternalOrders");
            // Only the order number selects the row; the group and line numbers passed in are
            // ignored. The 'N' status and '1' info match the values WriteToDatabase writes, and
            // rows that are deleted or have Processed of 2 or more are skipped.
            externalOrders.Criteria = "Processed < 2 AND RecordDeleted = 0 " 
                                    + "AND OrderNo = '" + SqlQuote(remoteOrderNumber) + "' " 
                                    + "AND RecordStatus = 'N' "
                                    + "AND RecordInfo = '1'";

            externalOrders.ReadCollection();

            ExternalOrder externalOrder = null;

            // the dirty way to check whether we have an order or not.
            if (externalOrders.Count > 0)
                externalOrder = externalOrders[0] as ExternalOrder;
            else
                return null;

            // set the parameters in the Remote Order
            this[RemoteOrderFields.RecordStatus].FieldValue = externalOrder.RecordStatus;
            // Copying every column back into the field set is what lets the later Process* methods
            // and ProcessOtherInputFields work from this row.
            this[RemoteOrderFields.RecordInfo].FieldValue = externalOrder.RecordInfo;
            this[RemoteOrderFields.SupplierRefNo].FieldValue = externalOrder.SupplierRefNo.ToString();
            this[RemoteOrderFields.SupplierName].FieldValue = externalOrder.SupplierName;
            this[RemoteOrderFields.SupplierAddress1].FieldValue = externalOrder.SupplierAddress1;
            this[RemoteOrderFields.SupplierAddress2].FieldValue = externalOrder.SupplierAddress2;
            this[RemoteOrderFields.SupplierPostNo].FieldValue =  externalOrder.SupplierPostNo;
            this[RemoteOrderFields.SupplierPostOffice].FieldValue = externalOrder.SupplierPostOffice;
            this[RemoteOrderFields.SupplierPhone].FieldValue = externalOrder.SupplierPhone;
            this[RemoteOrderFields.ProductName].FieldValue = externalOrder.ProductName;
            this[RemoteOrderFields.GroupOrderComments].FieldValue = externalOrder.GroupOrderComments;
            this[RemoteOrderFields.TransporterValue].FieldValue = externalOrder.Transport;
            this[RemoteOrderFields.OrderComments].FieldValue = externalOrder.OrderComments;
            this[RemoteOrderFields.VehicleRegNo].FieldValue = externalOrder.VehicleRegNo;
            this[RemoteOrderFields.OrderNo].FieldValue = externalOrder.OrderNo;
            this[RemoteOrderFields.LineNo].FieldValue = externalOrder.LineNo;


            // we mark the orders if we see it
            externalOrder.Processed = ProcessStates.BeingProcessed;
            // The new state is saved before listeners are notified, so anything reacting to the
            // event sees the row already marked.
            externalOrder.Write();


            OnNewRemoteOrders();
            return externalOrder;
        }


        /// <summary>
        /// Do nothing
        /// </summary>
        protected override void ProcessOutput()
        {
         }

        /// <summary>
        /// Do nothing
        /// </summary>
        protected override void ProcessClient()
        {
        }

        /// <summary>
        /// Do nothing
        /// </summary>
        protected override void ProcessClientProject()
        {
        }

        protected override void ProcessSupplierProject()
        {
        }

        /// <summary>
        /// A missing registration number stops processing with an exception that names the order.
        /// Otherwise a vehicle is matched with spaces and hyphens removed on both sides, so "AB-12
        /// 3" on the order matches "AB 123" in the database, because both become "AB123".
        /// </summary>
        protected override void ProcessVehicle()
        {
            // vehicle handling
            // ----------------
            if (string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed))
                throw new  Exception("Vehicle is missing from order " + this[RemoteOrderFields.OrderNo].FieldValueTrimmed);

            GenericCollection vehicles = new GenericCollection("Vehicles");
            vehicles.Criteria = "RecordDeleted = 0 AND replace(replace(regno, ' ', ''), '-', '') = '"
                              + SqlQuote(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed.Replace(" ", "").Replace("-", "")) + "'";

            vehicles.ReadCollection();

            Vehicle vehicle = null;
            // we are considering that these are well synchronized:
            if (vehicles.Count > 0)
                vehicle = (Vehicle)vehicles[0];
            else
            {
                // An unknown vehicle is created under the current company, using the next Vehicles
                // reference number and vehicle group id 1.
                vehicle = new Vehicle();

                // The numbering of refnos is fishy only because these orders are expected to be
                // sourced from another system.
                vehicle.RefNo = (int)Engine.GetNextRefNo("Vehicles", BOLibrary.CurrentCompany.ID);
                vehicle.RegNo = string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed) ? "???" : this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;
                vehicle.Company = BOLibrary.CurrentCompany;

                VehicleGroup vg = new VehicleGroup();
                vg.Read(1);
                vehicle.VehicleGroup = vg;
            }
            // The vehicle is written whether it was found or newly created.
            vehicle.Write();

            // link it to the order
            if (this.Order != null)
                this.Order.Vehicle = vehicle;
        }

        /// <summary>
        /// Finds the supplier among the clients by reference number, or creates one, then updates
        /// its address details from the order before writing it and linking it as the order's
        /// supplier.
        /// </summary>
        protected override void ProcessSupplier()
        {
            // A reference that NumericValue reads as 0, such as "0", skips supplier handling
            // completely and leaves the order without a supplier.
            string supplierRefNo = this[RemoteOrderFields.SupplierRefNo].FieldValueTrimmed;
            // this supplier will not be read or written
            if (ROLibrary.NumericValue(supplierRefNo) == 0)
                return;



            GenericCollection clients = new GenericCollection("Clients");
            clients.Criteria = "RecordDeleted = 0 AND RefNo = '" + SqlQuote(supplierRefNo) + "'";
            clients.ReadCollection();
            Client client = null;

            int postNo;

            // If several clients share the reference number, the first one returned is used.
            if (clients.Count > 0)
                client = (Client)clients[0];
            else
            {
                client = new Client();
                // the casting here is to avoid a mixture between longs and ints
                client.RefNo = Convert.ToInt32(this[RemoteOrderFields.SupplierRefNo].FieldValueTrimmed);
                client.Name = this[RemoteOrderFields.SupplierName].FieldValueTrimmed;
                client.Payment = false;

                // supplier
                client.ClientType = ClientType.Anonym;
                client.Company = BOLibrary.CurrentCompany;
                
                ClientGroup cg = new ClientGroup();
                cg.Read(1);
                client.ClientGroup = cg;
            
            }
            // Address lines are replaced only when the order supplies a value, so a blank line on
            // the order keeps the client's stored address.
            if (!string.IsNullOrEmpty(this[RemoteOrderFields.SupplierAddress1].FieldValueTrimmed))
                client.Address1 = this[RemoteOrderFields.SupplierAddress1].FieldValueTrimmed;
 
       
            if (!string.IsNullOrEmpty(this[RemoteOrderFields.SupplierAddress2].FieldValueTrimmed))
                client.Address2 = this[RemoteOrderFields.SupplierAddress2].FieldValueTrimmed;

            // Link post given by the remote order           
            postNo = ROLibrary.NumericValue(this[RemoteOrderFields.SupplierPostNo].FieldValueTrimmed);
            // The post code is looked up only for a nonzero number, and only the first match is
            // used. When nothing matches, the client keeps its current post code.
            if (postNo != 0)
            {
                GenericCollection postCodes = new GenericCollection("PostCodes");
                postCodes.Criteria += "PostCode = " + postNo.ToString();
                postCodes.TopCount = 1;
                postCodes.ReadCollection();
                
                if (postCodes.Count > 0)
                    client.PostCode = postCodes[0] as PostCode;
            }

            // Unlike the address lines, the post office is always overwritten, even with an empty
            // value.
            client.PostOffice = this[RemoteOrderFields.SupplierPostOffice].FieldValueTrimmed;

            client.Write();
            
            // link it to the order
            if (this.Order != null)
                this.Order.Supplier = client;
        }

        /// <summary>
        /// Matches the product by exact trimmed name, or creates it, and sets it on the first order
        /// line.
        /// </summary>
        protected override void ProcessProduct()
        {
            GenericCollection products = new GenericCollection("Products");
            products.Criteria = "RecordDeleted = 0 AND Name = '" + SqlQuote(this[RemoteOrderFields.ProductName].FieldValueTrimmed) + "'";
            products.ReadCollection();

            // This expects an Order with at least one line, because Lines[0] is read before any
            // null check.
            OrderLine orderLine = this.Order.Lines[0];

            Product product = null;
            if (products.Count > 0)
            {
                product = (Product)products[0];
                product.Name = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
            }
            else
            {
                product = new Product();
                // A new product gets Direction 3, and product group, product type and unit id 1,
                // all under the current company.
                product.Direction = 3;
                product.RefNo = product.RefNo;
                product.Name = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
                product.Company = BOLibrary.CurrentCompany;

                ProductGroup pg = new ProductGroup();
                pg.Read(1);
                product.ProductGroup = pg;

                ProductType pt = new ProductType();
                pt.Read(1);
                product.ProductType = pt;

                Unit u = new Unit();
                u.Read(1);
                product.Unit = u;
            }
            // As with vehicles, the product is written whether it was found or created.
            product.Write();

            // link it to the order
            if (orderLine != null)
                orderLine.Product = product;
        }

        /// <summary>
        /// Taken together with CheckRemoteOrder, the note's contract number ends up in Notes, its
        /// sample mark in Notes2 and its comment in OrderTxt.
        /// </summary>
        protected override void ProcessOtherInputFields(Order order)
        {
            order.Notes = this[RemoteOrderFields.GroupOrderComments].FieldValueTrimmed;
            order.Notes2 = this[RemoteOrderFields.TransporterValue].FieldValueTrimmed;
            order.OrderTxt = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
        }


        public override void Dispose()
        {
        }

        /// <summary>
        /// Gets the order and the defined parameters and writes it back to the web service
        /// </summary>
        public override bool EndWeighing(Order order)
        {
            // Returns true on success and false after any exception. In both the false case and
            // the logging case, failures are reported through OnLogRequest.
            bool retVal;
            try
            {
                // An external order that was never stored has nothing to report, so the method
                // returns true without contacting the service.
                if (order.ExternalOrder.IsNew)
                {
                    return true;
                }
    
                m_PKLWSClient = new PKLWSLibrary();
                m_PKLWSClient.Initialize(m_WSAddress);
                // A first weighing whose second weight is still 0 sends only the first weight.
                // Every other case, including a first weighing whose second weight is already set,
                // takes the full export path.
                if (order.Status == OrderStatuses.FirstWeighing && order.Lines[0].S2_Weight == 0)
                {
                    SetTareWeightOnOrder(order);
                }
                else
                {
                    // BeingExported is saved before the weights are sent. If sending fails, the
                    // catch below leaves the row in this state and does not reset it.
                    order.ExternalOrder.Processed = ProcessStates.BeingExported;
                    order.ExternalOrder.Write();

                    SetGrossWeightOnOrder(order);

                    // get the comment back
                    try
                    {
                        // Fetches the note again to pull back any comment the service now holds. A
                        // failure here does not stop the order from being marked Exported.
                        WeighingNoteInfo wni = m_PKLWSClient.GetWeighingNoteInfo(order.ExternalOrder.OrderNo); 
                        // Only a non-empty comment replaces OrderTxt and causes the order to be
                        // written again.
                        if (!string.IsNullOrEmpty(wni.Comment))
                        {
                            order.OrderTxt = wni.Comment;
                            order.Write();
                        }
                    }
                    catch
                    {
                        // silently discarded.
                    }


                    // mark it processed
                    order.ExternalOrder.Processed = ProcessStates.Exported;
                    order.ExternalOrder.Write();
                }
                
                retVal = true;
            }

            catch (Exception e)
            {
                // Exceptions from the helpers, which they re-throw after logging, end up here too.
                // Listeners are notified and the caller gets false.
                OnLogRequest(e);
                OnNewRemoteOrders();
                retVal = false;
            }

            return retVal;
        }

        private void SetTareWeightOnOrder (Order order)
        {
            try
            {
                // The first-weighing weight S1_Weight is sent through the service's SetGrossWeight
                // call.
                m_PKLWSClient.SetGrossWeight(order.ExternalOrder.OrderNo,  order.Lines[0].S1_Weight);
            }
            catch (Exception ex)
            {
                // Logging depends on m_LogType. The exception is then re-thrown so that
                // EndWeighing reports failure.
                if (m_LogType == LogType.Database || m_LogType == LogType.FileAndEventLog)
                    ManagerLibrary.LogEventIntoDatabase (EventLogEntryType.Error,
                                                             "PKLWS",
                                                             "<Web service answer :  PKLWS error> " + ex.ToString());
            
                throw ex;
            }
        }

        private void SetGrossWeightOnOrder (Order order)
        {
            try
            {
                // Tare is sent before gross. If the tare call throws, the gross weight is never
                // sent.
                m_PKLWSClient.SetTareWeight (order.ExternalOrder.OrderNo, order.Lines[0].Tara);
                m_PKLWSClient.SetGrossWeight (order.ExternalOrder.OrderNo, order.Lines[0].Brut);
            }
            catch (Exception ex)
            {
                if (m_LogType == LogType.Database || m_LogType == LogType.FileAndEventLog)
                    ManagerLibrary.LogEventIntoDatabase (EventLogEntryType.Error,
                                                            "PKLWS",
                                                            "<Web service answer :  PKLWS error> " + ex.ToString());

                throw ex;
            }

        }
        /// <summary>
        /// Returns false, with an audit log entry that m_LogType does not control, when the service
        /// has no tag for the order number. Otherwise it fills the field set from the note and
        /// stores it, then returns true.
        /// </summary>
        public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            m_PKLWSClient = new PKLWSLibrary();
            // Creating and initializing the client happens outside the try, so failures here reach
            // the caller without the wrapping below.
            m_PKLWSClient.Initialize(m_WSAddress);

            try
            { 
                if (!m_PKLWSClient.ExistsTag(remoteOrderNumber))
                {
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit,
                                                          "PKLWS",
                                                          "<Web service output :  Tag not exists> " + remoteOrderNumber);
                    return false;
                }

                WeighingNoteInfo wni = null;
 
                wni = m_PKLWSClient.GetWeighingNoteInfo(remoteOrderNumber);

                
                // Some note values go into fields with different names: ContractNo becomes
                // GroupOrderComments, SampleMark becomes TransporterValue and CornReceptionNo
                // becomes LineNo. A null comment is stored as empty text.
                this[RemoteOrderFields.SupplierRefNo].FieldValue = wni.SupplierID.ToString();
                this[RemoteOrderFields.SupplierName].FieldValue = wni.SupplierName;
                this[RemoteOrderFields.SupplierAddress1].FieldValue = wni.SupplierAddress;
                this[RemoteOrderFields.SupplierAddress2].FieldValue = wni.SupplierAddress2;
                this[RemoteOrderFields.SupplierPostNo].FieldValue = wni.SupplierZipCode;
                this[RemoteOrderFields.SupplierPostOffice].FieldValue = wni.SupplierCity;
                this[RemoteOrderFields.SupplierPhone].FieldValue = wni.SupplierPhone;
                this[RemoteOrderFields.ProductName].FieldValue = wni.ProductType;
                this[RemoteOrderFields.GroupOrderComments].FieldValue = wni.ContractNo;
                this[RemoteOrderFields.TransporterValue].FieldValue = wni.SampleMark;
                this[RemoteOrderFields.OrderComments].FieldValue =  wni.Comment == null ? string.Empty : wni.Comment;
                this[RemoteOrderFields.VehicleRegNo].FieldValue = wni.TruckNo;
                this[RemoteOrderFields.OrderNo].FieldValue = remoteOrderNumber;
                this[RemoteOrderFields.LineNo].FieldValue = wni.CornReceptionNo.ToString();

                // Nothing here looks for an existing row with the same order number, so each
                // successful check adds another row.
                WriteToDatabase();

                return true;
            }
            catch (Exception ex)
            {
                if (m_LogType == LogType.Database || m_LogType == LogType.FileAndEventLog)
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error,
                                                            "PKLWS",
                                                            "<Web service answer :  PKLWS error> " + ex.ToString());

                // The exception is wrapped with its original message, and the original is kept as
                // the inner exception.
                throw new Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// Stores the current field values as a new external order row in the shape that
        /// ProcessInput searches for.
        /// </summary>
        private void WriteToDatabase ()
        {
            ExternalOrder eo = new ExternalOrder();

            eo.RecordStatus = "N";
            eo.RecordInfo   = "1";

            // An empty or non-numeric supplier reference throws here. When called from
            // CheckRemoteOrder, that exception is logged and wrapped.
            eo.SupplierRefNo = Convert.ToInt32(this[RemoteOrderFields.SupplierRefNo].FieldValueTrimmed);
            eo.SupplierName = this[RemoteOrderFields.SupplierName].FieldValueTrimmed;
            eo.SupplierAddress1 = this[RemoteOrderFields.SupplierAddress1].FieldValueTrimmed;
            eo.SupplierAddress2 = this[RemoteOrderFields.SupplierAddress2].FieldValueTrimmed;
            eo.SupplierPostNo = this[RemoteOrderFields.SupplierPostNo].FieldValueTrimmed;
            eo.SupplierPostOffice = this[RemoteOrderFields.SupplierPostOffice].FieldValueTrimmed;
            eo.SupplierPhone = this[RemoteOrderFields.SupplierPhone].FieldValueTrimmed;
            eo.ProductName = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
            eo.GroupOrderComments = this[RemoteOrderFields.GroupOrderComments].FieldValueTrimmed;
            eo.Transport = this[RemoteOrderFields.TransporterValue].FieldValueTrimmed;
            eo.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
            eo.VehicleRegNo = this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;
            // The order number is stored both as the order number and as the group order number.
            eo.OrderNo = eo.GroupOrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
            eo.LineNo = this[RemoteOrderFields.LineNo].FieldValueTrimmed;
            eo.Write();
        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL literal
        /// </summary>
        private static string SqlQuote (string value)
        {
            // Doubling single quotes keeps a value inside its SQL literal, so O'Brien becomes
            // O''Brien. A null value becomes empty text.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        #endregion

    }
}
