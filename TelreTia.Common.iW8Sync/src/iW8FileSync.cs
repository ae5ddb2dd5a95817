/*
 * Moves image files between the local media folder and a Rackspace Cloud Files container named
 * Images_{companyId}_{locationId} from the current company. SyncFiles(Order) copies an order's
 * images from their subfolders into MediaPath\IW8_Images, and SyncFiles() then uploads and deletes
 * each file found there. RetrieveFiles downloads container objects listed after a stored marker
 * setting into the media root, and MovePictures files them into subfolders on a background thread.
 * CloudContainerExist or CreateCloudContainer must run on the instance before SyncFiles(), because
 * they assign the provider it uses. EDLibrary.TelretiaFileSyncEnabled is cleared while syncing and
 * set again afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using net.openstack.Core.Domain;
using net.openstack.Providers.Rackspace;
using System.Threading;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.iW8Sync
{
    public class iW8FileSync
    {
        /// <summary>
        /// Credentials passed to every provider call in this class; each method that needs a
        /// provider builds its CloudFilesProvider from this identity.
        /// </summary>
        private CloudIdentity cloudIdentity = new CloudIdentity
                        {
                            Username = "YOUR_USERNAME",
                            APIKey = "YOUR_API_KEY"
                        };

        /// <summary>
        /// Assigned only by CloudContainerExist and CreateCloudContainer; SyncFiles() reads it
        /// without assigning it, so one of those two must already have run on this instance.
        /// </summary>
        private CloudFilesProvider cloudFilesProvider;
        /// <summary>
        /// Only ever set to false in this class, so CloudContainerExist can report true only
        /// through its early return inside the loop.
        /// </summary>
        private Boolean containerExist = false;

        #region Public Functions

        public bool CloudContainerExist()
        {
            this.cloudFilesProvider =
                new CloudFilesProvider(this.cloudIdentity);

            // Lists containers in the DFW region with no limit or markers and compares each name
            // with the company container name; the first exact match returns true, and an empty
            // list or no match returns false.
            IEnumerable<Container> containers =
                cloudFilesProvider.ListContainers(null, null, null, "DFW", false, cloudIdentity);
            foreach (Container item in containers)
            {
                if (item.Name == "Images_" + BOLibrary.CurrentCompany.iW8_CompanyId + "_" + BOLibrary.CurrentCompany.iW8_LocationId)
                    return true;
                else 
                    containerExist = false;
            }
            return containerExist;
        }
        public void CreateCloudContainer()
        {
            this.cloudFilesProvider =
                new CloudFilesProvider(this.cloudIdentity);

            ObjectStore container =
                cloudFilesProvider.CreateContainer("Images_" + BOLibrary.CurrentCompany.iW8_CompanyId + "_" + BOLibrary.CurrentCompany.iW8_LocationId,
                    null, "DFW", false, this.cloudIdentity);

            // CreateContainer reports ContainerExists instead of failing when the name is already
            // taken, so both outcomes count as success and the CDN is enabled either way.
            if (container == ObjectStore.ContainerCreated || container == ObjectStore.ContainerExists)
            {
                // Publishes the container on the CDN with a TTL of 86400 seconds (24 hours);
                // RetrieveFiles later takes its download base URL from this container's CDN
                // header.
                cloudFilesProvider.EnableCDNOnContainer("Images_" + BOLibrary.CurrentCompany.iW8_CompanyId + "_" + BOLibrary.CurrentCompany.iW8_LocationId, 86400, "DFW", this.cloudIdentity);
                // Any other CreateContainer result leaves file sync disabled.
                EDLibrary.TelretiaFileSyncEnabled = true;
            }
            else
                EDLibrary.TelretiaFileSyncEnabled = false;
        }
        public void SyncFiles()
        {
            // The flag stays false during the upload and is set true again at the end even when
            // listing the folder throws, because the outer catch is empty.
            EDLibrary.TelretiaFileSyncEnabled = false;
            string _containerName = "Images_" + BOLibrary.CurrentCompany.iW8_CompanyId + "_" + BOLibrary.CurrentCompany.iW8_LocationId;

            try
            {
                foreach (string item in Directory.GetFiles(BOLibrary.MediaPath + "\\IW8_Images"))
                {
                    try
                    {
                        // Uploads under the bare file name, e.g. C:\Media\IW8_Images\FP123456.jpg
                        // becomes object FP123456.jpg, in 4096-byte chunks with no content type
                        // given.
                        cloudFilesProvider.CreateObjectFromFile(_containerName, item, item.Substring(item.LastIndexOf('\\') + 1), null, 4096, null, "DFW", null, false, null);
                    }
                    catch (Exception ex)
                    {
                        // A failed upload is recorded only when the iW8Logging app setting
                        // converts to true; otherwise the error is dropped and the loop moves on.
                        Boolean _iW8Logging = Convert.ToBoolean(DBAccess.GetAppSetting("iW8Logging", false, BOLibrary.CurrentCompany, null, null).Value);
                        if (_iW8Logging)
                        {
                            Event _event = new Event();
                            _event.ApplicationName = "Weighing System";
                            _event.Department = BOLibrary.CurrentDepartment;
                            _event.Description = "IW8 File Sync Error";
                            _event.EventDate = DateTime.Now;
                            _event.EventType = System.Diagnostics.EventLogEntryType.Error;
                            _event.ExtraInfo = ex.Message;
                            // Resolves the local host name and keeps the last IPv4 address in its
                            // list, so Host reads like "name (a.b.c.d)"; with no IPv4 address the
                            // parentheses stay empty.
                            IPAddress[] _addresses = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;
                            string _ipv4 = string.Empty;
                            foreach (IPAddress _address in _addresses)
                                if (_address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                    _ipv4 = _address.ToString();
                            _event.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + _ipv4 + ")  ";
                            _event.UserName = EDLibrary.CurrentUser.Name;
                            _event.Module = item;
                            _event.Write();
                        }
                    }
                    finally
                    {
                        // Runs after every upload attempt, so the local file is removed whether or
                        // not the upload succeeded; a file that cannot be deleted stays in the
                        // folder and is listed again on the next SyncFiles() call.
                        try
                        {
                            File.Delete(item);
                        }
                        catch (Exception ex)
                        {
                            // Same logging path as an upload failure, told apart only by its
                            // Description.
                            Boolean _iW8Logging = Convert.ToBoolean(DBAccess.GetAppSetting("iW8Logging", false, BOLibrary.CurrentCompany, null, null).Value);
                            if (_iW8Logging)
                            {
                                Event _event = new Event();
                                _event.ApplicationName = "Weighing System";
                                _event.Department = BOLibrary.CurrentDepartment;
                                _event.Description = "IW8 File Sync Delete Error";
                                _event.EventDate = DateTime.Now;
                                _event.EventType = System.Diagnostics.EventLogEntryType.Error;
                                _event.ExtraInfo = ex.Message;
                                IPAddress[] _addresses = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;
                                string _ipv4 = string.Empty;
                                foreach (IPAddress _address in _addresses)
                                    if (_address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                        _ipv4 = _address.ToString();
                                _event.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + _ipv4 + ")  ";
                                _event.UserName = EDLibrary.CurrentUser.Name;
                                _event.Module = item;
                                _event.Write();
                            }
                        }
                    }
                }
            }
            catch { }
            EDLibrary.TelretiaFileSyncEnabled = true;
        }
        public void SyncFiles(Order order)
        {
            EDLibrary.TelretiaFileSyncEnabled = false;
            string _telreTiaLocation = BOLibrary.MediaPath + "\\IW8_Images";
            if (order.FaceImagePath != string.Empty)
            {
                // The subfolder is the six characters after a two-character prefix: XY123456_a.jpg
                // is read from MediaPath\123456\XY123456_a.jpg. Substring runs outside the try, so
                // a non-empty name shorter than eight characters throws out of the method and
                // leaves the sync flag false.
                string _imageSubPath = order.FaceImagePath.Substring(2, 6);
                if (File.Exists(BOLibrary.MediaPath + "\\" + _imageSubPath + "\\" + order.FaceImagePath))
                    try
                    {
                        // Overwrites any earlier copy in IW8_Images; copy failures are ignored and
                        // the next image is still tried.
                        File.Copy(BOLibrary.MediaPath + "\\" + _imageSubPath + "\\" + order.FaceImagePath, _telreTiaLocation + "\\" + order.FaceImagePath, true);
                    }
                    catch
                    {
                    }
            }

            // Same two-character-prefix folder rule as FaceImagePath.
            if (order.FingerPrint2Path != string.Empty)
            {
                string _imageSubPath = order.FingerPrint2Path.Substring(2, 6);
                if (File.Exists(BOLibrary.MediaPath + "\\" + _imageSubPath + "\\" + order.FingerPrint2Path))
                    try
                    {
                        File.Copy(BOLibrary.MediaPath + "\\" + _imageSubPath + "\\" + order.FingerPrint2Path, _telreTiaLocation + "\\" + order.FingerPrint2Path, true);
                    }
                    catch
                    {
                    }
            }

            if (order.FingerPrintPath != string.Empty)
            {
                string _imageSubPath = order.FingerPrintPath.Substring(2, 6);
                if (File.Exists(BOLibrary.MediaPath + "\\" + _imageSubPath + "\\" + order.FingerPrintPath))
                    try
                    {
                        File.Copy(BOLibrary.MediaPath + "\\" + _imageSubPath + "\\" + order.FingerPrintPath, _telreTiaLocation + "\\" + order.FingerPrintPath, true);
                    }
                    catch
                    {
                    }
            }

            if (order.SignaturePath != string.Empty)
            {
                // Signature names carry a three-character prefix, so the six folder characters
                // start at index 3, matching the SIG rule in MovePicturesAction.
                string _imageSubPath = order.SignaturePath.Substring(3, 6);
                if (File.Exists(BOLibrary.MediaPath + "\\" + _imageSubPath + "\\" + order.SignaturePath))
                    try
                    {
                        File.Copy(BOLibrary.MediaPath + "\\" + _imageSubPath + "\\" + order.SignaturePath, _telreTiaLocation + "\\" + order.SignaturePath, true);
                    }
                    catch
                    {
                    }
            }
            foreach (OrderLine item in order.Lines)
            {
                foreach (OrderMedia _item in item.Media)
                {
                    string _imageSubPath = string.Empty;
                    // Only media names containing a dash are copied; the folder is the first six
                    // characters after the first dash, trimmed, e.g. "A - 123456 b.jpg" gives
                    // 123456. Text after the dash shorter than six characters throws out of the
                    // method.
                    if (_item.MediaName.Contains('-'))
                    {
                        _imageSubPath = _item.MediaName.Split('-')[1].Trim().Substring(0, 6);
                        if (File.Exists(BOLibrary.MediaPath + "\\" + _imageSubPath + "\\" + _item.MediaName))
                            try
                            {
                                File.Copy(BOLibrary.MediaPath + "\\" + _imageSubPath + "\\" + _item.MediaName, _telreTiaLocation + "\\" + _item.MediaName, true);
                            }
                            catch
                            {
                            }
                    }
                }
            }
            if (order.Supplier.DriversLicense != string.Empty)
            {
                // The folder joins characters 6–9 with characters 2–3: DLabcdefgh.bmp is read from
                // folder efghab, the same rule MovePicturesAction applies to DL .bmp files.
                string _imageSubPath = order.Supplier.DriversLicense.Substring(6, 4) + order.Supplier.DriversLicense.Substring(2, 2);
                if (File.Exists(BOLibrary.MediaPath + "\\" + _imageSubPath + "\\" + order.Supplier.DriversLicense))
                    try
                    {
                        // Copies without overwrite, so if IW8_Images already holds this name the
                        // copy throws and is skipped.
                        File.Copy(BOLibrary.MediaPath + "\\" + _imageSubPath + "\\" + order.Supplier.DriversLicense, _telreTiaLocation + "\\" + order.Supplier.DriversLicense);
                    }
                    catch
                    {
                    }

                // DriversLicense may also be a full path; then that file is copied under its bare
                // file name, again without overwriting.
                if (File.Exists(order.Supplier.DriversLicense))
                    try
                    {
                        File.Copy(order.Supplier.DriversLicense, _telreTiaLocation + "\\" + order.Supplier.DriversLicense.Substring(order.Supplier.DriversLicense.LastIndexOf('\\') + 1));
                    }
                    catch
                    {
                    }
            }
            EDLibrary.TelretiaFileSyncEnabled = true;
        }
        public void RetrieveFiles(string cdnURL)
        {
            // Any failure in building the provider, reading the CDN header or listing objects is
            // swallowed by the outer catch, and MovePictures is then not started.
            try
            {
                string _containerName = "Images_" + BOLibrary.CurrentCompany.iW8_CompanyId + "_" + BOLibrary.CurrentCompany.iW8_LocationId;

                var provider = new CloudFilesProvider(this.cloudIdentity);

                // Reads the CDN header of the container that CreateCloudContainer enabled; its
                // CDNUri is the base of every download URL.
                var container = provider.GetContainerCDNHeader(_containerName, "DFW", this.cloudIdentity);


                String _actualURL = container.CDNUri;

                // Holds the last object name processed; ListObjects returns only names that sort
                // after it, so each run continues where the previous one stopped.
                String _iW8Marker = DBAccess.GetAppSetting("iW8Marker", null, BOLibrary.CurrentCompany, null, null).Value;

                using (WebClient client = new WebClient())
                {
                    IEnumerable<ContainerObject> _containerObjects =
                        provider.ListObjects(_containerName, null, _iW8Marker, null, null, "DFW", false, this.cloudIdentity);

                    foreach (ContainerObject item in _containerObjects)
                    {
                        try
                        {
                            // Both paths are fully resolved, and any object whose name would
                            // resolve outside the media root, e.g. one starting with ..\, is
                            // skipped.
                            string _mediaRoot = Path.GetFullPath(BOLibrary.MediaPath + "\\");
                            string _targetPath = Path.GetFullPath(BOLibrary.MediaPath + "\\" + item.Name);
                            if (!_targetPath.StartsWith(_mediaRoot, StringComparison.OrdinalIgnoreCase))
                                continue;
                            client.DownloadFile(new Uri(_actualURL + "/" + item.Name), _targetPath);
                        }
                        catch (Exception ex)
                        { 
                        }
                        finally
                        {
                            // The marker advances in finally, so a failed or skipped object is not
                            // listed again by later runs; the marker is written once per object.
                            AppSetting _marker = DBAccess.GetAppSetting("iW8Marker", string.Empty, BOLibrary.CurrentCompany, null, null);
                            _marker.Value = item.Name;
                            _marker.Write();
                        }
                    }
                    // Starts filing the downloaded pictures into subfolders; the call returns at
                    // once, so moves may still be running when RetrieveFiles returns.
                    MovePictures();
                }
            }
            catch (Exception ex)
            { 
            }
        }

        public void MovePictures()
        {
            if(BOLibrary.MediaPath != string.Empty)
            {
                Thread _thread;
                // A background thread does not keep the process alive, so moves still in progress
                // stop when the application exits.
                _thread = new Thread(MovePicturesAction);
                _thread.Name = "Move pictures";
                _thread.IsBackground = true;
                _thread.Start();
            }
        }

        #endregion

        #region Private Functions


        private void MovePicturesAction()
        {
            DirectoryInfo _drive = new DirectoryInfo(BOLibrary.MediaPath);

            if (_drive.Exists)
            {
                // Only files directly in the media root are examined; files already in subfolders
                // are left alone.
                FileInfo[] _files = _drive.GetFiles("*.*");
                foreach (FileInfo _file in _files)
                {
                    // Failures in the DL, FP, SIG and SP rules, such as a name too short for its
                    // Substring or a file already moved by an earlier rule, land in the outer
                    // catch and skip the remaining checks for that file only.
                    try
                    {
                        // Each rule below is checked on its own, and the extension test is
                        // case-sensitive, so .JPG files stay put. A " - " name uses the six
                        // characters after its first dash, e.g. "A - 123456 b.jpg" moves to
                        // 123456\.
                        if (_file.Name.Contains(" - ") && _file.Extension == ".jpg")
                            try
                            {
                                DirectoryInfo _subdir = new DirectoryInfo(Path.Combine(_file.Directory.FullName, _file.Name.Split('-')[1].Trim().Substring(0,6)));
                                if (!_subdir.Exists)
                                    _subdir.Create();
                                // File.Move throws when the subfolder already holds a file with
                                // this name, and the file then stays in the root.
                                File.Move(_file.FullName, _subdir + "\\" + _file.Name);
                            }
                            catch (Exception ex)
                            {
                            }
                        // Same folder rule as SyncFiles(Order) uses for DriversLicense:
                        // DLabcdefgh.bmp moves to efghab\.
                        if (_file.Name.StartsWith("DL") && _file.Extension == ".bmp")
                        {
                            DirectoryInfo _subdir = new DirectoryInfo(Path.Combine(_file.Directory.FullName, _file.Name.Substring(6, 4) + _file.Name.Substring(2, 2)));
                            if (!_subdir.Exists)
                                _subdir.Create();
                            File.Move(_file.FullName, _subdir + "\\" + _file.Name);
                        }
                        // FP and SP names use the six characters after the two-letter prefix, e.g.
                        // FP123456.jpg moves to 123456\; SIG uses the six after its three letters.
                        if (_file.Name.StartsWith("FP") && _file.Extension == ".jpg")
                        {
                            DirectoryInfo _subdir = new DirectoryInfo(Path.Combine(_file.Directory.FullName, _file.Name.Substring(2, 6)));
                            if (!_subdir.Exists)
                                _subdir.Create();
                            File.Move(_file.FullName, _subdir + "\\" + _file.Name);
                        }
                        if (_file.Name.StartsWith("SIG") && _file.Extension == ".jpg")
                        {
                            DirectoryInfo _subdir = new DirectoryInfo(Path.Combine(_file.Directory.FullName, _file.Name.Substring(3, 6)));
                            if (!_subdir.Exists)
                                _subdir.Create();
                            File.Move(_file.FullName, _subdir + "\\" + _file.Name);
                        }
                        if (_file.Name.StartsWith("SP") && _file.Extension == ".jpg")
                        {
                            DirectoryInfo _subdir = new DirectoryInfo(Path.Combine(_file.Directory.FullName, _file.Name.Substring(2, 6)));
                            if (!_subdir.Exists)
                                _subdir.Create();
                            File.Move(_file.FullName, _subdir + "\\" + _file.Name);
                        }
                        // CTC_ names shift these rules by four characters: CTC_SP123456.jpg and
                        // CTC_FP123456.jpg read from index 6 and CTC_SIG123456.jpg from index 7.
                        // They never match the bare SP, FP or SIG checks.
                        if (_file.Name.StartsWith("CTC_SP") && _file.Extension == ".jpg")
                            try
                            {
                                DirectoryInfo _subdir = new DirectoryInfo(Path.Combine(_file.Directory.FullName, _file.Name.Substring(6, 6)));
                                if (!_subdir.Exists)
                                    _subdir.Create();
                                File.Move(_file.FullName, _subdir + "\\" + _file.Name);
                            }
                            catch (Exception ex)
                            {
                            }
                        if (_file.Name.StartsWith("CTC_FP") && _file.Extension == ".jpg")
                            try
                            {
                                DirectoryInfo _subdir = new DirectoryInfo(Path.Combine(_file.Directory.FullName, _file.Name.Substring(6, 6)));
                                if (!_subdir.Exists)
                                    _subdir.Create();
                                File.Move(_file.FullName, _subdir + "\\" + _file.Name);
                            }
                            catch (Exception ex)
                            {
                            }
                        if (_file.Name.StartsWith("CTC_SIG") && _file.Extension == ".jpg")
                            try
                            {
                                DirectoryInfo _subdir = new DirectoryInfo(Path.Combine(_file.Directory.FullName, _file.Name.Substring(7, 6)));
                                if (!_subdir.Exists)
                                    _subdir.Create();
                                File.Move(_file.FullName, _subdir + "\\" + _file.Name);
                            }
                            catch (Exception ex)
                            {
                            }
                        
                    }
                    catch (Exception ex)
                    { 

                    }
                }
            }
        }

        #endregion

    }
}
