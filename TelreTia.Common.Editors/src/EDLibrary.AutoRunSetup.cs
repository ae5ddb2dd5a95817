/*
 * Helpers for outgoing email and for the ScheduledEmails table that queues reports and order
 * tickets. Notification emails and unhandled-exception reports are sent on their own threads, with
 * their arguments packed into an ArrayList. Setup methods add unsent ScheduledEmails rows for
 * client contacts (schedule types 0, 1 and 2) and for orders, and each one first checks for an
 * existing unsent row. Two one-minute timers are created once and kept in static fields.
 * AutoRunReportCallback reads contact rows that are due, runs the report once for each client
 * role, and writes EmailSent back so that failed rows are tried again on the next tick.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;

using TelreTia.Common.DBEngine;
using TelreTia.Common.Tools;
using TelreTia.Common.AppManagement;
using TelreTia.Common.DDL;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    public partial class EDLibrary
    {
        #region Helpers

        /// <summary>
        /// Sends a notification email on a separate thread
        /// </summary>
        /// <param name="param">An thread state object with the email sender and recipient and other settings</param>
        private static void SendGenericEmailNewThread(Object param)
        {
            // Retrieve any state.
            var functionParams = (System.Collections.ArrayList)param;
            // The thread argument is a positional ArrayList: index 0 holds the recipient list, 1
            // the subject, 2 the body or the name of a template file, and 3 the Order. Reading by
            // index means every caller must keep this order.
            var emailAddress = functionParams[0].ToString();
            var emailSubject = functionParams[1].ToString();
            var emailBody = functionParams[2].ToString();
            var order = functionParams[3] as Order;
            try
            {
                // Each mail setting is looked up for this computer first, and the department-level
                // value is used only when that comes back empty.
                var exchange = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, null, null,
                    ManagerLibrary.ComputerNameInRealEnvironment).Value;
                if (string.IsNullOrEmpty(exchange)) exchange = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, order.Department, null).Value;

                var mailFrom = DBAccess.GetAppSetting("MailFrom", order.Department.Email, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment)
                    .Value;
                if (string.IsNullOrEmpty(mailFrom)) mailFrom = DBAccess.GetAppSetting("MailFrom", order.Department.Email, null, order.Department, null).Value;
               
                string exchangeUser = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment)
                    .Value;
                if (string.IsNullOrEmpty(exchangeUser))
                    exchangeUser = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, order.Department, null).Value;
                string exchangePassword = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment)
                    .Value;
                if (string.IsNullOrEmpty(exchangePassword))
                    exchangePassword = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, order.Department, null).Value;
                // UseSSL is read only from the current department, with no per-computer lookup,
                // unlike the other settings here.
                bool enableSSL = Convert.ToBoolean(DBAccess.GetAppSetting("UseSSL", false, null, BOLibrary.CurrentDepartment, null).Value);
                // The default of 25 applies only at department level. A machine-level empty string
                // falls through to that lookup.
                string exchangePort = DBAccess.GetAppSetting("ExchangeServerPort", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment)
                    .Value;
                if (string.IsNullOrEmpty(exchangePort))
                    exchangePort = DBAccess.GetAppSetting("ExchangeServerPort", "25", null, order.Department, null).Value;

                // With no server configured the method returns without sending and without
                // recording any mail activity.
                if (string.IsNullOrEmpty(exchange)) return;
                {
                    var mail = new System.Net.Mail.MailMessage();

                    mail.From = new System.Net.Mail.MailAddress(mailFrom);
                    // Recipients are separated by semicolons, and RemoveEmptyEntries drops the
                    // empty pieces that a trailing or doubled semicolon would leave.
                    var arrEmails = emailAddress.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var s in arrEmails)
                    {
                        mail.To.Add(s);
                    }
                    
                    mail.Subject = emailSubject;
                    // The message is sent as HTML, so line breaks in plain text become <br> tags
                    // to keep the layout.
                    var body = emailBody.Replace("\r\n", "<br>");
                    // Any failure while loading the template or attaching the logo is swallowed
                    // here, and the mail still goes out with the body as it stands at that point.
                    try
                    {
                        // The body string doubles as a file name. When a file of that name exists
                        // in the Recipts folder, relative to the current directory, its contents
                        // replace the body.
                        if (new FileInfo("Recipts" + @"\" + emailBody).Exists)
                        {
                            // The template is read as Windows-1252 text, so characters outside
                            // that code page will not come through as written.
                            TextReader tr = new StreamReader("Recipts" + @"\" + emailBody,
                                                             System.Text.Encoding.GetEncoding(1252));
                            body = tr.ReadToEnd();
                            tr.Close();
                            if (order != null)
                            {
                                var orderPrint = new OrderPrint(order);
                                // Placeholders are filled in from the first order line. If Lines
                                // is empty, the exception is caught below and the raw template
                                // text is kept as the body.
                                body = orderPrint.ReplaceVariables(body, order.Lines[0]);
                            }

                            var htmlView = System.Net.Mail.AlternateView.CreateAlternateViewFromString(body, null, System.Net.Mime.MediaTypeNames.Text.Html);
                            // The logo is the template's name with .htm replaced by .jpg. Its
                            // ContentId is set to that same name, so the HTML can reference it as
                            // an embedded image.
                            var logo = new System.Net.Mail.LinkedResource("Recipts" + @"\" + emailBody.Replace(".htm", ".jpg"), System.Net.Mime.MediaTypeNames.Image.Jpeg);
                            logo.ContentId = emailBody.Replace(".htm", ".jpg");
                            htmlView.LinkedResources.Add(logo);
                            mail.AlternateViews.Add(htmlView);
                        }
                    }
                    catch
                    {

                    }
                    // Every remaining curly brace is removed from the body, whether it came from a
                    // template or from plain text.
                    mail.Body = body.Replace("{", string.Empty).Replace("}", string.Empty);
                    mail.IsBodyHtml = true;
                    
                    var smtpServer = new System.Net.Mail.SmtpClient
                    {
                        Host = exchange,
                        UseDefaultCredentials = false,
                        Port = Convert.ToInt32(exchangePort),
                        Credentials = new System.Net.NetworkCredential(exchangeUser, exchangePassword),
                        EnableSsl = enableSSL
                    };

                    smtpServer.Send(mail);
                    // Success is recorded only after Send returns without throwing.
                    RecordMailActivity(true, emailAddress, emailSubject, string.Empty);

                }
            }
            catch (Exception ex)
            {
                // On failure the full exception text is stored with the mail record and also
                // passed to the general exception log.
                RecordMailActivity(false, emailAddress, emailSubject, ex.ToString());
                ManagerLibrary.RecordException(ex);
            }

        }

        /// <summary>
        /// Sends an email message when an unhandled exception occurred
        /// </summary>
        /// <param name="info">Information about the unhandled exception event</param>
        public static void SendUnhandledExceptionByEmail(string info, object ex)
        {
            // Nothing is sent when a debugger is attached or when the machine name matches either
            // of the two hard-coded names. The check is !(A && B) || C, so any one of those
            // conditions is enough to return.
            if (!(Debugger.IsAttached == false && Environment.MachineName.ToLower() != "devbox-a") ||
                (Environment.MachineName.ToLower() == "devbox-b")) return;

            // Sending runs on its own thread, so the caller does not wait on the SMTP round trip.
            var threadStart = new ParameterizedThreadStart(SendUnhandledExceptionByEmailNewThread);
            var thread = new Thread(threadStart);
            var functionParams = new ArrayList();

            // The order matters: index 0 is read as the subject and index 1 as the exception
            // object.
            functionParams.Add(info);
            functionParams.Add(ex);

            thread.Name = "Unhandled Exception Emails Thread";
            thread.Start(functionParams);
        }

        /// <summary>
        /// Sends a notification email on a separate thread
        /// </summary>
        /// <param name="param">An thread state object with the email sender and recipient and other settings</param>
        private static void SendUnhandledExceptionByEmailNewThread(Object param)
        {
            try
            {
                // Everything runs inside one try, and the catch at the end swallows all errors. A
                // failed report leaves no trace.
                var functionParams = (ArrayList) param;
                var subject = Convert.ToString(functionParams[0]);
                object ex;
                // The type is detected by comparing ToString() with the full type name, which is
                // what object.ToString() returns when a type does not override it. The cast fails
                // loudly if the object is of a different type.
                if ((functionParams[1].ToString() == "Microsoft.Synchronization.Data.DbApplyChangeFailedEventArgs"))
                    ex = (Microsoft.Synchronization.Data.DbApplyChangeFailedEventArgs) functionParams[1];
                else ex = functionParams[1];


                var mail = new System.Net.Mail.MailMessage();
                mail.Subject = subject;
                mail.From = new System.Net.Mail.MailAddress(@"mailer@notifications.example");

                // Only the first matching rule picks the recipient: the listed machine names, then
                // a subject containing "iW8 Error", then any application other than
                // WeighingSystem, and finally the general support address.
                if (Environment.MachineName.ToLower() == "devbox-a" | (Environment.MachineName.ToLower() == "devbox-b")) mail.To.Add("developer@devteam.example");
                else if (subject.Contains("iW8 Error")) mail.To.Add("iw8errors@devteam.example");
                else if (CurrentApplication != TelreTiaApplications.WeighingSystem)
                {
                    mail.To.Add("datasupport@supportdesk.example");
                    // For applications other than WeighingSystem, the report is only sent when the
                    // log type is Local. Otherwise the method returns before any body is built.
                    if (ManagerLibrary.LogType != LogType.Local) return;
                }
                else mail.To.Add("support@helpdesk.example");

                
                // WeighingSystem reports carry only the license key, read from LicenseManagerEx.
                // If that read throws, Body stays unset and the lines below still append to it.
                if (CurrentApplication == TelreTiaApplications.WeighingSystem)
                {
                    try
                    {
                        mail.Body = "License:\t" + ManagerLibrary.LicenseManagerEx.LicenseKey;
                    }
                    catch { }

                }
                else
                     mail.Body = "Client:\t\t" + ManagerLibrary.LicenseManager.LicensedTo + "\r\n" +
                             "License:\t" + ManagerLibrary.LicenseManager.LicenseKey;



                // Computer, company, department and user lines are added only when their values
                // exist. Company is read whenever a current department is set.
                mail.Body += "\r\nComputer:\t" + ManagerLibrary.ComputerNameInRealEnvironment;
                if(BOLibrary.CurrentDepartment!=null)
                {
                    mail.Body += "\r\nCompany:\t" + BOLibrary.CurrentCompany.Name;
                    mail.Body += "\r\nDepartment:\t" + BOLibrary.CurrentDepartment.Name;
                }
                if(CurrentUser!=null)
                    mail.Body += "\r\nUser:\t\t" + CurrentUser.Name;

                // Sync conflict arguments are described by their local and remote table names,
                // stage and error message. Every other object contributes its ToString() text.
                if (ex.ToString() == "Microsoft.Synchronization.Data.DbApplyChangeFailedEventArgs")
                {
                    if ((ex as Microsoft.Synchronization.Data.DbApplyChangeFailedEventArgs).Conflict.LocalChange != null)
                        mail.Body += "\r\n\r\nLocal Change: " + (ex as Microsoft.Synchronization.Data.DbApplyChangeFailedEventArgs).Conflict.LocalChange.TableName;
                    if ((ex as Microsoft.Synchronization.Data.DbApplyChangeFailedEventArgs).Conflict.RemoteChange != null)
                        mail.Body += "\r\nRemote Change: " + (ex as Microsoft.Synchronization.Data.DbApplyChangeFailedEventArgs).Conflict.RemoteChange.TableName;
                    mail.Body += "\r\nStage: " + (ex as Microsoft.Synchronization.Data.DbApplyChangeFailedEventArgs).Conflict.Stage;
                    if ((ex as Microsoft.Synchronization.Data.DbApplyChangeFailedEventArgs).Conflict.ErrorMessage != null)
                        mail.Body += "\r\nError: " + (ex as Microsoft.Synchronization.Data.DbApplyChangeFailedEventArgs).Conflict.ErrorMessage;
                }
                else
                    mail.Body += "\r\n\r\n" + ex.ToString();

                // Unlike the notification emails, these reports use a fixed relay host on port 587
                // with fixed credentials, not the app settings.
                var smtpServer = new System.Net.Mail.SmtpClient("smtp.sendgrid.net", Convert.ToInt32(587));
                var credentials = new System.Net.NetworkCredential("SMTP_USER_PLACEHOLDER", "SMTP_PASSWORD_PLACEHOLDER");
                smtpServer.Credentials = credentials;

                smtpServer.Send(mail);
            }
            catch (Exception )
            {
                /* Silent error */
            }
        }

        #endregion Helpers

        #region Setup Auto Run Reports

        public static void SetupAutoRunReport(Client client)
        {
            // Errors anywhere in the loop are swallowed, so contacts after a failing one are not
            // scheduled on this call.
            try
            {
                // No rows are created unless scheduled mail is enabled for the current department.
                var sendMail = Convert.ToBoolean(DBAccess.GetAppSetting("SendMailScheduled", false, null, BOLibrary.CurrentDepartment, null).Value);
                if (sendMail == false) return;

                foreach (ClientContact clientContact in client.Contacts)
                {
                    #region Schedule

                    // Schedule type 0 covers the AutoRunReport flag. A new row is added only if
                    // the contact has no undeleted, unsent type-0 row, so calling this again does
                    // not create duplicates.
                    if (clientContact.AutoRunReport == true)
                    {
                        GenericCollection scheduledEmails = new GenericCollection("ScheduledEmails");
                        scheduledEmails.Criteria = "RecordDeleted = 0 AND EmailSent = 0 AND ScheduleType = 0 AND ClientContactId = " + clientContact.ID.ToString();
                        scheduledEmails.ReadCollection();

                        if (scheduledEmails.Count == 0)
                        {
                            ScheduledEmails scheduledEmail = new ScheduledEmails();
                            scheduledEmail.ClientContactID = clientContact.ID;
                            scheduledEmail.ClientID = clientContact.Client.ID;
                            scheduledEmail.EmailSent = false;
                            // The time comes from the contact's AutoRunTime. One second is then
                            // added to the scheduled time.
                            scheduledEmail.ScheduledDateTime = Convert.ToDateTime(clientContact.AutoRunTime);
                            scheduledEmail.ScheduledDateTime = scheduledEmail.ScheduledDateTime.AddSeconds(1);
                            scheduledEmail.SendToEmail = clientContact.Email;
                            scheduledEmail.ScheduleType = 0;
                            scheduledEmail.Write();
                        }
                    }
                    #endregion

                    #region ScheduleW

                    // Schedule type 1 covers the AutoRunReportW flag and uses the same unsent-row
                    // check as type 0.
                    if (clientContact.AutoRunReportW == true)
                    {
                        GenericCollection scheduledEmails = new GenericCollection("ScheduledEmails");
                        scheduledEmails.Criteria = "RecordDeleted = 0 AND EmailSent = 0 AND ScheduleType = 1 AND ClientContactId = " + clientContact.ID.ToString();
                        scheduledEmails.ReadCollection();

                        if (scheduledEmails.Count == 0)
                        {
                            ScheduledEmails scheduledEmail = new ScheduledEmails();
                            scheduledEmail.ClientContactID = clientContact.ID;
                            scheduledEmail.ClientID = clientContact.Client.ID;
                            scheduledEmail.EmailSent = false;
                            // Get next Sunday
                            scheduledEmail.ScheduledDateTime = System.DateTime.Now.AddDays(7 - (int)System.DateTime.Now.DayOfWeek).Date + Convert.ToDateTime(clientContact.AutoRunTime).TimeOfDay;
                            scheduledEmail.ScheduledDateTime = scheduledEmail.ScheduledDateTime.AddSeconds(1);
                            scheduledEmail.SendToEmail = clientContact.Email;
                            scheduledEmail.ScheduleType = 1;
                            scheduledEmail.Write();
                        }
                    }

                    #endregion

                    #region ScheduleM

                    // Schedule type 2 covers the AutoRunReportM flag and uses the same unsent-row
                    // check.
                    if (clientContact.AutoRunReportM == true)
                    {
                        GenericCollection scheduledEmails = new GenericCollection("ScheduledEmails");
                        scheduledEmails.Criteria = "RecordDeleted = 0 AND EmailSent = 0 AND ScheduleType = 2 AND ClientContactId = " + clientContact.ID.ToString();
                        scheduledEmails.ReadCollection();

                        if (scheduledEmails.Count == 0)
                        {
                            ScheduledEmails scheduledEmail = new ScheduledEmails();
                            scheduledEmail.ClientContactID = clientContact.ID;
                            scheduledEmail.ClientID = clientContact.Client.ID;
                            scheduledEmail.EmailSent = false;
                            //Get last day of month
                            scheduledEmail.ScheduledDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddDays(-1) + Convert.ToDateTime(clientContact.AutoRunTime).TimeOfDay;
                            scheduledEmail.ScheduledDateTime = scheduledEmail.ScheduledDateTime.AddSeconds(1);
                            scheduledEmail.SendToEmail = clientContact.Email;
                            scheduledEmail.ScheduleType = 2;
                            scheduledEmail.Write();
                        }
                    }

                    #endregion
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The method queues one immediate ticket email for the order when at least one enabled
        /// recipient source has an address. Client, Supplier, Haulier, Project and Vehicle are all
        /// dereferenced without null checks.
        /// </summary>
        public static void SetupSendEmailScheduled(Order order)
        {

            var sendEmail = false;

            // With SendMailOnlyToContacts on, a contact counts if it has an email address and
            // NoReceipts is not set. Haulier contacts count only when SendMailToVehicles is also
            // on.
            if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailOnlyToContacts", true, null, order.Department, null).Value))
            {
                foreach (ClientContact cc in order.Client.Contacts)
                {
                    if (!string.IsNullOrEmpty(cc.Email) & (!cc.NoReceipts)) sendEmail = true;
                }

                foreach (ClientContact cc in order.Supplier.Contacts)
                {
                    if (!string.IsNullOrEmpty(cc.Email) & (!cc.NoReceipts)) sendEmail = true;
                }

                foreach (ClientContact cc in order.Haulier.Contacts)
                {
                    if (!string.IsNullOrEmpty(cc.Email) & (!cc.NoReceipts) && Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToVehicles", true, null, order.Department, null).Value)) sendEmail = true;
                }
            }

            // With SendMailOnlyToClients on, the entity-level addresses of client, supplier and
            // haulier are checked in the same way, and the haulier again depends on
            // SendMailToVehicles.
            if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailOnlyToClients", true, null, order.Department, null).Value))
            {
                if (!string.IsNullOrEmpty(order.Client.Email)) sendEmail = true;

                if (!string.IsNullOrEmpty(order.Supplier.Email)) sendEmail = true;

                if (!string.IsNullOrEmpty(order.Haulier.Email) && Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToVehicles", true, null, order.Department, null).Value)) sendEmail = true;
            }

            if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToProjects", true, null, order.Department, null).Value))
            {
                if (!string.IsNullOrEmpty(order.Project.Email)) sendEmail = true;
            }

            if (Convert.ToBoolean(DBAccess.GetAppSetting("SendMailToVehicles", true, null, order.Department, null).Value))
            {
                if (!string.IsNullOrEmpty(order.Vehicle.Email)) sendEmail = true;
            }

            // If no source qualified, nothing is queued.
            if (!sendEmail) return;

            GenericCollection scheduledEmails = new GenericCollection("ScheduledEmails");
            // An existing unsent row for this order blocks a second one, so repeated saves queue
            // at most one pending email.
            scheduledEmails.Criteria = "RecordDeleted = 0 AND EmailSent = 0 AND OrderID = " + order.ID.ToString();
            scheduledEmails.ReadCollection();
            if (scheduledEmails.Count == 0)
            {
                ScheduledEmails scheduledEmail = new ScheduledEmails();
                scheduledEmail.OrderID = order.ID;
                scheduledEmail.EmailSent = false;
                // The row is due at once and has no ClientContactID, so the NOT ClientContactID IS
                // NULL query in AutoRunReportCallback never picks it up.
                scheduledEmail.ScheduledDateTime = Convert.ToDateTime(DateTime.Now);
                scheduledEmail.Write();
            }
        }

        public static void CreateScheduledEmailForDailyEmail(Order order)
        {
            var emails = new List<ScheduledEmails>();

            GenericCollection scheduledEmails = new GenericCollection("ScheduledEmails");
            // Unlike SetupSendEmailScheduled, sent rows also match here. Once any row exists for
            // the order, no daily rows are ever added again.
            scheduledEmails.Criteria = "RecordDeleted = 0 AND OrderID = " + order.ID.ToString();
            scheduledEmails.ReadCollection();
            if (scheduledEmails.Count == 0)
            {
                // Each enabled category with a non-empty address adds one row, up to six in all.
                // SendToEmail holds the setting name that marks the recipient category, not an
                // address.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("SendDailyMailToDepartment", false, null, order.Department, null).Value)) if (!string.IsNullOrEmpty(order.Department.Email)) emails.Add(new ScheduledEmails { SendToEmail = @"SendDailyMailToDepartment" });
                if (Convert.ToBoolean(DBAccess.GetAppSetting("SendDailyMailToCustomers", false, null, order.Department, null).Value)) if (!string.IsNullOrEmpty(order.Client.Email)) emails.Add(new ScheduledEmails { SendToEmail = @"SendDailyMailToCustomers" });
                if (Convert.ToBoolean(DBAccess.GetAppSetting("SendDailyMailToSuppliers", false, null, order.Department, null).Value)) if (!string.IsNullOrEmpty(order.Supplier.Email)) emails.Add(new ScheduledEmails { SendToEmail = @"SendDailyMailToSuppliers" });
                if (Convert.ToBoolean(DBAccess.GetAppSetting("SendDailyMailToProjects", false, null, order.Department, null).Value)) if (!string.IsNullOrEmpty(order.Project.Email)) emails.Add(new ScheduledEmails { SendToEmail = @"SendDailyMailToProjects" });
                if (Convert.ToBoolean(DBAccess.GetAppSetting("SendDailyMailToVehicles", false, null, order.Department, null).Value)) if (!string.IsNullOrEmpty(order.Vehicle.Email)) emails.Add(new ScheduledEmails { SendToEmail = @"SendDailyMailToVehicles" });
                if (Convert.ToBoolean(DBAccess.GetAppSetting("SendDailyMailToHaulers", false, null, order.Department, null).Value)) if (!string.IsNullOrEmpty(order.Haulier.Email)) emails.Add(new ScheduledEmails { SendToEmail = @"SendDailyMailToHaulers" });

                // All rows get the same order ID and the current time, so they are due as soon as
                // they are written.
                foreach (var scheduledEmail in emails)
                {
                    scheduledEmail.OrderID = order.ID;
                    scheduledEmail.EmailSent = false;
                    scheduledEmail.ScheduledDateTime = Convert.ToDateTime(DateTime.Now);
                    scheduledEmail.Write();
                }
            }
        }

        /// <summary>
        /// Send all tickets in one table
        /// </summary>
        private static void SendDailyEmailsGrouped(List<ScheduledEmails> emails, Department department)
        {
            // A null or empty list sends nothing. Otherwise all rows go into one OrderTicketEmail
            // for the department and are sent together.
            if (emails != null && emails.Count > 0)
            {
                var email = new OrderTicketEmail(emails, department);
                email.SendEmail();
            }
        }

        public static void SetupAutoRunReport()
        {
        }

        /// <summary>
        /// Apply settings and create a thread for auto run report and send email
        /// </summary>
        public static void SetupAutoRunReportUSA()
        {
            // The timer is created only once. When iW8 provisioning is needed the first tick waits
            // 30 minutes (1800000 ms), otherwise 30 seconds. After that it fires every 60 seconds,
            // and the static field keeps the timer referenced so it keeps firing.
            if (EDLibrary.AutoReportTimer == null)
            {
                if (BOLibrary.iW8ProvisioningNeeded)
                    EDLibrary.AutoReportTimer = new System.Threading.Timer(AutoRunReportUSACallback, new TimerState(), 1800000, 60000);
                else
                    EDLibrary.AutoReportTimer = new System.Threading.Timer(AutoRunReportUSACallback, new TimerState(), 30000, 60000);
            }
        }

        public static void SetupEmailScheduledTicketsAndInvoices()
        {
            // This uses the same once-only creation and the same delays as the auto-report timer,
            // for the ticket and invoice callback.
            if (EDLibrary.EmailScheduledTicketsAndInvoiceTimer == null)
            {
                if (BOLibrary.iW8ProvisioningNeeded)
                    EDLibrary.EmailScheduledTicketsAndInvoiceTimer = new System.Threading.Timer(AutoEmailTicketsAndInvoicesCallback, new TimerState(), 1800000, 60000);
                else
                    EDLibrary.EmailScheduledTicketsAndInvoiceTimer = new System.Threading.Timer(AutoEmailTicketsAndInvoicesCallback, new TimerState(), 30000, 60000);
            }
        }

        private static void AutoRunReportCallback(Object state)
        {
            // Nothing is processed unless scheduled mail is enabled and a sender address is set
            // for the current department.
            var sendMail = Convert.ToBoolean(DBAccess.GetAppSetting("SendMailScheduled", false, null, BOLibrary.CurrentDepartment, null).Value);
            var email = DBAccess.GetAppSetting("MailFrom", String.Empty, null, BOLibrary.CurrentDepartment, null).Value;

            if (!sendMail | string.IsNullOrEmpty(email)) return;

            #region Scheduled

            try
            {
                GenericCollection scheduledEmails = new GenericCollection("ScheduledEmails");
                // Only rows that belong to a client contact are read, so the per-order rows are
                // left alone.
                scheduledEmails.Criteria = "RecordDeleted = 0 AND EmailSent = 0 AND NOT ClientContactID IS NULL";
                scheduledEmails.ReadCollection();

                if (scheduledEmails.Count > 0)
                {
                    for (int i = 0; i < scheduledEmails.Count; i++)
                    {
                        ScheduledEmails scheduledEmail = scheduledEmails[i] as ScheduledEmails;

                        if (scheduledEmail != null)
                        {
                            // Rows that are not yet due stay unsent and are checked again on the
                            // next tick.
                            if (DateTime.Now > scheduledEmail.ScheduledDateTime)
                            {
                                ClientContact clientContact = new ClientContact();
                                clientContact.Read(scheduledEmail.ClientContactID);

                                // The contact is re-read, so a contact that was deleted, had the
                                // flag cleared or lost its report name since scheduling is
                                // skipped, and its row stays unsent.
                                if (clientContact.AutoRunReport & !clientContact.IsDeleted & clientContact.ReportName != string.Empty)
                                {
                                    using (ReportsViewer rV = new ReportsViewer())
                                    {
                                        bool partialResult = true;
                                        // ClientType is a flag set, and the report runs once for
                                        // each role the client has: customer, supplier or vehicle.
                                        // The results are ANDed, so if one of two runs fails the
                                        // row stays unsent and is retried. A client with none of
                                        // these roles ends up marked sent.
                                        if ((clientContact.Client.ClientType & ClientType.Customer) != 0) partialResult &= rV.AutoRunReport(clientContact.ReportName, clientContact.Client.ID, null, null, scheduledEmail.SendToEmail, clientContact.ID, scheduledEmail.ScheduleType, scheduledEmail.ScheduledDateTime.Date);
                                        if ((clientContact.Client.ClientType & ClientType.Supplier) != 0) partialResult &= rV.AutoRunReport(clientContact.ReportName, null, clientContact.Client.ID, null, scheduledEmail.SendToEmail, clientContact.ID, scheduledEmail.ScheduleType, scheduledEmail.ScheduledDateTime.Date);
                                        if ((clientContact.Client.ClientType & ClientType.Vehicle) != 0) partialResult &= rV.AutoRunReport(clientContact.ReportName, null, null, clientContact.Client.ID, scheduledEmail.SendToEmail, clientContact.ID, scheduledEmail.ScheduleType, scheduledEmail.ScheduledDateTime.Date);

                                        scheduledEmail.EmailSent = partialResult;
                                        // TimeSent is stamped even when a run failed, so it
                                        // records the last attempt.
                                        scheduledEmail.TimeSent = DateTime.Now;
                                        scheduledEmail.Write();
                                    }
                                }
                            }
                            else Debug.WriteLine("Skip sending scheduled report");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged to the database, and the rows after the failing one wait
                // until the next tick.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "AutoRunReportCallback", ex.ToString(), String.Empty, null, null, string.Empty);
            }
            #endregion
        }

        #endregion
    }
}
