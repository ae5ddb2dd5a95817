// Stand-in for the Google.Apis.Drive.v3 client library (no package here): the service and the requests the
// callers use, built on the Google.Apis 1.68 base classes, so each Execute/Upload/Download sends the real
// Drive v3 REST request (and fails like the real client when the network or the account is not there).
using System.Collections.Generic;
using System.IO;
using Google.Apis.Discovery;
using Google.Apis.Download;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Upload;
using Google.Apis.Util;
using File = Google.Apis.Drive.v3.Data.File;

namespace Google.Apis.Drive.v3
{
    public class DriveService : BaseClientService
    {
        public DriveService(Initializer initializer) : base(initializer)
        {
            Files = new FilesResource(this);
            Drives = new DrivesResource(this);
            Permissions = new PermissionsResource(this);
        }

        public override IList<string> Features { get { return new string[0]; } }
        public override string Name { get { return "drive"; } }
        public override string BaseUri { get { return BaseUriOverride ?? "https://www.googleapis.com/drive/v3/"; } }
        public override string BasePath { get { return "drive/v3/"; } }

        public class Scope
        {
            public const string Drive = "https://www.googleapis.com/auth/drive";
        }

        public virtual FilesResource Files { get; }
        public virtual DrivesResource Drives { get; }
        public virtual PermissionsResource Permissions { get; }
    }

    /// <summary>Common base of the Drive requests: the "fields" selector.</summary>
    public abstract class DriveBaseServiceRequest<TResponse> : ClientServiceRequest<TResponse>
    {
        protected DriveBaseServiceRequest(IClientService service) : base(service) { }

        [RequestParameter("fields", RequestParameterType.Query)]
        public virtual string Fields { get; set; }

        protected override void InitParameters()
        {
            base.InitParameters();
            AddParameter("fields", "query", false);
        }

        protected void AddParameter(string name, string type, bool required)
        {
            RequestParameters.Add(name, new Parameter { Name = name, ParameterType = type, IsRequired = required });
        }
    }

    public class FilesResource
    {
        private readonly IClientService service;

        public FilesResource(IClientService service) { this.service = service; }

        public virtual ListRequest List() { return new ListRequest(service); }
        public virtual GetRequest Get(string fileId) { return new GetRequest(service, fileId); }
        public virtual CreateRequest Create(File body) { return new CreateRequest(service, body); }
        public virtual CreateMediaUpload Create(File body, Stream stream, string contentType) { return new CreateMediaUpload(service, body, stream, contentType); }
        public virtual DeleteRequest Delete(string fileId) { return new DeleteRequest(service, fileId); }

        public class ListRequest : DriveBaseServiceRequest<Data.FileList>
        {
            public ListRequest(IClientService service) : base(service) { InitParameters(); }

            [RequestParameter("q", RequestParameterType.Query)] public virtual string Q { get; set; }
            [RequestParameter("pageSize", RequestParameterType.Query)] public virtual int? PageSize { get; set; }
            [RequestParameter("pageToken", RequestParameterType.Query)] public virtual string PageToken { get; set; }
            [RequestParameter("corpora", RequestParameterType.Query)] public virtual string Corpora { get; set; }
            [RequestParameter("supportsAllDrives", RequestParameterType.Query)] public virtual bool? SupportsAllDrives { get; set; }
            [RequestParameter("includeItemsFromAllDrives", RequestParameterType.Query)] public virtual bool? IncludeItemsFromAllDrives { get; set; }

            public override string MethodName { get { return "list"; } }
            public override string HttpMethod { get { return "GET"; } }
            public override string RestPath { get { return "files"; } }

            protected override void InitParameters()
            {
                base.InitParameters();
                AddParameter("q", "query", false);
                AddParameter("pageSize", "query", false);
                AddParameter("pageToken", "query", false);
                AddParameter("corpora", "query", false);
                AddParameter("supportsAllDrives", "query", false);
                AddParameter("includeItemsFromAllDrives", "query", false);
            }
        }

