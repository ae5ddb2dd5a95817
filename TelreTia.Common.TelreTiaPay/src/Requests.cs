/*
 * Request bodies for the card gateway's calls: charging or authorising by stored token, by
 * encrypted reader data or by terminal, then capturing, refunding, or getting a hosted-page key.
 * Each class is a plain property bag with no logic. Enums choose options by name, and
 * EncryptedTerminalCardData nests Helpers.AccountHolderInformation as the billing details. Amounts
 * are doubles in currency units. ReverseTransactionControl rounds its refund to two decimals
 * before it sets RefundAmount, and it derives DisableDuplicateDetection from the department's
 * protection setting.
 */
namespace TelreTia.Common.TelreTiaPay
{
    /// <summary>
    /// How the card reached the gateway. Sent by name.
    /// </summary>
    public enum CardEntryContext
    {
        Cardholder,
        CardPresentWithPin,
        KeyedNotPresent,
        ECommerceEncrypted
    }

    /// <summary>
    /// The encrypting reader that produced EncryptedSingleStringAllData. Sent by name.
    /// </summary>
    public enum EncryptedTerminalDeviceType
    {
        IDTech,
        Pax
    }

    /// <summary>
    /// Has a single member, so a CVVOptions built without setting Action still carries
    /// CheckCvvAndProcessTransaction as its default value.
    /// </summary>
    public enum CVVOptionsAction
    {
        CheckCvvAndProcessTransaction
    }

    public enum AVSOptionsAction
    {
        CheckAvsAndProcessTransaction
    }

    public class CVVOptions
    {
        public CVVOptionsAction Action { get; set; }
        /// <summary>
        /// Codes is an array with no default; it stays null unless the caller fills it.
        /// </summary>
        public string[] Codes { get; set; }
    }

    public class AVSOptions
    {
        public AVSOptionsAction Action { get; set; }
        public string[] Codes { get; set; }
    }

    public class EncryptedTerminalCardData
    {
        public string EncryptedSingleStringAllData { get; set; }
        public EncryptedTerminalDeviceType DeviceType { get; set; }
        public Helpers.AccountHolderInformation BillingInformation { get; set; }
    }

    public class CardTokenChargeRequest
    {
        public string Token { get; set; }
        /// <summary>
        /// A double amount in currency units; nothing here rounds it, so callers round to cents
        /// before sending.
        /// </summary>
        public double TotalAmount { get; set; }
        public CardEntryContext CardEntryContext { get; set; }
        public bool AllowPartialAuthorization { get; set; }
        /// <summary>
        /// True turns the gateway's duplicate check off; in ReverseTransactionControl this is the
        /// negation of the department's TelretiaPayDuplicationProtection flag.
        /// </summary>
        public bool DisableDuplicateDetection { get; set; }
    }

    public class CardTokenAuthorizationRequest
    {
        public string Token { get; set; }
        public double TotalAmount { get; set; }
        public CardEntryContext CardEntryContext { get; set; }
        public bool AllowPartialAuthorization { get; set; }
    }

    public class EncryptedTerminalCardChargeRequest
    {
        public double TotalAmount { get; set; }
        public EncryptedTerminalCardData EncryptedTerminalCardData { get; set; }
        /// <summary>
        /// Asks the gateway to return a token for the card used, so the card can be charged again
        /// later through CardTokenChargeRequest.
        /// </summary>
        public bool ReturnToken { get; set; }
        public CardEntryContext CardEntryContext { get; set; }
        public bool DisableDuplicateDetection { get; set; }
    }

    public class EncryptedTerminalCardAuthorizationRequest
    {
        public double TotalAmount { get; set; }
        public EncryptedTerminalCardData EncryptedTerminalCardData { get; set; }
        public CardEntryContext CardEntryContext { get; set; }
        public bool AllowPartialAuthorization { get; set; }
        /// <summary>
        /// An int in minutes; left at 0 unless the caller sets it.
        /// </summary>
        public int AutoVoidIfNotCapturedTimeInMinutes { get; set; }
    }

    public class EncryptedTerminalCardTokenRequest
    {
        public EncryptedTerminalCardData EncryptedTerminalCardData { get; set; }
        public CardEntryContext CardEntryContext { get; set; }
        public string TerminalSerialNumber { get; set; }
    }

    public class TerminalChargeRequest
    {
        public double TotalAmount { get; set; }
        /// <summary>
        /// Identifies the terminal by an integer id, where EncryptedTerminalCardTokenRequest uses a
        /// serial number string.
        /// </summary>
        public int TerminalId { get; set; }
        public bool ReturnToken { get; set; }
        public CardEntryContext CardEntryContext { get; set; }
        public bool DisableDuplicateDetection { get; set; }
    }

    public class TerminalAuthorizationRequest
    {
        public double TotalAmount { get; set; }
        public int TerminalId { get; set; }
        public bool ReturnToken { get; set; }
        public CardEntryContext CardEntryContext { get; set; }
        public int AutoVoidIfNotCapturedTimeInMinutes { get; set; }
    }

    public class CaptureTransactionRequest
    {
        /// <summary>
        /// Set for a full capture.
        /// </summary>
        public double TotalAmountToCapture { get; set; }
        /// <summary>
        /// Set for a line item capture.
        /// </summary>
        public Helpers.ReconciliationDataWithLevel3 ReconciliationData { get; set; }
        public bool DisableDuplicateDetection { get; set; }
    }

    public class RefundTransactionRequest
    {
        /// <summary>
        /// ReverseTransactionControl fills this from its Amount, rounded to two decimals away from
        /// zero.
        /// </summary>
        public double RefundAmount { get; set; }
        public bool DisableDuplicateDetection { get; set; }
    }

    /// <summary>
    /// Asks for the one-time key that the hosted payment page uses to post the card.
    /// </summary>
    public class PaymentAuthenticationKeyRequest
    {
        public double Amount { get; set; }
        public AVSOptions AvsOptions { get; set; }
        public CVVOptions CvvOptions { get; set; }
        public bool PerformCaptcha { get; set; }
    }
}
