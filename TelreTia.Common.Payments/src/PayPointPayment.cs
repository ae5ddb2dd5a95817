/*
 * Drives a card terminal through the PAYPOINTAPILib COM component, created from its class ID.
 * StartCommunication attaches the answer and status handlers and opens the port, and the Start
 * methods call startTransaction or startAdmin. The terminal's answer comes back in
 * m_PayPoint_OnReturn, which raises TransactionDone for result 32 and TransactionFailed otherwise.
 * A start the component refuses is reported at once through CheckStarted, and non-zero codes are
 * logged with a text from GetErrorDescription. Bank mode is read from the component rather than
 * tracked here, and only TransactionDone, TransactionFailed and DisplayChanged are ever raised.
 */
using System;
using PAYPOINTAPILib;
using System.Threading;
using System.Diagnostics;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.Payments
{
    public class PayPointPayment : ICardPayment
    {
        /// <summary>
        /// Codes passed to startTransaction; Purchase, ReturnOfGoods, PSSAuthorisation and
        /// PSSAdjustment are the ones used.
        /// </summary>
        private enum PayPointTransactionType
        {
            Purchase = 0x30,
            ReturnOfGoods = 0x31,
            Reversal = 0x32,
            Cashback = 0x33,
            Authorisation = 0x34,
            Adjustment = 0x35,
            Deposit = 0x36,
            Withdrawal = 0x37,
            DeleteAuthorisation = 0x20,
            Loyalty = 0x73,
            PSSAuthorisation = 0x74,
            PSSAdjustment = 0x75
        }
        private enum PayPointTransactionMode
        {
            NormalTransaction = 0x30,
            RequestOfPreviousTransactionResult = 0x31,
            SimulationTransaction = 0x32
        }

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

        private paypoint m_PayPoint;
        public PayPointPayment()
        {
            // The component must be registered on the machine. GetTypeFromCLSID still returns a
            // type for an unregistered ID, and CreateInstance then throws.
            Type paypointTP = Type.GetTypeFromCLSID(new Guid("242E2E91-8ACD-41D9-B647-3848406BF846"));
            m_PayPoint = (paypoint)Activator.CreateInstance(paypointTP);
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

        /// <summary>
        /// BaxNumber and BankAddress are not stored: reads return an empty string and writes are
        /// discarded.
        /// </summary>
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
        /// Read from the component on each access; 1 means bank mode and any other value gives
        /// false.
        /// </summary>
        public bool IsInBankMode
        {
            get { return m_PayPoint.isInBankMode == 1; }
        }
        public void StartTransaction(decimal amount)
        {
            // Amount in hundredths: 19.99 becomes 1999, and a half rounds to even. The same type
            // is passed again as the fourth argument and the other numeric arguments are zero.
            int result = m_PayPoint.startTransaction((int)PayPointTransactionType.Purchase, Convert.ToInt32(amount*100), 0, (int)PayPointTransactionType.Purchase, 0, 0);
            CheckStarted(result);
        }
        /// <summary>
        /// Attaches the terminal's answer and status events and opens the COM port; appName is the
        /// six-character application version the API asks for (code 108 otherwise).
        /// </summary>
        public void StartCommunication(string appName)
        {
            // Handlers are added on every call, so calling this twice without StopCommunication
            // makes each answer raise the events twice.
            m_PayPoint.OnReturn += m_PayPoint_OnReturn;
            m_PayPoint.OnStatus += m_PayPoint_OnStatus;
            // A failed open is only logged through CheckResult; nothing is thrown or raised here.
            CheckResult(m_PayPoint.open(m_COMPort, appName));
        }
        /// <summary>
        /// Closes first, then detaches the handlers even if close returns an error such as 110. A
        /// transaction still running then raises no answer events.
        /// </summary>
        public void StopCommunication()
        {
            CheckResult(m_PayPoint.close());
            m_PayPoint.OnReturn -= m_PayPoint_OnReturn;
            m_PayPoint.OnStatus -= m_PayPoint_OnStatus;
        }
        public void StartReturn(decimal amount)
        {
            int result = m_PayPoint.startTransaction((int)PayPointTransactionType.ReturnOfGoods, Convert.ToInt32(amount*100), 0, (int)PayPointTransactionType.ReturnOfGoods, 0, 0);
            CheckStarted(result);
        }
        public void CancelTransaction()
        {
            int result = m_PayPoint.cancelRequest();
        }
        /// <summary>
        /// Starts an authorisation with zero amount and always returns an empty string; a refused
        /// start is reported only through TransactionFailed.
        /// </summary>
        public string StartAuthorisation()
        {
            int result = m_PayPoint.startTransaction((int)PayPointTransactionType.PSSAuthorisation, 0, 0, (int)PayPointTransactionType.Purchase, 0, 0);
            CheckStarted(result);
            return string.Empty;
        }
        /// <summary>
        /// The saved data is handed to the component before the adjustment starts. A refusal at
        /// that step is only logged, and the adjustment is still started.
        /// </summary>
        public void StartAdjustment(string savedData, decimal amount)
        {
            int result = m_PayPoint.setTransactionData(savedData, (int)PayPointTransactionType.ReturnOfGoods);
            CheckResult(result);
            // The amount is converted to hundredths, and ReturnOfGoods fills the fourth argument.
            result = m_PayPoint.startTransaction((int)PayPointTransactionType.PSSAdjustment, Convert.ToInt32(amount*100), 0, (int)PayPointTransactionType.ReturnOfGoods, 0, 0);
            CheckStarted(result);
        }
        public void StartReconciliation()
        {
            int result = m_PayPoint.startAdmin(12592);
            CheckStarted(result);
        }

        /// <summary>
        /// Both reader methods do nothing for this terminal.
        /// </summary>
        public void ActivateReader()
        {
        }
        public void DeactivateReader()
        {
        }

        /// <summary>
        /// Answer handler. For result 32 it raises TransactionDone with the CRLF print text, or
        /// "N/A" if that is empty. For any other value it raises TransactionFailed with the numeric
        /// result as the sender.
        /// </summary>
        private void m_PayPoint_OnReturn()
        {
            short result = m_PayPoint.result;
            // Set before the events fire, so handlers can read TransactionDetails for the finished
            // transaction.
            TransactionDetails = m_PayPoint.localModeData;
            Debug.WriteLine("Result: " + result.ToString() + "\r\nLocalModeData: " + TransactionDetails + "\r\nDisplay: " + m_PayPoint.display);
            string printMsg = m_PayPoint.printNormal.Replace("\n", "\r\n");
            if (TransactionDone != null && result == 32) TransactionDone(string.IsNullOrEmpty(printMsg) ? "N/A" : printMsg, new EventArgs());
            if (TransactionFailed != null && m_PayPoint.result != 32) TransactionFailed(result, new EventArgs());
        }
        /// <summary>
        /// statusType is ignored; every status change forwards the component's current display text
        /// as the sender.
        /// </summary>
        private void m_PayPoint_OnStatus(short statusType)
        {
            if (DisplayChanged != null) DisplayChanged(m_PayPoint.display, new EventArgs());
        }

        /// <summary>
        /// Logs a non-zero code as an exception through ManagerLibrary.RecordException without
        /// throwing it, and swallows any exception from the logging itself. For 113 the message
        /// reads "Error 113 - Illegal amount".
        /// </summary>
        private void CheckResult(int result)
        {
            try
            {
                if (result != 0)
                {
                    Exception error = new Exception("Error " + result.ToString() + " - " + GetErrorDescription(result));
                    error.Source = "Paypoint terminal";
                    ManagerLibrary.RecordException(error);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A start the terminal refused gets no answer event, so it is logged and reported
        /// through TransactionFailed with its code, as a declined answer is.
        /// </summary>
        private void CheckStarted(int result)
        {
            CheckResult(result);
            if (TransactionFailed != null && result != 0) TransactionFailed(result, new EventArgs());
        }

        /// <summary>
        /// Text for the component's return codes; unlisted codes, including the gap from 129 to
        /// 143, get the unknown-error text.
        /// </summary>
        private string GetErrorDescription(int code)
        {
            switch (code)
            {
                case (100):
                    return "Com port not found";
                case (101):
                    return "Error during open of com port";
                case (102):
                    return "Error during setup of com port";
                case (103):
                    return "Error during setting up config parameters";
                case (104):
                    return "Error during setting config parameters";
                case (105):
                    return "Error during setting event mask to be monitored by communication device";
                case (106):
                    return "Startup of communication thread failed";
                case (107):
                    return "Com port not initialised";
                case (108):
                    return "Illegal application version (must be 6 characters)";
                case (109):
                    return "Com port initialised before";
                case (110):
                    return "Close called when in bank mode";
                case (111):
                    return "Illegal transaction type";
                case (112):
                    return "Illegal mode value";
                case (113):
                    return "Illegal amount";
                case (114):
                    return "Trying to start new transaction in bank mode";
                case (115):
                    return "Illegal administration code";
                case (116):
                    return "Cancel called before for this transaction";
                case (117):
                    return "No response received on previous request";
                case (118):
                    return "Illegal com port";
                case (119):
                    return "Protocol is not running";
                case (120):
                    return "Error during sending of data";
                case (121):
                    return "Error during receiving of data";
                case (122):
                    return "Error during reading of data";
                case (123):
                    return "Communication with payment terminal is lost";
                case (124):
                    return "Timeout waiting for ACK from payment terminal";
                case (125):
                    return "NACK received from terminal, maximum number of retries reached";
                case (126):
                    return "General error";
                case (127):
                    return "Communication error (f.ex. parity error, framing error etc.)";
                case (128):
                    return "Cancel called when not in bank mode";
                case (144):
                    return "For communication via ECR: an IP connection is open in the component (i.e. the terminal is communicating with host), so the terminal is not ready for a new transaction.";
                case (147):
                    return "Illegal IP address (wrong format) provided";
                case (150):
                    return "The characters in the additional transaction data are not in the legal range";
                case (151):
                    return "Data for delete authorisation is not set";
                case (152):
                    return "Error in manual card data";
                case (153):
                    return "Input parameter has illegal format";
                case (155):
                    return "Search for USB connected terminal failed";
                case (156):
                    return "Function fails because component is open (i.e. open function has been called)";
                default:
                    return "An unknown error has occurred!";
            }
        }
    }
}
