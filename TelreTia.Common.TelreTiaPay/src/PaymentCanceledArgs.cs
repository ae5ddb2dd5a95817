using System;

namespace TelreTia.Common.TelreTiaPay
{
    /// <summary>
    /// Why a payment step ended without a completed transaction; the host dialog decides from the
    /// reason whether to close, show results or return to the menu.
    /// </summary>
    public enum PaymentCanceledReason
    {
        Cancel,
        ByUser,
        UserCanceled,
        UserFinished,
        Exit,
        ReturnToMenu,
        PaymentSuccess,
        PaymentFeesOnly,
        PaymentCanceled,
        PaymentTimeout,
        SwipeTimeout,
        TerminalShutDown,
        NoTerminalSelected,
        AmountInvalid,
        InvalidAmount,
        ValidationError,
        Rejected,
        VoidFailure
    }

    public class PaymentCanceledArgs : EventArgs
    {
        public PaymentCanceledReason Reason { get; set; }
    }
}
