/*
 * Imports two semicolon-separated files from the working folder and then serves the stored
 * external orders as remote orders. StartProcessPrimaryData loads the company's departments first.
 * It then upserts products from resepter.csv and limits each product to one department, and then
 * upserts external orders from produksjoner.csv, with their clients and projects. Later,
 * ProcessInput finds an external order by number for the current department's quarry and keeps it
 * in a field. ProcessOtherInputFields reads that field to fill the order's client, project and
 * Custom1, so it must be called after ProcessInput.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
 
namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderBriretro : RemoteOrder
	{
		/// <summary>
		/// Departments of the current department's company, filled by StartProcessPrimaryData and
		/// walked by CreateRestrictions; it stays null until then, so CreateRestrictions cannot run
		/// earlier.
		/// </summary>
		private GenericCollection m_Departments = null;
		/// <summary>
		/// The external order found by the latest ProcessInput call, or null if none matched;
		/// ProcessOtherInputFields reads whatever this holds.
		/// </summary>
		private ExternalOrder m_ExternalOrder = null;


        public RemoteOrderBriretro(Department department, bool importLocally) : base(department, importLocally)
        {
            ProcessPrimaryData = true;
        }

        public override void StartProcessPrimaryData()
        {
            // Loaded before ImportProducts because each product's restrictions are written per
            // department in this collection.
            m_Departments = new GenericCollection("Departments");
            m_Departments.Criteria = "CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
            m_Departments.ReadCollection();
            // An exception from ImportProducts leaves this method, so produksjoner.csv is then not
            // read at all.
            ImportProducts();
            ImportExternalOrders();
        }

		public override void ReadRemoteOrders()
		{
		}

		protected override void BuildFields()
		{
		}

		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
            GenericCollection externalOrders = new GenericCollection("ExternalOrders");
            // The order's LineComments, filled from column 9 of its CSV line, must equal the
            // current department's QuarryNo. Orders written by ImportExternalOrders have
            // AllowMultipleUse and RecordInfo '1', so they stay selectable after processing; other
            // rows qualify only while Processed is below 2.
            externalOrders.Criteria = "(Processed < 2 OR AllowMultipleUse = 1) AND RecordDeleted = 0 AND RecordInfo = '1' AND OrderNo = '" + SqlText(remoteOrderNumber) + "' AND LineComments = '" + BOLibrary.CurrentDepartment.QuarryNo.ToString() + "'";
            externalOrders.ReadCollection();

            // When several rows match, the first one returned is used.
            if (externalOrders.Count > 0)
                m_ExternalOrder = externalOrders[0] as ExternalOrder;
            else
            {
                m_ExternalOrder = null;
                return null;
            }            

            // Only an unprocessed order is moved to Processing and saved; an order in any other
            // state is returned unchanged.
            if (m_ExternalOrder.Processed == ProcessStates.Unprocessed)
            {
                m_ExternalOrder.Processed = ProcessStates.Processing;
                m_ExternalOrder.Write();
            }
            return m_ExternalOrder;
		}

		protected override void ProcessOtherInputFields(Order order)
		{
            if (m_ExternalOrder != null)
            {
                // With a quarry location number set, the client is the one whose RefNo equals it,
                // not the client from the CSV; if that client does not exist, the order's client
                // and project are left as they were. With zero, the external order's own client is
                // used.
                if (BOLibrary.CurrentDepartment.QuarryLocationNo != 0)
                {
                    GenericCollection clients = new GenericCollection("Clients");
                    clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + " AND RefNo = " + BOLibrary.CurrentDepartment.QuarryLocationNo.ToString();
                    clients.ReadCollection();

                    if (clients.Count > 0)
                    {
                        order.Client = clients[0] as Client;

                        // The project is copied only once saved; GetClientProject attaches such
                        // projects to this same location client.
                        if (!m_ExternalOrder.Project.IsNew)
                            order.Project = m_ExternalOrder.Project;
                    }
                }
                else
                    order.Client = m_ExternalOrder.Client;
                // GroupOrderComments holds the whole raw CSV line, so Custom1 receives the full
                // semicolon-separated text.
                order.Custom1 = m_ExternalOrder.GroupOrderComments;
            }
		}

		protected override void ProcessOutput()
		{
		}

        public override void Dispose()
        {
		                  
        }

        private void ImportExternalOrders()
        {
            try
            {
                // The file is optional; if it is missing the method returns without doing
                // anything.
                FileInfo fileInfo = new FileInfo(WorkingPath + @"\produksjoner.csv");

                if(!fileInfo.Exists) 
                    return;

                StreamReader textReader = new StreamReader(WorkingPath + @"\produksjoner.csv", Encoding.GetEncoding(1252));
                string orderText = textReader.ReadToEnd();
                // Lines split only on CRLF and empty lines are dropped; the loop starts at 1 to
                // skip the header row.
                string[] orders = orderText.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 1; i < orders.Length; ++i)
                {
                    string[] order = orders[i].Split(new string[] { ";" }, StringSplitOptions.None);
                    // The first two characters of column 0 are dropped, e.g. "AB12345" gives order
                    // number 12345. A field shorter than two characters throws here, outside the
                    // inner try, which ends the whole import.
                    string orderNo = order[0].Substring(2);

                    ExternalOrder externalOrder;
                    GenericCollection externalOrders = new GenericCollection("ExternalOrders");
                    // A matching order with Processed below 3 is updated; otherwise a new one is
                    // created, so rerunning the file refreshes pending orders instead of adding
                    // copies.
                    externalOrders.Criteria = "OrderNo = '" + SqlText(orderNo) + "' AND Processed < 3";
                    externalOrders.ReadCollection();
                    try
                    {
                        externalOrder = externalOrders.Count > 0 ? externalOrders[0] as ExternalOrder : new ExternalOrder();
                        externalOrder.OrderNo = externalOrder.GroupOrderNo = orderNo;
                        externalOrder.OrderComments = order[4];									// Komentar1 - Hele ordretekst
                        externalOrder.GroupOrderComments = orders[i];
                        externalOrder.LineNo = "1";
                        // This column decides which department's ProcessInput can find the order,
                        // since it is matched against QuarryNo there.
                        externalOrder.LineComments = order[9];					// Komentar1 - Lokasjon
                        externalOrder.RecordStatus = "N";
                        externalOrder.RecordInfo = "1";
                        // GetClient returns null on any failure, so the order can still be saved
                        // without a client; a non-numeric column 2 makes GetClientProject throw
                        // into the catch below.
                        externalOrder.Client = GetClient(order);
                        externalOrder.Project = GetClientProject(order);
                        externalOrder.IsDeleted = false;
                        externalOrder.AllowMultipleUse = true;
                        externalOrder.IsDirty = true;
                        externalOrder.Write();
                    }
                    catch (Exception ex)
                    {
                        // A failing line is reported in a message box and the loop continues with
                        // the next line.
                        System.Windows.Forms.MessageBox.Show("Failed to import order " + orderNo + "\r\n" + ex.ToString());
                    }
				}
            }
            catch (Exception e)
            {
                throw e;
            }
        }

		/// <summary>
		/// Finds the company client whose RefNo equals column 3 or creates one named "???" with the
		/// first client group found, and writes it either way so a soft-deleted client is restored.
		/// Every exception becomes a null result.
		/// </summary>
		public Client GetClient(string[] order)
		{
            try               
            {
                GenericCollection clients = new GenericCollection("Clients");
                clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + " AND RefNo = " + SqlNumber(order[3]);
                clients.ReadCollection();

                Client client = null;
                if (clients.Count > 0)
                {
                    client = (Client)clients[0];
                }
                else
                {
                    client = new Client();
                    // ToUInt32 throws for empty, negative or non-numeric text, which the catch
                    // turns into null.
                    client.RefNo = System.Convert.ToUInt32(order[3]);
                    client.Payment = false;
                    client.ClientType = ClientType.Buy;
                    client.Company = BOLibrary.CurrentCompany;
                    client.Name = "???";

                    GenericCollection groups = new GenericCollection("ClientGroups");
                    groups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
                    groups.ReadCollection();
                    if (groups.Count > 0)
                        client.ClientGroup = groups[0] as ClientGroup;
                }
                client.IsDeleted = false;
                client.Write();
                return client;
            }
			catch (Exception)
            {
                return null;
            }
		}

		private Project GetClientProject(string[] order)
		{
            // The project's owner is the client whose RefNo is the department's QuarryLocationNo,
            // not the client from column 3.
            GenericCollection clients = new GenericCollection("Clients");
            clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + " AND RefNo = " + BOLibrary.CurrentDepartment.QuarryLocationNo.ToString();
            clients.ReadCollection();

            // Null is returned when that client is missing or column 2 is empty; & evaluates both
            // sides, and neither has side effects.
            if (clients.Count > 0 & !string.IsNullOrEmpty(order[2]))
			{
				Project project = null;

				// Not caught here: non-numeric text in column 2 throws to the caller.
				int refNo = Convert.ToInt32(order[2]);
                string defaultName = "???";

                GenericCollection projects = new GenericCollection("Projects");
                projects.Criteria = "ClientID = " + (clients[0] as Client).ID.ToString() + " AND RefNo = " + refNo.ToString();
                projects.ReadCollection();
                if (projects.Count > 0)
                    project = (Project)projects[0];
                else
                {
                	// A missing project is created under the location client with the placeholder
                	// name, then written like a found one.
                	project = new Project();
                    project.RefNo = refNo;
                    project.Client = clients[0] as Client;
                    project.Name = defaultName;
                }
                project.IsDeleted = false;
                project.Write();
                return project;
			}
            else
                return null;
		}

		/// <summary>
		/// Upserts each product row by RefNo from column 0, sets its name and impurities, then
		/// rewrites its department restrictions from column 2.
		/// </summary>
		private void ImportProducts()
		{
            try
            {

                FileInfo fileInfo = new FileInfo(WorkingPath + @"\resepter.csv");
                if (!fileInfo.Exists)
                    return;

                StreamReader textReader = new StreamReader(WorkingPath + @"\resepter.csv", Encoding.GetEncoding(1252));
                string productText = textReader.ReadToEnd();
                string[] products = productText.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 1; i < products.Length; ++i)
                {
                    // Empty entries are kept, as in the order file, so every column stays at its
                    // own index.
                    string[] product = products[i].Split(new string[] { ";" }, StringSplitOptions.None);

                    if(ROLibrary.NumericValue(product[2]) == 0)
                    {
                        continue; //Skip if NK is null or zero
                    }

                    GenericCollection productLst = new GenericCollection("Products");
                    // SqlNumber normalizes the RefNo, e.g. " 42 " becomes 42; unparsable text
                    // becomes NULL in the criterion.
                    productLst.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = " + SqlNumber(product[0]);
                    productLst.ReadCollection();

                    Product cProduct = null;
                    if (productLst.Count > 0)
                        cProduct = (Product)productLst[0];
                    else
                    {
                        cProduct = new Product();
                        // New products get fixed defaults: Direction 3, no calc formula, the first
                        // group and type found, and the unit read with key 1.
                        cProduct.Direction = 3;
                        cProduct.RefNo = Convert.ToInt32(product[0]);
                        cProduct.Company = BOLibrary.CurrentCompany;
                        cProduct.CalcFormulaId = 0;

                        GenericCollection productGroups = new GenericCollection("ProductGroups");
                        productGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
                        productGroups.ReadCollection();
                        if (productGroups.Count > 0)
                            cProduct.ProductGroup = productGroups[0] as ProductGroup;

                        GenericCollection productTypes = new GenericCollection("ProductTypes");
                        productTypes.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
                        productTypes.ReadCollection();
                        if (productTypes.Count > 0)
                            cProduct.ProductType = productTypes[0] as ProductType;

                        Unit unit = new Unit();
                        unit.Read(1);
                        cProduct.Unit = unit;
                    }
                    cProduct.Name = product[1];
                    // The comma is swapped so "2,5" becomes "2.5" and parses as 2.5 under the
                    // invariant culture; "1.234,5" becomes "1.234.5" and throws.
                    cProduct.ImpuritiesPercent = System.Convert.ToDecimal(product[3].Replace(",", "."), CultureInfo.InvariantCulture);
                    cProduct.IsDeleted = false;
                    cProduct.IsDirty = true;
                    // CreateRestrictions builds its SQL from product.ID, so it runs after Write.
                    cProduct.Write();

                    // Exceptions in this loop are not caught per row, so one bad row stops all
                    // later products and, through the rethrow, the order import too.
                    CreateRestrictions(cProduct, product[2]);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

		}

		/// <summary>
		/// With no departments loaded the loop body never runs, so no restriction is changed.
		/// </summary>
		private void CreateRestrictions(Product product, string departmentRef)
		{
            foreach (Department department in m_Departments)
			{
                // This unconditional update runs once per department in the loop, but it does not
                // use the loop variable, so every pass does the same work. It soft-deletes the
                // active rows that restrict the product in the department whose RefNo equals the
                // NK column, so the product stays allowed there.
                Engine.ExtecuteSQLReturnResult("UPDATE DepartmentProductRestrictions SET RecordDeleted = 1, RecordEdited = getdate() WHERE RecordDeleted = 0 AND DepartmentID = (SELECT ID FROM Departments WHERE RecordDeleted = 0 AND RefNo = " + SqlNumber(departmentRef) + " AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + ") AND ProductID = " + product.ID.ToString());

                // For every other department of the company, the product is restricted again. A
                // soft-deleted row is revived, or a row is inserted if no active one exists.
                // Running it repeatedly never adds a duplicate active row.
                if (department.RefNo.ToString() != departmentRef)
                    Engine.ExtecuteSQLReturnResult("IF EXISTS (SELECT * FROM DepartmentProductRestrictions WHERE RecordDeleted = 1 AND DepartmentID = " + department.ID.ToString() + " AND ProductID = " + product.ID.ToString() + ") UPDATE DepartmentProductRestrictions SET RecordDeleted = 0, RecordEdited = getdate() WHERE RecordDeleted = 1 AND DepartmentID = " + department.ID.ToString() + " AND ProductID = " + product.ID.ToString() + " ELSE IF NOT EXISTS (SELECT * FROM DepartmentProductRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " + department.ID.ToString() + " AND ProductID = " + product.ID.ToString() + ") INSERT DepartmentProductRestrictions (DepartmentID, ProductID) VALUES (" + department.ID.ToString() + ", " + product.ID.ToString() + ")");
			}
		}

		/// <summary>
		/// Doubles single quotes so the text fits inside a SQL string literal, e.g. O'Neil becomes
		/// O''Neil; null stays null, which concatenates as an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Returns the number in invariant form for direct use in SQL, e.g. " -1.50 " gives -1.50,
		/// or the literal NULL when parsing fails; "4,5" gives NULL because thousands separators
		/// are not allowed.
		/// </summary>
		private static string SqlNumber(string value)
		{
			decimal number;
			if (value != null && decimal.TryParse(value.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out number))
				return number.ToString(CultureInfo.InvariantCulture);
			return "NULL";
		}
	}
}
