/*
 * Declares shared types: a logging callback signature, a two-way padding choice, and an
 * enumeration naming the fields of an order record.
 */
using Excel = Microsoft.Office.Interop.Excel;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web;


namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Handlers take the raising object and a LogEventArgs instance.
    /// </summary>
    public delegate void LogEventHandler(object sender, LogEventArgs e);

    /// <summary>
    /// Implicit values: PadLeft is 0, PadRight is 1.
    /// </summary>
    public enum PadDirection
    {
        PadLeft,
        PadRight,
    }

    /// <summary>
    /// Members take implicit consecutive values from 0, so RecordType is 0, OrderNo is 5 and
    /// ClientProjectType, the 97th member, is 96. Inserting or reordering members shifts every
    /// later value, so append new ones at the end if the numbers are stored anywhere.
    /// </summary>
    public enum RemoteOrderFields
    {
        RecordType,
        RecordNumber,
        RecordInfo,
        GroupOrderNo,
        GroupOrderComments,
        OrderNo,
        OrderComments,
        LineNo,
        LineComments,
        /// <summary>
        /// SupplierRefNo through SupplierFax (9 to 16) set the eight-field pattern that
        /// SupplierProject, Client, ClientProject and Haulier repeat in the same order.
        /// </summary>
        SupplierRefNo,
        SupplierName,
        SupplierAddress1,
        SupplierAddress2,
        SupplierPostNo,
        SupplierPostOffice,
        SupplierPhone,
        SupplierFax,
        SupplierProjectRefNo,
        SupplierProjectName,
        SupplierProjectAddress1,
        SupplierProjectAddress2,
        SupplierProjectPostNo,
        SupplierProjectPostOffice,
        SupplierProjectPhone,
        SupplierProjectFax,
        ClientRefNo,
        ClientName,
        ClientAddress1,
        ClientAddress2,
        ClientPostNo,
        ClientPostOffice,
        ClientPhone,
        ClientFax,
        ClientProjectRefNo,
        ClientProjectName,
        ClientProjectAddress1,
        ClientProjectAddress2,
        ClientProjectPostNo,
        ClientProjectPostOffice,
        ClientProjectPhone,
        ClientProjectFax,
        HaulierRefNo,
        HaulierName,
        HaulierAddress1,
        HaulierAddress2,
        HaulierPostNo,
        HaulierPostOffice,
        HaulierPhone,
        HaulierFax,
        ProductRefNo,
        ProductName,
        VehicleRefNo,
        VehicleRegNo,
        DriverName,
        TrailerNo,
        ChamberNo,
        DeliveryDate,
        OrderedQuantity,
        WeightIn,
        WeightOut,
        TimeIn,
        TimeOut,
        CardNo,
        TransporterValue,
        RecordStatus,
        MeasurementUnit,
        ProductGroup,
        OrderDate,
        NetWeight,
        Payment,
        DepartmentRefNo,
        /// <summary>
        /// These client fields sit apart from the Client block, so ClientEmail is 71 rather than
        /// following ClientFax at 32.
        /// </summary>
        ClientEmail,
        ClientWWW,
        ClientBetBet,
        ClientOrgNo,
        ClientProjectCode,
        CountyNo,
        DateIn,
        DateOut,
        WeighingNo,
        WeighingID,
        ExportDate,
        Notes,
        InvoiceNotes,
        Driver,
        ProductUnitPrice,
        DiscountValue,
        DiscountPercent,
        TotalValue,
        AdministrativePercent,
        AddProduct,
        IncludeProduct,
        ContainerRefNo,
        ContainerType,
        ContainerDescription,
        ClientProjectEmail,
        ClientProjectType
    }
}
