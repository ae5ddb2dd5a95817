/*
 * Drives a card terminal through the STERIAPAYLib COM API behind the ICardPayment interface.
 * StartCommunication attaches the answer and status handlers and opens the COM port. Purchases and
 * reconciliation are then sent as requests whose immediate return code only says whether the start
 * was accepted. The final answer arrives later through OnSteriaReturn, which raises
 * TransactionDone with the printout or TransactionFailed with the result, while status callbacks
 * forward display text through DisplayChanged. Non-zero return codes are logged through
 * CheckResult rather than thrown, and refused starts also raise TransactionFailed.
 */
using TelreTia.Common.AppManagement;
using STERIAPAYLib;
using System;

namespace TelreTia.Common.Payments
{
    public class SteriaPayment : ICardPayment
    {
        /// <summary>
        /// Modes are cast to short for startTransaction; only NormalTransaction is sent in this
        /// class.
        /// </summary>
        private enum SteriaTransactionMode
        {
            NormalTransaction = 0x30,
            RequestOfPreviousTransactionResult = 0x31,
            SimulationTransaction = 0x32
        }

        /// <summary>
        /// Types are cast to short for startTransaction; StartTransaction only ever sends Purchase.
        /// </summary>
        private enum SteriaTransactionType
        {
            Purchase = 0x30, //// A normal purchase
            ReturnOfGoods = 0x31, //// Return goods (only possible with a card)
            Reversal = 0x32, //// Correction of previous transaction, no electronic card required
            Cashback = 0x33, //// Withdrawal of money from own account, up to a limit
            Authorisation = 0x34, //// Validate a customer's credit or debit card
            Adjustment = 0x35, //// Deduct the cost of an amount from an already authorised amount 
            Deposit = 0x36, //// Deposit money in cards intended for that purpose 
            Withdrawal = 0x37, //// Withdraw money from cards intended for that purpose 
            DeleteAuthorisation = 0x20, //// Delete an earlier authorisatio
        }

        /// <summary>
        /// Administration codes are two ASCII digits, high byte first: "10" (0x31, 0x30) is
        /// reconciliation, the code the other terminals send as 12592.
        /// </summary>
        private enum SteriaAdministrationType
        {
            Reconciliation = 0x3130
        }

        /// <summary>
        /// The answer result that OnSteriaReturn counts as success; every other result value counts
        /// as a failure.
        /// </summary>
        private const short cRESULT_ACK = 32;

        /// <summary>
        /// Created once in the constructor and reused for every open and close. Handlers attached
        /// in StartCommunication must be removed in StopCommunication, or a second start would
        /// attach them twice and run each one twice.
        /// </summary>
        private STERIAPAYLib.SteriaPayApiClass m_Steria;
        /// <summary>
        /// Read by open in StartCommunication, so it must be set before that call.
        /// </summary>
        private string m_COMPort = string.Empty;
        private int m_BaudRate = 0;
        /// <summary>
        /// Sent with each purchase; null or empty falls back to "0000".
        /// </summary>
        private string m_Authorization = string.Empty;
        private string m_TransactionDetails = string.Empty;

        /// <summary>
        /// Sender is the printout text, not this object.
        /// </summary>
        public event EventHandler TransactionDone;

        /// <summary>
        /// Sender is the failing code: a short result from an answer, or an int return code from a
        /// refused start.
        /// </summary>
        public event EventHandler TransactionFailed;

        public event EventHandler DisplayChanged;

        public event EventHandler PrinterChanged;

        public event EventHandler CardInserted;

        public event EventHandler CardRemoved;

        public SteriaPayment()
        {
            // Create the terminal instance
            m_Steria = new STERIAPAYLib.SteriaPayApiClass();
        }

        public string COMPort
        {
            get
            {
                return m_COMPort;
            }
            set
            {
                m_COMPort = value;
            }
        }

        public int BaudRate
        {
            get
            {
                return m_BaudRate;
            }
            set
            {
                m_BaudRate = value;
            }
        }

        public string Authorization
        {
            get
            {
                return m_Authorization;
            }
            set
            {
                m_Authorization = value;
            }
        }

        public string TransactionDetails
        {
            get
            {
                return m_TransactionDetails;
            }
            set
            {
                m_TransactionDetails = value;
            }
        }

        /// <summary>
        /// True only when the API reports exactly 1; any other value reads as false.
        /// </summary>
        public bool IsInBankMode
        {
            get
            {
                return m_Steria.isInBankMode == 1;
            }
        }

        /// <summary>
        /// Reads always give an empty string and assigned values are discarded.
        /// </summary>
        public string BaxNumber { get => string.Empty; set { } }
        public string BankAddress { get => string.Empty; set { } }

        /// <summary>
        /// Attaches the terminal's answer and display events and opens the COM port; appName is the
        /// six-character application version the API asks for (code 108 otherwise).
        /// </summary>
        public void StartCommunication(string appName)
        {
            m_Steria.OnSteriaReturn += m_Steria_OnSteriaReturn;
            m_Steria.OnSteriaStatus += m_Steria_OnSteriaStatus;
            // A failed open is only logged, and the handlers above stay attached even then.
            CheckResult(m_Steria.open(m_COMPort, appName));
        }

        public void StopCommunication()
        {
            // Because CheckResult never throws, the handlers are detached even when close fails,
            // for example with 110 while in bank mode.
            CheckResult(m_Steria.close());
            m_Steria.OnSteriaReturn -= m_Steria_OnSteriaReturn;
            m_Steria.OnSteriaStatus -= m_Steria_OnSteriaStatus;
        }

