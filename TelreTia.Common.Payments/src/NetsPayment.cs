/*
 * Drives a card terminal through the BBS.BAXI BaxiCtrl control and turns its callbacks into the
 * class's six events. StartCommunication configures and opens the control, the Start, cancel and
 * reader methods send transfer, administration or tagged requests, and the outcome of a request
 * arrives later through Baxi_OnLocalMode or Baxi_OnError. One flag, m_TransactionStarted, is set
 * when a request goes out and is exposed as IsInBankMode. While it is set, StartTransaction,
 * StartReturn and StartReconciliation return without sending anything, and those two callbacks
 * clear it. Print text is kept in m_LastPrint so the next successful outcome can pass it on as the
 * receipt.
 */
using System;
using System.Text;
using BBS.BAXI;
using System.Globalization;
using System.Diagnostics;
using System.IO;

namespace TelreTia.Common.Payments
{
    public class NetsPayment : ICardPayment
    {
        /// <summary>
        /// Created once in the constructor, which also wires its six callbacks; StopCommunication
        /// and the finalizer dispose it.
        /// </summary>
        private BaxiCtrl m_Baxi;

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

        /// <summary>
        /// Reports the request flag, not a state read from the terminal. It turns true as soon as a
        /// Start, cancel or deactivate call is made, and false only when Baxi_OnLocalMode or
        /// Baxi_OnError runs or StartCommunication resets it.
        /// </summary>
        public bool IsInBankMode
        {
            get { return m_TransactionStarted; }
        }
        public string BaxNumber
        {
            get { return m_BaxNumber; }
            set { m_BaxNumber = value; }
        }

        public string BankAddress
        {
            get { return m_BankAddress; }
            set { m_BankAddress = value; }
        }

        /// <summary>
        /// Type codes cast to int for the TransferAmountArgs Type fields; only Purchase and Return
        /// are used here, with Purchase also filling the zero-amount second and third slots.
        /// </summary>
        private enum NetsTransactionType
        {
            Purchase            = 0x30,
            Return              = 0x31,
            Authorisation       = 0x34,
            Adjustment          = 0x43
        }
        
        /// <summary>
        /// Every event carries its payload in the sender argument with an empty EventArgs: receipt
        /// text, rejection reason, error text, display or print text, or the card field containing
        /// '*'; CardRemoved sends null.
        /// </summary>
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
        private string m_BaxNumber = string.Empty;
        private string m_BankAddress = string.Empty;
        private bool m_TransactionStarted = false;
        /// <summary>
        /// Most recent print text, already converted to CRLF line endings. Each print overwrites
        /// it, it becomes the TransactionDone payload, and it is emptied after every local-mode
        /// outcome.
        /// </summary>
        private string m_LastPrint = string.Empty;

        public NetsPayment()
        {
            if (m_Baxi != null)
            {
                m_Baxi.OnDisplayText -= new DisplayTextEventHandler(Baxi_OnDisplayText);
                m_Baxi.OnPrintText -= new PrintTextEventHandler(Baxi_OnPrinterText);
                m_Baxi.OnLocalMode -= new LocalModeEventHandler(Baxi_OnLocalMode);
                m_Baxi.OnError -= new BaxiErrorEventHandler(Baxi_OnError);
                m_Baxi.OnTLDReceived -= new TLDReceivedHandler(Baxi_OnTLDReceived);
                m_Baxi.OnJsonReceived -= new JsonReceivedHandler(Baxi_OnJsonReceived);
            }

            // Handlers are attached here, once per instance; StartCommunication only configures
            // and opens the control, so calling it again adds no duplicate handlers.
            m_Baxi = new BaxiCtrl();
            m_Baxi.OnDisplayText += new DisplayTextEventHandler(Baxi_OnDisplayText);
            m_Baxi.OnPrintText += new PrintTextEventHandler(Baxi_OnPrinterText);
            m_Baxi.OnLocalMode += new LocalModeEventHandler(Baxi_OnLocalMode);
            m_Baxi.OnError += new BaxiErrorEventHandler(Baxi_OnError);
            m_Baxi.OnTLDReceived += new TLDReceivedHandler(Baxi_OnTLDReceived);
            m_Baxi.OnJsonReceived += new JsonReceivedHandler(Baxi_OnJsonReceived);
        }

