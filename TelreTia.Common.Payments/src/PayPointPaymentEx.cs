/*
 * Relays card-payment commands as pipe-delimited text through socket clients kept by
 * ManagerLibrary. COMPort holds "ip:port", and StartCommunication initializes the clients for that
 * endpoint and subscribes the matching ones. Each command is sent as
 * "Paypoint|<COMPort>|<command>|<value>|" followed by ManagerLibrary.EOF. Replies come back
 * through SocketClient_DataReceived into ManageMessage, which raises events or updates
 * IsInBankMode and TransactionDetails.
 */
using System;
using PAYPOINTAPILib;
using System.Diagnostics;
using TelreTia.Common.AppManagement;
using System.Globalization;

namespace TelreTia.Common.Payments
{
    public class PayPointPaymentEx : ICardPayment
    {
        public event EventHandler TransactionDone;
        public event EventHandler TransactionFailed;
        public event EventHandler DisplayChanged;
        public event EventHandler PrinterChanged;
        public event EventHandler CardInserted;
        public event EventHandler CardRemoved;

        private string m_COMPort = string.Empty;
        private int m_BaudRate = 0;
        private string m_Authorization = string.Empty;
        private string m_TransactionDetails = string.Empty;
        /// <summary>
        /// Parsed from COMPort by StartCommunication. Write matches clients against it, so before
        /// that call only clients on port 8020 receive commands.
        /// </summary>
        private int m_TCPPort = 8020;
        /// <summary>
        /// Changed only by IsInBankMode messages from the peer.
        /// </summary>
        private bool m_IsInBankMode = false;

        public PayPointPaymentEx()
        {
        }

        public string COMPort
        {
            get { return m_COMPort; }
            set { m_COMPort = value; }
        }

        public int BaudRate
        {
            get { return m_BaudRate; }
            set { m_BaudRate = value; }
        }
        public string Authorization
        {
            get { return m_Authorization; }
            set { m_Authorization = value; }
        }

        public string TransactionDetails
        {
            get { return m_TransactionDetails; }
            set { m_TransactionDetails = value; }
        }

        public bool IsInBankMode
        {
            get { return m_IsInBankMode; }
        }

        public string BaxNumber
        {
            get { return string.Empty; }
            set {  }
        }

        public string BankAddress
        {
            get { return string.Empty; }
            set {  }
        }

        /// <summary>
        /// COMPort must be "ip:port": without a colon strCOMPort[1] throws, and a non-numeric port
        /// makes Convert.ToInt32 throw.
        /// </summary>
        public void StartCommunication(string appName)
        {
            string[] strCOMPort = COMPort.Split(':');
            m_TCPPort = Convert.ToInt32(strCOMPort[1]);
            InitializeSockets(SocketClient_DataReceived, strCOMPort[0], m_TCPPort);
        }
        public void StopCommunication()
        {
            string[] strCOMPort = COMPort.Split(':');
            // Parses COMPort again instead of using m_TCPPort, so COMPort has to stay the same
            // between start and stop for the same clients to be found.
            DeinitializeSockets(SocketClient_DataReceived, strCOMPort[0], Convert.ToInt32(strCOMPort[1]));
        }
        public void StartTransaction(decimal amount)
        {
            // For amount 12.5 and COMPort "host:8020" this sends
            // "Paypoint|host:8020|StartTransaction|12.5|" followed by EOF. InvariantCulture keeps
            // '.' as the decimal separator whatever the UI culture is.
            Write("Paypoint|" + m_COMPort + "|StartTransaction|" + amount.ToString(CultureInfo.InvariantCulture) + "|" + ManagerLibrary.EOF);
        }
        public void StartReturn(decimal amount)
        {
            Write("Paypoint|" + m_COMPort + "|StartReturn|" + amount.ToString(CultureInfo.InvariantCulture) + "|" + ManagerLibrary.EOF);
        }
        public void CancelTransaction()
        {
            Write("Paypoint|" + m_COMPort + "|CancelTransaction||" + ManagerLibrary.EOF);
        }
        public string StartAuthorisation()
        {
            Write("Paypoint|" + m_COMPort + "|StartAuthorisation||" + ManagerLibrary.EOF);
            return string.Empty;
        }
        public void StartAdjustment(string savedData, decimal amount)
        {
            // Sends two values, savedData and then the amount; savedData is inserted unescaped
            // between '|' separators.
            Write("Paypoint|" + m_COMPort + "|StartAdjustment|" + savedData + "|" + amount.ToString(CultureInfo.InvariantCulture) + "|" + ManagerLibrary.EOF);
        }
        public void StartReconciliation()
        {
            Write("Paypoint|" + m_COMPort + "|StartReconciliation||" + ManagerLibrary.EOF);
        }

