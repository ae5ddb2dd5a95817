/*
 * Imports scale weighings from semicolon-separated CSV files in the working folder and turns each
 * data row into a draft order with one net-weight line. StartProcessPrimaryData calls
 * ImportWeighings, which reads each file, hands every row after the header to ProcessWeighing, and
 * then moves the file into a dated subfolder. ProcessWeighing looks up the vehicle, external
 * order, client, project and product that the row names, creates the missing master records, and
 * writes the order. Progress and errors are reported through the OrderImported event, whose sender
 * is a message string, and import errors are also logged to the database.
 */
using System;
using System.Diagnostics;
using System.Text;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AxaptaWSClient;
using TelreTia.Common.AppManagement;
using TelreTia.Common.DBEngine;
using System.IO;
using RestSharp;
using System.Windows.Forms;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Globalization;

namespace TelreTia.Common.RemoteOrders.Classes
{
    public class RemoteOrderDaniit : RemoteOrder
    {
        private string m_WSAddress = "";
        private Department m_Department;
        private bool m_WSNoSaveDirectly = false;
        /// <summary>
        /// Raised with a message string as sender and EventArgs.Empty when a file starts, a ticket
        /// is a duplicate, a weighing is imported or a row fails.
        /// </summary>
        public event EventHandler OrderImported;       

        public RemoteOrderDaniit(Department department, bool importLocally)
            : base(department, importLocally)
        {
            m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", @"c:\");
            m_Department = department;
        }

