/*
 * Drives a networked camera through its CGI JPEG endpoint and keeps its settings in a Camera table
 * inside the device configuration. The constructor attaches that table. Load and Save move the
 * address, credentials, quality, size and up to four linked Scale targets between the table's
 * first row and the fields. Start and Stop run the base device lifecycle and log the outcome to
 * the database. Image requests build a URL from the camera number and the numeric quality and size
 * settings, fetch the bytes with GetEx and decode them into a bitmap.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using TelreTia.Common.AppManagement;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Xml.Serialization;
using TelreTia.Devices.Common;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using TelreTia.Common.BusinessObjects;
using System.Diagnostics;

namespace TelreTia.Devices
{
    public class MoxaV2140 : Device
    {
        // Private fields
        private string m_IPAddress = string.Empty;
        private string m_UserName = string.Empty;
        private string m_Password = string.Empty;
        private string m_PicturesPath = string.Empty;
        private Qualities m_ImageQuality;
        private ImageSizes m_ImageSize;
        private bool m_Connected = false;
        private System.Net.Cookie cookie;
        // Public properties
        public Scale Target1;
        public Scale Target2;
        public Scale Target3;
        public Scale Target4;
        // Public methods
        public MoxaV2140()
        {
            this.DeviceType = DeviceType.Camera_MoxaV2140;
            CameraDefinition cd = new CameraDefinition();
            DataTable dt = cd.Tables["Camera"];
            // A DataTable can belong to only one table collection at a time, so it is taken out of
            // the freshly built definition before being added to this device's configuration;
            // adding it while still attached would throw.
            cd.Tables.Remove(dt);
            this.DeviceConfiguration.Tables.Add(dt);
        }
        public void Initialize()
        {
            this.cookie = null;

            // Media is appended with no separator, so the folder lands inside the device folder
            // only when GetDevicePath ends with one.
            m_PicturesPath = DevicesLibrary.GetDevicePath(DeviceType.Camera_MoxaV2140) + "Media";

            DirectoryInfo di = new DirectoryInfo(m_PicturesPath);
            if (!di.Exists) di.Create();
        }
        public string IPAddress { get { return m_IPAddress; } set { m_IPAddress = value; } }
        public string UserName { get { return m_UserName; } set { m_UserName = value; } }
        public string Password { get { return m_Password; } set { m_Password = value; } }
        public bool Connected { get { return m_Connected; } }
        public string PicturesPath { get { return m_PicturesPath; } set { m_PicturesPath = value; } }
        public Qualities ImageQuality { get { return m_ImageQuality; } set { m_ImageQuality = value; } }
        public ImageSizes ImageSize { get { return m_ImageSize; } set { m_ImageSize = value; } }
        /// <summary>
        /// Connect and Disconnect only flip the flag reported by Connected. None of the image
        /// methods check it, and this class never sets the cookie passed to requests to anything
        /// but null.
        /// </summary>
        public void Connect()
        {
            m_Connected = true;
        }
        public void Disconnect()
        {
            m_Connected = false;
        }
        public string AquirePhotoAndSave(int camera)
        {
            // The enums are sent as their underlying integers. For camera 2 with quality value 3
            // and size value 1, the URL ends /cgi-bin/video.jpg?cam=2&quality=3&size=1.
            HTTPHelper mHTTPhelper = new HTTPHelper(String.Concat(
                "http://", IPAddress, 
                "/cgi-bin/video.jpg?cam=", camera, "&quality=", (int)m_ImageQuality, "&size=", (int)m_ImageSize), UserName, Password);
            mHTTPhelper.Cookie = cookie;

            Byte[] lb_Data = mHTTPhelper.GetEx();
            // Disposing both the stream and the bitmap here is fine because the frame is fully
            // saved before the using blocks end.
            using (MemoryStream lo_Ms = new MemoryStream(lb_Data))
            using (Bitmap bitmap = new Bitmap(lo_Ms))
            {

            string fileName = String.Concat(DateTime.Now.ToString("yyyyMMddHHmmss_"), camera, ".jpg");
            
            try
            {
                System.Drawing.Imaging.EncoderParameter ep =
                    new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                System.Drawing.Imaging.ImageCodecInfo ici = GetEncoderInfo("image/jpeg");
                System.Drawing.Imaging.EncoderParameters ep2 = new System.Drawing.Imaging.EncoderParameters(1);
                ep2.Param[0] = ep;

                // The frame is saved as received, with no resizing and no unavailable notice, to
                // the Media folder set up by Initialize.
                bitmap.Save(m_PicturesPath + (m_PicturesPath.EndsWith(@"\") ? string.Empty : @"\") + fileName, ici, ep2);
            }
            catch (Exception ex)
            {
                // The failure is logged under this device's name and then rethrown with a bare
                // throw, which keeps the original stack trace.
                ManagerLibrary.LogEventIntoDatabase(
                    EventLogEntryType.Error, this.Name, ex.Message, ex.StackTrace, null, null, string.Empty);
                throw;
            }

            return fileName;
            }
        }
        public Bitmap GetPicture(int camera)
        {
            HTTPHelper mHTTPhelper = new HTTPHelper(String.Concat(
                "http://", IPAddress,
                "/cgi-bin/video.jpg?cam=", camera, "&quality=", (int)m_ImageQuality, "&size=", (int)m_ImageSize), UserName, Password);
            mHTTPhelper.Cookie = cookie;

            // The stream stays open because GDI+ needs it for as long as the bitmap is used. The
            // caller owns the returned bitmap and must dispose it.
            Byte[] lb_Data = mHTTPhelper.GetEx();
            MemoryStream lo_Ms = new MemoryStream(lb_Data);
            Bitmap bitmap = new Bitmap(lo_Ms);

            return bitmap;
        }
        /// <summary>
        /// Ignores the configured settings and always requests quality=1 and size=1 for the given
        /// camera.
        /// </summary>
        public Bitmap GetThumbnail(int camera)
        {
            HTTPHelper mHTTPhelper = new HTTPHelper(String.Concat(
                "http://", IPAddress,
                "/cgi-bin/video.jpg?cam=", camera, "&quality=1&size=1"), UserName, Password);
            mHTTPhelper.Cookie = cookie;

            Byte[] lb_Data = mHTTPhelper.GetEx();
            MemoryStream lo_Ms = new MemoryStream(lb_Data);
            Bitmap bitmap = new Bitmap(lo_Ms);

            return bitmap;
        }
        public Bitmap ResizeBitmap(Bitmap imgToResize, int nWidth, int nHeight)
        {
            Bitmap bmpResized = new Bitmap(nWidth, nHeight);
            Graphics g = Graphics.FromImage(bmpResized);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(imgToResize, 0, 0, nWidth, nHeight);
            g.Dispose();

            return bmpResized;
        }
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (int j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }
        public override void Load()
        {
            base.Load();

            // Without a file name the table is not read, and the fields keep their current values.
            if (this.FileName == null) return;

            DataTable dt = this.DeviceConfiguration.Tables["Camera"];
            // All settings come from row 0, the only row Save writes. Convert.ToString turns a
            // DBNull into an empty string.
            m_IPAddress = Convert.ToString(dt.Rows[0]["IPAddress"]);
            m_UserName = Convert.ToString(dt.Rows[0]["UserName"]);
            m_Password = Convert.ToString(dt.Rows[0]["Password"]);
            // Enum.Parse accepts either a member name or numeric text, so the value Save wrote
            // reads back in either form; an empty string or an unrecognised name throws.
            m_ImageQuality = (Qualities)Enum.Parse(typeof(Qualities), dt.Rows[0]["ImageQuality"].ToString());
            m_ImageSize = (ImageSizes)Enum.Parse(typeof(ImageSizes), dt.Rows[0]["ImageSize"].ToString());

            // Empty or DBNull entries are skipped. Otherwise the stored value is a Scale's file
            // name; removing the device extension leaves its Guid text, which is compared with
            // each known scale. The first match is assigned, and with no match the target keeps
            // its previous value.
            if ((dt.Rows[0]["Scale1"] != System.DBNull.Value)
                && (dt.Rows[0]["Scale1"].ToString().Length > 0))
            {
                foreach (Scale s in CameraLibrary.Scales.Values)
                {
                    if (s.Guid.ToString() == dt.Rows[0]["Scale1"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        this.Target1 = s;
                        break;
                    }
                }
            }
            // Same lookup for the second target; the four blocks differ only in column and field.
            if ((dt.Rows[0]["Scale2"] != System.DBNull.Value)
                && (dt.Rows[0]["Scale2"].ToString().Length > 0))
            {
                foreach (Scale s in CameraLibrary.Scales.Values)
                {
                    if (s.Guid.ToString() == dt.Rows[0]["Scale2"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        this.Target2 = s;
                        break;
                    }
                }
            }
            if ((dt.Rows[0]["Scale3"] != System.DBNull.Value)
                && (dt.Rows[0]["Scale3"].ToString().Length > 0))
            {
                foreach (Scale s in CameraLibrary.Scales.Values)
                {
                    if (s.Guid.ToString() == dt.Rows[0]["Scale3"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        this.Target3 = s;
                        break;
                    }
                }
            }
            if ((dt.Rows[0]["Scale4"] != System.DBNull.Value)
                && (dt.Rows[0]["Scale4"].ToString().Length > 0))
            {
                foreach (Scale s in CameraLibrary.Scales.Values)
                {
                    if (s.Guid.ToString() == dt.Rows[0]["Scale4"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        this.Target4 = s;
                        break;
                    }
                }
            }
        }

        public override void Save()
        {
            DataTable dt = this.DeviceConfiguration.Tables["Camera"];
            // A fresh configuration has no rows, so one is added before writing; later saves
            // overwrite row 0 in place.
            if (dt.Rows.Count == 0) dt.Rows.Add(dt.NewRow());
            dt.Rows[0]["IPAddress"] = m_IPAddress;
            dt.Rows[0]["UserName"] = m_UserName;
            dt.Rows[0]["Password"] = m_Password;
            dt.Rows[0]["ImageQuality"] = m_ImageQuality;
            dt.Rows[0]["ImageSize"] = m_ImageSize;
            // A missing target is written as an empty string, which Load skips. A set target is
            // stored by its file name, from which Load recovers the Guid.
            dt.Rows[0]["Scale1"] = this.Target1 == null ? string.Empty : this.Target1.FileName; 
            dt.Rows[0]["Scale2"] = this.Target2 == null ? string.Empty : this.Target2.FileName; 
            dt.Rows[0]["Scale3"] = this.Target3 == null ? string.Empty : this.Target3.FileName; 
            dt.Rows[0]["Scale4"] = this.Target4 == null ? string.Empty : this.Target4.FileName; 
            // The fields are copied into the table first so that base.Save persists the current
            // values.
            base.Save();
        }

        public override void Start()
        {
            try
            {
                // Calling Start on a running device returns at once, without logging.
                if (this.IsStarted) return;

                Thread.Sleep(50);
                base.Start();

                // Initialize runs after base.Start on every start, clearing the cookie and making
                // sure the Media folder exists. If any step throws, the error is logged and passed
                // on to the caller.
                this.Initialize();

                ManagerLibrary.LogEventIntoDatabase(
                    EventLogEntryType.SuccessAudit, this.Name, "Camera started", string.Empty, null, null, string.Empty);
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(
                    EventLogEntryType.Error, this.Name, ex.Message, ex.StackTrace, null, null, string.Empty);
                throw ex;
            }
        }
        public override void Stop()
        {
            try
            {
                // Stopping a device that is not started returns at once without logging; failures
                // are logged and rethrown as in Start.
                if (!this.IsStarted) return;

                base.Stop();

                ManagerLibrary.LogEventIntoDatabase(
                    EventLogEntryType.SuccessAudit, this.Name, "Camera stopped", string.Empty, null, null, string.Empty);
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(
                    EventLogEntryType.Error, this.Name, ex.Message, ex.StackTrace, null, null, string.Empty);
                throw ex;
            }
        }
    }
}
