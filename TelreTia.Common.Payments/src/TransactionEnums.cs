namespace TelreTia.Common.Payments {
    /// <summary>
    /// Each member's value is its character's code, so NormalTransaction is 48, not 0.
    /// </summary>
    public enum TransactionMode : int {
        NormalTransaction = '0',
        RequestOfPreviousTransactionResult = '1',
        SimulationTransaction = '2',
    }

    public enum TransactionType : int {
        Purchase = '0',
        ReturnOfGoods = '1',
        Reversal = '2',
        Cashback = '3',
        Authorisation = '4',
        Adjustment = '5',
        Deposit = '6',
        Withdrawal = '7',
        /// <summary>
        /// A space character gives value 32, outside the '0' to '7' run used by the other members.
        /// </summary>
        DeleteAuthorisation = ' ',
    }
}
