/*
 * Wraps HttpWebRequest calls to one fixed address. Post sends the stored parameter string as a
 * form body and returns the response text. Get and GetTextHtml fetch a body as bytes or as text,
 * and GetEx pulls one length-prefixed part out of a multipart-style stream. Every request uses a
 * 15-second timeout, network credentials when a user name is set, and the stored cookie, so a
 * cookie captured by Post carries into later calls on the same instance. Post returns failures as
 * strings starting with FAILED, while the other methods throw an Exception with such a message.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Diagnostics;
using System.Threading;

namespace TelreTia.Common.AppManagement
{
    public class HTTPHelper
    {
        private string address;
        private string parameters;
        /// <summary>
        /// Single cookie attached to every request; Post replaces it with the first cookie of any
        /// response that sets cookies.
        /// </summary>
        private Cookie cookie;
        /// <summary>
        /// Raw header text of the most recent response read by any request method; it stays empty
        /// until a response arrives.
        /// </summary>
        private string m_Headers = string.Empty;
        private String m_UserName = String.Empty;
        private String m_Password = String.Empty;

        /// <summary>
        /// Params is the raw form body for Post and is sent as given, so it must already be
        /// URL-encoded.
        /// </summary>
        public HTTPHelper(string Address, string Params)
        {
            this.address = Address;
            this.parameters = Params;
            cookie = null;
        }

        /// <summary>
        /// The body is left empty, so Post from an instance built here sends a zero-length body.
        /// </summary>
        public HTTPHelper(string Address, string userName, string password)
        {
            this.address = Address;
            this.parameters = string.Empty;
            this.cookie = null;
            UserName = userName;
            Password = password;
        }

        #region Properties

        public String UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        public String Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        public Cookie Cookie
        {
            get { return cookie; }
            set { cookie = value; }
        }

        /// <summary>
        /// Read-only; each request method overwrites it with the headers of its latest response.
        /// </summary>
        public String Headers
        {
            get { return m_Headers; }
        }
        #endregion

        public string Post()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "POST";
            request.Timeout = 15000;
            request.CookieContainer = new CookieContainer();

            // Credentials are attached only for a non-empty user name; the default empty string
            // leaves the request anonymous.
            if (UserName.Length != 0)
                request.Credentials = new NetworkCredential(UserName, Password);

            if (cookie != null)
            {
                request.CookieContainer.Add(cookie);
                // The cookie travels twice: once in the container and once as a plain header named
                // after the cookie.
                request.Headers.Add(cookie.Name, cookie.Value);
            }

            // ASCII encoding turns each non-ASCII character into '?', so the body must already be
            // ASCII, as URL-encoded form data is.
            byte[] data = Encoding.ASCII.GetBytes(parameters);

            Stream sr = null;
            try
            {
                // ContentLength must be set before the request stream is opened, because the body
                // length is fixed from that point on.
                request.ContentLength = data.Length;
                sr = request.GetRequestStream();
                sr.Write(data, 0, data.Length);
            }
            catch (WebException ex)
            {
                return string.Format("FAILED:  HttpPost: Request error, Message = {0}, Address = {1}, Parameters = {2}", ex.Message, address, parameters);
            }
            finally
            {
                // Closing the request stream completes the body. The finally block runs on both
                // the success path and the error return.
                if (sr != null)
                    sr.Close();
            }

            try
            {
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // Only the first response cookie is kept, and it replaces the earlier one for
                // later calls.
                if (response.Cookies.Count > 0)
                    cookie = response.Cookies[0];

                if (response == null)
                {
                    return string.Format("FAILED:  Null web response, Address = {1}, Parameters = {2}", address, parameters);
                }

                m_Headers = response.Headers.ToString();
                using (response)
                using (StreamReader s = new StreamReader(response.GetResponseStream()))
                    return s.ReadToEnd().Trim();
            }
            catch (WebException ex)
            {
                return string.Format("FAILED:  HttpPost: Response error, Message = {0}, Address = {1}, Parameters = {2}", ex.Message, address, parameters);
            }
        }

        public Byte[] Get()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "GET";
                request.Timeout = 15000;
                request.CookieContainer = new CookieContainer();

                if (UserName.Length != 0)
                    request.Credentials = new NetworkCredential(UserName, Password);

                if (cookie != null)
                    request.CookieContainer.Add(cookie);


                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    m_Headers = response.Headers.ToString();
                    // The byte count comes from Content-Length. ReadUpTo stops at that count, or
                    // earlier if the stream ends, so the array can be shorter than the header
                    // claims.
                    Int32 length = Convert.ToInt32(response.GetResponseHeader("Content-Length"));
                    BinaryReader s = new BinaryReader(response.GetResponseStream());
                    Byte[] imageData = ReadUpTo(s.BaseStream, length);
                    response.Close();
                    return imageData; 
                }
                
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("FAILED:  HttpGet: Response error, Message = {0}, Address = {1}", ex.Message, address, parameters));
            }
        }

        /// <summary>
        /// Makes two GETs to the same address. The first reads just enough to learn the part
        /// length, and the second reads the header plus body and returns only the body bytes.
        /// </summary>
        public Byte[] GetEx()
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;

            try
            {
                request = (HttpWebRequest)WebRequest.Create(address);
                request.Timeout = 15000;
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "GET";
                request.CookieContainer = new CookieContainer();

                if (!string.IsNullOrEmpty(UserName))
                    request.Credentials = new NetworkCredential(UserName, Password);

                if (cookie != null)
                    request.CookieContainer.Add(cookie);

                response = (HttpWebResponse)request.GetResponse();

                m_Headers = response.Headers.ToString();

                DateTime now = DateTime.Now;

                BinaryReader s = new BinaryReader(response.GetResponseStream());
                // Only the first 80 bytes are examined, so the blank line that ends the part
                // header has to fall within them.
                Byte[] imageData = s.ReadBytes(80);


                String headerText = String.Empty;
                Int32 j = 0;
                foreach (Byte b in imageData)
                {
                    headerText += ((Char)b).ToString();
                    j++;
                    if (j > 100)
                        break;
                }

                // offset lands just past the blank line that ends the part header. For example, a
                // blank line starting at index 60 gives offset 64, the first body byte.
                Int32 offset = headerText.IndexOf("\r\n\r\n") + 4;
                String partHeader = headerText.Substring(0, offset);

                partHeader = partHeader.Replace("\r", String.Empty).Replace("\n", String.Empty);
                // With line breaks removed, the header is split on colons and the last piece is
                // read as the length, so Content-Length must be the final header line. For
                // example, '...Content-Length: 5120' yields ' 5120', which Convert.ToInt32 parses
                // as 5120.
                String[] array = partHeader.Split(':');

                Int32 length = Convert.ToInt32(array[array.GetUpperBound(0)]);


                // The first response only supplies the length. It is closed, and a fresh request
                // below reads header and body together.
                response.Close();

                request = (HttpWebRequest)WebRequest.Create(address);
                request.Timeout = 15000;
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "GET";
                request.CookieContainer = new CookieContainer();

                if (!string.IsNullOrEmpty(UserName))
                    request.Credentials = new NetworkCredential(UserName, Password);

                if (cookie != null)
                    request.CookieContainer.Add(cookie);

                response = (HttpWebResponse)request.GetResponse();

                s = new BinaryReader(response.GetResponseStream());
                // The read covers header plus body with 1000 bytes of slack. For example, length
                // 5120 and offset 64 read up to 6184 bytes.
                imageData = ReadUpTo(s.BaseStream, length + offset + 1000);

                headerText = String.Empty;
                j = 0;

                foreach (Byte b in imageData)
                {
                    headerText += ((Char)b).ToString();
                    j++;
                    if (j > 100)
                        break;
                }

                // The header is parsed again from the second response, because the part it
                // delivered may differ in size from the first one.
                offset = headerText.IndexOf("\r\n\r\n") + 4;
                partHeader = headerText.Substring(0, offset);

                partHeader = partHeader.Replace("\r", String.Empty).Replace("\n", String.Empty);
                array = partHeader.Split(':');

                length = Convert.ToInt32(array[array.GetUpperBound(0)]);

                // This check keeps the copy below within the received bytes when the stream ends
                // early or the length field is larger than the data.
                if (length < 0 || offset < 0 || offset > imageData.Length || length > imageData.Length - offset)
                    throw new InvalidDataException("Frame length does not match the received data.");

                Byte[] output = new Byte[length];
                Array.Copy(imageData, offset, output, 0, length);

                // The elapsed time covers both requests and is written only to debug output.
                TimeSpan dif = DateTime.Now.Subtract(now);
                Debug.WriteLine(dif.Milliseconds);

                response.Close();

                return output;
            }
            catch (Exception ex)
            {
                // The response is closed here as well, because the exception may come after it was
                // opened.
                if (response != null)
                    response.Close();

                // When the current thread carries this exact name, it is aborted instead of going
                // on to the throw below.
                if (Thread.CurrentThread.Name == "Show cameras")
                    Thread.CurrentThread.Abort();

                throw new Exception(string.Format(
                    "FAILED:  HttpPost: Response error, Message = {0}, Address = {1}, Parameters = {2}",
                    ex.Message, address, parameters));
            }
        }

        /// <summary>
        /// Reads until count bytes are collected or the stream reports no more data. A negative
        /// count is rejected, and a count of 0 returns an empty array.
        /// </summary>
        private static Byte[] ReadUpTo(Stream stream, Int32 count)
        {
            if (count < 0)
                throw new ArgumentOutOfRangeException("count");

            using (MemoryStream ms = new MemoryStream())
            {
                Byte[] buffer = new Byte[8192];
                while (ms.Length < count)
                {
                    // Each read asks for at most the remaining bytes, so the total never
                    // overshoots. For example, a count of 20000 reads chunks of 8192, 8192 and
                    // 3616.
                    Int32 read = stream.Read(buffer, 0, (Int32)Math.Min(buffer.Length, count - ms.Length));
                    if (read <= 0)
                        break;
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        public string GetTextHtml()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
                request.ContentType = "Text/Html";
                request.Method = "GET";
                request.Timeout = 15000;
                request.CookieContainer = new CookieContainer();

                if (UserName.Length != 0)
                    request.Credentials = new NetworkCredential(UserName, Password);

                if (cookie != null)
                    request.CookieContainer.Add(cookie);

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                m_Headers = response.Headers.ToString();

                // Both the response and the reader are disposed once the whole body has been read
                // as trimmed text.
                using (response)
                using (StreamReader s = new StreamReader(response.GetResponseStream()))
                    return s.ReadToEnd().Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("FAILED:  HttpPost: Response error, Message = {0}, Address = {1}", ex.Message, address, parameters));
            }
        }
    }
}
