/*
 * Plain data holders shared by the gateway requests and responses: a billing name and zip, an
 * invoice number for reconciliation, and the stored card fields that a token lookup returns. None
 * of them has any logic.
 */
using System;

namespace TelreTia.Common.TelreTiaPay.Helpers
{
    public class AccountHolderInformation
    {
        public string NameOnAccount { get; set; }
        public string Zip { get; set; }
    }

    public class ReconciliationDataWithLevel3
    {
        public string InvoiceNumber { get; set; }
    }

    public class TokenData
    {
        public Guid TokenGuid { get; set; }
        public string AccountLast4 { get; set; }
        /// <summary>
        /// Month and year are kept as two separate integers, with no range check.
        /// </summary>
        public int ExpirationMonth { get; set; }
        public int ExpirationYear { get; set; }
        public int PaymentMethod { get; set; }
    }

    /// <summary>
    /// The stored card behind a gateway token.
    /// </summary>
    public class GetTokenInfoResponse
    {
        public TokenData TokenData { get; set; }
    }
}
