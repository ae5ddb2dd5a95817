/*
 * Keeps a customer's files backed up on a Google Drive shared drive that is named after a
 * 32-character license key. The constructor builds one Drive client through a service account,
 * which all instances share, and then finds or creates the shared drive and its Backups, Media,
 * Reports and Recipts folders. Those folder objects are then used by SyncDatabase, SyncDirectories
 * and CheckDriveDBLimits, so callers must check that SetDirectories filled them in first. Files
 * are encrypted or zipped locally, uploaded with the Drive v3 API, and the temporary copies are
 * then deleted. Most failures are written to the optional event log.
 */
using Google;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Download;
using Google.Apis.Drive.v3;
using Google.Apis.Drive.v3.Data;
using Google.Apis.Services;
using Google.Apis.Upload;
using BrivoMex.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using File = Google.Apis.Drive.v3.Data.File;

namespace BrivoMex.GoogleAPI
{
    public class GoogleDriveSyncer
    {
        /// <summary>
        /// Optional sink for logging. It is null when the first constructor is used, which is why
        /// almost every write goes through the null-conditional operator.
        /// </summary>
        private EventLog EventLogger;

        /// <summary>
        /// Static, so every instance shares one client, and each new instance replaces it in
        /// CreateService. All Drive calls in this class go through it.
        /// </summary>
        private static DriveService GDriveService;
        /// <summary>
        /// The shared drive for this license. It stays null if lookup and creation both fail, or if
        /// the key is not 32 characters long.
        /// </summary>
        public Drive SyncDrive;
        public File ClientDirectory;
        /// <summary>
        /// Folder objects under the shared drive root, set by SetDirectories. Their Id values are
        /// used as parents for uploads and listings.
        /// </summary>
        public File ClientBackups;
        public File ClientMedia;
        public File ClientReports;
        public File ClientRecipts;

        private bool limitChunkSize = false;

        /// <summary>
        /// The service must be created before SetDirectories runs, because every lookup there goes
        /// through GDriveService.
        /// </summary>
        public GoogleDriveSyncer(string LicenseKey, bool firstSync)
        {
            CreateService();
            SetDirectories(LicenseKey, firstSync);
        }

        public GoogleDriveSyncer(string LicenseKey, ref EventLog EventLogger, bool firstSync)
        {
            this.EventLogger = EventLogger;
            EventLogger.WriteEntry("Create service in GDriveSyncer", EventLogEntryType.Information);
            CreateService();
            EventLogger.WriteEntry("Create directories in GDriveSyncer", EventLogEntryType.Information);
            SetDirectories(LicenseKey, firstSync);
        }

        /// <summary>
        /// Overload that never creates a missing drive and never adjusts its permissions.
        /// </summary>
        public void SetDirectories(string LicenseKey)
        {
            SetDirectories(LicenseKey, false);
        }

