// Stand-in for the QuickBooks QBFC13 COM interop assembly (Interop.QBFC13). QuickBooks Desktop and its
// COM server cannot be had here: creating a QBSessionManager fails as on a machine without QuickBooks
// ("class not registered"), so no request ever reaches these interfaces.
// BusinessObjects and RemoteOrders each embed their own copies of some of these interfaces ([TypeIdentifier]); this assembly
// carries the canonical types (marked as imported from the type library so those copies unify with them).
using System;
using System.Runtime.InteropServices;

[assembly: ImportedFromTypeLib("QBFC13Lib")]
[assembly: Guid("0cb030a6-7b72-42ce-b92a-849b4a4a2cfb")]

namespace Interop.QBFC13
{
    public enum ENOpenMode { omSingleUser, omMultiUser, omDontCare }

    public enum ENRqOnError { roeStop, roeContinue, roeRollback }

    public enum ENORInvoiceLineRet { orilrInvoiceLineRet, orilrInvoiceLineGroupRet }

    /// <summary>The session manager: COM class QBSessionManager of QuickBooks.</summary>
    [ComImport, Guid("051c6fde-b0e7-453f-bd60-bdc38323059b"), CoClass(typeof(QBSessionManagerClass))]
    public interface QBSessionManager
    {
        void OpenConnection(string appID, string appName);
        void BeginSession(string qbFile, ENOpenMode openMode);
        void EndSession();
        void CloseConnection();
        IMsgSetRequest CreateMsgSetRequest(string country, short qbXMLMajorVersion, short qbXMLMinorVersion);
        IMsgSetResponse DoRequests(IMsgSetRequest request);
        bool EnableErrorRecovery { get; set; }
        bool SaveAllMsgSetRequestInfo { get; set; }
        IQBStringType ErrorRecoveryID { get; }
        bool IsErrorRecoveryInfo();
        void ClearErrorRecovery();
        IMsgSetResponse GetErrorRecoveryStatus();
        IMsgSetRequest GetSavedMsgSetRequest();
    }

    /// <summary>
    /// The COM class behind QBSessionManager. QuickBooks is not installed here, so creating it fails the way
    /// CoCreateInstance does for an unregistered class.
    /// </summary>
    [Guid("22E885D7-FB0B-49E3-B905-CCA6BD526B52")]
    public class QBSessionManagerClass
    {
        /// <summary>
        /// QBSessionManager names this class in its CoClass attribute, so C# turns new
        /// QBSessionManager() into a call to this constructor; every attempt to open a QuickBooks
        /// session therefore ends in this COMException before OpenConnection is reached.
        /// </summary>
        public QBSessionManagerClass()
        {
            throw new COMException("Retrieving the COM class factory for component with CLSID {22E885D7-FB0B-49E3-B905-CCA6BD526B52} failed: Class not registered (QuickBooks is not installed).", unchecked((int)0x80040154));
        }
    }

    [ComImport, Guid("1bef4073-0779-4b78-9217-dbb492c380b0")] public interface IQBBase { }
    [ComImport, Guid("01b48ab7-869e-4ad4-9966-265efee61066")] public interface IBasicPropertyType { }

    [ComImport, Guid("AB6669C8-5AE2-4EAF-A0E1-060E1422AE8E")]
    public interface IQBStringType : IBasicPropertyType { void SetValue(string val); string GetValue(); }
    [ComImport, Guid("40D68DF9-8F78-4D8A-ACFD-FFA98690A3F7")]
    public interface IQBPriceType : IBasicPropertyType { void SetValue(double val); double GetValue(); }
    [ComImport, Guid("505c0ec0-553c-4e2c-bbae-6dbad23d0601")]
    public interface IQBAmountType : IBasicPropertyType { void SetValue(double val); double GetValue(); }
    [ComImport, Guid("96ce70a0-7705-439c-a794-d9f34a3984b8")]
    public interface IQBQuanType : IBasicPropertyType { void SetValue(double val); double GetValue(); }
    [ComImport, Guid("f045a898-2434-4581-8b42-605bc4f6291c")]
    public interface IQBDateType : IBasicPropertyType { void SetValue(DateTime val); DateTime GetValue(); }
    [ComImport, Guid("66870d17-35d5-4093-b5a8-99336cb39e40")]
    public interface IQBDateTimeType : IBasicPropertyType { DateTime GetValue(); }
    [ComImport, Guid("26c815c3-6840-406b-b4e3-034acac183ff")]
    public interface IQBIntType : IBasicPropertyType { int GetValue(); }