        /// <summary>
        /// Detaches the six handlers before disposing the control, so it no longer holds delegates
        /// to this object.
        /// </summary>
        ~NetsPayment()
        {
            if (m_Baxi != null)
            {
                m_Baxi.OnDisplayText -= new DisplayTextEventHandler(Baxi_OnDisplayText);
                m_Baxi.OnPrintText -= new PrintTextEventHandler(Baxi_OnPrinterText);
                m_Baxi.OnLocalMode -= new LocalModeEventHandler(Baxi_OnLocalMode);
                m_Baxi.OnError -= new BaxiErrorEventHandler(Baxi_OnError);
                m_Baxi.OnTLDReceived -= new TLDReceivedHandler(Baxi_OnTLDReceived);
                m_Baxi.OnJsonReceived -= new JsonReceivedHandler(Baxi_OnJsonReceived);
                m_Baxi.Dispose();
            }
        }

        /// <summary>
        /// Sets every control property before Open: log location, optional host endpoint, printer
        /// and display width, and the local socket listener. It then opens the control, clears the
        /// request flag and sends the empty tag request.
        /// </summary>
        public void StartCommunication(string appName)
        {
            // COMPort may carry a suffix after a colon: "COM3:6002" gives the prefix "baxilog 6002
            // - ", while a plain "COM3" gives "baxilog COM3 - ".
            m_Baxi.LogFilePrefix = "baxilog " + (COMPort.Contains(":") ? COMPort.Split(':')[1] : COMPort) + " - "; ;
            // BaseDirectory ends with a separator, so this is Logs\baxi under the application
            // folder; LogTransaction instead uses a path relative to the current directory.
            m_Baxi.LogFilePath = AppDomain.CurrentDomain.BaseDirectory + @"Logs\baxi";
            // The host endpoint is set only when BankAddress has the form host:port.
            // Convert.ToInt32 throws on a non-numeric port, and text after a second colon is
            // ignored.
            if (!string.IsNullOrEmpty(BankAddress) && BankAddress.Contains(":"))
            {
                m_Baxi.HostIpAddress = BankAddress.Split(':')[0];
                m_Baxi.HostPort = Convert.ToInt32(BankAddress.Split(':')[1]);
            }
            m_Baxi.IndicateEotTransaction = 1;
            m_Baxi.CutterSupport = 1;
            m_Baxi.PrinterWidth = 24;
            m_Baxi.DisplayWidth = 24;
            m_Baxi.PowerCycleCheck = 0;
            m_Baxi.TidSupervision = 0;
            m_Baxi.AutoGetCustomerInfo = 0;
            m_Baxi.TerminalReady = 0;
            m_Baxi.SocketListener = 1;
            // Same suffix as the log prefix: "COM3:6002" listens on 6002, and without a colon the
            // listener uses 6001. A non-numeric suffix makes Convert.ToInt32 throw before Open is
            // reached.
            m_Baxi.SocketListenerPort = Convert.ToInt32(COMPort.Contains(":") ? COMPort.Split(':')[1] : "6001");
            m_Baxi.ClientID = appName;
            m_Baxi.UseMultiInstance = 1; // Use multi instance
            m_Baxi.MultiInstanceConfigFile = AppDomain.CurrentDomain.BaseDirectory + @"Logs\baxi\multi\multi.config";
      
            int openResult = m_Baxi.Open();
            // Cleared after opening so that a flag left set by an earlier session does not block
            // new requests.
            m_TransactionStarted = false;
            // Blocks the caller for 500 ms after sending the request.
            RequestAllTags();
        }

        /// <summary>
        /// Closes the control only if it reports being open, then disposes it and swallows any
        /// exception from Dispose. The control is not recreated afterwards, because only the
        /// constructor creates it.
        /// </summary>
        public void StopCommunication()
        {
            if (m_Baxi.IsOpen())
            {
                int result = m_Baxi.Close();
            }
            try
            {
                if (m_Baxi != null) m_Baxi.Dispose();
            }
            catch {}
        }

