/*
 * Sends order tickets and invoices by email, and order notices by SMS. It reads the mail server,
 * sender, credentials and recipient rules from application settings, looked up per computer or per
 * department. The public email entry points pack their arguments into an ArrayList in a fixed
 * order and hand it to a private worker. That worker runs on a background thread, except when the
 * entry assembly is the remote orders exporter, where it runs on the calling thread. The ticket
 * worker builds a subject from the order and picks recipients by application and settings before
 * calling SendEmail. The invoice worker builds an SmtpClient through BuildSMTPClient, checks
 * ExceedEmailDailyLimit and logs each attempt in a ScheduledEmails record, whose EmailCount later
 * limit checks sum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;
using System.Threading;

using System.Reflection;

using System.Net.NetworkInformation;
using System.Net.Sockets;

using System.Security.Authentication;

using TelreTia.Common.BusinessObjects;
using Twilio.Rest.Api.V2010.Account;
using System.Threading.Tasks;
using System.Data.SqlClient;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.Editors
{
    public partial class EDLibrary
    {
        #region Export Methods
        /// <summary>
        /// Packs order, template and address into a list in that order, because the worker reads
        /// them back by index 0, 1 and 2. Inside the remote orders exporter the worker runs on this
        /// thread, so the call returns only after mailing is done. Elsewhere it is queued on the
        /// thread pool and the call returns at once.
        /// </summary>
        public static void SendEmailsWithAttchamentFile(Order order, object template, string emailAddress)
        {
            ArrayList param = new ArrayList();
            param.Add(order);
            param.Add(template);
            param.Add(emailAddress);

            if (System.Reflection.Assembly.GetEntryAssembly().GetName().Name == "TelreTia.Common.RemoteOrdersExporter")
                SendEmailsWithAttchamentFileNewThread(param);
            else
                System.Threading.Tasks.Task.Run(() => SendEmailsWithAttchamentFileNewThread(param));
        }

        /// <summary>
        /// Takes the three-element list built by SendEmailsWithAttchamentFile. It sends only when
        /// SendMail, SendMediaByMail or SendEmailOverride is true, and only when an Exchange server
        /// is found.
        /// </summary>
        private static void SendEmailsWithAttchamentFileNewThread(object param)
        {

            ArrayList array = (ArrayList)param;
            Order order = array[0] as Order;
            object template = array[1];
            string emailAddress = Convert.ToString(array[2]);

            // Set on this worker thread so the localized resource strings used in the subject
            // follow the application culture rather than the thread's default.
            System.Threading.Thread.CurrentThread.CurrentUICulture = Localization.LocLibrary.CultureInfo;
            // The non-short-circuit | reads both department settings even when the first one is
            // already true.
            if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMail", false, null, order.Department).Value) |
                Convert.ToBoolean(DBAccess.GetAppSetting("SendMediaByMail", false, null, order.Department).Value) |
                SendEmailOverride) 

            {
                string printerName = string.Empty;
                string fromAddress = string.Empty,
                exchangeServer = string.Empty,
                exchangeUsername = string.Empty,
                exchangePassword = string.Empty,
                strTicketsVehicleInfo = string.Empty;

                // Each of the four connection values is looked up first for this computer and,
                // when that is empty, for the order's department. The MailFrom fallback defaults
                // to the department's own email address.
                exchangeServer = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
                if (string.IsNullOrEmpty(exchangeServer))
                    exchangeServer = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, order.Department).Value;

                fromAddress = DBAccess.GetAppSetting("MailFrom", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
                if (string.IsNullOrEmpty(fromAddress))
                    fromAddress = DBAccess.GetAppSetting("MailFrom", order.Department.Email, null, order.Department).Value;

                exchangeUsername = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
                if (string.IsNullOrEmpty(exchangeUsername))
                    exchangeUsername = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, order.Department).Value;

                exchangePassword = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
                if (string.IsNullOrEmpty(exchangePassword))
                    exchangePassword = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, order.Department).Value;
                // For Calleren XML remote orders the project number comes from Custom4. Otherwise a
                // new, unsaved project gives an empty number, which leaves the Project part out of
                // the subject.
                string remOrderID = CurrentRemoteOrder != null &&
                        CurrentRemoteOrder is TelreTia.Common.RemoteOrders.RemoteOrderCallerenXML
                    ? order.Custom4
                    : order.Project.IsNew ? string.Empty : order.ProjectRefNo.ToString();
                // Example: template text containing "media", running number 1234, no unfinished
                // state, vehicle AB12, saved client ref 56, empty remOrderID, and new supplier and
                // supplier project give "Media - Ticket# 1234 - Vehicle# AB12 - Customer# 56". "
                // Changed" follows the number when UnFinish_DateTime is set or any line is
                // InAndOutUnFinished. Each party part is skipped when that party is new.
                string strTicket = (template.ToString().ToLower().Contains("media") ? "Media - " :
                string.Empty) + "Ticket# " + order.DepRunningNo.ToString() +
                    ((order.UnFinish_DateTime != DateTime.MinValue |
                    order.Lines.Cast<OrderLine>()
                    .Count(o => o.TypeOfWeighing == WeighingType.InAndOutUnFinished) > 0) ?
                    " Changed"
                    : string.Empty) + " - Vehicle# " +
                    order.VehicleRegNo + (order.Client.IsNew ? string.Empty
                    : " - Customer# " + order.ClientRefNo.ToString()) +
                    (string.IsNullOrEmpty(remOrderID) ? string.Empty :
                    " - Project# " + remOrderID) + (order.Supplier.IsNew ? string.Empty :
                    " - Supplier# " + order.SupplierRefNo.ToString())
                    + (order.SupplierProject.IsNew ? string.Empty :
                    " - Supplier project# " + order.SupplierProject.RefNo.ToString());
                // For one department, chosen by its exact name, the subject is rebuilt with
                // localized labels: running number, vehicle registration, the customer reference
                // always, and the project only when remOrderID is not empty. The supplier parts
                // and the Changed marker are dropped.
                if (BOLibrary.CurrentDepartment.Name == "Sample Plaster Works Company")
                    strTicket = (template.ToString().ToLower().Contains("media") ? "Media - " :
                    string.Empty) +
                        TelreTia.Common.Editors.Properties.Resources.InvoiceNo + ": " + order.DepRunningNo.ToString() + " - "
                        + TelreTia.Common.Editors.Properties.Resources.RegNo + ": " + order.VehicleRegNo +
                        " - " + TelreTia.Common.Editors.Properties.Resources.ToCustomerRefNo + ": " + order.ClientRefNo.ToString() +
                    (string.IsNullOrEmpty(remOrderID) ? string.Empty :
                    " - " + TelreTia.Common.Editors.Properties.Resources.ProjectRefNo + ": " + remOrderID);


                // An AppSetting template holds a ticket template name, which OrderPrint renders
                // into printerName. Any other object is passed on as its string in
                // strTicketsVehicleInfo, and the subject itself is used as printerName.
                if (template is TelreTia.Common.BusinessObjects.AppSetting)
                {
                    OrderPrint op = new OrderPrint(order);
                    printerName = op.GetTemplate(((AppSetting)(template)).Value).ToString();
                }
                else
                {
                    strTicketsVehicleInfo = template.ToString();
                    printerName = strTicket;
                }
                // With no server from either lookup, nothing is sent and the method returns
                // without any notice.
                if (!string.IsNullOrEmpty(exchangeServer))
                {
                    // A given address receives exactly one mail, and every recipient setting below
                    // is bypassed.
                    if (string.IsNullOrEmpty(emailAddress))
                    {
                        if (CurrentApplication != TelreTiaApplications.WeighingSystem)
                        {
                            // Each client, supplier and haulier contact that has an email and is
                            // not marked NoReceipts gets a separate mail.
                            if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailOnlyToContacts", true, null, order.Department).Value))
                            {
                                foreach (TelreTia.Common.BusinessObjects.ClientContact cc in order.Client.Contacts)
                                {
                                    if (!string.IsNullOrEmpty(cc.Email) & !cc.NoReceipts)
                                        SendEmail(fromAddress, cc.Email, strTicket,
                                            printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                }
                                foreach (TelreTia.Common.BusinessObjects.ClientContact cc in order.Supplier.Contacts)
                                {
                                    if (!string.IsNullOrEmpty(cc.Email) & !cc.NoReceipts)
                                        SendEmail(fromAddress, cc.Email, strTicket,
                                            printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                }
                                // Haulier contacts are also gated by SendMailToVehicles, which is
                                // read again for each contact.
                                foreach (TelreTia.Common.BusinessObjects.ClientContact cc in order.Haulier.Contacts)
                                {
                                    if (!string.IsNullOrEmpty(cc.Email) & !cc.NoReceipts &
                                        Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToVehicles", true, null, order.Department).Value))
                                        SendEmail(fromAddress, cc.Email, strTicket,
                                            printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                }

                            }
                            if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailOnlyToClients", true, null, order.Department).Value))
                            {
                                // In TelreTiaEU each recipient type has its own setting. The
                                // department copy goes only when SendTicketsAtTheEndOfDay reads
                                // exactly the string "0".
                                if (CurrentApplication == TelreTiaApplications.TelreTiaEU)
                                {
                                    if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToCustomers", true, null, order.Department).Value))
                                        if (!string.IsNullOrEmpty(order.Client.Email)) SendEmail(fromAddress, order.Client.Email, strTicket,
                                            printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                    if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToHaulers", true, null, order.Department).Value))
                                        if (!string.IsNullOrEmpty(order.Haulier.Email))
                                            SendEmail(fromAddress, order.Haulier.Email, strTicket, printerName,
                                                exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                    if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToSuppliers", true, null, order.Department).Value))
                                        if (!string.IsNullOrEmpty(order.Supplier.Email))
                                            SendEmail(fromAddress, order.Supplier.Email, strTicket,
                                                printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                    if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToDepartment", true, null, order.Department).Value) &&
                                        DBAccess.GetAppSetting("SendTicketsAtTheEndOfDay", 0, null, order.Department).Value == "0")
                                        if (!string.IsNullOrEmpty(order.Department.Email))
                                            SendEmail(fromAddress, order.Department.Email, strTicket,
                                                printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                    if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToProjects", true, null, order.Department).Value))
                                        if (!string.IsNullOrEmpty(order.Project.Email))
                                            SendEmail(fromAddress, order.Project.Email, strTicket,
                                                printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                    if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToVehicles", true, null, order.Department).Value))
                                        if (!string.IsNullOrEmpty(order.Vehicle.Email))
                                            SendEmail(fromAddress, order.Vehicle.Email, strTicket,
                                                printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                }
                                else
                                {
                                    // Outside TelreTiaEU, the client and supplier addresses are
                                    // mailed without their own settings, and the haulier only when
                                    // SendMailToVehicles is on. The contacts block above runs
                                    // independently, so an address stored both on a contact and on
                                    // the party receives two mails.
                                    if (!string.IsNullOrEmpty(order.Client.Email)) SendEmail(fromAddress, order.Client.Email, strTicket,
                                        printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                    if (!string.IsNullOrEmpty(order.Supplier.Email))
                                        SendEmail(fromAddress, order.Supplier.Email, strTicket,
                                            printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                    if (!string.IsNullOrEmpty(order.Haulier.Email) &
                                        Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToVehicles", true, null, order.Department).Value))
                                        SendEmail(fromAddress, order.Haulier.Email, strTicket,
                                            printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                }
                            }
                            // These run after the client block, except in TelreTiaEU with
                            // SendMailOnlyToClients on, where that block has already mailed
                            // projects and vehicles.
                            bool sentInClientBlock = CurrentApplication == TelreTiaApplications.TelreTiaEU &&
                                Convert.ToBoolean(DBAccess.GetAppSetting("SendMailOnlyToClients", true, null, order.Department).Value);
                            if (!sentInClientBlock && Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToProjects", true, null, order.Department).Value))
                                if (!string.IsNullOrEmpty(order.Project.Email))
                                    SendEmail(fromAddress, order.Project.Email, strTicket,
                                        printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                            if (!sentInClientBlock && Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToVehicles", true, null, order.Department).Value))
                                if (!string.IsNullOrEmpty(order.Vehicle.Email)) SendEmail(fromAddress, order.Vehicle.Email, strTicket,
                                        printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                        }
                        else
                        {
                            // In the weighing product SendMailOnlyToContacts defaults to false.
                            // When it is on, only client contacts are collected and mailed once as
                            // a single ';'-joined string, for example "a@x;b@y", and the per-party
                            // settings below are skipped entirely.
                            if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailOnlyToContacts", false, null, order.Department).Value))
                            {
                                List<string> emailAddresses = new List<string>();
                                foreach (TelreTia.Common.BusinessObjects.ClientContact cc in order.Client.Contacts)
                                {
                                    if (string.IsNullOrEmpty(cc.Email) || cc.NoReceipts)
                                        continue;
                                    emailAddresses.Add(cc.Email);
                                }
                                // No mail is sent when no contact qualifies.
                                if (emailAddresses.Count > 0)
                                {
                                    string email = string.Join(";", emailAddresses.ToArray());
                                    SendEmail(fromAddress, email, strTicket,
                                        printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                }
                            }
                            else
                            {
                                // These follow the same per-party rules as the TelreTiaEU branch,
                                // including the department's SendTicketsAtTheEndOfDay check.
                                if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToCustomers", true, null, order.Department).Value))
                                    if (!string.IsNullOrEmpty(order.Client.Email)) SendEmail(fromAddress, order.Client.Email, strTicket,
                                            printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToHaulers", true, null, order.Department).Value))
                                    if (!string.IsNullOrEmpty(order.Haulier.Email))
                                        SendEmail(fromAddress, order.Haulier.Email, strTicket, printerName,
                                            exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToSuppliers", true, null, order.Department).Value))
                                    if (!string.IsNullOrEmpty(order.Supplier.Email))
                                        SendEmail(fromAddress, order.Supplier.Email, strTicket,
                                            printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToDepartment", true, null, order.Department).Value) &&
                                    DBAccess.GetAppSetting("SendTicketsAtTheEndOfDay", 0, null, order.Department).Value == "0")
                                    if (!string.IsNullOrEmpty(order.Department.Email))
                                        SendEmail(fromAddress, order.Department.Email, strTicket,
                                            printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToProjects", true, null, order.Department).Value))
                                    if (!string.IsNullOrEmpty(order.Project.Email))
                                        SendEmail(fromAddress, order.Project.Email, strTicket,
                                            printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                                if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToVehicles", true, null, order.Department).Value))
                                    if (!string.IsNullOrEmpty(order.Vehicle.Email)) SendEmail(fromAddress, order.Vehicle.Email, strTicket,
                                            printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                            }
                        }
                    }
                    else
                        SendEmail(fromAddress, emailAddress, strTicket,
                            printerName, exchangeServer, exchangeUsername, exchangePassword, strTicketsVehicleInfo);
                }
            }
        }

        /// <summary>
        /// Always creates a named thread, but starts it only outside the remote orders exporter;
        /// inside the exporter the worker runs synchronously on the caller. The optional
        /// ScheduledEmails record is appended as a fourth element only when given, and the worker
        /// tells the two cases apart by the list's count.
        /// </summary>
        public static void SendInvoiceAsEmail(Invoices invoice, object template, string emailAddress, TelreTia.Common.BusinessObjects.ScheduledEmails se = null)
        {
            ParameterizedThreadStart pts = new ParameterizedThreadStart(SendInvoiceAsEmail);
            Thread thread = new Thread(pts);

            ArrayList array = new ArrayList();
            array.Add(invoice);
            array.Add(template);
            array.Add(emailAddress);
            if (se != null)
            {
                array.Add(se);
            }
            thread.Name = "Emails Thread";

            if (System.Reflection.Assembly.GetEntryAssembly().GetName().Name == "TelreTia.Common.RemoteOrdersExporter")
                SendInvoiceAsEmail(array);
            else
                thread.Start(array);
        }


        //do not use it, use SendInvoiceAsEmail only
        private static void SendInvoiceAsEmail(object param)
        {
            // The list from the public overload holds the invoice, the attachment path, the
            // recipient string and an optional ScheduledEmails record.
            ArrayList array = (ArrayList)param;
            Invoices invoice = array[0] as Invoices;
            object template = array[1];
            string emailAddress = Convert.ToString(array[2]);

            // Split email string for multiple receivers
            char[] split = { ';' };
            // Empty segments are dropped, so "a@x;;b@y;" yields two recipients, and that count
            // feeds both the limit check and EmailCount. A null address becomes an empty string
            // through Convert.ToString, which gives zero recipients.
            string[] destinationEmails = emailAddress.Split(split, StringSplitOptions.RemoveEmptyEntries);

            System.Threading.Thread.CurrentThread.CurrentUICulture = Localization.LocLibrary.CultureInfo;

            string fromAddress, emailDisplayName, exchangeUsername;
            // Passing true selects the secondary account when UseSecondaryEmailForInvoicing is
            // set. The returned fromAddress is both the message sender and the key for the daily
            // count.
            SmtpClient smtpClient = BuildSMTPClient(true, out fromAddress, out emailDisplayName, out exchangeUsername);

            string strTicket = "Invoice# " + invoice.InvoiceNumber;
            TelreTia.Common.BusinessObjects.ScheduledEmails se;
            // A record passed by the caller is updated in place. Otherwise a new one is made,
            // stamped now and tied to the invoice ID.
            if (array.Count == 4)
            {
                se = array[3] as TelreTia.Common.BusinessObjects.ScheduledEmails;
            }
            else
            {
                se = new TelreTia.Common.BusinessObjects.ScheduledEmails()
                {
                    FromAddress = fromAddress,
                    ScheduledDateTime = DateTime.Now,
                    SendToEmail = "Invoice",
                    InvoiceID = invoice.ID
                };
            }
            // Every failure, including an exceeded daily limit, lands in the catch below, which
            // logs it and mails a notice instead of throwing to the caller.
            try
            {

                //exceeded email limit?
                if (ExceedEmailDailyLimit(fromAddress, destinationEmails.Length, true))
                    throw new Exception("Email daily limit exceeded");

                MailMessage message = new System.Net.Mail.MailMessage();
                message.Subject = strTicket;
                message.From = new MailAddress(fromAddress, emailDisplayName);
                foreach (string email in destinationEmails)
                    message.To.Add(email);
                // The template's string is used as an attachment file path, and an empty string
                // means no attachment.
                if (template.ToString() != string.Empty)
                    message.Attachments.Add(new Attachment(template.ToString()));

                // The HTML body file is read relative to the working directory. Its placeholder
                // tags are replaced literally, the amount gets a dollar sign in front, and the
                // dates are formatted by the thread's current culture.
                if (System.IO.File.Exists("Recipts\\InvoiceEmail.htm"))
                {
                    using (System.IO.TextReader tr = new System.IO.StreamReader("Recipts\\InvoiceEmail.htm"))
                    {
                        message.Body = tr.ReadToEnd();
                    }
                    message.Body = message.Body.Replace("<InvoiceNumber>", invoice.InvoiceNumber);
                    message.Body = message.Body.Replace("<InvoiceAmount>", "$" + invoice.InvoiceAmount.ToString());
                    message.Body = message.Body.Replace("<InvoiceDate>", invoice.InvoiceDate.ToString());
                    message.Body = message.Body.Replace("<InvoiceDueDate>", invoice.DueDate.ToString());
                    message.IsBodyHtml = true;
                }
                else
                    message.Body = "Please see attached invoice.";

                // The record is marked sent only after Send returns, so a send exception skips
                // these updates and goes to the catch.
                smtpClient.Send(message);

                se.EmailSent = true;
                se.TimeSent = DateTime.Now;
                // EmailCount stores the recipient count, which ExceedEmailDailyLimit sums for
                // later sends from the same address.
                se.EmailCount = destinationEmails.Length;
                se.Write();
                // The whole recipient string is logged once, not once per address.
                RecordMailActivity(true, emailAddress, strTicket, string.Empty);
            }

            catch (Exception err)
            {
                RecordMailActivity(false, emailAddress, strTicket, err.ToString());


                // The failure notice goes to the current department's address through the same
                // SMTP client. If that send also throws, its exception is recorded and dropped.
                se.ErrorCode = "Exceeded Daily Limit";
                se.EmailSent = false;
                se.Write();

                MailMessage message = new System.Net.Mail.MailMessage();
                message.Subject = "Telretia - Email Failed to Send!";
                message.Body = "Failed sending invoice: " + invoice.InvoiceNumber + "\nTarget address: " + emailAddress + "\n\nError:\n" + err.Message;
                try
                {
                    message.From = new MailAddress(fromAddress, emailDisplayName);
                    message.To.Add(BOLibrary.CurrentDepartment.Email);
                    smtpClient.Send(message);
                }
                catch (Exception noticeErr)
                {
                    TelreTia.Common.AppManagement.ManagerLibrary.RecordException(noticeErr);
                }
                // The original error is recorded after the notice attempt, and return ends the
                // worker without rethrowing.
                TelreTia.Common.AppManagement.ManagerLibrary.RecordException(err);
                return;
            }
        }


        /// <summary>
        /// Returns true when sending emailsToSend more mails would reach or pass the configured
        /// limit for the sender address. A limit of zero or less means unlimited. A limit value
        /// that does not parse as a number counts as exceeded.
        /// </summary>
        public static bool ExceedEmailDailyLimit(string exchangeUsername, int emailsToSend, bool invoiceEmail)
        {
            // Counts mails sent under this account in the rolling 24 hours before now, not since
            // midnight. The sender address is stored as FromAddress in ScheduledEmails, and
            // single quotes are doubled so an address like o'neil@x stays inside the SQL literal.
            var filter = " FromAddress = '" +
                                   (exchangeUsername ?? string.Empty).Replace("'", "''") +
                                   "' AND TimeSent BETWEEN '" +
                                   DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss") +
                                   "' AND '" +
                                   DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                   "'";

            // Adds up EmailCount over the matching ScheduledEmails rows.
            decimal totalSent = DBAccess.GetSum("ScheduledEmails", "EmailCount", filter);

            // The secondary limit applies only to invoice mail while the secondary account is in
            // use, which matches the account BuildSMTPClient picks. 500 is the default passed for
            // the setting, and it is read for the current department, not the order's.
            AppSetting dailyLimit = DBAccess.GetAppSetting(UseSecondaryEmailForInvoicing && invoiceEmail ? "SecondaryEmailLimit" : "PrimaryEmailLimit", 500, null, BOLibrary.CurrentDepartment);
            decimal limit;
            //0 means unlimited, dont limit
            if (decimal.TryParse(dailyLimit.Value, out limit))
                if (limit > (totalSent + emailsToSend) || limit <= 0)
                    return false;
            return true;
        }

        /// <summary>
        /// Loads the seven settings of one account, primary or secondary, for the current
        /// department in a single query, then copies each value into the client or an out value by
        /// its name. Absent settings leave the SmtpClient defaults and the out strings empty.
        /// Credentials are attached in every case, even with an empty user name and password.
        /// </summary>
        public static SmtpClient BuildSMTPClient(bool invoiceEmail, out string fromAddress, out string emailDisplayName, out string exchangeUsername)
        {
            bool useSecondary = (invoiceEmail && UseSecondaryEmailForInvoicing);
            // Matches settings whose Name is in the list and whose DepartmentID equals the current
            // department's ID.
            GenericCollection emailSettings = DBAccess.GetData("AppSettings", new Dictionary<string, IEnumerable>()
            {
                {"Name", new List<string>()
                    {
                        useSecondary ? "SecondaryExchangeServer" : "ExchangeServer",
                        useSecondary ? "SecondaryMailFrom" : "MailFrom",
                        useSecondary ? "SecondaryExchangeUser" : "ExchangeUser",
                        useSecondary ? "SecondaryExchangePassword" : "ExchangePassword",
                        useSecondary ? "SecondaryExchangePort" : "ExchangePort",
                        useSecondary ? "SecondaryUseSSL" : "UseSSL",
                        useSecondary ? "SecondaryEmailDisplayName" : "EmailDisplayName"
                    }
                },
                {"DepartmentID", new List<string>()
                    {
                    BOLibrary.CurrentDepartment.ID.ToString()
                    }
                }
            });

            SmtpClient smtpClient = new SmtpClient();

            NetworkCredential cridentials = new NetworkCredential();


            // Out parameters must be assigned before the method returns, so they start empty in
            // case their settings are missing.
            fromAddress = exchangeUsername = emailDisplayName = string.Empty;

            foreach (TelreTia.Common.BusinessObjects.AppSetting setting in emailSettings)
            {
                switch (setting.Name)
                {
                    // Primary and secondary names share cases because only one of the two sets was
                    // queried.
                    case "SecondaryExchangeServer":
                    case "ExchangeServer":
                        smtpClient.Host = setting.Value;
                        break;
                    case "SecondaryUseSSL":
                    case "UseSSL":
                        bool ssl = false;
                        // A value other than true or false leaves SSL off, since TryParse yields
                        // false on failure.
                        bool.TryParse(setting.Value, out ssl);
                        smtpClient.EnableSsl = ssl;
                        break;
                    case "SecondaryExchangePort":
                    case "ExchangePort":
                        int port = 25;
                        // TryParse sets port to 0 on failure, so 25 is restored: "abc" gives 25
                        // and "587" gives 587.
                        if (!int.TryParse(setting.Value, out port))
                            port = 25;
                        smtpClient.Port = port;
                        break;
                    case "SecondaryMailFrom":
                    case "MailFrom":
                        fromAddress = setting.Value;
                        break;
                    case "SecondaryEmailDisplayName":
                    case "EmailDisplayName":
                        emailDisplayName = setting.Value;
                        break;
                    case "SecondaryExchangeUser":
                    case "ExchangeUser":
                        cridentials.UserName = exchangeUsername = setting.Value;
                        break;
                    case "SecondaryExchangePassword":
                    case "ExchangePassword":
                        cridentials.Password = setting.Value;
                        break;

                }
            }
            smtpClient.Credentials = cridentials;
            return smtpClient;
        }
        #endregion
        #region SMS Methods

        /// <summary>
        /// Outside the weighing product, nothing is sent unless the department has both an SMS
        /// template and a modem port; the PIN may be empty. The template is rendered once for the
        /// order, and the same text goes to every target.
        /// </summary>
        public static void SendSMS(Order order, string phoneNumber)
        {

            if (CurrentApplication != TelreTiaApplications.WeighingSystem)
            {
                AppSetting smsTemplate = DBAccess.GetAppSetting("SMSTemplate", string.Empty, null, order.Department);
                if (string.IsNullOrEmpty(smsTemplate.Value)) return;
                AppSetting smsModemPort = DBAccess.GetAppSetting("SMSModemPort", string.Empty, null, order.Department);
                if (string.IsNullOrEmpty(smsModemPort.Value))
                    return;
                AppSetting smsModemPIN = DBAccess.GetAppSetting("SMSModemPIN", string.Empty, null, order.Department);
                OrderPrint orderPrint = new OrderPrint(order);
                string strTicket = orderPrint.GetTemplate(smsTemplate.Value).ToString();

                // With no number given, each client contact that has a TelSMS value is texted,
                // chosen by that value alone. The project and the vehicle follow, each under its
                // own setting.
                if (string.IsNullOrEmpty(phoneNumber))
                {
                    foreach (TelreTia.Common.BusinessObjects.ClientContact cc in order.Client.Contacts)
                    {
                        if (!string.IsNullOrEmpty(cc.TelSMS)) SendSMS(cc.TelSMS, strTicket, smsModemPort.Value, smsModemPIN.Value);
                    }
                    if (Convert.ToBoolean(DBAccess.GetAppSetting("SendSMSToProjects", true, null, order.Department).Value))
                        if (!string.IsNullOrEmpty(order.Project.TelSMS)) SendSMS(order.Project.TelSMS, strTicket, smsModemPort.Value, smsModemPIN.Value);
                    if (Convert.ToBoolean(DBAccess.GetAppSetting("SendSMSToVehicles", true, null, order.Department).Value))
                        if (!string.IsNullOrEmpty(order.Vehicle.TelSMS)) SendSMS(order.Vehicle.TelSMS, strTicket, smsModemPort.Value, smsModemPIN.Value);
                }
                else
                    if (!string.IsNullOrEmpty(phoneNumber)) SendSMS(phoneNumber, strTicket, smsModemPort.Value, smsModemPIN.Value);
            }
            else
            {
                OrderPrint orderPrint = new OrderPrint(order);
                string videoUrl = string.Empty;
                // In the weighing product the SMS goes online, and only to the vehicle, when no
                // number is given; a given phone number sends nothing.
                if (string.IsNullOrEmpty(phoneNumber))
                {
                    // The vehicle is texted only when SendSMSToVehicles is on and it has an SMS
                    // number. The order goes along with an empty videoUrl.
                    if (Convert.ToBoolean(DBAccess.GetAppSetting("SendSMSToVehicles", true, null, order.Department).Value))
                        if (!string.IsNullOrEmpty(order.Vehicle.TelSMS)) SendSMSTwilio(order.Vehicle.TelSMS, videoUrl, order);

                }
            }
        }


        /// <summary>
        /// Sends the given text as is, with no template rendering and no application check, through
        /// the department's modem. It does nothing when no modem port is configured.
        /// </summary>
        public static void SendSMS(Order order, string content, string phoneNumber)
        {
            AppSetting smsModemPort = DBAccess.GetAppSetting("SMSModemPort", string.Empty, null, order.Department);
            if (string.IsNullOrEmpty(smsModemPort.Value))
                return;
            AppSetting smsModemPIN = DBAccess.GetAppSetting("SMSModemPIN", string.Empty, null, order.Department);
            SendSMS(phoneNumber, content, smsModemPort.Value, smsModemPIN.Value);
        }



        #endregion

    }
}
