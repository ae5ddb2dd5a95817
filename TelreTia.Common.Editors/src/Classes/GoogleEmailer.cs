/*
 * Wraps the Gmail API for sending mail from the authorized account and keeps a single instance. On
 * construction, and again whenever the credential or service is null, BuildService tries to
 * restore an encrypted token saved in the "GmailInfo" app setting. If that fails, it runs
 * browser-based OAuth authorization, looks up the account's address from its profile, and saves it
 * in the setting's Value. Both SendEmail overloads convert a System.Net.Mail message to MIME with
 * MimeKit, base64url-encode it and send it as "me". An InvalidJwtException triggers one token
 * refresh and a retry. Errors are written as Event records with the host name and an IPv4 address,
 * and the caller gets false instead of an exception.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Mail;
using MimeKit;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Gmail.v1;
using Google.Apis;
using Google.Apis.Services;
using Google.Apis.Gmail.v1.Data;
using System.Threading;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Util.Store;
using System.IO;
using TelreTia.Common.Cryptography;
using TelreTia.Common.BusinessObjects;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using Newtonsoft.Json;
using Google.Apis.Auth;

namespace TelreTia.Common.Editors.Classes
{
    public class GoogleEmailer
    {
        /// <summary>
        /// The single instance, created on the first GetInstance call and reused after that.
        /// </summary>
        static private GoogleEmailer googleEmailer;

        /// <summary>
        /// The same client credentials are used by the interactive authorization and by the refresh
        /// flow, so the saved token only works with them.
        /// </summary>
        private const string CLIENT_ID = "YOUR_GOOGLE_CLIENT_ID";
        private const string CLIENT_SECRET = "YOUR_GOOGLE_CLIENT_SECRET";
        /// <summary>
        /// These scopes are requested both at first authorization and when the refresh flow is
        /// rebuilt.
        /// </summary>
        string[] Scopes = { GmailService.Scope.GmailSend, GmailService.Scope.GmailMetadata};
        const string ApplicationName = "Telretia iW8";
        private bool isAuthenicating = false;

        /// <summary>
        /// Filled from the Gmail profile after a fresh authorization, or from the setting's Value
        /// after a refresh; LoggedIn tests only this field.
        /// </summary>
        private string email;
        public string Email
        {
            get
            {
                return email;
            }
        }

        /// <summary>
        /// The service is built around the current credential. A credential left null by a failed
        /// authorization makes the next SendEmail rebuild both.
        /// </summary>
        GmailService service;
        UserCredential credential;

        /// <summary>
        /// Shared by both overloads; it limits the refresh-and-retry after an InvalidJwtException
        /// to one attempt in a recursive chain.
        /// </summary>
        private bool retrySend = false;

        /// <summary>
        /// The constructor is private, so the instance can only come from GetInstance, and building
        /// it may open a browser for authorization.
        /// </summary>
        private GoogleEmailer()
        {
            BuildService();
        }

        /// <summary>
        /// RefreshToken runs first. Only when it returns false does AuthorizeCredentials run, and
        /// its result is the setting that still has to be saved. So a non-null savedRefreshToken
        /// means a fresh authorization has just happened.
        /// </summary>
        private void BuildService()
        {
            // First try with saved refresh token instead of authorization process
            AppSetting savedRefreshToken = RefreshToken() ? null : AuthorizeCredentials();

            // The service is built even when authorization failed; in that case the credential
            // stays null and SendEmail will call BuildService again.
            service = new GmailService(new BaseClientService.Initializer()
            {
                HttpClientInitializer = credential,
                ApplicationName = ApplicationName,
            });

            // Save credentials if authorisation has occured
            if (savedRefreshToken != null)
            {
                try
                {
                    // "me" refers to the account the credential belongs to; its address becomes
                    // the sender for every message sent later.
                    UsersResource.GetProfileRequest getProfileRequest = service.Users.GetProfile("me");
                    Google.Apis.Gmail.v1.Data.Profile profile = getProfileRequest.Execute();
                    email = profile.EmailAddress;

                    // The setting now holds the address in Value and the encrypted token in
                    // ValueEx. Writing both lets a later RefreshToken restore the session without
                    // a browser.
                    savedRefreshToken.Value = email;
                    savedRefreshToken.Write();
                }
                catch (Exception ex)
                {
                    TelreTia.Common.BusinessObjects.Event eventLog = new BusinessObjects.Event();
                    eventLog.ApplicationName = "Weighing System";
                    eventLog.Department = BOLibrary.CurrentDepartment;
                    eventLog.Description = "GoogleMailer.cs - Error getting google profile";
                    eventLog.EventDate = System.DateTime.Now;
                    eventLog.EventType = System.Diagnostics.EventLogEntryType.Error;
                    eventLog.ExtraInfo = ex.Message;

                    // The name is resolved from "LocalHost". When several IPv4 addresses are
                    // returned, the loop keeps the last one.
                    IPAddress[] localHostIPs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;

                    string ipAddress = String.Empty;
                    foreach (IPAddress ip in localHostIPs)
                    {
                        if (ip.AddressFamily == AddressFamily.InterNetwork)
                            ipAddress = ip.ToString();
                    }
                    eventLog.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";

                    eventLog.UserName = EDLibrary.CurrentUser.Name;
                    eventLog.Write();
                }
            }
        }

        /// <summary>
        /// Lazy creation means the first caller bears the cost of token restore or interactive
        /// authorization.
        /// </summary>
        public static GoogleEmailer GetInstance()
        {
            if (googleEmailer == null)
                googleEmailer = new GoogleEmailer();

            return googleEmailer;
        }

        /// <summary>
        /// Builds a plain-text message from the parts and sends it. attachments must be an array;
        /// null or empty entries in it are skipped.
        /// </summary>
        public bool SendEmail(string subject, string sendTo, string body, string[] attachments)
        {
            // This rebuilds the service when an earlier authorization left the credential or
            // service null.
            if (credential == null || service == null)
            {
                BuildService();
            }

            MimeMessage mimeMessage;

            try
            {
                MailMessage mailMessage = new MailMessage();
                // From
                mailMessage.From = new MailAddress(email);

                if (sendTo.IndexOf(';') >= 0)
                {
                    string[] emailList = sendTo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var to in emailList)
                    {
                        mailMessage.To.Add(to);
                    }
                }
                else
                {
                    mailMessage.To.Add(sendTo);
                }

                mailMessage.ReplyToList.Add(email);

                //subject
                mailMessage.Subject = subject;

                mailMessage.Body = body;
                mailMessage.IsBodyHtml = false;

                // A null attachments array makes this loop throw inside the try, which is logged
                // and returns false.
                foreach (string file in attachments)
                {
                    if (!string.IsNullOrEmpty(file))
                        mailMessage.Attachments.Add(new Attachment(file));
                }

                // MimeKit converts the System.Net.Mail message, including its attachments, into a
                // MIME message that can be serialized as text.
                mimeMessage = MimeMessage.CreateFromMailMessage(mailMessage);
            }
            catch (Exception ex)
            {
                TelreTia.Common.BusinessObjects.Event eventLog = new BusinessObjects.Event();
                eventLog.ApplicationName = "Weighing System";
                eventLog.Department = BOLibrary.CurrentDepartment;
                eventLog.Description = "GoogleMailer.cs - Error creating mail message.";
                eventLog.EventDate = System.DateTime.Now;
                eventLog.EventType = System.Diagnostics.EventLogEntryType.Error;
                eventLog.ExtraInfo = ex.Message;

                IPAddress[] localHostIPs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;

                string ipAddress = String.Empty;
                foreach (IPAddress ip in localHostIPs)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                        ipAddress = ip.ToString();
                }
                eventLog.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";

                eventLog.UserName = EDLibrary.CurrentUser.Name;
                eventLog.Write();
                return false;
            }

            try
            {
                Message message = new Message();
                // The Gmail API expects the whole MIME text in Raw as URL-safe base64, which
                // Encode produces.
                message.Raw = Encode(mimeMessage.ToString());

                UsersResource.MessagesResource.SendRequest request = service.Users.Messages.Send(message, "me");

                Message response = request.Execute();

                return true;
            }
            catch (InvalidJwtException ex)
            {
                // A rejected token leads to one reload and refresh from the stored setting, then a
                // recursive resend with retrySend set. This failure path clears the flag before
                // returning false.
                if(RefreshToken() && !retrySend)
                {
                    retrySend = true;
                    return SendEmail(subject, sendTo, body, attachments);
                }

                TelreTia.Common.BusinessObjects.Event eventLog = new BusinessObjects.Event();
                eventLog.ApplicationName = "Weighing System";
                eventLog.Department = BOLibrary.CurrentDepartment;
                eventLog.Description = "GoogleMailer.cs - Error sending message.";
                eventLog.EventDate = System.DateTime.Now;
                eventLog.EventType = System.Diagnostics.EventLogEntryType.Error;
                // Recipient, sender, subject and stack trace are logged so a failed send can be
                // matched to its message.
                eventLog.ExtraInfo = "Email To: " + sendTo + "\nEmail From: " + email + "\nSubject: " + subject + "\n\nException Msg: " + ex.Message + "\nException StackTrace: " + ex.StackTrace;

                IPAddress[] localHostIPs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;

                string ipAddress = String.Empty;
                foreach (IPAddress ip in localHostIPs)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                        ipAddress = ip.ToString();
                }
                eventLog.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";

                eventLog.UserName = EDLibrary.CurrentUser.Name;
                eventLog.Write();
                retrySend = false;
                return false;
            }
            catch (Exception ex)
            {
                TelreTia.Common.BusinessObjects.Event eventLog = new BusinessObjects.Event();
                eventLog.ApplicationName = "Weighing System";
                eventLog.Department = BOLibrary.CurrentDepartment;
                eventLog.Description = "GoogleMailer.cs - Error sending message.";
                eventLog.EventDate = System.DateTime.Now;
                eventLog.EventType = System.Diagnostics.EventLogEntryType.Error;
                eventLog.ExtraInfo = "Email To: " + sendTo + "\nEmail From: " + email + "\nSubject: " + subject + "\n\nException Msg: " + ex.Message + "\nException StackTrace: " + ex.StackTrace;

                IPAddress[] localHostIPs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;

                string ipAddress = String.Empty;
                foreach (IPAddress ip in localHostIPs)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                        ipAddress = ip.ToString();
                }
                eventLog.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";

                eventLog.UserName = EDLibrary.CurrentUser.Name;
                eventLog.Write();
                return false;
            }
        }

        /// <summary>
        /// Sends a caller-built message unchanged; unlike the other overload, it does not set From
        /// or Reply-To.
        /// </summary>
        public bool SendEmail(MailMessage mailMessage)
        {
            if (credential == null || service == null)
            {
                BuildService();
            }

            MimeMessage mimeMessage;
            try
            {
                // Conversion errors, such as invalid addresses or unreadable attachments, surface
                // here and return false.
                mimeMessage = MimeMessage.CreateFromMailMessage(mailMessage);
            }
            catch (Exception ex)
            {
                TelreTia.Common.BusinessObjects.Event eventLog = new BusinessObjects.Event();
                eventLog.ApplicationName = "Weighing System";
                eventLog.Department = BOLibrary.CurrentDepartment;
                eventLog.Description = "GoogleMailer.cs - Error creating message from email";
                eventLog.EventDate = System.DateTime.Now;
                eventLog.EventType = System.Diagnostics.EventLogEntryType.Error;
                eventLog.ExtraInfo = ex.Message;

                IPAddress[] localHostIPs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;

                string ipAddress = String.Empty;
                foreach (IPAddress ip in localHostIPs)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                        ipAddress = ip.ToString();
                }
                eventLog.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";

                eventLog.UserName = EDLibrary.CurrentUser.Name;
                eventLog.Write();
                return false;
            }

            try
            {
                Message message = new Message();
                message.Raw = Encode(mimeMessage.ToString());

                UsersResource.MessagesResource.SendRequest request = service.Users.Messages.Send(message, "me");

                Message response = request.Execute();

                return true;
            }
            catch (InvalidJwtException ex)
            {
                // This uses the same single retry rule as the other overload, and the recursion
                // calls this overload again with the same message.
                if (RefreshToken() && !retrySend)
                {
                    retrySend = true;
                    return SendEmail(mailMessage);
                }

                TelreTia.Common.BusinessObjects.Event eventLog = new BusinessObjects.Event();
                eventLog.ApplicationName = "Weighing System";
                eventLog.Department = BOLibrary.CurrentDepartment;
                eventLog.Description = "GoogleMailer.cs - Error sending message.";
                eventLog.EventDate = System.DateTime.Now;
                eventLog.EventType = System.Diagnostics.EventLogEntryType.Error;
                eventLog.ExtraInfo = ex.Message;

                IPAddress[] localHostIPs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;

                string ipAddress = String.Empty;
                foreach (IPAddress ip in localHostIPs)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                        ipAddress = ip.ToString();
                }
                eventLog.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";

                eventLog.UserName = EDLibrary.CurrentUser.Name;
                eventLog.Write();
                retrySend = false;
                return false;
            }
            catch (Exception ex)
            {
                TelreTia.Common.BusinessObjects.Event eventLog = new BusinessObjects.Event();
                eventLog.ApplicationName = "Weighing System";
                eventLog.Department = BOLibrary.CurrentDepartment;
                eventLog.Description = "GoogleMailer.cs - Error sending message.";
                eventLog.EventDate = System.DateTime.Now;
                eventLog.EventType = System.Diagnostics.EventLogEntryType.Error;
                // The inner exception's message and stack trace are preferred when present, since
                // the outer exception often only wraps it.
                eventLog.ExtraInfo = "Email From: " + mailMessage.Sender?.Address + "\r\nEmail To: " + string.Join(", ", mailMessage.To) + "\r\nSubject: " + mailMessage.Subject + "\r\nException Msg: " + (ex.InnerException?.Message ?? ex.Message) + "\nException StackTrace: " + (ex.InnerException?.StackTrace ?? ex.StackTrace);

                IPAddress[] localHostIPs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;

                string ipAddress = String.Empty;
                foreach (IPAddress ip in localHostIPs)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                        ipAddress = ip.ToString();
                }
                eventLog.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";

                eventLog.UserName = EDLibrary.CurrentUser.Name;
                eventLog.Write();
                return false;
            }
        }

        /// <summary>
        /// Runs the interactive Google authorization and returns the "GmailInfo" setting with the
        /// encrypted token in ValueEx. The setting is not written here; BuildService saves it after
        /// reading the profile address. If authorization throws, the setting is still returned
        /// unchanged and the credential stays null.
        /// </summary>
        private AppSetting AuthorizeCredentials()
        {
            isAuthenicating = true;
            
            AppSetting gmailInfo = DBAccess.GetAppSetting("GmailInfo", string.Empty, null, BOLibrary.CurrentDepartment, null);
            try
            {
                // The library's file store keeps its token under the user's application data
                // folder in "Weighing System\Google".
                string credPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Weighing System\\Google");

                // Result blocks until the user finishes or abandons the browser consent.
                credential = GoogleWebAuthorizationBroker.AuthorizeAsync(
                    new ClientSecrets
                    {
                        ClientId = CLIENT_ID,
                        ClientSecret = CLIENT_SECRET
                    },
                    Scopes,
                    "me",
                    CancellationToken.None,
                    new FileDataStore(credPath, true),
                    null).Result;

                // The file store folder is removed so the token is kept only in the encrypted app
                // setting.
                if (Directory.Exists(credPath))
                    System.IO.Directory.Delete(credPath, true);

                // The whole token response, including the refresh token, is serialized to JSON and
                // encrypted before it is stored.
                gmailInfo.ValueEx = new Encryptor().Encrypt(JsonConvert.SerializeObject(credential.Token).ToString());
            }
            catch (Exception ex)
            {
                TelreTia.Common.BusinessObjects.Event eventLog = new BusinessObjects.Event();
                eventLog.ApplicationName = "Weighing System";
                eventLog.Department = BOLibrary.CurrentDepartment;
                eventLog.Description = "GoogleMailer.cs - Error on authorization.";
                eventLog.EventDate = System.DateTime.Now;
                eventLog.EventType = System.Diagnostics.EventLogEntryType.Error;
                eventLog.ExtraInfo = ex.Message;

                IPAddress[] localHostIPs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;

                string ipAddress = String.Empty;
                foreach (IPAddress ip in localHostIPs)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                        ipAddress = ip.ToString();
                }
                eventLog.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";

                eventLog.UserName = EDLibrary.CurrentUser.Name;
                eventLog.Write();
            }
            isAuthenicating = false;

            return gmailInfo;
        }

        /// <summary>
        /// Rebuilds the credential from the stored token and refreshes it if it has expired. It
        /// returns true only when the credential and email have been set from the setting. It
        /// returns false when no address is stored, when reading or decrypting fails, or when the
        /// refresh is refused.
        /// </summary>
        private bool RefreshToken()
        {
            isAuthenicating = true;

            AppSetting gmailInfo;
            try
            {
                gmailInfo = DBAccess.GetAppSetting("GmailInfo", string.Empty, null, BOLibrary.CurrentDepartment, null);

                // The address in Value is what marks a completed earlier authorization; an empty
                // Value sends BuildService to interactive authorization.
                if (gmailInfo.Value == string.Empty)
                    return false;
            }
            catch (Exception ex)
            {
                TelreTia.Common.BusinessObjects.Event eventLog = new BusinessObjects.Event();
                eventLog.ApplicationName = "Weighing System";
                eventLog.Department = BOLibrary.CurrentDepartment;
                eventLog.Description = "GoogleMailer.cs - Error accessing gmail token from file store.";
                eventLog.EventDate = System.DateTime.Now;
                eventLog.EventType = System.Diagnostics.EventLogEntryType.Error;
                eventLog.ExtraInfo = ex.Message + "\n";

                IPAddress[] localHostIPs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;

                string ipAddress = String.Empty;
                foreach (IPAddress ip in localHostIPs)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                        ipAddress = ip.ToString();
                }
                eventLog.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";

                eventLog.UserName = EDLibrary.CurrentUser.Name;
                eventLog.Write();
                return false;
            }


            try
            {

                // This reverses the encrypt-and-serialize step in AuthorizeCredentials to get back
                // the saved token response.
                TokenResponse tokenResponse = JsonConvert.DeserializeObject<TokenResponse>(new Encryptor().Decrypt(gmailInfo.ValueEx));

                var flow = new GoogleAuthorizationCodeFlow(new GoogleAuthorizationCodeFlow.Initializer
                {
                    ClientSecrets = new ClientSecrets
                    {
                        ClientId = CLIENT_ID,
                        ClientSecret = CLIENT_SECRET
                    },
                    Scopes = Scopes
                });

                // This local credential shadows the field and replaces it only after the refresh
                // below has succeeded.
                var credential = new UserCredential(flow, "me", tokenResponse);

                // A refresh is only attempted when the token has expired; the refreshed token is
                // encrypted and written back so the next start uses it.
                if (tokenResponse.IsExpired(Google.Apis.Util.SystemClock.Default))
                {
                    if (credential.RefreshTokenAsync(CancellationToken.None).Result)
                    {
                        gmailInfo.ValueEx = new Encryptor().Encrypt(JsonConvert.SerializeObject(credential.Token).ToString());
                        gmailInfo.Write();
                        email = gmailInfo.Value;
                    }
                    else
                    {
                        return false;
                    }
                }

                email = gmailInfo.Value;

                // Publishing the credential here is what lets BuildService create the service
                // without prompting.
                this.credential = credential;
                isAuthenicating = false;

                return true;
            }
            catch (Exception ex)
            {
                TelreTia.Common.BusinessObjects.Event eventLog = new BusinessObjects.Event();
                eventLog.ApplicationName = "Weighing System";
                eventLog.Department = BOLibrary.CurrentDepartment;
                eventLog.Description = "GoogleMailer.cs - Error refreshing token.";
                eventLog.EventDate = System.DateTime.Now;
                eventLog.EventType = System.Diagnostics.EventLogEntryType.Error;
                eventLog.ExtraInfo = ex.Message + "\n";

                IPAddress[] localHostIPs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;

                string ipAddress = String.Empty;
                foreach (IPAddress ip in localHostIPs)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                        ipAddress = ip.ToString();
                }
                eventLog.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";

                eventLog.UserName = EDLibrary.CurrentUser.Name;
                eventLog.Write();
                return false;
            }
        }

        /// <summary>
        /// Converts the text to UTF-8 bytes, then to base64 made URL-safe: '+' becomes '-', '/'
        /// becomes '_', and padding is dropped. For example, "a" encodes to "YQ==" and then becomes
        /// "YQ".
        /// </summary>
        public static string Encode(string text)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').Replace("=", "");
        }

        /// <summary>
        /// True once an address has been loaded from the profile or from the stored setting.
        /// </summary>
        public bool LoggedIn()
        {
            return !String.IsNullOrEmpty(email);
        }

    }
}
