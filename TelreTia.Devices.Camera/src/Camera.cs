/*
 * Grabs single frames from a network camera or a local DirectShow video device and files them as
 * JPEG pictures on disk. GetPicture picks a fetch path from CameraClass and from whether
 * EDLibrary.CurrentApplication is one of two listed applications. It reads the image over HTTP
 * through HTTPHelper or HttpWebRequest, or wraps a Capture buffer that AquireCaptures set up, and
 * in most cases it falls back to the Properties.Resources.Close image when a fetch fails.
 * AquirePhotoAndSave encodes a frame at a quality taken from ImageQuality, RenamePictures later
 * adds a "N - " prefix, and MovePicturesAction moves prefixed files into the save folder and then
 * into monthly subfolders; MovePictures starts it on a background thread after each save and on a
 * 60-second timer. Start must run before any capture, because it creates the folders, sets the
 * connected flag and arms the timer; Load and Save map every setting to row 0 of the "Camera"
 * table in DeviceConfiguration.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Threading;
using System.Timers;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DirectShowLib;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Camera device built on Device; its capture and file-moving methods check IsStarted from the
    /// base class before doing any work, and its settings live in the "Camera" table that the
    /// constructor adds to DeviceConfiguration.
    /// </summary>
    public class Camera : Device
    {
        string m_IPAddress = string.Empty;
        string m_UserName = string.Empty;
        string m_Password = string.Empty;
        string m_PicturesPath = string.Empty;
        string m_DefaultPicturesPath = string.Empty;
        /// <summary>
        /// Only Connect sets this to true and only Disconnect sets it to false; while it is false,
        /// several GetPicture cases throw "Camera disconnected!" instead of fetching.
        /// </summary>
        bool m_Connected = false;
        bool m_IsFacialCamera = false;

        /// <summary>
        /// Selects the GetPicture branch and the case switched on by Connect and Disconnect; Load
        /// replaces this default with the stored "CameraClass" value.
        /// </summary>
        CameraClasses m_CameraClass = CameraClasses.IQeye;
        /// <summary>
        /// ImageQuality sets the JPEG encoder quality in AquirePhotoAndSave and, cast to int, is
        /// also sent in one HTTP query string; ImageSize is used only in that query.
        /// </summary>
        Qualities m_ImageQuality;
        ImageSizes m_ImageSize;
        /// <summary>
        /// Initialize clears it on each Start, and the cases that call GetEx attach this same
        /// instance to their HTTPHelper; the Cookie property lets outside code read or replace it.
        /// </summary>
        System.Net.Cookie cookie;
        /// <summary>
        /// A fresh HTTPHelper replaces this on each HTTP fetch that uses one, so it only ever holds
        /// the latest request's helper.
        /// </summary>
        HTTPHelper m_HTTPHelper = null;
        /// <summary>
        /// Round-trips through Load and Save, with 1000 as the default when the stored column is
        /// missing or null.
        /// </summary>
        int m_RefreshInterval = 1000;

        public string CameraName = "";

        /// <summary>
        /// Read only in the first GetPicture branch for the Other class: when true, the frame comes
        /// from a local Capture; when false, it is fetched over HTTP.
        /// </summary>
        public bool Touchless = false;
        
        /// <summary>
        /// Holds the last mover thread so that MovePictures can decline to start a second pass
        /// while this one is still alive.
        /// </summary>
        Thread m_PicturesThread = null;

        /// <summary>
        /// Scale devices are matched by Guid in Load and stored by FileName in Save; the four slots
        /// are independent and any of them may stay null.
        /// </summary>
        public Scale Target1;
        public Scale Target2;
        public Scale Target3;
        public Scale Target4;

        /// <summary>
        /// Filled by AquireCaptures and indexed one-based by GetPicture, so camera 1 reads
        /// Captures[0], camera 2 reads Captures[1], and so on.
        /// </summary>
        public List<Capture> Captures = new List<Capture>();

        /// <summary>
        /// The interval of 60 * 1000 ms gives a 60-second period. Start enables the timer, and its
        /// Elapsed handler runs on a thread pool thread and calls MovePictures, which returns at
        /// once when the camera is not started.
        /// </summary>
        System.Timers.Timer m_MovePricturesTimer = new System.Timers.Timer(60 * 1000);

        /// <summary>
        /// Set at the start of a GetPicture read and cleared in its finally block; a call that
        /// finds it true returns m_LastPicture instead of contacting the camera.
        /// </summary>
        bool m_GetPictureInProgress = false;
        /// <summary>
        /// The bitmap most recently returned by GetPicture, reused when a read is skipped. It is
        /// the same object the earlier caller received, not a copy, and it stays null until the
        /// first read completes.
        /// </summary>
        Bitmap m_LastPicture = null;



        /// <summary>
        /// Sets the device type, moves the "Camera" schema table into DeviceConfiguration so that
        /// Load can read it and Save can write it, and points both picture paths at the device
        /// folder plus "Media".
        /// </summary>
        public Camera()
            : base()
        {
            DeviceType = DeviceType.Camera;

            // New configuration
            var tmpDataSet = new CameraDefinition();
            DataTable tmpTable = tmpDataSet.Tables["Camera"];
            // A DataTable can belong to only one DataSet, so it must leave the temporary
            // CameraDefinition set before DeviceConfiguration can take it; adding it first would
            // throw.
            tmpDataSet.Tables.Remove(tmpTable);
            DeviceConfiguration.Tables.Add(tmpTable);

            // Default pictures path
            m_DefaultPicturesPath = m_PicturesPath = DevicesLibrary.GetDevicePath(DeviceType.Camera) + "Media";

        }

        /// <summary>
        /// Start calls this before Connect. It resets the shared cookie and makes sure that the
        /// save folder and the default folder exist, so that later saves and moves have a target.
        /// </summary>
        public void Initialize()
        {
            // Cookie will be clear at Start
            cookie = null;

            // The save path comes from Load's "SavePath" or falls back to the default; when the
            // two paths are equal, the second check below finds the folder already present.
            var picturesFolderInfo = new DirectoryInfo(m_PicturesPath);
            if (!picturesFolderInfo.Exists) picturesFolderInfo.Create();

            var defaultFolderInfo = new DirectoryInfo(m_DefaultPicturesPath);
            if (!defaultFolderInfo.Exists) defaultFolderInfo.Create();
        }

        /// <summary>
        /// Gets or sets the ip address.
        /// </summary>
        /// <value>The ip address.</value>
        public string IPAddress
        {
            get { return m_IPAddress; }
            set { m_IPAddress = value; }
        }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        /// <summary>
        /// Gets a value indicating whether [connected].
        /// </summary>
        /// <value><c>true</c> if [connected]; otherwise, <c>false</c>.</value>
        public bool Connected
        {
            get { return m_Connected; }
        }

        /// <summary>
        /// Gets or sets the pictures path.
        /// </summary>
        /// <value>The pictures path.</value>
        public string PicturesPath
        {
            get { return m_PicturesPath; }
            set { m_PicturesPath = value; }
        }

        /// <summary>
        /// Gets the default pictures path.
        /// </summary>
        /// <value>The default pictures path.</value>
        public string DefaultPicturesPath
        {
            get { return m_DefaultPicturesPath; }
        }

        /// <summary>
        /// Gets or sets the quality.
        /// </summary>
        /// <value>The quality.</value>
        public Qualities ImageQuality
        {
            get { return m_ImageQuality; }
            set { m_ImageQuality = value; }
        }

        /// <summary>
        /// Gets or sets the size of the image.
        /// </summary>
        /// <value>The size of the image.</value>
        public ImageSizes ImageSize
        {
            get { return m_ImageSize; }
            set { m_ImageSize = value; }
        }

        /// <summary>
        /// Gets or sets the cookie.
        /// </summary>
        /// <value>The cookie.</value>
        public System.Net.Cookie Cookie
        {
            get { return cookie; }
            set { cookie = value; }
        }

        /// <summary>
        /// Gets or sets the camera class.
        /// </summary>
        /// <value>The camera class.</value>
        public CameraClasses CameraClass
        {
            get { return m_CameraClass; }
            set { m_CameraClass = value; }
        }

        public int RefreshInterval
        {
            get
            {
                return m_RefreshInterval;
            }
            set
            {
                m_RefreshInterval = value;
            }
        }

        public bool IsFacialCamera
        {
            get { return m_IsFacialCamera; }
            set { m_IsFacialCamera = value; }
        }



        /* COMMUNICATION *****************************************************************************/

        /// <summary>
        /// Connects the specified URL.
        /// </summary>
        public void Connect()
        {
            // Every case in this switch only breaks, so for any CameraClass the only effect is
            // setting the connected flag below. Start calls this after Initialize, so the
            // GetPicture cases that check m_Connected do not throw.
            switch (CameraClass)
            {
                case CameraClasses.IQeye:
                    break;

                case CameraClasses.Moxa:
                    break;

                case CameraClasses.Sanyo:
                    
                    break;

                case CameraClasses.Axis:

                    break;
                case CameraClasses.Toshiba:

                    break;
                case CameraClasses.VivoTek:

                    break;
                case CameraClasses.Panasonic:

                    break;
                case CameraClasses.ACTi:

                    break;
                case CameraClasses.IntelliNet:

                    break;
                case CameraClasses.Standard:
                case CameraClasses.Standard2:
                    
                    break;
                case CameraClasses.Grandstream:
                case CameraClasses.Grandstream2:

                    break;
                case CameraClasses.DLink:

                    break;
                case CameraClasses.TRENDNet:

                    break;

                default:

                    break;
            }
            // Reached for every class, including values without a case of their own, which go
            // through default.
            m_Connected = true;
        }

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        public void Disconnect()
        {
            // Like Connect, every case here is empty. Stop calls this after base.Stop, and its
            // only effect is clearing m_Connected.
            switch (CameraClass)
            {
                case CameraClasses.IQeye:
                    
                    break;

                case CameraClasses.Moxa:
                    
                    break;

                case CameraClasses.Sanyo:
                    
                    break;

                case CameraClasses.Axis:

                    break;
                case CameraClasses.Toshiba:

                    break;
                case CameraClasses.VivoTek:

                    break;
                case CameraClasses.Panasonic:

                    break;
                case CameraClasses.ACTi:

                    break;
                case CameraClasses.IntelliNet:

                    break;
                case CameraClasses.Standard:
                case CameraClasses.Standard2:

                    break;
                case CameraClasses.Grandstream:
                case CameraClasses.Grandstream2:

                    break;
                case CameraClasses.DLink:

                    break;
                case CameraClasses.TRENDNet:

                    break;

                default:

                    break;
            }
            m_Connected = false;
        }



        /* WORKER ************************************************************************************/

        public string AquirePhotoAndSave(int camera)
        {
            // GetPicture may return null when the camera is not started, the cached previous frame
            // when a read is already running, or the fallback image when a fetch fails.
            var aBitmap = GetPicture(camera);

            long Quality = 100;
            // Maps the quality setting to a JPEG encoder quality: Excellent gives 100, Detailed
            // 90, Good 80, Standard 70, and any other value 60. The initial 100 is always
            // replaced.
            switch (ImageQuality)
            {
                case Qualities.Excellent: 
                    Quality = 100; 
                    break;
                case Qualities.Detailed:  
                    Quality = 90; 
                    break;
                case Qualities.Good:      
                    Quality = 80; 
                    break;
                case Qualities.Standard:  
                    Quality = 70; 
                    break;
                default:                     
                    Quality = 60;
                    break;
            }

            // A single EncoderParameters entry carries the quality as a long; GetEncoderInfo finds
            // the installed encoder whose MimeType is "image/jpeg".
            System.Drawing.Imaging.EncoderParameter qualityParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, Quality);
            System.Drawing.Imaging.ImageCodecInfo jpegCodec = GetEncoderInfo("image/jpeg");
            System.Drawing.Imaging.EncoderParameters encoderParams = new System.Drawing.Imaging.EncoderParameters(1);
            encoderParams.Param[0] = qualityParam;

            // The name is the local time as 18 digits (year, month, day, hour, minute, second,
            // then four fractional-second digits), an underscore, the camera number and ".jpg";
            // for camera 2 that is 18 digits followed by "_2.jpg". The name contains no " - ", so
            // the mover leaves the file alone until RenamePictures adds a prefix.
            string myImageName = DateTime.Now.ToString("yyyyMMddHHmmssffff_") + camera + ".jpg";

            // For the two listed applications, the default folder is overwritten with PicturesPath
            // and keeps that value for the life of the object. This makes the two paths equal, so
            // the first step of MovePicturesAction no longer runs.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.FeedIT || EDLibrary.CurrentApplication == TelreTiaApplications.FeedITLite)
                m_DefaultPicturesPath = PicturesPath;

            // A backslash is added only when the folder does not already end with one, so folders
            // written with or without a trailing separator give the same full path.
            if (aBitmap != null)
                aBitmap.Save(m_DefaultPicturesPath + (m_DefaultPicturesPath.EndsWith(@"\") ? string.Empty : @"\") + myImageName, jpegCodec, encoderParams);
            else
                throw new Exception("Picture was not acquired from camera " + Name + "!");

            // Child thread will do this
            MovePictures();

            return myImageName;
        }
        /// <summary>
        /// Uses the same capture and encoding as the one-argument overload, but prefixes the name
        /// with depNum and " - ", so the file is already in the form that MovePicturesAction moves.
        /// </summary>
        public string AquirePhotoAndSave(int camera, string depNum)
        {
            var aBitmap = GetPicture(camera);

            long Quality = 100;
            switch (ImageQuality)
            {
                case Qualities.Excellent:
                    Quality = 100;
                    break;
                case Qualities.Detailed:
                    Quality = 90;
                    break;
                case Qualities.Good:
                    Quality = 80;
                    break;
                case Qualities.Standard:
                    Quality = 70;
                    break;
                default:
                    Quality = 60;
                    break;
            }

            System.Drawing.Imaging.EncoderParameter qualityParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, Quality);
            System.Drawing.Imaging.ImageCodecInfo jpegCodec = GetEncoderInfo("image/jpeg");
            System.Drawing.Imaging.EncoderParameters encoderParams = new System.Drawing.Imaging.EncoderParameters(1);
            encoderParams.Param[0] = qualityParam;

            // For depNum "17" and camera 1, the name is "17 - " followed by the 18 timestamp
            // digits and "_1.jpg". The monthly mover later takes the text after the first '-' and
            // uses its first six characters as the folder name.
            string myImageName = depNum + " - " + DateTime.Now.ToString("yyyyMMddHHmmssffff_") + camera + ".jpg";

            if (EDLibrary.CurrentApplication == TelreTiaApplications.FeedIT || EDLibrary.CurrentApplication == TelreTiaApplications.FeedITLite)
                m_DefaultPicturesPath = PicturesPath;

            aBitmap.Save(m_DefaultPicturesPath + (m_DefaultPicturesPath.EndsWith(@"\") ? string.Empty : @"\") + myImageName, jpegCodec, encoderParams);

            // Child thread will do this
            MovePictures();

            return myImageName;
        }

        /// <summary>
        /// Aquires the captures.
        /// </summary>
        public void AquireCaptures()
        {
            // Creates one Capture per DirectShow video input device index and requests 640 by 480
            // at 24 from each, which matches the size and 24-bit RGB format that GetPicture uses
            // to wrap their buffers.
            try
            {
                //Enumerate all USBCameras on system
                DsDevice[] systemCameras = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);

                // Stops at the device count or at four, whichever is smaller, and leaves the list
                // unchanged when there are no devices. The method appends, so a second call adds
                // another set after any entries already present.
                for (int i = 0; (i < systemCameras.Length) && (i < 4); i++)
                {
                    Capture aCapture = new Capture(i, 640, 480, 24);
                    Captures.Add(aCapture);
                }
            }
            catch (Exception)
            {
                // Any failure, whether in enumeration or in a Capture constructor, empties the
                // whole list, including entries added earlier. GetPicture then finds no capture
                // for any index.
                Captures.Clear();
            }


        }

        /// <summary>
        /// Gets the picture.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <returns></returns>
        public Bitmap GetPicture(int camera)
        {
            Bitmap myBitmap = null;
            byte[] myBytes = null;
            byte[] buffer = null;
            MemoryStream myStream = null;
            int readBytes = 0;
            int offset = 0;

            // A stopped camera returns null without contacting the device; the one-argument
            // AquirePhotoAndSave turns that null into an exception.
            if (!IsStarted)
                return null;

            // While a read is running, a second call writes a skipped-read line to the debug
            // output and returns the previous frame, which is null before the first read
            // completes.
            if (m_GetPictureInProgress)
            {
                Debug.WriteLine(DateTime.Now.ToString(" HH:mm:ss.fff") + " [CAMERA " + Name + " READ SKIPPED]");
                return m_LastPicture;
            }
            else
            {
                try
                {
                    // The flag is set inside the try so that the finally block below clears it on
                    // every exit, whether a bitmap is returned or an exception escapes.
                    m_GetPictureInProgress = true;

                    // Two parallel switches follow. This branch runs for the two listed
                    // applications and lets exceptions from the HTTPHelper cases reach the caller;
                    // the else branch wraps nearly every case in a catch that returns the
                    // Properties.Resources.Close image.
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.FeedIT || EDLibrary.CurrentApplication == TelreTiaApplications.FeedITLite)
                    {
                        switch (CameraClass)
                        {
                            case CameraClasses.IQeye:
                                if (!m_Connected)
                                    throw new Exception("Camera disconnected!");

                                // No credentials are sent. The response bytes are decoded directly
                                // as a Bitmap, so in this branch any network or decode failure
                                // reaches the caller.
                                m_HTTPHelper = new HTTPHelper("http://" + IPAddress + "/now.jpg?snap=pre", string.Empty, string.Empty);
                                myBytes = m_HTTPHelper.Get();
                                myStream = new MemoryStream(myBytes);
                                myBitmap = new Bitmap(myStream);
                                break;

                            case CameraClasses.Moxa:
                                // The camera number and the integer values of m_ImageQuality and
                                // m_ImageSize go into the query string, and the shared cookie is
                                // attached before GetEx is called.
                                m_HTTPHelper = new HTTPHelper("http://" + IPAddress + "/cgi-bin/video.jpg?cam=" + camera + "&quality=" + (int)m_ImageQuality + "&size=" + (int)m_ImageSize, UserName, Password);
                                m_HTTPHelper.Cookie = cookie;
                                myBytes = m_HTTPHelper.GetEx();
                                myStream = new MemoryStream(myBytes);
                                myBitmap = new Bitmap(myStream);
                                break;

                            // This case and default leave myBitmap null, so the method returns
                            // null and also stores null as the last picture.
                            case CameraClasses.Sanyo:

                                break;

                            case CameraClasses.Axis:

                                // Most HTTP cases use this fetch pattern: request credentials on
                                // an HttpWebRequest, the response read into a 1,000,000-byte
                                // buffer, and only the first offset bytes decoded.
                                string url = "http://" + this.IPAddress + "/axis-cgi/jpg/image.cgi";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest HttpWReq = (HttpWebRequest)WebRequest.Create(url);
                                HttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    // Timeout is in milliseconds and bounds GetResponse; reads
                                    // from the response stream are governed by ReadWriteTimeout,
                                    // which keeps its default.
                                    HttpWReq.Timeout = 5000;

                                    using (WebResponse Wresp = HttpWReq.GetResponse())
                                    using (Stream mystream = Wresp.GetResponseStream())
                                    {
                                        // Each Read asks for up to 100,000 bytes at the running
                                        // offset and returns 0 at the end of the stream. Once
                                        // offset passes 900,000, the requested span no longer fits
                                        // in the buffer, so Read throws and the catch substitutes
                                        // the fallback image.
                                        while ((readBytes = mystream.Read(buffer, offset, 100000)) != 0)
                                        {
                                            offset = offset + readBytes;
                                        }
                                    }
                                    // The MemoryStream covers exactly the bytes received; a
                                    // 45,000-byte JPEG, for example, is decoded from buffer[0] to
                                    // buffer[44999]. The cast relies on Image.FromStream returning
                                    // a Bitmap for raster data such as JPEG.
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    // Any failure, including a timeout, an HTTP error status or
                                    // undecodable data, yields the Properties.Resources.Close
                                    // image rather than an exception, so callers get a non-null
                                    // bitmap either way.
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;
                            case CameraClasses.DLink:

                                string dlinkurl = "http://" + this.IPAddress + "/image/jpeg.cgi";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest dlinkHttpWReq = (HttpWebRequest)WebRequest.Create(dlinkurl);
                                dlinkHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    dlinkHttpWReq.Timeout = 5000;

                                    WebResponse dlinkWresp = dlinkHttpWReq.GetResponse();
                                    Stream dlinkmystream = dlinkWresp.GetResponseStream();

                                    while ((readBytes = dlinkmystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    dlinkWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;
                            case CameraClasses.Grandstream:

                                string grandurl = "http://" + this.IPAddress + "/snapshot/view0.jpg";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest grandHttpWReq = (HttpWebRequest)WebRequest.Create(grandurl);
                                grandHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    // No Timeout is set here, so GetResponse waits up to
                                    // HttpWebRequest's default of 100 seconds.
                                    WebResponse grandWresp = grandHttpWReq.GetResponse();
                                    Stream grandmystream = grandWresp.GetResponseStream();

                                    while ((readBytes = grandmystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    grandWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));

                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;
                            case CameraClasses.Grandstream2:
                                m_HTTPHelper = new HTTPHelper("http://" + this.IPAddress + "/snapshot/view0.jpg", UserName, Password);
                                myBytes = m_HTTPHelper.Get();
                                myStream = new MemoryStream(myBytes);
                                myBitmap = new Bitmap(myStream);

                                break;
                            case CameraClasses.Standard:

                                // The configured address is used unchanged as the request URL, so
                                // it must include its own scheme and path. This case allows 10
                                // seconds in this branch and 2 seconds in the other.
                                string standardurl = this.IPAddress;
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest standardHttpWReq = (HttpWebRequest)WebRequest.Create(standardurl);
                                standardHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    standardHttpWReq.Timeout = 10000;

                                    WebResponse standardWresp = standardHttpWReq.GetResponse();
                                    Stream standardmystream = standardWresp.GetResponseStream();

                                    while ((readBytes = standardmystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    standardWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;
                            case CameraClasses.Standard2:
                                // As with Standard, the address is handed to HTTPHelper as the
                                // complete URL.
                                m_HTTPHelper = new HTTPHelper(this.IPAddress, UserName, Password);
                                myBytes = m_HTTPHelper.Get();
                                myStream = new MemoryStream(myBytes);
                                myBitmap = new Bitmap(myStream);
                                break;

                            case CameraClasses.ACTi:
                                // The user name and password are sent both in the query string and
                                // as request credentials.
                                string actiurl = "http://" + this.IPAddress + "/cgi-bin/encoder?USER=" + UserName + "&PWD=" + Password + "&SNAPSHOT";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest actiHttpWReq = (HttpWebRequest)WebRequest.Create(actiurl);
                                actiHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    WebResponse actiWresp = actiHttpWReq.GetResponse();
                                    Stream actimystream = actiWresp.GetResponseStream();

                                    while ((readBytes = actimystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    actiWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;

                            case CameraClasses.IntelliNet:
                                string intelliurl = "http://" + this.IPAddress + "/jpg/image.jpg";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest intelliHttpWReq = (HttpWebRequest)WebRequest.Create(intelliurl);
                                intelliHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    WebResponse intelliWresp = intelliHttpWReq.GetResponse();
                                    Stream intellimystream = intelliWresp.GetResponseStream();

                                    while ((readBytes = intellimystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    intelliWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;

                            case CameraClasses.Panasonic:

                                // The resolution is fixed in the URL, so this request does not
                                // follow the ImageSize setting.
                                string panasonicurl = "http://" + this.IPAddress + "/SnapshotJPEG?Resolution=640×480";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest panasonicHttpWReq = (HttpWebRequest)WebRequest.Create(panasonicurl);
                                panasonicHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    WebResponse panasonicWresp = panasonicHttpWReq.GetResponse();
                                    Stream panasonicmystream = panasonicWresp.GetResponseStream();

                                    while ((readBytes = panasonicmystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    panasonicWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;

                            case CameraClasses.Toshiba:

                                string toshibaurl = "http://" + this.IPAddress + "/cgi-bin/viewer/video.jpg";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest toshibaHttpWReq = (HttpWebRequest)WebRequest.Create(toshibaurl);
                                toshibaHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    WebResponse toshibaWresp = toshibaHttpWReq.GetResponse();
                                    Stream toshibamystream = toshibaWresp.GetResponseStream();

                                    // This case reads in steps of 10,000 bytes instead of 100,000,
                                    // so Read rejects the span only after offset passes 990,000.
                                    while ((readBytes = toshibamystream.Read(buffer, offset, 10000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    toshibaWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;

                            case CameraClasses.VivoTek:

                                string vivotekurl = "http://" + this.IPAddress + "/cgi-bin/viewer/video.jpg";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest vivotekHttpWReq = (HttpWebRequest)WebRequest.Create(vivotekurl);
                                vivotekHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    WebResponse vivotekWresp = vivotekHttpWReq.GetResponse();
                                    Stream vivotekmystream = vivotekWresp.GetResponseStream();

                                    while ((readBytes = vivotekmystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    vivotekWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;

                            case CameraClasses.TRENDNet:

                                string trendnetUrl = "http://" + this.IPAddress + "/streaming/channels/1/picture";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest trendnetHttpWReq = (HttpWebRequest)WebRequest.Create(trendnetUrl);
                                trendnetHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    trendnetHttpWReq.Timeout = 5000;

                                    WebResponse trendnetWresp = trendnetHttpWReq.GetResponse();
                                    Stream trendnetMystream = trendnetWresp.GetResponseStream();

                                    while ((readBytes = trendnetMystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    trendnetWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;

                            case CameraClasses.Other:
                                // With Touchless set, camera is a one-based index into Captures;
                                // without it, the frame is fetched over HTTP like the other
                                // network cases.
                                if (Touchless)
                                {
                                    // Only the upper bound is checked. A camera of 0 or below
                                    // makes Captures[camera - 1] throw
                                    // ArgumentOutOfRangeException, which escapes to the caller in
                                    // this branch, while a camera above Count leaves myBitmap
                                    // null.
                                    if (camera <= Captures.Count)
                                    {
                                        Capture aCapture = Captures[(camera - 1)];
                                        // This Bitmap constructor wraps the capture's memory at
                                        // BufferPtr with the given stride instead of copying it,
                                        // so the image stays valid only while that capture buffer
                                        // exists.
                                        Bitmap bmp = new Bitmap(640, 480, aCapture.Stride, PixelFormat.Format24bppRgb, aCapture.BufferPtr);
                                        // Rotate180FlipX has the same net effect as a vertical
                                        // flip: the top and bottom rows swap and left and right
                                        // stay as they were.
                                        bmp.RotateFlip(RotateFlipType.Rotate180FlipX);
                                        myBitmap = bmp;
                                    }
                                }
                                else
                                {
                                    string url2 = "http://" + this.IPAddress + "/cgi-bin/viewer/video.jpg";

                                    buffer = new byte[1000000];
                                    readBytes = 0;
                                    offset = 0;

                                    HttpWebRequest HttpWReq2 = (HttpWebRequest)WebRequest.Create(url2);
                                    HttpWReq2.Credentials = new NetworkCredential(UserName, Password);
                                    try
                                    {
                                        WebResponse Wresp = HttpWReq2.GetResponse();
                                        Stream mystream = Wresp.GetResponseStream();

                                        while ((readBytes = mystream.Read(buffer, offset, 100000)) != 0)
                                        {
                                            offset = offset + readBytes;
                                        }
                                        Wresp.Close();
                                        myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                    }
                                    catch
                                    {
                                        myBitmap = Properties.Resources.Close;
                                    }
                                }
                                break;
                            case CameraClasses.SonySNCEB60X:
                                if (!m_Connected)
                                    throw new Exception("Camera disconnected!");

                                m_HTTPHelper = new HTTPHelper("http://" + IPAddress + @"//oneshotimage.jpg", string.Empty, string.Empty);
                                myBytes = m_HTTPHelper.Get();

                                myStream = new MemoryStream(myBytes);
                                myBitmap = new Bitmap(myStream);
                                break;

                            default:

                                break;


                        }
                    }
                    else
                    {
                        // Used for every other application. Each case catches its own fetch
                        // failures and returns the fallback image, but the not-connected checks
                        // sit outside those try blocks and still throw.
                        switch (CameraClass)
                        {
                            case CameraClasses.IQeye:
                                if (!m_Connected)
                                    throw new Exception("Camera disconnected!");

                                try
                                {
                                    m_HTTPHelper = new HTTPHelper("http://" + IPAddress + "/now.jpg?snap=pre", string.Empty, string.Empty);
                                    myBytes = m_HTTPHelper.Get();

                                    myStream = new MemoryStream(myBytes);
                                    myBitmap = new Bitmap(myStream);
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;

                            case CameraClasses.Moxa:
                                try
                                {
                                    // When the device Name contains "254", a different CGI path
                                    // with chindex set to camera is fetched through the
                                    // two-argument HTTPHelper constructor and Get; otherwise the
                                    // quality and size query shown above is sent through GetEx.
                                    if (Name.Contains("254"))
                                        m_HTTPHelper = new HTTPHelper("http://" + IPAddress + "/moxa-cgi/getSnapShot.cgi?chindex=" + camera, "");
                                    else
                                        m_HTTPHelper = new HTTPHelper("http://" + IPAddress + "/cgi-bin/video.jpg?cam=" + camera + "&quality=" + (int)m_ImageQuality + "&size=" + (int)m_ImageSize, UserName, Password);
                                    m_HTTPHelper.Cookie = cookie;
                                    if (Name.Contains("254"))
                                        myBytes = m_HTTPHelper.Get();
                                    else
                                        myBytes = m_HTTPHelper.GetEx();

                                    myStream = new MemoryStream(myBytes);
                                    myBitmap = new Bitmap(myStream);
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;

                            case CameraClasses.Sanyo:

                                break;

                            case CameraClasses.Axis:

                                string url = "http://" + this.IPAddress + "/axis-cgi/jpg/image.cgi";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest HttpWReq = (HttpWebRequest)WebRequest.Create(url);
                                HttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    try
                                    {
                                        HttpWReq.Timeout = 5000;

                                        WebResponse Wresp = HttpWReq.GetResponse();
                                        Stream mystream = Wresp.GetResponseStream();

                                        while ((readBytes = mystream.Read(buffer, offset, 100000)) != 0)
                                        {
                                            offset = offset + readBytes;
                                        }
                                        Wresp.Close();
                                        myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                    }
                                    catch (Exception)
                                    {
                                        myBitmap = Properties.Resources.Close;
                                    }
                                }
                                finally
                                {
                                    // Dropping the reference to the 1,000,000-byte buffer makes it
                                    // unreachable before the collection below. This finally runs
                                    // whether or not the inner catch handled an error.
                                    buffer = null;
                                }
                                break;
                            case CameraClasses.DLink:

                                string dlinkurl = "http://" + this.IPAddress + "/image/jpeg.cgi";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest dlinkHttpWReq = (HttpWebRequest)WebRequest.Create(dlinkurl);
                                dlinkHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    // Most timeouts in this branch are 2 seconds, against 5 or 10
                                    // seconds in the first branch.
                                    dlinkHttpWReq.Timeout = 2000;

                                    WebResponse dlinkWresp = dlinkHttpWReq.GetResponse();
                                    Stream dlinkmystream = dlinkWresp.GetResponseStream();

                                    while ((readBytes = dlinkmystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    dlinkWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;
                            case CameraClasses.Grandstream:

                                string grandurl = "http://" + this.IPAddress + "/snapshot/view0.jpg";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest grandHttpWReq = (HttpWebRequest)WebRequest.Create(grandurl);
                                grandHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    WebResponse grandWresp = grandHttpWReq.GetResponse();
                                    Stream grandmystream = grandWresp.GetResponseStream();

                                    while ((readBytes = grandmystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    grandWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));

                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;
                            case CameraClasses.Standard:

                                string standardurl = this.IPAddress;
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest standardHttpWReq = (HttpWebRequest)WebRequest.Create(standardurl);
                                standardHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    standardHttpWReq.Timeout = 2000;

                                    WebResponse standardWresp = standardHttpWReq.GetResponse();
                                    Stream standardmystream = standardWresp.GetResponseStream();

                                    while ((readBytes = standardmystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    standardWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;
                            case CameraClasses.Standard2:
                                try
                                {
                                    m_HTTPHelper = new HTTPHelper(this.IPAddress, UserName, Password);
                                    myBytes = m_HTTPHelper.Get();

                                    myStream = new MemoryStream(myBytes);
                                    myBitmap = new Bitmap(myStream);
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;
                            // Four classes share this case and request the same
                            // "/cgi-bin/viewer/video.jpg" path, whereas the first branch gives two
                            // of them URLs of their own.
                            case CameraClasses.Toshiba:
                            case CameraClasses.VivoTek:
                            case CameraClasses.ACTi:
                            case CameraClasses.IntelliNet:

                                string toshibaurl = "http://" + this.IPAddress + "/cgi-bin/viewer/video.jpg";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest toshibaHttpWReq = (HttpWebRequest)WebRequest.Create(toshibaurl);
                                toshibaHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    toshibaHttpWReq.Timeout = 2000;

                                    WebResponse toshibaWresp = toshibaHttpWReq.GetResponse();
                                    Stream toshibamystream = toshibaWresp.GetResponseStream();

                                    while ((readBytes = toshibamystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    toshibaWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;
                            // This class has a case only in this branch; in the first branch it
                            // falls through to default and returns null. It also requires Connect
                            // to have run.
                            case CameraClasses.ParkIT:
                                if (!m_Connected)
                                    throw new Exception("Camera disconnected!");

                                try
                                {
                                    m_HTTPHelper = new HTTPHelper("http://" + IPAddress + "/scapture?capture=last", string.Empty, string.Empty);
                                    myBytes = m_HTTPHelper.Get();

                                    myStream = new MemoryStream(myBytes);
                                    myBitmap = new Bitmap(myStream);
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;
                            case CameraClasses.Other:
                                try
                                {
                                    // The Touchless flag is not checked here. An index below 1
                                    // throws inside the try and yields the fallback image, and an
                                    // index above Count leaves the result null.
                                    if (camera <= Captures.Count)
                                    {
                                        Capture aCapture = Captures[(camera - 1)];
                                        Bitmap bmp = new Bitmap(640, 480, aCapture.Stride, PixelFormat.Format24bppRgb, aCapture.BufferPtr);
                                        bmp.RotateFlip(RotateFlipType.Rotate180FlipX);
                                        myBitmap = bmp;
                                    }
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;
                            case CameraClasses.SonySNCEB60X:
                                if (!m_Connected)
                                    throw new Exception("Camera disconnected!");

                                try
                                {
                                    m_HTTPHelper = new HTTPHelper("http://" + IPAddress + @"//oneshotimage.jpg", string.Empty, string.Empty);
                                    myBytes = m_HTTPHelper.Get();

                                    myStream = new MemoryStream(myBytes);
                                    myBitmap = new Bitmap(myStream);
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;
                            case CameraClasses.TRENDNet:

                                string trendnetUrl = "http://" + this.IPAddress + "/streaming/channels/1/picture";
                                buffer = new byte[1000000];
                                readBytes = 0;
                                offset = 0;

                                HttpWebRequest trendnetHttpWReq = (HttpWebRequest)WebRequest.Create(trendnetUrl);
                                trendnetHttpWReq.Credentials = new NetworkCredential(UserName, Password);
                                try
                                {
                                    trendnetHttpWReq.Timeout = 2000;

                                    WebResponse trendnetWresp = trendnetHttpWReq.GetResponse();
                                    Stream trendnetMystream = trendnetWresp.GetResponseStream();

                                    while ((readBytes = trendnetMystream.Read(buffer, offset, 100000)) != 0)
                                    {
                                        offset = offset + readBytes;
                                    }
                                    trendnetWresp.Close();
                                    myBitmap = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(buffer, 0, offset));
                                }
                                catch
                                {
                                    myBitmap = Properties.Resources.Close;
                                }
                                break;

                            default:

                                break;
                        }
                    }

                    // Requests a generation 0 collection in Optimized mode, which lets the runtime
                    // decide whether collecting now is worthwhile; the per-call buffers and
                    // streams are unreachable by this point.
                    System.GC.Collect(0, GCCollectionMode.Optimized);

                    // Only a read that completes updates the cached frame; if an exception escaped
                    // above, m_LastPicture keeps its earlier value.
                    m_LastPicture = myBitmap;
                    return myBitmap;
                }
                finally
                {
                    // Clearing the flag here means a failed read does not block later calls, which
                    // would otherwise keep receiving the cached frame.
                    m_GetPictureInProgress = false;
                }
            }
        }

        /// <summary>
        /// Gets the thumbnail.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <returns></returns>
        public Bitmap GetThumbnail(int camera)
        {
            // Returns the full-size frame from GetPicture, with the same null, cached and fallback
            // results; no scaling is applied.
            return GetPicture(camera);
        }

        /// <summary>
        /// Resizes the bitmap.
        /// </summary>
        /// <param name="imgToResize">The img to resize.</param>
        /// <param name="nWidth">Width of the n.</param>
        /// <param name="nHeight">Height of the n.</param>
        /// <returns></returns>
        public Bitmap ResizeBitmap(Bitmap imgToResize, int nWidth, int nHeight)
        {
            // Draws the source stretched to exactly nWidth by nHeight, so the aspect ratio is not
            // kept; a 640 by 480 frame drawn at 160 by 160, for example, shrinks by a factor of 4
            // across and 3 down. The caller owns both the source and the returned bitmap.
            Bitmap b = new Bitmap(nWidth, nHeight);
            Graphics g = Graphics.FromImage(b);
            // HighQualityBicubic is the slowest GDI+ interpolation mode and the one that
            // prefilters when shrinking.
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            g.DrawImage(imgToResize, 0, 0, nWidth, nHeight);
            g.Dispose();

            return b;
        }

        /// <summary>
        /// Gets the encoder info.
        /// </summary>
        /// <param name="mimeType">Type of the mime.</param>
        /// <returns></returns>
        public ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            // Searches the installed GDI+ encoders in order and compares MimeType with ==, so the
            // match is exact and case-sensitive. It returns the first match, or null when no
            // encoder has that type.
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();

            for (int j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Adds the prefix to saved pictures. medias is a comma-separated list of final names such
        /// as "17 - " plus timestamp and "_1.jpg". For each name, the file without the
        /// "depRunningNo - " part is looked up in the picture folder and renamed to the full name,
        /// and files that are not found are skipped without error.
        /// </summary>
        public void RenamePictures(string medias, string depRunningNo)
        {
            // Split keeps empty entries and does not trim, so any spaces after commas become part
            // of the file names that are looked up.
            string[] myMedias = medias.Split(',');
            foreach (string myMedia in myMedias)
            {
                // The folder is worked out again for each item: the device folder plus "Media" by
                // default, or PicturesPath for the two listed applications. This matches where
                // AquirePhotoAndSave writes in each case.
                string destination = DevicesLibrary.GetDevicePath(DeviceType.Camera) + @"Media"; ;
                if (EDLibrary.CurrentApplication == TelreTiaApplications.FeedIT || EDLibrary.CurrentApplication == TelreTiaApplications.FeedITLite)
                    destination = PicturesPath;

                // Replace removes every occurrence of the prefix text, not only a leading one; for
                // "17 - " plus timestamp, it looks for the bare timestamp name that the
                // one-argument save produced.
                var myMediaInfo = new FileInfo(destination + @"\" + myMedia.Replace(depRunningNo + " - ", string.Empty));
                // FileInfo.MoveTo throws when the target name already exists, and nothing here
                // catches that, so the remaining names in the list are not processed.
                if (myMediaInfo.Exists)
                    myMediaInfo.MoveTo(destination + @"\" + myMedia);
            }
        }

        /// <summary>
        /// Starts MovePicturesAction on a new thread and returns at once, so neither
        /// AquirePhotoAndSave nor the timer waits for the file moves.
        /// </summary>
        public void MovePictures()
        {
            // The method must not try to move pictures if the camera has been stopped
            if (!IsStarted)
                return;

            // At most one mover runs at a time. A request that arrives while it is alive is
            // dropped, not queued, and files left behind are picked up by the next save or timer
            // tick.
            if (m_PicturesThread != null && m_PicturesThread.IsAlive)
                return;

            m_PicturesThread = new Thread(new ThreadStart(MovePicturesAction));
            m_PicturesThread.Name = "Move pictures";
            // As a background thread, the mover does not keep the process alive, so a pass still
            // in progress can be cut short when the process exits.
            m_PicturesThread.IsBackground = true;

            m_PicturesThread.Start();
        }

        /// <summary>
        /// Runs two passes. First, prefixed JPEGs leave the default folder for the save folder;
        /// then every prefixed JPEG in the save folder goes into a subfolder named after the year
        /// and month in its timestamp. Files without " - " in their name are never touched.
        /// </summary>
        void MovePicturesAction()
        {
            // First move every picture in default folder to the save path folder
            if (m_DefaultPicturesPath != m_PicturesPath)
            {
                // The default folder is expected to exist, since Initialize creates it on Start;
                // this listing is not wrapped in a try.
                var defaultFolderInfo = new DirectoryInfo(m_DefaultPicturesPath);
                var defaultPictures = defaultFolderInfo.GetFiles("*.jpg");
                foreach (var defaultPicture in defaultPictures)
                {
                    try
                    {
                        // Only prefixed names are moved, and each keeps its name in the save
                        // folder.
                        if (defaultPicture.Name.Contains(" - "))
                            File.Move(defaultPicture.FullName, m_PicturesPath + @"\" + defaultPicture.Name);
                    }
                    catch
                    {
                        // The first failed move, such as a clash with an existing file of the same
                        // name, ends this pass, and the remaining files wait for the next run.
                        break;
                    }
                }
            }

            // Move every picture to the respective monthly folder
            FileInfo[] picturesFiles;
            // If the save folder cannot be listed, the error is logged to the database and the
            // whole monthly pass is skipped.
            try
            {
                var saveFolderInfo = new DirectoryInfo(m_PicturesPath);
                picturesFiles = saveFolderInfo.GetFiles("*.jpg");
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, "Move pictures to monthly folder", ex.ToString(), null, null, string.Empty);
                return;
            }

            foreach (var picture in picturesFiles)
            {
                try
                {
                    // Uses the same " - " filter, so unprefixed pictures from the one-argument
                    // AquirePhotoAndSave stay in place until RenamePictures prefixes them.
                    if (picture.Name.Contains(" - "))
                    {
                        // For "17 - " plus the 18-digit timestamp and "_1.jpg", Split('-')[1] is
                        // the space-led timestamp part, Trim drops the space, and Substring(0, 6)
                        // keeps the four year digits and two month digits, which name a folder
                        // inside the picture's own folder. The prefix must contain no '-', and a
                        // part shorter than six characters makes Substring throw into the catch.
                        var monthFolderInfo = new DirectoryInfo(Path.Combine(picture.Directory.FullName, picture.Name.Split('-')[1].Trim().Substring(0, 6)));
                        if (!monthFolderInfo.Exists)
                            monthFolderInfo.Create();

                        // For any application except the first of the two listed ones, an existing
                        // file of the same name in the month folder is kept and the incoming file
                        // is renamed instead of being moved over it.
                        if (EDLibrary.CurrentApplication != TelreTiaApplications.FeedIT)
                        {
                            var fileInfo = new System.IO.FileInfo(monthFolderInfo + @"\" + picture.Name);

                            if (fileInfo.Exists)
                            {
                                // The incoming file gets the current local time as 14 digits
                                // before the extension, for example the original name without
                                // ".jpg", a dot, 14 digits and ".jpg". Replace removes every
                                // ".jpg" in the name, not only the last one.
                                File.Move(picture.FullName, monthFolderInfo + @"\" + picture.Name.Replace(".jpg", string.Empty) + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg");
                                continue;
                            }
                        }

                        // For the first listed application, this move also runs without any
                        // existence check; File.Move does not overwrite, so a name clash throws
                        // and the catch below handles it.
                        File.Move(picture.FullName, monthFolderInfo + @"\" + picture.Name);
                    }
                }
                catch (Exception ex)
                {
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, "Move pictures to monthly folder", ex.ToString(), null, null, string.Empty);
                    // One logged error stops the loop, and the later files wait for the next run.
                    break;
                }
            }
        }

        /// <summary>
        /// Each tick only asks MovePictures to start a pass; the guards there decide whether
        /// anything runs.
        /// </summary>
        void MovePricturesTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            MovePictures();
        }

        /* OBJECT ************************************************************************************/

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public override void Load()
        {
            // base.Load runs first. If FileName is still null afterwards, nothing is read and
            // every field keeps its current value.
            base.Load();

            if (FileName == null)
                return;

            // All settings come from row 0, so an empty table makes Rows[0] throw.
            var tmpTable = DeviceConfiguration.Tables["Camera"];

            m_IPAddress = Convert.ToString(tmpTable.Rows[0]["IPAddress"]);
            m_UserName = Convert.ToString(tmpTable.Rows[0]["UserName"]);
            m_Password = Convert.ToString(tmpTable.Rows[0]["Password"]);
            // Enum.Parse throws ArgumentException for text that names no member, so a bad stored
            // value stops Load at that point with the earlier fields already set.
            m_ImageQuality = (Qualities)Enum.Parse(typeof(Qualities), tmpTable.Rows[0]["ImageQuality"].ToString());
            m_ImageSize = (ImageSizes)Enum.Parse(typeof(ImageSizes), tmpTable.Rows[0]["ImageSize"].ToString());
            m_CameraClass = (CameraClasses)Enum.Parse(typeof(CameraClasses), tmpTable.Rows[0]["CameraClass"].ToString());
            // RefreshInterval and SavePath are optional: a missing column or DBNull gives 1000 and
            // the default pictures path. The unboxing cast requires the stored value to be an
            // Int32 already.
            m_RefreshInterval = (tmpTable.Columns.Contains("RefreshInterval") && tmpTable.Rows[0]["RefreshInterval"] != DBNull.Value) ? (int)tmpTable.Rows[0]["RefreshInterval"] : 1000;
            m_PicturesPath = (tmpTable.Columns.Contains("SavePath") && tmpTable.Rows[0]["SavePath"] != DBNull.Value) ? Convert.ToString(tmpTable.Rows[0]["SavePath"]) : m_DefaultPicturesPath;

            // These columns are read without a Contains check, so they must exist in the table;
            // DBNull in IsFacialCamera or Touchless reads as false.
            m_IsFacialCamera = tmpTable.Rows[0]["IsFacialCamera"] != DBNull.Value ? Convert.ToBoolean(tmpTable.Rows[0]["IsFacialCamera"]) : false;
            CameraName = Convert.ToString(tmpTable.Rows[0]["CameraName"]);

            Touchless = tmpTable.Rows[0]["Touchless"] != DBNull.Value ? Convert.ToBoolean(tmpTable.Rows[0]["Touchless"]) : false;

            // Each Scale column holds a file name as written by Save. The device extension is
            // stripped and the rest is compared with each loaded scale's Guid string; a null or
            // empty column, or no match, leaves the target at its previous value.
            if ((tmpTable.Rows[0]["Scale1"] != DBNull.Value) && tmpTable.Rows[0]["Scale1"].ToString().Length > 0)
            {
                foreach (var myDevice in CameraLibrary.Scales.Values)
                {
                    // The comparison is exact string equality against Guid.ToString(), which uses
                    // the lowercase hyphenated format, so a match requires the stored file name to
                    // be exactly that text followed by the extension.
                    if (myDevice.Guid.ToString() == tmpTable.Rows[0]["Scale1"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        Target1 = myDevice;
                        break;
                    }

                }
            }
            if ((tmpTable.Rows[0]["Scale2"] != DBNull.Value) && tmpTable.Rows[0]["Scale2"].ToString().Length > 0)
            {
                foreach (var myDevice in CameraLibrary.Scales.Values)
                {
                    if (myDevice.Guid.ToString() == tmpTable.Rows[0]["Scale2"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        Target2 = myDevice;
                        break;
                    }

                }
            }
            if ((tmpTable.Rows[0]["Scale3"] != DBNull.Value) && tmpTable.Rows[0]["Scale3"].ToString().Length > 0)
            {
                foreach (var myDevice in CameraLibrary.Scales.Values)
                {
                    if (myDevice.Guid.ToString() == tmpTable.Rows[0]["Scale3"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        Target3 = myDevice;
                        break;
                    }

                }
            }
            if ((tmpTable.Rows[0]["Scale4"] != DBNull.Value) && tmpTable.Rows[0]["Scale4"].ToString().Length > 0)
            {
                foreach (var myDevice in CameraLibrary.Scales.Values)
                {
                    if (myDevice.Guid.ToString() == tmpTable.Rows[0]["Scale4"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        Target4 = myDevice;
                        break;
                    }

                }

            }
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public override void Save()
        {
            // Makes sure the save folder exists before anything is written. If it cannot be
            // created, the original exception is replaced by one that names the path, and the
            // table is left unchanged.
            if (!Directory.Exists(m_PicturesPath))
            {
                try
                {
                    Directory.CreateDirectory(m_PicturesPath);
                }
                catch
                {
                    throw new Exception("Selected path does not exists or is not accessible!\r\n" + m_PicturesPath);
                }
            }

            var tmpTable = DeviceConfiguration.Tables["Camera"];

            // The single settings row is added on the first save, and later saves overwrite row 0
            // in place.
            if (tmpTable.Rows.Count == 0)
                tmpTable.Rows.Add(tmpTable.NewRow());

            tmpTable.Rows[0]["IPAddress"] = m_IPAddress;
            tmpTable.Rows[0]["UserName"] = m_UserName;
            tmpTable.Rows[0]["Password"] = m_Password;
            tmpTable.Rows[0]["ImageQuality"] = m_ImageQuality;
            tmpTable.Rows[0]["ImageSize"] = m_ImageSize;
            tmpTable.Rows[0]["CameraClass"] = m_CameraClass;
            tmpTable.Rows[0]["RefreshInterval"] = RefreshInterval;
            tmpTable.Rows[0]["SavePath"] = PicturesPath;
            // Unassigned targets are stored as empty strings, which Load skips.
            tmpTable.Rows[0]["Scale1"] = Target1 == null ? string.Empty : Target1.FileName;
            tmpTable.Rows[0]["Scale2"] = Target2 == null ? string.Empty : Target2.FileName;
            tmpTable.Rows[0]["Scale3"] = Target3 == null ? string.Empty : Target3.FileName;
            tmpTable.Rows[0]["Scale4"] = Target4 == null ? string.Empty : Target4.FileName;

            tmpTable.Rows[0]["IsFacialCamera"] = m_IsFacialCamera;

            tmpTable.Rows[0]["CameraName"] = CameraName;

            tmpTable.Rows[0]["Touchless"] = Touchless;

            // base.Save is called only after every column is filled, so it sees the current
            // values.
            base.Save();
        }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public override void Start()
        {
            try
            {
                // Calling Start on a camera that is already started does nothing, so Initialize
                // and Connect run once per start.
                if (IsStarted)
                    return;

                // Needs to wait a bit in order to let device close all its sub-processes
                Thread.Sleep(50);

                base.Start();

                // Initialize runs before Connect; together they clear the cookie, create both
                // picture folders and set m_Connected.
                Initialize();

                Connect();

                // Removing the handler before adding it keeps exactly one subscription across stop
                // and start cycles, so each tick calls MovePictures once.
                m_MovePricturesTimer.Elapsed -= MovePricturesTimer_Elapsed;
                m_MovePricturesTimer.Elapsed += MovePricturesTimer_Elapsed;
                // Stop does not disable the timer; ticks after Stop reach MovePictures, which
                // returns at once while the camera is not started.
                m_MovePricturesTimer.Enabled = true;

                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, Name, "Camera started", string.Empty, null, null, string.Empty);
            }
            catch (Exception ex)
            {
                // Failures are logged with their message and stack trace and then rethrown. The
                // camera may be partly started at this point, for example with base.Start done but
                // Connect not yet run.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, ex.Message, ex.StackTrace, null, null, string.Empty);
                throw ex;
            }
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public override void Stop()
        {
            try
            {
                if (!IsStarted)
                    return;

                // base.Stop runs before Disconnect, and both run only when the camera was started.
                base.Stop();

                Disconnect();

                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, Name, "Camera stopped", string.Empty, null, null, string.Empty);
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, ex.Message, ex.StackTrace, null, null, string.Empty);
                throw ex;
            }
        }
    }
}
