/*
 * Static helpers on EDLibrary that send order notifications, check orders against delivery-date
 * windows and credit limits, and record silo and receipt side effects. Most settings are read per
 * department through DBAccess.GetAppSetting, so each call uses the order's department
 * configuration at call time. SMS goes out either through the Twilio REST client or as AT commands
 * written to a serial GSM modem. PDF receipts and generic emails run on new threads that receive
 * their arguments packed in an ArrayList. The balance checks return true to let an operation go
 * ahead, and some may show a CreditLimitReason dialog to collect a reason first.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Net.Mail;
using System.Drawing;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Security.Authentication;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Cryptography;
using TelreTia.Common.AppManagement;
using TelreTia.Common.RemoteOrders;
using CommonTools;
using DirectShowLib;
using Newtonsoft.Json;
using Twilio;
using System.Net.Http;
using System.Net.Http.Headers;
using Stimulsoft.Report;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;
using Twilio.Clients;
using TelreTia.Common.DDL;

namespace TelreTia.Common.Editors
{
    public partial class EDLibrary
    {
        /// <summary>
        /// Builds a fixed ticket summary from the order, sends it through Twilio, then marks the
        /// order as sent and writes it. Credentials and the sender number come from the order's
        /// department settings, and nothing happens when the account ID, the stored token or the
        /// target number is empty.
        /// </summary>
        private static void SendSMSTwilio(string phoneNumber, string message, Order order)
        {
            string accountSID = DBAccess.GetAppSetting("TwilioAccountID", string.Empty, null, order.Department, null, null).Value;
            string authToken = DBAccess.GetAppSetting("TwilioAuthToken", string.Empty, null, order.Department, null, null).Value;
            string twilioPhoneNumber = DBAccess.GetAppSetting("TwilioPhoneNumber", string.Empty, null, order.Department, null, null).Value;

            if (accountSID != string.Empty && authToken != string.Empty && phoneNumber!=string.Empty)
            {
                // The token setting is stored encrypted and is decrypted with Engine.Encryptor
                // before the Twilio client is initialised; this runs outside the try, so an
                // exception from decrypt or init reaches the caller.
                TwilioClient.Init(accountSID, Engine.Encryptor.Decrypt(authToken));
                
                try
                {
                    // Material shows only the first line's product name, or empty text when the
                    // order has no lines. Net weight is the lines' total net converted from the
                    // default unit with up to two decimals, so 1250.456 prints as 1250.46 and
                    // 12.000 as 12, followed by the current unit symbol.
                    string msg = "Ticket Number: " + order.DepRunningNo.ToString() + "\nDate & Time: " + order.Finish_DateTime.ToString("MM-dd-yyyy HH:mm:ss tt") +
                        "\nVehicle Number: " + order.VehicleRegNo + "\nClient: " + order.ClientName + "\nProject: " + order.ProjectName +
                        "\nMaterial: " + (order.Lines.Count > 0 ? order.Lines[0].ProductName : string.Empty) +
                        "\nNet Weight: " + BOLibrary.WeightFromDefaultMU(order.Lines.TotalNet()).ToString("0.##") + " (" + BOLibrary.CurrentMU.Symbol + ")";

                    var messageResource = MessageResource.Create(
                        to: new PhoneNumber(phoneNumber),
                        from: new PhoneNumber(twilioPhoneNumber),
                        body: msg);

                    // SentSMS is set and saved only after Create returns without throwing, so a
                    // failed send leaves the order unflagged.
                    order.SentSMS = true;
                    order.Write();
                }
                catch (Exception x)
                {
                    // A failed send is recorded as an error Event instead of being rethrown, so
                    // callers see no exception from inside the try.
                    Event ev = new Event();
                    ev.ApplicationName = "Weighing System";
                    ev.Department = BOLibrary.CurrentDepartment;
                    ev.Description = "Twilio Error";
                    ev.EventDate = DateTime.Now;
                    ev.EventType = EventLogEntryType.Error;

                    ev.ExtraInfo = ev.ExtraInfo + " | Message : " + x.Message;

                    // Resolves the local host name and keeps the last IPv4 address in its list;
                    // with no IPv4 address the Host text ends in empty parentheses.
                    IPAddress[] addressList = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;
                    string ipAddress = string.Empty;

                    foreach (IPAddress ipA in addressList)
                        if (ipA.AddressFamily == AddressFamily.InterNetwork)
                            ipAddress = ipA.ToString();

                    ev.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";
                    ev.UserName = CurrentUser.Name;
                    ev.Module = "Twilio";
                    ev.Write();
                }
                
            }
        }

        /// <summary>
        /// Sends a text-mode SMS by writing AT commands to a GSM modem on the given serial port at
        /// 9600 baud, 8 data bits, no parity, one stop bit, with RTS/CTS handshaking. Commands are
        /// written back to back without reading any modem reply, and every exception, including a
        /// failed Open, is caught, so the method reports nothing either way.
        /// </summary>
        private static void SendSMS(string phoneNumber, string message, string gsmPort, string pinCode)
        {
            SerialPort port = new SerialPort(gsmPort);

            port.BaudRate = 9600;
            port.Parity = Parity.None;
            port.DataBits = 8;
            port.StopBits = StopBits.One;
            port.Handshake = Handshake.RequestToSend;

            // DTR and RTS are raised so the modem sees the host as ready.
            port.DtrEnable = true;
            port.RtsEnable = true;

            // WriteLine appends Environment.NewLine, CR LF on Windows, which terminates each AT
            // command.
            port.NewLine = Environment.NewLine;

            try
            {
                port.Open();
                // ATZ resets the modem before it is configured.
                port.WriteLine("ATZ");

                // The SIM PIN is sent only when one is given.
                if (!string.IsNullOrEmpty(pinCode))
                    port.WriteLine("AT+CPIN=\"" + pinCode + "\"");

                // AT+CMGF=1 selects text mode, which lets the body follow as plain characters in
                // the next command.
                port.WriteLine("AT+CMGF=1");
                // AT+CMGS takes the quoted number, then after a carriage return the message text;
                // character 26 (Ctrl+Z) ends the text and submits the message.
                port.WriteLine("AT+CMGS=\"" + phoneNumber + "\"\r" + message + "" + Convert.ToChar(26));
                
                port.Close();

                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends content through ViaNettSMS using the modem port and PIN of the current department
        /// rather than an order's. Returns silently when no port is configured and turns an
        /// unsuccessful result into an exception carrying its error code and message.
        /// </summary>
        public static void SendSMSViaNett(string content, string phoneNumber)
        {
            AppSetting gsmPortApp = DBAccess.GetAppSetting("SMSModemPort", string.Empty, null, BOLibrary.CurrentDepartment, null);
            if (string.IsNullOrEmpty(gsmPortApp.Value)) return;

            AppSetting pinApp = DBAccess.GetAppSetting("SMSModemPIN", string.Empty, null, BOLibrary.CurrentDepartment, null);
            ViaNettSMS sms = new ViaNettSMS(gsmPortApp.Value, pinApp.Value);
            ViaNettSMS.Result result = sms.sendSMS("1234", phoneNumber, content);
            if (!result.Success) throw new Exception("Received error: " + result.ErrorCode.ToString() + " " + result.ErrorMessage);
        }

        /// <summary>
        /// Checks an external order's delivery date against a window from Min days before it to Max
        /// days after it and shows a warning when the compared date falls outside. The check
        /// applies only when the external order is stored, has a delivery date and the department
        /// enables UseDeliveryDateLimits; otherwise the result is true.
        /// </summary>
        public static bool IsValidDeliveryDate(Order order)
        {
            if (!order.ExternalOrder.IsNew && order.ExternalOrder.DeliveryDate != DateTime.MinValue && DBAccess.GetAppSetting("UseDeliveryDateLimits", "0", null, order.Department, null).Value == "1")
            {
                // When the delivery date serves as weighing date, both differences below are zero,
                // so the check can fail only with a negative limit.
                DateTime dateToCompare = BOLibrary.UseDeliveryDateAsWeighingDate ? order.ExternalOrder.DeliveryDate : DateTime.Now;

                // Days early are rounded up and days late rounded down. Example: delivery at 12:00
                // on the 10th, now 08:00 on the 8th: early = ceil(2.17) = 3 and late =
                // floor(-2.17) = -3, so with Min 2 the test 3 > 2 rejects the date.
                double DateDiffInDaysFromDelivery = Math.Ceiling(order.ExternalOrder.DeliveryDate.Subtract(dateToCompare).TotalDays);
                double DateDiffInDaysForDelivery = Math.Floor(dateToCompare.Subtract(order.ExternalOrder.DeliveryDate).TotalDays);

                // Convert.ToInt32 throws on a non-numeric setting. With both limits at their
                // default 0, nothing before the delivery time is accepted, and anything under a
                // full day after it still is.
                double Min = Convert.ToInt32(DBAccess.GetAppSetting("UseDeliveryDateLimitsMin", "0", null, order.Department, null).Value);
                double Max = Convert.ToInt32(DBAccess.GetAppSetting("UseDeliveryDateLimitsMax", "0", null, order.Department, null).Value);

                // The non-short-circuit | evaluates both comparisons; either one past its limit
                // rejects the date.
                if (DateDiffInDaysFromDelivery > Min | DateDiffInDaysForDelivery > Max)
                {
                    // The allowed range shown runs from the delivery date minus Min days to the
                    // delivery date plus Max days, formatted as dd.MM.yyyy.
                    MessageBox.Show("The order cannot be delivered on " + dateToCompare.ToString("dd.MM.yyyy") + "!\r\n\r\n" + Properties.Resources.DeliveryDate + ": " +
                        order.ExternalOrder.DeliveryDate.ToString("dd.MM.yyyy") + "\r\n\r\n" + Properties.Resources.From + ": "
                        + order.ExternalOrder.DeliveryDate.AddDays(-1 * Min).ToString("dd.MM.yyyy") + " / " + Properties.Resources.To + ": " +
                        order.ExternalOrder.DeliveryDate.AddDays(Max).ToString("dd.MM.yyyy"), Properties.Resources.Warning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Checks the order's own delivery date against the time the order was created and against
        /// the latest export logged for the department, returning false with a resource text in
        /// message. It runs only when UseWeighingDeliveryDateLimits is 1 and a delivery date is
        /// set; any exception inside, such as a bad limit setting or a failed query, is caught and
        /// the result is true.
        /// </summary>
        public static bool IsValidDeliveryDateInvoiceInterval(Order order, out string message)
        {
            message = string.Empty;

            if (DBAccess.GetAppSetting("UseWeighingDeliveryDateLimits", "0", null, order.Department, null).Value == "1" && order.DeliveryDate != DateTime.MinValue)
            {
                try
                {
                    // A new order has no creation time yet, so now minus one minute stands in as
                    // the reference.
                    DateTime dateToCompare = order.IsNew ? DateTime.Now.AddMinutes(-1) : order.RecordCreated;
                    // Days before the reference are rounded down and compared with Min, days after
                    // are rounded up and compared with Max. Example: created at 10:00 on the 20th
                    // with delivery at 10:00 on the 5th gives floor(15) = 15 > 14 under the
                    // defaults, so the date is rejected.
                    double DateDiffInDaysFromDelivery = Math.Floor(dateToCompare.Subtract(order.DeliveryDate).TotalDays);
                    double DateDiffInDaysForDelivery = Math.Ceiling(order.DeliveryDate.Subtract(dateToCompare).TotalDays);

                    // Both limits default to 14 days when the setting is absent.
                    double Min = Convert.ToInt32(DBAccess.GetAppSetting("UseWeighingDeliveryDateLimitsMin", "14", null, order.Department, null).Value);
                    double Max = Convert.ToInt32(DBAccess.GetAppSetting("UseWeighingDeliveryDateLimitsMax", "14", null, order.Department, null).Value);

                    if (DateDiffInDaysFromDelivery > Min | DateDiffInDaysForDelivery > Max)
                    {
                        message = Properties.Resources.InvalidDeliveryDate;
						return false;
                    }

                    DateTime dtLastInvoice = DateTime.MinValue;
                    // Reads the latest Logged value in ExportedData for the department ID as text;
                    // when it does not parse as a date, for example with no rows, the export check
                    // is skipped.
                    string dtLastInvoiceStr = Engine.ExtecuteSQLReturnResult(string.Format("SELECT max(Logged) FROM ExportedData WHERE ToID = {0}", order.Department.ID));

                    if (DateTime.TryParse(dtLastInvoiceStr, out dtLastInvoice))
                    {
                        // A delivery date earlier than the last export time is refused, and that
                        // export date is added to the message.
                        if (order.DeliveryDate < dtLastInvoice)
                        {
                            message = Properties.Resources.InvalidDeliveryDateLastInvoice + " - " + dtLastInvoice.ToString("dd/MM/yyyy");

                            return false;
                        }
                    }
                }
                catch {}
            }

            return true;
        }

        /// <summary>
        /// Passes includeOrder as false, so the order's own amount is not added to the balance.
        /// </summary>
        public static bool IsValidBalance(Order order, bool reasonRequested)
        {
            return IsValidBalance(order, reasonRequested, false);
        }

        /// <summary>
        /// Because | binds tighter than &amp;&amp;, the condition reads (not Confirmed |
        /// includeOrder) &amp;&amp; a credit limit exists &amp;&amp; balance plus unexported
        /// balance, plus the order amount when includeOrder is set, exceeds the limit. Over the
        /// limit, Reaction 0 lets the order pass. Otherwise the result is false unless
        /// reasonRequested is set, and then a reason already on the order or OK in the
        /// CreditLimitReason dialog lets it pass.
        /// </summary>
        public static bool IsValidBalance(Order order, bool reasonRequested, bool includeOrder)
        {
            // The added amount is TotalOrder when balances include VAT, otherwise TotalNetPrice.
            // Example: balance 900, unexported 50 and order 100 against a limit of 1000: with
            // includeOrder 1050 > 1000 triggers the reaction, without it 950 does not.
            if (!(order.Status == OrderStatuses.Confirmed) |
                includeOrder && !order.Client.CreditLimit.IsNew && order.Client.Balance + order.Client.BalanceOnDateNotExported
                    + (includeOrder ? (BOLibrary.BalanceIncludesVAT ? order.Lines.TotalOrder() : order.Lines.TotalNetPrice()) : 0) > order.Client.CreditLimit.Limit)
            {
                if (order.Client.CreditLimit.Reaction == 0) return true;

                if (!reasonRequested)
                    return false;
                else if (!string.IsNullOrEmpty(order.CreditReason))
                    return true;

                CreditLimitReason reason = new CreditLimitReason();
                // The dialog gets the same includeOrder flag used in the test above.
                reason.Initialize(order, includeOrder);

                return (reason.ShowDialog() == DialogResult.OK);
            }
            else return true;
        }

        /// <summary>
        /// Same steps as IsValidBalance without the order amount, but against the given client
        /// instead of order.Client and only for orders not yet Confirmed; the dialog is set up
        /// through InitializeSupplier with the order.
        /// </summary>
        public static bool IsValidBalanceClient(Order order, bool reasonRequested, TelreTia.Common.BusinessObjects.Client client)
        {
            if (!(order.Status == OrderStatuses.Confirmed) &&
                !client.CreditLimit.IsNew && client.Balance + client.BalanceOnDateNotExported > client.CreditLimit.Limit)
            {
                if (client.CreditLimit.Reaction == 0) return true;

                if (!reasonRequested)
                    return false;
                else if (!string.IsNullOrEmpty(order.CreditReason))
                    return true;

                CreditLimitReason reason = new CreditLimitReason();
                reason.InitializeSupplier(order);

                return (reason.ShowDialog() == DialogResult.OK);
            }
            else return true;
        }

        /// <summary>
        /// Supplier counterpart: compares order.Supplier's balance plus unexported balance with its
        /// credit limit for orders not yet Confirmed, then applies the same Reaction, reason and
        /// dialog steps.
        /// </summary>
        public static bool IsValidBalanceSupplier(Order order, bool reasonRequested)
        {
            if (!(order.Status == OrderStatuses.Confirmed) &&
                !order.Supplier.CreditLimit.IsNew && order.Supplier.Balance + order.Supplier.BalanceOnDateNotExported > order.Supplier.CreditLimit.Limit)
            {
                if (order.Supplier.CreditLimit.Reaction == 0) return true;

                if (!reasonRequested)
                    return false;
                else if (!string.IsNullOrEmpty(order.CreditReason))
                    return true;

                CreditLimitReason reason = new CreditLimitReason();
                reason.InitializeSupplier(order);

                return (reason.ShowDialog() == DialogResult.OK);
            }
            else return true;
        }

        /// <summary>
        /// Thread body for SavePDFReceipt(Order): renders the department's second ticket template
        /// to PDF in the configured folder by driving an off-screen OrderTicketViewer in save-only
        /// mode. It produces nothing when either setting is empty or its path does not exist, and
        /// every exception is caught here.
        /// </summary>
        private static void SavePDFReceipt(object param)
        {
            try
            {
                ArrayList parameters = (ArrayList)param;
                Order order = parameters[0] as Order;

                AppSetting ticketTemplate = DBAccess.GetAppSetting("SecondTicketTemplate", string.Empty, null, order.Department, null, null);
                AppSetting ticketPath = DBAccess.GetAppSetting("PDFTicketsPath", string.Empty, null, order.Department, null, null);
                // The non-short-circuit | evaluates every test, so FileInfo and DirectoryInfo are
                // still built for an empty path; their constructors throw on it and the outer
                // catch ends the call.
                if (string.IsNullOrEmpty(ticketTemplate.Value) | string.IsNullOrEmpty(ticketPath.Value) | !new FileInfo(ticketTemplate.Value).Exists | !new DirectoryInfo(ticketPath.Value).Exists)
                    return;

                using (OrderTicketViewer v = new OrderTicketViewer()) {
                    v.Order = order;
                    v.Printer = ticketPath.Value;
                    v.ShiftPressed = false;
                    v.MustSendEmails = false;
                    v.MustPrint = false;
                    v.IsMediaReport = false;
                    v.PDFSaveOnly = true;
                    v.TicketTemplatePath = ticketTemplate.Value;
                    v.Text = v.TabText = "[" + order.DepRunningNo.ToString() + "] " + order.VehicleRegNo;
                    // Placing the window off-screen at 1x1 pixels keeps the report from showing on
                    // screen while ShowReport runs.
                    v.Location = new Point(-1000, -1000);
                    v.Size = new Size(1, 1);
                    v.ShowReport();
                    v.Close();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Starts a new foreground thread per call that runs the private overload with the order
        /// inside an ArrayList; it returns at once while the thread uses the same order object.
        /// </summary>
        public static void SavePDFReceipt(Order order)
        {
            ParameterizedThreadStart tsHd1Delegate = new ParameterizedThreadStart(SavePDFReceipt);
            Thread tsThread = new Thread(tsHd1Delegate);

            ArrayList parameters = new ArrayList();
            parameters.Add(order);

            tsThread.Name = "Pictures Thread";
            tsThread.Start(parameters);
        }

        /// <summary>
        /// Appends lines of the form RefNo;amount to SiloExportFile for confirmed orders that have
        /// a storage. When UnFinishedById is set, a line with the negated total net comes first,
        /// then the current line, negated when DFD is true. Example: storage 12 with net 1500.5 and
        /// DFD false writes 12;1500.50. Failures are logged against the order's department.
        /// </summary>
        public static void SaveSiloTransaction(Order order)
        {
            try {
                if (!string.IsNullOrEmpty(SiloExportFile) && !order.Storage.IsNew && order.Status == OrderStatuses.Confirmed)
                {
                    // The writer opens in append mode and creates the file when it is missing.
                    TextWriter w = new StreamWriter(SiloExportFile, true);
                    if (!order.UnFinishedById.IsNew)
                        w.WriteLine(order.Storage.RefNo.ToString() + ";" + (order.Lines.TotalNet()* -1).ToString("#####0.00"));
                    w.WriteLine(order.Storage.RefNo.ToString() + ";" + (order.Lines.TotalNet() * (order.DFD ? -1 : 1)).ToString("#####0.00"));
                    w.Flush();
                    w.Close();
                }
            }
            catch (Exception x)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Silo log", "Failed to record silo transaction \r\n" + x.ToString(), string.Empty, order.Department, order, string.Empty);
            }
        }

        /// <summary>
        /// Sends NewCashOrder followed by ManagerLibrary.EOF to every socket client whose
        /// SocketTCPPort is 8030. This happens only with cash register use on and an order that is
        /// null or marked as payment; exceptions are discarded.
        /// </summary>
        public static void SendNewCashTransaction(Order order)
        {
            try
            {
                if (BOLibrary.UseCashRegister && ((order != null && order.Payment) | order == null))
                {
                    foreach (SocketClient socket in ManagerLibrary.SocketClients.Values)
                    {
                        if (socket.SocketTCPPort == 8030)
                        {
                            socket.Send("NewCashOrder" + ManagerLibrary.EOF);
                            // Each send is followed by a 10 ms pause before the next client.
                            Thread.Sleep(10);
                        }
                    }
                }
            }
            catch (Exception x)
            {

            }
        }

        /// <summary>
        /// Regroups space-separated words into lines, each starting at a word containing '|' and
        /// taking the following words up to the next such word; words before the first one are
        /// dropped. Example: 'x a|1 b c|2 d' gives 'a|1 b' and 'c|2 d' joined by CR LF. Returns
        /// empty text when no word has '|' or on an exception.
        /// </summary>
        private static string ProductInSiloFix(string content)
        {
            string fixedLine = string.Empty;

            try
            {
                List<string> lines = new List<string>();
                string[] contentSplit = content.Split(' ');
                for (int i = 0; i < contentSplit.Count(); i++)
                {
                    if (!contentSplit[i].Contains("|"))
                        continue;

                    string s = contentSplit[i];
                    for (int j = i + 1; j < contentSplit.Count(); j++)
                    {
                        if (contentSplit[j].Contains("|"))
                            break;

                        s += " " + contentSplit[j];
                    }
                    lines.Add(s);
                }
                fixedLine = string.Join("\r\n", lines);
            }
            catch
            {
            }

            return fixedLine;
        }

        /// <summary>
        /// Looks up the product for the order's storage in the first *.itm file in the folder of
        /// the department's SiloExportFile setting. Each line is split on ';' into storage ref,
        /// product ref and name, and the first line whose storage ref equals the storage RefNo is
        /// used. A company product with that RefNo is renamed to the file's name, otherwise a new
        /// Product is filled with defaults; it is written and returned. Returns null when nothing
        /// matches, and on errors logs them and returns what was built so far.
        /// </summary>
        public static Product GetProductInSilo(Order order)
        {
            Product newProduct = null;

            try
            {
                FileInfo fi = new FileInfo(DBAccess.GetAppSetting("SiloExportFile", string.Empty, null, order.Department, null).Value);
                DirectoryInfo di = new DirectoryInfo(fi.DirectoryName);
                // Only the top folder is searched, and GetFiles gives no fixed order, so with
                // several .itm files which one is read is not defined.
                FileInfo[] di_itm = di.GetFiles("*.itm", SearchOption.TopDirectoryOnly);

                // GetUpperBound(0) is -1 for an empty array, so this tests for at least one file.
                if (di_itm.GetUpperBound(0) >= 0)
                {
                    TextReader tr = new StreamReader(di_itm[0].FullName);
                    string fileContent = tr.ReadToEnd();
                    tr.Close();

                    string[] lines = fileContent.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string line in lines)
                    {
                        string[] sLine = line.Split(';');

                        if (sLine[0] == order.Storage.RefNo.ToString())
                        {
                            // Surrounding spaces and single quotes are stripped from both fields.
                            string productRefNo = sLine[1].Trim().Replace("'", string.Empty);
                            string productName = sLine[2].Trim().Replace("'", string.Empty);

                            if (!string.IsNullOrEmpty(productRefNo))
                            {
                                GenericCollection products = new GenericCollection("Products");
                                // The ref goes through ROLibrary.NumericValue and is truncated to
                                // a long for the query.
                                products.Criteria = "RecordDeleted = 0 AND CompanyID = " + order.Department.Company.ID.ToString() + " AND RefNo = " + ((long)ROLibrary.NumericValue(productRefNo)).ToString();
                                products.ReadCollection();
                                
                                if (products.Count > 0)
                                {
                                    newProduct = (Product)products[0];
                                    newProduct.Name = productName;
                                }
                                else
                                {
                                    newProduct = new Product();
                                    // A new product gets Direction 3, formula 0, the company's
                                    // first product group and type when any exist, and the unit
                                    // read with key 1.
                                    newProduct.Direction = 3;
                                    newProduct.RefNo = ROLibrary.NumericValue(productRefNo);
                                    newProduct.Name = productName;
                                    newProduct.Company = order.Department.Company;
                                    newProduct.CalcFormulaId = 0;

                                    GenericCollection productGroups = new GenericCollection("ProductGroups");
                                    productGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + order.Department.Company.ID.ToString();
                                    productGroups.ReadCollection();
                                    if (productGroups.Count > 0)
                                        newProduct.ProductGroup = productGroups[0] as ProductGroup;

                                    GenericCollection productTypes = new GenericCollection("ProductTypes");
                                    productTypes.Criteria = "RecordDeleted = 0 AND CompanyID = " + order.Department.Company.ID.ToString();
                                    productTypes.ReadCollection();
                                    if (productTypes.Count > 0)
                                        newProduct.ProductType = productTypes[0] as ProductType;

                                    Unit unit = new Unit();
                                    unit.Read(1);
                                    newProduct.Unit = unit;
                                }
                            }
                            
                            newProduct.Write();
                            break;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Silo info", "Failed to get silo information \r\n" + x.ToString(), string.Empty, order.Department, order, string.Empty);
            }
            return newProduct;
        }

        /// <summary>
        /// Emails supervisors when a confirmed order's client balance plus unexported balance
        /// reaches SupervisorWarnPercent of the credit limit, or the limit itself. A repeat within
        /// SupervisorWarnRepeat days of the last email is suppressed unless the balance has reached
        /// the full limit. After sending, the client's SupervisorEmailSentDate is stamped and the
        /// client written.
        /// </summary>
        public static void CheckCreditLimitTrigger(Order order, bool includeOrder)
        {
            if (order.Status != OrderStatuses.Confirmed | order.Client.CreditLimit.SupervisorWarnPercent == 0) return;

            decimal balance = order.Client.Balance + order.Client.BalanceOnDateNotExported;
            // Example: a limit of 10000 at 80 percent gives a warning threshold of 8000, so a
            // balance of 8500 triggers the emails.
            decimal warnLimit = order.Client.CreditLimit.Limit * order.Client.CreditLimit.SupervisorWarnPercent / 100;

            if (order.Status == OrderStatuses.Confirmed
                && order.Client.CreditLimit.SupervisorWarnPercent > 0
                && (balance >= warnLimit | balance >= order.Client.CreditLimit.Limit))
            {
                // Example: repeat of 7 days, last email 3 days ago, balance 8500 under a limit of
                // 10000: nothing is sent; at 10000 or more the emails go out anyway.
                if (
                    (order.Client.CreditLimit.SupervisorWarnRepeat > 0 && DateTime.Now.Subtract(order.Client.SupervisorEmailSentDate).TotalDays < order.Client.CreditLimit.SupervisorWarnRepeat)
                    && (balance < order.Client.CreditLimit.Limit)
                    )
                    return;

                // The client's own supervisor address is mailed independently of the department
                // choice below.
                if (!string.IsNullOrEmpty(order.Client.SupervisorEmail))
                    SendGenericEmail(order.Client.SupervisorEmail, Properties.Resources.CreditLimit, "CreditEmail.htm", order);

                // The client's supervisor department takes precedence; the order department's list
                // is used only when that address is empty.
                if (!string.IsNullOrEmpty(order.Client.SupervisorDepartment.SupervisorEmail))
                    SendGenericEmail(order.Client.SupervisorDepartment.SupervisorEmail, Properties.Resources.CreditLimit, "CreditEmail.htm", order);
                else if (!string.IsNullOrEmpty(order.Department.SupervisorEmail))
                {
                    // The department's SupervisorEmail is a ';'-separated list: the first address
                    // receives every warning, the second only once the balance reaches the full
                    // limit.
                    SendGenericEmail(order.Department.SupervisorEmail.Split(';')[0], Properties.Resources.CreditLimit, "CreditEmail.htm", order);

                    if (balance >= order.Client.CreditLimit.Limit & order.Department.SupervisorEmail.Split(';').GetUpperBound(0) > 0)
                        SendGenericEmail(order.Department.SupervisorEmail.Split(';')[1], Properties.Resources.CreditLimit, "CreditEmail.htm", order);
                }

                order.Client.SupervisorEmailSentDate = DateTime.Now;
                order.Client.Write();
            }
        }

        /// <summary>
        /// Starts one new thread per call running SendGenericEmailNewThread, with address, subject,
        /// template name and order packed into an ArrayList in that order.
        /// </summary>
        public static void SendGenericEmail(string toAddress, string subject, string htmlTemplate, Order order)
        {
            ParameterizedThreadStart tsHd1Delegate = new ParameterizedThreadStart(SendGenericEmailNewThread);
            Thread tsThread = new Thread(tsHd1Delegate);

            ArrayList parameters = new ArrayList();
            parameters.Add(toAddress);
            parameters.Add(subject);
            parameters.Add(htmlTemplate);
            parameters.Add(order);

            tsThread.Name = "Generic emails thread";
            tsThread.Start(parameters);
        }
    }
}
