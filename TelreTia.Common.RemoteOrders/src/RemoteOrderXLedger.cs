/*
 * Imports client records from a web-service client into local business objects, and writes orders
 * to a semicolon-delimited export file, keeping a record of each export batch. The constructor
 * reads per-department connection settings. StartProcessPrimaryData passes them to the service
 * client, sets its last-sync date from a stored app setting, loads lookup collections, imports
 * clients, and advances the stored date only when that import succeeds. ExportTransactions picks
 * orders by an earlier export ID or by date range and department, groups them by client and
 * project, and writes one line per order line. When exportedID is 0 it stamps the orders with a
 * new ExportedData ID, which UndoExportTransactions clears again.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Remote-order adapter whose real work is primary-data import and order export; the
    /// order-reading overrides below do nothing.
    /// </summary>
    public class RemoteOrderXLedger : RemoteOrder
    {
        #region Private procedures and functions

        /// <summary>
        /// Lookup caches are filled only in StartProcessPrimaryData, and ImportClients reads the
        /// client groups and post codes from them, so that method must run first.
        /// </summary>
        GenericCollection colProductTypes;
        GenericCollection m_PostCodes;
        GenericCollection colClientGroups;

        /// <summary>
        /// Connection settings default to empty strings and are filled in the constructor from
        /// per-department DB settings.
        /// </summary>
        string m_WSAddress = String.Empty;
        string m_WSUserName = String.Empty;
        string m_WSPassword = String.Empty;
        string m_WSUserType = String.Empty;
        string m_WSCompany = String.Empty;

        /// <summary>
        /// Created here but not usable until Initialize is called in StartProcessPrimaryData.
        /// </summary>
        TelreTia.Common.AxaptaWSClient.XLedgerWSLibrary m_XLedger = new TelreTia.Common.AxaptaWSClient.XLedgerWSLibrary();
        Department m_Department = null;

        #endregion Private procedures and functions

        public RemoteOrderXLedger(Department department, bool importLocally)
            : base(department, importLocally)
        {
            int dept_id = department.ID;

            m_Department = department;
            // Sets a shared current company; the imports later assign it to new clients, groups
            // and products and use it to scope product queries.
            BOLibrary.CurrentCompany = m_Department.Company;

            m_WSAddress = Engine.GetDBSettings(dept_id, "WSUrl", String.Empty);
            m_WSUserName = Engine.GetDBSettings(dept_id, "WSLogin", String.Empty);
            m_WSPassword = Engine.GetDBSettings(dept_id, "WSPassword", String.Empty);
            m_WSUserType = Engine.GetDBSettings(dept_id, "WSUserType", String.Empty);
            // This value is later converted with Convert.ToInt32, so a missing or non-numeric
            // setting makes StartProcessPrimaryData throw before any import.
            m_WSCompany = Engine.GetDBSettings(dept_id, "WSCompany", String.Empty);

            ProcessPrimaryData = true;
        }

        public override void StartProcessPrimaryData()
        {
            // Initialize must run before LastSyncDate is set and before any Get call on the
            // client.
            m_XLedger.Initialize(m_WSAddress, m_WSUserName, m_WSPassword, Convert.ToInt32(m_WSCompany), m_WSUserType);

            // Despite its key name, this setting holds the last successful sync time as
            // "yyyy-MM-dd HH:mm", defaulting to 2000-01-01 00:00 when absent.
            AppSetting appSettingsRefreshTime = DBAccess.GetAppSetting("WSDateFormat", "2000-01-01 00:00", null, m_Department, null);
            try
            {
                // Exact invariant parsing; any other layout, e.g. "01.02.2020 10:00", falls
                // through to the 2000-01-01 fallback.
                m_XLedger.LastSyncDate = DateTime.ParseExact(appSettingsRefreshTime.Value, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            }
            catch
            {
                m_XLedger.LastSyncDate = new DateTime(2000, 01, 01);
            }

            // Only non-deleted rows are cached; clients and products are looked up per row
            // instead.
            colProductTypes = new GenericCollection("ProductTypes");
            colProductTypes.Criteria = "RecordDeleted = 0";
            colProductTypes.ReadCollection();

            m_PostCodes = new GenericCollection("PostCodes");
            m_PostCodes.Criteria = "RecordDeleted = 0";
            m_PostCodes.ReadCollection(false);

            colClientGroups = new GenericCollection("ClientGroups");
            colClientGroups.Criteria = "RecordDeleted = 0";
            colClientGroups.ReadCollection();

            // The timestamp is stored only after a successful import, so a failed run leaves the
            // old date and the same window is requested again next time.
            if (ImportClients())
            {
                appSettingsRefreshTime.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                appSettingsRefreshTime.Write();
            }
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

        private bool ImportClients()
        {
            try
            {
                // A DataSet with no tables counts as nothing to import and is reported as success.
                DataSet dsClients = m_XLedger.GetClients();
                if (dsClients.Tables.Count == 0) return true;
                foreach (DataRow dr in dsClients.Tables[0].Rows)
                {
                    // Rows whose Code gives 0 through ROLibrary.NumericValue, or whose Description
                    // is blank, are skipped and not counted as errors.
                    if (ROLibrary.NumericValue(dr["Code"].ToString()) == 0 || string.IsNullOrEmpty(dr["Description"].ToString().Trim())) continue;
                    // Accepts each accepted description, followed by CRLF, onto the base member
                    // LawPath.
                    LawPath += dr["Description"].ToString() + "\r\n";
                    GenericCollection colClients = new GenericCollection("Clients");
                    // Matches by RefNo as text; single quotes are doubled so a code like 12'3
                    // becomes '12''3' in the SQL literal.
                    colClients.Criteria = "RecordDeleted = 0 AND RefNo = '" + dr["Code"].ToString().Replace("'", "''") + "'";
                    colClients.ReadCollection();

                    TelreTia.Common.BusinessObjects.Client client;

                    // Only a new client gets RefNo, type, company and group set; an existing
                    // client keeps those, while the fields below are overwritten for both.
                    if (colClients.Count == 0)
                    {
                        client = new TelreTia.Common.BusinessObjects.Client();
                        // Convert.ToInt64 on the raw code throws for a code that is not a plain
                        // integer, and the outer catch then ends the whole import.
                        client.RefNo = Convert.ToInt64(dr["Code"]);
                        client.Payment = false;
                        client.ClientType = ClientType.Company;

                        client.Company = BOLibrary.CurrentCompany;
                        if (dr["Group"].ToString().Trim().Length > 0)
                        {
                            // DataTable.Select uses its own expression syntax, hence the doubled
                            // quotes around the group name.
                            DataRow[] groups = colClientGroups.TableValue.Select("Name = '" + dr["Group"].ToString().Replace("'", "''") + "'");
                            // GetUpperBound(0) >= 0 means at least one match; the collection is
                            // indexed by "k" plus the row ID.
                            if (groups.GetUpperBound(0) >= 0)
                                client.ClientGroup = colClientGroups["k" + groups[0]["ID"].ToString()] as ClientGroup;
                            else
                            {
                                // An unknown group name creates and writes a new group, then the
                                // cache is reread so later rows with the same name find it instead
                                // of creating another.
                                ClientGroup g = new ClientGroup();
                                g.Company = BOLibrary.CurrentCompany;
                                g.RefNo = g.RefNo;
                                g.Name = dr["Group"].ToString();
                                g.Write();
                                client.ClientGroup = g;
                                colClientGroups.ReadCollection();
                            }
                        }
                        else
                        {
                            // A client without a group in the source gets the first cached group,
                            // if there is one.
                            if (colClientGroups.Count > 0)
                                client.ClientGroup = colClientGroups[0] as ClientGroup;
                        }
                    }
                    else
                        client = colClients[0] as Client;

                    // These fields are replaced on every run, so local edits to them are lost for
                    // any client still present in the source.
                    client.Name = dr["Description"].ToString();
                    client.OrgNo = dr["CompanyNo"].ToString();
                    client.Address1 = dr["StreetAddress"].ToString();
                    client.Email = dr["Email"].ToString();
                    client.Tel1 = dr["Phone"].ToString();
                    client.Bank = dr["Bank"].ToString();
                    client.IBAN = dr["BankAccount"].ToString();
                    client.Remarks = dr["Notes"].ToString();
                    client.RecordEdited = DateTime.Now;


                    // A zip that parses to 0 leaves the client's current post code unchanged.
                    int postCode = ROLibrary.NumericValue(dr["ZipCode"].ToString());
                    if (postCode != 0)
                    {
                        try
                        {
                            // A numeric select followed by a string re-check: zip "0150" becomes
                            // 150 and must equal the row's PostCode text "150". Lookup errors are
                            // swallowed so the client is still written.
                            DataRow[] rowsPostCode = m_PostCodes.TableValue.Select("PostCode = " + postCode.ToString());
                            foreach (DataRow r in rowsPostCode)
                            {
                                if (r["PostCode"].ToString() == postCode.ToString())
                                {
                                    client.PostCode = m_PostCodes["k" + r["ID"].ToString()] as PostCode;
                                    client.PostOffice = client.PostCode.PostOffice;
                                    break;
                                }
                            }
                        }
                        catch{}
                    }
                    Debug.WriteLine(client.Name);
                    // Each client is written on its own, so an exception in a later row leaves the
                    // earlier clients saved while the method returns false.
                    client.Write();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Logs with the current department and returns false, so the caller keeps the old
                // sync date.
                TelreTia.Common.AppManagement.ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface XLedger", "Error at clients import", ex.ToString(), BOLibrary.CurrentDepartment);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as ImportClients for products, but the lookup is scoped to the current
        /// company by CompanyID.
        /// </summary>
        private bool ImportProducts()
        {
            try
            {
                DataSet dsProducts = m_XLedger.GetProducts();
                if (dsProducts.Tables.Count == 0) return true;
                foreach (DataRow dr in dsProducts.Tables[0].Rows)
                {
                    if (ROLibrary.NumericValue(dr["Code"].ToString()) == 0) continue;
                    GenericCollection colProducts = new GenericCollection("Products");
                    colProducts.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = '" + dr["Code"].ToString().Replace("'", "''") + "'";
                    colProducts.ReadCollection();

                    Product product = null;

                    if (colProducts.Count > 0)
                        product = (Product)colProducts[0];
                    else
                        product = new Product();

                    product.Direction = 3;
                    // Convert.ToInt32 throws for non-integer codes, and the outer catch ends the
                    // import at that row.
                    product.RefNo = Convert.ToInt32(dr["Code"].ToString());
                    product.Name = dr["Description"].ToString();

                    product.Company = BOLibrary.CurrentCompany;
                    product.CalcFormulaId = 0;
                    // Convert.ToDecimal parses with the current culture, so the service's number
                    // format must match it.
                    product.CostPrice = Convert.ToDecimal(dr["CostPrice"].ToString());
                    product.AverageCost = Convert.ToDecimal(dr["AveragePrice"].ToString());
                    product.UnitPrice = Convert.ToDecimal(dr["SalesPrice"].ToString());
                    // VAT is fixed at 25.00 and is not taken from the source row.
                    product.VATPercent = (decimal)25.00;

                    if (dr["XGL"].ToString().Trim().Length > 0)
                    {
                        // XGL is read as "code - name": "3000 - Sales" gives cat "3000" and
                        // catName "Sales". "3000 - Sales - North" gives only "Sales", and a value
                        // without '-' throws at index 1.
                        string cat = dr["XGL"].ToString().Split('-')[0].Trim();
                        string catName = dr["XGL"].ToString().Split('-')[1].Trim();
                        GenericCollection groups = new GenericCollection("ProductGroups");
                        groups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = '" + cat.Replace("'", "''") + "'";
                        groups.ReadCollection(false);
                        if (groups.Count > 0)
                            product.ProductGroup = groups[0] as ProductGroup;
                        else
                        {
                            ProductGroup g = new ProductGroup();
                            g.Company = BOLibrary.CurrentCompany;
                            // A new group's RefNo is the integer of cat, so cat must be numeric
                            // here.
                            g.RefNo = Convert.ToInt32(cat);
                            g.Name = catName;
                            g.Write();
                            product.ProductGroup = g;
                        }
                    }
                    else
                    {
                        // Without XGL the product falls back to the company's first non-deleted
                        // group, if any.
                        GenericCollection groups = new GenericCollection("ProductGroups");
                        groups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
                        groups.ReadCollection(false);
                        if (groups.Count > 0)
                            product.ProductGroup = groups[0] as ProductGroup;
                    }

                    // Every imported product gets the first cached product type.
                    if(colProductTypes.Count > 0)
                        product.ProductType = colProductTypes[0] as ProductType;


                    // The match is case-insensitive through ToLower, so "Stk" and "STK" both
                    // select UnitID 6.
                    if (dr["Unit"].ToString().ToLower().Contains("stk"))
                        product["UnitID"].Value = 6;
                    else
                        product["UnitID"].Value = 2;

                    product.Write();
                }
                return true;
            }
            catch (Exception ex)
            {
                TelreTia.Common.AppManagement.ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface XLedger", "Error at products import", ex.ToString(), BOLibrary.CurrentDepartment);
                return false;
            }
        }

        /// <summary>
        /// Marks the export batch as undone with server time and detaches its orders. They then
        /// match the ExportedID IS NULL filter of a new date-range export.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();
                Engine.ExtecuteSQLReturnResult(String.Format("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = {0}", exportedID));
                Engine.ExtecuteSQLReturnResult(String.Format("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = {0}", exportedID));
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Both updates are rolled back together, so a batch is never marked undone while
                // its orders stay stamped.
                Engine.RollbackTransaction();
                throw ex;
            }

        }

        /// <summary>
        /// Runs inside the export transaction. SCOPE_IDENTITY in the same batch returns the new
        /// ExportedData ID, which is stamped on every order in the collection before it is written
        /// back.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders, Department department, DateTime dateFrom, DateTime dateTo)
        {
            object exportedId;
            // FileName is always recorded as 'Orders.txt', even when the StaticExportFile setting
            // points elsewhere.
            exportedId = Engine.ExtecuteSQLReturnResult(String.Format("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES ({0},'{1}','{2}'," , department.ID
                                                                  , dateFrom.ToString("yyyy-MM-dd HH:mm:ss")
                                                                  , dateTo.ToString("yyyy-MM-dd HH:mm:ss")) + BOLibrary.CurrentUser.ID.ToString() + ",'Orders.txt','XLedger') SELECT SCOPE_IDENTITY()");
            foreach (Order o in colOrders)
                o.ExportedID = Convert.ToInt32(exportedId);
            colOrders.WriteCollection();

        }

        /// <summary>
        /// Returns the number of orders written, not order lines, or 0 when nothing matches. Any
        /// exception rolls back and is rethrown.
        /// </summary>
        public override int ExportTransactions(Department department, DateTime dateFrom, DateTime dateTo, int exportedID)
        {
            string criteria;

            try
            {
                // Re-export mode takes exactly the orders stamped with that ID, with no date,
                // department or exportable filters.
                if (exportedID > 0)
                    criteria = "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString();
                else
                {
                    // The date tested is DeliveryDate, or S2_DateTime when it is null; BETWEEN
                    // includes both ends.
                    criteria = string.Format("ExportedID IS NULL AND RecordDeleted = 0 AND (CASE WHEN DeliveryDate is NULL THEN S2_DateTime ELSE DeliveryDate END) BETWEEN '{0}' AND '{1}' AND DepartmentID = {2}"
                                                        , dateFrom.ToString("yyyy-MM-dd HH:mm:ss")
                                                        , dateTo.ToString("yyyy-MM-dd HH:mm:ss")
                                                        , department.ID);
                    // An order qualifies if at least one line has an exportable product, yet all
                    // of its lines are written below.
                    if (exportedID <= 0)
                        criteria = criteria + " AND ClientID IN (SELECT ID FROM Clients WHERE Exportable = 1) AND Orders.ID IN (SELECT OrderID FROM OrderLines WHERE ProductID IN (SELECT ID From Products WHERE Exportable = 1))";
                }
                GenericCollection colOrders = new GenericCollection("Orders");
                colOrders.Criteria = criteria;
                colOrders.ReadCollection();

                // With no matches, no file is opened and no transaction is started.
                if (colOrders.Count == 0)
                    return 0;

                // The same criteria give the distinct client and project pairs; each pair becomes
                // one Order No in the file.
                DataSet ds = Engine.ExtecuteSQLReturnDataset("select ClientID, ProjectID from Orders WHERE " + criteria + " GROUP BY ClientID, ProjectID");


                AppSetting caSetting = DBAccess.GetAppSetting("StaticExportFile", "", null, department, null);
                // The default path is Export\Orders.txt under the application startup folder.
                string sFilename = string.IsNullOrEmpty(caSetting.Value) ? Application.StartupPath + "\\Export\\Orders.txt" : caSetting.Value;
                int iOrderlines = 0;


                // The transaction covers only the database stamping; the file itself is written
                // outside it.
                Engine.BeginTransaction();

                // Overwrites any existing file and encodes it with Windows code page 1252.
                TextWriter fileStr = new StreamWriter(sFilename, false, Encoding.GetEncoding(1252));

                fileStr.Write("Entity Code;Imp System;Imp System Ref;Invoice Batch;Order No;Line No;Date;Customer No;Invoice Template;Ready To Invoice;Work Order;Project;Object;Object Value;Posting 1;Posting 2;XGL;Currency;Product;Product Item;XLG;Text (Imp);Pricelist;Price Group;Invoice Rule;Unit;Quantity;Cost Price;Unit Price;Discount % Imp;Discount Imp;Tax Rule;Prepaid To Bank;Prepaid Date;Payment Ref;XIdentifier (KID);External Order Ref;Customer Name;Company No;Customer Group;Bank Account;Payment Terms;Update Address;Street Address 1;Street Address 2;Zip Code 1;Place;State;Country;InvoiceStreetAddress2Line1;InvoiceStreetAddress2Line2;InvoiceZipCode2;InvoiceCity2;InvoiceState2;InvoiceCountry2;Phone;E-mail;Language;Invoice Delivery Method;Invoice Layout;Your Ref;Ordered By;Our Sales Tmp;Our Ref Tmp;Contract;External GL;Period Start Tmp;Period Start Offset;No of Periods;Service Type;Tax Amount (VAT);Warehouse;Location;Header Info;Footer Info;Header Text Tmp;Footer Text Tmp;Dummy1;Dummy2;Dummy3;Dummy4;Dummy5;EOL");

                int ic = 0;
                foreach (DataRow rowOrder in ds.Tables[0].Rows)
                {
                    // Filters the loaded orders in memory; a null ProjectID maps to 0 and matches
                    // orders whose Project.ID is 0.
                    IEnumerable<Order> orders = from o in colOrders.ToList<Order>()
                                                where o.Client.ID == Convert.ToInt32(rowOrder["ClientID"])
                                                    && o.Project.ID == (rowOrder["ProjectID"] == DBNull.Value ? 0 : Convert.ToInt32(rowOrder["ProjectID"]))
                                                select o;
                    // ic numbers the pairs and iw restarts at 1 for each pair. A pair with two
                    // orders of 2 and 3 lines gets Line No 1 to 5 under one Order No.
                    ic++;
                    int iw = 1;
                    foreach (Order o in orders)
                    {
                        // Same date choice as the SQL CASE, with DateTime.MinValue standing for no
                        // delivery date.
                        DateTime datetime = (o.DeliveryDate != DateTime.MinValue) ? o.DeliveryDate : o.S2_Datetime;
                        foreach (OrderLine ol in o.Lines)
                        {
                            // Each record starts with CRLF, so the header has no line break of its
                            // own and the file ends without one.
                            fileStr.Write("\r\n");
                            fileStr.Write(";");
                            fileStr.Write("W8;");
                            // The assembly version is cut to major.minor, e.g. 3.2, for the Imp
                            // System Ref column.
                            fileStr.Write(Assembly.GetExecutingAssembly().GetName().Version.ToString(2) + ";");
                            fileStr.Write(";");
                            fileStr.Write(string.Format("{0};", ic));
                            fileStr.Write(string.Format("{0};", iw++));
                            fileStr.Write(datetime.ToString("yyyyMMdd") + ";");
                            fileStr.Write(string.Format("{0};", o.ClientRefNo));
                            fileStr.Write(";");
                            fileStr.Write("1;");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            // The project column stays empty when the order's project is new.
                            fileStr.Write(((o.Project.IsNew) ? string.Empty : o.ProjectRefNo.ToString()) + ";");
                            fileStr.Write(";");
                            fileStr.Write("NOK;");
                            fileStr.Write(string.Format("{0};", ol.ProductRefNo));
                            fileStr.Write(";");
                            fileStr.Write(";");
                            // The line text joins product name, running number, date, registration
                            // and notes, with CR removed and LF turned into a space. Trailing '-'
                            // and whitespace are trimmed before TrimTo is applied with 255.
                            string productName = ol.ProductName + ".Nr" + o.DepRunningNo + "." + datetime.ToString("dd.MM.yyyy") + "." + o.VehicleRegNo + "." + o.Notes.Replace("\r", string.Empty).Replace("\n", " ");
                            productName = productName.TrimEnd('-').Trim();
                            fileStr.Write(TrimTo(productName, 255) + ";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(ol.Product.Unit.Symbol + ";");
                            // Quantity is Net when the unit category and calc formula are both 0,
                            // otherwise M3stk, negated when DFD is set. With a comma-decimal
                            // culture, Net 12.5 and DFD give "-12.50".
                            fileStr.Write((((o.DFD) ? -1 : 1) * ((ol.Product.Unit.Category == 0 && ol.CalcFormula == 0) ? ol.Net : ol.M3stk)).ToString("#####0.00").Replace(",", ".") + ";");
                            fileStr.Write(";");
                            fileStr.Write(ol.ProdUnitPrice.ToString("#####0.00").Replace(",", ".") + ";");
                            // Only one discount column gets a value: an Amount discount of 30
                            // writes "30.00;0.00;", while any other type of 10 writes
                            // "0.00;10.00;".
                            fileStr.Write(((ol.DiscountType == DiscountType.Amount) ? ol.DiscountValue : 0).ToString("#####0.00").Replace(",", ".") + ";");
                            fileStr.Write(((ol.DiscountType != DiscountType.Amount) ? ol.DiscountValue : 0).ToString("#####0.00").Replace(",", ".") + ";");
                            fileStr.Write("2N;");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(o.ClientName + ";");
                            fileStr.Write(o.Client.OrgNo + ";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(o.ClientAddress1 + ";");
                            fileStr.Write(o.ClientAddress2 + ";");
                            // Reads the client's post code object directly, so a client without
                            // one throws here and the whole export rolls back.
                            fileStr.Write(o.Client.PostCode.Code + ";");
                            fileStr.Write(o.Client.PostCode.PostOffice + ";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(o.Client.Email + ";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            fileStr.Write(";");
                            // The literal x fills the final EOL column with no trailing separator.
                            fileStr.Write("x");
                        }
                        // Counted once per order after its lines, so this total is orders, not
                        // lines.
                        iOrderlines++;
                    }
                }

                // Only a date-range call with exportedID exactly 0 creates a new batch; a
                // re-export keeps the existing stamps.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders, department, dateFrom, dateTo);

                // The file is flushed and closed before the commit, so its content is complete
                // when the batch is recorded.
                fileStr.Flush();
                fileStr.Close();

                Engine.CommitTransaction();

                return iOrderlines;
            }
            catch (Exception ex)
            {
                // Rolls back the batch registration and order stamps together, then rethrows to
                // the caller.
                Engine.RollbackTransaction();
                throw ex;
            }
        }
    }
}