        public void StartTransaction(decimal amount)
        {
            // The amount is sent in minor units via Convert.ToInt32, which rounds half to even:
            // 12.34 gives 1234, and 12.345 gives 1234.5 and then 1234. Amounts above int.MaxValue
            // / 100 throw OverflowException.
            int iRes = m_Steria.startTransaction((short)SteriaTransactionType.Purchase, Convert.ToInt32(amount * 100), 0, (short)SteriaTransactionMode.NormalTransaction, string.IsNullOrEmpty(m_Authorization) ? "0000" : m_Authorization);
            // A failed start is logged and reported through TransactionFailed. No exception
            // reaches the caller.
            CheckStarted(iRes); 
        }

        public void StartReturn(decimal amount)
        {
        }

        public void CancelTransaction()
        {
            // Unlike a refused start, a refused cancel (for example 116 or 128) is only logged and
            // raises no event.
            int iRes = m_Steria.cancelRequest();
            CheckResult(iRes);
        }

        public string StartAuthorisation()
        {
            return string.Empty;
        }

        public void StartAdjustment(string savedData, decimal amount)
        {
        }

        public void StartReconciliation()
        {
            // 0x3130 fits in a short, so the cast keeps both bytes. OnSteriaReturn does not tell
            // this answer from a purchase answer, so both reach the same events.
            int iRes = m_Steria.startAdmin((short)SteriaAdministrationType.Reconciliation);
            CheckStarted(iRes);
        }

        public void ActivateReader()
        {
        }

        public void DeactivateReader()
        {
        }

        private void m_Steria_OnSteriaReturn()
        {
            short result = m_Steria.result;

            // On ACK, bare line feeds in the printout become CRLF pairs, so "A\nB" is raised as
            // "A\r\nB".
            if (TransactionDone != null && result == cRESULT_ACK)
                TransactionDone(m_Steria.printNormal.Replace("\n", "\r\n"), new EventArgs());

            // Any result other than cRESULT_ACK is passed as the sender, boxed as a short.
            if (TransactionFailed != null && (m_Steria.result != cRESULT_ACK))
                TransactionFailed(result, new EventArgs());
        }

        private void m_Steria_OnSteriaStatus()
        {
            // Forwards the display text on each status callback; nothing else is taken from the
            // status.
            if (DisplayChanged != null)
                DisplayChanged(m_Steria.display, new EventArgs());
        }

        /// <summary>
        /// Zero is success and stays silent. Any other code becomes an exception such as "Error 108
        /// - Illegal application version (must be 6 characters)", which is recorded, not thrown.
        /// Any exception from recording is swallowed too, so this method never throws.
        /// </summary>
        private void CheckResult(int result)
        {
            try
            {
                if (result != 0)
                {
                    Exception x = new Exception("Error " + result.ToString() + " - " + GetErrorDescription(result));
                    x.Source = "Paypoint terminal";
                    ManagerLibrary.RecordException(x);
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// A start the terminal refused gets no answer event, so it is logged and reported
        /// through TransactionFailed with its code, as a declined answer is.
        /// </summary>
        private void CheckStarted(int result)
        {
            CheckResult(result);
            // The code is recorded first, then the failure event fires with the int code.
            if (TransactionFailed != null && result != 0)
                TransactionFailed(result, new EventArgs());
        }

        /// <summary>
        /// Gives log text for the API's return codes. Entries exist for 100 to 128, 144, 147, 150
        /// and 151; every other code, including 0, falls to the default.
        /// </summary>
        private string GetErrorDescription(int code)
        {
            switch (code)
            {
                case 100:
                    return "Com port not found";
                case 101:
                    return "Error during open of com port";
                case 102:
                    return "Error during setup of com port";
                case 103:
                    return "Error during setting up config parameters";
                case 104:
                    return "Error during setting config parameters";
                case 105:
                    return "Error during setting event mask to be monitored by communication device";
                case 106:
                    return "Startup of communication thread failed";
                case 107:
                    return "Com port not initialised";
                case 108:
                    return "Illegal application version (must be 6 characters)";
                case 109:
                    return "Com port initialised before";
                case 110:
                    return "Close called when in bank mode";
                case 111:
                    return "Illegal transaction type";
                case 112:
                    return "Illegal mode value";
                case 113:
                    return "Illegal amount";
                case 114:
                    return "Trying to start new transaction in bank mode";
                case 115:
                    return "Illegal administration code";
                case 116:
                    return "Cancel called before for this transaction";
                case 117:
                    return "No response received on previous request";
                case 118:
                    return "Illegal com port";
                case 119:
                    return "Protocol is not running";
                case 120:
                    return "Error during sending of data";
                case 121:
                    return "Error during receiving of data";
                case 122:
                    return "Error during reading of data";
                case 123:
                    return "Communication with payment terminal is lost";
                case 124:
                    return "Timeout waiting for ACK from payment terminal";
                case 125:
                    return "NACK received from terminal, maximum number of retries reached";
                case 126:
                    return "General error";
                case 127:
                    return "Communication error (f.ex. parity error, framing error etc.)";
                case 128:
                    return "Cancel called when not in bank mode";
                case 144:
                    return "For communication via ECR: an IP connection is open in the component (i.e. the terminal is communicating with host), so the terminal is not ready for a new transaction.";
                case 147:
                    return "Illegal IP address (wrong format) provided";
                case 150:
                    return "The characters in the additional transaction data are not in the legal range";
                case 151:
                    return "Data for delete authorisation is not set";
                // An unlisted code such as 129 is still logged with its number and this text.
                default:
                    return "An unknown error has occurred!";
            }
        }

    }
}
