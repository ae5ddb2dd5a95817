/*
 * Turns every VerifoneSdk listener callback into one text event. Each override raises
 * TerminalMessage with the SDK object as sender and its Message as the text. Nothing is filtered,
 * stored or interpreted here, so VerifonePayment decides what each message means from its wording.
 * With no subscriber, the null-conditional call drops the message silently.
 */
using System;
using VerifoneSdk;

namespace TelreTia.Common.Payments
{
    public class VerifonePaymentListener : CommerceListener2
    {
        /// <summary>
        /// The sender is the SDK event or Status object, so subscribers can cast it back for
        /// details beyond the text, as VerifonePayment does for the receipt.
        /// </summary>
        public event EventHandler<string> TerminalMessage;

        public override void HandleAmountAdjustedEvent(AmountAdjustedEvent @event)
        {
            TerminalMessage?.Invoke(@event,  @event.Message);
        }

        public override void HandleBasketAdjustedEvent(BasketAdjustedEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleBasketEvent(BasketEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleCardInformationReceivedEvent(CardInformationReceivedEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleCommerceEvent(CommerceEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleDeviceManagementEvent(DeviceManagementEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleDeviceVitalsInformationEvent(DeviceVitalsInformationEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleHostAuthorizationEvent(HostAuthorizationEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleHostFinalizeTransactionEvent(HostFinalizeTransactionEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleLoyaltyReceivedEvent(LoyaltyReceivedEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleNotificationEvent(NotificationEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        /// <summary>
        /// VerifonePayment depends on this callback for receipts: it casts the sender to
        /// PaymentCompletedEvent when the text reports payment success.
        /// </summary>
        public override void HandlePaymentCompletedEvent(PaymentCompletedEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandlePinEvent(PinEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        /// <summary>
        /// Only the message text is forwarded as text; any print content stays on the event object
        /// passed as sender.
        /// </summary>
        public override void HandlePrintEvent(PrintEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleReceiptDeliveryMethodEvent(ReceiptDeliveryMethodEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        /// <summary>
        /// If the SDK sends one, its text reaches DisplayChanged in VerifonePayment like any other
        /// message.
        /// </summary>
        public override void HandleReconciliationEvent(ReconciliationEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleReconciliationsListEvent(ReconciliationsListEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleScannerDataEvent(ScannerDataEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleScannerStateEvent(ScannerStateEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        /// <summary>
        /// The only override whose sender is a Status rather than an event, so a subscriber casting
        /// the sender must check its type.
        /// </summary>
        public override void HandleStatus(Status status)
        {
            TerminalMessage?.Invoke(status, status.Message);
        }

        public override void HandleStoredValueCardEvent(StoredValueCardEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleTerminalConfigRequestEvent(ConfigurationRequestEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleTransactionEvent(TransactionEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        public override void HandleTransactionQueryEvent(TransactionQueryEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

        /// <summary>
        /// Input requests are forwarded as text only; nothing here answers them.
        /// </summary>
        public override void HandleUserInputEvent(UserInputEvent @event)
        {
            TerminalMessage?.Invoke(@event, @event.Message);
        }

    }
}