    [ComImport, Guid("80771AA1-3C1B-4288-A52B-123FC735A11A")]
    public interface IQBBaseRef : IQBBase { IQBStringType FullName { get; } }

    [ComImport, Guid("d7494505-0ab4-4564-9116-8f7ab541c6c6")]
    public interface IAddress : IQBBase
    {
        IQBStringType Addr1 { get; }
        IQBStringType Addr2 { get; }
        IQBStringType Addr3 { get; }
        IQBStringType Addr4 { get; }
        IQBStringType City { get; }
        IQBStringType State { get; }
        IQBStringType PostalCode { get; }
        IQBStringType Country { get; }
    }

    [ComImport, Guid("929E580B-3D9F-4252-BE86-511799882B11")]
    public interface IAttributesRqSet { ENRqOnError OnError { get; set; } }
    [ComImport, Guid("88c0e10f-11c5-4f38-9db0-88fce3633552")]
    public interface IAttributesRsSet { string MessageSetStatusCode { get; } }

    [ComImport, Guid("727A1BF8-1571-4D56-AA0C-CC42BCE87632")]
    public interface IBSTRList : IQBBase { int Count { get; } string GetAt(int index); }

    [ComImport, Guid("ccc6f64a-af83-46d7-9384-ce0df1ba06a9")] public interface IHostQuery : IQBBase { }
    [ComImport, Guid("DF330783-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IHostRet : IQBBase { IBSTRList SupportedQBXMLVersionList { get; } }

    [ComImport, Guid("DF330965-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IItemInventoryAdd : IQBBase
    {
        IQBStringType Name { get; }
        IQBStringType SalesDesc { get; }
        IQBPriceType SalesPrice { get; }
        IQBBaseRef IncomeAccountRef { get; }
        IQBBaseRef COGSAccountRef { get; }
        IQBBaseRef AssetAccountRef { get; }
    }

    [ComImport, Guid("114f1337-5554-4e89-9803-f642f0b733ab")]
    public interface IInvoiceAdd : IQBBase
    {
        IQBBaseRef CustomerRef { get; }
        IAddress BillAddress { get; }
        IAddress ShipAddress { get; }
        IQBDateType DueDate { get; }
        IQBDateType TxnDate { get; }
        IQBStringType RefNumber { get; }
        IQBStringType PONumber { get; }
        IQBBaseRef TermsRef { get; }
        IORInvoiceLineAddList ORInvoiceLineAddList { get; }
    }
    [ComImport, Guid("fef6115d-679d-4d3c-a4a5-8c6a9e571cc5")]
    public interface IORInvoiceLineAddList { IORInvoiceLineAdd Append(); }
    [ComImport, Guid("5dde2881-e8f4-41f4-9ec3-03809781e303")]
    public interface IORInvoiceLineAdd { IInvoiceLineAdd InvoiceLineAdd { get; } }
    [ComImport, Guid("97ccc718-036b-4c76-ba8d-fa9583095ecc")]
    public interface IInvoiceLineAdd : IQBBase
    {
        IQBBaseRef ItemRef { get; }
        IQBStringType Desc { get; }
        IQBQuanType Quantity { get; }
        IQBAmountType Amount { get; }
        IORRatePriceLevel ORRatePriceLevel { get; }
        IQBStringType Other1 { get; }
        IQBDateType ServiceDate { get; }
    }
    [ComImport, Guid("7b529051-1f52-4717-a200-bc9f9ec4cd84")]
    public interface IORRatePriceLevel { IQBPriceType Rate { get; } }
    [ComImport, Guid("31c36e13-df9a-47ab-aa5d-20816614cd47")]
    public interface IORRate { IQBPriceType Rate { get; } }

    [ComImport, Guid("283a3d67-2a48-4ab6-8801-8662036304a6")]
    public interface IInvoiceRet : IQBBase
    {
        IQBIntType TxnNumber { get; }
        IQBStringType RefNumber { get; }
        IQBDateType TxnDate { get; }
        IQBDateType DueDate { get; }
        IQBDateTimeType TimeCreated { get; }
        IQBAmountType SalesTaxTotal { get; }
        IQBBaseRef CustomerRef { get; }
        IQBBaseRef TermsRef { get; }
        IORInvoiceLineRetList ORInvoiceLineRetList { get; }
    }
    [ComImport, Guid("9c5e44ea-e48d-4e28-9476-4d6969628010")]
    public interface IORInvoiceLineRetList { int Count { get; } IORInvoiceLineRet GetAt(int index); }
    [ComImport, Guid("aa327e09-78d3-462a-a60a-0c772aa04b72")]
    public interface IORInvoiceLineRet
    {
        ENORInvoiceLineRet ortype { get; }
        IInvoiceLineRet InvoiceLineRet { get; }
        IInvoiceLineGroupRet InvoiceLineGroupRet { get; }
    }
    [ComImport, Guid("d57f1470-ec0b-4135-af41-ded4631d391c")]
    public interface IInvoiceLineRet : IQBBase
    {
        IQBBaseRef ItemRef { get; }
        IQBStringType Desc { get; }
        IQBQuanType Quantity { get; }
        IQBAmountType Amount { get; }
        IORRate ORRate { get; }
    }
    [ComImport, Guid("1fe307a9-1f8c-48df-9a3d-21b02282eeb3")]
    public interface IInvoiceLineRetList { IInvoiceLineRet GetAt(int index); }
    [ComImport, Guid("03778a75-e033-46ec-b769-d34284a306ea")]
    public interface IInvoiceLineGroupRet : IQBBase
    {
        IQBBaseRef ItemGroupRef { get; }
        IQBStringType Desc { get; }
        IQBQuanType Quantity { get; }
        IQBAmountType TotalAmount { get; }
        IInvoiceLineRetList InvoiceLineRetList { get; }
    }

    /// <summary>
    /// Only the three request kinds used here are declared; the real IMsgSetRequest has an Append
    /// method for every qbXML request type.
    /// </summary>
    [ComImport, Guid("5E7E44AA-5357-49C8-8446-210C88414161")]
    public interface IMsgSetRequest
    {
        IAttributesRqSet Attributes { get; }
        IHostQuery AppendHostQueryRq();
        IItemInventoryAdd AppendItemInventoryAddRq();
        IInvoiceAdd AppendInvoiceAddRq();
        string ToXMLString();
    }
    [ComImport, Guid("4F74BE28-06EC-40EB-96CA-2BCE0AB5388D")]
    public interface IMsgSetResponse
    {
        IAttributesRsSet Attributes { get; }
        IResponseList ResponseList { get; }
    }
    [ComImport, Guid("E6B8B892-9537-4FEB-A75E-1B0C9095A7BE")]
    public interface IResponse
    {
        int StatusCode { get; }
        string StatusSeverity { get; }
        string StatusMessage { get; }
        IQBBase Detail { get; }
    }
    [ComImport, Guid("E324CBA9-DB3A-47A0-8AA5-CA6B898E28F8")]
    public interface IResponseList { IResponse GetAt(int index); }
}
