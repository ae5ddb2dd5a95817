namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Table names of the business objects, as GenericCollection and DBAccess take them.
    /// </summary>
    public static class OrderClassInfo
    {
        public const string ClassName = "Orders";
    }

    public static class VehicleClassInfo
    {
        public const string ClassName = "Vehicles";
    }

    public static class ClientClassInfo
    {
        public const string ClassName = "Clients";
    }

    public static class ProductClassInfo
    {
        public const string ClassName = "Products";
    }

    public static class ProductGroupClassInfo
    {
        public const string ClassName = "ProductGroups";
    }

    public static class ProductTypeClassInfo
    {
        public const string ClassName = "ProductTypes";
    }
}
