/*
 * Imports customers and articles from a remote REST API into local Client and Product records, and
 * sends batches of weighing orders back to it, each batch as one remote order. The constructor
 * reads the department's base URL, two key headers and a line-layout switch.
 * StartProcessPrimaryData then loads product types, product groups, client groups and shared
 * postcodes into fields, and runs the client import followed by the product import, both of which
 * read those fields. EndWeighings and EndWeighingsDFD each build one order from a group of local
 * orders, either summed per product and price or listed per weighing ticket. Each one POSTs the
 * order and, on success, stamps every local order line as exported. Import errors are written to
 * the database event log, while export exceptions are not caught.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using RestSharp;
using RestSharp.Serialization.Json;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using Engine = TelreTia.Common.DBEngine.Engine;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Of the RemoteOrder overrides, only StartProcessPrimaryData does work: ReadRemoteOrders,
    /// BuildFields, ProcessOutput and Dispose are empty, and ProcessInput returns null. The class
    /// therefore acts through the import and the two public export methods.
    /// </summary>
    public class RemoteOrderDuett : RemoteOrder
    {
        /// <summary>
        /// Base URL for every request; each import and export creates its own RestClient from it.
        /// </summary>
        private string m_WSAddress;
        /// <summary>
        /// Sent as the X-Api-Integration-Key header on every request, with m_WSPassword sent as
        /// X-Api-Client-Key.
        /// </summary>
        private string m_WSUserName;
        private string m_WSPassword;
        /// <summary>
        /// Read from the WSDateFormat setting but never used to format a date; the export methods
        /// only compare it, upper-cased, with "SUM".
        /// </summary>
        private string m_WSDateFormat;
        /// <summary>
        /// Its Company scopes the lookup collections, and it is the department named in export
        /// error logs; the imports match against BOLibrary.CurrentCompany and log against
        /// BOLibrary.CurrentDepartment instead.
        /// </summary>
        private Department m_Department;
        /// <summary>
        /// The four lookup collections stay null until StartProcessPrimaryData runs, and they are
        /// read again on each call to it.
        /// </summary>
        private GenericCollection m_ProductTypes;
        private GenericCollection m_ProductGroups;
        private GenericCollection m_PostCodes;
        private GenericCollection m_ClientGroups;

        public RemoteOrderDuett(Department department, bool importLocally)
            :base(department, importLocally)
        {
            // Settings are read once here, so a changed setting only affects instances created
            // afterwards.
            m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "https://api.duett.no");
            m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "YOUR-INTEGRATION-KEY");
            m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "YOUR-CLIENT-KEY");
            m_WSDateFormat = Engine.GetDBSettings(department.ID, "WSDateFormat", String.Empty);

            m_Department = department;
            ProcessPrimaryData = true;
        }

        /// <summary>
        /// Every lookup is read again before the imports, so groups, types or postcodes added since
        /// the previous run are picked up.
        /// </summary>
        public override void StartProcessPrimaryData()
        {
            m_ProductTypes = new GenericCollection("ProductTypes");
            m_ProductTypes.Criteria = "RecordDeleted = 0  AND CompanyID = " + m_Department.Company.ID;
            // Only undeleted types of the department's company are loaded; the first one read,
            // like the first product group, is given to every imported article on each run.
            m_ProductTypes.ReadCollection();

            m_ProductGroups = new GenericCollection("ProductGroups");
            m_ProductGroups.Criteria = "RecordDeleted = 0  AND CompanyID = " + m_Department.Company.ID;
            m_ProductGroups.ReadCollection();

            m_ClientGroups = new GenericCollection("ClientGroups");
            m_ClientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID;
            // Unlike the product lookups, the first client group is assigned only when a client is
            // created, so an existing client keeps its group.
            m_ClientGroups.ReadCollection();

            m_PostCodes = new GenericCollection("PostCodes");
            // The client import searches this collection's underlying table by numeric postcode.
            m_PostCodes.Criteria = "RecordDeleted = 0";
            // Postcodes are not filtered by company, so they are shared across companies.
            m_PostCodes.ReadCollection(false);

            // Clients import before products. Both rely on the lookup collections read above.
            ImportClients();
            ImportProducts();
        }

        private void ImportClients()
        {
            try
            {
                // One GET fetches the customer list; no paging parameter is sent.
                var client = new RestClient(m_WSAddress);

                var request = new RestRequest("/customer/v2");
                request.AddHeader("X-Api-Integration-Key", m_WSUserName);
                request.AddHeader("X-Api-Client-Key", m_WSPassword);
                // "extend" is sent twice to ask for both contact info and address. The mapping
                // below reads rd.address and rd.contactInfo without null checks.
                request.AddParameter("extend", "contactinfo");
                request.AddParameter("extend", "address");

                // RestSharp deserialises the JSON array into Data. When Data is null, nothing is
                // written and nothing is logged, since only exceptions reach the log below.
                IRestResponse<List<Duett_Customer>> response = client.Get<List<Duett_Customer>>(request);
                if (response.Data != null)
                {
                    foreach (var rd in response.Data)
                    {
                        // customerNumber must parse as an Int64, or the exception ends the whole
                        // import loop and is logged once; customers after it are not written.
                        Int64 R = Convert.ToInt64(rd.customerNumber);

                        GenericCollection myClients = new GenericCollection("Clients");
                        // Matching is by RefNo within BOLibrary.CurrentCompany, with one query per
                        // customer. For example, customer number 1042 updates the local client
                        // with RefNo 1042, or creates it if there is none.
                        myClients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID + " AND RefNo = " + R;
                        myClients.ReadCollection();
                        Client C;
                        // Zero matches create a client; with several matches, only the first is
                        // updated.
                        if (myClients.Count == 0)
                        {
                            C = new Client();
                            C.RefNo = R;
                            C.Payment = false;
                            C.ClientType = ClientType.Customer;
                            // Payment, ClientType and Company are set only on creation, so later
                            // imports leave local changes to them in place.
                            C.Company = BOLibrary.CurrentCompany;
                            // New clients get the first client group, so at least one group must
                            // exist for the company.
                            C.ClientGroup = m_ClientGroups[0] as ClientGroup;

                        }
                        else
                        {
                            C = myClients[0] as Client;
                        }

                        // The fields from here down are overwritten on every import, for new and
                        // existing clients alike, so local edits to name, organisation number,
                        // address lines and email are replaced by the remote values.
                        C.Name = rd.name;
                        C.OrgNo = rd.vatNumber;
                        C.Address1 = rd.address.address1;
                        C.Address2 = rd.address.address2;
                        C.Email = rd.contactInfo.email;
                        C.RecordEdited = DateTime.Now;
                        // The remote id, not the customer number, is stored as AccountNo. The
                        // export methods send Client.AccountNo as customerId, so this value links
                        // a local client to the remote customer.
                        C.AccountNo = rd.id;

                        // Hidden customers are flagged deleted rather than skipped, so a later
                        // show=true brings them back.
                        C.IsDeleted = !rd.show;

                        // A zero or non-numeric zip key leaves the postcode as it was.
                        var pc = ROLibrary.NumericValue(rd.address.zipCodeKey);

                        if (pc != 0)
                        {
                            // Any exception while looking up the postcode is swallowed; the client
                            // is still written and keeps its previous PostCode and PostOffice.
                            try
                            {
                                // DataTable.Select takes a filter expression, here a numeric
                                // comparison on the PostCode column. The loop then confirms each
                                // candidate and takes the first row that passes.
                                var postCodes = m_PostCodes.TableValue.Select("PostCode = " + pc);
                                foreach (var row in postCodes)
                                {
                                    // The row's postcode is compared by numeric value, so a key
                                    // such as "0150" matches the postcode 150.
                                    if (ROLibrary.NumericValue(Convert.ToString(row["PostCode"])) == pc)
                                    {
                                        // The collection is indexed by the key "k" followed by the
                                        // row's ID. PostOffice is copied from that postcode, so
                                        // the two stay consistent.
                                        C.PostCode = m_PostCodes["k" + row["ID"]] as PostCode;
                                        C.PostOffice = C.PostCode.PostOffice;
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        // Debug.WriteLine is compiled only into debug builds, so this trace does
                        // nothing in release builds.
                        Debug.WriteLine(rd.customerNumber + " - " + C.Name);
                        // Write persists the new or changed client. An exception here, or in any
                        // step of the loop outside the postcode block, goes to the outer catch and
                        // stops the remaining customers.
                        C.Write();

                    }
                }

            }
            catch (Exception e)
            {
                // This entry is logged against BOLibrary.CurrentDepartment rather than
                // m_Department.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Duett", "Error at clients import",
                        e.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Fetches all articles in one GET and upserts each into Products, within
        /// BOLibrary.CurrentCompany, by a RefNo built from the digits of its article number.
        /// </summary>
        private void ImportProducts()
        {
            try
            {
                var client = new RestClient(m_WSAddress);

                var request = new RestRequest("/article/v2");
                request.AddHeader("X-Api-Integration-Key", m_WSUserName);
                request.AddHeader("X-Api-Client-Key", m_WSPassword);

                // As with customers, a null Data ends the method with nothing written and nothing
                // logged.
                IRestResponse<List<Duett_Article>> response = client.Get<List<Duett_Article>>(request);
                if (response.Data != null)
                {
                    foreach (var rd in response.Data)
                    {
                        // Articles whose number has no digits are skipped, since RefNo is the
                        // numeric match key. Only the digits are kept, so "AB-12-3" becomes RefNo
                        // 123 while Code keeps "AB-12-3".
                        if (string.IsNullOrEmpty(new string(rd.articleNumber.Where(Char.IsDigit).ToArray()))) continue;

                        // A digit string above Int64.MaxValue, such as one of 20 digits, throws
                        // OverflowException here, which ends the import through the outer catch.
                        Int64 R = Convert.ToInt64(new string(rd.articleNumber.Where(Char.IsDigit).ToArray()));

                        GenericCollection myProductLines = new GenericCollection("Products");
                        myProductLines.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID + " AND RefNo = " + R;
                        myProductLines.ReadCollection();

                        Product C = null;

                        // An existing product with the same RefNo in the current company is
                        // updated; otherwise a new one is created. Two articles whose digits match
                        // overwrite the same product in turn.
                        if (myProductLines.Count > 0) C = (Product)myProductLines[0]; else C = new Product();

                        // Direction and CalcFormulaId are reset on every import. CalcFormulaId 0
                        // matters in the summed export, where countAgreed uses Net only for
                        // products with unit category 0 and CalcFormulaId 0.
                        C.Direction = 3;
                        C.RefNo = R;
                        C.Name = rd.name;
                        C.Company = BOLibrary.CurrentCompany;
                        C.CalcFormulaId = 0;
                        // Every imported article gets 25 percent VAT and the first product group
                        // and type, overwriting any local values on update.
                        C.VATPercent = 25;

                        // Unlike the client import, these assignments check Count, so with no
                        // groups or types the product keeps what it had, or none if it is new.
                        if (m_ProductGroups.Count > 0) C.ProductGroup = m_ProductGroups[0] as ProductGroup;
                        if (m_ProductTypes.Count > 0) C.ProductType = m_ProductTypes[0] as ProductType;

                        // The remote id is stored as AccountNo, and the export methods send
                        // Product.AccountNo as articleId.
                        C.AccountNo = rd.id.ToString();
                        C.UnitPrice = Convert.ToDecimal(rd.salesPrice);
                        // Code keeps the full article number, with its letters and separators,
                        // while RefNo holds only its digits.
                        C.Code = rd.articleNumber;


                        // As with customers, an article with showInApi false is flagged deleted
                        // rather than skipped, and showing it again later clears the flag.
                        C.IsDeleted = !rd.showInApi;

                        // A missing unit maps to UnitID 6, the same as "stk". Any unlisted unit
                        // text maps to 1.
                        if (rd.unit == null)
                        {
                            C["UnitID"].Value = 6;
                        }
                        else
                        {
                            // The unit text is lower-cased before matching, so "KG" and "Kg" map
                            // like "kg". Text with extra spaces or any other spelling falls to the
                            // default.
                            switch (rd.unit.ToLower())
                            {
                                case "kg":
                                    C["UnitID"].Value = 2;
                                    break;
                                case "stk":
                                    C["UnitID"].Value = 6;
                                    break;
                                case "kubikkm.":
                                    C["UnitID"].Value = 7;
                                    break;
                                default:
                                    C["UnitID"].Value = 1;
                                    break;
                            }
                        }



                        Debug.WriteLine(rd.articleNumber + " - " + C.Name);
                        // Write stores the product; an exception here ends the import for all
                        // following articles.
                        C.Write();

                    }
                }
            }
            catch (Exception e)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Duett", "Error at products import",
                        e.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Sends grpOrders as one remote order and returns whether the POST succeeded. The sequence
        /// is enumerated several times (for the header, the lines and the marking), so it must
        /// yield the same orders each time; a lazily built query would be run again on each pass.
        /// </summary>
        public bool EndWeighings(IEnumerable<Order> grpOrders, DateTime exportDate, string fileName = null, string fileContent = null)
        {
            // The header comes from the first order only: customer, references and payment terms.
            // All orders in grpOrders are expected to share one client, and an empty sequence
            // makes O null.
            Order O = grpOrders.FirstOrDefault();
            // With a new project, yourReference is the client name; otherwise it is the project
            // name. ourReference takes the same value unless the department's Remarks are set.
            // deliveryDate adds the client's TermsOfPayment in days, so 14 days of terms puts it
            // two weeks after exportDate.
            Duett_Order order = new Duett_Order()
            {
                customerId = O.Client.AccountNo,
                yourReference = O.Project.IsNew ? O.ClientName : O.ProjectName,
                ourReference = !String.IsNullOrEmpty(O.Department.Remarks) ? O.Department.Remarks : O.Project.IsNew ? O.ClientName : O.ProjectName,
                orderDate = exportDate,
                deliveryDate = exportDate.AddDays(O.Client.TermsOfPayment),
                invoiceYear = exportDate.Year.ToString(),
                orderType = "normal",
                orderCategory = "order",
                payType = "invoice",
                status = "saved",
            };

            // An attachment is added only when fileName is given. fileContent is sent as-is in
            // value and is not encoded here.
            if (fileName != null)
            {
                // The attachments list is created only here; without a file name, this method
                // leaves it unset.
                order.attachments = new List<Duett_Attachment>();
                Duett_Attachment attachment = new Duett_Attachment()
                {
                    date = exportDate,
                    filename = fileName,
                    type = "PDF",
                    value = fileContent
                };
                order.attachments.Add(attachment);

            }

            order.orderLines = new List<Duett_OrderLine>();
            // Setting WSDateFormat to "SUM" (any case) sends one line per product group. Any other
            // value, including the empty default, sends a text line per weighing ticket followed
            // by that ticket's own lines.
            if (m_WSDateFormat.ToUpper() == "SUM")
            {
                // Lines from every order in the batch are pooled, then grouped by product,
                // discount type, discount value and unit price. The same product at two prices
                // gives two lines. Ordering by ProductRefNo sets the line order in the exported
                // order.
                var items = grpOrders.Select(o => o.Lines).SelectMany(l => l.ToList<OrderLine>()).ToList().Select(p => p)
                        .OrderBy(o => o.ProductRefNo)
                        .GroupBy(s => new
                        {
                            s.Product.ID,
                            s.DiscountType,
                            s.DiscountValue,
                            s.ProdUnitPrice,
                        });

                // The grouping key is an anonymous type, read through dynamic; the loop uses only
                // the lines of each group, not the key itself.
                foreach (IGrouping<dynamic, OrderLine> item in items)
                {
                    // Every line in a group shares product, discount type, discount value and unit
                    // price, so the first line stands for the whole group on those fields while
                    // counts and amounts are summed. For example, two discount-free lines of one
                    // product at the same price, with Net 1000 and 1500, give one line with
                    // countAgreed 2500 and their BaseAmounts added.
                    OrderLine first = item.FirstOrDefault();
                    // countAgreed sums Net only when the product's unit category is 0 and its
                    // CalcFormulaId is 0; in every other case, M3stk is summed.
                    Product P = item.FirstOrDefault().Product;


                    // Kun vekt setter antall, ikke desimetere, kubikkmeter eller lengdeenheter.
                    Duett_OrderLine line = new Duett_OrderLine()
                    {
                        countAgreed = (P.Unit.Category == 0 && P.CalcFormulaId == 0) ? item.Sum(l => l.Net) : item.Sum(l => l.M3stk),
                        articleId = first.Product.AccountNo,
                        name = first.Product.Name,
                        calcAmount = item.Sum(l => l.BaseAmount),
                        netAmount = item.Sum(l => l.BaseAmount),
                        grossAmount = item.Sum(l => l.TotalPrice()),
                        salesPrice = first.ProdUnitPrice,
                        lineType = "normal",
                        vatAmount = item.Sum(l => l.TotalVAT()),
                        taxSaleId = "vat"
                    };

                    // A zero discount leaves discountValue and discountType unset on the exported
                    // line.
                    if (first.DiscountValue != 0)
                    {
                        // The discount value is copied from the first line, not summed, so the
                        // exported discount is the value stored on each line rather than a total.
                        line.discountValue = first.DiscountValue;
                        // Every discount type other than Percent is sent as "amount".
                        line.discountType = (first.DiscountType == DiscountType.Percent ? "percent" : "amount");
                    }

                    order.orderLines.Add(line);

                }
            }
            else
            {
                // For each order, a text line comes first, followed by one line per order line, in
                // the order grpOrders yields them.
                foreach (var wr1 in grpOrders)
                {
                    // In the format "dd/MM/yyyy HH:mm", each "/" is replaced by the current
                    // culture's date separator. The date shown is DeliveryDate, or S2_Datetime
                    // when DeliveryDate is DateTime.MinValue.
                    Duett_OrderLine line = new Duett_OrderLine()
                    {
                        name = string.Format("Veieseddel: {0}, Bil: {1}, Dato: {2:dd/MM/yyyy HH:mm}", wr1.DepRunningNo, wr1.VehicleRegNo,
                            wr1.DeliveryDate == DateTime.MinValue ? wr1.S2_Datetime : wr1.DeliveryDate),
                        lineType = "text"
                    };

                    // Each note is appended with its own label, and only when it is non-empty.
                    if (!String.IsNullOrEmpty(wr1.Notes)) line.name += ", Notat: " + wr1.Notes;
                    if (!String.IsNullOrEmpty(wr1.Notes2)) line.name += ", Notat 2: " + wr1.Notes2;

                    order.orderLines.Add(line);

                    foreach (OrderLine l in wr1.Lines)
                    {
                        // Here countAgreed depends only on the unit category, so a product with
                        // unit category 0 and a non-zero CalcFormulaId sends Net in this layout
                        // but M3stk in the summed one.
                        Duett_OrderLine line2 = new Duett_OrderLine()
                        {
                            countAgreed = l.Product.Unit.Category == 0 ? l.Net : l.M3stk,
                            articleId = l.Product.AccountNo,
                            name = l.Product.Name,
                            calcAmount = l.BaseAmount,
                            netAmount = l.BaseAmount,
                            grossAmount = l.TotalPrice(),
                            salesPrice = l.ProdUnitPrice,
                            lineType = "normal",
                            vatAmount = l.TotalVAT(),
                            taxSaleId = "vat"
                        };

                        // The same rule as the summed layout applies: a zero discount leaves both
                        // discount fields unset.
                        if (l.DiscountValue != 0)
                        {
                            line2.discountValue = l.DiscountValue;
                            line2.discountType = (l.DiscountType == DiscountType.Percent ? "percent" : "amount");
                        }

                        order.orderLines.Add(line2);
                    }
                }
            }

            // The POST uses the same base URL and key headers as the imports.
            var client = new RestClient(m_WSAddress);
            var request = new RestRequest("/order/v2");
            request.AddHeader("X-Api-Integration-Key", m_WSUserName);
            request.AddHeader("X-Api-Client-Key", m_WSPassword);
            // The order is serialised with RestSharp's JsonSerializer before it is added as the
            // JSON body.
            request.AddJsonBody(new JsonSerializer().Serialize(order));

            // The call is synchronous, so marking below happens only after the response has
            // arrived.
            IRestResponse response = client.Post(request);

            // On failure the response body is logged and no line is marked, so the same orders
            // stay unexported and can be sent again. On success every line of every order in the
            // batch gets an ExportedID timestamp, whichever mode built the lines.
            if (!response.IsSuccessful) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Duett", "Error exporting",response.Content, m_Department , null, string.Empty);
            else
            {
                // This loop enumerates grpOrders again. Write exceptions are not caught here, so a
                // failure partway leaves earlier lines marked and later ones unmarked, while the
                // remote order already exists.
                foreach (Order wr1 in grpOrders)
                {
                    foreach (OrderLine l in wr1.Lines)
                    {
                        // The time of marking is stored, not an ID from the remote response.
                        l.ExportedID = DateTime.Now;
                        l.Write();
                    }
                }
            }
            // True only for a successful response, and only once every line has been written.
            return response.IsSuccessful;
        }

        /// <summary>
        /// This builds the same payload as EndWeighings but with orderType "credit". A change to
        /// either method's lines, totals or marking should be made in both.
        /// </summary>
        public bool EndWeighingsDFD(IEnumerable<Order> grpOrders, DateTime exportDate, string fileName = null, string fileContent = null)
        {
            Order O = grpOrders.FirstOrDefault();
            // Counts and amounts below are copied from the order lines unchanged; nothing here
            // changes their sign for the credit type.
            Duett_Order order = new Duett_Order()
            {
                customerId = O.Client.AccountNo,
                yourReference = O.Project.IsNew ? O.ClientName : O.ProjectName,
                ourReference = !String.IsNullOrEmpty(O.Department.Remarks) ? O.Department.Remarks : O.Project.IsNew ? O.ClientName : O.ProjectName,
                orderDate = exportDate,
                deliveryDate = exportDate.AddDays(O.Client.TermsOfPayment),
                invoiceYear = exportDate.Year.ToString(),
                orderType = "credit",
                orderCategory = "order",
                payType = "invoice",
                status = "saved",
            };

            if (fileName != null)
            {
                order.attachments = new List<Duett_Attachment>();
                Duett_Attachment attachment = new Duett_Attachment()
                {
                    date = exportDate,
                    filename = fileName,
                    type = "PDF",
                    value = fileContent
                };
                order.attachments.Add(attachment);

            }

            order.orderLines = new List<Duett_OrderLine>();
            if (m_WSDateFormat.ToUpper() == "SUM")
            {
                // The grouping and summing match EndWeighings, so a credit for the same batch
                // yields the same lines and totals.
                var items = grpOrders.Select(o => o.Lines).SelectMany(l => l.ToList<OrderLine>()).ToList().Select(p => p)
                        .OrderBy(o => o.ProductRefNo)
                        .GroupBy(s => new
                        {
                            s.Product.ID,
                            s.DiscountType,
                            s.DiscountValue,
                            s.ProdUnitPrice,
                        });

                foreach (IGrouping<dynamic, OrderLine> item in items)
                {
                    OrderLine first = item.FirstOrDefault();
                    Product P = item.FirstOrDefault().Product;


                    // Kun vekt setter antall, ikke desimetere, kubikkmeter eller lengdeenheter.
                    Duett_OrderLine line = new Duett_OrderLine()
                    {
                        countAgreed = (P.Unit.Category == 0 && P.CalcFormulaId == 0) ? item.Sum(l => l.Net) : item.Sum(l => l.M3stk),
                        articleId = first.Product.AccountNo,
                        name = first.Product.Name,
                        calcAmount = item.Sum(l => l.BaseAmount),
                        netAmount = item.Sum(l => l.BaseAmount),
                        grossAmount = item.Sum(l => l.TotalPrice()),
                        salesPrice = first.ProdUnitPrice,
                        lineType = "normal",
                        vatAmount = item.Sum(l => l.TotalVAT()),
                        taxSaleId = "vat"
                    };

                    if (first.DiscountValue != 0)
                    {
                        line.discountValue = first.DiscountValue;
                        line.discountType = (first.DiscountType == DiscountType.Percent ? "percent" : "amount");
                    }

                    order.orderLines.Add(line);

                }
            }
            else
            {
                foreach (var wr1 in grpOrders)
                {
                    Duett_OrderLine line = new Duett_OrderLine()
                    {
                        name = string.Format("Veieseddel: {0}, Bil: {1}, Dato: {2:dd/MM/yyyy HH:mm}", wr1.DepRunningNo, wr1.VehicleRegNo,
                            wr1.DeliveryDate == DateTime.MinValue ? wr1.S2_Datetime : wr1.DeliveryDate),
                        lineType = "text"
                    };

                    if (!String.IsNullOrEmpty(wr1.Notes)) line.name += ", Notat: " + wr1.Notes;
                    if (!String.IsNullOrEmpty(wr1.Notes2)) line.name += ", Notat 2: " + wr1.Notes2;

                    order.orderLines.Add(line);

                    foreach (OrderLine l in wr1.Lines)
                    {
                        Duett_OrderLine line2 = new Duett_OrderLine()
                        {
                            countAgreed = l.Product.Unit.Category == 0 ? l.Net : l.M3stk,
                            articleId = l.Product.AccountNo,
                            name = l.Product.Name,
                            calcAmount = l.BaseAmount,
                            netAmount = l.BaseAmount,
                            grossAmount = l.TotalPrice(),
                            salesPrice = l.ProdUnitPrice,
                            lineType = "normal",
                            vatAmount = l.TotalVAT(),
                            taxSaleId = "vat"
                        };

                        if (l.DiscountValue != 0)
                        {
                            line2.discountValue = l.DiscountValue;
                            line2.discountType = (l.DiscountType == DiscountType.Percent ? "percent" : "amount");
                        }

                        order.orderLines.Add(line2);
                    }
                }
            }

            var client = new RestClient(m_WSAddress);
            var request = new RestRequest("/order/v2");
            request.AddHeader("X-Api-Integration-Key", m_WSUserName);
            request.AddHeader("X-Api-Client-Key", m_WSPassword);
            request.AddJsonBody(new JsonSerializer().Serialize(order));

            IRestResponse response = client.Post(request);

            // A failed credit is logged under the same "Error exporting" text as a normal order,
            // so the log entry alone does not tell the two apart.
            if (!response.IsSuccessful) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Duett", "Error exporting", response.Content, m_Department, null, string.Empty);
            else
            {
                foreach (Order wr1 in grpOrders)
                {
                    foreach (OrderLine l in wr1.Lines)
                    {
                        // The same ExportedID field is stamped as in a normal export, so the
                        // stored value does not record which method sent the lines.
                        l.ExportedID = DateTime.Now;
                        l.Write();
                    }
                }
            }
            return response.IsSuccessful;
        }

        /// <summary>
        /// There is nothing to release here, because each method creates its own RestClient and
        /// drops it when done.
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// Does nothing; in this class, data comes in only through StartProcessPrimaryData, and
        /// orders go out through the two export methods.
        /// </summary>
        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Returns null for every input, since no remote order is built here.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        /// <summary>
        /// Output is sent by EndWeighings and EndWeighingsDFD, not by this override.
        /// </summary>
        protected override void ProcessOutput()
        {
        }
    }
}
