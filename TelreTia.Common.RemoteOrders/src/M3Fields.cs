namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Names of the InforM3 record fields read from MIRecord name/value pairs. A member name is compared with the
    /// wire name as it is (MIRecord indexer, NameValue.Description), so each must spell the field exactly.
    /// </summary>
    public enum M3Fields
    {
        CONO,
        CONA,
        WHLO,
        WHNM,
        WHSL,
        ITNO,
        ITDS,
        BANO,
        CAMU,
        TTYP,
        RIDN,
        RIDO,
        RIDL,
        RIDX,
        RIDI,
        PLSX,
        SLTP,
        SOFT,
        TRQT,
        STAQ,
        CUNO,
        CUNM,
        CUOR,
        Aaref,
        Abref,
        Bcrq,
        OriginalCustomerOrder,
        DeliveryNumber,
        LoadID,
        DeliveredQuantity,
        DriverName,
        TransportCompanyName,
    }
}
