/*
 * Fills a PaymentDetails row from a payment, order, amount and optional invoice, taking the client
 * from the payment and the user from BOLibrary.CurrentUser, without saving it.
 */
namespace TelreTia.Common.BusinessObjects.Extensions
{
    public static class PaymentDetailsExtension
    {
        public static PaymentDetails CreatePaymentDetails(this PaymentDetails paymentDetail, Payment payment, Order order, decimal amount,
            bool isRefund = false, Invoices invoice = null)
        {
            paymentDetail.Payment = payment;
            paymentDetail.Order = order;
            paymentDetail.ClientID = payment.Client.ID;
            paymentDetail.Amount = amount;
            // Without an invoice, int.MinValue is stored instead of 0.
            paymentDetail.InvoiceID = invoice?.ID ?? int.MinValue;
            paymentDetail.UserID = BOLibrary.CurrentUser.ID;

            // A non-refund keeps whatever Type the row already had.
            if (isRefund)
                paymentDetail.Type = PaymentDetailsType.Refund;

            return paymentDetail;
        }
    }
}
