using System.Data;

namespace TelreTia.Common.Replication
{
    /// <summary>
    /// The subscriptions this machine synchronises: one row per pull subscription in the table
    /// "Subscriptions", with the logins of the subscriber, the publisher and the web synchronization.
    /// </summary>
    public class Subscriptions : DataSet
    {
        public Subscriptions()
        {
            DataSetName = "Subscriptions";
            DataTable table = Tables.Add("Subscriptions");
            foreach (string column in new string[] { "Subscriber", "SubscriberDatabase", "SubscriberUser", "SubscriberPassword",
                "Publisher", "PublisherDatabase", "PublisherUser", "PublisherPassword", "Publication",
                "WebUrl", "WebSiteUser", "WebSitePassword" })
            {
                table.Columns.Add(column, typeof(string)).DefaultValue = string.Empty;
            }
        }
    }
}