        /// <summary>
        /// Resolves SyncDrive and its four child folders. Any exception is logged and swallowed, so
        /// a failed call leaves some of these fields null instead of reaching the caller.
        /// </summary>
        public void SetDirectories(string LicenseKey, bool firstSync)
        {
            try
            {
                var attempt = 0;


                // Any key whose length is not 32 returns silently and leaves every folder field
                // untouched.
                if (LicenseKey.Length != 32) return;
                


                // Tries the lookup up to 10 times. It sleeps 5 seconds after every attempt,
                // including a successful one, so even a first-try hit costs 5 seconds and a
                // complete miss costs about 50.
                while (SyncDrive == null && attempt < 10)
                {
                    EventLogger?.WriteEntry("Get or create drive, attempt " + (attempt + 1).ToString(), EventLogEntryType.Information);
                    SyncDrive = GetDrive(LicenseKey);
                    Thread.Sleep(5000);
                    attempt++;
                }

                // A drive is created only on the first sync. Otherwise a missing drive ends in the
                // exception below, which the catch at the end logs.
                if (SyncDrive == null && firstSync)
                    SyncDrive = CreateDrive(LicenseKey);

                if (SyncDrive == null)
                    throw new Exception("Invalid gdrive, check connection to web.");

                // Each folder is looked up by name among the children of the drive root and
                // created when absent. If creation fails, CreateDirectory returns an empty File
                // whose Id is null rather than returning null.
                ClientBackups =
                        GetFile(StringLibrary.GOOGLE_API_NAME_QUERY("Backups") + StringLibrary.GOOGLE_API_AND + StringLibrary.GOOGLE_API_PARENT_QUERY(SyncDrive.Id)) ?? 
                        CreateDirectory("Backups", SyncDrive.Id, SyncDrive.Id);

                ClientMedia =
                    GetFile(StringLibrary.GOOGLE_API_NAME_QUERY("Media") + StringLibrary.GOOGLE_API_AND + StringLibrary.GOOGLE_API_PARENT_QUERY(SyncDrive.Id)) ??
                     CreateDirectory("Media", SyncDrive.Id, SyncDrive.Id);

                ClientReports = 
                    GetFile(StringLibrary.GOOGLE_API_NAME_QUERY("Reports") + StringLibrary.GOOGLE_API_AND + StringLibrary.GOOGLE_API_PARENT_QUERY(SyncDrive.Id)) ??
                    CreateDirectory("Reports", SyncDrive.Id, SyncDrive.Id);

                ClientRecipts =
                    GetFile(StringLibrary.GOOGLE_API_NAME_QUERY("Recipts") + StringLibrary.GOOGLE_API_AND + StringLibrary.GOOGLE_API_PARENT_QUERY(SyncDrive.Id)) ??
                    CreateDirectory("Recipts", SyncDrive.Id, SyncDrive.Id);

                EventLogger?.WriteEntry("Set permissions on gdrive.", EventLogEntryType.Information);

                // Readers are granted only on the first sync. Later calls never change sharing.
                if (firstSync)
                    CheckAndUpdatePermissions();

                EventLogger?.WriteEntry("Set directories finished!", EventLogEntryType.Information);
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                    EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace + "\nINNER EXCEPTION" +
                        e.InnerException.Message, EventLogEntryType.Error);
                else EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);

            }
        }

        private void CreateService()
        {
            try
            {
                // CodeBase is a URI string. Removing the "file:" prefixes leaves a local directory
                // path, under which the resources folder holds the key file.
                var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly()
                    .GetName().CodeBase).Replace("file:\\", "").Replace("file:", "");

                X509Certificate2 cert = new X509Certificate2(
                        path + "\\resources\\SERVICE_ACCOUNT_KEY.p12",
                        "notasecret", X509KeyStorageFlags.Exportable);
                string[] scopes = new string[] { DriveService.Scope.Drive };
                // The extension of the key file (.p12 here) decides which credential branch
                // AuthenticateServiceAccount takes.
                GDriveService = AuthenticateServiceAccount(
                    "SERVICE_ACCOUNT_EMAIL",
                    path +  "\\resources\\SERVICE_ACCOUNT_KEY.p12",
                    scopes);

                // HttpClient stops requests after 100 seconds by default. The longer limit lets
                // large backup uploads finish.
                GDriveService.HttpClient.Timeout = TimeSpan.FromMinutes(90);
            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// Builds a DriveService from either a JSON key or a P12 certificate, chosen by file
        /// extension. Any other extension throws. Errors are logged and rethrown.
        /// </summary>
        public DriveService AuthenticateServiceAccount(string serviceAccountEmail,
                                                       string serviceAccountCredentialFilePath, string[] scopes)
        {
            try
            {
                if (Path.GetExtension(serviceAccountCredentialFilePath).ToLower() == ".json")
                {

                    GoogleCredential credential;

                    using (var stream = new FileStream(serviceAccountCredentialFilePath, FileMode.Open, FileAccess.Read))
                    {
                        // The JSON key already names the service account, so the email argument is
                        // not used on this branch.
                        credential = GoogleCredential.FromStream(stream).CreateScoped(scopes);
                    }

                    return new DriveService(new BaseClientService.Initializer()
                    {
                        HttpClientInitializer = credential,
                        ApplicationName = "BrivoMex and Sync",
                    });
                }
                else if (Path.GetExtension(serviceAccountCredentialFilePath).ToLower() == ".p12")
                {

                    var certificate = new X509Certificate2(serviceAccountCredentialFilePath, "notasecret", X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable);
                    // The P12 branch needs the service account email passed in, and it acts on
                    // behalf of the user set here through domain-wide delegation.
                    var credential = new ServiceAccountCredential(new ServiceAccountCredential.Initializer(serviceAccountEmail)
                    {
                        Scopes = scopes,
                        User = "admin@company.example"
                    }.FromCertificate(certificate));

                    return new DriveService(new BaseClientService.Initializer()
                    {
                        HttpClientInitializer = credential,
                        ApplicationName = "BrivoMex and Sync",
                    });

                }
                else
                {
                    throw new Exception("Invalid credentials.");
                }
            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                throw;
            }
        }

        private void DeleteFile (string id)
        {
            // Items that live on shared drives can only be reached when SupportsAllDrives is set.
            // Each request here sets it for that reason.
            var request = GDriveService.Files.Delete(id);
            request.SupportsAllDrives = true;
            request.Execute();
        }

        /// <summary>
        /// Streams a local file to Drive as a resumable upload. It returns true only when Drive
        /// sends back a created file that has an Id.
        /// </summary>
        public async Task<bool> Upload(File file, string path, string contentType)
        {
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            var request = GDriveService.Files.Create(file, stream, contentType);
            // Uploads in 5 MB pieces. Resumable uploads need chunk sizes that are multiples of 256
            // KB, and 5 MB meets that.
            request.ChunkSize = 5 * 1024 * 1024;
            request.SupportsAllDrives = true;
            request.ResponseReceived += Request_ResponseReceived;
            request.ProgressChanged += Request_ProgressChanged;
            var upload = request.UploadAsync();
            // The stream is closed in a continuation, so it is released whether the upload
            // succeeded or failed.
            await upload.ContinueWith(t =>
            {
                stream.Dispose();
            });
            // ResponseBody is filled only when the upload completes, so a failed or incomplete
            // upload returns false.
            if (request.ResponseBody == null || request.ResponseBody.Id == null)
                return false;
            else return true;
        }

        /// <summary>
        /// Reads the list of recipient addresses from a text file on the shared drive named
        /// "Configuration Files". It falls back to a fixed address when that drive or file is
        /// missing.
        /// </summary>
        public string GetEmailList()
        {
            try
            {
                var emailList = new List<string>();
                var drive = GetDrive("Configuration Files");

                if (drive == null)
                    return "backup-notify@mail.example";

                var contents = GetFiles(StringLibrary.GOOGLE_API_PARENT_QUERY(drive.Id), 100);

                File credentials = null;

                // The loop does not stop at the first match, so when several file names contain
                // "Emails", the last one listed wins.
                foreach (File f in contents)
                {
                    if (f.Name.Contains("Emails"))
                        credentials = f;
                }

                if (credentials == null)
                    return "backup-notify@mail.example";

                var request = GDriveService.Files.Get(credentials.Id);
                var stream = new MemoryStream();

                request.MediaDownloader.ProgressChanged += (IDownloadProgress progress) =>
                {

                    switch (progress.Status)
                    {
                        case DownloadStatus.Downloading:
                            {
                                Console.WriteLine(progress.BytesDownloaded);
                                break;
                            }
                        case DownloadStatus.Completed:
                            {
                                Console.WriteLine("Download complete.");
                                break;
                            }
                        case DownloadStatus.Failed:
                            {
                                Console.WriteLine("Download failed.");
                                break;
                            }
                    }
                };

                // Downloads the file content into memory, and it is decoded as UTF-8 text.
                // CheckAndUpdatePermissions splits this text on CRLF.
                request.Download(stream);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
            catch (Exception ex)
            {

                // An AggregateException means null is returned, and any other exception is
                // rethrown. A null result makes the Split in CheckAndUpdatePermissions throw, and
                // that method's catch logs it.
                if (ex is AggregateException)
                {
                    Console.WriteLine("Credential Not found");
                }
                else
                {
                    throw;
                }
            }
            return null;
        }

        private void Request_ProgressChanged(IUploadProgress obj)
        {
            obj.ToString();
        }

        private void Request_ResponseReceived(Google.Apis.Drive.v3.Data.File obj)
        {
            EventLogger?.WriteEntry("File uploaded succesfully...\nName: " + obj.Name, EventLogEntryType.Information);
        }

        /// <summary>
        /// Builds the file metadata and blocks on Upload through task.Result, so this call returns
        /// only after the whole upload has finished.
        /// </summary>
        public bool CreateFile(string name, string parent, DateTime? createdDTG, string path, string contentType)
        {
            Google.Apis.Drive.v3.Data.File file = new Google.Apis.Drive.v3.Data.File();
            file.Name = name;
            file.CreatedTime = createdDTG;
            file.Parents = new List<string>() { parent };
            file.DriveId = SyncDrive.Id;

            var task = Upload(file, path, contentType);

            if (task.Result)
                return true;
            return false;
        }

        /// <summary>
        /// Creates a Drive folder, using the folder MIME type. A blank parent puts it at the root
        /// of the drive given by driveId. On failure it logs and returns an empty File instead of
        /// null.
        /// </summary>
        public File CreateDirectory(string name, string parent, string driveId)
        {
            Google.Apis.Drive.v3.Data.File file = new Google.Apis.Drive.v3.Data.File();
            file.MimeType = "application/vnd.google-apps.folder";
            if (!string.IsNullOrEmpty(parent))
                file.Parents = new List<string>() { parent };
            file.DriveId = driveId;
            file.Name = name;
            var request = GDriveService.Files.Create(file);
            request.SupportsAllDrives = true;
            try
            {
                return request.Execute();
            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                return new Google.Apis.Drive.v3.Data.File();
            }
        }

        /// <summary>
        /// Finds a shared drive by exact name anywhere in the domain, using admin access. When
        /// several drives share the name, the oldest by CreatedTime is returned, so repeat calls
        /// stay on the same drive. Errors give null.
        /// </summary>
        public Drive GetDrive(string q)
        {
            try
            {
                var request = GDriveService.Drives.List();
                request.UseDomainAdminAccess = true;
                request.PageSize = 100;
                request.Fields = "*";
                request.Q = "name = '" + q + "'";
                var drives = request.Execute().Drives;
                // Only the first page of up to 100 matches is looked at.
                return drives.Count > 0 ? drives.OrderBy(d => d.CreatedTime).First() : null;
            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                return null;

            }
        }

        private Drive CreateDrive(string licenseKey)
        {
            Drive drive = new Drive();
            drive.Name = licenseKey;
            drive.Hidden = false;
            Guid g = Guid.NewGuid();
            // Drives.Create needs a request id. A fresh GUID is used on each call, so every call
            // asks for a new drive.
            var request = GDriveService.Drives.Create(drive, g.ToString());
            try
            {
                return request.Execute();
            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                return null;
            }
        }

        /// <summary>
        /// Returns the first file that matches a Drive query across all drives, or null if there is
        /// none. Unlike GetFiles, it rethrows on error.
        /// </summary>
        public File GetFile(string q)
        {
            var request = GDriveService.Files.List();
            request.PageSize = 1;
            request.Fields = "nextPageToken, files(id, name, parents, createdTime, modifiedTime)";
            request.Q = q;
            request.SupportsAllDrives = true;
            request.Corpora = "allDrives";
            request.IncludeItemsFromAllDrives = true;
            try
            {
                var files = request.Execute().Files;
                if (files.Count == 0) return null;
                return files[0];
            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// Lists the files that match a query across all drives. On error it logs and returns null,
        /// so callers that go straight on to enumerate the result will throw.
        /// </summary>
        private IList<File> GetFiles(string q, int pageSize)
        {
            var request = GDriveService.Files.List();
            request.PageSize = pageSize;
            request.Fields = "nextPageToken, files(id, name, mimeType, parents, createdTime, modifiedTime)";
            request.Q = q;
            request.SupportsAllDrives = true;
            request.Corpora = "allDrives";
            request.IncludeItemsFromAllDrives = true;
            IList<File> response;
            try
            {
                var result = request.Execute();
                response = result.Files;

                // Further pages are fetched only when the first page is completely full. For
                // example, with pageSize 20, a first page of 20 files follows NextPageToken until
                // it is empty, while 19 files returns at once.
                if (response.Count == pageSize)
                {
                    var allFiles = response.ToList();
                    request.PageToken = result.NextPageToken;
                    while (!string.IsNullOrEmpty(request.PageToken))
                    {
                        var page = request.Execute();
                        allFiles.AddRange(page.Files);
                        request.PageToken = page.NextPageToken;
                    }
                    response = allFiles;
                }

                return response;
            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                return null;
            }
        }

        private IList<Permission> ReadPermissions(string fileId)
        {
            var request = GDriveService.Permissions.List(fileId);
            request.SupportsAllDrives = true;
            // Only email and id are asked for, which is all the matching in
            // CheckAndUpdatePermissions needs.
            request.Fields = "permissions/emailAddress, permissions/id";
            return request.Execute().Permissions;
        }

        /// <summary>
        /// Shares the item with one user account in the given role.
        /// </summary>
        private void CreatePermission(string fileId, string permissionValue, string UserRole)
        {
            Permission p = new Permission();
            p.Type = "user";
            p.EmailAddress = permissionValue;
            p.Role = UserRole;
            var request = GDriveService.Permissions.Create(p, fileId);
            request.SupportsAllDrives = true;
            request.SupportsTeamDrives = true;
            p = request.Execute();
        }

        /// <summary>
        /// Removes a permission by its id. Note that the Drive API takes the file id first.
        /// </summary>
        private void DeletePermission(string permissionId, string fileId)
        {
            var request = GDriveService.Permissions.Delete(fileId, permissionId);
            request.SupportsAllDrives = true;
            request.SupportsAllDrives = true;
            request.Execute();
        }

        /// <summary>
        /// Gives reader access on the shared drive to every address in the email list that has no
        /// permission yet. Existing permissions are never removed. Any failure, including a missing
        /// list, is logged as one generic error.
        /// </summary>
        private void CheckAndUpdatePermissions()
        {
            try
            {
                var permissions = ReadPermissions(SyncDrive.Id);
                var emailList = GetEmailList().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (String email in emailList)
                {
                    bool found = false;
                    foreach(var p in permissions)
                    {
                        // Matching is exact and case-sensitive on the email address.
                        if(p.EmailAddress == email)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                        CreatePermission(SyncDrive.Id, email, "reader");
                    
                }
                return;
            }
            catch (Exception)
            {
                EventLogger?.WriteEntry("Error editing google permission!", EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Keeps only the 10 newest items in the Backups folder. For example, 13 backups sorted
        /// newest first delete the items at positions 10, 11 and 12. With fewer than 10 items
        /// nothing happens. It always returns true.
        /// </summary>
        public bool CheckDriveDBLimits()
        {
            // A page size of 20 still gets every backup, because GetFiles pages on when the first
            // page is full.
            var driveFiles = GetFiles(StringLibrary.GOOGLE_API_PARENT_QUERY(ClientBackups.Id), 20)
                .OrderByDescending(f => f.CreatedTime).ToList();

            if (driveFiles.Count < 10)
                return true;

            List<File> removeFile = new List<File>();

            foreach (File l in driveFiles)
            {
                if (driveFiles.IndexOf(l) < 10) continue;
                removeFile.Add(l);
            }

            foreach (File r in removeFile)
                DeleteFile(r.Id);

            return true;
        }

        /// <summary>
        /// Reads a directory name as year (4 digits) and month (2 digits), and returns true only
        /// when that month is before the current month. For example, "202301" is true in any later
        /// month. A name too short for the Substring calls, such as "2023", or an invalid month
        /// such as "202313", throws, is logged and gives false.
        /// </summary>
        private bool GetSyncProccess(string fullName)
        {
            try
            {
                DateTime time = new DateTime(Convert.ToInt32(fullName.Substring(0, 4)), Convert.ToInt32(fullName.Substring(4, 2)), 1);
                DateTime now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                if (now.CompareTo(time) > 0)
                    return true;
                return false;
            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);

            }
            return false;
        }

        /// <summary>
        /// Syncs local media directories and the Reports and Recipts directories into their Drive
        /// folders. It returns false if any directory fails, but keeps going with the rest. The
        /// secret is passed through to Encrypt.
        /// </summary>
        internal bool SyncDirectories(List<DirectoryInfo> directories, string secret)
        {
            bool result = true;

            Dictionary<String, File> GDriveMediaFiles = new Dictionary<string, File>();
            try
            {
                // Remote Media items are indexed by name, and the first item seen wins when names
                // repeat. If listing fails, the whole sync stops with false.
                var gMedia = GetFiles(StringLibrary.GOOGLE_API_PARENT_QUERY(ClientMedia.Id), 1000);
                foreach (File f in gMedia)
                    if (!GDriveMediaFiles.ContainsKey(f.Name))
                        GDriveMediaFiles.Add(f.Name, f);

            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                return false;
            }

            foreach (DirectoryInfo info in directories)
            {
                try
                {
                    // Only directories with 1 to 6 digit names that contain files count as month
                    // directories. Names that fail GetSyncProccess are handled as the current
                    // month.
                    if (Regex.IsMatch(info.Name, "^[0-9]{1,6}$")
                       && info.GetFiles().Length > 0)
                    {
                        var isPrevMonth = GetSyncProccess(info.Name);
                        if (isPrevMonth)
                        {
                            // A past month is stored as one zip upload named after the directory.
                            // If it already exists under another MIME type, such as a folder left
                            // by earlier partial syncs, that item is deleted and replaced with the
                            // zip.
                            if (!GDriveMediaFiles.ContainsKey(info.Name))
                            {
                                if (!CompressMediaDirectoryAndSync(info, ClientMedia.Id, secret))
                                    result = false;
                            }
                            else
                            {
                                    if (GDriveMediaFiles[info.Name].MimeType != "application/zip")
                                    {
                                        DeleteFile(GDriveMediaFiles[info.Name].Id);
                                        if (!CompressMediaDirectoryAndSync(info, ClientMedia.Id, secret))
                                            result = false;
                                    }
                            }
                            
                        }
                        else
                        {
                            // The current month is still changing, so its files are synced one by
                            // one into a folder, and the folder is created on first use.
                            if (!GDriveMediaFiles.ContainsKey(info.Name))
                            {
                                if (!PartialSync(info, CreateDirectory(info.Name, ClientMedia.Id, SyncDrive.Id), secret))
                                    result = false;
                            }
                            else
                            {
                                if (!PartialSync(info, GDriveMediaFiles[info.Name], secret))
                                    result = false;

                            }
                            
                        }
                    }
                    else if (info.Name == "Reports")
                    {
                        if (ClientReports != null)
                            if (!PartialSync(info, ClientReports, secret))
                                result = false;
                    }
                    else if (info.Name == "Recipts")
                    {
                        if (ClientRecipts != null)
                            if (!PartialSync(info, ClientRecipts, secret))
                                result = false;
                    }
                }
                catch (Exception e)
                {
                    EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Uploads the local files that are missing in the remote folder. For report directories it
        /// also re-uploads changed files. It returns true when the remote file count equals the
        /// local file count. Listing errors are logged and rethrown.
        /// </summary>
        private bool PartialSync(DirectoryInfo info, File directory, string secret)
        {
            try
            {
                var dFiles = GetFiles(StringLibrary.GOOGLE_API_PARENT_QUERY(directory.Id), 1000);

                Dictionary<String, File> GDriveFiles = new Dictionary<string, File>();
                foreach (File f in dFiles)
                {
                    // Dictionary.Add throws on duplicate remote names, and the catch below
                    // rethrows that to the caller.
                    GDriveFiles.Add(f.Name, f);
                }



                var isMRTDirectory = info.Name == "Reports" || info.Name == "Recipts";

                // ToArray forces the lazy Select to run, which is what performs the uploads.
                // Report files go up as they are. Other files upload an "_Encrypted" copy under
                // the original file name.
                var resIncomplete = info.EnumerateFiles().Where(x => !GDriveFiles.ContainsKey(x.Name))
                    .Select(x => CreateFile(x.Name, directory.Id, DateTime.Now, isMRTDirectory ? x.FullName : Encrypt(x.FullName, false, secret), "application/gzip"))
                    .ToArray();

                if (isMRTDirectory)
                {
                    info.EnumerateFiles().ToList().ForEach(x =>
                    {

                        // A remote copy is replaced only when Drive's modified time is older than
                        // the local last-write time. Delete-then-create errors are swallowed for
                        // each file.
                        if (GDriveFiles.ContainsKey(x.Name) && GDriveFiles[x.Name].ModifiedTime < System.IO.File.GetLastWriteTime(x.FullName))
                        {
                            try
                            {
                                DeleteFile(GDriveFiles[x.Name].Id);
                                Thread.Sleep(100);
                                CreateFile(x.Name, directory.Id, DateTime.Now, x.FullName, "application/gzip");
                            }
                            catch
                            {
                                //ignore
                            }
                        }
                    });

                }
                else
                {
                    // Removes the temporary encrypted copies, so they are not uploaded later and
                    // not counted in the comparison at the end.
                    info.EnumerateFiles().Where(x => x.Name.Contains("_Encrypted")).ToList().ForEach(x =>
                    {
                        try
                        {
                            x.Delete();

                        }
                        catch
                        {
                            //ignore
                        }
                    });
                }

                // The short pause gives Drive time to show the new uploads before the folder is
                // listed again for the count check.
                Thread.Sleep(1000);
                dFiles = GetFiles(StringLibrary.GOOGLE_API_PARENT_QUERY(directory.Id), 1000);

                return dFiles.Count == info.GetFiles().Length;

            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                throw;
            }

        }

        /// <summary>
        /// Zips every file in a month directory, encrypts the zip in place, uploads it to the
        /// parent folder under the directory name, and deletes the local zip. Errors are logged and
        /// rethrown.
        /// </summary>
        private bool CompressMediaDirectoryAndSync(DirectoryInfo info, string parent, string secret)
        {
            string[] filesToCompress = Directory.GetFiles(info.FullName);
            string zipPath = info.Name + ".zip";

            try
            {
                // With more than one file, CompressFiles writes the zip into the parent directory,
                // which is where this method encrypts and deletes it.
                CompressFiles(info, filesToCompress, zipPath, secret);
                CreateFile(info.Name, parent, DateTime.Now,
                            Encrypt(info.Parent.FullName + "\\" + zipPath, true, secret), "application/zip");

                System.IO.File.Delete(info.Parent.FullName + "\\" + zipPath);
                return true;
            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// Uploads one database file to Backups under a dated name. It is either zipped and
        /// encrypted in place, or sent as an encrypted copy. Temporary files are deleted
        /// afterwards, and the original file is kept. It returns the upload result.
        /// </summary>
        public bool SyncDatabase(DirectoryInfo info, string file, bool compression, string secret)
        {
            try
            {
                bool result;
                if (compression)
                {
                    string[] filesToCompress = { info.FullName + "\\" + file };
                    // The zip name is the text before the first dot, so "db.bak" becomes "db.zip"
                    // in the same directory, because a single file makes CompressFiles write
                    // inside info.
                    string zipPath = file.Split('.')[0] + ".zip";
                    CompressFiles(info, filesToCompress, zipPath, secret);


                    result = CreateFile(
                    StringLibrary.GOOGLE_API_DB_NAME_ZIP(DateTime.Now),
                    ClientBackups.Id, DateTime.Now,
                    Encrypt(info.FullName + "\\" + zipPath, true, secret),
                    StringLibrary.GOOGLE_API_CONTENT_TYPE_ZIP);


                    System.IO.File.Delete(info.FullName + "\\" + zipPath);

                }
                else
                {
                    var enFile = Encrypt(info.FullName + "\\" + file, false, secret);
                    result = CreateFile(
                    StringLibrary.GOOGLE_API_DB_NAME_BAK(DateTime.Now),
                    ClientBackups.Id, DateTime.Now,
                    enFile,
                    StringLibrary.GOOGLE_API_CONTENT_TYPE_OCTET);
                    // Only the "_Encrypted" copy is deleted here, so the source database file
                    // stays in place.
                    System.IO.File.Delete(enFile);

                }


                return result;
            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// Writes a zip archive that holds the given files. Entry names are relative to the info
        /// directory.
        /// </summary>
        private void CompressFiles(DirectoryInfo info, string[] filesToCompress, string zipFile, string secret)
        {
            // More than one file puts the zip next to the directory, in its parent. A single file
            // puts it inside the directory.
            var path = filesToCompress.Length > 1 ? info.Parent.FullName + "\\" + zipFile : info.FullName + "\\" + zipFile;
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                using (ZipArchive arch = new ZipArchive(fs, ZipArchiveMode.Create, true))
                {
                    foreach (String filePath in filesToCompress)
                    {
                        // Files that already end in "zip" are stored without compression, because
                        // compressing them again would gain little.
                        if (filePath.Substring(filePath.Length - 3) == "zip")
                            arch.CreateEntryFromFile(filePath, filePath.Replace(info.FullName + "\\", ""), CompressionLevel.NoCompression);
                        else
                            arch.CreateEntryFromFile(filePath, filePath.Replace(info.FullName + "\\", ""));
                    }
                }
            }
        }

        /// <summary>
        /// AES-CBC encrypts a file into a sibling whose name has "_Encrypted" before the last four
        /// characters, so "C:\d\db.bak" becomes "C:\d\db_Encrypted.bak". With overwrite, that copy
        /// replaces the original. It returns the resulting path, or an empty string after logging a
        /// failure.
        /// </summary>
        private string Encrypt(string file, bool overwrite, string secret)
        {
            try
            {
                UnicodeEncoding UE = new UnicodeEncoding();
                FileInfo fInfo = new FileInfo(file);

                string copy = fInfo.FullName.Substring(0, fInfo.FullName.Length - 4) + "_Encrypted" + fInfo.FullName.Substring(fInfo.FullName.Length - 4, 4);


                AesCryptoServiceProvider crypto = new AesCryptoServiceProvider();
                crypto.BlockSize = 128;
                crypto.KeySize = 256;
                crypto.Mode = CipherMode.CBC;
                crypto.Padding = PaddingMode.PKCS7;
                // The key is the ASCII bytes of the secret plus one character, so its length must
                // be a valid AES key size. A 31-character ASCII secret gives the 32 bytes that a
                // 256-bit key needs. Other lengths make this assignment throw.
                crypto.Key = Encoding.ASCII.GetBytes(secret + "3");
                // The IV must be 16 bytes, to match the 128-bit block size.
                crypto.IV = Encoding.ASCII.GetBytes("IV_PLACEHOLDER16");


                var CryptoTransform = crypto.CreateEncryptor(crypto.Key, crypto.IV);

                using (FileStream fstrm = new FileStream(copy, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                {
                    // Disposing the CryptoStream before the FileStream writes the final padded
                    // block into the copy.
                    using (CryptoStream cstrm = new CryptoStream(fstrm, CryptoTransform, CryptoStreamMode.Write))
                    {
                        using (FileStream sr = new FileStream(fInfo.FullName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read))
                        {
                            sr.CopyTo(cstrm);
                        }
                    }
                }


                // Deleting the original first lets Move reuse its name, because File.Move will not
                // overwrite an existing file.
                if (overwrite)
                {
                    fInfo.Delete();
                    System.IO.File.Move(copy, fInfo.FullName);
                    return fInfo.FullName;
                }
                else
                {
                    return copy;
                }
            }
            catch (Exception e)
            {
                EventLogger?.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
            }
            return String.Empty;
        }
    }
}