        /// <summary>
        /// Sends a purchase for the given amount unless a request is already pending; in that case
        /// the call returns with no event. The flag is set before TransferAmount so that
        /// Baxi_OnLocalMode, which acts only while it is set, reports the result.
        /// </summary>
        public void StartTransaction(decimal amount)
        {
            if (m_TransactionStarted) return;

            // Sends the language command ahead of the amount, which blocks the caller for 500 ms.
            SetLanguage();

            m_TransactionStarted = true;
            TransferAmountArgs args = new TransferAmountArgs();
            args.OperID = "0000";
            args.Type1 = (int)NetsTransactionType.Purchase;
            // Amount in hundredths: 12.34 becomes 1234. Convert.ToInt32 rounds a half to even, so
            // 12.345 gives 1234, and amounts beyond int range throw OverflowException.
            args.Amount1 = Convert.ToInt32(amount * 100);
            args.Type2 = (int)NetsTransactionType.Purchase;
            args.Amount2 = 0;
            args.Type3 = (int)NetsTransactionType.Purchase;
            args.Amount3 = 0;
            args.HostData = string.Empty;
            args.ArticleDetails = string.Empty;
            args.PaymentConditionCode = string.Empty;
            args.AuthCode = string.Empty;
            args.OptionalData = string.Empty;
            // The outcome is reported later through Baxi_OnLocalMode or Baxi_OnError.
            int ierr = m_Baxi.TransferAmount(args);

            Debug.WriteLine("Baxi - StartTransaction:  TRAN = " + m_TransactionStarted.ToString());
            // LogTransaction writes only if Logs\baxi\NETS.txt already exists.
            LogTransaction(string.Format("Baxi - StartTransaction: {0}   ", amount) + " TRAN = " + m_TransactionStarted.ToString());
        }
        /// <summary>
        /// Same sequence as StartTransaction, with the Return type in the first slot and the amount
        /// converted to hundredths the same way; its log line omits the amount.
        /// </summary>
        public void StartReturn(decimal amount)
        {
            if (m_TransactionStarted) return;

            SetLanguage();

            m_TransactionStarted = true;
            TransferAmountArgs args = new TransferAmountArgs();
            args.OperID = "0000";
            args.Type1 = (int)NetsTransactionType.Return;
            args.Amount1 = Convert.ToInt32(amount * 100);
            args.Type2 = (int)NetsTransactionType.Purchase;
            args.Amount2 = 0;
            args.Type3 = (int)NetsTransactionType.Purchase;
            args.Amount3 = 0;
            args.HostData = string.Empty;
            args.ArticleDetails = string.Empty;
            args.PaymentConditionCode = string.Empty;
            args.AuthCode = string.Empty;
            args.OptionalData = string.Empty;
            int ierr = m_Baxi.TransferAmount(args);

            Debug.WriteLine("Baxi - StartReturn:  TRAN = " + m_TransactionStarted.ToString());
            LogTransaction("Baxi - StartReturn:  TRAN = " + m_TransactionStarted.ToString());
        }
        /// <summary>
        /// Not guarded by the flag. It always sends the administration request and sets the flag,
        /// so a following local-mode callback raises TransactionDone or TransactionFailed and
        /// clears it.
        /// </summary>
        public void CancelTransaction()
        {
            m_TransactionStarted = true;

            AdministrationArgs args = new AdministrationArgs(12603, "0000");

            int ierr = m_Baxi.Administration(args);

            Debug.WriteLine("Baxi - CancelTransaction:  TRAN = " + m_TransactionStarted.ToString());
            LogTransaction("Baxi - CancelTransaction:  TRAN = " + m_TransactionStarted.ToString());
        }
        public string StartAuthorisation()
        {
            throw new Exception("Not implemented!");
        }
        public void StartAdjustment(string savedData, decimal amount)
        {
            throw new Exception("Not implemented!");
        }
        /// <summary>
        /// Guarded like StartTransaction but sends no language command; the administration code is
        /// passed as is.
        /// </summary>
        public void StartReconciliation()
        {
            if (m_TransactionStarted) return;

            m_TransactionStarted = true;

            AdministrationArgs args = new AdministrationArgs(12592, "0000");

            int ierr = m_Baxi.Administration(args);

            Debug.WriteLine("Baxi - StartReconciliation:  TRAN = " + m_TransactionStarted.ToString());
            LogTransaction("Baxi - StartReconciliation:  TRAN = " + m_TransactionStarted.ToString());
        }

