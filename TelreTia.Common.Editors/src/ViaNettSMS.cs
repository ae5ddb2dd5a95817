using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Client of the ViaNett SMS service's HTTP interface: one GET of the send address with the
    /// account, sender, receiver and text; the service answers with an ack element whose
    /// errorcode attribute is 0 when the message was accepted.
    /// </summary>
    public class ViaNettSMS
    {
        /// <summary>Result of one send: Success, or the service's error code and message.</summary>
        public class Result
        {
            public bool Success;
            public int ErrorCode;
            public string ErrorMessage;
            public string ReferenceNumber;
        }

        private readonly string m_Username;
        private readonly string m_Password;

        /// <summary>The service's send address.</summary>
        public string Url = "https://smsc.vianett.no/v3/send.ashx";

        public ViaNettSMS(string username, string password)
        {
            m_Username = username;
            m_Password = password;
        }

        public Result sendSMS(string msgSender, string destinationAddress, string message)
        {
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            string query = "?src=" + Encode(msgSender, latin1) +
                           "&dst=" + Encode(destinationAddress, latin1) +
                           "&msg=" + Encode(message, latin1) +
                           "&username=" + Encode(m_Username, latin1) +
                           "&password=" + Encode(m_Password, latin1);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + query);
            request.Method = "GET";
            string answer;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                answer = reader.ReadToEnd();

            return ReadResult(answer);
        }

        /// <summary>Reads the service's ack element; an answer that is no ack counts as failed.</summary>
        internal static Result ReadResult(string answer)
        {
            Result result = new Result { Success = false, ErrorCode = -1, ErrorMessage = answer };
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(answer);
                XmlElement ack = doc.DocumentElement;
                int code;
                if (ack != null && int.TryParse(ack.GetAttribute("errorcode"), out code))
                {
                    result.ErrorCode = code;
                    result.Success = code == 0;
                    result.ErrorMessage = ack.InnerText;
                    result.ReferenceNumber = ack.GetAttribute("refno");
                }
            }
            catch (XmlException)
            {
            }
            return result;
        }

        private static string Encode(string value, Encoding encoding)
        {
            return System.Web.HttpUtility.UrlEncode(value ?? string.Empty, encoding);
        }
    }
}