        public class GetRequest : DriveBaseServiceRequest<File>
        {
            public GetRequest(IClientService service, string fileId) : base(service)
            {
                FileId = fileId;
                MediaDownloader = new MediaDownloader(service);
                InitParameters();
            }

            [RequestParameter("fileId", RequestParameterType.Path)] public virtual string FileId { get; private set; }

            public override string MethodName { get { return "get"; } }
            public override string HttpMethod { get { return "GET"; } }
            public override string RestPath { get { return "files/{fileId}"; } }

            protected override void InitParameters()
            {
                base.InitParameters();
                AddParameter("fileId", "path", true);
            }

            public IMediaDownloader MediaDownloader { get; private set; }

            /// <summary>Downloads the file's content (alt=media) into the stream.</summary>
            public virtual void Download(Stream stream)
            {
                MediaDownloader.Download(GenerateRequestUri() + (GenerateRequestUri().Contains("?") ? "&" : "?") + "alt=media", stream);
            }
        }

        public class CreateRequest : DriveBaseServiceRequest<File>
        {
            public CreateRequest(IClientService service, File body) : base(service) { Body = body; InitParameters(); }

            private File Body { get; set; }
            protected override object GetBody() { return Body; }

            [RequestParameter("supportsAllDrives", RequestParameterType.Query)] public virtual bool? SupportsAllDrives { get; set; }

            public override string MethodName { get { return "create"; } }
            public override string HttpMethod { get { return "POST"; } }
            public override string RestPath { get { return "files"; } }

            protected override void InitParameters()
            {
                base.InitParameters();
                AddParameter("supportsAllDrives", "query", false);
            }
        }

        public class CreateMediaUpload : ResumableUpload<File, File>
        {
            public CreateMediaUpload(IClientService service, File body, Stream stream, string contentType)
                : base(service, string.Format("/{0}/{1}{2}", "upload", service.BasePath, "files"), "POST", stream, contentType)
            {
                Body = body;
            }

            [RequestParameter("supportsAllDrives", RequestParameterType.Query)] public virtual bool? SupportsAllDrives { get; set; }
        }

        public class DeleteRequest : DriveBaseServiceRequest<string>
        {
            public DeleteRequest(IClientService service, string fileId) : base(service) { FileId = fileId; InitParameters(); }

            [RequestParameter("fileId", RequestParameterType.Path)] public virtual string FileId { get; private set; }
            [RequestParameter("supportsAllDrives", RequestParameterType.Query)] public virtual bool? SupportsAllDrives { get; set; }

            public override string MethodName { get { return "delete"; } }
            public override string HttpMethod { get { return "DELETE"; } }
            public override string RestPath { get { return "files/{fileId}"; } }

            protected override void InitParameters()
            {
                base.InitParameters();
                AddParameter("fileId", "path", true);
                AddParameter("supportsAllDrives", "query", false);
            }
        }
    }

    public class DrivesResource
    {
        private readonly IClientService service;

        public DrivesResource(IClientService service) { this.service = service; }

        public virtual ListRequest List() { return new ListRequest(service); }
        public virtual CreateRequest Create(Data.Drive body, string requestId) { return new CreateRequest(service, body, requestId); }

        public class ListRequest : DriveBaseServiceRequest<Data.DriveList>
        {
            public ListRequest(IClientService service) : base(service) { InitParameters(); }

            [RequestParameter("q", RequestParameterType.Query)] public virtual string Q { get; set; }
            [RequestParameter("pageSize", RequestParameterType.Query)] public virtual int? PageSize { get; set; }
            [RequestParameter("useDomainAdminAccess", RequestParameterType.Query)] public virtual bool? UseDomainAdminAccess { get; set; }

            public override string MethodName { get { return "list"; } }
            public override string HttpMethod { get { return "GET"; } }
            public override string RestPath { get { return "drives"; } }

            protected override void InitParameters()
            {
                base.InitParameters();
                AddParameter("q", "query", false);
                AddParameter("pageSize", "query", false);
                AddParameter("useDomainAdminAccess", "query", false);
            }
        }

