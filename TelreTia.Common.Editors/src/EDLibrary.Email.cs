/*
 * Sends email over SMTP for several features: generic messages with an optional attachment,
 * login-information emails, price-change notices, scheduled report emails and order tickets. Most
 * public entry points pack their arguments into an ArrayList and start a named background thread.
 * The worker unpacks them by position, so the order of the Add calls and the indexes the worker
 * reads must stay in step. When the entry assembly is the exporter named in the checks, the
 * workers run on the caller's thread instead. Connection settings come from app settings, usually
 * looked up per computer first and then per department. Outcomes go to RecordMailActivity and
 * exceptions to ManagerLibrary.RecordException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Collections;
using System.Net.Mail;

using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Localization;
using TelreTia.Common.AppManagement;
using TelreTia.Common.RemoteOrders;


namespace TelreTia.Common.Editors
{
    public partial class EDLibrary
    {

        /// <summary>
        /// Sends one message synchronously to a semicolon-separated recipient list, using the given
        /// server and credentials. Port and SSL come from app settings. Failures are recorded and
        /// swallowed, except in the exporter process, where the exception is rethrown to the
        /// caller.
        /// </summary>
        public static void SendEmail(string fromAddress, string toAddress, string subject, string body, string exchangeServer, string exchangeUser, string exchangePassword, string attachmentFile)
        {


            System.Net.Mail.MailMessage mail = new MailMessage();
            try
            {
                // The first argument passed in the constructor is the From e-mail address.
                // The second argument is the display name that is associated with the From address.
                mail.From = new MailAddress(fromAddress, DBAccess.GetAppSetting("EmailDisplayName", string.Empty, null, BOLibrary.CurrentDepartment, null).Value);
                // Empty entries are dropped, so "a@x;;b@x;" yields two recipients. This lets
                // callers join lists that contain blank addresses.
                string[] to = toAddress.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string t in to)
                    mail.To.Add(t);
                mail.Subject = subject;
                // An empty attachmentFile means no attachment. Any other value is opened as a file
                // path.
                if (attachmentFile != string.Empty)
                    mail.Attachments.Add(new Attachment(attachmentFile));
                // Curly braces are stripped but the text between them is kept, so "Total {5}" is
                // sent as "Total 5".
                mail.Body = body.Replace("{", string.Empty).Replace("}", string.Empty);
                // A port configured for this computer wins. Only if it is empty is the department
                // setting read, which defaults to "25".
                string port = DBAccess.GetAppSetting("ExchangeServerPort", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
                if (string.IsNullOrEmpty(port))
                    port = DBAccess.GetAppSetting("ExchangeServerPort", "25", null, BOLibrary.CurrentDepartment, null).Value;
                SmtpClient smtpClient = new SmtpClient();
                smtpClient.Host = exchangeServer;
                smtpClient.UseDefaultCredentials = false;
                // A non-numeric port makes Convert.ToInt32 throw a FormatException. That lands in
                // the catch and is recorded as a failed send.
                smtpClient.Port = Convert.ToInt32(port);
                smtpClient.Credentials = new System.Net.NetworkCredential(exchangeUser, exchangePassword);
                if (Convert.ToBoolean(DBAccess.GetAppSetting("UseSSL", false, null, BOLibrary.CurrentDepartment, null).Value))
                    smtpClient.EnableSsl = true;
                else
                    smtpClient.EnableSsl = false;
                smtpClient.Send(mail);
                // Success is recorded only after Send returns without throwing. SendEmailOverride
                // is cleared on both the success and the failure path.
                RecordMailActivity(true, toAddress, subject, string.Empty);
                SendEmailOverride = false;
            }
            catch (Exception e)
            {
                // Cleared here as well, so the flag never stays set after a failed attempt.
                SendEmailOverride = false;
                RecordMailActivity(false, toAddress, subject, e.ToString());
                ManagerLibrary.RecordException(e);
                // Only the exporter process sees the exception. In every other application the
                // failure exists only in the mail activity and exception logs.
                if (System.Reflection.Assembly.GetEntryAssembly().GetName().Name == "TelreTia.Common.RemoteOrdersExporter")
                    throw e;
            }
            // Disposing the attachments releases the attachment file. This runs after a success or
            // a swallowed failure, but not when the catch rethrows. Errors during disposal are
            // ignored.
            try
            {
                mail.Attachments.Dispose();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Starts the login-information email on a background thread and returns at once. The
        /// worker receives five entries, so it keeps its built-in server, credentials, port 25, no
        /// SSL and no scheduling. The caller learns the outcome only through RecordMailActivity.
        /// </summary>
        public static void SendLoginInformationEmail(string fromAddress, string toAddress, string subject, string user, string password)
        {
            ParameterizedThreadStart ts = new ParameterizedThreadStart(SendLoginInformationEmailNewThread);
            Thread th = new Thread(ts);
            // Indexes 0 to 4 are read back in this order by SendLoginInformationEmailNewThread.
            ArrayList param = new ArrayList();
            param.Add(fromAddress);
            param.Add(toAddress);
            param.Add(subject);
            param.Add(user);
            param.Add(password);
            th.Name = "User Changed emails thread";
            th.Start(param);
        }

        /// <summary>
        /// The ten-entry list tells the worker to take the server, user, password, SSL flag and
        /// schedule flag from indexes 5 to 9. The port still comes from the department's
        /// ExchangeServerPort setting, not from the caller.
        /// </summary>
        public static void SendLoginInformationEmail(string fromAddress, string toAddress, string subject, string user, string password, string exServer, string exUser, string exPassword, bool useSSL,bool schedule)
        {            
            ParameterizedThreadStart ts = new ParameterizedThreadStart(SendLoginInformationEmailNewThread);
            System.Threading.Thread th = new Thread(ts);
            System.Collections.ArrayList param = new ArrayList();
            param.Add(fromAddress);
            param.Add(toAddress);
            param.Add(subject);
            param.Add(user);
            param.Add(password);
            param.Add(exServer);
            param.Add(exUser);
            param.Add(exPassword);
            param.Add(useSSL);
            param.Add(schedule);
            th.Name = "User Changed emails thread";
            th.Start(param);
        }

        /// <summary>
        /// Builds an HTML email carrying a username and password. It then either queues the email
        /// as a ScheduledEmails record or sends it at once. Everything runs inside one catch that
        /// logs and swallows errors, because nothing on this thread could handle them.
        /// </summary>
        private static void SendLoginInformationEmailNewThread(object param)
        {
            ArrayList parameter = (ArrayList)param;
            string fromAddress = parameter[0].ToString();
            string toAddress = parameter[1].ToString();
            string subject = parameter[2].ToString();
            string user = parameter[3].ToString();
            string password = parameter[4].ToString();

            // These defaults stay in force unless the list has exactly ten entries. Any other
            // count, not only five, keeps them.
            string ExchangeServer = "mail.example";
            string ExchangeUser = "mailer";
            string ExchangePassword = "<smtp-password>";
            bool UseSSL = false;
            int port = 25;
            bool ScheduleEmail = false;

            // Only a count of exactly ten switches to the caller-supplied connection settings.
            if (parameter.Count == 10)
            {
                ExchangeServer = parameter[5].ToString();
                ExchangeUser = parameter[6].ToString();
                ExchangePassword = parameter[7].ToString();
                UseSSL = Convert.ToBoolean(parameter[8]);
                port = Convert.ToInt32(DBAccess.GetAppSetting("ExchangeServerPort", "25", null, BOLibrary.CurrentDepartment, null).Value);
                ScheduleEmail = Convert.ToBoolean(parameter[9]);
            }
            try
            {
                MailMessage mail = new MailMessage();
                // A display name is set only while the built-in server is in use. It is one of two
                // fixed names, chosen by whether CurrentApplication is WeighingSystem. A
                // caller-supplied server gets the bare address.
                if (ExchangeServer == "mail.example")
                {
                    if (CurrentApplication == TelreTiaApplications.WeighingSystem)
                        mail.From = new MailAddress(fromAddress,"Telretia USA");
                    else
                        mail.From = new MailAddress(fromAddress,"Telretia");
                }
                else
                    mail.From = new MailAddress(fromAddress);
                // toAddress is treated as a single address and is not split on semicolons, unlike
                // in SendEmail.
                mail.To.Add(new MailAddress(toAddress));
                mail.Subject = subject;
                string body = string.Empty;
                // The template path is relative to the current working directory and is read as
                // code page 1252. User and password are HTML-encoded before substitution, so a
                // user "a<b" appears as "a&lt;b".
                if (new System.IO.FileInfo("Recipts\\WelcomeEmail.htm").Exists)
                {
                    System.IO.TextReader texReader = new System.IO.StreamReader("Recipts\\WelcomeEmail.htm", System.Text.Encoding.GetEncoding(1252));
                    body = texReader.ReadToEnd();
                    body = body.Replace("{username}", System.Net.WebUtility.HtmlEncode(user)).Replace("{password}", System.Net.WebUtility.HtmlEncode(password));
                    texReader.Close();
                    // Adds an HTML view with the logo attached as a linked resource, under a
                    // ContentId the HTML can reference. Any failure here, such as a missing logo
                    // file, is ignored, and the message still goes out with its Body.
                    try
                    {
                        System.Net.Mail.AlternateView avHtml = System.Net.Mail.AlternateView.CreateAlternateViewFromString(body, null, "text/html");
                        System.Net.Mail.LinkedResource logo = new System.Net.Mail.LinkedResource("Recipts\\WelcomeLogo.jpg", "image/jpeg");
                        logo.ContentId = "WelcomeLogo.jpg";
                        avHtml.LinkedResources.Add(logo);
                        mail.AlternateViews.Add(avHtml);
                    }
                    catch
                    {
                    }
                }
                // The fallback text is used when the template is missing or empty. It carries the
                // same HTML-encoded credentials.
                string emailBody = !string.IsNullOrEmpty(body) ? body : "This email is to confirm your login username and password.  No further action is required.<br/><br/>Username: " + System.Net.WebUtility.HtmlEncode(user) + "<br/>Password: " + System.Net.WebUtility.HtmlEncode(password) + "<br/><br/>Thank you,<br> Telretia W8 Team";
                // When the current company has both a non-zero company id and a non-zero location
                // id, the fallback gains an extra URL line. A template-based body is unaffected.
                if (BOLibrary.CurrentCompany.iW8_CompanyId != 0 && BOLibrary.CurrentCompany.iW8_LocationId != 0)
                {
                    emailBody = !string.IsNullOrEmpty(body) ? body : "This email is to confirm your login username and password.  No further action is required.<br/><br/>Username: " + System.Net.WebUtility.HtmlEncode(user) + "<br/>Password: " + System.Net.WebUtility.HtmlEncode(password) + "<br/>URL: portal.example<br/><br/>Thank you,<br> Telretia W8 Team";
                }

                // Braces are stripped after substitution. Any placeholder left unreplaced keeps
                // its inner text, so "{name}" becomes "name".
                mail.Body = emailBody.Replace("{", string.Empty).Replace("}", string.Empty);
                mail.IsBodyHtml = true;

                // The scheduled path stores a record instead of sending. It records no mail
                // activity.
                if (ScheduleEmail)
                {
                    GenericCollection scemails = new GenericCollection("ScheduledEmails");
                    // The criteria are built as text, with single quotes in the from address
                    // doubled. It matches pending, non-deleted records of schedule type 4 from the
                    // same sender.
                    scemails.Criteria = "RecordDeleted = 0 AND EmailSent = 0 AND ScheduleType = 4 AND FromAddress = '" + fromAddress.Replace("'", "''") + "'";
                    scemails.ReadCollection();
                    bool alreadyScheduled = false;
                    // A pending record for the same recipient, compared case-insensitively, means
                    // a repeat request is dropped. For example, "A@x" and "a@x" from one sender
                    // produce only one record.
                    foreach (ScheduledEmails scemail in scemails)
                        if (string.Equals(scemail.SendToEmail, toAddress, StringComparison.OrdinalIgnoreCase)) alreadyScheduled = true;
                    if (!alreadyScheduled)
                    {
                        ScheduledEmails semail = new ScheduledEmails();
                        semail.SendToEmail = toAddress;
                        semail.EmailSent = false;
                        // Convert.ToDateTime on a DateTime returns the same value. The record is
                        // due immediately.
                        semail.ScheduledDateTime = Convert.ToDateTime(System.DateTime.Now);
                        semail.FromAddress = fromAddress;
                        semail.ScheduleType = 4;
                        // The stored content is emailBody as built, before the brace stripping
                        // applied to mail.Body.
                        semail.Content = emailBody;
                        semail.Write();
                    }
                }
                else
                {
                    // Immediate send: SSL is the caller's flag with the ten-entry list and false
                    // otherwise.
                    SmtpClient smtpClient = new SmtpClient();
                    smtpClient.Host = ExchangeServer;
                    smtpClient.UseDefaultCredentials = false;
                    smtpClient.Port = port;
                    smtpClient.Credentials = new System.Net.NetworkCredential(ExchangeUser, ExchangePassword);
                    smtpClient.EnableSsl = UseSSL;
                    smtpClient.Send(mail);
                    RecordMailActivity(true, toAddress, subject, string.Empty);
                }
            }
            catch (Exception e)
            {
                RecordMailActivity(false, toAddress, subject, e.ToString());
                ManagerLibrary.RecordException(e);
            }
        }

        /// <summary>
        /// Returns the email of every non-deleted user who has SendPriceChangeNotification set. It
        /// returns an empty list without querying when the current user's profile ID is 1, which
        /// suppresses price notices for that profile.
        /// </summary>
        public static List<string> PriceUpdateSendList()
        {
            List<string> sendList = new List<string>();

            if (CurrentUser.Profile.ID == 1)
                return sendList;
            // The collection is disposed when the loop ends, even if reading throws.
            using (GenericCollection users = new GenericCollection("Users"))
            {
                users.Criteria = "RecordDeleted = 0";
                users.ReadCollection();
                foreach (User user in users)
                {
                    // Users with an empty email are still added. The later split in SendEmail
                    // drops them, so "a;;b" reaches two recipients.
                    if (user.SendPriceChangeNotification)
                        sendList.Add(user.Email);
                }
            }
            return sendList;
        }

        /// <summary>
        /// Builds a plain-text notice about one product price change and sends it synchronously
        /// through SendEmail on the caller's thread. If nobody is subscribed, it returns before any
        /// setting is read.
        /// </summary>
        public static void SendPriceUpdateEmail(ProductPriceHistory priceHistory)
        {
            List<string> sendList = PriceUpdateSendList();

            if (sendList.Count < 1)
                return;

            // Joined with ';' to match the separator SendEmail splits on.
            string toAddress = string.Join(";", sendList);
            string fromAddress = DBAccess.GetAppSetting("MailFrom", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
            string exchangeServer = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
            string exchageUser = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
            string exchagePass = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
            bool SSL = Convert.ToBoolean(DBAccess.GetAppSetting("UseSSL", false, null, BOLibrary.CurrentDepartment, null).Value);


            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("Price change occured on:{0}", DateTime.Now));
            sb.AppendLine(string.Format("User: {0}", priceHistory.User.Name));
            sb.AppendLine(string.Format("Product: {0}", priceHistory.Product.Name));
            // C2 formats the price as currency with two decimals in the current culture. For
            // example, 12.5 becomes "$12.50" under en-US.
            sb.AppendLine(string.Format("Price: {0:C2}", priceHistory.Price));
            sb.AppendLine(string.Format("Product Id: {0}", priceHistory.Product.RefNo));

            string subject = string.Format("Weighing System Price change: User: {0}", priceHistory.User.Name);

            SendEmail(fromAddress, toAddress, subject, sb.ToString(), exchangeServer, exchageUser, exchagePass, string.Empty);
        }

        /// <summary>
        /// Same flow as SendPriceUpdateEmail, but for a price list. The acting user is CurrentUser
        /// rather than a user stored on a history record.
        /// </summary>
        public static void SendPriceListUpdateEmail(PriceList priceList)
        {
            List<string> sendList = PriceUpdateSendList();

            if (sendList.Count < 1)
                return;

            string toAddress = string.Join(";", sendList);
            string fromAddress = DBAccess.GetAppSetting("MailFrom", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
            string exchangeServer = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
            string exchageUser = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
            string exchagePass = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
            bool SSL = Convert.ToBoolean(DBAccess.GetAppSetting("UseSSL", false, null, BOLibrary.CurrentDepartment, null).Value);


            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("Price List modified on:{0}", DateTime.Now));
            sb.AppendLine(string.Format("User: {0}", CurrentUser.Name));
            sb.AppendLine(string.Format("Price list: {0}", priceList.Name));
            sb.AppendLine(string.Format("List Id: {0}", priceList.RefNo));
            sb.AppendLine(string.Format("Company: {0:C2}", priceList.Company.Name));

            string subject = string.Format("Weighing System - Price List modified by User: {0}", CurrentUser.Name);

            SendEmail(fromAddress, toAddress, subject, sb.ToString(), exchangeServer, exchageUser, exchagePass, string.Empty);
        }
        
        /// <summary>
        /// Queues a report email with a default subject and an empty body. The list stores the from
        /// address first, then the attachment, then the recipient, which differs from the parameter
        /// order.
        /// </summary>
        public static void SendScheduledReportEmail(string toEmail, string fromEmail, string attachment)
        {
            ParameterizedThreadStart ts = new ParameterizedThreadStart(SendScheduledReportEmailThread);
            System.Threading.Thread th = new Thread(ts);
            System.Collections.ArrayList param = new ArrayList();
            param.Add(fromEmail);
            param.Add(attachment);
            param.Add(toEmail);
            th.Name = "Auto Run Emails Thread";
            // In the exporter the worker runs on this thread, so an exception rethrown by
            // SendEmail propagates to the caller. Elsewhere the thread swallows it after logging.
            if (System.Reflection.Assembly.GetEntryAssembly().GetName().Name == "TelreTia.Common.RemoteOrdersExporter")
                SendScheduledReportEmailThread(param);
            else
                th.Start(param);
        }

        /// <summary>
        /// Same as the three-argument overload, plus subject and body at indexes 3 and 4. The
        /// worker detects them by the list's count.
        /// </summary>
        public static void SendScheduledReportEmail(string toEmail, string fromEmail, string attachment, string subject, string body)
        {
            ParameterizedThreadStart ts = new ParameterizedThreadStart(SendScheduledReportEmailThread);
            Thread th = new Thread(ts);
            ArrayList param = new ArrayList();
            param.Add(fromEmail);
            param.Add(attachment);
            param.Add(toEmail);
            param.Add(subject);
            param.Add(body);
            th.Name = "Auto Run Emails Thread";
            if (System.Reflection.Assembly.GetEntryAssembly().GetName().Name == "TelreTia.Common.RemoteOrdersExporter")
                SendScheduledReportEmailThread(param);
            else
                th.Start(param);
        }

        /// <summary>
        /// Resolves the server and credentials, then hands everything to SendEmail. SendEmail does
        /// its own port, SSL and display-name lookups.
        /// </summary>
        private static void SendScheduledReportEmailThread(object param)
        {
            ArrayList parameter = (ArrayList)param;
            string fromAddress = Convert.ToString(parameter[0]);
            string toAddress = Convert.ToString(parameter[2]);
            string attachment = string.Empty;
            
            string subject = string.Empty;
            string body = string.Empty;

            // Each connection setting is read for this computer first. Only when that value is
            // empty is the department value used.
            string ExchangeServer = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
            if (string.IsNullOrEmpty(ExchangeServer))
                ExchangeServer = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;

            string MailFrom = DBAccess.GetAppSetting("MailFrom", BOLibrary.CurrentDepartment.Email, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
            if (string.IsNullOrEmpty(MailFrom))
                MailFrom = DBAccess.GetAppSetting("MailFrom", BOLibrary.CurrentDepartment.Email, null, BOLibrary.CurrentDepartment, null).Value;

            string ExchangeUser = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
            if (string.IsNullOrEmpty(ExchangeUser))
                ExchangeUser = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;

            string ExchangePassword = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
            if (string.IsNullOrEmpty(ExchangePassword))
                ExchangePassword = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;

            string port = DBAccess.GetAppSetting("ExchangeServerPort", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;


            // Without a caller subject, it is built from the localized Daily and Email resources
            // joined by a space.
            subject = parameter.Count > 3 ? parameter[3].ToString() : TelreTia.Common.Editors.Properties.Resources.Daily + " " + TelreTia.Common.Editors.Properties.Resources.Email;
            body = parameter.Count > 4 ? parameter[4].ToString() : string.Empty;
            // Convert.ToString turns a null attachment into an empty string, which SendEmail
            // treats as no attachment.
            attachment = Convert.ToString(parameter[1]);

            SendEmail(fromAddress, toAddress, subject, body, ExchangeServer, ExchangeUser, ExchangePassword, attachment);
        }

        /// <summary>
        /// Sends an order ticket. template is either an AppSetting whose value names a print
        /// template, or a file path to attach. A non-empty emailAddress redirects the send to those
        /// test addresses. An existing schedule record can be passed in and is updated with the
        /// outcome.
        /// </summary>
        public static void SendOrderAsEmail(Order order, object template, string emailAddress, ScheduledEmails se = null)
        {
            // This method will be a background thread and receive Order object.
            ParameterizedThreadStart ts = new ParameterizedThreadStart(SendOrderAsEmailNewThread);
            Thread th = new Thread(ts);
            ArrayList param = new ArrayList();
            param.Add(order);
            param.Add(template);
            param.Add(emailAddress);
            // se is appended only when given. The worker uses a count of four to tell whether a
            // record came with the call.
            if (se != null)
                param.Add(se);
            th.Name = "Emails Thread";
            if (System.Reflection.Assembly.GetEntryAssembly().GetName().Name == "TelreTia.Common.RemoteOrdersExporter")
                SendOrderAsEmailNewThread(param);
            else
                th.Start(param);
        }

        private static void SendOrderAsEmailNewThread(object param)
        {
            ArrayList parameter = (ArrayList)param;
            
            Order order = (Order)parameter[0];
            object o = parameter[1];
            string sendTestTo = Convert.ToString(parameter[2]);
            // Sets the thread's UI culture so that resource strings used in the subject follow
            // LocLibrary.CultureInfo.
            Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
            string mailFrom;
            string mailFromDisplayname;
            string mailDailyLimit;
            // BuildSMTPClient also returns the sender address, display name and daily-limit value
            // through out parameters. Only the first two are used below.
            SmtpClient smtpClient = BuildSMTPClient(false, out mailFrom, out mailFromDisplayname, out mailDailyLimit);

            // Both settings are always read because of the non-short-circuit |. If either is true
            // for the order's department, the mail is built. Otherwise the method does nothing and
            // records nothing.
            if (
                (
                    Convert.ToBoolean(DBAccess.GetAppSetting("SendMail", false, null, order.Department, null).Value) |
                    Convert.ToBoolean(DBAccess.GetAppSetting("SendMediaByMail", false, null, order.Department, null).Value)
                )
                )
            {
                string body = string.Empty;
                string fileToAttach = string.Empty;
                // For RemoteOrderCallerenXML orders, this is the order's Custom4. Otherwise it is
                // the project ref number, or empty when the project is new. An empty value omits
                // the Project segment of the subject.
                string customerEmail = CurrentRemoteOrder is RemoteOrderCallerenXML ? order.Custom4 : (order.Project.IsNew ? string.Empty : order.ProjectRefNo.ToString());
                // Segments appear only when their data exists. For example, "Media - Ticket# 17
                // Changed - Vehicle# AB1 - Customer# 5" comes from a media template and an order
                // with a set UnFinish_DateTime or an IntakeEditOrder line. That order has a client
                // but no project, supplier or supplier project.
                string subject = (o.ToString().ToLower().Contains("media") ? "Media - " : string.Empty) + "Ticket# " + order.DepRunningNo.ToString() + (order.UnFinish_DateTime != DateTime.MinValue | (order.Lines.Cast<OrderLine>().Count(line => line.TypeOfWeighing == WeighingType.IntakeEditOrder) > 0) ? " Changed" : string.Empty) + " - Vehicle# " + order.VehicleRegNo + (order.Client.IsNew ? string.Empty : " - Customer# " + order.ClientRefNo.ToString()) + (string.IsNullOrEmpty(customerEmail) ? string.Empty : " - Project# " + customerEmail) + (order.Supplier.IsNew ? string.Empty : " - Supplier# " + order.SupplierRefNo.ToString()) + (order.SupplierProject.IsNew ? string.Empty : " - Supplier project# " + order.SupplierProject.RefNo.ToString());
                // One department, matched by its exact name, gets a localized subject layout
                // instead. That layout always includes the client ref number.
                if (BOLibrary.CurrentDepartment.Name == "Example Customer Department")
                {
                    subject = (o.ToString().ToLower().Contains("media") ? "Media - " : string.Empty) + TelreTia.Common.Editors.Properties.Resources.InvoiceNo + ": " + order.DepRunningNo.ToString() + " - " + TelreTia.Common.Editors.Properties.Resources.RegNo + ": " + order.VehicleRegNo + " - " + TelreTia.Common.Editors.Properties.Resources.ToCustomerRefNo + ": " + order.ClientRefNo.ToString() + (string.IsNullOrEmpty(customerEmail) ? string.Empty : " - " + TelreTia.Common.Editors.Properties.Resources.ProjectRefNo + ": " + customerEmail);
                }
                // An AppSetting template is rendered through OrderPrint into the body. Any other
                // object is taken as a file path to attach, and the subject doubles as the body.
                if (o is AppSetting)
                {
                    OrderPrint print = new OrderPrint(order);
                    body = print.GetTemplate(((AppSetting)o).Value).ToString();
                }
                else
                {
                    fileToAttach = o.ToString();
                    body = subject;
                }

                MailMessage mail = new MailMessage();
                // The first argument passed in the constructor is the From e-mail address.
                // The second argument is the display name that is associated with the From address.
                mail.From = new MailAddress(mailFrom, mailFromDisplayname);
                mail.Subject = subject;
                if (fileToAttach != string.Empty)
                    mail.Attachments.Add(new Attachment(fileToAttach));
                mail.Body = body.Replace("{", string.Empty).Replace("}", string.Empty);

                ScheduledEmails se;
                // A passed-in record is reused. Otherwise a new one is created, tagged with
                // SendToEmail "Order" and the order's ID, and written only when the send path
                // reaches Write.
                if (parameter.Count == 4)
                    se = (ScheduledEmails)parameter[3];
                else
                {
                    se = new ScheduledEmails();
                    se.FromAddress = mailFrom;
                    se.ScheduledDateTime = DateTime.Now;
                    se.SendToEmail = "Order";
                    se.OrderID = order.ID;
                }
                 
                try
                {
                    // With no SMTP host configured, nothing is sent and no record is written.
                    if (!string.IsNullOrEmpty(smtpClient.Host))
                    {
                        // An empty sendTestTo selects the real recipients. Test sends skip the
                        // daily-limit check and never write the record.
                        if (string.IsNullOrEmpty(sendTestTo))
                        {
                            // Contacts-only mode sends one message addressed to every contact that
                            // has an email and is not marked NoReceipts.
                            if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailOnlyToContacts", false, null, order.Department, null).Value))
                            {
                                foreach (ClientContact cc in order.Client.Contacts)
                                {
                                    if (string.IsNullOrEmpty(cc.Email) || cc.NoReceipts)
                                        continue;
                                    mail.To.Add(cc.Email);
                                }

                                // With no eligible contacts, nothing is sent and the record is
                                // left unwritten.
                                if (mail.To.Count > 0)
                                {
                                    // The whole recipient count is checked against the sender's
                                    // daily limit before sending. An exceeded limit is raised as
                                    // an exception so that the catch records the failure.
                                    if (!ExceedEmailDailyLimit(mailFrom, mail.To.Count, false))
                                    {
                                        smtpClient.Send(mail);
                                        se.EmailSent = true;
                                        se.TimeSent = DateTime.Now;
                                        se.EmailCount = mail.To.Count;
                                        se.Write();
                                    }
                                    else
                                        throw new Exception("Email daily limit exceeded");
                                }
                            }
                            else
                            {
                                // Reads the six recipient-group switches for the current
                                // department. A null result skips sending entirely.
                                GenericCollection sendto = DBAccess.GetData("AppSettings", new Dictionary<string, IEnumerable>() { 
                                    { "Name", new List<string>() { 
                                        "SendMailToCustomers",
                                        "SendMailToHaulers",
                                        "SendMailToSuppliers",
                                        "SendMailToDepartment",
                                        "SendMailToProjects",
                                        "SendMailToVehicles" 
                                    } }, 
                                    { "DepartmentID", new List<string>() { BOLibrary.CurrentDepartment.ID.ToString() } } });
                                if (sendto != null)
                                {
                                    List<string> emailTo = new List<string>();
                                    foreach (AppSetting s in sendto)
                                    {
                                        // Each enabled switch adds that party's email when it is
                                        // not empty. Duplicates are kept, so a customer and a
                                        // project sharing one address receive two copies.
                                        if (Convert.ToBoolean(s.Value))
                                        {
                                            switch (s.Name)
                                            {
                                                case "SendMailToCustomers":
                                                    if (order.Client.Email != string.Empty)
                                                        emailTo.Add(order.Client.Email);
                                                    break;
                                                case "SendMailToHaulers":
                                                    if (order.Haulier.Email != string.Empty)
                                                        emailTo.Add(order.Haulier.Email);
                                                    break;
                                                case "SendMailToSuppliers":
                                                    if (order.Supplier.Email != string.Empty)
                                                        emailTo.Add(order.Supplier.Email);
                                                    break;
                                                case "SendMailToDepartment":
                                                    if (order.Department.Email != string.Empty)
                                                        emailTo.Add(order.Department.Email);
                                                    break;
                                                case "SendMailToVehicles":
                                                    if (order.Vehicle.Email != string.Empty)
                                                        emailTo.Add(order.Vehicle.Email);
                                                    break;
                                                case "SendMailToProjects":
                                                    if (order.Project.Email != string.Empty)
                                                        emailTo.Add(order.Project.Email);
                                                    break;
                                            }
                                        }
                                    }
                                    // The limit is checked once for the whole list before any
                                    // send. Each address then gets its own message, with To
                                    // cleared first so recipients never see each other. Three
                                    // addresses mean three Send calls and an EmailCount of 3.
                                    if (emailTo.Count > 0)
                                        if (!ExceedEmailDailyLimit(mailFrom, emailTo.Count, false))
                                        {
                                            foreach (string e in emailTo)
                                            {
                                                mail.To.Clear();
                                                mail.To.Add(e);
                                                smtpClient.Send(mail);
                                            }
                                            se.EmailSent = true;
                                            se.TimeSent = DateTime.Now;
                                            se.EmailCount = emailTo.Count;
                                            se.Write();
                                        }
                                        else
                                            throw new Exception("Email daily limit exceeded");
                                }
                            }
                        }
                        else
                        {
                            // Test recipients are split on semicolons and receive a single
                            // message.
                            foreach (string e in sendTestTo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                                mail.To.Add(e);
                            smtpClient.Send(mail);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure marks the record unsent and writes it. The failure is logged
                    // against sendTestTo, which is empty on the normal path.
                    se.EmailSent = false;
                    se.ErrorCode = "Exceeded Daily Limit";
                    se.Write();
                    RecordMailActivity(false, sendTestTo, subject, e.ToString());
                    ManagerLibrary.RecordException(e);
                }
            }
        }
    }
}
