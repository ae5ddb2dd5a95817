using System.Collections.Generic;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// List replies wrap their records in "values"; the property names keep the remote field casing.
    /// </summary>
    public class TCustomers
    {
        public List<TCustomer> values { get; set; }
    }

    public class TProducts
    {
        public List<TProduct> values { get; set; }
    }

    public class TUnits
    {
        public List<TUnitValue> values { get; set; }
    }

    public class TOrders
    {
        public int count { get; set; }
        public List<TOrder> values { get; set; }
    }

    public class TCustomer
    {
        public long id { get; set; }
        public string url { get; set; }
        public string name { get; set; }
        public long customerNumber { get; set; }
        public string organizationNumber { get; set; }
        public string email { get; set; }
        public string phoneNumber { get; set; }
        public string description { get; set; }
        public bool isCustomer { get; set; }
        public bool isSupplier { get; set; }
        public bool? isInactive { get; set; }
        public TPostalAddress postalAddress { get; set; }
    }

    public class TAddressValue
    {
        public long id { get; set; }
        public string url { get; set; }
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public string postalCode { get; set; }
    }

    /// <summary>
    /// The session token reply: the token and the date it expires, as text.
    /// </summary>
    public class TToken
    {
        public string token { get; set; }
        public string expirationDate { get; set; }
    }
}
