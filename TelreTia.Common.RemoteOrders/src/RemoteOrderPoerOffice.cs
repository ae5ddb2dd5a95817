/*
 * Links a department to a remote accounting service through the GoApi client. Its customers and
 * products are copied into local Client and Product records, and finished weighings are sent out
 * as lines on open outgoing invoices. The constructor reads the department's connection settings
 * and sets BOLibrary.CurrentCompany, which the imports use. StartProcessPrimaryData connects,
 * loads the lookup collections and then imports clients before products. EndWeighing and
 * WeighingDeleted run ProcessInvoice synchronously. ProcessInvoice opens its own connection, finds
 * or creates the invoice and adds, updates or marks deleted one line per order line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

using System.Data;

using TelreTia.Common;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;


using Newtonsoft.Json;

using System.Data.OleDb;

using TelreTia.Common.AxaptaWSClient;
using System.Threading.Tasks;
using GoApi;
using GoApi.Core;
using GoApi.Core.Global;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderPoerOffice : RemoteOrder
    {

        #region Instance variables

        //GenericCollection for order bos
        GenericCollection m_ProductTypes;
        /// <summary>
        /// Filtered to the department's company and read in StartProcessPrimaryData. The imports
        /// use the first entry as the default group or type for records they write, so these must
        /// be read before ImportClients or ImportProducts runs.
        /// </summary>
        GenericCollection m_ProductGroups;
        /// <summary>
        /// Holds undeleted post codes for all companies. ImportClients selects rows from its table
        /// and fetches the PostCode object by the key "k" plus the row ID.
        /// </summary>
        GenericCollection m_PostCodes;

        /// <summary>
        /// New local clients created by ImportClients are put in the first group of this
        /// collection.
        /// </summary>
        GenericCollection m_ClientGroups;

        //Caller department
        Department m_Department = null;

        /// <summary>
        /// Read once in the constructor. StartProcessPrimaryData and ProcessInvoice both build
        /// their authorization settings from these four values.
        /// </summary>
        private string m_WSAddress;
        private string m_WSUserName;
        private string m_WSPassword;
        /// <summary>
        /// Only the exact value "Production" selects production endpoint mode. Any other value,
        /// including the default, uses custom mode with m_WSAddress.
        /// </summary>
        private string m_WSUserType;

        /// <summary>
        /// When true, EndWeighing exports only if ForceExport is set.
        /// </summary>
        private bool m_WSNoSaveDirectly = false;
        /// <summary>
        /// Created in StartProcessPrimaryData and replaced on every ProcessInvoice call.
        /// ImportClients and ImportProducts read it, so they depend on StartProcessPrimaryData
        /// having connected first.
        /// </summary>
        private Go api = null;
        #endregion

        #region Constructor

        public RemoteOrderPoerOffice(Department department, bool importLocally)
            : base(department, importLocally)
        {
            // Every setting is looked up by this department ID and falls back to the given default
            // when the department has no value.
            var departmentProcess = department.ID;

            // The company is also copied into BOLibrary.CurrentCompany. ImportProducts filters by
            // it and both imports assign it to new records.
            m_Department = department;

            //set current company used for collection criteria
            BOLibrary.CurrentCompany = m_Department.Company;

            m_WSUserName = Engine.GetDBSettings(departmentProcess, "WSLogin", "<application-key>");
            m_WSPassword = Engine.GetDBSettings(departmentProcess, "WSPassword", "<client-key>");
            m_WSUserType = Engine.GetDBSettings(departmentProcess, "WSUserType", "Demo");

            // Only the exact string "True" enables it; any other stored text leaves it false.
            m_WSNoSaveDirectly = Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "False") == "True";

            m_WSAddress = Engine.GetDBSettings(departmentProcess, "WSUrl", "https://api-demo.poweroffice.net");

            ProcessPrimaryData = true;

        }
        #endregion

        #region Methods

        #region RemoteOrder

        /// <summary>
        /// This connects to the service and then imports customers and products. It returns when
        /// the import is done, and an exception before the imports reaches the caller, wrapped in
        /// an AggregateException when the connection fails.
        /// </summary>
        public override void StartProcessPrimaryData()
        {
            var authorizationSettings = new AuthorizationSettings()
            {
                ApplicationKey = m_WSUserName,
                ClientKey = m_WSPassword,
                TokenStore = new BasicTokenStore("my.tokenstore", null)
            };

            if (m_WSUserType == "Production") authorizationSettings.EndPointHost = new GoApi.Core.Global.Settings.Host(GoApi.Core.Global.Settings.EndPointMode.Production, m_WSAddress);
            else authorizationSettings.EndPointHost = new GoApi.Core.Global.Settings.Host(GoApi.Core.Global.Settings.EndPointMode.Custom, m_WSAddress);

            // The connection is stored in api, which the two import calls at the end of this
            // method read.
            api = Task.Run(() => Go.CreateAsync(authorizationSettings, null)).Result;

            m_ProductTypes = new GenericCollection("ProductTypes");
            // Each collection filter embeds the company ID and excludes deleted records before the
            // read.
            m_ProductTypes.Criteria = "RecordDeleted = 0  AND CompanyID = " + m_Department.Company.ID.ToString();
            m_ProductTypes.ReadCollection();

            m_ProductGroups = new GenericCollection("ProductGroups");
            m_ProductGroups.Criteria = "RecordDeleted = 0  AND CompanyID = " + m_Department.Company.ID.ToString();
            m_ProductGroups.ReadCollection();

            m_ClientGroups = new GenericCollection("ClientGroups");
            m_ClientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
            m_ClientGroups.ReadCollection();

            m_PostCodes = new GenericCollection("PostCodes");
            m_PostCodes.Criteria = "RecordDeleted = 0";
            // Unlike the collections above, post codes are not limited to a company, and they are
            // read with false passed to ReadCollection.
            m_PostCodes.ReadCollection(false);

            // Each import catches and logs its own exceptions, so a failed client import still
            // lets the product import run.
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

        /// <summary>
        /// Copies every remote customer with a code and a name into a local Client, matched by
        /// RefNo. Existing clients are updated and missing ones are created.
        /// </summary>
        private void ImportClients()
        {
            try
            {
                // The whole loop is inside one try, so any exception stops the remaining customers
                // and is logged once.
                var clients = api.Customer.Get().OrderBy(c => c.Code) ;

                foreach (GoApi.Party.Customer cl in clients)
                {
                    if (cl.Code == 0 || string.IsNullOrEmpty(cl.Name)) continue;


                    GenericCollection clients2 = new GenericCollection("Clients");
                    // The remote customer code is the only link to the local record: it must equal
                    // RefNo within the company.
                    clients2.Criteria = "RecordDeleted = 0 AND RefNo = " + cl.Code.ToString() + " AND CompanyID = " + m_Department.Company.ID.ToString();
                    clients2.ReadCollection();

                    Client client;
                    // New clients get fixed defaults (no payment flag, a fixed client type, the
                    // current company and the first client group). Existing clients keep these
                    // values.
                    if (clients2.Count == 0)
                    {
                        client = new Client();
                        client.RefNo = Convert.ToInt64(cl.Code);
                        client.Payment = false;
                        client.ClientType = ClientType.Merkevaretransport;
                        client.Company = BOLibrary.CurrentCompany;
                        client.ClientGroup = m_ClientGroups[0] as ClientGroup;
                    }
                    else client = clients2[0] as Client;


                    client.Name = cl.Name;
                    // An empty remote VAT number leaves an existing OrgNo unchanged.
                    if (!string.IsNullOrEmpty(cl.VatNumber)) client.OrgNo = cl.VatNumber;

                    // Only the first street address is used; when there is none, Address1 is
                    // cleared.
                    client.Address1 = cl.StreetAddresses.Count() == 0 ? string.Empty : cl.StreetAddresses.FirstOrDefault().Address1;

                    client.TaxExempt = cl.IsVatFree.GetValueOrDefault();
                    client.RecordEdited = DateTime.Now;


                    // The first street address's zip code is turned into a number. A result of 0
                    // skips the lookup and keeps the client's current post code.
                    int postCode = ROLibrary.NumericValue(cl.StreetAddresses.Count() == 0 ? string.Empty : cl.StreetAddresses.FirstOrDefault().ZipCode);
                    if (postCode != 0)
                    {
                        // Lookup errors are swallowed so that the client is still written, just
                        // without a new post code.
                        try
                        {
                            // Rows are filtered on the PostCode column and then confirmed against
                            // zip_code as text. The first confirmed row sets both PostCode and
                            // PostOffice.
                            DataRow[] rows = m_PostCodes.TableValue.Select("PostCode = " + postCode);

                            foreach (DataRow row in rows)
                                if (row["zip_code"].ToString() == postCode.ToString())
                                {
                                    client.PostCode = m_PostCodes["k" + row["ID"].ToString()] as PostCode;
                                    client.PostOffice = client.PostCode.PostOffice;
                                    break;
                                }
                        }
                        catch { }

                    }

                    Debug.WriteLine(client.Name);
                    #region Bank account - null har ingen referanse
                    // All party bank accounts are fetched for each customer, and the first one
                    // whose PartyId matches is kept. With none, the client's existing IBAN stays.
                    var bank = api.PartyBankAccount.Get().Where(b => b.PartyId == cl.Id).FirstOrDefault();
                    if (bank != null) client.IBAN = bank.Code;
                    #endregion

                    client.Write();

                   
                }

            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface PowerOffice", "Error at clients import", ex.ToString(), BOLibrary.CurrentDepartment, null, String.Empty);

            }
        }

        /// <summary>
        /// Copies remote products with a numeric code into local sales Products, matched by RefNo
        /// in the current company.
        /// </summary>
        private void ImportProducts()
        {
            try
            {
                var products = api.Product.Get().OrderBy(c => c.Code);

                foreach (GoApi.Products.Product pr in products)
                {
                    // Codes that give 0 are skipped.
                    if (ROLibrary.NumericValue(pr.Code) == 0) continue;


                    GenericCollection products2 = new GenericCollection("Products");
                    // Convert.ToInt32 throws on a code that is not a plain integer. That ends the
                    // loop and goes to the catch below.
                    products2.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = " + Convert.ToInt32(pr.Code).ToString();
                    products2.ReadCollection();

                    Product product = null;
                    if (products2.Count > 0) product = (Product)products2[0];
                    else product = new Product();


                    // These fields are overwritten on every import, even for products that already
                    // exist locally.
                    product.Direction = (byte)ProductDirection.Sales;
                    product.RefNo = Convert.ToInt32(pr.Code);
                    product.Name = pr.Name;
                    product.Company = BOLibrary.CurrentCompany;

                    product.CalcFormulaId = 0;

                    // A fixed 25 percent is set whatever the remote product carries.
                    product.VATPercent = 25;

                    if (m_ProductGroups.Count > 0) product.ProductGroup = m_ProductGroups[0] as ProductGroup;
                    if (m_ProductTypes.Count > 0) product.ProductType = m_ProductTypes[0] as ProductType;
                    // Both accounts are stored in one string. For example, sales account 3000 and
                    // VAT-exempt account 3100 give "3000,3100", which ProcessInvoice splits back.
                    // With neither account set, the existing AccountNo is kept.
                    if (pr.SalesAccount.HasValue) product.AccountNo = pr.SalesAccount.ToString();
                    if (pr.VatExemptSalesAccount.HasValue) product.AccountNo = product.AccountNo + (string.IsNullOrEmpty(product.AccountNo) ? string.Empty : ",") + pr.VatExemptSalesAccount.ToString();
                    // The remote unit maps to local unit IDs as follows: "m3" gives 7, "ea" gives
                    // 6, "kg" gives 2, and anything else gives 1. ProcessInvoice maps these IDs
                    // back to the remote unit codes.
                    if (pr.Unit.ToLower() == "m3") product["UnitID"].Value = 7;
                    else if (pr.Unit.ToLower() == "ea") product["UnitID"].Value = 6;
                    else if (pr.Unit.ToLower() == "kg") product["UnitID"].Value = 2;
                    else product["UnitID"].Value = 1;




                    product.Write();


                }

            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface PowerOffice", "Error at products import", ex.ToString(), BOLibrary.CurrentDepartment, null, String.Empty);
            }
        }

        public override bool EndWeighing(Order order)
        {
            // Returns false without exporting when direct saving is off and ForceExport is not
            // set, or when only selected clients are exported and this client is not marked
            // exportable.
            if (m_WSNoSaveDirectly & !ForceExport) return false;
            if (ExportOnlySelected & !order.Client.Exportable) return false;

            // Blocks until the export finishes. Because ProcessInvoice rethrows, a failure
            // surfaces here as an AggregateException instead of a true result.
            Task task = Task.Run(() => ProcessInvoice(order));
            task.Wait();


            return true;
        }


        /// <summary>
        /// All weighings for the same customer, project name and department go onto one
        /// not-completed invoice. A customer and a new invoice are prepared only when no such
        /// invoice exists; after that, one invoice line is synced per order line.
        /// </summary>
        private async Task ProcessInvoice(Order order)
        {
            try
            {
                var authorizationSettings = new AuthorizationSettings()
                {
                    ApplicationKey = m_WSUserName,
                    ClientKey = m_WSPassword,
                    TokenStore = new BasicTokenStore("my.tokenstore", null)
                };

                if (m_WSUserType == "Production") authorizationSettings.EndPointHost = new GoApi.Core.Global.Settings.Host(GoApi.Core.Global.Settings.EndPointMode.Production, m_WSAddress);
                else authorizationSettings.EndPointHost = new GoApi.Core.Global.Settings.Host(GoApi.Core.Global.Settings.EndPointMode.Custom, m_WSAddress);

                // A new connection is opened for each export and replaces the one from
                // StartProcessPrimaryData.
                api = await Go.CreateAsync(authorizationSettings, null);

                long clientRefNo = order.Client.RefNo;
                string depRefNo = order.Department.RefNo.ToString();

                // An invoice is reused only if its status is NotCompleted and its customer code,
                // contract number (the project name) and department code all match this order.
                var invoice = api.OutgoingInvoice.List().Where(i => i.Status == GoApi.Invoices.OutgoingInvoiceStatus.NotCompleted && i.CustomerCode == clientRefNo
                        && i.ContractNo == order.ProjectName
                        && i.DepartmentCode == depRefNo).FirstOrDefault();

                GoApi.Invoices.OutgoingInvoice outInvoice;
                Guid outInvoiceID;
                if (invoice != null)
                {
                    outInvoiceID = invoice.Id.Value;
                    outInvoice = api.OutgoingInvoice.Get(outInvoiceID);
                }
                else
                {

                    // Local client data is pushed to the remote customer only here, when a new
                    // invoice is about to be started.
                    var customer = api.Customer.Get().Where(c => c.Code == order.Client.RefNo).FirstOrDefault();
                    if (customer == null)
                    {
                        customer = new GoApi.Party.Customer
                        {
                            Code = order.Client.RefNo,
                        };
                    }

                    customer.VatNumber = order.Client.OrgNo;
                    customer.IsVatFree = order.Client.TaxExempt;

                    // For client group ID 2 the customer is saved as a person and the name is
                    // split at its last space. For example, "A B C" gives LastName "A B" and
                    // FirstName "C".
                    if (order.Client.ClientGroup.ID == 2)
                    {
                        customer.IsPerson = true;
                        if (order.Client.Name.Contains(" "))
                        {
                            customer.LastName = order.Client.Name.Substring(0, order.Client.Name.LastIndexOf(" ")).Trim();
                            customer.FirstName = order.Client.Name.Substring(order.Client.Name.LastIndexOf(" ")).Trim();
                        }
                        else customer.LastName = order.Client.Name;
                    }
                    else
                    {
                        customer.IsPerson = false;
                        customer.Name = order.Client.Name;
                    }




                    if (!string.IsNullOrEmpty(order.Client.Address1))
                    {
                        if (customer.MailAddress == null)
                        {
                            customer.MailAddress = new GoApi.Common.Address();
                            customer.MailAddress.IsPrimary = true;
                        }
                        customer.MailAddress.Address1 = order.Client.Address1;
                    }
                    // For customers not yet saved remotely, the zip code and city are set on the
                    // mail address here, and this happens after Address1 was set above.
                    if (!order.Client.PostCode.IsNew && customer.Id == null)
                    {
                        if (customer.MailAddress == null) customer.MailAddress = new GoApi.Common.Address();
                        customer.MailAddress.ZipCode = order.Client.PostCode.Code;
                        customer.MailAddress.City = order.Client.PostCode.PostOffice;
                    }
                    
                    customer.PhoneNumber = order.Client.Tel1;
                    customer.EmailAddress = order.Client.Email;
                    #region Bank account
                    if (!string.IsNullOrEmpty(order.Client.IBAN))
                    {
                        // A customer not yet saved remotely is saved first, because the bank
                        // account search and save need its Id.
                        if (customer.Id == null) customer = api.Customer.Save(customer);
                        var bank = api.PartyBankAccount.Get().Where(c => c.PartyId == customer.Id && c.Code == order.Client.IBAN).FirstOrDefault();
                        if (bank == null)
                        {
                            // A bank account is added only when no account for this customer
                            // already has this IBAN as its code. The country code is fixed.
                            bank = new GoApi.Party.PartyBankAccount { Code = order.Client.IBAN, CountryCode = "NO", IsActive = true };
                            api.Customer.PartyBankAccount.Save(customer, bank);
                        }
                    }
                    #endregion

                    // Saves all the field changes above. The returned object is not kept.
                    api.Customer.Save(customer);



                    // The customer reference is the project's Address1, or the client name when
                    // that is empty. The delivery date falls back to S2_Datetime when DeliveryDate
                    // is MinValue.
                    outInvoice = new GoApi.Invoices.OutgoingInvoice
                    {
                        CustomerCode = order.Client.RefNo,
                        CustomerReference = string.IsNullOrEmpty(order.Project.Address1) ? order.Client.Name : order.Project.Address1,
                        DepartmentCode = order.Department.RefNo.ToString(),
                        Status = GoApi.Invoices.OutgoingInvoiceStatus.NotCompleted,
                        DeliveryDate = order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime,
                        ContractNo = order.ProjectName,

                    };
                    outInvoiceID = api.OutgoingInvoice.Save(outInvoice).Id.Value;
                }


                foreach (OrderLine oLine in order.Lines)
                {
                    // The invoice is fetched again for each order line so that the UnitCost match
                    // sees lines saved in earlier iterations.
                    outInvoice = api.OutgoingInvoice.Get(outInvoiceID);
                    GoApi.Invoices.OutgoingInvoiceLine outInvoiceLine = null;
                    // Invoice lines are matched to order lines through UnitCost, which holds the
                    // local order line ID (set further down).
                    foreach (GoApi.Invoices.OutgoingInvoiceLine line in outInvoice.OutgoingInvoiceLines)
                        if (line.UnitCost == oLine.ID)
                        {
                            outInvoiceLine = line;
                            break;
                        }

                    // A line that was already sent is marked deleted when either the order or the
                    // line is deleted.
                    if (outInvoiceLine != null && (order.IsDeleted || oLine.IsDeleted))
                    {
                        outInvoiceLine.IsDeleted = true;
                        api.OutgoingInvoice.Save(outInvoice);
                        continue;
                    }

                    // A deleted line that was never sent is skipped. If the whole order is
                    // deleted, an unsent line is still added below with a negative quantity.
                    if (outInvoiceLine == null && oLine.IsDeleted && !order.IsDeleted) continue;

                    if (outInvoiceLine == null)
                    {
                        outInvoiceLine = new GoApi.Invoices.OutgoingInvoiceLine();
                        outInvoice.OutgoingInvoiceLines.Add(outInvoiceLine);
                    }

                    string productRef = oLine.ProductRefNo.ToString();
                    // A product missing remotely is created under the local product reference. Its
                    // sales account defaults to 3000 unless the local AccountNo gives one.
                    GoApi.Products.Product product = api.Product.Get().Where(c => c.Code == productRef).FirstOrDefault();
                    if (product == null)
                    {
                        GoApi.Products.Product myNewProduct = new GoApi.Products.Product
                        {
                            Code = oLine.ProductRefNo.ToString(),
                            Name = oLine.ProductName,
                            SalesAccount = 3000,
                        };
                        if (!string.IsNullOrEmpty(oLine.Product.AccountNo))
                        {
                            // "3000,3100" sets sales account 3000 and VAT-exempt account 3100. A
                            // single value sets only the sales account.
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



                    outInvoiceLine.LineType = GoApi.Common.VoucherLineType.Normal;
                    outInvoiceLine.ProductCode = oLine.ProductRefNo.ToString();
                    // The description is the product name followed by the vehicle registration,
                    // the running number and the delivery date, or S2_Datetime as a fallback,
                    // formatted dd/MM/yyyy.
                    outInvoiceLine.Description = oLine.ProductName + "     REF - " + order.VehicleRegNo + " / " + order.DepRunningNo
                        + " / " + (order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime).ToString("dd/MM/yyyy");

                    // M3stk is used when it is positive, otherwise Net. For example, M3stk 0 and
                    // Net 12.5 give 12.5, or -12.5 when the order is deleted.
                    outInvoiceLine.Quantity = (order.IsDeleted ? -1 : 1) * (oLine.M3stk > 0 ? oLine.M3stk : oLine.Net);
                    // Unit IDs other than 1, 2, 6 and 7 leave UnitOfMeasureCode unset.
                    switch (oLine.Product.Unit.ID)
                    {
                        //Tonne
                        case 1: outInvoiceLine.UnitOfMeasureCode = GoApi.Common.UnitOfMeasureCode.T; break;
                        //kg
                        case 2: outInvoiceLine.UnitOfMeasureCode = GoApi.Common.UnitOfMeasureCode.KGM; break;
                        case 6: outInvoiceLine.UnitOfMeasureCode = GoApi.Common.UnitOfMeasureCode.EA; break;
                        //M³
                        case 7: outInvoiceLine.UnitOfMeasureCode = GoApi.Common.UnitOfMeasureCode.QM; break;

                    }
                    outInvoiceLine.ExemptVat = false;

                    // Stores the order line ID, which is what the match at the top of the loop
                    // relies on.
                    outInvoiceLine.UnitCost = oLine.ID;

                    // A percentage discount is divided by 100 and sent with the undiscounted unit
                    // price. Any other discount type is applied to the price instead, with 0
                    // percent discount.
                    if (oLine.DiscountType == DiscountType.Percent)
                    {
                        outInvoiceLine.DiscountPercent = oLine.DiscountValue/100 ;
                        outInvoiceLine.UnitPrice = oLine.ProdUnitPrice;
                    }
                    else 
                    {
                        outInvoiceLine.DiscountPercent = 0;
                        outInvoiceLine.UnitPrice = oLine.ProductDiscountedPrice();
                    }



                    // The order is written after each saved line, so lines exported before a
                    // failure stay marked.
                    api.OutgoingInvoice.Save(outInvoice);
                    oLine.ExportedID = DateTime.Now;
                    // Holds the export day as an eight-digit year-month-day number.
                    order.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                    order.Write();

                    Debug.WriteLine("Invoice line saved - " + oLine.ID);
                    outInvoiceLine = null;



                }

              

                // When the order has notes, a new line with product code "T" and the notes as its
                // description is added on every call.
                if (!string.IsNullOrEmpty(order.Notes))
                {
                    outInvoice = api.OutgoingInvoice.Get(outInvoiceID);
                    GoApi.Invoices.OutgoingInvoiceLine outInvoiceLineNotes = new GoApi.Invoices.OutgoingInvoiceLine();
                    outInvoice.OutgoingInvoiceLines.Add(outInvoiceLineNotes);

                    outInvoiceLineNotes.ProductCode = "T";
                    outInvoiceLineNotes.Description = order.Notes;
                    api.OutgoingInvoice.Save(outInvoice);

                }

              


            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface PowerOffice", "Error exporting weighing", ex.ToString(), BOLibrary.CurrentDepartment, null, String.Empty);
                // The error is logged and then rethrown, so EndWeighing's wait fails and no true
                // is returned.
                throw ex;
            }
        }

        /// <summary>
        /// Deletion is handled in ProcessInvoice through order.IsDeleted and each line's IsDeleted,
        /// so this runs the same checks and export path as EndWeighing.
        /// </summary>
        public override bool WeighingDeleted(Order order)
        {
            return EndWeighing(order);
        }




        #endregion

    }

}
