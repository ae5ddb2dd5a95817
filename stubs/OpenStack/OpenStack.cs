// Stand-in for the openstack.net client library (net.openstack.Core.Domain, net.openstack.Providers.Rackspace):
// the Rackspace Cloud Files service cannot be reached from here. Only the members the callers use are declared.
// Building the objects works as in the library; every call that would go to the service fails as an unreachable
// service does, with a WebException (ConnectFailure). Nothing is listed, created, uploaded or downloaded.
using System;
using System.Collections.Generic;
using System.Net;

namespace net.openstack.Core.Domain
{
    /// <summary>The account name and API key used to sign in to the cloud service.</summary>
    public class CloudIdentity
    {
        public string Username { get; set; }
        public string APIKey { get; set; }
    }

    /// <summary>A storage container, as listed by the service.</summary>
    public class Container
    {
        public string Name { get; set; }
    }

    /// <summary>An object inside a container, as listed by the service.</summary>
    public class ContainerObject
    {
        public string Name { get; set; }
    }

    /// <summary>The CDN header of a container.</summary>
    public class ContainerCDN
    {
        public string Name { get; set; }
        public string CDNUri { get; set; }
    }

    /// <summary>The outcome of a container or object operation.</summary>
    public enum ObjectStore
    {
        Unknown,
        ContainerCreated,
        ContainerExists,
        ContainerDeleted,
        ContainerNotEmpty,
        ContainerNotFound,
        ObjectDeleted,
        ObjectCreated,
        ObjectPurged
    }
}

namespace net.openstack.Providers.Rackspace
{
    using net.openstack.Core.Domain;

    /// <summary>Cloud Files client. Every request fails: the service is not reachable.</summary>
    public class CloudFilesProvider
    {
        private readonly CloudIdentity m_DefaultIdentity;

        public CloudFilesProvider(CloudIdentity defaultIdentity)
        {
            m_DefaultIdentity = defaultIdentity;
        }

        public IEnumerable<Container> ListContainers(int? limit = null, string markerId = null, string markerEnd = null,
            string region = null, bool useInternalUrl = false, CloudIdentity identity = null)
        {
            throw NotReachable(region);
        }

        public ObjectStore CreateContainer(string container, Dictionary<string, string> headers = null, string region = null,
            bool useInternalUrl = false, CloudIdentity identity = null)
        {
            CheckName(container, nameof(container));
            throw NotReachable(region);
        }

        public Dictionary<string, string> EnableCDNOnContainer(string container, long timeToLive, string region = null,
            CloudIdentity identity = null)
        {
            CheckName(container, nameof(container));
            throw NotReachable(region);
        }

        public void CreateObjectFromFile(string container, string filePath, string objectName = null, string contentType = null,
            int chunkSize = 4096, Dictionary<string, string> headers = null, string region = null,
            Action<long> progressUpdated = null, bool useInternalUrl = false, CloudIdentity identity = null)
        {
            CheckName(container, nameof(container));
            CheckName(filePath, nameof(filePath));
            throw NotReachable(region);
        }

        public ContainerCDN GetContainerCDNHeader(string container, string region = null, CloudIdentity identity = null)
        {
            CheckName(container, nameof(container));
            throw NotReachable(region);
        }

        public IEnumerable<ContainerObject> ListObjects(string container, int? limit = null, string marker = null,
            string markerEnd = null, string prefix = null, string region = null, bool useInternalUrl = false,
            CloudIdentity identity = null)
        {
            CheckName(container, nameof(container));
            throw NotReachable(region);
        }

        private static void CheckName(string value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
            if (value.Length == 0)
                throw new ArgumentException(name + " cannot be empty", name);
        }

        private static WebException NotReachable(string region)
        {
            return new WebException("The Cloud Files service" + (string.IsNullOrEmpty(region) ? "" : " (region " + region + ")")
                + " cannot be reached.", WebExceptionStatus.ConnectFailure);
        }
    }
}
