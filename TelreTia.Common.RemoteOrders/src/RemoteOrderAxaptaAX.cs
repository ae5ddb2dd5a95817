/*
 * Synchronises sales orders between the AX sales order and customer services, reached over
 * net.tcp, and the local order database. StartProcessPrimaryData pulls confirmed, uninvoiced AX
 * sales orders and stores each one as a local external order, creating or updating clients and
 * projects and matching existing products along the way. ProcessInput later finds such an external
 * order by order number and marks it started. After a weighing, EndWeighing links the weighing to
 * its AX sales id, which is kept in Order.Custom1, and then either creates a new AX sales order or
 * appends lines to an existing one inside a local database transaction. Every service call builds
 * a fresh WCF client and call context from settings read once in the constructor, and CloseClient
 * shuts each client down.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

using TelreTia.Common.AxaptaWSClient;
using TelreTia.Common.AxaptaWSClient.AlteNoServiceNetTcp;
using TelreTia.Common.AppManagement;
using System.Diagnostics;
using System.ServiceModel;

namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
	/// Remote-order provider whose ReadRemoteOrders, BuildFields, ProcessOutput and Dispose
	/// overrides do nothing; its work is done in StartProcessPrimaryData, ProcessInput and
	/// EndWeighing.
	/// </summary>
	public class RemoteOrderAxaptaAX : RemoteOrder
	{
        private string m_WSAddress;
        private string m_WSUserName;
        private string m_WSPassword;
        private string m_WSCompany;
        private Department m_Department;
        private string m_WSUserType;

        /// <summary>
        /// When true, EndWeighing skips the AX export unless ForceExport is set.
        /// </summary>
        private bool m_WSNoSaveDirectly = false;

        /// <summary>
        /// Unit read from the AppDBUnit setting; its ID decides whether net weight is divided by
        /// 1000 for AX quantities, and it stays null when that setting is empty.
        /// </summary>
        private Unit m_DBUnit = null;

        /// <summary>
        /// DNS identity expected from the service endpoint and the Windows domain used with the
        /// login; both are applied to every client built by the Get...ServiceClient methods.
        /// </summary>
        private string m_ServiceDNS = String.Empty;
        private string m_ServiceDomain = String.Empty;

        private string m_JSONData = string.Empty;

        public RemoteOrderAxaptaAX(Department department, bool importLocally) :
            base(department, importLocally)
        {
            // The configured URL has http: rewritten to net.tcp: because the clients use
            // NetTcpBinding; a URL already starting with net.tcp: is left unchanged.
            m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "http://ax-host.example:8101/DynamicsAx/Services/AlteNoService").Replace("http:", "net.tcp:");
            m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "axuser");
            m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "<password>");
            m_WSCompany = Engine.GetDBSettings(department.ID, "WSCompany", "4200");
            m_WSUserType = Engine.GetDBSettings(department.ID, "WSUserType", "NO");
            // Only the exact text True enables the flag, so true or TRUE leave it false.
            m_WSNoSaveDirectly = Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "False") == "True";

            m_ServiceDNS = Engine.GetDBSettings(department.ID, "InterfacePath", "axaos@RENTAZA.INT");
            m_ServiceDomain = Engine.GetDBSettings(department.ID, "InterfacePathEx", "RENTAZA.INT");

            m_Department = department;

            // AppDBUnit is read without a department; an empty value leaves m_DBUnit null, while a
            // non-empty value must parse as an int, or int.Parse throws and construction fails.
            AppSetting tempSetting = DBAccess.GetAppSetting("AppDBUnit", 0, null, null, null);
            if (tempSetting.Value.Length > 0)
            {
                m_DBUnit = new Unit();
                m_DBUnit.Read(int.Parse(tempSetting.Value));
            }

            this.UseInternalOrders = true;

            this.ProcessPrimaryData = true;
        }

        public override void ReadRemoteOrders()
        {

        }

        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Accepts any order reference without contacting AX.
        /// </summary>
        public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return true;
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            GenericCollection externalOrders = new GenericCollection("ExternalOrders");

            // Dashes are removed from the stored orderNo before comparing, so a stored 12-34
            // matches a requested 1234; the requested number is compared as given, with its quotes
            // doubled by EscapeSql. Only undeleted rows below Processed 2 with status N and
            // RecordInfo 1 qualify, which are the values ProcessOrder writes.
            externalOrders.Criteria = "Processed < 2 AND RecordDeleted = 0 AND REPLACE(orderNo,'-','') = '" + EscapeSql(remoteOrderNumber) + "' AND RecordStatus = 'N' AND RecordInfo = '1'";
            externalOrders.ReadCollection();

            ExternalOrder externalOrder = null;
            // When several rows match, the first one returned is used; when none match, null is
            // returned.
            if (externalOrders.Count > 0)
                externalOrder = externalOrders[0] as ExternalOrder;
            else
                return null;

            // The Started state is written to the database before the order is returned.
            externalOrder.Processed = ProcessStates.Started;
            externalOrder.Write();

            return externalOrder;
        }

        protected override void ProcessOutput()
        {
        }

        public override void Dispose()
        {
        }

        public override void StartProcessPrimaryData()
        {
            // Declared outside the try so the finally block can close it even when find or
            // ProcessOrder throws.
            SalesOrderServiceClient client = null;
            try
            {
                client = GetSalesOrderServiceClient();
                CallContext context = GetCallContext();

                // example = SalesOriginId = 'TelreTia' AND DocumentStatus = 'Confirmation' AND SalesStatus <> 'Invoiced' 
                List<CriteriaElement> critList = new List<CriteriaElement>();

                // The three elements express the condition in the example above and are sent
                // together as one QueryCriteria.
                CriteriaElement crElement1 = new CriteriaElement();
                crElement1.DataSourceName = "SalesTable";
                crElement1.FieldName = "SalesOriginId";
                crElement1.Value1 = "TelreTia";
                crElement1.Operator = Operator.Equal;
                critList.Add(crElement1);

                CriteriaElement crElement2 = new CriteriaElement();
                crElement2.DataSourceName = "SalesTable";
                crElement2.FieldName = "DocumentStatus";
                crElement2.Value1 = "Confirmation";
                crElement2.Operator = Operator.Equal;
                critList.Add(crElement2);

                CriteriaElement crElement3 = new CriteriaElement();
                crElement3.DataSourceName = "SalesTable";
                crElement3.FieldName = "SalesStatus";
                crElement3.Value1 = "Invoiced";
                crElement3.Operator = Operator.NotEqual;
                critList.Add(crElement3);

                QueryCriteria criteria = new QueryCriteria();
                criteria.CriteriaElement = critList.ToArray();

                // Returns confirmed, not yet invoiced orders whose origin is "TelreTia". Failures
                // are logged and rethrown; failures in one order are logged inside ProcessOrder
                // and do not stop the others.
                AxdSalesOrder importedOrders = client.find(context, criteria);
                // A null SalesTable is skipped, so the import ends with nothing processed.
                if (importedOrders.SalesTable != null)
                    foreach (AxdEntity_SalesTable order in importedOrders.SalesTable)
                        ProcessOrder(order);
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface AX", "Error importing orders", ex.ToString(),
                    BOLibrary.CurrentDepartment, null, string.Empty);

                throw ex;
            }
            finally
            {
                CloseClient(client);
            }
        }

        /// <summary>
        /// Shuts down a WCF client without letting shutdown errors escape. A faulted channel cannot
        /// be closed gracefully, so it is aborted, and if Close itself throws, the channel is
        /// aborted instead. A null client is ignored.
        /// </summary>
        private static void CloseClient(ICommunicationObject client)
        {
            if (client == null)
                return;
            try
            {
                if (client.State == CommunicationState.Faulted)
                    client.Abort();
                else
                    client.Close();
            }
            catch
            {
                client.Abort();
            }
        }

        /// <summary>
        /// Maps one AX sales order onto a local external order, using only the first sales line.
        /// For example, SalesId SO-000123 gives order number 123 and keeps SO-000123 in
        /// GroupOrderComments. CustAccount, the delivery location id and the item id must parse as
        /// integers; any exception, including one from a SalesId without a dash or an order without
        /// lines, is logged and that order is skipped.
        /// </summary>
        private void ProcessOrder(AxdEntity_SalesTable order)
        {
            try
            {
                // Only the segment after the first dash is used, and Convert.ToInt64 drops leading
                // zeros: A-0012-7 gives 12.
                Int64 internOrderLineID = Convert.ToInt64(order.SalesId.Split(new char[] { '-' })[1]);
                DateTime? internOrderLineDate = order.DeliveryDate;
                int internOrderLineClientRefNo = Convert.ToInt32(order.CustAccount);
                string internOrderLineClientName = order.SalesName;
                int internOrderLineWorkplaceRefNo = Convert.ToInt32(order.DeliveryPostalAddress.Location_LocationId);
                string internOrderLineWorkplaceName = order.SalesLine[0].DeliveryName;
                int internOrderLineProductRefNo = Convert.ToInt32(order.SalesLine[0].ItemId);
                string internOrderLineProductName = order.SalesLine[0].Name;
                decimal internOrderLineQuantity = order.SalesLine[0].SalesQty;
                string orderComments = String.IsNullOrEmpty(order.CustomerRef) ? string.Empty : order.CustomerRef;

                GenericCollection externalOrders = new GenericCollection("ExternalOrders");
                // Reuses the external order already imported for the same AX SalesId, including a
                // processed one when AllowMultipleUse is set, so a repeated import updates that
                // row instead of adding another.
                externalOrders.Criteria = "(Processed < 2 OR AllowMultipleUse = 1) AND GroupOrderComments = '" + EscapeSql(order.SalesId) + "' AND RecordDeleted = 0";
                externalOrders.ReadCollection();

                ExternalOrder externalOrder = externalOrders.Count > 0 ? externalOrders[0] as ExternalOrder : new ExternalOrder();

                // RecordInfo 1 and RecordStatus N are the values ProcessInput filters on;
                // AllowMultipleUse keeps the row selectable by the query above after it has been
                // processed.
                externalOrder.RecordInfo = "1";
                externalOrder.AllowMultipleUse = true;
                externalOrder.RecordStatus = "N";
                externalOrder.LineNo = "1";

                // OrderNo and GroupOrderNo hold the numeric part, while GroupOrderComments keeps
                // the full SalesId, which EndWeighing later copies to Order.Custom1 and uses as
                // the AX key.
                externalOrder.OrderNo = externalOrder.GroupOrderNo =  internOrderLineID.ToString();
                externalOrder.GroupOrderComments = order.SalesId;    
                externalOrder.OrderComments = orderComments;

                // The project lookup needs the client returned here; a client, project or product
                // is stored as null when its reference is zero or its lookup fails.
                externalOrder.Client = ProcessClient(internOrderLineClientRefNo, internOrderLineClientName);
                externalOrder.Project = ProcessClientProject(externalOrder.Client, internOrderLineWorkplaceRefNo, internOrderLineWorkplaceName);
                externalOrder.Product = ProcessProduct(internOrderLineProductRefNo, internOrderLineProductName);

                // The quantity is multiplied by 1000 when the database measurement unit has ID 2,
                // so 3.5 becomes 3500; for any other ID it is kept as sent.
                externalOrder.OrderedQuantity = internOrderLineQuantity * (BOLibrary.DatabaseMU.ID == 2 ? 1000 : 1);

                // A null AX delivery date leaves the existing or default DeliveryDate untouched.
                if(internOrderLineDate != null)
                    externalOrder.DeliveryDate = (DateTime)internOrderLineDate;

                externalOrder.Write();
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface AX", "Error importing order", ex.ToString(),
                    BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Finds the client by reference number within the current department's company, or creates
        /// one. Exactly one match is required for reuse, so zero matches and several matches both
        /// lead to a new client, which gets the company's first client group, if any, and Payment
        /// false. The client is then undeleted, given the AX name passed through TrimTo with 50,
        /// and saved. Reference 0 returns null; exceptions are swallowed, and whatever object was
        /// built is returned whether it was written or not.
        /// </summary>
        private Client ProcessClient(int clientRefNo, string clientName)
        {
            Client clientBO = null;

            if (clientRefNo == 0)
                return null;

            try
            {
                GenericCollection clients = new GenericCollection("Clients");
                clients.Criteria = "RecordDeleted = 0 AND RefNo = '" + clientRefNo.ToString() + "' AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
                clients.ReadCollection();

                if (clients.Count == 1)
                    clientBO = (Client)clients[0];
                else
                {
                    clientBO = new Client();
                    clientBO.RefNo = Convert.ToInt32(clientRefNo);
                    clientBO.Payment = false;

                    GenericCollection clientGroups = new GenericCollection("ClientGroups");
                    clientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
                    clientGroups.ReadCollection();
                    if (clientGroups.Count > 0)
                        clientBO.ClientGroup = clientGroups[0] as ClientGroup;

                    clientBO.Company = BOLibrary.CurrentDepartment.Company;
                }

                clientBO.IsDeleted = false;
                clientBO.Name = TrimTo(clientName, 50);

                clientBO.Write();
            }
            catch (Exception)
            {
            }

            return clientBO;
        }

        /// <summary>
        /// Finds a project by client and reference number, deleted ones included, which IsDeleted
        /// false then restores; otherwise a project is created for the client. A null client throws
        /// on client.ID inside the try, so null is returned; reference 0 also returns null.
        /// </summary>
        private Project ProcessClientProject(Client client, int projectRefNo, string projectName)
        {
            Project projectBO = null;

            if (projectRefNo == 0)
                return null;

            try
            {
                GenericCollection projects = new GenericCollection("Projects");
                projects.Criteria = "ClientID = " + client.ID.ToString() + " AND RefNo = " + projectRefNo.ToString();
                projects.ReadCollection();

                if (projects.Count > 0)
                    projectBO = (Project)projects[0];
                else
                {
                    projectBO = new Project();
                    projectBO.RefNo = projectRefNo;
                    projectBO.Client = client;
                }

                projectBO.IsDeleted = false;
                projectBO.Name = TrimTo(projectName, 50);

                projectBO.Write();
            }
            catch (Exception)
            {
            }

            return projectBO;
        }

        /// <summary>
        /// Only looks up products and never creates one. Reference 0, no match, several matches or
        /// a failing query all give null, which ProcessOrder stores as the external order's
        /// product.
        /// </summary>
        private Product ProcessProduct(int productRefNo, string productName)
        {
            Product productBO = null;

            if (productRefNo == 0)
                return null;
            
            try
            {
                GenericCollection products = new GenericCollection("Products");
                products.Criteria = "RecordDeleted = 0 AND RefNo = " + productRefNo.ToString() + " AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
                products.ReadCollection();

                if (products.Count == 1)
                    productBO = (Product)products[0];
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
            }

            return productBO;
        }

        /// <summary>
        /// Runs after a weighing: it first links the weighing to its AX sales order, then exports
        /// it. Returns false when the export is skipped by settings or client flags, and true once
        /// AX has been updated. Export failures are rethrown after the local transaction is rolled
        /// back.
        /// </summary>
        public override bool EndWeighing(Order order)
        {
            // Update external order as processed in case of one to one (weighing and order)

            try
            {
                // One-to-one case: a saved external order carrying an AX SalesId, paired with a
                // weighing not yet linked, has its SalesId copied into Custom1 and is marked
                // Ended. Errors here are ignored so the export still runs.
                if (!order.ExternalOrder.IsNew &&
                    !string.IsNullOrEmpty(order.ExternalOrder.GroupOrderComments) &&
                    string.IsNullOrEmpty(order.Custom1))
                {
                    order.Custom1 = order.ExternalOrder.GroupOrderComments;
                    order.Write();

                    order.ExternalOrder.Processed = ProcessStates.Ended;
                    order.ExternalOrder.Write();
                }
            }
            catch { }

            // Export into Ax

            if (m_WSNoSaveDirectly && !ForceExport)
                return false;

            // With ExportOnlySelected set, only clients flagged Exportable are sent to AX.
            if (this.ExportOnlySelected && !order.Client.Exportable)
                return false;

            try
            {
                // The Custom1, ExportedID and external-order writes below happen between
                // BeginTransaction and CommitTransaction; on any exception RollbackTransaction is
                // called before the error is logged and rethrown.
                Engine.BeginTransaction();

                // Prefers the SalesId of the external order; otherwise uses the newest AX id
                // stored by another weighing on the same project.
                string existingOrder = GetExistingOrder(order);
                try
                {
                    // ReadSalesOrder throws if that AX order is invoiced or delivered. The catch
                    // then clears the id and logs a warning, so a new AX order is created instead
                    // of updating a closed one. Read failures of any other kind take the same
                    // path.
                    if (!string.IsNullOrEmpty(existingOrder))
                    {
                        order.Custom1 = existingOrder;
                        AxdSalesOrder theExistingOrder = ReadSalesOrder(order);
                    }
                }
                catch (Exception ex)
                {
                    order.Custom1 = existingOrder = string.Empty;

                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Warning, "Interface AX", "Error exporting weighing", ex.ToString(),
                        BOLibrary.CurrentDepartment, null, string.Empty);
                }

                if(string.IsNullOrEmpty(existingOrder))
                    CreateSalesOrder(order);
                else
                    UpdateSalesOrder(order);

                // Update external order as processed in case of one to many (weighing and order)
                if(!order.ExternalOrder.IsNew &&
                   !string.IsNullOrEmpty(order.ExternalOrder.GroupOrderComments))
                {
                    // One-to-many case: after each successful export the external order is set to
                    // Purged, replacing the Ended state set above.
                    order.ExternalOrder.Processed = ProcessStates.Purged; 
                    order.ExternalOrder.Write();
                }

                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();

                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface AX", "Error exporting weighing", ex.ToString(),
                    BOLibrary.CurrentDepartment, null, string.Empty);

                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Builds a new AX sales order with one header and one line per local order line, sends it,
        /// and stores the returned SalesId in Custom1 so later weighings can update that order.
        /// Site, location, origin and delivery reason come from the department Remarks via
        /// GetDepartmentInfo.
        /// </summary>
        private void CreateSalesOrder(Order order)
        {
            // ReadCustomer returns null when no AX address of the client matches the project
            // reference; the RecId read below then throws and the export fails.
            AxdEntity_DirPartyPostalAddressView workplace = ReadCustomer(order);

            SalesOrderServiceClient soClient = GetSalesOrderServiceClient();

            AxdSalesOrder axSalesOrder = new AxdSalesOrder();

            AxdEntity_SalesTable axSalesTable = new AxdEntity_SalesTable();
            axSalesTable.CustAccount = order.ClientRefNo.ToString();
            axSalesTable.SalesOriginId = GetDepartmentInfo(order, "SalesOriginId");
            axSalesTable.InventSiteId = GetDepartmentInfo(order, "InventSiteId");
            axSalesTable.InventLocationId = GetDepartmentInfo(order, "InventLocationId");
            axSalesTable.DlvMode = "Hentet";
            // For user type DK, a new haulier (IsNew) gives FCA and a saved one gives DDP; for any
            // other type the choice is FCA or CIP.
            axSalesTable.DlvTerm = m_WSUserType == "DK" ? order.Haulier.IsNew ? "FCA" : "DDP" : order.Haulier.IsNew ? "FCA" : "CIP";
            axSalesTable.DlvReason = GetDepartmentInfo(order, "DlvReason");
            axSalesTable.PurchOrderFormNum = workplace._RecId_LogisticsPostalAddress.ToString();
            axSalesTable.ReceiptDateRequested = DateTime.Now;
            axSalesTable.SalesType = AxdEnum_SalesType.Sales;
            axSalesTable.SalesTypeSpecified = true;
            axSalesTable.DeliveryName = workplace.LocationName;

            List<AxdEntity_SalesLine> axLines = new List<AxdEntity_SalesLine>();

            decimal totalQty = 0;
            foreach (OrderLine line in order.Lines)
            {
                List<AxdEntity_InventDim> axInvents = new List<AxdEntity_InventDim>();

                AxdEntity_InventDim inventDim = new AxdEntity_InventDim();
                inventDim.InventLocationId = axSalesTable.InventLocationId;
                inventDim.InventSiteId = axSalesTable.InventSiteId;
                inventDim.WMSLocationId = GetDepartmentInfo(order, "WMSLocationId");
                inventDim.InventBatchId = line.Notes2;
                axInvents.Add(inventDim);

                AxdEntity_SalesLine axLine = new AxdEntity_SalesLine();
                
                axLine.ItemId = line.Product.RefNo.ToString();
                // Products with unit category 0 send Net, divided by 1000 unless m_DBUnit has ID
                // 1, so 12346 becomes 12.35; other units send M3stk. Math.Round rounds midpoints
                // to even, so 12.345 gives 12.34.
                axLine.SalesQty = Math.Round(line.Product.Unit.Category == 0 ? line.Net / (m_DBUnit.ID == 1 ? 1 : 1000) : line.M3stk, 2);
                axLine.ServiceOrderId = "";
                // The line text appends the running number, the card reference and S2_Datetime on
                // separate CRLF lines.
                axLine.Name = line.ProductName + "\r\nSeddel: " + order.DepRunningNo.ToString() + " Kort: " + order.CardRefNo.ToString() + "\r\nDato/kl: " + order.S2_Datetime.ToString("dd.MM.yy HHmmss");
                // Weight units are sent as t unless their symbol contains m3 in any letter case;
                // other categories send the product's own symbol.
                axLine.SalesUnit = line.Product.Unit.Category == 0 && !line.Product.Unit.Symbol.ToLower().Contains("m3") ? "t" : line.Product.Unit.Symbol;
                axLine.CustomerLineNum = order.DepRunningNo;
                axLine.CustomerLineNumSpecified = true;
                axLine.InventDim = axInvents.ToArray();
                axLine.TaxGroup = line.Product.ProductType.Name;

                axLines.Add(axLine);

                // Stamping ExportedID marks the line as sent; OrderHasNewLines treats
                // DateTime.MinValue as not yet exported.
                line.ExportedID = DateTime.Now;

                totalQty += axLine.SalesQty;
            }
            axSalesTable.SalesLine = axLines.ToArray();

            axSalesOrder.SalesTable = new AxdEntity_SalesTable[] { axSalesTable };

            try
            {
                EntityKey[] keys = soClient.create(GetCallContext(), axSalesOrder);

                // The new SalesId is the first key value of the first returned entity key;
                // ExportedID becomes the current day as an eight-digit yyyyMMdd integer.
                order.Custom1 = keys[0].KeyData[0].Value;
                order.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                order.Write();
            }
            catch (Exception ex)
            {
                // Only the message is logged here; EndWeighing logs the full exception again when
                // it catches the rethrow.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface AX", "Error exporting (create) weighing", ex.Message,
                    BOLibrary.CurrentDepartment, null, string.Empty);
                throw ex;
            }
            finally
            {
                CloseClient(soClient);
            }
        }

        /// <summary>
        /// Appends the weighing's lines to the existing AX sales order identified by Custom1. The
        /// header's delivery mode, delivery term, requested date and document hash are copied from
        /// a fresh read. ClearNilFieldsOnUpdate is set to No, and its Specified flag is set so the
        /// value is actually sent.
        /// </summary>
        private void UpdateSalesOrder(Order order)
        {
            AxdEntity_DirPartyPostalAddressView workplace = ReadCustomer(order);
            // This second read repeats the invoiced and delivered check, so a status change since
            // EndWeighing's read still throws.
            AxdSalesOrder existingOrder = ReadSalesOrder(order);
            AxdSalesOrder axSalesOrder = new AxdSalesOrder();
            axSalesOrder.ClearNilFieldsOnUpdate = AxdEnum_boolean.No;
            axSalesOrder.ClearNilFieldsOnUpdateSpecified = true;

            AxdEntity_SalesTable axSalesTable = new AxdEntity_SalesTable();
            axSalesTable.action = AxdEnum_AxdEntityAction.update;
            axSalesTable.actionSpecified = true;
            axSalesTable._DocumentHash = existingOrder.SalesTable[0]._DocumentHash;
            // The purchase form number points at this weighing's workplace only when the AX order
            // has the department's origin; otherwise the existing value is kept.
            if(existingOrder.SalesTable[0].SalesOriginId == GetDepartmentInfo(order,"SalesOriginId"))
                axSalesTable.PurchOrderFormNum = workplace._RecId_LogisticsPostalAddress.ToString();
            else
                axSalesTable.PurchOrderFormNum = existingOrder.SalesTable[0].PurchOrderFormNum;
            axSalesTable.ReceiptDateRequested = existingOrder.SalesTable[0].ReceiptDateRequested;
            axSalesTable.DlvMode = existingOrder.SalesTable[0].DlvMode;
            axSalesTable.DlvTerm = existingOrder.SalesTable[0].DlvTerm;

            AxdEntity_SalesTable[] axSalesTableList = new AxdEntity_SalesTable[] { axSalesTable };
            axSalesOrder.SalesTable = axSalesTableList;

            SalesOrderServiceClient soClient = GetSalesOrderServiceClient();
            
            List<AxdEntity_SalesLine> axLines = new List<AxdEntity_SalesLine>();

            decimal totalQty = 0;
            // Every local line, including those stamped by earlier exports, is sent with action
            // create, so AX receives each one as a new line of the order.
            foreach (OrderLine line in order.Lines)
            {
                List<AxdEntity_InventDim> axInvents = new List<AxdEntity_InventDim>();

                AxdEntity_InventDim inventDim = new AxdEntity_InventDim();
                inventDim.action = AxdEnum_AxdEntityAction.create;
                inventDim.actionSpecified = true;
                inventDim.InventLocationId = GetDepartmentInfo(order, "InventLocationId");
                inventDim.InventSiteId = GetDepartmentInfo(order, "InventSiteId");
                inventDim.WMSLocationId = GetDepartmentInfo(order, "WMSLocationId");
                inventDim.InventBatchId = line.Notes2;
                axInvents.Add(inventDim);

                AxdEntity_SalesLine axLine = new AxdEntity_SalesLine();
                axLine.action = AxdEnum_AxdEntityAction.create;
                axLine.actionSpecified = true;

                axLine.ItemId = line.Product.RefNo.ToString();
                axLine.SalesQty = Math.Round(line.Product.Unit.Category == 0 ? line.Net / (m_DBUnit.ID == 1 ? 1 : 1000) : line.M3stk, 2);
                axLine.ServiceOrderId = "";
                axLine.Name = line.ProductName + "\r\nSeddel: " + order.DepRunningNo.ToString() + " Kort: " + order.CardRefNo.ToString() + "\r\nDato/kl: " + order.S2_Datetime.ToString("dd.MM.yy HHmmss");
                axLine.SalesUnit = line.Product.Unit.Category == 0 && !line.Product.Unit.Symbol.ToLower().Contains("m3") ? "t" : line.Product.Unit.Symbol;
                axLine.CustomerLineNum = order.DepRunningNo;
                axLine.CustomerLineNumSpecified = true;
                axLine.InventDim = axInvents.ToArray();
                axLine.TaxGroup = line.Product.ProductType.Name;
                axLine.DlvMode = existingOrder.SalesTable[0].DlvMode;
                axLine.DlvTerm = existingOrder.SalesTable[0].DlvTerm;

                axLines.Add(axLine);

                line.ExportedID = DateTime.Now;

                totalQty += axLine.SalesQty;
            }
            axSalesTable.SalesLine = axLines.ToArray();

            try
            {
                // Keyed by the SalesId in Custom1, which an update leaves unchanged.
                soClient.update(GetCallContext(), GetKeyFields(order), axSalesOrder);

                order.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                order.Write();
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface AX", "Error exporting (update) weighing", ex.Message,
                    BOLibrary.CurrentDepartment, null, string.Empty);

                throw ex;
            }
            finally
            {
                CloseClient(soClient);
            }

        }

        /// <summary>
        /// Reads the AX customer whose AccountNum is the order's client reference and returns the
        /// postal address whose LocationId, with leading zeros removed, equals the project
        /// reference; for example, 000045 matches project 45. Only the first customer and first
        /// party are searched, the last matching address wins, and null is returned when none
        /// matches.
        /// </summary>
        private AxdEntity_DirPartyPostalAddressView ReadCustomer(Order order)
        {
            AxdEntity_DirPartyPostalAddressView workplace = null;

            CustomerServiceClient customerClient = GetCustomerServiceClient();
            CallContext context = GetCallContext();

            // Create key
            KeyField keyField = new KeyField();
            keyField.Field = "AccountNum";
            keyField.Value = order.ClientRefNo.ToString();
            List<KeyField> fieldList = new List<KeyField>();
            fieldList.Add(keyField);

            EntityKey entityKey = new EntityKey();
            entityKey.KeyData = fieldList.ToArray();
            List<EntityKey> entityKeyList = new List<EntityKey>();
            entityKeyList.Add(entityKey);

            // Execute read method
            AxdCustomer salesQuotationResult;
            try
            {
                salesQuotationResult = customerClient.read(context, entityKeyList.ToArray());
            }
            finally
            {
                // The client is closed before the result is inspected; a read failure still
                // propagates after closing.
                CloseClient(customerClient);
            }
            
            AxdEntity_DirPartyPostalAddressView[] locations = salesQuotationResult.CustTable[0].DirParty[0].DirPartyPostalAddressView;
            foreach (AxdEntity_DirPartyPostalAddressView location in locations)
            {
                if (location.LocationId.TrimStart('0') == order.ProjectRefNo.ToString())
                    workplace = location;
            }

            return workplace;
        }

        /// <summary>
        /// Reads the AX order keyed by Custom1 and throws when it is invoiced or delivered;
        /// EndWeighing and UpdateSalesOrder rely on that exception to avoid updating the order.
        /// </summary>
        private AxdSalesOrder ReadSalesOrder(Order order)
        {
            AxdSalesOrder axSalespOrder = null;

            SalesOrderServiceClient soClient = GetSalesOrderServiceClient();

            try
            {
                axSalespOrder = soClient.read(GetCallContext(), GetKeyFields(order));
            }
            finally
            {
                CloseClient(soClient);
            }
            if (axSalespOrder.SalesTable[0].SalesStatus == AxdEnum_SalesStatus.Invoiced ||
                axSalespOrder.SalesTable[0].SalesStatus == AxdEnum_SalesStatus.Delivered)
                throw new Exception("Order " + axSalespOrder.SalesTable[0].SalesId + " is " + axSalespOrder.SalesTable[0].SalesStatus.ToString());
               
            return axSalespOrder;
        }

        /// <summary>
        /// Each call builds a new client, which the caller must shut down through CloseClient. Both
        /// size limits are 2000000 bytes; under the default buffered transfer mode WCF requires
        /// MaxBufferSize to equal MaxReceivedMessageSize.
        /// </summary>
        private SalesOrderServiceClient GetSalesOrderServiceClient()
        {
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.Transport);
            binding.MaxReceivedMessageSize = 2000000;
            binding.MaxBufferSize = 2000000;

            // The endpoint expects the DNS identity from m_ServiceDNS, and transport security
            // authenticates with the configured Windows domain, login and password.
            SalesOrderServiceClient soClient = new SalesOrderServiceClient(binding,
                new EndpointAddress(new Uri(m_WSAddress),
                EndpointIdentity.CreateDnsIdentity(m_ServiceDNS)));
            
            soClient.ClientCredentials.Windows.ClientCredential.Domain = m_ServiceDomain;
            soClient.ClientCredentials.Windows.ClientCredential.UserName = m_WSUserName;
            soClient.ClientCredentials.Windows.ClientCredential.Password = m_WSPassword;

            return soClient;
        }

        /// <summary>
        /// Uses the same binding, endpoint and credentials as GetSalesOrderServiceClient, for the
        /// customer service.
        /// </summary>
        private CustomerServiceClient GetCustomerServiceClient()
        {
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.Transport);
            binding.MaxReceivedMessageSize = 2000000;
            binding.MaxBufferSize = 2000000;

            CustomerServiceClient customerClient = new CustomerServiceClient(binding,
                new EndpointAddress(new Uri(m_WSAddress),
                EndpointIdentity.CreateDnsIdentity(m_ServiceDNS)));
             
            customerClient.ClientCredentials.Windows.ClientCredential.Domain = m_ServiceDomain;
            customerClient.ClientCredentials.Windows.ClientCredential.UserName = m_WSUserName;
            customerClient.ClientCredentials.Windows.ClientCredential.Password = m_WSPassword;

            return customerClient;
        }

        /// <summary>
        /// Each call targets the company code from the WSCompany setting.
        /// </summary>
        private CallContext GetCallContext()
        {
            CallContext context = new CallContext(); //create Header, the information called "CallContext".
            context.Company = m_WSCompany;

            return context;
        }

        /// <summary>
        /// Wraps Custom1 as a single SalesId key; an empty Custom1 produces a key with an empty
        /// value.
        /// </summary>
        private EntityKey[] GetKeyFields(Order order)
        {
            KeyField keyField = new KeyField();
            keyField.Field = "SalesId";
            keyField.Value = order.Custom1;
            List<KeyField> fieldList = new List<KeyField>();
            fieldList.Add(keyField);

            EntityKey entityKey = new EntityKey();
            entityKey.KeyData = fieldList.ToArray();
            List<EntityKey> entityKeyList = new List<EntityKey>();
            entityKeyList.Add(entityKey);

            return entityKeyList.ToArray();
        }

        /// <summary>
        /// Becomes true as soon as one line still has ExportedID at DateTime.MinValue, the value it
        /// holds before CreateSalesOrder or UpdateSalesOrder stamps it.
        /// </summary>
        private bool OrderHasNewLines(Order order)
        {
            bool hasNewLines = false;
            foreach (OrderLine line in order.Lines)
            {
                if (line.ExportedID == DateTime.MinValue)
                {
                    hasNewLines = true;
                    break;
                }
            }
            return hasNewLines;
        }

        /// <summary>
        /// Returns the AX SalesId to update. When GroupOrderComments is set on the external order,
        /// that value is used; otherwise it is the Custom1 of the most recently created order on
        /// the same project, so weighings without an external order are appended to that project's
        /// latest AX order.
        /// </summary>
        private string GetExistingOrder(Order order)
        {
            if (!string.IsNullOrEmpty(order.ExternalOrder.GroupOrderComments))
                return order.ExternalOrder.GroupOrderComments;
            else
                return Engine.ExtecuteSQLReturnResult("SELECT TOP 1 (Custom1) FROM Orders WHERE NOT Custom1 IS NULL AND ProjectID = " + order.Project.ID.ToString() + " ORDER BY RecordCreated DESC");
        }

        /// <summary>
        /// Looks up a key in the department Remarks, which hold one key:value pair per
        /// CRLF-separated line. The first line that starts with the key wins, so a key that
        /// prefixes a longer key can match the wrong line. The text between the first and second
        /// colon is returned trimmed, so WMSLocationId: A:1 gives A. A missing key returns ???
        /// instead of throwing.
        /// </summary>
        private string GetDepartmentInfo(Order order, string info)
        {
            string[] infos = order.Department.Remarks.Split(new string[] { "\r\n" },StringSplitOptions.RemoveEmptyEntries);

            foreach (string i in infos)
                if (i.StartsWith(info))
                    return i.Split(':')[1].Trim();

            return "???";
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, so ab'c becomes ab''c; null
        /// stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
