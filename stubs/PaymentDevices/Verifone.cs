// Stand-in for the Verifone Payment SDK (VerifoneSdk). No terminal is connected: login, session and payment
// requests answer with a failed Status and no payment event is ever raised by the stand-in itself.
using System;
using System.Collections.Generic;

namespace VerifoneSdk
{
    public class Status
    {
        public Status(int code, string message) { StatusCode = code; Message = message; }
        public int StatusCode { get; }
        public string Message { get; }
    }

    /// <summary>Base of the SDK's event objects: each carries the terminal's message text.</summary>
    public abstract class CommerceEventBase
    {
        protected CommerceEventBase(string message) { Message = message; }
        public string Message { get; }
    }
    public class AmountAdjustedEvent : CommerceEventBase { public AmountAdjustedEvent(string message) : base(message) { } }
    public class BasketAdjustedEvent : CommerceEventBase { public BasketAdjustedEvent(string message) : base(message) { } }
    public class BasketEvent : CommerceEventBase { public BasketEvent(string message) : base(message) { } }
    public class CardInformationReceivedEvent : CommerceEventBase { public CardInformationReceivedEvent(string message) : base(message) { } }
    public class CommerceEvent : CommerceEventBase { public CommerceEvent(string message) : base(message) { } }
    public class DeviceManagementEvent : CommerceEventBase { public DeviceManagementEvent(string message) : base(message) { } }
    public class DeviceVitalsInformationEvent : CommerceEventBase { public DeviceVitalsInformationEvent(string message) : base(message) { } }
    public class HostAuthorizationEvent : CommerceEventBase { public HostAuthorizationEvent(string message) : base(message) { } }
    public class HostFinalizeTransactionEvent : CommerceEventBase { public HostFinalizeTransactionEvent(string message) : base(message) { } }
    public class LoyaltyReceivedEvent : CommerceEventBase { public LoyaltyReceivedEvent(string message) : base(message) { } }
    public class NotificationEvent : CommerceEventBase { public NotificationEvent(string message) : base(message) { } }

    public class Receipt
    {
        public Receipt(string text) { AsPlainText = text; }
        public string AsPlainText { get; }
    }

    public class PaymentCompletedEvent : CommerceEventBase
    {
        public PaymentCompletedEvent(string message, Receipt receipt) : base(message) { Receipt = receipt; }
        public Receipt Receipt { get; }
    }
    public class PinEvent : CommerceEventBase { public PinEvent(string message) : base(message) { } }
    public class PrintEvent : CommerceEventBase { public PrintEvent(string message) : base(message) { } }
    public class ReceiptDeliveryMethodEvent : CommerceEventBase { public ReceiptDeliveryMethodEvent(string message) : base(message) { } }
    public class ReconciliationEvent : CommerceEventBase { public ReconciliationEvent(string message) : base(message) { } }
    public class ReconciliationsListEvent : CommerceEventBase { public ReconciliationsListEvent(string message) : base(message) { } }
    public class ScannerDataEvent : CommerceEventBase { public ScannerDataEvent(string message) : base(message) { } }
    public class ScannerStateEvent : CommerceEventBase { public ScannerStateEvent(string message) : base(message) { } }
    public class StoredValueCardEvent : CommerceEventBase { public StoredValueCardEvent(string message) : base(message) { } }
    public class ConfigurationRequestEvent : CommerceEventBase { public ConfigurationRequestEvent(string message) : base(message) { } }
    public class TransactionEvent : CommerceEventBase { public TransactionEvent(string message) : base(message) { } }
    public class TransactionQueryEvent : CommerceEventBase { public TransactionQueryEvent(string message) : base(message) { } }
    public class UserInputEvent : CommerceEventBase { public UserInputEvent(string message) : base(message) { } }