        public override void StartProcessPrimaryData()
        {
            try
            {
                // ImportWeighings catches and logs its own exceptions, so the finish entry is
                // still written when a file failed partway.
                ImportWeighings();

                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Information, "Interface Daniit", "Finished importing orders", string.Empty, BOLibrary.CurrentDepartment, null, string.Empty);
            }
            catch 
            {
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

        private void ImportWeighings()
        {
            try
            {
                DirectoryInfo directory = new DirectoryInfo(WorkingPath);

                // Only the top folder is searched, so files already moved into dated subfolders
                // are not read again.
                FileInfo[] files = directory.GetFiles("*.csv");

                foreach (FileInfo file in files)
                {
                    OrderImported?.Invoke("Start importing file - " + file.Name, EventArgs.Empty);

                    // The file is read as Windows-1252 text and split on CRLF only;
                    // RemoveEmptyEntries drops blank lines, including a trailing one after the
                    // last row.
                    var lines = File.ReadAllText(file.FullName, Encoding.GetEncoding(1252)).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    // Starts at 1 to skip the header row. A row that throws propagates to the
                    // outer catch, which ends the loop and leaves this file unmoved and any later
                    // files unread. Rows already written are skipped by the ticket check when the
                    // file is read again.
                    for (int i = 1; i < lines.Length; i++)
                        ProcessWeighing(lines[i]);
                        
                    // Processed files go to a subfolder of WorkingPath named after today's date in
                    // yyyyMMdd form, which is created on first use.
                    DirectoryInfo dirDone = new DirectoryInfo(string.Format(@"{0}\{1:yyyyMMdd}", WorkingPath, DateTime.Now));

                    if (!dirDone.Exists) dirDone.Create();

                    string target = dirDone.FullName + @"\" + file.Name;
                    // MoveTo throws when the target exists, so a same-named file already moved
                    // today gets a 32-character GUID prefix instead.
                    if (File.Exists(target))
                        target = dirDone.FullName + @"\" + Guid.NewGuid().ToString("N") + "_" + file.Name;
                    file.MoveTo(target);
                }
            }
            catch (Exception exc)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Daniit", "Error importing weighings", exc.Message, BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        private void ProcessWeighing(string weighing)
        {
            try
            {
                // Rows whose first two fields are empty are ignored.
                if (weighing.StartsWith(";;"))
                    return;

                // Fields used: 1 ticket id, 3 client ref, 4 delivery time, 5 weighing time, 6
                // payment flag, 8 registration number, 9 external order number, 11 and 12 project
                // ref and name, 16 product ref, 17 net weight. A row with fewer than 18 fields
                // throws IndexOutOfRangeException.
                var fields = weighing.Split(';');

                // The ticket id stored in Custom2 is the duplicate key within this department, so
                // importing the same file again writes no second order for a ticket.
                if (Engine.Exists("Orders", "DepartmentID = " + m_Department.ID.ToString() + " AND Custom2 = '" + SqlText(fields[1]) + "'"))
                {
                    OrderImported?.Invoke("Scale ticket Id " + fields[1] + " already imported!", EventArgs.Empty);
                    return;
                }

                // An empty registration number becomes 0, so all such rows share one vehicle with
                // RegNo 0.
                if (string.IsNullOrEmpty(fields[8]))
                    fields[8] = "0";

                Order order = new Order();
                // Both order times and, below, both line times come from field 5. A value that
                // cannot be parsed yields DateTime.MinValue rather than an error.
                order.S2_Datetime = order.S1_Datetime = GetDateTime(fields[5]);
                order.DeliveryDate = GetDateTime(fields[4]);
                order.Department = m_Department;
                // The status starts as Draft and is switched to OpenOrder below when the external
                // order is missing or a client, project or product had to be created.
                order.Status = OrderStatuses.Draft;
                // Payment is false only when field 6 equals nei, ignoring case; any other value,
                // including an empty one, gives true.
                order.Payment = fields[6].ToLower() != "nei";
                order.CreditApproval = string.Empty;
                order.ZoneKm = string.Empty;
                order.Notes2 = weighing;
                order.Custom1 = fields[3];
                order.Custom2 = fields[1];

                GenericCollection vehicles = new GenericCollection("Vehicles");
                // Spaces and hyphens are removed on both sides, so AB 12-345 in the file matches
                // AB12345 or AB-12345 stored in regno.
                vehicles.Criteria = "RecordDeleted = 0 AND CompanyID = " + order.Department.Company.ID.ToString() + " AND replace(replace(regno, ' ', ''), '-', '') = '" + SqlText(fields[8].Replace(" ","").Replace("-","")) + "'";
                vehicles.ReadCollection();

                Vehicle vehicle = null;

                if (vehicles.Count > 0)
                    vehicle = vehicles[0] as Vehicle;
                else
                {
                    // A new vehicle takes the company's first vehicle group, if there is one.
                    // Creating a vehicle does not change the order status.
                    vehicle = new Vehicle();
                    vehicle.RefNo = vehicle.RefNo;
                    vehicle.RegNo = fields[8];
                    vehicle.Company = order.Department.Company;
                    GenericCollection vehicleGroups = new GenericCollection("VehicleGroups");
                    vehicleGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
                    vehicleGroups.ReadCollection();
                    if (vehicleGroups.Count > 0)
                        vehicle.VehicleGroup = vehicleGroups[0] as VehicleGroup;
                    vehicle.Write();
                }

                order.Vehicle = vehicle;

                GenericCollection externalOrders = new GenericCollection("ExternalOrders");
                // External orders and clients are looked up under BOLibrary.CurrentDepartment's
                // company, while vehicles and products use the importing department's company.
                externalOrders.Criteria = "RecordDeleted = 0 AND OrderNo = " + SqlNumber(fields[9]) + " AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
                externalOrders.ReadCollection();

                if (externalOrders.Count > 0)
                    order.ExternalOrder = externalOrders[0] as ExternalOrder;
                else
                    order.Status = OrderStatuses.OpenOrder;

                GenericCollection clients = new GenericCollection("Clients");
                clients.Criteria = "RecordDeleted = 0 AND RefNo = " + SqlNumber(fields[3]) + " AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
                clients.ReadCollection();

                Client _client = null;

                if (clients.Count > 0)
                    _client = clients[0] as Client;
                else
                {
                    // A missing client gets field 3 as both RefNo and Name. A value that passed
                    // SqlNumber but exceeds the Int32 range throws here and fails the row.
                    _client = new Client();
                    _client.RefNo = Convert.ToInt32(fields[3]);
                    _client.Name = fields[3];
                    _client.Payment = false;
                    GenericCollection clientGroups = new GenericCollection("ClientGroups");
                    // Client groups are filtered only by RecordDeleted, so the first group found
                    // is taken regardless of company.
                    clientGroups.Criteria = "RecordDeleted = 0";
                    clientGroups.ReadCollection();

                    if (clientGroups.Count > 0)
                        _client.ClientGroup = clientGroups[0] as ClientGroup;

                    _client.Company = BOLibrary.CurrentDepartment.Company;
                    _client.Write();
                    order.Status = OrderStatuses.OpenOrder;
                }

                order.Client = _client;

                GenericCollection projects = new GenericCollection("Projects");
                // Projects are matched within the client by RefNo, with field 11 quoted as text. A
                // new project converts that field with Convert.ToInt32, so a non-numeric ref fails
                // the row.
                projects.Criteria = "RecordDeleted = 0 AND ClientID = " + order.Client.ID.ToString() + " AND RefNo = '" + SqlText(fields[11]) + "'";
                projects.ReadCollection();

                Project _project = null;

                if (projects.Count > 0)
                    _project = projects[0] as Project;
                else
                {
                    _project = new Project();
                    _project.RefNo = Convert.ToInt32(fields[11]);
                    _project.Client = _client;
                    _project.Name = fields[12];
                    _project.Write();
                    order.Status = OrderStatuses.OpenOrder;
                }

                order.Project = _project;
                               
                OrderLine line = new OrderLine();
                line.TypeOfWeighing = WeighingType.Net;
                line.S1_Weight = 0;
                // Only the second weight is set. Commas become points before the invariant parse,
                // so 1234,5 gives 1234.5.
                line.S2_Weight = Convert.ToDecimal(fields[17].Replace(",", "."), CultureInfo.InvariantCulture);
                line.AdjustmentWeight = decimal.Zero;
                line.S1_Datetime = line.S2_Datetime = GetDateTime(fields[5]);
                line.Direction = 3;
                line.CalcFormula = 0;
                line.WheighingNo = 1;
                line.Deviation = line.SupplyWeight = decimal.Zero;

                Product product = null;
                GenericCollection products = new GenericCollection("Products");
                products.Criteria = "RecordDeleted = 0 AND CompanyID = " + order.Department.Company.ID.ToString() + " AND RefNo = " + SqlNumber(fields[16]);
                products.ReadCollection();

                if (products.Count > 0)
                    product = products[0] as Product;
                else
                {
                    // A missing product takes the company's first product group and product type,
                    // if any, plus the unit read with id 1.
                    product = new Product();
                    product.Direction = 3;
                    product.RefNo = Convert.ToInt32(fields[16]);
                    product.Name = fields[16];
                    product.Company = m_Department.Company;
                    product.CalcFormulaId = 0;

                    GenericCollection groups = new GenericCollection("ProductGroups");
                    groups.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
                    groups.ReadCollection();

                    if (groups.Count > 0)
                        product.ProductGroup = groups[0] as ProductGroup;

                    GenericCollection types = new GenericCollection("ProductTypes");
                    types.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
                    types.ReadCollection();

                    if (types.Count > 0)
                        product.ProductType = types[0] as ProductType;

                    Unit unit = new Unit();
                    unit.Read(1);
                    product.Unit = unit;

                    product.Write();

                    order.Status = OrderStatuses.OpenOrder;
                }

                line.Product = product;

                // The vehicle, client, project and product have all been written before this
                // point, so the order refers to stored records.
                order.Lines.AddLine(line);
                order.Write();

                Debug.WriteLine(order.DepRunningNo.ToString() + " - " + order.Notes2);

                OrderImported?.Invoke("Weighing " + order.DepRunningNo.ToString() + " - " + fields[1] + " successfully imported!", EventArgs.Empty);
            }
            catch (Exception exc)
            {
                // The row text and the error are reported before the rethrow, which ends the file
                // loop in ImportWeighings.
                OrderImported?.Invoke(weighing + "\r\n" + exc.Message, EventArgs.Empty);
                throw exc;
            }
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal: O'Brien
            // becomes O''Brien.
            return value.Replace("'", "''");
        }

        private static string SqlNumber(string value)
        {
            // Parses the value as Int64 and prints it back, so only an integer reaches the query:
            // ' 42' or '042' becomes 42, while empty or non-numeric text throws FormatException.
            return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        private DateTime GetDateTime(string dateTime)
        {
            try
            {
                // Expects day.month.year, a space, then six time digits with no separators. Any
                // other layout, including empty text, gives DateTime.MinValue.
                return DateTime.ParseExact(dateTime, "dd.MM.yyyy HHmmss",
                                  System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }
    }
}