        public void ActivateReader()
        {
        }
        public void DeactivateReader()
        {
        }

        #region ISocketCommunication Members


        /// <summary>
        /// Initializes clients for the endpoint under the "PaymentIP" key, then attaches the
        /// handler to every client with that address and port. The delegate is stored in
        /// EventBandler so DeinitializeSockets can remove that same instance.
        /// </summary>
        private void InitializeSockets(SocketMessageEventHandler handler, string ipAddress,int tcpPort)
        {
            ManagerLibrary.InitializeSocketClients("PaymentIP", ipAddress + ":" + tcpPort.ToString());
            foreach (SocketClient client in ManagerLibrary.SocketClients.Values)
            {
                if (client.SocketIPAddress == ipAddress && client.SocketTCPPort == tcpPort) 
                    client.DataReceived += client.EventBandler = new SocketMessageEventHandler(handler);
            }
        }

        private void DeinitializeSockets(SocketMessageEventHandler handler, string ipAddress, int tcpPort)
        {
            foreach (SocketClient client in ManagerLibrary.SocketClients.Values)
            {
                if (client.SocketIPAddress == ipAddress && client.SocketTCPPort == tcpPort)
                {
                    // Stops each matching client, then detaches its stored delegate; clients on
                    // other endpoints keep running.
                    client.Stop();
                    client.DataReceived -= client.EventBandler;
                }
            }
        }
        /// <summary>
        /// Sends to every client matching the address from COMPort and m_TCPPort; if none match,
        /// the command is dropped without error.
        /// </summary>
        private void Write(object objectToWrite)
        {
            foreach (SocketClient client in ManagerLibrary.SocketClients.Values)
                if(client.SocketIPAddress == m_COMPort.Split(':')[0] && client.SocketTCPPort == m_TCPPort) client.Send(objectToWrite.ToString());
        }

        /// <summary>
        /// Any exception from parsing or from an event handler is swallowed, so a bad message or a
        /// failing subscriber does not reach the socket client.
        /// </summary>
        private void SocketClient_DataReceived(object sender, SocketMessageEventArgs e)
        {
            try
            {
                ManageMessage(e.Message);
                
            }
            catch
            {
            }
        }
        private void ManageMessage(string message)
        {
            // "Paypoint|host:8020|TransactionDone|receipt|" plus EOF becomes the fields Paypoint,
            // host:8020, TransactionDone, receipt and an empty last one; only fields 2 and 3 are
            // read.
            string[] messageParams = message.Replace(ManagerLibrary.EOF,string.Empty).Split('|');

            Debug.WriteLine(message);
            // Messages with fewer than four fields are ignored.
            if (messageParams.GetUpperBound(0) < 3) return;
            string eventType = messageParams[2];
            string result = messageParams[3];
            Debug.WriteLine(eventType);
            switch (eventType)
            {
                case "IsInBankMode":
                    // Convert.ToBoolean accepts "True" or "False" in any case. Other text throws
                    // FormatException, which SocketClient_DataReceived swallows, leaving the flag
                    // unchanged.
                    m_IsInBankMode = Convert.ToBoolean(result);
                    break;
                case "TransactionDetails":
                    TransactionDetails = result;
                    break;
                case "TransactionDone":
                    // The peer's value is passed as the sender, as a string.
                    if (TransactionDone != null) TransactionDone(result, new EventArgs());
                    break;
                case "TransactionFailed":
                    if (TransactionFailed != null) TransactionFailed(result, new EventArgs());
                    break;
                case "DisplayChanged":
                    if (DisplayChanged != null) DisplayChanged(result, new EventArgs());
                    break;
                // Unknown event names are ignored.
                default:
                    break;
            }
        }
        #endregion
    }
}