        /// <summary>
        /// Sends the reader request without touching the flag, so it can run while a transaction is
        /// pending; any reply is handled in Baxi_OnTLDReceived.
        /// </summary>
        public void ActivateReader()
        {
            // This will return about reader status
            SendTldArgs args = new SendTldArgs();
            args.TldType = "REQ";
            args.TldField = Encoding.ASCII.GetBytes("3999");
            int ierr = m_Baxi.SendTLD(args);
            Debug.WriteLine("Baxi - Activate reader:  TRAN = " + m_TransactionStarted.ToString());
            LogTransaction("Baxi - Activate reader");
        }
        /// <summary>
        /// Sends the same administration request as CancelTransaction and sets the flag the same
        /// way.
        /// </summary>
        public void DeactivateReader()
        {
            m_TransactionStarted = true;

            AdministrationArgs args = new AdministrationArgs(12603, "0000");

            int ierr = m_Baxi.Administration(args);

            Debug.WriteLine("Baxi - Deactivate reader:  TRAN = " + m_TransactionStarted.ToString());
            LogTransaction("Baxi - Deactivate reader:  TRAN = " + m_TransactionStarted.ToString());
        }

        /// <summary>
        /// Sends the UI culture's region as two lower-case letters in a command record whose fields
        /// are split by U+001F and closed by U+001E, the same separators Baxi_OnTLDReceived splits
        /// on.
        /// </summary>
        private void SetLanguage()
            {
            // Characters 3 and 4 of the culture name are taken: "nb-NO" gives "no" and "en-US"
            // gives "us". "fil-PH" gives "-p", and a name shorter than five characters makes
            // Substring throw.
            string TldMessage = "1014\u001F0002\u001F" + CultureInfo.CurrentUICulture.Name.Substring(3, 2).ToLower() + "\u001E";
            SendTldArgs args = new SendTldArgs();
            args.TldType = "CMD";
            args.TldField = Encoding.UTF8.GetBytes(TldMessage);
            int ierr = m_Baxi.SendTLD(args);
            System.Threading.Thread.Sleep(500);

            Debug.WriteLine("Baxi - Language: " + TldMessage + "; Result:" +ierr.ToString());
            LogTransaction("Baxi - Language: " + TldMessage);
        }

        /// <summary>
        /// Sends an empty REQ record during StartCommunication and waits 500 ms; unlike the other
        /// senders it writes no log line.
        /// </summary>
        private void RequestAllTags()
        {
            string TldMessage = "";

            SendTldArgs args = new SendTldArgs();
            args.TldType = "REQ";
            args.TldField = Encoding.UTF8.GetBytes(TldMessage);
            int ierr = m_Baxi.SendTLD(args);
            System.Threading.Thread.Sleep(500);

            Debug.WriteLine("Baxi - RequestAllTags: " + TldMessage + "; Result:" + ierr.ToString() );
         }

        void Baxi_OnJsonReceived(object sender, JsonReceivedArgs args)
        {
        }

        /// <summary>
        /// Raises CardInserted and CardRemoved from tagged messages, and asks for reader
        /// information again when the reader reports state 1.
        /// </summary>
        void Baxi_OnTLDReceived(object sender, TLDReceivedArgs args)
        {
            Encoding system = Encoding.ASCII;
            // Decoded as ASCII, so any byte above 127 becomes '?'.
            string message = system.GetString(args.TldData, 0, args.TldData.Length);
            char[] sep = { '\u001E', '\u001F', ' ' };
            string[] tlv_message = message.Split(sep);
            // GEt Front card reader extended card info
            if (args.TldType == "RESP" && tlv_message[0] == "3000" && tlv_message[1] == "0000" && (tlv_message[5].Contains("*")))
            {
                // Field 5 itself is passed as the sender.
                if (CardInserted != null) CardInserted(tlv_message[5], new EventArgs());
            }

            //TLD with message: '1013,0001,0' - Card reader on Idle
            if (args.TldType == "STATUS" && tlv_message[0] == "1013" && tlv_message[1] == "0001" && tlv_message[2] == "0")
            {
                if (CardRemoved != null) CardRemoved(null, new EventArgs());
            }

            // State 1 triggers the same REQ "3999" request that ActivateReader sends; the reply
            // comes back here as a new TLD message.
            if (args.TldType == "STATUS" && tlv_message[0] == "1013" && tlv_message[1] == "0001" && tlv_message[2] == "1")
            {
                // This will return about reader status
                SendTldArgs sargs = new SendTldArgs();
                sargs.TldType = "REQ";
                sargs.TldField = Encoding.ASCII.GetBytes("3999");
                int ierr = m_Baxi.SendTLD(sargs);
            }
        }

