/*
 * Talks to a networked camera device over HTTP using a session cookie, and returns or saves single
 * channel frames scaled to 384x288. Initialize stores the address, credentials and output folder
 * and clears the cookie. Connect posts to the device root and keeps the cookie it gets back.
 * Disconnect posts the logout request with that cookie and then drops it. The image methods refuse
 * to run without a cookie, so Initialize must come before Connect, and calling Initialize again
 * means connecting again.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Xml.Serialization;
using TelreTia.Devices.Common;
using System.Windows.Forms;
using TelreTia.Common.AppManagement;

namespace TelreTia.Devices
{
    public class SanyoDSR3706 : Device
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
        public string Target1;
        public string Target2;
        public string Target3;
        public string Target4;
        public string Target5;
        public string Target6;
        // Public methods
        public void Initialize(string ipAddress, string userName, string password, string picturesPath)
        {
            m_IPAddress = ipAddress;
            m_UserName = userName;
            m_Password = password;
            m_PicturesPath = picturesPath;

            this.cookie = null;

            DirectoryInfo di = new DirectoryInfo(m_PicturesPath);
            if (!di.Exists) di.Create();
        }
        public string IPAddress { get { return m_IPAddress; } set { m_IPAddress = value; } }
        public string UserName { get { return m_UserName; } set { m_UserName = value; } }
        public string Password { get { return m_Password; } set { m_Password = value; } }
        public bool Connected { get { return m_Connected; }  }
        public string PicturesPath { get { return m_PicturesPath; } set { m_PicturesPath = value; } }
        public void Connect()
        {
            // Posts to the bare device address with the user name and password. The cookie the
            // helper holds afterwards becomes the session for later requests. If Post throws, the
            // cookie and the connected flag stay unchanged.
            m_HTTPhelper = new HTTPHelper(String.Concat("http://", IPAddress), UserName, Password);
            m_HTTPhelper.Post();
            cookie = m_HTTPhelper.Cookie;
            m_Connected = true;
        }

        public void Disconnect()
        {
            // The logout request carries the current cookie. The cookie and flag are cleared only
            // after Post returns, so a failed logout leaves the session state in place.
            m_HTTPhelper = new HTTPHelper(String.Concat("http://", IPAddress, "/discon.cgi"), UserName, Password);
            m_HTTPhelper.Cookie = cookie;
            m_HTTPhelper.Post();
            cookie = null;
            m_Connected = false;
        }
        public string AquirePhotoAndSave(int camera)
        {
            // Both a cookie and the connected flag are required; the single | evaluates both sides
            // but gives the same result as ||.
            if (cookie == null | !m_Connected) throw new Exception("Camera disconnected!");

            // The channel is chosen by ch: camera 4 requests /liveimg.cgi?ch=4&scr_mode=1, the
            // same URL GetPicture uses.
            m_HTTPhelper = new HTTPHelper(String.Concat("http://", IPAddress, "/liveimg.cgi?ch=", camera, "&scr_mode=1"), UserName, Password); 
            m_HTTPhelper.Cookie = cookie;

            Byte[] lb_Data = m_HTTPhelper.Get();
            MemoryStream lo_Ms = new MemoryStream(lb_Data);
            Bitmap bitmap = new Bitmap(lo_Ms);

            string fileName = String.Concat(DateTime.Now.ToString("yyyyMMddHHmmss_"), camera, ".jpg");
            
            try
            {
                // Measured before resizing, since every resized frame is 384 wide; frames under 10
                // pixels wide get the red notice.
                bool error = (bitmap.Width < 10);

                // If ResizeBitmap throws, bitmap still refers to the original, which the finally
                // block then disposes.
                Bitmap original = bitmap;
                bitmap = ResizeBitmap(bitmap, 384, 288);
                original.Dispose();

                if (error)
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        // The 383 by 287 outline spans pixels 0 to 383 and 0 to 287, tracing the
                        // edge of the 384x288 frame.
                        g.DrawRectangle(new Pen(Color.Red), 0, 0, 383, 287);
                        g.DrawString(String.Concat("CAMERA ", camera, "\r\nUNAVAILABLE!"), new Font("Verdana", 20), new SolidBrush(Color.Red), 40, 40);
                        g.DrawString("Date: " + DateTime.Now.ToString(), new Font("Verdana", 12), new SolidBrush(Color.Red), 44, 120);
                    }

                System.Drawing.Imaging.EncoderParameter ep = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                System.Drawing.Imaging.ImageCodecInfo ici = GetEncoderInfo("image/jpeg");
                System.Drawing.Imaging.EncoderParameters ep2 = new System.Drawing.Imaging.EncoderParameters(1);
                ep2.Param[0] = ep;

                // A backslash is added only when the folder path lacks a trailing one.
                bitmap.Save(m_PicturesPath + (m_PicturesPath.EndsWith(@"\") ? string.Empty : @"\") + fileName, ici, ep2);
            }
            catch { throw; }
            finally { bitmap.Dispose(); }

            // Returned only after the save succeeded.
            return fileName;
        }

        public Bitmap GetPicture(int camera)
        {
            if (cookie == null | !m_Connected) throw new Exception("Camera disconnected!");

            m_HTTPhelper = new HTTPHelper(String.Concat("http://", IPAddress, "/liveimg.cgi?ch=", camera, "&scr_mode=1"), UserName, Password);
            m_HTTPhelper.Cookie = cookie;

            Byte[] lb_Data = m_HTTPhelper.Get();
            MemoryStream lo_Ms = new MemoryStream(lb_Data);
            Bitmap bitmap = new Bitmap(lo_Ms);

            // Errors in resizing or drawing are swallowed. The caller receives the original frame
            // if resizing failed, otherwise the resized one, and owns it.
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
        /// Stretches to the exact size given, ignoring aspect ratio. The input remains the caller's
        /// to dispose.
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
        /// Returns the first installed encoder whose MIME type matches exactly, or null if none
        /// does.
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
