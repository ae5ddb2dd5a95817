/*
 * Polls a folder on an Azure file share on a timer and turns each XML file found there into an
 * order. MonitorFolder must be called first: it parses the storage account, starts the timer, and
 * launches a one-off background purge of old files. Each tick runs ProcessFiles under a lock.
 * ProcessFiles claims up to 10 files by renaming them with a .processing suffix, downloads each
 * one and passes its text to CreateOrderFromFile. It then moves the file into a Successful or
 * Error subfolder under its original name. Every rename or move is a server-side copy, then a wait
 * for the copy, then a delete of the source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using System.Xml;

using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.File;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.RemoteOrders.Classes
{
    /// <summary>
    /// Derives from RemoteOrder but leaves its read, build, input and output overrides empty, so
    /// all work is driven by MonitorFolder.
    /// </summary>
    public class SynevelAzureFileImport : RemoteOrder
    {
        /// <summary>
        /// Raised once at the end of each ProcessFiles pass that finds the import folder. The error
        /// list passed is the shared field, which is cleared as soon as handlers return, so a
        /// handler must copy it to keep its contents.
        /// </summary>
        public delegate void RefreshOrderListDelegate(Int32 success, Int32 failed, List<KeyValuePair<String, String>> errors);
        public event RefreshOrderListDelegate RefreshOrderList;
        #region Private Fields
        private String m_filePath;
        private String m_fileName;
        /// <summary>
        /// Replaced on every CreateOrderFromFile call, together with xmlDocument, so it holds only
        /// the most recent file's order.
        /// </summary>
        private Order order;
        private CloudStorageAccount storageAccount;
        private System.Timers.Timer monitorTimer;
        private XmlDocument xmlDocument;
        /// <summary>
        /// Taken with TryEnter by the timer handler, so only one ProcessFiles pass runs at a time
        /// and ticks that arrive during a pass are dropped rather than queued.
        /// </summary>
        private readonly Object m_processLock = new Object();

        private List<KeyValuePair<String, String>> m_errorDetails = new List<KeyValuePair<String, String>>();
        #endregion
        #region Public Fields
        /// <summary>
        /// Set to DepRunningNo of the last order written; a file that fails leaves the previous
        /// value in place.
        /// </summary>
        public Int32 m_orderRefNo;
        #endregion

        #region PrivateMethods

        /// <summary>
        /// Deletes files last modified more than 14 days before now (UTC); for example, a file last
        /// changed 15 days ago is deleted and one changed 13 days ago is kept. Subdirectories are
        /// not touched. Any exception stops the sweep and is logged, not rethrown.
        /// </summary>
        private async void RemoveOldFilesAsync(CloudFileDirectory directory)
        {
            try
            {
                DateTime minModifiedDate = DateTime.UtcNow.AddDays(-14);

                // Only CloudFile entries are kept, so subfolders such as Successful and Error are
                // never deleted here.
                var remoteFilesI = directory.ListFilesAndDirectories().ToList().Where(opt => opt is CloudFile);
                List<CloudFile> remoteFiles = new List<CloudFile>();
                List<System.Threading.Tasks.Task> remoteFilesAttrTasks = new List<System.Threading.Tasks.Task>();

                foreach (var x in remoteFilesI)
                {
                    var remoteFile = (CloudFile)x;
                    // All attribute fetches are started together and awaited afterwards, so
                    // Properties.LastModified is populated before the age filter reads it.
                    remoteFilesAttrTasks.Add(remoteFile.FetchAttributesAsync());
                    remoteFiles.Add(remoteFile);
                }

                foreach (var x in remoteFilesAttrTasks)
                {
                    await x;
                }

                foreach (var expiredFile in remoteFiles.Where(opt => opt.Properties.LastModified < minModifiedDate))
                {
                    await expiredFile.DeleteAsync();
                }
            }
            catch (Exception e)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Azure Support", "Exception thrown while attempting to remove expired files", e.Message);
            }
        }

        /// <summary>
        /// Starts the sweep on a thread-pool task so MonitorFolder does not wait for it. The task
        /// ends at the sweep's first await, and the rest of the sweep runs unobserved, so errors
        /// surface only through RemoveOldFilesAsync's own logging.
        /// </summary>
        private void RemoveOldFiles(CloudFileDirectory directory)
        {
            System.Threading.Tasks.Task t = new System.Threading.Tasks.Task(() =>
                {
                    RemoveOldFilesAsync(directory);
                });
            t.Start();
        }
        /// <summary>
        /// Copies the file into newDirectory, creating the directory if absent, under newName, or
        /// under the file's own name when newName is null or empty; it then waits for the copy and
        /// deletes the source. If the source is gone and no file of that name is in newDirectory,
        /// it logs and returns null. Copy or delete failures propagate to the caller.
        /// </summary>
        private CloudFile MoveRemoteFile(CloudFile cloudFile, CloudFileDirectory newDirectory, String newName)
        {
            CloudFile o;
            if (!cloudFile.Exists())
            {
                var cf = newDirectory.GetFileReference(cloudFile.Name);
                if (!cf.Exists())
                {
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Synevel Azure File Import", "Missing File after parse", "Unable to locate file " + cloudFile.Name + " after parsing", BOLibrary.CurrentDepartment);
                    return null;
                }
            }

            if (String.IsNullOrEmpty(newName))
            {
                newName = cloudFile.Name;
            }
            newDirectory.CreateIfNotExists();

            o = newDirectory.GetFileReference(newName);
            o.StartCopy(cloudFile);
            WaitForCopy(o);
            cloudFile.Delete();
            return o;
        }

        /// <summary>
        /// Renames within the same parent directory by copy, wait and delete; an exception from any
        /// step leaves the delete undone and reaches the caller.
        /// </summary>
        private CloudFile RenameRemoteFile(CloudFile cloudFile, String name)
        {
            var o = cloudFile.Parent.GetFileReference(name);
            o.StartCopy(cloudFile);
            WaitForCopy(o);
            cloudFile.Delete();
            return o;
        }

        /// <summary>
        /// Blocks until the copy into target is no longer pending, and throws if it did not succeed.
        /// </summary>
        private void WaitForCopy(CloudFile target)
        {
            target.FetchAttributes();
            // Polls every 500 ms. A null CopyState ends the wait and is not treated as a failure.
            while (target.CopyState != null && target.CopyState.Status == CopyStatus.Pending)
            {
                System.Threading.Thread.Sleep(500);
                target.FetchAttributes();
            }
            if (target.CopyState != null && target.CopyState.Status != CopyStatus.Success)
            {
                throw new InvalidOperationException("Copy of " + target.Name + " did not complete: " + target.CopyState.Status);
            }
        }

        /// <summary>
        /// One polling pass. A null or empty directory name, or a folder that does not exist, ends
        /// the pass without raising RefreshOrderList.
        /// </summary>
        private void ProcessFiles(String directory)
        {
            if (String.IsNullOrEmpty(directory))
            {
                return;
            }

            Int32 successCount = 0;
            Int32 failedCount = 0;

            CloudFileClient cloudFileClient = storageAccount.CreateCloudFileClient();
            // The share name is fixed; directory is resolved as a subfolder of the share root.
            CloudFileDirectory rootDirectory = cloudFileClient.GetShareReference("smartview360").GetRootDirectoryReference();
            CloudFileDirectory importDirectory = rootDirectory.GetDirectoryReference(directory);
            if (!importDirectory.Exists())
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Synevel Azure File Import", "Target Directory (" + directory + ") does not exist", String.Empty, BOLibrary.CurrentDepartment);
                return;
            }

            // Names containing .processing in any letter case are skipped, so files already
            // claimed stay out of this pass. At most 10 files are taken per pass, and the rest
            // wait for later ticks.
            IEnumerable<IListFileItem> unprocessedFilesI = importDirectory.ListFilesAndDirectories().Where(opt => opt is CloudFile && !(opt as CloudFile).Name.ToUpper().Contains(".PROCESSING")).Take(10);
            List<CloudFile> unprocessedFiles = new List<CloudFile>();

            foreach (var x in unprocessedFilesI)
            {
                try
                {
                    // Claims the file by renaming it, for example order.xml becomes
                    // order.xml.processing. A failed rename is logged, and the file is left out of
                    // this pass.
                    var processingFile = RenameRemoteFile(x as CloudFile, (x as CloudFile).Name + ".processing");
                    unprocessedFiles.Add(processingFile);
                }
                catch (Exception e)
                {
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Synevel Azure File Import", "Exception thrown when attempting to rename remote file " + (x as CloudFile).Name + ". " + e.Message, e.StackTrace, BOLibrary.CurrentDepartment);
                }
            }

            foreach (CloudFile file in unprocessedFiles)
            {
                String fileText;
                try
                {
                    fileText = file.DownloadText();
                }
                catch (Exception e)
                {
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Synevel Azure File Import", "Exception thrown when attempting to download remote file " + file.Name + ". " + e.Message, e.StackTrace, BOLibrary.CurrentDepartment);
                    try
                    {
                        // Restores the original name so a later pass picks the file up again. If
                        // this rename fails the error is swallowed, and the file keeps its suffix,
                        // which later passes skip.
                        RenameRemoteFile(file, file.Name.Replace(".processing", ""));
                    }
                    catch (Exception)
                    {
                    }
                    continue;
                }
                // Parse and write failures come back as false rather than as exceptions, so each
                // downloaded file adds to exactly one of the two counts.
                Boolean result = CreateOrderFromFile(fileText, file.Name);
                String resultDirectory = String.Empty;

                if (result) 
                {
                    successCount++;
                    resultDirectory = "Successful";
                }
                else 
                {
                    failedCount++;
                    resultDirectory = "Error";
                }

                try
                {
                    // Moves the file to a result folder with the suffix removed, for example
                    // order.xml.processing ends up as Successful/order.xml. A failed move is
                    // logged, and the .processing file stays where it is, although it has already
                    // been counted.
                    var targetFile = MoveRemoteFile(file, file.Parent.GetDirectoryReference(resultDirectory), file.Name.Replace(".processing", ""));
                }
                catch (Exception e)
                {
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Synevel Azure File Import", "Exception thrown when attempting to move remote file " + file.Name + ". " + e.Message, e.StackTrace, BOLibrary.CurrentDepartment);
                }
            }

            // Handlers run on the timer's thread-pool thread while the processing lock is still
            // held, and they are also called when no files were found, with zero counts.
            RefreshOrderList(successCount, failedCount, m_errorDetails);
            m_errorDetails.Clear();
        }

        /// <summary>
        /// Reads the first DotNumber, CompanyName, LicensePlateNumber, UnitNumber and
        /// LicensePlateState elements found anywhere in the document and writes a new order in
        /// audit status, with the file name as its notes. Malformed XML, a missing element (whose
        /// [0] is null) or a failing Write all make it return false. Nothing is logged or added to
        /// the error list here.
        /// </summary>
        private Boolean CreateOrderFromFile(String fileContents, String fileName)
        {
            try
            {
                order = new Order();
                xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(fileContents);

                XmlNodeList dotNumberNodes = xmlDocument.GetElementsByTagName("DotNumber");
                XmlNodeList licensePlateNumberNodes = xmlDocument.GetElementsByTagName("LicensePlateNumber");
                XmlNodeList licensePlateStateNodes = xmlDocument.GetElementsByTagName("LicensePlateState");
                XmlNodeList companyNameNodes = xmlDocument.GetElementsByTagName("CompanyName");
                XmlNodeList unitNumberNodes = xmlDocument.GetElementsByTagName("UnitNumber");

                order.Custom1 = dotNumberNodes[0].InnerText;
                order.Custom2 = companyNameNodes[0].InnerText;
                order.Custom3 = licensePlateNumberNodes[0].InnerText;
                order.Custom4 = unitNumberNodes[0].InnerText;
                order.ClientAddress2 = licensePlateStateNodes[0].InnerText;
                order.Department = BOLibrary.CurrentDepartment;
                // Uses local time, unlike the UTC cutoff used by the expiry sweep.
                order.S2_Datetime = DateTime.Now;
                order.Notes = fileName;
                order.Status = OrderStatuses.OTO_t14_Audit;
                order.Write();
                m_orderRefNo = order.DepRunningNo;
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The interval is in milliseconds, for example 60000 for one pass a minute. StopMonitor
        /// depends on the timer created here. Calling this again creates another timer while the
        /// old one keeps running; both share m_processLock, so their passes still never overlap.
        /// </summary>
        public void MonitorFolder(String folderName, double interval)
        {
            m_filePath = folderName;
            storageAccount = CloudStorageAccount.Parse("DefaultEndpointsProtocol=https;AccountName=examplestorage;AccountKey=<storage-account-key>;EndpointSuffix=core.windows.net");
            monitorTimer = new System.Timers.Timer(interval);
            monitorTimer.Elapsed += delegate
            {
                // TryEnter with no timeout, so a tick that finds a pass still running returns at
                // once.
                if (!System.Threading.Monitor.TryEnter(m_processLock))
                {
                    return;
                }
                try
                {
                    ProcessFiles(m_filePath);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_processLock);
                }
            };
            // The first pass runs one interval after this call, not immediately, and AutoReset
            // keeps the passes repeating.
            monitorTimer.Enabled = true;
            monitorTimer.AutoReset = true;
            monitorTimer.Start();

            CloudFileClient cloudFileClient = storageAccount.CreateCloudFileClient();
            CloudFileDirectory rootDirectory = cloudFileClient.GetShareReference("smartview360").GetRootDirectoryReference();
            CloudFileDirectory targetDirectory = rootDirectory.GetDirectoryReference(folderName);
            CloudFileDirectory successDirectory = targetDirectory.GetDirectoryReference("Successful");
            CloudFileDirectory errorDirectory = targetDirectory.GetDirectoryReference("Error");

            // The expiry sweep runs only here, once per MonitorFolder call, for the import folder
            // and its two result folders, each on its own background task.
            if (targetDirectory.Exists())
            {
                RemoveOldFiles(targetDirectory);
            }

            if (successDirectory.Exists())
            {
                RemoveOldFiles(successDirectory);
            }

            if (errorDirectory.Exists())
            {
                RemoveOldFiles(errorDirectory);
            }          
        }

        /// <summary>
        /// Stopping the timer does not interrupt a pass that is already running.
        /// </summary>
        public void StopMonitor()
        {
            monitorTimer.Stop();
        }

        /// <summary>
        /// These RemoteOrder overrides do nothing, and ProcessInput always returns null.
        /// </summary>
        public override void ReadRemoteOrders() { }
        protected override void BuildFields() { }
        protected override ExternalOrder ProcessInput(String remoteOrderGroupNumber, String remoteOrderNumber, String remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput() { }

        public override void Dispose() { }

        #endregion

    }
}
