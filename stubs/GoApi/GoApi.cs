// Stand-in for the PowerOffice Go client library (GoApi), an outside accounting service that cannot be reached
// here. Only the members RemoteOrders calls are present. A client can be created (no request is made at that point), the
// service is "not connected": every query and every save fails with a WebException that the import and export
// code catches and logs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using GoApi.Common;
using GoApi.Core;
using GoApi.Core.Global.Settings;
using GoApi.Invoices;
using GoApi.Party;

namespace GoApi
{
    /// <summary>The client of the service; its endpoints answer as with no connection.</summary>
    public class Go
    {
        private Go(AuthorizationSettings settings)
        {
            Settings = settings;
            Customer = new CustomerEndpoint();
            Product = new ProductEndpoint();
            PartyBankAccount = new PartyBankAccountEndpoint();
            OutgoingInvoice = new OutgoingInvoiceEndpoint();
            InvoiceAttachment = new InvoiceAttachmentEndpoint();
        }

        internal AuthorizationSettings Settings { get; }

        public CustomerEndpoint Customer { get; }
        public ProductEndpoint Product { get; }
        public PartyBankAccountEndpoint PartyBankAccount { get; }
        public OutgoingInvoiceEndpoint OutgoingInvoice { get; }
        public InvoiceAttachmentEndpoint InvoiceAttachment { get; }

        public static Task<Go> CreateAsync(AuthorizationSettings settings)
        {
            return CreateAsync(settings, null);
        }

        public static Task<Go> CreateAsync(AuthorizationSettings settings, object options)
        {
            if (settings == null)
                throw new ArgumentNullException(nameof(settings));
            return Task.FromResult(new Go(settings));
        }

        internal static Exception NotConnected(string what)
        {
            // Every endpoint method throws this at once, with status ConnectFailure and without
            // reading its arguments. The service's client instead sends the request to the host in
            // the settings.
            return new WebException("PowerOffice Go is not connected: " + what + " was not sent.", WebExceptionStatus.ConnectFailure);
        }
    }

    public class CustomerEndpoint
    {
        public PartyBankAccountEndpoint PartyBankAccount { get; } = new PartyBankAccountEndpoint();
        public IQueryable<Customer> Get() { throw Go.NotConnected("customer query"); }
        public Customer Save(Customer customer) { throw Go.NotConnected("customer"); }
    }

    public class ProductEndpoint
    {
        public IQueryable<Products.Product> Get() { throw Go.NotConnected("product query"); }
        public Products.Product Save(Products.Product product) { throw Go.NotConnected("product"); }
    }

    public class PartyBankAccountEndpoint
    {
        public IQueryable<PartyBankAccount> Get() { throw Go.NotConnected("bank account query"); }
        public PartyBankAccount Save(Customer customer, PartyBankAccount account) { throw Go.NotConnected("bank account"); }
    }

    public class OutgoingInvoiceEndpoint
    {
        public OutgoingInvoice Get(Guid id) { throw Go.NotConnected("invoice query"); }
        public IQueryable<OutgoingInvoiceListItem> List() { throw Go.NotConnected("invoice list query"); }
        public OutgoingInvoice Save(OutgoingInvoice invoice) { throw Go.NotConnected("invoice"); }
    }

    public class InvoiceAttachmentEndpoint
    {
        public InvoiceAttachment Save(InvoiceAttachment attachment) { throw Go.NotConnected("invoice attachment"); }
    }
}

namespace GoApi.API
{
    // The code imports this namespace; nothing from it is used.
    internal static class Placeholder { }
}

namespace GoApi.Core
{
    public interface ITokenStore { }

    public class BasicInMemoryTokenStore : ITokenStore { }

    public class BasicTokenStore : ITokenStore
    {
        public BasicTokenStore(string fileName, object protector)
        {
            FileName = fileName;
        }

        public string FileName { get; }
    }

    public class AuthorizationSettings
    {
        public string ApplicationKey { get; set; }
        public string ClientKey { get; set; }
        public ITokenStore TokenStore { get; set; }
        public Host EndPointHost { get; set; }
    }

    public enum ProductDirection { Sales = 1, Purchase = 2, SalesAndPurchase = 3 }
}

namespace GoApi.Core.Global
{
    // Written as Settings.Host inside files that import this namespace; the types are in GoApi.Core.Global.Settings.
    internal static class Placeholder { }
}

namespace GoApi.Core.Global.Settings
{
    public enum EndPointMode { Production, Demo, Custom }

    public class Host
    {
        public Host(EndPointMode mode, string address)
        {
            Mode = mode;
            Address = address;
        }

        public EndPointMode Mode { get; }
        public string Address { get; }
    }
}

namespace GoApi.Core.Global.Enumerator
{
    // The code imports this namespace; nothing from it is used.
    internal static class Placeholder { }
}

namespace GoApi.Common
{
    public class Address
    {
        public string Address1 { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public bool IsPrimary { get; set; }
    }

    public enum UnitOfMeasureCode { EA, KGS, KGM, M3, PCE, QM, T }

    public enum VoucherLineType { Normal, Product }
}

namespace GoApi.Party
{
    public class Customer
    {
        public Guid? Id { get; set; }
        public long? Code { get; set; }
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool IsPerson { get; set; }
        public bool? IsVatFree { get; set; }
        public string VatNumber { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
        public Address MailAddress { get; set; }
        public IEnumerable<Address> StreetAddresses { get; set; } = new List<Address>();
    }

    public class PartyBankAccount
    {
        public Guid? PartyId { get; set; }
        public string Code { get; set; }
        public string CountryCode { get; set; }
        public bool IsActive { get; set; }
    }
}

namespace GoApi.Products
{
    public class Product
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public int? SalesAccount { get; set; }
        public int? VatExemptSalesAccount { get; set; }
        public UnitOfMeasureCode? UnitOfMeasureCode { get; set; }
        public byte Direction { get; set; }
    }
}

namespace GoApi.Invoices
{
    public enum OutgoingInvoiceStatus { Draft, NotCompleted }

    public class OutgoingInvoice
    {
        public Guid? Id { get; set; }
        public long? CustomerCode { get; set; }
        public string CustomerReference { get; set; }
        public string DepartmentCode { get; set; }
        public OutgoingInvoiceStatus Status { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public string ContractNo { get; set; }
        public string PurchaseOrderNo { get; set; }
        public IList<OutgoingInvoiceLine> OutgoingInvoiceLines { get; set; } = new List<OutgoingInvoiceLine>();
    }

    public class OutgoingInvoiceLine
    {
        public string Description { get; set; }
        public decimal? DiscountPercent { get; set; }
        public bool ExemptVat { get; set; }
        public bool IsDeleted { get; set; }
        public VoucherLineType LineType { get; set; }
        public string ProductCode { get; set; }
        public decimal? Quantity { get; set; }
        public decimal? UnitCost { get; set; }
        public UnitOfMeasureCode? UnitOfMeasureCode { get; set; }
        public decimal? UnitPrice { get; set; }
    }

    public class OutgoingInvoiceListItem
    {
        public Guid? Id { get; set; }
        public OutgoingInvoiceStatus Status { get; set; }
        public long? CustomerCode { get; set; }
        public string DepartmentCode { get; set; }
        public string ContractNo { get; set; }
    }

    public class InvoiceAttachment
    {
        public Guid InvoiceId { get; set; }
        public string FileName { get; set; }
        public string Base64EncodedData { get; set; }
    }
}
