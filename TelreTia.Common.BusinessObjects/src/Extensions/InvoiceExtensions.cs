/*
 * Recomputes an invoice's payment status from its non-deleted PaymentDetails rows and saves the
 * invoice. With setPaymentTypes it rebuilds the PaymentType bit string from the payment types
 * present; otherwise it parses the stored string. The cent-rounded total paid chooses a settled,
 * partial or unpaid status. The flag for the payment type with value 6 chooses the authorized
 * variants over the paid ones.
 */
using TelreTia.Common.Extensions;
using System;
using System.Collections;
using System.Linq;

namespace TelreTia.Common.BusinessObjects.Extensions
{
    public static class InvoiceExtensions
    {
        public static Invoices UpdatePaymentStatus(this Invoices invoice, bool setPaymentTypes = false)
        {
            // A null invoice is returned as null, with no read or write.
            if (invoice == null)
                return null;

            var gc = new GenericCollection("PaymentDetails");
            gc.Criteria += "RecordDeleted = 0 AND InvoiceID = " + invoice.ID;
            gc.ReadCollection();
            var paymentDetails = gc.ToList<PaymentDetails>();

            BitArray payments;

            if (setPaymentTypes)
            {
                // There is one bit per PaymentTypes value, and type pt goes at index Length - pt.
                // With 7 values, type 1 lands at index 6 and type 6 at index 1.
                payments = new BitArray(Enum.GetValues(typeof(PaymentTypes)).Length);
                var paymen = paymentDetails.GroupBy(p => p.Payment.Type);
                foreach (PaymentTypes pt in Enum.GetValues(typeof(PaymentTypes))) {

                    if (paymen.Any(payment => payment.Key == pt))
                        payments.Set(payments.Length - (int)pt, true);
                }

                invoice.PaymentType = payments.ToBinaryString();
            } else {
                // Each '1' character becomes a true bit at the same index, so the stored string's
                // character order is the bit order.
                payments = new BitArray(invoice.PaymentType.Select(c => c == '1').ToArray());
            }

            var paid = paymentDetails.Sum(p => p.Amount);

            // The invoice is settled on an exact cent match, or, for non-negative amounts, on
            // overpayment. For example, a paid total of 100.004 rounds to 100.00 and settles a
            // 100.00 invoice. A negative invoice amount only settles on an exact match.
            if (Math.Round(paid, 2, MidpointRounding.AwayFromZero) == invoice.InvoiceAmount
                || (invoice.InvoiceAmount >= 0 && Math.Round(paid, 2, MidpointRounding.AwayFromZero) > invoice.InvoiceAmount))
            {
                invoice.CompletedDate = DateTime.Now;
                if (payments.Get(payments.Length-6))
                    invoice.Status = InvoiceStatuses.Authorized;
                else
                    invoice.Status = InvoiceStatuses.Paid;
            }
            else if (paid > 0)
            {
                if (payments.Get(payments.Length - 6))
                    invoice.Status = InvoiceStatuses.Partially_Authorized;
                else
                    invoice.Status = InvoiceStatuses.Partially_Paid;
            }
            else
            {
                // Reached when the detail total is zero or negative.
                invoice.Status = InvoiceStatuses.Unpaid;
            }

            invoice.Write();

            return invoice;
        }
    }
}
