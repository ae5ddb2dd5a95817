namespace TelreTia.Common.BusinessObjects
{
    public enum TokenType
    {
        Card,
        ACH
    }

    /// <summary>
    /// The members rise from no payment to fully paid. Reordering them changes the underlying
    /// integer values.
    /// </summary>
    public enum InvoiceStatuses
    {
        New,
        Unpaid,
        Partially_Paid,
        Partially_Authorized,
        Authorized,
        Paid
    }

    /// <summary>
    /// The values are explicit and not contiguous. Keep them when adding members.
    /// </summary>
    public enum DOTOrderStatuses
    {
        NewOrder = 1,
        Closed = 2,
        OnHold = 10,
        PreOrdered = 11
    }

    /// <summary>
    /// Mirrors InvoiceStatuses member for member, so changes to one should be made to the other.
    /// </summary>
    public enum OrderPaymentStatus
    {
        New,
        Unpaid,
        Partially_Paid,
        Partially_Authorized,
        Authorized,
        Paid
    }

    /// <summary>
    /// Codes are held as strings, so they are compared as text rather than as numbers.
    /// </summary>
    public static class RecordTypes
    {
        public const string ReturnOrDelivery = "1";
        public const string Emptying = "2";
        public const string Return = "3";
        public const string Changing = "4";
        public const string QuotePreOrder = "5";
    }

    public enum ProcessingFeeType
    {
        FlatFee,
        Percentage,
        FlatAndPercentage
    }

    public enum PaymentDetailsType
    {
        /// <summary>
        /// Refund details carry negative amounts in PaymentExtensions.
        /// </summary>
        Payment,
        Refund
    }

    public enum SurtaxType
    {
        None,
        UpTo,
        After
    }

    public enum RoundToCurrencyType
    {
        Dollar,
        Dime,
        Cent,
        Nickel,
        Quarter,
        HalfDollar
    }
}
