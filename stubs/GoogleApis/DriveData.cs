// Stand-in for the Google.Apis.Drive.v3 data classes (the Drive v3 client library has no package here):
// only the fields the callers use, serialised under the Drive v3 JSON names.
using System;
using System.Collections.Generic;
using Google.Apis.Requests;
using Newtonsoft.Json;

namespace Google.Apis.Drive.v3.Data
{
    public class File : IDirectResponseSchema
    {
        [JsonProperty("id")] public virtual string Id { get; set; }
        [JsonProperty("name")] public virtual string Name { get; set; }
        [JsonProperty("mimeType")] public virtual string MimeType { get; set; }
        [JsonProperty("parents")] public virtual IList<string> Parents { get; set; }
        [JsonProperty("driveId")] public virtual string DriveId { get; set; }
        [JsonProperty("createdTime")] public virtual DateTime? CreatedTime { get; set; }
        [JsonProperty("modifiedTime")] public virtual DateTime? ModifiedTime { get; set; }
        public virtual string ETag { get; set; }
    }

    public class FileList : IDirectResponseSchema
    {
        [JsonProperty("files")] public virtual IList<File> Files { get; set; }
        [JsonProperty("nextPageToken")] public virtual string NextPageToken { get; set; }
        public virtual string ETag { get; set; }
    }

    public class Drive : IDirectResponseSchema
    {
        [JsonProperty("id")] public virtual string Id { get; set; }
        [JsonProperty("name")] public virtual string Name { get; set; }
        [JsonProperty("hidden")] public virtual bool? Hidden { get; set; }
        [JsonProperty("createdTime")] public virtual DateTime? CreatedTime { get; set; }
        public virtual string ETag { get; set; }
    }

    public class DriveList : IDirectResponseSchema
    {
        [JsonProperty("drives")] public virtual IList<Drive> Drives { get; set; }
        public virtual string ETag { get; set; }
    }

    public class Permission : IDirectResponseSchema
    {
        [JsonProperty("id")] public virtual string Id { get; set; }
        [JsonProperty("emailAddress")] public virtual string EmailAddress { get; set; }
        [JsonProperty("role")] public virtual string Role { get; set; }
        [JsonProperty("type")] public virtual string Type { get; set; }
        public virtual string ETag { get; set; }
    }

    public class PermissionList : IDirectResponseSchema
    {
        [JsonProperty("permissions")] public virtual IList<Permission> Permissions { get; set; }
        public virtual string ETag { get; set; }
    }
}
