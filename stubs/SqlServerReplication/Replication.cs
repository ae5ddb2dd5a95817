// Stand-in for SQL Server Replication Management Objects (Microsoft.SqlServer.Replication, RMO).
// No replication runs here: a subscriber answers with no subscriptions and no sessions, and an agent
// cannot synchronise (the server is unreachable).
using System;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Replication
{
    public enum SecurityMode { Integrated, Standard }

    public enum SubscriptionOption { Push, Pull, Anonymous }

    public enum MergeSessionStatus { Active, Failed, Interrupted, Succeeded }

    public enum MergeSessionDetailType { Article, BatchInfo, Delivery, Error, General, Paperwork, StartSub }

    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs(string message) { Message = message; }
        public string Message { get; private set; }
    }

    public class AgentCore
    {
        public delegate void StatusEventHandler(object sender, StatusEventArgs e);
    }

    public class MergeSynchronizationAgent : AgentCore
    {
        public string Publisher { get; set; }
        public string PublisherDatabase { get; set; }
        public string Publication { get; set; }
        public string PublisherLogin { get; set; }
        public string PublisherPassword { get; set; }
        public SecurityMode PublisherSecurityMode { get; set; }
        public string Distributor { get; set; }
        public string DistributorLogin { get; set; }
        public string DistributorPassword { get; set; }
        public SecurityMode DistributorSecurityMode { get; set; }
        public string Subscriber { get; set; }
        public string SubscriberDatabase { get; set; }
        public string SubscriberLogin { get; set; }
        public string SubscriberPassword { get; set; }
        public SecurityMode SubscriberSecurityMode { get; set; }
        public SubscriptionOption SubscriptionType { get; set; }
        public string HostName { get; set; }
        public string InternetUrl { get; set; }
        public string InternetLogin { get; set; }
        public string InternetPassword { get; set; }
        public SecurityMode InternetSecurityMode { get; set; }
        public int InternetTimeout { get; set; }
        public bool UseWebSynchronization { get; set; }
        public string Output { get; set; }
        public int OutputVerboseLevel { get; set; }

        public event StatusEventHandler Status;

        public void Synchronize()
        {
            string message = "The merge agent could not connect to the publisher " + Publisher + ": SQL Server replication is not available on this machine.";
            StatusEventHandler handler = Status;
            if (handler != null)
                handler(this, new StatusEventArgs(message));
            // Synchronize never runs a merge in this stub: it raises Status once with the failure
            // text and then throws ApplicationException, whereas RMO's agent runs the merge
            // session.
            throw new ApplicationException(message);
        }
    }

    public class MergePullSubscription
    {
        public ServerConnection ConnectionContext { get; set; }
        public string DatabaseName { get; set; }
        public string PublisherName { get; set; }
        public string PublicationDBName { get; set; }
        public string PublicationName { get; set; }

        /// <summary>Returns false: the subscriber holds no subscription.</summary>
        public bool LoadProperties()
        {
            return false;
        }

        public MergeSynchronizationAgent SynchronizationAgent
        {
            // Each get returns a new agent with no properties set in this stub, whereas RMO
            // returns an agent set up from the loaded subscription.
            get { return new MergeSynchronizationAgent(); }
        }

        public void Create()
        {
            // Create always throws in this stub, whereas RMO creates the pull subscription on the
            // subscriber.
            throw new ApplicationException("The subscription could not be created on " + DatabaseName + ": SQL Server replication is not available on this machine.");
        }
    }

    public class MergePublication
    {
        public ServerConnection ConnectionContext { get; set; }
        public string DatabaseName { get; set; }
        public string Name { get; set; }

        public void Create()
        {
            throw new ApplicationException("The publication " + Name + " could not be created: SQL Server replication is not available on this machine.");
        }
    }

    public class SubscriberSubscription
    {
        public string PublisherName { get; set; }
        public string PublicationName { get; set; }
        public string PublicationDBName { get; set; }
        public string SubscriptionDBName { get; set; }
    }

    public class MergeSessionSummary
    {
        public int SessionId { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int Duration { get; set; }
        public MergeSessionStatus Status { get; set; }
        public int NumberOfDownloads { get; set; }
        public int NumberOfUploads { get; set; }
        public string LastMessage { get; set; }
    }

    public class MergeSessionDetail
    {
        public MergeSessionDetailType DetailType { get; set; }
        public string Message { get; set; }
        public int Inserts { get; set; }
        public int Updates { get; set; }
        public int Deletes { get; set; }
        public int Conflicts { get; set; }
        public int SchemaChanges { get; set; }
        public int Duration { get; set; }
        public decimal PercentOfTotalTime { get; set; }
    }

    public class MergeSubscriberMonitor
    {
        public MergeSubscriberMonitor(ServerConnection connection) { ConnectionContext = connection; }

        public ServerConnection ConnectionContext { get; private set; }
        public string Publication { get; set; }
        public string Publisher { get; set; }
        public string PublisherDB { get; set; }
        public string SubscriberDB { get; set; }

        /// <summary>No sessions: nothing was ever synchronised here.</summary>
        public MergeSessionSummary[] GetSessionsSummary()
        {
            return new MergeSessionSummary[0];
        }

        public MergeSessionDetail[] GetSessionDetails(int sessionId)
        {
            // This is always empty in this stub, whatever the session id, whereas RMO returns the
            // details logged for that session.
            return new MergeSessionDetail[0];
        }
    }
}
