using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net.Mail;

namespace TelreTia.Common.Replication
{
    /// <summary>
    /// Keeps the subscriptions in Subscriptions.xml next to the program and reports failed
    /// synchronizations.
    /// </summary>
    public class AppSubscriptions
    {
        public string FileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Subscriptions.xml"); }
        }

        /// <summary>
        /// Reads the subscriptions file. Without a file the set is empty.
        /// </summary>
        public Subscriptions GetSubscriptions()
        {
            Subscriptions subscriptions = new Subscriptions();

            if (File.Exists(FileName))
                subscriptions.ReadXml(FileName, XmlReadMode.IgnoreSchema);

            return subscriptions;
        }

        public void AddSubscription(DataRow subscription)
        {
            Subscriptions subscriptions = GetSubscriptions();
            subscriptions.Tables["Subscriptions"].ImportRow(subscription);
            subscriptions.WriteXml(FileName);
        }

        /// <summary>
        /// Writes the failure to the month's synchronization log in the Logs folder and mails it to
        /// the FailureEmailTo address of the configuration through SmtpServer, when both are set.
        /// </summary>
        public void SendFailureEmail(Exception ex, DataRow subscription)
        {
            string subscriptionName = "[" + subscription["SubscriberDatabase"] + "]-[" + subscription["Publisher"] + "].[" +
                subscription["PublisherDatabase"] + "]:" + subscription["Publication"];
            string body = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Synchronization of " + subscriptionName +
                " on " + subscription["Subscriber"] + " failed: " + ex.Message;

            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Logs");
            if (!d.Exists) d.Create();
            File.AppendAllText(Path.Combine(d.FullName, "Syncronization " + DateTime.Now.ToString("yyyyMM") + ".log"), body + Environment.NewLine);

            string smtpServer = ConfigurationManager.AppSettings["SmtpServer"];
            string to = ConfigurationManager.AppSettings["FailureEmailTo"];

            if (string.IsNullOrEmpty(smtpServer) || string.IsNullOrEmpty(to))
                return;

            string from = ConfigurationManager.AppSettings["FailureEmailFrom"];
            using (MailMessage message = new MailMessage(string.IsNullOrEmpty(from) ? to : from, to))
            {
                message.Subject = "Synchronization failed: " + subscriptionName;
                message.Body = body + Environment.NewLine + Environment.NewLine + ex;
                new SmtpClient(smtpServer).Send(message);
            }
        }
    }
}
