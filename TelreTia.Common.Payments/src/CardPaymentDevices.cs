using System.Linq;
using System.Windows.Forms;
using PAYPOINTAPILib;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.Payments
{
    // used to select the card machine
    public enum CardPaymentDevices
    {
        ///<summary>
        /// Invalid value for the payment machine
        ///</summary>
        None,
        ///<summary>
        /// The current card payment machine is SteriaPAY
        ///</summary>
        Series10,
        ///<summary>
        /// The current card payment machine is PayPoint
        ///</summary>
        SDM,
        ///<summary>
        /// The current card payment machine is PayPointEx
        ///</summary>
        Steria,
        ///<summary>
        /// The current card payment machine is Nets
        ///</summary>
        EnNetter,
        /// <summary>
        /// The current card payment machine is Verifone
        /// </summary>
        VeriFone,
        /// <summary>
        /// The current card payment machine is Nets Axept, which has no adapter here
        /// </summary>
        NetsAxept
    }

    // our interface
    public interface ICardPayment
    {
        ///<summary>
        /// Gets or sets the authorization code for all batches of card payments
        ///</summary>
        string Authorization { get; set; }

        ///<summary>
        /// Gets or sets the baud rate for the COM port (adapted to the device)
        ///</summary>
        int BaudRate { get; set; }

        ///<summary>
        /// Gets or sets the device name of the COM port
        ///</summary>
        string COMPort { get; set; }

        ///<summary>
        /// Gets or sets the number associated with the device (if it is of BAXI model)
        ///</summary>
        string BaxNumber { get; set; }

        ///<summary>
        /// Gets or sets the bank address for the device
        ///</summary>
        string BankAddress { get; set; }

        ///<summary>
        /// Gets or sets the details of the transaction
        ///</summary>
        string TransactionDetails { get; set; }
        ///<summary>
        /// Defines if the machine is waiting for an operation to be done
        ///</summary>
        bool IsInBankMode { get; }

        ///<summary>
        /// Called when the device should update the display
        ///</summary>
        event System.EventHandler DisplayChanged;

        ///<summary>
        /// Make the software communicate with the machine
        ///</summary>
        void StartCommunication(string appName);

        ///<summary>
        /// Start a sell transaction with the given amount
        ///</summary>
        void StartTransaction(decimal amount);

        ///<summary>
        /// Start a return transaction with the give amount
        ///</summary>
        void StartReturn(decimal amount);

        ///<summary>
        /// Cancels a transaction
        ///</summary>
        void CancelTransaction();

        ///<summary>
        /// Gets the authorization code
        ///</summary>
        string StartAuthorisation();

        ///<summary>
        /// Duplicates the last or previous transaction
        ///</summary>
        void StartAdjustment(string savedData, decimal amount);

        ///<summary>
        /// Start gathering all card transactions
        ///</summary>
        void StartReconciliation();

        ///<summary>
        /// Make the device stop communication with the software
        ///</summary>
        void StopCommunication();

        ///<summary>
        /// Switch the device on
        ///</summary>
        void ActivateReader();

        ///<summary>
        /// Switch the device off
        ///</summary>
        void DeactivateReader();

        ///<summary>
        /// Event to call when the card transaction succeeded
        ///</summary>
        event System.EventHandler TransactionDone;

        ///<summary>
        /// Event to call when something went wrong on a transaction
        ///</summary>
        event System.EventHandler TransactionFailed;

        ///<summary>
        /// Event called to notify that the printer is to be set up
        ///</summary>
        event System.EventHandler PrinterChanged;

        ///<summary>
        /// Event called when a card is inserted in the machine
        ///</summary>
        event System.EventHandler CardInserted;

        ///<summary>
        /// Event called when a card is removed from the machine
        ///</summary>
        event System.EventHandler CardRemoved;
    }

    ///<summary>
    /// Interface towards a signature capture device
    ///</summary>
    internal interface ISignatureDevice
    {
        ///<summary>
        /// Event invoked when new coordinates are sent from the device
        ///</summary>
        event System.EventHandler SignatureChanged;

        ///<summary>
        /// Event invoked when the signing process done through the device is confirmed
        ///</summary>
        event System.EventHandler SignatureEnd;

        ///<summary>
        /// Open new connection to the device
        ///</summary>
        void OpenConnection(string affirmationText);

        ///<summary>
        /// Close the established connection with the device
        ///</summary>
        void CloseConnection();

        ///<summary>
        /// Clear the current signature
        ///</summary>
        void ClearSignature();

        ///<summary>
        /// Returns true if the signature device has an open connection
        ///</summary>
        bool isConnected();
    }

    /// <summary>
    /// Handler type for scanner events, carrying the scanner and its event arguments.
    /// </summary>
    public delegate void DocumentScannerEventHandler(ARHScanner sender, ARHScannerEventArgs e);
}
