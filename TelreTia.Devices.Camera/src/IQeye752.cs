/*
 * Fetches single JPEG frames from a networked camera over HTTP and turns them into fixed 384x288
 * bitmaps, which are either returned to the caller or written to disk. Initialize stores the
 * address, credentials and output folder and clears the session cookie. Both image methods refuse
 * to run unless a cookie is held and the connected flag is set; they then attach that cookie to a
 * new HTTPHelper. Each frame is decoded and stretched to 384x288. When the received image is
 * narrower than 10 pixels, a red camera-unavailable notice is stamped on it.
 */
using System;
using System.Text;
using System.IO;
using TelreTia.Common.AppManagement;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Xml.Serialization;
using TelreTia.Devices.Common;
using System.Windows.Forms;

namespace TelreTia.Devices
{
    public class IQeye752 : Device
    {
        // Private fields
        private HTTPHelper m_HTTPhelper;
        private string m_IPAddress = string.Empty;
        private string m_UserName = string.Empty;
        private string m_Password = string.Empty;
        private string m_PicturesPath = string.Empty;
        private bool m_Connected = false;
        private System.Net.Cookie cookie;
        // Public properties
        public Guid Target1;
        public Guid Target2;
        public Guid Target3;
        public Guid Target4;
        public Guid Target5;
        public Guid Target6;
        // Public methods
        public void Initialize(string ipAddress, string userName, string password, string picturesPath)
        {
            m_IPAddress = ipAddress;
            m_UserName = userName;
            m_Password = password;
            m_PicturesPath = picturesPath;

            this.cookie = null;

            // The output folder is created up front so the saves in AquirePhotoAndSave can write
            // into it; an existing folder is left as it is.
            DirectoryInfo di = new DirectoryInfo(m_PicturesPath);
            if (!di.Exists) di.Create();
        }
        public string IPAddress { get { return m_IPAddress; } set { m_IPAddress = value; } }
        public string UserName { get { return m_UserName; } set { m_UserName = value; } }
        public string Password { get { return m_Password; } set { m_Password = value; } }
        public bool Connected { get { return m_Connected; } }
        public string PicturesPath { get { return m_PicturesPath; } set { m_PicturesPath = value; } }
        public void Connect()
        {
        }
        public void Disconnect()
        {
        }
        public string AquirePhotoAndSave(int camera)
        {
            // The single | evaluates both sides but gives the same result as || here: either a
            // missing cookie or a cleared flag refuses the request.
            if (cookie == null | !m_Connected) throw new Exception("Camera disconnected!");

            // The snapshot URL is requested with empty credentials, so authentication rests on the
            // cookie attached below. The helper lives in a field, so each call replaces the
            // previous one.
            m_HTTPhelper = new HTTPHelper(String.Concat("http://", IPAddress, "/now.jpg?snap=pre"), string.Empty, string.Empty);
            m_HTTPhelper.Cookie = cookie;

            Byte[] lb_Data = m_HTTPhelper.Get();
            // The stream is not disposed: GDI+ needs the source stream alive while a Bitmap built
            // from it is in use.
            MemoryStream lo_Ms = new MemoryStream(lb_Data);
            Bitmap bitmap = new Bitmap(lo_Ms);

            string fileName = String.Concat(DateTime.Now.ToString("yyyyMMddHHmmss_"), camera, ".jpg");
            
            try
            {
                // Width is measured before resizing because every resized frame is 384 wide. A
                // frame under 10 pixels wide is treated as a failed capture and gets the notice
                // below.
                bool error = (bitmap.Width < 10);

                // The extra reference lets the decoded frame be released once the resized copy
                // exists. If ResizeBitmap throws, bitmap still points at the original, and the
                // finally block disposes that.
                Bitmap original = bitmap;
                bitmap = ResizeBitmap(bitmap, 384, 288);
                original.Dispose();

                if (error)
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        // A 383 by 287 outline covers pixels 0 through 383 across and 0 through
                        // 287 down, so the border traces the edge of the 384x288 frame exactly.
                        g.DrawRectangle(new Pen(Color.Red), 0, 0, 383, 287);
                        g.DrawString(String.Concat("CAMERA ", camera, "\r\nUNAVAILABLE!"), new Font("Verdana", 20), new SolidBrush(Color.Red), 40, 40);
                        g.DrawString("Date: " + DateTime.Now.ToString(), new Font("Verdana", 12), new SolidBrush(Color.Red), 44, 120);
                    }

                System.Drawing.Imaging.EncoderParameter ep = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                System.Drawing.Imaging.ImageCodecInfo ici = GetEncoderInfo("image/jpeg");
                System.Drawing.Imaging.EncoderParameters ep2 = new System.Drawing.Imaging.EncoderParameters(1);
                ep2.Param[0] = ep;

                // A backslash is inserted only when the folder path lacks one, so both Pics and
                // Pics\ give Pics\ followed by the file name.
                bitmap.Save(m_PicturesPath + (m_PicturesPath.EndsWith(@"\") ? string.Empty : @"\") + fileName, ici, ep2);
            }
            finally { bitmap.Dispose(); }

            // Returned only after the save succeeded.
            return fileName;
        }
        public Bitmap GetPicture(int camera)
        {
            // Unlike the snapshot in AquirePhotoAndSave, this request asks for a per-channel live
            // image and sends the stored user name and password along with the cookie.
            if (cookie == null | !m_Connected) throw new Exception("Camera disconnected!");

            m_HTTPhelper = new HTTPHelper(String.Concat("http://", IPAddress, "/liveimg.cgi?ch=", camera, "&scr_mode=1"), UserName, Password);
            m_HTTPhelper.Cookie = cookie;

            Byte[] lb_Data = m_HTTPhelper.Get();
            MemoryStream lo_Ms = new MemoryStream(lb_Data);
            Bitmap bitmap = new Bitmap(lo_Ms);

            // Failures while resizing or drawing are swallowed. The caller gets the original frame
            // if resizing failed, or the resized one if only the drawing failed, and must dispose
            // whichever comes back.
            try
            {
                bool error = (bitmap.Width < 10);

                Bitmap original = bitmap;
                bitmap = ResizeBitmap(bitmap, 384, 288);
                original.Dispose();

                if (error)
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.DrawRectangle(new Pen(Color.Red), 0, 0, 383, 287);
                        g.DrawString(String.Concat("CAMERA ", camera, "\r\nUNAVAILABLE!"), new Font("Verdana", 20), new SolidBrush(Color.Red), 40, 40);
                        g.DrawString("Date: " + DateTime.Now.ToString(), new Font("Verdana", 12), new SolidBrush(Color.Red), 44, 120);
                    }
            }
            catch { }

            return bitmap;
        }
        /// <summary>
        /// Stretches to exactly nWidth by nHeight without keeping the aspect ratio. A 640x480 frame
        /// scales by 0.6 on both axes to 384x288, while a 1280x720 frame is scaled 0.3 across and
        /// 0.4 down. The caller keeps ownership of the input and owns the new bitmap.
        /// </summary>
        public Bitmap ResizeBitmap(Bitmap imgToResize, int nWidth, int nHeight)
        {
            Bitmap bmpResized = new Bitmap(nWidth, nHeight);
            Graphics g = Graphics.FromImage(bmpResized);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(imgToResize, 0, 0, nWidth, nHeight);
            g.Dispose();

            return bmpResized;
        }
        /// <summary>
        /// Searches the installed encoders in order for an exact MIME type match and returns null
        /// when none matches.
        /// </summary>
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
    }
}
