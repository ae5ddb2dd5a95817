/*
 * Builds, writes and reverses Payment records for orders, invoices and client balances as
 * extension methods on Payment. The three Create methods fill a payment from its target and the
 * current department, take card results from a string array indexed by the constants below, and
 * adjust the client or supplier balance for Client_Balance payments; only the client-balance
 * variant writes anything itself. RefundPayment splits a payment by invoice, or by order when no
 * detail has an invoice, and each per-target refund either deletes the payment with its details or
 * writes a negative refund payment with negative details. The payment status of every affected
 * order and invoice is then recalculated.
 */
using TelreTia.Common.DBEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace TelreTia.Common.BusinessObjects.Extensions
{
    public static class PaymentExtensions
    {
        /// <summary>
        /// Positions in the cardData array: [0] transaction ID, [1] amount, [2] processing fee, [3]
        /// remarks. Amount and fee go through decimal.Parse, so a non-numeric entry throws
        /// FormatException and an array shorter than four throws IndexOutOfRangeException.
        /// </summary>
        private const int TRANSACTION_ID = 0;
        private const int TRANSACTION_AMT = 1;
        private const int PROCESSING_FEE = 2;
        private const int REMARKS = 3;

        /// <summary>
        /// Fills the payment without writing it; a null amount becomes 0, and card data, when
        /// given, replaces it with the parsed amount. Refunds call this with a negative amount.
        /// </summary>
        public static Payment CreatePaymentForOrder(this Payment payment, Order order, PaymentTypes pt, decimal? amount = new decimal?(), string checkNumber = "", string[] cardData = null)
        {
            payment.Client = order.GetClient();
            payment.Order = order;
            payment.PaymentDateTime = DateTime.Now;
            payment.Type = pt;
            payment.Value = amount.GetValueOrDefault();
            // A null or empty merchant ID is stored as string.Empty, so this variant never leaves
            // MerchantID null.
            payment.MerchantID = (string.IsNullOrEmpty(BOLibrary.CurrentDepartment.TelreTiaPayMerchantID) ? string.Empty : BOLibrary.CurrentDepartment.TelreTiaPayMerchantID);
            switch(pt)
            {
                // ACH takes card data here too; the invoice and client-balance variants read card
                // data only for Card and CardAuthorization_NotCaptured.
                case PaymentTypes.Card:
                case PaymentTypes.CardAuthorization_NotCaptured:
                case PaymentTypes.ACH:
                    if(cardData != null)
                    {
                        payment.ProcessingFee = decimal.Parse(cardData[PROCESSING_FEE]);
                        payment.TransactionID = cardData[TRANSACTION_ID];
                        payment.Value = decimal.Parse(cardData[TRANSACTION_AMT]);
                        payment.Remarks = cardData[REMARKS];
                    }
                    break;
            }
            if(pt == PaymentTypes.Client_Balance)
            {
                payment.Info = "Balance Deduction";
                // Only the part not already paid from balance is deducted: Value 100 with
                // PreviouslyPaid[Client_Balance] 60 lowers the balance by 40, while a refund of
                // -50 with nothing previously paid raises it by 50. An order whose client ID is 0
                // charges its supplier instead.
                if(order.Client.ID != 0)
                {
                    order.Client.Balance -= (payment.Value - order.PreviouslyPaid[PaymentTypes.Client_Balance]);
                    order.Client.Write();
                    // The payment records the balance as it stands after the change.
                    payment.Balance = order.Client.Balance;
                }
                else
                {
                    order.Supplier.Balance -= (payment.Value - order.PreviouslyPaid[PaymentTypes.Client_Balance]);
                    order.Supplier.Write();
                    payment.Balance = order.Supplier.Balance;
                }
            }
            return payment;
        }

        /// <summary>
        /// Fills the payment without writing it. Unlike the order variant, a Client_Balance payment
        /// deducts the full amount with no allowance for earlier balance payments, and a client ID
        /// of 0 throws rather than falling back to a supplier.
        /// </summary>
        public static Payment CreatePaymentForInvoice(this Payment payment, Invoices invoice, PaymentTypes pt, decimal? amount = new decimal?(), string checkNumber = "", string[] cardData = null)
        {
            payment.Client = invoice.GetClient();
            payment.PaymentDateTime = DateTime.Now;
            payment.Type = pt;
            payment.Value = amount.GetValueOrDefault();
            // Copied unchanged, without the empty-string substitution the order variant applies.
            payment.MerchantID = BOLibrary.CurrentDepartment.TelreTiaPayMerchantID;
            if((pt == PaymentTypes.Card || pt == PaymentTypes.CardAuthorization_NotCaptured) && cardData != null)
            {
                payment.ProcessingFee = decimal.Parse(cardData[PROCESSING_FEE]);
                payment.TransactionID = cardData[TRANSACTION_ID];
                payment.Value = decimal.Parse(cardData[TRANSACTION_AMT]);
                payment.Remarks = cardData[REMARKS];
            }
            if(pt == PaymentTypes.Client_Balance)
            {
                if(payment.Client.ID == 0) throw new Exception("Invalid client on client balance payment.");
                // A null amount deducts nothing; with a balance of 100, an amount of 25 leaves 75,
                // and a refund of -25 leaves 125.
                invoice.Client.Balance -= amount.GetValueOrDefault();
                payment.Balance = invoice.Client.Balance;
                payment.Info = "Balance Deduction";
                invoice.Client.Write();
            }
            if(pt == PaymentTypes.Check)
            {
                payment.CheckNumber = checkNumber;
            }
            return payment;
        }

        /// <summary>
        /// Adds to a client's balance and, unlike the other Create methods, writes both the payment
        /// and the client.
        /// </summary>
        public static Payment CreatePaymentForClientBalance(this Payment payment, Client client, PaymentTypes pt, decimal? amount = new decimal?(), string checkNumber = "", string[] cardData = null)
        {
            payment.Client = client;
            payment.PaymentDateTime = DateTime.Now;
            payment.Type = pt;
            payment.Value = amount.GetValueOrDefault();
            payment.MerchantID = BOLibrary.CurrentDepartment.TelreTiaPayMerchantID;
            if(pt == PaymentTypes.Check)
            {
                payment.CheckNumber = checkNumber;
            }
            if ((pt == PaymentTypes.Card || pt == PaymentTypes.CardAuthorization_NotCaptured) && cardData != null)
            {
                payment.Remarks = cardData[REMARKS];
                payment.TransactionID = cardData[TRANSACTION_ID];
                payment.Value = decimal.Parse(cardData[TRANSACTION_AMT]);
                payment.ProcessingFee = decimal.Parse(cardData[PROCESSING_FEE]);
            }
            // An authorization that hasn't been captured leaves the balance as it is; only Info
            // and the recorded balance mark it.
            if (pt == PaymentTypes.CardAuthorization_NotCaptured)
            {
                payment.Balance = client.Balance;
                payment.Info = "Balance Authorize";
            }
            else
            {
                // The processing fee is kept back: with a balance of 200, a card amount of 103 and
                // a fee of 3, both the recorded balance and the new client balance are 300.
                payment.Balance = client.Balance + payment.Value - payment.ProcessingFee;
                payment.Info = "Balance Add";
            }
            payment.Write();
            if(payment.Type != PaymentTypes.CardAuthorization_NotCaptured)
            {
                client.Balance = client.Balance + payment.Value - payment.ProcessingFee;
                client.Write();
            }
            return payment;
        }

        public static Payment RefundPaymentOnOrder(this Payment payment, Order order, string[] cardData = null)
        {
            // A card payment with a non-empty TransactionID can't be refunded without cardData;
            // one with an empty TransactionID goes ahead without it.
            if ((payment.Type == PaymentTypes.Card || payment.Type == PaymentTypes.CardAuthorization_NotCaptured)
                && (cardData == null && payment.TransactionID != string.Empty)) throw new Exception("Invalid cardData on DeletePaymentOnOrder!");
            List<PaymentDetails> details = payment.PaymentDetails.Where(pd => pd.OrderID == order.ID).ToList();
            // Earlier refunds are payments whose RefundForID points at this payment.
            GenericCollection gc = new GenericCollection("Payments");
            gc.Criteria += "RefundForID = " + payment.ID.ToString();
            gc.ReadCollection();
            List<Payment> refunds = gc.ToList<Payment>();
            // The payment is deleted outright only when every one of its details is for this
            // order, they add up to its full value, and it has never been refunded; otherwise a
            // refund is written.
            if(details.Count == payment.PaymentDetails.Count 
                && payment.Value == details.Sum(pd => pd.Amount)
                && refunds.Count == 0 )
            {
                payment.Delete();
                foreach(PaymentDetails detail in details) detail.Delete();
            }
            else
            {
                // Refund details are negative, so the sum nets out what has already been refunded:
                // a detail of 100 and earlier refund details of -30 give 70, written as -70.
                decimal refundAmt = details.Sum(pd => pd.Amount) + refunds.SelectMany(p => p.PaymentDetails).Where(pd => pd.OrderID == order.ID).Sum(pd => pd.Amount);
                // Returns early, without recalculating the order status, when nothing is left to
                // refund.
                if (refundAmt == decimal.Zero) return payment;
                Payment refund = CreatePaymentForOrder(new Payment(), order, payment.Type, decimal.MinusOne * refundAmt, "", cardData);
                refund.RefundForID = payment.ID;
                refund.Write();
                // The single refund detail takes the invoice of the first original detail for this
                // order; First throws InvalidOperationException if there is none.
                PaymentDetailsExtension.CreatePaymentDetails(new PaymentDetails(), refund, order, decimal.MinusOne * refundAmt, true, payment.PaymentDetails.Where(pd => pd.OrderID == order.ID).Select(pd => pd.Invoice).First()).Write();
            }
            
            order.UpdatePaymentStatus(true, true);
            return payment;
        }

        /// <summary>
        /// Follows RefundPaymentOnOrder but works per invoice, writing one refund detail for each
        /// order on it.
        /// </summary>
        public static Payment RefundPaymentOnInvoice(this Payment payment, Invoices invoice, string[] cardData = null)
        {
            if ((payment.Type == PaymentTypes.Card || payment.Type == PaymentTypes.CardAuthorization_NotCaptured)
                && (cardData == null && payment.TransactionID != string.Empty)) throw new Exception("Invalid cardData on DeletePaymentOnOrder!");
            // Details are matched by invoice ID, so a detail without an invoice is skipped here.
            List<PaymentDetails> details = payment.PaymentDetails.Where(pd => pd.InvoiceID == invoice.ID).ToList();
            GenericCollection gc = new GenericCollection("Payments");
            gc.Criteria += "RefundForID = " + payment.ID.ToString();
            gc.ReadCollection();
            List<Payment> refunds = gc.ToList<Payment>();
            if (details.Count == payment.PaymentDetails.Count
                && payment.Value == details.Sum(pd => pd.Amount)
                && refunds.Count == 0)
            {
                payment.Delete();
                foreach (PaymentDetails detail in details) detail.Delete();
            }
            else
            {
                decimal refundAmt = details.Sum(pd => pd.Amount) + refunds.SelectMany(p => p.PaymentDetails).Where(pd => pd.Invoice.ID == invoice.ID).Sum(pd => pd.Amount);
                if (refundAmt == decimal.Zero) return payment;
                Payment refund = CreatePaymentForInvoice(new Payment(), invoice, payment.Type, decimal.MinusOne * refundAmt, "", cardData);
                refund.RefundForID = payment.ID;
                refund.Write();
                foreach(PaymentDetails detail in details)
                {
                    // Each order nets only its own earlier refunds: with details of A 60 and B 40
                    // and an earlier refund of A -60, A is skipped and B gets -40, matching the
                    // refund payment's -40.
                    decimal refundForOrderAmt = detail.Amount + refunds.SelectMany(p => p.PaymentDetails).Where(pd => pd.InvoiceID == invoice.ID && pd.OrderID == detail.OrderID).Sum(pd => pd.Amount);
                    if (refundForOrderAmt == decimal.Zero) continue;
                    PaymentDetailsExtension.CreatePaymentDetails(new PaymentDetails(), refund, detail.Order, decimal.MinusOne * refundForOrderAmt, true, detail.Invoice).Write();
                }
            }
            // The invoice is recalculated first, then each of its orders.
            invoice.UpdatePaymentStatus(true);
            foreach(Order order in invoice.Orders) order.UpdatePaymentStatus(true, true);
            return payment;
        }

        public static Payment RefundPayment(this Payment payment, string [] cardData = null)
        {
            // One invoice per distinct InvoiceID. If any detail has an invoice, only the invoice
            // route runs. With two or more invoices (or orders), no single one holds all the
            // details, so each call writes a refund rather than deleting the payment.
            List<Invoices> invoices = payment.PaymentDetails.Where(pd => pd.InvoiceID > 0).GroupBy(pd => pd.InvoiceID ).Select(g => g.FirstOrDefault().Invoice).ToList();
            if (invoices.Count > 0)
            {
                foreach (Invoices invoice in invoices) RefundPaymentOnInvoice(payment, invoice, cardData);
            }
            else
            {
                List<Order> orders = payment.PaymentDetails.GroupBy(pd => pd.OrderID).Select(g => g.FirstOrDefault().Order).ToList();
                foreach (Order order in orders) RefundPaymentOnOrder(payment, order, cardData);
            }
            return payment;
        }

        /// <summary>
        /// Refunds chosen amounts, with refundAmounts[i] applying to pdList[i]; a shorter
        /// refundAmounts throws ArgumentOutOfRangeException. Amounts are positive here and stored
        /// negated, so 30 and 20 give a payment value of -50.
        /// </summary>
        public static Payment RefundPartialPayment(this Payment payment, Payment paymentToRefund, List<PaymentDetails> pdList, List<decimal> refundAmounts, string[] cardData = null)
        {

            payment.RefundForID = paymentToRefund.ID;
            payment.PaymentDateTime = DateTime.Now;
            payment.Type = paymentToRefund.Type;
            payment.Value = decimal.MinusOne * refundAmounts.Sum();
            payment.MerchantID = BOLibrary.CurrentDepartment.TelreTiaPayMerchantID;
            if (paymentToRefund.ClientID > 0) payment.ClientID = paymentToRefund.ClientID;
            if (paymentToRefund.OrderID > 0) payment.OrderID = paymentToRefund.OrderID;
            if ((payment.Type == PaymentTypes.Card || payment.Type == PaymentTypes.CardAuthorization_NotCaptured) && cardData != null)
            {
                payment.ProcessingFee = decimal.Parse(cardData[PROCESSING_FEE]);
                payment.TransactionID = cardData[TRANSACTION_ID];
                // Card data replaces the value with its parsed amount, so the sign then comes from
                // cardData.
                payment.Value = decimal.Parse(cardData[TRANSACTION_AMT]);
                payment.Remarks = cardData[REMARKS];
            }
            if (payment.Type == PaymentTypes.Client_Balance)
            {
                if (payment.Client.ID == 0) throw new Exception("Invalid client on client balance payment.");
                // Refunding to balance adds the positive total back, so 30 and 20 raise it by 50.
                payment.Client.Balance += refundAmounts.Sum();
                payment.Balance = payment.Client.Balance;
                payment.Info = "Balance Refund";
                payment.Client.Write();
            }
            if (payment.Type == PaymentTypes.Check)
            {
                payment.CheckNumber = paymentToRefund.CheckNumber;
            }
            // The detail rows below take payment.ID, which they read after this write.
            payment.Write();

            for (int i = 0; i < pdList.Count; i++)
            {
                PaymentDetails pmtDetail = new PaymentDetails();
                pmtDetail.OrderID = pdList[i].OrderID;
                // InvoiceID is copied only when positive, so details that belong only to an order
                // keep their default.
                if (pdList[i].InvoiceID > 0) pmtDetail.InvoiceID = pdList[i].InvoiceID;
                pmtDetail.Amount = decimal.MinusOne * refundAmounts[i];
                pmtDetail.Type = PaymentDetailsType.Refund; 
                pmtDetail.UserID = BOLibrary.CurrentUser.ID;
                pmtDetail.PaymentID = payment.ID;
                pmtDetail.ClientID = pdList[i].ClientID;
                pmtDetail.Write();
            }
            return payment;
        }
    }
}