        public class CreateRequest : DriveBaseServiceRequest<Data.Drive>
        {
            public CreateRequest(IClientService service, Data.Drive body, string requestId) : base(service)
            {
                Body = body;
                RequestId = requestId;
                InitParameters();
            }

            private Data.Drive Body { get; set; }
            protected override object GetBody() { return Body; }

            [RequestParameter("requestId", RequestParameterType.Query)] public virtual string RequestId { get; private set; }

            public override string MethodName { get { return "create"; } }
            public override string HttpMethod { get { return "POST"; } }
            public override string RestPath { get { return "drives"; } }

            protected override void InitParameters()
            {
                base.InitParameters();
                AddParameter("requestId", "query", true);
            }
        }
    }

    public class PermissionsResource
    {
        private readonly IClientService service;

        public PermissionsResource(IClientService service) { this.service = service; }

        public virtual ListRequest List(string fileId) { return new ListRequest(service, fileId); }
        public virtual CreateRequest Create(Data.Permission body, string fileId) { return new CreateRequest(service, body, fileId); }
        public virtual DeleteRequest Delete(string fileId, string permissionId) { return new DeleteRequest(service, fileId, permissionId); }

        public class ListRequest : DriveBaseServiceRequest<Data.PermissionList>
        {
            public ListRequest(IClientService service, string fileId) : base(service) { FileId = fileId; InitParameters(); }

            [RequestParameter("fileId", RequestParameterType.Path)] public virtual string FileId { get; private set; }
            [RequestParameter("supportsAllDrives", RequestParameterType.Query)] public virtual bool? SupportsAllDrives { get; set; }

            public override string MethodName { get { return "list"; } }
            public override string HttpMethod { get { return "GET"; } }
            public override string RestPath { get { return "files/{fileId}/permissions"; } }

            protected override void InitParameters()
            {
                base.InitParameters();
                AddParameter("fileId", "path", true);
                AddParameter("supportsAllDrives", "query", false);
            }
        }

        public class CreateRequest : DriveBaseServiceRequest<Data.Permission>
        {
            public CreateRequest(IClientService service, Data.Permission body, string fileId) : base(service)
            {
                Body = body;
                FileId = fileId;
                InitParameters();
            }

            private Data.Permission Body { get; set; }
            protected override object GetBody() { return Body; }

            [RequestParameter("fileId", RequestParameterType.Path)] public virtual string FileId { get; private set; }
            [RequestParameter("supportsAllDrives", RequestParameterType.Query)] public virtual bool? SupportsAllDrives { get; set; }
            [RequestParameter("supportsTeamDrives", RequestParameterType.Query)] public virtual bool? SupportsTeamDrives { get; set; }

            public override string MethodName { get { return "create"; } }
            public override string HttpMethod { get { return "POST"; } }
            public override string RestPath { get { return "files/{fileId}/permissions"; } }

            protected override void InitParameters()
            {
                base.InitParameters();
                AddParameter("fileId", "path", true);
                AddParameter("supportsAllDrives", "query", false);
                AddParameter("supportsTeamDrives", "query", false);
            }
        }

        public class DeleteRequest : DriveBaseServiceRequest<string>
        {
            public DeleteRequest(IClientService service, string fileId, string permissionId) : base(service)
            {
                FileId = fileId;
                PermissionId = permissionId;
                InitParameters();
            }

            [RequestParameter("fileId", RequestParameterType.Path)] public virtual string FileId { get; private set; }
            [RequestParameter("permissionId", RequestParameterType.Path)] public virtual string PermissionId { get; private set; }
            [RequestParameter("supportsAllDrives", RequestParameterType.Query)] public virtual bool? SupportsAllDrives { get; set; }

            public override string MethodName { get { return "delete"; } }
            public override string HttpMethod { get { return "DELETE"; } }
            public override string RestPath { get { return "files/{fileId}/permissions/{permissionId}"; } }

            protected override void InitParameters()
            {
                base.InitParameters();
                AddParameter("fileId", "path", true);
                AddParameter("permissionId", "path", true);
                AddParameter("supportsAllDrives", "query", false);
            }
        }
    }
}
