/*
 * Synchronises one department's data with a remote accounting REST service and writes its orders
 * to a semicolon-separated export file. StartProcessPrimaryData loads local lookup collections and
 * makes sure a session token is available. It then pulls customers and products from the service
 * and upserts them as local Clients and Products, matched by RefNo within the current company.
 * ExportTransactions selects orders, groups them by client and project, and writes one line per
 * order line. For a new export it records an ExportedData batch that the orders point to;
 * UndoExportTransactions breaks that link again. Each Get* helper authenticates with the login
 * setting as user and the session token as password, so the token must be in place before they
 * run.
 */
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using RestSharp.Serialization.Json;
using System;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TelreTia.Common.RemoteOrders
{
    // ------------------------- RemoteOrderTripletex -------------------------

    public class RemoteOrderTripletex : RemoteOrder
    {
        private string m_WSAddress;
        /// <summary>
        /// User name for basic authentication on the data requests; the session token in
        /// m_AccessToken serves as the password.
        /// </summary>
        private string m_WSUserName;
        /// <summary>
        /// Sent as the employeeToken when a session token is created, while m_WSCompany is sent as
        /// the consumerToken.
        /// </summary>
        private string m_WSPassword;
        private string m_WSCompany; 
        private Department m_Department; 
        private Boolean m_WSNoSaveDirectly = false;
        /// <summary>
        /// Lookup caches are null until StartProcessPrimaryData reads them; the imports take the
        /// first entry of the group and type caches as the default for records they write.
        /// </summary>
        private GenericCollection m_ProductTypes = null;
        private GenericCollection m_ProductGroups = null;
        private GenericCollection m_PostCodes = null;
        private GenericCollection m_ClientGroups = null;
        /// <summary>
        /// Empty until it is loaded from the WSToken setting or created by GetSessionToken.
        /// </summary>
        private string m_AccessToken = string.Empty;
        /// <summary>
        /// Last day the stored token is reused; MinValue remains when the stored date is missing or
        /// unparsable, which forces a new token.
        /// </summary>
        private DateTime m_TokenExpireDate = DateTime.MinValue;

        public RemoteOrderTripletex(Department department, Boolean importLocally)
        : base(department, importLocally)
        {
            // Every connection value is read per department, with a fallback used when the setting
            // is absent.
            this.m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "https://api.tripletex.io/v2");
            this.m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "0");
            this.m_WSCompany = Engine.GetDBSettings(department.ID, "WSCompany", "<consumer-token>");
            this.m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "<employee-token>");
            // Only the exact text "True" enables the flag; "true" or any other value leaves it
            // false.
            this.m_WSNoSaveDirectly = Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "False") == "True";
            this.m_Department = department;
            this.UseInternalOrders = true;
            this.ProcessPrimaryData = true;
        }

        /// <summary>
        /// The order matters here: the caches must be filled before ImportClients uses
        /// m_ClientGroups and m_PostCodes, and the token must be set before the imports call the
        /// REST helpers.
        /// </summary>
        public override void StartProcessPrimaryData()
        {
            this.m_ProductGroups = new GenericCollection("ProductGroups");
            this.m_ProductGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            this.m_ProductGroups.ReadCollection();

            this.m_ProductTypes = new GenericCollection("ProductTypes");
            this.m_ProductTypes.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            this.m_ProductTypes.ReadCollection();

            // Unlike the other caches, post codes are filtered only on RecordDeleted and not by
            // company.
            this.m_PostCodes = new GenericCollection("PostCodes");
            this.m_PostCodes.Criteria = "RecordDeleted = 0";
            this.m_PostCodes.ReadCollection(false);

            this.m_ClientGroups = new GenericCollection("ClientGroups");
            this.m_ClientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            this.m_ClientGroups.ReadCollection();

            try
            {
                AppSetting appSetting = DBAccess.GetAppSetting("WSTokenDate", "2000-01-01", null, this.m_Department, null);
                // The "yyyy-M-d" format accepts month and day with or without a leading zero. A
                // parse failure is swallowed, so the expiry stays at MinValue and a new token is
                // requested below.
                this.m_TokenExpireDate = DateTime.ParseExact(appSetting.Value, "yyyy-M-d", CultureInfo.InvariantCulture);
            }
            catch { }

            // The stored token is still used on its expiry day itself and is replaced only from
            // the following day on. On this first call m_AccessToken is still empty, so
            // GetSessionToken does not return early.
            if (DateTime.Now.Date > this.m_TokenExpireDate)
                GetSessionToken();
            else
                this.m_AccessToken = DBAccess.GetAppSetting("WSToken", string.Empty, null, this.m_Department, null).Value;

            this.ImportClients();
            this.ImportProducts();
        }

        /// <summary>
        /// No remote orders are read; this class works through the primary-data import and the
        /// export file instead.
        /// </summary>
        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Reports false for any order numbers.
        /// </summary>
        public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            try
            {
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// No external order is built from input; it always returns null.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOtherInputFields(Order order)
        {
        }

        protected override void ProcessOutput()
        {
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Fetches all customers in one request and creates or updates a local Client for each. Any
        /// exception outside the address block ends the loop and is logged. Clients written before
        /// the failure stay saved.
        /// </summary>
        private void ImportClients()
        {
            try
            {
                var clients = this.GetClients();
                foreach (var item in clients.values)
                {
                    // Entries without a number or a name are skipped, because the number is the
                    // RefNo used for matching.
                    if (item.customerNumber == 0 | string.IsNullOrEmpty(item.name))
                        continue;

                    var col = new GenericCollection("Clients");
                    col.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = " + item.customerNumber.ToString();
                    col.ReadCollection();

                    Client client;
                    if (col.Count == 0)
                    {
                        client = new Client();
                        client.RefNo = item.customerNumber;
                        client.Payment = false;
                        // ClientType is built up from the flags: a customer that is also a
                        // supplier gets Customer | Supplier. If neither flag is set, the value a
                        // new Client starts with is kept.
                        if (item.isCustomer) client.ClientType = ClientType.Customer;
                        if (item.isSupplier) client.ClientType |= ClientType.Supplier;
                        client.Company = BOLibrary.CurrentCompany;

                        if (this.m_ClientGroups.Count > 0)
                            client.ClientGroup = this.m_ClientGroups[0] as ClientGroup;
                    }
                    else
                        client = col[0] as Client;

                    // These fields are overwritten on each import, for existing clients as well as
                    // new ones. The email is an exception: it is replaced only when the service
                    // supplies one, so otherwise the local address survives.
                    client.Name = item.name;
                    client.OrgNo = item.organizationNumber;
                    
                    if (!string.IsNullOrEmpty(item.email))
                        client.Email = item.email;

                    client.Tel1 = item.phoneNumber;
                    client.Remarks = item.description;
                    client.RecordEdited = DateTime.Now;
                    client.IsDeleted = (bool)item.isInactive;

                    if (item.postalAddress != null)
                    {
                        try
                        {
                            // The address is fetched with a separate request for each client that
                            // has one.
                            var postal = this.GetAddress(item.postalAddress.id);

                            client.Address1 = postal.value.addressLine1;
                            client.Address2 = postal.value.addressLine2;
                            // A post code is looked up only when it reads as a number above zero.
                            // The string comparison below then confirms an exact text match before
                            // a row is used.
                            if (ROLibrary.NumericValue(postal.value.postalCode) > 0)
                            {
                                var rowsFilter = this.m_PostCodes.TableValue.Select("PostCode = " + postal.value.postalCode);
                                foreach (DataRow rowTemp in rowsFilter)
                                {
                                    if (rowTemp["PostCode"].ToString() == postal.value.postalCode)
                                    {
                                        // The cached collection is indexed by "k" plus the row ID.
                                        // The post office is copied from the matched post code.
                                        client.PostCode = this.m_PostCodes["k" + rowTemp["ID"].ToString()] as PostCode;
                                        client.PostOffice = client.PostCode.PostOffice;
                                        break;
                                    }
                                }
                            }
                        }
                        catch { }
                    }

                    Debug.WriteLine(client.Name);
                    client.Write();
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Tripletex", "Error at clients import", ex.ToString(),
                    BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Fetches all products in one request and creates or updates a local Product for each,
        /// matched by number as RefNo. An exception ends the loop and is logged. Products written
        /// before it stay saved.
        /// </summary>
        private void ImportProducts()
        {
            try
            {
                var products = this.GetProducts();

                foreach (var item in products.values)
                {
                    // Skips products whose number is zero or does not read as a number.
                    if (ROLibrary.NumericValue(item.number) == 0)
                        continue;

                    var col = new GenericCollection("Products");
                    col.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = " + Convert.ToInt64(item.number).ToString();
                    col.ReadCollection();

                    Product product = null;

                    if (col.Count > 0)
                        product = col[0] as Product;
                    else
                    {
                        product = new Product();
                        product.Direction = 3;
                        product.RefNo = Convert.ToInt32(item.number);
                    }

                    // Company, calculation formula, price, VAT and the default group and type are
                    // set again on each import. The VAT rate is fixed at 25 whatever the service
                    // sends, and the price comes from the price excluding VAT.
                    product.Name = item.name;
                    product.Company = BOLibrary.CurrentCompany;
                    product.CalcFormulaId = 0;
                    product.UnitPrice = Convert.ToDecimal(item.priceExcludingVatCurrency);
                    product.VATPercent = new decimal(25);
                    if (this.m_ProductGroups.Count > 0)
                        product.ProductGroup = m_ProductGroups[0] as ProductGroup;
                    if (this.m_ProductTypes.Count>0)
                        product.ProductType = m_ProductTypes[0] as ProductType;

                    if (item.productUnit != null)
                    {
                        // Each product with a unit costs an extra request. Short names "stk", "t"
                        // and "kg" set UnitID 6, 1 and 2. Any other name leaves UnitID as it was,
                        // and a product without a unit gets 2.
                        TUnit unit = this.GetUnit(item.productUnit.id);
                        if (unit.value.nameShort == "stk")
                            product["UnitID"].Value = 6;
                        else if (unit.value.nameShort == "t")
                            product["UnitID"].Value = 1;
                        else if (unit.value.nameShort == "kg")
                            product["UnitID"].Value = 2;
                    }
                    else
                        product["UnitID"].Value = 2;

                    Debug.WriteLine(product.Name);
                    product.Write();
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Tripletex", "Error at products import", ex.ToString(),
                    BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Within one transaction, stamps the batch as undone and clears ExportedID and
        /// InvoiceNumber on its orders. Those orders then match "ExportedID IS NULL" again and can
        /// be picked up by a later export. On failure the transaction is rolled back and the
        /// exception rethrown.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL, InvoiceNumber = NULL WHERE ExportedID = " + exportedID.ToString());
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        private void RegisterExportTransactions(GenericCollection colOrders, Department department, DateTime dateFrom, DateTime dateTo)
        {
            // Inserts the batch row with department, date range, current user, file name and
            // export type. SCOPE_IDENTITY returns the new ID as text in the same call.
            string iD = Engine.ExtecuteSQLReturnResult(string.Format("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES ({0},'{1}','{2}',",
                department.ID, dateFrom.ToString("yyyy-MM-dd HH:mm:ss"), dateTo.ToString("yyyy-MM-dd HH:mm:ss")) + BOLibrary.CurrentUser.ID.ToString() + ",'Orders.txt','Tripletex') SELECT SCOPE_IDENTITY()");
            // Every selected order is linked to the new batch. WriteCollection also saves the
            // InvoiceNumber values that ExportTransactions assigned in memory.
            foreach (Order o in colOrders)
                o.ExportedID = Convert.ToInt32(iD);
            colOrders.WriteCollection();
        }

        public override int ExportTransactions(Department department, DateTime dateFrom, DateTime dateTo, int exportedID)
        {
            try
            {
                // With a positive exportedID, the orders of that earlier batch are selected again.
                // Otherwise the query takes orders not yet exported for the department within the
                // date range, restricted to clients marked exportable.
                var sqlFilter = exportedID > 0 ? "ExportedID = " + exportedID.ToString() :
                        string.Format("ExportedID IS NULL AND S2_DateTime BETWEEN '{0}' AND '{1}' AND DepartmentID = {2}", dateFrom.ToString("yyyy-MM-dd HH:mm:ss"), dateTo.ToString("yyyy-MM-dd HH:mm:ss"), department.ID);
                    
                if (exportedID <= 0)
                    sqlFilter += " AND ClientID IN (SELECT ID FROM Clients WHERE Exportable = 1)";

                var col = new GenericCollection("Orders");
                col.Criteria = sqlFilter;
                col.ReadCollection();

                // Returns 0 without touching the file when nothing matches.
                if (col.Count == 0)
                    return 0;

                // Each distinct client and project pair forms one exported order with one order
                // number.
                var data = Engine.ExtecuteSQLReturnDataset("select ClientID, ProjectID from Orders WHERE " + sqlFilter + " GROUP BY ClientID, ProjectID");

                var appSetting = DBAccess.GetAppSetting("StaticExportFile", string.Empty, null, department, null);

                // The StaticExportFile setting overrides the default path under the startup
                // folder. The file is overwritten and written in the Windows-1252 code page.
                string fileName = string.IsNullOrEmpty(appSetting.Value) ? @Application.StartupPath + "\\Export\\Orders.txt" : appSetting.Value;
                var ordersGen = 0;

                Engine.BeginTransaction();
                var writer = new System.IO.StreamWriter(fileName, false, System.Text.Encoding.GetEncoding(1252));
                // The header has no line break after it, because each data line starts with CRLF;
                // as a result the file ends without a trailing newline.
                writer.Write("ORDER NO;ORDER DATE;CUSTOMER NO;CUSTOMER NAME;ORGANIZATION NO;CUSTOMER EMAIL;CUSTOMER PHONE;POSTAL ADDR - LINE 1;POSTAL ADDR - POSTAL NO;POSTAL ADDR - CITY;" +
                    "PROJECT NO;PROJECT NAME;COMMENTS;DELIVERY DATE;ORDER LINE - PROD NO;ORDER LINE - PROD NAME;ORDER LINE - DESCRIPTION;ORDER LINE - UNIT PRICE;ORDER LINE - COUNT;ORDER LINE - DISCOUNT;ORDER LINE - VAT CODE;REFERENCE NO");
                // Numbering continues from the department's highest InvoiceNumber.
                var ordersStart = GetLastOrderEx();

                foreach (DataRow rowOrder in data.Tables[0].Rows)
                {
                    // A null ProjectID in the grouping row is matched against project ID 0. Orders
                    // in a group are taken in creation order.
                    var orders = from o in col.ToList<Order>()
                                 where o.Client.ID == Convert.ToInt32(rowOrder["ClientID"]) & o.Project.ID == (rowOrder["ProjectID"] == DBNull.Value ? 0 : Convert.ToInt32(rowOrder["ProjectID"]))
                                 orderby o.RecordCreated
                                 select o;

                    // Each group takes the next number: with a highest stored invoice number of
                    // 1000, the groups become 1001, 1002 and so on.
                    ordersStart += 1;

                    // numLines counts lines across all orders in the group. Only the group's first
                    // line carries the 13 customer and project columns; later lines leave them
                    // empty.
                    var numLines = 0;

                    foreach (var order in orders)
                    {
                        // The date used in the line description is the delivery date, or
                        // S2_Datetime when no delivery date is set.
                        var dateTime = order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime;
                        foreach (OrderLine lineOrder in order.Lines)
                        {
                            
                            writer.Write("\r\n");
                            // On re-export, the order's stored InvoiceNumber is written instead of
                            // the new group number.
                            writer.Write($"{(exportedID > 0 ? order.InvoiceNumber : ordersStart)};");

                            if (numLines == 0)
                            {
                                // Both the order date and the delivery date columns get today's
                                // date, not the order's own dates.
                                writer.Write(DateTime.Now.ToString("yyyy-MM-dd") + ";");
                                writer.Write($"{order.ClientRefNo};");
                                writer.Write(order.ClientName + ";");
                                writer.Write(order.Client.OrgNo + ";");
                                writer.Write(order.Client.Email + ";");
                                writer.Write(order.Client.Tel1 + ";");
                                writer.Write(order.ClientAddress1 + ";");
                                writer.Write(order.Client.PostCode.Code + ";");
                                writer.Write(order.Client.PostCode.PostOffice + ";");
                                // This leaves the project-number column empty. The project name
                                // column carries the project's RefNo followed by its name when the
                                // project is not new.
                                writer.Write(";");
                                writer.Write((!order.Project.IsNew ? order.Project.RefNo.ToString() + " " : string.Empty) + order.Project.Name + ";");
                                writer.Write(";");
                                writer.Write(DateTime.Now.ToString("yyyy-MM-dd") + ";");
                            }
                            else
                                writer.Write(";;;;;;;;;;;;;");

                            writer.Write($"{lineOrder.ProductRefNo};");
                            writer.Write(lineOrder.ProductName.Replace("\r", " ").Replace("\n", " ") + ";");
                            // Builds the description from the running number, the day and month,
                            // the vehicle number, and the notes with line breaks removed. Running
                            // number 12 with vehicle AB123 and no notes gives "12 / dd.MM /
                            // AB123".
                            writer.Write($"{order.DepRunningNo} / {dateTime.ToString("dd.MM")} / {order.VehicleRegNo}{(string.IsNullOrEmpty(order.Notes) ? string.Empty : " / ")}{order.Notes.Replace("\r", string.Empty).Replace("\n", string.Empty)};");
                            // Numbers are formatted in the current culture, and commas are then
                            // replaced with dots. For example 1234,5 becomes "1234.50". The
                            // discount value is subtracted from the price only when a discount
                            // type is set.
                            writer.Write((lineOrder.DiscountType == TelreTia.Common.BusinessObjects.DiscountType.None ? lineOrder.ProdUnitPrice : lineOrder.ProdUnitPrice - lineOrder.DiscountValue).ToString("####0.00").Replace(",", ".") + ";");
                            // The count is Net only for a mass unit with no calculation formula,
                            // and M3stk otherwise. It is negated when DFD is set, so a Net of 2.5
                            // becomes "-2.50".
                            writer.Write(((order.DFD ? -1 : 1) * ((lineOrder.Product.Unit.Category != (int)UnitCategory.Mass || lineOrder.CalcFormula != (int)CalcFormulas.None) ? lineOrder.M3stk : lineOrder.Net)).ToString("#####0.00").Replace(",", ".") + ";");
                            // When no discount type is set, DiscountValue goes into the discount
                            // column; when one is set, the discount is already in the price and
                            // the column gets 0.
                            writer.Write((lineOrder.DiscountType == TelreTia.Common.BusinessObjects.DiscountType.None ? lineOrder.DiscountValue : 0).ToString("#####0.00").Replace(",", ".") + ";");
                            // The VAT code column is the fixed value 3, and the reference column
                            // takes the client's Fax2, or empty when it is null.
                            writer.Write("3;");
                            writer.Write(order.Client.Fax2 ?? "");

                            numLines++;
                        }
                        // This number is saved only through RegisterExportTransactions, which runs
                        // only when exportedID is 0.
                        order.InvoiceNumber = ordersStart;
                        // Counts orders, not lines or groups, and this count is what the method
                        // returns.
                        ordersGen++;
                    }
                }
                if (exportedID == 0)
                    this.RegisterExportTransactions(col, department, dateFrom, dateTo);
                writer.Flush();
                writer.Close();

                // The commit happens after the file is closed, so the batch row and order links
                // become permanent only once the whole file has been written.
                Engine.CommitTransaction();

                return ordersGen;
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Lists up to 1000 remote orders dated from 60 days ago to tomorrow, sorted by number, and
        /// takes the last one's number. The fallback is the WSDateFormat setting minus one, or
        /// 99999 if that is not numeric. With the setting "10000", a remote last number of 9500
        /// gives 9999, and 10200 gives 10200.
        /// </summary>
        private int GetLastOrder()
        {
            var client = new RestClient(this.m_WSAddress);
            client.Authenticator = new HttpBasicAuthenticator(this.m_WSUserName, this.m_AccessToken);

            string[] request = { "order?orderDateFrom=", DateTime.Now.AddDays(-60).ToString("yyyy-MM-dd"), "&orderDateTo=", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), "&from=0&count=1000&sorting=number" };
            var getOrder = new RestRequest(String.Concat(request));

            var response = client.Get<TOrders>(getOrder);
            var appSetting = DBAccess.GetAppSetting("WSDateFormat", string.Empty, null, BOLibrary.CurrentDepartment, null);

            int ordersStart;
            try
            {
                ordersStart = Convert.ToInt32(appSetting.Value) - 1;
            }
            catch
            {
                ordersStart = 99999;
            }

            return (response.Data.count == 0 || Convert.ToInt32(response.Data.values[response.Data.values.Count - 1].number) < ordersStart) ? ordersStart : Convert.ToInt32(response.Data.values[response.Data.values.Count - 1].number);
        }

        /// <summary>
        /// Uses the local highest InvoiceNumber and falls back the same way when no order has one.
        /// With the setting "5000", the fallback is 4999, so the first exported group gets 5000.
        /// </summary>
        private int GetLastOrderEx()
        {
            string val = Engine.ExtecuteSQLReturnResult("SELECT max(InvoiceNumber) FROM Orders WHERE DepartmentID = " + m_Department.ID.ToString());
            int ord;

            var appSetting = DBAccess.GetAppSetting("WSDateFormat", string.Empty, null, BOLibrary.CurrentDepartment, null);
            try
            {
                ord = Convert.ToInt32(appSetting.Value) - 1;
            }
            catch
            {
                ord = 99999;
            }
            return string.IsNullOrEmpty(val) ? ord : Convert.ToInt32(val);
        }

        /// <summary>
        /// A single GET on "customer" with no paging parameters. A failure throws with the
        /// response's error message, which ImportClients logs.
        /// </summary>
        private TCustomers GetClients()
        {
            var client = new RestClient(this.m_WSAddress);
            client.Authenticator = new HttpBasicAuthenticator(this.m_WSUserName, this.m_AccessToken);

            var getCustomers = new RestRequest("customer");

            var response = client.Get<TCustomers>(getCustomers);
            if (response.IsSuccessful)
                return response.Data;
            else
                throw new Exception(response.ErrorMessage);
        }

        /// <summary>
        /// Fetches one address by ID and throws on an unsuccessful response; ImportClients swallows
        /// that exception.
        /// </summary>
        private TAddress GetAddress(long addressID)
        {
            var client = new RestClient(this.m_WSAddress) { Authenticator = new HttpBasicAuthenticator(this.m_WSUserName, this.m_AccessToken) };

            var getAddress = new RestRequest(string.Format("address/{0}", addressID));

            var data = client.Get<TAddress>(getAddress);
            if (data.IsSuccessful)
                return data.Data;
            else
                throw new Exception(data.ErrorMessage);
        }

        /// <summary>
        /// A single GET on "product" with no paging parameters; a failure throws and is logged by
        /// ImportProducts.
        /// </summary>
        private TProducts GetProducts()
        {
            var client = new RestClient(this.m_WSAddress);
            client.Authenticator = new HttpBasicAuthenticator(this.m_WSUserName, this.m_AccessToken);

            var getProducts = new RestRequest("product");

            var response = client.Get<TProducts>(getProducts);
            if (response.IsSuccessful)
                return response.Data;
            else
                throw new Exception(response.ErrorMessage);
        }

        /// <summary>
        /// Fetches one unit by ID; a failure throws and ends the product import.
        /// </summary>
        private TUnit GetUnit(long unitID)
        {
            var client = new RestClient(this.m_WSAddress);
            client.Authenticator = new HttpBasicAuthenticator(this.m_WSUserName, this.m_AccessToken);

            string[] request = { "product/unit/",unitID.ToString() };
            var getUnit = new RestRequest(String.Concat(request));

            var data = client.Get<TUnit>(getUnit);
            if (data.IsSuccessful)
                return data.Data;
            else
                throw new Exception(data.ErrorMessage);
        }

        /// <summary>
        /// Searches units by short name, returning up to 1000 matches.
        /// </summary>
        private TUnits GetUnits(string symbol)
        {
            var client = new RestClient(this.m_WSAddress);
            client.Authenticator = new HttpBasicAuthenticator(this.m_WSUserName, this.m_AccessToken);

            string[] request = { "product/unit?nameShort=", symbol, "&from=0&count=1000" };
            var getUnit = new RestRequest(String.Concat(request));

            var data = client.Get<TUnits>(getUnit);
            if (data.IsSuccessful)
                return data.Data;
            else
                throw new Exception(data.ErrorMessage);
        }

        /// <summary>
        /// Looks up the remote product by the local RefNo and returns the first match. If there is
        /// none, it builds a product from the local name, number and price and attaches the first
        /// unit whose short name equals the local unit's symbol. It then POSTs the product and
        /// returns what the service sends back. A failed lookup or POST throws.
        /// </summary>
        private TProduct GetProduct(Product product)
        {
            var client = new RestClient(this.m_WSAddress);
            client.Authenticator = new HttpBasicAuthenticator(this.m_WSUserName, this.m_AccessToken);

            string[] requestString = { "product?productNumber=", product.RefNo.ToString(), "&from=0&count=1000" };
            var request = new RestRequest(String.Concat(requestString));

            var data = client.Get<TProducts>(request);
            if (data.IsSuccessful)
            {
                if (data.Data.values.Count > 0)
                    return data.Data.values[0];
                else
                {
                    TProduct tProduct = new TProduct();
                    tProduct.number = product.RefNo.ToString();
                    tProduct.name = product.Name;
                    tProduct.priceExcludingVatCurrency = Convert.ToDouble(product.UnitPrice);

                    TUnits tUnits = this.GetUnits(product.Unit.Symbol);
                    if (tUnits.values.Count > 0)
                    {
                        var tUnit = new TProductUnit();
                        tUnit.id = tUnits.values[0].id;
                        tUnit.url = tUnits.values[0].url;
                        tProduct.productUnit = tUnit;
                    }

                    // The product is serialized to a JSON string before it is added as the body.
                    var requestPOST = new RestRequest("product").AddJsonBody(new RestSharp.Serialization.Json.JsonSerializer().Serialize(tProduct));
                    var response = client.Post<TProduct>(requestPOST);
                    if (response.IsSuccessful)
                        return response.Data;
                    else
                        throw new Exception(response.ErrorMessage);
                }
            }

            throw new Exception(data.ErrorMessage);
        }

        /// <summary>
        /// Returns at once if a token is already held. Otherwise it requests a session token that
        /// expires tomorrow. On success it stores the token and the expiry date returned by the
        /// service in WSToken and WSTokenDate, which StartProcessPrimaryData reads on later runs.
        /// Any failure is swallowed and leaves the token empty for the requests that follow.
        /// </summary>
        private void GetSessionToken()
        {
            try
            {
                if (!string.IsNullOrEmpty(this.m_AccessToken))
                    return;

                var authClient = new RestClient(this.m_WSAddress);

                var authDaysIn = new RestRequest("token/session/:create").AddParameter("consumerToken", this.m_WSCompany, ParameterType.GetOrPost).AddParameter("employeeToken", this.m_WSPassword, ParameterType.GetOrPost).AddParameter("expirationDate", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), ParameterType.GetOrPost);
                var response = authClient.Put(authDaysIn);
                if (response.IsSuccessful)
                {
                    var token = JsonConvert.DeserializeObject<TTokenRoot>(response.Content).value;
                    this.m_AccessToken = token.token;
                    var appSetting = DBAccess.GetAppSetting("WSTokenDate", "2000-01-01", null, this.m_Department, null);
                    appSetting.Value = token.expirationDate;
                    appSetting.Write();

                    appSetting = DBAccess.GetAppSetting("WSToken", string.Empty, null, this.m_Department, null);
                    appSetting.Value = token.token;
                    appSetting.Write();
                }
            }
            catch (System.Exception)
            {

            }
        }
    }
}
