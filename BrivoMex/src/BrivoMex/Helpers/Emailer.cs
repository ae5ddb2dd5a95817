/*
 * Builds a plain-text alert from the settings held by a ConfigManager and hands it to an SMTP
 * client. Each send stores its inputs in static fields, which the subject and body builders then
 * read, so GenerateMessage must run after those fields are set, and a later call replaces them. A
 * new client is created for each send, with its own completion handler that records the outcome in
 * mailSent.
 */
using System;
using System.ComponentModel;
using System.Net.Mail;

namespace BrivoMex.Helpers
{
    internal static class Emailer
    {
        private static SmtpClient SmtpClient;

        private static ConfigManager ConfigManager;
        private static Enumerators.EmailType EmailType;
        private static MailMessage MailMessage;
        private static string ErrorMessage;
        private static bool mailSent = false;

        public static void SendEmail(ConfigManager configManager, Enumerators.EmailType emailType)
        {
            SendEmail(configManager, emailType, string.Empty);
        }
        /// <summary>
        /// Sends the alert through this machine's SMTP server without waiting; the outcome lands in
        /// mailSent.
        /// </summary>
        public static void SendEmail(ConfigManager configManager, Enumerators.EmailType emailType, string errorMessage)
        {
            ConfigManager = configManager;
            EmailType = emailType;
            ErrorMessage = errorMessage;
            MailMessage = GenerateMessage();
            SmtpClient = new SmtpClient("127.0.0.1");
            SmtpClient.SendCompleted += SendCompleteCallback;
            SmtpClient.SendAsync(MailMessage, emailType.ToString());
        }

        /// <summary>
        /// Runs when the asynchronous send finishes. On error it prints the user state, which is
        /// the email type name passed to SendAsync, together with the exception, and clears
        /// mailSent.
        /// </summary>
        private static void SendCompleteCallback(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Console.WriteLine(e.UserState.ToString() + "\n" + e.Error?.ToString());
                mailSent = false;
            }
            else
                mailSent = true;
        }

        private static MailMessage GenerateMessage()
        {
            var msgSubject = GenerateMessageSubject();
            var msgBody = GenerateMessageBody();

            var m = new MailMessage("backupandsync@company.example", "mailer@company.example", msgSubject, msgBody);

            return m;
        }

        /// <summary>
        /// The body depends on EmailType: backup errors append the caller's message, and the size
        /// alert rounds DatabaseSize to two places and adds a percent sign, so 87.456 becomes
        /// "87.46%". The disk alert prints Diskspace unrounded, and any other type yields an empty
        /// body.
        /// </summary>
        private static string GenerateMessageBody()
        {
            var result = string.Empty;
            switch (EmailType)
            {
                case Enumerators.EmailType.DatabaseBackupError:
                    result = "Error when backuping up database!\nChecksum invalid!\n\n" + ErrorMessage;
                    break;
                case Enumerators.EmailType.DatabaseSize:
                    result = "Check the database size.\nCurrent db percent used: " + Math.Round(ConfigManager.DatabaseSize, 2).ToString() + "%";
                    break;
                case Enumerators.EmailType.DiskSpace:
                    result = "Check the diskspace.Current disk space left: " + ConfigManager.Diskspace.ToString();
                    break;
            }
            return result;
        }
        /// <summary>
        /// Every subject is the license key followed by a severity and a fixed description; an
        /// unmatched type gives an empty subject.
        /// </summary>
        private static string GenerateMessageSubject()
        {
            var result = string.Empty;
            switch (EmailType)
            {
                case Enumerators.EmailType.DatabaseBackupError:
                    result = ConfigManager.LicenseKey + " - ERROR - DATABASE GENERATED INVALID BACKUP";
                    break;
                case Enumerators.EmailType.DatabaseSize:
                    result = ConfigManager.LicenseKey + " - WARNING - DATABASE SIZE APPROACHING LIMIT";
                    break;
                case Enumerators.EmailType.DiskSpace:
                    result = ConfigManager.LicenseKey + " - WARNING - DISK SPACE APPROACHING LIMIT";
                    break;
            }
            return result;
        }
    }
}
