/*
 * Imports clients, products and projects from a REST web service into the local business objects,
 * and exports finished weighings as XML delivery tickets. StartProcessPrimaryData reads the three
 * paging cursors and the lookup collections, then runs the client, product and project imports in
 * that order, so each project can find a client imported earlier in the same run. Each import
 * pulls pages through its Get method until a page comes back empty, upserting records by RefNo and
 * updating per-department restriction rows. EndWeighing builds a ticket DataSet from an XSD file,
 * writes it to the local ExternalOrders folder, archives a copy and moves pending XML files to
 * WorkingPath. When enabled, a timer repeats that move on a new thread every 200 seconds until
 * Dispose stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// RemoteOrder subclass whose order-reading hooks do nothing; its work is the master-data
    /// import and the weighing export.
    /// </summary>
    public class RemoteOrderSimma : RemoteOrder
    {
        /// <summary>
        /// Interval is 200000 ms, which is 200 seconds. Each Elapsed event starts a new thread
        /// running TransferExternalOrders, so files left behind by a failed copy are retried on a
        /// later tick.
        /// </summary>
        System.Timers.Timer m_NewFileTimer = new System.Timers.Timer(200000);
        /// <summary>
        /// Returns the Win32 id of the calling thread, the same kind of id that
        /// ThreadAlreadyRunning compares against ProcessThread.Id.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
        public static extern int GetCurrentWin32ThreadId();

        /// <summary>
        /// Service connection settings, filled per department in the constructor. The password is
        /// sent as the APIKey header on every request.
        /// </summary>
        string m_WSAddress = null;
        string m_WSUserName = null;
        string m_WSPassword = null;
        /// <summary>
        /// Company and department codes written into the client, firmno, prodclient and prodfirmno
        /// fields of every exported ticket.
        /// </summary>
        string m_WSCompany = null;
        string m_WSDepartment = null;

        Department m_Department = null;
        /// <summary>
        /// Lookup collections stay null until StartProcessPrimaryData fills them. The import
        /// methods and ValidPlants read them, so they need that method to run first.
        /// </summary>
        GenericCollection m_Departments = null;
        GenericCollection m_ProductTypes = null;
        GenericCollection m_ProductGroups = null;
        GenericCollection m_PostCodes = null;
        GenericCollection m_ClientGroups = null;
        GenericCollection m_CreditLimits = null;

        /// <summary>
        /// When true, the constructor does not start the transfer timer, and EndWeighing exports
        /// only when ForceExport is set.
        /// </summary>
        bool m_WSNoSaveDirectly = false;

        /// <summary>
        /// Paging cursors for the service: index 0 is clients, 1 is products and 2 is projects.
        /// Each Get method sends its entry as ChangeID and replaces it with the returned changeid
        /// whenever the page is not empty.
        /// </summary>
        int[] m_LastChangeID = new int[3] { 1, 1, 1 };
        string m_AccessToken = string.Empty;

        /// <summary>
        /// Local staging folder under the application base directory. EndWeighing writes tickets
        /// here and TransferExternalOrders moves them on to WorkingPath.
        /// </summary>
        string m_LocalWorkingPath = AppDomain.CurrentDomain.BaseDirectory + "ExternalOrders";

        int executingThreadID = 0;

        #region Constructors

        public RemoteOrderSimma(Department department, bool importLocally)
            : base(department, importLocally)
        {
            m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "https://orders.example/api/v1");
            m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "");
            m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "YOUR_API_KEY");
            m_WSCompany = Engine.GetDBSettings(department.ID, "WSCompany", "5");
            m_WSDepartment = Engine.GetDBSettings(department.ID, "WSDepartment", "75");
            // Only the exact text "True" turns this on; "true" or "1" leave it false.
            m_WSNoSaveDirectly = Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "False") == "True";
            m_Department = department;

            // The timer runs only when saving directly and either the local folder already exists
            // or WorkingPath equals WorkingPathEx.
            if (!m_WSNoSaveDirectly && (Directory.Exists(m_LocalWorkingPath) | WorkingPath == WorkingPathEx))
            {
                // Removing the handler before adding it leaves exactly one subscription. A new
                // delegate instance still matches, because delegate equality compares target and
                // method.
                m_NewFileTimer.Elapsed -= new System.Timers.ElapsedEventHandler(NewFileTimer_Elapsed);
                m_NewFileTimer.Elapsed += new System.Timers.ElapsedEventHandler(NewFileTimer_Elapsed);
                m_NewFileTimer.Start();
            }

            ProcessPrimaryData = true;
        }

        #endregion

        public override void StartProcessPrimaryData()
        {
            // The three cursors are stored together as comma-separated text in the app setting
            // named WSDateFormat, with "1,1,1" as its default.
            AppSetting changeIDForClients = DBAccess.GetAppSetting("WSDateFormat", "1,1,1", null, BOLibrary.CurrentDepartment, null);
            try
            {
                // A value such as "120,45,7" becomes {120, 45, 7}. A null value or any non-integer
                // part makes parsing throw, and all three cursors then restart at 1.
                m_LastChangeID = changeIDForClients.Value.ToString().Split(',').Select(int.Parse).ToArray();
            }
            catch
            {
                m_LastChangeID = new int[3] { 1, 1, 1 };
            }

            // Departments are read without a company filter. ValidPlants and both restriction
            // writers match plant numbers against every department in this list.
            m_Departments = new GenericCollection("Departments");
            m_Departments.Criteria = "RecordDeleted = 0";
            m_Departments.ReadCollection();

            m_ProductGroups = new GenericCollection("ProductGroups");
            m_ProductGroups.Criteria = "RecordDeleted = 0";
            m_ProductGroups.ReadCollection();

            m_ProductTypes = new GenericCollection("ProductTypes");
            // Only product types of the current company are read; the first one becomes the type
            // of each newly created product.
            m_ProductTypes.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            m_ProductTypes.ReadCollection();

            m_PostCodes = new GenericCollection("PostCodes");
            m_PostCodes.Criteria = "RecordDeleted = 0";
            m_PostCodes.ReadCollection(false);

            m_ClientGroups = new GenericCollection("ClientGroups");
            m_ClientGroups.Criteria = "RecordDeleted = 0";
            m_ClientGroups.ReadCollection();

            m_CreditLimits = new GenericCollection("CreditLimits");
            m_CreditLimits.Criteria = "RecordDeleted = 0";
            m_CreditLimits.ReadCollection();

            // Order matters here. ImportProjects looks up each project's client in the database,
            // so the clients from this run must already be written.
            ImportClients();
            ImportProducts();
            ImportProjects();

            // Each import catches and logs its own exceptions, so the cursors are saved even after
            // a failure. A cursor covers every page that was fetched, including a page whose
            // processing stopped partway.
            changeIDForClients.Value = string.Join(",", m_LastChangeID);
            changeIDForClients.Write();
        }

        /// <summary>
        /// No orders are read from the service; this method returns at once.
        /// </summary>
        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Reports every remote order as absent, whatever key is passed.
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
        /// Yields no ExternalOrder for any key.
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
            // After this no new transfer threads are started. A transfer thread that is already
            // running is not waited for.
            m_NewFileTimer.Stop();
            m_NewFileTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this.NewFileTimer_Elapsed);
        }

        /// <summary>
        /// Upserts customer contacts as Clients of the current company, keyed by RefNo. Any
        /// exception ends the whole client import and is logged; clients written before the
        /// exception stay written.
        /// </summary>
        private void ImportClients()
        {
            try
            {

                // Pages hold 10 contacts, so one run handles at most 1000 pages, which is 10000
                // contacts. The loop ends early on the first empty page.
                for (int i = 0; i < 1000; i++)
                {
                    List<SContact> sClients = GetClients();

                    if (sClients.Count == 0)
                    {
                        break;
                    }

                    foreach (SContact sClient in sClients)
                    {
                        if (string.IsNullOrEmpty(sClient.contactno))
                        {
                            continue;
                        }

                        long contactNo;
                        // Numbers that do not parse as a long, such as "A12", are skipped, because
                        // the RefNo criterion below needs a number.
                        if (!TryGetRefNo(sClient.contactno, out contactNo))
                        {
                            continue;
                        }

                        GenericCollection Clients = new GenericCollection("Clients");
                        // The criterion uses the parsed value, so the text "007" finds the client
                        // with RefNo 7.
                        Clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = " + contactNo.ToString();
                        Clients.ReadCollection();

                        TelreTia.Common.BusinessObjects.Client cl;
                        if (Clients.Count == 0)
                        {
                            cl = new TelreTia.Common.BusinessObjects.Client();
                            cl.RefNo = Convert.ToInt64(sClient.contactno);
                            cl.Payment = false;

                            // The flags are checked in order, so the last true one wins: a contact
                            // that is both customer and carrier gets type 4. These lines run only
                            // for new clients, so an existing client keeps its type.
                            if (sClient.iscustomer) { cl.ClientType = (ClientType)1; }
                            if (sClient.ismanufacturer) { cl.ClientType = (ClientType)2; }
                            if (sClient.iscarrier) { cl.ClientType = (ClientType)4; }
                            cl.Company = BOLibrary.CurrentCompany;
                            // The first client group in collection order becomes the default group
                            // for new clients.
                            if (m_ClientGroups.Count > 0)
                                cl.ClientGroup = (TelreTia.Common.BusinessObjects.ClientGroup)m_ClientGroups[0];
                        }
                        else
                        { cl = (TelreTia.Common.BusinessObjects.Client)Clients[0]; }

                        // A delete flag soft-deletes a client that already exists. A delete for an
                        // unknown number creates nothing.
                        if (sClient._delete == 1)
                        {
                            if (!cl.IsNew)
                            {
                                cl.IsDeleted = true;
                                cl.Write();
                            }
                            continue;
                        }

                        // Contacts without a name are skipped, and an existing client is then left
                        // unchanged.
                        if (string.IsNullOrEmpty(sClient.name))
                        {
                            continue;
                        }

                        cl.Name = sClient.name;
                        // Missing fields are written as empty strings, so a blank value from the
                        // service clears the stored value.
                        cl.Address1 = string.IsNullOrEmpty(sClient.name1) ? string.Empty : sClient.name1;
                        cl.Address2 = string.IsNullOrEmpty(sClient.street) ? string.Empty : sClient.street;
                        cl.Remarks = string.IsNullOrEmpty(sClient.remark) ? string.Empty : sClient.remark;
                        cl.OrgNo = string.IsNullOrEmpty(sClient.inv_taxno) ? string.Empty : sClient.inv_taxno;

                        cl.RecordEdited = DateTime.Now;
                        // Clearing the flag brings back a client that was soft-deleted before and
                        // is now sent again.
                        cl.IsDeleted = false;

                        if (!string.IsNullOrEmpty(sClient.postcode))
                        {
                            // The postcode is looked up only when its numeric value is above zero.
                            // Any error during the lookup leaves the client's postcode as it was
                            // and processing continues.
                            try
                            {
                                if (ROLibrary.NumericValue(sClient.postcode) > 0)
                                {
                                    // Select filters the cached postcode table. The exact text
                                    // comparison below then keeps only a row whose PostCode text
                                    // equals the input text.
                                    DataRow[] dataRows = m_PostCodes.TableValue.Select("PostCode = " + sClient.postcode);

                                    foreach (DataRow row in dataRows)
                                    {
                                        if (row["PostCode"].ToString() == sClient.postcode)
                                        {
                                            // Cached postcode objects are keyed by "k" followed by
                                            // the row ID, for example "k42".
                                            cl.PostCode = (TelreTia.Common.BusinessObjects.PostCode)m_PostCodes["k" + row["ID"].ToString()];
                                            cl.PostOffice = cl.PostCode.PostOffice;
                                            break;
                                        }
                                    }
                                }
                            }
                            catch
                            { }
                        }

                        // Only the first contact detail's lock code is used. A negative code, or a
                        // code that matches no credit limit RefNo, leaves the current credit limit
                        // in place.
                        if (sClient.contactdet.Count > 0 && sClient.contactdet[0].lockcode >= 0)
                        {
                            TelreTia.Common.BusinessObjects.CreditLimit lmt = m_CreditLimits.ToList<TelreTia.Common.BusinessObjects.CreditLimit>().Where(c => c.RefNo == sClient.contactdet[0].lockcode).FirstOrDefault();
                            if (lmt != null)
                                cl.CreditLimit = lmt;
                        }

                        Debug.WriteLine(cl.Name);
                        cl.Write();
                    }
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Simma", "Error at clients import", ex.ToString(), BOLibrary.CurrentDepartment);
            }
        }

        /// <summary>
        /// Upserts products of the current company, keyed by RefNo. Pages hold 50 items, so the cap
        /// is 50000 products per run; exceptions are logged as for clients.
        /// </summary>
        private void ImportProducts()
        {
            try
            {
                for (int i = 0; i < 1000; i++)
                {
                    List<SProduct> sProducts = GetProducts();

                    if (sProducts.Count == 0)
                    {
                        break;
                    }

                    foreach (SProduct sProduct in sProducts)
                    {
                        // Products whose number has a numeric value of 0, or whose prodtype is 0,
                        // are skipped.
                        if (ROLibrary.NumericValue(sProduct.productno) == 0 | sProduct.prodtype == 0)
                        {
                            continue;
                        }

                        long productNo;
                        if (!TryGetRefNo(sProduct.productno, out productNo))
                        {
                            continue;
                        }

                        GenericCollection products = new GenericCollection("Products");
                        products.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = " + productNo.ToString();
                        products.ReadCollection();

                        TelreTia.Common.BusinessObjects.Product p = null;
                        if (products.Count > 0)
                            p = (TelreTia.Common.BusinessObjects.Product)products[0];
                        else
                        {
                            p = new TelreTia.Common.BusinessObjects.Product();
                            // Direction is set only on creation. The export later maps Direction 1
                            // to bdIncoming and any other value to bdDepot.
                            p.Direction = 3;
                            p.RefNo = Convert.ToInt32(sProduct.productno);

                            // The first product type of the current company becomes the type of a
                            // new product.
                            if (m_ProductTypes.Count > 0)
                            {
                                p.ProductType = (TelreTia.Common.BusinessObjects.ProductType)m_ProductTypes[0];
                            }
                        }

                        // A delete flag soft-deletes a known product; a delete for an unknown
                        // number creates nothing.
                        if (sProduct._delete == 1)
                        {
                            if (!p.IsNew)
                            {
                                p.IsDeleted = true;
                                p.Write();
                            }
                            continue;
                        }

                        if (string.IsNullOrEmpty(sProduct.description))
                        {
                            continue;
                        }

                        // The group is matched by RefNo against prodtype. When no group matches,
                        // one named, for example, "Group 8" is created, and the cached collection
                        // is read again so later products in the run find it.
                        if (m_ProductGroups.ToList<TelreTia.Common.BusinessObjects.ProductGroup>().Where(pr => pr.RefNo == sProduct.prodtype).Count() > 0)
                            p.ProductGroup = m_ProductGroups.ToList<TelreTia.Common.BusinessObjects.ProductGroup>().Where(pr => pr.RefNo == sProduct.prodtype).FirstOrDefault();
                        else
                        {
                            TelreTia.Common.BusinessObjects.ProductGroup newGroup = new ProductGroup();
                            newGroup.RefNo = sProduct.prodtype;
                            newGroup.Name = "Group " + sProduct.prodtype.ToString();
                            newGroup.Company = BOLibrary.CurrentCompany;
                            newGroup.Write();

                            p.ProductGroup = newGroup;

                            m_ProductGroups.ReadCollection();
                        }

                        p.Name = sProduct.description;
                        p.Company = BOLibrary.CurrentCompany;
                        // These values are set on every import, so local edits to the formula id
                        // or VAT percent are replaced.
                        p.CalcFormulaId = 0;
                        p.VATPercent = 25;

                        p.IsDeleted = false;

                        // Unit codes are matched case-sensitively: "st" or "stk" gives 6, "t"
                        // gives 1, "kg" gives 2, anything starting with "m" (such as "m3" or
                        // "min") gives 7, "h" gives 10, and any other code gives 1, so "KG" also
                        // gives 1. A missing unit gives 2.
                        if (sProduct.unit != null)
                        {
                            if (sProduct.unit == "st" || sProduct.unit == "stk")
                                p["UnitID"].Value = 6;
                            else if (sProduct.unit == "t")
                                p["UnitID"].Value = 1;
                            else if (sProduct.unit == "kg")
                                p["UnitID"].Value = 2;
                            else if (sProduct.unit.StartsWith("m"))
                                p["UnitID"].Value = 7;
                            else if (sProduct.unit == "h")
                                p["UnitID"].Value = 10;
                            else
                                p["UnitID"].Value = 1;
                        }
                        else
                            p["UnitID"].Value = 2;

                        Debug.WriteLine(p.Name);

                        // Type 12 products take their plants from the plantno of each parts-list
                        // entry, keeping any duplicates. All other types use plantlist as it is.
                        List<int> plantList = new List<int>();
                        if (sProduct.prodtype == 12)
                        {
                            foreach (Partslist list in sProduct.partslist)
                            {
                                plantList.Add(list.plantno);
                            }
                        }
                        else
                            plantList = sProduct.plantlist;

                        // A product needs at least one plant that belongs to a known department.
                        // Without one, a new product is never created, and an existing product is
                        // written as soft-deleted, which makes CreateProductRestrictions return
                        // early.
                        if (plantList.Count == 0 | !ValidPlants(plantList))
                        {
                            if (p.IsNew)
                            {
                                continue;
                            }
                            else
                            {
                                p.IsDeleted = true;
                            }
                        }

                        // The write comes first so that a new product has an ID for the
                        // restriction SQL.
                        p.Write();

                        CreateProductRestrictions(p, plantList);
                    }
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Simma", "Error at products import", ex.ToString(), BOLibrary.CurrentDepartment);
            }
        }

        /// <summary>
        /// Upserts projects under their clients, in pages of 10 and at most 1000 pages per run,
        /// with exceptions logged as for clients.
        /// </summary>
        private void ImportProjects()
        {
            try
            {
                for (int i = 0; i < 1000; i++)
                {
                    List<SProject> sProjects = GetProjects();

                    if (sProjects.Count == 0)
                    {
                        break;
                    }

                    foreach (SProject sProject in sProjects)
                    {
                        if (ROLibrary.NumericValue(sProject.projectno) == 0)
                        {
                            continue;
                        }

                        long projectNo;
                        if (!TryGetRefNo(sProject.projectno, out projectNo))
                        {
                            continue;
                        }

                        long contactNo;
                        // Both the project number and the contact number must parse; otherwise the
                        // project is skipped.
                        if (!TryGetRefNo(sProject.contactno, out contactNo))
                        {
                            continue;
                        }

                        GenericCollection client = new GenericCollection("Clients");
                        client.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = " + contactNo.ToString();
                        client.ReadCollection();

                        // A project whose client is not found locally is skipped. A later run can
                        // still import it, but only if the service sends it again.
                        if (client.Count == 0)
                        {
                            continue;
                        }

                        GenericCollection projects = new GenericCollection("Projects");
                        // Projects are keyed by RefNo within one client, so the same number under
                        // two clients gives two separate projects.
                        projects.Criteria = "RecordDeleted = 0 AND ClientID = " + ((TelreTia.Common.BusinessObjects.Client)client[0]).ID.ToString() + " AND RefNo = " + projectNo.ToString();
                        projects.ReadCollection();

                        TelreTia.Common.BusinessObjects.Project proj = null;
                        if (projects.Count > 0)
                            proj = (TelreTia.Common.BusinessObjects.Project)projects[0];
                        else
                        {
                            proj = new TelreTia.Common.BusinessObjects.Project();
                            proj.RefNo = Convert.ToInt32(sProject.projectno);
                        }

                        // A delete flag soft-deletes a known project; a delete for an unknown
                        // number creates nothing.
                        if (sProject._delete == 1)
                        {
                            if (!proj.IsNew)
                            {
                                proj.IsDeleted = true;
                                proj.Write();
                            }
                            continue;
                        }

                        if (string.IsNullOrEmpty(sProject.delname))
                        {
                            continue;
                        }

                        proj.Name = sProject.delname;
                        proj.Client = (TelreTia.Common.BusinessObjects.Client)client[0];
                        proj.VATPercent = 25;

                        proj.IsDeleted = false;

                        // Unlike the client import, optional fields here are only overwritten when
                        // the service sends a value, so a blank value keeps the stored one.
                        if (!string.IsNullOrEmpty(sProject.delname1))
                            proj.Address1 = sProject.delname1;
                        if (!string.IsNullOrEmpty(sProject.delstreet))
                            proj.Address2 = sProject.delstreet;
                        if (!string.IsNullOrEmpty(sProject.dtremark))
                            proj.Remarks = sProject.dtremark;
                        if (!string.IsNullOrEmpty(sProject.custcostno))
                            proj.OrderTxt = sProject.custcostno;

                        if (!string.IsNullOrEmpty(sProject.delpostcode))
                        {
                            try
                            {
                                if (ROLibrary.NumericValue(sProject.delpostcode) > 0)
                                {
                                    // Same postcode lookup as for clients: the numeric value must
                                    // be above zero, the row must match as exact text, and any
                                    // error leaves the postcode unchanged.
                                    DataRow[] dataRows = m_PostCodes.TableValue.Select("PostCode = " + sProject.delpostcode);

                                    foreach (DataRow row in dataRows)
                                    {
                                        if (row["PostCode"].ToString() == sProject.delpostcode)
                                        {
                                            proj.PostCode = (TelreTia.Common.BusinessObjects.PostCode)m_PostCodes["k" + row["ID"].ToString()];
                                            proj.PostOffice = proj.PostCode.PostOffice;
                                            break;
                                        }
                                    }
                                }
                            }
                            catch
                            { }
                        }

                        Debug.WriteLine(proj.Name);

                        // A project is kept only when it has plants, at least one plant matches a
                        // department, and its state is exactly 3. Otherwise a new project is
                        // skipped and an existing one is written as soft-deleted.
                        if (sProject.delplants.Count == 0 | !ValidPlants(sProject.delplants) | sProject.state != 3)
                        {
                            if (proj.IsNew)
                            {
                                continue;
                            }
                            else
                            {
                                proj.IsDeleted = true;
                            }
                        }

                        proj.Write();

                        // The project is written before this call, so a new project already has an
                        // ID for the restriction SQL.
                        CreateProjectRestrictions(proj, sProject.delplants);
                    }
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Simma", "Error at Projects import", ex.ToString(), BOLibrary.CurrentDepartment);
            }
        }

        /// <summary>
        /// Fetches one page of contacts. Each call builds its own RestClient with the APIKey header
        /// and a timeout of 300000 ms, which is five minutes.
        /// </summary>
        private List<SContact> GetClients()
        {
            RestClient client = new RestClient(m_WSAddress);
            client.AddDefaultHeader("APIKey", m_WSPassword);
            client.Timeout = 300000;

            // take=10 sets the page size, ChangeID sends the client cursor, Select limits the
            // returned fields, and iscustomer=true asks only for customers.
            RestRequest r = new RestRequest(string.Format("contacts/Get?extended=true&take=10&ChangeID={0}&Select=contactno,name,name1,street,countrycode,postcode,city,inv_uid,inv_taxno,iscustomer,iscarrier,ismanufacturer,remark,contactdet.contacttype,contactdet.lockcode&iscustomer=true", m_LastChangeID[0]), DataFormat.Json);
            IRestResponse<SContacts> response = client.Get<SContacts>(r);

            if (response.IsSuccessful)
            {
                // The cursor moves on only when the page has items, so a run that receives an
                // empty page leaves it where it was.
                if (response.Data.data.Count > 0)
                    m_LastChangeID[0] = response.Data.changeid;
                return response.Data.data;
            }

            // Any failed request throws a plain Exception with the transport error message. The
            // calling import catches it, logs it and stops.
            throw new Exception(response.ErrorMessage);
        }

        private List<SProduct> GetProducts()
        {
            RestClient client = new RestClient(m_WSAddress);
            client.AddDefaultHeader("APIKey", m_WSPassword);
            client.Timeout = 300000;

            // Asks for product types 5, 8 and 12 only, 50 per page, including each parts-list
            // entry's plant, type and sub-product number.
            RestRequest r = new RestRequest(string.Format("products/Get?extended=true&take=50&ChangeID={0}&Select=productno,description,unit,prodtype,plantlist,partslist.plantno,partslist.prodtype,partslist.subprodno&prodtype=5,8,12", m_LastChangeID[1]), DataFormat.Json);
            IRestResponse<SProducts> response = client.Get<SProducts>(r);

            if (response.IsSuccessful)
            {
                // Cursor index 1 moves on only when the page has items.
                if (response.Data.data.Count > 0)
                    m_LastChangeID[1] = response.Data.changeid;
                return response.Data.data;
            }

            throw new Exception(response.ErrorMessage);
        }

        private List<SProject> GetProjects()
        {
            RestClient client = new RestClient(m_WSAddress);
            client.AddDefaultHeader("APIKey", m_WSPassword);
            client.Timeout = 300000;

            // Fetches 10 projects per page with the delivery address fields, the plant list and
            // the state used in ImportProjects.
            RestRequest r = new RestRequest(string.Format("Projects/Get?extended=true&take=10&ChangeID={0}&Select=contactno,projectno,delname,delname1,delstreet,delcountrycode,delpostcode,delcity,custcostno,dtremark,delplants,state", m_LastChangeID[2]), DataFormat.Json);
            IRestResponse<SProjects> response = client.Get<SProjects>(r);

            if (response.IsSuccessful)
            {
                // Cursor index 2 moves on only when the page has items.
                if (response.Data.data.Count > 0)
                    m_LastChangeID[2] = response.Data.changeid;
                return response.Data.data;
            }

            throw new Exception(response.ErrorMessage);
        }

        private static bool TryGetRefNo(object value, out long refNo)
        {
            // The value is turned into text first, so numbers and numeric strings both work.
            // Convert.ToString of null gives an empty string, which fails to parse and leaves
            // refNo at 0.
            return long.TryParse(Convert.ToString(value), out refNo);
        }

        private bool ValidPlants(List<int> plants)
        {
            // Returns true at the first plant equal to any department's QuarryLocationNo; an empty
            // list returns false. With departments at plants 3 and 5, the list {99, 3} returns
            // true.
            foreach (int plant in plants)
            {
                if (m_Departments.ToList<Department>().Where(d => d.QuarryLocationNo == plant).Count() > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A restriction row marks a department in which the product is restricted. Soft-deleted
        /// products return at once, because their rows are not touched.
        /// </summary>
        private void CreateProductRestrictions(TelreTia.Common.BusinessObjects.Product product, List<int> plants)
        {
            if (product.IsDeleted)
                return;

            string plantsString = string.Join(",", plants);

            // With no plants, every active restriction of this product in the current company's
            // departments is soft-deleted.
            if (string.IsNullOrEmpty(plantsString))
                Engine.ExtecuteSQLReturnResult("UPDATE DepartmentProductRestrictions SET RecordDeleted = 1, RecordEdited = getdate() WHERE RecordDeleted = 0 AND DepartmentID IN (SELECT ID FROM Departments WHERE RecordDeleted = 0 AND  CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + ") AND ProductID = " + product.ID.ToString());
            else
            {
                // First revive every soft-deleted row of this product in the current company's
                // departments. The loop then soft-deletes again the rows for listed plants, so
                // each department ends in the right state.
                Engine.ExtecuteSQLReturnResult("UPDATE DepartmentProductRestrictions SET RecordDeleted = 0, RecordEdited = getdate() WHERE RecordDeleted = 1 AND DepartmentID IN (SELECT ID FROM Departments WHERE RecordDeleted = 0 AND  CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + ") AND ProductID = " + product.ID.ToString());

                // Example: departments A at plant 1 and B at plant 2, with plants {1}. A's active
                // row is soft-deleted, freeing the product there, and B gets a new row if it has
                // no active one.
                foreach (Department d in m_Departments)
                {
                    if (!plants.Contains(d.QuarryLocationNo))
                        Engine.ExtecuteSQLReturnResult("IF NOT EXISTS (SELECT * FROM DepartmentProductRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " + d.ID.ToString() + " AND ProductID = " + product.ID.ToString() + ") INSERT DepartmentProductRestrictions (DepartmentID, ProductID) VALUES (" + d.ID.ToString() + ", " + product.ID.ToString() + ")");
                    else
                        Engine.ExtecuteSQLReturnResult("IF EXISTS(SELECT * FROM DepartmentProductRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " + d.ID.ToString() + " AND ProductID = " + product.ID.ToString() + ") UPDATE DepartmentProductRestrictions SET RecordDeleted = 1, RecordEdited = getdate() WHERE RecordDeleted = 0 AND DepartmentID = " + d.ID.ToString() + " AND ProductID = " + product.ID.ToString());
                }
            }
        }

        /// <summary>
        /// Same algorithm as CreateProductRestrictions, applied to DepartmentProjectRestrictions
        /// and ProjectID.
        /// </summary>
        private void CreateProjectRestrictions(TelreTia.Common.BusinessObjects.Project project, List<int> plants)
        {
            if (project.IsDeleted)
                return;

            string plantsString = string.Join(",", plants);

            if (string.IsNullOrEmpty(plantsString))
                Engine.ExtecuteSQLReturnResult("UPDATE DepartmentProjectRestrictions SET RecordDeleted = 1, RecordEdited = getdate() WHERE RecordDeleted = 0 AND DepartmentID IN (SELECT ID FROM Departments WHERE RecordDeleted = 0 AND  CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + ") AND ProjectID = " + project.ID.ToString());
            else
            {
                // Revive the soft-deleted rows first; the loop then soft-deletes the rows for
                // listed plants again.
                Engine.ExtecuteSQLReturnResult("UPDATE DepartmentProjectRestrictions SET RecordDeleted = 0, RecordEdited = getdate() WHERE RecordDeleted = 1 AND DepartmentID IN (SELECT ID FROM Departments WHERE RecordDeleted = 0 AND  CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + ") AND ProjectID = " + project.ID.ToString());

                foreach (Department d in m_Departments)
                {
                    if (!plants.Contains(d.QuarryLocationNo))
                        Engine.ExtecuteSQLReturnResult("IF NOT EXISTS (SELECT * FROM DepartmentProjectRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " + d.ID.ToString() + " AND ProjectID = " + project.ID.ToString() + ") INSERT DepartmentProjectRestrictions (DepartmentID, ProjectID) VALUES (" + d.ID.ToString() + ", " + project.ID.ToString() + ")");
                    else
                        Engine.ExtecuteSQLReturnResult("IF EXISTS(SELECT * FROM DepartmentProjectRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " + d.ID.ToString() + " AND ProjectID = " + project.ID.ToString() + ") UPDATE DepartmentProjectRestrictions SET RecordDeleted = 1, RecordEdited = getdate() WHERE RecordDeleted = 0 AND DepartmentID = " + d.ID.ToString() + " AND ProjectID = " + project.ID.ToString());
                }
            }
        }

        public override bool EndWeighing(Order order)
        {
            try
            {
                // Returning false tells the caller that nothing was exported.
                if (m_WSNoSaveDirectly & !ForceExport) return false;
                // Only the first order line's product is checked for exportability.
                if (ExportOnlySelected && !order.Client.Exportable | !order.Lines[0].Product.Exportable)
                    return false;

                // The ticket layout comes from Simma.xsd in the startup folder; without that file
                // nothing is exported.
                if (!new System.IO.FileInfo(Application.StartupPath + @"\Simma.xsd").Exists)
                    return false;

                order.Reload();

                bool isCredit = false;
                int orderID = order.ID;
                // A deleted credit order is exported as its original order, marked cancelled.
                // orderID keeps the credit order's own ID, so its lines can be stamped afterwards.
                if (order.IsDeleted && order.CreditFromID > 0)
                {
                    int id = order.CreditFromID;
                    order = new Order();
                    order.Read(id);
                    isCredit = true;
                }

                DataSet ds = new DataSet();
                ds.ReadXmlSchema(Application.StartupPath + @"\Simma.xsd");

                DataRow dr = ds.Tables["delticket"].NewRow();
                // Both ids take the 14-digit second-weighing timestamp, which the detail rows
                // repeat so they join to this header.
                dr["prim_id"] = dr["id"] = order.S2_Datetime.ToString("yyyyMMddHHmmss");

                dr["mutation"] = "mtDefault";

                dr["client"] = m_WSCompany;
                dr["firmno"] = m_WSDepartment;
                dr["prodclient"] = m_WSCompany;
                dr["prodfirmno"] = m_WSDepartment;

                dr["plantno"] = order.Department.QuarryLocationNo;
                // DateTime.MinValue means no delivery date is set; the finish date is used
                // instead.
                dr["proddate"] = (order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate.Date : order.Finish_DateTime.Date);
                dr["dtno"] = order.DepRunningNo;
                dr["custno"] = order.ClientRefNo;
                dr["custname"] = order.ClientName;
                dr["custname1"] = order.ClientAddress1;
                dr["custstreet"] = order.ClientAddress2;
                dr["custcountrycode"] = "no";
                dr["custpostcode"] = order.Client.PostCode.Code;
                dr["custcity"] = order.Client.PostCode.PostOffice;
                dr["custcostno"] = order.Project.OrderTxt;

                // Delivery-address fields are filled only when the order has a saved project.
                if (!order.Project.IsNew)
                {
                    dr["delno"] = order.Project.RefNo;
                    dr["delname"] = order.ProjectName;
                    dr["delname1"] = order.ProjectAddress1;
                    dr["delstreet"] = order.ProjectAddress2;
                    dr["delcountrycode"] = "no";
                    dr["delpostcode"] = order.Project.PostCode.Code;
                    dr["delcity"] = order.Project.PostCode.PostOffice;
                }

                dr["producerno"] = string.Empty;
                dr["dttype"] = "dtNormal";
                dr["dtsource"] = "Default";
                dr["vehno"] = order.VehicleRegNo;
                dr["vehlicpl"] = order.VehicleRegNo;

                if (!order.VehicleWeight.VehicleType.IsNew)
                {
                    dr["variant"] = order.VehicleWeight.VehicleType.RefNo;
                    dr["vehtype"] = order.VehicleWeight.VehicleType.RefNo;
                }
                else
                {
                    // 99 stands in both fields when the vehicle has no saved vehicle type.
                    dr["variant"] = 99;
                    dr["vehtype"] = 99;
                }

                dr["cancelled"] = (isCredit ? "true" : "false");
                dr["loadstart"] = order.RecordCreated;
                // loadend is never earlier than loadstart, so a finish time before creation is
                // replaced by the creation time.
                dr["loadend"] = (order.Finish_DateTime < order.RecordCreated ? order.RecordCreated : order.Finish_DateTime);
                // Set when either weighing on the first line was entered by hand.
                dr["shortremark"] = (order.Lines[0].Manuel_S1 | order.Lines[0].Manuel_S2 ? "Manuell FS" : string.Empty);
                // Paying orders carry their totals, for example "Totalt 1250.00, moms 250.00, exkl
                // 1000.00". The format follows the current culture, so the decimal separator can
                // be a comma.
                dr["remark"] = (order.Payment ? "Totalt " + order.Lines.TotalOrder().ToString("#0.00") + ", moms " + order.Lines.TotalVAT().ToString("#0.00") + ", exkl " + order.Lines.TotalNetPrice().ToString("#0.00") : string.Empty); ;
                dr["remark2"] = order.Notes2;
                dr["labremark"] = order.CreditReason;
                dr["invremark"] = order.Notes;
                // An empty ZoneKm means the customer picked the goods up; any value means a
                // delivery.
                dr["deliverytype"] = (string.IsNullOrEmpty(order.ZoneKm) ? "dlPickup" : "dlDelivery");

                ds.Tables["delticket"].Rows.Add(dr);

                // Detail lines are numbered from 1 in order-line order.
                int line = 1;
                foreach (OrderLine o in order.Lines)
                {
                    DataRow dr1 = ds.Tables["deltickdet"].NewRow();
                    dr1["prim_id"] = dr1["id"] = order.S2_Datetime.ToString("yyyyMMddHHmmss");
                    dr1["line"] = line++;
                    dr1["productno"] = o.ProductRefNo;
                    dr1["groupid"] = GetGroup(o.Product.ProductGroup.RefNo);
                    // Unit category 0 bills the net weight; any other category bills M3stk.
                    dr1["billqty"] = (o.Product.Unit.Category == 0 ? o.Net : o.M3stk);
                    dr1["priceunit"] = o.Product.Unit.Symbol;
                    dr1["description"] = o.ProductName;
                    if (order.Payment) dr1["price"] = o.ProductDiscountedPrice();
                    // Tare is the lower weighing and brutto the higher, both times 1000, the same
                    // factor specqty uses when produnit is kg. With S1 12.4 and S2 38.9, tare is
                    // 12400 with S1's time and brutto is 38900 with S2's time. When the two
                    // weights are equal, both take S2's values.
                    dr1["tare"] = (o.S1_Weight < o.S2_Weight ? o.S1_Weight : o.S2_Weight) * 1000;
                    dr1["tareid"] = (o.S1_Weight < o.S2_Weight ? o.S1_Datetime : o.S2_Datetime).ToString("yyyyMMddHHmmss");
                    dr1["brutto"] = (o.S1_Weight > o.S2_Weight ? o.S1_Weight : o.S2_Weight) * 1000;
                    dr1["bruttoid"] = (o.S1_Weight > o.S2_Weight ? o.S1_Datetime : o.S2_Datetime).ToString("yyyyMMddHHmmss");
                    dr1["specqty"] = (o.Product.Unit.Category == 0 ? o.Net * 1000 : o.M3stk);
                    dr1["produnit"] = (o.Product.Unit.Category == 0 ? "kg" : o.Product.Unit.Symbol);
                    dr1["beltdepot"] = (o.Product.Direction == 1 ? "bdIncoming" : "bdDepot");
                    dr1["srctype"] = "ptNone";
                    dr1["desttype"] = "ptNone";

                    ds.Tables["deltickdet"].Rows.Add(dr1);
                }

                // File name is fs_ followed by the current timestamp, the plant number and the
                // department running number.
                string exChangePath = m_LocalWorkingPath + string.Format(@"\fs_{0}_{1}_{2}.xml", DateTime.Now.ToString("yyyyMMddHHmmss"), order.Department.QuarryLocationNo, order.DepRunningNo);
                // IgnoreSchema writes only the data rows, without an inline schema.
                ds.WriteXml(exChangePath, XmlWriteMode.IgnoreSchema);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    // The saved file is read back so that a version attribute of 9.05 can be set
                    // on its root element; the file is then saved over itself.
                    XDocument xdoc = XDocument.Load(exChangePath);

                    xdoc.Root.SetAttributeValue("version", "9.05");
                    xdoc.Save(exChangePath);
                }

                // Every line gets the export time in ExportedID, which is saved with the order.
                foreach (OrderLine o in order.Lines)
                    o.ExportedID = DateTime.Now;
                order.Write();

                // For a credit, the credit order's own lines are stamped as well as the original
                // order's lines.
                if (isCredit)
                {
                    Order crOrder = new Order();
                    crOrder.Read(orderID);
                    foreach (OrderLine o in crOrder.Lines)
                        o.ExportedID = DateTime.Now;
                    crOrder.Write();
                }

                try
                {
                    // Removing "\Buffer" from this path gives the local folder again, so archive
                    // copies go to ExternalOrders\Succeded\Out\ followed by the date as yyyyMMdd.
                    DirectoryInfo xChangePath = new DirectoryInfo(m_LocalWorkingPath + @"\Buffer");
                    DirectoryInfo succedPath = new DirectoryInfo(xChangePath.FullName.Replace(@"\Buffer", string.Empty) + @"\Succeded\Out\" + DateTime.Now.ToString("yyyyMMdd"));
                    if (!succedPath.Exists) succedPath.Create();

                    // If the archive name already exists, the copy gets a suffix in ddMMyyyyhhmmss
                    // form, where hh is the 12-hour clock. Any archive error is ignored, so it
                    // does not fail the export.
                    if (new FileInfo(succedPath.FullName + exChangePath.Replace(m_LocalWorkingPath, string.Empty)).Exists)
                        File.Copy(exChangePath, succedPath.FullName + exChangePath.Replace(m_LocalWorkingPath, string.Empty) + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else
                        File.Copy(exChangePath, succedPath.FullName + exChangePath.Replace(m_LocalWorkingPath, string.Empty));
                }
                catch
                { }

                // Moves this ticket, and any earlier ones still waiting, on to WorkingPath.
                TransferExternalOrders();
                return true;
            }
            catch (Exception ex)
            {
                // The failure is logged against the order and then thrown again, so the caller
                // sees the exception.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Simma", "Error exporting weighing", ex.Message, BOLibrary.CurrentDepartment, order);
                throw ex;
            }
        }

        private string GetGroup(int groupRefNo)
        {
            // Maps a product group's RefNo to the ticket group name. Group 11 and any unlisted
            // number give an empty string.
            switch (groupRefNo)
            {
                case 0:
                    return "ptMaterial";
                case 1:
                    return "ptMixDesign";
                case 2:
                    return "ptExtraService";
                case 3:
                    return "ptGradCurve";
                case 4:
                    return "ptTransport";
                case 5:
                    return "ptDumpsite";
                case 6:
                    return "ptCargo";
                case 7:
                    return "ptOverTime";
                case 8:
                    return "ptProduct";
                case 9:
                    return "ptPump";
                case 10:
                    return "ptRent";
                case 12:
                    return "ptAsphalt";
                default:
                    return string.Empty;
            }
        }

        public override bool WeighingDeleted(Order order)
        {
            // A deletion is exported like a finished weighing; EndWeighing's credit branch handles
            // a deleted credit order.
            return EndWeighing(order);
        }

        /// <summary>
        /// Transfers files (file by file) from the local working folder to WorkingPath
        /// </summary>
        private void TransferExternalOrders()
        {
            try
            {
                // A missing local folder makes GetFiles throw, and the whole transfer is logged as
                // one error. Only top-level .xml files are moved, so the archive subfolders stay
                // where they are.
                DirectoryInfo xChangePath = new DirectoryInfo(m_LocalWorkingPath);

                foreach (FileInfo file in xChangePath.GetFiles("*.xml"))
                {
                    try
                    {
                        // Any existing file with the same name is overwritten. The source is
                        // deleted only after both copies are seen to exist. A failing file is
                        // reported to debug output and left in place for the next transfer.
                        File.Copy(file.FullName, WorkingPath + @"\" + file.Name, true);
                        if (File.Exists(file.FullName) && File.Exists(WorkingPath + @"\" + file.Name))
                            File.Delete(file.FullName);
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(e.Message);
                    }
                }

            }
            catch (Exception ex2)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Simma", "Error at files transfer", ex2.Message, BOLibrary.CurrentDepartment);
            }
        }

        private bool ThreadAlreadyRunning(int win32ThreadID)
        {
            // Looks through the current process's threads for one whose Win32 id equals the given
            // id.
            foreach (ProcessThread pt in Process.GetCurrentProcess().Threads)
                if (pt.Id == win32ThreadID) return true;
            return false;
        }

        private void NewFileTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Each tick gets its own thread. A new Thread is a foreground thread by default, so a
            // running transfer keeps the process alive until it finishes.
            ThreadStart start = new ThreadStart(this.TransferExternalOrders);
            Thread t = new Thread(start);
            t.Name = "TransferExternalOrders Thread";
            t.Start();
        }
    }
}