        /// <summary>
        /// Final outcome of a request. It acts only while the flag is set, so a local-mode callback
        /// with no pending request raises nothing. Result values up to 1 count as success and
        /// anything above 1 as failure.
        /// </summary>
        void Baxi_OnLocalMode(object sender, LocalModeEventArgs args)
        {
            if (m_TransactionStarted)
            {
                // Cleared before the events fire, so a handler can start the next request from
                // inside TransactionDone or TransactionFailed.
                m_TransactionStarted = false;
                if (args.Result > 1)
                {
                    if (TransactionFailed != null) TransactionFailed(args.RejectionReason, new EventArgs()); 
                    LogTransaction("Baxi - Baxi_OnLocalMode: TransactionCanceled  TRAN = " + m_TransactionStarted.ToString());
                }
                else
                {
                    // The receipt is the last print text received, or "N/A" when nothing was
                    // printed since the previous outcome.
                    if (TransactionDone != null) TransactionDone(string.IsNullOrEmpty(m_LastPrint) ? "N/A" : m_LastPrint, new EventArgs());
                    LogTransaction("Baxi - Baxi_OnLocalMode: TransactionDone  TRAN = " + m_TransactionStarted.ToString());
                }
                // Emptied so the next outcome does not reuse this receipt.
                m_LastPrint = string.Empty;
                Debug.WriteLine("Baxi - Baxi_OnLocalMode:  TRAN = " + m_TransactionStarted.ToString());
            }
        }

        /// <summary>
        /// Unlike Baxi_OnLocalMode, this clears the flag whether or not a request was pending and
        /// always raises TransactionFailed with the error text.
        /// </summary>
        void Baxi_OnError(object sender, BaxiErrorEventArgs args)
        {
            m_TransactionStarted = false;
            if (TransactionFailed != null) TransactionFailed(args.ErrorString, new EventArgs());
            LogTransaction(string.Format("Baxi - Baxi_OnError: {0} - {1}   ", args.ErrorCode, args.ErrorString) + " TRAN = " + m_TransactionStarted.ToString());
        }

        private void Baxi_OnDisplayText(object sender, DisplayTextEventArgs e)
        {
            // Converts LF to CRLF; text that already holds CRLF would end up with a doubled CR.
            if (DisplayChanged != null) DisplayChanged(e.DisplayText.Replace("\n", "\r\n"), new EventArgs());
        }
        private void Baxi_OnPrinterText(object sender, PrintTextEventArgs args)
        {
            // Kept so Baxi_OnLocalMode can pass it as the receipt; only the latest print survives.
            m_LastPrint = args.PrintText.Replace("\n", "\r\n");
            if (PrinterChanged != null) PrinterChanged(args.PrintText.Replace("\n","\r\n"), new EventArgs());
        }

        /// <summary>
        /// Appends a timestamped line only when the log file already exists, so logging is switched
        /// on by creating the file; any write error is swallowed.
        /// </summary>
        private void LogTransaction(string info)
        {
            // Relative path, resolved against the current directory rather than the application
            // folder used for the control's own logs.
            string fileToUse = @"Logs\baxi\NETS.txt";
            FileInfo f = new FileInfo(fileToUse);
            if(!f.Exists) return;

            try
            {
                using (TextWriter tw = new StreamWriter(fileToUse, true)) // appends
                {
                    // Day-first timestamp with milliseconds after a space, then " - " and the
                    // message.
                    tw.WriteLine(string.Format("{0:dd/MM/yyyy HH:mm:ss fff} - {1}", DateTime.Now, info));
                    tw.Flush();
                    tw.Close();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
