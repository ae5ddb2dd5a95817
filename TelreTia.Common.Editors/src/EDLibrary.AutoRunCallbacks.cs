/*
 * Runs the timer-driven background jobs that send pending scheduled emails. It also holds helpers
 * for reading layered application settings, printing labels and receipts, logging mail activity
 * and queuing event emails. Each timer callback takes a TimerState, sets its isWorking flag for
 * the run and clears it in finally, so a tick that arrives while a run is active does nothing. The
 * daily-email job reads department settings, then unsent ScheduledEmails rows, and hands each
 * day's group to SendDailyEmailsGrouped; the invoice and order job reads unsent rows and sends a
 * document for each row. GetAppSetting maps each setting either to a single DBAccess lookup or to
 * GetAppSettingRecursive, which walks from a narrow scope toward a broader one until it finds a
 * value.
 */
using System.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TelreTia.Common.Updater;
using System.Drawing.Printing;
using System.Data.SqlClient;
using Stimulsoft.Report;
using DirectShowLib;
using TelreTia.Common.Tools;

namespace TelreTia.Common.Editors
{
    public partial class EDLibrary
    {
        #region AutoRunReport
        /// <summary>
        /// Timer callback for end-of-day ticket emails. For every department whose
        /// SendTicketsAtTheEndOfDay setting is "1", it sends all unsent daily emails from earlier
        /// days, one day at a time. Once the department's HourToSendEmail has passed, it also sends
        /// today's emails scheduled before that hour. Any exception is logged as an Event instead
        /// of escaping to the timer thread.
        /// </summary>
        private static void AutoRunReportUSACallback(object state)
        {
            TimerState ts = state as TimerState;
            // Re-entry guard: if the previous tick is still running, this tick is skipped entirely
            // rather than queued.
            if (!ts.isWorking)
            {
                // Declared outside the try so the catch block can include the last query criteria
                // in the event text.
                Dictionary<string, IEnumerable> Params = new Dictionary<string, IEnumerable>();
                try
                {
                    ts.isWorking = true;

                    GenericCollection gc = new GenericCollection("Departments");
                    gc.ReadCollection();
                    // Criteria are keyed by column name with a list of allowed values; here the
                    // settings query is limited to the IDs of all departments just read.
                    Params.Add("DepartmentID", gc.ToList<Department>().Select(x => x.ID).ToList());
                    Params.Add("Name", new List<string> { "SendTicketsAtTheEndOfDay", "HourToSendEmail" });
                    gc = DBAccess.GetData("AppSettings", Params);
                    // Returning here still runs the finally block, so isWorking is reset.
                    if (gc == null) return;
                    List<AppSetting> gcList = gc.ToList<AppSetting>();
                    // Only the enable flags are iterated; gcList keeps the HourToSendEmail rows
                    // for the per-department lookup below.
                    List<AppSetting> List = gcList.Where(x => x.Name == "SendTicketsAtTheEndOfDay").Select(x => x).ToList();

                    foreach (AppSetting sendTickets in List)
                    {
                        if (sendTickets.Value.Equals("1"))
                        {
                            // Params is reused for the email query; clearing it drops the settings
                            // criteria.
                            Params.Clear();
                            Params.Add("EmailSent", new List<int> { 0 });
                            // ClientContactID is given a null value list rather than a list of
                            // IDs; DBAccess.GetData decides how that filters.
                            Params.Add("ClientContactID", null);
                            Params.Add("SendToEmail", new List<string> { "SendDailyMailToHaulers", "SendDailyMailToDepartment", "SendDailyMailToVehicles", "SendDailyMailToCustomers", "SendDailyMailToProjects", "SendDailyMailToProjects", "SendDailyMailToSuppliers" });
                            gc = DBAccess.GetData("ScheduledEmails", Params);
                            if (gc != null)
                            {
                                List<ScheduledEmails> seList = gc.ToList<ScheduledEmails>();
                                // Sorting makes seList[0] the earliest scheduled email, which sets
                                // the day the walk below starts from.
                                seList = seList.OrderBy(x => x.ScheduledDateTime).ToList();
                                DateTime date = DateTime.Now;
                                if (seList.Count > 0)
                                {
                                    DateTime minDate = seList[0].ScheduledDateTime;
                                    // Walks one calendar day at a time from the earliest day up to
                                    // yesterday, sending each day's emails as one group. Example:
                                    // if the earliest email is three days back, three groups are
                                    // sent and minDate then lands on today; days with no emails
                                    // give empty groups.
                                    while (minDate.Date < date.Date)
                                    {
                                        if ((date - minDate).TotalDays > 0)
                                        {
                                            SendDailyEmailsGrouped(seList.Where(x => x.ScheduledDateTime.Date == minDate.Date).ToList(), sendTickets.Department);
                                        }
                                        minDate = minDate.AddDays(1);
                                    }
                                    // After the walk minDate is today, unless the earliest email
                                    // was scheduled for a later day; in that case nothing is sent
                                    // for today.
                                    if (minDate.Date == date.Date)
                                    {
                                        // Picks the send hour that belongs to the same department
                                        // as the enabled flag.
                                        AppSetting as_hour = gcList.Find(x => x.Name == "HourToSendEmail" && x.Department.ID == sendTickets.Department.ID);
                                        DateTime dttime = DateTime.Now;
                                        // The stored hour text is appended to today's short date
                                        // and parsed, so a value such as 17:00 becomes today at
                                        // 17:00; only its time of day is used.
                                        dttime = DateTime.Parse(dttime.ToShortDateString() + " " + as_hour.Value);
                                        TimeSpan sendTime = dttime.TimeOfDay;
                                        // Today's group goes out only after the send hour has
                                        // passed, and only emails scheduled before that hour;
                                        // later ones are picked up by the next day's walk.
                                        if (sendTime < DateTime.Now.TimeOfDay)
                                        {
                                            SendDailyEmailsGrouped(seList.Where(x => x.ScheduledDateTime.Date == minDate.Date && x.ScheduledDateTime.TimeOfDay < sendTime).ToList(), sendTickets.Department);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failure record, built with the current department and user and written
                    // through Event.Write.
                    Event ev = new Event();
                    ev.ApplicationName = "Weighing System";
                    ev.Department = BOLibrary.CurrentDepartment;
                    ev.Description = "Scheduled Email Error";
                    ev.EventDate = DateTime.Now;
                    ev.EventType = System.Diagnostics.EventLogEntryType.Error;
                    ev.ExtraInfo = "Failed to execute scheduled emails.\nCriteria: " + Params.ToString() + "\n\n" + ex.Message;

                    string ipaddress = string.Empty;
                    // Resolves the local host name and takes its address list; the loop keeps the
                    // last IPv4 address found, or an empty string if there is none.
                    System.Net.IPHostEntry interLocalHost = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostEntry("LocalHost").HostName);
                    System.Net.IPAddress[] ip = interLocalHost.AddressList;
                    foreach (System.Net.IPAddress ipv4 in ip) if (ipv4.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) ipaddress = ipv4.ToString();
                    // Host reads as the host name followed by the IPv4 address in parentheses.
                    ev.Host = System.Net.Dns.GetHostEntry("LocalHost").HostName + " (" + ipaddress + ")  ";
                    ev.UserName = CurrentUser.Name;
                    ev.Write();
                }
                finally
                {
                    // Cleared on every exit path, including the early return and exceptions, so
                    // later ticks can run again.
                    ts.isWorking = false;
                }
            }
        }

        /// <summary>
        /// Resolves a setting by scope in the order Machine, User, Department, Company,
        /// Application. At each level it reads the value for that scope. If the value equals
        /// inheritedValue or is empty, and the current level's enum value is still greater than
        /// endLevel's, it recurses to the next level. Otherwise the current level's setting is
        /// returned, with defaultValue filled in when its value is empty.
        /// </summary>
        private static AppSetting GetAppSettingRecursive(AppSettingsItems appSettingItem, object defaultValue, object inheritedValue, EDSettingsGroups startLevel, EDSettingsGroups endLevel)
        {
            AppSetting asRetVal = null;
            if (startLevel == EDSettingsGroups.Machine)
            {
                asRetVal = DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSettingItem), null, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                // `|` binds tighter than `&&`, so this reads as "(matches the inherited marker or
                // is empty) and not yet at endLevel". Example for PrintStatus, whose marker is -1:
                // a machine value of -1 moves the lookup to User when Machine's enum value exceeds
                // endLevel's.
                if ((asRetVal.Value.ToString() == inheritedValue.ToString()) | (asRetVal.Value == string.Empty) && (int)startLevel > (int)endLevel)
                    return GetAppSettingRecursive(appSettingItem, defaultValue, inheritedValue, EDSettingsGroups.User, endLevel);
            }
            else if (startLevel == EDSettingsGroups.User)
            {
                asRetVal = DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSettingItem), null, null, null, CurrentUser);
                if ((asRetVal.Value.ToString() == inheritedValue.ToString()) | (asRetVal.Value == string.Empty) && (int)startLevel > (int)endLevel)
                    return GetAppSettingRecursive(appSettingItem, defaultValue, inheritedValue, EDSettingsGroups.Department, endLevel);
            }
            else if (startLevel == EDSettingsGroups.Department)
            {
                asRetVal = DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSettingItem), null, null, BOLibrary.CurrentDepartment, null);
                if ((asRetVal.Value.ToString() == inheritedValue.ToString()) | (asRetVal.Value == string.Empty) && (int)startLevel > (int)endLevel)
                    return GetAppSettingRecursive(appSettingItem, defaultValue, inheritedValue, EDSettingsGroups.Company, endLevel);
            }
            else if (startLevel == EDSettingsGroups.Company)
            {
                asRetVal = DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSettingItem), null, BOLibrary.CurrentCompany, null, null);
                if ((asRetVal.Value.ToString() == inheritedValue.ToString()) | (asRetVal.Value == string.Empty) && (int)startLevel > (int)endLevel)
                    return GetAppSettingRecursive(appSettingItem, defaultValue, inheritedValue, EDSettingsGroups.Application, endLevel);
            }
            else
                asRetVal = DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSettingItem), defaultValue, null, null, null, null);
            // Final fallback for whichever level stopped the walk. Example: TicketCopies stops at
            // Department, and an empty department value becomes "1" from the default. An empty
            // default leaves the empty value as it is.
            if (string.IsNullOrEmpty(asRetVal.Value) && !string.IsNullOrEmpty(defaultValue.ToString()))
                asRetVal.Value = defaultValue.ToString();
            return asRetVal;
        }
        #endregion

        #region AutoEmailTickets&Invoice
        /// <summary>
        /// Timer callback that emails pending invoices first, then pending orders. Each query
        /// selects the unsent ScheduledEmails rows of one SendToEmail kind. It uses the same
        /// isWorking guard and Event logging as the daily-email callback.
        /// </summary>
        private static void AutoEmailTicketsAndInvoicesCallback(object state)
        {
            TimerState ts = state as TimerState;
            if (!ts.isWorking)
            {
                try
                {
                    ts.isWorking = true;

                    // Convert.ToInt32(false) is 0, so only rows not yet sent are read.
                    GenericCollection gc = DBAccess.GetData("ScheduledEmails", new Dictionary<string, IEnumerable>() { { "EmailSent", new List<int>() { Convert.ToInt32(false) } }, { "SendToEmail", new List<string>() { "Invoice" } } });
                    if (gc != null)
                    {
                        EmailMissedInvoices(gc);
                    }
                    // Orders run after invoices, so an exception while sending invoices skips the
                    // order pass for this tick.
                    gc = DBAccess.GetData("ScheduledEmails", new Dictionary<string, IEnumerable>() { { "EmailSent", new List<int>() { Convert.ToInt32(false) } }, { "SendToEmail", new List<string>() { "Order" } } });
                    if (gc != null)
                    {
                        EmailMissedOrders(gc);
                    }
                }
                catch (Exception ex)
                {
                    Event ev = new Event();
                    ev.ApplicationName = "Weighing System";
                    ev.Department = BOLibrary.CurrentDepartment;
                    ev.Description = "Scheduled Email Error";
                    ev.EventDate = DateTime.Now;
                    ev.EventType = System.Diagnostics.EventLogEntryType.Error;
                    // Unlike the daily job, no query criteria are included here, only the
                    // exception message.
                    ev.ExtraInfo = "Failed to execute scheduled emails.\n" + ex.Message;

                    string ipaddress = string.Empty;
                    System.Net.IPHostEntry interLocalHost = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostEntry("LocalHost").HostName);
                    System.Net.IPAddress[] ip = interLocalHost.AddressList;
                    foreach (System.Net.IPAddress ipv4 in ip) if (ipv4.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) ipaddress = ipv4.ToString();
                    ev.Host = System.Net.Dns.GetHostEntry("LocalHost").HostName + " (" + ipaddress + ")  ";
                    ev.UserName = CurrentUser.Name;
                    ev.Write();
                }
                finally
                {
                    ts.isWorking = false;
                }
            }
        }
        /// <summary>
        /// Sends each pending order's ticket by email. Only closed orders whose department
        /// TicketTemplate path contains ".mrt" are rendered; other rows are passed over without
        /// sending. Errors from rendering or sending one order are swallowed so the next order is
        /// still tried. A failure in Read or the template lookup is outside the inner try and ends
        /// the whole pass.
        /// </summary>
        private static void EmailMissedOrders(GenericCollection gc)
        {
            foreach (ScheduledEmails se in gc)
            {
                Order sendOrder = new Order();
                sendOrder.Read(se.OrderID);
                // Template is read at Department scope for the order's own department with an
                // empty default, so a missing setting never matches ".mrt".
                string printFor = DBAccess.GetAppSetting("TicketTemplate", string.Empty, null, sendOrder.Department, null).Value;
                try
                {
                    if (sendOrder.Status == OrderStatuses.Closed)
                    {
                        #region PDF
                        bool hasPDF = printFor.Contains(".mrt");
                        if (hasPDF)
                        {
                            OrderTicketViewer otv = new OrderTicketViewer();
                            // Registered is true once at least one license has been purchased.
                            otv.Registered = ManagerLibrary.LicenseManagerEx.Purchased > 0;
                            otv.Order = sendOrder;
                            otv.IsMediaReport = false;
                            otv.TicketTemplatePath = printFor;
                            otv.Text = string.Format("{0}[{1}]{2}", otv.TabText, sendOrder.DepRunningNo, sendOrder.VehicleRegNo);
                            // The report is rendered before SendAsEmail sends it for this
                            // ScheduledEmails row.
                            otv.ShowReport();
                            otv.SendAsEmail(se);
                            // Blocks the timer thread five seconds per ticket before disposing the
                            // viewer; twelve closed orders hold the pass for at least a minute.
                            Thread.Sleep(5000);
                            otv.Dispose();
                        }
                        #endregion
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }
        /// <summary>
        /// Builds the recipient list for each pending invoice from the client and/or project that
        /// opted into emailed invoices. It then passes the invoice, its expected PDF path and the
        /// addresses to SendInvoiceAsEmail. There is no per-row try here, so one failure ends the
        /// pass.
        /// </summary>
        private static void EmailMissedInvoices(GenericCollection gc)
        {
            foreach (ScheduledEmails se in gc)
            {
                Invoices invToSend = new Invoices();
                invToSend.Read(se.InvoiceID);
                string mailAddre = string.Empty;
                // Cash invoices may go to both client and project, Monthly only to the client,
                // Transport and Payment only to the project. Example: a cash invoice whose client
                // address A and project address B both opt in yields "A;B;". Other types leave the
                // list empty, yet the send call is still made.
                switch (invToSend.Type)
                {
                    case InvoiceTypes.Cash:
                        if (invToSend.ClientID > 0)
                        {
                            Client client = new Client();
                            client.Read(invToSend.ClientID);
                            if (client.EmailInvoice) mailAddre += client.Email + ";";
                        }
                        if (invToSend.ProjectID > 0)
                        {
                            Project project = new Project();
                            project.Read(invToSend.ProjectID);
                            if (project.EmailInvoice) mailAddre += project.Email + ";";
                        }
                        break;
                    case InvoiceTypes.Monthly:
                        if (invToSend.ClientID > 0)
                        {
                            Client client = new Client();
                            client.Read(invToSend.ClientID);
                            if (client.EmailInvoice) mailAddre += client.Email + ";";
                        }
                        break;
                    case InvoiceTypes.Transport:
                    case InvoiceTypes.Payment:
                        if (invToSend.ProjectID > 0)
                        {
                            Project project = new Project();
                            project.Read(invToSend.ProjectID);
                            if (project.EmailInvoice) mailAddre += project.Email + ";";
                        }
                        break;
                }
                // The PDF path is MediaPath\Invoices\Invoice_<InvoiceNumber>.pdf; this method only
                // builds the path.
                SendInvoiceAsEmail(invToSend, BOLibrary.MediaPath + "\\Invoices\\Invoice_" + invToSend.InvoiceNumber + ".pdf", mailAddre, se);
            }
        }
        #endregion

        /// <summary>
        /// Public entry point for reading a setting: each known item maps to its default, its
        /// inherit marker and the scope range to search. Items passed to DBAccess directly are read
        /// at one scope only, either the application scope or, for the focus items, the current
        /// user, with no fallback walk. Any item without a case throws.
        /// </summary>
        public static AppSetting GetAppSetting(AppSettingsItems appSetting)
        {
            switch (appSetting)
            {
                case AppSettingsItems.AppCurrencyDecimals:
                    // The default of 2 decimals is handed to DBAccess rather than applied here.
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), 2, null, null, null);
                case AppSettingsItems.AppDBUnit:
                case AppSettingsItems.AppDBVersion:
                case AppSettingsItems.AppUnitPriceUnit:
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), string.Empty, null, null, null);
                case AppSettingsItems.AppCurrencySymbol:
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), "kr", null, null, null);
                case AppSettingsItems.AppUnit:
                case AppSettingsItems.AppUnitDecimals:
                    // Searched from Department toward Application; -1 is the stored value meaning
                    // "inherit from the next level".
                    return GetAppSettingRecursive(appSetting, 0, -1, EDSettingsGroups.Department, EDSettingsGroups.Application);
                case AppSettingsItems.PrintStatus:
                    return GetAppSettingRecursive(appSetting, 1, -1, EDSettingsGroups.Machine, EDSettingsGroups.Application);
                case AppSettingsItems.Language:
                    // For Language, 0 is both the default and the inherit marker, so a stored 0
                    // passes the lookup upward.
                    return GetAppSettingRecursive(appSetting, 0, 0, EDSettingsGroups.User, EDSettingsGroups.Application);
                case AppSettingsItems.ReportsURL:
                    return GetAppSettingRecursive(appSetting, string.Empty, string.Empty, EDSettingsGroups.Company, EDSettingsGroups.Application);
                case AppSettingsItems.PrinterName:
                case AppSettingsItems.WeightTemplateCheck:
                    // The walk ends at Department at the latest, so Company and Application values
                    // are never read for these items.
                    return GetAppSettingRecursive(appSetting, string.Empty, string.Empty, EDSettingsGroups.Machine, EDSettingsGroups.Department);
                case AppSettingsItems.TicketTemplate:
                    return GetAppSettingRecursive(appSetting, string.Empty, string.Empty, EDSettingsGroups.Machine, EDSettingsGroups.Department);
                case AppSettingsItems.IDCardPrinterStatus:
                    return GetAppSettingRecursive(appSetting, false, -1, EDSettingsGroups.Machine, EDSettingsGroups.Application);
                case AppSettingsItems.SecondPrinterStatus:
                    return GetAppSettingRecursive(appSetting, false, -1, EDSettingsGroups.Machine, EDSettingsGroups.Application);
                case AppSettingsItems.SecondPrinterName:
                case AppSettingsItems.SecondTicketTemplate:
                    return GetAppSettingRecursive(appSetting, string.Empty, string.Empty, EDSettingsGroups.Machine, EDSettingsGroups.Department);
                case AppSettingsItems.MediaTicketTemplate:
                    return GetAppSettingRecursive(appSetting, string.Empty, string.Empty, EDSettingsGroups.Machine, EDSettingsGroups.Department);
                case AppSettingsItems.NewOrderDepartmentFocus:
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), 0, null, null, CurrentUser);
                case AppSettingsItems.NewOrderOrderFocus:
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), 1, null, null, CurrentUser);
                case AppSettingsItems.ShowPrices:
                    return GetAppSettingRecursive(appSetting, 1, -1, EDSettingsGroups.User, EDSettingsGroups.Application);
                case AppSettingsItems.ShowDepRunningNo:
                    // Start and end are both Company, so only the company value is read, with 1 as
                    // the default when it is empty.
                    return GetAppSettingRecursive(appSetting, 1, -1, EDSettingsGroups.Company, EDSettingsGroups.Company);
                case AppSettingsItems.LogType:
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), 1, null, null, null);
                case AppSettingsItems.OldStyleReports:
                    return GetAppSettingRecursive(appSetting, false, false, EDSettingsGroups.Company, EDSettingsGroups.Application);
                case AppSettingsItems.UseWebServiceForData:
                    return GetAppSettingRecursive(appSetting, false, false, EDSettingsGroups.Company, EDSettingsGroups.Application);
                case AppSettingsItems.PickerWeighingsRefreshRate:
                    // Here the inherit marker is false, whose text is "False". A level moves on
                    // only if "False" is stored there or its value is empty.
                    return GetAppSettingRecursive(appSetting, 0, false, EDSettingsGroups.Company, EDSettingsGroups.Application);
                case AppSettingsItems.PickerBarcodeLength:
                    return GetAppSettingRecursive(appSetting, "10", false, EDSettingsGroups.Company, EDSettingsGroups.Application);
                case AppSettingsItems.PickerMaximumNumberOfLabels:
                    return GetAppSettingRecursive(appSetting, "2500", false, EDSettingsGroups.Company, EDSettingsGroups.Application);
                case AppSettingsItems.PickerFastWeighingEnabled:
                    return GetAppSettingRecursive(appSetting, false, false, EDSettingsGroups.Company, EDSettingsGroups.Application);
                case AppSettingsItems.PickerWeighingsSavingRate:
                    return GetAppSettingRecursive(appSetting, 0, false, EDSettingsGroups.Company, EDSettingsGroups.Application);
                case AppSettingsItems.WebServicesURL:
                    return GetAppSettingRecursive(appSetting, "http://localhost/Telretia Web.Services", "http://localhost/Telretia Web.Services", EDSettingsGroups.Company, EDSettingsGroups.Application);
                case AppSettingsItems.TicketCopies:
                    return GetAppSettingRecursive(appSetting, 1, 1, EDSettingsGroups.User, EDSettingsGroups.Department);
                case AppSettingsItems.CustomDateFormat:
                    // An empty string marks inheritance; if every level is empty, the format falls
                    // back to dd/MM/yyyy hh:mm.
                    return GetAppSettingRecursive(appSetting, "dd/MM/yyyy hh:mm", string.Empty, EDSettingsGroups.Company, EDSettingsGroups.Application);
                case AppSettingsItems.LoadOnShow:
                    return GetAppSettingRecursive(appSetting, 0, false, EDSettingsGroups.Company, EDSettingsGroups.Application);
                case AppSettingsItems.Farmer:
                    return GetAppSettingRecursive(appSetting, "Farmer", false, EDSettingsGroups.Company, EDSettingsGroups.Application);
                case AppSettingsItems.FarmerAddress:
                    return GetAppSettingRecursive(appSetting, "Farmer Address", false, EDSettingsGroups.Company, EDSettingsGroups.Application);
                default:
                    // Adding an enum member without a case here makes every lookup of it throw.
                    throw new Exception("Unknown application setting!");
            }
        }
        /// <summary>
        /// Prints labelCopies copies of the order's label, creating a fresh OrderPrint for each
        /// copy. Nothing is printed when the printer or template is empty or the count is zero or
        /// negative. Any exception is recorded and stops the remaining copies.
        /// </summary>
        public static void PrintLabel(Order order, string labelPrinter, string labelTemplate, int labelCopies)
        {
            try
            {
                if (!string.IsNullOrEmpty(labelPrinter) && !string.IsNullOrEmpty(labelTemplate) && labelCopies > 0)
                {
                    for (int i = 1; i <= Convert.ToInt32(labelCopies); i++)
                    {
                        OrderPrint orderPrinter = new OrderPrint(order, false);
                        orderPrinter.PrintOrder(labelTemplate, labelPrinter);
                    }
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.RecordException(ex);
            }
        }

        /// <summary>
        /// Appends one tab-separated line per mail attempt to a monthly log in Logs\Email under the
        /// application's base folder, creating the folder when needed. Any error, including a null
        /// address, is swallowed so logging cannot interrupt the caller.
        /// </summary>
        public static void RecordMailActivity(bool sent, string toAddress, string subject, string exception)
        {
            try
            {
                DirectoryInfo MailLogDirInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Logs\\Email");
                if (!MailLogDirInfo.Exists) MailLogDirInfo.Create();
                // One file per calendar month, named by year and month with a .Log extension.
                string MailLogFile = MailLogDirInfo.FullName + "\\" + DateTime.Now.ToString("yyyy.MM") + ".Log";
                TextWriter twEx = new StreamWriter(MailLogFile, true);
                // Columns: timestamp, SENT or FAILED, the address padded to 50 characters so
                // columns line up, the subject in angle brackets, then the exception text.
                twEx.Write(DateTime.Now.ToString() + "\t" + ((sent) ? "SENT" : "FAILED") + "\t" + toAddress.PadRight(50, ' ') + "\t<" + subject + ">\t" + exception + "\r\n");
                twEx.Flush(); twEx.Close();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Sets the Stimulsoft license key globally; PrintReciptMRT calls it before each receipt is
        /// loaded.
        /// </summary>
        public static void SetStimulsoftLicense()
        {
            Stimulsoft.Base.StiLicense.Key = "YOUR_STIMULSOFT_LICENSE_KEY";
        }
        /// <summary>
        /// Prints a serialized Stimulsoft document to a printer. Errors are swallowed, so a failed
        /// print gives no signal to the caller.
        /// </summary>
        public static void PrintReciptMRT(string printer, string recipt)
        {
            try
            {
                SetStimulsoftLicense();
                // Keeps only the part after the last backslash, so a shared name like
                // \\server\Receipts becomes Receipts; a name without backslashes is unchanged.
                printer = printer.Split('\\')[printer.Split('\\').GetUpperBound(0)];
                PrinterSettings ps = new PrinterSettings();
                ps.PrinterName = printer;

                StiReport r = new StiReport();
                // recipt is loaded as an already rendered document and printed without a print
                // dialog, so no template rendering happens here.
                r.LoadDocumentFromString(recipt);
                r.Print(false, ps);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Queues an event notification email built from the Recipts\EventEmail.htm template,
        /// resolved against the current working directory. Nothing is queued when the address is
        /// empty, the template is missing, or an unsent type-4 email from the same source already
        /// exists. Repeated events from one source therefore yield one pending email until it is
        /// sent.
        /// </summary>
        public static void SetupEventEmailScheduled(string toAddress, string source, string title, string body)
        {
            string subject = "EventEmail.htm";
            if (!string.IsNullOrEmpty(toAddress) && new System.IO.FileInfo(@"Recipts\" + subject).Exists)
            {
                GenericCollection gc = new GenericCollection("ScheduledEmails");
                // Single quotes in source are doubled so the value stays inside the SQL string
                // literal; a null source is matched as an empty FromAddress.
                gc.Criteria = "RecordDeleted = 0 AND EmailSent = 0 AND ScheduleType = 4 AND FromAddress = '" + (source ?? string.Empty).Replace("'", "''") + "'";
                gc.ReadCollection();
                if (gc.Count == 0)
                {
                    TelreTia.Common.BusinessObjects.ScheduledEmails smTemp = new TelreTia.Common.BusinessObjects.ScheduledEmails();
                    smTemp.SendToEmail = toAddress;
                    smTemp.EmailSent = false;
                    smTemp.ScheduledDateTime = Convert.ToDateTime(DateTime.Now);
                    smTemp.FromAddress = source;
                    // ScheduleType 4 is the value the duplicate check above filters on.
                    smTemp.ScheduleType = 4;

                    string strBody = System.IO.File.ReadAllText(@"Recipts\" + subject);
                    // The template's {Title} and {Body} placeholders are replaced with the given
                    // text as is, without HTML encoding.
                    strBody = strBody.Replace("{Title}", title);
                    strBody = strBody.Replace("{Body}", body);
                    smTemp.Content = strBody;
                    smTemp.Write();
                }
            }
        }

    }
}
