/*
 * Pulls client and product master data from a SOAP query-engine service into the local database
 * for one department. The constructor reads the service URL, login, password, user type and a pair
 * of template IDs from department settings. StartProcessPrimaryData then builds the SOAP client
 * and credentials, loads the company's product types, product groups and client groups plus all
 * post codes, and runs ImportClients followed by ImportProducts. Both imports fetch a template
 * result as a DataSet, walk its first table, and update or create records matched by RefNo within
 * the company.
 */
using System;
using System.Linq;
using System.Data;
using System.Diagnostics;
using TelreTia.Common.AxaptaWSClient.QueryEngineAgresso;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderAgressoQE : RemoteOrder
    {
        /// <summary>
        /// Lookup collections filled by StartProcessPrimaryData and read by both imports, so they
        /// must be loaded before either import runs.
        /// </summary>
        private GenericCollection m_ProductTypes;
        private GenericCollection m_ProductGroups;
        private GenericCollection m_PostCodes;
        private GenericCollection m_ClientGroups;

        private string m_WSAddress;
        private string m_WSUserName;
        private string m_WSPassword;
        private string m_WSUserType;

        /// <summary>
        /// The service client and credentials stay null until StartProcessPrimaryData creates them,
        /// so the imports depend on that method having run first.
        /// </summary>
        QueryEngineV201101SoapClient m_AgressoService = null;
        WSCredentials m_WScredentials = null;
        Department m_Department = null;

        /// <summary>
        /// Default template IDs, used unless the WSDepartment setting supplies values that parse.
        /// </summary>
        private long m_ClientsTemplateID = 1479;
        private long m_ProductsTemplateID = 1481;

        public RemoteOrderAgressoQE(Department department, bool importLocally)
            : base(department, importLocally)
        {

            int departmentId = department.ID;
            m_Department = department;
            // BOLibrary.CurrentCompany is set globally because new clients and every product
            // lookup in ImportProducts read it rather than m_Department.Company.
            BOLibrary.CurrentCompany = m_Department.Company;

            m_WSAddress = Engine.GetDBSettings(departmentId, "WSUrl", string.Empty);
            m_WSUserName = Engine.GetDBSettings(departmentId, "WSLogin", string.Empty);
            m_WSPassword = Engine.GetDBSettings(departmentId, "WSPassword", string.Empty);
            m_WSUserType = Engine.GetDBSettings(departmentId, "WSUserType", string.Empty);

            try
            {
                // WSDepartment is expected as two comma-separated integers, clients template
                // first. For example, "10,20" gives 10 and 20. An empty setting makes Convert
                // throw at once and both defaults stay. A lone "10" sets the clients ID, then the
                // missing index throws, so the products ID keeps its default.
                string[] results = Engine.GetDBSettings(departmentId, "WSDepartment", "").Split(',');

                m_ClientsTemplateID = Convert.ToInt64(results[0]);
                m_ProductsTemplateID = Convert.ToInt64(results[1]);
            }
            catch
            {

            }

            ProcessPrimaryData = true;
        }

        public override void StartProcessPrimaryData()
        {

            // Transport security is chosen when the URL contains "https" anywhere, compared
            // case-insensitively. Otherwise the binding uses no security, which matches a plain
            // http address.
            BasicHttpBinding binding = new BasicHttpBinding(m_WSAddress.ToLower().Contains("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);

            // Both limits are raised to Int32.MaxValue so that large template results are not
            // rejected for size. In buffered mode WCF requires MaxBufferSize to equal
            // MaxReceivedMessageSize.
            binding.MaxReceivedMessageSize = 2147483647;
            binding.MaxBufferSize = Int32.MaxValue;

            m_AgressoService = new QueryEngineV201101SoapClient(binding, new EndpointAddress(m_WSAddress));

            // The Client credential is filled from the WSUserType setting.
            m_WScredentials = new WSCredentials();
            m_WScredentials.Client = m_WSUserType;
            m_WScredentials.Username = m_WSUserName;
            m_WScredentials.Password = m_WSPassword;

            // Product types, product groups and client groups are limited to non-deleted rows of
            // the department's company.
            m_ProductTypes = new GenericCollection("ProductTypes");
            m_ProductTypes.Criteria = "RecordDeleted = 0  AND CompanyID = " + m_Department.Company.ID.ToString();
            m_ProductTypes.ReadCollection();

            m_ProductGroups = new GenericCollection("ProductGroups");
            m_ProductGroups.Criteria = "RecordDeleted = 0  AND CompanyID = " + m_Department.Company.ID.ToString();
            m_ProductGroups.ReadCollection();

            m_ClientGroups = new GenericCollection("ClientGroups");
            m_ClientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
            m_ClientGroups.ReadCollection();

            // Post codes are not filtered by company.
            m_PostCodes = new GenericCollection("PostCodes");
            m_PostCodes.Criteria = "RecordDeleted = 0";
            m_PostCodes.ReadCollection(false);

            // Each import catches and logs its own exceptions, so a failing client import still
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

        /// <summary>
        /// Asks the service for the clients template's default search criteria and result options,
        /// turns off hidden columns, and reads the result as a DataSet. Each client is written as
        /// soon as it is built. An exception anywhere ends the loop and is logged, and clients
        /// already written stay written.
        /// </summary>
        private void ImportClients()
        {
            try
            {
                SearchCriteria searchCriteria = m_AgressoService.GetSearchCriteria(m_ClientsTemplateID, true, m_WScredentials);

                InputForTemplateResult queryInput = new InputForTemplateResult();
                TemplateResultOptions templateOptions = m_AgressoService.GetTemplateResultOptions(m_WScredentials);
                templateOptions.RemoveHiddenColumns = true;

                queryInput.TemplateResultOptions = templateOptions;
                queryInput.TemplateId = m_ClientsTemplateID;
                queryInput.SearchCriteriaPropertiesList = searchCriteria.SearchCriteriaPropertiesList;

                TemplateResultAsDataSet templateResultDataSet = m_AgressoService.GetTemplateResultAsDataSet(queryInput, m_WScredentials);

                DataSet dataSet = templateResultDataSet.TemplateResult;

                // With no tables there is nothing to import, and returning here keeps Tables[0]
                // from throwing.
                if (dataSet.Tables.Count == 0) return;

                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    // Rows whose apar_id gives 0 from NumericValue, or whose trimmed apar_name is
                    // empty, are skipped. The non-short-circuit | evaluates both sides.
                    if (ROLibrary.NumericValue(row["apar_id"].ToString()) == 0 | String.IsNullOrEmpty(row["apar_name"].ToString().Trim()))
                        continue;

                    GenericCollection c = new GenericCollection("Clients");
                    // If apar_id cannot be converted by Convert.ToInt64, the exception ends the
                    // whole import through the outer catch.
                    c.Criteria = "RefNo = " + Convert.ToInt64(row["apar_id"]).ToString() + " AND CompanyID = " + m_Department.Company.ID.ToString();
                    c.ReadCollection();

                    Client client;

                    // A new client gets RefNo, customer type, no Payment, the current company and
                    // the first client group. An existing client keeps those values and only has
                    // the fields below overwritten.
                    if (c.Count == 0)
                    {
                        client = new Client();
                        client.RefNo = Convert.ToInt64(row["apar_id"]);
                        client.Payment = false;
                        client.ClientType = ClientType.Customer;
                        client.Company = BOLibrary.CurrentCompany;
                        client.ClientGroup = m_ClientGroups[0] as ClientGroup;
                    }
                    else
                        client = c[0] as Client;

                    client.Name = row["apar_name"].ToString();
                    client.OrgNo = row["comp_reg_no"].ToString();
                    client.Address1 = row["address"].ToString();
                    client.RecordEdited = System.DateTime.Now;
                    // Clearing IsDeleted brings back a client that was previously marked deleted.
                    client.IsDeleted = false;

                    // A zip code that gives 0 skips the lookup, so an existing client keeps its
                    // previous PostCode and PostOffice.
                    int postCodeNumber = ROLibrary.NumericValue(row["zip_code"].ToString());

                    if (postCodeNumber != 0)
                    {
                        try
                        {
                            // The filter and the match inside the loop both use the PostCode
                            // column. Any exception is swallowed and only leaves the post code unset.
                            DataRow[] postCodeRows = m_PostCodes.TableValue.Select("PostCode = " + postCodeNumber.ToString());
                            
                            foreach (DataRow postCodeRow in postCodeRows)
                            {
                                if (postCodeRow["PostCode"].ToString() == postCodeNumber.ToString())
                                {
                                    // The collection is keyed by "k" plus the row ID, so ID 42 is
                                    // looked up as "k42". PostOffice is copied from the matched
                                    // post code.
                                    client.PostCode = m_PostCodes["k" + postCodeRow["ID"].ToString()] as PostCode;
                                    client.PostOffice = client.PostCode.PostOffice;
                                    break;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    Debug.WriteLine(client.Name);

                    client.Write();
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged against BOLibrary.CurrentDepartment.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface AgressoQE", "Error at clients import", ex.ToString(),
                    BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Follows the same flow as ImportClients with the products template. Rows whose article
        /// gives 0 from NumericValue are skipped, and the rest are matched on CompanyID and RefNo.
        /// Only new products get the defaults below. Existing ones have just RefNo, Name and
        /// IsDeleted updated.
        /// </summary>
        private void ImportProducts()
        {
            try
            {
                SearchCriteria searchCriteria = m_AgressoService.GetSearchCriteria(m_ProductsTemplateID, true, m_WScredentials);
                InputForTemplateResult queryInput = new InputForTemplateResult();
                TemplateResultOptions templateOptions = m_AgressoService.GetTemplateResultOptions(m_WScredentials);
                templateOptions.RemoveHiddenColumns = true;

                queryInput.TemplateResultOptions = templateOptions;
                queryInput.TemplateId = m_ProductsTemplateID;
                queryInput.SearchCriteriaPropertiesList = searchCriteria.SearchCriteriaPropertiesList;

                TemplateResultAsDataSet templateResultDataSet = m_AgressoService.GetTemplateResultAsDataSet(queryInput, m_WScredentials);

                DataSet dataSet = templateResultDataSet.TemplateResult;

                if (dataSet.Tables.Count == 0) return;

                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    if (ROLibrary.NumericValue(row["article"].ToString()) == 0)
                        continue;

                    GenericCollection c = new GenericCollection("Products");
                    c.Criteria = "CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = " + Convert.ToInt64(row["article"].ToString()).ToString();
                    c.ReadCollection();

                    Product product = null;

                    if (c.Count > 0)
                        product = (Product)c[0];
                    else
                    {
                        product = new Product();
                        product.Direction = (int)RegistrationDirection.ReadOnly;
                        product.VATPercent = 25;

                        // The first product group and first product type are assigned only when
                        // those collections are not empty.
                        if (m_ProductGroups.Count > 0) product.ProductGroup = m_ProductGroups[0] as ProductGroup;
                        if (m_ProductTypes.Count > 0) product.ProductType = m_ProductTypes[0] as ProductType;

                        product.Company = BOLibrary.CurrentCompany;
                        product.CalcFormulaId = 0;

                        // The match is case-insensitive: "KBQ" or "kbm" gives KBQ, while "kg" or
                        // an empty code gives Kilogram.
                        if (row["unit_code"].ToString().ToLower().Contains("kb"))
                            product["UnitID"].Value = (int)Unit.KBQ;
                        else
                            product["UnitID"].Value = (int)Unit.Kilogram;
                    }

                    // RefNo is set through Convert.ToInt32, so an article number above 2147483647
                    // passes the Int64 lookup but throws OverflowException here, and the outer
                    // catch ends the import.
                    product.RefNo = Convert.ToInt32(row["article"].ToString());
                    product.Name = row["art_descr"].ToString();
                    product.IsDeleted = false;
                    product.Write();
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface AgressoQE", "Error at products import", ex.ToString(),
                    BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }
    }
}