    public abstract class CommerceListener2
    {
        public virtual void HandleStatus(Status status) { }
        public virtual void HandleAmountAdjustedEvent(AmountAdjustedEvent @event) { }
        public virtual void HandleBasketAdjustedEvent(BasketAdjustedEvent @event) { }
        public virtual void HandleBasketEvent(BasketEvent @event) { }
        public virtual void HandleCardInformationReceivedEvent(CardInformationReceivedEvent @event) { }
        public virtual void HandleCommerceEvent(CommerceEvent @event) { }
        public virtual void HandleDeviceManagementEvent(DeviceManagementEvent @event) { }
        public virtual void HandleDeviceVitalsInformationEvent(DeviceVitalsInformationEvent @event) { }
        public virtual void HandleHostAuthorizationEvent(HostAuthorizationEvent @event) { }
        public virtual void HandleHostFinalizeTransactionEvent(HostFinalizeTransactionEvent @event) { }
        public virtual void HandleLoyaltyReceivedEvent(LoyaltyReceivedEvent @event) { }
        public virtual void HandleNotificationEvent(NotificationEvent @event) { }
        public virtual void HandlePaymentCompletedEvent(PaymentCompletedEvent @event) { }
        public virtual void HandlePinEvent(PinEvent @event) { }
        public virtual void HandlePrintEvent(PrintEvent @event) { }
        public virtual void HandleReceiptDeliveryMethodEvent(ReceiptDeliveryMethodEvent @event) { }
        public virtual void HandleReconciliationEvent(ReconciliationEvent @event) { }
        public virtual void HandleReconciliationsListEvent(ReconciliationsListEvent @event) { }
        public virtual void HandleScannerDataEvent(ScannerDataEvent @event) { }
        public virtual void HandleScannerStateEvent(ScannerStateEvent @event) { }
        public virtual void HandleStoredValueCardEvent(StoredValueCardEvent @event) { }
        public virtual void HandleTerminalConfigRequestEvent(ConfigurationRequestEvent @event) { }
        public virtual void HandleTransactionEvent(TransactionEvent @event) { }
        public virtual void HandleTransactionQueryEvent(TransactionQueryEvent @event) { }
        public virtual void HandleUserInputEvent(UserInputEvent @event) { }
    }

    public struct PsdkDeviceInformation
    {
        public string Address { get; set; }
    }

    public struct Decimal
    {
        private decimal m_Value;
        public static Decimal FromDecimal(ref decimal value) { return new Decimal { m_Value = value }; }
        public decimal ToDecimal() { return m_Value; }
    }

    public class AmountTotals
    {
        public Decimal Total { get; set; }
    }

    public enum PaymentType
    {
        Card
    }

    public class Payment
    {
        public AmountTotals RequestedAmounts { get; set; }
        public PaymentType PaymentType { get; set; }
    }

    public class LoginCredentials
    {
        private LoginCredentials() { }
        public static LoginCredentials Create() { return new LoginCredentials(); }
        public string UserId { get; set; }
        public string Password { get; set; }
        public string ShiftNumber { get; set; }
    }

    public class Transaction
    {
        private Transaction() { }
        public static Transaction Create() { return new Transaction(); }
        public string InvoiceId { get; set; }
    }

    public class TransactionManager
    {
        internal const int NotConnected = -1;

        /// <summary>
        /// Login, StartSession and StartPayment never contact a terminal: they answer at once with
        /// the code -1 or false, where the real manager sends the request to the connected device.
        /// </summary>
        public Status LoginWithCredentials(LoginCredentials credentials) { return new Status(NotConnected, "No payment device connected"); }
        public bool StartSession(Transaction transaction) { return false; }
        public Status StartPayment(Payment payment) { return new Status(NotConnected, "No payment device connected"); }
        /// <summary>
        /// Abort does nothing here; in the real SDK it asks the terminal to cancel the running
        /// transaction.
        /// </summary>
        public void Abort() { }
    }

    public class PaymentSdk
    {
        private CommerceListener2 m_Listener;

        public TransactionManager TransactionManager { get; } = new TransactionManager();

        /// <summary>No device has been found, so there is no device information.</summary>
        public PsdkDeviceInformation? DeviceInformation { get; private set; }

        public void InitializeFromValues(CommerceListener2 listener, Dictionary<string, string> settings)
        {
            m_Listener = listener;
            m_Listener?.HandleStatus(new Status(TransactionManager.NotConnected, "No payment device connected"));
        }

        public void UseDevice(PsdkDeviceInformation device, bool persist) { DeviceInformation = device; }
        public void TearDown() { m_Listener = null; }
    }
}
