/*
 * Watches a folder for XML files and turns each new or renamed file into a completed Order.
 * MonitorFolder creates Successful and Error subfolders and attaches Created and Renamed handlers
 * to a FileSystemWatcher. It returns a task that completes after the first file is handled. Each
 * event calls OnFileCreation and then raises RefreshOrderList. OnFileCreation waits for the file
 * to be free, copies five XML elements into order fields, and either writes the order and moves
 * the file to Successful or moves it to Error. The current order and document are kept in fields
 * shared across calls.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Threading.Tasks;
using System.Xml;
using System.IO;

namespace TelreTia.Common.RemoteOrders
{
    public class SynevelFileImport : RemoteOrder
    {
        private string m_filePath;
        private string m_fileName;
        private Order order;
        private XmlDocument xmlDocument;
        /// <summary>
        /// Holds the DepRunningNo of the last order written. A file sent to Error leaves the
        /// previous value in place.
        /// </summary>
        public int m_orderRefNo = 0;

        public SynevelFileImport(string filePath, string fileName)
        {
            m_filePath = filePath;
            m_fileName = fileName;
        }

        /// <summary>
        /// Copies the first DotNumber, Company, LicensePlate, UnitNumber and LicenseState elements
        /// into Custom1, Custom2, Custom3, Custom4 and ClientAddress2.
        /// </summary>
        private void OnFileCreation(string fullFilePath, string fileName)
        {
            try
            {
                // Waits up to 30 seconds for IsFileReady to return true, then reads a new order
                // from the file. A file still not ready then fails to load and lands in the catch.
                for (int wait = 0; wait < 300 && !IsFileReady(fullFilePath); wait++) System.Threading.Thread.Sleep(100);
                {
                    order = new Order();
                    // Read XML
                    xmlDocument = new XmlDocument();
                    xmlDocument.Load(fullFilePath);
                    XmlNodeList elemList = xmlDocument.GetElementsByTagName("DotNumber");
                    XmlNodeList elemList2 = xmlDocument.GetElementsByTagName("LicensePlate");
                    XmlNodeList elemList3 = xmlDocument.GetElementsByTagName("LicenseState");
                    XmlNodeList elemList4 = xmlDocument.GetElementsByTagName("Company");
                    XmlNodeList elemList5 = xmlDocument.GetElementsByTagName("UnitNumber");

                    // A missing element makes the list's [0] return null, so InnerText throws and
                    // the file goes to Error through the catch.
                    order.Custom1 = elemList[0].InnerText;
                    order.Custom2 = elemList4[0].InnerText;
                    order.Custom3 = elemList2[0].InnerText;
                    order.Custom4 = elemList5[0].InnerText;
                    order.ClientAddress2 = elemList3[0].InnerText;
                    order.Department = BOLibrary.CurrentDepartment;
                    order.S2_Datetime = System.DateTime.Now;
                    order.Notes = fileName;
                    order.Status = OrderStatuses.Completed;
                }

                // An empty DotNumber or LicensePlate sends the file to Error without writing an
                // order.
                if (order.Custom1 == "" || order.Custom3 == "")
                {
                    // Directory.Move also moves files. If a file of the same name already exists
                    // in the target folder, Move throws, the catch's second attempt fails too, and
                    // the file stays where it is.
                    Directory.Move(fullFilePath, m_filePath + "\\Error\\" + fileName);
                }
                else
                {
                    order.Write();
                    m_orderRefNo = order.DepRunningNo;
                    Directory.Move(fullFilePath, m_filePath + "\\Successful\\" + fileName);
                }
            }
            catch (Exception)
            {
                // Any failure, including the move above, lands here. If the file was already
                // moved or is still locked, this second move fails and is ignored.
                try { Directory.Move(fullFilePath, m_filePath + "\\Error\\" + fileName); }
                catch (Exception) { }
            }
        }

        public Task MonitorFolder()
        {
            Directory.CreateDirectory(m_filePath + "\\Successful");
            Directory.CreateDirectory(m_filePath + "\\Error");

            var tcs = new TaskCompletionSource<bool>();

            // Appending a separator and taking the directory name yields the folder itself. For
            // example, "C:\in" becomes "C:\in\" and then "C:\in".
            var path = System.IO.Path.GetDirectoryName(m_filePath + "\\");

            // IncludeSubdirectories stays false, so files moved into Successful or Error raise no
            // event that these handlers would see.
            var watcher = new FileSystemWatcher(path);

            FileSystemEventHandler createdHandler = null;
            RenamedEventHandler renamingHandler = null;

            createdHandler = (s, e) =>
            {
                OnFileCreation(e.FullPath, e.Name);
                // Only the first handled file completes the task, because later TrySetResult calls
                // return false. The watcher keeps raising events afterwards.
                tcs.TrySetResult(true);

                if (RefreshOrderList != null) RefreshOrderList();
            };
            // Renames are handled like creations, so a file written under another name and then
            // renamed into place is also imported.
            renamingHandler = (s, e) =>
            {
                OnFileCreation(e.FullPath, e.Name);
                tcs.TrySetResult(true);
                if (RefreshOrderList != null) RefreshOrderList();
            };
            watcher.Renamed += renamingHandler;
            watcher.Created += createdHandler;

            watcher.EnableRaisingEvents = true;

            return tcs.Task;
        }

        public static bool IsFileReady(String filename)
        {
            // If the file can be opened for exclusive access it means that the file
            // is no longer locked by another process.
            try
            {
                // An empty file also returns false, so it is waited on for all 300 tries.
                using (FileStream inputStream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None))
                    return inputStream.Length > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Raised after every handled file, whether it went to Successful or Error. The null check
        /// skips it when nothing subscribes.
        /// </summary>
        public delegate void RefreshOrderListDelegate();
        public event RefreshOrderListDelegate RefreshOrderList;

        public override void ReadRemoteOrders()
        {
            
        }

        protected override void BuildFields()
        {
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput()
        {
            
        }

        public override void Dispose()
        {
        }
    }
}
