/*
 * Connects to a terminal over TCP/IP through the VerifoneSdk PaymentSdk and exposes it as an
 * ICardPayment. StartCommunication only subscribes to the listener's text messages. Each
 * StartTransaction rebuilds the SDK session (tear down, initialise with the COMPort value as
 * device address, log in, open a session) before starting a card payment. Outcomes are read from
 * message wording: every message is raised as DisplayChanged, "payment success" raises
 * TransactionDone with the receipt, and "cancelled" raises TransactionFailed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelreTia.Common.AppManagement;
using VerifoneSdk;

namespace TelreTia.Common.Payments
{
    public class VerifonePayment : ICardPayment
    {
        /// <summary>
        /// Created once and reused; InitializeSdk tears it down and reinitialises it on every
        /// purchase.
        /// </summary>
        private PaymentSdk payment_sdk_;
        /// <summary>
        /// Handed to the SDK at each initialisation; its TerminalMessage event is how completion
        /// reaches this class.
        /// </summary>
        private VerifonePaymentListener listener_;
        /// <summary>
        /// Sent under the device address key with connection type tcpip, so it holds the terminal's
        /// network address.
        /// </summary>
        private string m_COMPort = string.Empty;
        private int m_BaudRate = 0;
        private string m_Authorization = string.Empty;
        private string m_TransactionDetails = string.Empty;

        // Keys for SDK Dictionary
        private const string _DEVICE_ADDRESS_KEY = "DEVICE_ADDRESS_KEY";
        private const string _DEVICE_CONNECTION_TYPE_KEY = "DEVICE_CONNECTION_TYPE_KEY";

        public event EventHandler TransactionDone;

        public event EventHandler TransactionFailed;

        public event EventHandler DisplayChanged;

        public event EventHandler PrinterChanged;

        public event EventHandler CardInserted;

        public event EventHandler CardRemoved;

        public VerifonePayment()
        {
            payment_sdk_ = new PaymentSdk();
            listener_ = new VerifonePaymentListener();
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

        public string BaxNumber { get => string.Empty; set { } }
        public string BankAddress { get => string.Empty; set { } }

        /// <summary>
        /// Always false for this terminal.
        /// </summary>
        public bool IsInBankMode => false;

        public void StartCommunication(string appName)
        {
            // Subscribing twice without StopCommunication in between would deliver each message
            // twice.
            listener_.TerminalMessage += OnTerminalMessage;
        }

        public void StopCommunication()
        {
            listener_.TerminalMessage -= OnTerminalMessage;
        }

        /// <summary>
        /// Every purchase tears down and reinitialises the SDK before paying. A login, session or
        /// payment start the terminal refuses gets no listener message, so it is reported through
        /// TransactionFailed; otherwise the outcome is known from listener messages.
        /// </summary>
        public void StartTransaction(decimal amount)
        {
            if (!InitializeSdk()) return;
            // FromDecimal takes the parameter by ref, which affects only this local copy, not the
            // caller's value.
            AmountTotals amt = new AmountTotals() { Total = VerifoneSdk.Decimal.FromDecimal(ref amount) };
            VerifoneSdk.Payment p = new VerifoneSdk.Payment() { RequestedAmounts = amt, PaymentType = PaymentType.Card };
            VerifoneSdk.Status r = payment_sdk_.TransactionManager.StartPayment(p);
            // An accepted start returns at once; completion comes later through OnTerminalMessage.
            CheckStarted(r);
        }

        public void StartReturn(decimal amount)
        {
        }

        public void CancelTransaction()
        {
            // No event is raised here; any outcome must come through listener messages.
            payment_sdk_.TransactionManager.Abort();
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
            // Unlike the other start methods, this fails by throwing to the caller instead of
            // raising TransactionFailed.
            throw new Exception("Reconciliation is not supported in Verifone SDK.");
        }

        public void ActivateReader()
        {
        }

        public void DeactivateReader()
        {
        }

        private void OnTerminalMessage(object sender, string message)
        {
            DisplayChanged?.Invoke(message, EventArgs.Empty);

            // Matching lower-cases the text, so "Payment Success" also matches. The receipt is
            // read by casting the sender to PaymentCompletedEvent, so this depends on that text
            // coming from HandlePaymentCompletedEvent.
            if (message.ToLower().Contains("payment success"))
                TransactionDone?.Invoke((sender as PaymentCompletedEvent).Receipt.AsPlainText, EventArgs.Empty);

            // Checked independently of the success test, so text containing both phrases raises
            // both events. The sender here is this object, not a code.
            if (message.ToLower().Contains("cancelled"))
                TransactionFailed?.Invoke(this, EventArgs.Empty); ;
        }

        /// <summary>
        /// A refused start is reported through TransactionFailed with its status code.
        /// </summary>
        private bool CheckStarted(Status status)
        {
            // Zero is the only accepted status; a non-zero code is boxed and sent as the sender.
            if (status.StatusCode != 0)
                TransactionFailed?.Invoke(status.StatusCode, EventArgs.Empty);
            return status.StatusCode == 0;
        }

        private bool InitializeSdk()
        {
            // Clears any earlier initialisation, so each purchase starts from fresh SDK state.
            payment_sdk_.TearDown();

            var settings = new Dictionary<string, string>
            {
                { _DEVICE_ADDRESS_KEY, m_COMPort },
                { _DEVICE_CONNECTION_TYPE_KEY, "tcpip" }
            };

            // When the SDK already holds device information, that device is selected again before
            // reinitialising.
            if (payment_sdk_.DeviceInformation.HasValue)
            {
                PsdkDeviceInformation device_info = payment_sdk_.DeviceInformation.Value;
                payment_sdk_.UseDevice(device_info, false);
            }

            payment_sdk_.InitializeFromValues(listener_, settings);

            // This and the later fixed waits add 4 seconds (2000 + 1000 + 1000 ms) to every
            // purchase the terminal accepts, on the calling thread.
            System.Threading.Thread.Sleep(2000);

            LoginCredentials creds = LoginCredentials.Create();
            creds.UserId = "username";
            creds.Password = "password";
            creds.ShiftNumber = "shift";
            Status status = payment_sdk_.TransactionManager.LoginWithCredentials(creds);
            // CheckStarted has already raised TransactionFailed, so the false result just stops
            // StartTransaction.
            if (!CheckStarted(status)) return false;

            System.Threading.Thread.Sleep(1000);

            Transaction transaction = Transaction.Create();
            transaction.InvoiceId = "abc123";
            bool success = payment_sdk_.TransactionManager.StartSession(transaction);
            // StartSession gives only a bool, so the failure is raised with this object as sender
            // and no code.
            if (!success)
            {
                TransactionFailed?.Invoke(this, EventArgs.Empty);
                return false;
            }

            System.Threading.Thread.Sleep(1000);
            return true;
        }
    }
}
