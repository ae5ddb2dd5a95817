/*
 * Keeps an order's status and payment fields in line with its non-deleted PaymentDetails rows.
 * UpdatePaymentStatus can refresh per-type totals through SetPaymentAmounts, then compares the
 * detail sum with TotalOrder to close, hold or leave the order and set its payment status.
 * DeletePaymentsOnOrder deletes payments used wholly by the order or posts negating refund rows
 * for the rest, then calls UpdatePaymentStatus. SetPaymentAmounts groups details by their
 * payment's type to fill the card, ACH, cash, check and client-balance amounts and flags.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelreTia.Common.BusinessObjects.Extensions
{
    public static class OrderExtensions
    {
        /// <summary>
        /// With writeToDB false the changes stay on the object for the caller to save. When the
        /// detail sum exceeds TotalOrder the order comes back unchanged and unsaved, apart from any
        /// amounts SetPaymentAmounts set.
        /// </summary>
        public static Order UpdatePaymentStatus(this Order order, bool setPaymentTypeAndAmounts = false,
            bool writeToDB = true)
        {
            var gc = new GenericCollection("PaymentDetails");
            gc.Criteria += "RecordDeleted = 0 AND OrderID = " + order.ID;
            gc.ReadCollection();
            var paymentDetails = gc.ToList<PaymentDetails>();

            if (setPaymentTypeAndAmounts)
                SetPaymentAmounts(order, paymentDetails);

            // An exported order with no detail rows counts as paid. This test runs before the
            // zero-sum branch, so such an order is not closed or stamped with a finisher.
            if (paymentDetails.Count == 0 && order.ExportedID > 0) {
                order.PaymentStatus = OrderPaymentStatus.Paid;
                if (writeToDB)
                    order.Write();
                return order;
            } else if (paymentDetails.Sum(p => p.Amount) == 0)
            {
                // The net paid amount is zero here. With no payment types reported, the order
                // closes; otherwise it stays open as unpaid.
                if (order.GetPaymentTypes().Count == 0)
                {
                    order.Status = OrderStatuses.Closed;
                    // MinValue means no finish time yet, so an existing finish time is kept.
                    if (order.Finish_DateTime == System.DateTime.MinValue)
                        order.Finish_DateTime = System.DateTime.Now;
                    if (order.ExportedID > 0)
                        order.PaymentStatus = OrderPaymentStatus.Paid;
                    else
                        order.PaymentStatus = OrderPaymentStatus.Unpaid;
                }
                else
                {
                    // A closed order without an invoice number goes back to OnHold. An invoiced
                    // closed order stays closed.
                    if (order.Status == OrderStatuses.Closed && order.InvoiceNumber == 0)
                        order.Status = OrderStatuses.OnHold;
                    order.PaymentStatus = OrderPaymentStatus.Unpaid;
                }

                // The finishing user is recorded in the zero, partial and exact branches.
                order.FinishedById = BOLibrary.CurrentUser;

                if (writeToDB)
                    order.Write();

                return order;
            } else if (paymentDetails.Sum(p => p.Amount) < order.TotalOrder()) {

                // For an underpaid order, any distinct payment that is an uncaptured card
                // authorization makes it partially authorized. For example, 40 cash plus 20
                // uncaptured on a 100 order gives Partially_Authorized.
                if (order.Status == OrderStatuses.Closed && order.InvoiceNumber == 0)
                    order.Status = OrderStatuses.OnHold;

                var payments = paymentDetails.Select(p => p.Payment).Distinct().ToList();
                if (payments.Any(payment => payment.Type == PaymentTypes.CardAuthorization_NotCaptured))
                    order.PaymentStatus = OrderPaymentStatus.Partially_Authorized;
                else
                    order.PaymentStatus = OrderPaymentStatus.Partially_Paid;

                order.FinishedById = BOLibrary.CurrentUser;

                if (writeToDB)
                    order.Write();

                return order;
            } else if (paymentDetails.Sum(p => p.Amount) == order.TotalOrder())
            {
                // An exact match between the sum and TotalOrder closes the order. There is no
                // rounding, unlike the invoice check.
                order.Status = OrderStatuses.Closed;
                if (order.Finish_DateTime == System.DateTime.MinValue)
                    order.Finish_DateTime = System.DateTime.Now;

                var payments = paymentDetails.Select(p => p.Payment).Distinct().ToList();
                if (payments.Any(payment => payment.Type == PaymentTypes.CardAuthorization_NotCaptured))
                    order.PaymentStatus = OrderPaymentStatus.Authorized;
                else
                    order.PaymentStatus = OrderPaymentStatus.Paid;

                order.FinishedById = BOLibrary.CurrentUser;

                if (writeToDB)
                    order.Write();

                return order;
            } else
                return order;
        }

        public static Order DeletePaymentsOnOrder(this Order order, List<PaymentDetails> paymentDetails = null, string[] cardData = null)
        {
            // Without a supplied list, the order's non-deleted details are read.
            if (paymentDetails == null)
            {
                var gcpd = new GenericCollection("PaymentDetails");
                gcpd.Criteria += "RecordDeleted = 0 AND OrderID = " + order.ID;
                gcpd.ReadCollection();

                paymentDetails = gcpd.ToList<PaymentDetails>();
            }

            // Nothing is deleted when there are no rows or they already net to zero, for example a
            // payment and its full refund.
            if (paymentDetails.Count > 0 && paymentDetails.Sum(p => p.Amount) != 0)
            {
                var gc = new GenericCollection("Payments");
                // The IN list holds the distinct payment IDs behind the details.
                gc.Criteria += "RecordDeleted = 0 and ID IN (" + string.Join(",", paymentDetails.Select(p => p.PaymentID).Distinct().ToList()) + ")";
                gc.ReadCollection();

                foreach (Payment payment in gc)
                {
                    var payments = paymentDetails.Where(p => p.PaymentID == payment.ID).ToList();
                    // A payment whose details here total its value, or its value less the
                    // processing fee, is deleted along with those details. For example, value 103
                    // with fee 3 and details of 100 is deleted.
                    if (payments.Sum(p => p.Amount) == payment.Value
                            || payments.Sum(p => p.Amount) == payment.Value - payment.ProcessingFee
                        ) {

                        payments.ForEach(p => p.Delete());
                        payment.Delete();
                    } else {
                        // Any other payment keeps its rows, and a refund of the negated total is
                        // added. For example, details of 60 give a -60 refund, tied to the first
                        // detail's invoice or 0.
                        var pd = new PaymentDetails()
                        {
                            PaymentID = payment.ID,
                            Amount = payments.Sum(p => p.Amount) * -1,
                            Type = PaymentDetailsType.Refund,
                            OrderID = order.ID,
                            InvoiceID = payments.FirstOrDefault()?.InvoiceID ?? 0,
                            UserID = BOLibrary.CurrentUser.ID,
                            ClientID = order.Client.ID
                        };
                        pd.Write();
                    }
                }
            }

            // Status is recomputed from details re-read from storage and saved by default.
            // Per-type amounts are not refreshed here.
            order.UpdatePaymentStatus(false);

            return order;
        }

        /// <summary>
        /// Nothing is written here, so the caller saves the order.
        /// </summary>
        public static Order SetPaymentAmounts(this Order order, List<PaymentDetails> paymentDetails = null)
        {
            if (paymentDetails == null)
            {
                var gcpd = new GenericCollection("PaymentDetails");
                gcpd.Criteria += "RecordDeleted = 0 AND OrderID = " + order.ID;
                gcpd.ReadCollection();

                paymentDetails = gcpd.ToList<PaymentDetails>();
            }

            // Card and uncaptured authorizations are separate groups, so both are added together.
            var groupedPD = paymentDetails.GroupBy(p => p.Payment.Type);
            if (groupedPD.Any(payment => payment.Key == PaymentTypes.Card)
                || groupedPD.Any(payment => payment.Key == PaymentTypes.CardAuthorization_NotCaptured))
            {
                // The card total adds both groups. For example, 30 card plus 20 uncaptured gives
                // AmountPaidCard 50.
                var sum = groupedPD.Where(g => g.Key == PaymentTypes.Card 
                    || g.Key == PaymentTypes.CardAuthorization_NotCaptured).Sum(g => g.Sum(paymentDetail => paymentDetail.Amount));
                order.AmountPaidCard = sum;
                // Each flag is true only for a positive total, so refunds netting to zero or below
                // clear the flag but keep the amount.
                order.PaymentCard = order.AmountPaidCard > 0;
            } else {
                order.PaymentCard = false;
                order.AmountPaidCard = 0;
            }

            // ACH is reset to zero when no ACH lines exist.
            if (groupedPD.Any(payment => payment.Key == PaymentTypes.ACH))
            {
                // The Any check above guarantees First finds the group.
                var sum = groupedPD.First(g => g.Key == PaymentTypes.ACH).Sum(paymentDetail => paymentDetail.Amount);
                order.AmountPaidACH = sum;
                order.PaymentACH = order.AmountPaidACH > 0;
            } else {
                order.PaymentACH = false;
                order.AmountPaidACH = 0;
            }

            if (groupedPD.Any(payment => payment.Key == PaymentTypes.Cash))
            {
                var sum = groupedPD.First(g => g.Key == PaymentTypes.Cash).Sum(paymentDetail => paymentDetail.Amount);
                order.AmountPaidCash = sum;
                // The cash flag is the property named Payment.
                order.Payment = order.AmountPaidCash > 0;
            } else {
                order.Payment = false;
                order.AmountPaidCash = 0;
            }

            if (groupedPD.Any(payment => payment.Key == PaymentTypes.Check))
            {
                var sum = groupedPD.First(g => g.Key == PaymentTypes.Check).Sum(paymentDetail => paymentDetail.Amount);
                order.AmountPaidCheck = sum;
                order.PaymentCheck = order.AmountPaidCheck > 0;
            } else {
                order.PaymentCheck = false;
                order.AmountPaidCheck = 0;
            }

            if (groupedPD.Any(payment => payment.Key == PaymentTypes.Client_Balance))
            {
                var sum = groupedPD.First(g => g.Key == PaymentTypes.Client_Balance).Sum(paymentDetail => paymentDetail.Amount);
                order.AmountPaidClientBalance = sum;
                order.PaymentClientBalance = order.AmountPaidClientBalance > 0;
            } else {
                order.PaymentClientBalance = false;
                order.AmountPaidClientBalance = 0;
            }

            return order;
        }
    }
}
