namespace TelreTia.Devices
{
    /// <summary>
    /// One member per step of a weighing dialogue. Values are implicit, from Card = 0 to
    /// MainMenu = 51. New steps belong at the end so existing numbers stay put.
    /// </summary>
    public enum TerminalProgramSteps
    {
        Card,
        Department,
        Client,
        ClientGroup,
        County,
        Cubic,
        Project,
        Notes,
        Notes2,
        Order,
        Product,
        Tara,
        Weighing,
        WaitForTrailer,
        WeighingTrailer,
        SupplyWeight,
        Vehicle,
        SupplierProductCode,
        DeliveryNote,
        Supplier,
        Haulier,
        PublicVehicle,
        PublicTrailer,
        PublicHaulier,
        PublicNotes,
        PublicWeighing,
        PublicClient,
        BatchOrder,
        SupplierProject,
        BatchOrderControl,
        ProjectType,
        /// <summary>
        /// Count is a step in its own right with value 31. It does not hold the number of members.
        /// </summary>
        Count,
        WeighingOneStep,
        CardPayment,
        SendReceipt,
        ZoneKm,
        CardAuthorization,
        SendReceiptSelector,
        Storage,
        AdjustmentWeight,
        OrderedQuantity,
        OrderedQuantity2,
        InventoryDirection,
        InventoryStorage,
        ProductDeliveryInfo,
        Shipment,
        ShipmentOrder,
        ShipmentOrderLocation,
        ShipmentLoad,
        ShipmentOrderLine,
        Idle,
        MainMenu,
    }
}
