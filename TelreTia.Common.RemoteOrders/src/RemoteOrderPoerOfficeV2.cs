/*
 * Synchronises one department's data with a remote accounting service through the GoApi client.
 * Remote customers and products are pulled into local Client and Product records, and weighed
 * orders are pushed out as lines on a draft outgoing invoice. The constructor reads the key pair,
 * endpoint mode, address and line mode from per-department database settings, and it sets the
 * process-wide current company that the imports then use. StartProcessPrimaryData and both export
 * entry points each build a new connection into the shared api field before any remote call. The
 * exports match or create the remote customer, the draft invoice and the products, attach a file,
 * add lines, and finally stamp the local orders and lines as exported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using RestSharp;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Windows;
using TelreTia.Common.AppManagement;
using TelreTia.Common.AxaptaWSClient;
using System.Web;
using System.Threading.Tasks;
using GoApi;
using GoApi.Core;
using GoApi.Common;
using GoApi.Core.Global.Enumerator;
using GoApi.Core.Global.Settings;
using GoApi.Invoices;
using GoApi.Party;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderPoerOfficeV2 : RemoteOrder
    {
        #region Constants
        #endregion

        #region Variables
        /// <summary>
        /// These lookup tables stay null until StartProcessPrimaryData loads them, so ImportClients
        /// and ImportProducts must only run after that load.
        /// </summary>
        private GenericCollection m_ProductTypes;
        private GenericCollection m_ProductGroups;
        private GenericCollection m_PostCodes;
        private GenericCollection m_ClientGroups;

        /// <summary>
        /// These connection settings are read once in the constructor, and every connection built
        /// later uses them, so a changed setting takes effect only in a new instance.
        /// </summary>
        private string m_WSAddress = null;
        private string m_WSUserName = null;
        private string m_WSPassword = null;
        /// <summary>
        /// Only the exact, case-sensitive text "Production" selects the production endpoint mode;
        /// any other value, including the default, selects demo mode.
        /// </summary>
        private string m_WSUserType = null;
        /// <summary>
        /// The exports uppercase this value and compare it with "SUM" to choose summed invoice
        /// lines; the empty default gives one invoice line per order line.
        /// </summary>
        private string m_WSDateFormat = null;

        private bool m_WSNoSaveDirectly = false;
        #endregion

        #region Variables - connection
        /// <summary>
        /// This is the shared connection handle. It is replaced by each StartProcessPrimaryData and
        /// export call, and the private import methods use whatever it holds at the time.
        /// </summary>
        private GoApi.Go api = null;
        #endregion


        #region Constructor
        public RemoteOrderPoerOfficeV2(Department department, bool importLocally)
            : base(department, importLocally)
        {
            // Each setting is keyed by the department ID and falls back to the given default when
            // it is absent.
            int depID = department.ID;
            m_Department = department;

            // This sets the process-wide current company; ImportClients assigns it to new clients,
            // and ImportProducts filters its lookup by it and stamps it on every product.
            BOLibrary.CurrentCompany = m_Department.Company;
            m_WSUserName = Engine.GetDBSettings(depID, "WSLogin", "<application-key>");
            m_WSPassword = Engine.GetDBSettings(depID, "WSPassword", "<client-key>");
            m_WSUserType = Engine.GetDBSettings(depID, "WSUserType", "Demo");
            m_WSNoSaveDirectly = Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "False") == "True";

            m_WSAddress = Engine.GetDBSettings(depID, "WSUrl", "https://api-demo.poweroffice.net");
            m_WSDateFormat = Engine.GetDBSettings(department.ID, "WSDateFormat", string.Empty);

            ProcessPrimaryData = true;
        }
        #endregion

        /// <summary>
        /// The field is assigned in the constructor after the base constructor has run, and all
        /// company filters in the imports read the company through it.
        /// </summary>
        private Department m_Department = null;

        /// <summary>
        /// When this is true, both exports leave the unit price and the discount unset on every
        /// invoice line they write.
        /// </summary>
        private bool NoPrices
        {
            get
            {
                // For example, ExportParameters "XLS;noprices" becomes "XLS" and "NOPRICES" after
                // uppercasing and splitting, so the result is true; a part such as "NOPRICES2"
                // does not match, because each part must equal the word exactly.
                return ExportParameters.ToUpper().Split(';').Contains("NOPRICES");
            }
        }

        #region Overriden methods
        /// <summary>
        /// Opens a fresh connection to the service, loads the local lookup tables, then imports
        /// customers and then products. Each import logs and swallows its own errors, so a failed
        /// customer import does not stop the product import. It returns when the import is done;
        /// a failed connection reaches the caller, wrapped in an AggregateException.
        /// </summary>
        public override void StartProcessPrimaryData()
        {
            // prepare connection
            AuthorizationSettings settings = new AuthorizationSettings
            {
                ApplicationKey = m_WSUserName,
                ClientKey = m_WSPassword,
                TokenStore = new BasicInMemoryTokenStore()
            };
            if (m_WSUserType == "Production")
                settings.EndPointHost = new Host(EndPointMode.Production, m_WSAddress);
            else
                settings.EndPointHost = new Host(EndPointMode.Demo, m_WSAddress);

            // Run on the thread pool, as EndWeighings does, so waiting here does not deadlock a UI
            // thread.
            api = Task.Run(() => GoApi.Go.CreateAsync(settings)).Result;




            // The four tables are loaded before any import, because ImportClients takes the first
            // client group for new clients and looks up postcodes, and ImportProducts takes the
            // first product group and the first product type.
            m_ProductTypes = new GenericCollection("ProductTypes");
            m_ProductTypes.Criteria = "RecordDeleted = 0  AND CompanyID = " + m_Department.Company.ID.ToString();
            m_ProductTypes.ReadCollection();

            m_ProductGroups = new GenericCollection("ProductGroups");
            m_ProductGroups.Criteria = "RecordDeleted = 0  AND CompanyID = " + m_Department.Company.ID.ToString();
            m_ProductGroups.ReadCollection();

            m_ClientGroups = new GenericCollection("ClientGroups");
            m_ClientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
            m_ClientGroups.ReadCollection();

            // Postcodes carry no company filter, so every company shares the same postcode rows;
            // only deleted rows are excluded.
            m_PostCodes = new GenericCollection("PostCodes");
            m_PostCodes.Criteria = "RecordDeleted = 0";
            m_PostCodes.ReadCollection(false); //we don't need order

            // Both imports run on the connection just stored in api, handle one remote item at a
            // time, and write each local record as soon as it is mapped.
            ImportClients();
            ImportProducts();
        }

        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput()
        {
        }

        public override void Dispose()
        {
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Copies each remote customer into a local Client, matched by RefNo equal to the customer
        /// code within the department's company, and creates a client when none matches. The try
        /// wraps the whole loop, so an exception on one customer ends the import, while clients
        /// already written stay written.
        /// </summary>
        private void ImportClients()
        {
            try
            {
                // Customers are read in ascending code order, so local clients are written in code
                // order.
                IOrderedQueryable<Customer> customers = api.Customer.Get().OrderBy(c => c.Code);
                foreach (Customer customer in customers)
                {
                    // Customers with code 0 or an empty name are skipped, because the code becomes
                    // the local RefNo and the name becomes the client name.
                    if ((customer.Code == 0) || (String.IsNullOrEmpty(customer.Name)))
                        continue;

                    //first search is there a client added with this id. 
                    var clients = new GenericCollection("Clients");
                    clients.Criteria = "RecordDeleted = 0 AND RefNo = " + customer.Code + " AND CompanyID = " + m_Department.Company.ID.ToString();
                    clients.ReadCollection();

                    Client currClient = null;
                    // A new client gets fixed defaults and the first client group. An existing
                    // client keeps its payment flag, type and group, and only the fields set below
                    // are refreshed.
                    if (clients.Count == 0)
                    {
                        currClient = new Client();
                        currClient.RefNo = Convert.ToInt64(customer.Code);
                        currClient.Payment = false;
                        currClient.ClientType = ClientType.Normal;
                        currClient.Company = BOLibrary.CurrentCompany;
                        currClient.ClientGroup = m_ClientGroups[0] as ClientGroup;
                    }
                    else
                    {
                        // When several clients share the RefNo, only the first one read is
                        // updated.
                        currClient = clients[0] as Client;
                    }
                    currClient.Name = customer.Name;
                    // An empty VAT number leaves any stored OrgNo unchanged. Address1, by
                    // contrast, is always overwritten and becomes null when the customer has no
                    // mail address.
                    if (!String.IsNullOrEmpty(customer.VatNumber))
                        currClient.OrgNo = customer.VatNumber;
                    currClient.Address1 = customer.MailAddress?.Address1;

                    // A missing IsVatFree value counts as not tax exempt.
                    currClient.TaxExempt = customer.IsVatFree != null ? (bool)customer.IsVatFree : false;

                    currClient.RecordEdited = DateTime.Now;

                    // A missing mail address, or a zip code that yields 0, skips the postcode
                    // lookup and leaves the client's stored postcode as it was.
                    int postCode = customer.MailAddress == null ? 0 : ROLibrary.NumericValue(customer.MailAddress.ZipCode);

                    if (postCode != 0)
                    {
                        // Any failure in the lookup is swallowed, so the client is still written,
                        // only without a new postcode.
                        try
                        {
                            // Rows are first selected by the numeric PostCode column and then
                            // confirmed by comparing the zip_code text with the same number; the
                            // first matching row wins. Collection entries are keyed as "k" plus
                            // the row ID, so a row with ID 42 is read as "k42".
                            DataRow[] matchingRows = m_PostCodes.TableValue.Select("PostCode = " + postCode.ToString());
                            foreach (DataRow currRow in matchingRows)
                            {
                                if (currRow["zip_code"].ToString() == postCode.ToString())
                                {
                                    currClient.PostCode = m_PostCodes["k" + currRow["ID"].ToString()] as PostCode;
                                    // The post office is copied from the chosen postcode record,
                                    // so the client's postcode and post office always come from
                                    // the same row.
                                    currClient.PostOffice = currClient.PostCode.PostOffice;
                                    break;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    Debug.WriteLine(currClient.Name);

                    currClient.Write();
                }
            }
            catch (Exception f)
            {
                // The error is logged against BOLibrary.CurrentDepartment, not against the
                // department passed to the constructor.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface PowerOfficeV2", "Error at clients import", f.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Copies each remote product into a local Product matched by RefNo within the current
        /// company, and creates a product when none matches. As with clients, the try surrounds the
        /// whole loop, so an exception on one product stops the rest, while products already
        /// written stay written.
        /// </summary>
        private void ImportProducts()
        {
            try
            {
                IOrderedQueryable<GoApi.Products.Product> products = api.Product.Get().OrderBy(c => c.Code);
                foreach (GoApi.Products.Product product in products)
                {
                    // The code becomes the local RefNo below, so a code for which NumericValue
                    // yields 0 is skipped before any lookup.
                    if ((ROLibrary.NumericValue(product.Code) == 0))
                        continue;

                    GenericCollection lProducts = new GenericCollection("Products");
                    lProducts.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = " + Convert.ToInt64(product.Code).ToString();
                    lProducts.ReadCollection();
                    TelreTia.Common.BusinessObjects.Product currProduct = null;
                    if (lProducts.Count > 0)
                        currProduct = lProducts[0] as TelreTia.Common.BusinessObjects.Product;
                    else
                        currProduct = new TelreTia.Common.BusinessObjects.Product();
                    // Direction, formula, VAT rate, and the first group and type are set on every
                    // run, for new and existing products alike, so local edits to these fields are
                    // replaced by each import.
                    currProduct.Direction = 3;
                    currProduct.RefNo = Convert.ToInt32(product.Code);
                    currProduct.Name = product.Name;
                    currProduct.Company = BOLibrary.CurrentCompany;
                    currProduct.CalcFormulaId = 0;
                    currProduct.VATPercent = 25;
                    if (m_ProductGroups.Count > 0)
                        currProduct.ProductGroup = m_ProductGroups[0] as ProductGroup;
                    if (m_ProductTypes.Count > 0)
                        currProduct.ProductType = m_ProductTypes[0] as ProductType;

                    // AccountNo holds the sales account and, when both exist, a comma and the
                    // VAT-exempt sales account; for example, 3000 and 3100 become "3000,3100". The
                    // export methods split this text at the comma to rebuild the remote accounts.
                    if ((product.SalesAccount != null))
                        currProduct.AccountNo = product.SalesAccount.ToString();
                    if ((product.VatExemptSalesAccount != null))
                        currProduct.AccountNo = currProduct.AccountNo + (String.IsNullOrEmpty(currProduct.AccountNo) ? string.Empty : ",") + product.VatExemptSalesAccount.ToString();
                    // The unit text is compared in lower case: m3 maps to unit 7, ea to 6, kg to
                    // 2, and anything else to 1. The export switches map 7, 6 and 2 back to M3, EA
                    // and KGS.
                    if (product.Unit.ToLower() == "m3")
                        currProduct["UnitID"].Value = 7;
                    else if (product.Unit.ToLower() == "ea")
                        currProduct["UnitID"].Value = 6;
                    else if (product.Unit.ToLower() == "kg")
                        currProduct["UnitID"].Value = 2;
                    else
                        currProduct["UnitID"].Value = 1;

                    currProduct.Write();
                }
            }
            catch (Exception f)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface PowerOfficeV2", "Error at products import", f.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }
        #endregion



        #region Export methods
        /// <summary>
        /// Runs EndWeighingsAsync on the thread pool and blocks until it finishes, so a caller on a
        /// UI thread does not deadlock. An exception from the export reaches the caller wrapped in
        /// an AggregateException. The method returns true or throws; it never returns false.
        /// </summary>
        public bool EndWeighings(IEnumerable<Order> grpOrders, DateTime exportDate, string fileName = null, string fileContent = null)
        {
            return Task.Run(() => EndWeighingsAsync(grpOrders, exportDate, fileName, fileContent)).Result;
        }

        /// <summary>
        /// Only the first order picks the remote customer and the draft invoice, and the lines of
        /// every order in grpOrders go onto that one invoice, so the group should share one client,
        /// project and department.
        /// </summary>
        private async Task<bool> EndWeighingsAsync(IEnumerable<Order> grpOrders, DateTime exportDate, string fileName = null, string fileContent = null)
        {
            try
            {
                // An empty sequence gives null here; the first member access below then throws,
                // and the catch logs and rethrows the error.
                Order orderMain = grpOrders.FirstOrDefault();

                // prepare connection
                AuthorizationSettings settings = new AuthorizationSettings
                {
                    ApplicationKey = m_WSUserName,
                    ClientKey = m_WSPassword,
                    TokenStore = new BasicInMemoryTokenStore()
                };
                if (m_WSUserType == "Production")
                    settings.EndPointHost = new Host(EndPointMode.Production, m_WSAddress);
                else
                    settings.EndPointHost = new Host(EndPointMode.Demo, m_WSAddress);

                // Each export makes a new connection with its own in-memory token store and stores
                // it in the shared api field.
                api = await GoApi.Go.CreateAsync(settings);




                long clientRefNo = orderMain.Client.RefNo;
                string depRefNo = orderMain.Department.RefNo.ToString();


                // An existing draft with the same customer code, the project name as contract
                // number, and the same department code is reused. Several exports for one client
                // and project therefore add to one invoice for as long as it stays in draft
                // status.
                OutgoingInvoiceListItem invoice = api.OutgoingInvoice.List().Where(i =>
                    i.Status == OutgoingInvoiceStatus.Draft &&
                    i.CustomerCode == clientRefNo &&
                    i.ContractNo == orderMain.ProjectName &&
                    i.DepartmentCode == depRefNo).FirstOrDefault();

                OutgoingInvoice outInvoice;
                Guid outInvoiceID;
                if (invoice != null)
                {
                    outInvoiceID = (Guid)invoice.Id;
                    outInvoice = api.OutgoingInvoice.Get(outInvoiceID);
                }
                else
                {
                    // The remote customer is created or refreshed from the local client only when
                    // no draft is found; while a matching draft exists, client changes are not
                    // sent.
                    Customer customer = api.Customer.Get().Where(c => c.Code == orderMain.Client.RefNo).FirstOrDefault();
                    if (customer == null)
                        customer = new Customer { Code = orderMain.Client.RefNo };
                    customer.VatNumber = orderMain.Client.OrgNo;
                    customer.IsVatFree = orderMain.Client.TaxExempt;
                    // A client in group ID 2 is sent as a person, with the name split at its last
                    // space: "X Y Z" gives LastName "X Y" and FirstName "Z". A name with no space
                    // goes wholly into LastName.
                    if (orderMain.Client.ClientGroup.ID == 2)
                    {
                        customer.IsPerson = true;
                        if (orderMain.Client.Name.Contains(" "))
                        {
                            customer.LastName = orderMain.Client.Name.Substring(0, orderMain.Client.Name.LastIndexOf(" ")).Trim();
                            customer.FirstName = orderMain.Client.Name.Substring(orderMain.Client.Name.LastIndexOf(" ")).Trim();
                        }
                        else
                            customer.LastName = orderMain.Client.Name;
                    }
                    else
                    {
                        customer.IsPerson = false;
                        customer.Name = orderMain.Client.Name;
                    }
                    // The address line is set only when the client has one, so an empty local
                    // address keeps the remote address line. A mail address created at this step
                    // is marked as primary.
                    if (!string.IsNullOrEmpty(orderMain.Client.Address1))
                    {
                        if (customer.MailAddress == null)
                        {
                            customer.MailAddress = new Address();
                            customer.MailAddress.IsPrimary = true;
                        }
                        customer.MailAddress.Address1 = orderMain.Client.Address1;
                    }
                    // Zip code and city are filled only for a customer not yet saved remotely,
                    // that is one with no Id, and only from a postcode already stored locally. An
                    // existing customer keeps its remote postal data.
                    if (!orderMain.Client.PostCode.IsNew && (customer.Id == null))
                    {
                        if (customer.MailAddress == null)
                            customer.MailAddress = new Address();
                        customer.MailAddress.ZipCode = orderMain.Client.PostCode.Code;
                        customer.MailAddress.City = orderMain.Client.PostCode.PostOffice;
                    }
                    customer.PhoneNumber = orderMain.Client.Tel1;
                    customer.EmailAddress = orderMain.Client.Email;
                    // The customer is saved before the invoice below, which refers to it by
                    // customer code.
                    api.Customer.Save(customer);



                    // add an invoice
                    outInvoice = new OutgoingInvoice
                    {
                        CustomerCode = orderMain.Client.RefNo,
                        CustomerReference = string.IsNullOrEmpty(orderMain.Project.Address1) ? orderMain.Client.Name : orderMain.Project.Address1,
                        DepartmentCode = orderMain.Department.RefNo.ToString(),
                        Status = OutgoingInvoiceStatus.Draft,
                        DeliveryDate = orderMain.DeliveryDate != DateTime.MinValue ? orderMain.DeliveryDate : orderMain.S2_Datetime,
                        ContractNo = orderMain.ProjectName
                    };
                    // The customer reference is the project's first address line, or the client
                    // name when that line is empty. The delivery date falls back to S2_Datetime
                    // when DeliveryDate is unset. The purchase order number is set only for a
                    // project already stored locally.
                    if (!orderMain.Project.IsNew)
                        outInvoice.PurchaseOrderNo = orderMain.ProjectRefNo.ToString();

                    // Only the Id of the saved invoice is kept; each line step below reloads the
                    // invoice by this Id.
                    outInvoiceID = api.OutgoingInvoice.Save(outInvoice).Id.Value;
                }

                // One attachment is saved on every export, whether the draft is reused or new, so
                // repeated exports to one draft each add an attachment.
                InvoiceAttachment attachment = new InvoiceAttachment
                {
                    InvoiceId = outInvoiceID,
                    FileName = fileName,
                    Base64EncodedData = fileContent
                };
                api.InvoiceAttachment.Save(attachment);




                // The summed path runs when the setting uppercases to "SUM". Any other value
                // writes one invoice line per order line, and that path can update lines written
                // by earlier exports.
                if (m_WSDateFormat.ToUpper() == "SUM")
                {
                    // Lines from all orders are flattened, ordered by product reference, and
                    // grouped by product ID, discount type, discount value and unit price, so one
                    // product sold at two prices forms two groups. The groups keep the order of
                    // their first line, which here is product reference order.
                    var prodGrpLines = from p
                                       in grpOrders.Select(o => o.Lines).SelectMany(l => l.ToList<OrderLine>())
                                       orderby p.ProductRefNo
                                       group p by new
                                       {
                                           ID = p.Product.ID,
                                           DiscountType = p.DiscountType,
                                           DiscountValue = p.DiscountValue,
                                           UnitPrice = p.ProdUnitPrice
                                       };

                    foreach (var prodLines in prodGrpLines)
                    {
                        // The first line of each group supplies the product, name, discount and
                        // price for the summed invoice line.
                        var line = prodLines.FirstOrDefault();
                        var prod = prodLines.FirstOrDefault().Product;

                        // The invoice is reloaded before each group, so every save sends the
                        // server copy together with all lines saved so far.
                        outInvoice = api.OutgoingInvoice.Get(outInvoiceID); //get again
                        // Summed lines are always appended; unlike the per-line path, no earlier
                        // invoice line is looked up.
                        OutgoingInvoiceLine outInvoiceLine = new OutgoingInvoiceLine();
                        outInvoice.OutgoingInvoiceLines.Add(outInvoiceLine);

                        //check if product exists
                        string productRef = line.ProductRefNo.ToString();
                        // A product missing remotely is created with sales account 3000, unless
                        // the local AccountNo gives accounts: "3000,3100" sets sales 3000 and
                        // exempt 3100, and a single number sets only the sales account. Text that
                        // does not convert to a number throws, which ends the export.
                        GoApi.Products.Product product = api.Product.Get().Where(c => c.Code == productRef).FirstOrDefault();
                        if (product == null)
                        {
                            GoApi.Products.Product myNewProduct = new GoApi.Products.Product
                            {
                                Code = line.ProductRefNo.ToString(),
                                Name = line.ProductName,
                                SalesAccount = 3000
                            };
                            if (!string.IsNullOrEmpty(line.Product.AccountNo))
                            {
                                if (line.Product.AccountNo.Contains(","))
                                {
                                    myNewProduct.SalesAccount = Convert.ToInt32(line.Product.AccountNo.Split(',')[0]);
                                    myNewProduct.VatExemptSalesAccount = Convert.ToInt32(line.Product.AccountNo.Split(',')[1]);
                                }
                                else
                                {
                                    myNewProduct.SalesAccount = Convert.ToInt32(line.Product.AccountNo);
                                    myNewProduct.VatExemptSalesAccount = null;
                                }
                            }

                            // Unit IDs 2, 6 and 7 map to KGS, EA and M3; every other ID becomes
                            // PCE.
                            switch (line.Product.Unit.ID)
                            {
                                case 2:
                                    myNewProduct.UnitOfMeasureCode = UnitOfMeasureCode.KGS;
                                    break;
                                case 6:
                                    myNewProduct.UnitOfMeasureCode = UnitOfMeasureCode.EA;
                                    break;
                                case 7:
                                    myNewProduct.UnitOfMeasureCode = UnitOfMeasureCode.M3;
                                    break;
                                default:
                                    myNewProduct.UnitOfMeasureCode = UnitOfMeasureCode.PCE;
                                    break;
                            }

                            api.Product.Save(myNewProduct);
                        }

                        outInvoiceLine.LineType = VoucherLineType.Product;
                        outInvoiceLine.ProductCode = line.ProductRefNo.ToString();
                        outInvoiceLine.Description = line.ProductName;

                        // The quantity sums Net for units of category 0 and M3stk otherwise, and
                        // it is negated when the first order is deleted. For example, two lines
                        // with Net 1000 and 500 in category 0 give 1500, or -1500 when the first
                        // order is deleted.
                        outInvoiceLine.Quantity = (orderMain.IsDeleted ? -1 : 1) * (line.Product.Unit.Category == 0 ? prodLines.Sum((l) => { return l.Net; }) : prodLines.Sum((l) => { return l.M3stk; }));

                        // Unit IDs other than 1, 2, 6 and 7 leave the unit code of the line unset.
                        switch (line.Product.Unit.ID)
                        {
                            case 1:
                                outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.PCE;
                                break;
                            case 2:
                                outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.KGS;
                                break;
                            case 6:
                                outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.EA;
                                break;
                            case 7:
                                outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.M3;
                                break;

                        }
                        outInvoiceLine.ExemptVat = false;
                        // UnitCost carries a local order line ID, not a cost; here it is the ID of
                        // the group's first line.
                        outInvoiceLine.UnitCost = line.ID;
                        if (!NoPrices)
                        {
                            // A percent discount is sent as the stored value divided by 100,
                            // together with the list price. Any other discount type sends the
                            // price returned by ProductDiscountedPrice with a discount percent of
                            // zero.
                            if (line.DiscountType == DiscountType.Percent)
                            {
                                outInvoiceLine.DiscountPercent = line.DiscountValue / 100;
                                outInvoiceLine.UnitPrice = line.ProdUnitPrice;
                            }
                            else
                            {
                                outInvoiceLine.DiscountPercent = 0;
                                outInvoiceLine.UnitPrice = line.ProductDiscountedPrice();
                            }
                        }
                        // Each summed line is saved on its own, so every group costs one save
                        // call.
                        api.OutgoingInvoice.Save(outInvoice);
                    }

                }
                else
                {
                    // Each order line is handled on its own: the invoice is reloaded, an earlier
                    // line whose UnitCost equals the order line ID is looked up, and the line is
                    // then deleted, skipped, updated or added.
                    foreach (Order order in grpOrders)
                    {
                        foreach (OrderLine oLine in order.Lines)
                        {
                            outInvoice = api.OutgoingInvoice.Get(outInvoiceID); //get again
                            OutgoingInvoiceLine outInvoiceLine = null;

                            var lines = outInvoice.OutgoingInvoiceLines;
                            foreach (var line in lines)
                            {
                                if (line.UnitCost == oLine.ID)
                                {
                                    outInvoiceLine = line;
                                    break;
                                }
                            }

                            // A deleted order or line removes its earlier invoice line and skips
                            // the rest. If no earlier line exists, a deleted line is skipped, and a
                            // deleted order falls through and is written with a negative quantity.
                            if (outInvoiceLine != null && (order.IsDeleted || oLine.IsDeleted))
                            {
                                outInvoiceLine.IsDeleted = true;
                                api.OutgoingInvoice.Save(outInvoice);
                                continue;
                            }

                            if (outInvoiceLine == null && oLine.IsDeleted && !order.IsDeleted) continue;

                            // A line found above is updated in place, so re-exporting an edited
                            // weighing replaces its values instead of adding a second line.
                            if (outInvoiceLine == null)
                            {
                                outInvoiceLine = new OutgoingInvoiceLine();
                                outInvoice.OutgoingInvoiceLines.Add(outInvoiceLine);
                            }


                            //check if product exists
                            string productRef = oLine.ProductRefNo.ToString();
                            // Products are created as in the summed path, except that here an
                            // unknown unit ID leaves the unit code unset instead of using PCE.
                            GoApi.Products.Product product = api.Product.Get().Where(c => c.Code == productRef).FirstOrDefault();
                            if (product == null)
                            {
                                GoApi.Products.Product myNewProduct = new GoApi.Products.Product
                                {
                                    Code = oLine.ProductRefNo.ToString(),
                                    Name = oLine.ProductName,
                                    SalesAccount = 3000
                                };
                                if (!string.IsNullOrEmpty(oLine.Product.AccountNo))
                                {
                                    if (oLine.Product.AccountNo.Contains(","))
                                    {
                                        myNewProduct.SalesAccount = Convert.ToInt32(oLine.Product.AccountNo.Split(',')[0]);
                                        myNewProduct.VatExemptSalesAccount = Convert.ToInt32(oLine.Product.AccountNo.Split(',')[1]);
                                    }
                                    else
                                    {
                                        myNewProduct.SalesAccount = Convert.ToInt32(oLine.Product.AccountNo);
                                        myNewProduct.VatExemptSalesAccount = null;
                                    }
                                }

                                switch (oLine.Product.Unit.ID)
                                {
                                    case 1:
                                        myNewProduct.UnitOfMeasureCode = UnitOfMeasureCode.PCE;
                                        break;
                                    case 2:
                                        myNewProduct.UnitOfMeasureCode = UnitOfMeasureCode.KGS;
                                        break;
                                    case 6:
                                        myNewProduct.UnitOfMeasureCode = UnitOfMeasureCode.EA;
                                        break;
                                    case 7:
                                        myNewProduct.UnitOfMeasureCode = UnitOfMeasureCode.M3;
                                        break;

                                }

                                api.Product.Save(myNewProduct);
                            }

                            outInvoiceLine.LineType = VoucherLineType.Product;
                            outInvoiceLine.ProductCode = oLine.ProductRefNo.ToString();
                            // The description joins the product name, five spaces, "REF - ", the
                            // vehicle registration, the running number and the date as
                            // day/month/year, giving for example "Sand     REF - AB12345 / 17 / "
                            // followed by the date. The date is DeliveryDate, or S2_Datetime when
                            // DeliveryDate is unset.
                            outInvoiceLine.Description = oLine.ProductName + "     REF - " + order.VehicleRegNo + " / " + order.DepRunningNo + " / " + (order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime).ToString("dd/MM/yyyy");

                            // The quantity is M3stk when it is positive and Net otherwise, negated
                            // for a deleted order. For example, M3stk 0 and Net 820 give 820, or
                            // -820 when the order is deleted.
                            outInvoiceLine.Quantity = (order.IsDeleted ? -1 : 1) * (oLine.M3stk > 0 ? oLine.M3stk : oLine.Net);

                            switch (oLine.Product.Unit.ID)
                            {
                                case 2:
                                    outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.KGS;
                                    break;
                                case 6:
                                    outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.EA;
                                    break;
                                case 7:
                                    outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.M3;
                                    break;
                                case 1:
                                    outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.PCE;
                                    break;
                            }
                            outInvoiceLine.ExemptVat = false;
                            // Storing the order line ID lets a later export of the same line find
                            // this invoice line again, to update or delete it.
                            outInvoiceLine.UnitCost = oLine.ID;
                            if (!NoPrices)
                            {
                                if (oLine.DiscountType == DiscountType.Percent)
                                {
                                    outInvoiceLine.DiscountPercent = oLine.DiscountValue / 100;
                                    outInvoiceLine.UnitPrice = oLine.ProdUnitPrice;
                                }
                                else
                                {
                                    outInvoiceLine.DiscountPercent = 0;
                                    outInvoiceLine.UnitPrice = oLine.ProductDiscountedPrice();
                                }
                            }
                            // Each line is saved separately, so lines saved before a failure stay
                            // on the remote draft while the local orders below are not marked as
                            // exported.
                            api.OutgoingInvoice.Save(outInvoice);

                            outInvoiceLine = null;
                        }
                    }

                }


                // This is reached only when every remote step finished without an exception. Each
                // order gets the current date as an eight-digit number in year, month, day order,
                // and each line gets the full timestamp; every line is written before its order.
                foreach (Order order in grpOrders)
                {
                    order.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));

                    foreach (OrderLine line in order.Lines)
                    {
                        line.ExportedID = DateTime.Now;
                        line.Write();
                    }

                    order.Write();
                }

                return true;
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface PowerOfficeV2", "Error exporting weighing", ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
                // The error is logged and then rethrown, so EndWeighings passes it on to its
                // caller.
                throw ex;
            }
        }

        #endregion

        #region  DFD 
        /// <summary>
        /// Exports one or more weighings done at one stage.
        /// </summary>
        /// <param name="grpOrders">Weighings to be exported.</param>
        /// <param name="exportDate">Date of the export.</param>
        /// <returns>True if export is successful, otherwise false.</returns>
        public bool EndWeighingsDFD(IEnumerable<Order> grpOrders, DateTime exportDate, string fileName = null, string fileContent = null)
        {
            // This is the same thread-pool wrapper as EndWeighings; it returns true or throws.
            return Task.Run(() => EndWeighingsDFDAsync(grpOrders, exportDate, fileName, fileContent)).Result;
        }

        /// <summary>
        /// Follows the same steps as EndWeighingsAsync, and in addition links a bank account to a
        /// refreshed customer whose local client has an IBAN.
        /// </summary>
        private async Task<bool> EndWeighingsDFDAsync(IEnumerable<Order> grpOrders, DateTime exportDate, string fileName = null, string fileContent = null)
        {
            try
            {
                Order orderMain = grpOrders.FirstOrDefault();
                // prepare connection
                AuthorizationSettings settings = new AuthorizationSettings
                {
                    ApplicationKey = m_WSUserName,
                    ClientKey = m_WSPassword,
                    TokenStore = new BasicInMemoryTokenStore()
                };
                if (m_WSUserType == "Production")
                    settings.EndPointHost = new Host(EndPointMode.Production, m_WSAddress);
                else
                    settings.EndPointHost = new Host(EndPointMode.Demo, m_WSAddress);

                api = await GoApi.Go.CreateAsync(settings);

                long clientRefNo = orderMain.Client.RefNo;
                string depRefNo = orderMain.Department.RefNo.ToString();


                // The same draft reuse rule applies as in EndWeighingsAsync: matching customer
                // code, the project name as contract number, and matching department code.
                OutgoingInvoiceListItem invoice = api.OutgoingInvoice.List().Where(i =>
                    i.Status == OutgoingInvoiceStatus.Draft &&
                    i.CustomerCode == clientRefNo &&
                    i.ContractNo == orderMain.ProjectName &&
                    i.DepartmentCode == depRefNo).FirstOrDefault();

                OutgoingInvoice outInvoice;
                Guid outInvoiceID;
                if (invoice != null)
                {
                    outInvoiceID = (Guid)invoice.Id;
                    outInvoice = api.OutgoingInvoice.Get(outInvoiceID);
                }
                else
                {
                    Customer customer = api.Customer.Get().Where(c => c.Code == orderMain.Client.RefNo).FirstOrDefault();
                    if (customer == null)
                        customer = new Customer { Code = orderMain.Client.RefNo };
                    customer.VatNumber = orderMain.Client.OrgNo;
                    customer.IsVatFree = orderMain.Client.TaxExempt;
                    if (orderMain.Client.ClientGroup.ID == 2)
                    {
                        customer.IsPerson = true;
                        if (orderMain.Client.Name.Contains(" "))
                        {
                            customer.LastName = orderMain.Client.Name.Substring(0, orderMain.Client.Name.LastIndexOf(" ")).Trim();
                            customer.FirstName = orderMain.Client.Name.Substring(orderMain.Client.Name.LastIndexOf(" ")).Trim();
                        }
                        else
                            customer.LastName = orderMain.Client.Name;
                    }
                    else
                    {
                        customer.IsPerson = false;
                        customer.Name = orderMain.Client.Name;
                    }
                    if (!string.IsNullOrEmpty(orderMain.Client.Address1))
                    {
                        if (customer.MailAddress == null)
                        {
                            customer.MailAddress = new Address();
                            customer.MailAddress.IsPrimary = true;
                        }
                        customer.MailAddress.Address1 = orderMain.Client.Address1;
                    }
                    if (!orderMain.Client.PostCode.IsNew && (customer.Id == null))
                    {
                        if (customer.MailAddress == null)
                            customer.MailAddress = new Address();
                        customer.MailAddress.ZipCode = orderMain.Client.PostCode.Code;
                        customer.MailAddress.City = orderMain.Client.PostCode.PostOffice;
                    }
                    customer.PhoneNumber = orderMain.Client.Tel1;
                    customer.EmailAddress = orderMain.Client.Email;
                    if (!string.IsNullOrEmpty(orderMain.Client.IBAN))
                    {
                        // An account is added only when none with this IBAN is linked to the
                        // customer. A new customer is saved first, so it has an Id here.
                        if (customer.Id == null) customer = api.Customer.Save(customer);
                        var bank = api.PartyBankAccount.Get().Where(c => c.PartyId == customer.Id && c.Code == orderMain.Client.IBAN).FirstOrDefault();
                        if (bank == null)
                        {
                            bank = new PartyBankAccount
                            {
                                Code = orderMain.Client.IBAN,
                                CountryCode = "NO",
                                IsActive = true
                            };
                            // save newly created bank account into customers list of bank accounts
                            api.Customer.PartyBankAccount.Save(customer, bank);
                        }
                    }
                    // A customer that was first saved to get an Id for its bank account is saved a
                    // second time here, with all fields set above.
                    api.Customer.Save(customer);



                    // add an invoice
                    outInvoice = new OutgoingInvoice
                    {
                        CustomerCode = orderMain.Client.RefNo,
                        CustomerReference = string.IsNullOrEmpty(orderMain.Project.Address1) ? orderMain.Client.Name : orderMain.Project.Address1,
                        DepartmentCode = orderMain.Department.RefNo.ToString(),
                        Status = OutgoingInvoiceStatus.Draft,
                        DeliveryDate = orderMain.DeliveryDate != DateTime.MinValue ? orderMain.DeliveryDate : orderMain.S2_Datetime,
                        ContractNo = orderMain.ProjectName
                    };
                    if (!orderMain.Project.IsNew)
                        outInvoice.PurchaseOrderNo = orderMain.ProjectRefNo.ToString();

                    outInvoiceID = api.OutgoingInvoice.Save(outInvoice).Id.Value;
                }

                InvoiceAttachment attachment = new InvoiceAttachment
                {
                    InvoiceId = outInvoiceID,
                    FileName = fileName,
                    Base64EncodedData = fileContent
                };
                api.InvoiceAttachment.Save(attachment);




                // As in EndWeighingsAsync, a setting of "SUM" gives one line per group of product,
                // discount and price.
                if (m_WSDateFormat.ToUpper() == "SUM")
                {
                    var prodGrpLines = from p
                                       in grpOrders.Select(o => o.Lines).SelectMany(l => l.ToList<OrderLine>())
                                       orderby p.ProductRefNo
                                       group p by new
                                       {
                                           ID = p.Product.ID,
                                           DiscountType = p.DiscountType,
                                           DiscountValue = p.DiscountValue,
                                           UnitPrice = p.ProdUnitPrice
                                       };

                    foreach (var prodLines in prodGrpLines)
                    {
                        var line = prodLines.FirstOrDefault();
                        var prod = prodLines.FirstOrDefault().Product;

                        outInvoice = api.OutgoingInvoice.Get(outInvoiceID); //get again
                        OutgoingInvoiceLine outInvoiceLine = new OutgoingInvoiceLine();
                        outInvoice.OutgoingInvoiceLines.Add(outInvoiceLine);

                        //check if product exists
                        string productRef = line.ProductRefNo.ToString();
                        GoApi.Products.Product product = api.Product.Get().Where(c => c.Code == productRef).FirstOrDefault();
                        if (product == null)
                        {
                            GoApi.Products.Product myNewProduct = new GoApi.Products.Product
                            {
                                Code = line.ProductRefNo.ToString(),
                                Name = line.ProductName,
                                SalesAccount = 3000
                            };
                            // New products take their accounts from AccountNo as in the other
                            // export; no unit of measure is set on them in this method.
                            if (!string.IsNullOrEmpty(line.Product.AccountNo))
                            {
                                if (line.Product.AccountNo.Contains(","))
                                {
                                    myNewProduct.SalesAccount = Convert.ToInt32(line.Product.AccountNo.Split(',')[0]);
                                    myNewProduct.VatExemptSalesAccount = Convert.ToInt32(line.Product.AccountNo.Split(',')[1]);
                                }
                                else
                                {
                                    myNewProduct.SalesAccount = Convert.ToInt32(line.Product.AccountNo);
                                    myNewProduct.VatExemptSalesAccount = null;
                                }
                            }

                            api.Product.Save(myNewProduct);
                        }

                        outInvoiceLine.LineType = VoucherLineType.Product;
                        outInvoiceLine.ProductCode = line.ProductRefNo.ToString();
                        outInvoiceLine.Description = line.ProductName;

                        // Net is summed for units of category 0 and M3stk otherwise, and the sum
                        // is negated when the first order is deleted.
                        outInvoiceLine.Quantity = (orderMain.IsDeleted ? -1 : 1) * (line.Product.Unit.Category == 0 ? prodLines.Sum((l) => { return l.Net; }) : prodLines.Sum((l) => { return l.M3stk; }));

                        // Unit IDs 1, 2, 6 and 7 map to PCE, KGS, EA and M3; any other ID leaves
                        // the unit code unset.
                        switch (line.Product.Unit.ID)
                        {
                            case 2:
                                outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.KGS;
                                break;
                            case 6:
                                outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.EA;
                                break;
                            case 7:
                                outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.M3;
                                break;
                            case 1:
                                outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.PCE;
                                break;
                        }
                        outInvoiceLine.ExemptVat = false;
                        // UnitCost holds the ID of the group's first line, as in the summed path
                        // of EndWeighingsAsync.
                        outInvoiceLine.UnitCost = line.ID;
                        if (!NoPrices)
                        {
                            if (line.DiscountType == DiscountType.Percent)
                            {
                                outInvoiceLine.DiscountPercent = line.DiscountValue / 100;
                                outInvoiceLine.UnitPrice = line.ProdUnitPrice;
                            }
                            else
                            {
                                outInvoiceLine.DiscountPercent = 0;
                                outInvoiceLine.UnitPrice = line.ProductDiscountedPrice();
                            }
                        }
                        api.OutgoingInvoice.Save(outInvoice);
                    }

                }
                else
                {
                    // In the per-line path, earlier invoice lines are matched by a UnitCost equal
                    // to the order line ID.
                    foreach (Order order in grpOrders)
                    {
                        foreach (OrderLine oLine in order.Lines)
                        {
                            outInvoice = api.OutgoingInvoice.Get(outInvoiceID); //get again
                            OutgoingInvoiceLine outInvoiceLine = null;

                            var lines = outInvoice.OutgoingInvoiceLines;
                            foreach (var line in lines)
                            {
                                if (line.UnitCost == oLine.ID)
                                {
                                    outInvoiceLine = line;
                                    break;
                                }
                            }

                            // The deletion rules match EndWeighingsAsync: a found line is marked
                            // deleted, and a missing line whose order line alone is deleted is
                            // skipped.
                            if (outInvoiceLine != null && (order.IsDeleted || oLine.IsDeleted))
                            {
                                outInvoiceLine.IsDeleted = true;
                                api.OutgoingInvoice.Save(outInvoice);
                                continue;
                            }

                            if (outInvoiceLine == null && oLine.IsDeleted && !order.IsDeleted) continue;

                            if (outInvoiceLine == null)
                            {
                                outInvoiceLine = new OutgoingInvoiceLine();
                                outInvoice.OutgoingInvoiceLines.Add(outInvoiceLine);
                            }


                            //check if product exists
                            string productRef = oLine.ProductRefNo.ToString();
                            GoApi.Products.Product product = api.Product.Get().Where(c => c.Code == productRef).FirstOrDefault();
                            if (product == null)
                            {
                                GoApi.Products.Product myNewProduct = new GoApi.Products.Product
                                {
                                    Code = oLine.ProductRefNo.ToString(),
                                    Name = oLine.ProductName,
                                    SalesAccount = 3000
                                };
                                if (!string.IsNullOrEmpty(oLine.Product.AccountNo))
                                {
                                    if (oLine.Product.AccountNo.Contains(","))
                                    {
                                        myNewProduct.SalesAccount = Convert.ToInt32(oLine.Product.AccountNo.Split(',')[0]);
                                        myNewProduct.VatExemptSalesAccount = Convert.ToInt32(oLine.Product.AccountNo.Split(',')[1]);
                                    }
                                    else
                                    {
                                        myNewProduct.SalesAccount = Convert.ToInt32(oLine.Product.AccountNo);
                                        myNewProduct.VatExemptSalesAccount = null;
                                    }
                                }

                                api.Product.Save(myNewProduct);
                            }

                            outInvoiceLine.LineType = VoucherLineType.Product;
                            outInvoiceLine.ProductCode = oLine.ProductRefNo.ToString();
                            outInvoiceLine.Description = oLine.ProductName + "     REF - " + order.VehicleRegNo + " / " + order.DepRunningNo + " / " + (order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime).ToString("dd/MM/yyyy");

                            // The quantity is M3stk when it is positive and Net otherwise, negated
                            // when the order is deleted.
                            outInvoiceLine.Quantity = (order.IsDeleted ? -1 : 1) * (oLine.M3stk > 0 ? oLine.M3stk : oLine.Net);

                            switch (oLine.Product.Unit.ID)
                            {
                                case 2:
                                    outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.KGS;
                                    break;
                                case 6:
                                    outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.EA;
                                    break;
                                case 7:
                                    outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.M3;
                                    break;
                                case 1:
                                    outInvoiceLine.UnitOfMeasureCode = UnitOfMeasureCode.PCE;
                                    break;
                            }
                            outInvoiceLine.ExemptVat = false;
                            outInvoiceLine.UnitCost = oLine.ID;
                            if (!NoPrices)
                            {
                                if (oLine.DiscountType == DiscountType.Percent)
                                {
                                    outInvoiceLine.DiscountPercent = oLine.DiscountValue / 100;
                                    outInvoiceLine.UnitPrice = oLine.ProdUnitPrice;
                                }
                                else
                                {
                                    outInvoiceLine.DiscountPercent = 0;
                                    outInvoiceLine.UnitPrice = oLine.ProductDiscountedPrice();
                                }
                            }
                            // Each line is saved separately, so a failure leaves earlier lines on
                            // the draft and skips the local export stamps.
                            api.OutgoingInvoice.Save(outInvoice);

                            outInvoiceLine = null;
                        }
                    }

                }


                // Orders get the current date as an eight-digit number and lines get the full
                // timestamp, with each line written before its order.
                foreach (Order order in grpOrders)
                {
                    order.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));

                    foreach (OrderLine line in order.Lines)
                    {
                        line.ExportedID = DateTime.Now;
                        line.Write();
                    }

                    order.Write();
                }

                return true;
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface PowerOfficeV2", "Error exporting weighing", ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
                // The error is logged and then rethrown to EndWeighingsDFD, whose caller receives
                // it wrapped in an AggregateException.
                throw ex;
            }
        }
        #endregion
    }
}
