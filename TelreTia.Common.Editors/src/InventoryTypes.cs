namespace TelreTia.Common.Editors
{
    /// <summary>
    /// How stock is valued; the company's InventoryType setting keeps the index (FIFO 0, LIFO 1,
    /// Average 2).
    /// </summary>
    public enum InventoryTypes
    {
        FIFO = 0,
        LIFO,
        Average
    }
}
